/*
 * Event data holding one source network address string; the constructor stores it and SrcNwkAddr
 * returns it unchanged, without validation.
 */
using System;

namespace Common.EventArguments
{
    class RefreshSourceBindingListEvent : EventArgs
    {
        private string _srcNwkAddr;

        public string SrcNwkAddr
        {
            get
            {
                return _srcNwkAddr;
            }
        }

        public RefreshSourceBindingListEvent(string srcnwkaddr)
        {
            _srcNwkAddr = srcnwkaddr;
        }
    }
}
