/*
 * Wraps a two-byte address, copying the first two bytes of the given array into its own storage.
 */
namespace ZigBeeCommissioning
{
    public class QueueElement
    {
        private byte[] address;

        public QueueElement(byte[] addr)
        {
        	address = new byte[2];
        	address[0] = addr[0];
        	address[1] = addr[1];
        }

        public byte[] getAddress() {
            return address;
        }

    }
}
