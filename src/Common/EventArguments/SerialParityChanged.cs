/*
 * Event data carrying a parity setting as a string, stored by the constructor and returned
 * unchanged by Parity.
 */
using System;

namespace Common.EventArguments
{
    class SerialParityChanged : EventArgs
    {
        private string _pParity;

        public string Parity
        {
            get 
            {
                return _pParity;
            }
        }

        public SerialParityChanged(string pParity)
        {
            _pParity = pParity;
        }
    }
}
