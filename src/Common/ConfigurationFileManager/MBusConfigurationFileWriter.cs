/*
 * Saves a list of M-Bus register/value pairs as a text file that MBusConfigurationFileReader in
 * the same namespace can load back. WriteConfigurations opens the file and has WriteTitle write a
 * banner. It then writes one block per register, in list order: a '#' separator, a label line from
 * GetRegisterComment, another separator, the "register=value" line and a blank line. Every line
 * except the assignments is blank or starts with '#', so the reader skips it and only the
 * assignments become registers. The path set in the constructor is the only state, and nothing
 * touches the file until WriteConfigurations runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    class MBusConfigurationFileWriter
    {
        /// <summary>
        /// Stored without any check; a bad or unwritable path only shows up as the -1 returned by
        /// WriteConfigurations.
        /// </summary>
        private string _strFilePath;//contains File Path

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pFilePath">contains File Path</param>
        public MBusConfigurationFileWriter(string pFilePath)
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
            // The StreamWriter constructor throws for a path it cannot open, such as a missing
            // directory, no access or an invalid name. Catching it here returns -1 before any
            // banner or register text is written. An existing file at the path is truncated, not
            // appended to.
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

            // Blocks follow the list's order, and a duplicate register is written once per
            // occurrence. An empty list gives a file holding only the banner, which the reader
            // loads as an empty register list.
            for (int i = 0; i < pConfigurationRegisters.Count; i++)
            {
                sw.WriteLine("########################################");
                // The label depends only on Reg, so two blocks for the same register get the same
                // label.
                sw.WriteLine(this.GetRegisterComment(pConfigurationRegisters[i].Reg));
                sw.WriteLine("########################################");
                // Reg and Val are written exactly as stored, so "420" with "5" becomes "420=5".
                // The reader strips spaces and tabs, then needs exactly one '=', a register from
                // its accepted list and a decimal value. Val must already be in that form for the
                // file to load.
                sw.WriteLine(pConfigurationRegisters[i].Reg + "=" + pConfigurationRegisters[i].Val);
                sw.WriteLine("");
            }
            // Closing flushes the writer's buffered text and releases the file; the output is
            // complete only after this call.
            sw.Close();
            return 0;
        }

        /// <summary>
        /// Writes a fixed banner followed by a blank line, and every banner line begins with "##".
        /// The reader treats those lines as comments, so the banner text can change freely as long
        /// as each non-blank line keeps a leading '#'.
        /// </summary>
        private void WriteTitle(StreamWriter pWriter)
        {
            pWriter.WriteLine("########################################################################");
            pWriter.WriteLine("## Configuration file for M-Bus Module written automatically using    ##");
            pWriter.WriteLine("## Jalvemex Short Range Tool. The Configuration file is formatted in the ##");
            pWriter.WriteLine("## following way:                                                     ##");
            pWriter.WriteLine("## register=value --> the register values allowed are from 0 to 255   ##");
            pWriter.WriteLine("## If you want to add some comments, start the line writing an Hash   ##");
            pWriter.WriteLine("########################################################################");
            pWriter.WriteLine("");
        }

        /// <summary>
        /// Maps a register string to its label line by exact, case-sensitive match; for example,
        /// "430" gives "########## Serial Speed". The cases cover the same registers the reader
        /// accepts. The default is therefore reached only for a register the reader would reject,
        /// or for null or "", and it still yields a '#' line that reads back as a comment.
        /// </summary>
        private string GetRegisterComment(string pRegister)
        {
            string tpRet = "";
            switch (pRegister)
            {
                // Every label begins with '#', which keeps it a comment line for the reader; a new
                // case must keep that prefix.
                case "400":
                    tpRet = "########## M-Bus Mode";
                    break;
                case "401":
                    tpRet = "########## Serial Rx Format";
                    break;
                case "402":
                    tpRet = "########## Serial Tx Format";
                    break;
                case "410":
                    tpRet = "########## C Field";
                    break;
                case "411":
                    tpRet = "########## M Field byte 0";
                    break;
                case "412":
                    tpRet = "########## M Field byte 1";
                    break;
                case "413":
                    tpRet = "########## A Field byte 0";
                    break;
                case "414":
                    tpRet = "########## A Field byte 1";
                    break;
                case "415":
                    tpRet = "########## A Field byte 2";
                    break;
                case "416":
                    tpRet = "########## A Field byte 3";
                    break;
                case "417":
                    tpRet = "########## A Field byte 4";
                    break;
                case "418":
                    tpRet = "########## A Field byte 5";
                    break;
                case "419":
                    tpRet = "########## CI Field byte";
                    break;
                case "420":
                    tpRet = "########## Radio Channel";
                    break;
                case "421":
                    tpRet = "########## Preamble Length";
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
                case "452":
                    tpRet = "########## Rx Filter";
                    break;
                case "453":
                    tpRet = "########## Tx Options";
                    break;
                case "454":
                    tpRet = "########## Reg 454";
                    break;
                // 403 and 423 come after 454 both in this switch and in the reader's list; case
                // order has no effect on matching.
                case "403":
                    tpRet = "########## TX/RX Pin";
                    break;
                case "423":
                    tpRet = "########## Channel Plan";
                    break;
                case "490":
                    tpRet = "########## Indications";
                    break;
                // From 500 up the numbering has gaps, such as 505, 507 and 509, which neither this
                // switch nor the reader's list includes.
                case "500":
                    tpRet = "########## LBT Threshold";
                    break;
                case "501":
                    tpRet = "########## LBT Advanced Options";
                    break;
                case "502":
                    tpRet = "########## Single Channel LBT BO Max";
                    break;
                case "503":
                    tpRet = "########## Single Channel LBT BO Flat";
                    break;
                case "504":
                    tpRet = "########## Single Channel LBT Delay";
                    break;
                case "506":
                    tpRet = "########## Single Channel LBT BO Period";
                    break;
                case "508":
                    tpRet = "########## Multi Channel LBT BO Max";
                    break;
                case "510":
                    tpRet = "########## Multicast Manufacturer ID0";
                    break;
                case "511":
                    tpRet = "########## Multicast Manufacturer ID1";
                    break;
                case "512":
                    tpRet = "########## Multicast Address ID0";
                    break;
                case "513":
                    tpRet = "########## Multicast Address ID1";
                    break;
                case "514":
                    tpRet = "########## Multicast Address ID2";
                    break;
                case "515":
                    tpRet = "########## Multicast Address ID3";
                    break;
                case "516":
                    tpRet = "########## Multicast Address ID4";
                    break;
                case "517":
                    tpRet = "########## Multicast Address ID5";
                    break;
                case "520":
                    tpRet = "########## Single Channel LBT RA Max";
                    break;
                case "521":
                    tpRet = "########## Single Channel LBT RA Flat";
                    break;
                case "522":
                    tpRet = "########## Single Channel LBT RA Period";
                    break;
                case "530":
                    tpRet = "########## FAC Options";
                    break;
                case "531":
                    tpRet = "########## FAC Fast tROmin";
                    break;
                case "533":
                    tpRet = "########## FAC Fast tROmax";
                    break;
                case "535":
                    tpRet = "########## FAC Slow tROmin";
                    break;
                case "537":
                    tpRet = "########## FAC Slow tROmax";
                    break;
                case "539":
                    tpRet = "########## FAC TxD";
                    break;
                case "540":
                    tpRet = "########## FAC Timeout";
                    break;
                // The fallback label is the same all-'#' line as the banner's border.
                default:
                    tpRet = "########################################################################";
                    break;
            }
            return tpRet;
        }
    }
}
