using System;
using System.IO;
using System.Collections.Generic;
using Common.RegistersManager;


namespace Common.ConfigurationFileManager
{
    /// <summary>
    /// Parses a ZigBee configuration file into attribute id and byte-array pairs, all written in
    /// hexadecimal. One bad line rejects the whole file, as in the S-ONE reader.
    /// </summary>
    internal class ZigBeeConfigurationFileReader
    {
        private String _strFilePath;

        public ZigBeeConfigurationFileReader(String pFilePath)
        {
            this._strFilePath = pFilePath;
        }

        /// <summary>
        /// This function reads the Configuration File.
        /// The pConfigurationRegisters param will contain the list of Registers Value found in the file
        /// </summary>
        /// <param name="pConfigurationRegisters"></param>
        /// <returns> 0 on success
        ///          -1 on error (malformed file)</returns>
        public Int32 ReadConfigurations(ref List<ZigBeeRegister> pConfigurationRegisters)
        {
            StreamReader rdr;
            String line = "";

            //check if file exists
            if (!File.Exists(this._strFilePath))
            {
                // A missing file returns -1 and leaves the list untouched.
                return -1;
            }

            rdr = new StreamReader(this._strFilePath);

            line = rdr.ReadLine();

            while (line != null)
            {
                ZigBeeRegister conf = new ZigBeeRegister();
                //manage the line read.
                Int32 iRes = this.GetValueFromLine(line.ToUpper(), ref conf);
                //check if there is an error into the file (malformed file)
                if (iRes == -1)
                {
                    // Lines that parsed earlier are discarded, so no partial load reaches the
                    // caller.
                    pConfigurationRegisters.Clear();
                    rdr.Close();
                    return -1;
                }
                else if (iRes == -2)
                {
                    //empty line, go to the next.
                    line = rdr.ReadLine();
                }
                else
                {
                    //correct line (Attribute = Atribute Value)
                    pConfigurationRegisters.Add(conf);
                    line = rdr.ReadLine();
                }
            }

            rdr.Close();

            return 0;

        }

        private Int32 GetValueFromLine(String pLine, ref ZigBeeRegister pConf)
        {
            char[] delimiterChars = { ' ', '\n', '\r', '\t' };
            char[] character = { '=' };
            char[] splitAttrValChar = { '-' };
            // Both one-digit and two-digit spellings, such as "1" and "01", are listed because the
            // writer emits Convert.ToString(byte, 16) without padding. A small attribute id is
            // therefore written back as "1", not "01".
            String[] listOfAttribute = 
            {
                "52", "56", "01", "1", "C4", "99", "A3", "E4", "E5", "02",
                "2", "CA", "A4", "A5", "6F", "00", "0", "04", "4", "05",
                "5", "06", "6", "07", "7", "96", "50", "0C", "C", "C9",
                "CD", "A", "0A", "10", "11", "12", "13", "14", "15", "57",
                "58", "59", "5A", "5B", "5C", "D0", "1A", "9"
            };
            String fixedLine = "";
            Int32 iLength, i;

            //fix the line.
            fixedLine = pLine.Trim(delimiterChars);
            fixedLine = fixedLine.Replace(" ", "");
            fixedLine = fixedLine.Replace("\t", "");

            //check this is an empty line
            if (fixedLine == "")
            {
                return -2;
            }
            //check if the first character is '#' (comment statement)
            else if (fixedLine[0] == '#')
            {
                return -2;
            }
            //check if the line has correct format.
            else if (fixedLine.Contains("=") == false)
            {
                return -1;
            }

            //get the attribute and the attribute value.
            String[] strArrLine = fixedLine.Split(character);
            if (strArrLine.Length != 2)
            {
                return -1;
            }

            //check the validity of the Attribute read
            List<String> listOfZigBeeAttributes = new List<String>();
            listOfZigBeeAttributes.AddRange(listOfAttribute);
            if (listOfZigBeeAttributes.Contains(strArrLine[0]) == false)
            {
                return -1;
            }

            //assign the attribute
            try
            {
                pConf.Attr = Convert.ToByte(strArrLine[0], 16);
                // The value is a list of hex bytes joined by '-'. For example, "A5=1-FF-20" gives
                // three bytes: 0x01, 0xFF and 0x20.
                String[] strArrLine2 = strArrLine[1].Split(splitAttrValChar);
                // A single trailing dash is allowed. "1-2-" gives a length of 2, not a failure on
                // an empty byte.
                if (strArrLine2[strArrLine2.Length - 1] == "")
                {
                    iLength = strArrLine2.Length - 1;
                }
                else
                {
                    iLength = strArrLine2.Length;
                }

                // The cast to Byte wraps around for more than 255 parts. For example, 256 parts
                // give a length of 0.
                pConf.CreateAttrVal((Byte)iLength);
                for (i = 0; i < iLength; i++)
                {
                    // An empty part in the middle, as in "1--2", reaches Convert.ToByte as an
                    // empty string and is rejected through one of the catches below.
                    pConf.AttrVal[i] = Convert.ToByte(strArrLine2[i], 16);
                }
            }
            catch (OverflowException)
            {
                // The attribute value is reset so that a failed parse leaves no half-filled
                // buffer. This object is discarded by the caller in any case.
                pConf.AttrVal = null;
                pConf.AttrLen = 0;
                return -1;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
            {
                pConf.AttrVal = null;
                pConf.AttrLen = 0;
                return -1;
            }

            return 0;
        }
    }
}
