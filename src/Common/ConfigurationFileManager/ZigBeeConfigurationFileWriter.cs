/*
 * Writes a list of ZigBeeRegister entries as a text file of hexadecimal attribute=value lines that
 * ZigBeeConfigurationFileReader can parse. WriteConfigurations opens the stored path and emits a
 * '#' header through WriteTitle. Then, for each entry, it writes a banner captioned by
 * GetRegisterComment, a line formatted by WriteAttributeAndAttributeValue and a blank line. Both
 * the caption lookup and the value line use the attribute's uppercase hexadecimal text without
 * leading zeros.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Common.RegistersManager;

namespace Common.ConfigurationFileManager
{
    internal class ZigBeeConfigurationFileWriter
    {
        /// <summary>
        /// Read on each WriteConfigurations call. The constructor stores it without checking.
        /// </summary>
        private String _strFilePath;

        public ZigBeeConfigurationFileWriter(String pFilePath)
        {
            _strFilePath = pFilePath;
        }

        /// <summary>
        /// Entries keep their list order. An empty list still gives 0 and a file holding only the
        /// title.
        /// </summary>
        public Int32 WriteConfigurations(List<ZigBeeRegister> pConfigurationRegisters)
        {
            // Any existing file at the path is overwritten. A file that cannot be created
            // gives -1.
            StreamWriter writer;
            try
            {
                writer = new StreamWriter(_strFilePath);
            }
            catch (Exception)
            {
                return -1;
            }

            //write the title
            WriteTitle(writer);

            for (Int32 i = 0; i < pConfigurationRegisters.Count; i++)
            {
                //write the name of the variable - register
                writer.WriteLine("########################################");
                // Convert.ToString with base 16 drops leading zeros and gives lowercase letters,
                // so ToUpper is needed to hit the switch labels. Attribute 0x0C becomes "C", which
                // the "C" label catches.
                writer.WriteLine(GetRegisterComment((Convert.ToString(pConfigurationRegisters[i].Attr, 16)).ToUpper()));
                writer.WriteLine("########################################");

                //write the Register = Value      
                WriteAttributeAndAttributeValue(writer, pConfigurationRegisters[i]);

                // The blank line ends each block. The reader trims it to empty and skips it, as it
                // does the '#' banners.
                writer.WriteLine("");
            }

            // Closing flushes the buffered text to the file. An exception thrown inside the loop,
            // such as from an AttrVal shorter than AttrLen, skips this close.
            writer.Close();
            return 0;
        }

        private void WriteTitle(StreamWriter pWriter)
        {
            // Each title line starts with '#', so the reader skips the header. This writer does
            // not enforce the length limit stated in the text.
            pWriter.WriteLine("########################################################################");
            pWriter.WriteLine("## Configuration file for ZigBee Module written automatically using   ##");
            pWriter.WriteLine("## Jalvemex Short Range Tool. The Configuration file is formatted in the ##");
            pWriter.WriteLine("## following way:                                                     ##");
            pWriter.WriteLine("## Attribute=value --> the Attribute values length allowed are from 1 ##");
            pWriter.WriteLine("## 24 bytes; attribute and value are written in hexadecimal notation. ##");
            pWriter.WriteLine("## If value is a buffer, split off each byte with a '-' (dash)        ##");
            pWriter.WriteLine("## If you want to add some comments, start the line writing an Hash   ##");
            pWriter.WriteLine("########################################################################");
            pWriter.WriteLine("");
        }

        /// <summary>
        /// Looks up a caption by its exact uppercase hex key. Several attributes have both a
        /// one-digit and a two-digit label, such as "1" and "01", so either spelling gets the same
        /// caption. Any other key gets a line of '#'.
        /// </summary>
        private String GetRegisterComment(String pRegister)
        {
            String comment = "";
            switch (pRegister)
            {
                case "52":
                    comment = "########## Rx On When Idle";
                    break;
                case "56":
                    comment = "########## Sleeping Time";
                    break;
                case "01":
                case "1":
                    comment = "########## Radio Channel";
                    break;
                case "C4":
                    comment = "########## Extended Pan ID";
                    break;
                case "CA":
                    comment = "########## Trust Center";
                    break;
                case "0C":
                case "C":
                    comment = "########## Serial speed";
                    break;
                case "99":
                    comment = "########## USB Device";
                    break;
                case "A3":
                    comment = "########## Use Security";
                    break;
                case "E4":
                    comment = "########## Has Preconfigured Nwk Key";
                    break;
                case "A4":
                    comment = "########## Nwk Key";
                    break;
                case "E5":
                    comment = "########## Has preconfigured Link Key";
                    break;
                case "A5":
                    comment = "########## Link Key(16) + IEEE Address(8)";
                    break;
                case "2":
                case "02":
                    comment = "########## Output Power Attenuation";
                    break;
                case "6F":
                    comment = "########## IEEE Address";
                    break;
                case "0":
                case "00":
                    comment = "########## Current Channel";
                    break;
                case "6":
                case "06":
                    comment = "########## Type of Device";
                    break;
                case "7":
                case "07":
                    comment = "########## Is Associated";
                    break;
                case "96":
                    comment = "########## Nwk Address";
                    break;
                case "50":
                    comment = "########## Pan ID";
                    break;
                case "C9":
                    comment = "########## Fragmentation Inter Frame Delay";
                    break;
                case "CD":
                    comment = "########## Fragmentation Window Size";
                    break;
                case "04":
                case "4":
                    comment = "########## Stack Version";
                    break;
                case "05":
                case "5":
                    comment = "########## Bootloader Version";
                    break;
                case "0A":
                case "A":
                    comment = "########## Application Version";
                    break;
                case "10":
                    comment = "########## Join Type";
                    break;
                case "11":
                    comment = "########## Join Period Ph 1";
                    break;
                case "12":
                    comment = "########## Join Period Ph 2";
                    break;
                case "13":
                    comment = "########## Join Retries Ph 1";
                    break;
                case "14":
                    comment = "########## Jitter Ph 1";
                    break;
                case "15":
                    comment = "########## Jitter Ph 2";
                    break;
                case "57":
                    comment = "########## Rejoin Type";
                    break;
                case "58":
                    comment = "########## Rejoin Interval";
                    break;
                case "59":
                    comment = "########## Max Rejoin Interval";
                    break;
                case "5A":
                    comment = "########## Max Rejoin Retries Ph 1";
                    break;
                case "5B":
                    comment = "########## Secure Rejoin Retries";
                    break;
                case "5C":
                    comment = "########## Rejoin Retries";
                    break;
                case "D0":
                    comment = "########## End Device Binding Timeout";
                    break;
                case "1A":
                    comment = "########## Compiled Simple Descriptor";
                    break;
                case "9":
                    comment = "########## Serial Protocol Checksum";
                    break;
                // Unknown attributes still get a caption made only of '#', which keeps the block
                // layout and the comment form.
                default:
                    comment = "########################################################################";
                    break;
            }

            return comment;
        }

        /// <summary>
        /// Writes one line "ATTR=B0-B1-...", with the attribute and each value byte in uppercase
        /// hex without zero padding, joined by '-'. Attr 0xC4 with AttrLen 3 and AttrVal {0x0A,
        /// 0xFF, 0x00} gives "C4=A-FF-0", which the reader parses back to the same bytes. AttrLen 0
        /// gives "C4=", which the reader splits into zero value bytes.
        /// </summary>
        private void WriteAttributeAndAttributeValue(StreamWriter pWriter, ZigBeeRegister pRegister)
        {
            Byte bLenAttrVal = pRegister.AttrLen;
            String strAttrVal = "";

            // The value text is appended on the same line and ended by the WriteLine below.
            pWriter.Write((Convert.ToString(pRegister.Attr, 16)).ToUpper() + "=");

            // AttrLen, not AttrVal.Length, bounds the loop, so AttrVal must hold at least AttrLen
            // bytes.
            for (Int32 i = 0; i < bLenAttrVal; i++)
            {
                strAttrVal += (Convert.ToString(pRegister.AttrVal[i], 16)).ToUpper();
                // The dash goes only between bytes, so no trailing '-' is written.
                if (i + 1 < bLenAttrVal)
                {
                    strAttrVal += "-";
                }
            }

            pWriter.WriteLine(strAttrVal);
        }
    }
}
