using System;
using System.IO.Ports;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Net.Sockets;


namespace ZentaNex
{

    /// <summary>
    /// This is the UI for Packet Analyzer
    /// Wireshark can be started with ZIGBEE Manager NE50/NE53x Sniffer
    /// </summary>
    
    
    public class SnifferWindow : Form, ISnifferParams
    {
        /// <summary>
        /// Created in each constructor from the technology code; Tech drives every per-technology
        /// branch through GetTechnology, and Source, Mode, RadioBand and RSSINLevel are filled in
        /// from the UI before a capture or tool starts.
        /// </summary>
        private InfoSniffer _infoSniffer; // parameters for Sniffer (NE50)
        /// <summary>
        /// Port names from SerialPort.GetPortNames, read again on load, on SetStrSerialList and
        /// each time the port combo box is clicked.
        /// </summary>
        private string[] _strSerialList;
        /// <summary>
        /// Channel as text: "11" to "26" for ZigBee or "0" to "9" for M-Bus, "NULL" when no radio
        /// button is checked, and null until the first channel read.
        /// </summary>
        private string _channel;
        /// <summary>
        /// Name of the selected serial port, copied from the combo box when a capture or the Rx
        /// power tool starts in serial mode and handed out through ISnifferParams.SerialPort.
        /// </summary>
        private string _strserial;
        /// <summary>
        /// Set true just before SnifferManager is created and cleared by the Close button,
        /// Wireshark's exit and a pipe disconnect; exposed as ISnifferParams.ThreadAlive.
        /// </summary>
        private bool _bAlive; // global to indicate when the thread has to die
        /// <summary>
        /// Text of the selected M-Bus mode item; the numeric code goes to _infoSniffer.Mode through
        /// MappingMBusMode.
        /// </summary>
        private string _mode; // for Mbus
        /// <summary>
        /// String copy of the radio band index that is also stored in _infoSniffer.RadioBand;
        /// exposed as ISnifferParams.RadioBand.
        /// </summary>
        private string _radband; // for Mesh
        /// <summary>
        /// String copy of the RSSI scale index, paired with _infoSniffer.RSSINLevel and exposed as
        /// ISnifferParams.RSSINLevel.
        /// </summary>
        private string _rssinlev; // for Mesh
        /// <summary>
        /// Capture session created by each start that gets that far; its serial port is closed on
        /// Close and on Wireshark exit, but only in serial mode.
        /// </summary>
        private SnifferManager smSniffer;
        /// <summary>
        /// Non-null while the ZigBee packet analyzer window is open; the close checks refuse to let
        /// this window close while it is set.
        /// </summary>
        private GUI.Commissioning.ZigBee.PacketAnalyzer packetAnalyzerWin;

        // For the RssiTool
        private ML_Network_Analyzer.RxPowerTool_ML rssiTool;
        /// <summary>
        /// Non-null while the M-Bus topology view is open; that view is given the PCAP path and the
        /// tshark path of the current capture.
        /// </summary>
        private NetworkTopology networkTopologyWindow;

        // starts tshark and Wireshark in shell to capture packets in pcap file
        Process wiresharkprocess;
        // detect the installation directory of wireshark
        string exepath;

        /// <summary>
        /// Wireshark's folder with its trailing separator, cut from the analyzer path so tshark.exe
        /// can be found next to it.
        /// </summary>
        string directoryTMP;

        // where the packets are stored
        string captureFileName;
        /// <summary>
        /// Path of the RTF topology change log for the current capture, named with the same
        /// timestamp as the PCAP file.
        /// </summary>
        string topologyChangeFileName;
        /// <summary>
        /// Highest frame number already reported; each tshark query asks only for frames above it,
        /// and it is reset to 0 at start and after the final pass.
        /// </summary>
        int lastPacket;

        // indicate if in Change-Topology-Log something has been logged
        bool enablelog;
        // indicate if in Change-Topology-Log file is open (condition = 1) or not open (condition = 0)
        int logOpenedCondition;

        // DATA STRUCTURE TO ORDER THE PACKETS BASED ON THE NUMBER (NOT TIMESTAMP)
        ArrayList packetArrayList;


        /// <summary>
        /// Socket supplied by the second constructor, null in serial mode; it is passed to
        /// SnifferManager, NE50SnifferConfig and the Rx power tool when _iConnection is 1.
        /// </summary>
        private Socket _socket;
        /// <summary>
        /// Alarm monitor window, non-null while open; log updates are pushed to it, and a new
        /// capture cannot start while it exists.
        /// </summary>
        private GUI.Commissioning.SnifferWindowsAlarmMonitor alarmForm;
        /// <summary>
        /// True when no topology change is pending in the alarm text; it drives the monitor's light
        /// and is set false by each logged packet.
        /// </summary>
        private bool emptyLog;
        /// <summary>
        /// Accumulated alarm text: a header, then one block per logged packet; reset to the header
        /// by a new capture or by the monitor's clear event.
        /// </summary>
        private string changesLogString_1;
        /// <summary>
        /// Holds the RTF log path, which the alarm monitor receives as its initial string.
        /// </summary>
        private string changesLogString_1_Init;

        //Tooltip
        private System.Windows.Forms.ToolTip ttHelp = null;

        /// <summary>
        /// Designer container; disposed in Dispose, which also releases the image list created with
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox serialcombox;
        private System.Windows.Forms.Button startbutton;
        private System.Windows.Forms.Button closebutton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox snifferpath;
        private System.Windows.Forms.OpenFileDialog openWireshark;
        private System.Windows.Forms.Button browserbutton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserFileCapt;
        /// <summary>
        /// Options combo box: holds M-Bus modes for technology 2 and radio bands for the Mesh NE50
        /// band sources; its index change drives the channel radio layout.
        /// </summary>
        private System.Windows.Forms.ComboBox cb3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbSource;
        private System.Windows.Forms.Label lProducer;
        private System.Windows.Forms.Button b_startPacketAnalizer;
        /// <summary>
        /// Channel group, shown for ZigBee and for M-Bus modes that have channels, hidden
        /// otherwise.
        /// </summary>
        private System.Windows.Forms.GroupBox gbchannel;
        /// <summary>
        /// Radio button names follow the ZigBee channel each maps to in ChannelZBChecked; the ten
        /// from rb110 to rb209 also map to M-Bus channels 0 to 9 in ChannelMBChecked, whatever
        /// their label says.
        /// </summary>
        private System.Windows.Forms.RadioButton rb209;
        private System.Windows.Forms.RadioButton rb198;
        private System.Windows.Forms.RadioButton rb187;
        private System.Windows.Forms.RadioButton rb176;
        private System.Windows.Forms.RadioButton rb165;
        private System.Windows.Forms.RadioButton rb154;
        private System.Windows.Forms.RadioButton rb143;
        private System.Windows.Forms.RadioButton rb132;
        private System.Windows.Forms.RadioButton rb121;
        private System.Windows.Forms.RadioButton rb110;
        private System.Windows.Forms.RadioButton rb26;
        private System.Windows.Forms.RadioButton rb25;
        private System.Windows.Forms.RadioButton rb24;
        private System.Windows.Forms.RadioButton rb23;
        private System.Windows.Forms.RadioButton rb22;
        private System.Windows.Forms.RadioButton rb21;
        /// <summary>
        /// Second options combo box, used only for the Mesh Rx power scale.
        /// </summary>
        private System.Windows.Forms.ComboBox cb4;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// When checked, the tshark topology queries ignore the PAN-ID boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox checkboxPANID_ANY;
        /// <summary>
        /// PAN-ID boxes, each limited to four characters by the designer; non-empty ones become
        /// OR-ed wpan.dst_pan terms.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPANID1;
        private System.Windows.Forms.TextBox textBoxPANID5;
        private System.Windows.Forms.TextBox textBoxPANID4;
        private System.Windows.Forms.TextBox textBoxPANID3;
        private System.Windows.Forms.TextBox textBoxPANID2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button bAlarmMonitor;
        private System.Windows.Forms.Label label5;

        // raises the periodic topology check
        private System.Timers.Timer timer = new System.Timers.Timer();
        // serializes the topology passes of the timer and of the Wireshark exit handler
        private readonly object logLock = new object();
        // true while a ZigBee capture is running; cleared when Wireshark exits
        private bool captureRunning;
        // PAN-ID filter for tshark
        private string panidfilter = "";
        // 0 = serial port, 1 = socket
        private int _iConnection = 100;

        /// <summary>
        /// Constructor 1:  Serial port managing (default)
        /// </summary>
        /// <param name="tecnology"></param>
        public SnifferWindow(int tecnology)
        {
            // Builds the controls first, so the dialog and combo fields exist before they are
            // configured below.
            InitializeComponent();
            // to always have wireshark.exe at the beginning
            openWireshark.FileName = "wireshark.exe";
            // The filter allows only a file named wireshark.exe; startbutton_Click later checks
            // that the chosen path contains that name and cuts it off to find tshark.
            openWireshark.Filter = "Exe files (wireshark.exe)|wireshark.exe";
            // Technology code: 0 ZigBee, 1 Mesh, 2 M-Bus, as used by the switch in
            // SnifferWindow_Load.
            _infoSniffer = new InfoSniffer(tecnology);
            this._strSerialList = null;
            this._channel = null;
            this._mode = null;
            this._bAlive = false;
            this._socket = null;
            // Serial mode: the load handler fills the port list only when this is 0.
            this._iConnection = 0;
            alarmForm = null;
            rssiTool = null;
            packetAnalyzerWin = null;
            networkTopologyWindow = null;
            wiresharkprocess = null;


        }

        /// <summary>
        /// Constructor 2:  Socket managing - (S2PC)
        /// </summary>
        /// <param name="tecnology"></param>
        /// <param name="sock"></param>
        public SnifferWindow(int tecnology, int connection, Socket sock)
        {
            InitializeComponent();
            // to always have wireshark.exe at the beginning
            openWireshark.FileName = "wireshark.exe";
            openWireshark.Filter = "Exe files (wireshark.exe)|wireshark.exe";
            _infoSniffer = new InfoSniffer(tecnology);
            this._strSerialList = null;
            // The port selector is disabled because data comes through the supplied socket instead
            // of a serial port.
            this.serialcombox.Enabled = false;
            this.label1.Enabled = false;
            this._channel = null;
            this._mode = null;
            this._bAlive = false;
            // The rest of the class treats 1 as socket and 0 as serial, and fills the port list
            // only for 0.
            this._iConnection = connection;
            this._socket = sock;
            alarmForm = null;
            rssiTool = null;
            packetAnalyzerWin = null;
            wiresharkprocess = null;

        }

        /// <summary>
        /// Getter Method (Technology -ZigBee-MBUS)
        /// </summary>
        /// <returns></returns>
        public int GetTechnology()
        {
            // Reads the technology code fixed at construction; every per-technology branch in this
            // class goes through it.
            return this._infoSniffer.Tech;
        }

        /// <summary>
        /// Getter Method (Channel)
        /// </summary>
        /// <returns></returns>
        public string GetChannel()
        {
            // Returns the last value stored by ChannelZBChecked or ChannelMBChecked, which may be
            // "NULL" or null.
            return this._channel;
        }

        /// <summary>
        /// Getter Method (List Of serial ports)
        /// </summary>
        /// <returns></returns>
        public string[] GetStrSerialList()
        {
            // Returns the array as last read; null until the window loads or SetStrSerialList
            // runs.
            return this._strSerialList;
        }


        /// <summary>
        ///  Reads the serial ports available in that moment
        /// </summary>
        public void SetStrSerialList()
        {
            // Replaces the cached list without touching the combo box.
            this._strSerialList = SerialPort.GetPortNames();
        }


        /// <summary>
        /// This method is used to initialize the window
        /// </summary>
        public void SnifferWindow_Load(object sender, EventArgs e)
        {

            this.CenterToScreen();

            // Tooltip
            ttHelp = new ToolTip();
            // Tooltips vanish after one second; the hover handlers also pass 1000 to Show.
            ttHelp.AutoPopDelay = 1000;

            // Start stays off until the analyzer path and the other inputs are checked by the
            // TextChanged and CheckedChanged handlers.
            this.startbutton.Enabled = false;
            this.closebutton.Enabled = true;
            // The alarm monitor needs a running capture, so startbutton_Click is what turns it on.
            this.bAlarmMonitor.Enabled = false;
            this.Icon = Properties.Resources.JalvemexIco;
            
            // Getting serial ports
            this._strSerialList = SerialPort.GetPortNames();
            // Ports are listed only in serial mode; with no ports the box stays empty, and
            // startbutton_Click refuses to start with no selection.
            if (this._strSerialList.Length > 0 && this._iConnection == 0)
            {
                this.serialcombox.Items.Clear();
                // Ordinal order compares character codes, so the result is e.g. COM1, COM10, COM2;
                // the combo box's own Sorted setting also orders the items it holds.
                Array.Sort(this._strSerialList, StringComparer.Ordinal);
                this.serialcombox.Items.AddRange(this._strSerialList);
                this.serialcombox.SelectedIndex = 0;
            }

            // All option controls start hidden; the technology switch below shows only those that
            // apply.
            this.gbchannel.Visible = false;
            this.gbchannel.Enabled = false;
            this.cb3.Visible = false;
            this.label3.Visible = false;
            this.cbSource.Visible = false;
            this.lProducer.Visible = false;
            this.cb4.Visible = false;
            this.cb4.Enabled = false;
            this.label4.Visible = false;  

            // Technology 0 is ZigBee, 1 Mesh and 2 M-Bus; any other value leaves every option
            // hidden.
            switch (GetTechnology())
            {
                // ZigBee
                case 0:
                    
                    // Channel 11 is preselected so ChannelZBChecked finds a channel from the
                    // start.
                    this.rb110.Checked = true;
                    this.gbchannel.Visible = true;
                    this.gbchannel.Enabled = true;
                    this.cbSource.Visible = true;
                    // Setting SelectedIndex raises cbSource_SelectedIndexChanged, which does
                    // nothing for ZigBee; the source index is read again when a capture starts.
                    this.cbSource.Items.AddRange(ZigBeeSnifferSource.ProducerList);
                    this.cbSource.SelectedIndex = 0;
                    this.lProducer.Visible = true;
                    this.groupBox1.Visible = true;
                    // Checking ANY raises its CheckedChanged handler, which disables the PAN-ID
                    // boxes and, with no analyzer path yet, keeps Start disabled.
                    this.checkboxPANID_ANY.Checked = true;
                    this.textBoxPANID1.Enabled = false;
                    this.textBoxPANID2.Enabled = false;
                    this.textBoxPANID3.Enabled = false;
                    this.textBoxPANID4.Enabled = false;
                    this.textBoxPANID5.Enabled = false;
                    break;
                
                // Mbus
                case 2:
                    
                    // Selecting source 0 raises cbSource_SelectedIndexChanged, which loads that
                    // source's mode list into cb3; the lines below then load the TinyLite mode
                    // list directly.
                    this.cbSource.Visible = true;
                    this.cbSource.Items.AddRange(MBusSnifferSource.ProducerList);
                    this.cbSource.SelectedIndex = 0;
                    this.lProducer.Visible = true;
                    this.label3.Text = "Mode"; 
                    cb3.Items.Clear();
                    this.cb3.Items.AddRange(MBusTinyLiteSnifferMode.MbModeTinyLite);
                    this.cb3.Visible = true;
                    this.cb3.SelectedIndex = 0;
                    this.label3.Visible = true;
                    // The Network Monitor role of this button needs the PCAP and tshark paths of a
                    // capture, so startbutton_Click is what enables it.
                    this.b_startPacketAnalizer.Enabled = false;
                    this.b_startPacketAnalizer.Text = "Network Monitor";
                    this.groupBox1.Visible = false;
                    
                    break;

                // Mesh
                case 1:

                    // For Mesh the source change handler sets _infoSniffer.Source and, for the
                    // NE50 band sources, fills the band and RSSI combo boxes.
                    this.cbSource.Visible = true;
                    this.cbSource.Items.AddRange(MeshSnifferSource.ProducerList);
                    this.cbSource.SelectedIndex = 0;
                    this.lProducer.Visible = true;
                    // The Rx Power Tool works without a capture, so the button is available at
                    // once.
                    this.b_startPacketAnalizer.Enabled = true;
                    this.b_startPacketAnalizer.Text = "Rx Power Tool";
                    this.groupBox1.Visible = false;
                    
                    
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// When the User click on Close button
        /// </summary>
        private void closebutton_Click(object sender, EventArgs e)
        {
            
            string analyzerPath = this.snifferpath.Text.ToString();
            // Clears the alive flag exposed through ISnifferParams.ThreadAlive before the window
            // closes.
            _bAlive = false;
            // Only the serial link is closed here; in socket mode the socket is left as it is.
            if (this.smSniffer != null && _iConnection != 1)
            {
                this.smSniffer.CloseSerial();
            }
            // Close raises FormClosing, which cancels while a child window is open or Wireshark
            // still runs.
            Close();
        }

        private void b_startPacketAnalizer_Click(object sender, EventArgs e)
        {
            // ZigBee: opens the packet analyzer and blocks new captures until it closes.
            if(GetTechnology() == 0)
            {
                packetAnalyzerWin = new GUI.Commissioning.ZigBee.PacketAnalyzer();

                packetAnalyzerWin.Show();
                // The analyzer's close event restores both buttons and clears packetAnalyzerWin.
                packetAnalyzerWin.PacketAnalyzerClosed += new EventHandler(packetAnalyzerWin_packetAnalyzerClosed);

                this.b_startPacketAnalizer.Enabled = false;
    
                this.startbutton.Enabled = false;
            }
            else if (GetTechnology() == 1)
            {
                // Mesh in serial mode: the selected port is stored so ISnifferParams.SerialPort
                // and the Rx power tool get the chosen port.
                if (_iConnection == 0)
                    _strserial = this.serialcombox.Items[serialcombox.SelectedIndex].ToString();

                // disable form
                this.Enabled = false;

                // Sources 3 to 5 are the NE50 band modules: band and RSSI scale come from the
                // combo boxes and the module is configured before the tool opens.
                if (_infoSniffer.Source >= 3)
                {

                    _radband = Convert.ToString(this.GetRadioBand());
                    _infoSniffer.RadioBand = this.GetRadioBand();
                    _rssinlev = Convert.ToString(this.GetRSSINLevel());
                    _infoSniffer.RSSINLevel = this.GetRSSINLevel();

                    NE50SnifferConfig neconfig = null;

                    if (_iConnection == 0)
                    {
                        neconfig = new NE50SnifferConfig(this);
                        // A non-zero result means configuration failed: the form is re-enabled and
                        // the tool is not opened.
                        if (neconfig.ConfigureNe50Sniffer() != 0)
                        {
                            // enable form
                            this.Enabled = true;
                            return;
                        }
                    }
                    else
                    {
                        // Socket mode passes the socket both to the config object and to its
                        // configure call.
                        neconfig = new NE50SnifferConfig(this, this._socket);

                        if (neconfig.ConfigureNe50Sniffer(this._socket) != 0)
                        {
                            // enable form
                            this.Enabled = true;
                            return;
                        }
                    }

                }
                else if(_infoSniffer.Source < 3)
                {
                    // Sources below 3 have no band choice, so band index 2 is used.
                    _radband = "2";
                    _infoSniffer.RadioBand = 2;

                    // Source 2 gets RSSI level 1 and sources 0 and 1 get level 0; for example
                    // source 1 ends with _rssinlev "0".
                    if(_infoSniffer.Source > 1)
                    {
                        _rssinlev = "1";
                        _infoSniffer.RSSINLevel = 1;
                    }
                    else
                    {
                        _rssinlev = "0";
                        _infoSniffer.RSSINLevel = 0;
                    }
                    
                }

                // hide the current form
                this.Visible = false;

                // start the sniffer window
                if (_iConnection == 0)
                {
                    
                    // The tool receives the RSSI level and either the port name or the socket;
                    // this window stays hidden and disabled until the tool closes.
                    this.rssiTool = new ML_Network_Analyzer.RxPowerTool_ML(this._infoSniffer.RSSINLevel, _strserial);
                }
                else
                {
                    this.rssiTool = new ML_Network_Analyzer.RxPowerTool_ML(this._infoSniffer.RSSINLevel, this._socket);
                    
                }

                // if the new start page is closed, show the current one
                this.rssiTool.FormClosed += new FormClosedEventHandler(rssiTool_FormClosed);

                // rssiTool_FormClosed, attached just above, shows and re-enables this window.
                this.rssiTool.Show();
            }
            else if(GetTechnology() == 2)
            {
                // The topology view reads the current capture through captureFileName and the
                // tshark path in exepath, both set by the last start.
                MessageBox.Show("Monitoring is supported only for protocol EN 13757-4:2013", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Disabled while the view is open; nwkMBTop_Closed turns it back on if a Wireshark
                // process is still tracked.
                b_startPacketAnalizer.Enabled = false;
                networkTopologyWindow = new NetworkTopology(captureFileName, exepath);
                networkTopologyWindow.FormClosed += new FormClosedEventHandler(nwkMBTop_Closed);
                networkTopologyWindow.Show();
            }

        }

        /// <summary>
        /// Freedom to control rssi_Tool
        /// </summary>
        private void rssiTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the hide and disable done before the tool opened.
            this.Visible = true;
            this.Enabled = true;
            this.rssiTool = null;
            // Close is allowed only when no alarm monitor or packet analyzer is open and Wireshark
            // is not running, that is, wiresharkprocess is null or has exited.
            if (alarmForm == null && packetAnalyzerWin == null && ((wiresharkprocess != null && wiresharkprocess.HasExited) || wiresharkprocess == null))
                closebutton.Enabled = true;
            else
                closebutton.Enabled = false;
        }

        /// <summary>
        /// Freedom to control Mbus network topobox
        /// </summary>
        private void nwkMBTop_Closed(object sender, FormClosedEventArgs e)
        {

            // Clearing the reference lets startbutton_Click enable the button again on the next
            // capture.
            this.networkTopologyWindow = null;

            // Enable the button only if the process Wireshark is not null (It would be null
            // if you open Network_Topology without having executed Wireshark too)
            if(wiresharkprocess != null)
                b_startPacketAnalizer.Enabled = true;

            // Once wireshark_exited has set wiresharkprocess to null, the check above leaves the
            // button off, and this test allows closing when the alarm monitor and analyzer are
            // gone.
            if (alarmForm == null && packetAnalyzerWin == null && ((wiresharkprocess != null && wiresharkprocess.HasExited) || wiresharkprocess == null))
                closebutton.Enabled = true;
            else
                closebutton.Enabled = false;
        }

        /// <summary>
        /// Counts '\n' characters by repeated IndexOf from just past each hit; for example "a\nb\n"
        /// gives 2 and "a\nb" gives 1, since a last line without a newline is not counted.
        /// </summary>
        public int countLinesInString(string s)
        {
            int count = 0, last = 0;
            while ((last = s.IndexOf('\n', last)) != -1)
            {
                count++;
                last++;
            }
            return count;
        }

        /// <summary>
        /// True for an empty box or one to four hex digits, so blank PAN-ID boxes do not block
        /// Start.
        /// </summary>
        public bool isHexadecimalOrNull(string panId)
        {
            return (isHexadecimal(panId) || panId.Length == 0) ? true : false;
        }

        /// <summary>
        /// All five PAN-ID boxes must be empty or valid hex for Start to be allowed.
        /// </summary>
        public bool isHexadecimalOrNull_for_all()
        {
            return (isHexadecimalOrNull(textBoxPANID1.Text) && isHexadecimalOrNull(textBoxPANID2.Text) && isHexadecimalOrNull(textBoxPANID3.Text) && isHexadecimalOrNull(textBoxPANID4.Text) && isHexadecimalOrNull(textBoxPANID5.Text)) ? true : false;
        }

        /// <summary>
        /// True when no PAN-ID is entered at all; Start then depends on the ANY box.
        /// </summary>
        public bool isNull_for_all()
        {
            return(textBoxPANID1.Text == "" && textBoxPANID2.Text == "" && textBoxPANID3.Text == "" && textBoxPANID4.Text == "" && textBoxPANID5.Text == "") ? true : false;
        }

        /// <summary>
        /// Accepts only lengths 1 to 4 where every character is 0-9, A-F or a-f; for example "1aF0"
        /// is true, while "12G", the empty string and any five-character text are false.
        /// </summary>
        public bool isHexadecimal(string panId)
        {
            char[] hexaArray = { 'A', 'B', 'C', 'D', 'E', 'F', 'a', 'b', 'c', 'd', 'e', 'f', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

            List<char> hexaList = new List<char>(hexaArray);

            char[] panIdArray = panId.ToCharArray();

            switch (panId.Length)
            {
                case 1:
                    return (hexaList.Contains(panIdArray[0])) ? true : false;
                case 2:
                    return (hexaList.Contains(panIdArray[0]) && hexaList.Contains(panIdArray[1])) ? true : false;
                case 3:
                    return (hexaList.Contains(panIdArray[0]) && hexaList.Contains(panIdArray[1]) && hexaList.Contains(panIdArray[2])) ? true : false;
                case 4:
                    return (hexaList.Contains(panIdArray[0]) && hexaList.Contains(panIdArray[1]) && hexaList.Contains(panIdArray[2]) && hexaList.Contains(panIdArray[3])) ? true : false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Starts a capture: checks the inputs, asks for an output folder, names the PCAP and RTF
        /// files from the current time, prepares technology settings and the ZigBee PAN filter,
        /// creates SnifferManager, launches Wireshark on the named pipe and, for ZigBee, starts the
        /// topology timer. Failure paths re-enable the controls they disabled.
        /// </summary>
        private void startbutton_Click(object sender, EventArgs e)
        {
            // Checked before any control is disabled, so nothing has to be given back.
            if (_iConnection == 0 && this.serialcombox.SelectedIndex < 0)
            {
                MessageBox.Show("No serial port selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Controls that would change the capture settings are locked while it runs;
            // wireshark_exited unlocks them.
            closebutton.Enabled = false;
            startbutton.Enabled = false;
            browserbutton.Enabled = false;
            this.textBoxPANID1.Enabled = false;
            this.textBoxPANID2.Enabled = false;
            this.textBoxPANID3.Enabled = false;
            this.textBoxPANID4.Enabled = false;
            this.textBoxPANID5.Enabled = false;
            this.checkboxPANID_ANY.Enabled = false;
            
            // Check if the alarm Monitor Window is open (this must be closed first!!!) 
            if(alarmForm != null)
            {
                // The start is refused while a monitor is open; Start and Browse are given back so
                // the user can retry after closing it.
                MessageBox.Show("Close Alarm Monitor before to continue", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                startbutton.Enabled = true;
                browserbutton.Enabled = true;
                return;
            }

            // Enable Alarm Monitor button
            bAlarmMonitor.Enabled = true;
            
            // Mesh and ZigBee lose this button during capture; M-Bus gains its Network Monitor
            // unless the topology view is already open.
            if (GetTechnology() == 1 || GetTechnology() == 0)
                b_startPacketAnalizer.Enabled = false;
            else if(GetTechnology() == 2 && networkTopologyWindow == null)
                b_startPacketAnalizer.Enabled = true;
            // open
            if (_iConnection == 0)
                _strserial = this.serialcombox.Items[this.serialcombox.SelectedIndex].ToString();
            
            string fileoptions = null;
            
            string analyzerPath = null;
            analyzerPath = snifferpath.Text.ToString();
            string dateTime = "";
            
            // the next code will save the captured packets in the selected folder with automatic name

            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.Description = "Select a directory where to save captured packets";

            // Cancelling the folder dialog aborts the start and restores the controls disabled so
            // far.
            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                string year = System.DateTime.Now.Year.ToString();
                string month = System.DateTime.Now.Month.ToString();
                string day = System.DateTime.Now.Day.ToString();
                string hour = System.DateTime.Now.Hour.ToString();
                string minute = System.DateTime.Now.Minute.ToString();
                string second = System.DateTime.Now.Second.ToString();

                // Timestamp without zero padding in the form year-month-day_hour.minute.second; it
                // names both files and, through dateTime, the pipe and SnifferManager.
                dateTime = year + '-' + month + '-' + day + '_' + hour + '.' + minute + '.' + second;

                // Both files share the timestamp, so one capture's PCAP and topology log sit side
                // by side in the chosen folder.
                captureFileName = folderDlg.SelectedPath + "\\" + dateTime + "_Captured.PCAP";
                topologyChangeFileName = folderDlg.SelectedPath + "\\" + dateTime + "_TopologyChanges.RTF";

                // The monitor receives the log path as its initial text, and the alarm text
                // restarts from the header.
                changesLogString_1_Init = topologyChangeFileName;
                changesLogString_1 = "Change Topology - Alarm:\n\r";
            }
            else
            {
                MessageBox.Show("You must select a directory!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                startbutton.Enabled = true;
                browserbutton.Enabled = true;
                bAlarmMonitor.Enabled = false;
                // On for ZigBee and Mesh, off for M-Bus, whose Network Monitor needs a capture.
                b_startPacketAnalizer.Enabled = GetTechnology() != 2;
                closebutton.Enabled = true;
                this.textBoxPANID1.Enabled = true;
                this.textBoxPANID2.Enabled = true;
                this.textBoxPANID3.Enabled = true;
                this.textBoxPANID4.Enabled = true;
                this.textBoxPANID5.Enabled = true;
                this.checkboxPANID_ANY.Enabled = true;
                return;
            }

            string wiresharkstr = "";

            // The analyzer path must contain wireshark.exe with a lower or upper case first
            // letter; the matching prefix becomes the start of the pipe name.
            if (analyzerPath.Contains("wireshark.exe"))
                wiresharkstr = "wireshark_";
            else if (analyzerPath.Contains("Wireshark.exe"))
                wiresharkstr = "Wireshark_";
            else
            {
                // Invalid path: the capture is not started and the settings controls are unlocked
                // again.
                MessageBox.Show("Invalid Analyzer path", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.closebutton.Enabled = true;
                this.startbutton.Enabled = true;
                this.browserbutton.Enabled = true;
                this.bAlarmMonitor.Enabled = false;
                this.textBoxPANID1.Enabled = true;
                this.textBoxPANID2.Enabled = true;
                this.textBoxPANID3.Enabled = true;
                this.textBoxPANID4.Enabled = true;
                this.textBoxPANID5.Enabled = true;
                this.checkboxPANID_ANY.Enabled = true;
                if (GetTechnology() == 1 || GetTechnology() == 0)
                    this.b_startPacketAnalizer.Enabled = true;
                else if(GetTechnology() == 2)
                    this.b_startPacketAnalizer.Enabled = false;
                return;
            }

            try
            {
                if (GetTechnology() == 0)
                {
                    // ZigBee: the checked radio button gives channel "11" to "26"; "NULL" aborts
                    // through the SRToolException handler.
                    ChannelZBChecked();
                    if (this._channel == "NULL")
                        throw new SRToolException("Channel not Selected!");

                    // Source combo index 1 selects source 1; every other index is treated as
                    // source 0.
                    if (cbSource.SelectedIndex == 1)
                        _infoSniffer.Source = 1;
                    else
                        _infoSniffer.Source = 0;

                    // enablelog stays false until any tshark query returns output during this
                    // capture, which decides whether the final pass writes the no-changes line.
                    enablelog = false;
                    logOpenedCondition = 0;

                    // firstly, delete the Topology change log file if exists (from previous captures)
                    try
                    {
                        // Removes the log of an earlier capture with the same name, since later
                        // writes only append.
                        if (System.IO.File.Exists(topologyChangeFileName))
                        {
                            System.IO.File.Delete(topologyChangeFileName);
                        }
                    }
                    catch
                    {
                        // Deletion fails while another program holds the file; the loop repeats
                        // the delete after each warning until it succeeds, with logOpenedCondition
                        // as its flag.
                        MessageBox.Show("Topology Change .RTF file is opened!\n\rClose the file and click OK in the popup to continue", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        logOpenedCondition = 1;
                        while (logOpenedCondition == 1)
                        {
                            try
                            {
                                if (System.IO.File.Exists(topologyChangeFileName))
                                {
                                    System.IO.File.Delete(topologyChangeFileName);
                                }
                                logOpenedCondition = 0;
                            }
                            catch
                            {
                                MessageBox.Show("Topology Change .RTF file is opened!\n\rClose the file and click OK in the popup to continue", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                logOpenedCondition = 1;
                            }
                        }


                    }
                    

                    // prepare the data structure
                    packetArrayList = new ArrayList();
                    // Fresh list for this capture; each tshark pass clears it again before filling
                    // it.
                    packetArrayList.Clear();

                    // No alarm is pending at the start of a capture.
                    emptyLog = true;

                    // With ANY unchecked, each non-empty PAN-ID box becomes a term, in box order
                    // and skipping empty boxes; for example boxes 1 and 3 holding 1A2B and 00FF
                    // give "wpan.dst_pan==0x1A2B or wpan.dst_pan==0x00FF".
                    if (!this.checkboxPANID_ANY.Checked)
                    {
                        // Five slots, one per box; f counts the filled ones so the join below uses
                        // only those.
                        string[] filterApplied = new string[5];

                        int f = 0;

                        if (this.textBoxPANID1.Text != "")
                        {
                            filterApplied[f] = "wpan.dst_pan==0x" + this.textBoxPANID1.Text;
                            f++;
                        }

                        if (this.textBoxPANID2.Text != "")
                        {
                            filterApplied[f] = "wpan.dst_pan==0x" + this.textBoxPANID2.Text;
                            f++;
                        }

                        if (this.textBoxPANID3.Text != "")
                        {
                            filterApplied[f] = "wpan.dst_pan==0x" + this.textBoxPANID3.Text;
                            f++;
                        }

                        if (this.textBoxPANID4.Text != "")
                        {
                            filterApplied[f] = "wpan.dst_pan==0x" + this.textBoxPANID4.Text;
                            f++;
                        }

                        if (this.textBoxPANID5.Text != "")
                        {
                            filterApplied[f] = "wpan.dst_pan==0x" + this.textBoxPANID5.Text;
                            f++;
                        }

                        // PANID filter (only one or or more panid value)
                        panidfilter = "";
                        // Joins the f terms with " or ", with no separator after the last term.
                        for (int c = 0; c < f; c++)
                        {
                            if (c == f - 1)
                                panidfilter = panidfilter + filterApplied[c];
                            else
                                panidfilter = panidfilter + filterApplied[c] + " or ";
                        }

                    }
                }
                else if (GetTechnology() == 2)
                {
                    // M-Bus: the first ten radio buttons give channel "0" to "9"; "NULL" aborts
                    // the start.
                    ChannelMBChecked();
                    if (this._channel == "NULL")
                        throw new SRToolException("Channel not Selected!");

                    // Source index 0 is source 0, and any other index is source 1.
                    if (cbSource.SelectedIndex == 0)
                        this._infoSniffer.Source = 0;
                    else
                        this._infoSniffer.Source = 1;

                    // Both forms are kept: the text for ISnifferParams.Mode and the code from
                    // MappingMBusMode in _infoSniffer.Mode.
                    _mode = cb3.Items[cb3.SelectedIndex].ToString();
                    _infoSniffer.Mode = MappingMBusMode();
                }
                else if (GetTechnology() == 1)
                {
                    // there are three modes
                    if (this._infoSniffer.Source == 3 || this._infoSniffer.Source == 4 || this._infoSniffer.Source == 5)
                    {
                        // Only the NE50 band sources 3 to 5 read band and RSSI scale here; other
                        // Mesh sources keep whatever was stored before, for example by the Rx
                        // power tool button.
                        _radband = Convert.ToString(this.GetRadioBand());
                        _infoSniffer.RadioBand = this.GetRadioBand();

                        _rssinlev = Convert.ToString(this.GetRSSINLevel());
                        _infoSniffer.RSSINLevel = this.GetRSSINLevel();
                    }
                }

                // Capture Instance (Start pipe connection)
                _bAlive = true;
                
                // _bAlive is already true when SnifferManager is created; the serial constructor
                // gets the window and timestamp, and the socket one also gets the socket.
                if (_iConnection == 0) smSniffer = new SnifferManager(this, dateTime);
                else smSniffer = new SnifferManager(this, this._socket, dateTime);
                

                // A pipe disconnect only clears _bAlive; it does not stop Wireshark or the timer.
                smSniffer.PipeDisconnected += new EventHandler(smSniffer_PipeDisconnected);

                // wait a while until the sniffer has loaded at least the pipe
                Thread.Sleep(3000);

                // Only socket mode checks the manager's return value; a non-zero value aborts
                // through the SRToolException handler.
                if (_iConnection == 1 && smSniffer.GetRetValue() != 0)
                    throw new SRToolException("Sniffer Error");


                /****
                 *      PCAP file creation:         
                 *      Wireshark start in a new process to wait for Tshark parssing
                 *      
                 ***/
                directoryTMP = analyzerPath.Substring(0, analyzerPath.Length - 13);
                // "wireshark.exe" is 13 characters, so cutting 13 from the end leaves the folder
                // with its trailing separator, where tshark.exe is expected; this relies on the
                // path ending with that file name.
                exepath = directoryTMP + "tshark.exe";
                // Arguments: -i names the Windows pipe \\.\pipe\ followed by the prefix and
                // timestamp, -k starts capturing at once, and -w writes the PCAP file, quoted for
                // paths with spaces.
                fileoptions = " -i \\\\.\\pipe\\" + wiresharkstr + dateTime + " -k -w " + "\"" + captureFileName + "\"";

                // Process.Start throws Win32Exception when the executable cannot be started, which
                // lands in the Win32Exception handler below.
                wiresharkprocess = Process.Start(analyzerPath, fileoptions);
                // Events must be enabled for Exited to be raised; with no synchronizing object
                // set, wireshark_exited runs on a thread-pool thread, not the UI thread.
                wiresharkprocess.EnableRaisingEvents = true;
                wiresharkprocess.Exited += new EventHandler(wireshark_exited);


                // Timer (raise every 10 seconds)
                if (GetTechnology() == 0)
                {
                    // ZigBee only: 10 000 ms between topology passes.
                    this.timer.Interval = 10000;
                    // Frame numbering restarts with the new file, so the first query asks for
                    // frames above 0.
                    lastPacket = 0;
                    // captureRunning is read under logLock by timer_Elapsed, which exits without
                    // work once it is false.
                    captureRunning = true;
                    // Removing first keeps a single subscription when Start runs again in the same
                    // window; removing a handler that is not attached does nothing.
                    this.timer.Elapsed -= new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
                    this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
                    this.timer.Start();
                }
            }
            catch (SRToolException)
            {
                // Option errors restore the controls so the user can correct the settings and
                // start again.
                MessageBox.Show("Check options selected", "Tips", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.closebutton.Enabled = true;
                this.startbutton.Enabled = true;
                this.browserbutton.Enabled = true;
                this.bAlarmMonitor.Enabled = false;
                this.textBoxPANID1.Enabled = true;
                this.textBoxPANID2.Enabled = true;
                this.textBoxPANID3.Enabled = true;
                this.textBoxPANID4.Enabled = true;
                this.textBoxPANID5.Enabled = true;
                this.checkboxPANID_ANY.Enabled = true;
                if (GetTechnology() == 1 || GetTechnology() == 0)
                    this.b_startPacketAnalizer.Enabled = true;
                else if(GetTechnology() == 2)
                    this.b_startPacketAnalizer.Enabled = false;
            }
            catch (Win32Exception)
            {
                // Launch failure: Close is allowed, but Start, Browse and the PAN-ID controls stay
                // disabled, as the message asks for a restart.
                MessageBox.Show("Critical Error... " + "Restart the Tool", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.closebutton.Enabled = true;
                this.startbutton.Enabled = false;
                this.browserbutton.Enabled = false;
                this.bAlarmMonitor.Enabled = true;
                this.textBoxPANID1.Enabled = false;
                this.textBoxPANID2.Enabled = false;
                this.textBoxPANID3.Enabled = false;
                this.textBoxPANID4.Enabled = false;
                this.textBoxPANID5.Enabled = false;
                this.checkboxPANID_ANY.Enabled = false;
                if (GetTechnology() == 1 || GetTechnology() == 0 || GetTechnology() == 2)
                    this.b_startPacketAnalizer.Enabled = false;
            }
            
        }

        /// <summary>
        /// This is triggered every 10 seconds AND handles the log.
        /// </summary>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            // Stopping first keeps passes from overlapping while tshark runs; the timer is started
            // again only at the end of a completed pass.
            timer.Stop();

            lock (logLock)
            {
                // Once wireshark_exited has cleared captureRunning, the pass returns without
                // restarting the timer, so the periodic checks end.
                if (!captureRunning)
                    return;

                // Eleven tshark queries, each returning one tab-separated line per matching frame
                // with number, time and destination PAN, and only for frames above lastPacket; an
                // empty result means no new match of that kind.
                string updateFilter = "";
                string rejoinReqFilter = "";
                string rejoinRespFilter = "";
                string devAnnDstPANDstL16FilterBroadcast = "";
                string updateDeviceFilter = "";

                string associationReqFilter = "";
                string associationRespFilter = "";

                string leaveReqFilter = "";
                string leaveRespFilter = "";
                string leaveFilter = "";
                string removeFilter = "";


                // Filter on any PAN-ID if the PANID checkbox is checked
                if (this.checkboxPANID_ANY.Checked)
                {
                    // NWK Layer
                    updateFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cluster==0x8038&&zbee.aps.profile==0x0000&&zbee.aps.type==0x00&&zbee.aps.ack_req==False&&zbee.aps.dst==0&&zbee.aps.src==0&&zbee.aps.delivery==0x00)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // Each query runs tshark over the whole PCAP written so far, with -R as a read
                    // filter and -Tfields printing the three -e fields; the protocol constants are
                    // used as they stand.
                    rejoinReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.nwk.cmd.id==0x6)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    rejoinRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.nwk.cmd.id==0x7)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");


                    devAnnDstPANDstL16FilterBroadcast = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cluster==0x0013&&zbee.aps.profile==0x0000&&zbee.aps.type==0x00&&zbee.aps.ack_req==False&&zbee.aps.dst==0&&zbee.aps.src==0&&zbee.aps.delivery==0x02)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    updateDeviceFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cmd.id==0x06)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // MAC Layer
                    associationReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (wpan.cmd==0x01)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    associationRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (wpan.cmd==0x02)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // NWK-APS Layer
                    leaveReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cluster==0x0034)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    leaveRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cluster==0x8034)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // NWK Layer
                    leaveFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.nwk.cmd.id==0x04)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");              

                    // APS Layer
                    removeFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cmd.id==0x07)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");
                }
                else
                {
                    // NWK Layer
                    updateFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cluster==0x8038&&zbee.aps.profile==0x0000&&zbee.aps.type==0x00&&zbee.aps.ack_req==False&&zbee.aps.dst==0&&zbee.aps.src==0&&zbee.aps.delivery==0x00)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // With ANY unchecked, the PAN-ID filter is put in parentheses and combined
                    // with "and" into each query, so only frames sent to those PANs count.
                    rejoinReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.nwk.cmd.id==0x6)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    rejoinRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.nwk.cmd.id==0x7)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    devAnnDstPANDstL16FilterBroadcast = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cluster==0x0013&&zbee.aps.profile==0x0000&&zbee.aps.type==0x00&&zbee.aps.ack_req==False&&zbee.aps.dst==0&&zbee.aps.src==0&&zbee.aps.delivery==0x02)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    updateDeviceFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cmd.id==0x06)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // MAC Layer
                    associationReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (wpan.cmd==0x01)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");
                
                    associationRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (wpan.cmd==0x02)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // NWK-APS Layer
                    leaveReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cluster==0x0034)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    leaveRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cluster==0x8034)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // NWK Layer
                    leaveFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.nwk.cmd.id==0x04)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                    // APS Layer
                    removeFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cmd.id==0x07)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");
                }
            


                // First of all delete all filters in the ArrayList if you are not in the first iteration
                packetArrayList.Clear();

                //Here places the filters in the new ArrayList.

                int[] lastPacketArray = new int[11];
                // Each non-empty result is parsed into Packet objects tagged with its label, and
                // that result's last frame number goes into its own slot; empty results leave the
                // slot at 0.
                if (updateFilter != null && updateFilter != "")
                    lastPacketArray[0] = addOnArrayList(updateFilter, "Network Update Modify");
                if (rejoinReqFilter != null && rejoinReqFilter != "")
                    lastPacketArray[1] = addOnArrayList(rejoinReqFilter, "Rejoin Request");
                if (rejoinRespFilter != null && rejoinRespFilter != "")
                    lastPacketArray[2] = addOnArrayList(rejoinRespFilter, "Rejoin Response");
                if (devAnnDstPANDstL16FilterBroadcast != null && devAnnDstPANDstL16FilterBroadcast != "")
                    lastPacketArray[3] = addOnArrayList(devAnnDstPANDstL16FilterBroadcast, "Device Announcement");
                if (updateDeviceFilter != null && updateDeviceFilter != "")
                    lastPacketArray[4] = addOnArrayList(updateDeviceFilter, "Update Device");
                if (associationReqFilter != null && associationReqFilter != "")
                    lastPacketArray[5] = addOnArrayList(associationReqFilter, "Association Request");
                if (associationRespFilter != null && associationRespFilter != "")
                    lastPacketArray[6] = addOnArrayList(associationRespFilter, "Association Response");
                if (leaveReqFilter != null && leaveReqFilter != "")
                    lastPacketArray[7] = addOnArrayList(leaveReqFilter, "Leave Request");
                if (leaveRespFilter != null && leaveRespFilter != "")
                    lastPacketArray[8] = addOnArrayList(leaveRespFilter, "Leave Response");
                if (leaveFilter != null && leaveFilter != "")
                    lastPacketArray[9] = addOnArrayList(leaveFilter, "Leave");
                if (removeFilter != null && removeFilter != "")
                    lastPacketArray[10] = addOnArrayList(removeFilter, "Remove Device");

                // Sorting puts the highest frame number in slot 10; for example slots holding 57
                // and 120 with the rest 0 end with 120 last, so lastPacket becomes 120 and the
                // next pass asks for frames above 120.
                Array.Sort(lastPacketArray);

                // With no match in any query, slot 10 is 0 and lastPacket keeps its value.
                if (lastPacketArray[10] != 0) lastPacket = lastPacketArray[10];

                // Now for every filter found order them (every filter is already ordered)
                if(packetArrayList.Count != 0)
                    writeOnLog();


                updateFilter = null;
                rejoinReqFilter = null;
                rejoinRespFilter = null;
                devAnnDstPANDstL16FilterBroadcast = null;
                updateDeviceFilter = null;
                associationReqFilter = null;
                associationRespFilter = null;
                leaveReqFilter = null;
                leaveRespFilter = null;
                leaveFilter = null;
                removeFilter = null;
 
                // Next pass in 10 seconds; reached only when the pass ran to the end.
                timer.Start();
            }
        }

        /// <summary>
        /// This event controls when wireshark is closed
        /// </summary>
        private void wireshark_exited(object sender, System.EventArgs e)
        {
            // make sure thread will be closed
            _bAlive = false;
            // The serial link is closed as on the Close button; socket mode leaves the socket
            // alone.
            if (smSniffer != null && _iConnection != 1)
            {
                this.smSniffer.CloseSerial();
            }

            // The helpers marshal to the UI thread because this handler runs on a thread-pool
            // thread.
            this.TextBoxEnabling(true, textBoxPANID1);
            this.TextBoxEnabling(true, textBoxPANID2);
            this.TextBoxEnabling(true, textBoxPANID3);
            this.TextBoxEnabling(true, textBoxPANID4);
            this.TextBoxEnabling(true, textBoxPANID5);
            this.CheckBoxEnabling(true, checkboxPANID_ANY);

            // The second button returns for ZigBee and Mesh and stays off for M-Bus once the
            // capture has ended.
            if (GetTechnology() == 1 || GetTechnology() == 0)
                ButtonEnabling(true, b_startPacketAnalizer);
            else if (GetTechnology() == 2)
                ButtonEnabling(false, b_startPacketAnalizer);

            if (GetTechnology() == 0)
            {
                lock (logLock)
                {
                    // Clearing the flag under the lock means no timer pass runs its queries after
                    // this point; a pass already running finishes first because it holds the lock.
                    captureRunning = false;
                    // Stop the timer
                    timer.Stop();

                    // Update again the log file (use the same filter as above) !
                    // Please note that, when Wireshark is quit, has to wait for two reasons:
                    // 1) Save the file
                    // 2) Call the timer from Tshark

                    // To avoid bad behaviour (example: open again the log file with a new capture while closing Wireshark)
                    // disable everything while waiting
                    Common.CommissioningWait.PleaseWait f = new Common.CommissioningWait.PleaseWait();
                    // The wait form stays up while the final tshark queries run and this window is
                    // disabled.
                    f.Text = "Saving .RTF file...";

                    // Disabling the window keeps a new start from reopening the log while it is
                    // still being written.
                    FormEnabling(false, this);
                    f.Show();

                    // Update again
                    string updateFilter = "";
                    // Same eleven queries as timer_Elapsed over frames above the last reported
                    // one, so matches that arrived after the last pass are still logged.
                    string rejoinReqFilter = "";
                    string rejoinRespFilter = "";
                    string devAnnDstPANDstL16FilterBroadcast = "";
                    string updateDeviceFilter = "";

                    string associationReqFilter = "";
                    string associationRespFilter = "";

                    string leaveReqFilter = "";
                    string leaveRespFilter = "";
                    string leaveFilter = "";
                    string removeFilter = "";

                    // Filter on any PAN-ID if the PANID checkbox is checked
                    if (this.checkboxPANID_ANY.Checked)
                    {
                        // NWK Layer
                        updateFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cluster==0x8038&&zbee.aps.profile==0x0000&&zbee.aps.type==0x00&&zbee.aps.ack_req==False&&zbee.aps.dst==0&&zbee.aps.src==0&&zbee.aps.delivery==0x00)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        rejoinReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.nwk.cmd.id==0x6)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        rejoinRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.nwk.cmd.id==0x7)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");



                        devAnnDstPANDstL16FilterBroadcast = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cluster==0x0013&&zbee.aps.profile==0x0000&&zbee.aps.type==0x00&&zbee.aps.ack_req==False&&zbee.aps.dst==0&&zbee.aps.src==0&&zbee.aps.delivery==0x02)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");
                        updateDeviceFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cmd.id==0x06)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");


                        // MAC Layer
                        associationReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (wpan.cmd==0x01)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        associationRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (wpan.cmd==0x02)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        // NWK-APS Layer
                        leaveReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cluster==0x0034)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        leaveRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cluster==0x8034)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        // NWK Layer
                        leaveFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.nwk.cmd.id==0x04)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        // APS Layer
                        removeFilter = appFilter("-r \"" + captureFileName + "\" -R \" (zbee.aps.cmd.id==0x07)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");
                    }
                    else
                    {
                        // NWK Layer
                        updateFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cluster==0x8038&&zbee.aps.profile==0x0000&&zbee.aps.type==0x00&&zbee.aps.ack_req==False&&zbee.aps.dst==0&&zbee.aps.src==0&&zbee.aps.delivery==0x00)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        rejoinReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.nwk.cmd.id==0x6)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        rejoinRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.nwk.cmd.id==0x7)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");



                        devAnnDstPANDstL16FilterBroadcast = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cluster==0x0013&&zbee.aps.profile==0x0000&&zbee.aps.type==0x00&&zbee.aps.ack_req==False&&zbee.aps.dst==0&&zbee.aps.src==0&&zbee.aps.delivery==0x02)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        updateDeviceFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cmd.id==0x06)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        // MAC Layer
                        associationReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (wpan.cmd==0x01)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        associationRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (wpan.cmd==0x02)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        // NWK-APS Layer
                        leaveReqFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cluster==0x0034)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        leaveRespFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cluster==0x8034)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        // NWK Layer
                        leaveFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.nwk.cmd.id==0x04)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");

                        // APS Layer
                        removeFilter = appFilter("-r \"" + captureFileName + "\" -R \" (" + panidfilter + ") and (zbee.aps.cmd.id==0x07)&&frame.number> " + lastPacket + "\" -Tfields -e frame.number -e frame.time -e wpan.dst_pan");
                    }



                    // First of all delete all filters in the ArrayList if you are not in the first iteration
                    packetArrayList.Clear();

                    //Here places the filters in the new ArrayList.

                    if (updateFilter != null && updateFilter != "")
                        addOnArrayList(updateFilter, "Network Update Modify");
                    // Unlike the timer pass, frame numbers are not kept here, since lastPacket is
                    // reset to 0 afterwards.
                    if (rejoinReqFilter != null && rejoinReqFilter != "")
                        addOnArrayList(rejoinReqFilter, "Rejoin Request");
                    if (rejoinRespFilter != null && rejoinRespFilter != "")
                        addOnArrayList(rejoinRespFilter, "Rejoin Response");
                    if (devAnnDstPANDstL16FilterBroadcast != null && devAnnDstPANDstL16FilterBroadcast != "")
                        addOnArrayList(devAnnDstPANDstL16FilterBroadcast, "Device Announcement");
                    if (updateDeviceFilter != null && updateDeviceFilter != "")
                        addOnArrayList(updateDeviceFilter, "Update Device");
                    if (associationReqFilter != null && associationReqFilter != "")
                        addOnArrayList(associationReqFilter, "Association Request");
                    if (associationRespFilter != null && associationRespFilter != "")
                        addOnArrayList(associationRespFilter, "Association Response");
                    if (leaveReqFilter != null && leaveReqFilter != "")
                        addOnArrayList(leaveReqFilter, "Leave Request");
                    if (leaveRespFilter != null && leaveRespFilter != "")
                        addOnArrayList(leaveRespFilter, "Leave Response");
                    if (leaveFilter != null && leaveFilter != "")
                        addOnArrayList(leaveFilter, "Leave");
                    if (removeFilter != null && removeFilter != "")
                        addOnArrayList(removeFilter, "Remove Device");

                    // Now for every filter found order them (every filter is already ordered)
                    if (packetArrayList.Count != 0)
                        writeOnLog();


                    /*** If nothing has been logged write the default message on the log file ***/
                    if (enablelog == false)
                    {

                        // enablelog is still false only when no query returned anything during the
                        // whole capture; then a single no-changes line goes to the monitor and to
                        // the file.
                        changesLogString_1 = "Info: no changes in network topology\t" + Environment.NewLine + "\n";
                        emptyLog = true;
                        if (alarmForm != null)
                        {
                            // The open monitor shows the empty-log light and the replaced text.
                            alarmForm.lightSignal(emptyLog);
                            alarmForm.string2Renew(changesLogString_1);
                        }
                    
                        try
                        {
                            // Append creates the file if needed; while another program holds it,
                            // the warning and retry loop repeat until the append succeeds.
                            System.IO.File.AppendAllText(topologyChangeFileName, "Info: no changes in network topology" + "\t" + Environment.NewLine + "\n");
                        }
                        catch
                        {
                            MessageBox.Show("Topology Change .RTF file is opened!\n\rClose the file and click OK in the popup to continue", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            logOpenedCondition = 1;
                            while (logOpenedCondition == 1)
                            {
                                try
                                {
                                    System.IO.File.AppendAllText(topologyChangeFileName, "Info: no changes in network topology" + "\t" + Environment.NewLine + "\n");
                                    logOpenedCondition = 0;
                                }
                                catch
                                {
                                    MessageBox.Show("Topology Change .RTF file is opened!\n\rClose the file and click OK in the popup to continue", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    logOpenedCondition = 1;
                                }
                            }
                        }
                    }

                    updateFilter = null;
                    rejoinReqFilter = null;
                    rejoinRespFilter = null;
                    devAnnDstPANDstL16FilterBroadcast = null;
                    updateDeviceFilter = null;
                    associationReqFilter = null;
                    associationRespFilter = null;
                    leaveReqFilter = null;
                    leaveRespFilter = null;
                    leaveFilter = null;
                    removeFilter = null;

                    // Reset for the next capture; startbutton_Click sets it to 0 as well.
                    lastPacket = 0;
                    f.EnableClose = true;
                    f.Close();

                    // Re-enables and activates this window through the marshalling helpers.
                    FormEnabling(true, this);
                    FormActivating(this);
                }
            }
            // The monitor button is turned off for every technology, since no capture is left to
            // watch.
            ButtonEnabling(false, bAlarmMonitor);
            // Clearing the process marks that no Wireshark runs; the other close checks treat null
            // as not running.
            wiresharkprocess = null;
            // Close is allowed only when no child window remains open.
            if (alarmForm == null && rssiTool == null && packetAnalyzerWin == null && networkTopologyWindow == null)
                ButtonEnabling(true, closebutton);
            else
                ButtonEnabling(false, closebutton);
            // Start and Browse return for a new capture.
            ButtonEnabling(true, startbutton);
            ButtonEnabling(true, browserbutton);
        }

        /// <summary>
        /// Parses one tshark result into Packet objects tagged with the label and adds them to
        /// packetArrayList; returns the frame number of the last parsed line, or 0 when no line is
        /// parsed. Setting enablelog records that something was found during this capture.
        /// </summary>
        private int addOnArrayList(string filterResponse, string filter)
        {
            int lastPacketArray = 0;

            enablelog = true;

            // parse the result (it was ordered in the filter)
            int numOfResults = filterResponse.Split('\n').Length;
            string[] lines = new string[numOfResults];
            lines = filterResponse.Split('\n');

            string[] packetSingleProp = new string[3];

            // The loop stops before the last piece, which is whatever follows the final '\n'; for
            // example "5\t<time>\t<pan>\n9\t<time>\t<pan>\n" splits into three pieces, two packets
            // are added and 9 is returned.
            for (int i = 0; i <= numOfResults - 2; i++)
            {
                
                packetSingleProp = lines[i].Split('\t');

                Packet packet = new Packet();
                // Field 0 is the frame number in decimal, and fields 1 and 2 are kept as text, in
                // the -e order of the tshark arguments.
                packet.number = Convert.ToInt32(packetSingleProp[0], 10);
                packet.time = packetSingleProp[1];
                packet.panId = packetSingleProp[2];
                packet.filter = filter;

                packetArrayList.Add(packet);

                // tshark lists frames in file order, so the last line holds the highest frame
                // number of this result.
                if (i == numOfResults - 2)
                    lastPacketArray = packet.number;
            }
            return lastPacketArray;
        }

        // Write what is inside the ArrayList in the log
        private void writeOnLog()
        {
            // Sorting uses the comparison Packet provides, merging the per-query results into one
            // sequence before they are written.
            packetArrayList.Sort();
            foreach (Packet packet in packetArrayList)
            {

                // The monitor text uses '\n' after the label while the file entry below uses
                // "\n\r"; both end with a newline.
                changesLogString_1 = changesLogString_1 + "- " + packet.filter + " message" + ":" + "\n" + "  Packet number: " + packet.number + "\t" + "Time: " + packet.time + "\t" + "PAN Id: " + packet.panId + Environment.NewLine + "\n";
                // Any logged packet turns the alarm light on.
                emptyLog = false;

                // The open monitor gets the whole accumulated text after each packet, not only the
                // new entry.
                if (alarmForm != null)
                {
                    alarmForm.lightSignal(emptyLog);
                    alarmForm.string2Renew(changesLogString_1);
                }

                try
                {
                    // One entry per packet; the file grows across passes and is removed only at
                    // the next start.
                    System.IO.File.AppendAllText(topologyChangeFileName, "- " + packet.filter + " message" + ":" + "\n\r" + "  Packet number: " + packet.number + "\t" + "Time: " + packet.time + "\t" + "PAN Id: " + packet.panId + Environment.NewLine + "\n");
                }
                catch
                {
                    // The handler is detached while the modal retry loop waits and attached again
                    // after it; while detached, an Elapsed event does not call timer_Elapsed.
                    timer.Elapsed -= new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
                    MessageBox.Show("Topology Change .RTF file is opened!\n\rClose the file and click OK in the popup to continue logging warning", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    logOpenedCondition = 1;
                    // Repeats the append after each warning until it succeeds.
                    while (logOpenedCondition == 1)
                    {
                        try
                        {
                            System.IO.File.AppendAllText(topologyChangeFileName, "- " + packet.filter + " message" + ":" + "\n\r" + "  Packet number: " + packet.number + "\t" + "Time: " + packet.time + "\t" + "PAN Id: " + packet.panId + Environment.NewLine + "\n");
                            logOpenedCondition = 0;
                        }
                        catch
                        {
                            MessageBox.Show("Topology Change .RTF file is opened!\n\rClose the file and click OK in the popup to continue logging warning", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            logOpenedCondition = 1;
                        }
                    }
                    
                    timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
                }
            }
        }


        /// <summary>
        /// This event triggered when Sniffer (ZigBee-NE50Mesh) is disconnected  
        /// </summary>
        private void smSniffer_PipeDisconnected(object sender, EventArgs e)
        {
            // Only the alive flag is cleared; the timer and Wireshark keep running until Wireshark
            // exits.
            _bAlive = false;
        }

        /// <summary>
        /// This event opens tshark to place a filter inside it and obtain the results of filter in logfile
        /// </summary>
        private string appFilter(string filter)
        {
            // Runs tshark with the given arguments, without a window and with standard output
            // redirected, and returns all of that output as one string; ReadToEnd waits until
            // tshark closes its output, so each call blocks for the whole run.
            string result;

            // A new process per query; exepath must already be set by startbutton_Click.
            Process tsharkprocess = new Process();
            tsharkprocess.StartInfo.FileName = exepath;
            tsharkprocess.StartInfo.Arguments = filter;
            tsharkprocess.StartInfo.UseShellExecute = false;
            tsharkprocess.StartInfo.RedirectStandardOutput = true;
            tsharkprocess.StartInfo.CreateNoWindow = true;
            tsharkprocess.Start();
            result = tsharkprocess.StandardOutput.ReadToEnd();
            // The output is also echoed to the console.
            Console.Write(result);

            return result;      
        }

        /// <summary>
        ///  Dynamic update of serial ports in combobox
        /// </summary>
        private void serialcombox_Click(object sender, EventArgs e)
        {
            // Reads the ports again on each click, so devices plugged in after loading appear; the
            // first port is reselected each time.
            this._strSerialList = SerialPort.GetPortNames();
            
            // With no ports found, the old list is kept.
            if (this._strSerialList.Length > 0)
            {
                this.serialcombox.Items.Clear();
                Array.Sort(this._strSerialList, StringComparer.Ordinal);
                this.serialcombox.Items.AddRange(this._strSerialList);
                this.serialcombox.SelectedIndex = 0;
            }

        }

        /// <summary>
        ///  Getting the selected channel for ZigBee
        /// </summary>
        public void ChannelZBChecked()
        {
            // The sentinel "NULL" remains when no radio button is checked; otherwise the first
            // checked button in this order sets "11" to "26", for example rb165 gives "16".
            this._channel = "NULL";

            if (this.rb110.Checked)
                this._channel = "11";
            else if (this.rb121.Checked)
                this._channel = "12";
            else if (this.rb132.Checked)
                this._channel = "13";
            else if (this.rb143.Checked)
                this._channel = "14";
            else if (this.rb154.Checked)
                this._channel = "15";
            else if (this.rb165.Checked)
                this._channel = "16";
            else if (this.rb176.Checked)
                this._channel = "17";
            else if (this.rb187.Checked)
                this._channel = "18";
            else if (this.rb198.Checked)
                this._channel = "19";
            else if (this.rb209.Checked)
                this._channel = "20";
            else if (this.rb21.Checked)
                this._channel = "21";
            else if (this.rb22.Checked)
                this._channel = "22";
            else if (this.rb23.Checked)
                this._channel = "23";
            else if (this.rb24.Checked)
                this._channel = "24";
            else if (this.rb25.Checked)
                this._channel = "25";
            else if (this.rb26.Checked)
                this._channel = "26";

        }

        /// <summary>
        ///  Getting the selected channel for M-Bus
        /// </summary>
        public void ChannelMBChecked()
        {
            // Only the first ten buttons count, giving "0" to "9" by position; in N mode the
            // labels read 1a, 1b and so on, but rb143, shown as 2b, still gives "3".
            this._channel = "NULL";

            if (this.rb110.Checked)
                this._channel = "0";
            else if (this.rb121.Checked)
                this._channel = "1";
            else if (this.rb132.Checked)
                this._channel = "2";
            else if (this.rb143.Checked)
                this._channel = "3";
            else if (this.rb154.Checked)
                this._channel = "4";
            else if (this.rb165.Checked)
                this._channel = "5";
            else if (this.rb176.Checked)
                this._channel = "6";
            else if (this.rb187.Checked)
                this._channel = "7";
            else if (this.rb198.Checked)
                this._channel = "8";
            else if (this.rb209.Checked)
                this._channel = "9";

        }

        /// <summary>
        /// Getter
        /// </summary>
        /// <returns></returns>
        public int GetRadioBand()
        {
            // Band index 2 is the default when the source has no band list or the text matches
            // none of the entries.
            int radioband = 2;

            // Sources 3 and 4 share the 868 MHz list, and source 3 holds only its first three
            // entries, so it yields 0 to 2; for example "866.000 MHz" on source 4 gives 5.
            if (_infoSniffer.Source == 3 || _infoSniffer.Source == 4)
            {
                if (this.cb3.Items[cb3.SelectedIndex].ToString() == "868.300 MHz") radioband = 0;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "869 MHz") radioband = 1;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "869.525 MHz") radioband = 2;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "865.600 MHz") radioband = 3;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "865.800 MHz") radioband = 4;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "866.000 MHz") radioband = 5;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "866.200 MHz") radioband = 6;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "866.400 MHz") radioband = 7;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "866.600 MHz") radioband = 8;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "866.800 MHz") radioband = 9;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "867.000 MHz") radioband = 10;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "867.200 MHz") radioband = 11;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "867.400 MHz") radioband = 12;

            }
            else if (_infoSniffer.Source == 5)
            {
                // Source 5 uses the 433 MHz list, giving 0 to 7 in list order.
                if (this.cb3.Items[cb3.SelectedIndex].ToString() == "433.200 MHz") radioband = 0;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "433.400 MHz") radioband = 1;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "433.600 MHz") radioband = 2;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "433.800 MHz") radioband = 3;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "434.000 MHz") radioband = 4;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "434.200 MHz") radioband = 5;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "434.400 MHz") radioband = 6;
                else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "434.600 MHz") radioband = 7;
            }
            return radioband;
        }

        /// <summary>
        /// Getter
        /// </summary>
        /// <returns></returns>
        public int GetRSSINLevel()
        {
            // Scale 0 is the default for any text not listed; the two-entry list of source 3
            // yields 0 or 1.
            int rssinlev = 0;

            if (this.cb4.Items[cb4.SelectedIndex].ToString() == "RSSI: 0-3") rssinlev = 0;
            else if (this.cb4.Items[cb4.SelectedIndex].ToString() == "RSSI: 0-255") rssinlev = 1;
            else if (this.cb4.Items[cb4.SelectedIndex].ToString() == "Abs value dBm") rssinlev = 2;

            return rssinlev;
        }

        /// <summary>
        /// This event managment the opening file browse window to select the wireshark executable path manually
        /// </summary>
        private void browserbutton_Click(object sender, EventArgs e)
        {
            // An OK result puts the chosen path in the read-only box, which raises
            // snifferpath_TextChanged to evaluate Start again.
            if (openWireshark.ShowDialog() == DialogResult.OK)
            {
                this.snifferpath.Text = openWireshark.FileName;
                if (openWireshark.CheckPathExists)
                {
                    this.snifferpath.Text = openWireshark.FileName;
                    this.snifferpath.Refresh();
                }
                else
                {
                    MessageBox.Show("Invalid Analyzer Path", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Controls the valid path wireshark
        /// </summary>
        private void snifferpath_TextChanged(object sender, EventArgs e)
        {
            // Refreshes _channel from the ZigBee radio buttons on every path change, whatever the
            // technology.
            ChannelZBChecked();
            // Checking for user action and File Path
            if (this.snifferpath.Text == "" || (this.snifferpath.Text != "" && GetTechnology() == 0 && (_channel == "NULL" || !isHexadecimalOrNull_for_all() || isNull_for_all())))
            {
                // This branch covers an empty path or, for ZigBee, a missing channel, a bad PAN-ID
                // or no PAN-ID, and here Start follows the ANY box; for example ZigBee with a
                // path, channel 11, ANY unchecked and all boxes empty gives a disabled Start.
                if (this.checkboxPANID_ANY.Checked)
                    this.startbutton.Enabled = true;
                else
                    this.startbutton.Enabled = false;
            }
            else
                this.startbutton.Enabled = true;
        }


        /// <summary>
        /// This event check region for Mbus 
        /// </summary>
        private void modecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // R2 and Q modes offer ten channels, 0 to 9, on the first ten buttons and hide 21 to
            // 26.
            if (this.cb3.SelectedItem.ToString() == "R2" || this.cb3.SelectedItem.ToString() == "Q")
            {
                this.rb110.Checked = true;
                this.rb110.Text = "0";
                this.rb121.Text = "1";
                this.rb132.Text = "2";
                this.rb143.Text = "3";
                this.rb154.Text = "4";
                this.rb165.Text = "5";
                this.rb176.Text = "6";
                this.rb187.Text = "7";
                this.rb198.Text = "8";
                this.rb209.Text = "9";
                // rb198 goes back to its designer position, undoing the move made for the ME70-169
                // N layout.
                this.rb198.Location = new System.Drawing.Point(86, 38);

                this.rb187.Visible = true;
                this.rb187.Enabled = true;
                this.rb198.Visible = true;
                this.rb198.Enabled = true;
                this.rb209.Visible = true;
                this.rb209.Enabled = true;

                this.rb21.Visible = false;
                this.rb21.Enabled = false;
                this.rb22.Visible = false;
                this.rb22.Enabled = false;
                this.rb23.Visible = false;
                this.rb23.Enabled = false;
                this.rb24.Visible = false;
                this.rb24.Enabled = false;
                this.rb25.Visible = false;
                this.rb25.Enabled = false;
                this.rb26.Visible = false;
                this.rb26.Enabled = false;
                this.gbchannel.Visible = true; 
                this.gbchannel.Enabled = true;
            }
            else if (this.cb3.SelectedItem.ToString() == "N")
            {
                // N mode shows seven buttons labelled 1a to 3b and 0; the last three of the first
                // ten are hidden.
                this.rb110.Checked = true;
                this.rb110.Text = "1a";
                this.rb121.Text = "1b";
                this.rb132.Text = "2a";
                this.rb143.Text = "2b";
                this.rb154.Text = "3a";
                this.rb165.Text = "3b";
                this.rb176.Text = "0";
                this.rb198.Location = new System.Drawing.Point(86, 38);
                this.rb187.Visible = false;
                this.rb187.Enabled = false;
                this.rb198.Visible = false;
                this.rb198.Enabled = false;
                this.rb209.Visible = false;
                this.rb209.Enabled = false;

                this.rb21.Visible = false;
                this.rb21.Enabled = false;
                this.rb22.Visible = false;
                this.rb22.Enabled = false;
                this.rb23.Visible = false;
                this.rb23.Enabled = false;
                this.rb24.Visible = false;
                this.rb24.Enabled = false;
                this.rb25.Visible = false;
                this.rb25.Enabled = false;
                this.rb26.Visible = false;
                this.rb26.Enabled = false;
                this.gbchannel.Visible = true;
                this.gbchannel.Enabled = true;

                // With ME70-169, two more buttons appear, both labelled 2b@4800, and rb198 moves
                // to x 124, where the hidden rb209 sits; they give channels "7" and "8" in
                // ChannelMBChecked.
                if (this.cbSource.Items[cbSource.SelectedIndex].ToString() == "ME70-169")
                {
                    this.rb187.Text = "2b@4800";
                    this.rb198.Text = "2b@4800";
                    this.rb198.Location = new System.Drawing.Point(124, 38);
                    this.rb187.Visible = true;
                    this.rb187.Enabled = true;
                    this.rb198.Visible = true;
                    this.rb198.Enabled = true;
                }
            }
            else
            {
                // Other items, including the Mesh radio bands that share this combo box, hide the
                // channel group and move the check back to the first button.
                this.rb110.Checked = true;
                this.gbchannel.Visible = false;
                this.gbchannel.Enabled = false;
            }
        }

        private void packetAnalyzerWin_packetAnalyzerClosed(object sender, EventArgs e)
        {
            // Restores the buttons disabled when the analyzer opened.
            this.b_startPacketAnalizer.Enabled = true;
            this.startbutton.Enabled = true;
            packetAnalyzerWin = null;
            // Close needs the other child windows gone and no running Wireshark.
            if (alarmForm == null && rssiTool == null && networkTopologyWindow == null && ((wiresharkprocess != null && wiresharkprocess.HasExited) || wiresharkprocess == null))
                closebutton.Enabled = true;
            else
                closebutton.Enabled = false;
        }

        //***********************************************
        //"SAFE" DELEGATE HANDLING
        //***********************************************

        /// <summary>
        /// "Safe" delegates to handle the controls from differents thread than
        /// the one they were alloc
        /// </summary>
        private void ButtonEnabling(bool pIsEnable, Button pBt)
        {
            // When called off the UI thread, the method re-enters itself through Invoke on this
            // form's thread; exceptions from Invoke are ignored, so the change is skipped if the
            // call fails.
            if (pBt.InvokeRequired)
            {
                EnableButton tempMethod = new EnableButton(ButtonEnabling);
                try
                {
                    Invoke(tempMethod, new object[] { pIsEnable, pBt });
                }
                catch
                {
                    // do nothing
                }
            }
            else
                pBt.Enabled = pIsEnable;
        }
        /// <summary>
        /// Same marshalling pattern as ButtonEnabling, for a check box.
        /// </summary>
        private void CheckBoxEnabling(bool pIsEnable, CheckBox pCBox)
        {
            if (pCBox.InvokeRequired)
            {
                EnableCheckBox tempMethod = new EnableCheckBox(CheckBoxEnabling);
                try
                {
                    Invoke(tempMethod, new object[] { pIsEnable, pCBox });
                }
                catch
                {
                    // do nothing
                }
            }
            else
                pCBox.Enabled = pIsEnable;
        }
        /// <summary>
        /// Same marshalling pattern, for a group box.
        /// </summary>
        private void GroupBoxEnabling(bool pIsEnable, GroupBox pGBox)
        {
            if (pGBox.InvokeRequired)
            {
                EnableGroupBox tempMethod = new EnableGroupBox(GroupBoxEnabling);
                try
                {
                    Invoke(tempMethod, new object[] { pIsEnable, pGBox });
                }
                catch
                {
                    // do nothing
                }
            }
            else
                pGBox.Enabled = pIsEnable;
        }
        /// <summary>
        /// Same marshalling pattern, for a text box; wireshark_exited uses it for the PAN-ID boxes.
        /// </summary>
        private void TextBoxEnabling(bool pIsEnable, TextBox pTBox)
        {
            if (pTBox.InvokeRequired)
            {
                EnableTextBox tempMethod = new EnableTextBox(TextBoxEnabling);
                try
                {
                    Invoke(tempMethod, new object[] { pIsEnable, pTBox });
                }
                catch
                {
                    // do nothing
                }
            }
            else
                pTBox.Enabled = pIsEnable;
        }


        /// <summary>
        /// Delegate types matching the helpers, so each helper can be passed to Invoke with its own
        /// arguments.
        /// </summary>
        private delegate void EnableButton(bool pIsEnable, Button pBt);
        private delegate void EnableCheckBox(bool pIsEnable, CheckBox pCBox);
        private delegate void EnableGroupBox(bool pIsEnable, GroupBox pGBox);
        private delegate void EnableTextBox(bool pIsEnable, TextBox pTBox);

        /// <summary>
        /// The thread test uses f, and the value is written to this window's Enabled property.
        /// </summary>
        private void FormEnabling(bool fIsEnable, Form f)
        {
            if (f.InvokeRequired)
            {
              
                EnableForm tempMethod = new EnableForm(FormEnabling);
                try
                {
                    Invoke(tempMethod, new object[] { fIsEnable, f });
                }
                catch
                {
                    // do nothing
                }
            }
            else
                Enabled = fIsEnable;
        }

        /// <summary>
        /// Activates this window on the UI thread; f is used for the thread test.
        /// </summary>
        private void FormActivating(Form f)
        {
            if (f.InvokeRequired)
            {

                ActivateForm tempMethod = new ActivateForm(FormActivating);
                try
                {
                    Invoke(tempMethod, new object[] { f });
                }
                catch
                {
                    // do nothing
                }
            }
            else
                Activate();
        }

        private delegate void EnableForm(bool fIsEnable, Form f);
        private delegate void ActivateForm(Form f);
        // ### IMPLEMENT ISNIFFERPARAM INTERFASE ###
        string ISnifferParams.SerialPort
        {
            // Port name chosen at start; null in socket mode and before any start.
            get { return this._strserial;}
        }
        int ISnifferParams.ReadTimeout
        {
            get { return 3000; }
        }

        InfoSniffer ISnifferParams.InfoSniffer
        {
            // The same InfoSniffer instance the window keeps filling, so readers see the latest
            // Source, Mode, RadioBand and RSSINLevel.
            get { return this._infoSniffer; }
        }

        string ISnifferParams.Channel
        {
            get { return this._channel; }
        }

        bool ISnifferParams.ThreadAlive
        {
            // Reflects _bAlive: true from just before SnifferManager is created until Close,
            // Wireshark exit or a pipe disconnect.
            get { return this._bAlive; }
        }
        string ISnifferParams.Mode
        {
            get { return this._mode; }
        }
        string ISnifferParams.RadioBand
        {
            get { return this._radband; }
        }
        string ISnifferParams.RSSINLevel
        {
            get { return this._rssinlev; }
        }
        Socket ISnifferParams.Sck
        {
            // Null in serial mode.
            get { return this._socket; }
        }

        /// <summary>
        /// Keeps the option combo boxes in step with the source: for M-Bus it swaps the mode list,
        /// and for Mesh it sets _infoSniffer.Source and shows band and RSSI lists for the NE50 band
        /// sources.
        /// </summary>
        private void cbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetTechnology() == 2)
            {
                // Each M-Bus source loads its own mode list, with ME70-169 reusing the ME50-169
                // list; selecting index 0 raises modecomboBox_SelectedIndexChanged, which lays out
                // the channels for that mode.
                if (cbSource.Items[cbSource.SelectedIndex].ToString() == "TinyLite")
                {
                    cb3.Items.Clear();
                    cb3.Items.AddRange(MBusTinyLiteSnifferMode.MbModeTinyLite);
                    cb3.SelectedIndex = 0;
                }
                else if (cbSource.Items[cbSource.SelectedIndex].ToString() == "ME50-868")
                {
                    cb3.Items.Clear();
                    cb3.Items.AddRange(MBusXE50SnifferMode.MbModeXE50_868);
                    cb3.SelectedIndex = 0;
                }
                else if (cbSource.Items[cbSource.SelectedIndex].ToString() == "ME50-169")
                {
                    cb3.Items.Clear();
                    cb3.Items.AddRange(MBusXE50SnifferMode.MbModeXE50_169);
                    cb3.SelectedIndex = 0;
                }
                else if (cbSource.Items[cbSource.SelectedIndex].ToString() == "ME70-169")
                {
                    cb3.Items.Clear();
                    cb3.Items.AddRange(MBusXE50SnifferMode.MbModeXE50_169);
                    cb3.SelectedIndex = 0;
                }
            }
            else if (GetTechnology() == 1)
            {
                // Mesh sources 0 to 2 have fixed settings, so the band and RSSI controls are
                // hidden.
                if (cbSource.Items[cbSource.SelectedIndex].ToString() == "TinyOnePro" || cbSource.Items[cbSource.SelectedIndex].ToString() == "NE50-869.525 3 RSSI levels" || cbSource.Items[cbSource.SelectedIndex].ToString() == "NE50-869.525 255 RSSI levels")
                {
                    if (cbSource.Items[cbSource.SelectedIndex].ToString() == "TinyOnePro")
                        _infoSniffer.Source = 0;
                    if (cbSource.Items[cbSource.SelectedIndex].ToString() == "NE50-869.525 3 RSSI levels")
                        _infoSniffer.Source = 1;
                    if (cbSource.Items[cbSource.SelectedIndex].ToString() == "NE50-869.525 255 RSSI levels")
                        _infoSniffer.Source = 2;
                    label3.Visible = false;
                    label4.Visible = false;
                    cb3.Visible = false;
                    cb4.Visible = false;
                }
                else if (cbSource.Items[cbSource.SelectedIndex].ToString() == "NE50-868-GC.M0S 3 Band")
                {
                    // Source 3: three bands and two RSSI scales.
                    _infoSniffer.Source = 3;
                    label3.Text = "Radio Band";
                    cb3.Items.Clear();
                    cb3.Items.Add("868.300 MHz");
                    cb3.Items.Add("869 MHz");
                    cb3.Items.Add("869.525 MHz");
                    cb3.SelectedIndex = 0;
                    label4.Text = "Rx Power";
                    cb4.Items.Clear();
                    cb4.Items.Add("RSSI: 0-3");
                    cb4.Items.Add("RSSI: 0-255");
                    cb4.SelectedIndex = 0;
                    cb3.Visible = true;
                    cb3.Enabled = true;
                    label3.Visible = true;
                    cb4.Visible = true;
                    cb4.Enabled = true;
                    label4.Visible = true;
                }
                else if (cbSource.Items[cbSource.SelectedIndex].ToString() == "NE50-868-GC.M0S 13 Band")
                {
                    // Source 4: thirteen bands and three RSSI scales, matching GetRadioBand's 0 to
                    // 12 and GetRSSINLevel's 0 to 2.
                    _infoSniffer.Source = 4;
                    label3.Text = "Radio Band";
                    cb3.Items.Clear();
                    cb3.Items.Add("868.300 MHz");
                    cb3.Items.Add("869 MHz");
                    cb3.Items.Add("869.525 MHz");
                    cb3.Items.Add("865.600 MHz");
                    cb3.Items.Add("865.800 MHz");
                    cb3.Items.Add("866.000 MHz");
                    cb3.Items.Add("866.200 MHz");
                    cb3.Items.Add("866.400 MHz");
                    cb3.Items.Add("866.600 MHz");
                    cb3.Items.Add("866.800 MHz");
                    cb3.Items.Add("867.000 MHz");
                    cb3.Items.Add("867.200 MHz");
                    cb3.Items.Add("867.400 MHz");
                    cb3.SelectedIndex = 0;
                    label4.Text = "Rx Power";
                    cb4.Items.Clear();
                    cb4.Items.Add("RSSI: 0-3");
                    cb4.Items.Add("RSSI: 0-255");
                    cb4.Items.Add("Abs value dBm");
                    cb4.SelectedIndex = 0;
                    cb3.Visible = true;
                    cb3.Enabled = true;
                    label3.Visible = true;
                    cb4.Visible = true;
                    cb4.Enabled = true;
                    label4.Visible = true;
                }
                else if (cbSource.Items[cbSource.SelectedIndex].ToString() == "NE50-433-GD.M0S 8 Band")
                {
                    // Source 5: eight 433 MHz bands, mapped by GetRadioBand to 0 to 7.
                    _infoSniffer.Source = 5;
                    label3.Text = "Radio Band";
                    cb3.Items.Clear();
                    cb3.Items.Add("433.200 MHz");
                    cb3.Items.Add("433.400 MHz");
                    cb3.Items.Add("433.600 MHz");
                    cb3.Items.Add("433.800 MHz");
                    cb3.Items.Add("434.000 MHz");
                    cb3.Items.Add("434.200 MHz");
                    cb3.Items.Add("434.400 MHz");
                    cb3.Items.Add("434.600 MHz");
                    cb3.SelectedIndex = 0;
                    label4.Text = "Rx Power";
                    cb4.Items.Clear();
                    cb4.Items.Add("RSSI: 0-3");
                    cb4.Items.Add("RSSI: 0-255");
                    cb4.Items.Add("Abs value dBm");
                    cb4.SelectedIndex = 0;
                    cb3.Visible = true;
                    cb3.Enabled = true;
                    label3.Visible = true;
                    cb4.Visible = true;
                    cb4.Enabled = true;
                    label4.Visible = true;
                }
            }
        }

        /// <summary>
        /// Maps mode text to a code: S 0, T Meter 1, T Other 2, R2 3, Q 4, C Meter 5, C Other 6, N
        /// 7; any other text also gives 0, the same as S.
        /// </summary>
        private int MappingMBusMode()
        {
      
            if (this.cb3.Items[cb3.SelectedIndex].ToString() == "S")
                return 0;
            else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "T Meter")
                return 1;
            else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "T Other")
                return 2;
            else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "R2")
                return 3;
            else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "Q")
                return 4;
            else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "C Meter")
                return 5;
            else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "C Other")
                return 6;
            else if (this.cb3.Items[cb3.SelectedIndex].ToString() == "N")
                return 7;

            return 0;
        }

        private void checkboxPANID_ANY_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking opens the PAN-ID boxes; Start is turned off when none is filled or one is
            // invalid, and is otherwise left as it was until a box changes.
            if (!this.checkboxPANID_ANY.Checked)
            {
                this.textBoxPANID1.Enabled = true;
                this.textBoxPANID2.Enabled = true;
                this.textBoxPANID3.Enabled = true;
                this.textBoxPANID4.Enabled = true;
                this.textBoxPANID5.Enabled = true;

                if(isNull_for_all() || !isHexadecimalOrNull_for_all())
                    this.startbutton.Enabled = false;
            }
            else
            {
                // Checking closes the boxes; Start then depends only on the analyzer path and a
                // channel, where a null _channel also passes the "NULL" test.
                this.textBoxPANID1.Enabled = false;
                this.textBoxPANID2.Enabled = false;
                this.textBoxPANID3.Enabled = false;
                this.textBoxPANID4.Enabled = false;
                this.textBoxPANID5.Enabled = false;

                if (snifferpath.Text != "" && this._channel != "NULL")
                    this.startbutton.Enabled = true;
                else
                    this.startbutton.Enabled = false;

            }
        }

        private void textBoxPANID1_TextChanged(object sender, EventArgs e)
        {

            // Start needs this box valid or empty, all boxes valid or empty, at least one box
            // filled, and an analyzer path; for example 1A2B in box 1, the others empty and a path
            // set enables Start.
            if (isHexadecimalOrNull(this.textBoxPANID1.Text) && isHexadecimalOrNull_for_all() && !isNull_for_all() && snifferpath.Text != "")
                this.startbutton.Enabled = true;
            else
            {
                this.startbutton.Enabled = false;
                // The error is shown only for non-empty text that is not hex, so clearing a box
                // does not trigger it.
                if (!isHexadecimal(this.textBoxPANID1.Text) && this.textBoxPANID1.Text != "")
                    MessageBox.Show("Please insert hexadecimal values!", "PAN-ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        private void textBoxPANID2_TextChanged(object sender, EventArgs e)
        {

            // Same rule as textBoxPANID1_TextChanged, checked from this box.
            if (isHexadecimalOrNull(this.textBoxPANID2.Text) && isHexadecimalOrNull_for_all() && !isNull_for_all() && snifferpath.Text != "")
                this.startbutton.Enabled = true;
            else
            {
                this.startbutton.Enabled = false;
                if (!isHexadecimal(this.textBoxPANID2.Text) && this.textBoxPANID2.Text != "")
                    MessageBox.Show("Please insert hexadecimal values!", "PAN-ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        private void textBoxPANID3_TextChanged(object sender, EventArgs e)
        {
            
            // Same rule as textBoxPANID1_TextChanged, checked from this box.
            if (isHexadecimalOrNull(this.textBoxPANID3.Text) && isHexadecimalOrNull_for_all() && !isNull_for_all() && snifferpath.Text != "")
                this.startbutton.Enabled = true;
            else
            {
                this.startbutton.Enabled = false;
                if (!isHexadecimal(this.textBoxPANID3.Text) && this.textBoxPANID3.Text != "")
                    MessageBox.Show("Please insert hexadecimal values!", "PAN-ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textBoxPANID4_TextChanged(object sender, EventArgs e)
        {

            // Same rule as textBoxPANID1_TextChanged, checked from this box.
            if (isHexadecimalOrNull(this.textBoxPANID4.Text) && isHexadecimalOrNull_for_all() && !isNull_for_all() && snifferpath.Text != "")
                this.startbutton.Enabled = true;
            else
            {
                this.startbutton.Enabled = false;
                if (!isHexadecimal(this.textBoxPANID4.Text) && this.textBoxPANID4.Text != "")
                    MessageBox.Show("Please insert hexadecimal values!", "PAN-ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        private void textBoxPANID5_TextChanged(object sender, EventArgs e)
        {

            // Same rule as textBoxPANID1_TextChanged, checked from this box.
            if (isHexadecimalOrNull(this.textBoxPANID5.Text) && isHexadecimalOrNull_for_all() && !isNull_for_all() && snifferpath.Text != "")
                this.startbutton.Enabled = true;
            else
            {
                this.startbutton.Enabled = false;
                if (!isHexadecimal(this.textBoxPANID5.Text) && this.textBoxPANID5.Text != "")
                    MessageBox.Show("Please insert hexadecimal values!", "PAN-ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        private void bAlarmMonitor_Click(object sender, EventArgs e)
        {     
            // The close button stays off while the monitor is open.
            closebutton.Enabled = false;
            this.alarmForm = new GUI.Commissioning.SnifferWindowsAlarmMonitor();
            // The new monitor gets the current state: the light, the accumulated alarm text and
            // the log path.
            this.alarmForm.lightSignal(emptyLog);
            this.alarmForm.string2Renew(this.changesLogString_1);
            this.alarmForm.string2InitRenew(this.changesLogString_1_Init);
            this.alarmForm.Show();
            // On close the reference is cleared, and the clear event resets the alarm text kept
            // here.
            this.alarmForm.FormClosed += new FormClosedEventHandler(alarmForm_FormClosed);
            this.alarmForm.clearTopolChange += new System.EventHandler(clearTopologChange_);
            bAlarmMonitor.Enabled = false;
        }

        private void alarmForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.alarmForm = null;
            // The monitor can be reopened only while Wireshark is still tracked and running.
            if (wiresharkprocess != null && wiresharkprocess.HasExited || wiresharkprocess == null)
                bAlarmMonitor.Enabled = false;
            else
                bAlarmMonitor.Enabled = true;
            // Close needs the Rx power tool and packet analyzer gone and no running Wireshark.
            if (rssiTool == null && packetAnalyzerWin == null && ((wiresharkprocess != null && wiresharkprocess.HasExited) || wiresharkprocess == null))
                closebutton.Enabled = true;
            else
                closebutton.Enabled = false;
        }

        private void clearTopologChange_(object sender, EventArgs e)
        {
            // Only the in-memory alarm state is reset; the RTF file keeps its entries.
            this.emptyLog = true;
            this.changesLogString_1 = "Change Topology - Alarm:\n\r";
        }

        private void textBoxPANID1_MouseHover(object sender, EventArgs e)
        {
            // All five PAN-ID boxes share one hover text through GenericTextBox_MouseHover.
            GenericTextBox_MouseHover((TextBox)sender, "Monitoring alarms for this PAN-ID");
        }

        private void GenericTextBox_MouseHover(TextBox pButton, string pMessage)
        {
            // Shows the tip at the hovered control with a duration of 1000.
            ttHelp.Show(pMessage, pButton, 1000);
        }

        private void textBoxPANID2_MouseHover(object sender, EventArgs e)
        {
            GenericTextBox_MouseHover((TextBox)sender, "Monitoring alarms for this PAN-ID");
        }

        private void textBoxPANID3_MouseHover(object sender, EventArgs e)
        {
            GenericTextBox_MouseHover((TextBox)sender, "Monitoring alarms for this PAN-ID");
        }

        private void textBoxPANID4_MouseHover(object sender, EventArgs e)
        {
            GenericTextBox_MouseHover((TextBox)sender, "Monitoring alarms for this PAN-ID");
        }

        private void textBoxPANID5_MouseHover(object sender, EventArgs e)
        {
            GenericTextBox_MouseHover((TextBox)sender, "Monitoring alarms for this PAN-ID");
        }

        private void checkboxPANID_ANY_MouseHover(object sender, EventArgs e)
        {
            ttHelp.Show("Monitoring alarms for any PAN-ID", (CheckBox)sender, 1000);
        }

        private void SnifferWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels closing while the alarm monitor, Rx power tool or packet analyzer is open or
            // Wireshark is still running.
            if (alarmForm != null || rssiTool != null || packetAnalyzerWin != null || (wiresharkprocess != null && !wiresharkprocess.HasExited))
            {
                e.Cancel = true;
                MessageBox.Show("Close Analyzer windows before to continue", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base form
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of the window
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnifferWindow));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.serialcombox = new System.Windows.Forms.ComboBox();
            this.startbutton = new System.Windows.Forms.Button();
            this.closebutton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.snifferpath = new System.Windows.Forms.TextBox();
            this.openWireshark = new System.Windows.Forms.OpenFileDialog();
            this.browserbutton = new System.Windows.Forms.Button();
            this.folderBrowserFileCapt = new System.Windows.Forms.FolderBrowserDialog();
            this.cb3 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSource = new System.Windows.Forms.ComboBox();
            this.lProducer = new System.Windows.Forms.Label();
            this.b_startPacketAnalizer = new System.Windows.Forms.Button();
            this.gbchannel = new System.Windows.Forms.GroupBox();
            this.rb26 = new System.Windows.Forms.RadioButton();
            this.rb25 = new System.Windows.Forms.RadioButton();
            this.rb24 = new System.Windows.Forms.RadioButton();
            this.rb23 = new System.Windows.Forms.RadioButton();
            this.rb22 = new System.Windows.Forms.RadioButton();
            this.rb21 = new System.Windows.Forms.RadioButton();
            this.rb209 = new System.Windows.Forms.RadioButton();
            this.rb198 = new System.Windows.Forms.RadioButton();
            this.rb187 = new System.Windows.Forms.RadioButton();
            this.rb176 = new System.Windows.Forms.RadioButton();
            this.rb165 = new System.Windows.Forms.RadioButton();
            this.rb154 = new System.Windows.Forms.RadioButton();
            this.rb143 = new System.Windows.Forms.RadioButton();
            this.rb132 = new System.Windows.Forms.RadioButton();
            this.rb121 = new System.Windows.Forms.RadioButton();
            this.rb110 = new System.Windows.Forms.RadioButton();
            this.cb4 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.checkboxPANID_ANY = new System.Windows.Forms.CheckBox();
            this.textBoxPANID1 = new System.Windows.Forms.TextBox();
            this.textBoxPANID5 = new System.Windows.Forms.TextBox();
            this.textBoxPANID4 = new System.Windows.Forms.TextBox();
            this.textBoxPANID3 = new System.Windows.Forms.TextBox();
            this.textBoxPANID2 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.bAlarmMonitor = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbchannel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 103);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Serial Port";
            // 
            // serialcombox
            // 
            this.serialcombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serialcombox.FormattingEnabled = true;
            this.serialcombox.Location = new System.Drawing.Point(11, 143);
            this.serialcombox.Name = "serialcombox";
            this.serialcombox.Size = new System.Drawing.Size(121, 21);
            this.serialcombox.Sorted = true;
            this.serialcombox.TabIndex = 8;
            this.serialcombox.Click += new System.EventHandler(this.serialcombox_Click);
            // 
            // startbutton
            // 
            this.startbutton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.startbutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startbutton.Location = new System.Drawing.Point(11, 279);
            this.startbutton.Name = "startbutton";
            this.startbutton.Size = new System.Drawing.Size(80, 41);
            this.startbutton.TabIndex = 12;
            this.startbutton.Text = "Wireshark";
            this.startbutton.UseVisualStyleBackColor = false;
            this.startbutton.Click += new System.EventHandler(this.startbutton_Click);
            // 
            // closebutton
            // 
            this.closebutton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.closebutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closebutton.Location = new System.Drawing.Point(237, 291);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(63, 23);
            this.closebutton.TabIndex = 13;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = false;
            this.closebutton.Click += new System.EventHandler(this.closebutton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 187);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Analyzer";
            // 
            // snifferpath
            // 
            this.snifferpath.Location = new System.Drawing.Point(69, 184);
            this.snifferpath.Name = "snifferpath";
            this.snifferpath.ReadOnly = true;
            this.snifferpath.Size = new System.Drawing.Size(381, 20);
            this.snifferpath.TabIndex = 20;
            this.snifferpath.TextChanged += new System.EventHandler(this.snifferpath_TextChanged);
            // 
            // openWireshark
            // 
            this.openWireshark.FileName = "openWireshark";
            // 
            // browserbutton
            // 
            this.browserbutton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.browserbutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browserbutton.Location = new System.Drawing.Point(456, 182);
            this.browserbutton.Name = "browserbutton";
            this.browserbutton.Size = new System.Drawing.Size(63, 23);
            this.browserbutton.TabIndex = 11;
            this.browserbutton.Text = "Browse";
            this.browserbutton.UseVisualStyleBackColor = false;
            this.browserbutton.Click += new System.EventHandler(this.browserbutton_Click);
            // 
            // cb3
            // 
            this.cb3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb3.FormattingEnabled = true;
            this.cb3.Location = new System.Drawing.Point(307, 143);
            this.cb3.Name = "cb3";
            this.cb3.Size = new System.Drawing.Size(98, 21);
            this.cb3.TabIndex = 10;
            this.cb3.SelectedIndexChanged += new System.EventHandler(this.modecomboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(310, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Options";
            // 
            // cbSource
            // 
            this.cbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSource.FormattingEnabled = true;
            this.cbSource.Location = new System.Drawing.Point(135, 143);
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new System.Drawing.Size(169, 21);
            this.cbSource.TabIndex = 9;
            this.cbSource.SelectedIndexChanged += new System.EventHandler(this.cbSource_SelectedIndexChanged);
            // 
            // lProducer
            // 
            this.lProducer.AutoSize = true;
            this.lProducer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lProducer.Location = new System.Drawing.Point(139, 127);
            this.lProducer.Name = "lProducer";
            this.lProducer.Size = new System.Drawing.Size(47, 13);
            this.lProducer.TabIndex = 21;
            this.lProducer.Text = "Source";
            // 
            // b_startPacketAnalizer
            // 
            this.b_startPacketAnalizer.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.b_startPacketAnalizer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_startPacketAnalizer.Location = new System.Drawing.Point(443, 279);
            this.b_startPacketAnalizer.Name = "b_startPacketAnalizer";
            this.b_startPacketAnalizer.Size = new System.Drawing.Size(80, 41);
            this.b_startPacketAnalizer.TabIndex = 22;
            this.b_startPacketAnalizer.Text = "Packets\nAnalysis";
            this.b_startPacketAnalizer.UseVisualStyleBackColor = false;
            this.b_startPacketAnalizer.Click += new System.EventHandler(this.b_startPacketAnalizer_Click);
            // 
            // gbchannel
            // 
            this.gbchannel.BackColor = System.Drawing.Color.SkyBlue;
            this.gbchannel.Controls.Add(this.rb26);
            this.gbchannel.Controls.Add(this.rb25);
            this.gbchannel.Controls.Add(this.rb24);
            this.gbchannel.Controls.Add(this.rb23);
            this.gbchannel.Controls.Add(this.rb22);
            this.gbchannel.Controls.Add(this.rb21);
            this.gbchannel.Controls.Add(this.rb209);
            this.gbchannel.Controls.Add(this.rb198);
            this.gbchannel.Controls.Add(this.rb187);
            this.gbchannel.Controls.Add(this.rb176);
            this.gbchannel.Controls.Add(this.rb165);
            this.gbchannel.Controls.Add(this.rb154);
            this.gbchannel.Controls.Add(this.rb143);
            this.gbchannel.Controls.Add(this.rb132);
            this.gbchannel.Controls.Add(this.rb121);
            this.gbchannel.Controls.Add(this.rb110);
            this.gbchannel.Location = new System.Drawing.Point(273, 3);
            this.gbchannel.Name = "gbchannel";
            this.gbchannel.Size = new System.Drawing.Size(246, 86);
            this.gbchannel.TabIndex = 23;
            this.gbchannel.TabStop = false;
            this.gbchannel.Text = "Channel";
            // 
            // rb26
            // 
            this.rb26.AutoSize = true;
            this.rb26.Location = new System.Drawing.Point(124, 58);
            this.rb26.Name = "rb26";
            this.rb26.Size = new System.Drawing.Size(37, 17);
            this.rb26.TabIndex = 16;
            this.rb26.TabStop = true;
            this.rb26.Text = "26";
            this.rb26.UseVisualStyleBackColor = true;
            // 
            // rb25
            // 
            this.rb25.AutoSize = true;
            this.rb25.Location = new System.Drawing.Point(86, 58);
            this.rb25.Name = "rb25";
            this.rb25.Size = new System.Drawing.Size(37, 17);
            this.rb25.TabIndex = 15;
            this.rb25.TabStop = true;
            this.rb25.Text = "25";
            this.rb25.UseVisualStyleBackColor = true;
            // 
            // rb24
            // 
            this.rb24.AutoSize = true;
            this.rb24.Location = new System.Drawing.Point(47, 58);
            this.rb24.Name = "rb24";
            this.rb24.Size = new System.Drawing.Size(37, 17);
            this.rb24.TabIndex = 14;
            this.rb24.TabStop = true;
            this.rb24.Text = "24";
            this.rb24.UseVisualStyleBackColor = true;
            // 
            // rb23
            // 
            this.rb23.AutoSize = true;
            this.rb23.Location = new System.Drawing.Point(8, 58);
            this.rb23.Name = "rb23";
            this.rb23.Size = new System.Drawing.Size(37, 17);
            this.rb23.TabIndex = 13;
            this.rb23.TabStop = true;
            this.rb23.Text = "23";
            this.rb23.UseVisualStyleBackColor = true;
            // 
            // rb22
            // 
            this.rb22.AutoSize = true;
            this.rb22.Location = new System.Drawing.Point(200, 38);
            this.rb22.Name = "rb22";
            this.rb22.Size = new System.Drawing.Size(37, 17);
            this.rb22.TabIndex = 12;
            this.rb22.TabStop = true;
            this.rb22.Text = "22";
            this.rb22.UseVisualStyleBackColor = true;
            // 
            // rb21
            // 
            this.rb21.AutoSize = true;
            this.rb21.Location = new System.Drawing.Point(162, 38);
            this.rb21.Name = "rb21";
            this.rb21.Size = new System.Drawing.Size(37, 17);
            this.rb21.TabIndex = 11;
            this.rb21.TabStop = true;
            this.rb21.Text = "21";
            this.rb21.UseVisualStyleBackColor = true;
            // 
            // rb209
            // 
            this.rb209.AutoSize = true;
            this.rb209.Location = new System.Drawing.Point(124, 38);
            this.rb209.Name = "rb209";
            this.rb209.Size = new System.Drawing.Size(37, 17);
            this.rb209.TabIndex = 10;
            this.rb209.TabStop = true;
            this.rb209.Text = "20";
            this.rb209.UseVisualStyleBackColor = true;
            // 
            // rb198
            // 
            this.rb198.AutoSize = true;
            this.rb198.Location = new System.Drawing.Point(86, 38);
            this.rb198.Name = "rb198";
            this.rb198.Size = new System.Drawing.Size(37, 17);
            this.rb198.TabIndex = 9;
            this.rb198.TabStop = true;
            this.rb198.Text = "19";
            this.rb198.UseVisualStyleBackColor = true;
            // 
            // rb187
            // 
            this.rb187.AutoSize = true;
            this.rb187.Location = new System.Drawing.Point(47, 38);
            this.rb187.Name = "rb187";
            this.rb187.Size = new System.Drawing.Size(37, 17);
            this.rb187.TabIndex = 8;
            this.rb187.TabStop = true;
            this.rb187.Text = "18";
            this.rb187.UseVisualStyleBackColor = true;
            // 
            // rb176
            // 
            this.rb176.AutoSize = true;
            this.rb176.Location = new System.Drawing.Point(8, 38);
            this.rb176.Name = "rb176";
            this.rb176.Size = new System.Drawing.Size(37, 17);
            this.rb176.TabIndex = 7;
            this.rb176.TabStop = true;
            this.rb176.Text = "17";
            this.rb176.UseVisualStyleBackColor = true;
            // 
            // rb165
            // 
            this.rb165.AutoSize = true;
            this.rb165.Location = new System.Drawing.Point(200, 18);
            this.rb165.Name = "rb165";
            this.rb165.Size = new System.Drawing.Size(37, 17);
            this.rb165.TabIndex = 6;
            this.rb165.TabStop = true;
            this.rb165.Text = "16";
            this.rb165.UseVisualStyleBackColor = true;
            // 
            // rb154
            // 
            this.rb154.AutoSize = true;
            this.rb154.Location = new System.Drawing.Point(162, 18);
            this.rb154.Name = "rb154";
            this.rb154.Size = new System.Drawing.Size(37, 17);
            this.rb154.TabIndex = 5;
            this.rb154.TabStop = true;
            this.rb154.Text = "15";
            this.rb154.UseVisualStyleBackColor = true;
            // 
            // rb143
            // 
            this.rb143.AutoSize = true;
            this.rb143.Location = new System.Drawing.Point(124, 18);
            this.rb143.Name = "rb143";
            this.rb143.Size = new System.Drawing.Size(37, 17);
            this.rb143.TabIndex = 4;
            this.rb143.TabStop = true;
            this.rb143.Text = "14";
            this.rb143.UseVisualStyleBackColor = true;
            // 
            // rb132
            // 
            this.rb132.AutoSize = true;
            this.rb132.Location = new System.Drawing.Point(86, 18);
            this.rb132.Name = "rb132";
            this.rb132.Size = new System.Drawing.Size(37, 17);
            this.rb132.TabIndex = 3;
            this.rb132.TabStop = true;
            this.rb132.Text = "13";
            this.rb132.UseVisualStyleBackColor = true;
            // 
            // rb121
            // 
            this.rb121.AutoSize = true;
            this.rb121.Location = new System.Drawing.Point(47, 18);
            this.rb121.Name = "rb121";
            this.rb121.Size = new System.Drawing.Size(37, 17);
            this.rb121.TabIndex = 2;
            this.rb121.TabStop = true;
            this.rb121.Text = "12";
            this.rb121.UseVisualStyleBackColor = true;
            // 
            // rb110
            // 
            this.rb110.AutoSize = true;
            this.rb110.Location = new System.Drawing.Point(8, 18);
            this.rb110.Name = "rb110";
            this.rb110.Size = new System.Drawing.Size(37, 17);
            this.rb110.TabIndex = 0;
            this.rb110.TabStop = true;
            this.rb110.Text = "11";
            this.rb110.UseVisualStyleBackColor = true;
            // 
            // cb4
            // 
            this.cb4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb4.FormattingEnabled = true;
            this.cb4.Location = new System.Drawing.Point(408, 143);
            this.cb4.Name = "cb4";
            this.cb4.Size = new System.Drawing.Size(111, 21);
            this.cb4.TabIndex = 24;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(411, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Options";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // checkboxPANID_ANY
            // 
            this.checkboxPANID_ANY.AutoSize = true;
            this.checkboxPANID_ANY.Location = new System.Drawing.Point(301, 18);
            this.checkboxPANID_ANY.Name = "checkboxPANID_ANY";
            this.checkboxPANID_ANY.Size = new System.Drawing.Size(48, 17);
            this.checkboxPANID_ANY.TabIndex = 27;
            this.checkboxPANID_ANY.Text = "ANY";
            this.checkboxPANID_ANY.UseVisualStyleBackColor = true;
            this.checkboxPANID_ANY.CheckedChanged += new System.EventHandler(this.checkboxPANID_ANY_CheckedChanged);
            this.checkboxPANID_ANY.MouseHover += new System.EventHandler(this.checkboxPANID_ANY_MouseHover);
            // 
            // textBoxPANID1
            // 
            this.textBoxPANID1.Location = new System.Drawing.Point(51, 16);
            this.textBoxPANID1.MaxLength = 4;
            this.textBoxPANID1.Name = "textBoxPANID1";
            this.textBoxPANID1.Size = new System.Drawing.Size(38, 20);
            this.textBoxPANID1.TabIndex = 28;
            this.textBoxPANID1.TextChanged += new System.EventHandler(this.textBoxPANID1_TextChanged);
            this.textBoxPANID1.MouseHover += new System.EventHandler(this.textBoxPANID1_MouseHover);
            // 
            // textBoxPANID5
            // 
            this.textBoxPANID5.Location = new System.Drawing.Point(251, 16);
            this.textBoxPANID5.MaxLength = 4;
            this.textBoxPANID5.Name = "textBoxPANID5";
            this.textBoxPANID5.Size = new System.Drawing.Size(38, 20);
            this.textBoxPANID5.TabIndex = 29;
            this.textBoxPANID5.TextChanged += new System.EventHandler(this.textBoxPANID5_TextChanged);
            this.textBoxPANID5.MouseHover += new System.EventHandler(this.textBoxPANID5_MouseHover);
            // 
            // textBoxPANID4
            // 
            this.textBoxPANID4.Location = new System.Drawing.Point(201, 16);
            this.textBoxPANID4.MaxLength = 4;
            this.textBoxPANID4.Name = "textBoxPANID4";
            this.textBoxPANID4.Size = new System.Drawing.Size(38, 20);
            this.textBoxPANID4.TabIndex = 30;
            this.textBoxPANID4.TextChanged += new System.EventHandler(this.textBoxPANID4_TextChanged);
            this.textBoxPANID4.MouseHover += new System.EventHandler(this.textBoxPANID4_MouseHover);
            // 
            // textBoxPANID3
            // 
            this.textBoxPANID3.Location = new System.Drawing.Point(151, 16);
            this.textBoxPANID3.MaxLength = 4;
            this.textBoxPANID3.Name = "textBoxPANID3";
            this.textBoxPANID3.Size = new System.Drawing.Size(38, 20);
            this.textBoxPANID3.TabIndex = 31;
            this.textBoxPANID3.TextChanged += new System.EventHandler(this.textBoxPANID3_TextChanged);
            this.textBoxPANID3.MouseHover += new System.EventHandler(this.textBoxPANID3_MouseHover);
            // 
            // textBoxPANID2
            // 
            this.textBoxPANID2.Location = new System.Drawing.Point(101, 16);
            this.textBoxPANID2.MaxLength = 4;
            this.textBoxPANID2.Name = "textBoxPANID2";
            this.textBoxPANID2.Size = new System.Drawing.Size(38, 20);
            this.textBoxPANID2.TabIndex = 32;
            this.textBoxPANID2.TextChanged += new System.EventHandler(this.textBoxPANID2_TextChanged);
            this.textBoxPANID2.MouseHover += new System.EventHandler(this.textBoxPANID2_MouseHover);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.bAlarmMonitor);
            this.groupBox1.Controls.Add(this.textBoxPANID2);
            this.groupBox1.Controls.Add(this.textBoxPANID3);
            this.groupBox1.Controls.Add(this.textBoxPANID4);
            this.groupBox1.Controls.Add(this.textBoxPANID5);
            this.groupBox1.Controls.Add(this.textBoxPANID1);
            this.groupBox1.Controls.Add(this.checkboxPANID_ANY);
            this.groupBox1.Location = new System.Drawing.Point(11, 214);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(511, 47);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Alarm Monitor Info";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 36;
            this.label5.Text = "PAN-ID";
            // 
            // bAlarmMonitor
            // 
            this.bAlarmMonitor.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bAlarmMonitor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAlarmMonitor.Location = new System.Drawing.Point(445, 18);
            this.bAlarmMonitor.Name = "bAlarmMonitor";
            this.bAlarmMonitor.Size = new System.Drawing.Size(63, 23);
            this.bAlarmMonitor.TabIndex = 35;
            this.bAlarmMonitor.Text = "Monitor";
            this.bAlarmMonitor.UseVisualStyleBackColor = false;
            this.bAlarmMonitor.Click += new System.EventHandler(this.bAlarmMonitor_Click);
            // 
            // SnifferWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(534, 326);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cb4);
            this.Controls.Add(this.gbchannel);
            this.Controls.Add(this.b_startPacketAnalizer);
            this.Controls.Add(this.lProducer);
            this.Controls.Add(this.cbSource);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cb3);
            this.Controls.Add(this.browserbutton);
            this.Controls.Add(this.snifferpath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.closebutton);
            this.Controls.Add(this.startbutton);
            this.Controls.Add(this.serialcombox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SnifferWindow";
            this.Text = "Sniffer Manager Tool";
            this.Load += new System.EventHandler(this.SnifferWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SnifferWindow_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbchannel.ResumeLayout(false);
            this.gbchannel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
