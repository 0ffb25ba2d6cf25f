/*
 * Runs a firmware-flashing dialog for modules reached over a local serial port or, through the
 * second constructor, over a caller's socket. Option handlers enable Flashing only when platform,
 * file and address agree. flashingbutton_Click then locks the controls, checks the file name, may
 * probe the port to reach the bootloader, and hands the job to one of three managers. Each manager
 * runs on a worker thread beside a progress thread; both are released when its Finished or Error
 * handler stores _feaArgs and clears their flags. Serial replies reach the request methods through
 * two timed queues that SerialMgr events fill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.CommissioningInterfaces;
using Common.CommissioningSerialManager;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.EventArguments;

namespace ZentaNex
{
    public class FlashingManagerWindow : Form, ICommitSerialView, ICommitView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox serialgroupbox;
        private System.Windows.Forms.Label comportlabel;
        private System.Windows.Forms.ComboBox comportbox;
        private System.Windows.Forms.ProgressBar flashingprogressBar;
        private System.Windows.Forms.GroupBox firmwaregroupbox;
        private System.Windows.Forms.Button openfilebutton;
        private System.Windows.Forms.TextBox filepath;
        private System.Windows.Forms.Button flashingbutton;
        private System.Windows.Forms.OpenFileDialog ofdFirmware;
        private System.Windows.Forms.Button closebutton;
        private System.Windows.Forms.GroupBox platformsgroupBox;
        private System.Windows.Forms.GroupBox progrinfogroup;
        private System.Windows.Forms.TextBox tbserialnumber;
        private System.Windows.Forms.RadioButton rbradioprog;
        private System.Windows.Forms.RadioButton rbserialprog;
        private System.Windows.Forms.Label lbserialnumb;
        private System.Windows.Forms.RadioButton rbbroadcast;
        private System.Windows.Forms.GroupBox radiogroup;
        private System.Windows.Forms.Label lbmaxmod;
        private System.Windows.Forms.TextBox tbmaxmod;
        private System.Windows.Forms.RadioButton rbunicast;
        private System.Windows.Forms.GroupBox viagroup;
        private System.Windows.Forms.GroupBox gbmodresp;
        private System.Windows.Forms.ComboBox cbmodresp;
        private System.Windows.Forms.GroupBox gbResults;
        private System.Windows.Forms.TextBox tbErr;
        private System.Windows.Forms.TextBox tbSucc;
        private System.Windows.Forms.Label lbErr;
        private System.Windows.Forms.Label lbSucc;
        private System.Windows.Forms.TextBox tbResp;
        private System.Windows.Forms.Label lbResp;
        private System.Windows.Forms.TextBox tbMax;
        private System.Windows.Forms.Label lbMax;
        private System.Windows.Forms.ComboBox cbplatform;
        private System.Windows.Forms.CheckBox cbSwitchProg;
        private System.Windows.Forms.GroupBox switchProgGroupBox;
        private System.Windows.Forms.Label lbcharleft;
        private System.Windows.Forms.TextBox tbcharleft;

        /// <summary>
        /// Carries rbradioprog's checked state back from RadioButtonCheckReading as the text "true"
        /// or "false". Callers read it right after that call to decide whether radiogroup is
        /// enabled again, so it only means something straight after a fresh read.
        /// </summary>
        private string callbackString1 = "";
        /// <summary>
        /// Carries the selected platform text back from SelectedPlatformReading, or the text "null"
        /// when nothing is selected. ProgressBarThreadManager switches on it to restore the option
        /// groups after a run.
        /// </summary>
        private string callbackString2 = "";
        /// <summary>
        /// Port name returned by ICommitSerialView.Com. connect and every
        /// connectForBootloaderCommand_* method copy the selected COM entry here before they build
        /// a SerialMgr with this window as its view.
        /// </summary>
        private string _strCom;
        /// <summary>
        /// Baud rate as text, returned by ICommitSerialView.Baud. connect fixes it at 115200, and
        /// the probe methods step it through their rate tables one attempt at a time.
        /// </summary>
        private string _strBaud;
        /// <summary>
        /// Returned by ICommitView.FlowControl and ICommitView.SleepMod. connect clears both,
        /// connectForBootloaderCommand_ML toggles flow control, and the WMbus probe walks all four
        /// combinations for each baud rate.
        /// </summary>
        private bool _bFlowControl;
        private bool _bSleepMod;
        /// <summary>
        /// Parity, stop-bit, flow-control and data-bit settings as display text, returned through
        /// ICommitView. Only connectForBootloaderCommand_SO assigns them, so outside that probe
        /// they hold whatever its last attempt left, or null before it first runs.
        /// </summary>
        private string _strParity;
        private string _strStopBits;
        private string _strFlowControl_2;
        private string _strNDataBits;
        /// <summary>
        /// Passed to the SerialMgr constructor in connectForBootloaderCommand_ML, which alternates
        /// it between false and true across its sessions; the other probes use the constructor
        /// without it.
        /// </summary>
        private bool _bIsStuffed;
        private bool _bThreadAlive;
        /// <summary>
        /// Technology code given to either constructor. GetTechnology returns it, Load picks the
        /// platform list from it, and every manager is built with it.
        /// </summary>
        private int _technology;
        /// <summary>
        /// Link selector: 0 means the local serial port and the COM box, 1 means the socket in
        /// _socket, and any other value reaches only the generic-error branches. Both constructors
        /// overwrite the initializer, so its value is never read.
        /// </summary>
        private int _iConnection = 100;
        /// <summary>
        /// Port names from SerialPort.GetPortNames, refreshed on Load and on each click of the COM
        /// box.
        /// </summary>
        private string[] _strSerialList;
        /// <summary>
        /// Platform display names for the current technology, added as they are to cbplatform;
        /// MappingPlatform and the string switches in the handlers match these exact texts.
        /// </summary>
        private string[] _strplatformlist;
        /// <summary>
        /// Manager that flashes over the serial settings alone; it serves the default case, ZE50
        /// and ZE60, and the ZE51/ZE61 modules whose bootloader version selects that path.
        /// </summary>
        private FlashingSerialMgr _flashingSerialMgr;
        /// <summary>
        /// Worker and progress threads for FlashingSerialMgr. The two flags below are set true
        /// before the threads start and cleared only by MgrFlashingFinished or MgrFlashingError,
        /// which is what ends the waiting loops in both threads.
        /// </summary>
        private Thread _thSerialFlashing;
        private Thread _thProgressBar;
        private bool _bthSerialFlashing;
        private bool _bthProgressBar;
        /// <summary>
        /// Arguments of the most recent Finished or Error event from any manager. The progress
        /// threads read its ErrorCode and Message after their loop ends, so each handler stores it
        /// before it clears the flags.
        /// </summary>
        private FlashingEventsArgs _feaArgs;
        /// <summary>
        /// Manager for the XE50-family platforms, built for each run with either the serial
        /// settings or _socket, plus the address text, the module count and, on the serial link,
        /// the Automatic flag.
        /// </summary>
        private FlashingXE50Mgr _flashingXE50Mgr;
        /// <summary>
        /// Queue that smSerial_FrameReceivedFlashing_XE fills with SerialFrameReceived frames; the
        /// text-reply methods such as enterBootloaderMode_ML drain it and then read their answers
        /// from it.
        /// </summary>
        private ConfigWizardQueueMeshLite flashingQueue_XE;
        /// <summary>
        /// Worker and progress threads for FlashingXE50Mgr, released by MgrFlashingXE50Finished or
        /// MgrFlashingXE50Error.
        /// </summary>
        private Thread _thXE50Flashing;
        private Thread _thProgressBarXE50;
        private bool _bthXE50Flashing;
        private bool _bthProgressBarXE50;
        /// <summary>
        /// Manager for ZE51/ZE61 runs that go through the newer bootloader; it gets an eight-byte
        /// destination, a module count and the eight-byte source address.
        /// </summary>
        private FlashingZExxMgr _flashingZExxMgr;
        /// <summary>
        /// The one open serial session, if any. connect and the probes create it, and disconnect or
        /// the matching disconnect method stops its receiver, closes it and sets it back to null,
        /// so every method that sends through it runs between those two calls.
        /// </summary>
        private Common.CommissioningSerialManager.SerialMgr smSerial;
        /// <summary>
        /// Queue that smSerial_FrameReceivedFlashing fills with SerialFrameReceivedZigBee frames;
        /// the binary request methods such as setCommandMode and getBootloaderVersion read their
        /// replies from it with timeouts.
        /// </summary>
        private ConfigWizardQueueZigBee flashingQueue;
        /// <summary>
        /// Worker and progress threads for FlashingZExxMgr, released by MgrFlashingZExxFinished or
        /// MgrFlashingZExxError.
        /// </summary>
        private Thread _thZExxFlashing;
        private Thread _thProgressBarZExx;
        private bool _bthZExxFlashing;
        private bool _bthProgressBarZExx;
        /// <summary>
        /// Socket given to the second constructor, or null on the local link. It is handed to the
        /// managers and used directly by Enter_BTL_Mode, Set_ServerOTA_ZB, ReadFromSocket_Zigbee
        /// and the socket version read.
        /// </summary>
        private Socket _socket;

        /// <summary>
        /// One module's result from a multi-module run. Address takes 11 bytes in the XE50 decoder
        /// and 8 in the ZExx decoder, and ErrorCode takes the single status byte that follows the
        /// address in the raw buffer.
        /// </summary>
        public struct Report
        {
            public byte[] Address;
            public byte[] ErrorCode;
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets Form dispose its child
        /// controls and the window handle.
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
        /// Builds and places every control and wires the handlers below; enabling and visibility
        /// logic lives in FlashingManagerWindow_Load and the option handlers, not here.
        /// rbserialprog and rbradioprog share viagroup, and rbbroadcast and rbunicast share
        /// radiogroup, so each pair acts as one choice. filepath, tbcharleft and the four Results
        /// boxes are read-only and filled only by code, and the Load and FormClosing handlers are
        /// attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.serialgroupbox = new System.Windows.Forms.GroupBox();
            this.comportlabel = new System.Windows.Forms.Label();
            this.comportbox = new System.Windows.Forms.ComboBox();
            this.flashingprogressBar = new System.Windows.Forms.ProgressBar();
            this.firmwaregroupbox = new System.Windows.Forms.GroupBox();
            this.openfilebutton = new System.Windows.Forms.Button();
            this.filepath = new System.Windows.Forms.TextBox();
            this.flashingbutton = new System.Windows.Forms.Button();
            this.ofdFirmware = new System.Windows.Forms.OpenFileDialog();
            this.closebutton = new System.Windows.Forms.Button();
            this.platformsgroupBox = new System.Windows.Forms.GroupBox();
            this.cbplatform = new System.Windows.Forms.ComboBox();
            this.progrinfogroup = new System.Windows.Forms.GroupBox();
            this.gbmodresp = new System.Windows.Forms.GroupBox();
            this.cbmodresp = new System.Windows.Forms.ComboBox();
            this.viagroup = new System.Windows.Forms.GroupBox();
            this.rbserialprog = new System.Windows.Forms.RadioButton();
            this.rbradioprog = new System.Windows.Forms.RadioButton();
            this.radiogroup = new System.Windows.Forms.GroupBox();
            this.lbcharleft = new System.Windows.Forms.Label();
            this.tbcharleft = new System.Windows.Forms.TextBox();
            this.lbmaxmod = new System.Windows.Forms.Label();
            this.tbmaxmod = new System.Windows.Forms.TextBox();
            this.rbunicast = new System.Windows.Forms.RadioButton();
            this.lbserialnumb = new System.Windows.Forms.Label();
            this.rbbroadcast = new System.Windows.Forms.RadioButton();
            this.tbserialnumber = new System.Windows.Forms.TextBox();
            this.gbResults = new System.Windows.Forms.GroupBox();
            this.tbErr = new System.Windows.Forms.TextBox();
            this.tbSucc = new System.Windows.Forms.TextBox();
            this.lbErr = new System.Windows.Forms.Label();
            this.lbSucc = new System.Windows.Forms.Label();
            this.tbResp = new System.Windows.Forms.TextBox();
            this.lbResp = new System.Windows.Forms.Label();
            this.tbMax = new System.Windows.Forms.TextBox();
            this.lbMax = new System.Windows.Forms.Label();
            this.cbSwitchProg = new System.Windows.Forms.CheckBox();
            this.switchProgGroupBox = new System.Windows.Forms.GroupBox();
            this.serialgroupbox.SuspendLayout();
            this.firmwaregroupbox.SuspendLayout();
            this.platformsgroupBox.SuspendLayout();
            this.progrinfogroup.SuspendLayout();
            this.gbmodresp.SuspendLayout();
            this.viagroup.SuspendLayout();
            this.radiogroup.SuspendLayout();
            this.gbResults.SuspendLayout();
            this.switchProgGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialgroupbox
            // 
            this.serialgroupbox.BackColor = System.Drawing.SystemColors.Window;
            this.serialgroupbox.Controls.Add(this.comportlabel);
            this.serialgroupbox.Controls.Add(this.comportbox);
            this.serialgroupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialgroupbox.Location = new System.Drawing.Point(216, 11);
            this.serialgroupbox.Margin = new System.Windows.Forms.Padding(2);
            this.serialgroupbox.Name = "serialgroupbox";
            this.serialgroupbox.Padding = new System.Windows.Forms.Padding(2);
            this.serialgroupbox.Size = new System.Drawing.Size(168, 60);
            this.serialgroupbox.TabIndex = 1;
            this.serialgroupbox.TabStop = false;
            this.serialgroupbox.Text = "Serial Info";
            // 
            // comportlabel
            // 
            this.comportlabel.AutoSize = true;
            this.comportlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comportlabel.Location = new System.Drawing.Point(8, 28);
            this.comportlabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.comportlabel.Name = "comportlabel";
            this.comportlabel.Size = new System.Drawing.Size(53, 13);
            this.comportlabel.TabIndex = 1;
            this.comportlabel.Text = "COM Port";
            // 
            // comportbox
            // 
            this.comportbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comportbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comportbox.FormattingEnabled = true;
            this.comportbox.Location = new System.Drawing.Point(65, 22);
            this.comportbox.Margin = new System.Windows.Forms.Padding(2);
            this.comportbox.Name = "comportbox";
            this.comportbox.Size = new System.Drawing.Size(91, 21);
            this.comportbox.Sorted = true;
            this.comportbox.TabIndex = 3;
            this.comportbox.Click += new System.EventHandler(this.comportbox_Click);
            // 
            // flashingprogressBar
            // 
            this.flashingprogressBar.Location = new System.Drawing.Point(23, 353);
            this.flashingprogressBar.Margin = new System.Windows.Forms.Padding(2);
            this.flashingprogressBar.Name = "flashingprogressBar";
            this.flashingprogressBar.Size = new System.Drawing.Size(673, 23);
            this.flashingprogressBar.TabIndex = 2;
            // 
            // firmwaregroupbox
            // 
            this.firmwaregroupbox.BackColor = System.Drawing.SystemColors.Window;
            this.firmwaregroupbox.Controls.Add(this.openfilebutton);
            this.firmwaregroupbox.Controls.Add(this.filepath);
            this.firmwaregroupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firmwaregroupbox.Location = new System.Drawing.Point(12, 271);
            this.firmwaregroupbox.Margin = new System.Windows.Forms.Padding(2);
            this.firmwaregroupbox.Name = "firmwaregroupbox";
            this.firmwaregroupbox.Padding = new System.Windows.Forms.Padding(2);
            this.firmwaregroupbox.Size = new System.Drawing.Size(700, 65);
            this.firmwaregroupbox.TabIndex = 3;
            this.firmwaregroupbox.TabStop = false;
            this.firmwaregroupbox.Text = "Firmware";
            // 
            // openfilebutton
            // 
            this.openfilebutton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.openfilebutton.Location = new System.Drawing.Point(625, 22);
            this.openfilebutton.Margin = new System.Windows.Forms.Padding(2);
            this.openfilebutton.Name = "openfilebutton";
            this.openfilebutton.Size = new System.Drawing.Size(64, 20);
            this.openfilebutton.TabIndex = 1;
            this.openfilebutton.Text = "Browse";
            this.openfilebutton.UseVisualStyleBackColor = false;
            this.openfilebutton.Click += new System.EventHandler(this.openfilebutton_Click);
            // 
            // filepath
            // 
            this.filepath.Location = new System.Drawing.Point(10, 22);
            this.filepath.Margin = new System.Windows.Forms.Padding(2);
            this.filepath.Name = "filepath";
            this.filepath.ReadOnly = true;
            this.filepath.Size = new System.Drawing.Size(557, 20);
            this.filepath.TabIndex = 0;
            this.filepath.TextChanged += new System.EventHandler(this.filepath_TextChanged);
            // 
            // flashingbutton
            // 
            this.flashingbutton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.flashingbutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flashingbutton.Location = new System.Drawing.Point(12, 394);
            this.flashingbutton.Margin = new System.Windows.Forms.Padding(2);
            this.flashingbutton.Name = "flashingbutton";
            this.flashingbutton.Size = new System.Drawing.Size(83, 29);
            this.flashingbutton.TabIndex = 2;
            this.flashingbutton.Text = "Flashing";
            this.flashingbutton.UseVisualStyleBackColor = false;
            this.flashingbutton.Click += new System.EventHandler(this.flashingbutton_Click);
            // 
            // closebutton
            // 
            this.closebutton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.closebutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closebutton.Location = new System.Drawing.Point(629, 394);
            this.closebutton.Margin = new System.Windows.Forms.Padding(2);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(83, 29);
            this.closebutton.TabIndex = 4;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = false;
            this.closebutton.Click += new System.EventHandler(this.closebutton_Click);
            // 
            // platformsgroupBox
            // 
            this.platformsgroupBox.Controls.Add(this.cbplatform);
            this.platformsgroupBox.Location = new System.Drawing.Point(12, 12);
            this.platformsgroupBox.Name = "platformsgroupBox";
            this.platformsgroupBox.Size = new System.Drawing.Size(193, 59);
            this.platformsgroupBox.TabIndex = 7;
            this.platformsgroupBox.TabStop = false;
            this.platformsgroupBox.Text = "Platforms Info";
            // 
            // cbplatform
            // 
            this.cbplatform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbplatform.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbplatform.FormattingEnabled = true;
            this.cbplatform.Location = new System.Drawing.Point(9, 21);
            this.cbplatform.Margin = new System.Windows.Forms.Padding(2);
            this.cbplatform.Name = "cbplatform";
            this.cbplatform.Size = new System.Drawing.Size(173, 21);
            this.cbplatform.TabIndex = 5;
            this.cbplatform.SelectionChangeCommitted += new System.EventHandler(this.cbplatform_SelectionChangeCommitted);
            // 
            // progrinfogroup
            // 
            this.progrinfogroup.Controls.Add(this.gbmodresp);
            this.progrinfogroup.Controls.Add(this.viagroup);
            this.progrinfogroup.Controls.Add(this.radiogroup);
            this.progrinfogroup.Location = new System.Drawing.Point(12, 77);
            this.progrinfogroup.Name = "progrinfogroup";
            this.progrinfogroup.Size = new System.Drawing.Size(522, 182);
            this.progrinfogroup.TabIndex = 8;
            this.progrinfogroup.TabStop = false;
            this.progrinfogroup.Text = "Programming Info";
            // 
            // gbmodresp
            // 
            this.gbmodresp.Controls.Add(this.cbmodresp);
            this.gbmodresp.Location = new System.Drawing.Point(10, 109);
            this.gbmodresp.Name = "gbmodresp";
            this.gbmodresp.Size = new System.Drawing.Size(503, 56);
            this.gbmodresp.TabIndex = 9;
            this.gbmodresp.TabStop = false;
            this.gbmodresp.Text = "Modules Responding";
            // 
            // cbmodresp
            // 
            this.cbmodresp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmodresp.FormattingEnabled = true;
            this.cbmodresp.Location = new System.Drawing.Point(6, 19);
            this.cbmodresp.Name = "cbmodresp";
            this.cbmodresp.Size = new System.Drawing.Size(491, 21);
            this.cbmodresp.TabIndex = 0;
            // 
            // viagroup
            // 
            this.viagroup.Controls.Add(this.rbserialprog);
            this.viagroup.Controls.Add(this.rbradioprog);
            this.viagroup.Location = new System.Drawing.Point(10, 19);
            this.viagroup.Name = "viagroup";
            this.viagroup.Size = new System.Drawing.Size(115, 84);
            this.viagroup.TabIndex = 10;
            this.viagroup.TabStop = false;
            this.viagroup.Text = "Module";
            // 
            // rbserialprog
            // 
            this.rbserialprog.AutoSize = true;
            this.rbserialprog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbserialprog.Location = new System.Drawing.Point(6, 18);
            this.rbserialprog.Name = "rbserialprog";
            this.rbserialprog.Size = new System.Drawing.Size(108, 17);
            this.rbserialprog.TabIndex = 0;
            this.rbserialprog.TabStop = true;
            this.rbserialprog.Text = "Local/GG863-SR";
            this.rbserialprog.UseVisualStyleBackColor = true;
            this.rbserialprog.CheckedChanged += new System.EventHandler(this.rbserialprog_CheckedChanged);
            // 
            // rbradioprog
            // 
            this.rbradioprog.AutoSize = true;
            this.rbradioprog.Location = new System.Drawing.Point(6, 52);
            this.rbradioprog.Name = "rbradioprog";
            this.rbradioprog.Size = new System.Drawing.Size(62, 17);
            this.rbradioprog.TabIndex = 1;
            this.rbradioprog.TabStop = true;
            this.rbradioprog.Text = "Remote";
            this.rbradioprog.UseVisualStyleBackColor = true;
            this.rbradioprog.CheckedChanged += new System.EventHandler(this.rbradioprog_CheckedChanged);
            // 
            // radiogroup
            // 
            this.radiogroup.Controls.Add(this.lbcharleft);
            this.radiogroup.Controls.Add(this.tbcharleft);
            this.radiogroup.Controls.Add(this.lbmaxmod);
            this.radiogroup.Controls.Add(this.tbmaxmod);
            this.radiogroup.Controls.Add(this.rbunicast);
            this.radiogroup.Controls.Add(this.lbserialnumb);
            this.radiogroup.Controls.Add(this.rbbroadcast);
            this.radiogroup.Controls.Add(this.tbserialnumber);
            this.radiogroup.Location = new System.Drawing.Point(133, 19);
            this.radiogroup.Name = "radiogroup";
            this.radiogroup.Size = new System.Drawing.Size(380, 84);
            this.radiogroup.TabIndex = 9;
            this.radiogroup.TabStop = false;
            this.radiogroup.Text = "Radio Info";
            // 
            // lbcharleft
            // 
            this.lbcharleft.AutoSize = true;
            this.lbcharleft.Location = new System.Drawing.Point(196, 56);
            this.lbcharleft.Name = "lbcharleft";
            this.lbcharleft.Size = new System.Drawing.Size(25, 13);
            this.lbcharleft.TabIndex = 9;
            this.lbcharleft.Text = "Left";
            // 
            // tbcharleft
            // 
            this.tbcharleft.Location = new System.Drawing.Point(228, 55);
            this.tbcharleft.MaxLength = 1;
            this.tbcharleft.Name = "tbcharleft";
            this.tbcharleft.ReadOnly = true;
            this.tbcharleft.Size = new System.Drawing.Size(23, 20);
            this.tbcharleft.TabIndex = 8;
            // 
            // lbmaxmod
            // 
            this.lbmaxmod.AutoSize = true;
            this.lbmaxmod.Location = new System.Drawing.Point(101, 21);
            this.lbmaxmod.Name = "lbmaxmod";
            this.lbmaxmod.Size = new System.Drawing.Size(150, 13);
            this.lbmaxmod.TabIndex = 7;
            this.lbmaxmod.Text = "Max Number Modules to Flash";
            // 
            // tbmaxmod
            // 
            this.tbmaxmod.Location = new System.Drawing.Point(257, 21);
            this.tbmaxmod.MaxLength = 3;
            this.tbmaxmod.Name = "tbmaxmod";
            this.tbmaxmod.Size = new System.Drawing.Size(117, 20);
            this.tbmaxmod.TabIndex = 6;
            this.tbmaxmod.TextChanged += new System.EventHandler(this.tbmaxmod_TextChanged);
            // 
            // rbunicast
            // 
            this.rbunicast.AutoSize = true;
            this.rbunicast.Location = new System.Drawing.Point(6, 52);
            this.rbunicast.Name = "rbunicast";
            this.rbunicast.Size = new System.Drawing.Size(61, 17);
            this.rbunicast.TabIndex = 5;
            this.rbunicast.TabStop = true;
            this.rbunicast.Text = "Unicast";
            this.rbunicast.UseVisualStyleBackColor = true;
            this.rbunicast.CheckedChanged += new System.EventHandler(this.rbunicast_CheckedChanged);
            // 
            // lbserialnumb
            // 
            this.lbserialnumb.AutoSize = true;
            this.lbserialnumb.Location = new System.Drawing.Point(91, 55);
            this.lbserialnumb.Name = "lbserialnumb";
            this.lbserialnumb.Size = new System.Drawing.Size(0, 13);
            this.lbserialnumb.TabIndex = 3;
            // 
            // rbbroadcast
            // 
            this.rbbroadcast.AutoSize = true;
            this.rbbroadcast.Location = new System.Drawing.Point(6, 18);
            this.rbbroadcast.Name = "rbbroadcast";
            this.rbbroadcast.Size = new System.Drawing.Size(73, 17);
            this.rbbroadcast.TabIndex = 4;
            this.rbbroadcast.TabStop = true;
            this.rbbroadcast.Text = "Broadcast";
            this.rbbroadcast.UseVisualStyleBackColor = true;
            this.rbbroadcast.CheckedChanged += new System.EventHandler(this.rbbroadcast_CheckedChanged);
            // 
            // tbserialnumber
            // 
            this.tbserialnumber.Location = new System.Drawing.Point(257, 55);
            this.tbserialnumber.Name = "tbserialnumber";
            this.tbserialnumber.Size = new System.Drawing.Size(117, 20);
            this.tbserialnumber.TabIndex = 2;
            this.tbserialnumber.TextChanged += new System.EventHandler(this.tbserialnumber_TextChanged);
            // 
            // gbResults
            // 
            this.gbResults.Controls.Add(this.tbErr);
            this.gbResults.Controls.Add(this.tbSucc);
            this.gbResults.Controls.Add(this.lbErr);
            this.gbResults.Controls.Add(this.lbSucc);
            this.gbResults.Controls.Add(this.tbResp);
            this.gbResults.Controls.Add(this.lbResp);
            this.gbResults.Controls.Add(this.tbMax);
            this.gbResults.Controls.Add(this.lbMax);
            this.gbResults.Location = new System.Drawing.Point(543, 77);
            this.gbResults.Name = "gbResults";
            this.gbResults.Size = new System.Drawing.Size(169, 182);
            this.gbResults.TabIndex = 9;
            this.gbResults.TabStop = false;
            this.gbResults.Text = "Results";
            // 
            // tbErr
            // 
            this.tbErr.Location = new System.Drawing.Point(79, 107);
            this.tbErr.MaxLength = 100;
            this.tbErr.Name = "tbErr";
            this.tbErr.ReadOnly = true;
            this.tbErr.Size = new System.Drawing.Size(71, 20);
            this.tbErr.TabIndex = 7;
            // 
            // tbSucc
            // 
            this.tbSucc.Location = new System.Drawing.Point(79, 78);
            this.tbSucc.MaxLength = 100;
            this.tbSucc.Name = "tbSucc";
            this.tbSucc.ReadOnly = true;
            this.tbSucc.Size = new System.Drawing.Size(71, 20);
            this.tbSucc.TabIndex = 6;
            // 
            // lbErr
            // 
            this.lbErr.AutoSize = true;
            this.lbErr.Location = new System.Drawing.Point(18, 111);
            this.lbErr.Name = "lbErr";
            this.lbErr.Size = new System.Drawing.Size(29, 13);
            this.lbErr.TabIndex = 5;
            this.lbErr.Text = "Error";
            // 
            // lbSucc
            // 
            this.lbSucc.AutoSize = true;
            this.lbSucc.Location = new System.Drawing.Point(15, 82);
            this.lbSucc.Name = "lbSucc";
            this.lbSucc.Size = new System.Drawing.Size(48, 13);
            this.lbSucc.TabIndex = 4;
            this.lbSucc.Text = "Success";
            // 
            // tbResp
            // 
            this.tbResp.Location = new System.Drawing.Point(79, 49);
            this.tbResp.MaxLength = 3;
            this.tbResp.Name = "tbResp";
            this.tbResp.ReadOnly = true;
            this.tbResp.Size = new System.Drawing.Size(71, 20);
            this.tbResp.TabIndex = 3;
            // 
            // lbResp
            // 
            this.lbResp.AutoSize = true;
            this.lbResp.Location = new System.Drawing.Point(13, 53);
            this.lbResp.Name = "lbResp";
            this.lbResp.Size = new System.Drawing.Size(64, 13);
            this.lbResp.TabIndex = 2;
            this.lbResp.Text = "Responding";
            // 
            // tbMax
            // 
            this.tbMax.Location = new System.Drawing.Point(79, 20);
            this.tbMax.MaxLength = 3;
            this.tbMax.Name = "tbMax";
            this.tbMax.ReadOnly = true;
            this.tbMax.Size = new System.Drawing.Size(71, 20);
            this.tbMax.TabIndex = 1;
            // 
            // lbMax
            // 
            this.lbMax.AutoSize = true;
            this.lbMax.Location = new System.Drawing.Point(15, 24);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(27, 13);
            this.lbMax.TabIndex = 0;
            this.lbMax.Text = "Max";
            // 
            // cbSwitchProg
            // 
            this.cbSwitchProg.AutoSize = true;
            this.cbSwitchProg.Location = new System.Drawing.Point(12, 25);
            this.cbSwitchProg.Name = "cbSwitchProg";
            this.cbSwitchProg.Size = new System.Drawing.Size(73, 17);
            this.cbSwitchProg.TabIndex = 10;
            this.cbSwitchProg.Text = "Automatic";
            this.cbSwitchProg.UseVisualStyleBackColor = true;
            // 
            // switchProgGroupBox
            // 
            this.switchProgGroupBox.Controls.Add(this.cbSwitchProg);
            this.switchProgGroupBox.Location = new System.Drawing.Point(395, 11);
            this.switchProgGroupBox.Name = "switchProgGroupBox";
            this.switchProgGroupBox.Size = new System.Drawing.Size(96, 60);
            this.switchProgGroupBox.TabIndex = 11;
            this.switchProgGroupBox.TabStop = false;
            this.switchProgGroupBox.Text = "Switch Prog";
            // 
            // FlashingManagerWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(723, 440);
            this.Controls.Add(this.switchProgGroupBox);
            this.Controls.Add(this.gbResults);
            this.Controls.Add(this.progrinfogroup);
            this.Controls.Add(this.platformsgroupBox);
            this.Controls.Add(this.closebutton);
            this.Controls.Add(this.flashingbutton);
            this.Controls.Add(this.firmwaregroupbox);
            this.Controls.Add(this.flashingprogressBar);
            this.Controls.Add(this.serialgroupbox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FlashingManagerWindow";
            this.Text = "Flashing Manager tool";
            this.Load += new System.EventHandler(this.FlashingManagerWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlashingManagerWindow_FormClosing);
            this.serialgroupbox.ResumeLayout(false);
            this.serialgroupbox.PerformLayout();
            this.firmwaregroupbox.ResumeLayout(false);
            this.firmwaregroupbox.PerformLayout();
            this.platformsgroupBox.ResumeLayout(false);
            this.progrinfogroup.ResumeLayout(false);
            this.gbmodresp.ResumeLayout(false);
            this.viagroup.ResumeLayout(false);
            this.viagroup.PerformLayout();
            this.radiogroup.ResumeLayout(false);
            this.radiogroup.PerformLayout();
            this.gbResults.ResumeLayout(false);
            this.gbResults.PerformLayout();
            this.switchProgGroupBox.ResumeLayout(false);
            this.switchProgGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds the window for the local serial link. _iConnection 0 sends every handler down its
        /// COM-port path and leaves the Automatic group enabled, and both reply queues come from
        /// their types' static Instance properties.
        /// </summary>
        public FlashingManagerWindow(int technology)
        {
            InitializeComponent();
            this._technology = technology;
            this._strSerialList = null;
            this._strplatformlist = null;
            this._flashingSerialMgr = null;
            flashingQueue = ConfigWizardQueueZigBee.Instance;
            flashingQueue_XE = ConfigWizardQueueMeshLite.Instance;
            ChangeStatusSwitchProgGroupBox(true);
            this._socket = null;
            this._iConnection = 0;
        }

        /// <summary>
        /// Builds the window for a socket link. connection is stored as given, and the handlers
        /// take the socket paths only when it equals 1. The COM box and Automatic group are
        /// disabled because Load lists no ports on this link and every probe reads the selected COM
        /// entry.
        /// </summary>
        public FlashingManagerWindow(int technology, int connection, Socket sock)
        {
            InitializeComponent();
            this._technology = technology;
            this._strSerialList = null;
            this._strplatformlist = null;
            this._flashingSerialMgr = null;
            flashingQueue = ConfigWizardQueueZigBee.Instance;
            flashingQueue_XE = ConfigWizardQueueMeshLite.Instance;
            ChangeStatusSwitchProgGroupBox(false);
            this._iConnection = connection;
            this._socket = sock;
            comportbox.Enabled = false;
        }

        /// <summary>
        /// Resets every control to its starting state, loads the platform names for the current
        /// technology and lists the COM ports on the local link only. A technology matching no case
        /// leaves the platform list empty, so no platform can be chosen and Flashing stays
        /// disabled.
        /// </summary>
        public void FlashingManagerWindow_Load(object sender, System.EventArgs e)
        {
            Icon = ZentaNex.Properties.Resources.JalvemexIco;

            //VISIBLE initialization
            serialgroupbox.Visible = true;
            serialgroupbox.Enabled = true;
            comportbox.Visible = true;
            comportlabel.Visible = true;
            firmwaregroupbox.Visible = true;
            firmwaregroupbox.Enabled = true;
            openfilebutton.Visible = true;
            openfilebutton.Enabled = false;
            platformsgroupBox.Visible = true;
            progrinfogroup.Visible = true;

            // Checking the local option raises rbserialprog_CheckedChanged, which copes with the
            // empty platform selection at this point and clears the radio inputs.
            rbserialprog.Checked = true;
            rbradioprog.Checked = false;
            rbradioprog.Enabled = false;
            tbserialnumber.Enabled = false;
            lbserialnumb.Enabled = false;
            tbmaxmod.Enabled = false;
            lbmaxmod.Enabled = false;
            rbbroadcast.Checked = false;
            rbbroadcast.Enabled = false;
            rbunicast.Checked = false;
            rbunicast.Enabled = false;
            cbmodresp.Items.Clear();
            gbmodresp.Visible = false;
            gbResults.Visible = false;
            gbmodresp.Enabled = false;
            gbResults.Enabled = false;
            flashingbutton.Enabled = false;
            closebutton.Enabled = true;
            flashingprogressBar.Visible = true;
            flashingprogressBar.Enabled = true;

            // The results groups hidden inside some cases are overridden by the last four lines of
            // this method, which always leave both groups visible and disabled.
            switch (GetTechnology())
            {
                case ((int)CommonTechnology.ZigBeeTechnology):
                    _strplatformlist = Platforms.GetZBPlatforms();
                    rbradioprog.Enabled = false;
                    gbmodresp.Visible = false;
                    gbResults.Visible = false;
                    cbplatform.Items.AddRange(_strplatformlist);
                    lbserialnumb.Text = "MAC Address";
                    // tbcharleft starts at the full length the unicast field needs: 16 hex
                    // characters for these platforms and 11 characters for the others.
                    // tbserialnumber_TextChanged counts it down as the user types.
                    tbcharleft.Text = "16";
                    break;
                case ((int)CommonTechnology.MWTTechnology):
                    _strplatformlist = Platforms.GetMLPlatforms();
                    gbmodresp.Visible = false;
                    gbResults.Visible = false;
                    cbplatform.Items.AddRange(_strplatformlist);
                    lbserialnumb.Text = "Serial Number";
                    tbcharleft.Text = "11";
                    break;
                case ((int)CommonTechnology.MBusTechnology):
                    _strplatformlist = Platforms.GetMBPlatforms();
                    cbplatform.Items.AddRange(_strplatformlist);
                    lbserialnumb.Text = "Serial Number";
                    tbcharleft.Text = "11";
                    break;
                case ((int)CommonTechnology.SATTechnology):
                    _strplatformlist = Platforms.GetSOPlatforms();
                    cbplatform.Items.AddRange(_strplatformlist);
                    lbserialnumb.Text = "Serial Number";
                    tbcharleft.Text = "11";
                    break;
                default:
                    break;
            }

            // Ports are sorted ordinally, so COM1, COM10 and COM2 come in that order, and the
            // first one is preselected. On the socket link the list stays empty, and on the local
            // link with no ports at all flashingbutton_Click stops at its port check.
            _strSerialList = SerialPort.GetPortNames();
            if ((_strSerialList.Length > 0) && (_iConnection == 0))
            {
                comportbox.Items.Clear();
                Array.Sort(_strSerialList, StringComparer.Ordinal);
                comportbox.Items.AddRange(_strSerialList);
                comportbox.SelectedIndex = 0;
            }

            gbmodresp.Visible = true;
            gbmodresp.Enabled = false;
            gbResults.Visible = true;
            gbResults.Enabled = false;
        }

        /// <summary>
        /// Returns the technology code stored by the constructor; every manager and the platform
        /// list depend on it.
        /// </summary>
        public int GetTechnology()
        {
            return this._technology;
        }

        /// <summary>
        /// Lets the user pick a firmware file and then decides whether Flashing may be enabled,
        /// repeating the checks the option handlers make. Earlier results are cleared even if the
        /// dialog is cancelled, and a cancelled dialog leaves the path and the button as they were.
        /// </summary>
        private void openfilebutton_Click(object sender, System.EventArgs e)
        {
            ModulesRespondingClearing(cbmodresp);
            ResultsClearing();
            if (ofdFirmware.ShowDialog() == DialogResult.OK)
            {
                filepath.Text = ofdFirmware.FileName;
                filepath.Refresh();
                if (IsPlatformSelected())
                {
                    // Local programming needs nothing more. Remote programming needs a module
                    // count in broadcast mode or address text in unicast mode. Example: remote,
                    // unicast, address 1234 on a ZE51 platform passes here but stays disabled
                    // below because the length is not 16.
                    if (rbserialprog.Checked || (rbradioprog.Checked && ((rbbroadcast.Checked && tbmaxmod.Text != "") || (rbunicast.Checked && tbserialnumber.Text != ""))))
                    {
                        // Unicast also demands the exact address length of the platform family; a
                        // platform in neither list leaves the button as it was.
                        if (rbunicast.Checked)
                        {
                            switch (MappingPlatform(cbplatform.SelectedItem.ToString()))
                            {
                                case (int)ProductIndexes.ZE51_WA:
                                case (int)ProductIndexes.ZE51_IA:
                                case (int)ProductIndexes.ZE61_WA:
                                case (int)ProductIndexes.ZE61_IA:
                                    // ZE51/ZE61 unicast addresses are 16 hex characters; anything
                                    // shorter keeps Flashing off.
                                    if (filepath.Text != "" && tbserialnumber.Text.Length == 16)
                                    {
                                        flashingbutton.Enabled = true;
                                    }
                                    else
                                    {
                                        flashingbutton.Enabled = false;
                                    }
                                    break;
                                case (int)ProductIndexes.NE50_868_Mesh:
                                case (int)ProductIndexes.NE50_433_Mesh:
                                case (int)ProductIndexes.NE70_868_Mesh:
                                case (int)ProductIndexes.ME50_868_WMbus:
                                case (int)ProductIndexes.ME50_169_WMbus:
                                case (int)ProductIndexes.ME70_169_WMbus:
                                case (int)ProductIndexes.LE50_868_SO:
                                case (int)ProductIndexes.LE50_433_SO:
                                case (int)ProductIndexes.LE70_868_SO:
                                case (int)ProductIndexes.LE70_915_SO:
                                case (int)ProductIndexes.LE51_868_SO:
                                case (int)ProductIndexes.LT70_868_SO:
                                    // The XE50-family serial numbers are 11 characters long.
                                    if (filepath.Text != "" && tbserialnumber.Text.Length == 11)
                                    {
                                        flashingbutton.Enabled = true;
                                    }
                                    else
                                    {
                                        flashingbutton.Enabled = false;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            flashingbutton.Enabled = true;
                        }
                    }
                    else
                    {
                        flashingbutton.Enabled = false;
                    }
                }
                else
                {
                    flashingbutton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Closing passes through FlashingManagerWindow_FormClosing, which cancels it while any run
        /// flag is set.
        /// </summary>
        private void closebutton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on the UI thread and starts one flashing job for the selected platform. After the
        /// two input checks it locks the controls, so every later early return has to restore them,
        /// as each error branch does. Each case either returns with the controls restored or starts
        /// a worker and a progress thread and returns with the controls still locked; the progress
        /// thread unlocks them when the job ends. Probing and bootloader requests run synchronously
        /// here, so the window is blocked for their timeouts.
        /// </summary>
        private void flashingbutton_Click(object sender, System.EventArgs e)
        {
            string tmporport;
            string comport;

            string strAddress = "";
            int maxmod = 0;
            // Eight-byte destination and source addresses for FlashingZExxMgr; both stay zero for
            // local programming.
            byte[] iaddress = new byte[8];
            byte[] source_addr = new byte[8];
            // Two-byte bootloader version from getBootloaderVersion: element 0 comes from reply
            // byte 28 and element 1 from reply byte 27, and the ZE cases choose their path from
            // this pair.
            byte[] bData = new byte[2];
            // Holds the eight two-character hex pairs cut from a unicast ZE address before they
            // are parsed.
            string[] splitted = new string[8];
            int val = 0;
            bool answer = false;
            string strplatform;
            bool result = false;
            // Starts at -1 so the socket-draining loops run at least once.
            int result_poll = -1;
            byte[] poll = new byte[1];
            bool switchprog = false;

            if (!IsPlatformSelected())
            {
                System.Windows.Forms.MessageBox.Show("Please Select Platform", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // Checked before any control is disabled, so nothing has to be given back.
            if (_iConnection == 0 && comportbox.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("No serial port selected", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            ProgressBar(0, flashingprogressBar);

            // Locks the buttons, the platform, port and module groups, the Automatic group and the
            // radio group for the run. The restore blocks below re-enable the first two as a whole
            // and re-enable the radio group only when rbradioprog is checked, which they learn
            // through RadioButtonCheckReading and callbackString1.
            ChangeStatusAllButton(false);
            ChangeStatusAllGroupBox(false);
            ChangeStatusSwitchProgGroupBox(false);
            ChangeStatusRadioGroupBox(false);
            ModulesRespondingClearing(cbmodresp);
            ResultsClearing();
            ProgressBar(0, flashingprogressBar);
            
            // Serial settings handed to the serial-side managers; on the socket link none of its
            // fields is set here, and the managers receive _socket instead.
            SerialInfoFlashingStruct tempStr = new SerialInfoFlashingStruct();
            
            if (_iConnection == 0)
            {
                // Fixed line settings for every serial manager run: 115200 baud, 8 data bits, and
                // zero for the DTR, parity and stop-bit fields.
                tempStr.baudrate = 115200;
                tempStr.bytezize = 8;
                tempStr.fdtrcontrol = 0;
                tempStr.parity = 0;
                tempStr.stopbits = 0;
                tmporport = comportbox.Items[comportbox.SelectedIndex].ToString();
                // Takes the digits that end the port name, so COM12 becomes 12 (and /dev/ttyUSB0
                // 0 under Mono). This only runs for the local link, so on the socket link tempStr
                // keeps its default values.
                comport = System.Text.RegularExpressions.Regex.Match(tmporport, @"\d+$").Value;
                tempStr.serialcom = int.Parse(comport);
            }
            // cbplatform's display text; MappingPlatform turns it into a ProductIndexes value for
            // the switch, and text it does not know maps to 0.
            strplatform = cbplatform.SelectedItem.ToString();
           
            // The cases group platforms by manager: the XE50-family cases use FlashingXE50Mgr,
            // ZE51 and ZE61 use FlashingZExxMgr or FlashingSerialMgr depending on the bootloader
            // version, ZE50 and ZE60 use FlashingSerialMgr after a version check, and every other
            // value uses FlashingSerialMgr directly.
            switch (MappingPlatform(strplatform))
            {
                case (int)ProductIndexes.NE50_868_Mesh:
                case (int)ProductIndexes.ME50_868_WMbus:
                case (int)ProductIndexes.LE50_868_SO:
                    // The firmware check takes the last path segment and keeps the text before its
                    // first dot. Example: C:\fw\GC.B00.01.06.hex gives GC.B00.01.06.hex and then
                    // GC. Both separators are split, so forward-slash paths work the same way.
                    string[] helpstring = filepath.Text.Split('\\', '/');
                    int j5 = filepath.Text.Split('\\', '/').Length - 1;
                    string tempfw1 = helpstring[j5].Split('.')[0];
                    // The prompt appears unless the prefix is GC, or the platform is NE50_868_Mesh
                    // and the file name is exactly one of the two listed .hex names. So
                    // ME50_868_WMbus and LE50_868_SO accept only GC, NE50_868_Mesh also accepts
                    // those two files, and answering Yes goes on regardless.
                    if ((tempfw1 != "GC") && (((helpstring[j5] != "Sniffer_XE50_RSSI3.hex") 
                        && (helpstring[j5] != "Sniffer_XE50_RSSI255.hex")) || 
                        (MappingPlatform(strplatform) != (int)ProductIndexes.NE50_868_Mesh)))
                    {
                        DialogResult dr = MessageBox.Show("Firmware version is not correct\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                        if (dr != DialogResult.Yes)
                        {
                            // Declining restores the locked controls: the Automatic group only on
                            // the local link, and the radio group only when remote programming is
                            // selected.
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 0)
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }                            
                            return;
                        }
                    }

                    // Address text and module count for FlashingXE50Mgr. Local programming uses
                    // eleven zeros and one module, broadcast uses eleven ones and the count in
                    // tbmaxmod, and unicast uses the typed serial number with one module. tbmaxmod
                    // holds at most three digits, so the count lies between 0 and 999.
                    if (rbserialprog.Checked)
                    {
                        strAddress = "00000000000";
                        maxmod = 1;
                    }
                    if (rbradioprog.Checked)
                    {
                        if (rbbroadcast.Checked)
                        {
                            strAddress = "11111111111";
                            maxmod = Convert.ToInt32(tbmaxmod.Text);
                        }
                        else if (rbunicast.Checked)
                        {
                            strAddress = tbserialnumber.Text;
                            maxmod = 1;
                        }
                    }

                    // Cleared so a manager from an earlier run is never reused; both branches
                    // below build a new one.
                    _flashingXE50Mgr = null;
                    if (_iConnection == 0)
                    {
                        // With Automatic checked on the local link, the module is first switched
                        // into its bootloader by probing the port with the protocol that matches
                        // the platform. If that probe fails, the user is asked whether to try the
                        // other protocols, which can take long; Yes tries them in turn, No
                        // restores the controls and returns. Once Yes is given, flashing goes
                        // ahead whatever the fallback probes return.
                        if (cbSwitchProg.Checked)
                        {
                            // NE50_868_Mesh probes with connectForBootloaderCommand_ML first, then
                            // WMbus, then SO; only one of the three platform checks in this case
                            // can match.
                            if (MappingPlatform(strplatform) == (int)ProductIndexes.NE50_868_Mesh)
                            {
                                result = connectForBootloaderCommand_ML();
                                if (result == false)
                                {
                                    DialogResult dr = MessageBox.Show("Due to the configuration of the module the Automatic Switch Prog may take a long time\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                                    if (dr == DialogResult.Yes)
                                    {
                                        result = connectForBootloaderCommand_WMbus();
                                        if (!result)
                                        {
                                            result = connectForBootloaderCommand_SO();
                                        }
                                    }
                                    else
                                    {
                                        ChangeStatusAllButton(true);
                                        ChangeStatusAllGroupBox(true);
                                        ChangeStatusSwitchProgGroupBox(true);
                                        RadioButtonCheckReading(rbradioprog);
                                        if (callbackString1 == "true")
                                        {
                                            ChangeStatusRadioGroupBox(true);
                                        }
                                        else
                                        {
                                            ChangeStatusRadioGroupBox(false);
                                        }                                        
                                        return;
                                    }
                                }
                            }
                            // ME50_868_WMbus probes with connectForBootloaderCommand_WMbus first,
                            // then ML, then SO.
                            if (MappingPlatform(strplatform) == (int)ProductIndexes.ME50_868_WMbus)
                            {
                                result = connectForBootloaderCommand_WMbus();
                                if (result == false)
                                {
                                    DialogResult dr = MessageBox.Show("Due to the configuration of the module the Automatic Switch Prog may take a long time\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                                    if (dr == DialogResult.Yes)
                                    {
                                        result = connectForBootloaderCommand_ML();
                                        if (!result)
                                        {
                                            result = connectForBootloaderCommand_SO();
                                        }
                                    }
                                    else
                                    {
                                        ChangeStatusAllButton(true);
                                        ChangeStatusAllGroupBox(true);
                                        ChangeStatusSwitchProgGroupBox(true);
                                        RadioButtonCheckReading(rbradioprog);
                                        if (callbackString1 == "true")
                                        {
                                            ChangeStatusRadioGroupBox(true);
                                        }
                                        else
                                        {
                                            ChangeStatusRadioGroupBox(false);
                                        }                                        
                                        return;
                                    }
                                }
                            }
                            // LE50_868_SO probes with connectForBootloaderCommand_SO first, then
                            // ML, then WMbus. The SO probe can try up to 288 port setups before it
                            // gives up.
                            if (MappingPlatform(strplatform) == (int)ProductIndexes.LE50_868_SO)
                            {
                                result = connectForBootloaderCommand_SO();
                                if (result == false)
                                {
                                    DialogResult dr = MessageBox.Show("Due to the configuration of the module the Automatic Switch Prog may take a long time\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                                    if (dr == DialogResult.Yes)
                                    {
                                        result = connectForBootloaderCommand_ML();
                                        if (!result)
                                        {
                                            result = connectForBootloaderCommand_WMbus();
                                        }
                                    }
                                    else
                                    {
                                        ChangeStatusAllButton(true);
                                        ChangeStatusAllGroupBox(true);
                                        ChangeStatusSwitchProgGroupBox(true);
                                        RadioButtonCheckReading(rbradioprog);
                                        if (callbackString1 == "true")
                                        {
                                            ChangeStatusRadioGroupBox(true);
                                        }
                                        else
                                        {
                                            ChangeStatusRadioGroupBox(false);
                                        }                                        
                                        return;
                                    }
                                }
                            }
                        }

                        // switchprog tells the manager that Automatic was on; only the serial
                        // constructor takes it, since the socket link never probes a port.
                        if (cbSwitchProg.Checked)
                        {
                            switchprog = true;
                        }
                        // Serial construction: the manager gets the fixed settings in tempStr
                        // rather than smSerial, and every probe above has already closed its own
                        // session.
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr, strAddress, maxmod, switchprog);
                    }
                    else
                    {
                        // Socket construction: the manager gets _socket and no switch flag.
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, _socket, strAddress, maxmod);
                    }

                    // Both threads read the manager field, so it is fully built before they are
                    // created.
                    _thXE50Flashing = new Thread(FlashingXE50ThreadManager);
                    _thProgressBarXE50 = new Thread(ProgressBarXE50ThreadManager);
                    // Handlers are attached before the worker starts, so an event raised as soon
                    // as flashing begins still clears the flags.
                    _flashingXE50Mgr.FlashingError += MgrFlashingXE50Error;
                    _flashingXE50Mgr.FlashingFinished += MgrFlashingXE50Finished;

                    // Both flags are raised before either thread starts; if they were raised after
                    // Start, the progress loop could see false first and end at once.
                    _bthXE50Flashing = true;
                    _bthProgressBarXE50 = true;
                    _thXE50Flashing.Start();
                    // The UI thread blocks for these 2 s, so the window neither repaints nor
                    // reacts until the progress thread is started.
                    Thread.Sleep(2000);
                    _thProgressBarXE50.Start();
                    break;
                case (int)ProductIndexes.NE50_433_Mesh:
                case (int)ProductIndexes.LE50_433_SO:
                    // Same flow as the case above with the prefix GD: the file name must start
                    // with GD before its first dot.
                    string[] helpstring1 = filepath.Text.Split('\\', '/');
                    int j4 = filepath.Text.Split('\\', '/').Length - 1;
                    string tempfw2 = helpstring1[j4].Split('.')[0];
                    if (tempfw2 != "GD")
                    {
                        DialogResult dr = MessageBox.Show("Firmware version is not correct\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                        if (dr != DialogResult.Yes)
                        {
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 0)
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }                            
                            return;
                        }
                    }

                    // Same address and count rules as the case above.
                    if (rbserialprog.Checked)
                    {
                        strAddress = "00000000000";
                        maxmod = 1;
                    }
                    if (rbradioprog.Checked)
                    {
                        if (rbbroadcast.Checked)
                        {
                            strAddress = "11111111111";
                            maxmod = Convert.ToInt32(tbmaxmod.Text);
                        }
                        else if (rbunicast.Checked)
                        {
                            strAddress = tbserialnumber.Text;
                            maxmod = 1;
                        }
                    }

                    _flashingXE50Mgr = null;
                    if (_iConnection == 0)
                    {
                        if (cbSwitchProg.Checked)
                        {
                            // NE50_433_Mesh probes ML first and falls back to SO; LE50_433_SO
                            // probes SO first and falls back to ML. No WMbus probe is tried for
                            // these two platforms.
                            if (MappingPlatform(strplatform) == (int)ProductIndexes.NE50_433_Mesh)
                            {
                                result = connectForBootloaderCommand_ML();
                                if (result == false)
                                {
                                    DialogResult dr = MessageBox.Show("Due to the configuration of the module the Automatic Switch Prog may take a long time\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                                    if (dr == DialogResult.Yes)
                                    {
                                        result = connectForBootloaderCommand_SO();
                                    }
                                    else
                                    {
                                        ChangeStatusAllButton(true);
                                        ChangeStatusAllGroupBox(true);
                                        ChangeStatusSwitchProgGroupBox(true);
                                        RadioButtonCheckReading(rbradioprog);
                                        if (callbackString1 == "true")
                                        {
                                            ChangeStatusRadioGroupBox(true);
                                        }
                                        else
                                        {
                                            ChangeStatusRadioGroupBox(false);
                                        }                                        
                                        return;
                                    }
                                }
                            }
                            if (MappingPlatform(strplatform) == (int)ProductIndexes.LE50_433_SO)
                            {
                                result = connectForBootloaderCommand_SO();
                                if (result == false)
                                {
                                    DialogResult dr = MessageBox.Show("Due to the configuration of the module the Automatic Switch Prog may take a long time\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                                    if (dr == DialogResult.Yes)
                                    {
                                        result = connectForBootloaderCommand_ML();
                                    }
                                    else
                                    {
                                        ChangeStatusAllButton(true);
                                        ChangeStatusAllGroupBox(true);
                                        ChangeStatusSwitchProgGroupBox(true);
                                        RadioButtonCheckReading(rbradioprog);
                                        if (callbackString1 == "true")
                                        {
                                            ChangeStatusRadioGroupBox(true);
                                        }
                                        else
                                        {
                                            ChangeStatusRadioGroupBox(false);
                                        }                                        
                                        return;
                                    }
                                }
                            }
                        }
                        if (cbSwitchProg.Checked)
                        {
                            switchprog = true;
                        }
                        // Same construction as above; the two 433 platforms differ from the 868
                        // ones only in prefix and probe order.
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr, strAddress, maxmod, switchprog);
                    }
                    else
                    {
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, _socket, strAddress, maxmod);
                    }

                    _thXE50Flashing = new Thread(FlashingXE50ThreadManager);
                    _thProgressBarXE50 = new Thread(ProgressBarXE50ThreadManager);
                    _flashingXE50Mgr.FlashingError += MgrFlashingXE50Error;
                    _flashingXE50Mgr.FlashingFinished += MgrFlashingXE50Finished;

                    _bthXE50Flashing = true;
                    _bthProgressBarXE50 = true;
                    _thXE50Flashing.Start();
                    Thread.Sleep(2000);
                    _thProgressBarXE50.Start();
                    break;
                // ME50_169_WMbus needs the prefix GI.
                case (int)ProductIndexes.ME50_169_WMbus:
                    string[] helpstring2 = filepath.Text.Split('\\', '/');
                    int j3 = filepath.Text.Split('\\', '/').Length - 1;
                    string tempfw3 = helpstring2[j3].Split('.')[0];
                    if (tempfw3 != "GI")
                    {
                        DialogResult dr = MessageBox.Show("Firmware version is not correct\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                        if (dr != DialogResult.Yes)
                        {
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 0)
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }                            
                            return;
                        }
                    }

                    if (rbserialprog.Checked)
                    {
                        strAddress = "00000000000";
                        maxmod = 1;
                    }
                    if (rbradioprog.Checked)
                    {
                        if (rbbroadcast.Checked)
                        {
                            strAddress = "11111111111";
                            maxmod = Convert.ToInt32(tbmaxmod.Text);
                        }
                        else if (rbunicast.Checked)
                        {
                            strAddress = tbserialnumber.Text;
                            maxmod = 1;
                        }
                    }

                    _flashingXE50Mgr = null;
                    if (_iConnection == 0)
                    {
                        // Its Automatic probe runs connectForBootloaderCommand_WMbus alone, with
                        // no fallback prompt, and flashing starts whatever that probe returns.
                        if (cbSwitchProg.Checked && (MappingPlatform(strplatform) == (int)ProductIndexes.ME50_169_WMbus))
                        {
                            result = connectForBootloaderCommand_WMbus();                            
                        }
                        if (cbSwitchProg.Checked)
                        {
                            switchprog = true;
                        }
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr, strAddress, maxmod, switchprog);
                    }
                    else
                    {
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, _socket, strAddress, maxmod);
                    }

                    _thXE50Flashing = new Thread(FlashingXE50ThreadManager);
                    _thProgressBarXE50 = new Thread(ProgressBarXE50ThreadManager);
                    _flashingXE50Mgr.FlashingError += MgrFlashingXE50Error;
                    _flashingXE50Mgr.FlashingFinished += MgrFlashingXE50Finished;

                    _bthXE50Flashing = true;
                    _bthProgressBarXE50 = true;
                    _thXE50Flashing.Start();
                    Thread.Sleep(2000);
                    _thProgressBarXE50.Start();
                    break;
                // ME70_169_WMbus needs the prefix GL and otherwise follows the ME50_169_WMbus
                // case.
                case (int)ProductIndexes.ME70_169_WMbus:
                    string[] helpstring3 = filepath.Text.Split('\\', '/');
                    int j2 = filepath.Text.Split('\\', '/').Length - 1;
                    string tempfw4 = helpstring3[j2].Split('.')[0];
                    if (tempfw4 != "GL")
                    {
                        DialogResult dr = MessageBox.Show("Firmware version is not correct\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                        if (dr != DialogResult.Yes)
                        {
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 0)
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }                            
                            return;
                        }
                    }

                    if (rbserialprog.Checked)
                    {
                        strAddress = "00000000000";
                        maxmod = 1;
                    }
                    if (rbradioprog.Checked)
                    {
                        if (rbbroadcast.Checked)
                        {
                            strAddress = "11111111111";
                            maxmod = Convert.ToInt32(tbmaxmod.Text);
                        }
                        else if (rbunicast.Checked)
                        {
                            strAddress = tbserialnumber.Text;
                            maxmod = 1;
                        }
                    }

                    _flashingXE50Mgr = null;
                    if (_iConnection == 0)
                    {
                        if (cbSwitchProg.Checked && (MappingPlatform(strplatform) == (int)ProductIndexes.ME70_169_WMbus))
                        {
                            result = connectForBootloaderCommand_WMbus();
                        }
                        if (cbSwitchProg.Checked)
                        {
                            switchprog = true;
                        }
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr, strAddress, maxmod, switchprog);
                    }
                    else
                    {
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, _socket, strAddress, maxmod);
                    }

                    _thXE50Flashing = new Thread(FlashingXE50ThreadManager);
                    _thProgressBarXE50 = new Thread(ProgressBarXE50ThreadManager);
                    _flashingXE50Mgr.FlashingError += MgrFlashingXE50Error;
                    _flashingXE50Mgr.FlashingFinished += MgrFlashingXE50Finished;

                    _bthXE50Flashing = true;
                    _bthProgressBarXE50 = true;
                    _thXE50Flashing.Start();
                    Thread.Sleep(2000);
                    _thProgressBarXE50.Start();
                    break;
                // These four platforms accept the prefixes GJ, GO or GP. Example: GO.B00.hex
                // passes, while go.B00.hex prompts, because the comparison is case-sensitive.
                case (int)ProductIndexes.LE70_868_SO:
                case (int)ProductIndexes.LE70_915_SO:
                case (int)ProductIndexes.LE51_868_SO:
                case (int)ProductIndexes.LT70_868_SO:
                    string[] helpstring4 = filepath.Text.Split('\\', '/');
                    int j1 = filepath.Text.Split('\\', '/').Length - 1;
                    string tempfw5 = helpstring4[j1].Split('.')[0];
                    if (tempfw5 != "GJ" && tempfw5 != "GO" && tempfw5 != "GP")
                    {
                        DialogResult dr = MessageBox.Show("Firmware version is not correct\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                        if (dr != DialogResult.Yes)
                        {
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 0)
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }                            
                            return;
                        }
                    }

                    if (rbserialprog.Checked)
                    {
                        strAddress = "00000000000";
                        maxmod = 1;
                    }
                    if (rbradioprog.Checked)
                    {
                        if (rbbroadcast.Checked)
                        {
                            strAddress = "11111111111";
                            maxmod = Convert.ToInt32(tbmaxmod.Text);
                        }
                        else if (rbunicast.Checked)
                        {
                            strAddress = tbserialnumber.Text;
                            maxmod = 1;
                        }
                    }

                    _flashingXE50Mgr = null;
                    if (_iConnection == 0)
                    {
                        if (cbSwitchProg.Checked)
                        {
                            // For these platforms the SO probe comes first, then, after
                            // confirmation, ML and WMbus.
                            if (MappingPlatform(strplatform) == (int)ProductIndexes.LE70_868_SO || MappingPlatform(strplatform) == (int)ProductIndexes.LE70_915_SO || MappingPlatform(strplatform) == (int)ProductIndexes.LE51_868_SO || MappingPlatform(strplatform) == (int)ProductIndexes.LT70_868_SO)
                            {
                                result = connectForBootloaderCommand_SO();
                                if (result == false)
                                {
                                    DialogResult dr = MessageBox.Show("Due to the configuration of the module the Automatic Switch Prog may take a long time\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                                    if (dr == DialogResult.Yes)
                                    {
                                        result = connectForBootloaderCommand_ML();
                                        if (!result)
                                        {
                                            result = connectForBootloaderCommand_WMbus();
                                        }
                                    }
                                    else
                                    {
                                        ChangeStatusAllButton(true);
                                        ChangeStatusAllGroupBox(true);
                                        ChangeStatusSwitchProgGroupBox(true);
                                        RadioButtonCheckReading(rbradioprog);
                                        if (callbackString1 == "true")
                                        {
                                            ChangeStatusRadioGroupBox(true);
                                        }
                                        else
                                        {
                                            ChangeStatusRadioGroupBox(false);
                                        }                                        
                                        return;
                                    }
                                }
                            }
                        }
                        if (cbSwitchProg.Checked)
                        {
                            switchprog = true;
                        }
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr, strAddress, maxmod, switchprog);
                    }
                    else
                    {
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, _socket, strAddress, maxmod);
                    }

                    _thXE50Flashing = new Thread(FlashingXE50ThreadManager);
                    _thProgressBarXE50 = new Thread(ProgressBarXE50ThreadManager);
                    _flashingXE50Mgr.FlashingError += MgrFlashingXE50Error;
                    _flashingXE50Mgr.FlashingFinished += MgrFlashingXE50Finished;

                    _bthXE50Flashing = true;
                    _bthProgressBarXE50 = true;
                    _thXE50Flashing.Start();
                    Thread.Sleep(2000);
                    _thProgressBarXE50.Start();
                    break;
                // NE70_868_Mesh accepts only the prefix GJ.
                case (int)ProductIndexes.NE70_868_Mesh:
                    string[] helpstring5 = filepath.Text.Split('\\', '/');
                    int j6 = filepath.Text.Split('\\', '/').Length - 1;
                    string tempfw6 = helpstring5[j6].Split('.')[0];
                    if (tempfw6 != "GJ")
                    {
                        DialogResult dr = MessageBox.Show("Firmware version is not correct\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                        if (dr != DialogResult.Yes)
                        {
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 0)
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                RadioButtonCheckReading(rbradioprog);
                                if (callbackString1 == "true")
                                {
                                    ChangeStatusRadioGroupBox(true);
                                }
                                else
                                {
                                    ChangeStatusRadioGroupBox(false);
                                }
                            }                            
                            return;
                        }
                    }  

                    if (rbserialprog.Checked)
                    {
                        strAddress = "00000000000";
                        maxmod = 1;
                    }
                    if (rbradioprog.Checked)
                    {
                        if (rbbroadcast.Checked)
                        {
                            strAddress = "11111111111";
                            maxmod = Convert.ToInt32(tbmaxmod.Text);
                        }
                        else if (rbunicast.Checked)
                        {
                            strAddress = tbserialnumber.Text;
                            maxmod = 1;
                        }
                    }

                    _flashingXE50Mgr = null;
                    if (_iConnection == 0)
                    {
                        // Its Automatic probe order is ML, then WMbus, then SO, as for
                        // NE50_868_Mesh.
                        if (cbSwitchProg.Checked && MappingPlatform(strplatform) == (int)ProductIndexes.NE70_868_Mesh)
                        {
                            result = connectForBootloaderCommand_ML();
                            if (result == false)
                            {
                                DialogResult dr = MessageBox.Show("Due to the configuration of the module the Automatic Switch Prog may take a long time\n\nDo you want to continue anyway?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                                if (dr == DialogResult.Yes)
                                {
                                    result = connectForBootloaderCommand_WMbus();
                                    if (!result)
                                    {
                                        result = connectForBootloaderCommand_SO();
                                    }
                                }
                                else
                                {
                                    ChangeStatusAllButton(true);
                                    ChangeStatusAllGroupBox(true);
                                    ChangeStatusSwitchProgGroupBox(true);
                                    RadioButtonCheckReading(rbradioprog);
                                    if (callbackString1 == "true")
                                    {
                                        ChangeStatusRadioGroupBox(true);
                                    }
                                    else
                                    {
                                        ChangeStatusRadioGroupBox(false);
                                    }                                    
                                    return;
                                }
                            }
                        }

                        if (cbSwitchProg.Checked)
                        {
                            switchprog = true;
                        }
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr, strAddress, maxmod, switchprog);
                    }
                    else
                    {
                        _flashingXE50Mgr = new FlashingXE50Mgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, _socket, strAddress, maxmod);
                    }

                    _thXE50Flashing = new Thread(FlashingXE50ThreadManager);
                    _thProgressBarXE50 = new Thread(ProgressBarXE50ThreadManager);
                    _flashingXE50Mgr.FlashingError += MgrFlashingXE50Error;
                    _flashingXE50Mgr.FlashingFinished += MgrFlashingXE50Finished;

                    _bthXE50Flashing = true;
                    _bthProgressBarXE50 = true;
                    _thXE50Flashing.Start();
                    Thread.Sleep(2000);
                    _thProgressBarXE50.Start();
                    break;
                // ZE51 modules. Local programming first reads the bootloader version, from the
                // serial port or through the socket after a bootloader request, and the version
                // picks FlashingZExxMgr, FlashingSerialMgr or an error. Remote programming first
                // sets up the attached radio module and reads its source address, then always uses
                // FlashingZExxMgr.
                case (int)ProductIndexes.ZE51_WA:
                case (int)ProductIndexes.ZE51_IA:
                    // rbserialprog and rbradioprog share one group, so only one of the two blocks
                    // below runs.
                    if (rbserialprog.Checked)
                    {
                        if (_iConnection == 0)
                        {
                            // With Automatic checked, connectForBootloaderCommand_ZB tries to
                            // switch the module to its bootloader and closes its own session; its
                            // result is not checked, and connect then opens a fresh session at
                            // 115200.
                            if (cbSwitchProg.Checked)
                            {
                                connectForBootloaderCommand_ZB();
                            }
                            if (connect() != -1)
                            {
                                // Empties flashingQueue of frames left from earlier sessions,
                                // waiting 500 ms for each and taking one more with a 50 ms wait
                                // per pass, so only replies to the request below are matched.
                                while ((flashingQueue.Consume(500)) != null)
                                {
                                    flashingQueue.Consume(50);
                                }
                                // The handler copies each received frame into flashingQueue, which
                                // getBootloaderVersion reads, so it is attached before the request
                                // and detached after. Removing it through a new delegate works
                                // because delegates to the same method on the same object compare
                                // equal.
                                smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing);
                                bData = getBootloaderVersion();
                                smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing);
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            // Socket link: Enter_BTL_Mode sends the two-step bootloader request
                            // with 3 s pauses, then pending bytes are read and discarded before
                            // the version request.
                            result_poll = Enter_BTL_Mode(_socket, MappingPlatform(strplatform));
                            if (result_poll != 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Flashing Error: enter bootloader mode error", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                ChangeStatusAllButton(true);
                                ChangeStatusAllGroupBox(true);
                                ChangeStatusSwitchProgGroupBox(false);
                                ChangeStatusRadioGroupBox(false);
                                return;
                            }
                            // Reset to -1 so the drain loop runs; it ends on a zero-byte read or
                            // on a socket error.
                            result_poll = -1;
                            while (result_poll != 0)
                            {
                                try
                                {
                                    result_poll = _socket.Receive(poll, 0, 1, SocketFlags.None);
                                }
                                catch (SocketException)
                                {
                                    // Would-block, pending I/O, no buffer space and timeout mean
                                    // the socket is drained; any other error means the link is
                                    // gone, and the next step fails.
                                    break;
                                }
                            }
                            // One retry: getBootloaderVersion(Socket) returns null unless it reads
                            // exactly 93 bytes starting with 0xCC, and a second failure ends the
                            // run with the controls restored.
                            bData = getBootloaderVersion(_socket);
                            if (bData == null)
                            {
                                bData = getBootloaderVersion(_socket);
                                if (bData == null)
                                {
                                    System.Windows.Forms.MessageBox.Show("Flashing Error: Get Bootloader Version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    ChangeStatusAllButton(true);
                                    ChangeStatusAllGroupBox(true);
                                    ChangeStatusSwitchProgGroupBox(false);
                                    ChangeStatusRadioGroupBox(false);
                                    return;
                                }
                            }
                        }

                        // Version pairs with element 1 equal to 1: element 0 of 7 or more
                        // continues to FlashingZExxMgr, 4 uses FlashingSerialMgr on the serial
                        // link only, and 1, 5, 6 or any other pair ends in an error. Example: {7,
                        // 1} on the local link closes the session, zeroes both addresses, sets one
                        // module and, since rbradioprog is unchecked, falls through to the
                        // FlashingZExxMgr construction below.
                        if (bData[0] >= 7 && bData[1] == 1)
                        {
                            if (_iConnection == 0)
                            {
                                // Closes this window's session before the manager is given the
                                // serial settings; on the socket link there is no session to
                                // close.
                                disconnect();
                            }
                            // The results groups are enabled because FlashingZExxMgr reports
                            // per-module results, which its worker lists after the run.
                            gbmodresp.Enabled = true;
                            gbmodresp.Visible = true;
                            gbResults.Visible = true;
                            gbResults.Enabled = true;
                            for (val = 0; val < 8; val++)
                            {
                                iaddress[val] = 0x00;
                            }
                            for (val = 0; val < 8; val++)
                            {
                                source_addr[val] = 0x00;
                            }
                            // One module, the attached one; the zero destination and source are
                            // passed to the manager unchanged.
                            maxmod = 1;

                        }
                        else if (bData[0] == 4 && bData[1] == 1)
                        {
                            // The version-4 path needs the serial port, so the socket link stops
                            // here.
                            if (_iConnection == 1)
                            {
                                System.Windows.Forms.MessageBox.Show(" Bootloader version not managed via GPRS/GSM", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                ChangeStatusAllButton(true);
                                ChangeStatusAllGroupBox(true);
                                ChangeStatusSwitchProgGroupBox(false);
                                ChangeStatusRadioGroupBox(false);
                                return;
                            }
                            disconnect();
                            gbmodresp.Enabled = false;
                            gbmodresp.Visible = true;
                            gbResults.Visible = true;
                            gbResults.Enabled = false;
                            // Flashes with only the serial settings, after the version-read
                            // session has been closed.
                            _flashingSerialMgr = new FlashingSerialMgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr);

                            _thSerialFlashing = new Thread(FlashingThreadManager);
                            _thProgressBar = new Thread(ProgressBarThreadManager);
                            _flashingSerialMgr.FlashingError += MgrFlashingError;
                            _flashingSerialMgr.FlashingFinished += MgrFlashingFinished;

                            _bthSerialFlashing = true;
                            _bthProgressBar = true;
                            _thSerialFlashing.Start();
                            Thread.Sleep(2000);
                            _thProgressBar.Start();
                            // return rather than break: the code after this if belongs to the
                            // FlashingZExxMgr path and must not run for this version.
                            return;
                        }
                        else if ((bData[0] == 1 || bData[0] == 5 || bData[0] == 6) && bData[1] == 1)
                        {
                            // The 1/5/6 branch and the final else show the same message and
                            // restore the same controls; only the local link has a session to
                            // close.
                            System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 1)
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                            }
                            ChangeStatusRadioGroupBox(false);
                            if (_iConnection == 0)
                            {
                                disconnect();
                            }
                            return;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 1)
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                            }
                            ChangeStatusRadioGroupBox(false);
                            if (_iConnection == 0)
                            {
                                disconnect();
                            }
                            return;
                        }
                    }

                    // Remote programming on the local link prepares the attached module step by
                    // step: command mode, active mode, channel, address read and data mode. Each
                    // step waits for its own reply in flashingQueue, and any failure shows the
                    // no-module message, restores the controls with the radio group enabled, and
                    // closes the session. The address read becomes source_addr.
                    if (rbradioprog.Checked)
                    {
                        if (_iConnection == 0)
                        {
                            // connect returns -1, with smSerial left null, when
                            // OpenSerialZigBee_for_flashing fails.
                            if (connect() != -1)
                            {
                                while ((flashingQueue.Consume(500)) != null)
                                {
                                    flashingQueue.Consume(50);
                                }
                                smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing);
                                answer = setCommandMode();
                                if (!answer)
                                {
                                    System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    ChangeStatusAllButton(true);
                                    ChangeStatusAllGroupBox(true);
                                    ChangeStatusSwitchProgGroupBox(false);
                                    ChangeStatusRadioGroupBox(true);
                                    disconnect();
                                    return;
                                }
                                else
                                {
                                    // Each step runs only after the previous one answered, and
                                    // every failure exit disconnects because the session is still
                                    // open at that point.
                                    answer = setActiveMode();
                                    if (!answer)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                        ChangeStatusAllButton(true);
                                        ChangeStatusAllGroupBox(true);
                                        ChangeStatusSwitchProgGroupBox(false);
                                        ChangeStatusRadioGroupBox(true);
                                        disconnect();
                                        return;
                                    }
                                    else
                                    {
                                        answer = setChannel15();
                                        if (!answer)
                                        {
                                            System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                            ChangeStatusAllButton(true);
                                            ChangeStatusAllGroupBox(true);
                                            ChangeStatusSwitchProgGroupBox(false);
                                            ChangeStatusRadioGroupBox(true);
                                            disconnect();
                                            return;
                                        }
                                        else
                                        {
                                            // getMAC returns eight zero bytes when no reply
                                            // arrives, so an all-zero address is treated as no
                                            // module.
                                            source_addr = getMAC();
                                            if (source_addr[0] == 0x00 && source_addr[1] == 0x00 && source_addr[2] == 0x00 && source_addr[3] == 0x00 && source_addr[4] == 0x00 && source_addr[5] == 0x00 && source_addr[6] == 0x00 && source_addr[7] == 0x00)
                                            {
                                                System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                                ChangeStatusAllButton(true);
                                                ChangeStatusAllGroupBox(true);
                                                ChangeStatusSwitchProgGroupBox(false);
                                                ChangeStatusRadioGroupBox(true);
                                                disconnect();
                                                return;
                                            }
                                            else
                                            {
                                                answer = setDataMode();
                                                if (!answer)
                                                {
                                                    System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                                    ChangeStatusAllButton(true);
                                                    ChangeStatusAllGroupBox(true);
                                                    ChangeStatusSwitchProgGroupBox(false);
                                                    ChangeStatusRadioGroupBox(true);
                                                    disconnect();
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                                // The session is closed before FlashingZExxMgr is built; the
                                // manager gets the serial settings and the address read here.
                                smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing);
                                disconnect();
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (_iConnection == 1)
                        {
                            // Socket link: Set_ServerOTA_ZB runs the same five steps over the
                            // socket and writes the address into source_addr, which it receives as
                            // the same array object; one full retry is allowed before the run
                            // stops.
                            if (Set_ServerOTA_ZB(_socket, source_addr) != 0)
                            {
                                if (Set_ServerOTA_ZB(_socket, source_addr) != 0)
                                {
                                    System.Windows.Forms.MessageBox.Show("Flashing Error: Setting Server OTA ZB Error --> Retry", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    ChangeStatusAllButton(true);
                                    ChangeStatusAllGroupBox(true);
                                    ChangeStatusSwitchProgGroupBox(false);
                                    ChangeStatusRadioGroupBox(true);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Any _iConnection other than 0 or 1 stops here.
                            System.Windows.Forms.MessageBox.Show("Flashing Error: Generic Error", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            ChangeStatusSwitchProgGroupBox(true);
                            ChangeStatusRadioGroupBox(true);
                            return;
                        }

                        // Broadcast: the destination is eight 0xFF bytes and the count comes from
                        // tbmaxmod.
                        if (rbbroadcast.Checked)
                        {
                            for (val = 0; val < 8; val++)
                            {
                                iaddress[val] = 0xFF;
                            }
                            maxmod = Convert.ToInt32(tbmaxmod.Text);
                        }
                        else if (rbunicast.Checked)
                        {
                            // Unicast: the 16 hex characters are split into eight pairs, and the
                            // pairs are stored in reverse. Example: 0011223344556677 gives pairs
                            // 00, 11, … 77, so iaddress[7] is 0x00 and iaddress[0] is 0x77. The
                            // loop reads exactly 16 characters, the length the unicast checks
                            // require before they enable Flashing.
                            char[] ch = tbserialnumber.Text.ToCharArray();
                            for (val = 0; val < 16; val += 2)
                            {
                                splitted[val / 2] = ch[val] + "" + ch[val + 1];
                            }
                            for (val = 0; val < 8; val++)
                            {
                                iaddress[7 - val] = Convert.ToByte(splitted[val], 16);
                            }
                            maxmod = 1;
                        }
                    }

                    // Local and socket runs differ only in the transport handed over; destination,
                    // count and source address are the same.
                    if (_iConnection == 0)
                    {
                        _flashingZExxMgr = new FlashingZExxMgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr, iaddress, maxmod, source_addr);
                    }
                    else
                    {
                        _flashingZExxMgr = new FlashingZExxMgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, _socket, iaddress, maxmod, source_addr);
                    }

                    // Thread start pattern as in the XE50 cases, with the ZExx flags and handlers.
                    _thZExxFlashing = new Thread(FlashingZExxThreadManager);
                    _thProgressBarZExx = new Thread(ProgressBarZExxThreadManager);
                    _flashingZExxMgr.FlashingError += MgrFlashingZExxError;
                    _flashingZExxMgr.FlashingFinished += MgrFlashingZExxFinished;

                    _bthZExxFlashing = true;
                    _bthProgressBarZExx = true;
                    _thZExxFlashing.Start();
                    Thread.Sleep(2000);
                    _thProgressBarZExx.Start();
                    break;
                // ZE61 modules follow the ZE51 flow, but the version mapping differs: element 0 of
                // 7 or more uses FlashingZExxMgr, 5 or 6 uses FlashingSerialMgr, and 1 or 4 is
                // refused.
                case (int)ProductIndexes.ZE61_WA:
                case (int)ProductIndexes.ZE61_IA:
                    if (rbserialprog.Checked)
                    {
                        if (_iConnection == 0)
                        {
                            if (cbSwitchProg.Checked)
                            {
                                connectForBootloaderCommand_ZB();
                            }
                            if (connect() != -1)
                            {
                                while ((flashingQueue.Consume(500)) != null)
                                {
                                    flashingQueue.Consume(50);
                                }
                                smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing);
                                bData = getBootloaderVersion();
                                smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing);
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            result_poll = Enter_BTL_Mode(_socket, MappingPlatform(strplatform));
                            if (result_poll != 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Flashing Error: enter bootloader mode error", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                ChangeStatusAllButton(true);
                                ChangeStatusAllGroupBox(true);
                                ChangeStatusSwitchProgGroupBox(false);
                                ChangeStatusRadioGroupBox(false);
                                return;
                            }
                            result_poll = -1;
                            while (result_poll != 0)
                            {
                                try
                                {
                                    result_poll = _socket.Receive(poll, 0, 1, SocketFlags.None);
                                }
                                catch (SocketException)
                                {
                                    // Would-block, pending I/O, no buffer space and timeout mean
                                    // the socket is drained; any other error means the link is
                                    // gone, and the next step fails.
                                    break;
                                }
                            }
                            bData = getBootloaderVersion(_socket);
                            if (bData == null)
                            {
                                bData = getBootloaderVersion(_socket);
                                if (bData == null)
                                {
                                    System.Windows.Forms.MessageBox.Show("Flashing Error: Get Bootloader Version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    ChangeStatusAllButton(true);
                                    ChangeStatusAllGroupBox(true);
                                    ChangeStatusSwitchProgGroupBox(false);
                                    ChangeStatusRadioGroupBox(false);
                                    return;
                                }
                            }
                        }

                        // Example: {5, 1} on the local link closes the session and starts
                        // FlashingSerialMgr, where the ZE51 case would show an error for the same
                        // pair.
                        if (bData[0] >= 7 && bData[1] == 1)
                        {
                            if (_iConnection == 0)
                            {
                                disconnect();
                            }
                            gbmodresp.Enabled = true;
                            gbmodresp.Visible = true;
                            gbResults.Visible = true;
                            gbResults.Enabled = true;
                            for (val = 0; val < 8; val++)
                            {
                                iaddress[val] = 0x00;
                            }
                            for (val = 0; val < 8; val++)
                            {
                                source_addr[val] = 0x00;
                            }
                            maxmod = 1;
                        }
                        else if ((bData[0] == 5 || bData[0] == 6) && bData[1] == 1)
                        {
                            if (_iConnection == 1)
                            {
                                System.Windows.Forms.MessageBox.Show(" Bootloader version not managed via GPRS/GSM", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                ChangeStatusAllButton(true);
                                ChangeStatusAllGroupBox(true);
                                ChangeStatusSwitchProgGroupBox(false);
                                ChangeStatusRadioGroupBox(false);
                                return;
                            }
                            disconnect();
                            gbmodresp.Enabled = false;
                            gbmodresp.Visible = true;
                            gbResults.Visible = true;
                            gbResults.Enabled = false;
                            _flashingSerialMgr = new FlashingSerialMgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr);

                            _thSerialFlashing = new Thread(FlashingThreadManager);
                            _thProgressBar = new Thread(ProgressBarThreadManager);
                            _flashingSerialMgr.FlashingError += MgrFlashingError;
                            _flashingSerialMgr.FlashingFinished += MgrFlashingFinished;

                            _bthSerialFlashing = true;
                            _bthProgressBar = true;
                            _thSerialFlashing.Start();
                            Thread.Sleep(2000);
                            _thProgressBar.Start();
                            return;
                        }
                        else if ((bData[0] == 1 || bData[0] == 4) && bData[1] == 1)
                        {
                            // Versions 1 and 4 are refused; the socket link gets the not-managed
                            // message, the serial link the no-module message and a closed session.
                            if (_iConnection == 1)
                            {
                                System.Windows.Forms.MessageBox.Show(" Bootloader version not managed via GPRS/GSM", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                ChangeStatusAllButton(true);
                                ChangeStatusAllGroupBox(true);
                                ChangeStatusSwitchProgGroupBox(false);
                                ChangeStatusRadioGroupBox(false);
                                return;
                            }
                            System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            ChangeStatusSwitchProgGroupBox(true);
                            ChangeStatusRadioGroupBox(false);
                            disconnect();
                            return;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            if (_iConnection == 1)
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                            }
                            ChangeStatusRadioGroupBox(false);
                            if (_iConnection == 0)
                            {
                                disconnect();
                            }
                            return;
                        }
                    }

                    // Remote programming is the same as in the ZE51 case.
                    if (rbradioprog.Checked)
                    {
                        if (_iConnection == 0)
                        {
                            if (connect() != -1)
                            {
                                while ((flashingQueue.Consume(500)) != null)
                                {
                                    flashingQueue.Consume(50);
                                }
                                smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing);
                                answer = setCommandMode();
                                if (!answer)
                                {
                                    System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    ChangeStatusAllButton(true);
                                    ChangeStatusAllGroupBox(true);
                                    ChangeStatusSwitchProgGroupBox(false);
                                    ChangeStatusRadioGroupBox(true);
                                    disconnect();
                                    return;
                                }
                                else
                                {
                                    answer = setActiveMode();
                                    if (!answer)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                        ChangeStatusAllButton(true);
                                        ChangeStatusAllGroupBox(true);
                                        ChangeStatusSwitchProgGroupBox(false);
                                        ChangeStatusRadioGroupBox(true);
                                        disconnect();
                                        return;
                                    }
                                    else
                                    {
                                        answer = setChannel15();
                                        if (!answer)
                                        {
                                            System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                            ChangeStatusAllButton(true);
                                            ChangeStatusAllGroupBox(true);
                                            ChangeStatusSwitchProgGroupBox(false);
                                            ChangeStatusRadioGroupBox(true);
                                            disconnect();
                                            return;
                                        }
                                        else
                                        {
                                            source_addr = getMAC();
                                            if (source_addr[0] == 0x00 && source_addr[1] == 0x00 && source_addr[2] == 0x00 && source_addr[3] == 0x00 && source_addr[4] == 0x00 && source_addr[5] == 0x00 && source_addr[6] == 0x00 && source_addr[7] == 0x00)
                                            {
                                                System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                                ChangeStatusAllButton(true);
                                                ChangeStatusAllGroupBox(true);
                                                ChangeStatusSwitchProgGroupBox(false);
                                                ChangeStatusRadioGroupBox(true);
                                                disconnect();
                                                return;
                                            }
                                            else
                                            {
                                                answer = setDataMode();
                                                if (!answer)
                                                {
                                                    System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                                    ChangeStatusAllButton(true);
                                                    ChangeStatusAllGroupBox(true);
                                                    ChangeStatusSwitchProgGroupBox(false);
                                                    ChangeStatusRadioGroupBox(true);
                                                    disconnect();
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                                smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing);
                                disconnect();
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (_iConnection == 1)
                        {
                            if (Set_ServerOTA_ZB(_socket, source_addr) != 0)
                            {
                                if (Set_ServerOTA_ZB(_socket, source_addr) != 0)
                                {
                                    System.Windows.Forms.MessageBox.Show("Flashing Error: Setting Server OTA ZB Error --> Retry", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    ChangeStatusAllButton(true);
                                    ChangeStatusAllGroupBox(true);
                                    ChangeStatusSwitchProgGroupBox(false);
                                    ChangeStatusRadioGroupBox(true);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Flashing Error: Generic Error", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            ChangeStatusAllButton(true);
                            ChangeStatusAllGroupBox(true);
                            ChangeStatusSwitchProgGroupBox(true);
                            ChangeStatusRadioGroupBox(true);
                            return;
                        }

                        if (rbbroadcast.Checked)
                        {
                            for (val = 0; val < 8; val++)
                            {
                                iaddress[val] = 0xFF;
                            }
                            maxmod = Convert.ToInt32(tbmaxmod.Text);
                        }
                        else if (rbunicast.Checked)
                        {
                            char[] chs = tbserialnumber.Text.ToCharArray();
                            for (val = 0; val < 16; val += 2)
                            {
                                splitted[val / 2] = chs[val] + "" + chs[val + 1];
                            }
                            for (val = 0; val < 8; val++)
                            {
                                iaddress[7 - val] = Convert.ToByte(splitted[val], 16);
                            }
                            maxmod = 1;
                        }
                    }

                    if (_iConnection == 0)
                    {
                        _flashingZExxMgr = new FlashingZExxMgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr, iaddress, maxmod, source_addr);
                    }
                    else
                    {
                        _flashingZExxMgr = new FlashingZExxMgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, _socket, iaddress, maxmod, source_addr);
                    }

                    _thZExxFlashing = new Thread(FlashingZExxThreadManager);
                    _thProgressBarZExx = new Thread(ProgressBarZExxThreadManager);
                    _flashingZExxMgr.FlashingError += MgrFlashingZExxError;
                    _flashingZExxMgr.FlashingFinished += MgrFlashingZExxFinished;

                    _bthZExxFlashing = true;
                    _bthProgressBarZExx = true;
                    _thZExxFlashing.Start();
                    Thread.Sleep(2000);
                    _thProgressBarZExx.Start();
                    break;
                // ZE50 and ZE60 are served on the local link only. The bootloader version is read
                // once, and only the pair {1, 1} goes on to FlashingSerialMgr; every other pair,
                // including the {0, 0} that getBootloaderVersion returns when nothing answers,
                // ends with the no-module message.
                case (int)ProductIndexes.ZE50:
                case (int)ProductIndexes.ZE60:
                    if (_iConnection == 1)
                    {
                        System.Windows.Forms.MessageBox.Show(" Bootloader version not managed via GPRS/GSM", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        ChangeStatusAllButton(true);
                        ChangeStatusAllGroupBox(true);
                        ChangeStatusSwitchProgGroupBox(false);
                        ChangeStatusRadioGroupBox(false);
                        return;
                    }

                    // These platforms do not use Automatic or remote programming, so the session
                    // is opened directly at 115200.
                    if (connect() != -1)
                    {
                        while ((flashingQueue.Consume(500)) != null)
                        {
                            flashingQueue.Consume(50);
                        }
                        smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing);
                        bData = getBootloaderVersion();
                        smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing);
                    }
                    else
                    {
                        return;
                    }

                    if (bData[0] == 1 && bData[1] == 1)
                    {
                        disconnect();
                        _flashingSerialMgr = new FlashingSerialMgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr);

                        _thSerialFlashing = new Thread(FlashingThreadManager);
                        _thProgressBar = new Thread(ProgressBarThreadManager);
                        _flashingSerialMgr.FlashingError += MgrFlashingError;
                        _flashingSerialMgr.FlashingFinished += MgrFlashingFinished;

                        _bthSerialFlashing = true;
                        _bthProgressBar = true;
                        _thSerialFlashing.Start();
                        Thread.Sleep(2000);
                        _thProgressBar.Start();
                    }
                    else if ((bData[0] == 4 || bData[0] == 5 || bData[0] == 6 || bData[0] == 7) && bData[1] == 1)
                    {
                        System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        ChangeStatusAllButton(true);
                        ChangeStatusAllGroupBox(true);
                        ChangeStatusSwitchProgGroupBox(false);
                        ChangeStatusRadioGroupBox(false);
                        disconnect();
                        return;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        ChangeStatusAllButton(true);
                        ChangeStatusAllGroupBox(true);
                        ChangeStatusSwitchProgGroupBox(false);
                        ChangeStatusRadioGroupBox(false);
                        disconnect();
                        return;
                    }
                    // Reached only after the {1, 1} branch; the other branches return.
                    break;
                // Platforms not matched above, such as ProductIndexes.Tiny_Mesh, go straight to
                // FlashingSerialMgr on the local link without a version check.
                default:
                    if (_iConnection != 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Platform not managed via GPRS/GSM", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        ChangeStatusAllButton(true);
                        ChangeStatusAllGroupBox(true);
                        ChangeStatusSwitchProgGroupBox(false);
                        ChangeStatusRadioGroupBox(false);
                        return;
                    }
                    _flashingSerialMgr = new FlashingSerialMgr(GetTechnology(), MappingPlatform(strplatform), filepath.Text, tempStr);

                    _thSerialFlashing = new Thread(FlashingThreadManager);
                    _thProgressBar = new Thread(ProgressBarThreadManager);
                    _flashingSerialMgr.FlashingError += MgrFlashingError;
                    _flashingSerialMgr.FlashingFinished += MgrFlashingFinished;

                    _bthSerialFlashing = true;
                    _bthProgressBar = true;
                    _thSerialFlashing.Start();
                    Thread.Sleep(2000);
                    _thProgressBar.Start();
                    break;
            }
        }



        /// <summary>
        /// Worker for FlashingSerialMgr: makes the flashing call with the values stored in the
        /// manager, then spins until MgrFlashingFinished or MgrFlashingError clears
        /// _bthSerialFlashing, so the thread ends only after one of those events.
        /// </summary>
        private void FlashingThreadManager()
        {
            _flashingSerialMgr.SR_SerialFlashing(this._flashingSerialMgr.GetTechnology(),
                this._flashingSerialMgr.GetPlatform(),
                this._flashingSerialMgr.GetFirmwarePath(),
                this._flashingSerialMgr.GetSerialStruct()
            );

            do
            {
            } while (_bthSerialFlashing);
        }

        /// <summary>
        /// Worker for FlashingXE50Mgr: runs one flash of up to GetMaxModules modules, waits for the
        /// Finished or Error event, then turns the packed per-module results into the Modules
        /// Responding list.
        /// </summary>
        private void FlashingXE50ThreadManager()
        {
            int ret = 0;
            // Each module takes 12 bytes in raw, 11 address bytes and one status byte. Example:
            // size 3 gives 36 bytes, and module 1's address is raw[12..22] with its status at
            // raw[23].
            int size = _flashingXE50Mgr.GetMaxModules();
            int devices = 0;
            Report[] rep = new Report[size];
            byte[] raw = new byte[size * 12];
            // The clearing helpers go through Invoke because this runs off the UI thread.
            ModulesRespondingClearing(cbmodresp);
            ResultsClearing();
            for (int index = 0; index < size; index++)
            {
                rep[index].Address = new byte[11];
                rep[index].ErrorCode = new byte[1];
            }
            Marshal.AllocHGlobal((size * 12));

            // The manager is called with its stored values; devices and raw come back by ref with
            // the number of answering modules and their packed results.
            if (_iConnection == 0)
            {
                ret = _flashingXE50Mgr.SR_XE50Flashing(
                    this._flashingXE50Mgr.GetTechnology(),
                    this._flashingXE50Mgr.GetPlatform(),
                    this._flashingXE50Mgr.GetFirmwarePath(),
                    this._flashingXE50Mgr.GetSerialStruct(),
                    this._flashingXE50Mgr.GetAddress(),
                    this._flashingXE50Mgr.GetMaxModules(),
                    ref devices,
                    ref raw
                                );
            }
            else
            {
                ret = _flashingXE50Mgr.SR_XE50Flashing(
                    this._flashingXE50Mgr.GetTechnology(),
                    this._flashingXE50Mgr.GetPlatform(),
                    this._flashingXE50Mgr.GetFirmwarePath(),
                    this._socket,
                    this._flashingXE50Mgr.GetAddress(),
                    this._flashingXE50Mgr.GetMaxModules(),
                    ref devices,
                    ref raw
                                );
            }

            // Waits for MgrFlashingXE50Finished or MgrFlashingXE50Error to clear the flag before
            // the results are read.
            do
            {
            } while (_bthXE50Flashing);

            if (_bthXE50Flashing == false)
            {
                // No answering module shows the no-module message unless the call returned -2; the
                // list update below still runs with zero entries.
                if (devices == 0 && ret!= -2)
                {
                    System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                // Unpacks only the first devices entries; the rest stay as allocated.
                for (int index2 = 0; index2 < devices; index2++)
                {
                    Buffer.BlockCopy(raw, index2 * 12, rep[index2].Address, 0, 11);
                    rep[index2].ErrorCode[0] = raw[index2 * 12 + 11];
                }
                string[] helpresponses = new string[devices];
                for (int i = 0; i < devices; i++)
                {
                    // BitConverter gives hyphenated hex, and ConvertAddress turns it back into
                    // bytes decoded as code page 1252 text, so an 11-byte address shows as 11
                    // characters. The status byte becomes two uppercase hex digits, which
                    // MappingErrorCode turns into text such as SUCCESS for 00.
                    string tempaddr = BitConverter.ToString(rep[i].Address, 0, 11);
                    string temperr = BitConverter.ToString(rep[i].ErrorCode, 0, 1);
                    string tempstraddress = ConvertAddress(tempaddr);
                    string tempstrerr = MappingErrorCode(temperr);
                    helpresponses[i] = tempstraddress + ": " + tempstrerr;
                }
                // Fills the Modules Responding list and the Results group through Invoke, since
                // this is a worker thread.
                ModulesRespondingAdding(helpresponses, cbmodresp, size);
            }
        }

        /// <summary>
        /// Worker for FlashingZExxMgr; same shape as the XE50 worker, with 9-byte entries of 8
        /// address bytes and one status byte.
        /// </summary>
        private void FlashingZExxThreadManager()
        {
            int size = _flashingZExxMgr.GetMaxModules();
            int devices = 0;
            Report[] rep = new Report[size];
            // Example: size 2 gives 18 bytes; module 1's address is raw[9..16] and its status
            // raw[17].
            byte[] raw = new byte[size * 9];

            ModulesRespondingClearing(cbmodresp);
            ResultsClearing();

            for (int index = 0; index < size; index++)
            {
                rep[index].Address = new byte[8];
                rep[index].ErrorCode = new byte[1];
            }
            Marshal.AllocHGlobal((size * 9));
            if (_iConnection == 0)
            {
                _flashingZExxMgr.SR_ZExxFlashing(this._flashingZExxMgr.GetTechnology(),
                    this._flashingZExxMgr.GetPlatform(),
                    this._flashingZExxMgr.GetFirmwarePath(),
                    this._flashingZExxMgr.GetSerialStruct(),
                    this._flashingZExxMgr.GetAddress(),
                    this._flashingZExxMgr.GetMaxModules(),
                    ref devices,
                    ref raw,
                    this._flashingZExxMgr.GetSourceAddress()
                );
            }
            else
            {
                _flashingZExxMgr.SR_ZExxFlashing(this._flashingZExxMgr.GetTechnology(),
                    this._flashingZExxMgr.GetPlatform(),
                    this._flashingZExxMgr.GetFirmwarePath(),
                    this._socket,
                    this._flashingZExxMgr.GetAddress(),
                    this._flashingZExxMgr.GetMaxModules(),
                    ref devices,
                    ref raw,
                    this._flashingZExxMgr.GetSourceAddress()
                );
            }

            do
            {
            } while (_bthZExxFlashing);

            if (_bthZExxFlashing == false)
            {
                // Unlike the XE50 worker, no return code suppresses this message.
                if (devices == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on\r--> Check bootloader version", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                for (int index2 = 0; index2 < devices; index2++)
                {
                    Buffer.BlockCopy(raw, index2 * 9, rep[index2].Address, 0, 8);
                    rep[index2].ErrorCode[0] = raw[index2 * 9 + 8];
                }
                string[] helpresponses = new string[devices];
                for (int i = 0; i < devices; i++)
                {
                    // The address is shown reversed, the same byte order used when the unicast
                    // destination was stored. Example: raw bytes 77 66 55 44 33 22 11 00 show as
                    // 00-11-22-33-44-55-66-77.
                    byte[] temp = new byte[8];
                    for (int t = 0; t < 8; t++)
                    {
                        temp[7 - t] = rep[i].Address[t];
                    }
                    string tempaddr = BitConverter.ToString(temp, 0, 8);
                    string temperr = BitConverter.ToString(rep[i].ErrorCode, 0, 1);
                    string tempstrerr = MappingErrorCode(temperr);
                    helpresponses[i] = tempaddr + ": " + tempstrerr;
                }
                ModulesRespondingAdding(helpresponses, cbmodresp, size);
            }
        }

        /// <summary>
        /// Progress thread for FlashingSerialMgr: polls the manager's percentage every 100 ms while
        /// _bthProgressBar stays set, then reports the outcome from _feaArgs, resets the bar and
        /// unlocks the controls. It reads _feaArgs only after the loop, and the handler that clears
        /// the flag has stored it first.
        /// </summary>
        private void ProgressBarThreadManager()
        {
            int value = 0;
            while (_bthProgressBar)
            {
                Thread.Sleep(100);
                // Checked again after the sleep, so no percentage is read once the job has ended.
                if (_bthProgressBar)
                {
                    value = _flashingSerialMgr.SR_GetSerialFlashingPercentage();
                    ProgressBar(value, flashingprogressBar);
                }
            }
            // An ERROR code shows the manager's message; any other code shows 100 % for a second
            // and then a success message.
            if (_feaArgs.ErrorCode == FlashingErrorCode.ERROR)
            {
                System.Windows.Forms.MessageBox.Show(_feaArgs.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                ProgressBar(100, flashingprogressBar);
                Thread.Sleep(1000);
                System.Windows.Forms.MessageBox.Show("Module Flashed", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            // MessageBox.Show blocks this thread, so the bar drops back to 0 only after the user
            // closes the message.
            ProgressBar(0, flashingprogressBar);
            ChangeStatusAllButton(true);
            ChangeStatusAllGroupBox(true);

            // Reads the platform text on the UI thread into callbackString2, then restores the
            // Automatic and radio groups the same way the platform and option handlers set them.
            // Platform names not listed leave both groups locked.
            SelectedPlatformReading(cbplatform);
            if (callbackString2 != "null")
            {
                switch (callbackString2)
                {
                    case "ZE50":
                    case "ZE60":
                    case "Tiny Mesh":
                    case "Tiny WM-Bus":
                    case "Tiny S-One":
                        ChangeStatusSwitchProgGroupBox(false);                        
                        ChangeStatusRadioGroupBox(false);
                        break;
                    case "NE50-868 Mesh":
                    case "ME50-868 WM-Bus":
                    case "LE50-868 S-One":
                    case "NE50-433 Mesh":
                    case "LE50-433 S-One":
                    case "ME50-169 WM-Bus":
                    case "ME70-169 WM-Bus":
                    case "LE70-868 S-One":
                    case "NE70-868 Mesh":
                    case "LE70-915 S-One":
                    case "LE51-868 S-Fox plus S-One":
                    case "LT70-868 S-One":
                        // The Automatic group comes back only on the local link, as in
                        // cbplatform_SelectionChangeCommitted.
                        if (_iConnection == 0)
                        {
                            ChangeStatusSwitchProgGroupBox(true); 
                        }
                        break;
                    case "ZE51_WA":
                    case "ZE51_IA":
                    case "ZE61_WA":
                    case "ZE61_IA":
                        if (_iConnection == 0)
                        {
                            // For ZE51/ZE61, remote programming re-enables the radio group and
                            // keeps Automatic off, while local programming does the reverse; the
                            // socket link never enables Automatic.
                            RadioButtonCheckReading(rbradioprog);
                            if (callbackString1 == "true")
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                ChangeStatusRadioGroupBox(true);
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                                ChangeStatusRadioGroupBox(false);
                            }
                        }
                        else
                        {
                            RadioButtonCheckReading(rbradioprog);
                            if (callbackString1 == "true")
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                ChangeStatusRadioGroupBox(true);
                            }
                            else
                            {
                                ChangeStatusSwitchProgGroupBox(false);
                                ChangeStatusRadioGroupBox(false);
                            }
                        }                        
                        break;
                }
            }
        }

        /// <summary>
        /// True once cbplatform has a selection; flashingbutton_Click, openfilebutton_Click and
        /// rbserialprog_CheckedChanged check it before acting on the platform.
        /// </summary>
        public bool IsPlatformSelected()
        {
            if (cbplatform.SelectedItem != null) return true;
            else return false;
        }

        /// <summary>
        /// Progress thread for FlashingXE50Mgr: same polling as ProgressBarThreadManager, but an
        /// ERROR code shows nothing here, and success shows Operation Finished. It then unlocks the
        /// controls, the Automatic group on the local link only, and the radio group when remote
        /// programming is selected.
        /// </summary>
        private void ProgressBarXE50ThreadManager()
        {
            int value = 0;
            while (_bthProgressBarXE50)
            {
                Thread.Sleep(100);
                if (_bthProgressBarXE50)
                {
                    value = _flashingXE50Mgr.SR_GetXE50FlashingPercentage();
                    ProgressBar(value, flashingprogressBar);
                }
            }
            if (_feaArgs.ErrorCode != FlashingErrorCode.ERROR)
            {
                ProgressBar(100, flashingprogressBar);
                Thread.Sleep(1000);
                System.Windows.Forms.MessageBox.Show("Operation Finished", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            ProgressBar(0, flashingprogressBar);
            ChangeStatusAllButton(true);
            ChangeStatusAllGroupBox(true);
            if (_iConnection == 0)
            {
                ChangeStatusSwitchProgGroupBox(true);
            }            
            RadioButtonCheckReading(rbradioprog);
            if (callbackString1 == "true")
            {
                ChangeStatusRadioGroupBox(true);
            }
            else
            {
                ChangeStatusRadioGroupBox(false);
            }
        }

        /// <summary>
        /// Progress thread for FlashingZExxMgr; afterwards it restores the groups as for ZE51/ZE61:
        /// remote programming gets the radio group, local programming on the local link gets the
        /// Automatic group.
        /// </summary>
        private void ProgressBarZExxThreadManager()
        {
            int value = 0;
            while (_bthProgressBarZExx)
            {
                Thread.Sleep(100);
                if (_bthProgressBarZExx)
                {
                    value = _flashingZExxMgr.SR_GetZEXXFlashingPercentage();
                    ProgressBar(value, flashingprogressBar);
                }
            }
            if (_feaArgs.ErrorCode != FlashingErrorCode.ERROR)
            {
                ProgressBar(100, flashingprogressBar);
                Thread.Sleep(1000);
                System.Windows.Forms.MessageBox.Show("Operation Finished", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            ProgressBar(0, flashingprogressBar);
            ChangeStatusAllButton(true);
            ChangeStatusAllGroupBox(true);
            if (_iConnection == 0)
            {
                RadioButtonCheckReading(rbradioprog);
                if (callbackString1 == "true")
                {
                    ChangeStatusSwitchProgGroupBox(false);
                    ChangeStatusRadioGroupBox(true);
                }
                else
                {
                    ChangeStatusSwitchProgGroupBox(true);
                    ChangeStatusRadioGroupBox(false);
                }
            }
            else 
            {
                RadioButtonCheckReading(rbradioprog);
                if (callbackString1 == "true")
                {
                    ChangeStatusSwitchProgGroupBox(false);
                    ChangeStatusRadioGroupBox(true);
                }
                else
                {
                    ChangeStatusSwitchProgGroupBox(false);
                    ChangeStatusRadioGroupBox(false);
                }
            }            
        }

        /// <summary>
        /// Only disables: clearing the path, as a platform change does, turns Flashing off, and the
        /// other handlers decide when to turn it on.
        /// </summary>
        private void filepath_TextChanged(object sender, System.EventArgs e)
        {
            if (filepath.Text == "")
            {
                flashingbutton.Enabled = false;
            }
        }

        /// <summary>
        /// Rescans the ports on every click of the COM box, clears earlier results and selects the
        /// first port again, so a port chosen before the click is replaced. With no ports found the
        /// old list is kept.
        /// </summary>
        private void comportbox_Click(object sender, System.EventArgs e)
        {
            _strSerialList = SerialPort.GetPortNames();
            if (_strSerialList.Length > 0)
            {
                ModulesRespondingClearing(cbmodresp);
                ResultsClearing();
                comportbox.Items.Clear();
                Array.Sort(_strSerialList, StringComparer.Ordinal);
                comportbox.Items.AddRange(_strSerialList);
                comportbox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets the bar from any thread: off the UI thread it calls itself again through Invoke,
        /// which waits for the UI thread. The bar keeps its default 0–100 range; a value outside it
        /// makes the Value setter throw, which the empty catch drops when it came through Invoke
        /// and which is not caught on the UI thread.
        /// </summary>
        private delegate void ProgressBarChanging(int value, ProgressBar progbar);
        private void ProgressBar(int value, ProgressBar progbar)
        {
            if (progbar.InvokeRequired)
            {
                ProgressBarChanging work = new ProgressBarChanging(ProgressBar);
                try
                {
                    Invoke(work, new Object[] { value, progbar });
                }
                catch { }
            }
            else
            {
                progbar.Value = value;
            }
        }

        /// <summary>
        /// Enables or disables a button from any thread. Refresh repaints at once, which matters
        /// while the UI thread is busy in the blocking probes and sleeps of flashingbutton_Click.
        /// </summary>
        private delegate void EnableButton(bool pIsEnable, Button pBt);
        private void ButtonEnabling(bool pIsEnable, Button pBt)
        {
            if (pBt.InvokeRequired)
            {
                EnableButton work = new EnableButton(ButtonEnabling);
                try
                {
                    Invoke(work, new Object[] { pIsEnable, pBt });
                }
                catch { }
            }
            else
            {
                pBt.Enabled = pIsEnable;
                pBt.Refresh();
            }
        }

        /// <summary>
        /// Sets a check box from any thread; used to uncheck Automatic when a platform or option
        /// rules it out.
        /// </summary>
        private delegate void CheckCheckBox(bool check, CheckBox cb);
        private void CheckBoxChecking(bool check, CheckBox cb)
        {
            if (cb.InvokeRequired)
            {
                CheckCheckBox work = new CheckCheckBox(CheckBoxChecking);
                try
                {
                    Invoke(work, new Object[] { check, cb });
                }
                catch { }
            }
            else
            {
                cb.Checked = check;
            }
        }

        /// <summary>
        /// Enables or disables a group box from any thread; a disabled group box also disables
        /// every control inside it, which is how whole option sets are locked during a run.
        /// </summary>
        private delegate void EnableGroupBox(bool pIsEnable, GroupBox pGb);
        private void GroupBoxEnabling(bool pIsEnable, GroupBox pGb)
        {
            if (pGb.InvokeRequired)
            {
                EnableGroupBox work = new EnableGroupBox(GroupBoxEnabling);
                try
                {
                    Invoke(work, new Object[] { pIsEnable, pGb });
                }
                catch { }
            }
            else
            {
                pGb.Enabled = pIsEnable;
                pGb.Refresh();
            }
        }

        private delegate void ClearModulesRespond(ComboBox cb);
        /// <summary>
        /// Empties the Modules Responding list and resets its background to white, undoing the
        /// color ModulesRespondingAdding set.
        /// </summary>
        private void ModulesRespondingClearing(ComboBox cb)
        {
            if (cb.InvokeRequired)
            {
                ClearModulesRespond work = new ClearModulesRespond(ModulesRespondingClearing);
                try
                {
                    Invoke(work, new Object[] { cb });
                }
                catch { }
            }
            else
            {
                cb.Items.Clear();
                cb.BackColor = Color.White;
            }
        }

        private delegate void SelectedPlatformReadingCallback(ComboBox cb);
        /// <summary>
        /// Reads the selected platform on the UI thread. The delegate has no return value, so the
        /// result goes into callbackString2; Invoke is synchronous, so the field is set when the
        /// call returns.
        /// </summary>
        private void SelectedPlatformReading(ComboBox cb)
        {
            if (cb.InvokeRequired)
            {
                SelectedPlatformReadingCallback work = new SelectedPlatformReadingCallback(SelectedPlatformReading);
                try
                {
                    Invoke(work, new Object[] { cb });
                }
                catch { }
            }
            else
            {
                if (cb.SelectedItem != null)
                {
                    callbackString2 = cb.SelectedItem.ToString();
                }
                else
                {
                    callbackString2 = "null";
                }
            }
        }

        private delegate void RadioButtonCheckReadingCallback(RadioButton rb);
        /// <summary>
        /// Reads a radio button's checked state on the UI thread and leaves it in callbackString1
        /// as "true" or "false", for the same reason as SelectedPlatformReading.
        /// </summary>
        private void RadioButtonCheckReading(RadioButton rb)
        {
            if (rb.InvokeRequired)
            {
                RadioButtonCheckReadingCallback work = new RadioButtonCheckReadingCallback(RadioButtonCheckReading);
                try
                {
                    Invoke(work, new Object[] { rb });
                }
                catch { }
            }
            else
            {
                if (rb.Checked)
                {
                    callbackString1 = "true";
                }
                else
                {
                    callbackString1 = "false";
                }
            }
        }

        /// <summary>
        /// Clears the four Results boxes; each call marshals itself to the UI thread when needed.
        /// </summary>
        private void ResultsClearing()
        {
            TextBoxClearing(tbMax);
            TextBoxClearing(tbResp);
            TextBoxClearing(tbSucc);
            TextBoxClearing(tbErr);
        }

        private delegate void ClearTextBox(TextBox tb);
        private void TextBoxClearing(TextBox tb)
        {
            if (tb.InvokeRequired)
            {
                ClearTextBox work = new ClearTextBox(TextBoxClearing);
                try
                {
                    Invoke(work, new Object[] { tb });
                }
                catch { }
            }
            else
            {
                tb.Text = "";
            }
        }

        private delegate void ManageGroupBox(GroupBox gb, bool bEnabled, bool bVisible);
        private void GroupBoxManaging(GroupBox gb, bool bEnabled, bool bVisible)
        {
            if (gb.InvokeRequired)
            {
                ManageGroupBox work = new ManageGroupBox(GroupBoxManaging);
                try
                {
                    Invoke(work, new Object[] { gb, bEnabled, bVisible });
                }
                catch { }
            }
            else
            {
                gb.Enabled = bEnabled;
                gb.Visible = bVisible;
            }
        }
        
        private delegate void AddModulesRespond(string[] responses, ComboBox cb, int max_mod);
        /// <summary>
        /// Fills the Modules Responding list with lines of the form address: status, shows counts
        /// and shares in the Results group, and colors the list by success share. A line counts as
        /// an error when it contains ERROR and as a success when it contains SUCCESS, so an
        /// UNDEFINED status counts as neither and the two counts can add up to less than the
        /// responding count.
        /// </summary>
        private void ModulesRespondingAdding(string[] responses, ComboBox cb, int max_mod)
        {
            try
            {
                if (cb.InvokeRequired)
                {
                    AddModulesRespond work = new AddModulesRespond(ModulesRespondingAdding);
                    Invoke(work, new Object[] { responses, cb, max_mod });
                }
                else
                {
                    cb.Items.AddRange(responses);
                    // With no responses, setting SelectedIndex to 0 throws and the outer catch
                    // ends the method, so the Results boxes stay as ResultsClearing left them.
                    cb.SelectedIndex = 0;
                    int ErrresErrCode = 0, ListelemErrCode = 0;
                    float temperr = 0, tempresp = 0;
                    for (int i = 0; i < responses.Length; i++)
                    {
                        if (responses[i].Contains("ERROR"))
                        {
                            ErrresErrCode++;
                        }
                        if (responses[i].Contains("SUCCESS"))
                        {
                            ListelemErrCode++;
                        }
                    }
                    // Max shows the text in tbmaxmod, which is empty after local programming
                    // because rbserialprog_CheckedChanged clears it.
                    tbMax.Text = tbmaxmod.Text;
                    tbResp.Text = responses.Length.ToString();
                    if (responses.Length > 0)
                    {
                        // Example: four responses with three SUCCESS and one ERROR give 75 % and
                        // 25 %, shown as 3  (75 %) and 1  (25 %).
                        tempresp = (100.0f * ListelemErrCode) / responses.Length;
                        temperr = (100.0f * ErrresErrCode) / responses.Length;
                    }
                    tbSucc.Text = ListelemErrCode.ToString() + "  (" + tempresp.ToString() + " %)";
                    tbErr.Text = ErrresErrCode.ToString() + "  (" + temperr.ToString() + " %)";
                    gbResults.Visible = true;
                    gbResults.Enabled = true;
                    // Bands by success share: 0 red, 1–25 orange, 26–50 pink, 51–75 yellow, 76–99
                    // light yellow, 100 light green. A share between bands, such as 75.5 for 151
                    // of 200, matches none and gives gray.
                    if (tempresp == 0)
                    {
                        cb.BackColor = Color.Red;
                    }
                    else if (tempresp >= 1 && tempresp <= 25)
                    {
                        cb.BackColor = Color.Orange;
                    }
                    else if (tempresp >= 26 && tempresp <= 50)
                    {
                        cb.BackColor = Color.Pink;
                    }
                    else if (tempresp >= 51 && tempresp <= 75)
                    {
                        cb.BackColor = Color.Yellow;
                    }
                    else if (tempresp >= 76 && tempresp <= 99)
                    {
                        cb.BackColor = Color.LightYellow;
                    }
                    else if (tempresp == 100)
                    {
                        cb.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        cb.BackColor = Color.Gray;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Producer side of flashingQueue: each frame event from smSerial is queued for the request
        /// methods, which consume it on the UI thread. The cast requires SerialFrameReceivedZigBee
        /// arguments, and every session it is attached to is opened in ZigBee mode.
        /// </summary>
        void smSerial_FrameReceivedFlashing(object sender, EventArgs e)
        {
            SerialFrameReceivedZigBee evtArgs = (SerialFrameReceivedZigBee)e;
            flashingQueue.Produce(evtArgs);
        }

        /// <summary>
        /// Producer side of flashingQueue_XE for the ML, WMbus and SO probe sessions; the
        /// text-reply methods consume it.
        /// </summary>
        void smSerial_FrameReceivedFlashing_XE(object sender, System.EventArgs e)
        {
            SerialFrameReceived evtArgs = (SerialFrameReceived)e;
            flashingQueue_XE.Produce(evtArgs);
        }

        /// <summary>
        /// Attached by connect: shows the serial error and unlocks the buttons and the main groups.
        /// </summary>
        void smSerial_ErrorSerial(object sender, EventArgs e)
        {
            SerialEventErrorArgs evtArgs = (SerialEventErrorArgs)e;
            MessageBox.Show(evtArgs.Error, "Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            ChangeStatusAllButton(true);
            ChangeStatusAllGroupBox(true);
        }

        /// <summary>
        /// Empty handler attached by the probe methods, so errors raised while probing show
        /// nothing.
        /// </summary>
        void smSerial_ErrorSerial2(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the selected port for ZigBee flashing with fixed settings; the view fields are set
        /// first because the SerialMgr is built with this window as its view. Returns 0 with the
        /// receiver running, or -1 with smSerial null. It needs a selected COM entry, which
        /// flashingbutton_Click checks before any port is used.
        /// </summary>
        int connect()
        {
            _bFlowControl = false;
            _bSleepMod = false;
            _strBaud = "115200";
            _strCom = comportbox.Items[comportbox.SelectedIndex].ToString();

            smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView);
            smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial);

            if (smSerial.OpenSerialZigBee_for_flashing() == -1)
            {
                smSerial = null;
                return -1;
            }

            // The receiver is started only after a successful open, and callers attach the frame
            // handler after this returns.
            smSerial.StartReceiverZigBee();
            return 0;
        }

        /// <summary>
        /// Ends a connect session: stops the receiver before closing the port, then drops smSerial.
        /// It needs an open session, so it is called only after connect returned 0.
        /// </summary>
        void disconnect()
        {
            smSerial.StopReceiverZigBee();
            smSerial.CloseSerial();
            smSerial = null;
        }
        /// <summary>
        /// Tries to switch a locally attached ZE module into its bootloader. It opens the port at
        /// the first of five baud rates, from 115200 down to 9600, that OpenSerialZigBee accepts,
        /// then sends the bootloader request; if that fails it tries active mode and then the
        /// request again, or, if active mode also fails, the alternative request. Any session it
        /// opened is closed before it returns.
        /// </summary>
        private bool connectForBootloaderCommand_ZB()
        {
            bool success = false;

            _bFlowControl = false;
            _bSleepMod = false;
            _strBaud = "";
            _strCom = comportbox.Items[comportbox.SelectedIndex].ToString();

            string[] baudrate_ = new string[5] { "115200", "57600", "38400", "19200", "9600" };

            for (int g = 0; g < 5; g++)
            {
                _strBaud = baudrate_[g];
                smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView);
                smSerial.SetWriteTimeout(2000);
                smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
                // Progress for attempt g is (g + 1) * 100 / 8: 12 for the first rate and 62 for
                // the fifth.
                ProgressBar((g + 1) * 100 / 8, flashingprogressBar);
                Refresh();
                if (smSerial.OpenSerialZigBee() == -1)
                {
                    smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
                    smSerial = null;                   
                }
                else
                {
                    // Setting g to 5 ends the loop with the open session kept in smSerial.
                    g = 5;
                    success = true;
                }
            }

            if (success)
            {
                smSerial.StartReceiverZigBee();
                ProgressBar(75, flashingprogressBar);
                Refresh();
                smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing);
                // The reply handler is attached only after the receiver starts, and all three
                // requests read flashingQueue through it.
                success = enterBootloaderMode_ZB();

                if (success == false)
                {
                    ProgressBar(87, flashingprogressBar);

                    Refresh();
                    success = setActiveMode();
                    if (success == true)
                    {
                        ProgressBar(100, flashingprogressBar);
                        Refresh();
                        success = enterBootloaderMode_ZB();

                    }
                    else
                    {
                        ProgressBar(100, flashingprogressBar);
                        Refresh();
                        success = enterBootloaderMode_ZB_CKS();

                    }
                }
                smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing);
                disconnectForBootloaderCommand_ZB();
            }

            ProgressBar(0, flashingprogressBar);
            Refresh();
            return success;
        }
        /// <summary>
        /// Closes the ZB probe session in the same order as disconnect.
        /// </summary>
        private void disconnectForBootloaderCommand_ZB()
        {
            smSerial.StopReceiverZigBee();
            smSerial.CloseSerial();
            smSerial = null;
        }
        /// <summary>
        /// Tries to switch a locally attached mesh module into its bootloader at 19200 baud. Up to
        /// four sessions are tried: no flow control unstuffed, no flow control stuffed, flow
        /// control unstuffed, flow control stuffed. The first session also sends the command-mode
        /// frame and the short request before the module request; the later ones send only the
        /// module request. It returns true at the first OK reply, and false as soon as a port fails
        /// to open.
        /// </summary>
        public bool connectForBootloaderCommand_ML()
        {
            bool success2 = false;

            _bFlowControl = false;
            _bSleepMod = false;
            _strBaud = "19200";
            _strCom = comportbox.Items[comportbox.SelectedIndex].ToString();

            _bIsStuffed = false;

            smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView, _bIsStuffed);

            smSerial.SetWriteTimeout(2000);
            smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
            ProgressBar(25, flashingprogressBar);
            Refresh();
            if (smSerial.OpenSerialMeshLite() == -1)
            {
                smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
                smSerial = null;
                return success2;
            }
            else
			{
				smSerial.StartReceiverMeshLite_New();
				smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing_XE);

                success2 = setCommandMode_ML();

                success2 = enterBootloaderMode_snifferML();


				// When the short request fails, the module request is tried on the same session
				// before it is closed.
				if (success2 == false)
				{
					success2 = enterBootloaderMode_ML();
					smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing_XE);
					disconnectForBootloaderCommand_ML();

					if (success2 == false)
					{
						_bFlowControl = false;

						 // Second session: same port settings, with stuffed framing passed to
						 // SerialMgr.
						 _bIsStuffed = true;

						smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView, _bIsStuffed);

						smSerial.SetWriteTimeout(2000);
						smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
						ProgressBar(50, flashingprogressBar);
						Refresh();

						if (smSerial.OpenSerialMeshLite() == -1)
						{
							smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
							smSerial = null;
							return success2;
						}
                        else
                        {
                            smSerial.StartReceiverMeshLite_New();
                            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing_XE);

                            success2 = enterBootloaderMode_ML();
                            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing_XE);
                            disconnectForBootloaderCommand_ML();
                        }

						if (success2 == false)
						{
							// Third session: flow control on, stuffing off, so
							// ICommitView.FlowControl now returns true.
							_bFlowControl = true;

							_bIsStuffed = false;

							smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView, _bIsStuffed);

							smSerial.SetWriteTimeout(2000);
							smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
							ProgressBar(75, flashingprogressBar);
							Refresh();
							if (smSerial.OpenSerialMeshLite() == -1)
							{
								smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
								smSerial = null;
								return success2;
							}
                            else
                            {
                                smSerial.StartReceiverMeshLite_New();
                                smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing_XE);

                                success2 = enterBootloaderMode_ML();
                                smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing_XE);
                                disconnectForBootloaderCommand_ML();
                            }

							if (success2 == false)
							{
								// Fourth and last session: flow control and stuffing both on.
								_bFlowControl = true;

								_bIsStuffed = true;

								smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView, _bIsStuffed);

								smSerial.SetWriteTimeout(2000);
								smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
								ProgressBar(100, flashingprogressBar);
								Refresh();
								if (smSerial.OpenSerialMeshLite() == -1)
								{
                                    smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
                                    smSerial = null;
                                    return success2;
								}

								else
								{
									smSerial.StartReceiverMeshLite_New();
									smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing_XE);

                                    success2 = enterBootloaderMode_ML();
                                    smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing_XE);
                                    disconnectForBootloaderCommand_ML();
								}
                            }
                        }
					}
                }
                else
				{
                    // Success on the first session: detach the handler and close it.
                    smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing_XE);
                    disconnectForBootloaderCommand_ML();
                }
				ProgressBar(0, flashingprogressBar);
                Refresh();
            }
            return success2;
        }

        /// <summary>
        /// Closes an ML probe session and removes the no-op error handler before closing the port.
        /// </summary>
        public void disconnectForBootloaderCommand_ML()
        {
            smSerial.StopReceiverMeshLite_New();
            smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
            smSerial.CloseSerial();
            smSerial = null;
        }
        /// <summary>
        /// Scans eight baud rates and, for each, the four combinations of flow control and sleep
        /// mode, keeping the first session that OpenSerialMBus accepts. Only that session sends the
        /// bootloader request, and its answer is the result.
        /// </summary>
        public bool connectForBootloaderCommand_WMbus()
        {
            bool success3 = false;
            _bFlowControl = false;
            _bSleepMod = false;
            _strBaud = "";
            _strCom = comportbox.Items[comportbox.SelectedIndex].ToString();

            string[] baudrate_ = new string[8] { "115200", "19200", "38400", "9600", "1200", "4800", "57600", "2400" };

            for (int g = 0; g < 8; g++)
            {
                //No Flow + No Sleep-Check baudrate
                _strBaud = baudrate_[g];
                _bFlowControl = false;
                _bSleepMod = false;
                smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView);
                smSerial.SetWriteTimeout(2000);
                smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
                // Progress is ((g * 4) + k) * 100 / 33 for combination k from 1 to 4: 3 for the
                // very first attempt and 96 for the last, at g = 7 and k = 4.
                ProgressBar(((g * 4) + 1) * 100 / 33, flashingprogressBar);
                Refresh();
                if (smSerial.OpenSerialMBus() == -1)
                {
                    smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
                    smSerial = null;
                    //No Flow + Sleep-Check baudrate
                    _bFlowControl = false;
                    _bSleepMod = true;
                    smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView);
                    smSerial.SetWriteTimeout(2000);
                    smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
                    ProgressBar(((g * 4) + 2) * 100 / 33, flashingprogressBar);
                    Refresh();
                    if (smSerial.OpenSerialMBus() == -1)
                    {
                        smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
                        smSerial = null;
                        //Flow + No Sleep-Check baudrate
                        _bFlowControl = true;
                        _bSleepMod = false;
                        smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView);
                        smSerial.SetWriteTimeout(2000);
                        smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
                        ProgressBar(((g * 4) + 3) * 100 / 33, flashingprogressBar);
                        Refresh();
                        if (smSerial.OpenSerialMBus() == -1)
                        {
                            smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
                            smSerial = null;
                            //Flow + Sleep-Check baudrate
                            _bFlowControl = true;
                            _bSleepMod = true;
                            smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView);
                            smSerial.SetWriteTimeout(2000);
                            smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
                            ProgressBar(((g * 4) + 4) * 100 / 33, flashingprogressBar);
                            Refresh();
                            if (smSerial.OpenSerialMBus() == -1)
                            {
                                smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
                                smSerial = null;
                            }
                            else
                            {
                                // Setting g to 8 ends the rate loop with the open session kept in
                                // smSerial.
                                g = 8;
                                success3 = true;
                            }
                        }
                        else
                        {
                            g = 8;
                            success3 = true;
                        }
                    }
                    else
                    {
                        g = 8;
                        success3 = true;
                    }
                }
                else
                {
                    g = 8;
                    success3 = true;
                }
            }


            if (success3)
            {               
                // Receiver, handler, one request, then the session is closed whatever the answer.
                smSerial.StartReceiverMBus();
                ProgressBar(100, flashingprogressBar);
                Refresh();
                smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing_XE);
                success3 = enterBootloaderMode_WMbus();
                smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing_XE);

                disconnect_ForBootloaderCommand_WMbus();
            }     
            ProgressBar(0, flashingprogressBar);
            Refresh();
            return success3;
        }

        /// <summary>
        /// Closes a WMbus probe session, removing the no-op error handler first.
        /// </summary>
        public void disconnect_ForBootloaderCommand_WMbus()
        {
            smSerial.StopReceiverMBus();
            smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
            smSerial.CloseSerial();
            smSerial = null;
        }
        /// <summary>
        /// Searches every combination of 8 baud rates, 3 parities, 2 stop-bit settings, 3
        /// flow-control modes and 2 data-bit sizes, 288 in all, with data bits changing fastest.
        /// Unlike the other probes, each session that opens sends the bootloader request and is
        /// closed, and the search goes on until one answers OK. Setting every loop index to its
        /// limit ends all five loops at once.
        /// </summary>
        public bool connectForBootloaderCommand_SO()
        {
            bool success4 = false;
            int Cont = 0;
            _strCom = comportbox.Items[comportbox.SelectedIndex].ToString();

            _strBaud = "";
            _strParity = "";
            _strStopBits = "";
            _strFlowControl_2 = "";
            _strNDataBits = "";
            string[] baudrate_ = new string[8] { "19200", "115200", "38400", "9600", "1200", "4800", "57600", "2400" };
            string[] parity = new string[3] { "None", "Even", "Odd" };
            string[] stopbits = new string[2] { "1 bit", "2 bits" };
            string[] flowcontrol = new string[3] { "None", "Software: Xon/Xoff", "Hardware: CTS/RTS" };
            string[] ndatabits = new string[2] { "7 bits", "8 bits" };

            for (int i = 0; i < 8; i++)
            {
                _strBaud = baudrate_[i];
                for (int k = 0; k < 3; k++)
                {
                    _strParity = parity[k];
                    for (int l = 0; l < 2; l++)
                    {
                        _strStopBits = stopbits[l];
                        for (int j = 0; j < 3; j++)
                        {
                            _strFlowControl_2 = flowcontrol[j];
                            for (int j1 = 0; j1 < 2; j1++)
                            {
                                _strNDataBits = ndatabits[j1];
                                smSerial = new Common.CommissioningSerialManager.SerialMgr(this as ICommitSerialView);
                                smSerial.SetWriteTimeout(2000);
                                smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial2);
                                Cont = Cont + 1;
                                // Cont counts attempts from 1 to 288, so the bar rises to 100 on
                                // the last one. Example: the second attempt, 19200 baud, no
                                // parity, one stop bit, no flow control and 8 data bits, gives 200
                                // / 288 = 0, and the third gives 1.
                                ProgressBar(Cont * 100 / 288, flashingprogressBar);
                                Refresh();
                                if (smSerial.OpenSerialSOne() == -1)
                                {
                                    smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
                                    smSerial = null;
                                }
                                else
                                {
                                    smSerial.StartReceiverSOne();
                                    smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedFlashing_XE);
                                    success4 = enterBootloaderMode_SO();
                                    smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedFlashing_XE);
                                    disconnect_ForBootloaderCommand_SO();
                                    if (success4 == true)
                                    {
                                        i = 8;
                                        k = 3;
                                        l = 2;
                                        j = 3;
                                        j1 = 2;
                                        success4 = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            ProgressBar(0, flashingprogressBar);
            Refresh();
            return success4;
        }

        /// <summary>
        /// Closes an SO probe session, removing the no-op error handler first.
        /// </summary>
        public void disconnect_ForBootloaderCommand_SO()
        {
            smSerial.StopReceiverSOne();
            smSerial.ErrorSerial -= new EventHandler(smSerial_ErrorSerial2);
            smSerial.CloseSerial();
            smSerial = null;
        }

        /// <summary>
        /// Sends the fixed three-byte frame and waits for a reply that is exactly the single byte
        /// 0x0D. Only empty waits count toward the ten allowed, so up to ten 500 ms timeouts, about
        /// 5 s, pass before one resend with the same wait; frames that do not match are skipped
        /// without using up a wait. Returns true on a match.
        /// </summary>
        private bool setCommandMode()
        {
            bool ret = false;
            int tom = 10;
            int timeout = 500;
            SerialFrameReceivedZigBee sfrArgs = null;

            byte[] communication = new byte[] { 0x2B, 0x2B, 0x2B };
            smSerial.SendDataZigBee(communication, false);
            for (int i = 0; i < tom; )
            {
                sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.RawData.Length == 1 && sfrArgs.RawData[0] == 0x0D)
                    {
                        ret = true;
                        i = tom;
                    }
                }
                else
                {
                    ret = false;
                    i++;
                }
            }

            if (ret == false)
            {
                smSerial.SendDataZigBee(communication, false);
                for (int i = 0; i < tom; )
                {
                    sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.RawData.Length == 1 && sfrArgs.RawData[0] == 0x0D)
                        {
                            ret = true;
                            i = tom;
                        }
                    }
                    else
                    {
                        ret = false;
                        i++;
                    }
                }
            }
            
            if (ret)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the five-byte frame and accepts any reply whose CommandType is 0x13, with the same
        /// waits and single resend as setCommandMode.
        /// </summary>
        private bool setActiveMode()
        {
            bool ret = false;
            int tom = 10;
            int timeout = 500;
            SerialFrameReceivedZigBee sfrArgs = null;

            byte[] communication = new byte[] { 0x04, 0x12, 0x08, 0x01, 0x00 };
            smSerial.SendDataZigBee(communication, false);
            for (int i = 0; i < tom; )
            {
                sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.CommandType == 0x13)
                    {
                        ret = true;
                        i = tom;
                    }
                }
                else
                {
                    ret = false;
                    i++;
                }
            }

            if (ret == false)
            {
                smSerial.SendDataZigBee(communication, false);
                for (int i = 0; i < tom; )
                {
                    sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.CommandType == 0x13)
                        {
                            ret = true;
                            i = tom;
                        }
                    }
                    else
                    {
                        ret = false;
                        i++;
                    }

                }
            }

            if (ret)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same exchange as setActiveMode with a six-byte frame; a CommandType 0x13 reply counts as
        /// success whatever its other bytes hold.
        /// </summary>
        private bool setChannel15()
        {
            bool ret = false;
            int tom = 10;
            int timeout = 500;
            SerialFrameReceivedZigBee sfrArgs = null;

            byte[] communication = new byte[] { 0x05, 0x12, 0x01, 0x02, 0x00, 0x10 };
            smSerial.SendDataZigBee(communication, false);
            for (int i = 0; i < tom; )
            {
                sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.CommandType == 0x13)
                    {
                        ret = true;
                        i = tom;
                    }
                }
                else
                {
                    ret = false;
                    i++;
                }
            }

            if (ret == false)
            {
                smSerial.SendDataZigBee(communication, false);
                for (int i = 0; i < tom; )
                {
                    sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.CommandType == 0x13)
                        {
                            ret = true;
                            i = tom;
                        }
                    }
                    else
                    {
                        ret = false;
                        i++;
                    }

                }
            }

            if (ret)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Requests the attached module's 8-byte address and returns it reversed from reply bytes 5
        /// to 12. Example: RawData[5] lands in tempaddress[7] and RawData[12] in tempaddress[0].
        /// When no reply with CommandType 0x15 arrives, the zero array is returned, which callers
        /// read as failure.
        /// </summary>
        private byte[] getMAC()
        {
            bool ret = false;
            int tom = 10;
            int timeout = 500;
            SerialFrameReceivedZigBee sfrArgs = null;
            byte[] tempaddress = new byte[8];
            byte[] communication = new byte[] { 0x02, 0x14, 0x6F };
            smSerial.SendDataZigBee(communication, false);
            for (int i = 0; i < tom; )
            {
                sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.CommandType == 0x15)
                    {
                        ret = true;
                        i = tom;
                    }
                }
                else
                {
                    ret = false;
                    i++;
                }
            }

            if (ret == false)
            {
                smSerial.SendDataZigBee(communication, false);
                for (int i = 0; i < tom; )
                {
                    sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.CommandType == 0x15)
                        {
                            ret = true;
                            i = tom;
                        }
                    }
                    else
                    {
                        ret = false;
                        i++;
                    }

                }
            }

            // sfrArgs is the matching frame here, because each wait loop ends as soon as it finds
            // one.
            if (ret)
            {

                for (int k = 0; k < 8; k++)
                {
                    tempaddress[7 - k] = sfrArgs.RawData[5 + k];
                }
                return tempaddress;
            }
            else
            {
                return tempaddress;
            }
        }

        /// <summary>
        /// Sends the two-byte frame and accepts only a reply of exactly the three bytes 02 00 00.
        /// </summary>
        private bool setDataMode()
        {
            bool ret = false;
            int tom = 10;
            int timeout = 500;
            SerialFrameReceivedZigBee sfrArgs = null;

            byte[] communication = new byte[] { 0x01, 0x00 };
            smSerial.SendDataZigBee(communication, false);
            for (int i = 0; i < tom; )
            {
                sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.RawData.Length == 3 && sfrArgs.RawData[0] == 0x02 && sfrArgs.RawData[1] == 0x00 && sfrArgs.RawData[2] == 0x00)
                    {
                        ret = true;
                        i = tom;
                    }
                }
                else
                {
                    ret = false;
                    i++;
                }
            }

            if (ret == false)
            {
                smSerial.SendDataZigBee(communication, false);
                for (int i = 0; i < tom; )
                {
                    sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.RawData.Length == 3 && sfrArgs.RawData[0] == 0x02 && sfrArgs.RawData[1] == 0x00 && sfrArgs.RawData[2] == 0x00)
                        {
                            ret = true;
                            i = tom;
                        }
                    }
                    else
                    {
                        ret = false;
                        i++;
                    }

                }
            }

            if (ret)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the socket-side bootloader request in two frames with 3 s pauses: the shared first
        /// frame, then an ASCII request for ME50_868_WMbus and ME50_169_WMbus or a two-byte frame
        /// for the four ZE51/ZE61 types. Other platforms send nothing. Socket errors and other
        /// exceptions are swallowed, and an InvalidOperationException shows its message.
        /// </summary>
        public int Enter_BTL_Mode(Socket socket, int platform)
        {
            byte[] communication = new byte[] { 0x2B, 0x2B, 0x2B };
            byte[] communication2 = new byte[] { (byte)'A', (byte)'T', (byte)'B', (byte)'L', 0x0D };
            byte[] data = new byte[] { 0x01, 0xFF };
            int result = 0;
            byte[] poll = new byte[1];
            try
            {
                if (platform == (int)ProductIndexes.ME50_868_WMbus || platform == (int)ProductIndexes.ME50_169_WMbus)
                {
                    socket.Send(communication); // go to command mode
                    Thread.Sleep(3000);
                    socket.Send(communication2); // enter bootloader mode
                    Thread.Sleep(3000);
                    while (result != 0) // wait for socket answer
                    {
                        try
                        {
                            result = socket.Receive(poll, 0, 1, SocketFlags.None);
                        }
                        catch (SocketException)
                        {
                            // Would-block, pending I/O, no buffer space and timeout mean the socket
                            // is drained; any other error means the link is gone, and the next step
                            // fails.
                            break;
                        }
                    }

                }
                else if (platform == (int)ProductIndexes.ZE51_WA || platform == (int)ProductIndexes.ZE51_IA || platform == (int)ProductIndexes.ZE61_WA || platform == (int)ProductIndexes.ZE61_IA)
                {
                    socket.Send(communication); // go to command mode
                    Thread.Sleep(3000);
                    socket.Send(data); // enter bootloader mode
                    Thread.Sleep(3000);
                    while (result != 0) // wait for socket answer
                    {
                        try
                        {
                            result = socket.Receive(poll, 0, 1, SocketFlags.None);
                        }
                        catch (SocketException)
                        {
                            // Would-block, pending I/O, no buffer space and timeout mean the socket
                            // is drained; any other error means the link is gone, and the next step
                            // fails.
                            break;
                        }
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (InvalidOperationException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Prepares the module behind the socket for remote ZE programming, the socket twin of the
        /// serial sequence in flashingbutton_Click. Pending bytes are discarded first; each of the
        /// five steps then sends one frame and reads one reply, reading again once on timeout
        /// without resending. Any mismatch, missing reply or exception returns -1, and 0 means the
        /// module reached data mode with source_addr filled.
        /// </summary>
        public int Set_ServerOTA_ZB(Socket socket, byte[] source_addr)
        {
            byte[] communication = new byte[] { 0x2B, 0x2B, 0x2B }; // command 
            byte[] command_activemode = new byte[] { 0x04, 0x12, 0x08, 0x01, 0x00 }; // Active
            byte[] command_channel15 = new byte[] { 0x05, 0x12, 0x01, 0x02, 0x00, 0x10 }; // Channel 15
            byte[] command_getmac = new byte[] { 0x02, 0x14, 0x6F }; // Get Mac Addess
            byte[] command_datamode = new byte[] { 0x01, 0x00 };  // Set data Mode
            byte[] answer = new byte[14];
            byte[] serial_data = new byte[8];
            int result_poll = -1;
            byte[] poll = new byte[1];
            ArrayList OKReadList = new ArrayList();
            OKReadList.Add(_socket);
            // Bytes already pending on the socket are discarded before the command sequence
            // starts. The loop ends on a zero-byte read or on any socket error.
            while (result_poll != 0) // wait for socket answer
            {
                try
                {
                    result_poll = socket.Receive(poll, 0, 1, SocketFlags.None);
                }
                catch (SocketException)
                {
                    // Would-block, pending I/O, no buffer space and timeout mean the socket is
                    // drained; any other error means the link is gone, and the next step fails.
                    break;
                }
            }

            try
            {
                socket.Send(communication); // start comunication
                answer = ReadFromSocket_Zigbee(socket);
                if (answer == null)
                {
                    answer = ReadFromSocket_Zigbee(socket);
                    if (answer == null)
                    {
                        return -1;
                    }
                }
                // ReadFromSocket_Zigbee returns a lone 0x0D as a one-byte array; any other first
                // byte is a length.
                if (answer[0] != 0x0D)
                {
                    return -1;
                }
                Thread.Sleep(100);


                // ACTIVE MODE

                socket.Send(command_activemode);
                answer = ReadFromSocket_Zigbee(socket);
                if (answer == null)
                {
                    answer = ReadFromSocket_Zigbee(socket);
                    if (answer == null)
                    {
                        return -1;
                    }
                }

                // Replies carry their length first: a reply of 03 13 00 08 means three bytes
                // follow. answer[3] must equal the third byte of the frame just sent, here 0x08,
                // and the channel and address steps check the same way.
                if (answer[0] != 0x03 || answer[1] != 0x13 || answer[2] != 0x00 || answer[3] != 0x08)
                {
                    return -1;
                }
                // Pauses of 100 ms and 1 s follow the first two steps; the later steps follow at
                // once.
                Thread.Sleep(1000);


                //SET Channel15

                socket.Send(command_channel15);
                answer = ReadFromSocket_Zigbee(socket);
                if (answer == null)
                {
                    answer = ReadFromSocket_Zigbee(socket);
                    if (answer == null)
                    {
                        return -1;
                    }
                }
                if (answer[0] != 0x03 || answer[1] != 0x13 || answer[2] != 0x00 || answer[3] != 0x01)
                {
                    return -1;
                }

                //Get Mac Address
                socket.Send(command_getmac);
                answer = ReadFromSocket_Zigbee(socket);
                if (answer == null)
                {
                    answer = ReadFromSocket_Zigbee(socket);
                    if (answer == null)
                    {
                        return -1;

                    }
                }

                // The address reply is checked from answer[1] on; its eight address bytes start at
                // answer[5] and are stored reversed, so answer[5] ends in source_addr[7].
                if (answer[1] != 0x15 || answer[2] != 0x00 || answer[3] != 0x6F)
                {
                    return -1;
                }
                Buffer.BlockCopy(answer, 5, serial_data, 0, 8);
                for (int g = 0; g < 8; g++)
                {
                    source_addr[7 - g] = serial_data[g];
                }
                // An all-zero address counts as no module, as in the serial path.
                if (source_addr[0] == 0x00 && source_addr[1] == 0x00 && source_addr[2] == 0x00 && source_addr[3] == 0x00 && source_addr[4] == 0x00 && source_addr[5] == 0x00 && source_addr[6] == 0x00 && source_addr[7] == 0x00)
                {
                    return -1;
                }


                // Data Mode 

                socket.Send(command_datamode);
                answer = ReadFromSocket_Zigbee(socket);
                if (answer == null)
                {
                    answer = ReadFromSocket_Zigbee(socket);
                    if (answer == null)
                    {
                        return -1;

                    }
                }
                // Data mode is confirmed by the same 02 00 00 bytes the serial setDataMode
                // expects.
                if (answer[0] != 0x02 || answer[1] != 0x00 || answer[2] != 0x00)
                {
                    return -1;
                }


            }
            catch (SocketException)
            {
                return -1;
            }
            catch (InvalidOperationException)
            {
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }


        /// <summary>
        /// Reads one length-prefixed reply. Socket.Select waits up to 3,000,000 microseconds, 3 s,
        /// and removes the socket from the list when nothing arrives, so the loop is skipped and
        /// null is returned. A first byte of 0x0D is returned alone; any other first byte n is
        /// followed by a read of n bytes, returned as [n, payload]. Example: 03 13 00 08 returns a
        /// four-byte array. Exceptions also give null.
        /// </summary>
        public byte[] ReadFromSocket_Zigbee(Socket sockt)
        {
            byte[] read_len_pkt = new byte[1];
            byte[] readpkt;
            byte[] Action = null;
            ArrayList OKReadList = new ArrayList();
            OKReadList.Add(_socket);
            Socket.Select(OKReadList, null, null, 3 * 1000 * 1000);//3 seconds
            foreach (Socket ch in OKReadList)
            {
                try
                {
                    ch.Receive(read_len_pkt, 0, 1, SocketFlags.None);
                    if (read_len_pkt[0] == 0x0D)
                    {
                        Action = new byte[1];
                        Action[0] = read_len_pkt[0];
                        return Action;
                    }
                    else
                    {
                        readpkt = new byte[read_len_pkt[0]];
                        _socket.Receive(readpkt, 0, read_len_pkt[0], SocketFlags.None);
                        Action = new byte[read_len_pkt[0] + 1];
                        Action[0] = read_len_pkt[0];
                        for (int i = 0; i < read_len_pkt[0]; i++)
                        {
                            Action[i + 1] = readpkt[i];
                        }
                    }
                }

                catch (SocketException)
                {
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return Action;
        }
        /// <summary>
        /// Serial bootloader-version request: sends the fixed request frame, which begins with
        /// 0xCC, and waits for a frame whose first byte is also 0xCC, with the usual ten empty 500
        /// ms waits and one resend. It returns reply bytes 28 and 27 as elements 0 and 1, or {0, 0}
        /// when nothing matches, which every version check treats as no module.
        /// </summary>
        private byte[] getBootloaderVersion()
        {
            bool ret = false;
            int tom = 10;
            int timeout = 500;
            SerialFrameReceivedZigBee sfrArgs = null;
            byte[] retdata = new byte[2];
            byte[] communication = new byte[] { 0xCC, 0x24, 0x00, 0xFF, 0xFF, 0x00, 0x00, 0x00, 0x00, 
                                                0x00, 0x00, 0x00, 0x00, 0xFF, 0xFF, 0x00, 0x00, 0x00, 
                                                0x00, 0x00, 0x00, 0x00, 0x00, 0x46, 0x10, 0x00, 0x00,
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF ,0xFF, 0xFF,
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0x00, 0x00};
            smSerial.SendDataZigBee(communication, false);
            for (int i = 0; i < tom; )
            {
                sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.RawData[0] == 0xCC)
                    {
                        ret = true;
                        i = tom;
                    }
                }
                else
                {
                    ret = false;
                    i++;
                }
            }

            if (ret == false)
            {
                smSerial.SendDataZigBee(communication, false);
                for (int i = 0; i < tom; )
                {
                    sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.RawData[0] == 0xCC)
                        {
                            ret = true;
                            i = tom;
                        }
                    }
                    else
                    {
                        ret = false;
                        i++;
                    }

                }
            }

            if (ret)
            {
                retdata[1] = sfrArgs.RawData[27];
                retdata[0] = sfrArgs.RawData[28];
                return retdata;
            }
            else
            {
                return retdata;
            }
        }

        /// <summary>
        /// Socket version request: discards pending bytes, sends the same request, waits 5 s and
        /// then does a single Receive of up to 93 bytes. Fewer than 93 bytes, a first byte other
        /// than 0xCC or any exception returns null, which callers retry once.
        /// </summary>
        private byte[] getBootloaderVersion(Socket socket)
        {
            byte[] retdata = new byte[2];
            byte[] sfrArgs = new byte[93];
            byte[] poll = new byte[1];

            byte[] communication = new byte[] { 0xCC, 0x24, 0x00, 0xFF, 0xFF, 0x00, 0x00, 0x00, 0x00, 
                                                0x00, 0x00, 0x00, 0x00, 0xFF, 0xFF, 0x00, 0x00, 0x00, 
                                                0x00, 0x00, 0x00, 0x00, 0x00, 0x46, 0x10, 0x00, 0x00,
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF ,0xFF, 0xFF,
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
                                                0xFF, 0xFF, 0x00, 0x00};


            int result_poll = -1;
            while (result_poll != 0) // wait for socket answer
            {
                try
                {
                    result_poll = _socket.Receive(poll, 0, 1, SocketFlags.None);
                }
                catch (SocketException)
                {
                    // Would-block, pending I/O, no buffer space and timeout mean the socket is
                    // drained; any other error means the link is gone, and the next step fails.
                    break;
                }
            }

            result_poll = 0;
            try
            {
                _socket.Send(communication);
                Thread.Sleep(5000);
                result_poll = socket.Receive(sfrArgs, 0, 93, SocketFlags.None);
                if (result_poll != 93)
                {
                    return null;
                }

                if (sfrArgs[0] != 0xCC)
                {
                    return null;
                }
                // Same byte positions as the serial version read, so both paths feed the same
                // version checks.
                retdata[1] = sfrArgs[27];
                retdata[0] = sfrArgs[28];

            }
            catch (SocketException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            return retdata;
        }
        /// <summary>
        /// Drains flashingQueue, sends the two-byte request and accepts only a reply of exactly 02
        /// FF 00, with the usual waits and one resend.
        /// </summary>
        private bool enterBootloaderMode_ZB()
        {
            bool ret = false;
            int tom = 10;
            int timeout = 500;
            SerialFrameReceivedZigBee sfrArgs = null;

            byte[] communication = new byte[] { 0x01, 0xFF };
            while ((sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(500)) != null)
            {
                flashingQueue.Consume(50);
            }

            smSerial.SendDataZigBee(communication, false);
            for (int i = 0; i < tom; )
            {
                sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.RawData.Length == 3 && sfrArgs.RawData[0] == 0x02 && sfrArgs.RawData[1] == 0xFF && sfrArgs.RawData[2] == 0x00)
                    {
                        ret = true;
                        i = tom;
                    }
                }
                else
                {
                    ret = false;
                    i++;
                }
            }

            if (ret == false)
            {
                smSerial.SendDataZigBee(communication, false);
                for (int i = 0; i < tom; )
                {
                    sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.RawData.Length == 3 && sfrArgs.RawData[0] == 0x02 && sfrArgs.RawData[1] == 0xFF && sfrArgs.RawData[2] == 0x00)
                        {
                            ret = true;
                            i = tom;
                        }
                    }
                    else
                    {
                        ret = false;
                        i++;
                    }

                }
            }

            if (ret)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Alternative request used by connectForBootloaderCommand_ZB when active mode fails: three
        /// bytes, accepted only on a reply of exactly 03 FF 00 02.
        /// </summary>
        private bool enterBootloaderMode_ZB_CKS()
        {
            bool ret = false;
            int tom = 10;
            int timeout = 500;
            SerialFrameReceivedZigBee sfrArgs = null;

            byte[] communication = new byte[] { 0x02, 0xFF, 0x01 };
            while ((sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(500)) != null)
            {
                flashingQueue.Consume(50);
            }

            smSerial.SendDataZigBee(communication, false);
            for (int i = 0; i < tom; )
            {
                sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.RawData.Length == 4 && sfrArgs.RawData[0] == 0x03 && sfrArgs.RawData[1] == 0xFF && sfrArgs.RawData[2] == 0x00 && sfrArgs.RawData[3] == 0x02)
                    {
                        ret = true;
                        i = tom;
                    }
                }
                else
                {
                    ret = false;
                    i++;
                }
            }

            if (ret == false)
            {
                smSerial.SendDataZigBee(communication, false);
                for (int i = 0; i < tom; )
                {
                    sfrArgs = (SerialFrameReceivedZigBee)flashingQueue.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.RawData.Length == 4 && sfrArgs.RawData[0] == 0x03 && sfrArgs.RawData[1] == 0xFF && sfrArgs.RawData[2] == 0x00 && sfrArgs.RawData[3] == 0x02)
                        {
                            ret = true;
                            i = tom;
                        }
                    }
                    else
                    {
                        ret = false;
                        i++;
                    }

                }
            }

            if (ret)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Sends the eight-byte request and reads flashingQueue_XE text replies: ERROR fails, OK
        /// succeeds, and ERROR is tested first, so a reply holding both fails. Every read counts
        /// here, matching or not, so ten 100 ms reads, about 1 s, end an attempt; a failed or
        /// unanswered attempt gets one resend.
        /// </summary>
        private bool enterBootloaderMode_ML()
        {
            byte[] communication = new byte[] { 0x6D, 0x30, 0x30, 0x41, 0x54, 0x42, 0x4C, 0x0D };
            bool success2 = false;
            SerialFrameReceived sfrArgs;
            int timeout = 100;
            int tom = 10;

            while ((sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(500)) != null)
            {
                flashingQueue_XE.Consume(50);
            }

            smSerial.SendData(communication);

            for (int r = 0; r < tom; r++)
            {
                sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.MessageASCII.Contains("ERROR"))
                    {
                        success2 = false;
                        break;
                    }
                    else if (sfrArgs.MessageASCII.Contains("OK"))
                    {
                        success2 = true;
                        break;
                    }
                }
            }
            if (success2 == false)
            {
                smSerial.SendData(communication);
                for (int r = 0; r < tom; r++)
                {
                    sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.MessageASCII.Contains("ERROR"))
                        {
                            success2 = false;
                            break;
                        }
                        else if (sfrArgs.MessageASCII.Contains("OK"))
                        {
                            success2 = true;
                            break;
                        }
                    }

                }
            }
            return success2;

        }

        /// <summary>
        /// Same exchange as enterBootloaderMode_ML with a shorter five-byte request; used only in
        /// the first session of connectForBootloaderCommand_ML.
        /// </summary>
        private bool enterBootloaderMode_snifferML()
        {
            byte[] communication = new byte[] { 0x41, 0x54, 0x42, 0x4C, 0x0D };
            bool success2 = false;
            SerialFrameReceived sfrArgs;
            int timeout = 100;
            int tom = 10;

            while ((sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(500)) != null)
            {
                flashingQueue_XE.Consume(50);
            }

            smSerial.SendData(communication);

            for (int r = 0; r < tom; r++)
            {
                sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.MessageASCII.Contains("ERROR"))
                    {
                        success2 = false;
                        break;
                    }
                    else if (sfrArgs.MessageASCII.Contains("OK"))
                    {
                        success2 = true;
                        break;
                    }
                }
            }
            if (success2 == false)
            {
                smSerial.SendData(communication);
                for (int r = 0; r < tom; r++)
                {
                    sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.MessageASCII.Contains("ERROR"))
                        {
                            success2 = false;
                            break;
                        }
                        else if (sfrArgs.MessageASCII.Contains("OK"))
                        {
                            success2 = true;
                            break;
                        }
                    }

                }
            }
            return success2;

        }

        /// <summary>
        /// Same exchange with the three-byte frame that setCommandMode also sends, judged here by
        /// OK or ERROR text.
        /// </summary>
        private bool setCommandMode_ML()
        {
            byte[] communication = new byte[] { 0x2B, 0x2B, 0x2B };
            bool success2 = false;
            SerialFrameReceived sfrArgs;
            int timeout = 100;
            int tom = 10;

            while ((sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(500)) != null)
            {
                flashingQueue_XE.Consume(50);
            }

            smSerial.SendData(communication);

            for (int r = 0; r < tom; r++)
            {
                sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.MessageASCII.Contains("ERROR"))
                    {
                        success2 = false;
                        break;
                    }
                    else if (sfrArgs.MessageASCII.Contains("OK"))
                    {
                        success2 = true;
                        break;
                    }
                }
            }
            if (success2 == false)
            {
                smSerial.SendData(communication);
                for (int r = 0; r < tom; r++)
                {
                    sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.MessageASCII.Contains("ERROR"))
                        {
                            success2 = false;
                            break;
                        }
                        else if (sfrArgs.MessageASCII.Contains("OK"))
                        {
                            success2 = true;
                            break;
                        }
                    }

                }
            }
            return success2;

        }
        /// <summary>
        /// Same exchange and five-byte request as enterBootloaderMode_snifferML, used by the WMbus
        /// probe.
        /// </summary>
        private bool enterBootloaderMode_WMbus()
        {
            byte[] communication = new byte[] { 0x41, 0x54, 0x42, 0x4C, 0x0D };
            bool success2 = false;
            SerialFrameReceived sfrArgs;
            int timeout = 100;
            int tom = 10;

            while ((sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(500)) != null)
            {
                flashingQueue_XE.Consume(50);
            }

            smSerial.SendData(communication);

            for (int r = 0; r < tom; r++)
            {
                sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.MessageASCII.Contains("ERROR"))
                    {
                        success2 = false;
                        break;
                    }
                    else if (sfrArgs.MessageASCII.Contains("OK"))
                    {
                        success2 = true;
                        break;
                    }
                }
            }
            if (success2 == false)
            {
                smSerial.SendData(communication);
                for (int r = 0; r < tom; r++)
                {
                    sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.MessageASCII.Contains("ERROR"))
                        {
                            success2 = false;
                            break;
                        }
                        else if (sfrArgs.MessageASCII.Contains("OK"))
                        {
                            success2 = true;
                            break;
                        }
                    }

                }
            }
            return success2;

        }

        /// <summary>
        /// Same exchange again for the SO probe, run once for each session that opens.
        /// </summary>
        private bool enterBootloaderMode_SO()
        {
            byte[] communication = new byte[] { 0x41, 0x54, 0x42, 0x4C, 0x0D };
            bool success2 = false;
            SerialFrameReceived sfrArgs;
            int timeout = 100;
            int tom = 10;

            while ((sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(500)) != null)
            {
                flashingQueue_XE.Consume(50);
            }

            smSerial.SendData(communication);

            for (int r = 0; r < tom; r++)
            {
                sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                if (sfrArgs != null)
                {
                    if (sfrArgs.MessageASCII.Contains("ERROR"))
                    {
                        success2 = false;
                        break;
                    }
                    else if (sfrArgs.MessageASCII.Contains("OK"))
                    {
                        success2 = true;
                        break;
                    }
                }
            }
            if (success2 == false)
            {
                smSerial.SendData(communication);
                for (int r = 0; r < tom; r++)
                {
                    sfrArgs = (SerialFrameReceived)flashingQueue_XE.Consume(timeout);
                    if (sfrArgs != null)
                    {
                        if (sfrArgs.MessageASCII.Contains("ERROR"))
                        {
                            success2 = false;
                            break;
                        }
                        else if (sfrArgs.MessageASCII.Contains("OK"))
                        {
                            success2 = true;
                            break;
                        }
                    }

                }
            }
            return success2;

        }


        /// <summary>
        /// Enables or disables Flashing, Close and Browse together, each through the thread-safe
        /// helper.
        /// </summary>
        private void ChangeStatusAllButton(bool pIsEnable)
        {
            ButtonEnabling(pIsEnable, flashingbutton);
            ButtonEnabling(pIsEnable, closebutton);
            ButtonEnabling(pIsEnable, openfilebutton);
        }

        /// <summary>
        /// Platform, serial and module-choice groups; the Automatic and radio groups are set
        /// separately because their state depends on the link and the programming mode.
        /// </summary>
        private void ChangeStatusAllGroupBox(bool pIsEnable)
        {
            GroupBoxEnabling(pIsEnable, platformsgroupBox);
            GroupBoxEnabling(pIsEnable, serialgroupbox);
            GroupBoxEnabling(pIsEnable, viagroup);
        }

        private void ChangeStatusSwitchProgGroupBox(bool pIsEnable)
        {
            GroupBoxEnabling(pIsEnable, switchProgGroupBox);
        }

        private void ChangeStatusRadioGroupBox(bool pIsEnable)
        {
            GroupBoxEnabling(pIsEnable, radiogroup);
        }
        /// <summary>
        /// Maps the exact display text of a platform to its ProductIndexes value; any text not
        /// listed, or differing in case or spacing, gives 0.
        /// </summary>
        public int MappingPlatform(string strplatf)
        {
            int temp_platf = 0;
            switch (strplatf)
            {
                case "ZE51_WA":
                    temp_platf = (int)ProductIndexes.ZE51_WA;
                    break;
                case "ZE51_IA":
                    temp_platf = (int)ProductIndexes.ZE51_IA;
                    break;
                case "ZE61_WA":
                    temp_platf = (int)ProductIndexes.ZE61_WA;
                    break;
                case "ZE61_IA":
                    temp_platf = (int)ProductIndexes.ZE61_IA;
                    break;
                case "ZE50":
                    temp_platf = (int)ProductIndexes.ZE50;
                    break;
                case "ZE60":
                    temp_platf = (int)ProductIndexes.ZE60;
                    break;
                case "Tiny Mesh":
                    temp_platf = (int)ProductIndexes.Tiny_Mesh;
                    break;
                case "NE50-868 Mesh":
                    temp_platf = (int)ProductIndexes.NE50_868_Mesh;
                    break;
                case "NE50-433 Mesh":
                    temp_platf = (int)ProductIndexes.NE50_433_Mesh;
                    break;
                case "NE70-868 Mesh":
                    temp_platf = (int)ProductIndexes.NE70_868_Mesh;
                    break;
                case "Tiny WM-Bus":
                    temp_platf = (int)ProductIndexes.Tiny_WMbus;
                    break;
                case "ME50-868 WM-Bus":
                    temp_platf = (int)ProductIndexes.ME50_868_WMbus;
                    break;
                case "ME50-169 WM-Bus":
                    temp_platf = (int)ProductIndexes.ME50_169_WMbus;
                    break;
                case "ME70-169 WM-Bus":
                    temp_platf = (int)ProductIndexes.ME70_169_WMbus;
                    break;
                case "Tiny S-One":
                    temp_platf = (int)ProductIndexes.Tiny_SO;
                    break;
                case "LE50-868 S-One":
                    temp_platf = (int)ProductIndexes.LE50_868_SO;
                    break;
                case "LE50-433 S-One":
                    temp_platf = (int)ProductIndexes.LE50_433_SO;
                    break;
                case "LE70-868 S-One":
                    temp_platf = (int)ProductIndexes.LE70_868_SO;
                    break;
                case "LE70-915 S-One":
                    temp_platf = (int)ProductIndexes.LE70_915_SO;
                    break;
                case "LE51-868 S-Fox plus S-One":
                    temp_platf = (int)ProductIndexes.LE51_868_SO;
                    break;
                case "LT70-868 S-One":
                    temp_platf = (int)ProductIndexes.LT70_868_SO;
                    break;
                default:
                    break;
            }

            return temp_platf;
        }

        /// <summary>
        /// Each manager handler stores the event arguments before clearing its pair of flags, so
        /// _feaArgs is written before the threads waiting on those flags move on.
        /// </summary>
        private void MgrFlashingError(object sender, EventArgs e)
        {
            _feaArgs = (FlashingEventsArgs)e;
            _bthSerialFlashing = false;
            _bthProgressBar = false;
        }

        /// <summary>
        /// Finished and Error are handled alike; the progress threads tell them apart by
        /// _feaArgs.ErrorCode.
        /// </summary>
        private void MgrFlashingFinished(object sender, EventArgs e)
        {
            _feaArgs = (FlashingEventsArgs)e;
            _bthSerialFlashing = false;
            _bthProgressBar = false;
        }

        private void MgrFlashingXE50Finished(object sender, EventArgs e)
        {
            _feaArgs = (FlashingEventsArgs)e;
            _bthXE50Flashing = false;
            _bthProgressBarXE50 = false;
        }
        private void MgrFlashingZExxFinished(object sender, EventArgs e)
        {
            _feaArgs = (FlashingEventsArgs)e;
            _bthZExxFlashing = false;
            _bthProgressBarZExx = false;
        }

        private void MgrFlashingXE50Error(object sender, EventArgs e)
        {
            _feaArgs = (FlashingEventsArgs)e;
            _bthXE50Flashing = false;
            _bthProgressBarXE50 = false;
        }

        private void MgrFlashingZExxError(object sender, EventArgs e)
        {
            _feaArgs = (FlashingEventsArgs)e;
            _bthZExxFlashing = false;
            _bthProgressBarZExx = false;
        }

        /// <summary>
        /// Refuses to close while any worker or progress flag is set, so the window cannot go away
        /// under a running job; the flags clear only through the managers' events.
        /// </summary>
        private void FlashingManagerWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bthSerialFlashing == true || _bthProgressBar == true || _bthXE50Flashing == true || _bthProgressBarXE50 == true || _bthZExxFlashing == true || _bthProgressBarZExx == true)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs when the user picks a platform. It clears the file path, which disables Flashing
        /// through filepath_TextChanged, sets the file filter for the platform family and returns
        /// to local programming. The platforms in the first group lose the remote option and
        /// Automatic, while the others enable remote programming and, on the local link, Automatic.
        /// </summary>
        private void cbplatform_SelectionChangeCommitted(object sender, EventArgs e)
        {
            filepath.Text = "";
            ModulesRespondingClearing(cbmodresp);
            ResultsClearing();
            switch (cbplatform.SelectedItem.ToString())
            {
                case "ZE50":
                case "ZE60":
                case "Tiny Mesh":
                case "Tiny WM-Bus":
                case "Tiny S-One":                
                    ofdFirmware.Filter = "Firmware files (*.s19, *.s28)|*.s19;*.s28|All files|*.*";
                    // Checking the local option raises rbserialprog_CheckedChanged when it was not
                    // already checked, which clears the broadcast and unicast inputs.
                    rbserialprog.Checked = true;
                    rbradioprog.Enabled = false;
                    gbmodresp.Visible = true;
                    gbmodresp.Enabled = false;
                    gbResults.Visible = true;
                    gbResults.Enabled = false;
                    // Automatic is unchecked, not just locked, so a value left from another
                    // platform cannot reach the next run.
                    CheckBoxChecking(false, cbSwitchProg);
                    ChangeStatusSwitchProgGroupBox(false);
                    break;
                case "NE50-868 Mesh":
                case "ME50-868 WM-Bus":
                case "LE50-868 S-One":
                case "NE50-433 Mesh":
                case "LE50-433 S-One":
                case "ME50-169 WM-Bus":
                case "ME70-169 WM-Bus":
                case "LE70-868 S-One":
                case "NE70-868 Mesh":
                case "LE70-915 S-One":
                case "LE51-868 S-Fox plus S-One":
                case "LT70-868 S-One":
                    ofdFirmware.Filter = "Firmware files (*.hex, *.tlt)|*.hex;*.tlt|All files|*.*";
                    rbserialprog.Checked = true;
                    rbradioprog.Enabled = true;
                    gbmodresp.Visible = true;
                    gbmodresp.Enabled = true;
                    gbResults.Visible = true;
                    gbResults.Enabled = true;
                    if (_iConnection == 0)
                    {
                        ChangeStatusSwitchProgGroupBox(true);
                    }
                    break;
                case "ZE51_WA":
                case "ZE51_IA":
                case "ZE61_WA":
                case "ZE61_IA":
                    ofdFirmware.Filter = "Firmware files (*.s19, *.s28)|*.s19;*.s28|All files|*.*";
                    rbserialprog.Checked = true;
                    rbradioprog.Enabled = true;
                    gbmodresp.Visible = true;
                    gbmodresp.Enabled = true;
                    gbResults.Visible = true;
                    gbResults.Enabled = true;
                    if (_iConnection == 0)
                    {
                        ChangeStatusSwitchProgGroupBox(true);
                    }
                    break;
            }
            // Browse becomes usable only once a platform is chosen.
            openfilebutton.Enabled = true;
            if (filepath.Text != "")
            {
                if (rbserialprog.Checked || (rbradioprog.Checked && ((rbbroadcast.Checked && tbmaxmod.Text != "") || (rbunicast.Checked && tbserialnumber.Text != ""))))
                {
                    flashingbutton.Enabled = true;
                }
                else
                {
                    flashingbutton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Switching to remote programming warns about bootloader versions for the ZE51/ZE61 and
        /// XE50-family platforms, then enables the radio group and selects broadcast, which raises
        /// rbbroadcast_CheckedChanged. Unchecking only disables the group, since
        /// rbserialprog_CheckedChanged resets the inputs.
        /// </summary>
        private void rbradioprog_CheckedChanged(object sender, EventArgs e)
        {
            if (rbradioprog.Checked)
            {
                ModulesRespondingClearing(cbmodresp);
                ResultsClearing();
                switch (MappingPlatform(cbplatform.SelectedItem.ToString()))
                {
                    case (int)ProductIndexes.ZE51_WA:
                    case (int)ProductIndexes.ZE51_IA:
                    case (int)ProductIndexes.ZE61_WA:
                    case (int)ProductIndexes.ZE61_IA:
                        MessageBox.Show("Radio Programming is managed only for modules with bootloader ZEx1.B00.01.07 " +
                            "or later versions.\rOTA flashing for modules equipped with previous bootloader versions " +
                            "leads to data flashing corruption", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        gbmodresp.Enabled = true;
                        gbmodresp.Visible = true;
                        gbResults.Visible = true;
                        gbResults.Enabled = true;
                        // Automatic is unchecked and locked because remote ZE programming never
                        // probes the port.
                        CheckBoxChecking(false, cbSwitchProg);
						ChangeStatusSwitchProgGroupBox(false);
                        break;
                    case (int)ProductIndexes.NE50_868_Mesh:
                    case (int)ProductIndexes.ME50_868_WMbus:
                    case (int)ProductIndexes.LE50_868_SO:
                    case (int)ProductIndexes.NE50_433_Mesh:
                    case (int)ProductIndexes.LE50_433_SO:
                    case (int)ProductIndexes.ME50_169_WMbus:
                    case (int)ProductIndexes.ME70_169_WMbus:
                    case (int)ProductIndexes.LE70_868_SO:
                    case (int)ProductIndexes.NE70_868_Mesh:
                    case (int)ProductIndexes.LE70_915_SO:
                    case (int)ProductIndexes.LE51_868_SO:
                    case (int)ProductIndexes.LT70_868_SO:

                        MessageBox.Show("For modules with bootloader:\r" +
                                             "  - GC.B00.XX.YY-BZZZ radio programming is managed from version GC.B00.01.06-B001.\r" +
                                             "  - GD.B00.XX.YY-BZZZ radio programming is managed from version GD.B00.01.06-B001.\r" +
                                             "  - GI.B00.XX.YY-BZZZ radio programming is managed from version GI.B00.01.09-B001.\r" +
                                             "  - GL.B00.XX.YY-BZZZ radio programming is managed from version GL.B00.01.0B-B001.\r" +
                                             "  - GJ.B00.XX.YY-BZZZ radio programming is managed from version GJ.B00.01.0A-B001.\n\n" +
                        "OTA flashing for modules equipped with previous bootloader versions leads to data flashing corruption", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;
                    default:
                        break;
                }
                radiogroup.Enabled = true;
                rbbroadcast.Enabled = true;
                rbunicast.Enabled = true;
                rbbroadcast.Checked = true;
            }
            else
            {
                radiogroup.Enabled = false;
            }
        }

        /// <summary>
        /// Broadcast needs a module count: checking it enables the count field, and unchecking
        /// clears the count, which raises tbmaxmod_TextChanged and disables Flashing.
        /// </summary>
        private void rbbroadcast_CheckedChanged(object sender, EventArgs e)
        {
            if (rbbroadcast.Checked)
            {
                ModulesRespondingClearing(cbmodresp);
                ResultsClearing();
                lbmaxmod.Enabled = true;
                tbmaxmod.Enabled = true;
                if (tbmaxmod.Text != "")
                {
                    flashingbutton.Enabled = true;
                }
                else
                {
                    flashingbutton.Enabled = false;
                }
            }
            else
            {
                lbmaxmod.Enabled = false;
                tbmaxmod.Enabled = false;
                tbmaxmod.Text = "";
            }
        }

        /// <summary>
        /// Unicast needs a full address: checking it sets the field's length limit and the counter
        /// for the platform, 11 characters or 16 hex characters, and unchecking clears the address,
        /// which raises tbserialnumber_TextChanged.
        /// </summary>
        private void rbunicast_CheckedChanged(object sender, EventArgs e)
        {
            if (rbunicast.Checked)
            {
                ModulesRespondingClearing(cbmodresp);
                ResultsClearing();
                switch (MappingPlatform(cbplatform.SelectedItem.ToString()))
                {
                    case (int)ProductIndexes.NE50_868_Mesh:
                    case (int)ProductIndexes.NE50_433_Mesh:
                    case (int)ProductIndexes.NE70_868_Mesh:
                    case (int)ProductIndexes.ME50_868_WMbus:
                    case (int)ProductIndexes.ME50_169_WMbus:
                    case (int)ProductIndexes.ME70_169_WMbus:
                    case (int)ProductIndexes.LE50_868_SO:
                    case (int)ProductIndexes.LE50_433_SO:
                    case (int)ProductIndexes.LE70_868_SO:
                    case (int)ProductIndexes.LE70_915_SO:
                    case (int)ProductIndexes.LE51_868_SO:
                    case (int)ProductIndexes.LT70_868_SO:
                        tbserialnumber.MaxLength = 11;
                        tbcharleft.Text = "11";
                        break;
                    case (int)ProductIndexes.ZE51_WA:
                    case (int)ProductIndexes.ZE51_IA:
                    case (int)ProductIndexes.ZE61_WA:
                    case (int)ProductIndexes.ZE61_IA:
                        tbserialnumber.MaxLength = 16;
                        tbcharleft.Text = "16";
                        break;
                }

                lbserialnumb.Enabled = true;
                tbserialnumber.Enabled = true;
                if (tbserialnumber.Text != "")
                {
                    flashingbutton.Enabled = true;
                }
                else
                {
                    flashingbutton.Enabled = false;
                }
            }
            else
            {
                lbserialnumb.Enabled = false;
                tbserialnumber.Enabled = false;
                tbserialnumber.Text = "";
            }
        }

        /// <summary>
        /// Validates the count and then enables Flashing only when both count and file path are
        /// set. If validation clears the text, this handler runs again inside that assignment with
        /// empty text and disables Flashing before the error message appears.
        /// </summary>
        private void tbmaxmod_TextChanged(object sender, EventArgs e)
        {
            MaxModTextChanged((TextBox)sender);
            if (tbmaxmod.Text != "" && filepath.Text != "")
            {
                flashingbutton.Enabled = true;
            }
            else
            {
                flashingbutton.Enabled = false;
            }
        }
        /// <summary>
        /// Clears the text and warns when any character is not a digit; a number outside 1–255 gets
        /// a warning but stays. Example: 300 stays with the warning, while 1a is cleared.
        /// Upper-casing has no effect on digits.
        /// </summary>
        private void MaxModTextChanged(TextBox pBox)
        {
            char[] arrpush = new char[10] { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            List<char> validchars = new List<char>(arrpush);
            if (pBox.Text == "")
            {
                return;
            }
            string word = pBox.Text.ToUpper();

            for (int i = 0; i < word.Length; i++)
            {
                char c = word[i];
                if (!validchars.Contains(c))
                {
                    pBox.Text = "";
                    MessageBox.Show("Invalid Max Modules Number", "Error ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
            }
            if (Convert.ToDouble(pBox.Text) < 1 || Convert.ToDouble(pBox.Text) > 255)
            {
                MessageBox.Show("Value out of range (1-255)", "Time", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Filters the address and updates the remaining-character counter, then enables Flashing
        /// only at the exact length with a file chosen. ZE51/ZE61 accept hex digits and need 16;
        /// the XE50-family platforms accept letters and digits and need 11. Example: 00112233 on a
        /// ZE51 platform shows 8 left and keeps Flashing off.
        /// </summary>
        private void tbserialnumber_TextChanged(object sender, EventArgs e)
        {
            bool hexa = false;
            switch (MappingPlatform(cbplatform.SelectedItem.ToString()))
            {
                case (int)ProductIndexes.ZE51_WA:
                case (int)ProductIndexes.ZE51_IA:
                case (int)ProductIndexes.ZE61_WA:
                case (int)ProductIndexes.ZE61_IA:
                    hexa = true;
                    break;
                case (int)ProductIndexes.NE50_868_Mesh:
                case (int)ProductIndexes.NE50_433_Mesh:
                case (int)ProductIndexes.NE70_868_Mesh:
                case (int)ProductIndexes.ME50_868_WMbus:
                case (int)ProductIndexes.ME50_169_WMbus:
                case (int)ProductIndexes.ME70_169_WMbus:
                case (int)ProductIndexes.LE50_868_SO:
                case (int)ProductIndexes.LE50_433_SO:
                case (int)ProductIndexes.LE70_868_SO:
                case (int)ProductIndexes.LE70_915_SO:
                case (int)ProductIndexes.LE51_868_SO:
                case (int)ProductIndexes.LT70_868_SO:
                    hexa = false;
                    break;
            }
            SerialNumbTextChanged((TextBox)sender, hexa);
            switch (MappingPlatform(cbplatform.SelectedItem.ToString()))
            {
                case (int)ProductIndexes.ZE51_WA:
                case (int)ProductIndexes.ZE51_IA:
                case (int)ProductIndexes.ZE61_WA:
                case (int)ProductIndexes.ZE61_IA:
                    tbcharleft.Text = (16 - tbserialnumber.Text.Length).ToString();
                    if (tbserialnumber.Text != "" && filepath.Text != "" && tbserialnumber.Text.Length == 16)
                    {
                        flashingbutton.Enabled = true;
                    }
                    else
                    {
                        flashingbutton.Enabled = false;
                    }
                    break;
                case (int)ProductIndexes.NE50_868_Mesh:
                case (int)ProductIndexes.NE50_433_Mesh:
                case (int)ProductIndexes.NE70_868_Mesh:
                case (int)ProductIndexes.ME50_868_WMbus:
                case (int)ProductIndexes.ME50_169_WMbus:
                case (int)ProductIndexes.ME70_169_WMbus:
                case (int)ProductIndexes.LE50_868_SO:
                case (int)ProductIndexes.LE50_433_SO:
                case (int)ProductIndexes.LE70_868_SO:
                case (int)ProductIndexes.LE70_915_SO:
                case (int)ProductIndexes.LE51_868_SO:
                case (int)ProductIndexes.LT70_868_SO:
                    tbcharleft.Text = (11 - tbserialnumber.Text.Length).ToString();
                    if (tbserialnumber.Text != "" && filepath.Text != "" && tbserialnumber.Text.Length == 11)
                    {
                        flashingbutton.Enabled = true;
                    }
                    else if (tbserialnumber.Text != "" && filepath.Text != "" && tbserialnumber.Text.Length > 11)
                    {
                        // Text longer than 11 characters loses its last character; that assignment
                        // raises this handler again with the shorter text before the message
                        // appears.
                        int size = tbserialnumber.Text.Length;
                        tbserialnumber.Text = tbserialnumber.Text.Remove(size - 1, 1);
                        flashingbutton.Enabled = true;
                        MessageBox.Show("Serial Number should be Max 11 characters!", "Serial Number", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        flashingbutton.Enabled = false;
                    }
                    break;
            }
        }
        /// <summary>
        /// Removes invalid characters one at a time. One listed accented letter, if present, is
        /// removed first with a message; then the upper-cased text is scanned, and the first
        /// character outside the allowed set is removed where it first occurs. Each removal assigns
        /// Text, which raises TextChanged and runs the whole check again, so every invalid
        /// character costs one message. Lower-case letters pass because the check uses the
        /// upper-cased text. Example in hex mode: 0G1 becomes 01.
        /// </summary>
        private void SerialNumbTextChanged(TextBox pBox, bool ishex)
        {
            // Letters and digits for serial numbers, 26 letters plus 10 digits; the second array
            // limits ZE addresses to hex digits.
            char[] arrpush = new char[36] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'Z',
                                            'X', 'Y', 'J', 'W', 'K', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0'};
            char[] arrpushhex = new char[16] { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            string textfrm = "";
            bool found = false;
            int position = 0;
            List<char> validchars;
            if (!ishex)
            {
                validchars = new List<char>(arrpush);
            }
            else
            {
                validchars = new List<char>(arrpushhex);
            }
            if (pBox.Text == "")
            {
                return;
            }
            if (pBox.Text.Contains("à"))
            {
                textfrm = "à";
                found = true;
            }
            else if (pBox.Text.Contains("è"))
            {
                textfrm = "è";
                found = true;
            }
            else if (pBox.Text.Contains("é"))
            {
                textfrm = "é";
                found = true;
            }
            else if (pBox.Text.Contains("ì"))
            {
                textfrm = "ì";
                found = true;
            }
            else if (pBox.Text.Contains("ò"))
            {
                textfrm = "ò";
                found = true;
            }
            else if (pBox.Text.Contains("ù"))
            {
                textfrm = "ù";
                found = true;
            }
            else if (pBox.Text.Contains("ç"))
            {
                textfrm = "ç";
                found = true;
            }

            if (found)
            {
                position = pBox.Text.IndexOf(textfrm);
                pBox.Text = pBox.Text.Remove(position, textfrm.Length);
                MessageBox.Show("Invalid value", "Error ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            string word = pBox.Text.ToUpper();
            for (int i = 0; i < word.Length; i++)
            {
                char c = word[i];
                if (!validchars.Contains(c))
                {
                    position = pBox.Text.ToUpper().IndexOf(c);
                    pBox.Text = pBox.Text.Remove(position, 1);
                    MessageBox.Show("Invalid value", "Error ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Switching to local programming clears and disables the broadcast and unicast inputs,
        /// which raises their handlers, and re-enables Automatic where the platform allows it on
        /// the local link. Flashing is enabled when a platform and a file are both set.
        /// </summary>
        private void rbserialprog_CheckedChanged(object sender, EventArgs e)
        {
            if (rbserialprog.Checked)
            {
                ModulesRespondingClearing(cbmodresp);
                ResultsClearing(); 
                radiogroup.Enabled = false;
                rbbroadcast.Checked = false;
                rbunicast.Checked = false;
                tbmaxmod.Text = "";
                tbserialnumber.Text = "";
                if (cbplatform.SelectedItem != null)
                {
                    switch (cbplatform.SelectedItem.ToString())
                    {
                        case "ZE50":
                        case "ZE60":
                        case "Tiny Mesh":
                        case "Tiny WM-Bus":
                        case "Tiny S-One":
                            CheckBoxChecking(false, cbSwitchProg);
                            ChangeStatusSwitchProgGroupBox(false);
                            break;
                        case "NE50-868 Mesh":
                        case "ME50-868 WM-Bus":
                        case "LE50-868 S-One":
                        case "NE50-433 Mesh":
                        case "LE50-433 S-One":
                        case "ME50-169 WM-Bus":
                        case "ME70-169 WM-Bus":
                        case "LE70-868 S-One":
                        case "NE70-868 Mesh":
                        case "LE70-915 S-One":
                        case "LE51-868 S-Fox plus S-One":
                        case "LT70-868 S-One":
                            if (_iConnection == 0)
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                            }
                            break;
                        case "ZE51_WA":
                        case "ZE51_IA":
                        case "ZE61_WA":
                        case "ZE61_IA":
                            if (_iConnection == 0)
                            {
                                ChangeStatusSwitchProgGroupBox(true);
                            }
                            break;

                    }
                }
                if (IsPlatformSelected() && filepath.Text != "")
                {
                    flashingbutton.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Turns hyphenated hex from BitConverter back into bytes and decodes them with code page
        /// 1252. Example: 30-31 becomes the bytes 0x30 and 0x31 and then the text 01. A part that
        /// is not valid hex makes Convert.ToByte throw.
        /// </summary>
        public string ConvertAddress(string address)
        {
            string tempstraddress = address;
            string[] temphelp = tempstraddress.Split('-');
            int temphelplength = temphelp.Length;
            byte[] bytearr = new byte[temphelplength];
            string tempchar = "";
            for (int i = 0; i < temphelplength; i++)
            {
                bytearr[i] = Convert.ToByte(temphelp[i], 16);
            }
            tempchar = Encoding.GetEncoding(1252).GetString(bytearr);
            return tempchar;
        }
        /// <summary>
        /// Maps a status byte written as two uppercase hex digits, as BitConverter.ToString
        /// produces, to its label; unknown codes give UNDEFINED. ModulesRespondingAdding counts
        /// SUCCESS and ERROR by substring, so 9C's UNDEFINED ERROR counts as an error while plain
        /// UNDEFINED counts as neither.
        /// </summary>
        public string MappingErrorCode(string errcode)
        {
            string strerr = "UNDEFINED";
            switch (errcode)
            {
                case "00":
                    strerr = "SUCCESS";
                    break;
                case "01":
                    strerr = "COMMAND ERROR";
                    break;
                case "02":
                    strerr = "COMMAND ERROR FRAME";
                    break;
                case "03":
                    strerr = "COMMAND ERROR CRC";
                    break;
                case "04":
                    strerr = "COMMAND ERROR ADDRESS";
                    break;
                case "05":
                    strerr = "COMMAND ERROR ORDER";
                    break;
                case "06":
                    strerr = "ERROR FLASH ERASE";
                    break;
                case "07":
                    strerr = "ERROR FLASH BLANKCHECK";
                    break;
                case "08":
                    strerr = "ERROR FLASH WRITE";
                    break;
                case "09":
                    strerr = "ERROR FLASH VERIFY";
                    break;
                case "0A":
                    strerr = "ERROR FLASH ADDRESS";
                    break;
                case "0B":
                    strerr = "ERROR MISSING PAGES NOT RECOVERED";
                    break;
                case "AA":
                    strerr = "ERROR MODULE STOPPED RESPONDING";
                    break;
                case "BB":
                    strerr = "CRC ERROR";
                    break;
                case "CC":
                    strerr = "SOURCE MISMATCH ERROR";
                    break;
                case "DD":
                    strerr = "SEQUENCE NUMBER ERROR";
                    break;
                case "FF":
                    strerr = "GENERIC ERROR";
                    break;
                case "FB":
                    strerr = "OPENCOM ERROR";
                    break;
                case "FA":
                    strerr = "SETATTRCOM ERROR";
                    break;
                case "F9":
                    strerr = "ADDRSIZE ERROR";
                    break;
                case "F8":
                    strerr = "DATASIZE ERROR";
                    break;
                case "F7":
                    strerr = "WRNCOMMAND ERROR";
                    break;
                case "F6":
                    strerr = "WRTCOMMAND ERROR";
                    break;
                case "F5":
                    strerr = "RDRESPONSE ERROR";
                    break;
                case "F4":
                    strerr = "WRNRESPONSE ERROR";
                    break;
                case "F3":
                    strerr = "OPENFILE ERROR";
                    break;
                case "F2":
                    strerr = "IPSERLIBNOTF ERROR";
                    break;
                case "F1":
                    strerr = "IPSERFUNCNOTF ERROR";
                    break;
                case "F0":
                    strerr = "IPSERLIBNOTU ERROR";
                    break;
                case "EF":
                    strerr = "MODULETYPE ERROR";
                    break;
                case "EE":
                    strerr = "OPENMOXACOM ERROR";
                    break;
                case "ED":
                    strerr = "CHANNELTYPE ERROR";
                    break;
                case "EC":
                    strerr = "CHECKSUM ERROR";
                    break;
                case "9C":
                    strerr = "UNDEFINED ERROR";
                    break;
            }
            return strerr;
        }
        /// <summary>
        /// Explicit interface members are reachable only through the interface, as each SerialMgr
        /// built with this window sees them. Each getter returns the field's current value, so it
        /// reports whatever connect or the running probe assigned last.
        /// </summary>
        string ICommitSerialView.Com
        {
            get
            {
                return _strCom;
            }
        }

        /// <summary>
        /// The baud text changes between probe attempts, so a SerialMgr built for one attempt is
        /// matched with the rate set just before it.
        /// </summary>
        string ICommitSerialView.Baud
        {
            get
            {
                return _strBaud;
            }
        }

        /// <summary>
        /// Flow control and sleep mode as set by connect and the probes.
        /// </summary>
        bool ICommitView.FlowControl
        {
            get
            {
                return _bFlowControl;
            }
        }
        bool ICommitView.SleepMod
        {
            get
            {
                return _bSleepMod;
            }
        }
        /// <summary>
        /// SO probe settings; null until connectForBootloaderCommand_SO first runs.
        /// </summary>
        string ICommitView.Parity
        {
            get
            {
                return _strParity;
            }
        }
        string ICommitView.StopBits
        {
            get
            {
                return _strStopBits;
            }
        }
        string ICommitView.FlowControl_2
        {
            get
            {
                return _strFlowControl_2;
            }
        }
        string ICommitView.NDataBits
        {
            get
            {
                return _strNDataBits;
            }
        }

    }
}
