/*
 * Event data for a binding or unbinding request between a source and a destination, where ISBind
 * carries the caller's choice between the two. Both constructors store every value as given,
 * without parsing or checking it. The seven-argument form sets GrpAddr to an empty string, while
 * the eight-argument form takes a group address, so GrpAddr reflects which constructor was used.
 */
using System;

namespace Common.EventArguments
{
    class BindingUnbindingRequestEvent : EventArgs
    {
        private string _srcNwkAddr;
        private string _sEPSource;
        private string _sCluster;
        private string _dstNwkAddr;
        private string _sEPDestination;
        private string _sDstAddrMode;
        private string _sGrpAddr;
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

        public string DstNwkAddr
        {
            get
            {
                return _dstNwkAddr;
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
        public string GrpAddr
        {
            get
            {
                return _sGrpAddr;
            }
        }

        /// <summary>
        /// Form for requests with no group address; dstaddrmode is stored as a string and not
        /// interpreted here.
        /// </summary>
        public BindingUnbindingRequestEvent(string srcnwkaddr, string epsource, string cluster, string dstnwkaddr, string epdestination, string dstaddrmode, bool bisBind)
        {
            _srcNwkAddr = srcnwkaddr;
            _sEPSource = epsource;
            _sCluster = cluster;
            _dstNwkAddr = dstnwkaddr;
            _sEPDestination = epdestination;
            _bisBind = bisBind;
            _sDstAddrMode = dstaddrmode;
            // Empty rather than null, so GrpAddr can be read without a null check when this
            // constructor was used.
            _sGrpAddr = "";
        }

        /// <summary>
        /// Same as the first constructor but with grpaddr inserted before bisBind; GrpAddr receives
        /// it exactly as passed, null included.
        /// </summary>
        public BindingUnbindingRequestEvent(string srcnwkaddr, string epsource, string cluster, string dstnwkaddr, string epdestination, string dstaddrmode, string grpaddr, bool bisBind)
        {
            _srcNwkAddr = srcnwkaddr;
            _sEPSource = epsource;
            _sCluster = cluster;
            _dstNwkAddr = dstnwkaddr;
            _sEPDestination = epdestination;
            _bisBind = bisBind;
            _sDstAddrMode = dstaddrmode;
            _sGrpAddr = grpaddr;
        }
    }
}
