using System;
namespace Common.EventArguments
{
    /// <summary>
    /// Application frame addressed to a group, not to a single device, so it carries no destination
    /// endpoint.
    /// </summary>
    class ApplicationFrameGroupRequestEvent : EventArgs
    {
        /// <summary>
        /// Takes the place of the destination address and endpoint used by AFDRequestEvent.
        /// </summary>
        private string _sGrpAddr;   // Group Address
        private string _sSrcEP;     // Source End Point
        private string _sClusterId; // Cluster Id
        private string _sAFDU;      // AFDU
        private string _sTxOpt;     //Transmission Option
        private string _sBroadRad;  //Broadcast radius

        /// <summary>
        /// Group Address
        /// </summary>
        public string GrpAddr
        {
            get
            {
                return _sGrpAddr;
            }
        }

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
        /// Constructor of ApplicationFrameGroupRequestEvent args
        /// </summary>
        public ApplicationFrameGroupRequestEvent(string sgrpaddr, string srcep, string clusterid, string afdu, string txopt, string broadrad)
        {
            _sGrpAddr = sgrpaddr;
            _sSrcEP = srcep;
            _sClusterId = clusterid;
            _sAFDU = afdu;
            _sTxOpt = txopt;
            _sBroadRad = broadrad;
        }
    }
}
