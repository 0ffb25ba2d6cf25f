/*
 * Runs the ZigBee configuration wizard's start-up and moves register values between the module,
 * the register list and the form. On load it asks the module for its stack version over serial and
 * rejects a stack that differs from the protocol the caller chose. It picks an XML register-range
 * file from the stack type and version, then asks whether the module is associated and what device
 * type it is, and enables or disables group boxes from those answers. Each module request attaches
 * the frame handler, sends a three-byte frame, waits on the shared queue in two 2500 ms rounds,
 * then detaches the handler. GUI_LoadValues pushes a register list into the controls, checking
 * some values against the XML ranges, and GUI_ReadValues fills a register list back from the
 * controls. The flags set during load decide, in both directions, which control a register maps
 * to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Common.CommissioningSerialManager;
using ZentaNex;
using Common.CommissioningConstants;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.RegistersManager;

namespace ZigBeeCommissioning
{
    public partial class ConfigWizardZigBee : Form
    {
        /// <summary>
        /// Only stores its arguments and the queue; no serial traffic happens until the Load
        /// handler runs, so the flags here must be right before the form is shown.
        /// </summary>
        public ConfigWizardZigBee(Common.CommissioningSerialManager.SerialMgr pSerial,int iProtocol, bool bProtCKSupported, bool bCKSEnabled)
        {
            InitializeComponent();

            // Every request in this file is sent through this serial manager, and its
            // FrameReceivedWizard event is subscribed only around each exchange.
            _smSerial = pSerial;
            _iProtocol = iProtocol; // 0  for 2007 stack, 1 for PRO stack

            // Replies are consumed from this queue through its static Instance property, so every
            // request/response pair here relies on reading from it in step with the send.
            cwqQueue = Common.CustomQueues.ProducerConsumer.Queues.ConfigWizardQueueZigBee.Instance;
            
            // Starts false and is set true by the Load handler only when the stack version's digit
            // is above 1; it then chooses the advanced controls for registers 0x56 and 0xCD.
            _bHasAdvancedFeatures = false;

            _bIsProtCKSupported = bProtCKSupported;
            // Passed as the second argument to every SendDataZigBee call in this file.
            _bIsCKSEnabled = bCKSEnabled;
        }

        /// <summary>
        /// Runs the whole start-up in order: stack version, protocol check, XML ranges, association
        /// state, device type, control enabling, then loading the register list into the controls.
        /// It returns early and closes the form when the module does not answer or the stack does
        /// not match the chosen protocol.
        /// </summary>
        private void ConfigWizardZigBee_Load(object sender, EventArgs e)
        {
            bool result = false; //this variable is used to check value errors in register's date from xml file
             List<ZigBeeRegister> valInitial = new List<ZigBeeRegister>();

             // AutoPopDelay is in milliseconds, so help tips disappear after one second.
             ttHelp = new ToolTip();
             ttHelp.AutoPopDelay = 1000; 

            CenterToScreen();
            this.Icon = ZentaNex.Properties.Resources.JalvemexIco;

            // Base size for the standard layout; it is enlarged further down when the module has
            // advanced features.
            this.ClientSize = new System.Drawing.Size(820, 470);
            //In first step we find the protocol
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            // The handler is attached only for this query; a null result is taken to mean the
            // module did not answer.
            string val = GetStackVersion();
            // Removing a new delegate for the same method and instance removes the one added
            // above, because delegates compare by target and method.
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            // Closing here happens before any file or control set-up, so nothing else in this
            // method runs.
            if (val == null)
            {
                MessageBox.Show("The module does not respond", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            //The full path is requeired because the wizard can be started from several folders
            string stTmp = Application.StartupPath + "\\ConfigTool\\ZigBee";
            // Full path with no extension yet; the stack type, version and ".xml" are appended
            // below.
            string stFile = stTmp + "\\Info_ZB_";

            // The character at index 4 of the version string selects the stack: '0' means 2007 and
            // adds "2007_" to the name, anything else means PRO.
            if (val[4] == '0')
            {
                //ZB2007 Frames
                stFile += "2007_";
                _bIsPRO = false;

                // Set some fields to UNMANAGED
                tbBlVer.Text = "UNMANAGED";
                tbApplVer.Text = "UNMANAGED";
            }
            else
            {
                // The name now ends in "PRO_", and _bIsPRO records the stack for the later checks.
                stFile += "PRO_";
                _bIsPRO = true;
            }

            // _iProtocol must be 1 for a PRO stack and 0 for a 2007 stack; any other pairing,
            // including an _iProtocol that is neither, ends the wizard.
            if( _bIsPRO && _iProtocol != 1 || !_bIsPRO && _iProtocol != 0)
            {
                MessageBox.Show("ZB Protocol selected mismatch", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // ResetSent is raised before closing, unlike the no-response exit above.
                ResetSent(this, null);
                this.Close();
                return;
            }

            //Build the file name based on the stack version
            val = val.Substring(7, 5);
            // Takes the five characters starting at index 7 and swaps dots for underscores so they
            // can be part of a file name.
            val = val.Replace('.', '_');

            // Serial speed is editable only on PRO, and the checksum group only when the caller
            // also said checksum is supported; otherwise that group is not changed here.
            if (_bIsPRO)
            {
                gbSerialSpeed.Enabled = true;
 
                if(_bIsProtCKSupported)
                {
                    gbSerProtCKS.Enabled = true;
                }
            }
            else
            {
                // On 2007 both groups are disabled and the checksum box is unchecked, so
                // GUI_GetSerProtCKS later reads it as off.
                gbSerialSpeed.Enabled = false;
 
                gbSerProtCKS.Enabled = false;
                cbSerProtCKS.Checked = false;
           }

            // Reads the second character of the five-character slice, index 8 of the original
            // string, as a decimal digit; it must be a digit for Convert.ToByte to succeed. A
            // value above 1 turns on the advanced layout.
            if(Convert.ToByte(val.Substring(1, 1), 10) > 1)
            {
                _bHasAdvancedFeatures = true;
                // The taller window makes room for the advanced attribute groups.
                this.ClientSize = new System.Drawing.Size(820, 815);
            }
            
            // The result is StartupPath\ConfigTool\ZigBee\Info_ZB_ followed by "2007_" or "PRO_",
            // the five converted version characters and ".xml".
            stFile = stFile + val + ".xml";

            //open the file and read the attribute ranges
            _rifxRanges = new Common.CommissioningInfoFromXml.RegistersInfoFromXml(stFile);

            // Zero means the file was read; the negative codes below each get their own message.
            int iResult = _rifxRanges.InitRegisterInfo();
            if (iResult != 0)
            {
                // A non-zero code other than -1 to -4 shows no specific message but still sets
                // result, so the limited-functionality warning appears.
                switch (iResult)
                {
                    case -1:
                        MessageBox.Show("Error reading XML file " + stFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case -2:
                        MessageBox.Show("Invalid file path: " + stFile + ". Please replace the correct file in the following path: " + stTmp + " and restart the configuration wizard", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case -3:
                        MessageBox.Show("XML file: " + stFile + " does not exists. Please replace the correct file in the following path: " + stTmp + " and restart the configuration wizard", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case -4:
                        MessageBox.Show("Invalid attributes list", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                }
                // Marks the ranges as unusable so that defaults are applied below instead.
                result = true;
            }
            else
            {
                // _lriRegInfo is filled only when the file was read, and a null from GetInfo
                // counts as an invalid format.
                _lriRegInfo = _rifxRanges.GetInfo(true);
                
                if (_lriRegInfo == null)
                {
                    MessageBox.Show("Invalid info format in XML file: " + stFile + ". Please replace the correct file in the following path: " + stTmp + " and restart the configuration wizard", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = true;
                }

                // The XML file is closed only in this branch, after GetInfo has run.
                _rifxRanges.CloseXmlFile();
            }
            
            // Start-up continues after the warning; only the values come from SetDefaultValues
            // instead of the file.
            if (result)
            {
                MessageBox.Show("From now the Configuration wizard will work with limited functionality", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Called before the list of registers is built and loaded below, so later calls
                // may overwrite what it sets.
                SetDefaultValues();
            }

            // These two queries must run in this order and before the group-box logic below,
            // because that logic reads _zbmtType.
            this.IsAssociated();
            this.GetModuleType();

            // Only RFD and RFD_USB modules can change RxOnWhenIdle and sleeping time; all other
            // types have them disabled.
            if (_zbmtType == ZigBeeModuleType.RFD || _zbmtType == ZigBeeModuleType.RFD_USB)//just for RFD
            {
                gbRxOnWhenIdle.Enabled = true;
                gbSleepingTime.Enabled = true;
            }
            else
            {
                gbRxOnWhenIdle.Enabled = false;
                gbSleepingTime.Enabled = false;
            }

            // PRO without advanced features uses the simple fragmentation controls; PRO with
            // advanced features uses the advanced attribute groups; 2007 gets neither.
            if (_bIsPRO && !_bHasAdvancedFeatures)
            {
                gbFragWindowSize.Enabled = true;
                gbFragInterFramDelay.Enabled = true;
                gbAdvancedAttr.Enabled = false;
            }
            else if (_bIsPRO && _bHasAdvancedFeatures)
            {
                // The advanced layout has its own sleeping-time and window-size controls, so the
                // simple ones are switched off even for an RFD; gbFragInterFramDelay is not
                // changed in this branch.
                gbFragWindowSize.Enabled = false;
                gbSleepingTime.Enabled = false;

                gbAdvancedAttr.Enabled = true;
                gbSmpDescr.Enabled = true;


                // Join settings stay editable only for FFD and RFD; every other type, RFD_USB
                // included, loses them.
                if (_zbmtType != ZigBeeModuleType.FFD && _zbmtType != ZigBeeModuleType.RFD)
                {
                    gbJoinType.Enabled = false;
                    gbPh1.Enabled = false;
                    gbPh2.Enabled = false;
                }

                // Rejoin settings and the advanced sleeping time are kept only for a plain RFD,
                // not for RFD_USB.
                if (_zbmtType != ZigBeeModuleType.RFD)
                {
                    gbSleepingTimeAdv.Enabled = false;

                    gbRejoinType.Enabled = false;
                    gbRejInt.Enabled = false;
                    gbMxRejInt.Enabled = false;
                    gbMxRehRetPh1.Enabled = false;
                    gbSecRejRet.Enabled = false;
                    gbRejRet.Enabled = false;
                }

                // The end-device bind timeout is editable only on a PAN coordinator.
                if (_zbmtType != ZigBeeModuleType.PAN_C)
                {
                    gbEDBindTimout.Enabled = false;
                }
            }
            else
            {
                // 2007 stack: all fragmentation and advanced groups are disabled, whatever the
                // version digit gave for _bHasAdvancedFeatures.
                gbFragWindowSize.Enabled = false;
                gbFragInterFramDelay.Enabled = false;
                gbAdvancedAttr.Enabled = false;         
            }

            // Fills valInitial through the ref parameter before it is handed to GUI_LoadValues,
            // which pushes each register into its control.
            InitDefaultValuesRegistersList(ref valInitial);

            GUI_LoadValues(valInitial);
        }

        /// <summary>
        /// Asks the module for attribute 0x06 and shows the reply; when there is no reply or a bad
        /// reply, _zbmtType falls back to RFD.
        /// </summary>
        private void GetModuleType()
        {
            // Three-byte request frame; the last byte is the attribute id that the reply is
            // checked against below.
            byte[] vals = new byte[3];
            
            vals[0] = 0x02;
            vals[1] = 0x14;
            vals[2] = 0x06;

            // The handler is attached before sending so that the reply is already being handled
            // when it arrives.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            _smSerial.SendDataZigBee(vals, _bIsCKSEnabled);

            // Waits up to 2500 ms, and if that times out tries once more below, so the total wait
            // is at most two rounds.
            Common.EventArguments.SerialFrameReceivedZigBee args = (Common.EventArguments.SerialFrameReceivedZigBee)cwqQueue.Consume(2500);//5000ms, but changed to 2 times 2500 for speeding up the wizard
            // A null from Consume is treated as a timeout.
            if (args == null)
            {
                args = (Common.EventArguments.SerialFrameReceivedZigBee)cwqQueue.Consume(2500);

                if (args == null)
                {
                    // The handler is detached on this early return as well, so no path leaves it
                    // attached.
                    _zbmtType = ZigBeeModuleType.RFD;
                    _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                    return;
                }                
            }
            
            // The reply counts only if it names attribute 0x06 with status 0; then the first value
            // byte is passed on, and _zbmtType is not assigned in this method.
            if (args.Attribute == 0x06 && args.Status == 0x00)
            {
                GUI_SetTypeOfDevice(args.AttributeValue[0]);
            }
            else
            {
                // A reply for another attribute or with a non-zero status is treated like no
                // reply.
                _zbmtType = ZigBeeModuleType.RFD;
            }
            
            // Detaching here keeps later, unrelated frames from reaching the wizard handler.
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
        }

        /// <summary>
        /// Asks the module for attribute 0x07 and sets _bIsAssociated, using the same send-and-wait
        /// pattern as GetModuleType.
        /// </summary>
        private void IsAssociated()
        {
            byte[] vals = new byte[3];

            vals[0] = 0x02;
            vals[1] = 0x14;
            // The third byte is 0x07, the attribute the reply is checked against below.
            vals[2] = 0x07;

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            _smSerial.SendDataZigBee(vals, _bIsCKSEnabled);

            // Same two-round wait as in GetModuleType; both rounds timing out leaves the module
            // marked as not associated.
            Common.EventArguments.SerialFrameReceivedZigBee args = (Common.EventArguments.SerialFrameReceivedZigBee)cwqQueue.Consume(2500);//5000ms, but changed to 2 times 2500 for speeding up the wizard
            if (args == null)
            {
                args = (Common.EventArguments.SerialFrameReceivedZigBee)cwqQueue.Consume(2500);

                if (args == null)
                {
                    // The handler is detached on the timeout path too.
                    _bIsAssociated = false;
                    _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                    return;
                }
            }

            // Only the value 1 means associated; any other first byte, or a wrong attribute or
            // status, gives false.
            if (args.Attribute == 0x07 && args.Status == 0x00 && args.AttributeValue[0] == 0x01)
            {
                _bIsAssociated = true;
            }
            else
            {
                _bIsAssociated = false;
            }
            
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
        }

        /// <summary>
        /// Raises WizardClosed with null arguments whenever the form closes, whichever path closed
        /// it.
        /// </summary>
        private void ConfigWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            WizardClosed(this, null);
        }

        /// <summary>
        /// Maps each register in the list to its control by attribute id; ids not listed fall into
        /// the default case and are skipped. Attribute values are mostly passed on as raw bytes,
        /// with the length where a setter needs it.
        /// </summary>
        private void GUI_LoadValues(List<ZigBeeRegister> pConfigurations)
        {
            int iValues = pConfigurations.Count;
            
            // The try wraps the whole loop, so the first failing register, for example a null or
            // too-short AttrVal, stops loading every register after it and shows one message.
            try
            {
                for (int i = 0; i < iValues; i++)
                {
                    ushort usTmp;

                    switch (pConfigurations[i].Attr)
                    {
                        case 0x00: //Get Current ZB Channel
                            GUI_SetCurrentChannel(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x01: //Get ZB Channel
                            // Two bytes, low byte first: AttrVal {0x00, 0x08} gives 0x0800, which
                            // is 2048.
                            usTmp = (ushort)(pConfigurations[i].AttrVal[0] + (pConfigurations[i].AttrVal[1] << 8));
                            GUI_SetRadioChannel(usTmp);
                            break;

                        case 0x02: //Output Power Attenuation
                            // A value outside the XML minimum and maximum is replaced in the list
                            // by the XML default before it is shown, so the caller's list is
                            // changed too.
                            if (pConfigurations[i].AttrVal[0] < _rifxRanges.FindMinimumFromRegister(0x02) || pConfigurations[i].AttrVal[0] > _rifxRanges.FindMaximumFromRegister(0x02) )
                            {
                                pConfigurations[i].AttrVal[0] = (byte)_rifxRanges.FindDefaultFromRegister(0x02);
                                MessageBox.Show("Not permitted Value!", "Output Power Attenuation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            GUI_SetOutputPowerAttenuation(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x04:
                            GUI_SetStackVersion(pConfigurations[i].AttrVal);
                            break;

                        case 0x05: //BL Version
                            GUI_SetBootLoaderVersion(pConfigurations[i].AttrVal);
                            break;

                        case 0x06: //Device Type
                            GUI_SetTypeOfDevice(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0x07://IsAssociated
                            GUI_SetIsAssociated(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0x09://Serial Protocol Checksum
                            // When checksum is not supported the value is not shown and the
                            // control keeps its current state.
                            if (!_bIsProtCKSupported)
                            {
                                MessageBox.Show("Not permitted Value!", "Serial Protocol Checksum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                GUI_SetSerProtCKS(pConfigurations[i].AttrVal[0]);
                            }
                            break;

                        case 0x0A: //Application Version
                            GUI_SetApplicationVersion(pConfigurations[i].AttrVal);
                            break;

                        case 0x0C: //Serial Speed
                            // A missing value shows serial speed 0 instead of failing in the catch
                            // below.
                            if (pConfigurations[i].AttrVal == null)
                            {
                                this.GUI_SetSerialSpeed(0);
                            }
                            else
                            {
                                GUI_SetSerialSpeed(pConfigurations[i].AttrVal[0]);
                            }
                            break;

                        case 0x10://Join Type
                            GUI_SetJoinType(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0x11:// Join Permit in Phase1
                            GUI_SetJnPerPh1(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x12:// Join Permit in Phase2
                            GUI_SetJnPerPh2(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x13:// Join Retries in Phase1
                            GUI_SetJnRetPh1(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x14:// Join Interval in Phase1
                            GUI_SetJittPh1(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x15:// Join Interval in Phase2
                            GUI_SetJittPh2(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x1A:// Complex Simple Descriptor
                            GUI_SetCmpSmpDescr(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0x1B:// Simple Descriptor
                            GUI_SetSmpDescr(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x50: //PAN ID 
                            GUI_SetPanId(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x52://RxOnWhenIdle
                            GUI_SetRxOnWhenIdel(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0x56://Sleeping Time
                            if (!_bHasAdvancedFeatures)
                            {
                                // The simple layout checks the XML range but lets 0xFF through
                                // even above the maximum; with a range of 1 to 60, 0xFF is kept
                                // while 61 is replaced by the default.
                                if (pConfigurations[i].AttrVal[0] < _rifxRanges.FindMinimumFromRegister(0x56) || (pConfigurations[i].AttrVal[0] > _rifxRanges.FindMaximumFromRegister(0x56) && pConfigurations[i].AttrVal[0] != 0xff))
                                {
                                    pConfigurations[i].AttrVal[0] = (byte)_rifxRanges.FindDefaultFromRegister(0x56);
                                    MessageBox.Show("Not permitted Value!", "Sleeping Time", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                GUI_SetSleepTime(pConfigurations[i].AttrVal[0]);
                            }
                            else
                            {
                                // The advanced layout receives the whole value with its length and
                                // is not range-checked here.
                                GUI_SetSleepTimeAdv(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            }

                            break;

                        case 0x57:// Rejoin Type
                            GUI_SetRejType(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0x58:// Rejoin Interval
                            GUI_SetRejInt(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x59:// Maximum Rejoin Interval
                            GUI_SetMaxRejInt(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x5A:// Maximum Rejoin Retries in Phase1
                            GUI_SetMaxRejRetPh1(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x5B:// Secondary Rejoin Retries
                            GUI_SetSecRejRet(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x5C:// Rejoin Retries
                            GUI_SetRejRet(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x6F://IEEE Address
                            GUI_SetIEEEAddress(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x96://network address
                            GUI_SetNetworkAddress(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0x99://USB Device
                            GUI_SetUSBDevice(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0xA3://Security
                            this.GUI_SetSecurity(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0xA4:
                            GUI_SetNetworkKey(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0xA5:
                            this.GUI_SetLinkKey(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0xC4://Extended Pan ID
                            GUI_SetExtendedPanId(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0xCA:
                            GUI_SetTrustCenter(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;

                        case 0xE4: //Has preconfigured network key
                            GUI_SetHasPreconfNwkKey(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0xE5: //Has preconfigured link key
                            GUI_SetHasPreconfLinkKey(pConfigurations[i].AttrVal[0]);
                            break;

                        // Same replace-with-default rule as the power attenuation above, using the
                        // 0xC9 range from the XML file.
                        case 0xC9: //Inter Frame Delay
                            if (pConfigurations[i].AttrVal[0] < _rifxRanges.FindMinimumFromRegister(0xC9) || pConfigurations[i].AttrVal[0] > _rifxRanges.FindMaximumFromRegister(0xC9))
                            {
                                pConfigurations[i].AttrVal[0] = (byte)_rifxRanges.FindDefaultFromRegister(0xC9);
                                MessageBox.Show("Not permitted Value!", "Fragmentation Inter Frame Delay", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            GUI_SetInterFrameDelay(pConfigurations[i].AttrVal[0]);
                            break;

                        case 0xCD: //Window Size
                            // The simple window-size control takes one byte; the advanced one
                            // takes the whole value with its length.
                            if (!_bHasAdvancedFeatures)
                            {
                                GUI_SetWindowSize(pConfigurations[i].AttrVal[0]);
                            }
                            else
                            {
                                GUI_SetFragWnSzAdv(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            }
                            break;

                        case 0xD0:
                            GUI_SetEDBindTimout(pConfigurations[i].AttrLen, pConfigurations[i].AttrVal);
                            break;
                        // These ids have no control, so they are skipped without stopping the
                        // loop.
                        case 0xCB:
                        case 0xCC:
                            // Not associated with any GUI
                            break;
                        // Unknown ids are skipped here, unlike GUI_ReadValues, which stops at the
                        // first one.
                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // After this message the method returns; registers already loaded keep their new
                // values.
                MessageBox.Show("Attention: Load Values Error \rCheck values", "Registers", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refills each register in the list from its control, with the value length set by the
        /// attribute. Because of the ref parameter and changes made in place, the registers in the
        /// caller's list are updated.
        /// </summary>
        private void GUI_ReadValues(ref List<ZigBeeRegister> pConfigurations)
        {
            int iValues = pConfigurations.Count;

            for (int i = 0; i < iValues; i++)
            {   
                byte bLen;

                // The first attribute id without a case ends the method, so registers after it
                // keep their earlier values.
                switch (pConfigurations[i].Attr)
                {
                    case 0x00:
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetCurrentChannel();
                        break;

                    case 0x01:
                        // The channel is always two bytes, in the order GUI_GetRadioChannel
                        // returns them.
                        pConfigurations[i].AttrLen = 0x02;
                        pConfigurations[i].AttrVal = GUI_GetRadioChannel();      
                        // An all-zero channel shows a warning, but the value is still stored and
                        // reading continues.
                        if (pConfigurations[i].AttrVal[0] == 0 && pConfigurations[i].AttrVal[1] == 0)
                        { 
                            MessageBox.Show("Channel Not selected!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;

                    case 0x02:
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetOutputPowerAttenuation();    
                        break;

                    case 0x04:
                        // The length comes from the array the getter returns, so it follows
                        // whatever the control holds.
                        pConfigurations[i].AttrVal = GUI_GetStackVersion();
                        pConfigurations[i].AttrLen = (byte)pConfigurations[i].AttrVal.Length;    
                        break;

                    case 0x05://BL Application Version
                        pConfigurations[i].AttrVal = GUI_GetBootLoaderVersion();
                        pConfigurations[i].AttrLen = (byte)pConfigurations[i].AttrVal.Length;    
                        break;

                    case 0x06:
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetTypeOfDevice();   
                        break;

                    case 0x07:
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetIsAssociated();   
                        break;

                    case 0x09://Serial Protocol Checksum
                        // When checksum is not supported the register's value is left as it was,
                        // and the message appears once for each such register.
                        if (!_bIsProtCKSupported)
                        {
                            MessageBox.Show("Serial Protocol Checksum not supported!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            pConfigurations[i].CreateAttrVal(1);
                            pConfigurations[i].AttrVal[0] = GUI_GetSerProtCKS();
                        }
                        break;

                    case 0x0A://Application Version
                        pConfigurations[i].AttrVal = GUI_GetApplicationVersion();
                        pConfigurations[i].AttrLen = (byte)pConfigurations[i].AttrVal.Length;    
                        break;

                    case 0x0C://Serial Speed
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetSerialSpeed();   
                        break;

                    case 0x10://Join Type
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetJoinType();
                        break;

                    case 0x11://Join Permit in Phase1
                        pConfigurations[i].CreateAttrVal(0x04);
                        // The buffer allocated by CreateAttrVal is replaced by the getter's array,
                        // so the stored bytes are whatever the getter returns; the same holds for
                        // the other four-byte cases below.
                        pConfigurations[i].AttrVal = GUI_GetJPPh1();
                        break;

                    case 0x12://Join Permit in Phase2
                        pConfigurations[i].CreateAttrVal(0x04);
                        pConfigurations[i].AttrVal = GUI_GetJPPh2();
                        break;

                    case 0x13://Join Retries in Phase1
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetJRPh1();
                        break;

                    case 0x14://Join Interval in Phase1
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetJittPh1();
                        break;

                    case 0x15://Join Interval in Phase2
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetJittPh2();
                        break;

                    case 0x1A://Complex Simple Descriptor
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetCmpSmpDescr();
                        break;

                    case 0x1B://Simple Descriptor
                        // Eight bytes plus two per input and two per output cluster, with the
                        // counts read as hex: "03" and "02" give 8 + 6 + 4 = 18. The cast keeps
                        // only the low 8 bits.
                        bLen = (byte)(8 + 2 * Convert.ToByte(tbInClCnt.Text, 16) + 2 * Convert.ToByte(tbOutClCnt.Text, 16));
                        pConfigurations[i].CreateAttrVal(bLen);
                        pConfigurations[i].AttrVal = GUI_GetSmpDescr();
                        break;

                    case 0x50:
                        pConfigurations[i].AttrLen = 2;
                        // The PAN ID is always two bytes.
                        pConfigurations[i].AttrVal = GUI_GetPanId();            
                        break;

                    case 0x52:
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetRxOnWhenIdel();   
                        break;

                    case 0x56:
                        if (!_bHasAdvancedFeatures)
                        {
                            pConfigurations[i].CreateAttrVal(1);
                            pConfigurations[i].AttrVal[0] = GUI_GetSleepTime();
                        }
                        else
                        {
                            // The advanced sleeping time is a four-byte value; the simple one is a
                            // single byte.
                            pConfigurations[i].CreateAttrVal(0x04);
                            pConfigurations[i].AttrVal = GUI_GetSleepTimeAdv();
                        }
                        break;

                    case 0x57://Rejoin Type
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetRejType();
                        break;

                    case 0x58://Rejoin Interval
                        pConfigurations[i].CreateAttrVal(0x004);
                        pConfigurations[i].AttrVal = GUI_GetRejInt();
                        break;

                    case 0x59://Maximum Rejoin Interval
                        pConfigurations[i].CreateAttrVal(0x004);
                        pConfigurations[i].AttrVal = GUI_GetMaxRejInt();
                        break;

                    case 0x5A://Maximum Rejoin Retries in Phase1
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetMaxRejRetPh1();
                        break;

                    case 0x5B://Secondary Rejoin Retries
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetSecRejRet();
                        break;

                    case 0x5C://Rejoin Retries
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetRejRet();
                        break;

                    case 0x6F:
                        // IEEE address and extended PAN ID are eight bytes each.
                        pConfigurations[i].AttrLen = 0x08;
                        pConfigurations[i].AttrVal = GUI_GetIEEEAddress();   
                        break;

                    case 0x96:
                        pConfigurations[i].AttrLen = 0x02;
                        pConfigurations[i].AttrVal = GUI_GetNetworkAddress();   
                        break;

                    case 0x99://USB Device
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetUSBDevice();
                        break;

                    case 0xA3:
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetSecurity(); 
                        break;

                    case 0xA4://Network Key
                        // The network key length is set to 16 bytes.
                        pConfigurations[i].AttrLen = 0x10;
                        pConfigurations[i].AttrVal = GUI_GetNetworkKey();   
                        break;

                    case 0xA5://Link Key
                        // The link key length is set to 24 bytes.
                        pConfigurations[i].AttrLen = 0x18;
                        pConfigurations[i].AttrVal = GUI_GetLinkKey();   
                        break;

                    case 0xC4://Extended Pan ID
                        pConfigurations[i].AttrLen = 0x08;
                        pConfigurations[i].AttrVal = GUI_GetExtendedPanId();   
                        break;

                    case 0xCA:
                        pConfigurations[i].AttrLen = 0x08;
                        pConfigurations[i].AttrVal = GUI_GetTrustCenter();
                        break;

                    case 0xE4: //Has preconfigured network key
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetHasPreconfNwkKey();
                        break;

                    case 0xE5: //Has preconfigured link key
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetHasPreconfLinkKey();
                        break;

                    case 0xC9://Inter Frame Delay
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetInterFrameDelay();   
                        break;

                    case 0xCD://Window Size
                        if (!_bHasAdvancedFeatures)
                        {
                            pConfigurations[i].CreateAttrVal(1);
                            pConfigurations[i].AttrVal[0] = GUI_GetWindowSize();
                        }
                        else
                        {
                            // The advanced window size is two bytes, taken from GUI_GetFrgWnSzAdv.
                            pConfigurations[i].AttrLen = 0x2;
                            pConfigurations[i].AttrVal= GUI_GetFrgWnSzAdv() ;
                        }
                        break;

                    case 0xD0:
                        pConfigurations[i].CreateAttrVal(1);
                        pConfigurations[i].AttrVal[0] = GUI_GetEDBindTimout();   
                        break;

                    case 0xCB:
                    case 0xCC:
                        // Not associated with any GUI
                        break;

                    // Reading stops here, unlike GUI_LoadValues, which skips unknown ids and goes
                    // on.
                    default:
                        // No GUI for these attributes: stop reading
                        return;
                }
            }
        }

        /// <summary>
        /// Sets the box only when the decimal value is at most 255; a larger value shows an error
        /// and leaves the box unchanged. pVal must be a decimal integer string for Convert.ToInt32
        /// to parse it.
        /// </summary>
        private void SetGenericTextBoxField(TextBox pBox, string pVal, string pField)
        {
            if (Convert.ToInt32(pVal, 10) > 255)
            {
                MessageBox.Show("Value out of Range", pField, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Negative numbers pass the check above and are written unchanged.
            pBox.Text = pVal;
        }

        /// <summary>
        /// Joins the first pLength bytes of pArray, written in pBase, into one upper-case string
        /// with no separators.
        /// </summary>
        private string ConvertByteBufferToString(byte pLength, byte[] pArray, int pBase)
        {
            string st = "";

            // pLength must not exceed the array length, or indexing fails.
            for (int i = 0; i < pLength; i++)
            {
                string valByte = Convert.ToString(pArray[i], pBase);

                // Only base 16 is padded, so each byte gives exactly two characters: {0x0A, 0xFF}
                // gives "0AFF". Other bases are not padded, so base 10 {5, 200} gives "5200".
                if (valByte.Length == 1 && pBase == 16)
                {
                    st += "0";
                }

                st += valByte;
            }

            // Upper case matters only for the hex letters a to f.
            return st.ToUpper();
        }

        
        /// <summary>
        /// Sets one of the two radio buttons from a single byte: 0 picks sleeping and 1 picks not
        /// sleeping.
        /// </summary>
        private void GUI_SetRxOnWhenIdel(byte pVal)
        {
            switch (pVal)
            {
                case 0://Sleeping
                    rbSleeping.Checked = true;
                    break;

                case 1://Not Sleeping
                    rbNotSleeping.Checked = true;
                    break;

                // Any other byte leaves both radio buttons as they were and shows a range error.
                default:
                    MessageBox.Show("Value out of Range", "Rx On When Idle", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }
    }
}
