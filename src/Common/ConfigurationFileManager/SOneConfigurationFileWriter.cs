/*
 * Writes a list of SOneRegister entries to a text file in the register=value form that
 * SOneConfigurationFileReader parses. WriteConfigurations opens the path stored at construction
 * and writes a fixed header through WriteTitle. Then, in list order, it writes for each entry a
 * '#' banner holding a caption from GetRegisterComment, the Reg=Val line and a blank line. The
 * reader skips every header, banner and blank line as a comment or empty line, so only the Reg=Val
 * lines carry data back. Calls share no state apart from the file path.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    /// <summary>
    /// Holds only a file path, and each WriteConfigurations call creates the file anew, so one
    /// instance can be reused to rewrite the same file.
    /// </summary>
    internal class SOneConfigurationFileWriter
    {
        /// <summary>
        /// Set once by the constructor and read by each WriteConfigurations call. It is not checked
        /// until the StreamWriter is created.
        /// </summary>
        private String _strFilePath;

        /// <summary>
        /// Only stores the path. A null path or a path into a missing directory shows up later as
        /// -1 from WriteConfigurations, because the StreamWriter constructor throws and the catch
        /// turns any exception into -1.
        /// </summary>
        public SOneConfigurationFileWriter(String pFilePath)
        {
            this._strFilePath = pFilePath;
        }

        /// <summary>
        /// This function write a configuration register file (FORMAT :
        ///                                                      Register = Value 1   
        ///                                                      Register = Value 2   .
        ///                                                              .
        ///                                                              .
        ///                                                      Register = Value n)
        /// </summary>
        /// <param name="pConfigurationRegisters"></param>
        /// <returns> 0 on success
        ///          -1 on error</returns>
        public Int32 WriteConfigurations(List<SOneRegister> pConfigurationRegisters)
        {
            // This StreamWriter overwrites any existing file at the path. A file that cannot be
            // created gives -1. An exception during writing leaves the file partly written and
            // the writer unclosed.
            StreamWriter writer;
            try
            {
                writer = new StreamWriter(this._strFilePath);
            }
            catch (Exception)
            {
                return -1;
            }
            
            //write the title
            WriteTitle(writer);

            // Entries are written in list order with no check for duplicates or validity, so a
            // register given twice is written twice and read back as two entries. For Reg "202"
            // and Val "14" the block is the 40-'#' rule, "########## Output Power", the rule
            // again, "202=14" and a blank line.
            for (Int32 i = 0; i < pConfigurationRegisters.Count; i++)
            {
                //write the name of the variable - register
                writer.WriteLine("########################################");
                // The caption begins with '#', so after the reader strips spaces it sees a comment
                // line and skips it.
                writer.WriteLine(GetRegisterComment(pConfigurationRegisters[i].Reg));
                writer.WriteLine("########################################");

                //write the Register = Value      
                writer.WriteLine(pConfigurationRegisters[i].Reg + "=" + pConfigurationRegisters[i].Val);
                // The Reg=Val line above is written as is. The reader reads it back only if Reg is
                // in its list of accepted registers and Val holds no '='. An extra '=' splits the
                // line into three parts and makes the whole read fail. This blank line trims to
                // empty and is skipped.
                writer.WriteLine("");
            }

            // Closing flushes the StreamWriter's buffer, and without it the file could end up
            // truncated. An empty list still reaches this point and gives a file holding only the
            // title.
            writer.Close();
            // 0 is returned once the file is closed, and failing to open the file is the only case
            // that returns -1.
            return 0;
        }

        /// <summary>
        /// This function add a title at the beginning of the Register
        /// configuration file.
        /// </summary>
        /// <param name="pWriter"></param>
        private void WriteTitle(StreamWriter pWriter)
        {
            // Every title line begins with '#', so the reader skips the whole header. Nothing in
            // this writer checks the values against the range stated in the text.
            pWriter.WriteLine("########################################################################");
            pWriter.WriteLine("## Configuration file for S-ONE Module written automatically using    ##");
            pWriter.WriteLine("## Jalvemex Short Range Tool. The Configuration file is formatted in the ##");
            pWriter.WriteLine("## following way:                                                     ##");
            pWriter.WriteLine("## register=value --> the register values allowed are from 0 to 255   ##");
            pWriter.WriteLine("## If you want to add some comments, start the line writing an Hash   ##");
            pWriter.WriteLine("########################################################################");
            // The blank line separates the header from the first register block and is skipped on
            // reading.
            pWriter.WriteLine("");
        }

        /// <summary>
        /// This function add the comment for the Register into the configuration file.
        /// </summary>
        /// <param name="pRegister"></param>
        /// <returns></returns>
        private String GetRegisterComment(String pRegister)
        {
            // Every case and the default assign a caption, so this initial value is never
            // returned.
            String comment = "";
            // Matches the register key as an exact, case-sensitive string, so " 202" or "0202"
            // does not match "202" and falls to the default. The labels cover the same keys the
            // reader accepts, so each register that can be read back gets a named caption.
            switch (pRegister)
            {
                // The labels follow the order of the reader's list rather than numeric order.
                // Order has no effect on matching.
                case "206":
                    comment = "########## Frequency Sub-Band";
                    break;
                case "201":
                    comment = "########## Radio Baud Rate";
                    break;
                case "202":
                    comment = "########## Output Power";
                    break;
                case "200":
                    comment = "########## Channel";
                    break;
                case "204":
                    comment = "########## Radio Carrier Length";
                    break;
                case "207":
                    comment = "########## Syncword Configuration";
                    break;
                case "209":
                    comment = "########## Radio Whitening Characters";
                    break;
                case "210":
                    comment = "########## Serial Speed";
                    break;
                case "211":
                    comment = "########## N Data Bits";
                    break;
                case "212":
                    comment = "########## Parity";
                    break;
                case "213":
                    comment = "########## Number Of Stop Bits";
                    break;
                case "214":
                    comment = "########## Serial Link Time Out";
                    break;
                case "216":
                    comment = "########## Flow Control";
                    break;
                case "220":
                    comment = "########## Function Mode";
                    break;
                case "223":
                    comment = "########## Syncronization Mode";
                    break;
                case "224":
                    comment = "########## Number Of Retries";
                    break;
                case "226":
                    comment = "########## LBT";
                    break;
                case "227":
                    comment = "########## Random Waiting Time";
                    break;
                case "228":
                    comment = "########## Hayes over the air";
                    break;
                case "240":
                    comment = "########## Type Of Low Power";
                    break;
                case "243":
                    comment = "########## Cyclic wake up Period";
                    break;
                case "245":
                    comment = "########## Cyclic wake up Rx Duration";
                    break;
                case "247":
                    comment = "########## Cyclic wake up Rx Timeout";
                    break;
                case "250":
                    comment = "########## Network ID";
                    break;
                case "252":
                    comment = "########## Client Number";
                    break;
                case "255":
                    comment = "########## Network Options";
                    break;
                case "256":
                    comment = "########## Default Address";
                    break;
                case "258":
                    comment = "########## Default I/O destination";
                    break;
                case "260":
                    comment = "########## I/O copy";
                    break;
                case "261":
                    comment = "########## I/O1 Config";
                    break;
                case "262":
                    comment = "########## I/O2 Config";
                    break;
                case "263":
                    comment = "########## I/O3 Config";
                    break;
                case "264":
                    comment = "########## I/O4 Config";
                    break;
                case "265":
                    comment = "########## I/O5 Config";
                    break;
                case "266":
                    comment = "########## I/O6 Config";
                    break;
                case "267":
                    comment = "########## I/O7 Config";
                    break;
                case "268":
                    comment = "########## I/O8 Config";
                    break;
                case "269":
                    comment = "########## I/O9 Config";
                    break;
                case "296":
                    comment = "########## AES Key Read";
                    break;
                case "280":
                    comment = "########## AES Key";
                    break;
                case "270":
                    comment = "########## Branch ID";
                    break;
                case "271":
                    comment = "########## Node N ID";
                    break;
                case "272":
                    comment = "########## Node N-2 ID";
                    break;
                case "273":
                    comment = "########## Node N-1 ID";
                    break;
                case "274":
                    comment = "########## Node N+1 ID";
                    break;
                case "275":
                    comment = "########## Node N+2 ID";
                    break;
                // Keys 300 to 315 map in order to branches 0 to 15, so key 300 + n names branch n.
                // For example, 310 gives "Child N+1 ID Branch 10".
                case "300":
                    comment = "########## Child N+1 ID Branch 0";
                    break;
                case "301":
                    comment = "########## Child N+1 ID Branch 1";
                    break;
                case "302":
                    comment = "########## Child N+1 ID Branch 2";
                    break;
                case "303":
                    comment = "########## Child N+1 ID Branch 3";
                    break;
                case "304":
                    comment = "########## Child N+1 ID Branch 4";
                    break;
                case "305":
                    comment = "########## Child N+1 ID Branch 5";
                    break;
                case "306":
                    comment = "########## Child N+1 ID Branch 6";
                    break;
                case "307":
                    comment = "########## Child N+1 ID Branch 7";
                    break;
                case "308":
                    comment = "########## Child N+1 ID Branch 8";
                    break;
                case "309":
                    comment = "########## Child N+1 ID Branch 9";
                    break;
                case "310":
                    comment = "########## Child N+1 ID Branch 10";
                    break;
                case "311":
                    comment = "########## Child N+1 ID Branch 11";
                    break;
                case "312":
                    comment = "########## Child N+1 ID Branch 12";
                    break;
                case "313":
                    comment = "########## Child N+1 ID Branch 13";
                    break;
                case "314":
                    comment = "########## Child N+1 ID Branch 14";
                    break;
                case "315":
                    comment = "########## Child N+1 ID Branch 15";
                    break;
                // Keys 316 to 331 repeat the pattern for branches 0 to 15, so key 316 + n names
                // branch n, and 331 gives branch 15.
                case "316":
                    comment = "########## Node N+2 ID Branch 0";
                    break;
                case "317":
                    comment = "########## Node N+2 ID Branch 1";
                    break;
                case "318":
                    comment = "########## Node N+2 ID Branch 2";
                    break;
                case "319":
                    comment = "########## Node N+2 ID Branch 3";
                    break;
                case "320":
                    comment = "########## Node N+2 ID Branch 4";
                    break;
                case "321":
                    comment = "########## Node N+2 ID Branch 5";
                    break;
                case "322":
                    comment = "########## Node N+2 ID Branch 6";
                    break;
                case "323":
                    comment = "########## Node N+2 ID Branch 7";
                    break;
                case "324":
                    comment = "########## Node N+2 ID Branch 8";
                    break;
                case "325":
                    comment = "########## Node N+2 ID Branch 9";
                    break;
                case "326":
                    comment = "########## Node N+2 ID Branch 10";
                    break;
                case "327":
                    comment = "########## Node N+2 ID Branch 11";
                    break;
                case "328":
                    comment = "########## Node N+2 ID Branch 12";
                    break;
                case "329":
                    comment = "########## Node N+2 ID Branch 13";
                    break;
                case "330":
                    comment = "########## Node N+2 ID Branch 14";
                    break;
                case "331":
                    comment = "########## Node N+2 ID Branch 15";
                    break;
                // An unknown register still gets a caption line made only of '#'. The four-line
                // block layout stays the same and the line is still read as a comment.
                default:
                    comment = "########################################################################";
                    break;
            }

            return comment;
        }
    }
}
