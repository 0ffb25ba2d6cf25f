/*
 * Event data holding one destination network address string, stored by the constructor and
 * returned unchanged by DstNwkAddr, with no validation.
 */
using System;

namespace Common.EventArguments
{
    class RefreshDestinationBindingListEvent : EventArgs
    {
        private string _dstNwkAddr;

        public string DstNwkAddr
        {
            get
            {
                return _dstNwkAddr;
            }
        }

        public RefreshDestinationBindingListEvent(string dstnwkaddr)
        {
            _dstNwkAddr = dstnwkaddr;
        }
    }
}
