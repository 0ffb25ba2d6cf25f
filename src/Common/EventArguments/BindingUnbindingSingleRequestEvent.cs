/*
 * Event data for a single binding or unbinding request, built once by the constructor and read
 * through get-only properties. Unlike BindingUnbindingRequestEvent it has no group address and
 * exposes its destination as DstAddr rather than DstNwkAddr, while ISBind carries the caller's
 * choice between binding and unbinding.
 */
using System;

namespace Common.EventArguments
{
    class BindingUnbindingSingleRequestEvent : EventArgs
    {
        private string _srcNwkAddr;
        private string _sEPSource;
        private string _sCluster;
        private string _dstAddr;
        private string _sEPDestination;
        private string _sDstAddrMode;
        private bool _bisBind;

        public string SrcNwkAddr
        {
            get
            {
                return _srcNwkAddr;
            }
        }

        public string EPSource
        {
            get
            {
                return _sEPSource;
            }
        }

        public string Cluster
        {
            get
            {
                return _sCluster;
            }
        }

        public string DstAddr
        {
            get
            {
                return _dstAddr;
            }
        }

        public string EPDestination
        {
            get
            {
                return _sEPDestination;
            }
        }

        public bool ISBind
        {
            get
            {
                return _bisBind;
            }
        }

        public string DstAddrMode
        {
            get
            {
                return _sDstAddrMode;
            }
        }


        /// <summary>
        /// Each argument is copied to its field unchanged, and no string is parsed, trimmed or
        /// validated, so empty or null values reach the handler as passed.
        /// </summary>
        public BindingUnbindingSingleRequestEvent(string srcnwkaddr, string epsource, string cluster, string dstaddr, string epdestination, string dstaddrmode, bool bisBind)
        {
            _srcNwkAddr = srcnwkaddr;
            _sEPSource = epsource;
            _sCluster = cluster;
            _dstAddr = dstaddr;
            _sEPDestination = epdestination;
            _bisBind = bisBind;
            _sDstAddrMode = dstaddrmode;
        }
    }
}
