/*
 * Saves a list of register/value pairs for the M-Bus Part 5 Mod Q module in the same block format
 * as the other writers. WriteTitle writes a banner, then each register gets a '#' separator, a
 * label from GetRegisterComment, another separator, the "register=value" line and a blank line.
 * The file is meant for MBusP5ModQConfigurationFileReader, which skips every '#' or blank line and
 * parses only the assignments. Only the path is held, and the file is created only when
 * WriteConfigurations runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    class MBusP5ModQConfigurationFileWriter
    {
        /// <summary>
        /// Not checked here; a path that cannot be opened shows up as -1 from WriteConfigurations.
        /// </summary>
        private string _strFilePath;//contains File Path

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pFilePath">contains File Path</param>
        public MBusP5ModQConfigurationFileWriter(string pFilePath)
        {
            this._strFilePath = pFilePath;
        }

        /// <summary>
        /// FUnction used to write the configuration file
        /// </summary>
        /// <param name="pConfigurationRegisters">Contains the Bus Configuration Registers in a List structure</param>
        /// <returns>Error Code</returns>
        /*
         * Ret
         * 0		-Success
         */
        public int WriteConfigurations(List<MBusRegister> pConfigurationRegisters)
        {
            // Creates the file or overwrites an existing one. A file that cannot be created
            // gives -1.
            StreamWriter sw;
            // If the StreamWriter constructor fails, -1 is returned with nothing written;
            // otherwise any existing file is overwritten from the start.
            try
            {
                sw = new StreamWriter(this._strFilePath);
            }
            catch (Exception)
            {
                return -1;
            }
            //Write Title
            this.WriteTitle(sw);

            // List order is kept; an empty list leaves a file with only the banner, which reads
            // back as no registers.
            for (int i = 0; i < pConfigurationRegisters.Count; i++)
            {
                sw.WriteLine("########################################");
                sw.WriteLine(this.GetRegisterComment(pConfigurationRegisters[i].Reg));
                sw.WriteLine("########################################");
                // Reg "453" with Val "10" gives "453=10". The matching reader parses the value
                // with Convert.ToByte, so only decimal text from 0 to 255 loads back.
                sw.WriteLine(pConfigurationRegisters[i].Reg + "=" + pConfigurationRegisters[i].Val);
                sw.WriteLine("");
            }
            // Closing flushes the buffered lines; the file is complete only after this.
            sw.Close();
            return 0;
        }

        /// <summary>
        /// Every banner line starts with '#', so the reader ignores them; this border is wider than
        /// the default label line.
        /// </summary>
        private void WriteTitle(StreamWriter pWriter)
        {
            pWriter.WriteLine("#####################################################################################");
            pWriter.WriteLine("## Configuration file for M-Bus Part 5 Mod Q Module written automatically using    ##");
            pWriter.WriteLine("## Jalvemex Short Range Tool. The Configuration file is formatted in the              ##");
            pWriter.WriteLine("## following way:                                                                  ##");
            pWriter.WriteLine("## register=value --> the register values allowed are from 0 to 255                ##");
            pWriter.WriteLine("## If you want to add some comments, start the line writing an Hash                ##");
            pWriter.WriteLine("#####################################################################################");
            pWriter.WriteLine("");
        }

        /// <summary>
        /// Exact match on the register string; for example, "417" gives "########## FC Field". The
        /// cases match the reader's accepted list one for one, so the default covers only other
        /// text, including null or "".
        /// </summary>
        private string GetRegisterComment(string pRegister)
        {
            string tpRet = "";
            switch (pRegister)
            {
                case "400":
                    tpRet = "########## M-Bus Mode";
                    break;
                case "401":
                    tpRet = "########## Serial Rx Format";
                    break;
                case "402":
                    tpRet = "########## Serial Tx Format";
                    break;
                // In this module, 403 through 409 and 410 through 416 are runs of seven registers
                // labelled DA Field and SA Field. In the M-Bus writer, 403 labels a pin and 410
                // the C field instead.
                case "403":
                    tpRet = "########## DA Field 0";
                    break;
                case "404":
                    tpRet = "########## DA Field 1";
                    break;
                case "405":
                    tpRet = "########## DA Field 2";
                    break;
                case "406":
                    tpRet = "########## DA Field 3";
                    break;
                case "407":
                    tpRet = "########## DA Field 4";
                    break;
                case "408":
                    tpRet = "########## DA Field 5";
                    break;
                case "409":
                    tpRet = "########## DA Field 6";
                    break;
                case "410":
                    tpRet = "########## SA Field 0";
                    break;
                case "411":
                    tpRet = "########## SA Field 1";
                    break;
                case "412":
                    tpRet = "########## SA Field 2";
                    break;
                case "413":
                    tpRet = "########## SA Field 3";
                    break;
                case "414":
                    tpRet = "########## SA Field 4";
                    break;
                case "415":
                    tpRet = "########## SA Field 5";
                    break;
                case "416":
                    tpRet = "########## SA Field 6";
                    break;
                case "417":
                    tpRet = "########## FC Field";
                    break;
                case "420":
                    tpRet = "########## Radio Channel";
                    break;
                case "422":
                    tpRet = "########## Radio Output Power";
                    break;
                case "430":
                    tpRet = "########## Serial Speed";
                    break;
                case "431":
                    tpRet = "########## Serial Time Out";
                    break;
                case "440":
                    tpRet = "########## Wake Up Options";
                    break;
                case "441":
                    tpRet = "########## Wake Up Time Out";
                    break;
                case "442":
                    tpRet = "########## Sleep Time";
                    break;                
                case "453":
                    tpRet = "########## Duty Cucle";
                    break;
                default:
                    tpRet = "########################################################################";
                    break;
            }
            return tpRet;
        }

    }
}
