/*
 * Event handlers for the network discovery window. The first one loads a saved ZigBee topology
 * from an XML file, shows its summary in labels and rebuilds treeView2 from the root. It also
 * gives the root node a context menu of node details and command items. Other handlers keep a
 * command list in listBox1, which can be saved, loaded, pruned and replayed through
 * bSendCommand_Click, which routes each entry by its first word. Handlers share the form fields
 * netFromFile, treeNode2, menu3, send_command and the Enabled state of the buttons. FormClosing
 * reads that state to refuse closing while a load is running.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Common;

namespace ZigBeeCommissioning
{
    public partial class NetDiscWin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Disables the Load, Start, Save and Close buttons before the dialog opens. Every exit
        /// path below turns them back on: cancel, parse failure, null root and normal completion.
        /// </summary>
        private void bLoad_Click(object sender, System.EventArgs e)
        {
            this.bLoad.Enabled = false;
            this.bStart.Enabled = false;
            this.bSave.Enabled = false;
            // While this button is disabled, NetDiscWin_FormClosing cancels any close that is not
            // a Windows shutdown. The window therefore cannot be closed during a load.
            this.bCloseNetDiscWin.Enabled = false;

            //Load the topology from a XML formatted file

            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "xml files (*.xml)|*.xml";
            f.FilterIndex = 2;
            f.RestoreDirectory = true;
            f.Title = "Load the Network Topology from a XML formatted file";

            try
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // FileInfo splits the chosen path into directory and file name, because
                    // XmlReadFromFile takes the two separately.
                    FileInfo Fi = new FileInfo(f.FileName);
                    String path = Fi.DirectoryName;
                    String name = Fi.Name;

                    // Parses the file and stores the resulting tree in netFromFile. Any exception
                    // thrown here or in the label updates below is handled by the catch block,
                    // which shows the invalid-file warning.
                    ZentaNex.SOURCE.CommonCommissioning.XmlReadFromFile e1 = new ZentaNex.SOURCE.CommonCommissioning.XmlReadFromFile(name, path);
                    e1.readFileXml(e1.getPath());
                    netFromFile = e1.getGenealogicTree();
                    // The summary labels are filled from the loaded tree before treeView2 is
                    // rebuilt.
                    this.labelPANIDDx.Text = "PAN-ID: " + netFromFile.get_panIdString();
                    this.labelChannelDx.Text = "Channel: " + netFromFile.get_currentChannelString();
                    this.labelDiscoveredDx.Text = "Devices discovered: " + netFromFile.countNode();
                    this.labelNotRespondingDx.Text = "Devices not responding: " + netFromFile.countNodeNotRil();
                }
                else
                {
                    // On a cancelled dialog, the buttons are restored and the method returns, so
                    // treeView2 and netFromFile keep their previous contents.
                    bLoad.Enabled = true;
                    bStart.Enabled = true;
                    bSave.Enabled = true;
                    bCloseNetDiscWin.Enabled = true;
                    return;
                }
            }
            catch
            {
                // Every exception is reported with the same warning, whatever its cause, and the
                // buttons are restored before returning.
                System.Windows.Forms.MessageBox.Show("WARNING: invalid topology file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bLoad.Enabled = true;
                bStart.Enabled = true;
                bSave.Enabled = true;
                bCloseNetDiscWin.Enabled = true;
                return;
            }

            // A tree with no root restores the buttons and stops. The labels above were already
            // updated, but treeView2 keeps its old nodes.
            TreeNodeZigBee root = netFromFile.get();
            if (root == null)
            {
                bLoad.Enabled = true;
                bStart.Enabled = true;
                bSave.Enabled = true;
                bCloseNetDiscWin.Enabled = true;
                return;
            }

            #region context menu treeView2
            // A new menu is built on each load. It holds the root's details, then command items
            // whose text embeds the root's network address. It is attached only to the root node
            // below.
            this.menu3 = new System.Windows.Forms.ContextMenuStrip();

            System.Windows.Forms.ToolStripMenuItem m3 = new ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem r3 = new ToolStripMenuItem();
            // r3 and f3 are bold header rows with no Click handler, so they only separate the
            // information section from the command section.
            r3.Text = "------  NODE INFORMATION  ------";
            r3.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
            r3.BackColor = System.Drawing.Color.LightBlue;
            // The detail rows are plain items with no Click handler; they only display the root's
            // values and the PAN ID of the loaded network.
            m3.Text = "Network address: " + root.getNetAddressString();
            m3.BackColor = System.Drawing.Color.LightBlue;

            System.Windows.Forms.ToolStripMenuItem b3 = new ToolStripMenuItem();
            b3.Text = "Type of device: " + root.getType();
            b3.BackColor = System.Drawing.Color.LightBlue;
            System.Windows.Forms.ToolStripMenuItem c3 = new ToolStripMenuItem();
            c3.Text = "MAC address: " + root.getMACAddressString();
            c3.BackColor = System.Drawing.Color.LightBlue;
            System.Windows.Forms.ToolStripMenuItem d3 = new ToolStripMenuItem();
            d3.Text = "Receiver on when idle: " + root.getROWI();
            d3.BackColor = System.Drawing.Color.LightBlue;
            System.Windows.Forms.ToolStripMenuItem e3 = new ToolStripMenuItem();
            e3.Text = "Pan ID: " + netFromFile.get_panIdString();
            e3.BackColor = System.Drawing.Color.LightBlue;

            System.Windows.Forms.ToolStripMenuItem f3 = new ToolStripMenuItem();
            f3.Text = "\n------  COMMANDS  ------";
            f3.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
            f3.BackColor = System.Drawing.Color.LightGray;


            System.Windows.Forms.ToolStripMenuItem h3 = new ToolStripMenuItem();
            h3.Text = "Ping " + root.getNetAddressString();
            h3.BackColor = System.Drawing.Color.LightGray;
            // The handler numbering does not follow the menu order. Ping uses bCommand1_Click,
            // Node-Descriptor uses bCommand2_Click, Active EndPoints uses bCommand5_Click and User
            // Descriptor uses bCommand6_Click.
            h3.Click += new System.EventHandler(bCommand1_Click);


            System.Windows.Forms.ToolStripMenuItem g3 = new ToolStripMenuItem();
            g3.Text = "Node-Descriptor " + root.getNetAddressString();
            g3.BackColor = System.Drawing.Color.LightGray;
            g3.Click += new System.EventHandler(bCommand2_Click);

            System.Windows.Forms.ToolStripMenuItem j3 = new ToolStripMenuItem();
            j3.Text = "Bind/Unbind(From-To) " + root.getNetAddressString();
            j3.BackColor = System.Drawing.Color.LightGray;
            j3.Click += new System.EventHandler(bCommandBindUnbind_Click);

            System.Windows.Forms.ToolStripMenuItem j4 = new ToolStripMenuItem();
            j4.Text = "BindingList " + root.getNetAddressString();
            j4.BackColor = System.Drawing.Color.LightGray;
            j4.Click += new System.EventHandler(bCommandBindingList_Click);

            System.Windows.Forms.ToolStripMenuItem j5 = new ToolStripMenuItem();
            j5.Text = "Bind/Unbind(Table_Entry) " + root.getNetAddressString();
            j5.BackColor = System.Drawing.Color.LightGray;
            j5.Click += new System.EventHandler(bCommandBindUnbindSingle_Click);

            System.Windows.Forms.ToolStripMenuItem i3 = new ToolStripMenuItem();
            i3.Text = "Active EndPoints " + root.getNetAddressString();
            i3.BackColor = System.Drawing.Color.LightGray;
            i3.Click += new System.EventHandler(bCommand5_Click);

            System.Windows.Forms.ToolStripMenuItem icp = new ToolStripMenuItem();
            icp.Text = "User Descriptor " + root.getNetAddressString();
            icp.BackColor = System.Drawing.Color.LightGray;
            icp.Click += new System.EventHandler(bCommand6_Click);

            System.Windows.Forms.ToolStripMenuItem icpq = new ToolStripMenuItem();
            icpq.Text = "PermitJoining " + root.getNetAddressString();
            icpq.BackColor = System.Drawing.Color.LightGray;
            icpq.Click += new System.EventHandler(bPermitJoining_Click);

            System.Windows.Forms.ToolStripMenuItem icpa = new ToolStripMenuItem();
            // This is the only command item whose text carries both the network address and the
            // MAC address, separated by a slash.
            icpa.Text = "LeaveRequest " + root.getNetAddressString() + "/" + root.getMACAddressString();
            icpa.BackColor = System.Drawing.Color.LightGray;
            icpa.Click += new System.EventHandler(bLeave_Click);

            System.Windows.Forms.ToolStripMenuItem icpw = new ToolStripMenuItem();
            icpw.Text = "AFDirectRequest " + root.getNetAddressString();
            icpw.BackColor = System.Drawing.Color.LightGray;
            icpw.Click += new System.EventHandler(bAFDirectReq_Click);


            // Items are added in this order, so the menu shows information first and then
            // commands.
            this.menu3.Items.AddRange(new ToolStripMenuItem[] { r3,m3, b3, c3, d3, e3, f3, h3, g3, i3, icp, j3, j4, j5, icpq, icpa, icpw });
            #endregion

            // The old nodes are removed first. BeginUpdate then suspends repainting until
            // EndUpdate, so the whole tree is drawn once.
            this.treeView2.Nodes.Clear();
            this.treeView2.BeginUpdate();

            //Insert the root's network address in the treeView2
            treeNode2 = this.treeView2.Nodes.Add(root.getNetAddressString());

            // The root is the only node coloured here, which makes it stand out from the nodes
            // added by ChildrenVisit2.
            treeNode2.BackColor = System.Drawing.Color.LightPink;

            if (root == null)
                return;

            treeNode2.ContextMenuStrip = menu3;

            // Add the root to the queue
            Queue queue = new Queue();
            // The queue starts with only the root's network address. ChildrenVisit2 receives it
            // together with the root and its tree node, to add the rest of the topology under
            // treeNode2.
            queue.Enqueue(new QueueElement(root.getNetAddress()));

            // Travel the ZigBee Topology and insert all the Nodes in the TreeView2
            this.ChildrenVisit2(root, this.treeNode2, queue);

            this.treeView2.EndUpdate();
            // ExpandAll runs after EndUpdate so that every level of the rebuilt tree is visible.
            this.treeView2.ExpandAll();
            bLoad.Enabled = true;
            bStart.Enabled = true;
            bSave.Enabled = true;
            bCloseNetDiscWin.Enabled = true;

            // Sending is enabled only when listBox1 holds at least one command. Unlike
            // bLoadCommand_Click, this check ignores the offline flag and the node counts.
            bSendCommand.Enabled = true;
            if (listBox1.Items.Count == 0) bSendCommand.Enabled = false;
        }

        private void NetDiscWin_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closes are refused while bCloseNetDiscWin is disabled, for example during
            // bLoad_Click, unless Windows is shutting down.
            if (!bCloseNetDiscWin.Enabled && e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
                return;
            }

            // DiscoveryClosed is raised with this form as sender and null event arguments, once
            // per close that is allowed.
            DiscoveryClosed(this, null);
        }

        private void NetDiscWin_Load(object sender, EventArgs e)
        {
        }

        private void treeView2_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

        }

        private void label1_Click(object sender, System.EventArgs e)
        {

        }

        private void bCloseNetDiscWin_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void labelSeconds_Click(object sender, System.EventArgs e)
        {

        }

        private void not_detected_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void textBoxTime_TextChanged(object sender, System.EventArgs e)
        {
            // The time box is checked on every keystroke; see GenericTextChanged for the rules.
            GenericTextChanged((TextBox)sender);
        }

        private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Selecting an entry removes it, so clicking a command in the list deletes it.
            this.listBox1.Items.Remove(this.listBox1.SelectedItem);
            // Send stays enabled only if either tree has at least one node and entries remain in
            // the list; otherwise it is disabled.
            if (this.treeView1.GetNodeCount(true) != 0 || this.treeView2.GetNodeCount(true) != 0)
            {
                if (this.listBox1.Items.Count != 0)
                {
                    this.bSendCommand.Enabled = true;
                    return;
                }
            }
            this.bSendCommand.Enabled = false;

        }

        private void check1_Click(object sender, System.EventArgs e)
        {
            // Flips offline on each click. bLoadCommand_Click reads checkoffline instead, so this
            // toggle does not affect that check.
            this.offline = !this.offline;
        }

        private void bSaveCommand_Click(object sender, System.EventArgs e)
        {
            // An empty list is refused with a warning before any dialog opens.
            if (listBox1.Items.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("WARNING: there is not a command list", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog f = new SaveFileDialog();
            f.Filter = "xml files (*.xml)|*.xml";
            f.FilterIndex = 2;
            f.RestoreDirectory = true;
            f.Title = "Save the Command List in a XML formatted file";

            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Memorize the command list
                string[] commands = new string[listBox1.Items.Count];

                // The list is copied in display order, and that order is the order in which
                // bSendCommand_Click replays it.
                for (int j = 0; j < listBox1.Items.Count; j++)
                {
                    commands[j] = listBox1.Items[j].ToString();
                }

                FileInfo Fi = new FileInfo(f.FileName);
                String path = Fi.DirectoryName;
                String name = Fi.Name;

                // XmlSaveCommand receives the commands, file name and directory at construction
                // and is not used again, so the save depends on what its constructor does.
                ZentaNex.SOURCE.CommonCommissioning.XmlSaveCommand e1 = new ZentaNex.SOURCE.CommonCommissioning.XmlSaveCommand(commands, name, path);
            }
        }

        private void bLoadCommand_Click(object sender, System.EventArgs e)
        {
            // The list is cleared before the dialog opens, so cancelling the dialog also leaves
            // the list empty.
            this.listBox1.Items.Clear();

            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "xml files (*.xml)|*.xml";
            f.FilterIndex = 2;
            f.RestoreDirectory = true;
            f.Title = "Load the Command List from a XML formatted file";

            string[] commands;

            try
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    listBox1.Items.Clear();

                    FileInfo Fi = new FileInfo(f.FileName);
                    String path = Fi.DirectoryName;
                    String name = Fi.Name;

                    ZentaNex.SOURCE.CommonCommissioning.XmlReadCommand e1 = new ZentaNex.SOURCE.CommonCommissioning.XmlReadCommand(name, path);
                    // Each string returned by readCommand becomes one list entry, in the order
                    // returned.
                    commands = e1.readCommand(e1.getPath());
                    for (int i = 0; i < commands.Length; i++)
                        this.listBox1.Items.Add(commands[i]);

                    // Send is enabled only when a tree has nodes, the loaded list is not empty and
                    // checkoffline is false.
                    if (this.treeView1.GetNodeCount(true) != 0 || this.treeView2.GetNodeCount(true) != 0)
                    {
                        if (this.listBox1.Items.Count != 0 && !checkoffline)
                        {
                            this.bSendCommand.Enabled = true;
                            return;
                        }
                    }
                    this.bSendCommand.Enabled = false;
                }
                else
                {
                    return;
                }
            }
            catch
            {
                // Any failure while reading or adding the commands is reported as an invalid
                // command list file.
                System.Windows.Forms.MessageBox.Show("WARNING: invalid command list file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        private void bSendCommand_Click(object sender, System.EventArgs e)
        {

            // send_command is true for the whole replay and is reset after the last entry.
            send_command = true;

            string[] x = new string[2];
            // The item count is read once before the loop, and the entries are run in list order,
            // one by one on the calling thread.
            int ciclo = listBox1.Items.Count;

            for (int j = 0; j < ciclo; j++)
            {
                string classi;
                classi = listBox1.Items[j].ToString();

                x = classi.Split(' ');

                // Routing uses only the first space-separated word. Multi-word items such as
                // "Active EndPoints ..." and "User Descriptor ..." match on "Active" and "User".
                // An entry with any other first word is skipped.
                switch (x[0])
                {
                    case "Ping":
                        command1(this.listBox1.Items[j].ToString());
                        break;
                    case "Node-Descriptor":
                        command2(this.listBox1.Items[j].ToString());
                        break;
                    case "Active":
                        command5(this.listBox1.Items[j].ToString());
                        break;
                    case "User":
                        command6(this.listBox1.Items[j].ToString());
                        break;
                    // A Bind entry is read by position: 1 is the source address (hex), 2 is a hex
                    // byte passed as SrcAddrMode and logged as Source EndPoint, 3 is the cluster
                    // id and 4 is the decimal destination mode. Position 5 is the group or
                    // destination address and 6 is the hex destination endpoint.
                    case "Bind":
                        {
                            Common.CommissioningConstants.RetCode retVal = Common.CommissioningConstants.RetCode.SUCCESS;
                            x = null;
                            x = this.listBox1.Items[j].ToString().Split(' ');

                            byte[] SrcAddress = new byte[8];
                            byte SrcAddrMode = 0;
                            byte[] ClusterId = new byte[2];
                            byte[] ClusterId1 = new byte[2];
                            byte[] DestAddress = new byte[8];
                            byte DestAddrMode = 0;
                            byte DestEndPoint = 0;
                            byte[] GroupAddress = new byte[2];

                            SrcAddress = StringToByteArray(x[1]);
                            // Position 2 is parsed as hex, while position 4 is parsed as decimal.
                            // For example, "10" gives 16 here but 10 as DestAddrMode.
                            SrcAddrMode = Convert.ToByte(x[2], 16);

                            ClusterId1 = StringToByteArray(x[3]);

                            DestAddrMode = Convert.ToByte(x[4]);

                            // The two cluster bytes from StringToByteArray are swapped before
                            // sending. w1 logs the swapped order, while w2 keeps the text as
                            // typed.
                            ClusterId[0] = ClusterId1[1];
                            ClusterId[1] = ClusterId1[0];

                            string q1 = x[1];
                            // The source address is reversed only for the log text; the unreversed
                            // bytes are what gets sent.
                            string q = ByteArrayToString(ReverseByteArray(SrcAddress));
                            string w = x[2];
                            string w2 = x[3];
                            string w1 = ByteArrayToString(ClusterId);
                            string e1 = x[4];

                            string r = "";
                            string r1 = "";
                            string r2 = "";

                            // Bind reads the destination endpoint from position 6 in both modes,
                            // so even a group Bind entry needs seven fields. Unbind differs on
                            // this point.
                            DestEndPoint = Convert.ToByte(x[6], 16);
                            r2 = x[6];

                            // Mode 1 selects group addressing: GroupAddress is filled from
                            // position 5 and DestAddress stays as freshly allocated. In the other
                            // branch DestAddress is filled and GroupAddress stays as allocated.
                            if (DestAddrMode == 1)
                            {
                                GroupAddress = StringToByteArray(x[5]);
                                string r3 = x[5];

                                r = ByteArrayToString(ReverseByteArray(GroupAddress));
                                // The last argument, true, requests a bind. On a non-SUCCESS code
                                // a message box blocks the loop until it is dismissed, and the
                                // returned code is logged.
                                if ((retVal = commandBindingUnbindingRequest(SrcAddress, SrcAddrMode, ClusterId, DestAddress, DestEndPoint, DestAddrMode, GroupAddress, true)) != Common.CommissioningConstants.RetCode.SUCCESS)
                                {
                                    System.Windows.Forms.MessageBox.Show("WARNING: Bind Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    this.richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nBind:\nSource MAC Addr: " + q + "\nSource EndPoint: " + w + "\nClusterId: " + w1 + "\nDstAddrMode: " + e1 + "\nDestinatio Addr: " + r + "\nDestination EndPoint: " + r2 + "\nStatus ERROR: " + Convert.ToString(retVal));
                                }
                                else
                                {
                                    this.richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nBind:\nSource MAC Addr: " + q + "\nSource EndPoint: " + w + "\nClusterId: " + w1 + "\nDstAddrMode: " + e1 + "\nDestinatio Addr: " + r + "\nDestination EndPoint: " + r2 + "\nStatus: SUCCESS");
                                }


                            }
                            else
                            {
                                DestAddress = StringToByteArray(x[5]);
                                string r5 = x[5];
                                r1 = ByteArrayToString(ReverseByteArray(DestAddress));
                                // This parses the same position 6 value again, so DestEndPoint
                                // does not change.
                                DestEndPoint = Convert.ToByte(x[6], 16);
                                r2 = x[6];


                                if ((retVal = commandBindingUnbindingRequest(SrcAddress, SrcAddrMode, ClusterId, DestAddress, DestEndPoint, DestAddrMode, GroupAddress, true)) != Common.CommissioningConstants.RetCode.SUCCESS)
                                {
                                    System.Windows.Forms.MessageBox.Show("WARNING: Bind Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    this.richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nBind:\nSource MAC Addr: " + q + "\nSource EndPoint: " + w + "\nClusterId: " + w1 + "\nDstAddrMode: " + e1 + "\nDestinatio Addr: " + r1 + "\nDestination EndPoint: " + r2 + "\nStatus ERROR: " + Convert.ToString(retVal));
                                }

                                else
                                {
                                    this.richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nBind:\nSource MAC Addr: " + q + "\nSource EndPoint: " + w + "\nClusterId: " + w1 + "\nDstAddrMode: " + e1 + "\nDestinatio Addr: " + r1 + "\nDestination EndPoint: " + r2 + "\nStatus: SUCCESS");
                                }

                            }
                        }
                        break;
                    case "Unbind":
                        {
                            // Uses the same field layout as Bind, but sends false as the last
                            // argument to request an unbind.
                            Common.CommissioningConstants.RetCode retVal = Common.CommissioningConstants.RetCode.SUCCESS;
                            x = null;
                            x = this.listBox1.Items[j].ToString().Split(' ');

                            byte[] SrcAddress = new byte[8];
                            byte SrcAddrMode = 0;
                            byte[] ClusterId = new byte[2];
                            byte[] ClusterId1 = new byte[2];
                            byte[] DestAddress = new byte[8];
                            byte DestAddrMode = 0;
                            byte DestEndPoint = 0;
                            byte[] GroupAddress = new byte[2];

                            SrcAddress = StringToByteArray(x[1]);
                            SrcAddrMode = Convert.ToByte(x[2], 16);
                            ClusterId1 = StringToByteArray(x[3]);

                            ClusterId[0] = ClusterId1[1];
                            ClusterId[1] = ClusterId1[0];


                            string q1 = x[1];
                            string q = ByteArrayToString(ReverseByteArray(SrcAddress));
                            string w = x[2];
                            string w2 = x[3];
                            string w1 = ByteArrayToString(ClusterId);
                            string e1 = x[4];

                            string r = "";
                            string r1 = "";
                            string r2 = "";

                            DestAddrMode = Convert.ToByte(x[4]);

                            if (DestAddrMode == 1)
                            {
                                GroupAddress = StringToByteArray(x[5]);
                                string r3 = x[5];

                                r = ByteArrayToString(ReverseByteArray(GroupAddress));
                                // A group Unbind does not read position 6. The endpoint is fixed
                                // at 0xFF and logged as "FF", so six fields are enough.
                                DestEndPoint = (byte)0xFF;
                                r2 = "FF";

                                if ((retVal = commandBindingUnbindingRequest(SrcAddress, SrcAddrMode, ClusterId, DestAddress, DestEndPoint, DestAddrMode, GroupAddress, false)) != Common.CommissioningConstants.RetCode.SUCCESS)
                                {
                                    System.Windows.Forms.MessageBox.Show("WARNING: Unbind Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    this.richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nUnbind:\nSource MAC Addr: " + q + "\nSource EndPoint: " + w + "\nClusterId: " + w1 + "\nDstAddrMode: " + e1 + "\nDestinatio Addr: " + r + "\nDestination EndPoint: " + r2 + "\nStatus ERROR: " + Convert.ToString(retVal));
                                }
                                else
                                {
                                    this.richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nUnbind:\nSource MAC Addr: " + q + "\nSource EndPoint: " + w + "\nClusterId: " + w1 + "\nDstAddrMode: " + e1 + "\nDestinatio Addr: " + r + "\nDestination EndPoint: " + r2 + "\nStatus: SUCCESS");
                                }

                            }
                            else
                            {
                                DestAddress = StringToByteArray(x[5]);
                                string r5 = x[5];
                                r1 = ByteArrayToString(ReverseByteArray(DestAddress));
                                DestEndPoint = Convert.ToByte(x[6], 16);
                                r2 = x[6];


                                if ((retVal = commandBindingUnbindingRequest(SrcAddress, SrcAddrMode, ClusterId, DestAddress, DestEndPoint, DestAddrMode, GroupAddress, false)) != Common.CommissioningConstants.RetCode.SUCCESS)
                                {
                                    System.Windows.Forms.MessageBox.Show("WARNING: Unbind Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    this.richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nUnbind:\nSource MAC Addr: " + q + "\nSource EndPoint: " + w + "\nClusterId: " + w1 + "\nDstAddrMode: " + e1 + "\nDestinatio Addr: " + r1 + "\nDestination EndPoint: " + r2 + "\nStatus ERROR: " + Convert.ToString(retVal));
                                }

                                else
                                {
                                    this.richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nUnbind:\nSource MAC Addr: " + q + "\nSource EndPoint: " + w + "\nClusterId: " + w1 + "\nDstAddrMode: " + e1 + "\nDestinatio Addr: " + r1 + "\nDestination EndPoint: " + r2 + "\nStatus: SUCCESS");
                                }

                            }
                        }
                        break;
                    case "PermitJoining":
                        {
                            string ShortAddr = "";
                            string Mode = "";
                            string Timeout = "";

                            string[] UserDescriptor = new string[4];
                            // The Split result replaces the four-element array, so the number of
                            // elements depends on the entry. Fewer than four tokens causes an
                            // index exception.
                            UserDescriptor = this.listBox1.Items[j].ToString().Split(' ');
                            ShortAddr = UserDescriptor[1];
                            Mode = UserDescriptor[2];
                            Timeout = UserDescriptor[3];

                            // The address, mode and timeout are passed on as text, without being
                            // parsed here.
                            this.ManagementCommandPermitJoiningRequest(ShortAddr, Mode, Timeout);
                            break;
                        }

                    case "LeaveRequest":
                        {
                            string ShortAddr = "";
                            string InstaddrString = "";
                            string RemoveChildrenString = "";

                            string[] Leave = new string[4];
                            // Positions 1 to 3 supply the short address, the address string and
                            // the remove-children flag, all as text. At least four tokens are
                            // needed.
                            Leave = this.listBox1.Items[j].ToString().Split(' ');
                            ShortAddr = Leave[1];
                            InstaddrString = Leave[2];
                            RemoveChildrenString = Leave[3];

                            this.ManagementCommandleaveRequest(ShortAddr, InstaddrString, RemoveChildrenString);
                        }
                        break;

                    case "AFDirectRequest":
                        {
                            string NetAddress = "";
                            string InstaddrString = "";
                            string TypeAcq = "";

                            string EndpointString = "";
                            string NumInClusterString = "";
                            string NumOutClusterString = "";

                            string[] AF = new string[8];
                            // Position 5 is never read, and position 8 must exist, so an entry
                            // needs at least nine tokens. Only the single token at position 8 is
                            // passed as the in-cluster text.
                            AF = this.listBox1.Items[j].ToString().Split(' ');
                            NetAddress = AF[1];
                            InstaddrString = AF[2];
                            TypeAcq = AF[3];

                            EndpointString = AF[4];
                            NumInClusterString = AF[6];
                            NumOutClusterString = AF[7];
                            string InClusterString = AF[8];

                            this.ManagementCommandAFDRequest(NetAddress, InstaddrString, TypeAcq, EndpointString, NumInClusterString, NumOutClusterString, InClusterString);
                            break;
                        }
                }
            }
            send_command = false;
        }

        private void GenericTextChanged(TextBox pBox)
        {
            char[] text = { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            List<char> valid = new List<char>(text);
            char character;

            // Empty text returns silently. This also covers the TextChanged that fires again when
            // an invalid entry is cleared below.
            if (pBox.Text == "") return;

            string s = pBox.Text.ToUpper();

            for (int i = 0; i < s.Length; i++)
            {
                character = s[i];

                // Any character that is not a decimal digit, including '-', '.' or a space, clears
                // the box and shows an error. For example, "7a" is cleared.
                if (!valid.Contains(character))
                {
                    pBox.Text = "";
                    System.Windows.Forms.MessageBox.Show("Invalid Value", "Time", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }

            //Just decimal numbers between 1 and 60 are valid
            if (Convert.ToDouble(pBox.Text) < 1 || Convert.ToDouble(pBox.Text) > 60)
                System.Windows.Forms.MessageBox.Show("Value out of range (1-60)", "Time", MessageBoxButtons.OK, MessageBoxIcon.Stop);

        }

        /// <summary>
        /// Being static, this can be called without a form instance. It calls Set on the shared
        /// event_1.
        /// </summary>
        public static void event2_signal()
        {
            event_1.Set();
        }

    }
}
