/*
 * Drives the MeshLite commissioning console, its configuration wizard and its topology discovery
 * window through private fields, while a DeviceStandIn holds Port. Tests connect with Connect,
 * send frames through SendAscii or the hex box and check the log. They also press wizard and
 * discovery buttons, passing file paths or answering boxes through Ui.Answer. Settle waits for the
 * log to stop growing, and Disconnect depends on it, because disconnecting while frames are still
 * being shown is avoided. Tree, Find, Walk, Menu and Info read the discovered tree and the context
 * menus of its nodes as text. One test writes a topology XML file directly and reads it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MeshCommissioning;
using Xunit;

namespace ZentaNex.Tests
{
    public class MeshLiteTests
    {
        private const string Port = "/dev/ttyUSB3";
        /// <summary>
        /// Unlike the binding in MBusTests, this one includes Public, so Get also finds public
        /// fields.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void ConsoleSendsFramesAndShowsTheReplies()
        {
            using (new DeviceStandIn("meshlite", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MeshCommissioningMain main = (MeshCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.MESHLITE, false);
                Connect(main);
                RichTextBox log = Get<RichTextBox>(main, "rtbDisplay");

                // The type, recipient and data boxes are set together; a PING frame goes out with
                // empty data.
                SendAscii(main, "HAYES", "00", "ATS306?");
                Assert.True(Ui.WaitFor(() => log.Text.Contains("IN:   n00S306=2"), 3000));
                SendAscii(main, "PING", "AA", "");
                Assert.True(Ui.WaitFor(() => log.Text.Contains("IN:   kAA"), 3000));
                // The hex frame is typed in upper case, but the log shows it in lower case with
                // spaces, as the OUT assert expects.
                Get<RadioButton>(main, "rbHex").Checked = true;
                Get<ComboBox>(main, "cbHex").Text = "6A 42 41 0D";
                Get<Button>(main, "bSend").PerformClick();
                Assert.True(Ui.WaitFor(() => log.Text.Contains("IN:   kBA"), 3000));
                Assert.Contains("OUT:  6a 42 41 0d", log.Text);

                string file = TempFile(".rtf");
                // The same file is saved, then loaded after bClear, so "kBA" found afterwards
                // proves the load.
                Ui.Answer(() => Get<Button>(main, "bSave").PerformClick(), file);
                Get<Button>(main, "bClear").PerformClick();
                Assert.DoesNotContain("kBA", log.Text);
                Ui.Answer(() => Get<Button>(main, "bLoad").PerformClick(), file);
                Assert.Contains("IN:   kBA", log.Text);

                Disconnect(main);
                main.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void WizardReadsAppliesSavesAndLoadsTheModuleRegisters()
        {
            using (new DeviceStandIn("meshlite", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MeshCommissioningMain main = (MeshCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.MESHLITE, false);
                // Connecting raises no box to answer here; the wizard then raises exactly one.
                Connect(main);
                List<string> boxes = Ui.Answer(() => Get<Button>(main, "bConfigWizard").PerformClick());
                ConfigWizardMeshLite wizard = Get<ConfigWizardMeshLite>(main, "_cwWiz");
                Assert.Single(boxes);                                   // no range-file complaint
                Assert.True(Get<GroupBox>(wizard, "gbOTAConfig").Enabled); // 03.16 > 15
                TextBox network = Get<TextBox>(wizard, "tbNetwork");

                Assert.Contains("Success: Refresh Values Terminated", Ui.Answer(() => Get<Button>(wizard, "bReadAll").PerformClick()));
                Assert.True(Get<RadioButton>(wizard, "rbCoord").Checked);
                Assert.Equal("48", network.Text);
                Assert.Equal("GC-ML-V03.16A", Get<TextBox>(wizard, "tbFwVer").Text);
                Assert.Equal("ML000000001", Get<TextBox>(wizard, "tbSerialNumber").Text);

                // 66 is applied, saved, overwritten with 12 and read back, then overwritten again
                // and loaded, so each 66 has a different source.
                network.Text = "66";
                Assert.Contains("Success: Registers setting completed", Ui.Answer(() => Get<Button>(wizard, "bApply").PerformClick()));
                string file = TempFile(".txt");
                Ui.Answer(() => Get<Button>(wizard, "bSave").PerformClick(), file);
                Assert.Contains("310=66", File.ReadAllText(file));
                network.Text = "12";
                Ui.Answer(() => Get<Button>(wizard, "bReadAll").PerformClick());
                Assert.Equal("66", network.Text);                      // read back from the module
                network.Text = "12";
                Assert.Contains("Success: Configuration Loaded", Ui.Answer(() => Get<Button>(wizard, "bLoad").PerformClick(), file));
                Assert.Equal("66", network.Text);

                Settle(main);                                          // ATO disconnects (see Disconnect)
                boxes = Ui.Answer(() => Get<Button>(wizard, "bATO").PerformClick());
                // Both ATO boxes are expected, in this order, and the console then shows as
                // disconnected.
                Assert.Equal(new[] { "Success: ATO Command Sent", "Info: After ATO command you need to reconnect to the module" }, boxes);
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                main.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void DiscoveryBuildsTheTreeAndRunsPingTelemetryAndMove()
        {
            using (new DeviceStandIn("meshlite", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MeshCommissioningMain main = (MeshCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.MESHLITE, false);
                Connect(main);
                Get<Button>(main, "bStartDiscovery").PerformClick();
                TopologyDiscoveryMLWin win = Get<TopologyDiscoveryMLWin>(main, "_netDiscWinML");
                TreeView left = Get<TreeView>(win, "treeViewLeft");
                RichTextBox report = Get<RichTextBox>(win, "richTextBox1");

                // Discover runs the discovery and requires that it raise no message box.
                Discover(win);
                Assert.Equal("COORD(AA(AB,AC(AD,\u00ab\u00cd)),BA(BB),CA)", Tree(left.Nodes[0]));
                // The count includes the coordinator: COORD, AA, AB, AC, AD, the AB CD node, BA,
                // BB and CA make 9.
                Assert.Equal("Devices discovered: 9", Get<Label>(win, "lbDevicesDiscoveredLeft").Text);
                Assert.Contains("Module Type: EndPoint", Info(left, "CA"));
                Assert.Contains("Low Power Mode: LP Total", Info(left, "CA"));

                // Menu picks the context-menu item of a node by the text it starts with, and the
                // result is appended to the report box.
                Menu(left, "AB", "Ping-Standard").PerformClick();
                Assert.Contains("Ping-Standard to AB:\n\nResult = SUCCESS", report.Text);
                Menu(left, "BB", "Ping-Statistic").PerformClick();
                Assert.Contains("Packets received = 4", report.Text);

                Ui.Answer(() => Menu(left, "AD", "Telemetry").PerformClick());
                Form telemetry = Get<Form>(win, "aTelemetryMLWin");
                // A digital write sets IO4 on and IO3 off, and a digital read then reports those
                // values back.
                Get<ComboBox>(telemetry, "cbIOAccess").SelectedItem = "Write Dig.";
                Get<RadioButton>(telemetry, "rb4on").Checked = true;
                Get<RadioButton>(telemetry, "rb3off").Checked = true;
                Get<Button>(telemetry, "bOK").PerformClick();
                Get<ComboBox>(telemetry, "cbIOAccess").SelectedItem = "Read Dig.";
                Get<Button>(telemetry, "bOK").PerformClick();
                Assert.Contains("Digital read request to AD:\n\nDig:  IO3=0  IO4=1", report.Text);
                Get<Button>(telemetry, "bClose").PerformClick();

                Menu(left, "AD", "Move").PerformClick();
                MoveMLWin move = Get<MoveMLWin>(win, "aMoveMLWin");
                // The double-click handler on BA is called directly to choose the new parent
                // before OK.
                win.command4_1(left, new TreeNodeMouseClickEventArgs(Find(left, "BA"), MouseButtons.Left, 2, 0, 0));
                Get<Button>(move, "bOK").PerformClick();
                Assert.Contains("Move AD (new parent = BA):\n\nResult = SUCCESS", report.Text);
                Get<Button>(move, "bClose").PerformClick();
                // A second discovery shows AD moved from AC to BA.
                Discover(win);
                Assert.Equal("COORD(AA(AB,AC(\u00ab\u00cd)),BA(BB,AD),CA)", Tree(left.Nodes[0]));

                string topology = TempFile(".xml"), commands = TempFile(".xml"), log = TempFile(".rtf");
                // The topology saved from the left tree and loaded into the right tree must render
                // to the same text and keep each node's menu details.
                Ui.Answer(() => Get<Button>(win, "bSaveTopology").PerformClick(), topology);
                Ui.Answer(() => Get<Button>(win, "bLoadTopology").PerformClick(), topology);
                TreeView right = Get<TreeView>(win, "treeViewRight");
                Assert.Equal(Tree(left.Nodes[0]), Tree(right.Nodes[0]));
                Assert.Contains("Module Type: EndPoint", Info(right, "CA"));
                Assert.Contains("Low Power Mode: LP Total", Info(right, "CA"));

                ListBox list = Get<ListBox>(win, "listBox1");
                string[] sent = list.Items.Cast<string>().ToArray();
                // The command list is saved, cleared and loaded back. It must match item for item,
                // and replaying it repeats the earlier ping and move.
                Ui.Answer(() => Get<Button>(win, "bSaveCommands").PerformClick(), commands);
                Get<Button>(win, "bClearCommands").PerformClick();
                Ui.Answer(() => Get<Button>(win, "bLoadCommands").PerformClick(), commands);
                Assert.Equal(sent, list.Items.Cast<string>().ToArray());
                Get<Button>(win, "bClearReport").PerformClick();
                Get<Button>(win, "bSendCommands").PerformClick();
                Assert.Contains("Ping-Standard to AB:\n\nResult = SUCCESS", report.Text);
                Assert.Contains("Move AD (new parent = BA):\n\nResult = SUCCESS", report.Text);

                // The report is saved, cleared and reloaded, and its text must equal the saved one
                // exactly.
                Ui.Answer(() => Get<Button>(win, "bSaveReport").PerformClick(), log);
                string shown = report.Text;
                Get<Button>(win, "bClearReport").PerformClick();
                Assert.DoesNotContain("Ping", report.Text);
                Ui.Answer(() => Get<Button>(win, "bLoadReport").PerformClick(), log);
                Assert.Equal(shown, report.Text);

                Get<Button>(win, "bClose").PerformClick();
                Disconnect(main);
                main.Close();
                foreach (string file in new[] { topology, commands, log })
                    File.Delete(file);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BytesTheStuffingEscapesCrossTheLinkInEitherProtocol(bool stuffing)
        {
            // The "--stuffing" option and the rbNewProtocol choice are set from the same flag, so
            // both ends use the same protocol.
            using (new DeviceStandIn("meshlite", Port, 0, stuffing ? "--stuffing" : ""))
            using (MeshCommissioningMain main = new MeshCommissioningMain())
            {
                main.Show();
                Get<RadioButton>(main, "rbNewProtocol").Checked = stuffing;
                Connect(main);
                RichTextBox log = Get<RichTextBox>(main, "rtbDisplay");
                // Both asserts are identical for either flag, so the log shows the same bytes
                // whether or not the protocol escapes them.
                SendAscii(main, "PING", "\u00ab\u00cd", "");   // the node AB CD
                Assert.True(Ui.WaitFor(() => log.Text.Contains("IN:   6b ab cd 0d"), 3000));
                Assert.Contains("OUT:  6a ab cd 0d", log.Text);
                Disconnect(main);
                main.Close();
            }
        }

        [Fact]
        public void HistoryKeepsEachEntryWholeAfterAnEmptyOne()
        {
            // The history folder is deleted first, so the lists read after reconnecting hold only
            // this test's entries.
            string history = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TMP", "MeshLite");
            if (Directory.Exists(history))
                Directory.Delete(history, true);
            using (new DeviceStandIn("meshlite", Port))
            using (MeshCommissioningMain main = new MeshCommissioningMain())
            {
                main.Show();
                Connect(main);
                SendAscii(main, "PING", "AA", "");               // stores an empty data entry
                SendAscii(main, "HAYES", "00", "AT/V");
                Disconnect(main);
                Connect(main);
                // Each entry stays whole after reconnecting, and the data list keeps the empty
                // entry from the ping as its own item.
                Assert.Equal(new[] { "AA", "00", "" }, Get<ComboBox>(main, "cbRcpt").Items.Cast<string>());
                Assert.Equal(new[] { "", "AT/V", "" }, Get<ComboBox>(main, "cbData").Items.Cast<string>());
                Disconnect(main);
                main.Close();
            }
        }

        /// <summary>
        /// Each file must be refused with exactly the one box given.
        /// </summary>
        [Theory]
        [InlineData("306=2\n202=ab\n", "Error: Bad Configuration file")]
        [InlineData("306=2\n999=1\n", "Error: Bad Configuration file")]
        [InlineData("202=5\n", "Error: No Module Type Register (306) configured")]
        public void WizardRefusesABadConfigurationFile(string content, string message)
        {
            using (new DeviceStandIn("meshlite", Port))
            using (MeshCommissioningMain main = new MeshCommissioningMain())
            {
                main.Show();
                Connect(main);
                Ui.Answer(() => Get<Button>(main, "bConfigWizard").PerformClick());
                ConfigWizardMeshLite wizard = Get<ConfigWizardMeshLite>(main, "_cwWiz");
                // The network value is captured before the load, so an unchanged value shows that
                // the refused file was not applied.
                string before = Get<TextBox>(wizard, "tbNetwork").Text;
                string file = TempFile(".txt");
                File.WriteAllText(file, content);

                Assert.Equal(new[] { message }, Ui.Answer(() => Get<Button>(wizard, "bLoad").PerformClick(), file));
                // The wizard stays enabled after the refused load.
                Assert.True(wizard.Enabled);
                Assert.Equal(before, Get<TextBox>(wizard, "tbNetwork").Text);
                File.Delete(file);                                     // the reader closed it
                wizard.Close();
                Disconnect(main);
                main.Close();
            }
        }

        [Fact]
        public void TopologyFileKeepsEachNodesParentTypeAndLowPower()
        {
            // The 11-byte serial is shared by all three nodes; only parent links, type, low power
            // mode and the integer argument are checked.
            byte[] serial = new byte[11] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
            netMeshLite net = new netMeshLite(new byte[] { 255, 255 }, serial, "2", "0", 256, "GC-ML-V03.16A", new byte[] { 48 }, "0", 5000);
            net.addDescendant(new byte[] { 0x41, 0x41 }, new byte[] { 255, 255 }, serial, "1", "2", 256, "GC-ML-V03.16A");
            // This node is parented to the one added before it, so it should load as the router's
            // only child.
            net.addDescendant(new byte[] { 0x42, 255 }, new byte[] { 0x41, 0x41 }, serial, "0", "1", 30, "GC-ML-V03.16A");
            FileInfo file = new FileInfo(TempFile(".xml"));
            // The topology is written by the constructor alone, into the file's directory under
            // its name.
            new ZentaNex.SOURCE.CommonCommissioning.saveTopologyOnFile_ML(net, file.Name, file.DirectoryName);

            ZentaNex.SOURCE.CommonCommissioning.loadTopologyFromFile_ML load =
                new ZentaNex.SOURCE.CommonCommissioning.loadTopologyFromFile_ML(file.Name, file.DirectoryName);
            // The file is parsed with readFileXml before the tree is read from load.
            load.readFileXml(load.getPath());
            nodeMeshLite router = load.getGenealogicTree().get().children.Single();
            Assert.Equal(new[] { "1", "2" }, new[] { router.getModuleType(), router.getLowPowerMode() });
            nodeMeshLite device = router.children.Single();                  // client id 42-FF
            Assert.Equal(new byte[] { 0x42, 255 }, device.getClientID());
            Assert.Equal(new[] { "0", "1" }, new[] { device.getModuleType(), device.getLowPowerMode() });
            Assert.Equal(30, device.getPeriodicWakeup());
            file.Delete();
        }

        // ---- helpers ----

        private static T Get<T>(object owner, string field)
        {
            // Fields of the runtime type are looked up by exact name; an unknown name gives null,
            // so GetValue then throws.
            return (T)owner.GetType().GetField(field, Any).GetValue(owner);
        }

        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "meshlite-" + Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// Disconnects once the console has shown every frame.
        /// </summary>
        private static void Disconnect(MeshCommissioningMain main)
        {
            // Settle runs before the click, so no frames are still being written to the log when
            // the console disconnects.
            Settle(main);
            Get<Button>(main, "bConnect").PerformClick();
            Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
        }

        private static void Settle(MeshCommissioningMain main)
        {
            RichTextBox log = Get<RichTextBox>(main, "rtbDisplay");
            int length = -1;
            // Starting at -1 forces at least two reads. The length is re-read after each
            // Ui.WaitFor call, whose condition is always false, and the loop ends once two reads
            // in a row match.
            while (length != log.TextLength)
            {
                length = log.TextLength;
                Ui.WaitFor(() => false, 400);
            }
        }

        private static void Connect(MeshCommissioningMain main)
        {
            ComboBox com = Get<ComboBox>(main, "cbCOM");
            // IndexOf gives -1 when Port is not listed, which leaves nothing selected, and the
            // Disconnect assert then fails.
            com.SelectedIndex = com.Items.IndexOf(Port);
            Get<Button>(main, "bConnect").PerformClick();
            Assert.Equal("Disconnect", Get<Button>(main, "bConnect").Text);
        }

        private static void Discover(TopologyDiscoveryMLWin win)
        {
            // The discovery thread is read from thDiscovery after the button starts it.
            Get<Button>(win, "bStartDiscovery").PerformClick();
            System.Threading.Thread discovery = Get<System.Threading.Thread>(win, "thDiscovery");
            // The discovery thread shows its own message boxes when the coordinator is unreachable.
            Assert.Empty(Ui.Answer(() => Assert.True(Ui.WaitFor(() => !discovery.IsAlive, 60000))));
            // DoEvents handles pending UI messages, so the tree is read only after they have run.
            Application.DoEvents();
        }

        /// <summary>The tree as text: each node's text with its children in brackets.</summary>
        private static string Tree(TreeNode node)
        {
            // Builds the text recursively, for example COORD(AA(AB,AC(AD,…)),BA(BB),CA), so a
            // whole tree can be compared in one assert.
            return node.Text + (node.Nodes.Count == 0 ? "" :
                "(" + string.Join(",", node.Nodes.Cast<TreeNode>().Select(Tree)) + ")");
        }

        private static TreeNode Find(TreeView tree, string text)
        {
            // The first match is returned in Walk order; First throws InvalidOperationException
            // when no node has that text.
            return Walk(tree.Nodes[0]).First(n => n.Text == text);
        }

        private static IEnumerable<TreeNode> Walk(TreeNode node)
        {
            // Pre-order: each node comes before its children, and children keep their tree order.
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Walk));
        }

        private static ToolStripItem Menu(TreeView tree, string node, string command)
        {
            // The trailing space means "Ping-Standard" does not match an item that starts
            // "Ping-Statistic", and "Move" only matches an item whose text starts "Move ".
            return Find(tree, node).ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text.StartsWith(command + " "));
        }

        private static string Info(TreeView tree, string node)
        {
            // All menu item texts of the node, one per line, are used for the Contains checks on
            // module type and low power mode.
            return string.Join("\n", Find(tree, node).ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
        }

        private static void SendAscii(MeshCommissioningMain main, string type, string recipient, string data)
        {
            // The hex and ASCII radio buttons are left as they are, so callers send ASCII only
            // while rbHex is unchecked.
            Get<ComboBox>(main, "cbType").SelectedItem = type;
            Get<ComboBox>(main, "cbRcpt").Text = recipient;
            Get<ComboBox>(main, "cbData").Text = data;
            Get<Button>(main, "bSend").PerformClick();
        }
    }
}
