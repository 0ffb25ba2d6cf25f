namespace Common.RegistersManager
{
    /// <summary>
    /// Class used to store SOne Registers
    /// </summary>
    class SOneRegister
    {
        /// <summary>
        /// The register name and value are kept as text. The default constructor sets both to empty
        /// strings, so they are never null unless set so.
        /// </summary>
        private string _strRegister;//contains Bus register
        private string _strValue;//contains value of Bus register

        /// <summary>
        /// Constructor Class
        /// </summary>
        public SOneRegister()
        {
            this._strRegister = "";
            this._strValue = "";
        }

        /// <summary>
        /// Constructor Class with Register param
        /// </summary>
        /// <param name="pRegister">contains Bus register</param>
        public SOneRegister(string pRegister)
        {
            // The value starts empty until it is assigned through Val.
            this._strRegister = pRegister;
            this._strValue = "";
        }

        /// <summary>
        /// Constructor Class with Register param
        /// </summary>
        /// <param name="pRegister">contains Bus register</param>
        /// <param name="pValue">contains Bus register value</param>
        public SOneRegister(string pRegister, string pValue)
        {
            this._strRegister = pRegister;
            this._strValue = pValue;
        }
        /// <summary>
        /// get/set for Bus Register property
        /// </summary>
        public string Reg
        {
            get { return this._strRegister; }
            set { this._strRegister = value; }
        }
        /// <summary>
        /// get/set for Bus Register Value property
        /// </summary>
        public string Val
        {
            get { return this._strValue; }
            set { this._strValue = value; }
        }
    }
}
