/*
 * Event data carrying a data-bits setting as a string, stored by the constructor and returned
 * unchanged by NDataBits.
 */
using System;

namespace Common.EventArguments
{
    class SerialNDataBitsChanged : EventArgs
    {
        private string _pNDataBits;

        public string NDataBits
        {
            get
            {
                return _pNDataBits;
            }
        }

        public SerialNDataBitsChanged(string pNDataBits)
        {
            _pNDataBits = pNDataBits;
        }
    }
}
