using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    /// <summary>
    /// Class used to read a Mesh Configuration File
    /// </summary>
    class MeshLiteConfigurationFileReader
    {
        private string _strFilePath;//contains path of FIle

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pFilePath">contains path of File</param>
        public MeshLiteConfigurationFileReader(string pFilePath)
        {
            this._strFilePath = pFilePath;
        }

        /// <summary>
        /// Function used to read Configuration FIle
        /// </summary>
        /// <param name="pConfigurationRegisters">Contains Mesh Configuration Registers in List structure</param>
        /// <returns>Error Code</returns>
        /*
         * Ret
         * 0		-Success
         * -1	-Unable to Read file
         */
        public int ReadConfigurations(ref List<MeshRegister> pConfigurationRegisters)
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
                MeshRegister tpConf = new MeshRegister();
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
        /// Returns 0 for a valid register line, -2 for a blank or comment line, and -1 for a
        /// malformed line, an unknown register or an out-of-range value.
        /// </summary>
        private int GetValueFromLine(string pLine, ref MeshRegister pConf)
        {
            char[] delimiters = { ' ', '\n', '\r', '\t' };
            string[] tpAttributes = {   "202",
                                        "214",
                                        "300",
                                        "301",
                                        "303",
                                        "304",
                                        "305",
                                        "306",
                                        "307",
                                        "309",
                                        "310",
                                        "311",
                                        "312",
                                        "313",
                                        "314",
                                        "315",
                                        "316",
                                        "317",
                                        "318",
                                        "320",
                                        "321",
                                        "322",
                                        "323",
                                        "324",
                                        "325",
                                        "330",
                                        "332",
                                        "333",
                                        "340",
                                        "341",
                                        "345",
                                        "346",
                                        "347",
                                        "348"
                                        };//tpattribute


            string strValue = "";

            //Cancel extra characters
            strValue = pLine.Trim(delimiters);

            // Every space and tab is removed, not only at the ends, so " 202 = 10 " becomes
            // "202=10".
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
                // This check runs after stripping, so whitespace before '#' still counts as a
                // comment.
                return -2;
            }
            //check the sintax of the line
            if (strValue.Contains("=") == false)
            {
                return -1;
            }
            string[] tpLine = strValue.Split('=');
            // Exactly one '=' is allowed: "202=1=2" splits into 3 parts and is rejected.
            if (tpLine.Length != 2)
            {
                return -1;
            }
            //check if Register is valid
            List<string> tpList = new List<string>();

            tpList.AddRange(tpAttributes);
            // The register is matched as exact text, so "0202" is rejected even though it reads as
            // 202.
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
            // The value is stored as the stripped text, not as the parsed number.
            pConf.Val = tpLine[1];
            return 0;
        }
    }
}
