 /*
  * Builds the window of the ZigBee network discovery tool. The designer code lays out two
  * side-by-side device trees, a colour legend, two summary boxes, a progress bar, a log pane and a
  * command list, and wires buttons and boxes to their handlers. A caller builds the form with
  * either a serial manager or a socket manager. The constructor stores that manager, records its
  * kind in _iConnection and takes the shared ConfigWizardQueueZigBee instance as discQueue. Each
  * constructor runs InitializeComponent before touching any control, stamps the log with the
  * opening time and keeps the protocol flag.
  */
 using System;
 using System.ComponentModel;
 using System.Drawing;
 using System.Threading;
 using System.Windows.Forms;
 using Common.CommissioningSerialManager;
 using ZentaNex.SOURCE.CommonCommissioning;
 using ZentaNex.GUI.Commissioning.ZigBee;

namespace ZigBeeCommissioning
{
    /// <summary>
    /// GUI for Network.
    /// Search for Devices, add to the maps of the devices 
    /// and write in the queue.
    /// Here all the commands are send to the device.
    /// Every command when is send is written in the Log file for the
    /// debug of the network.
    /// </summary>
    public partial class NetDiscWin : Form
    {
        #region Members

        /// <summary>
        /// Dispose releases this container only when disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Left tree, placed above the Start Discovery and Save buttons; unlike treeView2 it has no
        /// AfterSelect handler attached.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// Right tree, placed above the Load button; selecting a node raises treeView2_AfterSelect.
        /// </summary>
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Button bStart;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bLoad;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Coordinator, Router, End_Device, textBox2, not_detected and textBox1 form a column of
        /// coloured boxes whose text names each colour: pink, light blue, slate gray, light gray,
        /// red and yellow.
        /// </summary>
        private System.Windows.Forms.TextBox Router;
        private System.Windows.Forms.TextBox Coordinator;
        private System.Windows.Forms.TextBox End_Device;
        private System.Windows.Forms.TextBox not_detected;
        private System.Windows.Forms.GroupBox groupBoxleft;
        private System.Windows.Forms.Button bCloseNetDiscWin;
        private System.Windows.Forms.Label labelNotRespondingSx;
        private System.Windows.Forms.Label labelDiscoveredSx;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelNotRespondingDx;
        private System.Windows.Forms.Label labelDiscoveredDx;
        /// <summary>
        /// Per-device wait input, next to the "[sec.]" label; the designer limits it to two
        /// characters and starts it at "1".
        /// </summary>
        private System.Windows.Forms.TextBox textBoxTime;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.Label labelChannelSx;
        private System.Windows.Forms.Label labelPANIDSx;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ProgressBar progressBarNew;
        /// <summary>
        /// Caption shown above progressBarNew, initially "Status Bar".
        /// </summary>
        private System.Windows.Forms.Label LbLevel;

        /// <summary>
        /// Read-only log pane with word wrap off and both scroll bars forced; each constructor
        /// appends the current time to it.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button bSaveLog;
        private System.Windows.Forms.Button bSendCommand;
        private System.Windows.Forms.Button bLoadCommand;
        private System.Windows.Forms.Button bSaveCommand;
        /// <summary>
        /// Command list above the Send, Load, Save and Clear Command buttons; it has both
        /// SelectedIndexChanged and SelectedValueChanged handlers.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1;
        /// <summary>
        /// "Work offline" box with both Click and CheckedChanged handlers, so a user click raises
        /// both.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TreeNode treeNode = new TreeNode();
        private System.Windows.Forms.TreeNode treeNode2 = new TreeNode();
        private System.Windows.Forms.TreeNode prova = new System.Windows.Forms.TreeNode();
        private System.Windows.Forms.TreeNode prova2 = new System.Windows.Forms.TreeNode();
        /// <summary>
        /// Starts disabled and hidden.
        /// </summary>
        private System.Windows.Forms.Button bGraph;
        private System.Windows.Forms.Button bClearLog;
        private System.Windows.Forms.Button bClearCommand;
        private System.Windows.Forms.Button bLoadLog;
        private System.Windows.Forms.Label labelPANIDDx;
        private System.Windows.Forms.Label labelChannelDx;



        /// <summary>
        /// A public delegate field rather than an event, so outside code can assign or invoke it
        /// directly.
        /// </summary>
        public EventHandler DiscoveryClosed;
        /// <summary>
        /// Set only by the serial constructor; stays null when the form is built over a socket.
        /// </summary>
        private SerialMgr _smSerial = null;

        private ContextMenuStrip menu;
        private ContextMenuStrip menu2;
        private ContextMenuStrip menu3;
        private ContextMenuStrip menu4;
        
        private GenealogicTree netDiscovered;       //Where all the device are put !
        private GenealogicTree netFromFile;         //where the device are loaded from file
        /// <summary>
        /// Both constructors take the same singleton Instance, so every window of this type shares
        /// one queue.
        /// </summary>
        private Common.CustomQueues.ProducerConsumer.Queues.ConfigWizardQueueZigBee discQueue;
        private AbortForm aAbortForm = null;
        private bool atLeastADeviceUnknown = false;
        private double globalWaitingTimeForEachDevice = 0;
        private Thread _thStartDiscovery;
        private Thread _thAbortButton;
        private bool offline = false;
        private bool send_command = false;
        public string filedot;
        public string fileimg;
        public bool checkoffline;
        #endregion

        #region bindingForm

        private BindingForm _bindingForm = null;
        private int side_binding = 0;       //0 send bind for _endPoint of first node; 1 send bind for _endPoint of second node.

        #endregion

        #region bindingListForm

        private BindingListForm _bindingListForm = null;
        private int side_bindinglist = 0;   //0 send bindRequest for IEEE registered; 1 send bindRequest for IEEE NOT registered.

        #endregion

        #region bindingSingleUnbindForm

        private BindingSingleForm _bindingSingleForm = null;

        #endregion

        #region PJ form
        private PermitJoiningForm _permitJoiningForm = null;
        #endregion

        #region Leave form

        private LeaveForm _leaveForm = null;
        private Boolean _leaveNwkAddrChild;

        #endregion

        #region AFDirectReqForm

        private AFDirectRequestForm _afdReqForm;

        #endregion

        #region ZntUp

        private string applicationProfileIdentifier_destination;                    // Application Profile Identifier of the destination
        private string applicationProfileIdentifier_source;                         // Application Profile Identifier of the source


        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whatever disposing is, so the form's own controls and handle are always
            // released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.bStart = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.Router = new System.Windows.Forms.TextBox();
            this.Coordinator = new System.Windows.Forms.TextBox();
            this.End_Device = new System.Windows.Forms.TextBox();
            this.not_detected = new System.Windows.Forms.TextBox();
            this.groupBoxleft = new System.Windows.Forms.GroupBox();
            this.labelChannelSx = new System.Windows.Forms.Label();
            this.labelNotRespondingSx = new System.Windows.Forms.Label();
            this.labelPANIDSx = new System.Windows.Forms.Label();
            this.labelDiscoveredSx = new System.Windows.Forms.Label();
            this.bCloseNetDiscWin = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelPANIDDx = new System.Windows.Forms.Label();
            this.labelChannelDx = new System.Windows.Forms.Label();
            this.labelNotRespondingDx = new System.Windows.Forms.Label();
            this.labelDiscoveredDx = new System.Windows.Forms.Label();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.progressBarNew = new System.Windows.Forms.ProgressBar();
            this.LbLevel = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.bSaveLog = new System.Windows.Forms.Button();
            this.bSendCommand = new System.Windows.Forms.Button();
            this.bLoadCommand = new System.Windows.Forms.Button();
            this.bSaveCommand = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.bGraph = new System.Windows.Forms.Button();
            this.bClearLog = new System.Windows.Forms.Button();
            this.bClearCommand = new System.Windows.Forms.Button();
            this.bLoadLog = new System.Windows.Forms.Button();
            this.groupBoxleft.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.treeView1.Location = new System.Drawing.Point(30, 25);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(346, 415);
            this.treeView1.TabIndex = 3;
            // 
            // treeView2
            // 
            this.treeView2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.treeView2.Location = new System.Drawing.Point(569, 25);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(346, 415);
            this.treeView2.TabIndex = 5;
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            // 
            // bStart
            // 
            this.bStart.Location = new System.Drawing.Point(175, 468);
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(89, 24);
            this.bStart.TabIndex = 1;
            this.bStart.Text = "Start Discovery";
            this.bStart.UseVisualStyleBackColor = true;
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // bSave
            // 
            this.bSave.Location = new System.Drawing.Point(287, 468);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(89, 24);
            this.bSave.TabIndex = 2;
            this.bSave.Text = "Save";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bLoad
            // 
            this.bLoad.Location = new System.Drawing.Point(707, 468);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(89, 24);
            this.bLoad.TabIndex = 4;
            this.bLoad.Text = "Load";
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // Router
            // 
            this.Router.BackColor = System.Drawing.Color.LightBlue;
            this.Router.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Router.ForeColor = System.Drawing.Color.Black;
            this.Router.Location = new System.Drawing.Point(399, 51);
            this.Router.Name = "Router";
            this.Router.Size = new System.Drawing.Size(150, 20);
            this.Router.TabIndex = 8;
            this.Router.Text = "Router";
            this.Router.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Coordinator
            // 
            this.Coordinator.BackColor = System.Drawing.Color.LightPink;
            this.Coordinator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Coordinator.ForeColor = System.Drawing.Color.Black;
            this.Coordinator.Location = new System.Drawing.Point(399, 25);
            this.Coordinator.Name = "Coordinator";
            this.Coordinator.Size = new System.Drawing.Size(150, 20);
            this.Coordinator.TabIndex = 7;
            this.Coordinator.Text = "Coordinator";
            this.Coordinator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // End_Device
            // 
            this.End_Device.BackColor = System.Drawing.Color.LightSlateGray;
            this.End_Device.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.End_Device.ForeColor = System.Drawing.Color.Black;
            this.End_Device.Location = new System.Drawing.Point(399, 77);
            this.End_Device.Name = "End_Device";
            this.End_Device.Size = new System.Drawing.Size(150, 20);
            this.End_Device.TabIndex = 9;
            this.End_Device.Text = "End Device sleeping";
            this.End_Device.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // not_detected
            // 
            this.not_detected.BackColor = System.Drawing.Color.Red;
            this.not_detected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.not_detected.ForeColor = System.Drawing.Color.Black;
            this.not_detected.Location = new System.Drawing.Point(399, 149);
            this.not_detected.Name = "not_detected";
            this.not_detected.Size = new System.Drawing.Size(150, 20);
            this.not_detected.TabIndex = 10;
            this.not_detected.Text = "Not detected";
            this.not_detected.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.not_detected.TextChanged += new System.EventHandler(this.not_detected_TextChanged);
            // 
            // groupBoxleft
            // 
            this.groupBoxleft.Controls.Add(this.labelChannelSx);
            this.groupBoxleft.Controls.Add(this.labelNotRespondingSx);
            this.groupBoxleft.Controls.Add(this.labelPANIDSx);
            this.groupBoxleft.Controls.Add(this.labelDiscoveredSx);
            this.groupBoxleft.Location = new System.Drawing.Point(73, 523);
            this.groupBoxleft.Name = "groupBoxleft";
            this.groupBoxleft.Size = new System.Drawing.Size(246, 91);
            this.groupBoxleft.TabIndex = 0;
            this.groupBoxleft.TabStop = false;
            this.groupBoxleft.Text = "Summary";
            // 
            // labelChannelSx
            // 
            this.labelChannelSx.AutoSize = true;
            this.labelChannelSx.Location = new System.Drawing.Point(6, 36);
            this.labelChannelSx.Name = "labelChannelSx";
            this.labelChannelSx.Size = new System.Drawing.Size(0, 13);
            this.labelChannelSx.TabIndex = 19;
            // 
            // labelNotRespondingSx
            // 
            this.labelNotRespondingSx.AutoSize = true;
            this.labelNotRespondingSx.Location = new System.Drawing.Point(6, 76);
            this.labelNotRespondingSx.Name = "labelNotRespondingSx";
            this.labelNotRespondingSx.Size = new System.Drawing.Size(0, 13);
            this.labelNotRespondingSx.TabIndex = 1;
            // 
            // labelPANIDSx
            // 
            this.labelPANIDSx.AutoSize = true;
            this.labelPANIDSx.Location = new System.Drawing.Point(6, 15);
            this.labelPANIDSx.Name = "labelPANIDSx";
            this.labelPANIDSx.Size = new System.Drawing.Size(0, 13);
            this.labelPANIDSx.TabIndex = 18;
            // 
            // labelDiscoveredSx
            // 
            this.labelDiscoveredSx.AutoSize = true;
            this.labelDiscoveredSx.Location = new System.Drawing.Point(6, 56);
            this.labelDiscoveredSx.Name = "labelDiscoveredSx";
            this.labelDiscoveredSx.Size = new System.Drawing.Size(0, 13);
            this.labelDiscoveredSx.TabIndex = 0;
            // 
            // bCloseNetDiscWin
            // 
            this.bCloseNetDiscWin.Location = new System.Drawing.Point(437, 468);
            this.bCloseNetDiscWin.Name = "bCloseNetDiscWin";
            this.bCloseNetDiscWin.Size = new System.Drawing.Size(89, 24);
            this.bCloseNetDiscWin.TabIndex = 6;
            this.bCloseNetDiscWin.Text = "Close";
            this.bCloseNetDiscWin.UseVisualStyleBackColor = true;
            this.bCloseNetDiscWin.Click += new System.EventHandler(this.bCloseNetDiscWin_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelPANIDDx);
            this.groupBox2.Controls.Add(this.labelChannelDx);
            this.groupBox2.Controls.Add(this.labelNotRespondingDx);
            this.groupBox2.Controls.Add(this.labelDiscoveredDx);
            this.groupBox2.Location = new System.Drawing.Point(634, 523);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(246, 91);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Summary";
            // 
            // labelPANIDDx
            // 
            this.labelPANIDDx.AutoSize = true;
            this.labelPANIDDx.Location = new System.Drawing.Point(6, 14);
            this.labelPANIDDx.Name = "labelPANIDDx";
            this.labelPANIDDx.Size = new System.Drawing.Size(0, 13);
            this.labelPANIDDx.TabIndex = 37;
            // 
            // labelChannelDx
            // 
            this.labelChannelDx.AutoSize = true;
            this.labelChannelDx.Location = new System.Drawing.Point(6, 35);
            this.labelChannelDx.Name = "labelChannelDx";
            this.labelChannelDx.Size = new System.Drawing.Size(0, 13);
            this.labelChannelDx.TabIndex = 36;
            // 
            // labelNotRespondingDx
            // 
            this.labelNotRespondingDx.AutoSize = true;
            this.labelNotRespondingDx.Location = new System.Drawing.Point(6, 75);
            this.labelNotRespondingDx.Name = "labelNotRespondingDx";
            this.labelNotRespondingDx.Size = new System.Drawing.Size(0, 13);
            this.labelNotRespondingDx.TabIndex = 1;
            // 
            // labelDiscoveredDx
            // 
            this.labelDiscoveredDx.AutoSize = true;
            this.labelDiscoveredDx.Location = new System.Drawing.Point(6, 55);
            this.labelDiscoveredDx.Name = "labelDiscoveredDx";
            this.labelDiscoveredDx.Size = new System.Drawing.Size(0, 13);
            this.labelDiscoveredDx.TabIndex = 0;
            // 
            // textBoxTime
            // 
            this.textBoxTime.Location = new System.Drawing.Point(59, 471);
            this.textBoxTime.MaxLength = 2;
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.Size = new System.Drawing.Size(38, 20);
            this.textBoxTime.TabIndex = 15;
            this.textBoxTime.Text = "1";
            this.textBoxTime.TextChanged += new System.EventHandler(this.textBoxTime_TextChanged);
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new System.Drawing.Point(27, 452);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(110, 13);
            this.labelTime.TabIndex = 16;
            this.labelTime.Text = "Time for each device:";
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(99, 477);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(33, 13);
            this.labelSeconds.TabIndex = 17;
            this.labelSeconds.Text = "[sec.]";
            this.labelSeconds.Click += new System.EventHandler(this.labelSeconds_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.Yellow;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Location = new System.Drawing.Point(399, 175);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(150, 20);
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "Information Incomplete";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.LightGray;
            this.textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.ForeColor = System.Drawing.Color.Black;
            this.textBox2.Location = new System.Drawing.Point(399, 103);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(150, 20);
            this.textBox2.TabIndex = 19;
            this.textBox2.Text = "End Device not sleeping";
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // progressBarNew
            // 
            this.progressBarNew.Location = new System.Drawing.Point(342, 569);
            this.progressBarNew.Name = "progressBarNew";
            this.progressBarNew.Size = new System.Drawing.Size(272, 23);
            this.progressBarNew.TabIndex = 20;
            // 
            // LbLevel
            // 
            this.LbLevel.AutoSize = true;
            this.LbLevel.Location = new System.Drawing.Point(454, 538);
            this.LbLevel.Name = "LbLevel";
            this.LbLevel.Size = new System.Drawing.Size(56, 13);
            this.LbLevel.TabIndex = 21;
            this.LbLevel.Text = "Status Bar";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.MenuText;
            this.richTextBox1.ForeColor = System.Drawing.SystemColors.Menu;
            this.richTextBox1.Location = new System.Drawing.Point(930, 25);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.richTextBox1.Size = new System.Drawing.Size(252, 227);
            this.richTextBox1.TabIndex = 22;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // bSaveLog
            // 
            this.bSaveLog.Location = new System.Drawing.Point(930, 258);
            this.bSaveLog.Name = "bSaveLog";
            this.bSaveLog.Size = new System.Drawing.Size(68, 21);
            this.bSaveLog.TabIndex = 23;
            this.bSaveLog.Text = "Save Log";
            this.bSaveLog.UseVisualStyleBackColor = true;
            this.bSaveLog.Click += new System.EventHandler(this.bSaveLog_Click);
            // 
            // bSendCommand
            // 
            this.bSendCommand.Location = new System.Drawing.Point(1086, 437);
            this.bSendCommand.Name = "bSendCommand";
            this.bSendCommand.Size = new System.Drawing.Size(95, 21);
            this.bSendCommand.TabIndex = 30;
            this.bSendCommand.Text = "Send Command";
            this.bSendCommand.UseVisualStyleBackColor = true;
            this.bSendCommand.Click += new System.EventHandler(this.bSendCommand_Click);
            // 
            // bLoadCommand
            // 
            this.bLoadCommand.Location = new System.Drawing.Point(931, 464);
            this.bLoadCommand.Name = "bLoadCommand";
            this.bLoadCommand.Size = new System.Drawing.Size(95, 21);
            this.bLoadCommand.TabIndex = 29;
            this.bLoadCommand.Text = "Load Command";
            this.bLoadCommand.UseVisualStyleBackColor = true;
            this.bLoadCommand.Click += new System.EventHandler(this.bLoadCommand_Click);
            // 
            // bSaveCommand
            // 
            this.bSaveCommand.Location = new System.Drawing.Point(931, 437);
            this.bSaveCommand.Name = "bSaveCommand";
            this.bSaveCommand.Size = new System.Drawing.Size(95, 21);
            this.bSaveCommand.TabIndex = 28;
            this.bSaveCommand.Text = "Save Command";
            this.bSaveCommand.UseVisualStyleBackColor = true;
            this.bSaveCommand.Click += new System.EventHandler(this.bSaveCommand_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(930, 323);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(252, 108);
            this.listBox1.TabIndex = 27;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.SelectedValueChanged += new System.EventHandler(this.listBox1_SelectedValueChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(931, 569);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(83, 17);
            this.checkBox1.TabIndex = 31;
            this.checkBox1.Text = "Work offline";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.check1_Click);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // bGraph
            // 
            this.bGraph.Enabled = false;
            this.bGraph.Location = new System.Drawing.Point(1105, 564);
            this.bGraph.Name = "bGraph";
            this.bGraph.Size = new System.Drawing.Size(77, 22);
            this.bGraph.TabIndex = 32;
            this.bGraph.Text = " .PNG graph";
            this.bGraph.UseVisualStyleBackColor = true;
            this.bGraph.Visible = false;
            this.bGraph.Click += new System.EventHandler(this.bGraph_Click);
            // 
            // bClearLog
            // 
            this.bClearLog.Location = new System.Drawing.Point(1114, 258);
            this.bClearLog.Name = "bClearLog";
            this.bClearLog.Size = new System.Drawing.Size(68, 21);
            this.bClearLog.TabIndex = 33;
            this.bClearLog.Text = "Clear Log";
            this.bClearLog.UseVisualStyleBackColor = true;
            this.bClearLog.Click += new System.EventHandler(this.bclearlog_Click);
            // 
            // bClearCommand
            // 
            this.bClearCommand.Location = new System.Drawing.Point(1087, 464);
            this.bClearCommand.Name = "bClearCommand";
            this.bClearCommand.Size = new System.Drawing.Size(95, 21);
            this.bClearCommand.TabIndex = 34;
            this.bClearCommand.Text = "Clear Command";
            this.bClearCommand.UseVisualStyleBackColor = true;
            this.bClearCommand.Click += new System.EventHandler(this.bclearcommand_Click);
            // 
            // bLoadLog
            // 
            this.bLoadLog.Location = new System.Drawing.Point(1023, 258);
            this.bLoadLog.Name = "bLoadLog";
            this.bLoadLog.Size = new System.Drawing.Size(68, 21);
            this.bLoadLog.TabIndex = 35;
            this.bLoadLog.Text = "Load Log";
            this.bLoadLog.UseVisualStyleBackColor = true;
            this.bLoadLog.Click += new System.EventHandler(this.bLoadLog_Click);
            // 
            // NetDiscWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1209, 626);
            this.Controls.Add(this.bLoadLog);
            this.Controls.Add(this.bClearCommand);
            this.Controls.Add(this.bClearLog);
            this.Controls.Add(this.bGraph);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.bSendCommand);
            this.Controls.Add(this.bLoadCommand);
            this.Controls.Add(this.bSaveCommand);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.bSaveLog);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.LbLevel);
            this.Controls.Add(this.progressBarNew);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelSeconds);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.textBoxTime);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.bCloseNetDiscWin);
            this.Controls.Add(this.groupBoxleft);
            this.Controls.Add(this.not_detected);
            this.Controls.Add(this.End_Device);
            this.Controls.Add(this.Coordinator);
            this.Controls.Add(this.Router);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bStart);
            this.Controls.Add(this.treeView2);
            this.Controls.Add(this.treeView1);
            this.Name = "NetDiscWin";
            this.Text = "Network Discovery Tool";
            this.Load += new System.EventHandler(this.NetDiscWin_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NetDiscWin_FormClosing);
            this.groupBoxleft.ResumeLayout(false);
            this.groupBoxleft.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Set only by the socket constructor; stays null when the form is built over a serial
        /// port.
        /// </summary>
        private CommissioningSocketMgr _smSocket = null;
        /// <summary>
        /// Each shown constructor overwrites the initial 100: 0 for serial, 1 for socket.
        /// </summary>
        private int _iConnection = 100;
        /// <summary>
        /// Holds bProtWCks exactly as passed to either constructor.
        /// </summary>
        private bool _bProtWithCks;
        
        /// <summary>
        /// Constructor if connection is via serial port.
        /// </summary>
        public NetDiscWin(SerialMgr smSerial, bool bProtWCks)
        {
            // Must come first: bSendCommand and richTextBox1 are created here, and using them
            // earlier would throw a NullReferenceException.
            InitializeComponent();
            ///setto la mia serial manager
            _smSerial = smSerial;
            _iConnection = 0; //setto la connessione di tipo seriale
            ///setto la mia coda di comunicazione con la seriale.
            discQueue = Common.CustomQueues.ProducerConsumer.Queues.ConfigWizardQueueZigBee.Instance;
            
            ///setto l'icona
            Icon = ZentaNex.Properties.Resources.JalvemexIco;
            ///centro la finestra
            CenterToScreen();
            // Control.CheckForIllegalCrossThreadCalls is static, so this turns off the
            // cross-thread access check for every control in the process, not just this form.
            CheckForIllegalCrossThreadCalls = false;
            // The Send Command button starts disabled whichever connection type is used.
            bSendCommand.Enabled = false;
            ///scrivo nel log la data di chiamata della finestra
            richTextBox1.AppendText(DateTime.Now.ToString());
            _bProtWithCks = bProtWCks;
        }

        /// <summary>
        /// COnstructor if connection was established via scocket
        /// </summary>
        /// <param name="smSocket"></param>
        /// <param name="bProtWCks"></param>
        public NetDiscWin(CommissioningSocketMgr smSocket, bool bProtWCks)
        {
            // This constructor repeats the serial one step for step except for the manager and the
            // _iConnection value, so a change to one must be copied to the other.
            InitializeComponent();
            ///setto la mia socket manager
            _smSocket = smSocket;
            _iConnection = 1; //setto la connessione di tipo socket
            ///setto la mia coda di comunicazione con il socket.
            discQueue = Common.CustomQueues.ProducerConsumer.Queues.ConfigWizardQueueZigBee.Instance;

            ///setto l'icona
            Icon = ZentaNex.Properties.Resources.JalvemexIco;
            ///centro la finestra
            CenterToScreen();
            // Same process-wide effect as in the serial constructor.
            CheckForIllegalCrossThreadCalls = false;
            bSendCommand.Enabled = false;
            ///scrivo nel log la data di chiamata della finestra
            richTextBox1.AppendText(DateTime.Now.ToString());
            _bProtWithCks = bProtWCks;
        }
        #endregion
    }
}
