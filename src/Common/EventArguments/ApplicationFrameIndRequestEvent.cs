using System;

namespace Common.EventArguments
{
    /// <summary>
    /// Application frame request with no destination address or endpoint, unlike AFDRequestEvent.
    /// </summary>
    class ApplicationFrameIndRequestEvent : EventArgs
    {
        private string _sSrcEP;      // Source End Point
        private string _sClusterId;     // Cluster Id
        /// <summary>
        /// Payload text, forwarded unchanged.
        /// </summary>
        private string _sAFDU;          // AFDU
        private string _sTxOpt;         //Transmission Option
        private string _sBroadRad;      //Broadcast radius

        /// <summary>
        /// Source End Point
        /// </summary>
        public string SrcEP
        {
            get
            {
                return _sSrcEP;
            }
        }

        /// <summary>
        /// Cluster Id
        /// </summary>
        public string ClusterId
        {
            get
            {
                return _sClusterId;
            }
        }

        /// <summary>
        /// AFDU
        /// </summary>
        public string AFDU
        {
            get
            {
                return _sAFDU;
            }
        }

        /// <summary>
        /// Tranmission Option
        /// </summary>
        public string TxOpt
        {
            get
            {
                return _sTxOpt;
            }
        }

        /// <summary>
        /// Broadcast Radius
        /// </summary>
        public string BroadRad
        {
            get
            {
                return _sBroadRad;
            }
        }


        /// <summary>
        /// Constructor of ApplicationFrameIndRequestEvent args
        /// </summary>
        public ApplicationFrameIndRequestEvent(string srcep, string clusterid, string afdu, string txopt, string broadrad)
        {
            _sSrcEP = srcep;
            _sClusterId = clusterid;
            _sAFDU = afdu;
            _sTxOpt = txopt;
            _sBroadRad = broadrad;
        }
    }
}
