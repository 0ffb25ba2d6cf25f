/*
 * Event data carrying a stop-bits setting as a string, stored by the constructor and returned
 * unchanged by StopBits.
 */
using System;

namespace Common.EventArguments
{
    class SerialStopBitsChanged : EventArgs
    {
        private string _pStopBits;

        public string StopBits
        {
            get
            {
                return _pStopBits;
            }
        }

        public SerialStopBitsChanged(string pStopBits)
        {
            _pStopBits = pStopBits;
        }
    }
}
