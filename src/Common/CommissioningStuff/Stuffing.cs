/*
 * Byte stuffing and its reverse. StuffBuffer replaces each 0xAB or 0xCD with 0xEF followed by the
 * value plus one, and writes each 0xEF twice, so OutputBuffer needs room for up to twice SizeInput
 * bytes. DestuffBuffer undoes this, and both return the count of bytes written.
 */
namespace Common.CommissioningStuff
{
    class Stuffing
    {
        
        public static int StuffBuffer(byte[] InputBuffer,byte[] OutputBuffer,int SizeInput)
	{
        int j;
        int time;
        time = 0;
		for(j=0; j<SizeInput; j++)
		{
            if (InputBuffer[j] == 0xAB || InputBuffer[j] == 0xCD)
            {
                OutputBuffer[time++] = 0xEF;
                // Example: 0xAB becomes 0xEF 0xAC, and DestuffBuffer turns 0xEF 0xAC back into
                // 0xAB by subtracting one.
                OutputBuffer[time++] = (byte)(InputBuffer[j]+1);
            }
			else if( InputBuffer[j] == 0xEF)
			{
				OutputBuffer[time++] = 0xEF;
				OutputBuffer[time++] = InputBuffer[j];
			}
			else
				OutputBuffer[time++] = InputBuffer[j];
		}
		
		return time;
    }
        public static int DestuffBuffer(byte[] InputBuffer, byte[] OutputBuffer,int SizeInput)
	    {
        int j;
        int time;
        time = 0;

		for(j=0; j<SizeInput; j++)
		{
			if( InputBuffer[j] != 0xEF )
			{
				OutputBuffer[time++] = InputBuffer[j];
			}
			else if(InputBuffer[j+1] == 0xAC || InputBuffer[j+1] == 0xCE)
			{
				j++;
				OutputBuffer[time++] = (byte)(InputBuffer[j]-1);
			}
			else
			{
				j++;
				OutputBuffer[time++] = InputBuffer[j];
            }

        }
        return time;
    }
    }
}
