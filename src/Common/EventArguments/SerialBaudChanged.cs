/*
 * Event data reporting a baud rate as an int, stored by the constructor and returned unchanged by
 * Baud.
 */
using System;

namespace Common.EventArguments
{
    class SerialBaudChanged : EventArgs
    {
        private int _iBaud;

        public int Baud
        {
            get
            {
                return _iBaud;
            }
        }

        public SerialBaudChanged(int pBaud)
        {
            _iBaud = pBaud;
        }
    }
}
