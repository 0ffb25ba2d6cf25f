using System;
using System.IO;
using System.Collections.Generic;
using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    /// <summary>
    /// Parses an S-ONE configuration file into register/value pairs. The parse is all or nothing:
    /// one bad line empties the caller's list and the result is -1.
    /// </summary>
    internal class SOneConfigurationFileReader
    {
        private String _strFilePath;

        public SOneConfigurationFileReader(String pFilePath)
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
        public Int32 ReadConfigurations(ref List<SOneRegister> pConfigurationRegisters)
        {
            StreamReader rdr;
            String line = "";

            //check if file exists
            if (!File.Exists(this._strFilePath))
            {
                // A missing file gives the same -1 as a malformed one, and the caller's list is
                // left untouched in this case.
                return -1;
            }

            rdr = new StreamReader(this._strFilePath);

            line = rdr.ReadLine();
           
            while (line != null)
            {
                // A fresh register object is made for each line so that the object added to the
                // list is never reused by the next line.
                SOneRegister conf = new SOneRegister();
                //manage the line read.
                Int32 iRes = this.GetValueFromLine(line, ref conf);
                //check if there is an error into the file (malformed file)
                if (iRes == -1)
                {
                    // Entries added from earlier good lines are dropped so that the caller never
                    // sees a partly loaded file. Entries the list held before the call are dropped
                    // too.
                    pConfigurationRegisters.Clear();
                    // The reader is closed on both exit paths. An exception thrown inside the loop
                    // would still leave the file open, because no using block is present.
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
                    //correct line (Register = value)
                    pConfigurationRegisters.Add(conf);
                    line = rdr.ReadLine();
                }
            }

            rdr.Close();

            return 0;
        }

        /// <summary>
        /// This function get the Register and the Value of the Register read from a Line of the
        /// Configuration File
        /// </summary>
        /// <param name="pLine"></param>
        /// <param name="pConf"></param>
        /// <returns> -2 on an empty or comment line
        ///          -1 on malformed file or not valid register/value
        ///           0 on success</returns>
        private Int32 GetValueFromLine(String pLine, ref SOneRegister pConf)
        {
            // Only the ends of the line are trimmed here. Spaces and tabs inside the line are
            // removed next, so " 201 = 5 " becomes "201=5".
            char[] delimiterChars = { ' ', '\n', '\r', '\t' };
            char[] character = { '=' };
            // This is the accepted set of S-ONE register names. It should stay in step with the
            // cases in SOneConfigurationFileWriter.GetRegisterComment, or a file written by the
            // tool may carry a register this reader rejects.
            String[] listOfRegisters = 
            {
                "206", "201", "202", "200", "204", "207", "209", "210", "211", "212",
                "213", "214", "216", "220", "223", "224", "226", "227", "228", "240",
                "243", "245", "247", "250", "252", "255", "256", "258", "260", "261",
                "262", "263", "264", "265", "266", "267", "268", "269", "296", "280",
                "270", "271", "272", "273", "274", "275", "300", "301", "302", "303",
                "304", "305", "306", "307", "308", "309", "310", "311", "312", "313",
                "314", "315", "316", "317", "318", "319", "320", "321", "322", "323",
                "324", "325", "326", "327", "328", "329", "330", "331"
            };
            String fixedLine = "";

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

            //get the register and the value.
            String[] strArrLine = fixedLine.Split(character);
            // A line with a second '=' splits into three parts and is rejected. "201=" gives
            // {"201",""} and is accepted with an empty value, because the value text is not
            // checked here.
            if (strArrLine.Length != 2)
            {
                return -1;
            }

            //check the validity of the Register read
            List<String> listOf_S_Registers = new List<String>();
            listOf_S_Registers.AddRange(listOfRegisters);
            // The name match is exact and case-sensitive. A register written with a leading zero,
            // such as "0201", is rejected.
            if (listOf_S_Registers.Contains(strArrLine[0]) == false)
            {
                return -1;
            }

            //assign the value
            pConf.Reg = strArrLine[0];
            // The value is kept as text. No numeric or range check happens in this method.
            pConf.Val = strArrLine[1];
            return 0;
        }
    }
}
