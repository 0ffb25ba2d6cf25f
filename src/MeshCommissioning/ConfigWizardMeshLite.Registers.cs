/*
 * Builds role-specific register lists, reads and writes them over _smSerial, and handles the
 * wizard's buttons, tooltips and text-box checks. Each request is "m00" plus a command and '\r',
 * encoded as Windows-1252 and sent with _smSerial.SendData. Replies reach cwqQueue only while
 * smSerial_FrameReceivedWizard is attached to FrameReceivedWizard, so every handler that talks to
 * the module attaches it first and detaches it afterwards. Requesters wait on cwqQueue.Consume and
 * give up after a second empty wait. Values move between lists and the form through GUI_ReadValues
 * and GUI_LoadValues, and between lists and files through the configuration reader and writer;
 * _rifxRanges supplies limits and defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common.ConfigurationFileManager;
using Common.RegistersManager;
using System.Threading;

namespace MeshCommissioning
{
    public partial class ConfigWizardMeshLite : Form
    {

        #region Generic Function

        /// <summary>
        /// Initializes the new list of configurations for a Coordinator
        /// </summary>
        /// <param name="pConfigurations">List to initialize</param>
        private void InitEmptyCoordRegisterList(ref List<MeshRegister> pConfigurations)
        {
            // Clearing first lets a reused list hold only this role's registers. Entries are added
            // with empty values, and the order of the Add calls is the index order in which
            // ApplyAllRegisters later writes them. With version 3.16 on a GC platform the
            // coordinator list has 22 entries; with 3.15 on any other platform it has 18, because
            // 303, 307, 318 and 348 drop out.
            pConfigurations.Clear();

            // 306, 202 and 214 lead the coordinator, router and end-point lists alike, so they are
            // the first registers written when a list is applied.
            pConfigurations.Add(new MeshRegister("306", ""));
            pConfigurations.Add(new MeshRegister("202", ""));
            pConfigurations.Add(new MeshRegister("214", ""));

            // strVersion is read at fixed positions: two characters from index 0 and two from
            // index 3. A value starting "03.16" gives major "03" and minor "16", so 3 and 16. It
            // must be at least five characters long and both pairs must parse as integers, or
            // Substring or Convert.ToInt32 throws, and nothing in this method catches it.
            string major = strVersion.Substring(0, 2);
            string minor = strVersion.Substring(3, 2);

            int major_int = Convert.ToInt32(major);
            int minor_int = Convert.ToInt32(minor);
            // The test is on the combined version: any major above 3 passes, and major 3 needs a
            // minor above 15. 3.16, 4.05 and 4.16 pass it; 3.15 does not.
            if ((major_int > 3) || ((major_int == 3) && (minor_int > 15)))
            {
                pConfigurations.Add(new MeshRegister("303", ""));
            }
           
            //new registers added for MeshLite V3.3.x
            if ((_strPlatfVer == "GC") || (_strPlatfVer == "GD") || (_strPlatfVer == "GJ"))
            {
                // _strPlatfVer must equal one of the exact, case-sensitive strings GC, GD or GJ;
                // any other value, null included, leaves this entry out.
                pConfigurations.Add(new MeshRegister("307", ""));
            }

            pConfigurations.Add(new MeshRegister("310", ""));
            pConfigurations.Add(new MeshRegister("315", ""));
            pConfigurations.Add(new MeshRegister("316", ""));
           
            //new registers added for MeshLite V3.3.x
            if ((_strPlatfVer == "GC") || (_strPlatfVer == "GD") || (_strPlatfVer == "GJ"))
            {
                pConfigurations.Add(new MeshRegister("318", ""));
            }

            pConfigurations.Add(new MeshRegister("320", ""));
            pConfigurations.Add(new MeshRegister("321", ""));
            pConfigurations.Add(new MeshRegister("322", ""));
            pConfigurations.Add(new MeshRegister("323", ""));
            pConfigurations.Add(new MeshRegister("324", ""));
            pConfigurations.Add(new MeshRegister("330", ""));
            pConfigurations.Add(new MeshRegister("332", ""));
            pConfigurations.Add(new MeshRegister("333", ""));
            pConfigurations.Add(new MeshRegister("340", ""));
            pConfigurations.Add(new MeshRegister("345", ""));

            // In all three role lists 345 is directly followed by 346. ApplyAllRegisters writes
            // 346=0 just before 345, so the next write in the loop sets 346 back to the value
            // taken from the form.
            pConfigurations.Add(new MeshRegister("346", ""));
            pConfigurations.Add(new MeshRegister("347", ""));

            // This repeats the version test used for 303, so 303 and 348 are always both present
            // or both absent.
            if ((major_int > 3) || ((major_int == 3) && (minor_int > 15)))
            {
                pConfigurations.Add(new MeshRegister("348", ""));
            }
        }

        /// <summary>
        /// Initializes the new list of configurations for a Router
        /// </summary>
        /// <param name="pConfigurations"></param>
        private void InitEmptyRouterRegisterList(ref List<MeshRegister> pConfigurations)
        {
            // Compared with the coordinator list, this one adds 300, 301, 304, 305, 311 to 314 and
            // 325, plus 309 and 317 on GC, GD or GJ, and leaves out 320 to 323, 330 and 332.
            pConfigurations.Clear();

            pConfigurations.Add(new MeshRegister("306", ""));
            pConfigurations.Add(new MeshRegister("202", ""));
            pConfigurations.Add(new MeshRegister("214", ""));

            pConfigurations.Add(new MeshRegister("300", ""));
            pConfigurations.Add(new MeshRegister("301", ""));

            // Same fixed-position parse of strVersion as in the coordinator list, with the same
            // length and digit requirements.
            string major = strVersion.Substring(0, 2);
            string minor = strVersion.Substring(3, 2);

            int major_int = Convert.ToInt32(major);
            int minor_int = Convert.ToInt32(minor);
            if ((major_int > 3) || ((major_int == 3) && (minor_int > 15)))
            {
                pConfigurations.Add(new MeshRegister("303", ""));
            }
            
            pConfigurations.Add(new MeshRegister("304", ""));
            pConfigurations.Add(new MeshRegister("305", ""));

            //new registers added for MeshLite V3.3.x
            if ((_strPlatfVer == "GC") || (_strPlatfVer == "GD") || (_strPlatfVer == "GJ"))
            {
                // 307 and 309 are added together under the same exact-string platform test.
                pConfigurations.Add(new MeshRegister("307", ""));
                pConfigurations.Add(new MeshRegister("309", ""));
            }
            
            pConfigurations.Add(new MeshRegister("310", ""));
            pConfigurations.Add(new MeshRegister("311", ""));
            pConfigurations.Add(new MeshRegister("312", ""));
            pConfigurations.Add(new MeshRegister("313", ""));
            pConfigurations.Add(new MeshRegister("314", ""));
            pConfigurations.Add(new MeshRegister("315", ""));
            pConfigurations.Add(new MeshRegister("316", ""));

            //new registers added for MeshLite V3.3.x
            if ((_strPlatfVer == "GC") || (_strPlatfVer == "GD") || (_strPlatfVer == "GJ"))
            {
                // This second platform block adds 317 and 318, so on GC, GD or GJ a router list
                // gains four entries in total.
                pConfigurations.Add(new MeshRegister("317", ""));
                pConfigurations.Add(new MeshRegister("318", ""));
            }

            pConfigurations.Add(new MeshRegister("324", ""));
            pConfigurations.Add(new MeshRegister("325", ""));
            pConfigurations.Add(new MeshRegister("333", ""));
            pConfigurations.Add(new MeshRegister("340", ""));
            pConfigurations.Add(new MeshRegister("345", ""));

            pConfigurations.Add(new MeshRegister("346", ""));
            pConfigurations.Add(new MeshRegister("347", ""));
            if ((major_int > 3) || ((major_int == 3) && (minor_int > 15)))
            {
                pConfigurations.Add(new MeshRegister("348", ""));
            }
        }

        /// <summary>
        /// Initializes the new list of configurations for an End Point
        /// </summary>
        /// <param name="pConfigurations"></param>
        private void InitEmptyEndPointRegisterList(ref List<MeshRegister> pConfigurations)
        {
            // This list matches the router list except that it leaves out 324 and 325 and adds 341
            // between 340 and 345.
            pConfigurations.Clear();

            pConfigurations.Add(new MeshRegister("306", ""));
            pConfigurations.Add(new MeshRegister("202", ""));
            pConfigurations.Add(new MeshRegister("214", ""));

            pConfigurations.Add(new MeshRegister("300", ""));
            pConfigurations.Add(new MeshRegister("301", ""));

            // Same fixed-position parse of strVersion; a short or non-numeric version throws here
            // as well.
            string major = strVersion.Substring(0, 2);
            string minor = strVersion.Substring(3, 2);

            int major_int = Convert.ToInt32(major);
            int minor_int = Convert.ToInt32(minor);
            if ((major_int > 3) || ((major_int == 3) && (minor_int > 15)))
            {
                pConfigurations.Add(new MeshRegister("303", ""));
            }

            pConfigurations.Add(new MeshRegister("304", ""));
            pConfigurations.Add(new MeshRegister("305", ""));

            //new registers added for MeshLite V3.3.x
            if ((_strPlatfVer == "GC") || (_strPlatfVer == "GD") || (_strPlatfVer == "GJ"))
            {
                pConfigurations.Add(new MeshRegister("307", ""));
                pConfigurations.Add(new MeshRegister("309", ""));
            }
            
            pConfigurations.Add(new MeshRegister("310", ""));
            pConfigurations.Add(new MeshRegister("311", ""));
            pConfigurations.Add(new MeshRegister("312", ""));
            pConfigurations.Add(new MeshRegister("313", ""));
            pConfigurations.Add(new MeshRegister("314", ""));
            pConfigurations.Add(new MeshRegister("315", ""));
            pConfigurations.Add(new MeshRegister("316", ""));
            //new registers added for MeshLite V3.3.x
            if ((_strPlatfVer == "GC") || (_strPlatfVer == "GD") || (_strPlatfVer == "GJ"))
            {
                pConfigurations.Add(new MeshRegister("317", ""));
                pConfigurations.Add(new MeshRegister("318", ""));
            }

            pConfigurations.Add(new MeshRegister("333", ""));
            pConfigurations.Add(new MeshRegister("340", ""));
            pConfigurations.Add(new MeshRegister("341", ""));
            pConfigurations.Add(new MeshRegister("345", ""));
            
            pConfigurations.Add(new MeshRegister("346", ""));
            pConfigurations.Add(new MeshRegister("347", ""));
            if ((major_int > 3) || ((major_int == 3) && (minor_int > 15)))
            {
                pConfigurations.Add(new MeshRegister("348", ""));
            }
        }

        /// <summary>
        /// Finds Register Value in a response frame from the module
        /// </summary>
        /// <param name="pFrame">Frame received from module</param>
        /// <param name="pRegister">Register string name or number, eg "215" or "S215"</param>
        /// <returns>Register Value</returns>
        private string FindValueInFrame(string pFrame, string pRegister)
        {
            // A frame containing ERROR anywhere gives the same "ERROR" result as a frame that
            // lacks the register, so callers see one failure value for both.
            if (pFrame.Contains("ERROR"))
            {
                return "ERROR";
            }

            // The register is matched as a plain substring followed by '=', so pRegister "310"
            // matches the frame "S310=5\r".
            if (pFrame.Contains(pRegister + "="))
            {
                // The value lies between the first '=' and the first '\r' of the whole frame. For
                // "S310=5\r", index_begin is 4 and index_end is 6, so Substring(5, 1) gives "5".
                // Frames queued by smSerial_FrameReceivedWizard always end with '\r', so an end
                // marker is found for them.
                int index_begin = pFrame.IndexOf('=');
                int index_end = pFrame.IndexOf('\r');
                string value = pFrame.Substring(index_begin + 1, index_end - index_begin - 1);
                return value;
            }

            return "ERROR";
        }

        /// <summary>
        /// Reads all registers from the module
        /// </summary>
        /// <param name="pConfigurations">List of Configurations</param>
        /// <returns>0 on success -1 on error</returns>
        private int ReadAllRegisters(ref List<MeshRegister> pConfigurations)
        {
            // Each entry is queried in list order and its Val is replaced by the parsed reply. An
            // empty list sends nothing and returns 0.
            int count = pConfigurations.Count;
            string strtemp = "";
            string str_aux = "";
            string temp_val = "";

            for (int i = 0; i < count; i++)
            {
                // Reg "310" becomes the request "m00ATS310?\r".
                strtemp = "m00ATS" + pConfigurations[i].Reg + "?\r";

                byte[] myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
                _smSerial.SendData(myCommand);

                // A null from Consume counts as no reply. The request is not resent; the queue is
                // read once more, so a late reply to the same request is still accepted.
                str_aux = (string)cwqQueue.Consume(2500);
                if (str_aux == null)
                {
                    str_aux = (string)cwqQueue.Consume(2500);
                    if (str_aux == null)
                    {
                        //Failed two consecutive attempts
                        return -1;
                    }
                }

                temp_val = FindValueInFrame(str_aux, pConfigurations[i].Reg);

                // The first unanswered or unparsable reply ends the loop with -1. Entries before
                // it already hold their new values, and later entries keep the values they had.
                if (temp_val == "ERROR")
                {
                    return -1;
                }
                else
                {
                    pConfigurations[i].Val = temp_val;
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets FW version - ATV
        /// </summary>
        /// <returns>The module Firmwware version</returns>
        private string GetFwVersion()
        {
            // This is the only requester here that resends. After sending it sleeps 1500 ms and
            // waits with timeout 2000; if nothing arrives, it sleeps another 2500 ms, sends the
            // same bytes again and waits once more with timeout 2500.
            try
            {
                string strtemp = "";
                string str_aux = "";

                strtemp = "m00AT/V\r";

                byte[] myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
                _smSerial.SendData(myCommand);
                Thread.Sleep(1500);

                str_aux = (string)cwqQueue.Consume(2000);
                if (str_aux == null)
                {
                    Thread.Sleep(2500);
                    _smSerial.SendData(myCommand);
                    str_aux = (string)cwqQueue.Consume(2500);
                    if (str_aux == null)
                    {
                        //Failed two consecutive attempts
                        return "ERROR";
                    }
                }

                if (str_aux.Contains("ERROR"))
                {
                    return "ERROR";
                }

                // The version is the 13 characters starting at index 3 of the reply. A reply
                // shorter than 16 characters makes Substring throw, and the catch below turns that
                // into "ERROR".
                return str_aux.Substring(3, 13);

            }
            catch (Exception)
            {
                // Any exception raised in the try block ends as "ERROR", the same string used for
                // timeouts and error replies, so callers can show the result directly.
                return "ERROR";
            }
        }

        /// <summary>
        /// Gets Bootloader version - ATB
        /// </summary>
        /// <returns></returns>
        private string GetBtlVersion()
        {
            try
            {
                string strtemp = "";
                string str_aux = "";

                strtemp = "m00AT/B\r";

                byte[] myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
                _smSerial.SendData(myCommand);
                // Sleeps 1000 ms after sending, then waits with timeout 1500 and a second time
                // with 2500. The request is sent only once.
                Thread.Sleep(1000);

                str_aux = (string)cwqQueue.Consume(1500);
                if (str_aux == null)
                {
                    str_aux = (string)cwqQueue.Consume(2500);
                    if (str_aux == null)
                    {
                        //Failed two consecutive attempts
                        return "ERROR";
                    }
                }

                if (str_aux.Contains("ERROR"))
                {
                    return "ERROR";
                }

                // The bootloader version is the 12 characters from index 3, so the reply must be
                // at least 15 characters long or the catch returns "ERROR".
                return str_aux.Substring(3, 12);

            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// Gets Module Type
        /// </summary>
        /// <returns></returns>
        private string GetModuleType()
        {
            try
            {
                string strtemp = "";
                string str_aux = "";

                strtemp = "m00ATS306?\r";

                byte[] myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
                _smSerial.SendData(myCommand);
                // No delay before the first wait. This reads register 306, the register that
                // FindModuleTypeInConfFile requires in loaded files.
                str_aux = (string)cwqQueue.Consume(2500);
                if (str_aux == null)
                {
                    str_aux = (string)cwqQueue.Consume(2500);
                    if (str_aux == null)
                    {
                        //Failed two consecutive attempts
                        return "ERROR";
                    }
                }

                if (str_aux.Contains("ERROR"))
                {
                    return "ERROR";
                }

                // Only the single character at index 8 is returned, so the reply must be at least
                // nine characters long.
                return str_aux.Substring(8, 1);

            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// Gets MAC Address 
        /// </summary>
        /// <returns></returns>
        private string GetMAC()
        {
            try
            {
                string strtemp = "";
                string str_aux = "";

                strtemp = "m00ATS192?\r";

                byte[] myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
                _smSerial.SendData(myCommand);
                // Queries register 192, with the same two-wait pattern and no resend.
                str_aux = (string)cwqQueue.Consume(2500);
                if (str_aux == null)
                {
                    str_aux = (string)cwqQueue.Consume(2500);
                    if (str_aux == null)
                    {
                        //Failed two consecutive attempts
                        return "ERROR";
                    }
                }

                if (str_aux.Contains("ERROR"))
                {
                    return "ERROR";
                }

                // The 11 characters from index 3 are returned; a reply shorter than 14 characters
                // ends in the catch and gives "ERROR".
                return str_aux.Substring(3, 11);

            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// GetSerialProtocol
        /// </summary>
        /// <returns></returns>
        private string GetSerialProtocol()
        {
            try
            {
                string strtemp = "";
                string str_aux = "";

                strtemp = "m00ATS214?\r";

                byte[] myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
                _smSerial.SendData(myCommand);
                // Sleeps 1500 ms after sending, then waits with timeout 1500 and again with 2500.
                Thread.Sleep(1500);

                str_aux = (string)cwqQueue.Consume(1500);
                if (str_aux == null)
                {
                    str_aux = (string)cwqQueue.Consume(2500);
                    if (str_aux == null)
                    {
                        //Failed two consecutive attempts
                        return "ERROR";
                    }
                }

                if (str_aux.Contains("ERROR"))
                {
                    return "ERROR";
                }

                // Unlike the fixed-offset getters, the value is cut out by FindValueInFrame, so
                // its length follows the reply. The result is "ERROR" if "214=" is not in the
                // frame.
                return FindValueInFrame(str_aux, "214");

            }
            catch (Exception)
            {
                return "ERROR";
            }
        }


        /// <summary>
        /// Sends all registers to the module
        /// </summary>
        /// <param name="pConfigurations">List of Configurations</param>
        /// <returns>0 on success -1 on error</returns>
        private int ApplyAllRegisters(List<MeshRegister> pConfigurations)
        {
            // The list itself is not changed; each entry is written in index order. The first
            // failure returns -1 and leaves the writes already acknowledged in place on the
            // module.
            int count = pConfigurations.Count;
            string strtemp = "";
            string str_aux = "";

            byte[] myCommand;

            for (int i = 0; i < count; i++)
            {
                // Whenever the loop reaches 345, 346 is first set to 0 and must be acknowledged.
                // Only then is 345 written, and 346 is written with its own value on the next
                // pass.
                if (pConfigurations[i].Reg == "345")
                {
                    strtemp = "m00ATS346=0\r";

                    myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
                    _smSerial.SendData(myCommand);

                    str_aux = (string)cwqQueue.Consume(2500);
                    //Checks whether timeout expired
                    if (str_aux == null)
                    {
                        str_aux = (string)cwqQueue.Consume(2500);
                        if (str_aux == null)
                        {
                            //Failed two consecutive attempts
                            return -1;
                        }
                    }

                    // A reply is accepted only if it contains OK and does not contain ERROR, so an
                    // empty or unrelated frame also fails.
                    if ((str_aux.Contains("ERROR")) || (!str_aux.Contains("OK")))
                    {
                        return -1;
                    }
                }

                // Reg "310" with Val "5" becomes "m00ATS310=5\r". Val is inserted verbatim, so
                // whatever GUI_ReadValues or the file supplied is what gets sent.
                strtemp = "m00ATS" + pConfigurations[i].Reg + "=" + pConfigurations[i].Val + "\r";

                myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
                _smSerial.SendData(myCommand);

                str_aux = (string)cwqQueue.Consume(2500);
                //Checks whether timeout expired
                if (str_aux == null)
                {
                    str_aux = (string)cwqQueue.Consume(2500);
                    if (str_aux == null)
                    {
                        //Failed two consecutive attempts
                        return -1;
                    }
                }
                //Checks if no error
                if ((str_aux.Contains("ERROR")) || (!str_aux.Contains("OK")))
                {
                    return -1;
                }

                //Check if Serial protocol is applied
                if ((pConfigurations[i].Reg == "214") && (strSerialProtocol != pConfigurations[i].Val))
                {
                    // This warning appears only after the 214 write was acknowledged, and only
                    // when the written value differs from strSerialProtocol. It does not stop the
                    // loop, and strSerialProtocol is not updated here.
                    System.Windows.Forms.MessageBox.Show("WARNING: The Serial Protocol applied is different from "
                        + "the previous selected in the Window Management!\n\n"
                        + "It is strongly recommend to Restart the module before giving ATO commands by "
                        + "Management Window", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            return 0;
        }

        /// <summary>
        /// Enables or Disables all commands
        /// </summary>
        /// <param name="pEnable">true/false</param>
        private void EnableDisableAll(bool pEnable)
        {
            // Every listed group box gets the same state. In WinForms, controls inside a disabled
            // container also report Enabled as false.
            gbAck.Enabled = pEnable;
            gbAssocation.Enabled = pEnable;
            gbAutoTel.Enabled = pEnable;
            gbBaseTime.Enabled = pEnable;
            gbButtons.Enabled = pEnable;
            gbCriteria.Enabled = pEnable;
            gbFlowControl.Enabled = pEnable;
            gbTinyIO1.Enabled = pEnable;
            gbTinyIO2.Enabled = pEnable;
            gbTinyIO3.Enabled = pEnable;
            gbTinyIO4.Enabled = pEnable;
            gbTinyIO5.Enabled = pEnable;
            gbTinyIO6.Enabled = pEnable;
            gbMode.Enabled = pEnable;
            gbModuleInfo.Enabled = pEnable;
            gbNet.Enabled = pEnable;
            gbPayload.Enabled = pEnable;
            gbRSSI.Enabled = pEnable;
            gbSerial.Enabled = pEnable;
            gbTelemetry.Enabled = pEnable;
            gbTiming.Enabled = pEnable;
            gbType.Enabled = pEnable;
        }

        #endregion

        #region Form Functions

        /// <summary>
        /// On click event ofr ApplyAll button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bApply_Click(object sender, EventArgs e)
        {
            // The empty-field check runs before anything is built or sent, so an incomplete form
            // never starts a transfer.
            if (TextBoxEmpy())
            {
                MessageBox.Show("Please, fill all fields", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Common.CommissioningWait.PleaseWait pleasewait_form = new Common.CommissioningWait.PleaseWait();

            // Each click creates a new _lrSendingConfigurations. The role radio buttons pick the
            // register set, and the coordinator set is used whenever neither End Point nor Router
            // is checked.
            _lrSendingConfigurations = new List<MeshRegister>();
            if (rbEndPoint.Checked)
            {
                InitEmptyEndPointRegisterList(ref _lrSendingConfigurations);
            }
            else if (rbRouter.Checked)
            {
                InitEmptyRouterRegisterList(ref _lrSendingConfigurations);
            }
            else
            {
                InitEmptyCoordRegisterList(ref _lrSendingConfigurations);
            }

            // The form stays disabled through the whole exchange and is re-enabled only after the
            // result message, so its controls take no input meanwhile.
            this.Enabled = false;

            pleasewait_form.Show();
            // Thread.Sleep blocks this event handler's thread for 1000 ms after the wait form is
            // shown and before the handler is attached.
            Thread.Sleep(1000);

            // Replies reach cwqQueue only while this handler is attached. Removing it later with a
            // new EventHandler works because delegates compare equal by target and method.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);

            // GUI_ReadValues supplies each entry's Val from the form, and ApplyAllRegisters writes
            // those values verbatim.
            GUI_ReadValues(ref _lrSendingConfigurations);

            int return_aux = ApplyAllRegisters(_lrSendingConfigurations);

            // EnableClose is set before Close on every path that shows a PleaseWait form in this
            // class.
            pleasewait_form.EnableClose = true;
            pleasewait_form.Close();

            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            // Timeouts, ERROR replies and replies without OK all arrive as the same -1, so they
            // share one message.
            if (return_aux == -1)
            {
                MessageBox.Show("Unexpected Error on MeshLite communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Registers setting completed", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// On click event for Refresh Values Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bReadAll_Click(object sender, EventArgs e)
        {
            // Reads every register in the list from InitEmptyRegisterList and shows the values. On
            // success it also fills the firmware version, serial number and, on GC, GD or GJ, the
            // bootloader version boxes using further requests.
            Common.CommissioningWait.PleaseWait pleasewait_form = new Common.CommissioningWait.PleaseWait();

            this.Enabled = false;

            pleasewait_form.Show();
            Thread.Sleep(1000);

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);

            List<MeshRegister> readings = new List<MeshRegister>();
            InitEmptyRegisterList(ref readings);

            // Removing and re-adding the same delegate leaves the handler count where it stood
            // after the first +=, so the reads below still see replies.
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);

            int retvalue = ReadAllRegisters(ref readings);

            pleasewait_form.EnableClose = true;
            pleasewait_form.Close();

            if (retvalue == -1)
            {
                // On failure the handler is detached at once, and readings is passed through
                // LoadDefaultValues before GUI_LoadValues shows it.
                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                MessageBox.Show("Unexpected Error on MeshLite communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoadDefaultValues(ref readings);
                GUI_LoadValues(readings);
            }
            else
            {
                MessageBox.Show("Refresh Values Terminated", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The handler stays attached through the FW, MAC and bootloader requests because
                // their replies also come through cwqQueue. It is detached only afterwards. Each
                // of those getters returns "ERROR" on failure, and that text goes into its box
                // unchanged.
                GUI_LoadValues(readings);

                //Get FW Version
                tbFwVer.Text = GetFwVersion();

                //Get Serial Number
                tbSerialNumber.Text = GetMAC();

                //new instructions added for bootloader version - MeshLite V3.3.x
                if ((_strPlatfVer == "GC") || (_strPlatfVer == "GD") || (_strPlatfVer == "GJ"))
                {
                    tbBtlVer.Text = GetBtlVersion();
                }

                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            }

            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// Send a generic check ok command
        /// </summary>
        /// <param name="pCommand"></param>
        /// <returns></returns>
        private int SendGenericCommand(string pCommand)
        {
            // pCommand is wrapped as "m00" + pCommand + "\r", so "ATO" becomes "m00ATO\r". The
            // result is 0 only if a reply arrives within two waits and contains OK but not ERROR.
            string strtemp = "";
            string str_aux = "";

            strtemp = "m00" + pCommand + "\r";

            byte[] myCommand = Encoding.GetEncoding(1252).GetBytes(strtemp);
            _smSerial.SendData(myCommand);

            str_aux = (string)cwqQueue.Consume(2500);
            //Checks whether timeout expired
            if (str_aux == null)
            {
                str_aux = (string)cwqQueue.Consume(2500);
                if (str_aux == null)
                {
                    //Failed two consecutive attempts
                    return -1;
                }
            }
            //Checks if no error
            if ((str_aux.Contains("ERROR")) || (!str_aux.Contains("OK")))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// On click event for ATO button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bATO_Click(object sender, EventArgs e)
        {
            // Attached only for this one command, so the reply is queued while SendGenericCommand
            // waits.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);

            int retvalue = SendGenericCommand("ATO");

            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            if (retvalue == -1)
            {
                MessageBox.Show("Unexpected Error on MeshLite communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("ATO Command Sent", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // ATO_Command_Sent is raised with null event args, and the wizard closes, whether or
            // not the command was acknowledged. The null check skips raising the event when
            // nothing is subscribed.
            if (ATO_Command_Sent != null)
            {
                ATO_Command_Sent(this, null);
            }

            this.Close();
        }

        /// <summary>
        /// On click event for ATR button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bATR_Click(object sender, EventArgs e)
        {
            // Same exchange as ATO, but afterwards the wizard stays open and its fields are not
            // read back from the module.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);

            int retvalue = SendGenericCommand("ATR");

            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            if (retvalue == -1)
            {
                MessageBox.Show("Unexpected Error on MeshLite communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("ATR Command Sent", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Only focus is restored; the fields keep the values shown before the command.
            this.Activate();
        }

        /// <summary>
        /// On click event for ATF button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bATF_Click(object sender, EventArgs e)
        {
            // Same pattern as ATR: attach, send "m00ATF\r", detach, then report the result.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);

            int retvalue = SendGenericCommand("ATF");

            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            if (retvalue == -1)
            {
                MessageBox.Show("Unexpected Error on MeshLite communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("ATF Command Sent", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            this.Activate();
        }

        /// <summary>
        /// Finds Module Type in configuration file
        /// </summary>
        /// <param name="pConfigurations"></param>
        /// <returns></returns>
        private int FindModuleTypeInConfFile(List<MeshRegister> pConfigurations)
        {
            // Returns 0 as soon as any entry has Reg "306", whatever its value. It returns -1 for
            // an empty list or a list without 306.
            int count = pConfigurations.Count;

            for (int i = 0; i < count; i++)
            {
                if (pConfigurations[i].Reg == "306")
                {
                    return 0;
                }
            }

            return -1;
        }

        /// <summary>
        /// On click event for LOAD BUTTON
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bLoad_Click(object sender, EventArgs e)
        {
            Common.CommissioningWait.PleaseWait pleasewait_form = new Common.CommissioningWait.PleaseWait();

            string filename = "";
            List<MeshRegister> readings = new List<MeshRegister>();

            // FileName is cleared before the dialog, so an empty name afterwards means no file was
            // chosen. The method then returns before the form is disabled.
            openFileLoad.FileName = "";
            openFileLoad.ShowDialog();

            if (openFileLoad.FileName == "")
            {
                return;
            }

            filename = openFileLoad.FileName;

            MeshLiteConfigurationFileReader reader = new MeshLiteConfigurationFileReader(filename);

            this.Enabled = false;

            pleasewait_form.Show();

            // Loading only fills the form from the file; nothing is sent to the module here.
            int retvalue = reader.ReadConfigurations(ref readings);

            pleasewait_form.EnableClose = true;
            pleasewait_form.Close();

            // A read failure is reported first. A file that reads fine but has no 306 entry is
            // rejected without touching the form, and only otherwise does GUI_LoadValues run.
            if (retvalue == -1)
            {
                MessageBox.Show("Bad Configuration file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (FindModuleTypeInConfFile(readings) == -1)
            {
                MessageBox.Show("No Module Type Register (306) configured", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Configuration Loaded", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                GUI_LoadValues(readings);
            }

            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// On click event for SAVE BUTTON
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bSave_Click(object sender, EventArgs e)
        {
            //Checks if has empty text boxes
            if (TextBoxEmpy())
            {
                MessageBox.Show("Please, fill all fields", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Common.CommissioningWait.PleaseWait pleasewait_form = new Common.CommissioningWait.PleaseWait();

            // The role list decides only which registers are saved. GUI_ReadValues fills their
            // values after a file name is chosen, and the list is discarded if the dialog gives no
            // name.
            List<MeshRegister> pConfigurations = new List<MeshRegister>();

            if (rbEndPoint.Checked)
            {
                InitEmptyEndPointRegisterList(ref pConfigurations);
            }
            else if (rbRouter.Checked)
            {
                InitEmptyRouterRegisterList(ref pConfigurations);
            }
            else
            {
                InitEmptyCoordRegisterList(ref pConfigurations);
            }

            string filename = "";
            // Cleared for the same reason as in bLoad_Click: an empty name after the dialog means
            // nothing was chosen.
            sfdConfiguration.FileName = "";
            sfdConfiguration.ShowDialog();

            if (sfdConfiguration.FileName == "")
            {
                return;
            }

            filename = sfdConfiguration.FileName;

            MeshLiteConfigurationFileWriter writer = new MeshLiteConfigurationFileWriter(filename);

            this.Enabled = false;

            pleasewait_form.Show();
            GUI_ReadValues(ref pConfigurations);
            // Only -1 counts as a failed save; any other return value is reported as saved.
            int nRetVal = writer.WriteConfigurations(pConfigurations);

            pleasewait_form.EnableClose = true;
            pleasewait_form.Close();

            if (nRetVal == -1)
                MessageBox.Show("Configuration Saving", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Configuration Saved", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// Shows Tool Tip Of a pressed Generic Button
        /// </summary>
        /// <param name="pButton"></param>
        /// <param name="pMessage"></param>
        private void GenericButton_MouseHover(Button pButton, string pMessage)
        {
            // Shows pMessage next to pButton for 1000 ms. The hover handlers below cast sender to
            // Button, so they can only be wired to Button controls, or the cast throws.
            ttHelp.Show(pMessage, pButton, 1000);
        }

        /// <summary>
        /// Shows Tool Tip Of apply button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bApply_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Applies the current configuration to the module connected to the serial port");
        }

        /// <summary>
        /// Shows Tool Tip Of read all button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bReadAll_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Reads all configuration registers from the module connected to the serial port");
        }

        /// <summary>
        /// Shows Tool Tip Of ATO button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bATO_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Sends software reboot command");
        }

        /// <summary>
        /// Shows Tool Tip Of ATR button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bATR_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Restores defaults configuration");
        }

        /// <summary>
        /// Shows Tool Tip Of ATF button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bATF_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Restores factory configuration");
        }

        /// <summary>
        /// Shows Tool Tip Of load button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bLoad_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Loads configuration file");
        }

        /// <summary>
        /// Shows Tool Tip Of save button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bSave_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Saves configuration to file");
        }

        /// <summary>
        /// Function to treat event Frame Received in the Wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smSerial_FrameReceivedWizard(object sender, EventArgs e)
        {
            // The cast expects every FrameReceivedWizard event to carry SerialFrameReceived
            // arguments.
            Common.EventArguments.SerialFrameReceived frame = (Common.EventArguments.SerialFrameReceived)e;

            // Only ACKM0X frames reach cwqQueue; other frame types are dropped. The '\r' appended
            // after the cut gives FindValueInFrame the end marker it searches for.
            if ((Common.EventArguments.TYPE.ACKM0X) == frame.Type)
            {
                //Remove the header from the frame
                cwqQueue.Produce(frame.MessageASCII.Remove(0, 6) + '\r');
            }
        }

        /// <summary>
        /// General function for event TextChanged for text boxes
        /// </summary>
        /// <param name="pBox"></param>
        /// <param name="pRegister"></param>
        /// <param name="pDefault"></param>
        private void GenericTextBox_TextChanged(TextBox pBox, int pRegister, string pDefault)
        {
            // Empty text is let through so a box can be cleared while typing. TextBoxEmpy still
            // blocks Apply and Save while any field is empty.
            if (pBox.Text != "")
            {
                // A -1 from _rifxRanges means no default is known for the register, and the
                // fallback pDefault is used instead.
                int default_val = _rifxRanges.FindDefaultFromRegister(pRegister);

                try
                {
                    // Convert.ToByte in base 10 serves only as a check, so accepted text is a
                    // decimal value from 0 to 255. "abc" raises FormatException and "300" raises
                    // OverflowException, and both reset the box.
                    Convert.ToByte(pBox.Text, 10);
                }
                catch (FormatException)
                {
                    MessageBox.Show("Invalid character - Only numbers", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (default_val == -1)
                    {
                        // Setting Text here raises TextChanged again; the fallback defaults passed
                        // in this class, "5" and "2", pass the byte check on that second run.
                        pBox.Text = pDefault;
                    }
                    else
                    {
                        pBox.Text = default_val.ToString();
                    }
                }
                catch (OverflowException)
                {
                    MessageBox.Show("Value Overflow", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (default_val == -1)
                    {
                        pBox.Text = pDefault;
                    }
                    else
                    {
                        pBox.Text = default_val.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// General function for event EnabledChanged for text boxes
        /// </summary>
        /// <param name="pBox"></param>
        /// <param name="pRegister"></param>
        /// <param name="pDefault"></param>
        private void GenericTextBox_EnabledChanged(TextBox pBox, int pRegister, string pDefault)
        {
            // Under Mono a message box disables the open forms through Enabled, which raises this
            // already during Load's first message, before the ranges exist.
            if (_rifxRanges == null) return;
            // Only a box that has just become disabled and is empty gets a default, so disabled
            // fields still hold a value. Enabling a box changes nothing.
            int default_val = _rifxRanges.FindDefaultFromRegister(pRegister);

            if ((!pBox.Enabled) && (pBox.Text == ""))
            {
                if (default_val == -1)
                {
                    pBox.Text = pDefault;
                }
                else
                {
                    pBox.Text = default_val.ToString();
                }
            }
        }

        /// <summary>
        /// General function to treat when leave text box
        /// </summary>
        /// <param name="pTb">Text Box</param>
        /// <param name="pRegister">Register</param>
        /// <param name="pTbName">Text Box Name</param>
        private void GenericTextBox_Leave(TextBox pTb, int pRegister, string pTbName)
        {
            // All three lookups run before the empty check, so _rifxRanges must already be set
            // when focus leaves a box.
            int min = _rifxRanges.FindMinimumFromRegister(pRegister);
            int max = _rifxRanges.FindMaximumFromRegister(pRegister);
            int default_val = _rifxRanges.FindDefaultFromRegister(pRegister);

            if (pTb.Text == "")
            {
                return;
            }

            // If min, max or default is -1, the value is kept without a range check and only an
            // information box is shown.
            if ((min == -1) || (max == -1) || (default_val == -1))
            {
                MessageBox.Show("No control value", pTbName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // For tbTimeout, the TextChanged byte check has already limited the text to a decimal
            // from 0 to 255, so this parse succeeds.
            int num = Convert.ToInt32(pTb.Text, 10);

            // Both limits are inclusive. With min 1 and max 60, a value of 60 is kept and 61 is
            // replaced by the default as a decimal string. pTbName serves only as the message box
            // caption.
            if ((num < min) || (num > max))
            {
                MessageBox.Show("Value out of Range", pTbName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                pTb.Text = default_val.ToString();
            }
        }

        /// <summary>
        /// General function to treat event mouse hover for tooltip
        /// </summary>
        /// <param name="pBox"></param>
        /// <param name="pRegister"></param>
        private void GeneralTextBox_MouseHover(TextBox pBox, int pRegister)
        {
            string text = "";
            // With min 1 and max 60 the tip reads "Insert a value from 1 to 60". The default is
            // not looked up for the tooltip.
            int start = _rifxRanges.FindMinimumFromRegister(pRegister);
            int ender = _rifxRanges.FindMaximumFromRegister(pRegister);

            if ((start == -1) || (ender == -1))
            {
                text = "No Range values available";
            }
            else
            {
                text = "Insert a value from " + start.ToString() + " to " + ender.ToString();
            }

            ttHelp.Show(text, pBox, 1000);
        }

        /// <summary>
        /// Textbox event for register 214
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTimeout_TextChanged(object sender, EventArgs e)
        {
            // The tbTimeout handlers tie this box to register 214. "5" is the fallback, used only
            // when _rifxRanges has no default for 214.
            GenericTextBox_TextChanged((TextBox)sender, 214, "5");
        }

        /// <summary>
        /// Textbox event for register 214
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTimeout_EnabledChanged(object sender, EventArgs e)
        {
            // Fills the box with the 214 default once it is disabled and empty, so a disabled
            // timeout field still yields a value.
            GenericTextBox_EnabledChanged((TextBox)sender, 214, "5");
        }

        /// <summary>
        /// Textbox event for Timeout - Leave event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTimeout_Leave(object sender, EventArgs e)
        {
            // "Serial Timeout" is used only as the caption of the out-of-range and
            // no-control-value messages.
            GenericTextBox_Leave((TextBox)sender, 214, "Serial Timeout");
        }

        /// <summary>
        /// Textbox event for Timeout - Mouse hover for tooltip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTimeout_MouseHover(object sender, EventArgs e)
        {
            // Shows the 214 range, or the no-range text when either limit is -1.
            GeneralTextBox_MouseHover((TextBox)sender, 214);
        }

        /// <summary>
        /// Textbox event for register 304
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbBeacFail_TextChanged(object sender, EventArgs e)
        {
            // Register 304 with fallback default "2", checked by the same 0 to 255 byte parse as
            // the timeout box.
            GenericTextBox_TextChanged((TextBox)sender, 304, "2");
        }

        #endregion
    }
}
