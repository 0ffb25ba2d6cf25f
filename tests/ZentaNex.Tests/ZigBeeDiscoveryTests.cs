/*
 * Drives the ZigBee commissioning console the way a user would, against a DeviceStandIn that
 * simulates a small network, and checks discovery, node commands, binding, offline command lists
 * and the gateway-local forms. Most steps reach private controls and handlers by reflection,
 * through Get for fields and Call for methods, and then pump the message loop with
 * Application.DoEvents. Each test opens the console through the static _launcher, usually with
 * Discover, and ends with Close, which disposes that launcher; the socket test keeps its own
 * launcher instead. Modal file dialogs and message boxes are answered by timers or polling threads
 * that run while the blocking call is in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZentaNex.SOURCE.CommonCommissioning;
using ZigBeeCommissioning;

namespace ZentaNex.Tests
{
    /// <summary>
    /// Network discovery, the node commands and the gateway-local forms, through the ZigBee console
    /// connected on the zigbee stand-in (which holds a small simulated network).
    /// </summary>
    public class ZigBeeDiscoveryTests
    {
        /// <summary>
        /// Serial port name the console is told to connect on; OpenDiscovery selects it by its
        /// exact text in the port list.
        /// </summary>
        private const string Port = "/dev/ttyUSB7";
        /// <summary>
        /// Mode argument given to every DeviceStandIn so that it answers as a ZigBee module.
        /// </summary>
        private const string Mode = "zigbee";
        private const int RemotePort = 5007;        // not the shipped 5000: other areas' stand-ins may hold it

        /// <summary>
        /// Finds the instance method by name, public or not, and invokes it. A wrong name makes
        /// GetMethod return null and Invoke then throws NullReferenceException, an overloaded name
        /// throws AmbiguousMatchException, and an exception thrown by the handler arrives wrapped
        /// in TargetInvocationException.
        /// </summary>
        private static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        /// <summary>
        /// Reads an instance field by name, public or not, and casts it to T. Only fields are
        /// searched, so a property name fails, and a wrong T throws InvalidCastException.
        /// </summary>
        private static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .GetValue(target);
        }

        /// <summary>
        /// Launcher of the test in progress; OpenDiscovery sets it, and Close and the gateway-form
        /// test dispose it.
        /// </summary>
        private static LauncherForm _launcher;

        /// <summary>
        /// From the launcher: ZigBee, Commissioning, Connect on the stand-in's port, Start Discovery.
        /// </summary>
        private static NetDiscWin OpenDiscovery(out ZigBeeCommissioningMain main)
        {
            // Passing false selects the connection through the COM list; the socket test passes
            // true after it sets tbPort.
            _launcher = new LauncherForm();
            main = (ZigBeeCommissioningMain)_launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, false);
            Application.DoEvents();
            // IndexOf returns -1 when Port is not listed, which clears the selection; the connect
            // then fails, and the assertion on _bIsConnected fails with it.
            ComboBox com = Get<ComboBox>(main, "cbCOM");
            com.SelectedIndex = com.Items.IndexOf(Port);
            Get<ComboBox>(main, "cbZBProt").SelectedIndex = 1;
            // An out parameter cannot be captured in a lambda, so main is copied to a local before
            // the click is wrapped.
            ZigBeeCommissioningMain console = main;
            Ui.AnswerMessageBoxes(() => Get<Button>(console, "bConnect").PerformClick());
            Assert.True(Get<bool>(main, "_bIsConnected"));
            // Opening the discovery window only shows it; the discovery itself starts later, when
            // Discover invokes bStart_Click.
            Get<Button>(main, "bStartDiscovery").PerformClick();
            Application.DoEvents();
            return Get<NetDiscWin>(main, "_netDiscWin");
        }

        /// <summary>
        /// Depth-first search that checks each node before its subtree and returns the first node
        /// whose text matches exactly, or null if none does. Command and Pick depend on addresses
        /// and labels being unique in the tree.
        /// </summary>
        private static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == text)
                    return node;
                TreeNode found = Find(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Clicks the command of a node's menu in the discovered tree.</summary>
        private static void Command(NetDiscWin disc, string address, string command)
        {
            // A missing address makes node null and the next line throws, so the node must already
            // be in treeView1 from an earlier discovery.
            TreeNode node = Find(Get<TreeView>(disc, "treeView1").Nodes, address);
            // Menu items carry the command followed by a space and more text. Requiring that space
            // keeps a command name from matching a longer item that merely begins with it.
            foreach (ToolStripItem item in node.ContextMenuStrip.Items)
                if (item.Text.StartsWith(command + " "))
                {
                    item.PerformClick();
                    Application.DoEvents();
                    return;
                }
            // No item in the node's menu starts with the command followed by a space.
            throw new InvalidOperationException(command);
        }

        private static NetDiscWin Discover(out ZigBeeCommissioningMain main)
        {
            NetDiscWin disc = OpenDiscovery(out main);
            // Setting the time to "1" keeps each run short; the tests assert on the tree as soon
            // as bStart_Click returns, so the handler has finished the discovery by then.
            Get<TextBox>(disc, "textBoxTime").Text = "1";
            Call(disc, "bStart_Click", null, EventArgs.Empty);
            return disc;
        }

        private static string Log(NetDiscWin disc)
        {
            return Get<RichTextBox>(disc, "richTextBox1").Text;
        }


        /// <summary>
        /// Runs the action and answers each file dialog it opens with the given paths, in turn
        /// (the name typed, then Open/Save).
        /// </summary>
        private static void AnswerFileDialogs(Action action, params string[] paths)
        {
            // Paths are handed out in order, one per visible dialog, so a single action that opens
            // several dialogs gets them in the order given.
            Queue<string> names = new Queue<string>(paths);
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking while the modal
            // dialog runs its own message loop inside action().
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The open forms are copied first because clicking Open or Save closes a form and
                // changes Application.OpenForms.
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    // Once the queue is empty, further dialogs are left open and the action would
                    // block, so callers pass one path for each dialog they expect.
                    if (form.GetType().Name != "DialogForm" || !form.Visible || names.Count == 0)
                        continue;
                    // In the Windows Forms implementation in use, each FileDialog is shown in a
                    // form of type DialogForm whose private owner field refers back to the dialog;
                    // its private name box and Open/Save button are reached through that dialog.
                    object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = names.Dequeue();
                    ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopping and disposing the timer in finally means it cannot answer dialogs
                // opened later, even when the action throws.
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Turns the non-generic Application.OpenForms into an IEnumerable&lt;Form&gt;, so a
        /// List&lt;Form&gt; can snapshot it and List.Find can search it.
        /// </summary>
        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        /// <summary>
        /// Runs the action and closes the message boxes any thread opens meanwhile (the discovery
        /// worker shows its own while the window's thread waits); returns their texts.
        /// </summary>
        private static List<string> AnswerMessageBoxesOfAnyThread(Action action)
        {
            // Texts are written by the closer thread and read by the caller after Join.
            List<string> texts = new List<string>();
            // Forms already handled are remembered, so a box that stays visible until its queued
            // Close runs is recorded and closed only once.
            List<Form> seen = new List<Form>();
            bool running = true;
            // A separate thread is used because a UI-thread timer cannot tick while that thread is
            // blocked waiting on the discovery worker.
            System.Threading.Thread closer = new System.Threading.Thread(() =>
            {
                while (running)
                {
                    System.Threading.Thread.Sleep(100);
                    foreach (Form form in new List<Form>(OpenForms()))
                        if (form.GetType().Name == "MessageBoxForm" && form.Visible && form.IsHandleCreated && !seen.Contains(form))
                        {
                            seen.Add(form);
                            lock (texts)
                                texts.Add(form.Text + ": " + form.GetType().GetField("msgbox_text",
                                    BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                            // BeginInvoke runs Close on the thread that owns the box, which may be
                            // the worker thread rather than the test thread.
                            form.BeginInvoke((Action)form.Close);
                        }
                }
            });
            closer.Start();
            try
            {
                action();
            }
            finally
            {
                // The poll ends within about 100 ms; a box that appears after the action returns
                // is not recorded.
                running = false;
                closer.Join();
            }
            return texts;
        }

        private static void Close(ZigBeeCommissioningMain main, NetDiscWin disc)
        {
            // The discovery window is closed first; closing the console may show message boxes, so
            // that close is wrapped to answer them.
            disc.Close();
            Application.DoEvents();
            Ui.AnswerMessageBoxes(() => main.Close());
            Application.DoEvents();
            _launcher.Dispose();
        }

        [Fact]
        public void DiscoveryShowsTheNetworkAndSavesAndLoadsTopologyAndLog()
        {
            // GetTempFileName creates an empty temporary file; the extension is appended to its
            // name to form the path the save dialog is given.
            string topology = System.IO.Path.GetTempFileName() + ".xml";
            string log = System.IO.Path.GetTempFileName() + ".rtf";
            using (new DeviceStandIn(Mode, Port))
            {
                ZigBeeCommissioningMain main;
                NetDiscWin disc = Discover(out main);
                TreeView tree = Get<TreeView>(disc, "treeView1");
                // Seven devices in all, three of them directly below the root, and "01-02" is the
                // second child of the root's first child.
                Assert.Equal(7, tree.GetNodeCount(true));
                Assert.Equal(3, tree.Nodes[0].Nodes.Count);
                Assert.Equal("01-02", tree.Nodes[0].Nodes[0].Nodes[1].Text);
                Assert.Equal("Channel: 15", Get<Label>(disc, "labelChannelSx").Text);
                Assert.Equal("Devices discovered: 7", Get<Label>(disc, "labelDiscoveredSx").Text);

                AnswerFileDialogs(() => Call(disc, "bSave_Click", null, EventArgs.Empty), topology);
                // The graph of the saved topology joins each of the 6 other devices to its father.
                Graph graph = new Graph("graph.txt", System.IO.Path.GetTempPath());
                graph.createGraph(graph.getPath(), graph.readGraph(topology));
                string dot = System.IO.File.ReadAllText(graph.getPath());
                // The lookbehind counts only edges of the form "a--b;" that follow a ";" and use
                // device numbers 1 to 7. Seven devices in one tree give exactly 6 such edges.
                Assert.Equal(6, System.Text.RegularExpressions.Regex.Matches(dot, "(?<=;)[1-7]--[1-7];").Count);
                AnswerFileDialogs(() => Call(disc, "bLoad_Click", null, EventArgs.Empty), topology);
                // The loaded topology is shown in treeView2, beside the live tree, and its PAN ID
                // and count labels must match those of the live run.
                Assert.Equal(7, Get<TreeView>(disc, "treeView2").GetNodeCount(true));
                Assert.Equal(Get<Label>(disc, "labelPANIDSx").Text, Get<Label>(disc, "labelPANIDDx").Text);
                Assert.Equal("Devices discovered: 7", Get<Label>(disc, "labelDiscoveredDx").Text);

                // The ping gives the log a known line, so the save, clear and reload of the log
                // can be traced.
                Command(disc, "00-02", "Ping");
                AnswerFileDialogs(() => Call(disc, "bSaveLog_Click", null, EventArgs.Empty), log);
                Call(disc, "bclearlog_Click", null, EventArgs.Empty);
                // After the clear the line is gone, so finding it again proves it was reloaded
                // from the saved file.
                Assert.DoesNotContain("Ping to 00-02", Log(disc));
                AnswerFileDialogs(() => Call(disc, "bLoadLog_Click", null, EventArgs.Empty), log);
                Assert.Contains("Ping to 00-02", Log(disc));
                Close(main, disc);
            }
        }

        [Fact]
        public void AbortStopsTheDiscoveryAndALaterFailureIsNotTakenForIt()
        {
            using (new DeviceStandIn(Mode, Port))
            {
                ZigBeeCommissioningMain main;
                NetDiscWin disc = Discover(out main);
                // Polls up to 100 times every 50 ms, about five seconds, for the abort window,
                // then calls its handler directly from this thread.
                System.Threading.Thread abort = new System.Threading.Thread(() =>
                {
                    // The abort window runs on its own thread; its button only signals the window.
                    for (int i = 0; i < 100; i++)
                    {
                        System.Threading.Thread.Sleep(50);
                        Form form = new List<Form>(OpenForms()).Find(f => f is AbortForm);
                        if (form != null)
                        {
                            Call(form, "bAbort_Click", null, EventArgs.Empty);
                            return;
                        }
                    }
                });
                abort.Start();
                // bStart_Click is called on this thread while the abort thread works, and the
                // message boxes from the worker are answered meanwhile.
                List<string> boxes = AnswerMessageBoxesOfAnyThread(() => Call(disc, "bStart_Click", null, EventArgs.Empty));
                abort.Join();
                Assert.Contains(boxes, b => b.Contains("Discovery aborted"));

                // The coordinator leaves its network (the aborted run cleared the tree, so the
                // menu text is given as such): the next discovery finds no network.
                Call(disc, "bLeave_Click", "LeaveRequest 00-00/00", EventArgs.Empty);
                Get<Button>(Get<Form>(disc, "_leaveForm"), "bApply").PerformClick();
                Assert.Contains("Status: SUCCESS", Log(disc));

                // The time is set to "1" again before the second run.
                Get<TextBox>(disc, "textBoxTime").Text = "1";
                boxes = AnswerMessageBoxesOfAnyThread(() => Call(disc, "bStart_Click", null, EventArgs.Empty));
                // After the leave, the run must report the missing network with its own messages
                // rather than as another abort.
                Assert.Contains(boxes, b => b.Contains("not associated"));
                Assert.Contains(boxes, b => b.Contains("Coordinator is unreachable"));
                Close(main, disc);
            }
        }

        [Fact]
        public void NodeCommandsAreAnsweredFromTheNetwork()
        {
            using (new DeviceStandIn(Mode, Port))
            {
                ZigBeeCommissioningMain main;
                NetDiscWin disc = Discover(out main);
                Command(disc, "00-01", "Ping");
                Assert.Contains("Received = 4, Lost = 0", Log(disc));
                Command(disc, "01-02", "Node-Descriptor");
                Assert.Contains("Logical type: Router", Log(disc));
                Command(disc, "00-03", "Active EndPoints");
                // Log lines are separated by "\n", so the endpoint list is matched as one
                // multi-line block.
                Assert.Contains("Number active EPs: 2\nEP: 1\nEP: 2", Log(disc));
                Command(disc, "00-03", "User Descriptor");
                Assert.Contains("Device description: Wall Switch", Log(disc));
                // Each of the four commands above adds one entry to listBox1, the same list that
                // holds the offline commands.
                Assert.Equal(4, Get<ListBox>(disc, "listBox1").Items.Count);

                Command(disc, "00-01", "PermitJoining");
                Form permit = Get<Form>(disc, "_permitJoiningForm");
                // The form opened by the menu click is read from the window's private field, then
                // filled and applied; the result appears in LbLevel.
                Get<RadioButton>(permit, "rbAllAssoc").Checked = true;
                Get<Button>(permit, "bApply").PerformClick();
                Assert.Equal("PermitJoining OK", Get<Label>(disc, "LbLevel").Text);

                Command(disc, "00-02", "AFDirectRequest");
                Form af = Get<Form>(disc, "_afdReqForm");
                Get<TextBox>(af, "tbEPDst").Text = "01";
                Get<TextBox>(af, "tbEPSrc").Text = "01";
                Get<TextBox>(af, "tbBroadRad").Text = "1E";
                Get<RichTextBox>(af, "rtbAFDU").Text = "0102";
                Get<TextBox>(af, "tbCluster").Text = "0006";
                Get<Button>(af, "bSend").PerformClick();
                Assert.Equal("AFDirectRequest OK", Get<Label>(disc, "LbLevel").Text);

                // The door sensor leaves; the next discovery no longer finds it.
                Command(disc, "02-01", "LeaveRequest");
                Get<Button>(Get<Form>(disc, "_leaveForm"), "bApply").PerformClick();
                Assert.Equal("LeaveRequest OK,\n+++ OK", Get<Label>(disc, "LbLevel").Text);
                // Called without resetting the time, so this run uses the value Discover set.
                Call(disc, "bStart_Click", null, EventArgs.Empty);
                // The tree drops from 7 nodes to 6, and the address of the node that left is no
                // longer found anywhere in it.
                Assert.Equal(6, Get<TreeView>(disc, "treeView1").GetNodeCount(true));
                Assert.Null(Find(Get<TreeView>(disc, "treeView1").Nodes, "02-01"));
                Close(main, disc);
            }
        }
    
        /// <summary>Double-clicks a cluster in one of the binding form's trees.</summary>
        private static void Pick(Form form, string tree, string endpoint, string cluster)
        {
            // The endpoint is found first, then the cluster below it, because the same cluster
            // label can appear under several endpoints.
            TreeView view = Get<TreeView>(form, tree);
            view.SelectedNode = Find(Find(view.Nodes, endpoint).Nodes, cluster);
            // The handler is named after the tree and receives the tree as sender with null event
            // arguments, so it has to work from SelectedNode.
            Call(form, tree + "_MouseDoubleClick", view, null);
        }

        [Fact]
        public void BindingFormBindsAndTheBindingListUnbinds()
        {
            using (new DeviceStandIn(Mode, Port))
            {
                ZigBeeCommissioningMain main;
                NetDiscWin disc = Discover(out main);
                // The same menu command is used twice: 00-03 fills the source tree of the binding
                // form and 00-01 its destination tree, as the Pick calls below show.
                Command(disc, "00-03", "Bind/Unbind(From-To)");
                Command(disc, "00-01", "Bind/Unbind(From-To)");
                BindingForm bind = Get<BindingForm>(disc, "_bindingForm");
                Pick(bind, "treeViewSource", "EndPoint: 2", "Cluster Output: 0006");
                Pick(bind, "treeViewDestination", "EndPoint: a", "Cluster Input: 0006");
                Get<Button>(bind, "bBinding").PerformClick();
                Assert.Equal("Binding OK", Get<Label>(disc, "LbLevel").Text);
                bind.Close();
                Application.DoEvents();

                Command(disc, "00-03", "BindingList");
                BindingListForm list = Get<BindingListForm>(disc, "_bindingListForm");
                DataGridView grid = Get<DataGridView>(list, "dGridViewSource");
                Assert.Equal(2, ((System.Data.DataTable)grid.DataSource).Rows.Count);
                grid.Rows[1].Selected = true;
                // Double-clicking a row header loads that row into the form's text boxes; row 1
                // holds source endpoint 2.
                Call(list, "dGridViewSource_RowHeaderMouseDoubleClick", grid, null);
                Assert.Equal("2", Get<TextBox>(list, "tbSrcEP").Text);
                Get<Button>(list, "bUnbind").PerformClick();
                Assert.Equal("Unbinding OK", Get<Label>(disc, "LbLevel").Text);
                // Refreshing reloads the table from the device, so the count checks the device's
                // state, not the form's.
                Get<Button>(list, "tbRefreshSource").PerformClick();
                System.Data.DataTable rows = (System.Data.DataTable)Get<DataGridView>(list, "dGridViewSource").DataSource;
                Assert.Equal(1, rows.Rows.Count);
                // The remaining row's fourth column is "a", the destination endpoint value.
                Assert.Equal("a", rows.Rows[0][3]);
                list.Close();
                Application.DoEvents();

                // A table entry: the gateway's endpoint 1 binds cluster 0008 to group 1234.
                Command(disc, "00-00", "Bind/Unbind(Table_Entry)");
                BindingSingleForm single = Get<BindingSingleForm>(disc, "_bindingSingleForm");
                Pick(single, "treeViewSource", "EndPoint: 1", "Cluster Output: 0008");
                // Group addressing makes the form take the group from tbGrpAddr instead of a
                // destination node and endpoint.
                Get<RadioButton>(single, "rbGrpAddr").Checked = true;
                Get<TextBox>(single, "tbGrpAddr").Text = "1234";
                Get<Button>(single, "bBinding").PerformClick();
                // The log must end with this exact block; the misspelled label is matched as the
                // code prints it.
                Assert.EndsWith("DstAddrMode: 01\nDestinatio Addr: 1234\nDestination EndPoint: FF\nStatus: SUCCESS", Log(disc));
                single.Close();
                Application.DoEvents();
                Command(disc, "00-00", "BindingList");
                list = Get<BindingListForm>(disc, "_bindingListForm");
                rows = (System.Data.DataTable)Get<DataGridView>(list, "dGridViewSource").DataSource;
                Assert.Equal(2, rows.Rows.Count);
                // For the group entry the endpoint column holds "NA", with the group in column 2
                // and the cluster in column 4.
                Assert.Equal(new object[] { "1234", "NA", "0008" }, new[] { rows.Rows[1][2], rows.Rows[1][3], rows.Rows[1][4] });
                list.Close();
                Application.DoEvents();
                Close(main, disc);
            }
        }
    
        [Fact]
        public void ALeaveAfterAChildLeaveAsksTheClickedNodeAgain()
        {
            using (new DeviceStandIn(Mode, Port))
            {
                ZigBeeCommissioningMain main;
                NetDiscWin disc = Discover(out main);
                // Router 00-01 is asked to make its child 01-02 leave with its own children.
                Command(disc, "00-01", "LeaveRequest");
                Form leave = Get<Form>(disc, "_leaveForm");
                // Child-leave mode is chosen before the second click, so clicking 01-02 fills only
                // the child's MAC address while the destination stays at router 0001.
                Get<RadioButton>(leave, "rbDstNwkAddrChildLv").Checked = true;
                Command(disc, "01-02", "LeaveRequest");
                Assert.Equal("0001", Get<TextBox>(leave, "tbDstNwkAddr").Text);
                Assert.Equal("00158d0000000022", Get<TextBox>(leave, "tbMACAddr").Text);
                Get<CheckBox>(leave, "cbRemoveChildren").Checked = true;
                Get<Button>(leave, "bApply").PerformClick();
                Assert.Contains("Status: SUCCESS", Log(disc));

                // A later leave fills the address of the node clicked.
                Command(disc, "00-03", "LeaveRequest");
                leave = Get<Form>(disc, "_leaveForm");
                Assert.Equal("0003", Get<TextBox>(leave, "tbDstNwkAddr").Text);
                Get<Button>(leave, "bApply").PerformClick();
                Call(disc, "bStart_Click", null, EventArgs.Empty);
                // After both leaves the tree holds 4 of the original 7 nodes.
                Assert.Equal(4, Get<TreeView>(disc, "treeView1").GetNodeCount(true));
                Close(main, disc);
            }
        }

        [Fact]
        public void ACommandWithNoAnswerLeavesNoReceiverAttached()
        {
            using (new DeviceStandIn(Mode, Port))
            {
                ZigBeeCommissioningMain main;
                NetDiscWin disc = Discover(out main);
                Command(disc, "02-01", "LeaveRequest");
                Get<Button>(Get<Form>(disc, "_leaveForm"), "bApply").PerformClick();
                // The node has gone: its user descriptor gets no answer.
                List<string> boxes = Ui.AnswerMessageBoxes(() => Command(disc, "02-01", "User Descriptor"));
                Assert.Contains(boxes, b => b.Contains("the device is not responding"));
                object serial = Get<object>(disc, "_smSerial");
                // A field-like event keeps its delegate in a field of the same name, and that
                // delegate is null when no handler is subscribed. A null value here shows that the
                // receiver added for the command was removed after the timeout.
                FieldInfo handlers = serial.GetType().GetField("FrameReceivedDiscovery", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                Assert.Null(handlers.GetValue(serial));
                Close(main, disc);
            }
        }
    
        [Fact]
        public void OfflineCommandsAreSavedLoadedAndSent()
        {
            string file = System.IO.Path.GetTempFileName() + ".xml";
            using (new DeviceStandIn(Mode, Port))
            {
                ZigBeeCommissioningMain main;
                NetDiscWin disc = Discover(out main);
                CheckBox offline = Get<CheckBox>(disc, "checkBox1");
                // Setting Checked does not raise Click, so the handler is called by hand to switch
                // offline mode on and later off.
                offline.Checked = true;
                Call(disc, "check1_Click", offline, EventArgs.Empty);
                Command(disc, "00-01", "Ping");
                Command(disc, "00-03", "Active EndPoints");
                ListBox list = Get<ListBox>(disc, "listBox1");
                Assert.Equal(2, list.Items.Count);
                // In offline mode both commands are only queued in listBox1; nothing is sent, so
                // the ping never reaches the log.
                Assert.DoesNotContain("Ping to 00-01", Log(disc));
                offline.Checked = false;
                Call(disc, "check1_Click", offline, EventArgs.Empty);

                AnswerFileDialogs(() => Call(disc, "bSaveCommand_Click", null, EventArgs.Empty), file);
                Call(disc, "bclearcommand_Click", null, EventArgs.Empty);
                AnswerFileDialogs(() => Call(disc, "bLoadCommand_Click", null, EventArgs.Empty), file);
                // Assert.Equal compares the sequences element by element, so the commands must
                // come back in the order they were queued.
                Assert.Equal(new object[] { "Ping 00-01", "Active EndPoints 00-03" }, new List<object>(OfType(list.Items)));
                Assert.True(Get<Button>(disc, "bSendCommand").Enabled);
                Get<Button>(disc, "bSendCommand").PerformClick();
                Assert.Contains("Ping to 00-01", Log(disc));
                Assert.Contains("Number active EPs: 2", Log(disc));
                Close(main, disc);
            }
        }

        /// <summary>
        /// Turns ListBox.ObjectCollection into an IEnumerable&lt;object&gt;, so it can fill a
        /// List&lt;object&gt; for the sequence comparison.
        /// </summary>
        private static IEnumerable<object> OfType(ListBox.ObjectCollection items)
        {
            foreach (object item in items)
                yield return item;
        }

        [Fact]
        public void GatewayFormsSendTheirFramesToTheModule()
        {
            using (new DeviceStandIn(Mode, Port))
            {
                ZigBeeCommissioningMain main;
                NetDiscWin disc = OpenDiscovery(out main);
                // Only the connection is needed, so the discovery window is closed right away and
                // the console's own forms are used.
                disc.Close();
                Application.DoEvents();
                ComboBox commands = Get<ComboBox>(main, "cbCommands");
                RichTextBox display = Get<RichTextBox>(main, "rtbDisplay");

                // Choosing an entry in cbCommands opens the matching form, and the form is then
                // read from the console's private field.
                commands.SelectedIndex = 1;
                Form group = Get<Form>(main, "_addRemGrpForm");
                Get<TextBox>(group, "tbGrpAddr").Text = "1234";
                Get<TextBox>(group, "tbEP").Text = "01";
                Get<Button>(group, "bSend").PerformClick();
                // The module's answer is logged asynchronously, so the display is polled for up to
                // 3000 ms for the expected incoming frame.
                Assert.True(Ui.WaitFor(() => display.Text.Contains("IN:   05 ac 00 34 12 01"), 3000));
                Get<RadioButton>(group, "rbRemove").Checked = true;
                Get<Button>(group, "bSend").PerformClick();
                Assert.True(Ui.WaitFor(() => display.Text.Contains("IN:   05 ae 00 34 12 01"), 3000));
                // The same removal sent a second time gets a different answer frame from the
                // first.
                Get<Button>(group, "bSend").PerformClick();
                Assert.True(Ui.WaitFor(() => display.Text.Contains("IN:   05 ae 88 34 12 01"), 3000));
                group.Close();

                // The module's endpoint 1 is bound to group 0001 for cluster 0006.
                commands.SelectedIndex = 2;
                Form indirect = Get<Form>(main, "_applFrameIndForm");
                Get<TextBox>(indirect, "tbSrcEP").Text = "01";
                Get<TextBox>(indirect, "tbClusterID").Text = "0006";
                Get<TextBox>(indirect, "tbBroadRad").Text = "1E";
                Get<RichTextBox>(indirect, "rtbAFDU").Text = "0102";
                Get<Button>(indirect, "bSend").PerformClick();
                Assert.True(Ui.WaitFor(() => display.Text.Contains("IN:   03 f1 00 01"), 3000));
                indirect.Close();

                commands.SelectedIndex = 3;
                Form frameGroup = Get<Form>(main, "_applFrameGroupForm");
                Get<TextBox>(frameGroup, "tbGrpAddr").Text = "0001";
                Get<TextBox>(frameGroup, "tbSrcEP").Text = "01";
                Get<TextBox>(frameGroup, "tbClusterID").Text = "0006";
                Get<TextBox>(frameGroup, "tbBroadRad").Text = "1E";
                Get<RichTextBox>(frameGroup, "rtbAFDU").Text = "01";
                Get<Button>(frameGroup, "bSend").PerformClick();
                Assert.True(Ui.WaitFor(() => display.Text.Contains("IN:   04 fa 00 01 00"), 3000));
                frameGroup.Close();

                // Selecting this entry shows a message box, so the selection is wrapped to answer
                // it.
                Ui.AnswerMessageBoxes(() => commands.SelectedIndex = 4);
                Form trust = Get<Form>(main, "_setInstallCodeTC");
                Get<RadioButton>(trust, "rbSpeedId0").Checked = true;
                Get<RichTextBox>(trust, "rtbInstalCode").Text = "112233445566";
                Get<TextBox>(trust, "tbIEEEAddr").Text = "00158D0000000013";
                Get<Button>(trust, "bSend").PerformClick();
                Assert.True(Ui.WaitFor(() => display.Text.Contains("IN:   02 47 00"), 3000));
                trust.Close();

                Ui.AnswerMessageBoxes(() => commands.SelectedIndex = 5);
                Form other = Get<Form>(main, "_setInstallCodeOthDev");
                DataGridView sizes = Get<DataGridView>(other, "dgInstalCodeSzId");
                // The new-row placeholder at the end of the grid is skipped, so exactly the four
                // filled rows are compared, as cell 0 and cell 1 joined by "|".
                Assert.Equal(new[] { "0|6", "1|8", "2|12", "3|16" },
                    sizes.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value));
                // The console must still be shown after the install-code forms are opened and
                // used.
                Assert.True(main.Visible);
                other.Close();
                Application.DoEvents();
                // Closed here rather than with Close, because the discovery window was already
                // closed at the start.
                Ui.AnswerMessageBoxes(() => main.Close());
                Application.DoEvents();
                _launcher.Dispose();
            }
        }
    
        [Fact]
        public void DiscoveryRunsOverTheRemoteSocketWithTheChecksumOn()
        {
            using (new DeviceStandIn(Mode, Port, RemotePort, "--cks"))
            using (LauncherForm launcher = new LauncherForm())
            {
                Get<TextBox>(launcher, "tbPort").Text = RemotePort.ToString();
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, true);
                Get<Button>(main, "bConnect").PerformClick();
                // After the connect, the console must have checksums turned on for the frames it
                // exchanges with the module.
                Assert.True(Get<bool>(main, "_bCKSEnabled"));
                Get<Button>(main, "bStartDiscovery").PerformClick();
                NetDiscWin disc = Get<NetDiscWin>(main, "_netDiscWin");
                Get<TextBox>(disc, "textBoxTime").Text = "1";
                Call(disc, "bStart_Click", null, EventArgs.Empty);
                // Discovery over the socket must find the same 7 devices as over the serial port.
                Assert.Equal(7, Get<TreeView>(disc, "treeView1").GetNodeCount(true));
                disc.Close();
                Application.DoEvents();
                Ui.AnswerMessageBoxes(() => main.Close());
                Application.DoEvents();
            }
        }
    }
}
