using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    /// <summary>
    /// Class used to read a MBus Configuration File
    /// </summary>
    class MBusConfigurationFileReader
    {
        /// <summary>
        /// Path of the file read by ReadConfigurations.
        /// </summary>
        private string _strFilePath;//contains path of File

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pFilePath">contains path of File</param>
        public MBusConfigurationFileReader(string pFilePath)
        {
            this._strFilePath = pFilePath;
        }

        /// <summary>
        /// Function used to read Configuration FIle
        /// </summary>
        /// <param name="pConfigurationRegisters">List Structure filled with MBus Configuration Registers</param>
        /// <returns>Error Code</returns>
        /*
         * Ret
         * 0		-Success
         * -1	-Unable to Read file
         */
        public int ReadConfigurations(ref List<MBusRegister> pConfigurationRegisters)
        {
            StreamReader sr;
            string strLine = "";

            if (File.Exists(this._strFilePath) == false)
                return -1;
            //open the file
            sr = new StreamReader(this._strFilePath);
            //Read all the lines from the file
            strLine = sr.ReadLine();
            while (strLine != null)
            {
                MBusRegister tpConf = new MBusRegister();                
                //Get the valid register values
                int ret = this.GetValueFromLine(strLine, ref tpConf);

                //if error close all
                if (ret == -1)
                {
                    pConfigurationRegisters.Clear();
                    sr.Close();
                    return -1;
                }
                //if line is comment or empty, continute
                if (ret == -2)
                {
                    strLine = sr.ReadLine();
                }
                else
                {
                    pConfigurationRegisters.Add(tpConf);
                    strLine = sr.ReadLine();
                }
            }
            //close the file
            sr.Close();
            return 0;
        }

        /// <summary>
        /// Returns 0 for a valid line, -2 for a blank or comment line, and -1 for a malformed line,
        /// an unknown register or an out-of-range value.
        /// </summary>
        private int GetValueFromLine(string pLine, ref MBusRegister pConf)
        {
            char[] delimiters = { ' ', '\n', '\r', '\t' };
            string[] tpAttributes = 
            { 
                "400",
                "401", 
                "402", 
                "410",
                "411", 
                "412", 
                "413", 
                "414",
                "415", 
                "416", 
                "417", 
                "418",
                "419",
                 "420",
                 "421",
                 "422", 
                 "430", 
                 "431",
                 "440",                
                 "441",                
                 "442",                
                 "452",                
                 "453",                                
                 "454",
                 "403",
                 "423",
                 "490",
                 "500",
                 "501",
                 "502",
                 "503",
                 "504",
                 "506",
                 "508",
                 "510",
                 "511",
                 "512",
                 "513",
                 "514",
                 "515",
                 "516",
                 "517", 
                 "520",
                 "521",
                 "522",
                 "530",
                 "531",
                 "533",
                 "535",
                 "537",
                 "539",
                 "540"
            };
            string strValue = "";

            //Cancel extra characters
            strValue = pLine.Trim(delimiters);

            // Every space and tab is removed, so " 400 = 3 " becomes "400=3".
            strValue = strValue.Replace(" ", "");
            strValue = strValue.Replace("\t", "");

            //check if is Empty
            if (strValue == "")
            {
                return -2;
            }
            //check if is a comment
            if (strValue[0] == '#')
            {
                // This check runs after stripping, so indented comments are also skipped.
                return -2;
            }
            //check the sintax of the line
            if (strValue.Contains("=") == false)
            {
                return -1;
            }
            string[] tpLine = strValue.Split('=');
            // Exactly one '=' is allowed. "400=1=2" gives 3 parts and is rejected.
            if (tpLine.Length != 2)
            {
                return -1;
            }
            //check if Register is valid
            List<string> tpList = new List<string>();

            tpList.AddRange(tpAttributes);
            // The register is matched as exact text against the list above.
            if (tpList.Contains(tpLine[0]) == false)
            {
                return -1;
            }
            //check if value is valid
            try
            {
                // The value is parsed as a 32-bit base-10 integer. "256" and "-5" pass, while
                // "2147483648" overflows and gives -1.
                Convert.ToInt32(tpLine[1], 10);
            }
            catch (Exception ex) when (ex is OverflowException || ex is FormatException || ex is ArgumentException)
            {
                return -1;
            }
            //copy the values
            pConf.Reg = tpLine[0];
            // The value is stored as text, not as the parsed number.
            pConf.Val = tpLine[1];
            return 0;
        }
    }
}
