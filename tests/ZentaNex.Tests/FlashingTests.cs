using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZentaNex.Tests
{
    /// <summary>
    /// The flashing manager from the launcher against the bootloader mode of the device stand-in
    /// (stubs/device/mode_bootloader.py) through the flashing libraries' stand-in (stubs/flash).
    /// </summary>
    public class FlashingTests
    {
        private const string Port = "/dev/ttyUSB10";
        private static readonly string Dir = Path.Combine(Path.GetTempPath(), "zentanex-flashing");

        /// <summary>A firmware image of the given pages as Intel HEX (16-byte records, one 04 record).</summary>
        private static string HexFile(string name, int pages)
        {
            StringBuilder text = new StringBuilder(":020000040001F9\n");
            for (int addr = 0; addr < pages * 256; addr += 16)
            {
                byte[] rec = new byte[21];
                rec[0] = 16; rec[1] = (byte)(addr >> 8); rec[2] = (byte)addr;
                for (int i = 0; i < 16; i++)
                    rec[4 + i] = (byte)(addr + i);
                text.Append(':').Append(Record(rec, 0x100)).Append('\n');
            }
            return Write(name, text.Append(":00000001FF\n").ToString());
        }

        /// <summary>A firmware image of the given pages as S-records (S2 for .s28, S1 for .s19).</summary>
        private static string SrecFile(string name, int pages)
        {
            bool s2 = name.EndsWith(".s28");
            StringBuilder text = new StringBuilder("S00600004844521B\n");
            for (int addr = 0; addr < pages * 256; addr += 16)
            {
                int alen = s2 ? 3 : 2;
                byte[] rec = new byte[alen + 18];
                rec[0] = (byte)(alen + 17);
                for (int i = 0; i < alen; i++)
                    rec[alen - i] = (byte)((addr + 0x8000) >> (8 * i));
                for (int i = 0; i < 16; i++)
                    rec[alen + 1 + i] = (byte)(addr + i);
                text.Append(s2 ? "S2" : "S1").Append(Record(rec, 0xFF)).Append('\n');
            }
            return Write(name, text.ToString());
        }

        /// <summary>Hex pairs of the record plus its checksum (Intel: 0x100 - sum; S-record: 0xFF - sum).</summary>
        private static string Record(byte[] rec, int from)
        {
            int sum = 0;
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < rec.Length - 1; i++)
            {
                sum += rec[i];
                s.Append(rec[i].ToString("X2"));
            }
            return s.Append(((from - sum) & 0xFF).ToString("X2")).ToString();
        }

        private static string Write(string name, string text)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>
        /// Opens the flashing window from the launcher, picks the port (local), the platform and the
        /// firmware, lets setup choose the rest, presses Flashing and waits until the run has ended;
        /// returns the message boxes shown and the Modules Responding entries.
        /// </summary>
        private static List<string> Flash(int tech, bool remote, string platform, string firmware, Action<Form> setup, out List<string> modules)
        {
            List<string> shown = new List<string>();
            List<string> found = new List<string>();
            using (LauncherForm launcher = new LauncherForm())
            {
                Form window = launcher.OpenWindow(LauncherForm.FLASHING, tech, remote);
                Assert.IsType<FlashingManagerWindow>(window);
                shown = Ui.AnswerMessageBoxes(() =>
                {
                    ComboBox ports = (ComboBox)Field(window, "comportbox");
                    if (!remote)
                        ports.SelectedItem = Port;
                    ComboBox platforms = (ComboBox)Field(window, "cbplatform");
                    platforms.SelectedItem = platform;
                    Call(window, "cbplatform_SelectionChangeCommitted");
                    ((TextBox)Field(window, "filepath")).Text = firmware;
                    if (setup != null)
                        setup(window);
                    Call(window, "flashingbutton_Click");
                    Button flashing = (Button)Field(window, "flashingbutton");
                    Assert.True(Ui.WaitFor(() => flashing.Enabled && !Running(window), 60000));
                    foreach (object item in ((ComboBox)Field(window, "cbmodresp")).Items)
                        found.Add(item.ToString());
                });
                window.Close();
            }
            modules = found;
            return shown;
        }

        private static bool Running(Form window)
        {
            foreach (string name in new[] { "_thSerialFlashing", "_thProgressBar", "_thXE50Flashing", "_thProgressBarXE50", "_thZExxFlashing", "_thProgressBarZExx" })
            {
                Thread thread = (Thread)Field(window, name);
                if (thread != null && thread.IsAlive)
                    return true;
            }
            return false;
        }

        private static string[] Record(string file)
        {
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        private static string RecordFile()
        {
            Directory.CreateDirectory(Dir);
            string file = Path.Combine(Dir, "record.txt");
            File.Delete(file);
            return file;
        }

        [Fact]
        public void XeModuleIsFlashedLocally()
        {
            string record = RecordFile();
            List<string> modules;
            List<string> boxes;
            using (new DeviceStandIn("bootloader", Port, 0, "--kind xe --family GC --bootloader --record " + record))
                boxes = Flash(TypeTechnology.MESHLITE, false, "NE50-868 Mesh", HexFile("GC.B00.01.06.hex", 3), null, out modules);
            Assert.Equal(new[] { "Info: Operation Finished" }, boxes);
            Assert.Equal(new[] { "10000000001: SUCCESS" }, modules);
            Assert.Equal(new[] { "done 10000000001 pages=3 of=3 code=00" }, Record(record));
        }
    }
}
