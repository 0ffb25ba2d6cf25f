using System;

namespace ZentaNex
{
    /// <summary>
    /// Hex helpers shared by the commissioning forms: two lower-case digits per byte, no separator.
    /// </summary>
    static class StringUtilities
    {
        public static string ByteArrayToString(byte[] ba)
        {
            return ba == null ? "" : BitConverter.ToString(ba).Replace("-", "").ToLowerInvariant();
        }

        public static byte[] StringToByteArray(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return bytes;
        }

        public static byte[] ReverseByteArray(byte[] ba)
        {
            byte[] reversed = (byte[])ba.Clone();
            Array.Reverse(reversed);
            return reversed;
        }
    }
}
