using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using ZentaNex.GUI.Commissioning.ZigBee;
using System.Windows.Forms;
using Xunit;

namespace ZentaNex.Tests
{
    public class SnifferToolsTests
    {
        private const string Port = "/dev/ttyUSB9";
        private static readonly string Stubs = Path.Combine(DeviceStandIn.Root, "stubs");

        // ---------- helpers ----------

        private static object Field(object o, string name)
        {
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
                    if (next.Count == 0)
                        continue;
                    if (dialog is FolderBrowserDialog)
                    {
                        ((FolderBrowserDialog)dialog).SelectedPath = next.Dequeue();
                        form.DialogResult = DialogResult.OK;
                        break;
                    }
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = next.Dequeue();
                    Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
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
            string dir = Path.Combine(Path.GetTempPath(), "snifftools-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A live capture from the launcher's sniffer window (the capture file the analysis
        /// tools read); returns the window, idle again, and the capture file.
        /// </summary>
        private static SnifferWindow Capture(LauncherForm launcher, int tech, string dir, int ms)
        {
            SnifferWindow window = (SnifferWindow)launcher.OpenWindow(LauncherForm.SNIFFER, tech, false);
            Get<ComboBox>(window, "serialcombox").SelectedItem = Port;
            Get<TextBox>(window, "snifferpath").Text = Path.Combine(Stubs, "wireshark.exe");
            Assert.Empty(AnswerFileDialogs(() => Get<Button>(window, "startbutton").PerformClick(), dir));
            Ui.WaitFor(() => false, ms);
            Process.Start("kill", Get<Process>(window, "wiresharkprocess").Id.ToString()).WaitForExit();
            Assert.True(Ui.WaitFor(() => Get<Button>(window, "startbutton").Enabled, 60000));
            return window;
        }

        private static string Tshark(string args)
        {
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

        private static List<string> Analyse(PacketAnalyzer win, string radio, string capture, string topology)
        {
            Get<RadioButton>(win, radio).Checked = true;
            AnswerFileDialogs(() => Get<Button>(win, "bLoadPcapFile").PerformClick(), capture);
            AnswerFileDialogs(() => Get<Button>(win, "bLoadTopology").PerformClick(), topology);
            return AnswerFileDialogs(() => Get<Button>(win, "bSelectandStart").PerformClick(), Path.Combine(Stubs, "tshark.exe"));
        }

        private static DataGridViewRow Row(DataGridView grid, string link)
        {
            foreach (DataGridViewRow r in grid.Rows)
                if (r.Cells[0].Value != null && r.Cells[0].Value.ToString() == link)
                    return r;
            return null;
        }

        private static TreeNode Node(TreeNodeCollection nodes, string text)
        {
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
            using (new DeviceStandIn("sniffer_zigbee", Port, 0, "--period 0.03 --seed 9"))
            using (LauncherForm launcher = new LauncherForm())
            {
                SnifferWindow sniffer = Capture(launcher, TypeTechnology.ZIGBEE, dir, 5000);
                string capture = Directory.GetFiles(dir, "*_Captured.PCAP")[0];
                Get<Button>(sniffer, "b_startPacketAnalizer").PerformClick();
                PacketAnalyzer win = Get<PacketAnalyzer>(sniffer, "packetAnalyzerWin");

                // MAC mode: count, mean and variance of RSSI and LQI per MAC link, from the file.
                Assert.Empty(Analyse(win, "radioButton1", capture, topology));
                DataGridViewRow link = Row(Get<DataGridView>(win, "dataGridView1"), "0x1001-0x0000");
                string[] rssi = Tshark("-r \"" + capture + "\" -R \"wpan.src_addr16==0x1001 && wpan.dst_addr16==0x0000\" -Tfields -e wpan.rssi -e wpan.correlation")
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                double sum = 0, lqi = 0;
                foreach (string line in rssi)
                {
                    sum += double.Parse(line.Split('\t')[0]);
                    lqi += double.Parse(line.Split('\t')[1]);
                }
                Assert.Equal(rssi.Length, (int)link.Cells[1].Value);
                Assert.Equal(Math.Round(sum / rssi.Length, 4), (double)link.Cells[2].Value);
                Assert.Equal(Math.Round(lqi / rssi.Length, 4), (double)link.Cells[4].Value);
                Assert.InRange((double)link.Cells[4].Value, 100, 110);

                // Network mode: routes per NWK pair; a row click colours the route in the tree.
                Assert.Empty(Analyse(win, "radioButton2", capture, topology));
                DataGridView grid = Get<DataGridView>(win, "dataGridView2");
                DataGridViewRow route = Row(grid, "0x2001-0x0000");
                Assert.Equal("0x2001-0x1001**0x1001-0x0000**", route.Cells[1].Value);
                Assert.True((int)route.Cells[2].Value > 0);
                Call(win, "dataGridView2_CellClick", grid, new DataGridViewCellEventArgs(0, route.Index));
                TreeView tree = Get<TreeView>(win, "treeView1");
                Assert.Equal(Color.LimeGreen, Node(tree.Nodes, "20-01").BackColor);
                Assert.Equal(Color.Coral, Node(tree.Nodes, "10-01").BackColor);
                Assert.Equal(Color.Fuchsia, Node(tree.Nodes, "00-00").BackColor);
                win.Close();
                Assert.True(Get<Button>(sniffer, "b_startPacketAnalizer").Enabled);
                Get<Button>(sniffer, "closebutton").PerformClick();
            }
            Directory.Delete(dir, true);
        }

        // ---------- WM-Bus network monitor ----------

        private static void FillTopology(NetworkTopology win, int[] other, int[][] meters)
        {
            string[] boxes = { "tbM_B0_Other", "tbM_B1_Other", "tbA_B0_Other", "tbA_B1_Other", "tbA_B2_Other", "tbA_B3_Other", "tbA_B4_Other", "tbA_B5_Other" };
            for (int i = 0; i < 8; i++)
                Get<TextBox>(win, boxes[i]).Text = other[i].ToString();
            DataGridView grid = Get<DataGridView>(win, "dataGridView1");
            grid.Rows.Clear();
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
            NetworkTopology win = new NetworkTopology(Path.Combine(dir, "none.PCAP"), "tshark.exe");
            win.Show();
            Get<Button>(win, "bSliding").PerformClick();
            FillTopology(win, new[] { 1, 255, 1, 2, 3, 4, 5, 6 },
                new[] { new[] { 2, 3, 10, 20, 30, 40, 50, 60, 1 }, new[] { 2, 3, 11, 21, 31, 41, 51, 61, 2 } });
            Get<Button>(win, "bCreateTopology").PerformClick();
            TreeView tree = Get<TreeView>(win, "treeView1");
            Assert.Equal("M = 1-255  -  A = 1-2-3-4-5-6", tree.Nodes[0].Text);
            Assert.Equal("M = 2-3  -  A = 11-21-31-41-51-61", tree.Nodes[0].Nodes[1].Text);

            string file = Path.Combine(dir, "net.xml");
            Assert.Empty(AnswerFileDialogs(() => Get<Button>(win, "bSaveTopology").PerformClick(), file));
            Assert.Contains("<Device><M>2-3</M><A>10-20-30-40-50-60</A><TransmissionInterval>1</TransmissionInterval>", File.ReadAllText(file));

            FillTopology(win, new[] { 9, 9, 9, 9, 9, 9, 9, 9 }, new int[0][]);
            AnswerFileDialogs(() => Get<Button>(win, "bLoadTopology").PerformClick(), file);
            Assert.Equal("1", Get<TextBox>(win, "tbM_B0_Other").Text);
            Assert.Equal("61", Get<DataGridView>(win, "dataGridView1").Rows[1].Cells[7].Value);
            Assert.Equal(2, tree.Nodes[0].Nodes.Count);
            win.Close();
            Directory.Delete(dir, true);
        }
    }
}
