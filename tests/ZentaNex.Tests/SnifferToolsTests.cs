/*
 * Exercises the sniffer's analysis tools (the ZigBee packet analyser, the WM-Bus topology monitor
 * and the Mesh Rx power tool) through private fields and handlers reached by reflection. Live
 * tests open a SnifferWindow from LauncherForm over a DeviceStandIn, start a capture into a
 * temporary folder with the stub programs in Stubs, and open the tool from the sniffer's
 * b_startPacketAnalizer button. Expected figures are recomputed from the same capture with the
 * tshark stub. Other tests build NetworkTopology or RxPowerTool_ML directly and fill their
 * controls or beacon list by hand. A timer answers file and folder dialogs from a queue of paths
 * while message box texts are collected for assertions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using ML_Network_Analyzer;
using ZentaNex.GUI.Commissioning.ZigBee;
using System.Windows.Forms;
using Xunit;

namespace ZentaNex.Tests
{
    public class SnifferToolsTests
    {
        /// <summary>
        /// Serial port name the sniffer's serialcombox selects and the DeviceStandIn listens on.
        /// </summary>
        private const string Port = "/dev/ttyUSB9";
        /// <summary>
        /// Folder holding the wireshark.exe and tshark.exe stubs the sniffer and the analysers are
        /// pointed at.
        /// </summary>
        private static readonly string Stubs = Path.Combine(DeviceStandIn.Root, "stubs");

        // ---------- helpers ----------

        private static object Field(object o, string name)
        {
            // Walks from the runtime type up through base types, since GetField does not return
            // private fields declared on a base class. The loop has no exit for a missing name:
            // after object the type becomes null and GetField throws NullReferenceException.
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(o);
            }
        }

        private static T Get<T>(object o, string name)
        {
            return (T)Field(o, name);
        }

        private static void Call(object o, string name, params object[] args)
        {
            // Same base-type walk for methods, discarding any return value; an overloaded name
            // makes GetMethod throw AmbiguousMatchException.
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (m != null)
                {
                    m.Invoke(o, args);
                    return;
                }
            }
        }

        /// <summary>
        /// Runs the action; each file dialog it opens is answered with the next path (a folder
        /// dialog with its folder), each message box closed. Returns the message boxes' texts.
        /// </summary>
        private static List<string> AnswerFileDialogs(Action action, params string[] paths)
        {
            // Paths are used in the order the dialogs open, one path per dialog.
            Queue<string> next = new Queue<string>(paths);
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "DialogForm" || !form.Visible)
                        continue;
                    object dialog = Field(form, "owner");
                    // With no paths left a dialog stays open, and the action keeps waiting on it.
                    if (next.Count == 0)
                        continue;
                    // A folder dialog gets its path directly; setting DialogResult on the modal
                    // host form closes it with OK.
                    if (dialog is FolderBrowserDialog)
                    {
                        ((FolderBrowserDialog)dialog).SelectedPath = next.Dequeue();
                        form.DialogResult = DialogResult.OK;
                        break;
                    }
                    // A file dialog gets the name in its private combo and its private open/save
                    // handler is invoked, as if the button were clicked.
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = next.Dequeue();
                    Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
                    // Only one dialog is answered per tick; a second dialog waits for the next
                    // tick.
                    break;
                }
            };
            timer.Start();
            try
            {
                return Ui.AnswerMessageBoxes(action);
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        private static string TempDir()
        {
            // Eight hex characters of a new Guid give each test its own folder, removed
            // recursively when the test ends.
            string dir = Path.Combine(Path.GetTempPath(), "snifftools-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Starts a live capture from the launcher's sniffer window into the folder (the capture
        /// file the analysis tools read).
        /// </summary>
        private static SnifferWindow StartCapture(LauncherForm launcher, int tech, string dir, string source = null, string option = null)
        {
            // Picks the serial port and optional source, then the optional cb3 option, points
            // snifferpath at the stub, and answers the one folder dialog Start opens with dir; no
            // box may appear.
            SnifferWindow window = Sniffer(launcher, tech, false, source);
            if (option != null)
                Get<ComboBox>(window, "cb3").SelectedItem = option;
            Get<TextBox>(window, "snifferpath").Text = Path.Combine(Stubs, "wireshark.exe");
            Assert.Empty(AnswerFileDialogs(() => Get<Button>(window, "startbutton").PerformClick(), dir));
            return window;
        }

        /// <summary>Ends "Wireshark" as closing its window would; the sniffer window is idle again.</summary>
        private static void EndCapture(SnifferWindow window)
        {
            // Sends the Unix kill command to the capture process; WaitForExit waits only for kill
            // itself, so the sniffer's return to idle is polled for up to 60 s through its Start
            // button.
            Process.Start("kill", Get<Process>(window, "wiresharkprocess").Id.ToString()).WaitForExit();
            Assert.True(Ui.WaitFor(() => Get<Button>(window, "startbutton").Enabled, 60000));
        }

        /// <summary>
        /// A remote sniffer is opened without choosing a serial port; the source combo is set only
        /// when a source is given.
        /// </summary>
        private static SnifferWindow Sniffer(LauncherForm launcher, int tech, bool remote, string source)
        {
            SnifferWindow window = (SnifferWindow)launcher.OpenWindow(LauncherForm.SNIFFER, tech, remote);
            if (!remote)
                Get<ComboBox>(window, "serialcombox").SelectedItem = Port;
            if (source != null)
                Get<ComboBox>(window, "cbSource").SelectedItem = source;
            return window;
        }

        private static string Tshark(string args)
        {
            // Runs the tshark stub with the given arguments and returns its whole standard output,
            // read to the end before the process is disposed.
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Stubs, "tshark.exe"), args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info))
                return p.StandardOutput.ReadToEnd();
        }

        // ---------- ZigBee packet analyser ----------

        /// <summary>The stand-in sniffer's network as ZigBee discovery writes it (PAN 1A2B, channel 11).</summary>
        private const string ZigBeeTopology = "<?xml version=\"1.0\" encoding=\"utf-8\"?><!--t--><!--c--><!--p-->"
            + "<ZigBee_Network_by_Jalvemex_Wireless_Solutions>"
            + "<Device><PanID_and_Channel>1A-2B 11</PanID_and_Channel><NetworkAddress>00-00</NetworkAddress><MACAddress>00-12-4B-00-00-00-00-01</MACAddress><Receiver_on_when_idle>1</Receiver_on_when_idle><TypeOfDevice>Coordinator</TypeOfDevice></Device>"
            + "<Device><Father>00-00 nothing</Father><NetworkAddress>10-01</NetworkAddress><MACAddress>00-12-4B-00-00-00-00-11</MACAddress><Receiver_on_when_idle>1</Receiver_on_when_idle><TypeOfDevice>Router</TypeOfDevice></Device>"
            + "<Device><Father>00-00 nothing</Father><NetworkAddress>10-02</NetworkAddress><MACAddress>00-12-4B-00-00-00-00-12</MACAddress><Receiver_on_when_idle>1</Receiver_on_when_idle><TypeOfDevice>Router</TypeOfDevice></Device>"
            + "<Device><Father>10-01 nothing</Father><NetworkAddress>20-01</NetworkAddress><MACAddress>00-12-4B-00-00-00-00-21</MACAddress><Receiver_on_when_idle>0</Receiver_on_when_idle><TypeOfDevice>End Device</TypeOfDevice></Device>"
            + "</ZigBee_Network_by_Jalvemex_Wireless_Solutions>";

        /// <summary>
        /// Chooses the mode radio, then answers three dialogs in turn: the capture, the topology
        /// and the tshark path; only the boxes of the final start step are returned.
        /// </summary>
        private static List<string> Analyse(PacketAnalyzer win, string radio, string capture, string topology)
        {
            Get<RadioButton>(win, radio).Checked = true;
            AnswerFileDialogs(() => Get<Button>(win, "bLoadPcapFile").PerformClick(), capture);
            AnswerFileDialogs(() => Get<Button>(win, "bLoadTopology").PerformClick(), topology);
            return AnswerFileDialogs(() => Get<Button>(win, "bSelectandStart").PerformClick(), Path.Combine(Stubs, "tshark.exe"));
        }

        /// <summary>The topology tree and "Load Topology" stay in front of the result grid.</summary>
        private static void AssertTreeInFront(PacketAnalyzer win, string grid)
        {
            // In a control collection a lower child index is nearer the front, so both tree and
            // button must have smaller indexes than the grid.
            int gridIndex = win.Controls.GetChildIndex(Get<DataGridView>(win, grid));
            Assert.True(win.Controls.GetChildIndex(Get<TreeView>(win, "treeView1")) < gridIndex);
            Assert.True(win.Controls.GetChildIndex(Get<Button>(win, "bLoadTopology")) < gridIndex);
        }

        private static DataGridViewRow Row(DataGridView grid, string link)
        {
            // Returns the first row whose first cell reads exactly link, or null when none does.
            foreach (DataGridViewRow r in grid.Rows)
                if (r.Cells[0].Value != null && r.Cells[0].Value.ToString() == link)
                    return r;
            return null;
        }

        /// <summary>"1a2b" as the tree shows it: "1A-2B".</summary>
        private static string Addr(string hex)
        {
            // Needs at least four characters; "1a2b" becomes "1A-2B", the form the topology tree
            // uses for NWK addresses.
            return (hex.Substring(0, 2) + "-" + hex.Substring(2, 2)).ToUpper();
        }

        private static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            // Depth-first search returning the first node, in tree order, whose text equals text,
            // or null.
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text)
                    return n;
                TreeNode found = Node(n.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void ZigBeePacketAnalyserShowsLinksAndRoutesOfALiveCapture()
        {
            string dir = TempDir();
            string topology = Path.Combine(dir, "topology.xml");
            File.WriteAllText(topology, ZigBeeTopology);
            // The extra arguments set the DeviceStandIn's frame period and seed, so the same
            // traffic is produced each run.
            using (new DeviceStandIn("sniffer_zigbee", Port, 0, "--period 0.03 --seed 9"))
            using (LauncherForm launcher = new LauncherForm())
            {
                SnifferWindow sniffer = StartCapture(launcher, TypeTechnology.ZIGBEE, dir);
                // Captures for five seconds, then ends the capture so the file is complete before
                // it is analysed.
                Ui.WaitFor(() => false, 5000);
                EndCapture(sniffer);
                // The capture file is found by its _Captured.PCAP suffix in the test's own folder.
                string capture = Directory.GetFiles(dir, "*_Captured.PCAP")[0];
                Get<Button>(sniffer, "b_startPacketAnalizer").PerformClick();
                PacketAnalyzer win = Get<PacketAnalyzer>(sniffer, "packetAnalyzerWin");

                // MAC mode: count, mean and variance of RSSI and LQI per MAC link, from the file.
                Assert.Empty(Analyse(win, "radioButton1", capture, topology));
                AssertTreeInFront(win, "dataGridView1");
                DataGridViewRow link = Row(Get<DataGridView>(win, "dataGridView1"), "0x1001-0x0000");
                // Filters frames from 0x1001 to 0x0000 and prints RSSI and correlation per frame,
                // tab-separated, one frame per CRLF line.
                string[] rssi = Tshark("-r \"" + capture + "\" -R \"wpan.src_addr16==0x1001 && wpan.dst_addr16==0x0000\" -Tfields -e wpan.rssi -e wpan.correlation")
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                double sum = 0, lqi = 0;
                foreach (string line in rssi)
                {
                    sum += double.Parse(line.Split('\t')[0]);
                    lqi += double.Parse(line.Split('\t')[1]);
                }
                // Column 1 is the frame count; columns 2 and 4 are the mean RSSI and mean LQI
                // rounded to four decimals, compared exactly with the values recomputed here.
                Assert.Equal(rssi.Length, (int)link.Cells[1].Value);
                Assert.Equal(Math.Round(sum / rssi.Length, 4), (double)link.Cells[2].Value);
                Assert.Equal(Math.Round(lqi / rssi.Length, 4), (double)link.Cells[4].Value);
                Assert.InRange((double)link.Cells[4].Value, 100, 110);

                // Network mode: routes per NWK pair; a row click colours the route in the tree.
                Assert.Empty(Analyse(win, "radioButton2", capture, topology));
                AssertTreeInFront(win, "dataGridView2");
                DataGridView grid = Get<DataGridView>(win, "dataGridView2");
                TreeView tree = Get<TreeView>(win, "treeView1");
                // The longest route between two nodes of the topology (the network changes while
                // it is captured: devices join and leave).
                DataGridViewRow route = null;
                foreach (DataGridViewRow r in grid.Rows)
                {
                    string key = r.Cells[0].Value == null ? "" : r.Cells[0].Value.ToString();
                    Assert.DoesNotContain("Broadcast", key);   // broadcast rows are merged away
                    // A pair key such as "0x1001-0x0000" has 13 characters; Substring(2,4) and
                    // Substring(9,4) give "1001" and "0000", looked up as "10-01" and "00-00".
                    // Among pairs whose ends are both in the tree, the row with the longest route
                    // text wins.
                    if (key.Length == 13 && Node(tree.Nodes, Addr(key.Substring(2, 4))) != null && Node(tree.Nodes, Addr(key.Substring(9, 4))) != null
                        && (route == null || r.Cells[1].Value.ToString().Length > route.Cells[1].Value.ToString().Length))
                        route = r;
                }
                string path = route.Cells[1].Value.ToString();
                // A complete route text ends with "**", and the route's count in column 2 must be
                // positive.
                Assert.EndsWith("**", path);
                Assert.True((int)route.Cells[2].Value > 0);
                // The click handler is called directly with the route row, then the tree's colours
                // are read back.
                Call(win, "dataGridView2_CellClick", grid, new DataGridViewCellEventArgs(0, route.Index));
                string source = route.Cells[0].Value.ToString().Substring(2, 4), dest = route.Cells[0].Value.ToString().Substring(9, 4);
                Assert.Equal(Color.LimeGreen, Node(tree.Nodes, Addr(source)).BackColor);
                Assert.Equal(Color.Fuchsia, Node(tree.Nodes, Addr(dest)).BackColor);
                // Reads a four-character hop address at offset 9 and every 15 characters after;
                // each hop other than the destination must be Coral.
                for (int hop = 9; hop < path.Length; hop += 15)
                    if (path.Substring(hop, 4) != dest)
                        Assert.Equal(Color.Coral, Node(tree.Nodes, Addr(path.Substring(hop, 4))).BackColor);
                win.Close();
                // Closing the analyser enables the sniffer's analyser button again.
                Assert.True(Get<Button>(sniffer, "b_startPacketAnalizer").Enabled);
                Get<Button>(sniffer, "closebutton").PerformClick();
            }
            Directory.Delete(dir, true);
        }

        // ---------- WM-Bus network monitor ----------

        private static void FillTopology(NetworkTopology win, int[] other, int[][] meters)
        {
            // The eight Other boxes take the M bytes 0-1 and A bytes 0-5 of the other module.
            string[] boxes = { "tbM_B0_Other", "tbM_B1_Other", "tbA_B0_Other", "tbA_B1_Other", "tbA_B2_Other", "tbA_B3_Other", "tbA_B4_Other", "tbA_B5_Other" };
            for (int i = 0; i < 8; i++)
                Get<TextBox>(win, boxes[i]).Text = other[i].ToString();
            DataGridView grid = Get<DataGridView>(win, "dataGridView1");
            grid.Rows.Clear();
            // Each meter row has nine cells: two M bytes, six A bytes and the transmission
            // interval, as the saved XML shows; the grid is cleared first so rows match meters
            // exactly.
            for (int r = 0; r < meters.Length; r++)
            {
                grid.Rows.Add(1);
                for (int c = 0; c < 9; c++)
                    grid.Rows[r].Cells[c].Value = meters[r][c].ToString();
            }
        }

        [Fact]
        public void WmBusMonitorEditsCreatesSavesAndLoadsTheTopology()
        {
            string dir = TempDir();
            // Built directly with a capture path that does not exist and a bare tshark name,
            // enough for editing, saving and loading.
            NetworkTopology win = new NetworkTopology(Path.Combine(dir, "none.PCAP"), "tshark.exe");
            win.Show();
            Get<Button>(win, "bSliding").PerformClick();
            FillTopology(win, new[] { 1, 255, 1, 2, 3, 4, 5, 6 },
                new[] { new[] { 2, 3, 10, 20, 30, 40, 50, 60, 1 }, new[] { 2, 3, 11, 21, 31, 41, 51, 61, 2 } });
            Get<Button>(win, "bCreateTopology").PerformClick();
            TreeView tree = Get<TreeView>(win, "treeView1");
            // The root node is the Other module; the second meter row becomes child 1, showing its
            // M and A bytes as decimals joined by dashes.
            Assert.Equal("M = 1-255  -  A = 1-2-3-4-5-6", tree.Nodes[0].Text);
            Assert.Equal("M = 2-3  -  A = 11-21-31-41-51-61", tree.Nodes[0].Nodes[1].Text);

            string file = Path.Combine(dir, "net.xml");
            Assert.Empty(AnswerFileDialogs(() => Get<Button>(win, "bSaveTopology").PerformClick(), file));
            Assert.Contains("<Device><M>2-3</M><A>10-20-30-40-50-60</A><TransmissionInterval>1</TransmissionInterval>", File.ReadAllText(file));

            // Other fields and grid are overwritten with different values first, so everything
            // checked afterwards comes from the loaded file.
            FillTopology(win, new[] { 9, 9, 9, 9, 9, 9, 9, 9 }, new int[0][]);
            AnswerFileDialogs(() => Get<Button>(win, "bLoadTopology").PerformClick(), file);
            Assert.Equal("1", Get<TextBox>(win, "tbM_B0_Other").Text);
            Assert.Equal("61", Get<DataGridView>(win, "dataGridView1").Rows[1].Cells[7].Value);
            Assert.Equal(2, tree.Nodes[0].Nodes.Count);
            win.Close();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WmBusMonitorMarksEachMeterOnOrOffFromTheCapture()
        {
            string dir = TempDir();
            using (new DeviceStandIn("sniffer_mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                // The monitor runs beside the capture, on the file being written.
                SnifferWindow sniffer = StartCapture(launcher, TypeTechnology.MBUS, dir, "TinyLite", "R2");
                List<string> boxes = AnswerFileDialogs(() => Get<Button>(sniffer, "b_startPacketAnalizer").PerformClick());
                // Opening the monitor shows one warning box about the supported protocol.
                Assert.Equal(new[] { "Warning: Monitoring is supported only for protocol EN 13757-4:2013" }, boxes);
                NetworkTopology win = Get<NetworkTopology>(sniffer, "networkTopologyWindow");
                Get<Button>(win, "bSliding").PerformClick();
                // The stand-in's first R2 meter (M FF 01, A A0 56 34 12 01 07) and a meter never heard.
                FillTopology(win, new[] { 1, 255, 1, 2, 3, 4, 5, 6 },
                    new[] { new[] { 255, 1, 160, 86, 52, 18, 1, 7, 3 }, new[] { 9, 9, 1, 2, 3, 4, 5, 6, 1 } });
                Get<Button>(win, "bCreateTopology").PerformClick();
                TreeView tree = Get<TreeView>(win, "treeView1");
                Button monitor = Get<Button>(win, "bData");
                monitor.PerformClick();
                Assert.Equal("Stop Monitoring", monitor.Text);
                // A meter heard in the capture turns LightGreen within 8 s, while one never heard
                // stays Red.
                Assert.True(Ui.WaitFor(() => Node(tree.Nodes, "M = 255-1  -  A = 160-86-52-18-1-7").BackColor == Color.LightGreen, 8000));
                Assert.Equal(Color.Red, Node(tree.Nodes, "M = 9-9  -  A = 1-2-3-4-5-6").BackColor);
                monitor.PerformClick();
                // Stopping monitoring enables saving again; the capture is ended only after the
                // monitor window is closed.
                Assert.True(Get<Button>(win, "bSaveTopology").Enabled);
                win.Close();
                EndCapture(sniffer);
                Get<Button>(sniffer, "closebutton").PerformClick();
            }
            Directory.Delete(dir, true);
        }

        // ---------- Mesh Rx power tool ----------

        private static RxPowerTool_ML OpenRxTool(SnifferWindow sniffer)
        {
            // Opening the tool from the sniffer shows no box; the tool lives in the sniffer's
            // private rssiTool field.
            Assert.Empty(AnswerFileDialogs(() => Get<Button>(sniffer, "b_startPacketAnalizer").PerformClick()));
            return Get<RxPowerTool_ML>(sniffer, "rssiTool");
        }

        /// <summary>Start, wait for rows, Stop; returns the message boxes Stop showed.</summary>
        private static List<string> Acquire(RxPowerTool_ML tool, int rows)
        {
            // Waits up to 10 s for at least rows items before Stop, then collects the boxes Stop
            // raises.
            ListView list = Get<ListView>(tool, "lvBeacon");
            Get<Button>(tool, "bStart").PerformClick();
            Assert.True(Ui.WaitFor(() => list.Items.Count >= rows, 10000));
            List<string> boxes = AnswerFileDialogs(() => Get<Button>(tool, "bStop").PerformClick());
            Ui.WaitFor(() => false, 700);   // the reader ends after its pending read
            return boxes;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MeshRxPowerToolNamesTheBestRouterAndAveragesAModule(bool remote)
        {
            // The third DeviceStandIn argument is 5000 for the remote case and 0 otherwise; seed 3
            // fixes the traffic.
            using (new DeviceStandIn("sniffer_mesh", Port, remote ? 5000 : 0, "--seed 3"))
            using (LauncherForm launcher = new LauncherForm())
            {
                SnifferWindow sniffer = Sniffer(launcher, TypeTechnology.MESHLITE, remote, "NE50-868-GC.M0S 13 Band");
                Get<ComboBox>(sniffer, "cb4").SelectedItem = "Abs value dBm";
                RxPowerTool_ML tool = OpenRxTool(sniffer);
                // The sniffer window hides while the tool is open and is shown again once the tool
                // closes.
                Assert.False(sniffer.Visible);

                // Beacons: the gateway (client ID 1,0) and the three routers; the gateway is the
                // nearest to the sniffer, so the strongest.
                Assert.Empty(Acquire(tool, 4));
                Assert.True(Get<GroupBox>(tool, "gbFilter").Enabled);
                Get<CheckBox>(tool, "cbRSSI").Checked = true;
                Get<Button>(tool, "bFilter").PerformClick();
                // With only RSSI checked in Abs value dBm mode, module 1,0 is named best.
                Assert.Equal("1,0", Get<TextBox>(tool, "tbResult").Text);

                // All frames: a double-click averages the module's absolute dBm.
                Get<Button>(tool, "bClear").PerformClick();
                Get<RadioButton>(tool, "rbAll").Checked = true;
                Assert.Equal(new[] { "Attention: Double click on module in order to calculate its RSSI" }, Acquire(tool, 20));
                ListView list = Get<ListView>(tool, "lvBeacon");
                int sum = 0, count = 0;
                // Rows whose first two columns read 1 and 0 belong to module 1,0; each is summed,
                // counted and selected for the double-click.
                foreach (ListViewItem row in list.Items)
                    if (row.Text == "1" && row.SubItems[1].Text == "0")
                    {
                        sum += int.Parse(row.SubItems[3].Text);
                        count++;
                        row.Selected = true;
                    }
                // Integer division truncates, e.g. a sum of 340 over 5 rows gives 68, shown as
                // "-68dBm" in the result box.
                Assert.InRange(sum / count, 62, 74);
                List<string> result = Ui.AnswerMessageBoxes(() => Call(tool, "lvBeacon_MouseDoubleClick", list, null));
                Assert.Equal(new[] { "Result: The average Power of module 1,0 is: -" + (sum / count) + "dBm" }, result);
                tool.Close();
                Assert.True(sniffer.Visible);
                Get<Button>(sniffer, "closebutton").PerformClick();
            }
        }

        // ---------- rules and error paths ----------

        /// <summary>
        /// Create Topology, Save and Start Monitoring refuse what they cannot use, with the
        /// message that names it, and leave no topology on screen after a bad field.
        /// </summary>
        [Theory]
        [InlineData("256", 9, "bCreateTopology", "Error: Invalid value in Other module, field M_B0 - Only decimal values between 0 and 255")]
        [InlineData("1", 300, "bCreateTopology", "Error: Invalid value in module number 1, field M_B0 - Only decimal values between 0 and 255")]
        [InlineData("1", 9, "bCreateTopology", "Error: Two or more modules have the same M and A fields")]
        [InlineData("1", -1, "bData", "Warning: WARNING: no meters in the topology")]
        [InlineData("1", 9, "bSaveTopology", "Warning: WARNING: no topology on screen")]
        public void WmBusMonitorRefusesABadTopology(string otherM0, int meterM0, string button, string message)
        {
            // Each row makes one input wrong: Other M0 of 256, a meter M0 of 300, two identical
            // meters, no meters at all (-1), or no tree to save.
            NetworkTopology win = new NetworkTopology("none.PCAP", "tshark.exe");
            win.Show();
            Get<Button>(win, "bSliding").PerformClick();
            int[] meter = { meterM0, 1, 1, 2, 3, 4, 5, 6, 1 };
            // Create Topology gets two identical meter rows, so valid values end in the duplicate
            // error; the other buttons get one meter, or none when meterM0 is -1.
            FillTopology(win, new[] { 1, 1, 1, 2, 3, 4, 5, 6 }, meterM0 < 0 ? new int[0][] : button == "bCreateTopology" ? new[] { meter, meter } : new[] { meter });
            Get<TextBox>(win, "tbM_B0_Other").Text = otherM0;
            // Monitoring and Save first need a topology built; for Save it is cleared again so
            // nothing is on screen.
            if (button != "bCreateTopology")
                Get<Button>(win, "bCreateTopology").PerformClick();
            if (button == "bSaveTopology")
                Get<TreeView>(win, "treeView1").Nodes.Clear();
            List<string> boxes = AnswerFileDialogs(() => Get<Button>(win, button).PerformClick());
            // Only the last box is compared, the one naming the refused input.
            Assert.Equal(message, boxes[boxes.Count - 1]);
            // Monitoring never starts after a refusal, so the button keeps its Start caption.
            Assert.Equal("Start Monitoring", Get<Button>(win, "bData").Text);
            if (button == "bCreateTopology")
                Assert.Empty(Get<TreeView>(win, "treeView1").Nodes);
            win.Close();
        }

        private static byte[] Beacon(int rssi, int lsb, int msb, int capacities, int depth)
        {
            // A 17-byte frame with the RSSI in byte 0, the module ID in bytes 5 (low) and 6
            // (high), capacities in byte 14 and depth in byte 15; bytes 1 and 4 get fixed values
            // and the rest stay zero.
            byte[] frame = new byte[17];
            frame[0] = (byte)rssi;
            frame[1] = 15;
            frame[4] = 0x64;
            frame[5] = (byte)lsb;
            frame[6] = (byte)msb;
            frame[14] = (byte)capacities;
            frame[15] = (byte)depth;
            return frame;
        }

        /// <summary>
        /// Apply Filter's ranking: RSSI, then capacities, then depth ("Deep" the deepest, "High"
        /// the nearest the gateway); the signal read per RSSI format (levels 0-3: the mean level;
        /// 0-255: higher; absolute dBm: lower).
        /// </summary>
        [Theory]
        [InlineData(2, "RSSI", "1,0")]
        [InlineData(1, "RSSI", "2,1")]
        [InlineData(0, "RSSI", "3,1")]
        [InlineData(2, "Capac", "2,1")]
        [InlineData(2, "Deep", "3,1")]
        [InlineData(2, "High", "1,0")]
        [InlineData(2, "Capac RSSI", "1,0")]
        public void ApplyFilterNamesTheBestRouterByTheCheckedCriteria(int format, string criteria, string best)
        {
            RxPowerTool_ML tool = new RxPowerTool_ML(format, "/dev/null");
            tool.Show();
            // Module 1,0: strong, full, gateway; 2,1: weak, free, depth 1; 3,1: middle, depth 2.
            int[][] beacons = format == 0
                ? new[] { new[] { 1, 1, 0, 0, 0 }, new[] { 0, 2, 1, 2, 1 }, new[] { 3, 3, 1, 1, 2 }, new[] { 3, 3, 1, 1, 2 }, new[] { 2, 1, 0, 0, 0 } }
                : new[] { new[] { 60, 1, 0, 0, 0 }, new[] { 90, 2, 1, 2, 1 }, new[] { 70, 3, 1, 1, 2 }, new[] { 62, 1, 0, 0, 0 } };
            foreach (int[] b in beacons)
                Call(tool, "AddBeaconInList", null, new BeaconInfo(Beacon(b[0], b[1], b[2], b[3], b[4])));
            // Beacons from the same module share one row, so both beacon sets give three rows.
            Assert.Equal(3, Get<ListView>(tool, "lvBeacon").Items.Count);
            Get<CheckBox>(tool, "cbRSSI").Checked = criteria.Contains("RSSI");
            Get<CheckBox>(tool, "cbCapac").Checked = criteria.Contains("Capac");
            // Depth ranking needs cbDeep for both Deep and High; rbHigh then prefers depth 0 (1,0)
            // over the deepest, depth 2 (3,1).
            Get<CheckBox>(tool, "cbDeep").Checked = criteria.Contains("Deep") || criteria.Contains("High");
            Get<RadioButton>(tool, "rbHigh").Checked = criteria.Contains("High");
            Call(tool, "bFilter_Click", null, EventArgs.Empty);
            Assert.Equal(best, Get<TextBox>(tool, "tbResult").Text);
            tool.Close();
        }

        /// <summary>
        /// A REMOTE connection that the gateway closes ends the acquisition and gives Start back.
        /// </summary>
        [Fact]
        public void MeshRxPowerToolGivesStartBackWhenTheConnectionCloses()
        {
            // Not in a using block, because disposing it mid-test is what closes the remote
            // connection.
            DeviceStandIn device = new DeviceStandIn("sniffer_mesh", Port, 5000);
            using (LauncherForm launcher = new LauncherForm())
            using (System.Net.Sockets.Socket socket = launcher.OpenSocket())
            {
                // Built directly on the launcher's socket with format 0.
                RxPowerTool_ML tool = new RxPowerTool_ML(0, socket);
                tool.Show();
                Get<Button>(tool, "bStart").PerformClick();
                Assert.True(Ui.WaitFor(() => Get<ListView>(tool, "lvBeacon").Items.Count > 0, 10000));
                device.Dispose();
                // Once the connection closes, Start must come back within 5 s and Stop must be
                // disabled.
                Assert.True(Ui.WaitFor(() => Get<Button>(tool, "bStart").Enabled, 5000));
                Assert.False(Get<Button>(tool, "bStop").Enabled);
                tool.Close();
            }
        }
    }
}
