/*
 * Provides a Windows Forms console for a ZigBee module reached over a serial port or over a socket
 * passed to the constructor, chosen by _iConnection (0 means serial, anything else means socket).
 * bConnect_Click builds a SerialMgr or CommissioningSocketMgr with this form as its view, starts
 * ConsoleThread and asks the module for its checksum settings. Received frames arrive through
 * FrameReceivedConsole, are pushed into the shared MainGuiWindowQueueZigBee, and ConsoleThread
 * drains that queue into rtbDisplay by hopping onto the UI thread with BeginInvoke. Outgoing bytes
 * come either from the free-command box (hex pairs, or ASCII plus a carriage return) or from child
 * command forms, whose request events are turned here into length-prefixed frames; each send goes
 * to whichever manager matches _iConnection. Disconnecting, a wizard reset and closing the form
 * all clear _bThreadAlive before joining the console thread, and the manager must exist before
 * anything sends through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using Common.CommissioningInterfaces;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.CommissioningSerialManager;
using ZentaNex.SOURCE.CommonCommissioning;
using Common.EventArguments;


namespace ZigBeeCommissioning
{
    /// <summary>
    /// The form is handed as the view to SerialMgr and CommissioningSocketMgr when they are built,
    /// and its read-only properties below carry the connection settings for that role.
    /// </summary>
    public class ZigBeeCommissioningMain : Form, ICommitSerialView, ICommitSoketView, ICommitView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbRawCommand;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RichTextBox rtbDisplay;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.ComboBox cbData;
        private System.Windows.Forms.GroupBox gbSerial;
        private System.Windows.Forms.GroupBox gbHex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbHex;
        private System.Windows.Forms.GroupBox gbAscii;
        private System.Windows.Forms.GroupBox gbTypeCmd;
        private System.Windows.Forms.RadioButton rbASCII;
        private System.Windows.Forms.RadioButton rbHex;
        private System.Windows.Forms.CheckBox cbFlowControl;
        private System.Windows.Forms.ComboBox cbCOM;
        private System.Windows.Forms.Button bConnect;
        private System.Windows.Forms.Button bConfigWizard;
        private System.Windows.Forms.ComboBox cbBaud;
        private System.Windows.Forms.Button bStartDiscovery;
        private System.Windows.Forms.GroupBox gbZBProt;
        private System.Windows.Forms.ComboBox cbZBProt;
        private System.Windows.Forms.ComboBox cbCommands;
        private System.Windows.Forms.Label lbcommand;
        private System.Windows.Forms.Button bClear;
        private System.Windows.Forms.Button bLoad;
        private System.Windows.Forms.Button bSave;

        /// <summary>
        /// _strCom and _strBaud are copied from cbCOM and cbBaud in bConnect_Click, in serial mode
        /// only, before the SerialMgr is created; they are read back through Com and Baud.
        /// </summary>
        private string _strCom;
        private string _strBaud;
        private Boolean _bFlowControl;
        private Boolean _bSleepMod;
        private string _strParity;
        private string _strStopBits;
        private string _strFlowControl_2;
        private string _strNDataBits;
        /// <summary>
        /// Decides how bSend_Click reads the free command: true takes cbData as text, false parses
        /// cbHex as hex pairs. The radio-button handlers keep it in step with rbASCII and rbHex.
        /// </summary>
        private bool _bIsASCII;
        private string[] _strSerialPortArray;
        /// <summary>
        /// True between a successful connect and the next disconnect. bConnect_Click flips it only
        /// on its final line, so its early returns leave it unchanged. cwWiz_ResetSent and
        /// cwWiz_ATOCommandSent clear it directly.
        /// </summary>
        private bool _bIsConnected;
        private SerialMgr smSerial;
        private ConfigWizardZigBee _cwWiz;

        /// <summary>
        /// Shared singleton queue between the receive side and the display:
        /// smLink_FrameReceivedConsole produces into it and ConsoleThread consumes from it.
        /// </summary>
        private MainGuiWindowQueueZigBee mgwqQueue;   
        private NetDiscWin _netDiscWin;

        /// <summary>
        /// Loop condition for ConsoleThread. Every stop path sets it false first and then joins the
        /// thread, so the join waits only for the current Consume call to return.
        /// </summary>
        private bool _bThreadAlive;
        private Thread _thConsole;

        private TreeNode treeNode = new TreeNode();
        private TreeNode prova = new TreeNode();

        private AddRemoveGroupForm _addRemGrpForm;
        private ApplicationFrameIndirectForm _applFrameIndForm;
        private ApplicationFrameGroupForm _applFrameGroupForm;
        private SetInstallationCodeTrustCent _setInstallCodeTC;
        private SetInstallationCodeOtherDev _setInstallCodeOthDev;

        /// <summary>
        /// 0 selects the serial path everywhere (SerialMgr, gbSerial, config wizard); any other
        /// value selects the socket path. Both constructors overwrite the initial 100.
        /// </summary>
        int _iConnection = 100;
        Socket _socket;
        CommissioningSocketMgr smSocket;

        private bool _bHasAdvancedFeatures;
        private System.Windows.Forms.ToolTip ttHelp;
        /// <summary>
        /// Both are filled from GetIsZigBeeProtWithCKS during connect. _bCKSEnabled is then passed
        /// to every frame built from the command forms, to NetDiscWin, to the wizard and to
        /// DisconnectZigBee; the wizard can change it later through cwWiz_SerialProtWithCKSChanged.
        /// </summary>
        private bool _bProtWithCKSupported;
        private bool _bCKSEnabled;
        /// <summary>
        /// Suggestion list for cbHex. It is loaded from the history file on connect, extended on
        /// each hex send and cleared on disconnect.
        /// </summary>
        private AutoCompleteStringCollection sourceAutoComplete_cbHex = new AutoCompleteStringCollection();

        /// <summary>
        /// Serial mode: _iConnection 0 enables the serial group box in InitGui and routes every
        /// send through SerialMgr.
        /// </summary>
        public ZigBeeCommissioningMain()
        {
            InitializeComponent();
            _iConnection = 0;

            _bHasAdvancedFeatures = false;
            _bProtWithCKSupported = false;
            _bCKSEnabled = false;
        }

        /// <summary>
        /// Socket mode: the socket is only stored here and exposed through Sock; connection must be
        /// non-zero for the socket path to be used.
        /// </summary>
        public ZigBeeCommissioningMain(int connection, Socket sock)
        {
            InitializeComponent();
            _socket = sock;
            _iConnection = connection;
            _bHasAdvancedFeatures = false;
            _bProtWithCKSupported = false;
            _bCKSEnabled = false;
        }

        /// <summary>
        /// Standard designer disposal; the designer container is released only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, their layout and their event wiring. The combo items fixed here are
        /// what the code relies on by index: cbZBProt 0 = "2007", 1 = "PRO"; cbBaud 4 = "115200";
        /// cbCommands 0 = "Select..." and 1–5 = the five command forms.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbRawCommand = new System.Windows.Forms.GroupBox();
            this.gbTypeCmd = new System.Windows.Forms.GroupBox();
            this.rbASCII = new System.Windows.Forms.RadioButton();
            this.rbHex = new System.Windows.Forms.RadioButton();
            this.gbHex = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbHex = new System.Windows.Forms.ComboBox();
            this.gbAscii = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbData = new System.Windows.Forms.ComboBox();
            this.bStartDiscovery = new System.Windows.Forms.Button();
            this.rtbDisplay = new System.Windows.Forms.RichTextBox();
            this.bSend = new System.Windows.Forms.Button();
            this.gbSerial = new System.Windows.Forms.GroupBox();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.cbFlowControl = new System.Windows.Forms.CheckBox();
            this.cbCOM = new System.Windows.Forms.ComboBox();
            this.bConnect = new System.Windows.Forms.Button();
            this.bConfigWizard = new System.Windows.Forms.Button();
            this.gbZBProt = new System.Windows.Forms.GroupBox();
            this.cbZBProt = new System.Windows.Forms.ComboBox();
            this.cbCommands = new System.Windows.Forms.ComboBox();
            this.lbcommand = new System.Windows.Forms.Label();
            this.bClear = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.gbRawCommand.SuspendLayout();
            this.gbTypeCmd.SuspendLayout();
            this.gbHex.SuspendLayout();
            this.gbAscii.SuspendLayout();
            this.gbSerial.SuspendLayout();
            this.gbZBProt.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRawCommand
            // 
            this.gbRawCommand.Controls.Add(this.gbTypeCmd);
            this.gbRawCommand.Controls.Add(this.gbHex);
            this.gbRawCommand.Controls.Add(this.gbAscii);
            this.gbRawCommand.Controls.Add(this.bStartDiscovery);
            this.gbRawCommand.Controls.Add(this.rtbDisplay);
            this.gbRawCommand.Controls.Add(this.bSend);
            this.gbRawCommand.Location = new System.Drawing.Point(12, 104);
            this.gbRawCommand.Name = "gbRawCommand";
            this.gbRawCommand.Size = new System.Drawing.Size(438, 370);
            this.gbRawCommand.TabIndex = 18;
            this.gbRawCommand.TabStop = false;
            this.gbRawCommand.Text = "Free command";
            this.gbRawCommand.EnabledChanged += new System.EventHandler(this.gbRawCommand_EnabledChanged);
            // 
            // gbTypeCmd
            // 
            this.gbTypeCmd.Controls.Add(this.rbASCII);
            this.gbTypeCmd.Controls.Add(this.rbHex);
            this.gbTypeCmd.Location = new System.Drawing.Point(6, 167);
            this.gbTypeCmd.Name = "gbTypeCmd";
            this.gbTypeCmd.Size = new System.Drawing.Size(171, 34);
            this.gbTypeCmd.TabIndex = 13;
            this.gbTypeCmd.TabStop = false;
            this.gbTypeCmd.Text = "Command Type";
            // 
            // rbASCII
            // 
            this.rbASCII.AutoSize = true;
            this.rbASCII.Location = new System.Drawing.Point(6, 11);
            this.rbASCII.Name = "rbASCII";
            this.rbASCII.Size = new System.Drawing.Size(52, 17);
            this.rbASCII.TabIndex = 8;
            this.rbASCII.TabStop = true;
            this.rbASCII.Text = "ASCII";
            this.rbASCII.UseVisualStyleBackColor = true;
            this.rbASCII.CheckedChanged += new System.EventHandler(this.rbASCII_CheckedChanged);
            // 
            // rbHex
            // 
            this.rbHex.AutoSize = true;
            this.rbHex.Location = new System.Drawing.Point(84, 11);
            this.rbHex.Name = "rbHex";
            this.rbHex.Size = new System.Drawing.Size(86, 17);
            this.rbHex.TabIndex = 9;
            this.rbHex.TabStop = true;
            this.rbHex.Text = "Hexadecimal";
            this.rbHex.UseVisualStyleBackColor = true;
            this.rbHex.CheckedChanged += new System.EventHandler(this.rbHex_CheckedChanged);
            // 
            // gbHex
            // 
            this.gbHex.Controls.Add(this.label2);
            this.gbHex.Controls.Add(this.cbHex);
            this.gbHex.Location = new System.Drawing.Point(6, 19);
            this.gbHex.Name = "gbHex";
            this.gbHex.Size = new System.Drawing.Size(426, 66);
            this.gbHex.TabIndex = 12;
            this.gbHex.TabStop = false;
            this.gbHex.Text = "HEX command";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Raw Data";
            // 
            // cbHex
            // 
            this.cbHex.Location = new System.Drawing.Point(7, 32);
            this.cbHex.Name = "cbHex";
            this.cbHex.Size = new System.Drawing.Size(413, 21);
            this.cbHex.TabIndex = 2;
            this.cbHex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbHex_MouseDown);
            this.cbHex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbHex_KeyPress);
            this.cbHex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbHex_KeyUp);
            this.cbHex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbHex_KeyDown);
            this.cbHex.TextChanged += new System.EventHandler(this.cbHex_TextChanged);
            // 
            // gbAscii
            // 
            this.gbAscii.Controls.Add(this.label17);
            this.gbAscii.Controls.Add(this.cbData);
            this.gbAscii.Location = new System.Drawing.Point(6, 91);
            this.gbAscii.Name = "gbAscii";
            this.gbAscii.Size = new System.Drawing.Size(426, 66);
            this.gbAscii.TabIndex = 11;
            this.gbAscii.TabStop = false;
            this.gbAscii.Text = "ASCII command";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(30, 13);
            this.label17.TabIndex = 7;
            this.label17.Text = "Data";
            // 
            // cbData
            // 
            this.cbData.Location = new System.Drawing.Point(9, 32);
            this.cbData.MaxLength = 660;
            this.cbData.Name = "cbData";
            this.cbData.Size = new System.Drawing.Size(411, 21);
            this.cbData.TabIndex = 2;
            // 
            // bStartDiscovery
            // 
            this.bStartDiscovery.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bStartDiscovery.Location = new System.Drawing.Point(202, 166);
            this.bStartDiscovery.Name = "bStartDiscovery";
            this.bStartDiscovery.Size = new System.Drawing.Size(112, 35);
            this.bStartDiscovery.TabIndex = 20;
            this.bStartDiscovery.Text = "Network Discovery";
            this.bStartDiscovery.UseVisualStyleBackColor = false;
            this.bStartDiscovery.Click += new System.EventHandler(this.bStartDiscovery_Click);
            // 
            // rtbDisplay
            // 
            this.rtbDisplay.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.rtbDisplay.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.rtbDisplay.ForeColor = System.Drawing.Color.White;
            this.rtbDisplay.Location = new System.Drawing.Point(6, 208);
            this.rtbDisplay.Name = "rtbDisplay";
            this.rtbDisplay.ReadOnly = true;
            this.rtbDisplay.Size = new System.Drawing.Size(426, 156);
            this.rtbDisplay.TabIndex = 4;
            this.rtbDisplay.Text = "";
            this.rtbDisplay.TextChanged += new System.EventHandler(this.rtbDisplay_TextChanged);
            // 
            // bSend
            // 
            this.bSend.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bSend.Location = new System.Drawing.Point(320, 166);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(112, 35);
            this.bSend.TabIndex = 3;
            this.bSend.Text = "Send Command";
            this.bSend.UseVisualStyleBackColor = false;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // gbSerial
            // 
            this.gbSerial.Controls.Add(this.cbBaud);
            this.gbSerial.Controls.Add(this.cbFlowControl);
            this.gbSerial.Controls.Add(this.cbCOM);
            this.gbSerial.Location = new System.Drawing.Point(116, 12);
            this.gbSerial.Name = "gbSerial";
            this.gbSerial.Size = new System.Drawing.Size(190, 86);
            this.gbSerial.TabIndex = 10;
            this.gbSerial.TabStop = false;
            this.gbSerial.Text = "Serial Protocol";
            // 
            // cbBaud
            // 
            this.cbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaud.FormattingEnabled = true;
            this.cbBaud.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cbBaud.Location = new System.Drawing.Point(101, 18);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(80, 21);
            this.cbBaud.TabIndex = 12;
            // 
            // cbFlowControl
            // 
            this.cbFlowControl.AutoSize = true;
            this.cbFlowControl.Location = new System.Drawing.Point(6, 61);
            this.cbFlowControl.Name = "cbFlowControl";
            this.cbFlowControl.Size = new System.Drawing.Size(120, 17);
            this.cbFlowControl.TabIndex = 11;
            this.cbFlowControl.Text = "Enable Flow Control";
            this.cbFlowControl.UseVisualStyleBackColor = true;
            // 
            // cbCOM
            // 
            this.cbCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOM.FormattingEnabled = true;
            this.cbCOM.Location = new System.Drawing.Point(6, 18);
            this.cbCOM.Name = "cbCOM";
            this.cbCOM.Size = new System.Drawing.Size(80, 21);
            this.cbCOM.Sorted = true;
            this.cbCOM.TabIndex = 10;
            // 
            // bConnect
            // 
            this.bConnect.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bConnect.Location = new System.Drawing.Point(338, 63);
            this.bConnect.Name = "bConnect";
            this.bConnect.Size = new System.Drawing.Size(112, 35);
            this.bConnect.TabIndex = 12;
            this.bConnect.Text = "Connect";
            this.bConnect.UseVisualStyleBackColor = false;
            this.bConnect.Click += new System.EventHandler(this.bConnect_Click);
            this.bConnect.MouseHover += new System.EventHandler(this.bConnect_MouseHover);
            // 
            // bConfigWizard
            // 
            this.bConfigWizard.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bConfigWizard.Location = new System.Drawing.Point(338, 22);
            this.bConfigWizard.Name = "bConfigWizard";
            this.bConfigWizard.Size = new System.Drawing.Size(112, 35);
            this.bConfigWizard.TabIndex = 19;
            this.bConfigWizard.Text = "Configuration Wizard";
            this.bConfigWizard.UseVisualStyleBackColor = false;
            this.bConfigWizard.Click += new System.EventHandler(this.bConfigWizard_Click);
            // 
            // gbZBProt
            // 
            this.gbZBProt.Controls.Add(this.cbZBProt);
            this.gbZBProt.Location = new System.Drawing.Point(12, 12);
            this.gbZBProt.Name = "gbZBProt";
            this.gbZBProt.Size = new System.Drawing.Size(98, 58);
            this.gbZBProt.TabIndex = 21;
            this.gbZBProt.TabStop = false;
            this.gbZBProt.Text = "ZB Protocol";
            // 
            // cbZBProt
            // 
            this.cbZBProt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZBProt.FormattingEnabled = true;
            this.cbZBProt.Items.AddRange(new object[] {
            "2007",
            "PRO"});
            this.cbZBProt.Location = new System.Drawing.Point(6, 19);
            this.cbZBProt.Name = "cbZBProt";
            this.cbZBProt.Size = new System.Drawing.Size(75, 21);
            this.cbZBProt.TabIndex = 0;
            this.cbZBProt.SelectedIndexChanged += new System.EventHandler(this.cbZBProt_SelectedIndexChanged);
            // 
            // cbCommands
            // 
            this.cbCommands.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbCommands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCommands.FormattingEnabled = true;
            this.cbCommands.Items.AddRange(new object[] {
            "Select...",
            "Add/Remove Group",
            "Application Frame Indirect",
            "Application Frame Group",
            "Set Install Code (Trust Center)",
            "Set Install Code (Other Dev)"});
            this.cbCommands.Location = new System.Drawing.Point(12, 495);
            this.cbCommands.Name = "cbCommands";
            this.cbCommands.Size = new System.Drawing.Size(149, 21);
            this.cbCommands.TabIndex = 22;
            this.cbCommands.SelectedIndexChanged += new System.EventHandler(this.cbCommands_SelectedIndexChanged);
            // 
            // lbcommand
            // 
            this.lbcommand.AutoSize = true;
            this.lbcommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lbcommand.Location = new System.Drawing.Point(4, 479);
            this.lbcommand.Name = "lbcommand";
            this.lbcommand.Size = new System.Drawing.Size(168, 13);
            this.lbcommand.TabIndex = 23;
            this.lbcommand.Text = "Local/GG863-SR Commands";
            // 
            // bClear
            // 
            this.bClear.Location = new System.Drawing.Point(188, 495);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(75, 23);
            this.bClear.TabIndex = 24;
            this.bClear.Text = "Clear Log";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // bLoad
            // 
            this.bLoad.Location = new System.Drawing.Point(279, 495);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(75, 23);
            this.bLoad.TabIndex = 25;
            this.bLoad.Text = "Load Log";
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // bSave
            // 
            this.bSave.Location = new System.Drawing.Point(375, 495);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(75, 23);
            this.bSave.TabIndex = 26;
            this.bSave.Text = "Save Log";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // ZigBeeCommissioningMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(462, 535);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.lbcommand);
            this.Controls.Add(this.cbCommands);
            this.Controls.Add(this.gbZBProt);
            this.Controls.Add(this.bConfigWizard);
            this.Controls.Add(this.bConnect);
            this.Controls.Add(this.gbRawCommand);
            this.Controls.Add(this.gbSerial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ZigBeeCommissioningMain";
            this.Text = "ZigBee Management";
            this.Load += new System.EventHandler(this.MainWin_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWin_FormClosing);
            this.gbRawCommand.ResumeLayout(false);
            this.gbTypeCmd.ResumeLayout(false);
            this.gbTypeCmd.PerformLayout();
            this.gbHex.ResumeLayout(false);
            this.gbHex.PerformLayout();
            this.gbAscii.ResumeLayout(false);
            this.gbAscii.PerformLayout();
            this.gbSerial.ResumeLayout(false);
            this.gbSerial.PerformLayout();
            this.gbZBProt.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs once when the form loads: it resets the GUI to its disconnected state, attaches the
        /// shared queue and prepares the tooltip.
        /// </summary>
        private void MainWin_Load(object sender, EventArgs e)
        {
            //  -- Gui --
            this.Icon = ZentaNex.Properties.Resources.JalvemexIco;
            // Default choices: protocol index 1 ("PRO"), the first COM port, and baud index 4
            // ("115200").
            InitGui(1, 0, 4);

            //  -- Data --
            _bIsConnected = false;
            mgwqQueue = MainGuiWindowQueueZigBee.Instance;

            //  -- Console Thread --
            _bThreadAlive = false;
            // Only created here, never started; bConnect_Click creates and starts a fresh thread
            // on each connect.
            _thConsole = new Thread(ConsoleThread);

            this.cbCommands.BackColor = System.Drawing.Color.LightGreen;

            // -- ToolTip --
            ttHelp = new System.Windows.Forms.ToolTip();
            ttHelp.AutoPopDelay = 1000; //in millisecondi, di default è 5000            

            CenterToScreen();
        }

        /// <summary>
        /// Puts every control into the disconnected state. protocol, com and serialbaudrate are
        /// combo indexes, so callers pass the current SelectedIndex values to keep the user's
        /// choices across a reset.
        /// </summary>
        private void InitGui(int protocol, int com, int serialbaudrate)
        {
            cbFlowControl.Enabled = false;
            cbFlowControl.Checked = false;
            gbRawCommand.Enabled = false;

            // The serial settings are editable only in serial mode; in socket mode the box stays
            // disabled.
            if (_iConnection == 0)
                gbSerial.Enabled = true;
            else
                gbSerial.Enabled = false;
            bSave.Enabled = false;
            bLoad.Enabled = false;
            bClear.Enabled = false;


            _bIsASCII        = false;
            rbASCII.Checked  = false;
            rbASCII.Enabled  = false;
            rbHex.Checked    = true;
            gbAscii.Enabled  = false;
            gbHex.Enabled    = true;

            // The port list is re-read from the system on each reset. Because cbCOM is sorted, com
            // indexes the sorted list, and it is ignored when it is out of range (for example -1,
            // or no ports at all).
            cbCOM.Items.Clear();
            _strSerialPortArray = SerialPort.GetPortNames();
            cbCOM.Items.AddRange(_strSerialPortArray);
            if (cbCOM.Items.Count > 0 && com < cbCOM.Items.Count)
                cbCOM.SelectedIndex = com;
            cbZBProt.SelectedIndex = protocol;
            // Only "PRO" lets the user pick a baud rate. "2007" is pinned to index 4 ("115200"),
            // the same rule cbZBProt_SelectedIndexChanged applies.
            if (cbZBProt.SelectedIndex == 1)
            {
                cbBaud.SelectedIndex = serialbaudrate;                
                cbBaud.Enabled = true;
            }
            else
            {
                cbBaud.SelectedIndex = 4;
                cbBaud.Enabled = false;
            }


            cbData.Text = "";
            cbHex.Text = "";
            rtbDisplay.ResetText();

            bConfigWizard.Enabled = false;
            bStartDiscovery.Enabled = false;

            lbcommand.Enabled = false;
            cbCommands.Enabled = false;
            // Index 0 is "Select...", for which cbCommands_SelectedIndexChanged does nothing, so
            // resetting here opens no form.
            cbCommands.SelectedIndex = 0;
        }
     
        #region Properties

        /// <summary>
        /// Read-only view of the values captured in bConnect_Click, read by the code that receives
        /// this form as its view.
        /// </summary>
        public string Com
        {
            get
            {
                return _strCom;
            }
        }
        public string Baud
        {
            get
            {
                return _strBaud;
            }
        }
        public Boolean FlowControl
        {
            get
            {
                return _bFlowControl;
            }
        }
        public Boolean SleepMod
        {
            get
            {
                return _bSleepMod;
            }
        }
        public string Parity
        {
            get
            {
                return _strParity;
            }
        }
        public string StopBits
        {
            get { return _strStopBits; }
        }
        public string FlowControl_2
        {
            get
            {
                return _strFlowControl_2;
            }
        }
        public Socket Sock
        {
            get
            {
                return _socket;
            }
        }
        public string NDataBits
        {
            get { return _strNDataBits; }
        }
        #endregion
        #region Event

        /// <summary>
        /// Keeps cbHex in the "AB CD EF " form: two hex digits, then a space. It reformats the
        /// whole text when the caret is inside it, and appends a space when the caret is at the end
        /// after a complete pair.
        /// </summary>
        private void cbHex_TextChanged(object sender, EventArgs e)
        {
            if (cbHex.SelectionStart < cbHex.Text.Length)
            {
                // Assigning cbHex.Text below would re-enter this handler, so it is detached for
                // the rewrite and attached again at the end.
                cbHex.TextChanged -= cbHex_TextChanged;
                int cur_selStart = cbHex.SelectionStart;
                string cur_cbTxt = cbHex.Text;

                cur_cbTxt = cur_cbTxt.Replace(" ", "");
                // Spaces are stripped and one is inserted at every index i with i % 3 == 2.
                // Because the loop runs up to and including the growing length, "ABCD" becomes "AB
                // CD " with a trailing space.
                for (int i = 0; i <= cur_cbTxt.Length; i++)
                {
                    if ((i != 0) && ((i % 3) == 2))
                        cur_cbTxt = cur_cbTxt.Insert(i, " ");
                }
                cbHex.Text = cur_cbTxt;
                // Example: with "AB CD " shown, typing E after A gives "AEB CD " with the caret at
                // 2. The rewrite gives "AE BC D", and since 2 % 3 == 2 the caret moves to 3, just
                // past the new space.
                if (charInserted != '\b') //se non ho inserito backspace... fastidiosissimo se cancello uno spazio...
                {
                    if ((cur_selStart != 0) && ((cur_selStart % 3) == 2)) //se precedentement il cursore si trovava dopo uno spazio
                        cbHex.SelectionStart = cur_selStart + 1;          //lo sposto di uno in avanti 
                    else if (((cur_selStart - 1 != 0)) && (((cur_selStart - 1) % 3) == 2)) //se cambiando stringa viene a trovarsi
                        cbHex.SelectionStart = cur_selStart + 1;                           //dopo uno spazio, lo sposto di uno in avanti
                    else                                    //altrimenti non cambio niente
                        cbHex.SelectionStart = cur_selStart;
                }
                else //se avevo inserito backspace
                {
                    // After a backspace only the first rule applies, so the caret is not pushed
                    // forward when it lands one place after a space.
                    if ((cur_selStart != 0) && ((cur_selStart % 3) == 2)) 
                        cbHex.SelectionStart = cur_selStart + 1;          
                    else                                    
                        cbHex.SelectionStart = cur_selStart;
                }
                cbHex.TextChanged += cbHex_TextChanged;
            }
            else //se si trova alla fine della stringa e la lunghezza della stringa è un multiplo pari di 3
            {
                // The caret is at the end: a length of 2, 5, 8 and so on means a pair was just
                // completed, so a separator is added and the caret is put after it. For example,
                // "AB" becomes "AB ".
                if ((cbHex.Text.Length % 3 == 2) && (cbHex.Text.Length > 0)) 
                {
                    cbHex.TextChanged -= cbHex_TextChanged;

                    cbHex.Text = cbHex.Text + ' '; 

                    cbHex.Select(cbHex.Text.Length, 0); 
                    cbHex.TextChanged += cbHex_TextChanged;
                }
            }
        }

        /// <summary>
        /// First filter for cbHex: only hex letters, digits, backspace, arrows, Home/End, Shift,
        /// Control and X get through. Copy, cut, paste, undo and select-all are carried out by hand
        /// in cbHex_KeyUp.
        /// </summary>
        private void cbHex_KeyDown(object sender, KeyEventArgs e)
        {
            Keys[] allowed_chr = {Keys.A,Keys.B,Keys.C,Keys.D,Keys.E,Keys.F,
                                    Keys.D0,Keys.D1,Keys.D2,Keys.D3,Keys.D4,Keys.D5,Keys.D6,Keys.D7,Keys.D8,Keys.D9,
                                    Keys.Back,Keys.NumPad0,Keys.NumPad1,Keys.NumPad2,Keys.NumPad3,Keys.NumPad4,Keys.NumPad5,Keys.NumPad6,Keys.NumPad7,Keys.NumPad8,Keys.NumPad9,
                                    Keys.Down,Keys.Up,Keys.Shift,Keys.Left,Keys.Right,Keys.Control,Keys.X,Keys.Home,Keys.End};
            List<Keys> lista = new List<Keys>(allowed_chr);
            
            // SuppressKeyPress also marks the event handled, so the rejected key produces no
            // character.
            if (!lista.Contains(e.KeyCode))
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// One-level undo buffer for cbHex. It is set by every KeyPress and before each cut, paste
        /// and delete, and restored by Ctrl+Z.
        /// </summary>
        private string undo_cbHex;
        private string path_cbHex;
        /// <summary>
        /// Last hex text sent by bSend_Click, recalled in cbHex_KeyUp.
        /// </summary>
        private string last_command_cbHex;
        /// <summary>
        /// Set by cbHex_KeyPress to '\b' for backspace and to ' ' otherwise; cbHex_TextChanged
        /// reads it to choose how to move the caret.
        /// </summary>
        private char charInserted;
        /// <summary>
        /// Carries out the edit shortcuts on cbHex after the key is released. Each editing branch
        /// rebuilds the spaced pair format itself and restores the caret to where the edit started.
        /// </summary>
        private void cbHex_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.C | Keys.Control)) // copia     
            {
                Clipboard.SetData(DataFormats.Text, cbHex.SelectedText);
                e.Handled = true;
            }

            else if (e.KeyData == (Keys.X | Keys.Control)) // taglia
            {
                // Cut puts the selected text on the clipboard, removes it and respaces the rest.
                // This loop stops before the final length, so "ABCD" comes out as "AB CD" with no
                // trailing space.
                undo_cbHex = cbHex.Text;
                int curSelStart = cbHex.SelectionStart;
                Clipboard.SetData(DataFormats.Text, cbHex.SelectedText);
                string cur_cbTxt = cbHex.Text;
                cur_cbTxt = cur_cbTxt.Remove(cbHex.SelectionStart, cbHex.SelectedText.Length);
                cur_cbTxt = cur_cbTxt.Replace(" ", "");
                for (int i = 0; i < cur_cbTxt.Length; i++)
                {
                    if ((i != 0) && ((i % 3) == 2))
                        cur_cbTxt = cur_cbTxt.Insert(i, " ");
                }
                cbHex.Text = cur_cbTxt;
                //se cancello dal centro di una stringa molto lunga mantengo la stessa posizione del cursore                
                cbHex.SelectionStart = curSelStart;
                e.Handled = true;
            }

            else if (e.KeyData == (Keys.V | Keys.Control)) //incolla
            {
                // Paste passes the clipboard through pasteFilter first, so only hex digits are
                // inserted, for example "0x1A-2b" becomes "01A2b" before respacing.
                undo_cbHex = cbHex.Text;
                int curSelStart = cbHex.SelectionStart;
                string clip_content = Clipboard.GetText();
                string cur_cbTxt = cbHex.Text;
                cur_cbTxt = cur_cbTxt.Insert(cbHex.SelectionStart, pasteFilter(clip_content));
                cur_cbTxt = cur_cbTxt.Replace(" ", "");
                for (int i = 0; i < cur_cbTxt.Length; i++)
                {
                    if ((i != 0) && ((i % 3) == 2))
                        cur_cbTxt = cur_cbTxt.Insert(i, " ");
                }
                cbHex.Text = cur_cbTxt;
                cbHex.SelectionStart = curSelStart;
                e.Handled = true;
            }

            else if (e.KeyData == (Keys.A | Keys.Control)) // seleziona tutto
            {
                cbHex.SelectAll();
                e.Handled = true;
            }

            else if (e.KeyData == (Keys.Z | Keys.Control)) // annulla
            {                
                // Restores the whole text saved before the last edit and puts the caret at the
                // end; a second Ctrl+Z gives the same text again.
                cbHex.Text = undo_cbHex;
                cbHex.SelectionStart = cbHex.Text.Length;
                e.Handled = true;
            }

            else if (e.KeyData == Keys.Delete) // canc
            {
                // Delete with no selection and the caret inside the text removes one character at
                // the caret and respaces the rest, keeping the caret index.
                if ((cbHex.SelectedText.Length ==0) && (cbHex.Text.Length > 0) && (cbHex.SelectionStart < cbHex.Text.Length)) // canc       
                { 
                    undo_cbHex = cbHex.Text;
                    int curSelStart = cbHex.SelectionStart;
                    string cur_cbTxt = cbHex.Text;
                    cur_cbTxt = cur_cbTxt.Remove(cbHex.SelectionStart, 1);
                    cur_cbTxt = cur_cbTxt.Replace(" ", "");
                    for (int i = 0; i <= cur_cbTxt.Length; i++)
                    {
                        if ((i != 0) && ((i % 3) == 2))
                            cur_cbTxt = cur_cbTxt.Insert(i, " ");
                    }
                    cbHex.Text = cur_cbTxt;
                    cbHex.SelectionStart = curSelStart; 
                    e.Handled = true;
                }                
                //CASO IN CUI SI TROVA ALLA FINE DELLA STRINGA
                else if ((cbHex.SelectionStart == (cbHex.Text.Length - 1)) && (cbHex.Text.Length % 3 == 0))
                {
                    undo_cbHex = cbHex.Text;
                    int curSelStart = cbHex.SelectionStart;
                    cbHex.Text = cbHex.Text.Remove(cbHex.Text.Length - 2); //tolgo il valore precedentemente aggiunto

                    cbHex.Select(cbHex.Text.Length, 0); 

                    cbHex.SelectionStart = curSelStart; //e sistemo cursore

                    e.Handled = true;
                }
                //FINE CASO .......... ........... ......
                else
                {
                    // Deletes the selected range and respaces what remains.
                    undo_cbHex = cbHex.Text;
                    int curSelStart = cbHex.SelectionStart;
                    string cur_cbTxt = cbHex.Text;

                    cur_cbTxt = cur_cbTxt.Remove(cbHex.SelectionStart, cbHex.SelectedText.Length);
                    cur_cbTxt = cur_cbTxt.Replace(" ", "");
                    for (int i = 0; i <= cur_cbTxt.Length; i++)
                    {
                        if ((i != 0) && ((i % 3) == 2))
                            cur_cbTxt = cur_cbTxt.Insert(i, " ");
                    }
                    cbHex.Text = cur_cbTxt;

                    cbHex.SelectionStart = curSelStart;
                    e.Handled = true;
                }
            }
            else if (e.KeyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Control))
            {
                cbHex.Text = last_command_cbHex;
                cbHex.SelectionStart = cbHex.Text.Length; 
                e.Handled = true;
            }    
        }

        /// <summary>
        /// Keeps only hex digits: each other character is first turned into 'x', and then every 'x'
        /// is removed, which drops a literal 'x' in the input too. Case is kept as given.
        /// </summary>
        private string pasteFilter(string stringToPaste)
        {
            Char[] allowed_chr = {'A','B','C','D','E','F','a','b','c','d','e','f',
                                    '0','1','2','3','4','5','6','7','8','9'};
            List<Char> lista = new List<Char>(allowed_chr);
            Char[] temp_char = stringToPaste.ToCharArray();
            stringToPaste = "";
            for (int i = 0; i < temp_char.Length; i++)
            {
                if (!lista.Contains(temp_char[i]))
                    temp_char[i] = 'x';
                stringToPaste = stringToPaste + temp_char[i].ToString();
            }
            return stringToPaste.Replace("x", "");
        }
        /// <summary>
        /// Accepts only hex digits and backspace, in either case, since Convert.ToByte in
        /// bSend_Click reads both. Backspace next to a separator is handled here so that the digit
        /// and its space go together.
        /// </summary>
        private void cbHex_KeyPress(object sender, KeyPressEventArgs e)
        {
            //evito che ci sia qualcosa di selezionato come valore di default, nn serve testarlo poicè nn si possono passare caratteri invalidi con ctrl+v o con drag ed altro
            charInserted = ' ';            

            /**old char selected**/
            undo_cbHex = cbHex.Text;
            
            char[] allowed_chr = {'A','B','C','D','E','F','a','b','c','d','e','f',
                                    '0','1','2','3','4','5','6','7','8','9','\b'}; //copy paste doesn't work with blank substitution

            List<Char> lista = new List<Char>(allowed_chr);
            if (lista.Contains(e.KeyChar))
            {
                if (e.KeyChar == '\b') //backspace
                {
                    charInserted = '\b';
                    if ((cbHex.Text.Length > 0) && (cbHex.SelectionStart > 0))
                    {
                        // Example: with "AB " and the caret at 3 (the end), the text becomes "A",
                        // removing the space and the last digit in one keystroke.
                        if (((cbHex.SelectionStart == cbHex.Text.Length) && ((cbHex.Text.Length % 3) == 0)) || //se la si trova alla fine della stringa E la lunghezza è un multiplo pari di 3    
                            ((cbHex.SelectionStart == (cbHex.Text.Length -1)) && ((cbHex.Text.Length % 3) == 0))) // 'or wa' nel caso si trovi dentro la stringa e la lunghezza è un multiplo pari di 3
                        {
                            cbHex.Text = cbHex.Text.Remove(cbHex.Text.Length - 2); //tolgo il valore precedentemente aggiunto

                            cbHex.Select(cbHex.Text.Length, 0); //imposto il cursore al giusto posto.. a fine stringa

                            e.Handled = true;
                            return;
                        }
                        else if ((cbHex.SelectionStart % 3) == 0) // se il cursore si trova su uno spazio
                        {
                            int nStart = cbHex.SelectionStart - 2;
                            cbHex.Text = cbHex.Text.Remove(nStart, 2);
                            cbHex.Select(nStart, 0);

                            e.Handled = true;
                            return;
                        }
                    }
                }                    
                // Any other accepted character is left for the default handling, and
                // cbHex_TextChanged then fixes the spacing.
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }                
        }

        /// <summary>
        /// Keeps _bIsASCII and the enabled input box in step with the radio choice. Each handler
        /// acts only on the radio button that becomes checked, so the partner's unchecking does not
        /// undo it.
        /// </summary>
        private void rbASCII_CheckedChanged(object sender, EventArgs e)
        {
            if (rbASCII.Checked)
            {
                _bIsASCII = true;
                gbAscii.Enabled = true;
                gbHex.Enabled = false;
                
            }
        }

        private void rbHex_CheckedChanged(object sender, EventArgs e)
        {
            if (rbHex.Checked)
            {
                _bIsASCII = false;
                gbAscii.Enabled = false;
                gbHex.Enabled = true;                
            }
        }

        /// <summary>
        /// Toggles the link. Connecting captures the settings, builds the manager, starts
        /// ConsoleThread, opens the link and reads the checksum mode, then unlocks the command
        /// controls and loads the hex history. Disconnecting runs the same steps in reverse.
        /// Failure paths return before the final toggle, so _bIsConnected is left unchanged.
        /// </summary>
        private void bConnect_Click(object sender, EventArgs e)
        {
            if (!_bIsConnected)
            {
                _bFlowControl = cbFlowControl.Checked;
                _bSleepMod = false;

                if (_iConnection == 0)
                {
                    _strBaud = cbBaud.Items[cbBaud.SelectedIndex].ToString();
                    _strCom    = cbCOM.Items[cbCOM.SelectedIndex].ToString();
                }

                bConnect.Enabled = false;
                if (_iConnection == 0)
                {
                    smSerial = new SerialMgr(this);
                    smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial);
                    smSerial.FrameReceivedConsole += new EventHandler(smLink_FrameReceivedConsole);
                }
                else
                {
                    smSocket = new CommissioningSocketMgr(this);
                    smSocket.ErrorSocket += new EventHandler(smSocket_ErrorSocket);
                    smSocket.FrameReceivedConsole += new EventHandler(smLink_FrameReceivedConsole);
                    // Socket mode supports only the "PRO" protocol; choosing "2007" resets the GUI
                    // and stops before any thread is started.
                    if(cbZBProt.SelectedIndex == 0)
                    {                        
                        MessageBox.Show("ZB Protocol 2007 not supported via GPRS/GSM", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        gbRawCommand.Enabled = false;    
                        bConnect.Text = "Connect";                        
                        InitGui(cbZBProt.SelectedIndex, cbCOM.SelectedIndex, cbBaud.SelectedIndex);      
                        bConnect.Enabled = true;
                        return;
                    }
                    
                }

                // The console thread is started before the link is opened, so frames produced
                // during open and the checksum query already reach the display.
                _bThreadAlive = true;
                _thConsole = new Thread(ConsoleThread);
                _thConsole.Start();
                if (_iConnection == 0)
                {
                    // On failure the thread is stopped and joined before returning, so a later
                    // connect starts from a clean state.
                    if (smSerial.OpenSerialZigBee() == -1)
                    {
                        _bThreadAlive = false;
                        _thConsole.Join();
                        _thConsole = null;

                        smSerial = null;
                        MessageBox.Show("Check Platform/Protocol", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    if (smSocket.SendCmdModeZigBee() == -1)
                    {
                        _bThreadAlive = false;
                        _thConsole.Join();
                        _thConsole = null;                        
                        MessageBox.Show("Check Platform/Protocol", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // Asks the module whether its protocol carries checksums and whether they are on.
                // The results are kept in _bProtWithCKSupported and _bCKSEnabled for later frames.
                bool protWithCKS = false;
                bool cksEnabled = false;
                if (_iConnection == 0)
                {
                    if (smSerial.GetIsZigBeeProtWithCKS(ref protWithCKS, ref cksEnabled) == -1)
                    {
                        _bThreadAlive = false;
                        _thConsole.Abort();
                        _thConsole = null;

                        smSerial = null;
                        MessageBox.Show("Check Platform/Protocol", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    if (smSocket.GetIsZigBeeProtWithCKS(ref protWithCKS, ref cksEnabled) == -1)
                    {
                        _bThreadAlive = false;
                        _thConsole.Join();
                        _thConsole = null;
                        MessageBox.Show("Check Platform/Protocol", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                _bProtWithCKSupported = protWithCKS;
                _bCKSEnabled = cksEnabled;

                gbRawCommand.Enabled = true;
                if (_iConnection == 0)
                    gbSerial.Enabled = false;
                gbZBProt.Enabled = false;
                bConnect.Text = "Disconnect";
                
                bConnect.Enabled = true;
                if (_iConnection == 0)
                    bConfigWizard.Enabled = true; //only in case of a serial connection
                else
                    bConfigWizard.Enabled = false; 
                bStartDiscovery.Enabled = true;

                lbcommand.Enabled = true;
                cbCommands.Enabled = true;                

                cbCommands.Visible = true;
                lbcommand.Visible = true;

                // Each session in the log starts with a timestamp line.
                rtbDisplay.AppendText(DateTime.Now.ToString() + "\n\n");
                bSave.Enabled = true;
                bLoad.Enabled = true;
                bClear.Enabled = true;

                // Reception starts only after the GUI is switched to the connected state.
                if (_iConnection == 0)
                    smSerial.StartReceiverZigBee();
                else
                    smSocket.StartReceiverZigBee();

                //gestione completamento chr free hex cmd
                this.cbHex.AutoCompleteCustomSource = sourceAutoComplete_cbHex;
                this.cbHex.AutoCompleteMode = AutoCompleteMode.Suggest;
                this.cbHex.AutoCompleteSource = AutoCompleteSource.CustomSource;
                // The history lives in TMP\ZigBee\cbHex.txt under the application folder; the
                // folder and an empty file are created on first use.
                path_cbHex = Application.StartupPath + "\\TMP\\ZigBee";
                if (!Directory.Exists(path_cbHex))
                    Directory.CreateDirectory(path_cbHex);
                path_cbHex = path_cbHex + "\\cbHex.txt";

                if (!File.Exists(path_cbHex))
                    File.WriteAllText(path_cbHex, "");
                if (File.ReadAllText(path_cbHex) != "")
                {
                    string txt_temp = File.ReadAllText(path_cbHex);
                    string[] txt_uniq = txt_temp.Split('\n');
                    // Each line except the last split element has its trailing '\r' cut off,
                    // following the "\r\n" endings written by bSend_Click.
                    for (int j = 0; j < txt_uniq.Length - 1; j++)
                    {
                        txt_uniq[j] = txt_uniq[j].Substring(0, txt_uniq[j].Length - 1);
                    }
                    this.sourceAutoComplete_cbHex.AddRange(txt_uniq);
                    this.cbHex.Items.AddRange(txt_uniq);
                }
                    

            }
            else //////////////////////////////SONO CONNESSO QUINDI STO DISCONNETTENDOMI
            {
                // Disconnect: controls are locked first, so nothing can be sent while the link is
                // closing.
                bConnect.Enabled = false;
                bConfigWizard.Enabled = false;
                gbRawCommand.Enabled = false;
                if (_iConnection == 0)
                {
                    // Reception is stopped before the disconnect command is sent, so the reply is
                    // not also taken by the receiver.
                    smSerial.StopReceiverZigBee();
                    // A serial disconnect error leaves the session connected: the controls are
                    // enabled again and the return skips the toggle at the end.
                    if (smSerial.DisconnectZigBee(_bCKSEnabled) != 0)
                    {
                        MessageBox.Show("Attention Disconnect Error!", "Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Warning);                        
                        bConnect.Enabled = true;
                        bConfigWizard.Enabled = true;
                        gbRawCommand.Enabled = true;
                        return;
                    }
                }
                else
                {
                    smSocket.StopReceiverZigBee();
                    // In socket mode a disconnect error is only reported, and the teardown
                    // continues.
                    if (smSocket.DisconnectZigBee(_bCKSEnabled) != 0)
                    {
                        MessageBox.Show("Attention Disconnect Response Timeout!", "Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Warning);                        
                    }
                }
               
                MessageBox.Show("Exit Configuration Mode", "Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The flag is cleared before the join, since ConsoleThread exits only when it next
                // checks the flag.
                _bThreadAlive = false;
                if (_iConnection == 0)
                {
                    smSerial.CloseSerial();
                    smSerial = null;
                }
                _thConsole.Join();
                _thConsole = null;
                //Free raw cmd 
                gbRawCommand.Enabled = false;
                if(_iConnection == 0)
                    gbSerial.Enabled = true;
                gbZBProt.Enabled = true;
                bConnect.Text = "Connect";

                lbcommand.Enabled = false;
                cbCommands.Enabled = false;     

                InitGui(cbZBProt.SelectedIndex, cbCOM.SelectedIndex, cbBaud.SelectedIndex);
                bConnect.Enabled = true;

                // Open command forms are closed; each Closed handler sets its field back to null.
                if (_addRemGrpForm != null)
                    _addRemGrpForm.Close();

                if (_applFrameIndForm != null)
                    _applFrameIndForm.Close();

                if (_applFrameGroupForm != null)
                    _applFrameGroupForm.Close();

                if (_setInstallCodeTC != null)
                    _setInstallCodeTC.Close();

                if (_setInstallCodeOthDev != null)
                    _setInstallCodeOthDev.Close();

                // The history lists are emptied so the next connect can reload them from the file
                // without duplicates.
                this.sourceAutoComplete_cbHex.Clear();
                this.cbHex.Items.Clear();
            }
            // Reached only by a completed connect or disconnect.
            _bIsConnected = !_bIsConnected;
        }

        /// <summary>
        /// Keeps the newest frame in view.
        /// </summary>
        private void rtbDisplay_TextChanged(object sender, EventArgs e)
        {
            rtbDisplay.ScrollToCaret();
        }

        /// <summary>
        /// A right click in cbHex only shows a warning; all editing goes through the keyboard
        /// handlers.
        /// </summary>
        private void cbHex_MouseDown(object sender, MouseEventArgs e)
        {
             if (e.Button == MouseButtons.Right) 
             {
                 MessageBox.Show("Not Allowed", "Right Click", MessageBoxButtons.OK, MessageBoxIcon.Warning);             
             }              
        }

        /// <summary>
        /// Sends the free command. ASCII mode sends the code page 1252 bytes of cbData followed by
        /// a carriage return; hex mode parses the space-separated pairs of cbHex and records new
        /// commands in the history. The checksum flag is always false here.
        /// </summary>
        private void bSend_Click(object sender, EventArgs e)
        {
            byte[] selection;
            if (_bIsASCII)
            {
                if (cbData.Text == "")
                    return;

                // Example: "AT" gives 41 54 0D. The copy length equals the text length because
                // code page 1252 uses one byte per character.
                selection = new byte[cbData.Text.Length + 1];

                Buffer.BlockCopy(Encoding.GetEncoding(1252).GetBytes(cbData.Text), 0, selection, 0, cbData.Text.Length);
                selection[cbData.Text.Length] = 0xD;
            }
            else
            {
                if (cbHex.Text == "")
                    return;

                // Example: "01 AB " splits to "01", "AB", "", and the empty tail is dropped,
                // giving 01 AB. A lone final digit such as "01 A" gives 01 0A.
                string[] chrArray = cbHex.Text.Split(' ');
                int size;
                if ((chrArray[chrArray.Length - 1]) == "")
                    size = chrArray.Length - 1;
                else
                    size = chrArray.Length;
                selection = new byte[size];
                for (int i = 0; i < size; i++)
                {
                    selection[i] = Convert.ToByte(chrArray[i], 16);
                }
                last_command_cbHex = cbHex.Text;
                //***scrittura hex file are negli item del combobox
                this.sourceAutoComplete_cbHex.AddRange(new string[] { cbHex.Text.ToString() });

                int already_present_hex_in_file=0;
                // History lines are written with "\r\n". Split('\n') leaves
                // a '\r' on each line, which is trimmed, and skips the empty element after the
                // last newline. "01 \r\nAB \r\n" yields "01 " and "AB ".
                string[] hex_file_content = File.ReadAllText(path_cbHex).Split('\n'); //tante stringhe quante sono le validi
                for (int j = 0; j < hex_file_content.Length - 1; j++)
                {
                    hex_file_content[j] = hex_file_content[j].Substring(0, hex_file_content[j].Length - 1);
                    if (hex_file_content[j] == cbHex.Text)
                        ++already_present_hex_in_file;
                }                
                // The match is an exact text comparison, so "ab " and "AB " count as different
                // commands.
                if ( already_present_hex_in_file == 0)
                {
                    // The slot left empty after the final "\r\n" receives the new command, and the
                    // older entries are respaced into the trailing-space pair form before the
                    // lists are refilled.
                    hex_file_content[hex_file_content.Length - 1] = cbHex.Text;
                    for (int j = 0;j< hex_file_content.Length -1 ; j++)
                    {
                        hex_file_content[j] = hex_file_content[j].Replace(" ", "");
                        for (int i = 0; i <= hex_file_content[j].Length; i++)
                        {
                            if ((i != 0) && ((i % 3) == 2))
                                hex_file_content[j] = hex_file_content[j].Insert(i, " ");
                        }
                    }

                    this.sourceAutoComplete_cbHex.AddRange(hex_file_content);
                    this.cbHex.AutoCompleteCustomSource = sourceAutoComplete_cbHex;
                    this.cbHex.AutoCompleteMode = AutoCompleteMode.Suggest;
                    this.cbHex.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    cbHex.Items.Clear();
                    this.cbHex.Items.AddRange(hex_file_content);

                    // Append only when the command is new, so the file holds each command once.
                    // The line ending must stay "\r\n" for the readers above and in bConnect_Click
                    // (Environment.NewLine is "\n" under Mono on Linux).
                    File.AppendAllText(path_cbHex, cbHex.Text + "\r\n");
                }                
                // The box is cleared after each hex send; Ctrl+Up brings the text back.
                cbHex.Text = "";
            }
            if (_iConnection == 0)
                smSerial.SendDataZigBee(selection, false);
            else
                smSocket.SendDataZigBee(selection, false);
        }

        /// <summary>
        /// Shows the manager's error. An open error always resets the GUI to disconnected, while a
        /// read error does so only when bConnect is disabled.
        /// </summary>
        private void smSerial_ErrorSerial(object sender, EventArgs e)
        {
            SerialEventErrorArgs cest_ser = (SerialEventErrorArgs)e;
            MessageBox.Show(cest_ser.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            //  Open ko
            if (cest_ser.ErrCode == Common.CommissioningConstants.SerielErrorCode.OPEN_ERR)
            {
                gbRawCommand.Enabled = false;
                gbSerial.Enabled = true;
                bConnect.Text = "Connect";

                InitGui(cbZBProt.SelectedIndex, cbCOM.SelectedIndex, cbBaud.SelectedIndex);
                bConnect.Enabled = true;
                return;
            }

            if ((cest_ser.ErrCode == Common.CommissioningConstants.SerielErrorCode.READ_ERR) && (!bConnect.Enabled))		// We might have to raise it...
            {
                gbRawCommand.Enabled = false;
                gbSerial.Enabled = true;
                bConnect.Text = "Connect";

                InitGui(cbZBProt.SelectedIndex, cbCOM.SelectedIndex, cbBaud.SelectedIndex);
                bConnect.Enabled = true;
            }    
        }


        /// <summary>
        /// Same handling as smSerial_ErrorSerial for the socket manager, except that gbSerial is
        /// left alone, since socket mode never enables it.
        /// </summary>
        private void smSocket_ErrorSocket(object sender, EventArgs e)
        {
            SerialEventErrorArgs cest_ser = (SerialEventErrorArgs)e;
            MessageBox.Show(cest_ser.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            //  Open ko
            if (cest_ser.ErrCode == Common.CommissioningConstants.SerielErrorCode.OPEN_ERR)
            {
                gbRawCommand.Enabled = false;
                bConnect.Text = "Connect";

                InitGui(cbZBProt.SelectedIndex, cbCOM.SelectedIndex, cbBaud.SelectedIndex);
                bConnect.Enabled = true;
                return;
            }

            if ((cest_ser.ErrCode == Common.CommissioningConstants.SerielErrorCode.READ_ERR) && (!bConnect.Enabled))		// We might have to raise it...
            {
                gbRawCommand.Enabled = false;
                bConnect.Text = "Connect";

                InitGui(cbZBProt.SelectedIndex, cbCOM.SelectedIndex, cbBaud.SelectedIndex);
                bConnect.Enabled = true;
            }
        }


        /// <summary>
        /// Background loop that moves queued frame texts to the display. Consume returns null when
        /// nothing arrived within its wait, and the flag is checked again after each pass.
        /// </summary>
        private void ConsoleThread()
        {
            while (_bThreadAlive)
            {                
                string Msg = (string)mgwqQueue.Consume(300);

                if (Msg != null)
                    WriteFrame(Msg);                				
            }
        }

        /// <summary>
        /// Only enqueues the frame text; the display update happens on ConsoleThread and then on
        /// the UI thread.
        /// </summary>
        private void smLink_FrameReceivedConsole(object sender, EventArgs e)
        {
            SerialFrameReceivedZigBee sfr = (SerialFrameReceivedZigBee)e;
            mgwqQueue.Produce(sfr.MessageBCD);
        }

        /// <summary>
        /// Matches SetRichTextBoxText so that the method can be passed to BeginInvoke.
        /// </summary>
        private delegate void SetText(string pText, RichTextBox pRtb);
        
        private void SetRichTextBoxText(string pText, RichTextBox pRtb)
        {
            // ConsoleThread calls this off the UI thread. The call is marshalled with BeginInvoke,
            // which re-enters this method on the UI thread.
            if (pRtb.InvokeRequired)
            {
                SetText st = new SetText(SetRichTextBoxText);
                try
                {
                    // Exceptions from BeginInvoke are discarded. A frame arriving while the form is
                    // closing is dropped rather than thrown on the console thread.
                    this.BeginInvoke(st, pText, pRtb);
                }
                catch { }
            }
            else
            {
                // Each appended piece is forced to white 12-point Courier New.
                Font CourFont = new Font("Courier New", 12, FontStyle.Regular);
                pRtb.SelectionFont = CourFont;
                pRtb.SelectionColor = System.Drawing.Color.White;

                int oldPos = pRtb.TextLength;
                // Frames are wrapped at 39 characters: the first 39 go on one line and the rest
                // goes through WriteFrame again. A 100-character frame therefore becomes lines of
                // 39, 39 and 22.
                if (pText.Length > 39)
                {
                    char[] letto = new char[39];
                    char[] dacopiare = new char[pText.Length - 39];
                    pText.CopyTo(0, letto, 0, (39));
                    pText.CopyTo(39, dacopiare, 0, (pText.Length - 39));
                    string letto_string = new string(letto);
                    string dacopiare_string = new string(dacopiare);

                    pRtb.AppendText(letto_string + Environment.NewLine);
                    WriteFrame(dacopiare_string);
                }
                else
                {
                    pRtb.AppendText(pText);
                    pRtb.AppendText(Environment.NewLine);
                }
            }   
        }
        /// <summary>
        /// Single entry point for writing to the log, used by ConsoleThread and by the recursive
        /// wrapping above.
        /// </summary>
        private void WriteFrame(string pText)
        {
            SetRichTextBoxText(pText, this.rtbDisplay);
        }

        /// <summary>
        /// Closing is refused while any command form is open. Otherwise a live link is stopped and
        /// the console thread joined before the form goes away.
        /// </summary>
        private void MainWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((_addRemGrpForm != null) || (_applFrameIndForm != null) || (_applFrameGroupForm != null) || 
                (_setInstallCodeTC != null) || (_setInstallCodeOthDev != null))
            {
                e.Cancel = true;
                return;
            }

            if (_bIsConnected)
            {
                _bThreadAlive = false;                
                if (_iConnection == 0)
                {
                    smSerial.StopReceiverZigBee();
                    smSerial.CloseSerial();
                    smSerial = null;
                }
                else
                {
                    smSocket.StopReceiverZigBee();
                    smSerial = null;
                }
                _thConsole.Join();
                _thConsole = null;
            }            
        }
        
        private void rbNewProtocol_CheckedChanged(object sender, EventArgs e)
        {}
        
        /// <summary>
        /// Opens the configuration wizard on the serial manager and disables this form until
        /// WizardClosed. Only the "PRO" protocol also listens for baud-rate and checksum changes
        /// from the wizard.
        /// </summary>
        private void bConfigWizard_Click(object sender, EventArgs e)
        {
            if (smSerial != null)
            {
                if (cbZBProt.SelectedIndex == 0)
                {
                    _cwWiz = new ConfigWizardZigBee(smSerial, cbZBProt.SelectedIndex, _bProtWithCKSupported, _bCKSEnabled);                    
                    _cwWiz.WizardClosed += new EventHandler(cwWiz_WizardClosed);
                    _cwWiz.ResetSent += new EventHandler(cwWiz_ResetSent);
                    this.Enabled = false;
                    _cwWiz.Show();   
                }
                else if (cbZBProt.SelectedIndex == 1)
                {
                    _cwWiz = new ConfigWizardZigBee(smSerial, cbZBProt.SelectedIndex, _bProtWithCKSupported, _bCKSEnabled);                    
                    _cwWiz.WizardClosed += new EventHandler(cwWiz_WizardClosed);
                    _cwWiz.ResetSent += new EventHandler(cwWiz_ResetSent);
                    _cwWiz.BaudRateChanged += new EventHandler(cwWiz_BaudRateChanged);
                    _cwWiz.SerialProtocolCKSChanged += new EventHandler(cwWiz_SerialProtWithCKSChanged);
                    this.Enabled = false;
                    _cwWiz.Show();
                }
            }                
        }

        /// <summary>
        /// Returns control to this form once the wizard is gone.
        /// </summary>
        private void cwWiz_WizardClosed(object sender, EventArgs e)
        {
            _cwWiz = null;
            this.Enabled = true;
            Activate();
        }
        
        /// <summary>
        /// Undoes what bStartDiscovery_Click disabled: this form, the discovery button and any open
        /// command forms.
        /// </summary>
        private void netDiscWin_DiscoveryClosed(object sender, EventArgs e)
        {
            _netDiscWin = null;
            this.Enabled = true;
            bStartDiscovery.Enabled = true;
            if (_addRemGrpForm != null)
                _addRemGrpForm.Enabled = true;

            if (_applFrameIndForm != null)
                _applFrameIndForm.Enabled = true;

            if (_applFrameGroupForm != null)
                _applFrameGroupForm.Enabled = true;

            if (_setInstallCodeTC != null)
                _setInstallCodeTC.Enabled = true;

            if (_setInstallCodeOthDev != null)
                _setInstallCodeOthDev.Enabled = true;

            Activate();
        }

        /// <summary>
        /// Runs when the wizard reports a reset. The serial session is torn down as in a
        /// disconnect, the GUI is reset to "PRO" at 115200 with the same COM port, the command
        /// forms are closed, and the user is told to reconnect.
        /// </summary>
        private void cwWiz_ResetSent(object sender, EventArgs e)
        {
            if (_bIsConnected)
            {
                _bThreadAlive = false;
                smSerial.StopReceiverZigBee();                                
                smSerial.CloseSerial();
                smSerial = null;
                _thConsole.Join();
                _thConsole = null;
                gbRawCommand.Enabled = false;
                gbSerial.Enabled = true;
                gbZBProt.Enabled = true;
                bConnect.Text = "Connect";
                InitGui(1, cbCOM.SelectedIndex, 4);
                bConnect.Enabled = true;
                _bIsConnected = false;

                if (_addRemGrpForm != null)
                    _addRemGrpForm.Close();

                if (_applFrameIndForm != null)
                    _applFrameIndForm.Close();

                if (_applFrameGroupForm != null)
                    _applFrameGroupForm.Close();

                if (_setInstallCodeTC != null)
                    _setInstallCodeTC.Close();

                if (_setInstallCodeOthDev != null)
                    _setInstallCodeOthDev.Close();
                MessageBox.Show("You need to reconnect to the module", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Serial teardown like cwWiz_ResetSent, but it keeps the current protocol and baud
        /// selections and leaves the command forms open.
        /// </summary>
        private void cwWiz_ATOCommandSent(object sender, EventArgs e)
        {
            if (_bIsConnected)
            {
                {
                    _bThreadAlive = false;
                    smSerial.StopReceiverZigBee();                
                    smSerial.CloseSerial();
                    smSerial = null;
                    _thConsole.Join();
                    _thConsole = null;
                    gbRawCommand.Enabled = false;
                    gbSerial.Enabled = true;
                    bConnect.Text = "Connect";
                    InitGui(cbZBProt.SelectedIndex, cbCOM.SelectedIndex, cbBaud.SelectedIndex);
                    bConnect.Enabled = true;
                    _bIsConnected = false;
                    MessageBox.Show("After ATO command you need to reconnect to the module", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
        }
        /// <summary>
        /// Selects the cbBaud entry whose text matches the new decimal rate; a rate not in the list
        /// leaves the selection unchanged.
        /// </summary>
        private void cwWiz_BaudRateChanged(object sender, EventArgs e)
        {
            SerialBaudChanged sc = (SerialBaudChanged)e;
            string Baud_temp = Convert.ToString(sc.Baud, 10);
            for (int i = 0; i < cbBaud.Items.Count; i++)
            {
                if ((cbBaud.Items[i]).ToString() == Baud_temp)
                {
                    cbBaud.SelectedIndex = i;
                    return;
                }
            }
        }
        /// <summary>
        /// Later frames from the command forms, discovery and disconnect use the new checksum
        /// setting.
        /// </summary>
        private void cwWiz_SerialProtWithCKSChanged(object sender, EventArgs e)
        {
            SerialProtocolCKS sc = (SerialProtocolCKS)e;
            bool SerProtCKS_temp = sc.SerProtCKS;
            _bCKSEnabled = SerProtCKS_temp;
        }

        /// <summary>
        /// While raw commands are possible, Enter sends and Escape presses Connect (which then
        /// reads Disconnect); otherwise Enter goes to Connect.
        /// </summary>
        private void gbRawCommand_EnabledChanged(object sender, EventArgs e)
        {
            if (gbRawCommand.Enabled)
            {
                this.AcceptButton = bSend;
                this.ActiveControl = this.bSend;
                this.CancelButton = bConnect;
            }
            else
            {
                this.CancelButton = null;
                this.ActiveControl = this.bConnect;
                this.AcceptButton = bConnect;
            }
        }

        /// <summary>
        /// Opens network discovery on the live manager and disables this form and every open
        /// command form until DiscoveryClosed. The two branches differ only in which manager is
        /// handed over.
        /// </summary>
        private void bStartDiscovery_Click(object sender, EventArgs e)
        {
            if (_iConnection == 0)
            {
                if (smSerial != null)
                {
                    _netDiscWin = new NetDiscWin(smSerial, _bCKSEnabled);
                    // Turns off cross-thread checks for every control in the process, not only for
                    // NetDiscWin.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    _netDiscWin.DiscoveryClosed += new EventHandler(netDiscWin_DiscoveryClosed);
                    bConfigWizard.Enabled = true;
                    bConnect.Enabled = true;
                    bStartDiscovery.Enabled = false;
                    this.Enabled = false;


                    if (_addRemGrpForm != null)
                        _addRemGrpForm.Enabled = false;

                    if (_applFrameIndForm != null)
                        _applFrameIndForm.Enabled = false;

                    if (_applFrameGroupForm != null)
                        _applFrameGroupForm.Enabled = false;

                    if (_setInstallCodeTC != null)
                        _setInstallCodeTC.Enabled = false;

                    if (_setInstallCodeOthDev != null)
                        _setInstallCodeOthDev.Enabled = false;

                    _netDiscWin.Show();
                } 
            }
            else
            {
                if (smSocket != null)
                {
                    _netDiscWin = new NetDiscWin(smSocket, _bCKSEnabled);
                    Control.CheckForIllegalCrossThreadCalls = false;
                    _netDiscWin.DiscoveryClosed += new EventHandler(netDiscWin_DiscoveryClosed);
                    bConfigWizard.Enabled = true;
                    bConnect.Enabled = true;
                    bStartDiscovery.Enabled = false;
                    this.Enabled = false;

                    if (_addRemGrpForm != null)
                        _addRemGrpForm.Enabled = false;

                    if (_applFrameIndForm != null)
                        _applFrameIndForm.Enabled = false;

                    if (_applFrameGroupForm != null)
                        _applFrameGroupForm.Enabled = false;

                    if (_setInstallCodeTC != null)
                        _setInstallCodeTC.Enabled = false;

                    if (_setInstallCodeOthDev != null)
                        _setInstallCodeOthDev.Enabled = false;

                    _netDiscWin.Show();
                }
            }            
        }

        /// <summary>
        /// Protocol "2007" pins the baud rate to index 4 ("115200") and locks it.
        /// </summary>
        private void cbZBProt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbZBProt.SelectedIndex == 0)
            {
                cbBaud.SelectedIndex = 4;
                cbBaud.Enabled = false;                
            }
            else
            {
                cbBaud.Enabled = true;
            }
        }

        /// <summary>
        /// Opens at most one instance of each command form; a null field means it is closed. Each
        /// form's request event is wired to a frame builder below, and its Closed event clears the
        /// field.
        /// </summary>
        private void cbCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cbCommands.SelectedIndex == 1)
            {               
                if(_addRemGrpForm == null)
                {
                    _addRemGrpForm = new AddRemoveGroupForm();
                    _addRemGrpForm.AddRemGrpRequest += new EventHandler(_addRemGrpForm_AddRemGrp);
                    _addRemGrpForm.Closed += new EventHandler(_addRemGrpFor_AddRemGrpFormClosed);
                    _addRemGrpForm.Show();
                }
            }
            else if (cbCommands.SelectedIndex == 2)
			{
				if(_applFrameIndForm == null)
                {                    
                    _applFrameIndForm = new ApplicationFrameIndirectForm();
                    _applFrameIndForm.ApplFrameIndirectRequest += new EventHandler(_applFrameIndForm_ApplFrameIndReq);
                    _applFrameIndForm.Closed += new EventHandler(_applFrameIndForm_ApplFrameIndFormClosed);
                    _applFrameIndForm.Show();
                }
			}
            else if (cbCommands.SelectedIndex == 3)
			{
				if(_applFrameGroupForm == null)
                {
                    _applFrameGroupForm = new ApplicationFrameGroupForm();
                    _applFrameGroupForm.ApplFrameGroupRequest += new EventHandler(_applFrameGroupForm_ApplFrameGrpReq);
                    _applFrameGroupForm.Closed += new EventHandler(_applFrameGroupForm_ApplFrameGrpFormClosed); 
                    _applFrameGroupForm.Show();
                }
			}
            else if (cbCommands.SelectedIndex == 4)
			{
                // The warning is shown on every selection of this entry, even when the form is
                // already open.
                MessageBox.Show("Command managed only for ZB PRO Democase with Advanced Settings", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if(_setInstallCodeTC == null)
                {
                    _setInstallCodeTC = new SetInstallationCodeTrustCent();
                    _setInstallCodeTC.SetInstallCodeTCRequest += new EventHandler(_setInstallCodeTC_SetInstallCodeTCReq);
                    _setInstallCodeTC.Closed += new EventHandler(_setInstallCodeTC_SetInstallCodeTCFormClosed); 
                    _setInstallCodeTC.Show();
                }
			}
            else if (cbCommands.SelectedIndex == 5)
			{
                MessageBox.Show("Command managed only for ZB PRO Democase with Advanced Settings", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if(_setInstallCodeOthDev == null)
                {
                    _setInstallCodeOthDev = new SetInstallationCodeOtherDev();
                    _setInstallCodeOthDev.SetInstallCodeOthDevRequest += new EventHandler(_setInstallCodeOthDev_SetInstallCodeOthDevReq);
                    _setInstallCodeOthDev.Closed += new EventHandler(_setInstallCodeOthDev_SetInstallCodeOthDevFormClosed);
                    _setInstallCodeOthDev.Show();
                }
			}
        }

        /// <summary>
        /// Builds an add/remove-group frame from hex strings. Example: group "1234" with endpoint
        /// "01" as an add gives "04AB341201", that is bytes 04 AB 34 12 01, with the group address
        /// reversed to low byte first.
        /// </summary>
        private void _addRemGrpForm_AddRemGrp(object sender, EventArgs e)
        {
            AddRemGrpRequestEvent sc = (AddRemGrpRequestEvent)e;
            string GrpAddS = sc.GrpAddr;            
            string GrpAdd_Rev = ByteArrayToString(ReverseByteArray(StringToByteArray(GrpAddS)));
            string ep = sc.EP;
            bool isAdd = sc.IsAdd;
            string whichAction = "AB";//by default it's an add
            if (isAdd == false)
                whichAction = "AD"; //otherwise it's a remove
            // The endpoint string is appended as typed, so it must be exactly two hex digits for
            // the frame to keep its layout.
            string frameAddRem = "04" + whichAction + GrpAdd_Rev + ep;
            /***frame senza ckS***/
            if (frameAddRem == "")
                return;
            byte[] cmdHexArray = StringToByteArray(frameAddRem);
            if (_iConnection == 0)
                smSerial.SendDataZigBee(cmdHexArray, _bCKSEnabled);
            else
                smSocket.SendDataZigBee(cmdHexArray, _bCKSEnabled);
        }

        private void _addRemGrpFor_AddRemGrpFormClosed(object sender, EventArgs e)
        {
            _addRemGrpForm = null;
        }

        private void _applFrameIndForm_ApplFrameIndFormClosed(object sender, EventArgs e)
        {
            _applFrameIndForm = null;
        }

        private void _applFrameGroupForm_ApplFrameGrpFormClosed(object sender, EventArgs e)
        {
            _applFrameGroupForm = null;
        }

        private void _setInstallCodeTC_SetInstallCodeTCFormClosed(object sender, EventArgs e)
        {
            _setInstallCodeTC = null;
        }

        private void _setInstallCodeOthDev_SetInstallCodeOthDevFormClosed(object sender, EventArgs e)
        {
            _setInstallCodeOthDev = null;
        }

        /// <summary>
        /// Builds the indirect application frame: a length byte, 0xF0, source endpoint, cluster ID
        /// low byte first, AFDU length, AFDU, tx options and broadcast radius. The length byte
        /// counts everything after itself.
        /// </summary>
        private void _applFrameIndForm_ApplFrameIndReq(object sender, EventArgs e)
        {
            ApplicationFrameIndRequestEvent sc = (ApplicationFrameIndRequestEvent)e;
            string srcEP_s = sc.SrcEP;
            byte srcEP = Convert.ToByte(srcEP_s, 16);
            string clusterId_s = sc.ClusterId;
            string clusterId_s_rev = ByteArrayToString(ReverseByteArray(StringToByteArray(clusterId_s)));
            byte[] clusterId = new byte[2];
            clusterId = StringToByteArray(clusterId_s_rev);
            string AFDU_s = sc.AFDU;
            byte[] AFDU = StringToByteArray(AFDU_s);
            byte AFDUlen = ((byte)(AFDU_s.Length / 2));
            AFDUlen.ToString();
            string txOptions_s = sc.TxOpt;
            byte txOptions = Convert.ToByte(txOptions_s, 16);
            string broadRad_s = sc.BroadRad;
            byte broadRad = Convert.ToByte(broadRad_s, 16);

            byte cmdIDApplFrmInd = 0xF0;
            // Example: AFDU "0102" gives AFDUlen 2, so the length byte is 9 and the array holds 10
            // bytes, with tx options at index 8 and radius at index 9.
            byte msgLenApplFrmInd = ((byte)(7 + AFDUlen));
            byte[] ApplFrmIndFrameHex = new byte[msgLenApplFrmInd + 1]; // +1 for the len item of the frame
            ApplFrmIndFrameHex[0] = msgLenApplFrmInd;
            ApplFrmIndFrameHex[1] = cmdIDApplFrmInd;
            ApplFrmIndFrameHex[2] = srcEP;
            ApplFrmIndFrameHex[3] = clusterId[0];
            ApplFrmIndFrameHex[4] = clusterId[1];
            ApplFrmIndFrameHex[5] = AFDUlen;
            for (int i = 0; i < AFDUlen; i++)
            {
                ApplFrmIndFrameHex[6 + i] = AFDU[i];
            }
            ApplFrmIndFrameHex[6 + AFDUlen] = txOptions;
            ApplFrmIndFrameHex[7 + AFDUlen] = broadRad;
            /******frame senza ck frame********/

            if (_iConnection == 0)
                smSerial.SendDataZigBee(ApplFrmIndFrameHex, _bCKSEnabled);
            else
                smSocket.SendDataZigBee(ApplFrmIndFrameHex, _bCKSEnabled);        
        }

        /// <summary>
        /// Same layout as the indirect frame, but with command 0xF9 and a two-byte group address
        /// (low byte first) inserted after the command.
        /// </summary>
        private void _applFrameGroupForm_ApplFrameGrpReq(object sender, EventArgs e)
        {
            ApplicationFrameGroupRequestEvent sc = (ApplicationFrameGroupRequestEvent)e;
            string GrpAddS = sc.GrpAddr;            
            string GrpAdd_Rev = ByteArrayToString(ReverseByteArray(StringToByteArray(GrpAddS)));
            byte[] GrpAdd = new byte[2];
            GrpAdd = StringToByteArray(GrpAdd_Rev);

            string srcEP_s = sc.SrcEP;
            byte srcEP = Convert.ToByte(srcEP_s, 16);
            string clusterId_s = sc.ClusterId;
            string clusterId_s_rev = ByteArrayToString(ReverseByteArray(StringToByteArray(clusterId_s)));
            byte[] clusterId = new byte[2];
            clusterId = StringToByteArray(clusterId_s_rev);
            string AFDU_s = sc.AFDU;
            byte[] AFDU = StringToByteArray(AFDU_s);
            byte AFDUlen = ((byte)(AFDU_s.Length / 2));
            AFDUlen.ToString();
            string txOptions_s = sc.TxOpt;
            byte txOptions = Convert.ToByte(txOptions_s, 16);
            string broadRad_s = sc.BroadRad;
            byte broadRad = Convert.ToByte(broadRad_s, 16);

            byte cmdIDApplFrmGrp = 0xF9;
            // Example: AFDU "AA" gives AFDUlen 1, a length byte of 10 and an 11-byte array, with
            // the AFDU at index 8 and the radius at index 10.
            byte msgLenApplFrmGrp = ((byte)(9 + AFDUlen));
            byte[] ApplFrmGrpFrameHex = new byte[msgLenApplFrmGrp + 1]; // +1 for the len item of the frame
            ApplFrmGrpFrameHex[0] = msgLenApplFrmGrp;
            ApplFrmGrpFrameHex[1] = cmdIDApplFrmGrp;
            ApplFrmGrpFrameHex[2] = GrpAdd[0];
            ApplFrmGrpFrameHex[3] = GrpAdd[1];
            ApplFrmGrpFrameHex[4] = srcEP;
            ApplFrmGrpFrameHex[5] = clusterId[0];
            ApplFrmGrpFrameHex[6] = clusterId[1];
            ApplFrmGrpFrameHex[7] = AFDUlen;
            for (int i = 0; i < AFDUlen; i++)
            {
                ApplFrmGrpFrameHex[8 + i] = AFDU[i];
            }
            ApplFrmGrpFrameHex[8 + AFDUlen] = txOptions;
            ApplFrmGrpFrameHex[9 + AFDUlen] = broadRad;
            /******frame senza ck frame********/

            if (_iConnection == 0)
                smSerial.SendDataZigBee(ApplFrmGrpFrameHex, _bCKSEnabled);
            else
                smSocket.SendDataZigBee(ApplFrmGrpFrameHex, _bCKSEnabled);                 
        }

        /// <summary>
        /// Builds the install-code frame for the trust center: length, 0x46, size ID, 0x02, the
        /// install code reversed, and the 8-byte IEEE address reversed.
        /// </summary>
        private void _setInstallCodeTC_SetInstallCodeTCReq(object sender, EventArgs e)
        {
            SetInstallationCodeRequestEvent sc = (SetInstallationCodeRequestEvent)e;
            int instCodeLen = 0;
            string instCodeSzID_s = sc.InstallCodeSzID;
            byte instCodeSzID = Convert.ToByte(instCodeSzID_s, 16);
            string instCode_s = sc.InstallCode;
            string instCode_s_rev = ByteArrayToString(ReverseByteArray(StringToByteArray(instCode_s)));

            // The size ID selects the code length in bytes: 0→6, 1→8, 2→12, 3→16. Any other ID
            // leaves the length at 0, so no code bytes are copied.
            if (instCodeSzID == 0)
                instCodeLen = 6;
            else if (instCodeSzID == 1)
                instCodeLen = 8;
            else if (instCodeSzID == 2)
                instCodeLen = 12;
            else if (instCodeSzID == 3)
                instCodeLen = 16;

            byte[] instCode = new byte[instCodeLen];
            instCode = StringToByteArray(instCode_s_rev);
            string IEEEAddr_s = sc.IEEEAddr;
            string IEEEAddr_s_rev = ByteArrayToString(ReverseByteArray(StringToByteArray(IEEEAddr_s)));
            byte[] IEEEAddr = new byte[8];
            IEEEAddr = StringToByteArray(IEEEAddr_s_rev);

            byte cmdID = 0x46;
            // Example: size ID 1 (8 bytes) gives a length byte of 19 and a 20-byte array, with
            // code at indexes 4–11 and the IEEE address at 12–19.
            byte msgLen = ((byte)(11 + instCodeLen));
            byte[] SetInstCodeFrameHex = new byte[msgLen + 1]; // +1 for the len item of the frame
            SetInstCodeFrameHex[0] = msgLen;
            SetInstCodeFrameHex[1] = cmdID;
            SetInstCodeFrameHex[2] = instCodeSzID;
            SetInstCodeFrameHex[3] = 0x02; //destin addr ind
            for (int i = 0; i < instCodeLen; i++)
            {
                SetInstCodeFrameHex[4 + i] = instCode[i];
            }
            for (int i = 0; i < IEEEAddr.Length; i++)
            {
                SetInstCodeFrameHex[4 + instCodeLen + i] = IEEEAddr[i];
            }

            /******frame senza ckS********/
            if (_iConnection == 0)
                smSerial.SendDataZigBee(SetInstCodeFrameHex, _bCKSEnabled);
            else
                smSocket.SendDataZigBee(SetInstCodeFrameHex, _bCKSEnabled);
        }

        /// <summary>
        /// Same as the trust-center frame but without the IEEE address. For an 8-byte code the
        /// length byte is 11 and the array holds 12 bytes.
        /// </summary>
        private void _setInstallCodeOthDev_SetInstallCodeOthDevReq(object sender, EventArgs e)
        {
            SetInstallationCodeRequestEvent sc = (SetInstallationCodeRequestEvent)e;
            int instCodeLen = 0;
            string instCodeSzID_s = sc.InstallCodeSzID;
            byte instCodeSzID = Convert.ToByte(instCodeSzID_s, 16);
            string instCode_s = sc.InstallCode;
            string instCode_s_rev = ByteArrayToString(ReverseByteArray(StringToByteArray(instCode_s)));

            if (instCodeSzID == 0)
                instCodeLen = 6;
            else if (instCodeSzID == 1)
                instCodeLen = 8;
            else if (instCodeSzID == 2)
                instCodeLen = 12;
            else if (instCodeSzID == 3)
                instCodeLen = 16;

            byte[] instCode = new byte[instCodeLen];
            instCode = StringToByteArray(instCode_s_rev);

            byte cmdID = 0x46;
            byte msgLen = ((byte)(3 + instCodeLen));
            byte[] SetInstCodeFrameHex = new byte[msgLen + 1]; // +1 for the len item of the frame
            SetInstCodeFrameHex[0] = msgLen;
            SetInstCodeFrameHex[1] = cmdID;
            SetInstCodeFrameHex[2] = instCodeSzID;
            SetInstCodeFrameHex[3] = 0x02; //destin addr ind
            for (int i = 0; i < instCodeLen; i++)
            {
                SetInstCodeFrameHex[4 + i] = instCode[i];
            }
            /******frame senzack********/
            if (_iConnection == 0)
                smSerial.SendDataZigBee(SetInstCodeFrameHex, _bCKSEnabled);
            else
                smSocket.SendDataZigBee(SetInstCodeFrameHex, _bCKSEnabled);            
        }

        /// <summary>
        /// Reverses characters, not bytes; "1234" becomes "4321".
        /// </summary>
        public static string ReverseString(string s)
        {
            char[] arr = s.ToCharArray();
            Array.Reverse(arr);
            return new string(arr);
        }

        /// <summary>
        /// Used to turn big-endian hex input into the low-byte-first order of the frames: bytes 12
        /// 34 become 34 12.
        /// </summary>
        public static byte[] ReverseByteArray(byte[] b_array)
        {
            int l_array = b_array.Length;
            byte[] revByteArray = new byte[l_array];
            for (int i = 0; i < b_array.Length; i++)
            {
                revByteArray[i] = b_array[l_array - 1 - i];
            }
            return revByteArray;
        }

        /// <summary>
        /// Produces lowercase hex with two digits per byte, for example 34 12 → "3412". A null
        /// array is caught and gives "".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex;
            string retString;

            try
            {
                hex = new StringBuilder(ba.Length * 2);
                foreach (byte b in ba)
                    hex.AppendFormat("{0:x2}", b);
                retString = hex.ToString();
            }
            catch (Exception)
            {
                retString = "";
            }
            return retString;
        }

        /// <summary>
        /// Expects an even number of hex digits in either case; "3412" gives bytes 34 12, and an
        /// empty string gives an empty array.
        /// </summary>
        public static byte[] StringToByteArray(String hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Clears the log and starts it again with a timestamp, as connect does.
        /// </summary>
        private void bClear_Click(object sender, EventArgs e)
        {
            rtbDisplay.Clear();
            rtbDisplay.AppendText(DateTime.Now.ToString() + "\n\n");
        }

        /// <summary>
        /// Replaces the log with the chosen file's contents, appended as plain text, so RTF markup
        /// is shown as typed. Any failure while reading only shows a warning.
        /// </summary>
        private void bLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "rtf files (*.rtf)|*.rtf";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = "Load the Log file from a .rtf formatted file";

            try
            {
                if ((openFileDialog1.ShowDialog() == DialogResult.OK))
                {
                    rtbDisplay.Clear();
                    FileInfo selectedFileInfo = new FileInfo(openFileDialog1.FileName);
                    // The path is rebuilt from the folder and the file name, which gives the same
                    // file the dialog returned.
                    StreamReader strReader = new StreamReader(selectedFileInfo.DirectoryName + @"\" + selectedFileInfo.Name);
                    rtbDisplay.AppendText(strReader.ReadToEnd());
                    strReader.Close();
                }
            }
            catch
            {
                MessageBox.Show("Opening log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Saves the log's plain text (not RTF markup) to the chosen file through CreateTextFile.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = ".RTF files (*.RTF)|*.RTF";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Save the command log in a .RTF formatted file";

            if ((saveFileDialog1.ShowDialog() == DialogResult.OK))
            {
              FileInfo selectedFileInfo = new FileInfo(saveFileDialog1.FileName);
              string strPath = selectedFileInfo.DirectoryName;
              string strName = selectedFileInfo.Name;
              string totPath = strPath + @"\" + strName;

              CreateTextFile(totPath, this.rtbDisplay.Text.ToString());
            }
          }

          /// <summary>
          /// StreamWriter with only a path replaces any existing file and writes UTF-8.
          /// </summary>
          public void CreateTextFile(string fileName, string textToAdd)
            {
              StreamWriter writer = new StreamWriter(fileName);
              writer.Write(textToAdd);
              writer.Flush();
              writer.Close();
            }

        private void bConnect_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)(sender), "Default Baudrate is 115200. If you have programmed the module with a different Baudrate, select the right value before to Connect");
        }

        /// <summary>
        /// The explicit duration of 2000 ms passed here is used for this popup, not the
        /// AutoPopDelay set in MainWin_Load.
        /// </summary>
        private void GenericButton_MouseHover(Button pButton, string pMessage)
        {
            ttHelp.Show(pMessage, pButton, 2000);
        }

        #endregion
    }
}
