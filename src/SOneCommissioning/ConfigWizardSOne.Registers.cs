/*
 * Reads and writes the device's numbered configuration registers over a serial link with
 * Hayes-style text commands: "ATS<n>?" reads a register and "ATS<n>=<v>" writes one. Two builders
 * produce the register list, one for writing and one for reading, picking entries from _mHzType,
 * the second entry of tmpVersion and form options. Each exchange sends through _smSerial and takes
 * its reply from cwqQueue, waiting once more without resending when the first wait yields null.
 * The click handlers disable the form, show a PleaseWait window and keep
 * smSerial_FrameReceivedWizard attached to FrameReceivedWizard only while their exchanges run.
 */
namespace SOneCommissioning
{
    using Common.CommissioningSerialManager;
    using Common.RegistersManager;
    using Common.CommissioningWait;
    using Common.EventArguments;
    using Common.CustomQueues.ProducerConsumer.Queues;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;
    using System.IO.Ports;

    public partial class ConfigWizardSOne : Form
    {
        /// <summary>
        /// Builds the write list with register numbers and empty values. The list order is the
        /// order in which ApplyAllRegisters sends them, so "210" to "216" switch the host port part
        /// way through, after "206", "201", "202", "200", "204", "207" and "209" have gone out at
        /// the old settings. Whenever a GO, GJ or GP test reaches tmpVersion[1], that entry must
        /// have at least three characters.
        /// </summary>
        private void InitEmptyRegisterList(ref List<SOneRegister> pConfigurations)
        {
            // The list is reset first, so entries from an earlier build are never kept.
            pConfigurations.Clear();
            // Type "GD" is the only type that leaves out register 206.
            if (_mHzType != "GD")
            {
                pConfigurations.Add(new SOneRegister("206", ""));
            }

            pConfigurations.Add(new SOneRegister("201", ""));
            pConfigurations.Add(new SOneRegister("202", ""));

            // Register 200 is left out only when the type is "GC", or is "GP" with tmpVersion[1]
            // starting "S03", and also rb1152and576Kb is checked and at least one of rbBandg,
            // rbBandg3 or rbBandg4 is checked. For example, GP with "S03", rb1152and576Kb checked
            // and rbBandg3 checked drops 200, while the same case with rb1152and576Kb unchecked
            // keeps it. tmpVersion is read here only for GP, because of short-circuit evaluation.
            if (((_mHzType != "GC") && ((_mHzType != "GP") || (tmpVersion[1][0] != 'S' || tmpVersion[1][1] != '0' || tmpVersion[1][2] != '3'))) || (!rb1152and576Kb.Checked || (!rbBandg.Checked && !rbBandg3.Checked && !rbBandg4.Checked)))
            {
                pConfigurations.Add(new SOneRegister("200", ""));
            }

            // This test and the one guarding 245 are the exact opposite of the test that adds 224.
            // GO devices whose third version character is '1' get 224 in place of 204 and 245.
            if ((_mHzType != "GO") || (tmpVersion[1][2] != '1'))
            {
                pConfigurations.Add(new SOneRegister("204", ""));
            }

            pConfigurations.Add(new SOneRegister("207", ""));
            pConfigurations.Add(new SOneRegister("209", ""));
            pConfigurations.Add(new SOneRegister("210", ""));
            pConfigurations.Add(new SOneRegister("211", ""));
            pConfigurations.Add(new SOneRegister("212", ""));
            pConfigurations.Add(new SOneRegister("213", ""));
            pConfigurations.Add(new SOneRegister("214", ""));
            pConfigurations.Add(new SOneRegister("216", ""));
            pConfigurations.Add(new SOneRegister("220", ""));
            pConfigurations.Add(new SOneRegister("223", ""));

            // Reached only for GO with '1' in the third version position, the same case that
            // skipped 204 above.
            if ((_mHzType == "GO") && (tmpVersion[1][2] == '1'))
            {
                pConfigurations.Add(new SOneRegister("224", ""));
            }

            pConfigurations.Add(new SOneRegister("226", ""));
            pConfigurations.Add(new SOneRegister("227", ""));
            pConfigurations.Add(new SOneRegister("228", ""));
            pConfigurations.Add(new SOneRegister("240", ""));
            pConfigurations.Add(new SOneRegister("243", ""));

            if ((_mHzType != "GO") || (tmpVersion[1][2] != '1'))
            {
                pConfigurations.Add(new SOneRegister("245", ""));
            }

            pConfigurations.Add(new SOneRegister("247", ""));
            pConfigurations.Add(new SOneRegister("250", ""));
            pConfigurations.Add(new SOneRegister("252", ""));
            pConfigurations.Add(new SOneRegister("255", ""));
            pConfigurations.Add(new SOneRegister("256", ""));

            // GJ devices with '2' in the third version position skip the block from 258 to 269.
            // The extended GJ block added further down still covers them.
            if ((_mHzType != "GJ") || (tmpVersion[1][2] != '2'))
            {
                pConfigurations.Add(new SOneRegister("258", ""));
                pConfigurations.Add(new SOneRegister("260", ""));
                pConfigurations.Add(new SOneRegister("261", ""));
                pConfigurations.Add(new SOneRegister("262", ""));
                pConfigurations.Add(new SOneRegister("263", ""));
                pConfigurations.Add(new SOneRegister("264", ""));
                pConfigurations.Add(new SOneRegister("265", ""));
                pConfigurations.Add(new SOneRegister("266", ""));
                pConfigurations.Add(new SOneRegister("267", ""));
                pConfigurations.Add(new SOneRegister("268", ""));
                pConfigurations.Add(new SOneRegister("269", ""));
            }
            
            pConfigurations.Add(new SOneRegister("296", ""));

            // The register for the encryption key is written only when the cbAES option is ticked.
            // The read list never contains it.
            if (cbAES.Checked)
            {
                pConfigurations.Add(new SOneRegister("280", ""));
            }

            // The extended block is appended last, after 296 and 280. Register 210 therefore comes
            // well before it, and the whole block is written at the baud rate chosen by 210.
            if (_mHzType == "GJ")
            {
                // Only GJ with '0' or '2' in that position gets the extended block.
                if ((tmpVersion[1][2] == '0') || (tmpVersion[1][2] == '2'))
                {
                    pConfigurations.Add(new SOneRegister("270", ""));
                    pConfigurations.Add(new SOneRegister("271", ""));
                    pConfigurations.Add(new SOneRegister("272", ""));
                    pConfigurations.Add(new SOneRegister("273", ""));
                    pConfigurations.Add(new SOneRegister("274", ""));
                    pConfigurations.Add(new SOneRegister("275", ""));
                    pConfigurations.Add(new SOneRegister("300", ""));
                    pConfigurations.Add(new SOneRegister("301", ""));
                    pConfigurations.Add(new SOneRegister("302", ""));
                    pConfigurations.Add(new SOneRegister("303", ""));
                    pConfigurations.Add(new SOneRegister("304", ""));
                    pConfigurations.Add(new SOneRegister("305", ""));
                    pConfigurations.Add(new SOneRegister("306", ""));
                    pConfigurations.Add(new SOneRegister("307", ""));
                    pConfigurations.Add(new SOneRegister("308", ""));
                    pConfigurations.Add(new SOneRegister("309", ""));
                    pConfigurations.Add(new SOneRegister("310", ""));
                    pConfigurations.Add(new SOneRegister("311", ""));
                    pConfigurations.Add(new SOneRegister("312", ""));
                    pConfigurations.Add(new SOneRegister("313", ""));
                    pConfigurations.Add(new SOneRegister("314", ""));
                    pConfigurations.Add(new SOneRegister("315", ""));
                    pConfigurations.Add(new SOneRegister("316", ""));
                    pConfigurations.Add(new SOneRegister("317", ""));
                    pConfigurations.Add(new SOneRegister("318", ""));
                    pConfigurations.Add(new SOneRegister("319", ""));
                    pConfigurations.Add(new SOneRegister("320", ""));
                    pConfigurations.Add(new SOneRegister("321", ""));
                    pConfigurations.Add(new SOneRegister("322", ""));
                    pConfigurations.Add(new SOneRegister("323", ""));
                    pConfigurations.Add(new SOneRegister("324", ""));
                    pConfigurations.Add(new SOneRegister("325", ""));
                    pConfigurations.Add(new SOneRegister("326", ""));
                    pConfigurations.Add(new SOneRegister("327", ""));
                    pConfigurations.Add(new SOneRegister("328", ""));
                    pConfigurations.Add(new SOneRegister("329", ""));
                    pConfigurations.Add(new SOneRegister("330", ""));
                    pConfigurations.Add(new SOneRegister("331", ""));
                }
            }
        }

        /* Get all registers except version and Mac address */
        private void InitReadEmptyRegisterList(ref List<SOneRegister> pConfigurations)
        {
            // The read list follows the same branches as the write list, with two exceptions.
            // Register 200 is always present and register 280 is never present, whatever the
            // options say.
            pConfigurations.Clear();
            if (_mHzType != "GD")
            {
                pConfigurations.Add(new SOneRegister("206", ""));
            }

            pConfigurations.Add(new SOneRegister("201", ""));
            pConfigurations.Add(new SOneRegister("202", ""));
            // The band and speed options that can drop 200 from the write list are not consulted
            // here.
            pConfigurations.Add(new SOneRegister("200", ""));

            if ((_mHzType != "GO") || (tmpVersion[1][2] != '1'))
            {
                pConfigurations.Add(new SOneRegister("204", ""));
            }

            pConfigurations.Add(new SOneRegister("207", ""));
            pConfigurations.Add(new SOneRegister("209", ""));
            pConfigurations.Add(new SOneRegister("210", ""));
            pConfigurations.Add(new SOneRegister("211", ""));
            pConfigurations.Add(new SOneRegister("212", ""));
            pConfigurations.Add(new SOneRegister("213", ""));
            pConfigurations.Add(new SOneRegister("214", ""));
            pConfigurations.Add(new SOneRegister("216", ""));
            pConfigurations.Add(new SOneRegister("220", ""));
            pConfigurations.Add(new SOneRegister("223", ""));

            if ((_mHzType == "GO") && (tmpVersion[1][2] == '1'))
            {
                pConfigurations.Add(new SOneRegister("224", ""));
            }

            pConfigurations.Add(new SOneRegister("226", ""));
            pConfigurations.Add(new SOneRegister("227", ""));
            pConfigurations.Add(new SOneRegister("228", ""));
            pConfigurations.Add(new SOneRegister("240", ""));
            pConfigurations.Add(new SOneRegister("243", ""));

            if ((_mHzType != "GO") || (tmpVersion[1][2] != '1'))
            {
                pConfigurations.Add(new SOneRegister("245", ""));
            }

            pConfigurations.Add(new SOneRegister("247", ""));
            pConfigurations.Add(new SOneRegister("250", ""));
            pConfigurations.Add(new SOneRegister("252", ""));
            pConfigurations.Add(new SOneRegister("255", ""));
            pConfigurations.Add(new SOneRegister("256", ""));

            // This test matches the write list, so for each type and version the two lists agree
            // on 258 to 269.
            if ((_mHzType != "GJ") || (tmpVersion[1][2] != '2'))
            {
                pConfigurations.Add(new SOneRegister("258", ""));
                pConfigurations.Add(new SOneRegister("260", ""));
                pConfigurations.Add(new SOneRegister("261", ""));
                pConfigurations.Add(new SOneRegister("262", ""));
                pConfigurations.Add(new SOneRegister("263", ""));
                pConfigurations.Add(new SOneRegister("264", ""));
                pConfigurations.Add(new SOneRegister("265", ""));
                pConfigurations.Add(new SOneRegister("266", ""));
                pConfigurations.Add(new SOneRegister("267", ""));
                pConfigurations.Add(new SOneRegister("268", ""));
                pConfigurations.Add(new SOneRegister("269", ""));
            }
            
            pConfigurations.Add(new SOneRegister("296", ""));

            // For GJ with '0' or '2' in the third version position, the read list gains the same
            // 38 extended registers as the write list.
            if (_mHzType == "GJ")
            {
                if ((tmpVersion[1][2] == '0') || (tmpVersion[1][2] == '2'))
                {
                    pConfigurations.Add(new SOneRegister("270", ""));
                    pConfigurations.Add(new SOneRegister("271", ""));
                    pConfigurations.Add(new SOneRegister("272", ""));
                    pConfigurations.Add(new SOneRegister("273", ""));
                    pConfigurations.Add(new SOneRegister("274", ""));
                    pConfigurations.Add(new SOneRegister("275", ""));
                    pConfigurations.Add(new SOneRegister("300", ""));
                    pConfigurations.Add(new SOneRegister("301", ""));
                    pConfigurations.Add(new SOneRegister("302", ""));
                    pConfigurations.Add(new SOneRegister("303", ""));
                    pConfigurations.Add(new SOneRegister("304", ""));
                    pConfigurations.Add(new SOneRegister("305", ""));
                    pConfigurations.Add(new SOneRegister("306", ""));
                    pConfigurations.Add(new SOneRegister("307", ""));
                    pConfigurations.Add(new SOneRegister("308", ""));
                    pConfigurations.Add(new SOneRegister("309", ""));
                    pConfigurations.Add(new SOneRegister("310", ""));
                    pConfigurations.Add(new SOneRegister("311", ""));
                    pConfigurations.Add(new SOneRegister("312", ""));
                    pConfigurations.Add(new SOneRegister("313", ""));
                    pConfigurations.Add(new SOneRegister("314", ""));
                    pConfigurations.Add(new SOneRegister("315", ""));
                    pConfigurations.Add(new SOneRegister("316", ""));
                    pConfigurations.Add(new SOneRegister("317", ""));
                    pConfigurations.Add(new SOneRegister("318", ""));
                    pConfigurations.Add(new SOneRegister("319", ""));
                    pConfigurations.Add(new SOneRegister("320", ""));
                    pConfigurations.Add(new SOneRegister("321", ""));
                    pConfigurations.Add(new SOneRegister("322", ""));
                    pConfigurations.Add(new SOneRegister("323", ""));
                    pConfigurations.Add(new SOneRegister("324", ""));
                    pConfigurations.Add(new SOneRegister("325", ""));
                    pConfigurations.Add(new SOneRegister("326", ""));
                    pConfigurations.Add(new SOneRegister("327", ""));
                    pConfigurations.Add(new SOneRegister("328", ""));
                    pConfigurations.Add(new SOneRegister("329", ""));
                    pConfigurations.Add(new SOneRegister("330", ""));
                    pConfigurations.Add(new SOneRegister("331", ""));
                }
            }
        }
        /// <summary>
        /// Extracts a register value from a reply frame. It returns "ERROR" when the frame contains
        /// that word, or when it does not contain the register number followed by '='. Otherwise it
        /// returns the text between the first '=' in the frame and the first carriage return. For
        /// example, "S201=17\r\nOK\r" gives "17".
        /// </summary>
        private string FindValueInFrame(string pFrame, string pRegister)
        {
            string ret = "";
            int start, end;

            // This check runs first, so a frame containing "ERROR" never has a value extracted,
            // even if it also holds "<reg>=".
            if (pFrame.Contains("ERROR"))
            {
                return "ERROR";
            }

            if (pFrame.Contains(pRegister + "="))
            {
                // Both positions are searched from the start of the frame, not from the register
                // number. A carriage return must follow the first '=' for the length to be
                // non-negative.
                start = pFrame.IndexOf('=');
                end = pFrame.IndexOf('\r');
                ret = pFrame.Substring(start + 1, end - start - 1);
                return ret;
            }
            else
                return "ERROR";
        }
        /// <summary>
        /// Reads each register in list order and stores each reply's value in Val. It returns -1 as
        /// soon as one register gets no reply after two waits or gets a reply containing "ERROR".
        /// Entries before that point keep their new values, and the rest keep whatever they held.
        /// It returns 0 when every register has been read.
        /// </summary>
        private int ReadAllRegisters(ref List<SOneRegister> pConfigurations)
        {
            int i, index;
            string sendFrame = "";
            string recFrame = "";
            string val = "";
            index = pConfigurations.Count;

            for (i = 0; i < index; i++)
            {
                // The command is "ATS", then the register number, then "?" and a carriage return.
                // Register 201, for example, is sent as "ATS201?\r".
                sendFrame = "ATS" + pConfigurations[i].Reg + "?\r";
                // Code page 1252 gives the same bytes as ASCII for these plain command characters.
                byte[] bytes = ASCIIEncoding.GetEncoding(1252).GetBytes(sendFrame);
                _smSerial.SendData(bytes);
                // A null result is treated as no reply. The second Consume waits once more without
                // sending the command again, so a slow reply still counts, but a lost command
                // fails after two waits.
                recFrame = (string)cwqQueue.Consume(4000);
                if (recFrame == null)
                {
                    recFrame = (string)cwqQueue.Consume(4000);
                    if (recFrame == null)
                        return -1;
                }
                // The value is parsed before the error check. A reply that lacks "<reg>=" but also
                // lacks "ERROR" passes the check below and stores the text "ERROR" as the register
                // value.
                val = FindValueInFrame(recFrame, pConfigurations[i].Reg);
                if (recFrame.Contains("ERROR"))
                    return -1;
                pConfigurations[i].Val = val;
            }
            return 0;
        }

        /// <summary>
        /// Sends "AT/V" and returns the reply split on dots. Each wait here is 5000 instead of the
        /// 4000 used for register commands. On no reply or an "ERROR" reply it returns an
        /// eight-slot array with the first two slots set to "ERROR" and the others null. On success
        /// the array length equals the number of dot-separated fields, which may be other than
        /// eight.
        /// </summary>
        private string[] GetVersion()
        {
            string sendFrame = "";
            string recFrame = "";

            string[] ret = new string[8];

            sendFrame = "AT/V\r";
            byte[] bytes = ASCIIEncoding.GetEncoding(1252).GetBytes(sendFrame);
            _smSerial.SendData(bytes);
            recFrame = (string)cwqQueue.Consume(5000);
            if (recFrame == null)
            {
                recFrame = (string)cwqQueue.Consume(5000);
                if (recFrame == null)
                {
                    ret[0] = "ERROR";
                    ret[1] = "ERROR";
                    return ret;
                }
            }
            if (recFrame.Contains("ERROR"))
            {
                ret[0] = "ERROR";
                ret[1] = "ERROR";
                return ret;
            }

            // Only carriage returns at either end are removed. Any other trailing character, such
            // as a line feed, stays in the last field.
            recFrame = recFrame.Trim(new char[] {'\r'});

            // For a reply of "1.2.3.4.5.6.7.8\r" the split gives eight fields: "1" to "4" and "5"
            // to "8".
            ret = recFrame.Split(new char[] { '.' });

            return ret;
        }

        /// <summary>
        /// Reads register 192 and returns the whole reply, with carriage returns trimmed from both
        /// ends. It does not pass the reply through FindValueInFrame, so any "192=" prefix or
        /// trailing text the device sends is kept. It returns "ERROR" on no reply after two waits
        /// or on an error reply.
        /// </summary>
        private string GetMAC()
        {
            string sendFrame = "";
            string recFrame = "";

            sendFrame = "ATS192?\r";
            byte[] bytes = ASCIIEncoding.GetEncoding(1252).GetBytes(sendFrame);
            _smSerial.SendData(bytes);
            recFrame = (string)cwqQueue.Consume(4000);
            if (recFrame == null)
            {
                recFrame = (string)cwqQueue.Consume(4000);
                if (recFrame == null)
                    return "ERROR";
            }
            if (recFrame.Contains("ERROR"))
            {
                return "ERROR";
            }
            return recFrame.Trim(new char[] { '\r' });
        }

        /// <summary>
        /// Reads register 280 with the same two-wait rule. It extracts the value with
        /// FindValueInFrame, so a reply without "280=" also comes back as "ERROR".
        /// </summary>
        private string GetAESKey()
        {
            string sendFrame = "";
            string recFrame = "";
            byte[] bytes;
            string val = "";

            sendFrame = "ATS280?\r";
            bytes = ASCIIEncoding.GetEncoding(1252).GetBytes(sendFrame);
            _smSerial.SendData(bytes);
            recFrame = (string)cwqQueue.Consume(4000);
            if (recFrame == null)
            {
                recFrame = (string)cwqQueue.Consume(4000);
                if (recFrame == null)
                    return "ERROR";
            }
            if (recFrame.Contains("ERROR"))
            {
                return "ERROR";
            }
            val = FindValueInFrame(recFrame, "280");

            // The substring from FindValueInFrame already stops at the first carriage return, so
            // this trim affects only a leading one.
            return val.Trim(new char[] {'\r'});
        }

        /// <summary>
        /// Writes each register in list order and needs a reply with "OK" and without "ERROR" for
        /// every one. It returns -1 at the first failure. Registers written before that point stay
        /// changed on the device, and any host port setting already switched stays switched. After
        /// a write to 210, 211, 212, 213 or 216 is acknowledged, the host port is changed to match.
        /// Every command after that then travels with the new setting.
        /// </summary>
        private int ApplyAllRegisters(List<SOneRegister> pConfigurations)
        {
            int i, index;
            string nextCommand = "";
            string recFrame = "";
            index = pConfigurations.Count;

            for (i = 0; i < index; i++)
            {
                // An empty Val still produces a command, such as "ATS207=\r". This method does not
                // check values.
                nextCommand = "ATS" + pConfigurations[i].Reg + "=" + pConfigurations[i].Val + "\r";
                byte[] bytes = ASCIIEncoding.GetEncoding(1252).GetBytes(nextCommand);
                _smSerial.SendData(bytes);
                recFrame = (string)cwqQueue.Consume(4000);

                if (recFrame == null)
                {
                    recFrame = (string)cwqQueue.Consume(4000);
                    if (recFrame == null)
                        return -1;
                }
                // A reply must contain "OK". A reply holding only the echoed value, for example,
                // counts as a failure.
                if (recFrame.Contains("ERROR") || !recFrame.Contains("OK"))
                {
                    return -1;
                } 

                // The port is switched only after the device has acknowledged at the old baud
                // rate, so that acknowledgement can still be read.
                if (pConfigurations[i].Reg == "210")
                {
                    int BaudRate;
                    int readTimeout;
                    // Values "0" to "8" map to 300 through 115200 baud. The read timeout shrinks
                    // as speed rises: 4000 at 300 baud, 100 at 9600, and 50 from 19200 upward. For
                    // example, "4" gives 9600 baud with timeout 100.
                    switch (pConfigurations[i].Val)
                    {
                        case "0":
                            BaudRate = 300;
                            readTimeout = 4000;
                            break;
                        case "1":
                            BaudRate = 1200;
                            readTimeout = 800;
                            break;
                        case "2":
                            BaudRate = 2400;
                            readTimeout = 400;
                            break;
                        case "3":
                            BaudRate = 4800;
                            readTimeout = 200;
                            break;
                        case "4":
                            BaudRate = 9600;
                            readTimeout = 100;
                            break;
                        case "5":
                            BaudRate = 19200;
                            readTimeout = 50;
                            break;
                        case "6":
                            BaudRate = 38400;
                            readTimeout = 50;
                            break;
                        case "7":
                            BaudRate = 57600;
                            readTimeout = 50;
                            break;
                        case "8":
                            BaudRate = 115200;
                            readTimeout = 50;
                            break;
                        // Any value outside "0" to "8" switches the host to 19200 with timeout 50,
                        // even though the device has accepted that value.
                        default:
                            BaudRate = 19200;
                            readTimeout = 50;
                            break;
                    }
                    // The read timeout changes together with the baud rate, so later waits on the
                    // port use a value scaled to the new speed.
                    _smSerial.ChangeBauderate(BaudRate);
                    _smSerial.ChangeReadTimeout(readTimeout); 
                    // Listeners are told the new rate only if any are attached. Event arguments
                    // are created only in that case.
                    if (BaudRateChanged != null)
                    {
                        SerialBaudChanged cs = new SerialBaudChanged(BaudRate);
                        BaudRateChanged(this, cs);
                    }
                    // The three-second pause on the calling thread gives the link time to settle
                    // before the next command goes out at the new speed.
                    Thread.Sleep(3000);
                }

                // Only "7" selects seven data bits. Every other value, including an empty one,
                // sets eight.
                if (pConfigurations[i].Reg == "211")
                {
                    int nBits;
                    string text;
                    switch (pConfigurations[i].Val)
                    {
                        case "7":
                            nBits = 7;
                            text = "7 bits";
                            break;
                        case "8":
                        default:
                            nBits = 8;
                            text = "8 bits";
                            break;
                    }
                    _smSerial.ChangeNDataBits(nBits);
                    if (NDataBitsChanged != null)
                    {
                        SerialNDataBitsChanged nd = new SerialNDataBitsChanged(text);
                        NDataBitsChanged(this, nd);
                    }
                    Thread.Sleep(100);
                }

                // "2" selects even parity and "3" selects odd parity. Any other value turns parity
                // off on the host.
                if (pConfigurations[i].Reg == "212")
                {
                    Parity parity;
                    string text;
                    switch (pConfigurations[i].Val)
                    {
                        case "2":
                            parity = Parity.Even;
                            text = "Even";
                            break;
                        case "3":
                            parity = Parity.Odd;
                            text = "Odd";
                            break;
                        default:
                            parity = Parity.None;
                            text = "None";
                            break;
                    }
                    _smSerial.ChangeParity(parity);
                    if (ParityChanged != null)
                    {
                        SerialParityChanged sd = new SerialParityChanged(text);
                        ParityChanged(this, sd);
                    }
                    Thread.Sleep(100);
                }

                // Only "2" gives two stop bits. Any other value gives one.
                if (pConfigurations[i].Reg == "213")
                {
                    StopBits stop;
                    string text;
                    switch (pConfigurations[i].Val)
                    {
                        case "2":
                            stop = StopBits.Two;
                            text = "2 bits";
                            break;
                        default:
                            stop = StopBits.One;
                            text = "1 bit";
                            break;
                    }
                    _smSerial.ChangeStopBits(stop);
                    if (StopBitsChanged != null)
                    {
                        SerialStopBitsChanged ss = new SerialStopBitsChanged(text);
                        StopBitsChanged(this, ss);
                    }
                    Thread.Sleep(100);
                }

                // "0" selects RTS/CTS hardware handshaking and "1" selects XON/XOFF. Any other
                // value disables flow control. The text passed to listeners describes the chosen
                // mode.
                if (pConfigurations[i].Reg == "216")
                {
                    Handshake handshake;
                    string text;
                    switch (pConfigurations[i].Val)
                    {
                        case "0":
                            handshake = Handshake.RequestToSend;
                            text = "Hardware: CTS/RTS";
                            break;
                        case "1":
                            handshake = Handshake.XOnXOff;
                            text = "Software: Xon/Xoff";
                            break;
                        default:
                            handshake = Handshake.None;
                            text = "None";
                            break;
                    }
                    _smSerial.ChangeFlowControl_2(handshake);
                    if (FlowControl_2Changed != null)
                    {
                        SerialFlowControl_2Changed sd = new SerialFlowControl_2Changed(text);
                        FlowControl_2Changed(this, sd);
                    }
                    Thread.Sleep(100);
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes the form's settings to the device. It first builds the register list for the
        /// current type and options, then fills it through GUI_ReadValues, then calls
        /// ApplyAllRegisters. Everything runs on the UI thread, so the form stays disabled until
        /// the last reply or timeout.
        /// </summary>
        private void bApply_Click(object sender, EventArgs e)
        {
            // Nothing is sent when TextBoxEmpy reports an empty field.
            if (TextBoxEmpy() == true)
            {
                MessageBox.Show("Please, fill all fields", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            var wt = new PleaseWait();
            List<SOneRegister> Configurations = new List<SOneRegister>();
            InitEmptyRegisterList(ref Configurations);

            // The form is disabled before the exchange, and every exit path after this point
            // re-enables it and calls Activate.
            this.Enabled = false;
            wt.Show();
            // The one-second pause comes before the subscription. Only the exchanges after it run
            // with the handler attached.
            Thread.Sleep(1000);

            _smSerial.FrameReceivedWizard += smSerial_FrameReceivedWizard;
            // A -1 result stops the write before any register is sent. That path removes the
            // subscription and closes the wait window itself.
            int readAll = GUI_ReadValues(ref Configurations);
            if (readAll == -1)
            {
                MessageBox.Show("Unexpected Error on S-One communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _smSerial.FrameReceivedWizard -= smSerial_FrameReceivedWizard;
                wt.EnableClose = true;
                wt.Close();
                this.Enabled = true;
                Activate();
                return;
            }
            // readAll is reused here to hold the write result.
            readAll = ApplyAllRegisters(Configurations);
            // EnableClose is set to true before every Close of the wait window in this file.
            wt.EnableClose = true;
            wt.Close();
            // The handler is detached before the result is shown, on both the success and the
            // failure path.
            _smSerial.FrameReceivedWizard -= smSerial_FrameReceivedWizard;

            if(readAll == -1)
            {
                MessageBox.Show("Unexpected Error on S-One communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Enabled = true;
                Activate();
                return;
            }
            else
            {
                MessageBox.Show("Registers setting completed", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.Enabled = true;
            Activate();
        }

        /// <summary>
        /// Reads the device's registers into the form, then reads the firmware and bootloader
        /// versions and register 192. On a read failure it shows defaults instead of the partly
        /// read values. In that case the version and register 192 are not read.
        /// </summary>
        private void bReadAll_Click(object sender, EventArgs e)
        {
            var wt = new PleaseWait();
            this.Enabled = false;
            wt.Show();
            Thread.Sleep(1000);
            List<SOneRegister> Configurations = new List<SOneRegister>();
            InitReadEmptyRegisterList(ref Configurations);
            _smSerial.FrameReceivedWizard += smSerial_FrameReceivedWizard;

            // bIsDefault is cleared before the read starts, so this happens on both the success
            // and the failure path.
            bIsDefault = false;

            int readAll = ReadAllRegisters(ref Configurations);
            wt.EnableClose = true;
            wt.Close();
            if (readAll == -1)
            {
                _smSerial.FrameReceivedWizard -= smSerial_FrameReceivedWizard;
                MessageBox.Show("Unexpected Error on S-One communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The failure path refills the list through LoadDefaultValues before display.
                // Values already read are not shown.
                LoadDefaultValues(ref Configurations);
                GUI_LoadValues(Configurations);
                this.Enabled = true;
                Activate();
                return;
            }                
            else
            {                
                // The success message appears before GUI_LoadValues puts the values on the form
                // and before the version and register 192 are read.
                MessageBox.Show("Refresh Values Terminated", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                
            }

            GUI_LoadValues(Configurations);
            
            // Indices 0 to 7 are read here; a reply with fewer dot-separated fields is padded
            // with empty slots.
            string[] vers =  GetVersion();
            // If GetVersion failed, the array already has eight slots: "ERROR", "ERROR" and six
            // nulls. tbFwVer then shows "ERROR.ERROR.." and tbBlVer shows "...", because null
            // joins as empty text.
            if (vers.Length < 8)
                Array.Resize(ref vers, 8);
            // Fields 0 to 3 go to the firmware box and fields 4 to 7 to the bootloader box. Fields
            // beyond the eighth are not shown.
            tbFwVer.Text = vers[0] + "." + vers[1] + "." + vers[2] + "." + vers[3];
            tbBlVer.Text = vers[4] + "." + vers[5] + "." + vers[6] + "." + vers[7];            
            tbSerialNumber.Text = GetMAC();

            // The handler stays attached through GetVersion and GetMAC, which use the same reply
            // queue.
            _smSerial.FrameReceivedWizard -= smSerial_FrameReceivedWizard;
            this.Enabled = true;
            Activate();
        }

        /// <summary>
        /// Sends any command with a carriage return appended. It returns 0 only if a reply arrives
        /// within two waits and contains "OK" without "ERROR". Otherwise it returns -1.
        /// </summary>
        private int SendGenericCommand(string pCommand)
        {
            string sendCommand = "";
            string recFrame = "";
            sendCommand = pCommand + "\r";
            byte[] bytes = ASCIIEncoding.GetEncoding(1252).GetBytes(sendCommand);
            _smSerial.SendData(bytes);
            recFrame = (string)cwqQueue.Consume(4000);

            if (recFrame == null)
            {
                recFrame = (string)cwqQueue.Consume(4000);
                if (recFrame == null)
                    return -1;
            }
            if (recFrame.Contains("ERROR") || !recFrame.Contains("OK"))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Sends "ATO" and reports the result. It then raises ATO_Command_Sent with null event
        /// arguments and closes the form, whether the command succeeded or not.
        /// </summary>
        private void bATO_Click(object sender, EventArgs e)
        {
            _smSerial.FrameReceivedWizard += smSerial_FrameReceivedWizard;
            int res = 0;
            
            res = SendGenericCommand("ATO");

            string command = "ATO";

            // The handler is detached right after the single exchange, before any message box is
            // shown.
            _smSerial.FrameReceivedWizard -= smSerial_FrameReceivedWizard;

            if (res == -1)
            {
                MessageBox.Show("Unexpected Error on S-One communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                MessageBox.Show(command + " Command Sent", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // This event is raised on both outcomes, so listeners cannot tell from it whether the
            // device acknowledged.
            if (ATO_Command_Sent != null)
            {
                ATO_Command_Sent(this, null);
            }

            // The form closes even after a failure message, so a failed "ATO" cannot be retried
            // from this form instance.
            Close();
        }
    }
}
