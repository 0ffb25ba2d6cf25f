/*
 * Saves a list of mesh register/value pairs as a text file that MeshLiteConfigurationFileReader
 * can load again. WriteConfigurations opens the file and calls WriteTitle for the banner. It then
 * writes, for each register, a '#' separator, a label from GetRegisterComment, another separator,
 * the "register=value" line and a blank line. Every line apart from the assignments is blank or
 * begins with '#', so the reader skips it and only the assignments become registers. The stored
 * path is the only state and is used when WriteConfigurations runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    /// <summary>
    /// Class used to write a Configuration FIle
    /// </summary>
    class MeshLiteConfigurationFileWriter
    {
        /// <summary>
        /// Kept as given; whether the path is usable is only tested when the writer is opened.
        /// </summary>
        private string _strFilePath;//contains File Path

        /// <summary>
        /// Constructor Class
        /// </summary>
        /// <param name="pFilePath">contains File Path</param>
        public MeshLiteConfigurationFileWriter(string pFilePath)
        {
            this._strFilePath = pFilePath;
        }

        /// <summary>
        /// Function used to write the Configuration
        /// </summary>
        /// <param name="pConfigurationRegisters">contains the Registers filled</param>
        /// <returns>Ret Value</returns>
        /*
         * Ret
         * 0		-Success
         */
        public int WriteConfigurations(List<MeshRegister> pConfigurationRegisters)
        {
            // Creates the file or overwrites an existing one. A file that cannot be created
            // gives -1.
            StreamWriter sw;
            // If the file cannot be created or opened for writing, -1 is returned before anything
            // is written; an existing file is replaced.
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

            // Writes in list order, so reading the file back yields the registers in the same
            // order. An empty list gives a banner-only file that reads back as an empty list.
            for (int i = 0; i < pConfigurationRegisters.Count; i++)
            {
                sw.WriteLine("########################################");
                sw.WriteLine(this.GetRegisterComment(pConfigurationRegisters[i].Reg));
                sw.WriteLine("########################################");
                // Reg "310" with Val "12" gives "310=12". The reader accepts the value only if
                // Convert.ToByte parses it as base 10, so Val must be decimal text in the range 0
                // to 255.
                sw.WriteLine(pConfigurationRegisters[i].Reg + "=" + pConfigurationRegisters[i].Val);
                sw.WriteLine("");
            }
            // Close flushes the buffered output and releases the file; before this, the file on
            // disk may hold only part of the text.
            sw.Close();
            return 0;
        }

        /// <summary>
        /// Fixed banner whose non-blank lines all start with '#', so each reads back as a comment
        /// and adds no register.
        /// </summary>
        private void WriteTitle(StreamWriter pWriter)
        {
            pWriter.WriteLine("########################################################################");
            pWriter.WriteLine("## Configuration file for Mesh Module written automatically using     ##");
            pWriter.WriteLine("## Jalvemex Short Range Tool. The Configuration file is formatted in the ##");
            pWriter.WriteLine("## following way:                                                     ##");
            pWriter.WriteLine("## register=value --> the register values allowed are from 0 to 255   ##");
            pWriter.WriteLine("## If you want to add some comments, start the line writing an Hash   ##");
            pWriter.WriteLine("########################################################################");
            pWriter.WriteLine("");
        }

        /// <summary>
        /// Case-sensitive exact lookup; for example, "202" gives "########## Output Power". The
        /// cases are the same registers as the reader's accepted list. The default is reached only
        /// for other strings, null included, and still produces an all-'#' line.
        /// </summary>
        private string GetRegisterComment(string pRegister)
        {
            string tpRet = "";
            switch (pRegister)
            {
                case "202":
                    tpRet = "########## Output Power";
                    break;
                case "214":
                    tpRet = "########## Serial Timeout";
                    break;
                case "300":
                    tpRet = "########## Association Mode";
                    break;
                case "301":
                    tpRet = "########## Association Criteria";
                    break;
                case "303":
                    tpRet = "########## Disable OTA Configuration";
                    break;
                case "304":
                    tpRet = "########## Number of Failed Beacons";
                    break;
                case "305":
                    tpRet = "########## RSSI Association Level";
                    break;
                case "306":
                    tpRet = "########## Module Type";
                    break;
                case "307":
                    tpRet = "########## Radio Band";
                    break;
                case "309":
                    tpRet = "########## Association refresh time";
                    break;
                case "310":
                    tpRet = "########## Netwok Id";
                    break;
                case "311":
                    tpRet = "########## Client Id LSB";
                    break;
                case "312":
                    tpRet = "########## Client Id MSB";
                    break;
                case "313":
                    tpRet = "########## Parent Id LSB";
                    break;
                case "314":
                    tpRet = "########## Parent Id MSB";
                    break;
                case "315":
                    tpRet = "########## Default Recipient Id LSB";
                    break;
                case "316":
                    tpRet = "########## Default Recipient Id MSB";
                    break;
                case "317":
                    tpRet = "########## Measure Data Messages RSSI";
                    break;
                case "318":
                    tpRet = "########## Serial Port Status";
                    break;
                // 320, 321 and 322 are labelled as the LSB, middle and MSB of the network period.
                // 311/312, 313/314 and 315/316 pair LSB and MSB labels for the client, parent and
                // default recipient ids.
                case "320":
                    tpRet = "########## Network Period LSB";
                    break;
                case "321":
                    tpRet = "########## Network Period ";
                    break;
                case "322":
                    tpRet = "########## Network Period MSB";
                    break;
                case "323":
                    tpRet = "########## Base Time";
                    break;
                case "324":
                    tpRet = "########## Super Frame Duration";
                    break;
                case "325":
                    tpRet = "########## Router Position";
                    break;
                case "330":
                    tpRet = "########## Payload";
                    break;
                case "332":
                    tpRet = "########## Acknowledge";
                    break;
                case "333":
                    tpRet = "########## Flow Control Threshold";
                    break;
                case "340":
                    tpRet = "########## Low Power Mode";
                    break;
                case "341":
                    tpRet = "########## Periodic wake Up";
                    break;
                case "345":
                    tpRet = "########## Direction of I/O";
                    break;
                case "346":
                    tpRet = "########## Interrupt Input";
                    break;
                case "347":
                    tpRet = "########## Automatic Telemetry frame sending";
                    break;
                case "348":
                    tpRet = "########## IRQ Source Information";
                    break;
                default:
                    tpRet = "########################################################################";
                    break;
            }
            return tpRet;
        }

    }
}
