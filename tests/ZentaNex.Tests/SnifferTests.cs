using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZentaNex.Tests
{
    public class SnifferTests
    {
        private const string Port = "/dev/ttyUSB8";
        private const int GatewayPort = 5008;       // a scripted gateway's, beside the stand-in's 5000

        /// <summary>
        /// Reads an instance field whether public or not; a wrong name fails with a null reference.
        /// </summary>
        private static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static T Control<T>(Form window, string name)
        {
            return (T)Get(window, name);
        }

        /// <summary>Runs the action; the folder dialog it opens is answered with the folder (null: cancelled).</summary>
        private static List<string> AnswerFolderDialog(string folder, Action action)
        {
            // A WinForms timer ticks on the GUI thread, so it only fires while the action pumps
            // messages, for instance inside WaitFor or a modal dialog.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "DialogForm")
                        continue;
                    // A folder dialog is hosted in a form named DialogForm whose "owner" field
                    // holds the dialog itself, which is how it is told apart from file dialogs.
                    object dialog = Get(form, "owner");
                    if (!(dialog is FolderBrowserDialog))
                        continue;
                    // The private path is set before the result, so the window reads the chosen
                    // folder when the dialog returns.
                    dialog.GetType().GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, folder);
                    // A null folder cancels the dialog, which the start handles as "no directory".
                    form.DialogResult = folder == null ? DialogResult.Cancel : DialogResult.OK;
                    // Only one dialog is answered per tick, but the timer keeps running, so later
                    // folder dialogs get the same answer.
                    break;
                }
            };
            timer.Start();
            try
            {
                // Message boxes are also closed, and their texts are returned.
                return Ui.AnswerMessageBoxes(action);
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static string NewFolder()
        {
            // Eight hex characters of a new GUID keep folders from different runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "sniffer8-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string Tshark(string capture, string filter, string fields)
        {
            // Each test passes "-e frame.number" and compares the output text: an empty result for
            // "!(cond)" means every frame met cond.
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(DeviceStandIn.Root, "stubs", "tshark.exe"),
                "-r \"" + capture + "\" -R \"" + filter + "\" -Tfields " + fields);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info))
                return p.StandardOutput.ReadToEnd();
        }

        /// <summary>Opens the window as the launcher does and prepares a start on the stand-in.</summary>
        private static SnifferWindow Open(LauncherForm launcher, int tech, bool remote)
        {
            SnifferWindow window = (SnifferWindow)launcher.OpenWindow(LauncherForm.SNIFFER, tech, remote);
            // Remote mode goes through the launcher's TCP port, so no serial port is picked.
            if (!remote)
                Control<ComboBox>(window, "serialcombox").SelectedItem = Port;
            // The stub Wireshark is preset here; AStartThatFailsGivesTheWindowBack replaces it
            // with another program.
            Control<TextBox>(window, "snifferpath").Text = Path.Combine(DeviceStandIn.Root, "stubs", "wireshark.exe");
            return window;
        }

        /// <summary>Ends "Wireshark" as its window's closing would, and waits for the window to take it in.</summary>
        private static void CloseWireshark(SnifferWindow window)
        {
            Process wireshark = (Process)Get(window, "wiresharkprocess");
            // The process is killed from outside rather than through the window, and startbutton
            // coming back on within 60 s shows the window has handled the exit.
            Process.Start("kill", wireshark.Id.ToString()).WaitForExit();
            Assert.True(Ui.WaitFor(() => Control<Button>(window, "startbutton").Enabled, 60000));
        }

        /// <summary>The thread that reads a REMOTE capture's link.</summary>
        private static System.Threading.Thread Reader(SnifferWindow window)
        {
            // Follows window.smSniffer._socketMgr to its reading thread.
            return (System.Threading.Thread)Get(Get(Get(window, "smSniffer"), "_socketMgr"), "thSocketRead");
        }

        private static string Capture(string folder)
        {
            // Takes the first file with the capture suffix; with none, the indexing throws and the
            // test fails.
            return Directory.GetFiles(folder, "*_Captured.PCAP")[0];
        }

        [Fact]
        public void ZigBeeCaptureLogsTopologyChangesAndTheMonitorShowsThem()
        {
            string folder = NewFolder();
            // No TCP port, and frames every 0.1 s.
            using (new DeviceStandIn("sniffer_zigbee", Port, 0, "--period 0.1"))
            using (LauncherForm launcher = new LauncherForm())
            {
                SnifferWindow window = Open(launcher, TypeTechnology.ZIGBEE, false);
                List<string> boxes = AnswerFolderDialog(folder, () => Control<Button>(window, "startbutton").PerformClick());
                Assert.Empty(boxes);
                // The window's topology log name is combined with the chosen folder, so this waits
                // up to 40 s for the log to appear there.
                Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(folder, Path.GetFileName((string)Get(window, "topologyChangeFileName")))), 40000));

                Control<Button>(window, "bAlarmMonitor").PerformClick();
                Form monitor = (Form)Get(window, "alarmForm");
                RichTextBox text = Control<RichTextBox>(monitor, "richTextBox_ChangesLog");
                Button clear = Control<Button>(monitor, "bClear");
                Assert.Contains("message:", text.Text);
                // A red Clear button means the monitor has entries; after clearing, only the
                // header is left and the button turns lime green.
                Assert.Equal(System.Drawing.Color.Red, clear.BackColor);
                clear.PerformClick();
                // Carriage returns are removed so the comparison does not depend on line endings.
                Assert.Equal("Change Topology - Alarm:\n", text.Text.Replace("\r", ""));
                Assert.Equal(System.Drawing.Color.LimeGreen, clear.BackColor);
                monitor.Close();

                CloseWireshark(window);
                string log = File.ReadAllText((string)Get(window, "topologyChangeFileName"));
                Assert.Contains("Packet number:", log);
                Assert.Contains("PAN Id: 0x1a2b", log);
                string capture = Capture(folder);
                Assert.Equal("", Tshark(capture, "!(wpan.fcs_ok && (wpan.dst_pan==0x1a2b || wpan.frame_type==2))", "-e frame.number"));
                // Some RSSI values must be negative, so the output contains a minus sign.
                Assert.Contains("-", Tshark(capture, "wpan.rssi<0", "-e wpan.rssi"));
                Control<Button>(window, "closebutton").PerformClick();
            }
            Directory.Delete(folder, true);
        }
        [Theory]
        [InlineData(TypeTechnology.MESHLITE, true, "sniffer_mesh", "NE50-868-GC.M0S 13 Band", "Abs value dBm", "meshlite.system==1 && meshlite.rssi>3", "meshlite.type==0x64")]
        [InlineData(TypeTechnology.MBUS, false, "sniffer_mbus", "TinyLite", "R2", "wmbus.C==0x44", "wmbus.M==ff:01 && wmbus.A==a0:56:34:12:01:07")]
        [InlineData(TypeTechnology.MBUS, true, "sniffer_mbus --source 1", "ME50-868", "Q", "wmbus.C==0x44", "wmbus.M==ff:01 && wmbus.A==b0:56:34:12:01:07")]
        public void LiveCaptureWritesTheSniffersFramesIntoTheCaptureFile(int tech, bool remote, string mode, string source, string option, string every, string some)
        {
            string folder = NewFolder();
            // The mode string is split at the first space only: "sniffer_mbus --source 1" gives
            // the mode "sniffer_mbus" and the extra "--source 1".
            string[] modeAndExtra = mode.Split(new[] { ' ' }, 2);
            // TCP port 5000 is always opened, and the remote cases connect to it.
            using (DeviceStandIn device = new DeviceStandIn(modeAndExtra[0], Port, 5000, modeAndExtra.Length > 1 ? modeAndExtra[1] : ""))
            using (LauncherForm launcher = new LauncherForm())
            {
                SnifferWindow window = Open(launcher, tech, remote);
                Control<ComboBox>(window, "cbSource").SelectedItem = source;
                // The meshlite option list is cb4; the M-Bus one is cb3.
                Control<ComboBox>(window, tech == TypeTechnology.MESHLITE ? "cb4" : "cb3").SelectedItem = option;
                Assert.Empty(AnswerFolderDialog(folder, () => Control<Button>(window, "startbutton").PerformClick()));
                // A 4 s wait that keeps pumping messages, so frames reach the capture.
                Ui.WaitFor(() => false, 4000);
                if (remote)
                    device.Dispose();                   // the gateway closes the link within the capture
                CloseWireshark(window);
                if (remote)
                    Assert.True(Ui.WaitFor(() => !Reader(window).IsAlive, 5000));
                // Every frame meets the "every" filter, and at least one meets "some".
                Assert.Equal("", Tshark(Capture(folder), "!(" + every + ")", "-e frame.number"));
                Assert.NotEqual("", Tshark(Capture(folder), some, "-e frame.number"));
                Control<Button>(window, "closebutton").PerformClick();
            }
            Directory.Delete(folder, true);
        }
        [Fact]
        public void APanIdFilterLogsNoChangesOfAnotherPan()
        {
            string folder = NewFolder();
            using (new DeviceStandIn("sniffer_zigbee", Port, 0, "--period 0.1"))
            using (LauncherForm launcher = new LauncherForm())
            {
                SnifferWindow window = Open(launcher, TypeTechnology.ZIGBEE, false);
                // Turning off "any PAN" makes 00FF the only PAN whose changes are logged.
                Control<CheckBox>(window, "checkboxPANID_ANY").Checked = false;
                Control<TextBox>(window, "textBoxPANID1").Text = "00FF";
                Assert.Empty(AnswerFolderDialog(folder, () => Control<Button>(window, "startbutton").PerformClick()));
                Ui.WaitFor(() => false, 4000);
                CloseWireshark(window);
                string log = File.ReadAllText((string)Get(window, "topologyChangeFileName"));
                Assert.StartsWith("Info: no changes in network topology", log);
                Assert.NotEqual("", Tshark(Capture(folder), "wpan.cmd==0x01 || zbee.nwk.cmd.id==0x04 || zbee.aps.cluster==0x8038", "-e frame.number"));
                Control<Button>(window, "closebutton").PerformClick();
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A ZigBee gateway that answers only the second "+++", sends each reply in two pieces and
        /// closes the link within a frame: the capture starts, and ends when Wireshark closes.
        /// </summary>
        [Fact]
        public void ZigBeeCaptureStartsOverAnUnevenGatewayAndEndsAfterItsLinkCloses()
        {
            string folder = NewFolder();
            using (new ScriptedPeer(GatewayPort, link =>
            {
                ScriptedPeer.Read(link, 3);                             // "+++", left unanswered
                ScriptedPeer.Read(link, 3);
                // The reply comes only after the second "+++", so the window has to repeat it.
                link.Send(new byte[] { 0x0D });
                foreach (int length in new[] { 3, 5, 6, 2 })            // init, radio, channel, run
                {
                    ScriptedPeer.Read(link, length);
                    // Each reply is sent in two parts 200 ms apart, five bytes in all, with status
                    // 0 at index 2.
                    link.Send(new byte[] { 4, 0x10 });
                    System.Threading.Thread.Sleep(200);
                    link.Send(new byte[] { 0, 0, 0 });                  // status 0 at index 2
                }
                // The frame announces 10 bytes but only 3 arrive; then the script ends and the
                // socket closes mid-frame.
                link.Send(new byte[] { 2, 0x86, 3, 10, 1, 2, 3 });      // 3 of 10 bytes, then the close
            }))
            using (LauncherForm launcher = new LauncherForm())
            {
                // The remote window connects to the port shown in the launcher.
                Control<TextBox>(launcher, "tbPort").Text = GatewayPort.ToString();
                SnifferWindow window = Open(launcher, TypeTechnology.ZIGBEE, true);
                Assert.Empty(AnswerFolderDialog(folder, () => Control<Button>(window, "startbutton").PerformClick()));
                Ui.WaitFor(() => false, 4000);
                CloseWireshark(window);
                // The reader thread has to end after the link closes mid-frame and Wireshark
                // exits.
                Assert.True(Ui.WaitFor(() => !Reader(window).IsAlive, 5000));
                Control<Button>(window, "closebutton").PerformClick();
            }
            Directory.Delete(folder, true);
        }

        /// <summary>An M-Bus sniffer whose "OK" replies come in two pieces is started all the same.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MBusSnifferAnsweringInPiecesIsStarted(bool remote)
        {
            string folder = NewFolder();
            // For a local run, socat links the serial name Port to this peer; for a remote run the
            // window connects over TCP.
            using (new ScriptedPeer(GatewayPort, link =>
            {
                for (int i = 0; i < 4; i++)                             // enter, mode, channel, run
                {
                    // Each of the four Hayes commands gets "OK\r" split into "O" and, 400 ms
                    // later, "K\r".
                    ScriptedPeer.Command(link);
                    link.Send(Encoding.ASCII.GetBytes("O"));
                    System.Threading.Thread.Sleep(400);
                    link.Send(Encoding.ASCII.GetBytes("K\r"));
                }
                // Blocks until the link closes; the peer's thread swallows the exception that
                // follows.
                ScriptedPeer.Read(link, 1);                             // until the test ends
            }, remote ? null : Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                Control<TextBox>(launcher, "tbPort").Text = GatewayPort.ToString();
                SnifferWindow window = Open(launcher, TypeTechnology.MBUS, remote);
                Assert.Empty(AnswerFolderDialog(folder, () => Control<Button>(window, "startbutton").PerformClick()));
                CloseWireshark(window);
                Control<Button>(window, "closebutton").PerformClick();
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A start that cannot go on gives the window back as it was: a device that does not answer
        /// as a ZigBee sniffer, a path that is not Wireshark's, a folder dialog cancelled.
        /// </summary>
        [Theory]
        [InlineData(TypeTechnology.ZIGBEE, "sniffer_mesh", "wireshark.exe", true, "Tips: Check options selected")]
        [InlineData(TypeTechnology.ZIGBEE, "sniffer_zigbee", "tshark.exe", true, "Error: Invalid Analyzer path")]
        [InlineData(TypeTechnology.MBUS, "sniffer_mbus", "wireshark.exe", false, "Error: You must select a directory!")]
        public void AStartThatFailsGivesTheWindowBack(int tech, string mode, string program, bool folderChosen, string message)
        {
            // No TCP port; only serial starts are tested.
            using (new DeviceStandIn(mode, Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                SnifferWindow window = Open(launcher, tech, false);
                Control<TextBox>(window, "snifferpath").Text = Path.Combine(DeviceStandIn.Root, "stubs", program);
                // A null folder makes the folder dialog be cancelled.
                string folder = folderChosen ? NewFolder() : null;
                List<string> boxes = AnswerFolderDialog(folder, () => Control<Button>(window, "startbutton").PerformClick());
                // Exactly one box per failure, and no Wireshark process is left behind.
                Assert.Equal(new[] { message }, boxes);
                Assert.Null(Get(window, "wiresharkprocess"));
                foreach (string name in new[] { "startbutton", "closebutton", "browserbutton" })
                    Assert.True(Control<Button>(window, name).Enabled, name);
                Assert.True(Control<CheckBox>(window, "checkboxPANID_ANY").Enabled);
                Assert.False(Control<Button>(window, "bAlarmMonitor").Enabled);
                // The packet analyzer button is enabled again for every technology except M-Bus.
                Assert.Equal(tech != TypeTechnology.MBUS, Control<Button>(window, "b_startPacketAnalizer").Enabled);
                Control<Button>(window, "closebutton").PerformClick();
                // Closing has to dispose the window even after a failed start.
                Assert.True(window.IsDisposed);
                if (folder != null)
                    Directory.Delete(folder, true);
            }
        }
    }
}
