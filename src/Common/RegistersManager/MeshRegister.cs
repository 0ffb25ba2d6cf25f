namespace Common.RegistersManager
{
    /// <summary>
    /// Class used to store Mesh Registers
    /// </summary>
    class MeshRegister
    {
        /// <summary>
        /// The register name and value are kept as text exactly as parsed. The default constructor
        /// sets both to empty strings, so they are never null unless set so.
        /// </summary>
        private string _strRegister;//contains Mesh register
        private string _strValue;//contains value of Mesh register

        /// <summary>
        /// Constructor Class
        /// </summary>
        public MeshRegister()
        {
            this._strRegister = "";
            this._strValue = "";
        }

        /// <summary>
        /// Constructor Class with Register param
        /// </summary>
        /// <param name="pRegister">contains Mesh register</param>
        public MeshRegister(string pRegister)
        {
            // The value starts empty until it is assigned through Val.
            this._strRegister = pRegister;
            this._strValue = "";
        }

        /// <summary>
        /// Constructor Class with Register param
        /// </summary>
        /// <param name="pRegister">contains Mesh register</param>
        /// <param name="pValue">contains Mesh register value</param>
        public MeshRegister(string pRegister, string pValue)
        {
            this._strRegister = pRegister;
            this._strValue = pValue;
        }
        /// <summary>
        /// get/set for Mesh Register property
        /// </summary>
        public string Reg
        {
            get { return this._strRegister; }
            set { this._strRegister = value; }
        }
        /// <summary>
        /// get/set for Mesh Register Value property
        /// </summary>
        public string Val
        {
            get { return this._strValue; }
            set { this._strValue = value; }
        }
    }
}
