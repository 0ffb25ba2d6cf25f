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

                SendAscii(main, "HAYES", "00", "ATS306?");
                Assert.True(Ui.WaitFor(() => log.Text.Contains("IN:   n00S306=2"), 3000));
                SendAscii(main, "PING", "AA", "");
                Assert.True(Ui.WaitFor(() => log.Text.Contains("IN:   kAA"), 3000));
                Get<RadioButton>(main, "rbHex").Checked = true;
                Get<ComboBox>(main, "cbHex").Text = "6A 42 41 0D";
                Get<Button>(main, "bSend").PerformClick();
                Assert.True(Ui.WaitFor(() => log.Text.Contains("IN:   kBA"), 3000));
                Assert.Contains("OUT:  6a 42 41 0d", log.Text);

                string file = TempFile(".rtf");
                Answer(() => Get<Button>(main, "bSave").PerformClick(), file);
                Get<Button>(main, "bClear").PerformClick();
                Assert.DoesNotContain("kBA", log.Text);
                Answer(() => Get<Button>(main, "bLoad").PerformClick(), file);
                Assert.Contains("IN:   kBA", log.Text);

                Get<Button>(main, "bConnect").PerformClick();
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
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
                Connect(main);
                List<string> boxes = Answer(() => Get<Button>(main, "bConfigWizard").PerformClick());
                ConfigWizardMeshLite wizard = Get<ConfigWizardMeshLite>(main, "_cwWiz");
                Assert.Single(boxes);                                   // no range-file complaint
                Assert.True(Get<GroupBox>(wizard, "gbOTAConfig").Enabled); // 03.16 > 15
                TextBox network = Get<TextBox>(wizard, "tbNetwork");

                Assert.Contains("Success: Refresh Values Terminated", Answer(() => Get<Button>(wizard, "bReadAll").PerformClick()));
                Assert.True(Get<RadioButton>(wizard, "rbCoord").Checked);
                Assert.Equal("48", network.Text);
                Assert.Equal("GC-ML-V03.16A", Get<TextBox>(wizard, "tbFwVer").Text);
                Assert.Equal("ML000000001", Get<TextBox>(wizard, "tbSerialNumber").Text);

                network.Text = "66";
                Assert.Contains("Success: Registers setting completed", Answer(() => Get<Button>(wizard, "bApply").PerformClick()));
                string file = TempFile(".txt");
                Answer(() => Get<Button>(wizard, "bSave").PerformClick(), file);
                Assert.Contains("310=66", File.ReadAllText(file));
                network.Text = "12";
                Answer(() => Get<Button>(wizard, "bReadAll").PerformClick());
                Assert.Equal("66", network.Text);                      // read back from the module
                network.Text = "12";
                Assert.Contains("Success: Configuration Loaded", Answer(() => Get<Button>(wizard, "bLoad").PerformClick(), file));
                Assert.Equal("66", network.Text);

                boxes = Answer(() => Get<Button>(wizard, "bATO").PerformClick());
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

                Discover(win);
                Assert.Equal("COORD(AA(AB,AC(AD)),BA(BB),CA)", Tree(left.Nodes[0]));
                Assert.Equal("Devices discovered: 8", Get<Label>(win, "lbDevicesDiscoveredLeft").Text);
                Assert.Contains("Module Type: EndPoint", Info(left, "CA"));
                Assert.Contains("Low Power Mode: LP Total", Info(left, "CA"));

                Menu(left, "AB", "Ping-Standard").PerformClick();
                Assert.Contains("Ping-Standard to AB:\n\nResult = SUCCESS", report.Text);
                Menu(left, "BB", "Ping-Statistic").PerformClick();
                Assert.Contains("Packets received = 4", report.Text);

                Answer(() => Menu(left, "AD", "Telemetry").PerformClick());
                Form telemetry = Get<Form>(win, "aTelemetryMLWin");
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
                win.command4_1(left, new TreeNodeMouseClickEventArgs(Find(left, "BA"), MouseButtons.Left, 2, 0, 0));
                Get<Button>(move, "bOK").PerformClick();
                Assert.Contains("Move AD (new parent = BA):\n\nResult = SUCCESS", report.Text);
                Get<Button>(move, "bClose").PerformClick();
                Discover(win);
                Assert.Equal("COORD(AA(AB,AC),BA(BB,AD),CA)", Tree(left.Nodes[0]));

                string topology = TempFile(".xml"), commands = TempFile(".xml"), log = TempFile(".rtf");
                Answer(() => Get<Button>(win, "bSaveTopology").PerformClick(), topology);
                Answer(() => Get<Button>(win, "bLoadTopology").PerformClick(), topology);
                TreeView right = Get<TreeView>(win, "treeViewRight");
                Assert.Equal(Tree(left.Nodes[0]), Tree(right.Nodes[0]));
                Assert.Contains("Module Type: EndPoint", Info(right, "CA"));
                Assert.Contains("Low Power Mode: LP Total", Info(right, "CA"));

                ListBox list = Get<ListBox>(win, "listBox1");
                string[] sent = list.Items.Cast<string>().ToArray();
                Answer(() => Get<Button>(win, "bSaveCommands").PerformClick(), commands);
                Get<Button>(win, "bClearCommands").PerformClick();
                Answer(() => Get<Button>(win, "bLoadCommands").PerformClick(), commands);
                Assert.Equal(sent, list.Items.Cast<string>().ToArray());
                Get<Button>(win, "bClearReport").PerformClick();
                Get<Button>(win, "bSendCommands").PerformClick();
                Assert.Contains("Ping-Standard to AB:\n\nResult = SUCCESS", report.Text);
                Assert.Contains("Move AD (new parent = BA):\n\nResult = SUCCESS", report.Text);

                Answer(() => Get<Button>(win, "bSaveReport").PerformClick(), log);
                string shown = report.Text;
                Get<Button>(win, "bClearReport").PerformClick();
                Assert.DoesNotContain("Ping", report.Text);
                Answer(() => Get<Button>(win, "bLoadReport").PerformClick(), log);
                Assert.Equal(shown, report.Text);

                Get<Button>(win, "bClose").PerformClick();
                main.Close();
                foreach (string file in new[] { topology, commands, log })
                    File.Delete(file);
            }
        }

        // ---- helpers ----

        private static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Any).GetValue(owner);
        }

        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "meshlite-" + Guid.NewGuid().ToString("N") + extension);
        }

        private static void Connect(MeshCommissioningMain main)
        {
            ComboBox com = Get<ComboBox>(main, "cbCOM");
            com.SelectedIndex = com.Items.IndexOf(Port);
            Get<Button>(main, "bConnect").PerformClick();
            Assert.Equal("Disconnect", Get<Button>(main, "bConnect").Text);
        }

        private static void Discover(TopologyDiscoveryMLWin win)
        {
            Get<Button>(win, "bStartDiscovery").PerformClick();
            System.Threading.Thread discovery = Get<System.Threading.Thread>(win, "thDiscovery");
            Assert.True(Ui.WaitFor(() => !discovery.IsAlive, 60000));
            Application.DoEvents();
        }

        /// <summary>The tree as text: each node's text with its children in brackets.</summary>
        private static string Tree(TreeNode node)
        {
            return node.Text + (node.Nodes.Count == 0 ? "" :
                "(" + string.Join(",", node.Nodes.Cast<TreeNode>().Select(Tree)) + ")");
        }

        private static TreeNode Find(TreeView tree, string text)
        {
            return Walk(tree.Nodes[0]).First(n => n.Text == text);
        }

        private static IEnumerable<TreeNode> Walk(TreeNode node)
        {
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Walk));
        }

        private static ToolStripItem Menu(TreeView tree, string node, string command)
        {
            return Find(tree, node).ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text.StartsWith(command + " "));
        }

        private static string Info(TreeView tree, string node)
        {
            return string.Join("\n", Find(tree, node).ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
        }

        private static void SendAscii(MeshCommissioningMain main, string type, string recipient, string data)
        {
            Get<ComboBox>(main, "cbType").SelectedItem = type;
            Get<ComboBox>(main, "cbRcpt").Text = recipient;
            Get<ComboBox>(main, "cbData").Text = data;
            Get<Button>(main, "bSend").PerformClick();
        }

        /// <summary>
        /// Runs the action, answering each file dialog it opens with the next of the given paths
        /// and closing each message box; returns the message boxes' texts.
        /// </summary>
        private static List<string> Answer(Action action, params string[] files)
        {
            Queue<string> names = new Queue<string>(files);
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name != "DialogForm" || names.Count == 0)
                        continue;
                    object dialog = form.GetType().GetField("owner", Any).GetValue(form);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = names.Dequeue();
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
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
    }
}
