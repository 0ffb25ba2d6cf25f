/*
 * Runs a Windows Forms wizard that configures a radio module reached through a SerialMgr. On load
 * it asks the module for its version strings through GetVersion. It closes itself if any of those
 * strings is an error, or if the prefix of the first string does not fit the protocol part passed
 * to the constructor. Otherwise it enables, hides, relabels or fills controls according to that
 * part and to the second character of the version string. It then builds a list of default
 * register entries, and GUI_LoadValues pushes each entry into the matching controls by switching
 * on its register key. Closing the form raises WizardClosed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.CommissioningSerialManager;
using Common.RegistersManager;
using Common.CustomQueues.ProducerConsumer.Queues;

namespace MBusCommissioning
{
    public partial class ConfigWizardMBus : Form
    {
        /// <summary>
        /// Raised from ConfigWizard_FormClosing with the form as sender and null event data, so the
        /// owner learns that the wizard is going away.
        /// </summary>
        public EventHandler                         WizardClosed;
        public EventHandler                         ATO_Command_Sent;
        public EventHandler                         BaudRateChanged;

        /// <summary>
        /// Serial link handed in by the caller. MainWin_Load subscribes to its FrameReceivedWizard
        /// event only for the duration of the GetVersion call.
        /// </summary>
        private SerialMgr                           _smSerial;
        /// <summary>
        /// Protocol part chosen by the caller. It is compared by exact string equality with three
        /// literals, here and in the 454 register case. Any other text skips the version check,
        /// enables the advanced features group and takes the final else branch of the layout setup.
        /// </summary>
        private String                              _strPart;
        /// <summary>
        /// Filled in MainWin_Load. Only element 0 is inspected, one character at a time, to choose
        /// the checks and the layout. Any element equal to "ERROR" aborts the wizard.
        /// </summary>
        public String[]                             strVer;

        /// <summary>
        /// Set in the constructor from the static Instance property of the queue class, not created
        /// by this form.
        /// </summary>
        private Common.CustomQueues.ProducerConsumer.Queues.ConfigWizardQueueMBus cwqQueue;
        /// <summary>
        /// Created in MainWin_Load, not in the constructor.
        /// </summary>
        private ToolTip                             ttHelp;

        /// <summary>
        /// The fields from here on hold the form's controls. MainWin_Load enables, hides, checks or
        /// relabels many of them depending on the part and the module version.
        /// </summary>
        private IContainer components;
        private Label label1;
        private TextBox tbSerialNumber;
        private Label label2;
        private TextBox tbFwVer;
        private GroupBox gbModuleInfo;
        private Button bApply;
        private Button bReadAll;
        private Button bATO;
        private Button bATR;
        private GroupBox gbButtons;
        private Button bSave;
        private Button bLoad;
        private OpenFileDialog openFileLoad;
        private SaveFileDialog sfdConfiguration;
        private TextBox tbBlVer;
        private Label label3;
        private GroupBox gbMode;
        private RadioButton rbR2o;
        private RadioButton rbR2m;
        private RadioButton rbT2o;
        private RadioButton rbT2m;
        private RadioButton rbT1o;
        private RadioButton rbT1m;
        private RadioButton rbS2o;
        private RadioButton rbS2m;
        private RadioButton rbS1o;
        private RadioButton rbS1m;
        private GroupBox gbSerialRxFormat;
        private CheckBox cbRxCIField;
        private CheckBox cbRxAField;
        private CheckBox cbRxMField;
        private CheckBox cbRxCField;
        private CheckBox cbRxLength;
        private GroupBox rbTxFormat;
        private CheckBox cbTxCIField;
        private CheckBox cbTxAField;
        private CheckBox cbTxMField;
        private CheckBox cbTxCField;
        private CheckBox cbTxLength;
        private CheckBox cbTxWakeUpChar;
        private CheckBox cbTxLQI;
        private GroupBox gbRxField;
        private GroupBox gbCField;
        private TextBox tbCField;
        private GroupBox gbAFields;
        private TextBox tbAField5;
        private TextBox tbAField4;
        private TextBox tbAField3;
        private TextBox tbAField2;
        private TextBox tbAField1;
        private TextBox tbAField0;
        private GroupBox gbMField;
        private TextBox tbMField1;
        private TextBox tbMField0;
        private GroupBox gbCIField;
        private TextBox tbCIField;
        private GroupBox gbSerialSpeed;
        private RadioButton rb115200baud;
        private RadioButton rb57600baud;
        private RadioButton rb38400baud;
        private RadioButton rb19200baud;
        private RadioButton rb9600baud;
        private RadioButton rb4800baud;
        private RadioButton rb2400baud;
        private RadioButton rb1200baud;
        private GroupBox gbRadioChannel;
        private RadioButton rbCh9;
        private RadioButton rbCh8;
        private RadioButton rbCh7;
        private RadioButton rbCh6;
        private RadioButton rbCh5;
        private RadioButton rbCh4;
        private RadioButton rbCh3;
        private RadioButton rbCh2;
        private RadioButton rbCh1;
        private RadioButton rbCh0;
        private GroupBox gbPreamble;
        private RadioButton rbLongPreamb;
        private RadioButton rbShortPreamb;
        private GroupBox gbRadioPower;
        private RadioButton rb3dBm;
        private RadioButton rb2dBm;
        private RadioButton rb1dBm;
        private GroupBox gbTimeOut;
        private TextBox tbTimeout;
        private GroupBox gbWakeupOptions;
        private CheckBox cbTimerWakeUp;
        private CheckBox cbSerialWakeUp;
        private CheckBox cbEnableLowPwr;
        private GroupBox gbWakeUpTimeout;
        private TextBox tbWakeupTimeout;
        private GroupBox gbSleepTime;
        private TextBox tbSleepTimeout;
        private RadioButton rb4dBm;
        private GroupBox gbAdvancedFeatures;
        private GroupBox gbRxFilter;
        private GroupBox gbPart5;
        private GroupBox gbTxOptions;
        private CheckBox cb1;
        private CheckBox cb0;
        private GroupBox gbMetOpt;
        private GroupBox gbRegmeter;
        private GroupBox gbMasterKey;
        private GroupBox gbMetAddr;
        private TextBox tbKey1;
        private TextBox tbKey0;
        private GroupBox gbAddr;
        private TextBox tbAddr5;
        private TextBox tbAddr4;
        private TextBox tbAddr3;
        private TextBox tbAddr2;
        private TextBox tbAddr1;
        private TextBox tbAddr0;
        private GroupBox gbManufID;
        private TextBox tbManID1;
        private TextBox tbManID0;
        private CheckBox cb2;
        private TextBox tbKey10;
        private TextBox tbKey9;
        private TextBox tbKey8;
        private TextBox tbKey7;
        private TextBox tbKey6;
        private TextBox tbKey5;
        private TextBox tbKey4;
        private TextBox tbKey3;
        private TextBox tbKey2;
        private TextBox tbKey15;
        private TextBox tbKey14;
        private TextBox tbKey13;
        private TextBox tbKey12;
        private TextBox tbKey11;
        private Button bremoveMeter;
        private Button bAddMeter;
        private GroupBox gbRepeater;
        private RadioButton rbC1o;
        private RadioButton rbC1m;
        private RadioButton rbC2o;
        private RadioButton rbC2m;
        private CheckBox cbTxRSSI;
        private CheckedListBox checkedListBoxTxOptions;
        private CheckedListBox checkedListBoxRepeater;
        private CheckedListBox checkedListBoxRxFilter;
        private CheckedListBox checkedListBoxMetOptions;
        private RadioButton rbN2o;
        private RadioButton rbN2m;
        private RadioButton rbN1o;
        private RadioButton rbN1m;
        private GroupBox gbRXPin;
        private GroupBox gbChPlan;
        private CheckedListBox cbChPlan;
        private GroupBox gbCurrentCh;
        private ComboBox cbCurrCh;
        private GroupBox gbIndications;
        private CheckBox cbIndications;
        private GroupBox gbLBThreshold;
        private TextBox tbLBTTsh;
        private GroupBox gbLBTAdvOpt;
        private CheckedListBox cbLBTAdvOpt;
        private GroupBox gbSCLBTBOMax;
        private TextBox tbSCLBTBOMax;
        private GroupBox gbSCLBTBOFlat;
        private TextBox tbSCLBTBOFlat;
        private GroupBox gbSCLBTDelay;
        private TextBox tbSCLBTDelay;
        private GroupBox gbSCLBTBOPeriod;
        private TextBox tbSCLBTBOPeriod;
        private GroupBox gbMCLBTBOMax;
        private TextBox tbMCLBTBOMax;
        private GroupBox gbMulticastAddress;
        private GroupBox gbMulticastAddr;
        private TextBox tbMulticastAddr5;
        private TextBox tbMulticastAddr4;
        private TextBox tbMulticastAddr3;
        private TextBox tbMulticastAddr2;
        private TextBox tbMulticastAddr1;
        private TextBox tbMulticastAddr0;
        private GroupBox gbMulticastManufID;
        private TextBox tbMulticastManID1;
        private TextBox tbMulticastManID0;
        private GroupBox gbSCLBTRAMax;
        private TextBox tbSCLBTRAMax;
        private GroupBox gbSCLBTRAFlat;
        private TextBox tbSCLBTRAFlat;
        private GroupBox gbSCLBTRAPeriod;
        private TextBox tbSCLBTRAPeriod;
        private GroupBox gbFacOpt;
        private CheckedListBox cbFACOpt;
        private GroupBox gbFACFastTROMax;
        private TextBox tbFACFasttROMax;
        private GroupBox gbFACFastTROMin;
        private TextBox tbFACFasttROMin;
        private GroupBox gbFACSlowTROMin;
        private TextBox tbFACSlowtROMin;
        private GroupBox gbFACSlowTROMax;
        private TextBox tbFACSlowtROMax;
        private GroupBox gbFACTimeout;
        private TextBox tbFACTimeout;
        private GroupBox gbFACtxD;
        private TextBox tbFACtxD;
        private NumericUpDown numRXPin;
        private GroupBox gbTXPin;
        private NumericUpDown numTXPin;

        #region UI Initialization

        /// <summary>
        /// Stores the serial link and the part text. Both must be set before the Load event fires,
        /// because MainWin_Load uses them at once to query the module and choose the layout.
        /// </summary>
        public ConfigWizardMBus(SerialMgr pSerial, string pPart)
        {
            // Runs before the assignments below, so the control fields already exist when anything
            // later reads them.
            InitializeComponent();

            this._smSerial = pSerial;
            this._strPart = pPart;
            // Only fetched here. No method in this file reads or writes it.
            cwqQueue = Common.CustomQueues.ProducerConsumer.Queues.ConfigWizardQueueMBus.Instance;
        }

        /// <summary>
        /// Load sequence: query the version, reject errors and mismatches, adapt the controls, then
        /// load the defaults. Each rejection closes the form and returns at once, so the defaults
        /// are loaded only when every check passes.
        /// </summary>
        private void MainWin_Load(object sender, EventArgs e)
        {
            ttHelp = new ToolTip(); 
            // AutoPopDelay is in milliseconds, so each tooltip hides one second after it appears.
            ttHelp.AutoPopDelay=1000; 

            // Starts empty. LoadDefaultValues fills it by reference at the end of this method, and
            // GUI_LoadValues then applies it.
            List<MBusRegister> registers = new List<MBusRegister>();

            this.CenterToScreen();

            // Attached just before GetVersion and detached right after it, so this form handles
            // wizard frames only while the version is being read.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            strVer = GetVersion();
            // Detaching with a new delegate for the same method and target removes the earlier
            // subscription, because delegates with equal method and target compare equal.
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
            // A single "ERROR" anywhere in the array is enough to treat the module as not
            // answering.
            foreach (String s in strVer)
            {
                if (s == "ERROR")
                {       
                    MessageBox.Show("The module does not respond", 
                                    "Error", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Error);
                    // Close is followed by return so that no more controls are changed and no
                    // defaults are loaded on a form that is already closing.
                    this.Close();
                    return;
                }
            }
            // Only three part strings get a prefix check. Any other part goes straight to the
            // layout code with no version check.
            if (_strPart == "EN13757-4:2005")
            {
                // Tests indices 0, 1 and 3 and ignores index 2. For example, a version starting
                // "DX?U" passes whatever character sits at index 2.
                if (!(strVer[0][0] == 'D' && strVer[0][1] == 'X' && strVer[0][3] == 'U'))
                {
                    MessageBox.Show("Protocol mismatch --> Disconnect and select the right protocol",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            }
            else if(_strPart == "EN13757-4 + EN13757-5 Mode R2")
            {
                // Needs "GC" at indices 0 and 1, "U" at 3 and "00" at 4 and 5. For example,
                // "GC?U00" passes and "GC?U03" fails.
                if (!(strVer[0][0] == 'G' && strVer[0][1] == 'C' && strVer[0][3] == 'U' && strVer[0][4] == '0' && strVer[0][5] == '0'))
                {
                    MessageBox.Show("Protocol mismatch --> Disconnect and select the right protocol",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            }
            else if (_strPart == "EN 13757-4:2013")
            {
                if (!(strVer[0][0] == 'G' && (strVer[0][1] == 'C'|| strVer[0][1] == 'I' || strVer[0][1] == 'L') && strVer[0][3] == 'U' && strVer[0][4] == '0' && strVer[0][5] == '3'))
                {
                    MessageBox.Show("Protocol mismatch --> Disconnect and select the right protocol",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            }
            // Hides the highest power button for versions starting "DX" or "GD" and shows it for
            // every other prefix.
            if((strVer[0][0] == 'D' && strVer[0][1] == 'X')||(strVer[0][0] == 'G' && strVer[0][1] == 'D'))
            {
                rb4dBm.Visible = false;
            }
            else
                rb4dBm.Visible = true;

            // The advanced features group is turned off only for the 2005 part. Every other part
            // string, including an unrecognised one, leaves it enabled.
            if(_strPart == "EN13757-4:2005")
                gbAdvancedFeatures.Enabled = false;
            else
                gbAdvancedFeatures.Enabled = true;


            // Items are appended to the designer's list, so their index positions depend on this
            // order and on which part is selected.
            if (_strPart == "EN13757-4 + EN13757-5 Mode R2")
            {
                this.checkedListBoxTxOptions.Items.Add("Enable check on duty cycle limit");
                this.checkedListBoxTxOptions.Items.Add("Enable LBT");
            }
            else if (_strPart == "EN 13757-4:2013")
            {
                // The placeholder keeps "Enable LBT" at index 1, as in the Mode R2 list, and
                // pushes the five added options to indices 2 to 6.
                this.checkedListBoxTxOptions.Items.Add("Reserved (Don't check)");
                this.checkedListBoxTxOptions.Items.Add("Enable LBT");
                // CheckedListBox item Add with a bool sets the initial check state, so these
                // options start unchecked.
                this.checkedListBoxTxOptions.Items.Add("Enable frame format B", false);
                this.checkedListBoxTxOptions.Items.Add("Enable automatic frame transmission", false);
                this.checkedListBoxTxOptions.Items.Add("Enable synchronized frame transmission", false);
                this.checkedListBoxTxOptions.Items.Add("Enable multi frame operation", false);
                this.checkedListBoxTxOptions.Items.Add("Enable serial acknowledge", false);

                //SMART OR LOW POWER?
                if (strVer[0][1] == 'C') //Smart
                {
                    this.rbC1m.Enabled = true;
                    this.rbC1o.Enabled = true;
                    this.rbC2m.Enabled = true;
                    this.rbC2o.Enabled = true;
                    this.cbTxRSSI.Enabled = true;
                    this.cbTxRSSI.Visible = true;
                    this.gbRepeater.Enabled = true;
                    // For this variant the repeater group is used and the part 5 group is turned
                    // off, the reverse of the non-2013 branch at the end.
                    this.gbPart5.Enabled = false;
                    // The two meter options are added in the same order in each 2013 variant, so
                    // their indices match across variants.
                    this.checkedListBoxMetOptions.Items.Add("Automatic CNF-IR", false);
                    this.checkedListBoxMetOptions.Items.Add("Automatic ACK", false);
                }
                else if (strVer[0][1] == 'I') //Lowpower FSK
                {
                    #region DISABLED
                    // Disables every S, T, R and C mode button, leaving only the N modes
                    // selectable in this variant.
                    this.rbS1m.Enabled = false;
                    this.rbS1o.Enabled = false;
                    this.rbS2m.Enabled = false;
                    this.rbS2o.Enabled = false;
                    this.rbT1m.Enabled = false;
                    this.rbT1o.Enabled = false;
                    this.rbT2m.Enabled = false;
                    this.rbT2o.Enabled = false;
                    this.rbR2m.Enabled = false;
                    this.rbR2o.Enabled = false;
                    this.rbC1m.Enabled = false;
                    this.rbC1o.Enabled = false;
                    this.rbC2m.Enabled = false;
                    this.rbC2o.Enabled = false;
                    #endregion
                    // Makes N1m the default choice. Radio buttons in the same container uncheck
                    // one another, so no disabled mode stays selected.
                    this.rbN1m.Checked = true;
                    this.rbN1m.Enabled = true;
                    this.rbN1o.Enabled = true;
                    this.rbN2m.Enabled = true;
                    this.rbN2o.Enabled = true;
                    this.gbRepeater.Enabled = false;
                    this.gbPart5.Enabled = false;

                    this.checkedListBoxMetOptions.Items.Add("Automatic CNF-IR", false);
                    this.checkedListBoxMetOptions.Items.Add("Automatic ACK", false);
                    #region DISABLED
                    // Channels 7 to 9 cannot be chosen here, so only channels 0 to 6 stay enabled
                    // and are relabelled below.
                    this.rbCh7.Enabled = false;
                    this.rbCh8.Enabled = false;
                    this.rbCh9.Enabled = false;
                    #endregion
                    #region ASSIGN STRINGS
                    // Only the button captions change. The buttons themselves are the same
                    // controls as in the other layouts.
                    this.rbCh0.Text = "1a@4800"; 
                    this.rbCh1.Text = "1b@4800"; 
                    this.rbCh2.Text = "2a@2400";  
                    this.rbCh3.Text = "2b@2400";  
                    this.rbCh4.Text = "3a@4800"; 
                    this.rbCh5.Text = "3b@4800";
                    this.rbCh6.Text = "0@19200";
                    // In this variant only the top power button is relabelled. The lower power
                    // buttons keep their designer text.
                    this.rb4dBm.Text = "+15.5 dBm";
                    #endregion
                    // The sleep time group is disabled for both low-power variants.
                    this.gbSleepTime.Enabled = false;
                }
                else if (strVer[0][1] == 'L') //Lowpower
                {
                    #region DISABLED
                    this.rbS1m.Enabled = false;
                    this.rbS1o.Enabled = false;
                    this.rbS2m.Enabled = false;
                    this.rbS2o.Enabled = false;
                    this.rbT1m.Enabled = false;
                    this.rbT1o.Enabled = false;
                    this.rbT2m.Enabled = false;
                    this.rbT2o.Enabled = false;
                    this.rbR2m.Enabled = false;
                    this.rbR2o.Enabled = false;
                    this.rbC1m.Enabled = false;
                    this.rbC1o.Enabled = false;
                    this.rbC2m.Enabled = false;
                    this.rbC2o.Enabled = false;
                    #endregion
                    // Same mode restriction as the FSK branch: only N modes remain, and N1m is
                    // preselected.
                    this.rbN1m.Checked = true;
                    this.rbN1m.Enabled = true;
                    this.rbN1o.Enabled = true;
                    this.rbN2m.Enabled = true;
                    this.rbN2o.Enabled = true;
                    this.gbRepeater.Enabled = false;
                    this.gbPart5.Enabled = false;

                    this.checkedListBoxMetOptions.Items.Add("Automatic CNF-IR", false);
                    this.checkedListBoxMetOptions.Items.Add("Automatic ACK", false);
                    #region CHANNELS
                    // Unlike the FSK branch, channels 7 and 8 are usable here and get their own
                    // captions below. Channel 9 stays disabled.
                    this.rbCh7.Enabled = true;
                    this.rbCh8.Enabled = true;
                    this.rbCh9.Enabled = false;
                    #endregion
                    #region ASSIGN STRINGS
                    this.rbCh0.Text = "1a@4800";
                    this.rbCh1.Text = "1b@4800";
                    this.rbCh2.Text = "2a@2400";
                    this.rbCh3.Text = "2b@2400";
                    this.rbCh4.Text = "3a@4800";
                    this.rbCh5.Text = "3b@4800";
                    this.rbCh6.Text = "0@19200";
                    this.rbCh7.Text = "2a@4800";
                    this.rbCh8.Text = "2b@4800";
                    // All four power buttons are relabelled for this variant, and rb4dBm stays
                    // visible because the prefix here starts "G" with "L" at index 1.
                    this.rb1dBm.Text = "+21 dBm";
                    this.rb2dBm.Text = "+24 dBm";
                    this.rb3dBm.Text = "+27 dBm";
                    this.rb4dBm.Text = "+30 dBm";
                    #endregion
                    this.gbSleepTime.Enabled = false;

                    // These LBT, multicast, channel-plan, pin and FAC groups are enabled only in
                    // this branch. Other layouts leave them as the designer set them.
                    gbRXPin.Enabled = true;
                    gbTXPin.Enabled = true;
                    gbChPlan.Enabled = true;
                    gbIndications.Enabled = true;
                    gbLBThreshold.Enabled = true;
                    gbLBTAdvOpt.Enabled = true;
                    gbSCLBTBOMax.Enabled = true;
                    gbSCLBTBOFlat.Enabled = true;
                    gbSCLBTDelay.Enabled = true;
                    gbSCLBTBOPeriod.Enabled = true;
                    gbMCLBTBOMax.Enabled = true;
                    gbMulticastAddress.Enabled = true;
                    gbSCLBTRAMax.Enabled = true;
                    gbSCLBTRAFlat.Enabled = true;
                    gbSCLBTRAPeriod.Enabled = true;
                    gbFacOpt.Enabled = true;
                    gbFACFastTROMin.Enabled = true;
                    gbFACFastTROMax.Enabled = true;
                    gbFACSlowTROMin.Enabled = true;
                    gbFACSlowTROMax.Enabled = true;
                    gbFACtxD.Enabled = true;
                    gbFACTimeout.Enabled = true;

                    // The receive filter options are appended only for this variant, which gives
                    // them index positions after any designer items.
                    this.checkedListBoxRxFilter.Items.Add("Multicast Rx filter");
                    this.checkedListBoxRxFilter.Items.Add("Broadcast Rx filter");

                }
                else
                {
                    MessageBox.Show("Protocol mismatch --> Disconnect and select the right protocol",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            }
            else
            {
                // Parts other than the 2013 one cannot use C modes, RSSI output or the repeater,
                // and they get the part 5 group instead.
                this.rbC1m.Enabled = false;
                this.rbC1o.Enabled = false;
                this.rbC2m.Enabled = false;
                this.rbC2o.Enabled = false;
                this.cbTxRSSI.Enabled = false;
                this.cbTxRSSI.Visible = false;
                this.gbRepeater.Enabled = false;
                this.gbPart5.Enabled = true;
            }

            // The form icon is taken from the application's resources.
            this.Icon = global::ZentaNex.Properties.Resources.JalvemexIco;
            // Defaults are loaded only after the layout is settled, so setters that touch controls
            // see the final enabled and visible state.
            LoadDefaultValues(ref registers);
            GUI_LoadValues(registers);
        }

        /// <summary>
        /// Runs on every close, including the early Close calls in MainWin_Load, so the owner is
        /// notified even when the module was rejected.
        /// </summary>
        private void ConfigWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            WizardClosed(this, null);
        }

        /// <summary>
        /// Walks the entries in list order and sends each value to the setter for its register key.
        /// The modes read back from register 400 control whether the preamble group is enabled when
        /// 421 is applied, so 400 must come before 421 in the list.
        /// </summary>
        private void GUI_LoadValues(List<MBusRegister> pConfigurations)
        {
			int i = pConfigurations.Count;
            // Mode text read back after register 400 is applied. It stays "NULL" if 400 has not
            // been processed yet, which leaves the preamble group disabled at 421.
            string s = "NULL";
            for (i = 0; i < pConfigurations.Count; i++)
            {
                // Keys are compared as strings, so "0400" or " 400" would not match a case and
                // would fall to the default branch.
                switch (pConfigurations[i].Reg)
                {
                    //System
                    case "400":
                        GUI_SetMode(pConfigurations[i].Val);
                        // Reads the mode back from the controls rather than using the raw value,
                        // so case 421 sees what the radio buttons actually ended up showing.
                        s = GUI_GetMode();
                        break;
                    case "401":
                        GUI_SetRxFormat(pConfigurations[i].Val);
                        break;
                    case "402":
                        GUI_SetTxFormat(pConfigurations[i].Val);
                        break;
                    case "410":
                        GUI_SetCField(pConfigurations[i].Val);
                        break;
                    case "411":
                        GUI_SetMField0(pConfigurations[i].Val);
                        break;
                    case "412":
                        GUI_SetMField1(pConfigurations[i].Val);
                        break;
                    case "413":
                        GUI_SetAField0(pConfigurations[i].Val);
                        break;
                    case "414":
                        GUI_SetAField1(pConfigurations[i].Val);
                        break;
                    case "415":
                        GUI_SetAField2(pConfigurations[i].Val);
                        break;
                    case "416":
                        GUI_SetAField3(pConfigurations[i].Val);
                        break;
                    case "417":
                        GUI_SetAField4(pConfigurations[i].Val);
                        break;
                    case "418":
                        GUI_SetAField5(pConfigurations[i].Val);
                        break;
                    case "419":
                        GUI_SetCIField(pConfigurations[i].Val);
                        break;
                    case "420":
                        GUI_SetRadioChannel(pConfigurations[i].Val);
                        break;
                    case "421":
                        // Enables the preamble group only for the modes read back as "0" to "3".
                        // For example, if s is "2" the group is enabled, and if it is "NULL" or
                        // "5" it is disabled, but the value is applied either way.
                        if (s == "2" || s == "3" || s == "0" || s == "1")
                        {
                            this.gbPreamble.Enabled = true;
                        }
                        else
                        {
                            this.gbPreamble.Enabled = false;
                        }
                        GUI_SetPreambleLength(pConfigurations[i].Val);
                        break;
                    case "422":
                        GUI_SetRadioOutputPower(pConfigurations[i].Val);
                        break;
                    case "430":
                        GUI_SetSerialSpeed(pConfigurations[i].Val);
                        break;
                    case "431":
                        GUI_SetSerialTimeOut(pConfigurations[i].Val);
                        break;
                    case "440":
                        GUI_SetWakeUpOptions(pConfigurations[i].Val);
                        break;
                    case "441":
                        GUI_SetWakeUpTimeOut(pConfigurations[i].Val);
                        break;
                    case "442":
                        GUI_SetSleepTime(pConfigurations[i].Val);
                        break; 
                    case "452":
                        GUI_SetRxFilter(pConfigurations[i].Val);
                        break;
                    case "453":
                        GUI_SetTxOptions(pConfigurations[i].Val);
                        break;
                    case "454":
                        // The same key feeds two different controls depending on the part. For the
                        // 2005 part, or any other text, the value is ignored.
                        if (_strPart == "EN13757-4 + EN13757-5 Mode R2")
                            GUI_SetPart5(pConfigurations[i].Val);
                        if (_strPart == "EN 13757-4:2013")
                            this.GUI_SetRepeater(pConfigurations[i].Val);
                        break;
                    // One register drives a single setter for the pin settings.
                    case "403":
                        GUI_SetTxRxPin(pConfigurations[i].Val);
                        break;
                    case "423":
                        GUI_SetChannelPlan(pConfigurations[i].Val);
                        break;
                    case "424":
                        GUI_SetCurrentChannel(pConfigurations[i].Val);
                        break;
                    case "490":
                        GUI_SetIndications(pConfigurations[i].Val);
                        break;
                    case "500":
                        GUI_SetLBTThreshold(pConfigurations[i].Val);
                        break;
                    case "501":
                        GUI_SetLBTAdvOpt(pConfigurations[i].Val);
                        break;
                    case "502":
                        GUI_SetSingChLBTBOMax(pConfigurations[i].Val);
                        break;
                    case "503":
                        GUI_SetSingChLBTBOFlat(pConfigurations[i].Val);
                        break;
                    // Keys in this block are not contiguous, for example 504 then 506 and 531 then
                    // 533. A key missing from this switch falls to the default branch.
                    case "504"://DELAY
                        GUI_SetSingChLBTDelay(pConfigurations[i].Val);
                        break;
                    case "506":
                        GUI_SetSingChLBTBOPeriod(pConfigurations[i].Val);
                        break;
                    case "508":
                        GUI_SetMultiChLBTBOMax(pConfigurations[i].Val);
                        break;
                    case "510":
                        GUI_SetMulticManID0(pConfigurations[i].Val);
                        break;
                    case "511":
                        GUI_SetMulticManID1(pConfigurations[i].Val);
                        break;
                    case "512":
                        GUI_SetMulticAddrID0(pConfigurations[i].Val);
                        break;
                    case "513":
                        GUI_SetMulticAddrID1(pConfigurations[i].Val);
                        break;
                    case "514":
                        GUI_SetMulticAddrID2(pConfigurations[i].Val);
                        break;
                    case "515":
                        GUI_SetMulticAddrID3(pConfigurations[i].Val);
                        break;
                    case "516":
                        GUI_SetMulticAddrID4(pConfigurations[i].Val);
                        break;
                    case "517":
                        GUI_SetMulticAddrID5(pConfigurations[i].Val);
                        break;
                    case "520":
                        GUI_SetSingChLBTRAMax(pConfigurations[i].Val);
                        break;
                    case "521":
                        GUI_SetSingChLBTRAFlat(pConfigurations[i].Val);
                        break;
                    case "522":
                        GUI_SetSingChLBTRAPeriod(pConfigurations[i].Val);
                        break;
                    case "530":
                        GUI_SetFACOptions(pConfigurations[i].Val);
                        break;
                    case "531":
                        GUI_SetFACFastTROMin(pConfigurations[i].Val);
                        break;
                    case "533":
                        GUI_SetFACFastTROMax(pConfigurations[i].Val);
                        break;
                    case "535":
                        GUI_SetFACSlowTROMin(pConfigurations[i].Val);
                        break;
                    case "537":
                        GUI_SetFACSlowTROMax(pConfigurations[i].Val);
                        break;
                    case "539":
                        GUI_SetFACTxD(pConfigurations[i].Val);
                        break;
                    case "540":
                        GUI_SetFACTimeout(pConfigurations[i].Val);
                        break;
                    // An unknown key returns from the method, so every entry after it in the list
                    // is left unapplied. For example, with keys 400, 999 and 401, only 400 is
                    // applied.
                    default:
                        return;
                }
            }
        }
        #endregion
    }
}
