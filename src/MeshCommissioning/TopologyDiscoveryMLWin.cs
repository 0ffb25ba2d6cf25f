/*
 * Maps a mesh radio network over a serial link and sends test commands to its nodes. Start
 * Discovery runs discovery() on a worker thread. That thread queries the coordinator, then every
 * node level by level, with text requests through SerialMgr. Replies come back through
 * FrameReceivedDiscovery into the shared ConfigWizardQueueMeshLite and are polled with timeouts
 * set by the waiting-time box. The discovered tree fills the left view and a tree loaded from file
 * fills the right, each node carrying a context menu of details and commands. Commands run
 * synchronously in the handler that triggers them, log to the report box, and can be listed, saved
 * and replayed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Common.CustomQueues.ProducerConsumer.Queues;
using Common.CommissioningSerialManager;
using Common.EventArguments;

using System.Collections;
using System.IO;

using ZentaNex.SOURCE.CommonCommissioning;
using ZentaNex.Properties;

namespace MeshCommissioning
{
    /// <summary>
    /// Form containing the Topology Discovery form
    /// behavior
    /// </summary>
    public class TopologyDiscoveryMLWin : Form
    {
        /// <summary>
        /// Delegate to modify the progress bar value
        /// </summary>
        /// <param name="int"> progress bar value</param>
        private delegate void WriteBar(int value, ProgressBar progbar);

        /// <summary>
        /// Delegate to modify the Label values
        /// </summary>
        /// <param name="string"> Label value</param>
        /// <param name="Label"> Label name</param>
        private delegate void WriteLabel(string value, Label label);

        /// <summary>
        /// Delegate to modify the Level value
        /// </summary>
        /// <param name="string"> Level value</param>
        /// <param name="Label"> Label name</param>
        private delegate void WriteLevel(string value, Label label);

        /// <summary>
        /// Delegate to modify the Treeview value (Add)
        /// </summary>
        /// <param name="TreeNode"> Node of the Treeview (child)</param>
        /// <param name="TreeNode"> Node of the Treeview (parent)</param>
        /// <param name="nodeMeshLite"> informations about module</param>
        /// <param name="Treeview"> Treeview name</param>
        private delegate void AddTreeview(TreeNode treeNodeChild, TreeNode treeNodeParent, nodeMeshLite treeNodeMeshLiteParent, TreeView aTreeview);

        /// <summary>
        /// Delegate to modify the Treeview values (Start)
        /// </summary>
        /// <param name="Treeview"> Treeview name</param>
        private delegate void StartTreeview_NetDiscovered(TreeView aTreeview);

        /// <summary>
        /// Delegate to modify the Treeview values (Start)
        /// </summary>
        /// <param name="Treeview"> Treeview name</param>
        private delegate void StartTreeview_NetFromFile(TreeView aTreeview);

        /// <summary>
        /// Delegate to modify the Treeview values (Finish)
        /// </summary>
        /// <param name="Treeview"> Treeview name</param>
        private delegate void FinishTreeview(TreeView aTreeview);
        
        /// <summary>
        /// Delegate to modify the Treeview values (Clear)
        /// </summary>
        /// <param name="Treeview"> Treeview name</param>
        private delegate void ClearTreeview(TreeView aTreeview);

        /// <summary>
        /// Delegate to modify the TextBox Status
        /// </summary>
        /// <param name="bool"> TextBox Enabling/Disabling</param>
        /// <param name="TextBox"> TextBox name</param>
        private delegate void EnableTextBox(bool pIsEnable, TextBox pTB);

        /// <summary>
        /// Delegate to modify the Button Status (Enable/Disable)
        /// </summary>
        /// <param name="bool"> Button Enabling/Disabling</param>
        /// <param name="Button"> Button name</param>
        private delegate void EnableButton(bool pIsEnable, Button pBt);

        /// <summary>
        /// Delegate to modify the Button Status (Visible/Invisible)
        /// </summary>
        /// <param name="bool"> Button Visibility/Invisibility</param>
        /// <param name="Button"> Button name</param>
        private delegate void VisibleButton(bool pIsVisible, Button pBt);

        //Global variables
        int waitingTime;
        /// <summary>
        /// Set only by the Abort button and read by StartDiscovery between node queries, so an
        /// abort takes effect once the query in progress finishes. discovery() clears it before
        /// each run. StartDiscovery clears it again when the coordinator turns out to be
        /// unreachable, so that case is reported as unreachable rather than aborted.
        /// </summary>
        bool abortClicked;
        /// <summary>
        /// Toggled by the Work offline check box. While it is true, the command handlers only
        /// append the clicked command to listBox1 and keep Send Commands disabled, and no frame is
        /// sent to the network.
        /// </summary>
        bool work_offline;
        /// <summary>
        /// True only while bSendCommands_Click replays the list. bCommand1_Click, bCommand2_Click,
        /// command3_1 and command4_2 then run the command without adding it to listBox1 a second
        /// time.
        /// </summary>
        bool send_command;

        //data link reference
        SerialMgr smSerial;
        /// <summary>
        /// Singleton queue shared with smSerial_FrameReceivedDiscovery. While that handler is
        /// subscribed it produces every received frame here. Each query consumes frames one poll at
        /// a time and drops any frame that is not the reply it waits for.
        /// </summary>
        ConfigWizardQueueMeshLite discoveryQueue;

        //main global variables
        netMeshLite netDiscovered;
        /// <summary>
        /// Tree built by Load Topology and drawn in the right view. The field above, netDiscovered,
        /// holds the last completed discovery drawn on the left and is what Save Topology writes;
        /// discovery() sets it to null at the start of every run.
        /// </summary>
        netMeshLite netFromFile;

        /// <summary>
        /// Worker running discovery(). FormClosing, Send Commands and the four command click
        /// handlers check IsAlive and back off while it runs, so a command exchange never shares
        /// the serial queue with the worker's queries.
        /// </summary>
        private Thread thDiscovery;

        /// <summary>
        /// Event to signal that the Discovery window has been Closed
        /// </summary>
        public EventHandler NetDiscoveryWinClosed;

        /// <summary>
        /// Context menu for the tree node about to be added. The builders fill it, then
        /// TreeviewStarting_* or TreeviewAdding attach whatever it holds at that moment, so a fresh
        /// menu has to be built before each node is added.
        /// </summary>
        private ContextMenuStrip menu;
        /// <summary>
        /// Entry slots of the menu being built, recreated for every node. Items 1-4 and 10-12 show
        /// node details; items 6-9 are the Ping-Standard, Ping-Statistic, Telemetry and Move
        /// commands, wired to bCommand1_Click through bCommand4_Click.
        /// </summary>
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        private ToolStripMenuItem menuItem4;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItem6;
        private ToolStripMenuItem menuItem7;
        private ToolStripMenuItem menuItem8;
        private ToolStripMenuItem menuItem9;
        private ToolStripMenuItem menuItem10;
        private ToolStripMenuItem menuItem11;
        private ToolStripMenuItem menuItem12;

        /// <summary>
        /// Tree node most recently placed in a view. TreeviewStarting_* and TreeviewAdding set it,
        /// and populateTreeView passes it down as the parent for the children of the node just
        /// added.
        /// </summary>
        private TreeNode atreenode;

        /// <summary>
        /// Open telemetry window, or null when none is open. While it is set, the form refuses to
        /// close, Send Commands stays disabled after each command, and later Telemetry clicks reuse
        /// this window instead of opening another.
        /// </summary>
        private TelemetryMLWin aTelemetryMLWin;

        /// <summary>
        /// Open move window, or null. While it is set, tree double-clicks go to command4_1, the
        /// form refuses to close, and later Move clicks reuse this window.
        /// </summary>
        private MoveMLWin aMoveMLWin;

        private IContainer components;

        private TreeView treeViewLeft;
        private TreeView treeViewRight;
        private TextBox tbEndDeviceNotSleeping;
        private TextBox tbInformationIncomplete;
        private TextBox tbCoordinator;
        private TextBox tbRouter;
        private TextBox tbTime;
        private Label lbTime;
        private Label lbSeconds;
        private Button bStartDiscovery;
        private Button bSaveTopology;
        private Button bClose;
        private Button bLoadTopology;
        private GroupBox groupBoxleft;
        private Label labelChannelSx;
        private Label lbDevicesNotRespondingLeft;
        private Label labelPANIDSx;
        private Label lbDevicesDiscoveredLeft;
        private ProgressBar progressBar;
        private Label LbLevel;
        private GroupBox groupBoxRight;
        private Label lbDevicesNotRespondingRight;
        private Label lbDevicesDiscoveredRight;
        private Label labelChannelDx;
        private Label labelPANIDDx;
        private Button bAbortDiscovery;

        private RichTextBox richTextBox1;
        private Button bSaveReport;
        private ListBox listBox1;
        private Button bSaveCommands;
        private Button bLoadCommands;
        private Button bSendCommands;
        private CheckBox checkBox1;
        private Button bClearCommands;
        private Button bLoadReport;
        private Button bClearReport;
        private Label labelNetworkPeriodSx;
        private Label labelNetworkPeriodDx;

        /// <summary>
        	/// Constructor of class TopologyDiscoveryMLWin
        	/// </summary>
        	/// <param name="_smSerial">reference to the SerialMgr object </param>
        public TopologyDiscoveryMLWin(SerialMgr _smSerial)
        {
            // Creates every control and wires the designer's event handlers, so it must run before
            // any control field is touched here or in the Load handler.
            InitializeComponent();

            // Serial manager owned by the caller. This form sends through SendData and subscribes
            // to FrameReceivedDiscovery only around each exchange, so frames reach discoveryQueue
            // only while a query or command is waiting for them.
            smSerial = _smSerial;

            //init data link protocol handling
            discoveryQueue = ConfigWizardQueueMeshLite.Instance;

            //init work offline flag
            work_offline = false;
            // Starts in the default online, recording mode: a clicked command is added to the list
            // and run at once, as described at work_offline and send_command.
            send_command = false;

            // No child window exists yet. The null checks in FormClosing, the command handlers and
            // the window-closed callbacks depend on both fields starting as null.
            aTelemetryMLWin = null;
            aMoveMLWin = null;
        }

        /**********************************************************************
        API Name	: NetworkDiscoveryWinML_Load
        Description	: overriding the load of form object
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function to show the form
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void NetworkDiscoveryWinML_Load(object sender, System.EventArgs e)
        {
            // Uses the project's icon resource and centres the form on screen each time it loads.
            this.Icon = Resources.JalvemexIco;
            this.CenterToScreen();

            // Abort is shown and enabled only while a discovery runs. Send Commands stays off
            // until there is a command list and a topology to address.
            ButtonVisibling(false, bAbortDiscovery);
            ButtonEnabling(false, bAbortDiscovery);
            ButtonEnabling(false, bSendCommands);

            // Starts the report with a timestamp, as Clear Log does, so Save Log finds text even
            // before any command has run.
            richTextBox1.AppendText(DateTime.Now.ToString());
        }

        /**********************************************************************
        API Name	: NetworkDiscoveryWinML_FormClosing
        Description	: overriding the close of form object
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when this windows is closed
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void NetworkDiscoveryWinML_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Refuses to close while a telemetry or move window is open or the discovery thread is
            // alive. This keeps the child windows and the worker from outliving the form that owns
            // their handlers and controls.
            if (aMoveMLWin != null || aTelemetryMLWin != null || (thDiscovery != null && thDiscovery.IsAlive))
            {
                e.Cancel = true;
                return;
            }

            // Reached only when closing goes ahead. The event field is invoked without a null
            // check, so the owner must subscribe to NetDiscoveryWinClosed before this form can be
            // closed.
            NetDiscoveryWinClosed(sender, e);
        }

        /**********************************************************************
        API Name	: bStartDiscovery_Click
        Description	: open another thread for the discovery process
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the Start Discovery button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bStartDiscovery_Click(object sender, EventArgs e)
        {
            //open a thread for the discovery process
            thDiscovery = new Thread(discovery);
            // discovery() runs off the UI thread. That is why every control change inside it goes
            // through the Invoke helpers at the end of the class rather than touching the controls
            // directly.
            thDiscovery.Start();
        }

        /**********************************************************************
        API Name	: bClose_Click
        Description	: close a Network Discovery Interface
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the Close button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bClose_Click(object sender, EventArgs e)
        {
            //close Network Discovery Interface
            Close();
            NetDiscoveryWinClosed(sender, e);
        }

        /**********************************************************************
        API Name	: bAbortDiscovery_Click
        Description	: stop the Discovery process
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the AbortDiscovery button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bAbortDiscovery_Click(object sender, EventArgs e)
        {
            // Only raises the flag. StartDiscovery sees it at its next check and returns null;
            // discovery() then reports "Discovery aborted", clears the left view and restores the
            // idle controls.
            abortClicked = true;
        }

        /**********************************************************************
        API Name	: bSaveReport_Click
        Description	: save the current command report in a .rtf format file
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the SaveReport button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bSaveReport_Click(object sender, EventArgs e)
        {
            // Writes the report text to a file the user picks. Any exception on the way, from the
            // dialog, the path or the writer, ends in the same warning box, and the report on
            // screen is left unchanged.
            SaveFileDialog filedialog1 = new SaveFileDialog();

            // The filter offers .rtf, but what gets written is the plain Text property of the box,
            // without RTF markup. Load Log reads it back as plain text the same way.
            filedialog1.Filter = "rtf files (*.rtf)|*.rtf";
            filedialog1.FilterIndex = 2;
            filedialog1.RestoreDirectory = true;
            filedialog1.Title = "Save the Command Report in a .rtf formatted file";
            try
            {

                // An empty box gets a warning and no dialog. The form's Load event, Clear Log and
                // every command append text, so the box is empty only after loading an empty file.
                if (richTextBox1.TextLength != 0)
                {
                    if (filedialog1.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo thisFile = new FileInfo(filedialog1.FileName);
                        // Folder plus name rebuilds the chosen path. A StreamWriter opened on a
                        // path overwrites an existing file rather than appending to it.
                        StreamWriter sw = new StreamWriter(thisFile.DirectoryName +
                                 @"\" + thisFile.Name);
                        sw.Write(richTextBox1.Text.ToString());

                        sw.Flush();
                        sw.Close();
                    }
                }
                else
                {
                    MessageBox.Show("WARNING: no report on screen", "Warning",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                MessageBox.Show("WARNING: it's not possible to save the report", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /**********************************************************************
        API Name	: bLoadReport_Click
        Description	: load the current command report from a .rtf format file
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the LoadReport button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bLoadReport_Click(object sender, EventArgs e)
        {
           // Replaces the report with the text of a chosen file. Cancelling the dialog leaves the
           // current report untouched.
           OpenFileDialog filedialog1 = new OpenFileDialog();

           filedialog1.Filter = "rtf files (*.rtf)|*.rtf";
           filedialog1.FilterIndex = 2;
           filedialog1.RestoreDirectory = true;
           filedialog1.Title = "Load the Command Report from a .rtf formatted file";

            try
            {
                if (filedialog1.ShowDialog() == DialogResult.OK)
                {
                    // Cleared only after the user confirms and before the file is opened. A read
                    // failure therefore leaves an empty box behind the warning message.
                    richTextBox1.Clear();

                    FileInfo thisFile = new FileInfo(filedialog1.FileName);
                    StreamReader sr = new StreamReader(thisFile.DirectoryName +
                                @"\" + thisFile.Name);
                    // ReadToEnd returns the whole file as text, so a file written by Save Log
                    // comes back exactly as it was saved, timestamps included.
                    richTextBox1.AppendText(sr.ReadToEnd());

                    sr.Close();

                }
            }
            catch
            {
                MessageBox.Show("WARNING: it's not possible to open the report file", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /**********************************************************************
        API Name	: bClearReport_Click
        Description	: clear the current command report
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the ClearReport button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bClearReport_Click(object sender, EventArgs e)
        {
            // Clears the report and starts it again with the current time, matching the state the
            // form's Load event creates.
            richTextBox1.Clear();
            richTextBox1.AppendText(DateTime.Now.ToString());

        }

        /**********************************************************************
        API Name	: bSaveCommands_Click
        Description	: save the command list in a .xml format file
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the SaveCommands button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bSaveCommands_Click(object sender, EventArgs e)
        {
            // Saves the command list through saveCommandsOnFile_ML. An empty list gets a warning
            // instead of a dialog, and any exception ends in the save warning.
            SaveFileDialog filedialog1;

            // Sized from the list before the emptiness check. With no items it stays a zero-length
            // array and is not used.
            string[] fileLines = new string[listBox1.Items.Count];

            filedialog1 = new SaveFileDialog();

            filedialog1.Filter = "xml files (*.xml)|*.xml";
            filedialog1.FilterIndex = 2;
            filedialog1.RestoreDirectory = true;
            filedialog1.Title = "Save the Command List in a .xml formatted file";
            try
            {

                if(listBox1.Items.Count != 0)
                {
                    if (filedialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {

                        // Copies each list entry's text in order, so the saved file keeps the
                        // order in which Send Commands would replay them.
                        for (int i = 0; i < listBox1.Items.Count; i++)
                        {
                            fileLines[i] = listBox1.Items[i].ToString();

                        }

                        FileInfo thisFile = new FileInfo(filedialog1.FileName);

                       // Hands the lines, the bare file name and the folder to a new
                       // saveCommandsOnFile_ML; the instance is not kept afterwards.
                       new saveCommandsOnFile_ML(fileLines, thisFile.Name, thisFile.DirectoryName);

                    }
                }
                else
                {
                    MessageBox.Show("WARNING: no command list on screen", "Warning",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                MessageBox.Show("WARNING: it's not possible to save the command list", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /**********************************************************************
        API Name	: bLoadCommands_Click
        Description	: load the command list from a .xml format file
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the LoadCommands button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bLoadCommands_Click(object sender, EventArgs e)
        {
            // Replaces the command list with one read from a chosen file through
            // loadCommandsFromFile_ML. Any exception, including a malformed file, ends in the
            // "invalid command list file" warning.
            OpenFileDialog filedialog1 = new OpenFileDialog();

            filedialog1.Filter = "xml files (*.xml)|*.xml";
            filedialog1.FilterIndex = 2;
            filedialog1.RestoreDirectory = true;
            filedialog1.Title = "Load the Command List from a .xml formatted file";

            try
            {
                if (filedialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Cleared before reading, so a file that fails to load leaves an empty list
                    // behind the warning. Send Commands keeps whatever state it had before.
                    listBox1.Items.Clear();

                    FileInfo thisFile = new FileInfo(filedialog1.FileName);

                    //read XML file and load command list
                    loadCommandsFromFile_ML loadCommandsFromFile_ML = new loadCommandsFromFile_ML(thisFile.Name, thisFile.DirectoryName);
                    // readFileXml is given the path that the same loader builds from the name and
                    // folder passed to its constructor. The returned lines become the list entries
                    // one for one.
                    string[] LoadedFile = loadCommandsFromFile_ML.readFileXml(loadCommandsFromFile_ML.getPath());

                    // Entries are added in file order, which is also the order bSendCommands_Click
                    // replays them in.
                    for (int i = 0; i < LoadedFile.Length; i++)
                    {
                        listBox1.Items.Add(LoadedFile[i]);
                    }

                    // Send Commands becomes available only when at least one view shows a
                    // topology, the list has entries and the form is online. Otherwise it is
                    // explicitly disabled.
                    if ((treeViewLeft.Nodes.Count != 0 || treeViewRight.Nodes.Count != 0) && listBox1.Items.Count != 0 && !work_offline)
                    {
                        ButtonEnabling(true, bSendCommands);
                    }
                    else
                    {
                        ButtonEnabling(false, bSendCommands);
                    }

                }
              
            }
            catch
            {
                MessageBox.Show("WARNING: invalid command list file", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /**********************************************************************
        API Name	: bSendCommands_Click
        Description	: send commands present in the command list 
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the SendCommands button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bSendCommands_Click(object sender, EventArgs e)
        {
            // Does nothing while discovery runs, so a replay cannot compete with the worker for
            // the serial queue.
            if (thDiscovery != null && thDiscovery.IsAlive) return;
            if (listBox1.Items.Count != 0)
            {

                // Marks the replay, so that any handler reached during it runs its command without
                // adding an entry to the list being iterated.
                send_command = true;

                string[] split;

                for (int i = 0; i < listBox1.Items.Count; i++)
                {
                    // Each entry is dispatched on its first space-separated word: Ping-Standard,
                    // Ping-Statistic, Digital or Analog for telemetry, and Move. Any other first
                    // word is skipped without a message.
                    split = listBox1.Items[i].ToString().Split(' ');
                    switch (split[0])
                    {
                        case "Ping-Standard":
                            // The full entry text is passed on, because each command method reads
                            // the target address from fixed character positions in that text.
                            command1(listBox1.Items[i].ToString());
                            break;
                        case "Ping-Statistic":
                            command2(listBox1.Items[i].ToString());
                            break;
                        case "Digital":
                        case "Analog":
                            command3_2(listBox1.Items[i].ToString());
                            break;
                        case "Move":
                            command4_3(listBox1.Items[i].ToString());
                            break;
                    }
                }

                // Cleared after the last entry, so the handlers return to recording mode.
                send_command = false;
            }
            else
            {
                MessageBox.Show("WARNING: no command list on screen", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /**********************************************************************
        API Name	: bClearCommands_Click
        Description	: clear the command list
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the ClearCommands button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bClearCommands_Click(object sender, EventArgs e)
        {
            // Empties the list and disables Send Commands, since a replay needs at least one
            // entry.
            listBox1.Items.Clear();

            ButtonEnabling(false, bSendCommands);
        }

         /**********************************************************************
        API Name	: bSaveTopology_Click
        Description	: save the network topology in a .xml format file
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the SaveTopology button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bSaveTopology_Click(object sender, System.EventArgs e)
        {
            // Writes netDiscovered, the topology from the last completed discovery, to an XML file
            // through saveTopologyOnFile_ML.
            SaveFileDialog filedialog1 = new SaveFileDialog();

            filedialog1.Filter = "xml files (*.xml)|*.xml";
            filedialog1.FilterIndex = 2;
            filedialog1.RestoreDirectory = true;
            filedialog1.Title = "Save the Network Topology in a .xml formatted file";

            try
            {
                // The guard looks only at the left view. The right view's tree, loaded from file,
                // is never what gets saved here.
                if (treeViewLeft.Nodes.Count != 0)
                {
                    if (filedialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {

                        // Only the folder and the bare file name are passed on;
                        // saveTopologyOnFile_ML receives them as separate arguments together with
                        // the tree.
                        FileInfo thisFile = new FileInfo(filedialog1.FileName);

                        string fileLine = thisFile.DirectoryName;
                        string fileName = thisFile.Name;

                        //save topology in .xml file
                       new saveTopologyOnFile_ML(netDiscovered, fileName, fileLine);

                    }
                }
                else
                {
                    MessageBox.Show("WARNING: no topology on screen", "Warning",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                MessageBox.Show("WARNING: it's not possible to save the topology", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /**********************************************************************
        API Name	: bLoadTopology_Click
        Description	: load the network topology from a .xml format file
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the LoadTopology button is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bLoadTopology_Click(object sender, EventArgs e)
        {
            // Work queue for populateTreeView. It is seeded with the root's ID once the file has
            // been read successfully.
            Queue inspectionQueue = new Queue();

            OpenFileDialog filedialog1 = new OpenFileDialog();

            filedialog1.Filter = "xml files (*.xml)|*.xml";
            filedialog1.FilterIndex = 2;
            filedialog1.RestoreDirectory = true;
            filedialog1.Title = "Load the Network Topology from a .xml formatted file";

            try
            {
                if (filedialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    
                    FileInfo thisFile = new FileInfo(filedialog1.FileName);

                    string fileLine = thisFile.DirectoryName;
                    string fileName = thisFile.Name;

                    // The loader is built from name and folder, then reads the XML at the path it
                    // derives from them. getGenealogicTree then returns the tree it assembled.
                    loadTopologyFromFile_ML load = new loadTopologyFromFile_ML(fileName, fileLine);
                    load.readFileXml(load.getPath());//load .xml file

                    // netFromFile is replaced before any label is written. If reading throws, the
                    // catch below blanks the right-hand view and labels instead of showing a
                    // partial result.
                    netFromFile = load.getGenealogicTree(); //get topology

                    //show info network
                    if (netFromFile.get_NetworkID()[0] == 255)
                    {
                        // A first byte of 255 is the value getNetworkID keeps when no reply
                        // arrives, so a file saved from such a run shows Not Detected.
                        LabelWriting("Network ID: " + "Not Detected", labelPANIDDx);
                    }
                    else
                    {
                        LabelWriting("Network ID: " + netFromFile.get_NetworkIDForTreeview(), labelPANIDDx);
                    }

                    // The radio band is shown as stored. Unlike the ID and period, there is no Not
                    // Detected case here.
                    LabelWriting("Radio Band: " + netFromFile.get_RadioBandForTreeview(), labelChannelDx);

                    // 65535 is what getNetworkPeriod returns when any of its three replies is
                    // missing. Bytes FF FF 00 00, read by BitConverter on a little-endian machine,
                    // give 0x0000FFFF.
                    if (netFromFile.get_NetworkPeriod() == 65535)
                    {
                        LabelWriting("Network Period: " + "Not Detected", labelNetworkPeriodDx);
                    }
                    else
                    {
                        LabelWriting("Network Period: " + netFromFile.get_NetworkPeriodString(), labelNetworkPeriodDx);
                    }

                    // The counts come from netFromFile and are shown under the right view. The
                    // left-hand labels are filled the same way by discovery() from netDiscovered.
                    LabelWriting("Devices discovered: " + netFromFile.countNode(), lbDevicesDiscoveredRight);
                    LabelWriting("Devices not responding: " + netFromFile.countNodeNotDet(), lbDevicesNotRespondingRight);
                }
                else
                {
                    //no topology loaded
                    return;
                }
                           
            }
            catch
            {
                //topology cleared
                TreeviewClearing(treeViewRight);
                // A failed load blanks every right-hand label with a single space, mirroring what
                // discovery() does for the left side after a failed run.
                LabelWriting(" ", labelPANIDDx);
                LabelWriting(" ", labelChannelDx);
                LabelWriting(" ", labelNetworkPeriodDx);
                LabelWriting(" ", lbDevicesDiscoveredRight);
                LabelWriting(" ", lbDevicesNotRespondingRight);

                // Send Commands is turned off only if no discovered topology remains on the left
                // either; a tree on the left can still be addressed.
                if (treeViewLeft.Nodes.Count == 0)
                {
                    ButtonEnabling(false, bSendCommands);
                }

                MessageBox.Show("WARNING: invalid topology file", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Returns before the menu and tree building below, which all read netFromFile and
                // need it to be valid.
                return;
            }

            //default view
            atreenode = new TreeNode();
            // The root's menu is built before TreeviewStarting_NetFromFile, because that method
            // attaches whatever the menu field holds to the root node it adds.
            menu = new ContextMenuStrip();
            menuItem1 = new ToolStripMenuItem();
            menuItem2 = new ToolStripMenuItem();
            menuItem3 = new ToolStripMenuItem();
            menuItem4 = new ToolStripMenuItem();
            menuItem5 = new ToolStripMenuItem();
            menuItem6 = new ToolStripMenuItem();
            menuItem7 = new ToolStripMenuItem();
            menuItem8 = new ToolStripMenuItem();
            menuItem9 = new ToolStripMenuItem();
            menuItem10 = new ToolStripMenuItem();
            menuItem11 = new ToolStripMenuItem();
            menuItem12 = new ToolStripMenuItem();


            // Bold header entries separate the details (light blue) from the commands (light
            // grey). They have no Click handlers, so clicking them does nothing.
            ToolStripMenuItem menuItem1_4 = new ToolStripMenuItem();
            menuItem1_4.Text = "------  NODE INFORMATION  ------";
            menuItem1_4.Font = new Font(this.Font, FontStyle.Bold);
            menuItem1_4.BackColor = Color.LightBlue;
            menuItem1.Text = "Client ID: " + netFromFile.get().getClientIDForTreeview();
            menuItem1.BackColor = Color.LightBlue;
            // An all-zero 11-byte serial number is what getSerialNumber returns, and what
            // createChildren stores, when nothing was read. It is therefore shown as Not Detected.
            if (netFromFile.get().getSerialNumber()[0] == 0 && netFromFile.get().getSerialNumber()[1] == 0 && netFromFile.get().getSerialNumber()[2] == 0 && netFromFile.get().getSerialNumber()[3] == 0 && netFromFile.get().getSerialNumber()[4] == 0 && netFromFile.get().getSerialNumber()[5] == 0 && netFromFile.get().getSerialNumber()[6] == 0 && netFromFile.get().getSerialNumber()[7] == 0 && netFromFile.get().getSerialNumber()[8] == 0 && netFromFile.get().getSerialNumber()[9] == 0 && netFromFile.get().getSerialNumber()[10] == 0)
            {
                menuItem2.Text = "Serial Number: Not Detected";
            }
            else
            {
                menuItem2.Text = "Serial Number: " + netFromFile.get().getSerialNumberForTreeview();
            }
            menuItem2.BackColor = Color.LightBlue;
            // The root of a topology is always labelled as the coordinator, with no parent and no
            // periodic wake-up line taken from the data.
            menuItem3.Text = "Parent ID: Not Present, it's a coordinator!";
            menuItem3.BackColor = Color.LightBlue;
            // "5" is getModuleType's value when no reply arrives. Below, "7" plays the same role
            // for getLowPowerMode and the dash string for getFirmwareVersion; each is shown as Not
            // Detected.
            if (netFromFile.get().getModuleType() == "5")
            {
                menuItem4.Text = "Module Type: " + "Not Detected";
            }
            else
            {
                menuItem4.Text = "Module Type: " + netFromFile.get().getModuleTypeForTreeview();
            }
            menuItem4.BackColor = Color.LightBlue;
            if (netFromFile.get().getLowPowerMode() == "7")
            {
                menuItem10.Text = "Low Power Mode: " + "Not Detected";
            }
            else
            {
                menuItem10.Text = "Low Power Mode: " + netFromFile.get().getLowPowerModeForTreeview();
            }
            menuItem10.BackColor = Color.LightBlue;
            menuItem11.Text = "Periodic Wake up: Not Present, it's a coordinator!";
            menuItem11.BackColor = Color.LightBlue;
            if (netFromFile.get().getFirmwareVersion() == "------------------")
            {
                menuItem12.Text = "Firmware version: " + "Not Detected";
            }
            else
            {
                menuItem12.Text = "Firmware version: " + netFromFile.get().getFirmwareVersion();
            }
            menuItem12.BackColor = Color.LightBlue;

            ToolStripMenuItem menuItem1_5 = new ToolStripMenuItem();
            menuItem1_5.Text = "\n------  COMMANDS  ------";
            menuItem1_5.Font = new Font(this.Font, FontStyle.Bold);
            menuItem1_5.BackColor = Color.LightGray;
            // Command entries carry the target's ID text in their own Text. The click handlers
            // pass that text on, and the command methods read the address back from fixed
            // positions in it.
            menuItem6.Text = "Ping-Standard to " + netFromFile.get().getClientIDForTreeview();
            menuItem6.BackColor = Color.LightGray;
            menuItem6.Click += new EventHandler(bCommand1_Click);
            menuItem7.Text = "Ping-Statistic to " + netFromFile.get().getClientIDForTreeview();
            menuItem7.BackColor = Color.LightGray;
            menuItem7.Click += new EventHandler(bCommand2_Click);
            menuItem8.Text = "Telemetry to " + netFromFile.get().getClientIDForTreeview();
            menuItem8.BackColor = Color.LightGray;
            menuItem8.Click += new EventHandler(bCommand3_Click);
            menuItem9.Text = "Move " + netFromFile.get().getClientIDForTreeview();
            menuItem9.BackColor = Color.LightGray;
            menuItem9.Click += new EventHandler(bCommand4_Click);
            menu.Items.AddRange(new ToolStripMenuItem[] { menuItem1_4, menuItem1, menuItem2, menuItem3, menuItem4, menuItem10, menuItem11, menuItem12, menuItem1_5, menuItem6, menuItem7, menuItem8, menuItem9 });

            // Clears the right view, calls BeginUpdate and adds the root with the menu just built.
            // TreeviewFinishing below makes the matching EndUpdate, so the two calls must stay
            // paired.
            TreeviewStarting_NetFromFile(treeViewRight);

            // populateTreeView starts from this single root ID and looks each dequeued ID up in
            // netFromFile's tree.
            inspectionQueue.Enqueue(new QueueElement(netFromFile.get().getClientID()));

            //Populate the TreeView
            populateTreeView(netFromFile.get(), atreenode, inspectionQueue);

            // EndUpdate has to follow the BeginUpdate made in TreeviewStarting_NetFromFile, or the
            // view stops repainting. ExpandAll then opens every level.
            TreeviewFinishing(treeViewRight);

            // Re-enables the discovery, save, close and load buttons unconditionally after a
            // successful load.
            ButtonEnabling(true, bStartDiscovery);
            ButtonEnabling(true, bSaveTopology);
            ButtonEnabling(true, bClose);
            ButtonEnabling(true, bLoadTopology);

            // With a topology now present, Send Commands follows only whether the list has
            // entries; the offline flag is not consulted on this path.
            if (listBox1.Items.Count == 0)
            {
                ButtonEnabling(false, bSendCommands);
            }
            else
            {
                ButtonEnabling(true, bSendCommands);
            }

            // Resets the progress bar and level label left by the last discovery or command.
            BarWriting(0, progressBar);
            LevelWriting("Level ", LbLevel);
        }

        /**********************************************************************
        API Name	: discovery
        Description	: discovery and discovery process
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        private void discovery()
        {
            // Work queue for populateTreeView, seeded with the coordinator's ID once the network
            // has been discovered.
            Queue inspectionQueue = new Queue();

            //verify time value
            if (tbTime.Text == "")
            {
                // An empty time box stops the run before any control is disabled.
                // GenericTextChanged has already removed non-digit input, so the conversion below
                // sees digits only.
                MessageBox.Show("Please insert Time value (1-30)!", "Time",
                      MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Every query waits 10 × waitingTime polls per attempt. A value of 0 passes both
            // checks; each query then sends its request and treats the reply as missing without
            // waiting, so every value takes its default.
            waitingTime = Convert.ToInt32(tbTime.Text);

            //initialize global variables
            abortClicked = false;
            // Cleared so that only the result of this run decides which branch below runs and what
            // the left view shows.
            netDiscovered = null;

            // Locks the time box and every button that could start a competing action, and shows
            // Abort, for the whole run.
            TextBoxEnabling(false, tbTime);
            ButtonVisibling(true, bAbortDiscovery);
            ButtonEnabling(true, bAbortDiscovery);
            ButtonEnabling(false, bStartDiscovery);
            ButtonEnabling(false, bSaveTopology);
            ButtonEnabling(false, bClose);
            ButtonEnabling(false, bLoadTopology);

            //clear Received buffer
            if (abortClicked) return;
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            // Routing into discoveryQueue starts only after the drain above has removed frames
            // left from earlier exchanges. It lasts exactly as long as StartDiscovery.
            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            //discovery procedure
            netDiscovered = StartDiscovery();

            // Detaching with a new delegate works because delegate removal matches on target and
            // method, not on the delegate instance.
            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            // Null without an abort means StartDiscovery found the coordinator silent: no children
            // and every value at its no-reply default.
            if (netDiscovered == null && !abortClicked)
            {
                //Could not detect coordinator

                MessageBox.Show("WARNING: Coordinator is unreachable!\n Please verify the network setup or the power supply", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Restores the idle state of the controls: the same set that the abort and success
                // branches restore.
                TextBoxEnabling(true, tbTime);
                ButtonEnabling(true, bStartDiscovery);
                ButtonEnabling(true, bSaveTopology);
                ButtonEnabling(true, bClose);
                ButtonEnabling(true, bLoadTopology);
                ButtonVisibling(false, bAbortDiscovery);
                ButtonEnabling(false, bAbortDiscovery);

                // Send Commands is turned off only when the right view has no loaded topology that
                // commands could still address.
                if (treeViewRight.Nodes.Count == 0)
                {
                    ButtonEnabling(false, bSendCommands);
                }

                // The left view and its labels are cleared, so a failed run does not leave an
                // older discovery on screen next to empty results.
                TreeviewClearing(treeViewLeft);
                LabelWriting(" ", labelPANIDSx);
                LabelWriting(" ", labelChannelSx);
                LabelWriting(" ", labelNetworkPeriodSx);
                LabelWriting(" ", lbDevicesDiscoveredLeft);
                LabelWriting(" ", lbDevicesNotRespondingLeft);

                // Bar and level label return to their idle values.
                BarWriting(0, progressBar);
                LevelWriting("Level ", LbLevel);

            }
            else
            {    
                // Null after an abort gets the same clean-up as the unreachable case, with a
                // different message.
                if (netDiscovered == null && abortClicked)
                {
                    MessageBox.Show("Discovery aborted", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    TextBoxEnabling(true, tbTime);
                    ButtonEnabling(true, bStartDiscovery);
                    ButtonEnabling(true, bSaveTopology);
                    ButtonEnabling(true, bClose);
                    ButtonEnabling(true, bLoadTopology);
                    ButtonVisibling(false, bAbortDiscovery);
                    ButtonEnabling(false, bAbortDiscovery);

                    if (treeViewRight.Nodes.Count == 0)
                    {
                        ButtonEnabling(false, bSendCommands);
                    }

                    TreeviewClearing(treeViewLeft);
                    LabelWriting(" ", labelPANIDSx);
                    LabelWriting(" ", labelChannelSx);
                    LabelWriting(" ", labelNetworkPeriodSx);
                    LabelWriting(" ", lbDevicesDiscoveredLeft);
                    LabelWriting(" ", lbDevicesNotRespondingLeft);

                    BarWriting(0, progressBar);
                    LevelWriting("Level ", LbLevel);
                }
                else
                {
                    //show info network
                    if (netDiscovered.get_NetworkID()[0] == 255)
                    {
                        // 255 is getNetworkID's value when no reply arrives, so it is shown as Not
                        // Detected.
                        LabelWriting("Network ID: " + "Not Detected", labelPANIDSx);
                    }
                    else
                    {
                        LabelWriting("Network ID: " + netDiscovered.get_NetworkIDForTreeview(), labelPANIDSx);
                    }

                    LabelWriting("Radio Band: " + netDiscovered.get_RadioBandForTreeview(), labelChannelSx);


                    // 65535 is getNetworkPeriod's result when any of its three replies is missing.
                    if (netDiscovered.get_NetworkPeriod() == 65535)
                    {
                        LabelWriting("Network Period: " + "Not Detected", labelNetworkPeriodSx);
                    }
                    else
                    {
                        LabelWriting("Network Period: " + netDiscovered.get_NetworkPeriodString(), labelNetworkPeriodSx);
                    }

                    // Shown under the left view; the right view's matching labels are filled by
                    // Load Topology.
                    LabelWriting("Devices discovered: " + netDiscovered.countNode(), lbDevicesDiscoveredLeft);
                    LabelWriting("Devices not responding: " + netDiscovered.countNodeNotDet(), lbDevicesNotRespondingLeft);

                    //default view
                    atreenode = new TreeNode();
                    // The root menu is built before TreeviewStarting_NetDiscovered, which attaches
                    // the current menu field to the root node it adds.
                    menu = new ContextMenuStrip();
                    menuItem1 = new ToolStripMenuItem();
                    menuItem2 = new ToolStripMenuItem();
                    menuItem3 = new ToolStripMenuItem();
                    menuItem4 = new ToolStripMenuItem();
                    menuItem5 = new ToolStripMenuItem();
                    menuItem6 = new ToolStripMenuItem();
                    menuItem7 = new ToolStripMenuItem();
                    menuItem8 = new ToolStripMenuItem();
                    menuItem9 = new ToolStripMenuItem();
                    menuItem10 = new ToolStripMenuItem();
                    menuItem11 = new ToolStripMenuItem();
                    menuItem12 = new ToolStripMenuItem();


                    ToolStripMenuItem menuItem1_1 = new ToolStripMenuItem();
                    menuItem1_1.Text = "------  NODE INFORMATION  ------";
                    menuItem1_1.Font = new Font(this.Font, FontStyle.Bold);
                    menuItem1_1.BackColor = Color.LightBlue;
                    menuItem1.Text = "Client ID: " + netDiscovered.get().getClientIDForTreeview();
                    menuItem1.BackColor = Color.LightBlue;
                    if (netDiscovered.get().getSerialNumber()[0] == 0 && netDiscovered.get().getSerialNumber()[1] == 0 && netDiscovered.get().getSerialNumber()[2] == 0 && netDiscovered.get().getSerialNumber()[3] == 0 && netDiscovered.get().getSerialNumber()[4] == 0 && netDiscovered.get().getSerialNumber()[5] == 0 && netDiscovered.get().getSerialNumber()[6] == 0 && netDiscovered.get().getSerialNumber()[7] == 0 && netDiscovered.get().getSerialNumber()[8] == 0 && netDiscovered.get().getSerialNumber()[9] == 0 && netDiscovered.get().getSerialNumber()[10] == 0)
                    {
                        menuItem2.Text = "Serial Number: Not Detected";
                    }
                    else
                    {
                        menuItem2.Text = "Serial Number: " + netDiscovered.get().getSerialNumberForTreeview();
                    }
                    menuItem2.BackColor = Color.LightBlue;
                    menuItem3.Text = "Parent ID: Not Present, it's a coordinator!";
                    menuItem3.BackColor = Color.LightBlue;
                    if (netDiscovered.get().getModuleType() == "5")
                    {
                        menuItem4.Text = "Module Type: " + "Not Detected";
                    }
                    else
                    {
                        menuItem4.Text = "Module Type: " + netDiscovered.get().getModuleTypeForTreeview();
                    }
                    menuItem4.BackColor = Color.LightBlue;
                    if (netDiscovered.get().getLowPowerMode() == "7")
                    {
                        menuItem10.Text = "Low Power Mode: " + "Not Detected";
                    }
                    else
                    {
                        menuItem10.Text = "Low Power Mode: " + netDiscovered.get().getLowPowerModeForTreeview();
                    }
                    menuItem10.BackColor = Color.LightBlue;
                    menuItem11.Text = "Periodic Wake up: Not Present, it's a coordinator!";
                    menuItem11.BackColor = Color.LightBlue;
                    if (netDiscovered.get().getFirmwareVersion() == "------------------")
                    {
                        menuItem12.Text = "Firmware version: " + "Not Detected";
                    }
                    else
                    {
                        menuItem12.Text = "Firmware version: " + netDiscovered.get().getFirmwareVersion();
                    }
                    menuItem12.BackColor = Color.LightBlue;

                    ToolStripMenuItem menuItem1_2 = new ToolStripMenuItem();
                    menuItem1_2.Text = "\n------  COMMANDS  ------";
                    menuItem1_2.Font = new Font(this.Font, FontStyle.Bold);
                    menuItem1_2.BackColor = Color.LightGray;
                    menuItem6.Text = "Ping-Standard to " + netDiscovered.get().getClientIDForTreeview();
                    menuItem6.BackColor = Color.LightGray;
                    menuItem6.Click += new EventHandler(bCommand1_Click);
                    menuItem7.Text = "Ping-Statistic to " + netDiscovered.get().getClientIDForTreeview();
                    menuItem7.BackColor = Color.LightGray;
                    menuItem7.Click += new EventHandler(bCommand2_Click);
                    menuItem8.Text = "Telemetry to " + netDiscovered.get().getClientIDForTreeview();
                    menuItem8.BackColor = Color.LightGray;
                    menuItem8.Click += new EventHandler(bCommand3_Click);
                    menuItem9.Text = "Move " + netDiscovered.get().getClientIDForTreeview();
                    menuItem9.BackColor = Color.LightGray;
                    menuItem9.Click += new EventHandler(bCommand4_Click);
                    menu.Items.AddRange(new ToolStripMenuItem[] { menuItem1_1, menuItem1, menuItem2, menuItem3, menuItem4, menuItem10, menuItem11, menuItem12, menuItem1_2, menuItem6, menuItem7, menuItem8, menuItem9 });


                    // Clears the left view, calls BeginUpdate and adds the coordinator as root.
                    // atreenode then refers to that root and is read as populateTreeView's parent
                    // argument below.
                    TreeviewStarting_NetDiscovered(treeViewLeft);

                    // populateTreeView needs the root's ID as its first queue entry. It looks each
                    // dequeued ID up in the tree.
                    inspectionQueue.Enqueue(new QueueElement(netDiscovered.get().getClientID()));

                    //Populate the TreeView
                    populateTreeView(netDiscovered.get(), atreenode, inspectionQueue);

                    // Ends the BeginUpdate started for the left view and expands every level.
                    TreeviewFinishing(treeViewLeft);

                    TextBoxEnabling(true, tbTime);
                    ButtonEnabling(true, bStartDiscovery);
                    ButtonEnabling(true, bSaveTopology);
                    ButtonEnabling(true, bClose);
                    ButtonEnabling(true, bLoadTopology);
                    ButtonVisibling(false, bAbortDiscovery);
                    ButtonEnabling(false, bAbortDiscovery);
                    // Send Commands is enabled without looking at the list or the offline flag.
                    // bSendCommands_Click itself warns when the list is empty.
                    ButtonEnabling(true, bSendCommands);

                    BarWriting(0, progressBar);
                    // Restores the label text the designer sets at start-up.
                    LevelWriting("Status Bar ", LbLevel);

                }
            }
        }

        /**********************************************************************
        API Name	: StartDiscovery
        Description	: Discovery process
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function used to implement the complete Discovery process
        /// </summary>
        /// <returns>Genealogic Tree</returns>
        private netMeshLite StartDiscovery()
        {

            // Returns the whole tree rooted at the coordinator. It returns null when aborted, or
            // when the coordinator answered nothing at all.
            netMeshLite aGenealogicTree = null;
            // Breadth-first queue of node IDs still to be asked for their children. createChildren
            // fills it and the loop below drains it.
            Queue aBFSQueue = new Queue();

            int i;
            int j;
            int k;
            // 0xFF 0xFF is the address every coordinator query in this class sends to, and the
            // value COORD is replaced with in the command methods.
            byte[] CO_ID = { 0xFF, 0xFF };
            byte[] DE_ID;

            byte[] snT;

            string CO_MT;
            string CO_LP;
            int CO_PW;
            string CO_FV;

            byte[] CO_ID_NT;
            string CO_RB;
            int CO_NP;

            // 200 bytes: slots 0-99 hold the children's first address bytes and slots 100-199 the
            // second, in the layout getChildren returns.
            byte[] idOfLFound = new byte[200];

            if (abortClicked)
            {
                aGenealogicTree = null;
                return aGenealogicTree;
            }

            // i is the size of the level being processed, j how many of its nodes are done and k
            // its depth. They only drive the progress bar and the level label.
            i = 1;  //NUM DESCENDENT (1 is the MASTER COORD NODE)
            j = 0;  //DESCENDENT COUNTER
            k = 0;  //DEEP COUNTER

            // Reports level 0 and an empty bar before the first coordinator query.
            BarWriting(0, progressBar);
            LevelWriting("Level: " + k.ToString(), LbLevel);

            CO_ID[0] = 0xFF;
            CO_ID[1] = 0xFF;
            // Coordinator details are queried one at a time. Each query returns its default value
            // if nothing matching arrives after the retry.
            snT = getSerialNumber(CO_ID);
            // The root's module type and periodic wake-up are fixed rather than queried: "2" and
            // 0x0100 (256).
            CO_MT = "2";
            CO_LP = getLowPowerMode(CO_ID);
            CO_PW = 0x0100;
            CO_FV = getFirmwareVersion(CO_ID);

            // 120 is getNumberOfChildren's value when no reply arrives, and is treated throughout
            // as an unknown count.
            int co_c = getNumberOfChildren(CO_ID);
            
            if (co_c == 120)
            {
                // Unknown count: all 100 slots are read. createChildren, which is also given 120,
                // then filters them with its neighbour test.
                idOfLFound = getChildren(CO_ID, 100);
            }
            else
            {
                // Known count: only that many slots are read, and getChildren may stop earlier
                // after three empty slots in a row.
                idOfLFound = getChildren(CO_ID, co_c);
            }

            // Network-wide settings are read from the coordinator address once per discovery.
            CO_ID_NT = getNetworkID();
            CO_RB = getRadioBand();
            CO_NP = getNetworkPeriod();

            
            // The tree is created with the coordinator as root. createChildren then adds
            // descendants under it by parent ID.
            aGenealogicTree = new netMeshLite(CO_ID, snT, CO_MT, CO_LP, CO_PW, CO_FV, CO_ID_NT, CO_RB, CO_NP);

            // The coordinator is level 0's only node: j = 1 of i = 1, so the bar reads 100 before
            // its children are added.
            j++;

            BarWriting(((j * 100) / i), progressBar);
            LevelWriting("Level: " + k.ToString(), LbLevel);

            // Adds the coordinator's children to the tree. Those with complete addresses are
            // queued for the loop below.
            createChildren(idOfLFound, CO_ID, co_c, aGenealogicTree, aBFSQueue);

            if (abortClicked)
            {
                aGenealogicTree = null;
                return aGenealogicTree;
            }

            // If the coordinator has no children and every value equals its no-reply default,
            // nothing answered. The defaults are zero serial, "7", dash firmware, network ID 255,
            // band "20" and period 65535. The abort flag is cleared so discovery() reports the
            // coordinator unreachable.
            if (aGenealogicTree.get().children.Count == 0 && aGenealogicTree.get().getSerialNumber()[0] == 0 && aGenealogicTree.get().getSerialNumber()[1] == 0 && aGenealogicTree.get().getSerialNumber()[2] == 0 && aGenealogicTree.get().getSerialNumber()[3] == 0 && aGenealogicTree.get().getSerialNumber()[4] == 0 && aGenealogicTree.get().getSerialNumber()[5] == 0 && aGenealogicTree.get().getSerialNumber()[6] == 0 && aGenealogicTree.get().getSerialNumber()[7] == 0 && aGenealogicTree.get().getSerialNumber()[8] == 0 && aGenealogicTree.get().getSerialNumber()[9] == 0 && aGenealogicTree.get().getSerialNumber()[10] == 0 && aGenealogicTree.get().getLowPowerMode() == "7" && aGenealogicTree.get().getFirmwareVersion() == "------------------" && aGenealogicTree.get_NetworkID()[0] == 255 && aGenealogicTree.get_RadioBandString() == "20" && aGenealogicTree.get_NetworkPeriod() == 65535)
            {
                abortClicked = false;
                aGenealogicTree = null;
                return aGenealogicTree;
            }

            // Breadth-first: each dequeued node is asked for its children, which are queued behind
            // the rest of the current level.
            while (aBFSQueue.Count != 0)
            {

                // The abort is checked once per node, so the current node's queries always finish
                // first.
                if (abortClicked)
                {
                    aGenealogicTree = null;
                    return aGenealogicTree;
                }

                // When a level is done, the queue holds exactly the next level. For example, after
                // the coordinator (i = 1, j = 1) with 3 queued children, i becomes 3, j 0 and k 1,
                // and the first child brings the bar to 33.
                if (j == i)
                {
                    i = aBFSQueue.Count;
                    j = 0;
                    k++;
                }

                BarWriting(((j * 100) / i), progressBar);
                LevelWriting("Level: " + k.ToString(), LbLevel);

                QueueElement aNode = (QueueElement)aBFSQueue.Dequeue();
                DE_ID = aNode.getClientID();

                // Module type "0", marked DEVICE in createChildren, is not asked for children and
                // only counts towards the level's progress. Any other value, including the
                // no-reply "5", gets the child queries.
                if (getModuleType(DE_ID) == "0")
                {
                    //if child is not sleeping continue
                    j++;

                    BarWriting(((j * 100) / i), progressBar);
                    LevelWriting("Level: " + k.ToString(), LbLevel);
                }
                else
                {
                    // Same unknown-count rule as for the coordinator: 120 means read all 100
                    // slots.
                    int de_c = getNumberOfChildren(DE_ID);
                    
                    if (de_c == 120)
                    {
                        idOfLFound = getChildren(DE_ID, 100);
                    }
                    else
                    {
                        idOfLFound = getChildren(DE_ID, de_c);
                    }
                    
                    j++;

                    BarWriting(((j * 100) / i), progressBar);
                    LevelWriting("Level: " + k.ToString(), LbLevel);
                    // Progress is written after the node's slots are read but before
                    // createChildren queries each child's details, so the bar already shows this
                    // node as done.
                    createChildren(idOfLFound, DE_ID, de_c, aGenealogicTree, aBFSQueue);

                }
            }

            // Reached when the queue empties. By then every queued node has either been asked for
            // its children or skipped as a device.
            return aGenealogicTree;
        }

         /**********************************************************************
        API Name	: createChildren
        Description	: read Children information about a node
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function used to scan for the (immediate) children of a node
        /// </summary>
        /// <param name="children">node to inspect</param>
        /// <param name="parentID">ID of the parent</param>
        /// <param name="numberOfChildren">number of children of the node</param>
        /// <param name="aGenealogicTree">genealogic tree</param>
        /// <param name="aQueue">queue</param>
        public void createChildren(byte[] children, byte[] parentID, int numberOfChildren, netMeshLite aGenealogicTree, Queue aQueue)
        {
            // Adds a parent's children to the tree from the two-halves array getChildren returns.
            // Complete addresses are queried for details and queued; incomplete ones are added as
            // placeholders and not queued.
            byte[] snn = new byte[11];

            byte[] idF;
            byte[] idPar;

            string mtn;
            string lpn;
            int pwn;
            string fvn;

            int h;

            // With a known count, slots 0 to numberOfChildren - 1 are taken as they are, with no
            // neighbour test.
            if (numberOfChildren != 120)
            {
                for (h = 0; h < numberOfChildren; h++)
                {

                        // A child needs both address bytes non-zero to be queried. For example,
                        // slot 3 holding 0x12 with slot 103 holding 0x00 becomes a placeholder
                        // with address 12 00 and is not queued.
                        if (children[h] != 0 && children[100 + h] != 0)
                        {
                            byte[] tmpr = new byte[2];
                            tmpr[0] = children[h];
                            tmpr[1] = children[100 + h];
                            idF = tmpr;

                            // Each detail below is a full serial request with its own wait and one
                            // retry, so one child costs several round trips.
                            snn = getSerialNumber(idF);
                            idPar = parentID;
                            mtn = getModuleType(idF);
                            lpn = getLowPowerMode(idF);


                            // Wake-up value by type: a device's is queried, and a router gets
                            // 0x0100 (256). Any other type, including the no-reply "5", is
                            // queried, and a 0 reply becomes 0x0101 (257). populateTreeView shows
                            // 256 and 257 as not present.
                            if (mtn == "0")//DEVICE
                            {
                                pwn = getPeriodicWakeup(idF);
                            }
                            else if (mtn == "1")//ROUTER
                            {
                                pwn = 0x0100;
                            }
                            else
                            {
                                // When the first reply is non-zero, getPeriodicWakeup is called a
                                // second time and the second reply is the one stored.
                                if (getPeriodicWakeup(idF) == 0)
                                    pwn = 0x0101;
                                else
                                    pwn = getPeriodicWakeup(idF);
                            }

                            fvn = getFirmwareVersion(idF);

                            // addDescendant attaches the child under idPar. The same ID then goes
                            // into the queue, so StartDiscovery will ask it for its own children.
                            aGenealogicTree.addDescendant(idF, idPar, snn, mtn, lpn, pwn, fvn);
                            aQueue.Enqueue(new QueueElement(idF));
                        }
                        else
                        {
                            byte[] tmpr1 = new byte[2];
                            tmpr1[0] = children[h];
                            tmpr1[1] = children[100 + h];
                            idF = tmpr1;
                            idPar = parentID;

                            // Placeholder values are the same no-reply defaults the query methods
                            // return, so the tree colouring and the menus show the entry as not
                            // detected.
                            snn = new byte[11];
                            mtn = "5";
                            lpn = "7";
                            pwn = 0;
                            fvn = "------------------";
                            aGenealogicTree.addDescendant(idF, idPar, snn, mtn, lpn, pwn, fvn);
                        }
                }
            }
            else
            {

                // Unknown count (120): all 100 slots are scanned, and a slot is kept only if it is
                // near a non-empty slot.
                for (h = 0; h < 100; h++)
                {

                    // For h up to 97, a slot is kept if any byte in slots h, h+1 or h+2 (either
                    // half) is non-zero. For 98 and 99 the window looks back to h-1 and h-2
                    // instead. If only slot 5 is non-empty, slots 3, 4 and 5 are kept and 3 and 4
                    // become placeholders.
                    if (((h > 97 || children[h] != 0 || children[100 + h] != 0 || children[h + 1] != 0 || children[100 + h + 1] != 0 || children[h + 2] != 0 || children[100 + h + 2] != 0)) && ((h <= 97 || children[h] != 0 || children[100 + h] != 0 || children[h - 1] != 0 || children[100 + h - 1] != 0 || children[h - 2] != 0 || children[100 + h - 2] != 0)))
                    {

                        // Inside the window the known-count rule applies: both bytes non-zero
                        // means query and queue, otherwise add a placeholder.
                        if (children[h] != 0 && children[100 + h] != 0)
                        {
                            byte[] tmpr = new byte[2];
                            tmpr[0] = children[h];
                            tmpr[1] = children[100 + h];
                            idF = tmpr;
                            snn = getSerialNumber(idF);
                            idPar = parentID;
                            mtn = getModuleType(idF);
                            lpn = getLowPowerMode(idF);

                            if (mtn == "0")//DEVICE
                            {
                                pwn = getPeriodicWakeup(idF);
                            }
                            else if (mtn == "1")//ROUTER
                            {
                                pwn = 0x0100;
                            }
                            else
                            {
                                if (getPeriodicWakeup(idF) == 0)
                                    pwn = 0x0101;
                                else
                                    pwn = getPeriodicWakeup(idF);
                            }

                            fvn = getFirmwareVersion(idF);

                            aGenealogicTree.addDescendant(idF, idPar, snn, mtn, lpn, pwn, fvn);
                            aQueue.Enqueue(new QueueElement(idF));
                        }
                        else
                        {
                            byte[] tmpr1 = new byte[2];
                            tmpr1[0] = children[h];
                            tmpr1[1] = children[100 + h];
                            idF = tmpr1;

                            idPar = parentID;

                            snn = new byte[11];
                            mtn = "5";
                            lpn = "7";
                            pwn = 0;
                            fvn = "------------------";
                            aGenealogicTree.addDescendant(idF, idPar, snn, mtn, lpn, pwn, fvn);
                        }
                    }
                }
            }
        }

        /**********************************************************************
        API Name	: populateTreeView
        Description	: populate treeview structure
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// recursive function to populate a treeview
        /// </summary>
        /// <param name="nodeML">device to inspect </param>
        /// <param name="node">node of the tree view </param>
        /// <param name="inspectionQueue">queue</param>
        private void populateTreeView(nodeMeshLite nodeML, TreeNode node, Queue inspectionQueue)
        {
            // Adds the children of each dequeued ID under node, building each child's menu first.
            // It recurses into every child right after adding it, so subtrees are built
            // depth-first.
            nodeMeshLite tmpNode;

            do
            {

                // The queue works as a hand-off. Each recursive call dequeues the one ID its
                // caller just enqueued and has emptied the queue again by the time it returns, so
                // the do-while ends after the caller's foreach.
                QueueElement aNode = (QueueElement)inspectionQueue.Dequeue();
                byte[] rx_idOfFather = aNode.getClientID();
                // findNode searches the whole tree from nodeML on every dequeue, so the lookup
                // cost grows with the tree.
                tmpNode = findNode(rx_idOfFather, nodeML);
                int cont = tmpNode.children.Count;

                foreach (nodeMeshLite child in tmpNode.children)
                {

                    //default view
                    menu = new ContextMenuStrip();
                    // Fresh menu objects for every child, because the previous child's tree node
                    // keeps a reference to the earlier menu.
                    menuItem1 = new ToolStripMenuItem();
                    menuItem2 = new ToolStripMenuItem();
                    menuItem3 = new ToolStripMenuItem();
                    menuItem4 = new ToolStripMenuItem();
                    menuItem5 = new ToolStripMenuItem();
                    menuItem6 = new ToolStripMenuItem();
                    menuItem7 = new ToolStripMenuItem();
                    menuItem8 = new ToolStripMenuItem();
                    menuItem9 = new ToolStripMenuItem();
                    menuItem10 = new ToolStripMenuItem();
                    menuItem11 = new ToolStripMenuItem();
                    menuItem12 = new ToolStripMenuItem();

                    ToolStripMenuItem menuItem1_3 = new ToolStripMenuItem();
                    menuItem1_3.Text = "------  NODE INFORMATION  ------";
                    menuItem1_3.Font = new Font(this.Font, FontStyle.Bold);
                    menuItem1_3.BackColor = Color.LightBlue;

                    // Both address bytes zero is shown as Not Detected. createChildren stores such
                    // entries only as placeholders.
                    if (child.getClientID()[0] == 0 && child.getClientID()[1] == 0)
                    {
                        menuItem1.Text = "Client ID: " + "Not Detected";
                    }
                    else
                    {
                        menuItem1.Text = "Client ID: " + child.getClientIDForTreeview();
                    }
                    menuItem1.BackColor = Color.LightBlue;
                    if (child.getSerialNumber()[0] == 0 && child.getSerialNumber()[1] == 0 && child.getSerialNumber()[2] == 0 && child.getSerialNumber()[3] == 0 && child.getSerialNumber()[4] == 0 && child.getSerialNumber()[5] == 0 && child.getSerialNumber()[6] == 0 && child.getSerialNumber()[7] == 0 && child.getSerialNumber()[8] == 0 && child.getSerialNumber()[9] == 0 && child.getSerialNumber()[10] == 0)
                    {
                        menuItem2.Text = "Serial Number: " + "Not Detected";
                    }
                    else
                    {
                        menuItem2.Text = "Serial Number: " + child.getSerialNumberForTreeview();
                    }
                    menuItem2.BackColor = Color.LightBlue;
                    // Every child has a parent, so the Parent ID line comes straight from the
                    // stored value.
                    menuItem3.Text = "Parent ID: " + child.getParentIDForTreeview();
                    menuItem3.BackColor = Color.LightBlue;
                    if (child.getModuleType() == "5")
                    {
                        menuItem4.Text = "Module Type: " + "Not Detected";
                    }
                    else
                    {
                        menuItem4.Text = "Module Type: " + child.getModuleTypeForTreeview();
                    }
                    menuItem4.BackColor = Color.LightBlue;
                    if (child.getLowPowerMode() == "7")
                    {
                        menuItem10.Text = "Low Power Mode: " + "Not Detected";
                    }
                    else
                    {
                        menuItem10.Text = "Low Power Mode: " + child.getLowPowerModeForTreeview();
                    }
                    menuItem10.BackColor = Color.LightBlue;
                    // 0 is the no-reply value. 256 is stored for routers, and 257 for a zero reply
                    // from a type other than device or router (see createChildren). Any other
                    // value is shown as the stored wake-up text.
                    int temp = child.getPeriodicWakeup();
                    switch (temp)
                    {
                        case 0:
                            menuItem11.Text = "Periodic Wake up: " + "Not Detected";
                            break;
                        case 256:
                            menuItem11.Text = "Periodic Wake up: Not Present, it's a router!";
                            break;
                        case 257:
                            menuItem11.Text = "Periodic Wake up: Not Present - Not Detected"; //it is a end device but it is not sleeping
                            break;
                        default:
                            menuItem11.Text = "Periodic Wake up: " + child.getPeriodicWakeupString();
                            break;
                    }
                    menuItem11.BackColor = Color.LightBlue;
                    if (child.getFirmwareVersion() == "------------------")
                    {
                        menuItem12.Text = "Firmware version: " + "Not Detected";
                    }
                    else
                    {
                        menuItem12.Text = "Firmware version: " + child.getFirmwareVersion();
                    }
                    menuItem12.BackColor = Color.LightBlue;

                    ToolStripMenuItem menuItem1_7 = new ToolStripMenuItem();
                    menuItem1_7.Text = "\n------  COMMANDS  ------";
                    menuItem1_7.Font = new Font(this.Font, FontStyle.Bold);
                    menuItem1_7.BackColor = Color.LightGray;
                    menuItem6.Text = "Ping-Standard to " + child.getClientIDForTreeview();
                    menuItem6.BackColor = Color.LightGray;
                    menuItem6.Click += new EventHandler(bCommand1_Click);
                    menuItem7.Text = "Ping-Statistic to " + child.getClientIDForTreeview();
                    menuItem7.BackColor = Color.LightGray;
                    menuItem7.Click += new EventHandler(bCommand2_Click);
                    menuItem8.Text = "Telemetry to " + child.getClientIDForTreeview();
                    menuItem8.BackColor = Color.LightGray;
                    menuItem8.Click += new EventHandler(bCommand3_Click);
                    menuItem9.Text = "Move " + child.getClientIDForTreeview();
                    menuItem9.BackColor = Color.LightGray;
                    menuItem9.Click += new EventHandler(bCommand4_Click);
                    menu.Items.AddRange(new ToolStripMenuItem[] { menuItem1_3, menuItem1, menuItem2, menuItem3, menuItem4, menuItem10, menuItem11, menuItem12, menuItem1_7, menuItem6, menuItem7, menuItem8, menuItem9 });

                    // Adds the child under node, sets atreenode to the new tree node and attaches
                    // the menu just built. treeViewRight only decides whether Invoke is needed, so
                    // a child always lands in the view that holds node.
                    TreeviewAdding(atreenode, node, child, treeViewRight);
                                                               
                    inspectionQueue.Enqueue(new QueueElement(child.getClientID()));
                    // atreenode now refers to this child's tree node, making it the parent for the
                    // child's own children in the recursive call.
                    populateTreeView(nodeML, atreenode, inspectionQueue);
                }
            } while (inspectionQueue.Count != 0);
        }

        /**********************************************************************
        API Name	: findNode
        Description	: method for populating the treeview structure
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// function to find a node in a genealogicTree by using the ID of the node
        /// </summary>
        /// <param name="ancestorAddress">node's address to find</param>
        /// <param name="current">genealogic tree</param>
        /// <returns>the node found, or null if it is not present</returns>
        private nodeMeshLite findNode(byte[] ancestorAddress, nodeMeshLite current)
        {
            // Depth-first search that matches both address bytes. The current node is tested
            // first, then each child's subtree in order.
            if (current.getClientID()[0] == ancestorAddress[0] && current.getClientID()[1] == ancestorAddress[1])
            {
                return current;
            }

            int i = 0;
            bool found = true;
            nodeMeshLite returnValue = null;

            // Stops at the first subtree that returns a node. null comes back only when no subtree
            // holds the ID.
            while (found && i < current.children.Count)
            {
                returnValue = findNode(ancestorAddress, ((nodeMeshLite)current.children[i]));
                if (returnValue == null)
                {
                    i++;
                }
                else
                {
                    found = false;
                }
            }

            return returnValue;
        }

        /**********************************************************************
        API Name	: indexOfChild
        Description	: return the index of a child
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// function to return the index of child
        /// </summary>
        /// <param name="index_i">index of child</param>
        /// <returns>Char[] with the decimal digits of the index</returns>
        private char[] indexOfChild(int index_i)
        {
            string child;
            char[] child_char = new char[2];

            // Returns the number's digits as characters, e.g. 407 gives '4', '0', '7'. The
            // two-element array allocated above is replaced, so the length follows the number of
            // digits.
            child = index_i.ToString();
            child_char = child.ToCharArray();

            return child_char;
        }

        //SERIAL COMMAND ROUTINE

        /**********************************************************************
        API Name	: getRadioBand
        Description	: read and return the Radio Band of the network
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read Radio Band of the network and compare it to analyze if there is a network generated by another device in the radio range
        /// </summary>
        /// <returns>the Radio Band on a string type</returns>
        private string getRadioBand()
        {
            // Asks the coordinator for register S307 and returns the value text. It returns "20"
            // when no matching reply arrives after one retry.
            string Radio_Band;
            byte[] getRf_channel = new byte[11];

            Radio_Band = ("20");
            bool received = false;
            SerialFrameReceived SFrame;

            // Polls per attempt: 10 for each unit of waiting time. A waiting time of 3 gives 30
            // polls, and at most 60 with the retry.
            int i = 10 * waitingTime;

            //write values to send a command
            getRf_channel[0] = (byte)'m';
            // 255 255 addresses the coordinator, like CO_ID in StartDiscovery.
            getRf_channel[1] = 255;
            getRf_channel[2] = 255;
            // The request text is ATS307? followed by a carriage return, after the 'm' and the two
            // address bytes.
            getRf_channel[3] = (byte)'A';
            getRf_channel[4] = (byte)'T';
            getRf_channel[5] = (byte)'S';
            getRf_channel[6] = (byte)'3';
            getRf_channel[7] = (byte)'0';
            getRf_channel[8] = (byte)'7';
            getRf_channel[9] = (byte)'?';
            getRf_channel[10] = (byte)'\r';//Enter - 13d

            //send command
            smSerial.SendData(getRf_channel);

            //wait for an answer
            for (int j = 0; j < i; j++)
            {
                // Frames that are neither an error nor the expected reply are consumed and dropped
                // while the loop keeps polling.
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        // An ERROR frame ends this attempt at once. The retry below is still sent
                        // because received stays false.
                        received = false;
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("nÿÿS307="))
                        {
                            // The value starts at index 14. A total length of 15 or 16 means a
                            // one- or two-character value, e.g. length 16 returns the last two
                            // characters.
                            if (SFrame.MessageASCII.ToString().Length == 15 | SFrame.MessageASCII.ToString().Length == 16)
                            {
                                Radio_Band = SFrame.MessageASCII.Substring(14);
                                received = true;
                                break;
                            }
                        }
                    }

                }
            }

            // One retry with the same frame and the same poll count. A second miss keeps the
            // default.
            if (!received)
            {
                smSerial.SendData(getRf_channel);
                //wait for an answer 
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {

                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("nÿÿS307="))
                            {
                                if (SFrame.MessageASCII.ToString().Length == 15 | SFrame.MessageASCII.ToString().Length == 16)
                                {
                                    Radio_Band = SFrame.MessageASCII.Substring(14);
                                    received = true;
                                    break;
                                }
                            }
                        }

                    }
                }
            }

            return Radio_Band;
        }

        /**********************************************************************
        API Name	: getNetworkID
        Description	: read the Network ID
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read Network ID and compare it to analyze if there is a network generated by another device in the radio range
        /// </summary>
        /// <returns>Network ID on a array of 1 byte, {networkID}</returns>
        private byte[] getNetworkID()
        {
            // Returns a one-byte array holding the decimal value read from S310 on the
            // coordinator, or 255 when no valid reply arrives.
            byte[] Network_ID = new byte[1];
            string[] NetworkID = new string[1];
            byte[] getNetworkID = new byte[11];

            Network_ID[0] = 255;

            bool received = false;
            SerialFrameReceived SFrame;

            int i = 10 * waitingTime;

            //write values to send a command
            getNetworkID[0] = (byte)'m';
            getNetworkID[1] = 255;
            getNetworkID[2] = 255;
            getNetworkID[3] = (byte)'A';
            getNetworkID[4] = (byte)'T';
            getNetworkID[5] = (byte)'S';
            getNetworkID[6] = (byte)'3';
            getNetworkID[7] = (byte)'1';
            getNetworkID[8] = (byte)'0';
            getNetworkID[9] = (byte)'?';
            getNetworkID[10] = (byte)'\r';//Enter - 13d

            //send command
            smSerial.SendData(getNetworkID);

            //wait for an answer 
            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received = false;
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("nÿÿS310="))
                        {
                            // A length of at most 17 admits up to three value characters from
                            // index 14.
                            if (SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                            {
                                NetworkID[0] = SFrame.MessageASCII.Substring(14);
                                // Parsed as decimal text, e.g. "17" gives 17.
                                Network_ID[0] = Convert.ToByte(NetworkID[0], 10);
                                received = true;
                                break;
                            }
                        }
                    }

                }
            }

            if (!received)
            {
                smSerial.SendData(getNetworkID);
                //wait for an answer 
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {

                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("nÿÿS310="))
                            {
                                if (SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                                {
                                    NetworkID[0] = SFrame.MessageASCII.Substring(14);
                                    Network_ID[0] = Convert.ToByte(NetworkID[0], 10);
                                    received = true;
                                    break;
                                }
                            }
                        }

                    }
                }
            }

            return Network_ID;
        }

        /**********************************************************************
        API Name	: getSerialNumber
        Description	: read the Serial Number
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read the Serial Number and return it
        /// </summary>
        /// <param name="deviceId"> ID of the device </param>
        /// <returns>Serial Number on a array of 11 bytes, {SN}</returns>
        private byte[] getSerialNumber(byte[] deviceId) // Retrieve the Serial Number and compare it!
        {
            // Returns 11 bytes read from S192 of the given device, all zero when nothing matches.
            // Callers test for all-zero to show Not Detected.
            byte[] Serial_N = new byte[11];
            byte[] getSerial_number = new byte[11];
            bool received = false;

            SerialFrameReceived SFrame;

            int i = 10 * waitingTime;

            //write values to send a command
            getSerial_number[0] = (byte)'m';
            // Unlike the network-wide queries, the device's own two address bytes follow the 'm'.
            getSerial_number[1] = deviceId[0];
            getSerial_number[2] = deviceId[1];
            getSerial_number[3] = (byte)'A';
            getSerial_number[4] = (byte)'T';
            getSerial_number[5] = (byte)'S';
            getSerial_number[6] = (byte)'1';
            getSerial_number[7] = (byte)'9';
            getSerial_number[8] = (byte)'2';
            getSerial_number[9] = (byte)'?';
            getSerial_number[10] = (byte)'\r';//Enter - 13d

            //send command
            smSerial.SendData(getSerial_number);

            //wait for an answer (received)
            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received = false;
                        break;
                    }
                    else
                    {
                        // Matches a frame that contains 'n' plus the two address characters and is
                        // exactly 20 characters long. No register name is checked here.
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1])) && SFrame.MessageASCII.ToString().Length == 20)
                        {
                            // The 11 characters from index 9 on are the serial number. Each
                            // character's code becomes one byte.
                            char[] tmpr = SFrame.MessageASCII.Substring(9).ToCharArray();
                            for (int z = 0; z < 11; z++)
                            {
                                Serial_N[z] = Convert.ToByte(tmpr[z]);
                            }
                            received = true;
                            break;
                        }
                    }
                }
            }

            if (!received)
            {
                smSerial.SendData(getSerial_number);
                //wait for an answer (notReceived)
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {

                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1])) && SFrame.MessageASCII.ToString().Length == 20)
                            {
                                char[] tmpr = SFrame.MessageASCII.Substring(9).ToCharArray();
                                int z = 0;
                                for (z = 0; z < 11; z++)
                                {
                                    Serial_N[z] = Convert.ToByte(tmpr[z]);
                                }
                                received = true;
                                break;
                            }
                        }

                    }
                }
            }

            return Serial_N;
        }
        /**********************************************************************
        API Name	: getNumberOfChildren
        Description	: read the number of children of a node
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// get the number of children of a node
        /// </summary>
        /// <param name="deviceId"> ID of the device </param>
        /// <returns>the number of children</returns>
        private int getNumberOfChildren(byte[] deviceId)
        {
            string numberOfChildren;
            int numOfChildren;
            byte[] getNumberOfChildren = new byte[11];

            // Reads S351 from the device and returns it as an int. It returns 120 when nothing
            // matches, which callers read as an unknown count.
            numOfChildren = 120;

            bool received = false;
            SerialFrameReceived SFrame;

            int i = 10 * waitingTime;

            getNumberOfChildren[0] = (byte)'m';
            getNumberOfChildren[1] = deviceId[0];
            getNumberOfChildren[2] = deviceId[1];
            getNumberOfChildren[3] = (byte)'A';
            getNumberOfChildren[4] = (byte)'T';
            getNumberOfChildren[5] = (byte)'S';
            getNumberOfChildren[6] = (byte)'3';
            getNumberOfChildren[7] = (byte)'5';
            getNumberOfChildren[8] = (byte)'1';
            getNumberOfChildren[9] = (byte)'?';
            getNumberOfChildren[10] = (byte)'\r';//Enter - 13d

            //send command
            smSerial.SendData(getNumberOfChildren);
            //wait for an answer
            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received = false;
                        break;
                    }
                    else
                    {
                        // The match requires the address characters and S351=, and caps the length
                        // at 17, i.e. up to three digits.
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S351=") && SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                        {
                            numberOfChildren = SFrame.MessageASCII.Substring(14);
                            // Convert.ToInt32 parses the decimal digits, e.g. "4" gives 4.
                            numOfChildren = Convert.ToInt32(numberOfChildren);
                            received = true;
                            break;
                        }
                    }
                }
            }

            if (!received)
            {
                smSerial.SendData(getNumberOfChildren);
                //wait for an answer
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {

                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S351=") && SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                            {
                                numberOfChildren = SFrame.MessageASCII.Substring(14);
                                numOfChildren = Convert.ToInt32(numberOfChildren);
                                received = true;
                                break;
                            }
                        }

                    }
                }
            }

            return numOfChildren;
        }

        //getModuleType=5 is the default reply in the case that it's not possible to retrieve information
        /**********************************************************************
        API Name	: getModuleType
        Description	: read the Module Type
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read the ModuleType and return it
        /// </summary>
        /// <param name="deviceId"> ID of the device </param>
        /// <returns>the Module Type on a string type</returns>
        private string getModuleType(byte[] deviceId)
        {
            string Module_Type;
            byte[] getModule_type = new byte[11];

            // Returns the single character of S306, or "5" when nothing matches. Elsewhere "0" is
            // handled as an end device, "1" as a router and "5" as not detected.
            Module_Type = ("5");
            bool received = false;
            SerialFrameReceived SFrame;
            int i = 10 * waitingTime;

            getModule_type[0] = (byte)'m';
            getModule_type[1] = deviceId[0];
            getModule_type[2] = deviceId[1];
            getModule_type[3] = (byte)'A';
            getModule_type[4] = (byte)'T';
            getModule_type[5] = (byte)'S';
            getModule_type[6] = (byte)'3';
            getModule_type[7] = (byte)'0';
            getModule_type[8] = (byte)'6';
            getModule_type[9] = (byte)'?';
            getModule_type[10] = (byte)'\r';//Enter - 13d

            //send command
            smSerial.SendData(getModule_type);
            //wait for an answer

            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received = false;
                        break;
                    }
                    else
                    {
                        // Exactly 15 characters: one value character at index 14.
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S306=") && SFrame.MessageASCII.ToString().Length == (8 + 6 + 1))
                        {
                            Module_Type = SFrame.MessageASCII.Substring(14);
                            received = true;
                            break;
                        }
                    }

                }
            }

            if (!received)
            {
                smSerial.SendData(getModule_type);
                //wait for an answer
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S306=") && SFrame.MessageASCII.ToString().Length == (8 + 6 + 1))
                            {
                                Module_Type = SFrame.MessageASCII.Substring(14);
                                received = true;
                                break;
                            }
                        }

                    }
                }
            }
            return Module_Type;
        }

        //getting LowPowerMode=7(All On) is the default reply in the case that it's not possible to retrieve information
        /**********************************************************************
        API Name	: getLowPowerMode
        Description	: read the Power Mode
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read the Power Mode and return it
        /// </summary>
        /// <param name="deviceId"> ID of the device </param>
        /// <returns>the Power Mode on a string type</returns>
		private string getLowPowerMode(byte[] deviceId)
		{
			string Low_Power_Mode;
			byte[] getLow_power_mode = new byte[11];

			// Same shape as getModuleType, for S340, with "7" as the no-reply value the menus show
			// as Not Detected.
			Low_Power_Mode = ("7");
			bool received = false;
			SerialFrameReceived SFrame;
			int i = 10 * waitingTime;

			getLow_power_mode[0] = (byte)'m';
			getLow_power_mode[1] = deviceId[0];
			getLow_power_mode[2] = deviceId[1];
			getLow_power_mode[3] = (byte)'A';
			getLow_power_mode[4] = (byte)'T';
			getLow_power_mode[5] = (byte)'S';
			getLow_power_mode[6] = (byte)'3';
			getLow_power_mode[7] = (byte)'4';
			getLow_power_mode[8] = (byte)'0';
			getLow_power_mode[9] = (byte)'?';
			getLow_power_mode[10] = (byte)'\r';//Enter - 13d

			//send command
			smSerial.SendData(getLow_power_mode);

			//wait for an answer
			for (int j = 0; j < i; j++)
			{
				SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
				if (SFrame != null)
				{
					//If the response is an error, no response from the coordinator. Break!
					if (SFrame.MessageASCII.Contains("ERROR"))
					{
						received = false;
						break;
					}
					else
					{
						if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S340=") && SFrame.MessageASCII.ToString().Length == (8 + 6 + 1))
						{
							Low_Power_Mode = SFrame.MessageASCII.Substring(14);
							received = true;
							break;
						}
					}

				}
			}

			if (!received)
			{
				smSerial.SendData(getLow_power_mode);
				//wait for an answer
				for (int j = 0; j < i; j++)
				{
					SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
					if (SFrame != null)
					{
						//If the response is an error, no response from the coordinator. Break!
						if (SFrame.MessageASCII.Contains("ERROR"))
						{
							received = false;
							break;
						}
						else
						{
							if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S340=") && SFrame.MessageASCII.ToString().Length == (8 + 6 + 1))
							{
								Low_Power_Mode = SFrame.MessageASCII.Substring(14);
								received = true;
								break;
							}
						}

					}
				}
			}
			return Low_Power_Mode;
		}

        //getPeriodicWakeup=0 is the default reply in the case that it's not possible to retrieve information

        /**********************************************************************
        API Name	: getPeriodicWakeup
        Description	: read the Periodic Wake up
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read the Periodic Wake up and return it
        /// </summary>
        /// <param name="deviceId"> ID of the device </param>
        /// <returns>the Periodic Wake up Value on a int type</returns>
        private int getPeriodicWakeup(byte[] deviceId)
        {
            int Periodic_Wakeup;
            string PW;
            byte[] getPeriodic_wakeup = new byte[11];

            // Returns the decimal value of S341, up to three digits, or 0 when nothing matches.
            Periodic_Wakeup = 0;
            bool received = false;
            SerialFrameReceived SFrame;
            int i = 10 * waitingTime;

            getPeriodic_wakeup[0] = (byte)'m';
            getPeriodic_wakeup[1] = deviceId[0];
            getPeriodic_wakeup[2] = deviceId[1];
            getPeriodic_wakeup[3] = (byte)'A';
            getPeriodic_wakeup[4] = (byte)'T';
            getPeriodic_wakeup[5] = (byte)'S';
            getPeriodic_wakeup[6] = (byte)'3';
            getPeriodic_wakeup[7] = (byte)'4';
            getPeriodic_wakeup[8] = (byte)'1';
            getPeriodic_wakeup[9] = (byte)'?';
            getPeriodic_wakeup[10] = (byte)'\r';//Enter - 13d

            //send command
            smSerial.SendData(getPeriodic_wakeup);
            //wait for an answer
            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received = false;
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S341=") && SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                        {
                            PW = SFrame.MessageASCII.Substring(14);
                            // Base-10 parse, e.g. "120" gives 120.
                            Periodic_Wakeup = Convert.ToInt32(PW, 10);
                            received = true;
                            break;
                        }
                    }
                }
            }

            if (!received)
            {
                smSerial.SendData(getPeriodic_wakeup);
                //wait for an answer
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {

                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S341=") && SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                            {
                                PW = SFrame.MessageASCII.Substring(14);
                                Periodic_Wakeup = Convert.ToInt32(PW, 10);
                                received = true;
                                break;
                            }
                        }

                    }
                }
            }

            return Periodic_Wakeup;
        }

        /**********************************************************************
        API Name	: getNetworkPeriod
        Description	: read the Network Period
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read the Network Period and return it
        /// </summary>
        /// <returns>the Network Period Value on a int type</returns>
        private int getNetworkPeriod()
        {
            // Reads S320, S321 and S322 from the coordinator as the low three bytes of an int; the
            // top byte stays 0.
            byte[] Network_Period = new byte[4]; //4 byte = int
            byte[] getNetworkPeriod = new byte[11];

            // The starting bytes match the fallback at the end, which gives 65535.
            Network_Period[0] = 0xFF;
            Network_Period[1] = 0xFF;
            Network_Period[2] = 0x00;
            Network_Period[3] = 0x00;

            // One flag per register. The three bytes are combined only if all three replies
            // arrived.
            bool received1 = false;
            bool received2 = false;
            bool received3 = false;
            SerialFrameReceived SFrame;

            int i = 10 * waitingTime;


            //write values to send a command
            getNetworkPeriod[0] = (byte)'m';
            getNetworkPeriod[1] = (byte)255;
            getNetworkPeriod[2] = (byte)255;
            getNetworkPeriod[3] = (byte)'A';
            getNetworkPeriod[4] = (byte)'T';
            getNetworkPeriod[5] = (byte)'S';
            getNetworkPeriod[6] = (byte)'3';
            getNetworkPeriod[7] = (byte)'2';
            getNetworkPeriod[8] = (byte)'0';
            getNetworkPeriod[9] = (byte)'?';
            getNetworkPeriod[10] = (byte)'\r';//Enter - 13d


            //send command
            smSerial.SendData(getNetworkPeriod);
            //wait for an answer

            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received1 = false;
                        break;
                    }
                    else
                    {
                        // Accepts one to three value characters: total length 15, 16 or 17.
                        if (SFrame.MessageASCII.Contains("nÿÿS320=") == true && (SFrame.MessageASCII.ToString().Length == (8 + 6 + 3) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 2) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 1)))
                        {
                            // The reply to S320 becomes byte 0, the lowest.
                            Network_Period[0] = Convert.ToByte(SFrame.MessageASCII.Substring(14), 10);
                            received1 = true;
                            break;
                        }
                    }
                }
            }

            if (!received1)
            {
                smSerial.SendData(getNetworkPeriod);
                //wait for an answer
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received1 = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("nÿÿS320=") == true && (SFrame.MessageASCII.ToString().Length == (8 + 6 + 3) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 2) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 1)))
                            {
                                Network_Period[0] = Convert.ToByte(SFrame.MessageASCII.Substring(14), 10);
                                received1 = true;
                                break;
                            }
                        }

                    }
                }
            }

            //write values to send a command
            getNetworkPeriod[0] = (byte)'m';
            // The frame is reused; only the register digits change, from 320 to 321 and then 322.
            getNetworkPeriod[1] = (byte)255;
            getNetworkPeriod[2] = (byte)255;
            getNetworkPeriod[3] = (byte)'A';
            getNetworkPeriod[4] = (byte)'T';
            getNetworkPeriod[5] = (byte)'S';
            getNetworkPeriod[6] = (byte)'3';
            getNetworkPeriod[7] = (byte)'2';
            getNetworkPeriod[8] = (byte)'1';
            getNetworkPeriod[9] = (byte)'?';
            getNetworkPeriod[10] = (byte)'\r';//Enter - 13d


            //send command
            smSerial.SendData(getNetworkPeriod);
            //wait for an answer

            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received2 = false;
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("nÿÿS321=") == true && (SFrame.MessageASCII.ToString().Length == (8 + 6 + 3) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 2) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 1)))
                        {
                            // The reply to S321 becomes byte 1.
                            Network_Period[1] = Convert.ToByte(SFrame.MessageASCII.Substring(14), 10);
                            received2 = true;
                            break;
                        }
                    }
                }
            }

            if (!received2)
            {
                smSerial.SendData(getNetworkPeriod);
                //wait for an answer
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received2 = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("nÿÿS321=") == true && (SFrame.MessageASCII.ToString().Length == (8 + 6 + 3) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 2) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 1)))
                            {
                                Network_Period[1] = Convert.ToByte(SFrame.MessageASCII.Substring(14), 10);
                                received2 = true;
                                break;
                            }
                        }

                    }
                }
            }

            //write values to send a command
            getNetworkPeriod[0] = (byte)'m';
            getNetworkPeriod[1] = (byte)255;
            getNetworkPeriod[2] = (byte)255;
            getNetworkPeriod[3] = (byte)'A';
            getNetworkPeriod[4] = (byte)'T';
            getNetworkPeriod[5] = (byte)'S';
            getNetworkPeriod[6] = (byte)'3';
            getNetworkPeriod[7] = (byte)'2';
            getNetworkPeriod[8] = (byte)'2';
            getNetworkPeriod[9] = (byte)'?';
            getNetworkPeriod[10] = (byte)'\r';//Enter - 13d


            //send command
            smSerial.SendData(getNetworkPeriod);
            //wait for an answer

            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received3 = false;
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("nÿÿS322=") == true && (SFrame.MessageASCII.ToString().Length == (8 + 6 + 3) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 2) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 1)))
                        {
                            // The reply to S322 becomes byte 2.
                            Network_Period[2] = Convert.ToByte(SFrame.MessageASCII.Substring(14), 10);
                            received3 = true;
                            break;
                        }
                    }
                }
            }

            if (!received3)
            {
                smSerial.SendData(getNetworkPeriod);
                //wait for an answer
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received3 = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("nÿÿS322=") == true && (SFrame.MessageASCII.ToString().Length == (8 + 6 + 3) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 2) | SFrame.MessageASCII.ToString().Length == (8 + 6 + 1)))
                            {
                                Network_Period[2] = Convert.ToByte(SFrame.MessageASCII.Substring(14), 10);
                                received3 = true;
                                break;
                            }
                        }

                    }
                }
            }

            int Network_Per;

            // All three present: replies 16, 39 and 0 give the bytes 10 27 00 00 in hex, which a
            // little-endian machine reads as 0x2710 = 10000.
            if (received1 && received2 && received3)
            {
                Network_Per = BitConverter.ToInt32(Network_Period, 0);
                return Network_Per;
            }

            // A missing reply discards the bytes that did arrive and returns 65535, which the
            // display treats as Not Detected.
            Network_Period[0] = 0xFF;
            Network_Period[1] = 0xFF;
            Network_Period[2] = 0x00;
            Network_Period[3] = 0x00;

            int Network = BitConverter.ToInt32(Network_Period, 0);

            return Network;

        }

        /**********************************************************************
        API Name	: getChildren
        Description	: read the list of children of a node
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read the list of children of a node and return it
        /// </summary>
        /// <param name="deviceId"> ID of the device </param>
        /// <param name="numChildren"> number of children </param>
        /// <returns>the list of children on a byte array, { high bytes of the IDs (0..99), low bytes of the IDs (100..199) }</returns>
        private byte[] getChildren(byte[] deviceId, int numChildren)
        {
            // For each slot z, reads S(400+z) into children[z] and S(500+z) into children[100+z],
            // each with one retry. Slots without a valid reply stay 0.
            string[] Children = new string[200];
            byte[] children = new byte[200];
            byte[] getChildren = new byte[11];
            bool received = false;
            SerialFrameReceived SFrame;
            int i = 10 * waitingTime;

            // Callers pass the reported count, or 100 when it is unknown. Slot z of the first half
            // pairs with slot 100+z of the second.
            for (int z = 0; z < numChildren; z++)
            {
                getChildren[0] = (byte)'m';
                getChildren[1] = deviceId[0];
                getChildren[2] = deviceId[1];
                getChildren[3] = (byte)'A';
                getChildren[4] = (byte)'T';
                getChildren[5] = (byte)'S';
                // indexOfChild turns 400+z into three digit characters: z = 7 gives '4', '0', '7'
                // for register S407.
                getChildren[6] = Convert.ToByte(indexOfChild(400 + z)[0]);
                getChildren[7] = Convert.ToByte(indexOfChild(400 + z)[1]);
                getChildren[8] = Convert.ToByte(indexOfChild(400 + z)[2]);
                getChildren[9] = (byte)'?';
                getChildren[10] = (byte)'\r';//Enter - 13d

                // Reset for each register, so one success does not carry over to the next
                // register.
                received = false;

                //send command
                smSerial.SendData(getChildren);
                //wait for an answer
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            // Matches the address characters, 'S', the register number and '=',
                            // with up to three value digits.
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S" + (400 + z).ToString() + "=") && SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                            {
                                Children[z] = SFrame.MessageASCII.Substring(14);
                                children[z] = Convert.ToByte(Children[z], 10);
                                received = true;
                                break;
                            }
                        }
                    }
                }

                if (!received)
                {
                    smSerial.SendData(getChildren);
                    //wait for an answer
                    for (int j = 0; j < i; j++)
                    {
                        SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                        if (SFrame != null)
                        {
                            //If the response is an error, no response from the coordinator. Break!
                            if (SFrame.MessageASCII.Contains("ERROR"))
                            {
                                received = false;
                                break;
                            }
                            else
                            {

                                if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S" + (400 + z).ToString() + "=") && SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                                {
                                    Children[z] = SFrame.MessageASCII.Substring(14);
                                    children[z] = Convert.ToByte(Children[z], 10);
                                    received = true;
                                    break;
                                }
                            }

                        }
                    }
                }

                //------------------------------------------------

                getChildren[0] = (byte)'m';
                getChildren[1] = deviceId[0];
                getChildren[2] = deviceId[1];
                getChildren[3] = (byte)'A';
                getChildren[4] = (byte)'T';
                getChildren[5] = (byte)'S';
                // Second half: the same slot's S(500+z) register.
                getChildren[6] = Convert.ToByte(indexOfChild(500 + z)[0]);
                getChildren[7] = Convert.ToByte(indexOfChild(500 + z)[1]);
                getChildren[8] = Convert.ToByte(indexOfChild(500 + z)[2]);
                getChildren[9] = (byte)'?';
                getChildren[10] = (byte)'\r';//Enter - 13d

                received = false;

                //send command
                smSerial.SendData(getChildren);
                //wait for an answer
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S" + (500 + z).ToString() + "=") && SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                            {
                                // Stored in the second half, at 100+z.
                                Children[100 + z] = SFrame.MessageASCII.Substring(14);
                                children[100 + z] = Convert.ToByte(Children[100 + z], 10);
                                received = true;
                                break;
                            }
                        }
                    }
                }

                if (!received)
                {
                    smSerial.SendData(getChildren);
                    //wait for an answer
                    for (int j = 0; j < i; j++)
                    {
                        SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                        if (SFrame != null)
                        {
                            //If the response is an error, no response from the coordinator. Break!
                            if (SFrame.MessageASCII.Contains("ERROR"))
                            {
                                received = false;
                                break;
                            }
                            else
                            {

                                if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1]) + "S" + (500 + z).ToString() + "=") && SFrame.MessageASCII.ToString().Length <= (8 + 6 + 3))
                                {
                                    Children[100 + z] = SFrame.MessageASCII.Substring(14);
                                    children[100 + z] = Convert.ToByte(Children[100 + z], 10);
                                    received = true;
                                    break;
                                }
                            }

                        }
                    }
                }

                //------------------------------------------------


                if (z >= 2 && children[z] == 0 && children[z - 1] == 0 && children[z - 2] == 0 && children[100 + z] == 0 && children[100 + z - 1] == 0 && children[100 + z - 2] == 0)
                {
                    // Three empty slots in a row (z-2 to z, both halves) end the scan: the
                    // remaining slots are zeroed and z is set to numChildren so the loop stops.
                    // With numChildren 10 and slots 4-6 as the first empty run, only slots 0-6 are
                    // read.
                    for (int b1 = z; b1 < numChildren; b1++)
                    {
                        children[b1] = 0;
                        children[b1 + 100] = 0;
                    }
                    z = numChildren;
                }
            }

            // createChildren decodes the returned pairs.
            return children;
        }

        /**********************************************************************
        API Name	: getFirmwareVersion_Telemetry
        Description	: read the Firmware Version of the device, cfr. normal fcn
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read the Firmware Version and return it, with a fixed time-out independent of the waiting time
        /// </summary>
        /// <param name="deviceId"> ID of the device </param>
        /// <returns>the Firmware Version on a string type</returns>
        private string getFirmwareVersion_Telemetry(byte[] deviceId)
        {
            string Firmware_Version;
            byte[] getInfo = new byte[8];
            bool received = false;
            SerialFrameReceived SFrame;

            // Same request as getFirmwareVersion, but with a fixed 10 polls per attempt, so
            // telemetry does not depend on the waiting time set for discovery.
            int i = 10;

            // The dash string is the no-reply value. command3_2 reads its first two characters,
            // "--", as the not-responding case.
            Firmware_Version = "------------------";

            getInfo[0] = (byte)'m';
            getInfo[1] = deviceId[0];
            getInfo[2] = deviceId[1];
            getInfo[3] = (byte)'A';
            getInfo[4] = (byte)'T';
            // The request is AT/V with a carriage return, so the frame is 8 bytes rather than 11.
            getInfo[5] = (byte)'/';
            getInfo[6] = (byte)'V';
            getInfo[7] = (byte)'\r';//Enter - 13d


            smSerial.SendData(getInfo);
            //wait for an answer
            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received = false;
                        break;
                    }
                    else
                    {
                        // Any frame with 'n' plus the address characters and exactly 22 characters
                        // is taken as the reply.
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1])) && SFrame.MessageASCII.ToString().Length == (8 + 9 + 5))
                        {
                            // Everything from index 9 on is returned as the version text.
                            Firmware_Version = SFrame.MessageASCII.ToString().Substring(9);
                            received = true;
                            break;
                        }
                    }

                }
            }

            if (!received)
            {
                smSerial.SendData(getInfo);
                //wait for another answer  
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1])) && SFrame.MessageASCII.ToString().Length == (8 + 9 + 5))
                            {
                                Firmware_Version = SFrame.MessageASCII.ToString().Substring(9);
                                received = true;
                                break;
                            }
                        }

                    }
                }
            }
            return Firmware_Version;
        }

        /**********************************************************************
        API Name	: getFirmwareVersion
        Description	: read the Firmware Version of the device
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// read the Firmware Version of the device and return it
        /// </summary>
        /// <param name="deviceId"> ID of the device </param>
        /// <returns>the Firmware Version on a string type</returns>
        private string getFirmwareVersion(byte[] deviceId)
        {
            string Firmware_Version;
            byte[] getInfo = new byte[8];

            bool received = false;
            SerialFrameReceived SFrame;

            // Discovery variant: the wait follows the time box, like the other queries.
            int i = 10 * waitingTime;

            
            Firmware_Version = "------------------";

            getInfo[0] = (byte)'m';
            getInfo[1] = deviceId[0];
            getInfo[2] = deviceId[1];
            getInfo[3] = (byte)'A';
            getInfo[4] = (byte)'T';
            getInfo[5] = (byte)'/';
            getInfo[6] = (byte)'V';
            getInfo[7] = (byte)'\r';//Enter - 13d

            smSerial.SendData(getInfo);
            //wait for an answer
            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received = false;
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1])) && SFrame.MessageASCII.ToString().Length == (8 + 9 + 5))
                        {
                            Firmware_Version = SFrame.MessageASCII.ToString().Substring(9);
                            received = true;
                            break;
                        }
                    }

                }
            }

            if (!received)
            {
                smSerial.SendData(getInfo);
                //wait for another answer  
                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(deviceId[0]) + Convert.ToChar(deviceId[1])) && SFrame.MessageASCII.ToString().Length == (8 + 9 + 5))
                            {
                                Firmware_Version = SFrame.MessageASCII.ToString().Substring(9);
                                received = true;
                                break;
                            }
                        }

                    }
                }
            }

            return Firmware_Version;

        }

        //SLOT/EVENT (standard) ROUTINE

        /**********************************************************************
        API Name	: bCommand1_Click
        Description	: Set the standard command 1
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when StandardCommand1 is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bCommand1_Click(object sender, EventArgs e)
        {
            // Ignored while discovery runs, so the worker's queries and this ping never share the
            // serial queue.
            if (thDiscovery != null && thDiscovery.IsAlive) return;
            // Online and not replaying: record the command, run it, then allow Send Commands only
            // if no telemetry or move window is open.
            if (!work_offline && !send_command)
            {
                // sender is the clicked menu entry. Its text, Ping-Standard to followed by the ID,
                // is both the list entry and the command.
                listBox1.Items.Add(sender.ToString());

                command1(sender.ToString());

                if (aTelemetryMLWin != null || aMoveMLWin != null)
                {
                    ButtonEnabling(false, bSendCommands);
                }
                else
                {
                    ButtonEnabling(true, bSendCommands);
                }
            }
            // Offline: the command is only recorded, and Send Commands is kept off.
            if (work_offline && !send_command)
            {
                listBox1.Items.Add(sender.ToString());
                ButtonEnabling(false, bSendCommands);
            }
            // Replay: the command runs without being recorded again.
            if (send_command)
            {
                command1(sender.ToString());
            }
        }

        /**********************************************************************
        API Name	: command1
        Description	: Set the standard command 1
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function to set the standard command 1
        /// </summary>
        private void command1(string command)
        {
            // Sends a one-shot ping to the address in the command text, retries once, and logs
            // SUCCESS or FAILED in the report.
            if (command.Contains("COORD"))
            {
                // COORD in the text is replaced by two characters of code 255, so the
                // coordinator's address is read from the same positions as any other ID.
                command = command.Replace("COORD", (Convert.ToChar(255) + "" + Convert.ToChar(255)));
            }

            byte[] b;
            int i;
            int j;
            char[] Text = new char[20];
            string response;

            // Fixed 10 polls per attempt, independent of the time box.
            i = 10;
            Text = command.ToCharArray();

            response = "FAILED";

            b = new byte[4];

            // "Ping-Standard to " is 17 characters long, so the target's two address characters
            // sit at positions 17 and 18.
            b[0] = (byte)'j';
            b[1] = Convert.ToByte(Text[17]); //destination id high
            b[2] = Convert.ToByte(Text[18]); //destination id low
            b[3] = (byte)'\r'; //enter

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            // Frames flow into the queue only between this subscription and the unsubscription
            // after the retry. The bar and label below are written directly, not through the
            // Invoke helpers.
            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            smSerial.SendData(b);

            LbLevel.Text = "Ping-Standard...";
            LbLevel.Refresh();

            progressBar.Value = 10;
            progressBar.Refresh();

            SerialFrameReceived SFrame;

            for (j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                // The bar steps by 10 per poll, from 10 to 100 over the 10 polls.
                progressBar.Value = 10 * (j + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        response = "FAILED";
                        break;
                    }
                    else
                    {
                        // The reply is a 9-character frame containing 'k' followed by the target's
                        // address characters.
                        if (SFrame.MessageASCII.Contains("k" + Text[17] + Text[18]) && SFrame.MessageASCII.ToString().Length == (2 + 2 + 5))
                        {
                            response = "SUCCESS";
                            break;
                        }
                    }
                }
            }

            // A miss or an ERROR frame triggers one resend with the same wait.
            if (response == "FAILED")
            {
                smSerial.SendData(b);

                progressBar.Value = 10;
                progressBar.Refresh();

                for (j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    progressBar.Value = 10 * (j + 1);
                    progressBar.Refresh();

                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            response = "FAILED";
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("k" + Text[17] + Text[18]) && SFrame.MessageASCII.ToString().Length == (2 + 2 + 5))
                            {
                                response = "SUCCESS";
                                break;
                            }
                        }
                    }
                }
            }

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            progressBar.Value = 100;
            progressBar.Refresh();
            LbLevel.Text = "Ping-Standard " + response;
            LbLevel.Refresh();

            // Two 255 characters mean the coordinator and are logged as COORD; any other ID is
            // logged as its two characters.
            if (Convert.ToByte(Text[17]) == 255 && Convert.ToByte(Text[18]) == 255)
            {
                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nPing-Standard to COORD:" + "\n\nResult = " + response);
            }
            else
            {
                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nPing-Standard to " + (Text[17] + "" + Text[18]) + ":" + "\n\nResult = " + response);
            }
            richTextBox1.ScrollToCaret();
        }

        /**********************************************************************
        API Name	: bCommand2_Click
        Description	: Set the standard command 2
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when StandardCommand2 is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bCommand2_Click(object sender, EventArgs e)
        {
            // Same guard, recording and replay rules as bCommand1_Click, for the Ping-Statistic
            // entry.
            if (thDiscovery != null && thDiscovery.IsAlive) return;
            if (!work_offline && !send_command)
            {
                listBox1.Items.Add(sender.ToString());

                command2(sender.ToString());

                if (aTelemetryMLWin != null || aMoveMLWin != null)
                {
                    ButtonEnabling(false, bSendCommands);
                }
                else
                {
                    ButtonEnabling(true, bSendCommands);
                }
            }
            if (work_offline && !send_command)
            {
                listBox1.Items.Add(sender.ToString());
                ButtonEnabling(false, bSendCommands);
            }
            if (send_command)
            {
                command2(sender.ToString());
            }
        }

         /**********************************************************************
        API Name	: command2
        Description	: Set the standard command 2
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function to set the standard command 2
        /// </summary>
        private void command2(string command)
        {
            // Sends four separate pings to one address without retries. It times each reply and
            // logs the result and delay of every attempt, then the received, lost and average
            // figures.
            if (command.Contains("COORD"))
            {
                command = command.Replace("COORD", (Convert.ToChar(255) + "" + Convert.ToChar(255)));
            }

            byte[] b;
            int i;
            int j;
            char[] Text = new char[20];
            string response1;
            string response2;
            string response3;
            string response4;

            long starttime;
            long endtime1 = 0;
            long endtime2 = 0;
            long endtime3 = 0;
            long endtime4 = 0;

            // A failed attempt keeps "-" as its delay text and 0 as its time.
            string delay1 = "-";
            string delay2 = "-";
            string delay3 = "-";
            string delay4 = "-";

            float avg_delay;
            string avg_delay_string;
            
            int te;

            i = 10;
            Text = command.ToCharArray();

            response1 = "FAILED";
            response2 = "FAILED";
            response3 = "FAILED";
            response4 = "FAILED";
            te = 0;

            b = new byte[4];

            b[0] = (byte)'j';
            // "Ping-Statistic to " is 18 characters long, so the address characters sit at
            // positions 18 and 19.
            b[1] = Convert.ToByte(Text[18]); //destination id high
            b[2] = Convert.ToByte(Text[19]); //destination id low
            b[3] = (byte)'\r'; //enter

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            // Timing starts just before the send; the drain and subscription above are not
            // counted.
            starttime = DateTime.Now.Ticks;

            smSerial.SendData(b);

            LbLevel.Text = "Ping-Statistic N.1...";
            LbLevel.Refresh();

            progressBar.Value = 10;
            progressBar.Refresh();

            SerialFrameReceived SFrame;

            for (j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                progressBar.Value = 10 * (j + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        response1 = "FAILED";
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("k" + Text[18] + Text[19]) && SFrame.MessageASCII.ToString().Length == (2 + 2 + 5))
                        {
                            // Elapsed time in whole milliseconds from the tick difference:
                            // 1,250,000 ticks give 125 ms.
                            endtime1 = (long)new TimeSpan(DateTime.Now.Ticks - starttime).TotalMilliseconds;
                            delay1 = endtime1.ToString() + " ms";
                            response1 = "SUCCESS";
                            te++;
                            break;
                        }
                    }
                }
            }

            // Each of the four attempts drains the queue and subscribes anew, so frames arriving
            // between attempts are not routed into the queue.
            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            progressBar.Value = 100;
            progressBar.Refresh();
            LbLevel.Text = "Ping-Statistic N.1 " + response1;
            LbLevel.Refresh();

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            starttime = DateTime.Now.Ticks;

            smSerial.SendData(b);

            LbLevel.Text = "Ping-Statistic N.2...";
            LbLevel.Refresh();

            progressBar.Value = 10;
            progressBar.Refresh();

            for (j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                progressBar.Value = 10 * (j + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        response2 = "FAILED";
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("k" + Text[18] + Text[19]) && SFrame.MessageASCII.ToString().Length == (2 + 2 + 5))
                        {
                            endtime2 = (long)new TimeSpan(DateTime.Now.Ticks - starttime).TotalMilliseconds;
                            delay2 = endtime2.ToString() + " ms";
                            response2 = "SUCCESS";
                            te++;
                            break;
                        }
                    }
                }
            }

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            progressBar.Value = 100;
            progressBar.Refresh();
            LbLevel.Text = "Ping-Statistic N.2 " + response2;
            LbLevel.Refresh();

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            starttime = DateTime.Now.Ticks;

            smSerial.SendData(b);

            LbLevel.Text = "Ping-Statistic N.3...";
            LbLevel.Refresh();

            progressBar.Value = 10;
            progressBar.Refresh();

            for (j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                progressBar.Value = 10 * (j + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        response3 = "FAILED";
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("k" + Text[18] + Text[19]) && SFrame.MessageASCII.ToString().Length == (2 + 2 + 5))
                        {
                            endtime3 = (long)new TimeSpan(DateTime.Now.Ticks - starttime).TotalMilliseconds;
                            delay3 = endtime3.ToString() + " ms";
                            response3 = "SUCCESS";
                            te++;
                            break;
                        }
                    }
                }
            }

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            progressBar.Value = 100;
            progressBar.Refresh();
            LbLevel.Text = "Ping-Statistic N.3 " + response3;
            LbLevel.Refresh();

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            starttime = DateTime.Now.Ticks;

            smSerial.SendData(b);

            LbLevel.Text = "Ping-Statistic N.4...";
            LbLevel.Refresh();

            progressBar.Value = 10;
            progressBar.Refresh();

            for (j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                progressBar.Value = 10 * (j + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        response4 = "FAILED";
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("k" + Text[18] + Text[19]) && SFrame.MessageASCII.ToString().Length == (2 + 2 + 5))
                        {
                            endtime4 = (long)new TimeSpan(DateTime.Now.Ticks - starttime).TotalMilliseconds;
                            delay4 = endtime4.ToString() + " ms";
                            response4 = "SUCCESS";
                            te++;
                            break;
                        }
                    }
                }
            }

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            progressBar.Value = 100;
            progressBar.Refresh();
            LbLevel.Text = "Ping-Statistic N.4 " + response4;
            LbLevel.Refresh();

            //SLOT FINISH

            LbLevel.Text = "Ping-Statistic FINISH";
            LbLevel.Refresh();

            int q;
            // te counts successful replies out of the four sends, and q the lost ones.
            q = 4 - te;

            if (te == 0)
            {
                avg_delay_string = "-";
            }
            else
            {
                // Failed attempts add 0, so the sum covers successes only. It is divided as whole
                // numbers before becoming a float: 120, 80 and 101 ms over 3 give 100.
                avg_delay = (endtime1 + endtime2 + endtime3 + endtime4) / te;
                avg_delay_string = avg_delay.ToString() + " ms";
            }


            // The coordinator is logged as COORD, as in command1.
            if (Convert.ToByte(Text[18]) == 255 && Convert.ToByte(Text[19]) == 255)
            {
                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nPing-Statistic to COORD:" + "\n" + "\n1° attempt: result = " + response1 + ", delay = " + delay1 + "\n2° attempt: result = " + response2 + ", delay = " + delay2 + "\n3° attempt: result = " + response3 + ", delay = " + delay3 + "\n4° attempt: result = " + response4 + ", delay = " + delay4 + "\n" + "\nPackets trasmitted = 4" + "\nPackets received = " + te + "\nPackets lost = " + q + "\nAverage delay = " + avg_delay_string);
            }
            else
            {
                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nPing-Statistic to " + (Text[18] + "" + Text[19]) + ":" + "\n" + "\n1° attempt: result = " + response1 + ", delay = " + delay1 + "\n2° attempt: result = " + response2 + ", delay = " + delay2 + "\n3° attempt: result = " + response3 + ", delay = " + delay3 + "\n4° attempt: result = " + response4 + ", delay = " + delay4 + "\n" + "\nPackets trasmitted = 4" + "\nPackets received = " + te + "\nPackets lost = " + q + "\nAverage delay = " + avg_delay_string);
            }

            richTextBox1.ScrollToCaret();
        }

        //SLOT/EVENT (telemetries) ROUTINE

        /**********************************************************************
        API Name	: bCommand3_Click
        Description	: Set the command for telemetries
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when telemetry is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bCommand3_Click(object sender, EventArgs e)
        {
            // The first click opens the telemetry window for the clicked entry and locks the
            // form's controls until it closes. Later clicks bring the same window forward with the
            // new entry.
            if (thDiscovery != null && thDiscovery.IsAlive) return;
            //open the window that returns the data used to build the command

            if (aTelemetryMLWin == null)
            {
                MessageBox.Show("WARNING: Telemetry is managed only for NEX0 platform", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // The window receives the menu text, which carries the target's ID.
                aTelemetryMLWin = new TelemetryMLWin(sender.ToString());
                aTelemetryMLWin.Show();
                // messageSelected hands the built command back through command3_1. windowClosed
                // releases the window and unlocks the form through afterTelemetryWindowClosed.
                aTelemetryMLWin.messageSelected += new EventHandler(command3_1);
                aTelemetryMLWin.windowClosed += new EventHandler(afterTelemetryWindowClosed);

                // Every control that starts another exchange or changes the list, the log or the
                // topology is disabled while the window is open.
                TextBoxEnabling(false, tbTime);
                ButtonEnabling(false, bStartDiscovery);
                ButtonEnabling(false, bSaveTopology);
                ButtonEnabling(false, bLoadTopology);
                ButtonEnabling(false, bSaveReport);
                ButtonEnabling(false, bLoadReport);
                ButtonEnabling(false, bClearReport);
                ButtonEnabling(false, bSaveCommands);
                ButtonEnabling(false, bLoadCommands);
                ButtonEnabling(false, bSendCommands);
                ButtonEnabling(false, bClearCommands);
                ButtonEnabling(false, bClose);
                
            }
            else
            {
                MessageBox.Show("WARNING: Telemetry is managed only for NX50 platform", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);

                aTelemetryMLWin.Show();
                aTelemetryMLWin.Activate();
                // loadCommand passes the newly clicked entry to the window that is already open.
                aTelemetryMLWin.loadCommand(sender.ToString());
            }
        }

        /**********************************************************************
        API Name	: command3_1
        Description	: Set the command for telemetries
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated after the Digital command has been set
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">Event arguments</param>
        private void command3_1(object sender, EventArgs e)
        {
            // The event arguments carry the command text built by the telemetry window; the cast
            // assumes that type.
            messageCommandSelected afterMessageCommandSelected = (messageCommandSelected)e;

            // Same record, run and replay rules as the ping handlers, with the window's command
            // text in place of the menu text.
            if (!work_offline && !send_command)
            {
                listBox1.Items.Add(afterMessageCommandSelected.getCommand());
                command3_2(afterMessageCommandSelected.getCommand());

                if (aTelemetryMLWin != null || aMoveMLWin != null)
                {
                    ButtonEnabling(false, bSendCommands);
                }
                else
                {
                    ButtonEnabling(true, bSendCommands);
                }
            }
            if (work_offline && !send_command)
            {
                listBox1.Items.Add(afterMessageCommandSelected.getCommand());
                ButtonEnabling(false, bSendCommands);
            }
            if (send_command)
            {
                command3_2(afterMessageCommandSelected.getCommand());
            }
        }

        /**********************************************************************
        API Name	: command3_2
        Description	: Set the command for telemetries
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function to set the command for telemetries
        /// </summary>
        private void command3_2(string command)
        {

            // Runs one telemetry request in two stages. First it reads the target's firmware
            // version to decide whether the request is supported; then it sends the request,
            // retries once and logs the decoded result.
            if (command.Contains("COORD"))
            {
                command = command.Replace("COORD", (Convert.ToChar(255) + "" + Convert.ToChar(255)));
            }

            int i;

            byte sms;
            byte[] sms2;

            string Response_Digital = null;
            string[] Response_Analog = null;
            string[] readTmpArray = new string[12];
            string[] saveTmpArray = new string[6];

            // Fixed 10 polls per attempt for the request stage.
            i = 10;
            sms = 0;
            readTmpArray = new string[12];
            saveTmpArray = new string[6];

            bool received = false;

            char[] Command;
            Command = new char[60];
            Command = command.ToCharArray();
            string test;

            // Characters 0 and 8 of the text choose the request, which the log later names digital
            // read, analog read or digital write. Anything but the three known pairs returns
            // without sending.
            test = Command[0].ToString() + Command[8].ToString();

            switch (test)
            {
                // "Dr": type 1, with the address at positions 24-25.
                case "Dr":
                    sms2 = new byte[5];
                    sms2[0] = (byte)'h';
                    sms2[1] = Convert.ToByte(Command[24]);
                    sms2[2] = Convert.ToByte(Command[25]);
                    sms2[3] = 1;
                    sms2[4] = (byte)'\r';
                    break;
                // "Ae": type 2, with the address at positions 23-24.
                case "Ae":
                    sms2 = new byte[5];
                    sms2[0] = (byte)'h';
                    sms2[1] = Convert.ToByte(Command[23]);
                    sms2[2] = Convert.ToByte(Command[24]);
                    sms2[3] = 2;
                    sms2[4] = (byte)'\r';
                    break;
                // "Dw": type 3, with the address at positions 25-26 plus two values.
                case "Dw":
                    sms2 = new byte[7];
                    sms2[0] = (byte)'h';
                    sms2[1] = Convert.ToByte(Command[25]);
                    sms2[2] = Convert.ToByte(Command[26]);
                    sms2[3] = 3;
                    // Each value is three decimal digits from fixed positions, e.g. '0', '1', '5'
                    // gives 15. The two value bytes follow the type byte.
                    sms2[4] = Convert.ToByte(Command[36].ToString() + Command[37].ToString() + Command[38].ToString());
                    sms2[5] = Convert.ToByte(Command[49].ToString() + Command[50].ToString() + Command[51].ToString());
                    sms2[6] = (byte)'\r';
                    break;
                default:
                    return;
            }

            LbLevel.Text = "Telemetry...";
            LbLevel.Refresh();

            progressBar.Value = 10;
            progressBar.Refresh();

            //GET-FIRMWARE-VERSION STAGE

            //clear Received buffer
            SerialFrameReceived SFrame;

            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            // The address bytes are taken from the built frame, so COORD has already become 255
            // 255.
            byte[] idFound = { sms2[1], sms2[2] };
            // Only the first two characters of the version decide what happens; the no-reply dash
            // string gives "--".
            string FIRMWARE = getFirmwareVersion_Telemetry(idFound).Substring(0,2);

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            // Three prefixes continue to the request stage. "DV" is reported as unsupported and
            // "--" as not responding. Any other prefix ends the method silently, with the bar and
            // label as the firmware stage left them.
            switch (FIRMWARE)
            {
                case "GC":
                case "GD":
                case "GJ":
                    //go on with the process
                    
                    progressBar.Value = 100;
                    progressBar.Refresh();

                    break;
                case "DV":
                    //no response due to Unsupported FW Version:
                   
                    progressBar.Value = 100;
                    progressBar.Refresh();
                    LbLevel.Text = "Telemetry FAILED";
                    LbLevel.Refresh();

                    MessageBox.Show("WARNING: Telemetry is managed only for NEX0 platform", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // The type byte selects which log line is written.
                    sms = sms2[3];

                    switch (sms)
                    {
                        case 1:

                            if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital read request to COORD:" + "\n\nWARNING: Telemetry is managed only for NEX0 platform");
                            }
                            else
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital read request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nWARNING: Telemetry is managed only for NEX0 platform");
                            }
                            richTextBox1.ScrollToCaret();
                            break;

                        case 2:
                            if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nAnalog read request to COORD:" + "\n\nWARNING: Telemetry is managed only for NEX0 platform");
                            }
                            else
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nAnalog read request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nWARNING: Telemetry is managed only for NEX0 platform");
                            }
                            richTextBox1.ScrollToCaret();
                            break;
                        case 3:

                            if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital write request to COORD:" + "\n\nWARNING: Telemetry is managed only for NEX0 platform");
                            }
                            else
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital write request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nWARNING: Telemetry is managed only for NEX0 platform");
                            }
                            richTextBox1.ScrollToCaret();
                            break;

                    }

                    return;

                case "--":

                    //no response from the coordinator
                
                    progressBar.Value = 100;
                    progressBar.Refresh();
                    LbLevel.Text = "Telemetry FAILED";
                    LbLevel.Refresh();

                    sms = sms2[3];

                    switch (sms)
                    {
                        case 1:

                            if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital read request to COORD:" + "\n\nNot responding");
                            }
                            else
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital read request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nNot responding");
                            }
                            richTextBox1.ScrollToCaret();
                            break;

                        case 2:
                            if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nAnalog read request to COORD:" + "\n\nNot responding");
                            }
                            else
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nAnalog read request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nNot responding");
                            }
                            richTextBox1.ScrollToCaret();
                            break;
                        case 3:

                            if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital write request to COORD:" + "\n\nNot responding");
                            }
                            else
                            {
                                richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital write request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nNot responding");
                            }
                            richTextBox1.ScrollToCaret();
                            break;

                    }

                    return;

                default:
                    return;
            }

            //TELEMETRY STAGE

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            // The request stage drains again and subscribes for the request itself.
            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            smSerial.SendData(sms2);

            LbLevel.Text = "Telemetry...";
            LbLevel.Refresh();

            progressBar.Value = 10;
            progressBar.Refresh();

            for (int j = 0; j < i; j++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                progressBar.Value = 10 * (j + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received = false;
                        break;
                    }
                    else
                    {
                        // A reply contains 'i' plus the target's address characters and is 9, 10
                        // or 21 characters long. The accepted length is not tied to the request
                        // type.
                        if ((SFrame.MessageASCII.Contains("i" + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2])) && SFrame.MessageASCII.ToString().Length == 10) || ((SFrame.MessageASCII.Contains("i" + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2])) && SFrame.MessageASCII.ToString().Length == 21) || (SFrame.MessageASCII.Contains("i" + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2])) && SFrame.MessageASCII.ToString().Length == 9)))
                        {
                            switch (sms2[3])
                            {
                                case 1:
                                    // Digital read: two hex characters at position 15 of
                                    // MessageBCD give one byte, e.g. "05" gives 5.
                                    Response_Digital = SFrame.MessageBCD.Substring(15, 2);
                                    sms = Convert.ToByte(Response_Digital, 16);
                                    received = true;
                                    break;

                                case 2:
                                    // Analog read: 35 characters from position 15, split on spaces
                                    // into 12 hex bytes.
                                    Response_Digital = SFrame.MessageBCD.Substring(15, 35);
                                    Response_Analog = Response_Digital.Split(' ');


                                    for (int z = 0; z < 6; z++)
                                    {
                                        // Each pair is joined second byte first, giving 6
                                        // four-digit hex words.
                                        saveTmpArray[z] = Response_Analog[(z * 2) + 1] + Response_Analog[z * 2]; // e.g. 1E | 2E = 0x2E1E = 11806
                                    }
                                    received = true;
                                    break;

                                case 3:

                                    // Digital write: a matching reply is the only confirmation.
                                    received = true;
                                    break;

                            }
                        }
                    }
                }
            }

            // One retry with the same frame if nothing matched or an ERROR frame arrived.
            if (!received)
            {
                smSerial.SendData(sms2);

                progressBar.Value = 10;
                progressBar.Refresh();

                for (int j = 0; j < i; j++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    progressBar.Value = 10 * (j + 1);
                    progressBar.Refresh();

                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received = false;
                            break;
                        }
                        else
                        {
                            if ((SFrame.MessageASCII.Contains("i" + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2])) && SFrame.MessageASCII.ToString().Length == 10) || ((SFrame.MessageASCII.Contains("i" + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2])) && SFrame.MessageASCII.ToString().Length == 21) || (SFrame.MessageASCII.Contains("i" + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2])) && SFrame.MessageASCII.ToString().Length == 9)))
                            {
                                switch (sms2[3])
                                {
                                    case 1:
                                        Response_Digital = SFrame.MessageBCD.Substring(15, 2);
                                        sms = Convert.ToByte(Response_Digital, 16);
                                        received = true;
                                        break;

                                    case 2:
                                        Response_Digital = SFrame.MessageBCD.Substring(15, 35);
                                        Response_Analog = Response_Digital.Split(' ');


                                        for (int z = 0; z < 6; z++)
                                        {
                                            saveTmpArray[z] = Response_Analog[(z * 2) + 1] + Response_Analog[z * 2]; // e.g. 1E | 2E = 0x2E1E = 11806
                                        }
                                        received = true;
                                        break;

                                    case 3:

                                        received = true;
                                        break;

                                }
                            }
                        }
                    }
                }
            }

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            if (received)
            {
                //received

                progressBar.Value = 100;
                progressBar.Refresh();
                LbLevel.Text = "Telemetry SUCCESS";
                LbLevel.Refresh();

                switch (sms2[3])
                {
                    case 1:
                        string IO3, IO4, IO5, IO6, IO7, IO8, IO9;

                        // Bits 0 to 6 of the byte are shown as IO3 to IO9. For example, 5 (binary
                        // 101) gives IO3=1 and IO5=1, with the rest 0.
                        if ((sms & (1 << 0)) != 0)
                        {
                            IO3 = "1";
                        }
                        else
                        {
                            IO3 = "0";
                        }

                
                        if ((sms & (1 << 1)) != 0)
                        {
                            IO4 = "1";
                        }
                        else
                        {
                            IO4 = "0";
                        }
                
                        if ((sms & (1 << 2)) != 0)
                        {
                            IO5 = "1";
                        }
                        else
                        {
                            IO5 = "0";
                        }

                        
                        if ((sms & (1 << 3)) != 0)
                        {
                               IO6 = "1";
                        }
                        else
                        {
                               IO6 = "0";
                        }
                      
                        if ((sms & (1 << 4)) != 0)
                        {
                               IO7 = "1";
                        }
                        else
                        {
                               IO7 = "0";
                        }
                    
                        if ((sms & (1 << 5)) != 0)
                        {
                               IO8 = "1";
                        }
                        else
                        {
                               IO8 = "0";
                        }
                    
                        if ((sms & (1 << 6)) != 0)
                        {
                               IO9 = "1";
                        }
                        else
                        {
                              IO9 = "0";
                        }

                        if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital read request to COORD:" + "\n\nDig:  IO3=" + IO3 + "  IO4=" + IO4 + "  IO5=" + IO5 + "  IO6=" + IO6 + "  IO7=" + IO7 + "  IO8=" + IO8 + "  IO9=" + IO9);
                        }
                        else
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital read request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nDig:  IO3=" + IO3 + "  IO4=" + IO4 + "  IO5=" + IO5 + "  IO6=" + IO6 + "  IO7=" + IO7 + "  IO8=" + IO8 + "  IO9=" + IO9);
                        }
                        richTextBox1.ScrollToCaret();
                        break;

                    case 2:
                        string TEMP1, TEMP2, TEMP3, TEMP4, TEMP5, TEMP6;

                        // Each hex word becomes a decimal number shown with mV, e.g. "2E1E" gives
                        // 11806.
                        TEMP1 = Convert.ToInt32(saveTmpArray[0], 16).ToString();
                        TEMP2 = Convert.ToInt32(saveTmpArray[1], 16).ToString();
                        TEMP3 = Convert.ToInt32(saveTmpArray[2], 16).ToString();
                        TEMP4 = Convert.ToInt32(saveTmpArray[3], 16).ToString();
                        TEMP5 = Convert.ToInt32(saveTmpArray[4], 16).ToString();
                        TEMP6 = Convert.ToInt32(saveTmpArray[5], 16).ToString();


                        if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nAnalog read request to COORD:" + "\n\n" + TEMP1 + "mV" + "  " + TEMP2 + "mV" + "  " + TEMP3 + "mV" + "  " + TEMP4 + "mV" + "  " + TEMP5 + "mV" + "  " + TEMP6 + "mV");
                        }
                        else
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nAnalog read request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\n" + TEMP1 + "mV" + "  " + TEMP2 + "mV" + "  " + TEMP3 + "mV" + "  " + TEMP4 + "mV" + "  " + TEMP5 + "mV" + "  " + TEMP6 + "mV");
                        }
                        richTextBox1.ScrollToCaret();
                        break;

                    case 3:

                        if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital write request to COORD:" + "\n\nOK");
                        }
                        else
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital write request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nOK");
                        }
                        richTextBox1.ScrollToCaret();
                        break;

                }

                return;
            }
            else
            {
                progressBar.Value = 100;
                progressBar.Refresh();
                LbLevel.Text = "Telemetry FAILED";
                LbLevel.Refresh();

                // The failure log line names the request type taken from the frame's fourth byte.
                sms = sms2[3];

                switch (sms)
                {
                    case 1:

                        if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital read request to COORD:" + "\n\nNot responding");
                        }
                        else
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital read request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nNot responding");
                        }
                        richTextBox1.ScrollToCaret();
                        break;

                    case 2:
                        if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nAnalog read request to COORD:" + "\n\nNot responding");
                        }
                        else
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nAnalog read request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nNot responding");
                        }
                        richTextBox1.ScrollToCaret();
                        break;
                    case 3:

                        if (Convert.ToByte(sms2[1]) == 255 && Convert.ToByte(sms2[2]) == 255)
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital write request to COORD:" + "\n\nNot responding");
                        }
                        else
                        {
                            richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nDigital write request to " + Convert.ToChar(sms2[1]) + Convert.ToChar(sms2[2]) + ":" + "\n\nNot responding");
                        }
                        richTextBox1.ScrollToCaret();
                        break;

                }

                return;
            }
        }

        //SLOT/EVENT (move) ROUTINE

        /**********************************************************************
        API Name	: bCommand4_Click
        Description	: Set the command for move
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when MoveCommand is clicked
        /// </summary>
        /// <param name="sender">Detail about the event. Sender is the source of the event</param>
        /// <param name="e">Event</param>
        private void bCommand4_Click(object sender, EventArgs e)
        {
            // The first Move click opens the move window for the clicked node, routes tree
            // double-clicks to command4_1 to pick the new parent, and locks the form. Later clicks
            // reuse the window.
            if (thDiscovery != null && thDiscovery.IsAlive) return;
            if (aMoveMLWin == null)
            {
                aMoveMLWin = new MoveMLWin(sender.ToString());
                aMoveMLWin.Show();
                aMoveMLWin.messageSelected += new EventHandler(command4_2);
                aMoveMLWin.windowClosed += new EventHandler(afterMoveWindowClosed);

                // Both views take double-clicks, so a new parent can be picked from the discovered
                // or the loaded topology.
                treeViewLeft.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(command4_1);
                treeViewRight.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(command4_1);

                TextBoxEnabling(false, tbTime);
                ButtonEnabling(false, bStartDiscovery);
                ButtonEnabling(false, bSaveTopology);
                ButtonEnabling(false, bLoadTopology);
                ButtonEnabling(false, bSaveReport);
                ButtonEnabling(false, bLoadReport);
                ButtonEnabling(false, bClearReport);
                ButtonEnabling(false, bSaveCommands);
                ButtonEnabling(false, bLoadCommands);
                ButtonEnabling(false, bSendCommands);
                ButtonEnabling(false, bClearCommands);
                ButtonEnabling(false, bClose);
            }
            else
            {
                aMoveMLWin.Show();
                aMoveMLWin.Activate();
                // loadCommand_ClientId passes the newly clicked entry to the open window.
                aMoveMLWin.loadCommand_ClientId(sender.ToString());
            }
        }

        /**********************************************************************
        API Name	: command4_1
        Description	: Set the command for move
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Command to obtain the parent Id of the move command after the treeview is double-clicked
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">Event arguments</param>
        public void command4_1(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Expands both views, then hands the double-clicked node's text, wrapped in " (new
            // parent = ...)", to the move window.
            treeViewLeft.ExpandAll();
            treeViewRight.ExpandAll();

            aMoveMLWin.loadCommand_NEWParentId(" (new parent = " + e.Node.Text.ToString() + ")");
            aMoveMLWin.Activate();
            // Enables the window's button now that a parent has been chosen.
            aMoveMLWin.enable_disable_button(true);
        }

        /**********************************************************************
        API Name	: command4_2
        Description	: Set the command for move
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated after the Move command has been set
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">Event arguments</param>
        private void command4_2(object sender, EventArgs e)
        {
            // Same record, run and replay rules as the other handlers, for the command built by
            // the move window.
            messageCommandSelected afterMessageCommandSelected = (messageCommandSelected)e;

            if (!work_offline && !send_command)
            {
                listBox1.Items.Add(afterMessageCommandSelected.getCommand());
                command4_3(afterMessageCommandSelected.getCommand());

                if (aTelemetryMLWin != null || aMoveMLWin != null)
                {
                    ButtonEnabling(false, bSendCommands);
                }
                else
                {
                    ButtonEnabling(true, bSendCommands);
                }
            }
            if (work_offline && !send_command)
            {
                listBox1.Items.Add(afterMessageCommandSelected.getCommand());
                ButtonEnabling(false, bSendCommands);
            }
            if (send_command)
            {
                command4_3(afterMessageCommandSelected.getCommand());
            }
        }

        /**********************************************************************
        API Name	: command4_3
        Description	: Set the command for move
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function to set the command for move
        /// </summary>
        private void command4_3(string command)
        {

            // Moves a node under a new parent in three acknowledged steps: set S314, set S313,
            // then send ATO. Each step retries once and ends the sequence if it fails.
            if (command.Contains("COORD"))
            {
                command = command.Replace("COORD", (Convert.ToChar(255) + "" + Convert.ToChar(255)));
            }

            byte[] b;
            int i;
            int k;
            char[] Text;

            i = 10;
            k = 0;
            // The text is read at fixed positions. Positions 5-6 follow "Move ", and 22-23 follow
            // the 15-character " (new parent = " that command4_1 supplies.
            Text = command.ToCharArray();

            bool received1 = false;
            bool received2 = false;
            bool received3 = false;

            // The new parent's second address character becomes a decimal string for S314: code 7
            // gives "7" and code 200 gives "200".
            byte sPortLength = Convert.ToByte(Text[23]);
            string sPorts = sPortLength.ToString();
            char[] sPortD = sPorts.ToCharArray();
            // The parent's first address character is converted the same way for S313.
            byte Snumberlength = Convert.ToByte(Text[22]);
            string Snumbers = Snumberlength.ToString();
            char[] Snumber = Snumbers.ToCharArray();

            // Frame length follows the digit count: 1, 2 or 3 digits give 12, 13 or 14 bytes.
            switch (sPortD.Length)
            {
                case 1:
                    b = new byte[12];
                    b[0] = (byte)'m'; //
                    b[1] = Convert.ToByte(Text[5]); //dest_id_h
                    b[2] = Convert.ToByte(Text[6]); //dest_id_l
                    b[3] = (byte)'A'; //AT
                    b[4] = (byte)'T';
                    b[5] = (byte)'S';
                    b[6] = (byte)'3';
                    b[7] = (byte)'1';
                    b[8] = (byte)'4';
                    b[9] = (byte)'='; //set command
                    b[10] = Convert.ToByte(sPortD[0]);
                    b[11] = (byte)'\r'; //enter
                    break;
                case 2:
                    b = new byte[13];
                    b[0] = (byte)'m'; //
                    b[1] = Convert.ToByte(Text[5]); //dest_id_h
                    b[2] = Convert.ToByte(Text[6]); //dest_id_l
                    b[3] = (byte)'A'; //AT
                    b[4] = (byte)'T';
                    b[5] = (byte)'S';
                    b[6] = (byte)'3';
                    b[7] = (byte)'1';
                    b[8] = (byte)'4';
                    b[9] = (byte)'='; //set command
                    b[10] = Convert.ToByte(sPortD[0]);
                    b[11] = Convert.ToByte(sPortD[1]);
                    b[12] = (byte)'\r'; //enter
                    break;
                case 3:
                    b = new byte[14];
                    b[0] = (byte)'m'; //
                    b[1] = Convert.ToByte(Text[5]); //dest_id_h
                    b[2] = Convert.ToByte(Text[6]); //dest_id_l
                    b[3] = (byte)'A'; //AT
                    b[4] = (byte)'T';
                    b[5] = (byte)'S';
                    b[6] = (byte)'3';
                    b[7] = (byte)'1';
                    b[8] = (byte)'4';
                    b[9] = (byte)'='; //set command
                    b[10] = Convert.ToByte(sPortD[0]);
                    b[11] = Convert.ToByte(sPortD[1]);
                    b[12] = Convert.ToByte(sPortD[2]);
                    b[13] = (byte)'\r'; //enter
                    break;
                default:
                    return;
            }

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            // Each step drains the queue and subscribes for its own exchange.
            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            smSerial.SendData(b);

            LbLevel.Text = "Move...";
            LbLevel.Refresh();

            progressBar.Value = 10;
            progressBar.Refresh();

            SerialFrameReceived SFrame;

            for (k = 0; k < i; k++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                progressBar.Value = 10 * (k + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received1 = false;
                        break;
                    }
                    else
                    {
                        // The acknowledgement is any frame containing 'n', the node's address
                        // characters and OK.
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(b[1]) + Convert.ToChar(b[2]) + "OK"))
                        {
                            received1 = true;
                            break;
                        }
                    }
                }
            }

            if (!received1)
            {
                smSerial.SendData(b);

                progressBar.Value = 10;
                progressBar.Refresh();

                for (k = 0; k < i; k++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    progressBar.Value = 10 * (k + 1);
                    progressBar.Refresh();

                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received1 = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(b[1]) + Convert.ToChar(b[2]) + "OK"))
                            {
                                received1 = true;
                                break;
                            }
                        }
                    }
                }
            }

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            progressBar.Value = 100;
            progressBar.Refresh();

            // A failed first step logs ERROR, shows the warning box and stops before S313 is sent.
            if (!received1)
            {
                // COORD is logged whenever an address is 255 255, checked separately for the moved
                // node and for the new parent.
                if (Convert.ToByte(Text[5]) == 255 && Convert.ToByte(Text[6]) == 255)
                {
                    if (Convert.ToByte(Text[22]) == 255 && Convert.ToByte(Text[23]) == 255)
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove COORD (new parent = COORD):" + "\n\nResult = ERROR");
                    }
                    else
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove COORD" + " (new parent = " + (Text[22] + "" + Text[23]) + "):" + "\n\nResult = ERROR");
                    }
                }
                else
                {
                    if (Convert.ToByte(Text[22]) == 255 && Convert.ToByte(Text[23]) == 255)
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove " + (Text[5] + "" + Text[6]) + " (new parent = COORD):" + "\n\nResult = ERROR");
                    }
                    else
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove " + (Text[5] + "" + Text[6]) + " (new parent = " + (Text[22] + "" + Text[23]) + "):" + "\n\nResult = ERROR");
                    }
                }
                richTextBox1.ScrollToCaret();
                LbLevel.Text = "Move " + "ERROR";
                LbLevel.Refresh();
                MessageBox.Show("WARNING: The Move is a critical command and in case of Error can lead to a module associated to a parent different from “NEW parent ID” or out of the network", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Second step: the parent's first address byte, as decimal digits, goes into S313.
            switch (Snumber.Length)
            {
                case 1:
                    b = new byte[12];
                    b[0] = (byte)'m'; //
                    b[1] = Convert.ToByte(Text[5]); //dest_id_h
                    b[2] = Convert.ToByte(Text[6]); //dest_id_l
                    b[3] = (byte)'A'; //AT
                    b[4] = (byte)'T';
                    b[5] = (byte)'S';
                    b[6] = (byte)'3';
                    b[7] = (byte)'1';
                    b[8] = (byte)'3';
                    b[9] = (byte)'='; //set command
                    b[10] = Convert.ToByte(Snumber[0]);
                    b[11] = (byte)'\r'; //enter
                    break;
                case 2:
                    b = new byte[13];
                    b[0] = (byte)'m'; //
                    b[1] = Convert.ToByte(Text[5]); //dest_id_h
                    b[2] = Convert.ToByte(Text[6]); //dest_id_l
                    b[3] = (byte)'A'; //AT
                    b[4] = (byte)'T';
                    b[5] = (byte)'S';
                    b[6] = (byte)'3';
                    b[7] = (byte)'1';
                    b[8] = (byte)'3';
                    b[9] = (byte)'='; //set command
                    b[10] = Convert.ToByte(Snumber[0]);
                    b[11] = Convert.ToByte(Snumber[1]);
                    b[12] = (byte)'\r'; //enter
                    break;
                case 3:
                    b = new byte[14];
                    b[0] = (byte)'m'; //
                    b[1] = Convert.ToByte(Text[5]); //dest_id_h
                    b[2] = Convert.ToByte(Text[6]); //dest_id_l
                    b[3] = (byte)'A'; //AT
                    b[4] = (byte)'T';
                    b[5] = (byte)'S';
                    b[6] = (byte)'3';
                    b[7] = (byte)'1';
                    b[8] = (byte)'3';
                    b[9] = (byte)'='; //set command
                    b[10] = Convert.ToByte(Snumber[0]);
                    b[11] = Convert.ToByte(Snumber[1]);
                    b[12] = Convert.ToByte(Snumber[2]);
                    b[13] = (byte)'\r'; //enter
                    break;
                default:
                    return;
            }

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            smSerial.SendData(b);

            progressBar.Value = 10;
            progressBar.Refresh();

            for (k = 0; k < i; k++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                progressBar.Value = 10 * (k + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received2 = false;
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(b[1]) + Convert.ToChar(b[2]) + "OK"))
                        {
                            received2 = true;
                            break;
                        }
                    }
                }
            }

            if (!received2)
            {
                smSerial.SendData(b);

                progressBar.Value = 10;
                progressBar.Refresh();

                for (k = 0; k < i; k++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    progressBar.Value = 10 * (k + 1);
                    progressBar.Refresh();

                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received2 = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(b[1]) + Convert.ToChar(b[2]) + "OK"))
                            {
                                received2 = true;
                                break;
                            }
                        }
                    }
                }
            }

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            progressBar.Value = 100;
            progressBar.Refresh();

            // A failure here also logs ERROR with the warning, after S314 has already been
            // acknowledged.
            if (!received2)
            {
                if (Convert.ToByte(Text[5]) == 255 && Convert.ToByte(Text[6]) == 255)
                {
                    if (Convert.ToByte(Text[22]) == 255 && Convert.ToByte(Text[23]) == 255)
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove COORD (new parent = COORD):" + "\n\nResult = ERROR");
                    }
                    else
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove COORD" + " (new parent = " + (Text[22] + "" + Text[23]) + "):" + "\n\nResult = ERROR");
                    }
                }
                else
                {
                    if (Convert.ToByte(Text[22]) == 255 && Convert.ToByte(Text[23]) == 255)
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove " + (Text[5] + "" + Text[6]) + " (new parent = COORD):" + "\n\nResult = ERROR");
                    }
                    else
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove " + (Text[5] + "" + Text[6]) + " (new parent = " + (Text[22] + "" + Text[23]) + "):" + "\n\nResult = ERROR");
                    }
                }
                richTextBox1.ScrollToCaret();
                LbLevel.Text = "Move " + "ERROR";
                LbLevel.Refresh();
                MessageBox.Show("WARNING: The Move is a critical command and in case of Error can lead to a module associated to a parent different from “NEW parent ID” or out of the network", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Third step: ATO sent to the node, with no value.
            b = new byte[7];
            b[0] = (byte)'m'; //
            b[1] = Convert.ToByte(Text[5]); //dest_id_h
            b[2] = Convert.ToByte(Text[6]); //dest_id_l
            b[3] = (byte)'A'; //AT
            b[4] = (byte)'T';
            b[5] = (byte)'O';
            b[6] = (byte)'\r'; //enter

            //clear Received buffer
            while (discoveryQueue.Consume(500) != null) discoveryQueue.Consume(50);

            smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);

            smSerial.SendData(b);

            progressBar.Value = 10;
            progressBar.Refresh();

            for (k = 0; k < i; k++)
            {
                SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                progressBar.Value = 10 * (k + 1);
                progressBar.Refresh();

                if (SFrame != null)
                {
                    //If the response is an error, no response from the coordinator. Break!
                    if (SFrame.MessageASCII.Contains("ERROR"))
                    {
                        received3 = false;
                        break;
                    }
                    else
                    {
                        if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(b[1]) + Convert.ToChar(b[2]) + "OK"))
                        {
                            received3 = true;
                            break;
                        }
                    }
                }
            }

            if (!received3)
            {
                smSerial.SendData(b);

                progressBar.Value = 10;
                progressBar.Refresh();

                for (k = 0; k < i; k++)
                {
                    SFrame = (SerialFrameReceived)discoveryQueue.Consume(100);
                    progressBar.Value = 10 * (k + 1);
                    progressBar.Refresh();

                    if (SFrame != null)
                    {
                        //If the response is an error, no response from the coordinator. Break!
                        if (SFrame.MessageASCII.Contains("ERROR"))
                        {
                            received3 = false;
                            break;
                        }
                        else
                        {
                            if (SFrame.MessageASCII.Contains("n" + Convert.ToChar(b[1]) + Convert.ToChar(b[2]) + "OK"))
                            {
                                received3 = true;
                                break;
                            }
                        }
                    }
                }
            }

            smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);

            progressBar.Value = 100;
            progressBar.Refresh();

            // A failed last step logs FAILED without the warning box.
            if (!received3)
            {
                if (Convert.ToByte(Text[5]) == 255 && Convert.ToByte(Text[6]) == 255)
                {
                    if (Convert.ToByte(Text[22]) == 255 && Convert.ToByte(Text[23]) == 255)
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove COORD (new parent = COORD):" + "\n\nResult = FAILED");
                    }
                    else
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove COORD" + " (new parent = " + (Text[22] + "" + Text[23]) + "):" + "\n\nResult = FAILED");
                    }
                }
                else
                {
                    if (Convert.ToByte(Text[22]) == 255 && Convert.ToByte(Text[23]) == 255)
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove " + (Text[5] + "" + Text[6]) + " (new parent = COORD):" + "\n\nResult = FAILED");
                    }
                    else
                    {
                        richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove " + (Text[5] + "" + Text[6]) + " (new parent = " + (Text[22] + "" + Text[23]) + "):" + "\n\nResult = FAILED");
                    }
                }
                richTextBox1.ScrollToCaret();
                LbLevel.Text = "Move " + "FAILED";
                LbLevel.Refresh();
                return;
            }

            // All three steps acknowledged: SUCCESS is logged with the same COORD substitutions.
            if (Convert.ToByte(Text[5]) == 255 && Convert.ToByte(Text[6]) == 255)
            {
                if (Convert.ToByte(Text[22]) == 255 && Convert.ToByte(Text[23]) == 255)
                {
                    richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove COORD (new parent = COORD):" + "\n\nResult = SUCCESS");
                }
                else
                {
                    richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove COORD" + " (new parent = " + (Text[22] + "" + Text[23]) + "):" + "\n\nResult = SUCCESS");
                }
            }
            else
            {
                if (Convert.ToByte(Text[22]) == 255 && Convert.ToByte(Text[23]) == 255)
                {
                    richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove " + (Text[5] + "" + Text[6]) + " (new parent = COORD):" + "\n\nResult = SUCCESS");
                }
                else
                {
                    richTextBox1.AppendText("\n" + "\n" + "-------TIME: " + DateTime.Now.ToLongTimeString() + "-------" + "\nMove " + (Text[5] + "" + Text[6]) + " (new parent = " + (Text[22] + "" + Text[23]) + "):" + "\n\nResult = SUCCESS");
                }
            }
            richTextBox1.ScrollToCaret();
            LbLevel.Text = "Move " + "SUCCESS";
            LbLevel.Refresh();
        }

       /**********************************************************************
        API Name	: afterTelemetryWindowClosed
        Description	: after the Telemetry Window has been closed
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated after the Telemetry Window has been closed
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">Event arguments, empty because no events concerning after the close</param>
        private void afterTelemetryWindowClosed(object sender, EventArgs e)
        {
            // Detaches both handlers and clears the field, so the next Telemetry click opens a new
            // window and FormClosing no longer blocks.
            aTelemetryMLWin.messageSelected -= new EventHandler(command3_1);
            aTelemetryMLWin.windowClosed -= new EventHandler(afterTelemetryWindowClosed);
            aTelemetryMLWin = null;

            // Re-enables every control bCommand3_Click disabled.
            TextBoxEnabling(true, tbTime);
            ButtonEnabling(true, bStartDiscovery);
            ButtonEnabling(true, bSaveTopology);
            ButtonEnabling(true, bLoadTopology);
            ButtonEnabling(true, bSaveReport);
            ButtonEnabling(true, bLoadReport);
            ButtonEnabling(true, bClearReport);
            ButtonEnabling(true, bSaveCommands);
            ButtonEnabling(true, bLoadCommands);
            // Send Commands returns only when the list has entries and the form is online; the
            // topology views are not checked here.
            if (listBox1.Items.Count == 0 || work_offline)
            {
                ButtonEnabling(false, bSendCommands);
            }
            else
            {
                ButtonEnabling(true, bSendCommands);
            }
            ButtonEnabling(true, bClearCommands);
            ButtonEnabling(true, bClose);
        }


        /**********************************************************************
        API Name	: afterMoveWindowClosed
        Description	: after the Move Window has been closed
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated after the Move Window has been closed
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">Event arguments, empty because no events concerning after the close</param>
        private void afterMoveWindowClosed(object sender, EventArgs e)
        {
            // Same release as the telemetry case, plus removal of the double-click routing that
            // bCommand4_Click set up.
            aMoveMLWin.messageSelected -= new EventHandler(command4_2);
            aMoveMLWin.windowClosed -= new EventHandler(afterMoveWindowClosed);
            aMoveMLWin = null;

            // Removal works with new delegates because delegate equality compares target and
            // method.
            treeViewLeft.NodeMouseDoubleClick -= new System.Windows.Forms.TreeNodeMouseClickEventHandler(command4_1);
            treeViewRight.NodeMouseDoubleClick -= new System.Windows.Forms.TreeNodeMouseClickEventHandler(command4_1);

            TextBoxEnabling(true, tbTime);
            ButtonEnabling(true, bStartDiscovery);
            ButtonEnabling(true, bSaveTopology);
            ButtonEnabling(true, bLoadTopology);
            ButtonEnabling(true, bSaveReport);
            ButtonEnabling(true, bLoadReport);
            ButtonEnabling(true, bClearReport);
            ButtonEnabling(true, bSaveCommands);
            ButtonEnabling(true, bLoadCommands);
            if (listBox1.Items.Count == 0 || work_offline)
            {
                ButtonEnabling(false, bSendCommands);
            }
            else
            {
                ButtonEnabling(true, bSendCommands);
            }
            ButtonEnabling(true, bClearCommands);
            ButtonEnabling(true, bClose);
        }

        /**********************************************************************
        API Name	: smSerial_FrameReceivedDiscovery
        Description	: event associated to the reception of something
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when we receive something from Serial link
        /// </summary>
        /// <param name="sender">info about the event source</param>
        /// <param name="e">Event arguments, it contains the frame received</param>
        private void smSerial_FrameReceivedDiscovery(object sender, EventArgs e)
        {
            // Runs on whatever thread SerialMgr raises the event on. It only casts the arguments
            // to the received frame and queues it for whichever query is polling.
            SerialFrameReceived SFrame = (SerialFrameReceived)e;
            discoveryQueue.Produce(SFrame);
        }

        /**********************************************************************
        API Name	: textBoxTime_TextChanged
        Description	: Event generated when the textBoxTime is written
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the textBoxTime is written
        /// </summary>
        /// <param name="sender">info about the event source</param>
        /// <param name="e">Event arguments</param>
        private void textBoxTime_TextChanged(object sender, EventArgs e)
        {
            // Every edit of the time box runs the validation, including the clearing done by
            // GenericTextChanged itself.
            GenericTextChanged((TextBox)sender);
        }

        /**********************************************************************
        API Name	: checkBox1_Click
        Description	: Event generated when the checkBox1 (work offline) is written
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the checkBox1 (work offline) is written
        /// </summary>
        /// <param name="sender">info about the event source</param>
        /// <param name="e">Event arguments</param>
        private void check1_Click(object sender, EventArgs e)
        {
            // The flag toggles on every click, so it mirrors the check box only as long as every
            // change comes from a click.
            work_offline = !work_offline;
            if (work_offline)
            {
                ButtonEnabling(false, bSendCommands);
            }
            else
            {
                // Back online, Send Commands returns if either view has a topology. The list is
                // not checked; bSendCommands_Click warns when it is empty.
                if (treeViewLeft.Nodes.Count != 0 || treeViewRight.Nodes.Count != 0)
                {
                    ButtonEnabling(true, bSendCommands);
                }
            }
        }

        /**********************************************************************
        API Name	: listBox1_SelectedIndexChanged
        Description	: Event generated when the item selected in the listBox1 is changed
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Function generated when the item selected in the listBox1 is changed
        /// </summary>
        /// <param name="sender">info about the event source</param>
        /// <param name="e">Event arguments</param>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting an entry removes it, so clicking a command in the list deletes it.
            listBox1.Items.Remove(listBox1.SelectedItem);
        }

        /**********************************************************************
        API Name	: GenericTextChanged
        Description	: control the time textBox
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Control of textBoxTime
        /// </summary>
        /// <param name="pBox">info about the textBox</param>
        private void GenericTextChanged(TextBox pBox)
        {
            // The allowed characters are the ten digits only.
            char[] array = { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };

            List<char> l = new List<char>(array);

            // An empty box is accepted here; discovery() refuses to start with it.
            if (pBox.Text == "")
                return;

            char n;

            string boxstring;
            boxstring = pBox.Text.ToUpper();

            // The first non-digit clears the box and shows a message. Clearing raises TextChanged
            // again, which returns at the empty check.
            for (int i = 0; i < boxstring.Length; i++)
            {
                n = boxstring[i];
                if (l.Contains(n) == false)
                {
                    pBox.Text = "";
                    MessageBox.Show("Invalid Value", "Time",
                      MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }

            //If Time out of range:
            if (Convert.ToDouble(pBox.Text) < 1 || Convert.ToDouble(pBox.Text) > 30)
            {
                // Out-of-range values such as 0 or 45 only trigger a message. The text stays, and
                // discovery() will use it.
                MessageBox.Show("Value out of range (1-30)", "Time",
                      MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /**********************************************************************
        API Name	: LabelWriting
        Description	: write labels
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// write a label
        /// </summary>
        /// <param name="value">info to write in the label</param>
        /// <param name="label">info about the label</param>
        private void LabelWriting(string value, Label label)
        {
            // Called from the worker thread during discovery. Invoke re-runs this method on the
            // form's thread, and any exception from Invoke, such as after the form has closed, is
            // swallowed.
            if (label.InvokeRequired)
            {
                WriteLabel d = new WriteLabel(LabelWriting);
                try
                {
                    this.Invoke(d, new object[] { value, label });
                }
                catch
                { }
            }
            else
                label.Text = value;
        }

        /**********************************************************************
        API Name	: TreeviewAdding
        Description	: write side by threeview
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// write side by threeview
        /// </summary>
        /// <param name="treeNodeChild">info about the side (child treeview)</param>
        /// <param name="treeNodeParent">info about the side (parent treeview)</param>
        /// <param name="treeNodeMeshLiteParent">nodeMeshLite</param>
        /// <param name="aTreeview">info about the threeview</param>
        private void TreeviewAdding(TreeNode treeNodeChild, TreeNode treeNodeParent, nodeMeshLite treeNodeMeshLiteParent, TreeView aTreeview)
        {
            // Marshals according to the given view's InvokeRequired; the node itself goes under
            // treeNodeParent, wherever that node lives.
            if (aTreeview.InvokeRequired)
            {
                AddTreeview d = new AddTreeview(TreeviewAdding);
                try
                {
                    this.Invoke(d, new object[] { treeNodeChild, treeNodeParent, treeNodeMeshLiteParent, aTreeview });
                }
                catch
                { }
            }
            else
            {
                // The new node becomes atreenode, which populateTreeView passes down as the parent
                // of the next level.
                atreenode = treeNodeParent.Nodes.Add(treeNodeMeshLiteParent.getClientIDForTreeview());
                // Yellow marks incomplete data: an all-zero serial, or any of module "5", power
                // mode "7", wake-up 0 or the dash firmware. This matches the Information
                // Incomplete legend box.
                if (treeNodeMeshLiteParent.getSerialNumber()[0] == 0 && treeNodeMeshLiteParent.getSerialNumber()[1] == 0 && treeNodeMeshLiteParent.getSerialNumber()[2] == 0 && treeNodeMeshLiteParent.getSerialNumber()[3] == 0 && treeNodeMeshLiteParent.getSerialNumber()[4] == 0 && treeNodeMeshLiteParent.getSerialNumber()[5] == 0 && treeNodeMeshLiteParent.getSerialNumber()[6] == 0 && treeNodeMeshLiteParent.getSerialNumber()[7] == 0 && treeNodeMeshLiteParent.getSerialNumber()[8] == 0 && treeNodeMeshLiteParent.getSerialNumber()[9] == 0 && treeNodeMeshLiteParent.getSerialNumber()[10] == 0 || (treeNodeMeshLiteParent.getModuleType() == "5" || treeNodeMeshLiteParent.getLowPowerMode() == "7" || treeNodeMeshLiteParent.getPeriodicWakeup() == 0 || treeNodeMeshLiteParent.getFirmwareVersion() == "------------------"))
                {
                    atreenode.BackColor = Color.Yellow;
                }
                else
                {
                    // Otherwise routers ("1") are light blue and end devices ("0") light grey; any
                    // other type keeps the default colour.
                    switch (treeNodeMeshLiteParent.getModuleType())
                    {
                        case "1":
                            atreenode.BackColor = Color.LightBlue;//COLOR FOR ROUTER
                            break;
                        case "0":
                            atreenode.BackColor = Color.LightGray;//COLOR FOR END DEVICE
                            break;
                    }
                }
                // Attaches the menu built just before the call, so each node keeps its own menu.
                atreenode.ContextMenuStrip = menu;
            }
        }

        /**********************************************************************
        API Name	: TreeviewStarting_NetDiscovered
        Description	: write in top side
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// write in top side
        /// </summary>
        /// <param name="aTreeview">info about the threeview</param>
        private void TreeviewStarting_NetDiscovered(TreeView aTreeview)
        {
            // Starts the left view: clear it, call BeginUpdate, add the coordinator root.
            // TreeviewFinishing must follow with EndUpdate.
            if (aTreeview.InvokeRequired)
            {
                StartTreeview_NetDiscovered d = new StartTreeview_NetDiscovered(TreeviewStarting_NetDiscovered);
                try
                {
                    this.Invoke(d, new object[] { aTreeview });
                }
                catch
                { }
            }
            else
            {
                aTreeview.Nodes.Clear();
                aTreeview.BeginUpdate();
                // The root's text comes from netDiscovered, which discovery() sets before this
                // call.
                atreenode = aTreeview.Nodes.Add(netDiscovered.get().getClientIDForTreeview());
                // Same yellow test as TreeviewAdding. A complete coordinator is light pink,
                // matching the Coordinator legend box.
                if (netDiscovered.get().getSerialNumber()[0] == 0 && netDiscovered.get().getSerialNumber()[1] == 0 && netDiscovered.get().getSerialNumber()[2] == 0 && netDiscovered.get().getSerialNumber()[3] == 0 && netDiscovered.get().getSerialNumber()[4] == 0 && netDiscovered.get().getSerialNumber()[5] == 0 && netDiscovered.get().getSerialNumber()[6] == 0 && netDiscovered.get().getSerialNumber()[7] == 0 && netDiscovered.get().getSerialNumber()[8] == 0 && netDiscovered.get().getSerialNumber()[9] == 0 && netDiscovered.get().getSerialNumber()[10] == 0 || (netDiscovered.get().getModuleType() == "5" || netDiscovered.get().getLowPowerMode() == "7" || netDiscovered.get().getPeriodicWakeup() == 0 || netDiscovered.get().getFirmwareVersion() == "------------------"))
                {
                    atreenode.BackColor = Color.Yellow;
                }
                else
                {
                    atreenode.BackColor = Color.LightPink;//COLOR FOR COORDINATOR
                }
                atreenode.ContextMenuStrip = menu;
            }
        }

        /**********************************************************************
        API Name	: TreeviewStarting_NetFromFile
        Description	: write in top side
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// write in top side
        /// </summary>
        /// <param name="aTreeview">info about the threeview</param>
        private void TreeviewStarting_NetFromFile(TreeView aTreeview)
        {
            if (aTreeview.InvokeRequired)
            {
                StartTreeview_NetFromFile d = new StartTreeview_NetFromFile(TreeviewStarting_NetFromFile);
                try
                {
                    this.Invoke(d, new object[] { aTreeview });
                }
                catch
                { }
            }
            else
            {
                // Same steps as the discovered variant, using netFromFile and whichever view is
                // passed, which is the right view.
                aTreeview.Nodes.Clear();
                aTreeview.BeginUpdate();
                atreenode = aTreeview.Nodes.Add(netFromFile.get().getClientIDForTreeview());
                if (netFromFile.get().getSerialNumber()[0] == 0 && netFromFile.get().getSerialNumber()[1] == 0 && netFromFile.get().getSerialNumber()[2] == 0 && netFromFile.get().getSerialNumber()[3] == 0 && netFromFile.get().getSerialNumber()[4] == 0 && netFromFile.get().getSerialNumber()[5] == 0 && netFromFile.get().getSerialNumber()[6] == 0 && netFromFile.get().getSerialNumber()[7] == 0 && netFromFile.get().getSerialNumber()[8] == 0 && netFromFile.get().getSerialNumber()[9] == 0 && netFromFile.get().getSerialNumber()[10] == 0 || (netFromFile.get().getModuleType() == "5" || netFromFile.get().getLowPowerMode() == "7" || netFromFile.get().getPeriodicWakeup() == 0 || netFromFile.get().getFirmwareVersion() == "------------------"))
                {
                    atreenode.BackColor = Color.Yellow;
                }
                else
                {
                    atreenode.BackColor = Color.LightPink;//COLOR FOR COORDINATOR
                }
                atreenode.ContextMenuStrip = menu;
            }
        }

        /**********************************************************************
        API Name	: TreeviewFinishing
        Description	: write in top side
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// write in top side
        /// </summary>
        /// <param name="aTreeview">info about the threeview</param>
        private void TreeviewFinishing(TreeView aTreeview)
        {
            if (aTreeview.InvokeRequired)
            {
                FinishTreeview d = new FinishTreeview(TreeviewFinishing);
                try
                {
                    this.Invoke(d, new object[] { aTreeview });
                }
                catch
                { }
            }
            else
            {
                // EndUpdate closes the BeginUpdate made in TreeviewStarting_* and lets the view
                // repaint; ExpandAll then opens every level.
                aTreeview.EndUpdate();
                aTreeview.ExpandAll();
            }
        }

        /**********************************************************************
        API Name	: TreeviewClearing
        Description	: clear treeview
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// clear treeview
        /// </summary>
        /// <param name="aTreeview">info about the threeview</param>
        private void TreeviewClearing(TreeView aTreeview)
        {
            if (aTreeview.InvokeRequired)
            {
                ClearTreeview d = new ClearTreeview(TreeviewClearing);
                try
                {
                    this.Invoke(d, new object[] { aTreeview });
                }
                catch
                { }
            }
            else
            {
                // Used by the failure branches to drop a stale tree.
                aTreeview.Nodes.Clear();
            }
        }

        /**********************************************************************
        API Name	: BarWriting
        Description	: write the progressBar
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// write the progressBar
        /// </summary>
        /// <param name="value">info to write in the progressBar</param>
        /// <param name="progbar">info about the label</param>
        private void BarWriting(int value, ProgressBar progbar)
        {
            if (progbar.InvokeRequired)
            {
                WriteBar d = new WriteBar(BarWriting);
                try
                {
                    this.Invoke(d, new object[] { value, progbar });
                }
                catch
                { }
            }
            else
            {
                // The value must lie within the bar's 0-100 range. StartDiscovery's j * 100 / i
                // stays inside it because j never exceeds i.
                progbar.Value = value;
            }
        }

        /**********************************************************************
        API Name	: LevelWriting
        Description	: write the Level
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// write the Level
        /// </summary>
        /// <param name="value">info to write in the Level label</param>
        /// <param name="label">info about the label</param>
        private void LevelWriting(string value, Label label)
        {
            // Same marshalling pattern as LabelWriting, used for LbLevel.
            if (label.InvokeRequired)
            {
                WriteLevel d = new WriteLevel(LevelWriting);
                try
                {
                    this.Invoke(d, new object[] { value, label });
                }
                catch
                { }
            }
            else
                label.Text = value;
        }

        /**********************************************************************
        API Name	: TextBoxEnabling
        Description	: Enable a TextBox
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Enable/Disable a TextBox
        /// </summary>
        /// <param name="pIsEnable">info about the enabling (true = enable) (false = disable)</param>
        /// <param name="pTB">info about the label</param>
        private void TextBoxEnabling(bool pIsEnable, TextBox pTB)
        {
            // Same marshalling pattern, for a text box's Enabled state.
            if (pTB.InvokeRequired)
            {
                EnableTextBox d = new EnableTextBox(TextBoxEnabling);
                try
                {
                    this.Invoke(d, new object[] { pIsEnable, pTB });
                }
                catch
                { }
            }
            else
                pTB.Enabled = pIsEnable;
        }

        /**********************************************************************
        API Name	: ButtonEnabling
        Description	: Enable a Button
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Enable/Disable a Button
        /// </summary>
        /// <param name="pIsEnable">info about the enabling (true = enable) (false = disable)</param>
        /// <param name="pBt">info about the Button</param>
        private void ButtonEnabling(bool pIsEnable, Button pBt)
        {
            // Works from either thread: on the UI thread it sets Enabled directly, otherwise it
            // re-runs itself through Invoke.
            if (pBt.InvokeRequired)
            {
                EnableButton d = new EnableButton(ButtonEnabling);
                try
                {
                    this.Invoke(d, new object[] { pIsEnable, pBt });
                }
                catch
                { }
            }
            else
                pBt.Enabled = pIsEnable;
        }

        /**********************************************************************
        API Name	: ButtonVisibling
        Description	: Visible a Button
        Date	    : 11 oct 2013
        Notes		: none
        **********************************************************************/
        /// <summary>
        /// Visible/Invisible a Button
        /// </summary>
        /// <param name="pIsVisible">info about the visibility (true = visible) (false = invisible)</param>
        /// <param name="pBt">info about the Button</param>
        private void ButtonVisibling(bool pIsVisible, Button pBt)
        {
            // Used only for the Abort button, which is shown during discovery and hidden
            // afterwards.
            if (pBt.InvokeRequired)
            {
                VisibleButton d = new VisibleButton(ButtonVisibling);
                try
                {
                    this.Invoke(d, new object[] { pIsVisible, pBt });
                }
                catch
                { }
            }
            else
                pBt.Visible = pIsVisible;
        }

        /// <summary>
	    /// Clean up any resources being used.
	    /// </summary>
	    protected override void Dispose( bool disposing )
	    {
		    // Disposes only the designer's components. The child windows and the serial manager
		    // are not touched here.
		    if( disposing && components != null)
		    {
			    components.Dispose();
		    }
		    base.Dispose( disposing );
	    }

        /// <summary>
        /// IT IS A METHOD USED BY VISUAL STUDIO .NET TO GENERATE THE INTERFACE FOR THIS WINDOW
        /// </summary>
	    private void InitializeComponent()
	    {
            this.treeViewLeft = new System.Windows.Forms.TreeView();
            this.treeViewRight = new System.Windows.Forms.TreeView();
            this.tbEndDeviceNotSleeping = new System.Windows.Forms.TextBox();
            this.tbInformationIncomplete = new System.Windows.Forms.TextBox();
            this.tbCoordinator = new System.Windows.Forms.TextBox();
            this.tbRouter = new System.Windows.Forms.TextBox();
            this.tbTime = new System.Windows.Forms.TextBox();
            this.lbTime = new System.Windows.Forms.Label();
            this.lbSeconds = new System.Windows.Forms.Label();
            this.bStartDiscovery = new System.Windows.Forms.Button();
            this.bSaveTopology = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.bLoadTopology = new System.Windows.Forms.Button();
            this.groupBoxleft = new System.Windows.Forms.GroupBox();
            this.labelNetworkPeriodSx = new System.Windows.Forms.Label();
            this.labelChannelSx = new System.Windows.Forms.Label();
            this.lbDevicesNotRespondingLeft = new System.Windows.Forms.Label();
            this.labelPANIDSx = new System.Windows.Forms.Label();
            this.lbDevicesDiscoveredLeft = new System.Windows.Forms.Label();
            this.labelChannelDx = new System.Windows.Forms.Label();
            this.labelPANIDDx = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.LbLevel = new System.Windows.Forms.Label();
            this.groupBoxRight = new System.Windows.Forms.GroupBox();
            this.labelNetworkPeriodDx = new System.Windows.Forms.Label();
            this.lbDevicesNotRespondingRight = new System.Windows.Forms.Label();
            this.lbDevicesDiscoveredRight = new System.Windows.Forms.Label();
            this.bAbortDiscovery = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.bSaveReport = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.bSaveCommands = new System.Windows.Forms.Button();
            this.bLoadCommands = new System.Windows.Forms.Button();
            this.bSendCommands = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.bClearCommands = new System.Windows.Forms.Button();
            this.bLoadReport = new System.Windows.Forms.Button();
            this.bClearReport = new System.Windows.Forms.Button();
            this.groupBoxleft.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewLeft
            // 
            this.treeViewLeft.BackColor = System.Drawing.SystemColors.ControlLight;
            this.treeViewLeft.Location = new System.Drawing.Point(30, 25);
            this.treeViewLeft.Name = "treeViewLeft";
            this.treeViewLeft.Size = new System.Drawing.Size(346, 415);
            this.treeViewLeft.TabIndex = 4;
            // 
            // treeViewRight
            // 
            this.treeViewRight.BackColor = System.Drawing.SystemColors.ControlLight;
            this.treeViewRight.Location = new System.Drawing.Point(567, 25);
            this.treeViewRight.Name = "treeViewRight";
            this.treeViewRight.Size = new System.Drawing.Size(346, 415);
            this.treeViewRight.TabIndex = 6;
            // 
            // tbEndDeviceNotSleeping
            // 
            this.tbEndDeviceNotSleeping.BackColor = System.Drawing.Color.LightGray;
            this.tbEndDeviceNotSleeping.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEndDeviceNotSleeping.ForeColor = System.Drawing.Color.Black;
            this.tbEndDeviceNotSleeping.Location = new System.Drawing.Point(396, 78);
            this.tbEndDeviceNotSleeping.Name = "tbEndDeviceNotSleeping";
            this.tbEndDeviceNotSleeping.Size = new System.Drawing.Size(150, 20);
            this.tbEndDeviceNotSleeping.TabIndex = 25;
            this.tbEndDeviceNotSleeping.Text = "End Device";
            this.tbEndDeviceNotSleeping.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbInformationIncomplete
            // 
            this.tbInformationIncomplete.BackColor = System.Drawing.Color.Yellow;
            this.tbInformationIncomplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInformationIncomplete.ForeColor = System.Drawing.Color.Black;
            this.tbInformationIncomplete.Location = new System.Drawing.Point(396, 124);
            this.tbInformationIncomplete.Multiline = true;
            this.tbInformationIncomplete.Name = "tbInformationIncomplete";
            this.tbInformationIncomplete.Size = new System.Drawing.Size(150, 20);
            this.tbInformationIncomplete.TabIndex = 24;
            this.tbInformationIncomplete.Text = "Information Incomplete";
            this.tbInformationIncomplete.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbCoordinator
            // 
            this.tbCoordinator.BackColor = System.Drawing.Color.LightPink;
            this.tbCoordinator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCoordinator.ForeColor = System.Drawing.Color.Black;
            this.tbCoordinator.Location = new System.Drawing.Point(396, 25);
            this.tbCoordinator.Name = "tbCoordinator";
            this.tbCoordinator.Size = new System.Drawing.Size(150, 20);
            this.tbCoordinator.TabIndex = 20;
            this.tbCoordinator.Text = "Coordinator";
            this.tbCoordinator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbRouter
            // 
            this.tbRouter.BackColor = System.Drawing.Color.LightBlue;
            this.tbRouter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRouter.ForeColor = System.Drawing.Color.Black;
            this.tbRouter.Location = new System.Drawing.Point(396, 52);
            this.tbRouter.Name = "tbRouter";
            this.tbRouter.Size = new System.Drawing.Size(150, 20);
            this.tbRouter.TabIndex = 21;
            this.tbRouter.Text = "Router";
            this.tbRouter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbTime
            // 
            this.tbTime.Location = new System.Drawing.Point(28, 466);
            this.tbTime.MaxLength = 2;
            this.tbTime.Name = "tbTime";
            this.tbTime.Size = new System.Drawing.Size(38, 20);
            this.tbTime.TabIndex = 26;
            this.tbTime.Text = "1";
            this.tbTime.TextChanged += new System.EventHandler(this.textBoxTime_TextChanged);
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(33, 450);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(68, 13);
            this.lbTime.TabIndex = 27;
            this.lbTime.Text = "Waiting time ";
            // 
            // lbSeconds
            // 
            this.lbSeconds.AutoSize = true;
            this.lbSeconds.Location = new System.Drawing.Point(72, 469);
            this.lbSeconds.Name = "lbSeconds";
            this.lbSeconds.Size = new System.Drawing.Size(33, 13);
            this.lbSeconds.TabIndex = 28;
            this.lbSeconds.Text = "[sec.]";
            // 
            // bStartDiscovery
            // 
            this.bStartDiscovery.Location = new System.Drawing.Point(169, 462);
            this.bStartDiscovery.Name = "bStartDiscovery";
            this.bStartDiscovery.Size = new System.Drawing.Size(89, 24);
            this.bStartDiscovery.TabIndex = 29;
            this.bStartDiscovery.Text = "Start Discovery";
            this.bStartDiscovery.UseVisualStyleBackColor = true;
            this.bStartDiscovery.Click += new System.EventHandler(this.bStartDiscovery_Click);
            // 
            // bSaveTopology
            // 
            this.bSaveTopology.Location = new System.Drawing.Point(286, 462);
            this.bSaveTopology.Name = "bSaveTopology";
            this.bSaveTopology.Size = new System.Drawing.Size(89, 24);
            this.bSaveTopology.TabIndex = 30;
            this.bSaveTopology.Text = "Save";
            this.bSaveTopology.UseVisualStyleBackColor = true;
            this.bSaveTopology.Click += new System.EventHandler(this.bSaveTopology_Click);
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(426, 462);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(89, 24);
            this.bClose.TabIndex = 31;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // bLoadTopology
            // 
            this.bLoadTopology.Location = new System.Drawing.Point(696, 463);
            this.bLoadTopology.Name = "bLoadTopology";
            this.bLoadTopology.Size = new System.Drawing.Size(89, 24);
            this.bLoadTopology.TabIndex = 32;
            this.bLoadTopology.Text = "Load";
            this.bLoadTopology.UseVisualStyleBackColor = true;
            this.bLoadTopology.Click += new System.EventHandler(this.bLoadTopology_Click);
            // 
            // groupBoxleft
            // 
            this.groupBoxleft.Controls.Add(this.labelNetworkPeriodSx);
            this.groupBoxleft.Controls.Add(this.labelChannelSx);
            this.groupBoxleft.Controls.Add(this.lbDevicesNotRespondingLeft);
            this.groupBoxleft.Controls.Add(this.labelPANIDSx);
            this.groupBoxleft.Controls.Add(this.lbDevicesDiscoveredLeft);
            this.groupBoxleft.Location = new System.Drawing.Point(75, 517);
            this.groupBoxleft.Name = "groupBoxleft";
            this.groupBoxleft.Size = new System.Drawing.Size(246, 118);
            this.groupBoxleft.TabIndex = 33;
            this.groupBoxleft.TabStop = false;
            this.groupBoxleft.Text = "Summary";
            // 
            // labelNetworkPeriodSx
            // 
            this.labelNetworkPeriodSx.AutoSize = true;
            this.labelNetworkPeriodSx.Location = new System.Drawing.Point(6, 55);
            this.labelNetworkPeriodSx.Name = "labelNetworkPeriodSx";
            this.labelNetworkPeriodSx.Size = new System.Drawing.Size(0, 13);
            this.labelNetworkPeriodSx.TabIndex = 20;
            // 
            // labelChannelSx
            // 
            this.labelChannelSx.AutoSize = true;
            this.labelChannelSx.Location = new System.Drawing.Point(6, 35);
            this.labelChannelSx.Name = "labelChannelSx";
            this.labelChannelSx.Size = new System.Drawing.Size(0, 13);
            this.labelChannelSx.TabIndex = 19;
            // 
            // lbDevicesNotRespondingLeft
            // 
            this.lbDevicesNotRespondingLeft.AutoSize = true;
            this.lbDevicesNotRespondingLeft.Location = new System.Drawing.Point(6, 95);
            this.lbDevicesNotRespondingLeft.Name = "lbDevicesNotRespondingLeft";
            this.lbDevicesNotRespondingLeft.Size = new System.Drawing.Size(0, 13);
            this.lbDevicesNotRespondingLeft.TabIndex = 1;
            // 
            // labelPANIDSx
            // 
            this.labelPANIDSx.AutoSize = true;
            this.labelPANIDSx.Location = new System.Drawing.Point(6, 15);
            this.labelPANIDSx.Name = "labelPANIDSx";
            this.labelPANIDSx.Size = new System.Drawing.Size(0, 13);
            this.labelPANIDSx.TabIndex = 18;
            // 
            // lbDevicesDiscoveredLeft
            // 
            this.lbDevicesDiscoveredLeft.AutoSize = true;
            this.lbDevicesDiscoveredLeft.Location = new System.Drawing.Point(6, 75);
            this.lbDevicesDiscoveredLeft.Name = "lbDevicesDiscoveredLeft";
            this.lbDevicesDiscoveredLeft.Size = new System.Drawing.Size(0, 13);
            this.lbDevicesDiscoveredLeft.TabIndex = 0;
            // 
            // labelChannelDx
            // 
            this.labelChannelDx.AutoSize = true;
            this.labelChannelDx.Location = new System.Drawing.Point(6, 35);
            this.labelChannelDx.Name = "labelChannelDx";
            this.labelChannelDx.Size = new System.Drawing.Size(0, 13);
            this.labelChannelDx.TabIndex = 38;
            // 
            // labelPANIDDx
            // 
            this.labelPANIDDx.AutoSize = true;
            this.labelPANIDDx.Location = new System.Drawing.Point(6, 15);
            this.labelPANIDDx.Name = "labelPANIDDx";
            this.labelPANIDDx.Size = new System.Drawing.Size(0, 13);
            this.labelPANIDDx.TabIndex = 39;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(336, 560);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(272, 23);
            this.progressBar.TabIndex = 34;
            // 
            // LbLevel
            // 
            this.LbLevel.AutoSize = true;
            this.LbLevel.Location = new System.Drawing.Point(446, 535);
            this.LbLevel.Name = "LbLevel";
            this.LbLevel.Size = new System.Drawing.Size(56, 13);
            this.LbLevel.TabIndex = 35;
            this.LbLevel.Text = "Status Bar";
            // 
            // groupBoxRight
            // 
            this.groupBoxRight.Controls.Add(this.labelNetworkPeriodDx);
            this.groupBoxRight.Controls.Add(this.labelChannelDx);
            this.groupBoxRight.Controls.Add(this.labelPANIDDx);
            this.groupBoxRight.Controls.Add(this.lbDevicesNotRespondingRight);
            this.groupBoxRight.Controls.Add(this.lbDevicesDiscoveredRight);
            this.groupBoxRight.Location = new System.Drawing.Point(625, 517);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(246, 118);
            this.groupBoxRight.TabIndex = 36;
            this.groupBoxRight.TabStop = false;
            this.groupBoxRight.Text = "Summary";
            // 
            // labelNetworkPeriodDx
            // 
            this.labelNetworkPeriodDx.AutoSize = true;
            this.labelNetworkPeriodDx.Location = new System.Drawing.Point(6, 55);
            this.labelNetworkPeriodDx.Name = "labelNetworkPeriodDx";
            this.labelNetworkPeriodDx.Size = new System.Drawing.Size(0, 13);
            this.labelNetworkPeriodDx.TabIndex = 42;
            // 
            // lbDevicesNotRespondingRight
            // 
            this.lbDevicesNotRespondingRight.AutoSize = true;
            this.lbDevicesNotRespondingRight.Location = new System.Drawing.Point(6, 95);
            this.lbDevicesNotRespondingRight.Name = "lbDevicesNotRespondingRight";
            this.lbDevicesNotRespondingRight.Size = new System.Drawing.Size(0, 13);
            this.lbDevicesNotRespondingRight.TabIndex = 41;
            // 
            // lbDevicesDiscoveredRight
            // 
            this.lbDevicesDiscoveredRight.AutoSize = true;
            this.lbDevicesDiscoveredRight.Location = new System.Drawing.Point(6, 75);
            this.lbDevicesDiscoveredRight.Name = "lbDevicesDiscoveredRight";
            this.lbDevicesDiscoveredRight.Size = new System.Drawing.Size(0, 13);
            this.lbDevicesDiscoveredRight.TabIndex = 40;
            // 
            // bAbortDiscovery
            // 
            this.bAbortDiscovery.Location = new System.Drawing.Point(426, 376);
            this.bAbortDiscovery.Name = "bAbortDiscovery";
            this.bAbortDiscovery.Size = new System.Drawing.Size(89, 24);
            this.bAbortDiscovery.TabIndex = 37;
            this.bAbortDiscovery.Text = "Abort Discovery";
            this.bAbortDiscovery.UseVisualStyleBackColor = true;
            this.bAbortDiscovery.Click += new System.EventHandler(this.bAbortDiscovery_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.WindowText;
            this.richTextBox1.ForeColor = System.Drawing.SystemColors.Window;
            this.richTextBox1.Location = new System.Drawing.Point(929, 25);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(252, 227);
            this.richTextBox1.TabIndex = 39;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            // 
            // bSaveReport
            // 
            this.bSaveReport.Location = new System.Drawing.Point(929, 259);
            this.bSaveReport.Name = "bSaveReport";
            this.bSaveReport.Size = new System.Drawing.Size(68, 21);
            this.bSaveReport.TabIndex = 40;
            this.bSaveReport.Text = "Save Log";
            this.bSaveReport.UseVisualStyleBackColor = true;
            this.bSaveReport.Click += new System.EventHandler(this.bSaveReport_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(929, 319);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(252, 108);
            this.listBox1.TabIndex = 41;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // bSaveCommands
            // 
            this.bSaveCommands.Location = new System.Drawing.Point(929, 433);
            this.bSaveCommands.Name = "bSaveCommands";
            this.bSaveCommands.Size = new System.Drawing.Size(95, 21);
            this.bSaveCommands.TabIndex = 42;
            this.bSaveCommands.Text = "Save Commands";
            this.bSaveCommands.UseVisualStyleBackColor = true;
            this.bSaveCommands.Click += new System.EventHandler(this.bSaveCommands_Click);
            // 
            // bLoadCommands
            // 
            this.bLoadCommands.Location = new System.Drawing.Point(929, 459);
            this.bLoadCommands.Name = "bLoadCommands";
            this.bLoadCommands.Size = new System.Drawing.Size(95, 21);
            this.bLoadCommands.TabIndex = 43;
            this.bLoadCommands.Text = "Load Commands";
            this.bLoadCommands.UseVisualStyleBackColor = true;
            this.bLoadCommands.Click += new System.EventHandler(this.bLoadCommands_Click);
            // 
            // bSendCommands
            // 
            this.bSendCommands.Location = new System.Drawing.Point(1086, 433);
            this.bSendCommands.Name = "bSendCommands";
            this.bSendCommands.Size = new System.Drawing.Size(95, 21);
            this.bSendCommands.TabIndex = 44;
            this.bSendCommands.Text = "Send Commands";
            this.bSendCommands.UseVisualStyleBackColor = true;
            this.bSendCommands.Click += new System.EventHandler(this.bSendCommands_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(929, 555);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(83, 17);
            this.checkBox1.TabIndex = 45;
            this.checkBox1.Text = "Work offline";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.check1_Click);
            // 
            // bClearCommands
            // 
            this.bClearCommands.Location = new System.Drawing.Point(1086, 460);
            this.bClearCommands.Name = "bClearCommands";
            this.bClearCommands.Size = new System.Drawing.Size(95, 21);
            this.bClearCommands.TabIndex = 46;
            this.bClearCommands.Text = "Clear Commands";
            this.bClearCommands.UseVisualStyleBackColor = true;
            this.bClearCommands.Click += new System.EventHandler(this.bClearCommands_Click);
            // 
            // bLoadReport
            // 
            this.bLoadReport.Location = new System.Drawing.Point(1021, 259);
            this.bLoadReport.Name = "bLoadReport";
            this.bLoadReport.Size = new System.Drawing.Size(68, 21);
            this.bLoadReport.TabIndex = 47;
            this.bLoadReport.Text = "Load Log";
            this.bLoadReport.UseVisualStyleBackColor = true;
            this.bLoadReport.Click += new System.EventHandler(this.bLoadReport_Click);
            // 
            // bClearReport
            // 
            this.bClearReport.Location = new System.Drawing.Point(1113, 259);
            this.bClearReport.Name = "bClearReport";
            this.bClearReport.Size = new System.Drawing.Size(68, 21);
            this.bClearReport.TabIndex = 48;
            this.bClearReport.Text = "Clear Log";
            this.bClearReport.UseVisualStyleBackColor = true;
            this.bClearReport.Click += new System.EventHandler(this.bClearReport_Click);
            // 
            // TopologyDiscoveryMLWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1209, 659);
            this.Controls.Add(this.bClearReport);
            this.Controls.Add(this.bLoadReport);
            this.Controls.Add(this.bClearCommands);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.bSendCommands);
            this.Controls.Add(this.bLoadCommands);
            this.Controls.Add(this.bSaveCommands);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.bSaveReport);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.bAbortDiscovery);
            this.Controls.Add(this.groupBoxRight);
            this.Controls.Add(this.LbLevel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.groupBoxleft);
            this.Controls.Add(this.bLoadTopology);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bSaveTopology);
            this.Controls.Add(this.bStartDiscovery);
            this.Controls.Add(this.lbSeconds);
            this.Controls.Add(this.lbTime);
            this.Controls.Add(this.tbTime);
            this.Controls.Add(this.tbEndDeviceNotSleeping);
            this.Controls.Add(this.tbInformationIncomplete);
            this.Controls.Add(this.tbCoordinator);
            this.Controls.Add(this.tbRouter);
            this.Controls.Add(this.treeViewRight);
            this.Controls.Add(this.treeViewLeft);
            this.Name = "TopologyDiscoveryMLWin";
            this.Text = "Network Discovery Tool";
            this.Load += new System.EventHandler(this.NetworkDiscoveryWinML_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NetworkDiscoveryWinML_FormClosing);
            this.groupBoxleft.ResumeLayout(false);
            this.groupBoxleft.PerformLayout();
            this.groupBoxRight.ResumeLayout(false);
            this.groupBoxRight.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
