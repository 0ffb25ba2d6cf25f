namespace Common.EventArguments
{
    /// <summary>
    /// Request to send an application frame to one destination address and endpoint; all fields are
    /// strings in the form typed by the user.
    /// </summary>
    class AFDRequestEvent : System.EventArgs
    {
        /// <summary>
        /// Together with the destination endpoint, this picks the single target of the frame.
        /// </summary>
        private string _sDstAddr;               //Destination Address
        private string _sDstEP;                 //Destination End Point
        private string _sSrcEP;                 //Source End Point
        private string _sClusterId;             //Cluster Id
        /// <summary>
        /// Payload text, passed through without conversion.
        /// </summary>
        private string _sAFDU;                  //AFDU
        private string _sTxOpt;                 //Transmission Option
        /// <summary>
        /// Limits how far a broadcast travels; kept as text here.
        /// </summary>
        private string _sBroadRad;              //Broadcast radius


        /// <summary>
        /// get the Destination Address
        /// </summary>
        public string DstAddr
        {
            get
            {
                return _sDstAddr;
            }
        }

        /// <summary>
        /// Destination End Point
        /// </summary>
        public string DstEP
        {
            get
            {
                return _sDstEP; 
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
        /// Constructor of AFDRequestEvent args
        /// </summary>
        public AFDRequestEvent(string dstaddr, string dstep, string srcep, string clusterid, string afdu, string txopt, string broadrad)
        {
            _sDstAddr = dstaddr;
            _sDstEP = dstep;
            _sSrcEP = srcep;
            _sClusterId = clusterid;
            _sAFDU = afdu;
            _sTxOpt = txopt;
            _sBroadRad = broadrad; 
        }

    }
}
