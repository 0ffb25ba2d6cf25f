/*
 * Event data for a leave request: the constructor stores a destination network address, a MAC
 * address and a bit mask, each as a string, and the get-only properties return them unchanged.
 */
using System;

namespace Common.EventArguments
{
    class LeaveRequestEvent : EventArgs
    {
        private string _sDstNwkAddr;
        private string _sMACAddr;
        private string _sBitMask;

        public string DstNwkAddr
        {
            get 
            {
                return _sDstNwkAddr; 
            }
        }

        public string MACAddr
        {
            get 
            {
                return _sMACAddr; 
            }
        }

        public string BitMask
        {
            get
            {
                return _sBitMask; 
            }
        }

        /// <summary>
        /// No conversion to numbers or bytes happens here, so malformed text is not detected at
        /// construction.
        /// </summary>
        public LeaveRequestEvent(string dstnwkaddr, string macaddr, string bitmask)
        {
            _sDstNwkAddr = dstnwkaddr;
            _sMACAddr = macaddr;
            _sBitMask = bitmask;
        }
    }
}
