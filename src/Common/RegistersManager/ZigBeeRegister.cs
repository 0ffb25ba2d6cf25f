using System;

namespace Common.RegistersManager
{
    /// <summary>
    /// Class used to store ZigBee Registes
    /// </summary>
    class ZigBeeRegister
    {
        private byte _bAttr;
        private byte _bAttrLen;
        private byte[] _bAttrValue;

        /// <summary>
        /// Constructor Class
        /// </summary>
        public ZigBeeRegister()
        {
            // The default object marks both attribute and length as 0xFF and has no value array.
            this._bAttr = 0xFF;
            this._bAttrLen = 0xFF;
            this._bAttrValue = null;
        }

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pAttr">Attribute Register</param>
        public ZigBeeRegister(byte pAttr)
        {
            this._bAttr = pAttr;
            // An attribute with no value has length 0 and a null array.
            this._bAttrLen = 0x00;
            this._bAttrValue = null;
        }

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pAttr">Attribute Register</param>
        /// <param name="pAttrLen">Length of value</param>
        public ZigBeeRegister(byte pAttr, byte pAttrLen)
        {
            this._bAttr = pAttr;
            this._bAttrLen = pAttrLen;
            // Allocates a zeroed array of exactly pAttrLen bytes, for example 4 gives new byte[4]
            // filled with 0.
            this._bAttrValue = new byte[this._bAttrLen];
        }

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pAttr">Attribute Register</param>
        /// <param name="pAttrLen">Length of value</param>
        /// <param name="pAttrVal">Attribute Value</param>
        public ZigBeeRegister(byte pAttr, byte pAttrLen, byte[] pAttrVal)
        {
            this._bAttr = pAttr;
            this._bAttrLen = pAttrLen;
            // The array is stored as given, and its length is not checked against pAttrLen.
            this._bAttrValue = pAttrVal;
        }

        /// <summary>
        /// get/set of Attribute property
        /// </summary>
        //Attribute property
        public byte Attr
        {
            get { return this._bAttr; }
            set { this._bAttr = value; }
        }

        //AttributeLength property
        /// <summary>
        /// get/set of Attribute Length property
        /// </summary>
        public byte AttrLen
        {
            get { return this._bAttrLen; }
            set { this._bAttrLen = value; }
        }

        //AttributeValue
        /// <summary>
        /// get/set of Attribute Value property
        /// </summary>
        public byte[] AttrVal
        {
            get { return this._bAttrValue; }
            set { this._bAttrValue = value; }
        }

        /// <summary>
        /// Function used to create the Attribute Values
        /// </summary>
        /// <param name="pSize">Size of Attribute</param>
        public void CreateAttrVal(byte pSize)
        {
            // Allocates only when no array exists. An existing array and its length stay unchanged
            // and pSize is ignored.
            if (this._bAttrValue == null)
            {
                this._bAttrValue = new byte[pSize];
                this._bAttrLen = pSize;
            }
        }
    }
}
