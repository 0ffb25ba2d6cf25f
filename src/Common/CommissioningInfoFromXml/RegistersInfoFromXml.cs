/*
 * Loads register ranges (number, minimum, maximum, default) from an XML file and answers minimum,
 * maximum and default look-ups by register number. The caller builds it with a path, then calls
 * InitRegisterInfo, which checks the path and starts an SrXmlParser for the "Register" tag and
 * four attributes. GetInfo turns each tag into a RegisterInfo and keeps the list for the Find
 * methods, and SetInfo can replace that list from outside. GetInfo and CloseXmlFile use the
 * parser, which is created only in InitRegisterInfo, so they need that call first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Common.CommissioningRegisterInfo;
using Common.CommissioningXmlParser;

namespace Common.CommissioningInfoFromXml
{
    /// <summary>
    /// Reads the range (min, max, default) of each register from a file of
    /// &lt;Register name=".." min=".." max=".." def=".."/&gt; tags, and answers look-ups by register.
    /// </summary>
    class RegistersInfoFromXml
    {
        /// <summary>
        /// Tag name handed to SrXmlParser; only elements with this name are read.
        /// </summary>
        private const String TAG = "Register";

        private String _strFile;
        private SrXmlParser _sxpParser;
        /// <summary>
        /// Look-up list for the Find methods; it starts empty, so every look-up gives -1 until
        /// GetInfo or SetInfo fills it.
        /// </summary>
        private List<RegisterInfo> _lriInfo;

        public RegistersInfoFromXml(String pFile)
        {
            _strFile = pFile;
            _lriInfo = new List<RegisterInfo>();
        }

        /// <summary>
        /// 0 = ready; -1 the parser could not start, -2 invalid path, -3 the file does not exist.
        /// </summary>
        public int InitRegisterInfo()
        {
            try
            {
                // Path.GetFileName gives "" for a path that ends in a separator, such as
                // "C:\regs\", so a folder path is rejected with -2 like an empty one.
                if (String.IsNullOrEmpty(_strFile) || Path.GetFileName(_strFile) == "")
                    return -2;
            }
            catch (ArgumentException)
            {
                // An ArgumentException thrown while the path is checked is also reported as an
                // invalid path.
                return -2;
            }
            if (File.Exists(_strFile) == false)
                return -3;

            // The attribute order (register, min, max, default) fixes the indexes 0 to 3 that
            // GetInfo reads from each row.
            _sxpParser = new SrXmlParser(_strFile, TAG, new String[] { XmlAttributes.REGISTER,
                XmlAttributes.MINIMUM, XmlAttributes.MAXIMUM, XmlAttributes.DEFAULT });
            // A parser that fails to start gives -1, and GetInfo must not be called after it.
            if (_sxpParser.InitParser() != 0)
                return -1;
            return 0;
        }

        /// <summary>
        /// Reads every register tag; bHex tells whether the numbers are hexadecimal (ZigBee
        /// attribute ids) or decimal (MeshLite S-registers). Null when the format is bad.
        /// </summary>
        public List<RegisterInfo> GetInfo(bool bHex)
        {
            List<String[]> lAttributes = _sxpParser.GetAllAttributes();
            if (lAttributes == null)
                return null;

            // With HexNumber, "1A" parses as 26 but "0x1A" fails, since no prefix is allowed; with
            // Integer, a leading sign and white space are accepted.
            NumberStyles nsStyle = bHex ? NumberStyles.HexNumber : NumberStyles.Integer;
            List<RegisterInfo> lriInfo = new List<RegisterInfo>();
            foreach (String[] strValues in lAttributes)
            {
                RegisterInfo riInfo = new RegisterInfo();
                Int32[] iValues = new Int32[4];
                for (int i = 0; i < 4; i++)
                {
                    // A single value that cannot be parsed discards the whole read, and the
                    // previous look-up list stays in use.
                    if (!Int32.TryParse(strValues[i], nsStyle, CultureInfo.InvariantCulture, out iValues[i]))
                        return null;
                }
                riInfo.Register = iValues[0];
                riInfo.MinValue = iValues[1];
                riInfo.MaxValue = iValues[2];
                riInfo.DefValue = iValues[3];
                lriInfo.Add(riInfo);
            }
            // The look-up list is replaced only after every tag has parsed.
            _lriInfo = lriInfo;
            return lriInfo;
        }

        public void SetInfo(ref List<RegisterInfo> lriInfo)
        {
            // Keeps the caller's list object itself, so later changes the caller makes to it show
            // up in the look-ups.
            _lriInfo = lriInfo;
        }

        public void CloseXmlFile()
        {
            _sxpParser.Deinit();
        }

        public int FindMinimumFromRegister(int iRegister)
        {
            RegisterInfo riInfo = Find(iRegister);
            // -1 means the register is not listed or there is no list, so a stored value of -1
            // reads the same.
            return riInfo == null ? -1 : riInfo.MinValue;
        }

        public int FindMaximumFromRegister(int iRegister)
        {
            RegisterInfo riInfo = Find(iRegister);
            return riInfo == null ? -1 : riInfo.MaxValue;
        }

        public int FindDefaultFromRegister(int iRegister)
        {
            RegisterInfo riInfo = Find(iRegister);
            return riInfo == null ? -1 : riInfo.DefValue;
        }

        private RegisterInfo Find(int iRegister)
        {
            if (_lriInfo == null)
                return null;
            // List.Find returns the first match, so when a register number appears twice, the
            // earlier tag in the file wins.
            return _lriInfo.Find(r => r.Register == iRegister);
        }
    }
}
