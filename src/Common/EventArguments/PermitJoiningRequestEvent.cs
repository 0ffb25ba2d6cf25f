/*
 * Event data for a permit-joining request: a destination address, a permit duration and a
 * TCSignificance value, all kept as the strings passed in.
 */
using System;

namespace Common.EventArguments
{
    class PermitJoiningRequestEvent : EventArgs
    {
        private string _sDstAddr;
        private string _sPermitDuration;
        private string _sTCSignificance;
        public string DstAddr
        {
            get
            {
                return _sDstAddr;
            }
        }

        public string PermitDuration
        {
            get
            {
                return _sPermitDuration;
            }
        }

        public string TCSignificance
        {
            get
            {
                return _sTCSignificance;
            }
        }

        /// <summary>
        /// PermitJoining constructor for EventArgs
        /// </summary>
        public PermitJoiningRequestEvent(string dstaddr, string permitdurat, string tcsignif)
        {
            // The shortened parameters permitdurat and tcsignif map one to one onto PermitDuration
            // and TCSignificance; the duration stays a string, so its range is not checked here.
            _sDstAddr = dstaddr;
            _sPermitDuration = permitdurat;
            _sTCSignificance = tcsignif;
        }
    }
}
