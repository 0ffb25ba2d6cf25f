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
