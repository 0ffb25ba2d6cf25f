using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    /// <summary>
    /// Reads Part 5 Mod Q register files, which accept a different register set from
    /// MBusConfigurationFileReader.
    /// </summary>
    class MBusP5ModQConfigurationFileReader
    {
        private string _strFilePath;//contains path of File

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pFilePath">contains path of File</param>
        public MBusP5ModQConfigurationFileReader(string pFilePath)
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
        /// Returns 0 for a valid line, -2 for a blank or comment line, and -1 otherwise.
        /// </summary>
        private int GetValueFromLine(string pLine, ref MBusRegister pConf)
        {
            char[] delimiters = { ' ', '\n', '\r', '\t' };
            string[] tpAttributes = 
            { 
                "400", "401", 
                "402", 
                "403",
                "404", "405", "406", "407",
                "408", "409", "410", "411", "412", 
                "413", "414", "415", 
                "416",
                "417",
                "420", 
                "422", 
                "430", 
                "431",
                "440",                
                "441",                
                "442",                            
                "453"
            };
            string strValue = "";

            //Cancel extra characters
            strValue = pLine.Trim(delimiters);

            // Every space and tab is removed, so " 403 = 7 " becomes "403=7".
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
                // Checked after stripping, so indented comments are skipped too.
                return -2;
            }
            //check the sintax of the line
            if (strValue.Contains("=") == false)
            {
                return -1;
            }
            string[] tpLine = strValue.Split('=');
            // Exactly one '=' is allowed per line.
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
                // Base-10 byte parse: 0..255 is accepted and "256" overflows, giving -1.
                Convert.ToByte(tpLine[1], 10);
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
