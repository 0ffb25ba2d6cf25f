/*
 * Event data pairing a byte array with a length, both read-only; the length is stored as given and
 * is not checked against the array.
 */
using System;

namespace ZentaNex
{
    class SerialEventArgs : EventArgs
    {
        private int length;
        private byte[] data;
        public SerialEventArgs(int p_length, byte[] p_data)
        {
            length = p_length;
            data = p_data;
        }
        public int LENGTH
        {
            get { return length; }
        }
        public byte[] DATA
        {
            get { return data; }
        }
    }
}
