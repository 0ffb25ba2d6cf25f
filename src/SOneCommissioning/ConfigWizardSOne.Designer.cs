using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common.CommissioningSerialManager;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.RegistersManager;

namespace SOneCommissioning
{
    /// <summary>
    /// The wizard's core members and its controls: one group box per register, titled with the
    /// field name that the error captions take from Parent.Text.
    /// </summary>
    public partial class ConfigWizardSOne : Form
    {
        public EventHandler WizardClosed;
        public EventHandler ATO_Command_Sent;
        public EventHandler BaudRateChanged;
        public EventHandler ParityChanged;
        public EventHandler StopBitsChanged;
        public EventHandler FlowControl_2Changed;
        public EventHandler NDataBitsChanged;

        private SerialMgr _smSerial;
        private ConfigWizardQueueSOne cwqQueue;
        /// <summary>The AT/V fields: family (GC, GD, GJ, GO, GP), variant, then the rest.</summary>
        private string[] tmpVersion;
        private string _mHzType;
        /// <summary>Register 210 code as last loaded; GUI_SetSerialTimeOut checks 214 against it.</summary>
        private string _serialSpeed;
        /// <summary>Function mode code (register 220) as last loaded; "1" (transparent) waives the
        /// network fields in TextBoxEmpy. The code sets it nowhere; this is the value that fits.</summary>
        private string _sfuncmodType;
        private bool bIsDefault;
        private ToolTip ttHelp;

        public ConfigWizardSOne(SerialMgr pSerial)
        {
            InitializeComponent();

            this._smSerial = pSerial;
            cwqQueue = ConfigWizardQueueSOne.Instance;
        }

        private void ConfigWizard_Load(object sender, EventArgs e)
        {
            ttHelp = new ToolTip();
            ttHelp.AutoPopDelay = 1000;

            List<SOneRegister> registers = new List<SOneRegister>();

            this.CenterToScreen();

            _smSerial.FrameReceivedWizard += smSerial_FrameReceivedWizard;
            tmpVersion = GetVersion();
            _smSerial.FrameReceivedWizard -= smSerial_FrameReceivedWizard;
            // GetVersion gives "ERROR" in slot 0 on no reply; fewer than two fields leave no
            // variant to test.
            if (tmpVersion[0] == "ERROR" || tmpVersion.Length < 2)
            {
                MessageBox.Show("The module does not respond", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            _mHzType = tmpVersion[0];

            // Only the controls of the registers this variant holds are enabled (the read and
            // write lists of InitReadEmptyRegisterList / InitEmptyRegisterList).
            bool go915 = (_mHzType == "GO") && (tmpVersion[1][2] == '1');
            bool gpS03 = (_mHzType == "GP") && tmpVersion[1].StartsWith("S03");
            bool gjRepeater = (_mHzType == "GJ") && ((tmpVersion[1][2] == '0') || (tmpVersion[1][2] == '2'));
            numChannelTable.Enabled = go915;
            EnableTbChannel(!go915);
            gbFrequencySubBand.Enabled = (_mHzType != "GD");
            gbRadioCarrierLength.Enabled = !go915;
            gbCyclicWakeupRxDuration.Enabled = !go915;
            gbSyncrMode.Enabled = go915;
            rbSmReapCoord.Enabled = rbSmReapNode.Enabled = (_mHzType == "GJ") || gpS03;
            rbSigFox.Enabled = gpS03;
            bATX.Enabled = gpS03;
            foreach (GroupBox gb in new GroupBox[] { gbDefaultIODest, gbIOCopy, gbIO1, gbIO2, gbIO3, gbIO4, gbIO5, gbIO6, gbIO7, gbIO8, gbIO9 })
                gb.Enabled = (_mHzType != "GJ") || (tmpVersion[1][2] != '2');
            foreach (GroupBox gb in new GroupBox[] { gbMainBranch, gbSubBranch, gbBranchID, gbSmRepNodeNIDs, gbSmRepCoordChild, gbSmRepCoordNode })
                gb.Enabled = gjRepeater;

            LoadDefaultValues(ref registers);
            GUI_LoadValues(registers);
        }

        private void ConfigWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WizardClosed != null)
                WizardClosed(this, null);
        }

        /// <summary>
        /// Shows each register value in its control (the inverse of GUI_ReadValues). Returns 0, or
        /// -1 at an unknown register or a value a setter cannot convert.
        /// </summary>
        private int GUI_LoadValues(List<SOneRegister> pConfigurations)
        {
            try
            {
                foreach (SOneRegister reg in pConfigurations)
                {
                    switch (reg.Reg)
                    {
                        case "206": GUI_SetFrequencySubBand(reg.Val); break;
                        case "201": GUI_SetRadioBaudRate(reg.Val); break;
                        case "202": GUI_SetOutputPower(reg.Val); break;
                        case "200":
                            if (_mHzType == "GO" && tmpVersion[1][2] == '1')
                                GUI_SetChannel_915(reg.Val);
                            else
                                GUI_SetChannel(reg.Val);
                            break;
                        case "204": GUI_SetRadioCarrierLength(reg.Val); break;
                        case "207": GUI_SetSyncwordConf(reg.Val); break;
                        case "209": GUI_SetRadioWhiteningCharacter(reg.Val); break;
                        case "210":
                            GUI_SetSerialSpeed(reg.Val);
                            _serialSpeed = reg.Val;
                            break;
                        case "211": GUI_SetNDataBits(reg.Val); break;
                        case "212": GUI_SetParity(reg.Val); break;
                        case "213": GUI_SetNumberOfStopBits(reg.Val); break;
                        case "214": GUI_SetSerialTimeOut(reg.Val); break;
                        case "216": GUI_SetFlowControl(reg.Val); break;
                        case "220":
                            GUI_SetFunctionMode(reg.Val);
                            _sfuncmodType = GUI_GetFunctionMode();
                            break;
                        case "223": GUI_SetNumberOfRetries(reg.Val); break;
                        case "224": GUI_SetSyncrMode(reg.Val); break;
                        case "226": GUI_SetLBT(reg.Val); break;
                        case "227": GUI_SetRandomWaitingTime(reg.Val); break;
                        case "228": GUI_SetHayesOTA(reg.Val); break;
                        case "240": GUI_SetTypeOfLowPower(reg.Val); break;
                        case "243": GUI_SetCyclicWakeupPeriod(reg.Val); break;
                        case "245": GUI_SetCyclicWakeupRxDuration(reg.Val); break;
                        case "247": GUI_SetCyclicWakeupRxTimeout(reg.Val); break;
                        case "250": GUI_SetNetworkId(reg.Val); break;
                        case "252": GUI_SetClientId(reg.Val); break;
                        case "255": GUI_SetNetworkOptions(reg.Val); break;
                        case "256": GUI_SetDefaultAddress(reg.Val); break;
                        case "258": GUI_SetDefaultTelemetryAddr(reg.Val); break;
                        case "260": GUI_SetTelemetry(reg.Val); break;
                        case "261": GUI_SetIO1Config(reg.Val); break;
                        case "262": GUI_SetIO2Config(reg.Val); break;
                        case "263": GUI_SetIO3Config(reg.Val); break;
                        case "264": GUI_SetIO4Config(reg.Val); break;
                        case "265": GUI_SetIO5Config(reg.Val); break;
                        case "266": GUI_SetIO6Config(reg.Val); break;
                        case "267": GUI_SetIO7Config(reg.Val); break;
                        case "268": GUI_SetIO8Config(reg.Val); break;
                        case "269": GUI_SetIO9Config(reg.Val); break;
                        case "296": GUI_SetAESKRead(reg.Val); break;
                        case "280": GUI_SetAESKey(reg.Val); break;
                        case "270": GUI_SetSmRepNodeBranchID(reg.Val); break;
                        case "271": GUI_SetSmRepNodeNID(reg.Val); break;
                        case "272": GUI_SetSmRepNodeNMeno2ID(reg.Val); break;
                        case "273": GUI_SetSmRepNodeNMeno1ID(reg.Val); break;
                        case "274": GUI_SetSmRepNodeNPiu1ID(reg.Val); break;
                        case "275": GUI_SetSmRepNodeNPiu2ID(reg.Val); break;
                        case "300": GUI_SetSmRepCoordChNPiu1IDBr0(reg.Val); break;
                        case "301": GUI_SetSmRepCoordChNPiu1IDBr1(reg.Val); break;
                        case "302": GUI_SetSmRepCoordChNPiu1IDBr2(reg.Val); break;
                        case "303": GUI_SetSmRepCoordChNPiu1IDBr3(reg.Val); break;
                        case "304": GUI_SetSmRepCoordChNPiu1IDBr4(reg.Val); break;
                        case "305": GUI_SetSmRepCoordChNPiu1IDBr5(reg.Val); break;
                        case "306": GUI_SetSmRepCoordChNPiu1IDBr6(reg.Val); break;
                        case "307": GUI_SetSmRepCoordChNPiu1IDBr7(reg.Val); break;
                        case "308": GUI_SetSmRepCoordChNPiu1IDBr8(reg.Val); break;
                        case "309": GUI_SetSmRepCoordChNPiu1IDBr9(reg.Val); break;
                        case "310": GUI_SetSmRepCoordChNPiu1IDBr10(reg.Val); break;
                        case "311": GUI_SetSmRepCoordChNPiu1IDBr11(reg.Val); break;
                        case "312": GUI_SetSmRepCoordChNPiu1IDBr12(reg.Val); break;
                        case "313": GUI_SetSmRepCoordChNPiu1IDBr13(reg.Val); break;
                        case "314": GUI_SetSmRepCoordChNPiu1IDBr14(reg.Val); break;
                        case "315": GUI_SetSmRepCoordChNPiu1IDBr15(reg.Val); break;
                        case "316": GUI_SetSmRepCoordNodeNPiu2IDBr0(reg.Val); break;
                        case "317": GUI_SetSmRepCoordNodeNPiu2IDBr1(reg.Val); break;
                        case "318": GUI_SetSmRepCoordNodeNPiu2IDBr2(reg.Val); break;
                        case "319": GUI_SetSmRepCoordNodeNPiu2IDBr3(reg.Val); break;
                        case "320": GUI_SetSmRepCoordNodeNPiu2IDBr4(reg.Val); break;
                        case "321": GUI_SetSmRepCoordNodeNPiu2IDBr5(reg.Val); break;
                        case "322": GUI_SetSmRepCoordNodeNPiu2IDBr6(reg.Val); break;
                        case "323": GUI_SetSmRepCoordNodeNPiu2IDBr7(reg.Val); break;
                        case "324": GUI_SetSmRepCoordNodeNPiu2IDBr8(reg.Val); break;
                        case "325": GUI_SetSmRepCoordNodeNPiu2IDBr9(reg.Val); break;
                        case "326": GUI_SetSmRepCoordNodeNPiu2IDBr10(reg.Val); break;
                        case "327": GUI_SetSmRepCoordNodeNPiu2IDBr11(reg.Val); break;
                        case "328": GUI_SetSmRepCoordNodeNPiu2IDBr12(reg.Val); break;
                        case "329": GUI_SetSmRepCoordNodeNPiu2IDBr13(reg.Val); break;
                        case "330": GUI_SetSmRepCoordNodeNPiu2IDBr14(reg.Val); break;
                        case "331": GUI_SetSmRepCoordNodeNPiu2IDBr15(reg.Val); break;
                        default:
                            return -1;
                    }
                }
            }
            catch (FormatException)
            {
                return -1;
            }
            catch (OverflowException)
            {
                return -1;
            }
            catch (ArgumentException)
            {
                return -1;
            }
            return 0;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a group box holding the controls in rows of pColumns, each pColumnWidth wide.
        /// </summary>
        private GroupBox AddGroup(string pText, int pColumns, int pColumnWidth, params Control[] pControls)
        {
            GroupBox gb = new GroupBox();
            gb.Text = pText;
            int y = 18;
            int rowHeight = 0;
            for (int i = 0; i < pControls.Length; i++)
            {
                if (i > 0 && i % pColumns == 0)
                {
                    y += rowHeight + 2;
                    rowHeight = 0;
                }
                pControls[i].Location = new Point(8 + (i % pColumns) * pColumnWidth, y);
                pControls[i].Width = pColumnWidth - 6;
                rowHeight = Math.Max(rowHeight, pControls[i].Height);
                gb.Controls.Add(pControls[i]);
            }
            gb.Size = new Size(10 + Math.Min(pColumns, pControls.Length) * pColumnWidth, y + rowHeight + 8);
            flpGroups.Controls.Add(gb);
            return gb;
        }

        private static RadioButton NewRadio(string pText)
        {
            RadioButton rb = new RadioButton();
            rb.Text = pText;
            rb.Height = 20;
            return rb;
        }

        private static CheckBox NewCheck(string pText)
        {
            CheckBox cb = new CheckBox();
            cb.Text = pText;
            cb.Height = 20;
            return cb;
        }

        private static ComboBox NewIOCombo(bool pAnalog)
        {
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Items.AddRange(new object[] {
            "Status dedicated",
            "Dig Outp GND Pw up",
            "Dig Outp VCC Pw up",
            "Digital Input",
            "Rising edge detector inp",
            "Falling edge detector inp",
            "Both edges detector inp"});
            if (pAnalog)
                cb.Items.Add("Analog Input");
            return cb;
        }

        private static DataGridView NewGrid(params string[] pColumns)
        {
            DataGridView dg = new DataGridView();
            dg.AllowUserToAddRows = false;
            dg.AllowUserToDeleteRows = false;
            dg.RowHeadersVisible = false;
            foreach (string column in pColumns)
                dg.Columns[dg.Columns.Add(column, column)].Width = 40;
            dg.Rows.Add();
            dg.Height = 50;
            return dg;
        }

        private static TextBox TB3(TextBox pBox, EventHandler pTextChanged, EventHandler pLeave, EventHandler pEnabledChanged)
        {
            pBox.TextChanged += pTextChanged;
            pBox.Leave += pLeave;
            pBox.EnabledChanged += pEnabledChanged;
            return pBox;
        }

        private static Button NewButton(string pText, EventHandler pClick, EventHandler pMouseHover)
        {
            Button b = new Button();
            b.Text = pText;
            b.Click += pClick;
            b.MouseHover += pMouseHover;
            return b;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flpGroups = new FlowLayoutPanel();
            this.flpGroups.Dock = DockStyle.Fill;
            this.flpGroups.AutoScroll = true;
            this.SuspendLayout();

            this.openFileLoad = new OpenFileDialog();
            this.sfdConfiguration = new SaveFileDialog();

            // Module info and commands
            this.tbFwVer = new TextBox();
            this.tbFwVer.ReadOnly = true;
            this.tbBlVer = new TextBox();
            this.tbBlVer.ReadOnly = true;
            this.tbSerialNumber = new TextBox();
            this.tbSerialNumber.ReadOnly = true;
            AddGroup("Firmware Version", 1, 130, this.tbFwVer);
            AddGroup("Bootloader Version", 1, 130, this.tbBlVer);
            AddGroup("Serial Number", 1, 170, this.tbSerialNumber);
            this.bReadAll = NewButton("Read All", this.bReadAll_Click, this.bReadAll_MouseHover);
            this.bApply = NewButton("Apply", this.bApply_Click, this.bApply_MouseHover);
            this.bATO = NewButton("ATO", this.bATO_Click, this.bATO_MouseHover);
            this.bATR = NewButton("ATR", this.bATR_Click, this.bATR_MouseHover);
            this.bATX = NewButton("ATX", this.bATX_Click, this.bATX_MouseHover);
            this.bLoad = NewButton("Load", this.bLoad_Click, this.bLoad_MouseHover);
            this.bSave = NewButton("Save", this.bSave_Click, this.bSave_MouseHover);
            AddGroup("Commands", 7, 72, this.bReadAll, this.bApply, this.bATO, this.bATR, this.bATX, this.bLoad, this.bSave);

            // 206 Frequency sub band
            this.rbBandg1f = NewRadio("g1 (f)");
            this.rbBandg1f.CheckedChanged += this.rbBandg1f_CheckedChanged;
            this.rbBandAUS = NewRadio("AUS");
            this.rbBandg2 = NewRadio("g2");
            this.rbBandg2.CheckedChanged += this.rbBandg2_CheckedChanged;
            this.rbBandg3 = NewRadio("g3");
            this.rbBandg3.CheckedChanged += this.rbBandg3_CheckedChanged;
            this.rbBandg4 = NewRadio("g4");
            this.rbBandg4.CheckedChanged += this.rbBandg4_CheckedChanged;
            this.rbBandg = NewRadio("g (b)");
            this.rbBandg.CheckedChanged += this.rbBandg_CheckedChanged;
            this.rbBand915 = NewRadio("915 MHz");
            this.rbBand915.CheckedChanged += this.rbBand915_CheckedChanged;
            this.rbBand866 = NewRadio("866 MHz");
            this.rbBand866.CheckedChanged += this.rbBand866_CheckedChanged;
            this.gbFrequencySubBand = AddGroup("Frequency Sub Band", 4, 86, this.rbBandg1f, this.rbBandAUS, this.rbBandg2, this.rbBandg3,
                this.rbBandg4, this.rbBandg, this.rbBand915, this.rbBand866);

            // 201 Radio baud rate
            this.rb48Kb = NewRadio("4.8 kbps");
            this.rb48Kb.CheckedChanged += this.rb48Kb_CheckedChanged;
            this.rb96Kb = NewRadio("9.6 kbps");
            this.rb96Kb.CheckedChanged += this.rb96Kb_CheckedChanged;
            this.rb192Kb = NewRadio("19.2 kbps");
            this.rb192Kb.CheckedChanged += this.rb192kb_CheckedChanged;
            this.rb384Kb = NewRadio("38.4 kbps");
            this.rb384Kb.CheckedChanged += this.rb384kb_CheckedChanged;
            this.rb1152and576Kb = NewRadio("115.2/57.6 kbps");
            this.rb1152and576Kb.CheckedChanged += this.rb1152and576kb_CheckedChanged;
            this.rb12Kb = NewRadio("1.2 kbps");
            this.rb12Kb.CheckedChanged += this.rb12Kb_CheckedChanged;
            this.rb24Kb = NewRadio("2.4 kbps");
            this.rb24Kb.CheckedChanged += this.rb24Kb_CheckedChanged;
            AddGroup("Radio Baud Rate", 4, 124, this.rb48Kb, this.rb96Kb, this.rb192Kb, this.rb384Kb, this.rb1152and576Kb, this.rb12Kb, this.rb24Kb);

            // 202 Output power: the code is the number in the name
            this.rbdbm0 = NewRadio("0 dBm");
            this.rbdbm1 = NewRadio("1 dBm");
            this.rbdbm2 = NewRadio("2 dBm");
            this.rbdbm3 = NewRadio("3 dBm");
            this.rbdbm4 = NewRadio("4 dBm");
            this.rbdbm5 = NewRadio("5 dBm");
            this.rbdbm6 = NewRadio("6 dBm");
            this.rbdbm7 = NewRadio("7 dBm");
            this.rbdbm8 = NewRadio("8 dBm");
            this.rbdbm9 = NewRadio("9 dBm");
            this.rbdbm10 = NewRadio("10 dBm");
            this.rbdbm11 = NewRadio("11 dBm");
            this.rbdbm12 = NewRadio("12 dBm");
            this.rbdbm14 = NewRadio("14 dBm");
            this.rbdbm15 = NewRadio("15 dBm");
            this.rbdbm16 = NewRadio("16 dBm");
            this.rbdbm17 = NewRadio("17 dBm");
            this.rbdbm18 = NewRadio("18 dBm");
            this.rbdbm19 = NewRadio("19 dBm");
            this.rbdbm20 = NewRadio("20 dBm");
            this.rbdbm23 = NewRadio("23 dBm");
            AddGroup("Output Power", 7, 82, this.rbdbm0, this.rbdbm1, this.rbdbm2, this.rbdbm3, this.rbdbm4, this.rbdbm5, this.rbdbm6,
                this.rbdbm7, this.rbdbm8, this.rbdbm9, this.rbdbm10, this.rbdbm11, this.rbdbm12, this.rbdbm14,
                this.rbdbm15, this.rbdbm16, this.rbdbm17, this.rbdbm18, this.rbdbm19, this.rbdbm20, this.rbdbm23);

            // 200 Channel: the text box, or the table for the 915 variant
            this.tbChannel = TB3(new TextBox(), this.tbChannel_TextChanged, this.tbChannel_Leave, this.tbChannel_EnabledChanged);
            this.numChannelTable = new NumericUpDown();
            // Not fixed by the code: 0..255 holds the default 0 and any byte the module sends.
            this.numChannelTable.Minimum = 0;
            this.numChannelTable.Maximum = 255;
            AddGroup("Channel", 2, 70, this.tbChannel, this.numChannelTable);

            // 204, 207, 209
            this.tbRadioCarrierLn = TB3(new TextBox(), this.tbRadioCarrierLn_TextChanged, this.tbRadioCarrierLn_Leave, this.tbRadioCarrierLn_EnabledChanged);
            this.gbRadioCarrierLength = AddGroup("Radio Carrier Length", 1, 130, this.tbRadioCarrierLn);
            this.cbListSynwConf = new CheckedListBox();
            this.cbListSynwConf.Items.AddRange(new object[] { "Sync word bit 0x01", "Sync word bit 0x10" });
            this.cbListSynwConf.Height = 40;
            AddGroup("Sync Word Configuration", 1, 150, this.cbListSynwConf);
            this.tbRadioWhitCar = TB3(new TextBox(), this.tbRadioWhitCar_TextChanged, this.tbRadioWhitCar_Leave, this.tbRadioWhitCar_EnabledChanged);
            AddGroup("Radio Whitening Character", 1, 150, this.tbRadioWhitCar);

            // 210-216 Serial link
            this.cbSerialSpeed = new ComboBox();
            this.cbSerialSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSerialSpeed.Items.AddRange(new object[] {
            "300 bits/s",
            "1200 bits/s",
            "2400 bits/s",
            "4800 bits/s",
            "9600 bits/s",
            "19200 bits/s",
            "38400 bits/s",
            "57600 bits/s",
            "115200 bits/s"});
            this.cbSerialSpeed.SelectedIndexChanged += this.cbSerialSpeed_SelectedIndexChanged;
            AddGroup("Serial Speed", 1, 120, this.cbSerialSpeed);
            this.rbNDatBits7 = NewRadio("7 bits");
            this.rbNDatBits8 = NewRadio("8 bits");
            AddGroup("N. Data Bits", 2, 60, this.rbNDatBits7, this.rbNDatBits8);
            this.rbParityNone = NewRadio("None");
            this.rbParityEven = NewRadio("Even");
            this.rbParityOdd = NewRadio("Odd");
            AddGroup("Parity", 3, 60, this.rbParityNone, this.rbParityEven, this.rbParityOdd);
            this.rb1bit = NewRadio("1 bit");
            this.rb2bit = NewRadio("2 bits");
            AddGroup("Number Of Stop Bits", 2, 60, this.rb1bit, this.rb2bit);
            this.tbTimeout = TB3(new TextBox(), this.tbTimeout_TextChanged, this.tbTimeout_Leave, this.tbTimeout_EnabledChanged);
            AddGroup("Serial Link Timeout", 1, 120, this.tbTimeout);
            this.rbFlCtrHw = NewRadio("Hardware: CTS/RTS");
            this.rbFlCtrSw = NewRadio("Software: Xon/Xoff");
            this.rbFlCtrNone = NewRadio("None");
            AddGroup("Flow Control", 3, 150, this.rbFlCtrHw, this.rbFlCtrSw, this.rbFlCtrNone);

            // 220 Function mode, 223, 224
            this.rbTransp = NewRadio("Transparent");
            this.rbAddresSecTel = NewRadio("Addressed Secured Telegram");
            this.rbSmReapCoord = NewRadio("Smart Repeater Coordinator");
            this.rbSmReapCoord.CheckedChanged += this.rbSmReapCoord_CheckedChanged;
            this.rbSmReapNode = NewRadio("Smart Repeater Node");
            this.rbSmReapNode.CheckedChanged += this.rbSmReapNode_CheckedChanged;
            this.rbSigFox = NewRadio("SigFox");
            AddGroup("Function Mode", 3, 200, this.rbTransp, this.rbAddresSecTel, this.rbSmReapCoord, this.rbSmReapNode, this.rbSigFox);
            this.tbNumbRetries = TB3(new TextBox(), this.tbNumbRetries_TextChanged, this.tbNumbRetries_Leave, this.tbNumbRetries_EnabledChanged);
            AddGroup("Number Of Retries", 1, 120, this.tbNumbRetries);
            this.rbClient = NewRadio("Client");
            this.rbSyncronizer = NewRadio("Synchronizer");
            this.gbSyncrMode = AddGroup("Synchronization Mode", 2, 100, this.rbClient, this.rbSyncronizer);

            // 226-228 Channel access
            this.rbLBTOFF = NewRadio("Off");
            this.rbOnHS = NewRadio("On HS");
            this.rbOnMS = NewRadio("On MS");
            this.rbOnLS = NewRadio("On LS");
            AddGroup("LBT", 4, 74, this.rbLBTOFF, this.rbOnHS, this.rbOnMS, this.rbOnLS);
            this.rbRWTOff = NewRadio("Off");
            this.rbRWTOn = NewRadio("On");
            AddGroup("Random Waiting Time", 2, 60, this.rbRWTOff, this.rbRWTOn);
            this.tbHayesOTA = TB3(new TextBox(), this.tbHayesOTA_TextChanged, this.tbHayesOTA_Leave, this.tbHayesOTA_EnabledChanged);
            AddGroup("Hayes over the air", 1, 120, this.tbHayesOTA);

            // 240-247 Low power
            this.cklbTypeLowPw = new CheckedListBox();
            this.cklbTypeLowPw.Items.AddRange(new object[] { "Use low-power", "Use low-power on join", "Type low-power", "Scanner", "Pulses mode" });
            this.cklbTypeLowPw.Height = 84;
            this.cklbTypeLowPw.ItemCheck += this.cklbTypeLowPw_ItemCheck;
            this.gbTypeLowPow = AddGroup("Type of Low Power", 1, 170, this.cklbTypeLowPw);
            this.tbcycwakuperiod = TB3(new TextBox(), this.tbcycwakuperiod_TextChanged, this.tbcycwakuperiod_Leave, this.tbcycwakuperiod_EnabledChanged);
            AddGroup("Cyclic Wakeup Period", 1, 140, this.tbcycwakuperiod);
            this.tbcycwakuprxdur = TB3(new TextBox(), this.tbcycwakuprxdur_TextChanged, this.tbcycwakuprxdur_Leave, this.tbcycwakuprxdur_EnabledChanged);
            this.gbCyclicWakeupRxDuration = AddGroup("Cyclic Wakeup Rx Duration", 1, 160, this.tbcycwakuprxdur);
            this.tbcycwakeuprxtimeout = TB3(new TextBox(), this.tbcycwakeuprxtimeout_TextChanged, this.tbcycwakeuprxtimeout_Leave, this.tbcycwakeuprxtimeout_EnabledChanged);
            AddGroup("Cyclic Wakeup Rx Timeout", 1, 160, this.tbcycwakeuprxtimeout);

            // 250-258 Network
            this.tbNwkId = TB3(new TextBox(), this.tbNwkId_TextChanged, this.tbNwkId_Leave, this.tbNwkId_EnabledChanged);
            AddGroup("Network Id", 1, 110, this.tbNwkId);
            this.tbClientNumber = TB3(new TextBox(), this.tbClientNumber_TextChanged, this.tbClientNumber_Leave, this.tbClientNumber_EnabledChanged);
            AddGroup("Client Number", 1, 110, this.tbClientNumber);
            this.cbN = NewCheck("N");
            this.cbCR = NewCheck("CR");
            this.cbNH = NewCheck("NH");
            this.cbAES = NewCheck("AES");
            this.cbAES.CheckedChanged += this.cbAES_CheckedChanged;
            this.cbRet = NewCheck("Ret");
            this.cb2B = NewCheck("2B");
            this.cbACK = NewCheck("ACK");
            this.cbRSSI = NewCheck("RSSI");
            AddGroup("Network Options", 4, 60, this.cbN, this.cbCR, this.cbNH, this.cbAES, this.cbRet, this.cb2B, this.cbACK, this.cbRSSI);
            this.tbDefaultAddress = TB3(new TextBox(), this.tbDefaultAddress_TextChanged, this.tbDefaultAddress_Leave, this.tbDefaultAddress_EnabledChanged);
            AddGroup("Default Address", 1, 110, this.tbDefaultAddress);
            this.tbdefteladdr = TB3(new TextBox(), this.tbdefiodest_TextChanged, this.tbdefiodest_Leave, this.tbdefiodest_EnabledChanged);
            this.gbDefaultIODest = AddGroup("Default I/O Destination", 1, 150, this.tbdefteladdr);

            // 260-269 Remote control and telemetry
            this.rbIOCopydis = NewRadio("Disabled");
            this.rbIOCpyServ = NewRadio("I/O Copy Server");
            this.rbIOCpyClient = NewRadio("I/O Copy Client");
            this.rbTelemClient = NewRadio("Telemetry Client");
            this.gbIOCopy = AddGroup("I/O Copy", 2, 130, this.rbIOCopydis, this.rbIOCpyServ, this.rbIOCpyClient, this.rbTelemClient);
            this.cbio1conf = NewIOCombo(false);
            this.gbIO1 = AddGroup("I/O1 Config", 1, 160, this.cbio1conf);
            this.cbio2conf = NewIOCombo(false);
            this.gbIO2 = AddGroup("I/O2 Config", 1, 160, this.cbio2conf);
            this.cbio3conf = NewIOCombo(true);
            this.gbIO3 = AddGroup("I/O3 Config", 1, 160, this.cbio3conf);
            this.cbio4conf = NewIOCombo(true);
            this.gbIO4 = AddGroup("I/O4 Config", 1, 160, this.cbio4conf);
            this.cbio5conf = NewIOCombo(true);
            this.gbIO5 = AddGroup("I/O5 Config", 1, 160, this.cbio5conf);
            this.cbio6conf = NewIOCombo(true);
            this.gbIO6 = AddGroup("I/O6 Config", 1, 160, this.cbio6conf);
            this.cbio7conf = NewIOCombo(false);
            this.gbIO7 = AddGroup("I/O7 Config", 1, 160, this.cbio7conf);
            this.cbio8conf = NewIOCombo(false);
            this.gbIO8 = AddGroup("I/O8 Config", 1, 160, this.cbio8conf);
            this.cbio9conf = NewIOCombo(false);
            this.gbIO9 = AddGroup("I/O9 Config", 1, 160, this.cbio9conf);

            // 296, 280 AES
            this.cbAESKRead = NewCheck("AES Key Read");
            AddGroup("AES Key Read", 1, 120, this.cbAESKRead);
            this.tbAESKey = new TextBox();
            this.tbAESKey.MaxLength = 16;
            this.tbAESKey.Leave += this.tbAESKey_Leave;
            this.tbAESKey.MouseLeave += this.tbAESKey_MouseLeave;
            this.gbAESKey = AddGroup("AES Key", 1, 160, this.tbAESKey);
            this.gbAESKey.Enabled = false;

            // 270-331 Smart repeater
            this.tbMainBranch = TB3(new TextBox(), this.tbMainBranch_TextChanged, this.tbMainBranch_Leave, this.tbMainBranch_EnabledChanged);
            this.gbMainBranch = AddGroup("Main Branch", 1, 90, this.tbMainBranch);
            this.tbSubBranch = TB3(new TextBox(), this.tbSubBranch_TextChanged, this.tbSubBranch_Leave, this.tbSubBranch_EnabledChanged);
            this.gbSubBranch = AddGroup("Sub Branch", 1, 90, this.tbSubBranch);
            this.cbxBranchID = new CheckedListBox();
            this.cbxBranchID.Height = 40;
            this.cbxBranchID.ItemCheck += this.cbxBranchID_ItemCheck;
            this.gbBranchID = AddGroup("Branch ID", 1, 90, this.cbxBranchID);
            this.dgSmRepNodeNIDs = NewGrid("N", "N-2", "N-1", "N+1", "N+2");
            this.dgSmRepNodeNIDs.CellValueChanged += this.dgSmRepNodeNIDs_CellValueChanged;
            this.dgSmRepNodeNIDs.CellLeave += this.dgSmRepNodeNIDs_CellLeave;
            this.gbSmRepNodeNIDs = AddGroup("Smart Repeater Node IDs", 1, 210, this.dgSmRepNodeNIDs);
            string[] branches = new string[16];
            for (int i = 0; i < 16; i++)
                branches[i] = "Br" + i;
            this.dgSmRepCoordChildNPiu1IDs = NewGrid(branches);
            this.dgSmRepCoordChildNPiu1IDs.CellValueChanged += this.dgSmRepCoordChildNPiu1IDs_CellValueChanged;
            this.dgSmRepCoordChildNPiu1IDs.CellLeave += this.dgSmRepCoordChildNPiu1IDs_CellLeave;
            this.gbSmRepCoordChild = AddGroup("Coordinator Child N+1 IDs", 1, 650, this.dgSmRepCoordChildNPiu1IDs);
            this.dgSmRepCoordNodeNPiu2IDs = NewGrid(branches);
            this.dgSmRepCoordNodeNPiu2IDs.CellValueChanged += this.dgSmRepCoordNodeNPiu2IDs_CellValueChanged;
            this.dgSmRepCoordNodeNPiu2IDs.CellLeave += this.dgSmRepCoordNodeNPiu2IDs_CellLeave;
            this.gbSmRepCoordNode = AddGroup("Coordinator Node N+2 IDs", 1, 650, this.dgSmRepCoordNodeNPiu2IDs);

            // ConfigWizardSOne
            this.ClientSize = new Size(1260, 960);
            this.Controls.Add(this.flpGroups);
            this.Name = "ConfigWizardSOne";
            this.Text = "S-One Configuration Wizard";
            this.Load += this.ConfigWizard_Load;
            this.FormClosing += this.ConfigWizard_FormClosing;
            this.ResumeLayout(false);
        }

        #endregion

        private FlowLayoutPanel flpGroups;
        private OpenFileDialog openFileLoad;
        private SaveFileDialog sfdConfiguration;
        private TextBox tbFwVer;
        private TextBox tbBlVer;
        private TextBox tbSerialNumber;
        private Button bReadAll;
        private Button bApply;
        private Button bATO;
        private Button bATR;
        private Button bATX;
        private Button bLoad;
        private Button bSave;
        private GroupBox gbFrequencySubBand;
        private RadioButton rbBandg1f;
        private RadioButton rbBandAUS;
        private RadioButton rbBandg2;
        private RadioButton rbBandg3;
        private RadioButton rbBandg4;
        private RadioButton rbBandg;
        private RadioButton rbBand915;
        private RadioButton rbBand866;
        private RadioButton rb48Kb;
        private RadioButton rb96Kb;
        private RadioButton rb192Kb;
        private RadioButton rb384Kb;
        private RadioButton rb1152and576Kb;
        private RadioButton rb12Kb;
        private RadioButton rb24Kb;
        private RadioButton rbdbm0;
        private RadioButton rbdbm1;
        private RadioButton rbdbm2;
        private RadioButton rbdbm3;
        private RadioButton rbdbm4;
        private RadioButton rbdbm5;
        private RadioButton rbdbm6;
        private RadioButton rbdbm7;
        private RadioButton rbdbm8;
        private RadioButton rbdbm9;
        private RadioButton rbdbm10;
        private RadioButton rbdbm11;
        private RadioButton rbdbm12;
        private RadioButton rbdbm14;
        private RadioButton rbdbm15;
        private RadioButton rbdbm16;
        private RadioButton rbdbm17;
        private RadioButton rbdbm18;
        private RadioButton rbdbm19;
        private RadioButton rbdbm20;
        private RadioButton rbdbm23;
        private TextBox tbChannel;
        private NumericUpDown numChannelTable;
        private GroupBox gbRadioCarrierLength;
        private TextBox tbRadioCarrierLn;
        private CheckedListBox cbListSynwConf;
        private TextBox tbRadioWhitCar;
        private ComboBox cbSerialSpeed;
        private RadioButton rbNDatBits7;
        private RadioButton rbNDatBits8;
        private RadioButton rbParityNone;
        private RadioButton rbParityEven;
        private RadioButton rbParityOdd;
        private RadioButton rb1bit;
        private RadioButton rb2bit;
        private TextBox tbTimeout;
        private RadioButton rbFlCtrHw;
        private RadioButton rbFlCtrSw;
        private RadioButton rbFlCtrNone;
        private RadioButton rbTransp;
        private RadioButton rbAddresSecTel;
        private RadioButton rbSmReapCoord;
        private RadioButton rbSmReapNode;
        private RadioButton rbSigFox;
        private TextBox tbNumbRetries;
        private GroupBox gbSyncrMode;
        private RadioButton rbClient;
        private RadioButton rbSyncronizer;
        private RadioButton rbLBTOFF;
        private RadioButton rbOnHS;
        private RadioButton rbOnMS;
        private RadioButton rbOnLS;
        private RadioButton rbRWTOff;
        private RadioButton rbRWTOn;
        private TextBox tbHayesOTA;
        private GroupBox gbTypeLowPow;
        private CheckedListBox cklbTypeLowPw;
        private TextBox tbcycwakuperiod;
        private GroupBox gbCyclicWakeupRxDuration;
        private TextBox tbcycwakuprxdur;
        private TextBox tbcycwakeuprxtimeout;
        private TextBox tbNwkId;
        private TextBox tbClientNumber;
        private CheckBox cbN;
        private CheckBox cbCR;
        private CheckBox cbNH;
        private CheckBox cbAES;
        private CheckBox cbRet;
        private CheckBox cb2B;
        private CheckBox cbACK;
        private CheckBox cbRSSI;
        private TextBox tbDefaultAddress;
        private GroupBox gbDefaultIODest;
        private TextBox tbdefteladdr;
        private GroupBox gbIOCopy;
        private RadioButton rbIOCopydis;
        private RadioButton rbIOCpyServ;
        private RadioButton rbIOCpyClient;
        private RadioButton rbTelemClient;
        private GroupBox gbIO1;
        private GroupBox gbIO2;
        private GroupBox gbIO3;
        private GroupBox gbIO4;
        private GroupBox gbIO5;
        private GroupBox gbIO6;
        private GroupBox gbIO7;
        private GroupBox gbIO8;
        private GroupBox gbIO9;
        private ComboBox cbio1conf;
        private ComboBox cbio2conf;
        private ComboBox cbio3conf;
        private ComboBox cbio4conf;
        private ComboBox cbio5conf;
        private ComboBox cbio6conf;
        private ComboBox cbio7conf;
        private ComboBox cbio8conf;
        private ComboBox cbio9conf;
        private CheckBox cbAESKRead;
        private GroupBox gbAESKey;
        private TextBox tbAESKey;
        private GroupBox gbMainBranch;
        private TextBox tbMainBranch;
        private GroupBox gbSubBranch;
        private TextBox tbSubBranch;
        private GroupBox gbBranchID;
        private CheckedListBox cbxBranchID;
        private GroupBox gbSmRepNodeNIDs;
        private DataGridView dgSmRepNodeNIDs;
        private GroupBox gbSmRepCoordChild;
        private DataGridView dgSmRepCoordChildNPiu1IDs;
        private GroupBox gbSmRepCoordNode;
        private DataGridView dgSmRepCoordNodeNPiu2IDs;
    }
}
