/*
 * Event data for an unbinding request: source address and endpoint, cluster, and destination
 * address and endpoint, each a string returned unchanged by its property. Unlike
 * BindingUnbindingRequestEvent it has no bind flag, address mode or group address.
 */
using System;

namespace Common.EventArguments
{
    class UnbindingRequestEvent : EventArgs
    {
        private string _sSrcAddr;
        private string _sEPSrc;
        private string _sCluster;
        private string _sDstAddr;
        /// <summary>
        /// Backs EPDst; its shorter name differs from the property and the parameter.
        /// </summary>
        private string _sEPDs;


        public string SrcAddr
        {
            get
            {
                return _sSrcAddr;
            }
        }

        public string EPSrc
        {
            get
            {
                return _sEPSrc;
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
                return _sDstAddr;
            }
        }

        public string EPDst
        {
            get
            {
                return _sEPDs;
            }
        }


        public UnbindingRequestEvent(string srcaddr, string epsrc, string cluster, string dstaddr, string epdst)
        {
            _sSrcAddr = srcaddr;
            _sEPSrc = epsrc;
            _sCluster = cluster;
            _sDstAddr = dstaddr;
            _sEPDs = epdst;
        }
    }
}
