/*
 * Runs a configuration wizard form for a module in configuration mode. On load it asks the module,
 * over the serial manager, for its firmware version and serial protocol. It turns away a module
 * that does not answer or whose version has the wrong form, and adapts the controls to the
 * platform prefix of the version string. The version then picks an XML file of register info, and
 * if that cannot be read, defaults are set instead. Two register-number switches move values
 * between a list of MeshRegister entries and the controls, one in each direction, and closing the
 * form raises WizardClosed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Common.RegistersManager;
using Common.CommissioningSerialManager;
using Common.CommissioningRegisterInfo;
using Common.CommissioningInfoFromXml;
using Common.CommissioningWait;
using Common.CustomQueues.ProducerConsumer.Queues;

namespace MeshCommissioning
{
    public partial class ConfigWizardMeshLite : System.Windows.Forms.Form
    {

        #region Constructor.

        /// <summary>
        /// InitializeComponent runs first so the designer controls exist before Load touches them.
        /// The serial manager passed in is kept for every later module query. The queue field
        /// refers to the object exposed by ConfigWizardQueueMeshLite.Instance rather than a new
        /// queue.
        /// </summary>
        public ConfigWizardMeshLite(SerialMgr pSerial)
        {
            InitializeComponent();

            _smSerial = pSerial;
            // Stays empty until Load has accepted a version string and taken its first two
            // characters.
            _strPlatfVer = "";
            cwqQueue = ConfigWizardQueueMeshLite.Instance;

        } /* ConfigWizard.Constructor. */
        #endregion Constructor.

        #region Event Handlers.

        /// <summary>
        /// Steps run in a fixed order. First the version query, the protocol query and platform
        /// setup, each of which can close the form and return early. Then XML register info is
        /// loaded, with a fallback to defaults, and last the default register values are loaded and
        /// applied to the controls.
        /// </summary>
        private void MainWin_Load(object sender, System.EventArgs e)
        {
            // Records any failure in the XML step below; it decides whether SetDefaultValues runs
            // before the GUI is filled.
            bool bFlagAnomaly = false;
            System.Windows.Forms.MessageBox.Show("The following Configuration wizard works only with a module in configuration mode",
                                       "Alert",
                                       System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Asterisk);

            // Starts empty and is filled only by LoadDefaultValues at the end of Load.
            List<MeshRegister> lrLoadConfigurations = new List<MeshRegister>(); ;

            ttHelp = new ToolTip();
            // Tooltips hide 1000 ms after they appear.
            ttHelp.AutoPopDelay = 1000;

            // The wait window stays up only during the module queries and is closed on every exit
            // path of that phase.
            PleaseWait wWait = new PleaseWait();
            this.CenterToScreen();
            Icon = ZentaNex.Properties.Resources.JalvemexIco;
            wWait.Show();
            // The frame handler is attached only around each query so the wizard receives module
            // replies just while it waits for them; each detach matches its attach, so handlers
            // never accumulate over the load. Frames left in the shared queue (e.g. by discovery)
            // are drained first, as the other consumers do.
            while (cwqQueue.Consume(500) != null) cwqQueue.Consume(50);
            _smSerial.FrameReceivedWizard += new System.EventHandler(this.smSerial_FrameReceivedWizard);
            strVersion = GetFwVersion();
            _smSerial.FrameReceivedWizard -= new System.EventHandler(this.smSerial_FrameReceivedWizard);
            // GetFwVersion reports a missing reply with the literal string ERROR. The form then
            // closes itself from inside Load, and the wait window is dismissed before returning,
            // so no further query is sent.
            if (strVersion == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("The module does not respond",
                                                    "Error",
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.Hand);
                this.Close();
                wWait.EnableClose = true;
                wWait.Close();
                return;
            }

            // Accepts only versions whose character 0 is G or D, character 1 is C, D, V or J, and
            // character 3 is M; character 2 is never checked. Later code reads up to character 11,
            // so a string that passes here is expected to be at least twelve characters long.
            if ((strVersion[0] != 'G' && strVersion[0] != 'D') || ((strVersion[1] != 'C' && strVersion[1] != 'D' && strVersion[1] != 'V' && strVersion[1] != 'J') || strVersion[3] != 'M'))
            {
                System.Windows.Forms.MessageBox.Show("Protocol mismatch --> Disconnect and select the right protocol",
                                   "Error",
                                   System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Hand);
                this.Close();
                wWait.EnableClose = true;
                wWait.Close();
                return;
            }
            
            _smSerial.FrameReceivedWizard += new System.EventHandler(this.smSerial_FrameReceivedWizard);
            strSerialProtocol = GetSerialProtocol();
            _smSerial.FrameReceivedWizard -= new System.EventHandler(this.smSerial_FrameReceivedWizard);

            // As with the version, ERROR means the module gave no reply to the protocol query, and
            // the same close-and-return path is taken.
            if (strSerialProtocol == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("The module does not respond",
                                                    "Error",
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.Hand);
                this.Close();
                wWait.EnableClose = true;
                wWait.Close();
                return;
            }

            // Both queries have answered, so the wait window goes away before platform setup and
            // the XML step.
            wWait.EnableClose = true;
            wWait.Close();

            // Platform is the first two version characters, for example GC.
            _strPlatfVer = strVersion.Substring(0, 2);

            // GC, GD and GJ take the radio-band path and disable the Tiny controls. Every other
            // prefix that passed the check, GV or any D-prefixed pair, goes to the else branch.
            if (_strPlatfVer == "GC" || _strPlatfVer == "GD" || _strPlatfVer == "GJ")
            {
                lbPlatfTinyL.Enabled = false;
                cbRadioPwTinyL.Enabled = false;
                gbIOTiny.Enabled = false;

                _smSerial.FrameReceivedWizard += new System.EventHandler(this.smSerial_FrameReceivedWizard);
                GetBtlVersion();
                _smSerial.FrameReceivedWizard -= new System.EventHandler(this.smSerial_FrameReceivedWizard);
                
                // Characters 8 to 11 hold the firmware number, for example 3.14. Versions 3.12 to
                // 3.14 only set bOldRadioBand, so they get no added band or power entries and
                // never enable the OTA and IRQ source groups.
                if (strVersion.Substring(8, 4) == "3.12" || strVersion.Substring(8, 4) == "3.13" || strVersion.Substring(8, 4) == "3.14")
                {
                    bOldRadioBand = true;
                }
                else
                {
                    // GC appends ten bands, 865.600 to 867.400 MHz in 0.2 MHz steps, to the
                    // existing items without clearing the list or choosing a selection.
                    if (_strPlatfVer == "GC")
                    {
                        cbRadioBand.Items.Add("865.600 MHz");
                        cbRadioBand.Items.Add("865.800 MHz");
                        cbRadioBand.Items.Add("866.000 MHz");
                        cbRadioBand.Items.Add("866.200 MHz");
                        cbRadioBand.Items.Add("866.400 MHz");
                        cbRadioBand.Items.Add("866.600 MHz");
                        cbRadioBand.Items.Add("866.800 MHz");
                        cbRadioBand.Items.Add("867.000 MHz");
                        cbRadioBand.Items.Add("867.200 MHz");
                        cbRadioBand.Items.Add("867.400 MHz");
                    }
                    else if (_strPlatfVer == "GD")
                    {
                        // GD replaces the list with eight bands from 433.200 to 434.600 MHz and
                        // selects the first, 433.200 MHz.
                        cbRadioBand.Items.Clear();
                        cbRadioBand.Items.Add("433.200 MHz");
                        cbRadioBand.Items.Add("433.400 MHz");
                        cbRadioBand.Items.Add("433.600 MHz");
                        cbRadioBand.Items.Add("433.800 MHz");
                        cbRadioBand.Items.Add("434.000 MHz");
                        cbRadioBand.Items.Add("434.200 MHz");
                        cbRadioBand.Items.Add("434.400 MHz");
                        cbRadioBand.Items.Add("434.600 MHz");
                        cbRadioBand.SelectedIndex = 0;
                    }
                    else
                    {
                        // The remaining G prefix here, GJ, replaces the power list with six
                        // levels. It then appends twenty bands without clearing: the same ten as
                        // GC, then ten channels from 865.100 to 866.900 MHz. List positions
                        // therefore follow this insertion order, not frequency order.
                        cbRadioPwNEX0.Items.Clear();
                        cbRadioPwNEX0.Items.Add("+7dBm/5mW");
                        cbRadioPwNEX0.Items.Add("+10dBm/10mW");
                        cbRadioPwNEX0.Items.Add("+14dBm/25mW");
                        cbRadioPwNEX0.Items.Add("+20dBm/100mW");
                        cbRadioPwNEX0.Items.Add("+24dBm/250mW");
                        cbRadioPwNEX0.Items.Add("+27dBm/500mW");
                        cbRadioBand.Items.Add("865.600 MHz");
                        cbRadioBand.Items.Add("865.800 MHz");
                        cbRadioBand.Items.Add("866.000 MHz");
                        cbRadioBand.Items.Add("866.200 MHz");
                        cbRadioBand.Items.Add("866.400 MHz");
                        cbRadioBand.Items.Add("866.600 MHz");
                        cbRadioBand.Items.Add("866.800 MHz");
                        cbRadioBand.Items.Add("867.000 MHz");
                        cbRadioBand.Items.Add("867.200 MHz");
                        cbRadioBand.Items.Add("867.400 MHz");
                        cbRadioBand.Items.Add("865.100 MHz");
                        cbRadioBand.Items.Add("865.300 MHz");
                        cbRadioBand.Items.Add("865.500 MHz");
                        cbRadioBand.Items.Add("865.700 MHz");
                        cbRadioBand.Items.Add("865.900 MHz");
                        cbRadioBand.Items.Add("866.100 MHz");
                        cbRadioBand.Items.Add("866.300 MHz");
                        cbRadioBand.Items.Add("866.500 MHz");
                        cbRadioBand.Items.Add("866.700 MHz");
                        cbRadioBand.Items.Add("866.900 MHz");
                    }
                    // With characters 7 to 11 reading 03.16, strMajMin is 03 and strBuild is 16,
                    // which converts to 3 and 16 and enables both groups. A version of 03.15 gives
                    // 3 and 15 and leaves them disabled. Both substrings must be plain digits for
                    // Convert.ToInt32 to succeed.
                    string strMajMin = strVersion.Substring(7, 2);
                    string strBuild = strVersion.Substring(10, 2);
                    int iMajMin = Convert.ToInt32(strMajMin);
                    int iBuild = Convert.ToInt32(strBuild);

                    // Versions from 3.16 on enable the OTA and IRQ source groups: a major/minor
                    // above 3 with any build, or 3 with a build of 16 or more.
                    if (iMajMin > 3 || (iMajMin == 3 && iBuild > 15))
                    {
                        gbOTAConfig.Enabled = true;
                        gbIRQSourceInf.Enabled = true;
                    }
                }    
            }
            else
            {
                // For the other platforms, the NE50 and radio-band controls are disabled and the
                // Tiny IO6 group is enabled. tbBtlVer shows UNMANAGED, and GetBtlVersion is not
                // called.
                lbPlatfNE50.Enabled = false;
                cbRadioPwNEX0.Enabled = false;
                gbRadioBand.Enabled = false;
                gbTinyIO6.Enabled = true;
                gbIONE50.Enabled = false;
                tbBtlVer.Text = "UNMANAGED";
            }

            // The version is cut to characters 7 to 11, with dots turned into underscores. For
            // example, 03.16 becomes 03_16, which names the file Info_ML_03_16.xml under
            // ConfigTool\Mesh in the startup folder.
            strVersion = strVersion.Substring(7, 5);
            strVersion = strVersion.Replace('.', '_');

            string strXMLFilePath = System.Windows.Forms.Application.StartupPath + "\\ConfigTool\\Mesh";
            string strXMLFile = strXMLFilePath + "\\Info_ML_" + strVersion + ".xml"; 

            // The reader is built for this single file; nothing is read until InitRegisterInfo
            // runs.
            _rifxRanges = new RegistersInfoFromXml(strXMLFile);

            // InitRegisterInfo returns 0 on success. Each of the four known negative codes shows
            // its own message, and any other nonzero code shows no message but still counts as an
            // anomaly.
            int iReturnCode = _rifxRanges.InitRegisterInfo();
            if (iReturnCode != 0)
            {
                switch (iReturnCode)
                {
                    case (-1):
                        System.Windows.Forms.MessageBox.Show("Error reading XML file " + strXMLFile ,
                            "Error",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand);
                        break;
                    case (-2):
                        System.Windows.Forms.MessageBox.Show("Invalid file path: " +strXMLFile+". Please replace the correct file in the following path: " + strXMLFilePath+" and restart the configuration wizard",
                              "Error",
                              System.Windows.Forms.MessageBoxButtons.OK,
                              System.Windows.Forms.MessageBoxIcon.Hand);
                        break;
                    case (-3):
                        System.Windows.Forms.MessageBox.Show("XML file: "+strXMLFile+" does not exists. Please replace the correct file in the following path: " + strXMLFilePath + " and restart the configuration wizard",
                              "Error",
                              System.Windows.Forms.MessageBoxButtons.OK,
                              System.Windows.Forms.MessageBoxIcon.Hand);
                        break;
                    case (-4):
                        System.Windows.Forms.MessageBox.Show("Invalid attributes list",
                            "Error",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand);
                        break;
                }
                
                bFlagAnomaly = true;
            }
            else
            {
                // GetInfo(false) yields the register info list, and a null result is treated as a
                // format error. CloseXmlFile is reached only when InitRegisterInfo returned 0,
                // whether or not GetInfo succeeded.
                _lriRegInfo = _rifxRanges.GetInfo(false);
                if (_lriRegInfo == null)
                {
                    System.Windows.Forms.MessageBox.Show("Invalid info format in XML file: " + strXMLFile + ". Please replace the correct file in the following path: " + strXMLFilePath + " and restart the configuration wizard",
                              "Error",
                              System.Windows.Forms.MessageBoxButtons.OK,
                              System.Windows.Forms.MessageBoxIcon.Hand);
                    bFlagAnomaly = true;
                }
                _rifxRanges.CloseXmlFile();
            }

            // On any anomaly the user is warned and SetDefaultValues runs. Loading of the default
            // register values and filling of the GUI then follow on both paths.
            if (bFlagAnomaly)
            {
                System.Windows.Forms.MessageBox.Show("From now the Configuration wizard will work with limited functionality based on firmware version 3.11",
                                    "Alert",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                SetDefaultValues();
            }

            // LoadDefaultValues gets the empty list by reference, and GUI_LoadValues then pushes
            // each entry into its control.
            LoadDefaultValues(ref lrLoadConfigurations);
            GUI_LoadValues(lrLoadConfigurations);

        } /* MainWin.MainWin_Load. */

        /// <summary>
        /// Raises WizardClosed with this form as sender and null arguments on every close,
        /// including the closes triggered from inside Load on errors.
        /// </summary>
        private void ConfigWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            WizardClosed(this, null);
        } /* ConfigWizard.ConfigWizard_FormClosing */

        #endregion Event Handlers.

        #region Methods.
        /// <summary>
        /// Applies each register's Val to its control through the register-number switch. Entries
        /// are handled in list order. The first register with no case, such as 302 or 308, ends the
        /// method, so every entry after it stays unapplied. An empty list does nothing.
        /// </summary>
        private void GUI_LoadValues(List<Common.RegistersManager.MeshRegister> pConfigurations)
        {
            // The count is read once; the loop only reads entries and does not change the list.
            int iListLength = pConfigurations.Count;

            for (int j = 0; j < iListLength; ++j)
            {
                switch (pConfigurations[j].Reg)
                {
                    case "202":
                        GUI_SetRadioPower(pConfigurations[j].Val);
                        break;
                    case "214":
                        GUI_SetSerialProtocol(pConfigurations[j].Val);
                        break;
                    case "300":
                        GUI_SetMode(pConfigurations[j].Val);
                        break;
                    case "301":
                        GUI_SetCriteria(pConfigurations[j].Val);
                        break;
                    case "303":
                        GUI_SetOTAConfig(pConfigurations[j].Val);
                        break;
                    case "304":
                        GUI_SetFailedBeacon(pConfigurations[j].Val);
                        break;
                    case "305":
                        GUI_SetRSSI(pConfigurations[j].Val);
                        break;
                    case "306":
                        GUI_SetModuleType(pConfigurations[j].Val);
                        break;
                    case "307":
                        GUI_SetRadioBand(pConfigurations[j].Val);
                        break;
                    case "309":
                        GUI_SetAssRefrTime(pConfigurations[j].Val);
                        break;
                    case "310":
                        GUI_SetNetworkID(pConfigurations[j].Val);
                        break;
                    case "311":
                        GUI_SetClientIdLsb(pConfigurations[j].Val);
                        break;
                    case "312":
                        GUI_SetClientIdMsb(pConfigurations[j].Val);
                        break;
                    case "313":
                        GUI_SetParentIdLsb(pConfigurations[j].Val);
                        break;
                    case "314":
                        GUI_SetParentIdMsb(pConfigurations[j].Val);
                        break;
                    case "315":
                        GUI_SetDefRecipientLsb(pConfigurations[j].Val);
                        break;
                    case "316":
                        GUI_SetDefRecipientMsb(pConfigurations[j].Val);
                        break;
                    case "317":
                        GUI_SetMeasDataMessRSSI(pConfigurations[j].Val);
                        break;
                    case "318":
                        GUI_SetSerialPortStatus(pConfigurations[j].Val);
                        break;
                    case "320":
                        GUI_SetNetPeriodLsb(pConfigurations[j].Val);
                        break;
                    case "321":
                        GUI_SetNetPeriod(pConfigurations[j].Val);
                        break;
                    case "322":
                        GUI_SetNetPeriodMsb(pConfigurations[j].Val);
                        break;
                    case "323":
                        GUI_SetBaseTime(pConfigurations[j].Val);
                        break;
                    case "324":
                        GUI_SetSuperFramDuration(pConfigurations[j].Val);
                        break;
                    case "325":
                        GUI_SetRouterPosition(pConfigurations[j].Val);
                        break;
                    case "330":
                        GUI_SetPayload(pConfigurations[j].Val);
                        break;
                    case "332":
                        GUI_SetAcknowledge(pConfigurations[j].Val);
                        break;
                    case "333":
                        GUI_SetFlowControl(pConfigurations[j].Val);
                        break;
                    case "340":
                        GUI_SetLowPower(pConfigurations[j].Val);
                        break;
                    case "341":
                        GUI_SetPeriodicWakeUp(pConfigurations[j].Val);
                        break;
                    case "345":
                        GUI_SetInputOutput(pConfigurations[j].Val);
                        break;
                    case "346":
                        GUI_SetIRQ(pConfigurations[j].Val);
                        break;
                    case "347":
                        GUI_SetAutoTelemetry(pConfigurations[j].Val);
                        break;
                    case "348":
                        GUI_SetIRQSourceInfo(pConfigurations[j].Val);
                        break;
                   
                    // Returns rather than breaks, so an unknown register stops the whole load, not
                    // just this entry.
                    default:
                        return;

                } /* switch. */
            } /* for each register. */
        } /* ConfigWizard.GUI_LoadValues. */

        /// <summary>
        /// Mirror of GUI_LoadValues that overwrites the Val of each listed register in place with
        /// the value read back from its control. It uses the same register cases, and its default
        /// also returns, so entries after the first unknown register keep their old Val.
        /// </summary>
        private void GUI_ReadValues(ref List<Common.RegistersManager.MeshRegister> pConfigurations)
        {
            int iListLength = pConfigurations.Count;

            for (int j = 0; j < iListLength; ++j)
            {
                switch (pConfigurations[j].Reg)
                {
                    case "202":
                        pConfigurations[j].Val = GUI_GetRadioPower();
                        break;
                    case "214":
                        pConfigurations[j].Val = GUI_GetSerialProtocol();
                        break;
                    case "300":
                        pConfigurations[j].Val = GUI_GetMode();
                        break;
                    case "301":
                        pConfigurations[j].Val = GUI_GetCriteria();
                        break;
                    case "303":
                        pConfigurations[j].Val = GUI_GetOTAConfig();
                        break;
                    case "304":
                        pConfigurations[j].Val = GUI_GetFailedBeacon();
                        break;
                    case "305":
                        pConfigurations[j].Val = GUI_GetRSSI();
                        break;
                    case "306":
                        pConfigurations[j].Val = GUI_GetModuleType();
                        break;
                    case "307":
                        pConfigurations[j].Val = GUI_GetRadioBand();
                        break;
                    case "309":
                        pConfigurations[j].Val = GUI_GetAssocRefrTime();
                        break;
                    case "310":
                        pConfigurations[j].Val = GUI_GetNetworkID();
                        break;
                    case "311":
                        pConfigurations[j].Val = GUI_GetClientIdLsb();
                        break;
                    case "312":
                        pConfigurations[j].Val = GUI_GetClientIdMsb();
                        break;
                    case "313":
                        pConfigurations[j].Val = GUI_GetParentIdLsb();
                        break;
                    case "314":
                        pConfigurations[j].Val = GUI_GetParentIdMsb();
                        break;
                    case "315":
                        pConfigurations[j].Val = GUI_GetDefRecipientLsb();
                        break;
                    case "316":
                        pConfigurations[j].Val = GUI_GetDefRecipientMsb();
                        break;
                    case "317":
                        pConfigurations[j].Val = GUI_GetMeasDataMessRSSI();
                        break;
                    case "318":
                        pConfigurations[j].Val = GUI_GetSerialPortStatus();
                        break;
                    case "320":
                        pConfigurations[j].Val = GUI_GetNetPeriodLsb();
                        break;
                    case "321":
                        pConfigurations[j].Val = GUI_GetNetPeriod();
                        break;
                    case "322":
                        pConfigurations[j].Val = GUI_GetNetPeriodMsb();
                        break;
                    case "323":
                        pConfigurations[j].Val = GUI_GetBaseTime();
                        break;
                    case "324":
                        pConfigurations[j].Val = GUI_GetSuperFramDuration();
                        break;
                    case "325":
                        pConfigurations[j].Val = GUI_GetRouterPosition();
                        break;
                    case "330":
                        pConfigurations[j].Val = GUI_GetPayload();
                        break;
                    case "332":
                        pConfigurations[j].Val = GUI_GetAcknowledge();
                        break;
                    case "333":
                        pConfigurations[j].Val = GUI_GetFlowControl();
                        break;
                    case "340":
                        pConfigurations[j].Val = GUI_GetLowPower();
                        break;
                    case "341":
                        pConfigurations[j].Val = GUI_GetPeriodicWakeUp();
                        break;
                    case "345":
                        pConfigurations[j].Val = GUI_GetInputOutput();
                        break;
                    case "346":
                        pConfigurations[j].Val = GUI_GetIRQ();
                        break;
                    case "347":
                        pConfigurations[j].Val = GUI_GetAutoTelemetry();
                        break;
                    case "348":
                        pConfigurations[j].Val = GUI_GetIRQSourceInfo();
                        break;
                    default:
                        return;

                } /* switch. */
            } /* for each register. */
        } /* ConfigWizard.GUI_ReadValues. */

        #endregion Methods.

        /// <summary>
        /// Public delegate fields, not events. WizardClosed is invoked directly from the
        /// FormClosing handler.
        /// </summary>
        public System.EventHandler WizardClosed;
        public System.EventHandler ATO_Command_Sent;

        #region Var.
        private List<MeshRegister> _lrSendingConfigurations;
        /// <summary>
        /// Serial manager given by the caller. Its FrameReceivedWizard event is subscribed to only
        /// around each module query in Load.
        /// </summary>
        private SerialMgr _smSerial;
        /// <summary>
        /// Queue obtained from ConfigWizardQueueMeshLite.Instance in the constructor; Load drains
        /// it before the first query.
        /// </summary>
        private Common.CustomQueues.ProducerConsumer.Queues.ConfigWizardQueueMeshLite cwqQueue;
        private ToolTip ttHelp;
        /// <summary>
        /// Reader for the version-specific XML file; it is created in Load and closed there after a
        /// successful InitRegisterInfo.
        /// </summary>
        private RegistersInfoFromXml _rifxRanges;
        /// <summary>
        /// Null unless GetInfo returned a list during Load.
        /// </summary>
        private List<RegisterInfo> _lriRegInfo;
        private string _strPlatfVer;
        /// <summary>
        /// Set to true only for GC, GD or GJ firmware 3.12, 3.13 or 3.14, and false otherwise.
        /// </summary>
        private bool bOldRadioBand;

        /// <summary>
        /// Holds the full GetFwVersion reply during Load until platform setup ends. After that it
        /// holds only the underscore form of characters 7 to 11, such as 03_16.
        /// </summary>
        private string strVersion = "";
        /// <summary>
        /// Reply of GetSerialProtocol, or ERROR when the module did not answer.
        /// </summary>
        private string strSerialProtocol = "";
        #endregion Var.
        private System.ComponentModel.IContainer components;


    } /* ConfigWizard. */
} /* MeshCommissioning. */
