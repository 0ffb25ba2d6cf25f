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
            // Every image starts with this extended-address record, and HexFile ends it with the
            // end-of-file record.
            StringBuilder text = new StringBuilder(":020000040001F9\n");
            // Each page is 256 bytes, so it takes 16 records; 3 pages give 48 data records.
            for (int addr = 0; addr < pages * 256; addr += 16)
            {
                // The layout is count, two address bytes, type (left at 0 for data), 16 data
                // bytes, then a slot that Record fills with the checksum.
                byte[] rec = new byte[21];
                rec[0] = 16; rec[1] = (byte)(addr >> 8); rec[2] = (byte)addr;
                for (int i = 0; i < 16; i++)
                    rec[4 + i] = (byte)(addr + i);
                // For address 0 the summed bytes are 16 + 0 + 0 + 0 + (0+1+…+15) = 136 = 0x88, so
                // the checksum is (0x100 - 0x88) & 0xFF = 0x78.
                text.Append(':').Append(Record(rec, 0x100)).Append('\n');
            }
            return Write(name, text.Append(":00000001FF\n").ToString());
        }

        /// <summary>A firmware image of the given pages as S-records (S2 for .s28, S1 for .s19).</summary>
        private static string SrecFile(string name, int pages)
        {
            // Any name not ending in ".s28" gets 16-bit-address S1 records.
            bool s2 = name.EndsWith(".s28");
            StringBuilder text = new StringBuilder("S00600004844521B\n");
            for (int addr = 0; addr < pages * 256; addr += 16)
            {
                int alen = s2 ? 3 : 2;
                // The array holds count, address bytes, 16 data bytes and a checksum slot; its
                // count byte (alen + 17) covers all of these except itself.
                byte[] rec = new byte[alen + 18];
                rec[0] = (byte)(alen + 17);
                for (int i = 0; i < alen; i++)
                    rec[alen - i] = (byte)((addr + 0x8000) >> (8 * i));
                for (int i = 0; i < 16; i++)
                    rec[alen + 1 + i] = (byte)(addr + i);
                // Unlike HexFile, no terminating record is appended after the data.
                text.Append(s2 ? "S2" : "S1").Append(Record(rec, 0xFF)).Append('\n');
            }
            return Write(name, text.ToString());
        }

        /// <summary>Hex pairs of the record plus its checksum (Intel: 0x100 - sum; S-record: 0xFF - sum).</summary>
        private static string Record(byte[] rec, int from)
        {
            // The last byte of rec is only the checksum slot: it is left out of the sum and never
            // emitted as data.
            int sum = 0;
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < rec.Length - 1; i++)
            {
                sum += rec[i];
                s.Append(rec[i].ToString("X2"));
            }
            // Masking keeps one byte whatever the sum, e.g. 0xFF - 0x1003 masked gives 0xFC.
            return s.Append(((from - sum) & 0xFF).ToString("X2")).ToString();
        }

        /// <summary>
        /// Creates Dir on demand and overwrites any file of that name, returning its full path.
        /// </summary>
        private static string Write(string name, string text)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Reads a private instance field of a window by name; a wrong name fails with a null
        /// reference rather than returning null.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Raises an event handler directly, passing the object itself as sender with empty
        /// arguments.
        /// </summary>
        private static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(o, new object[] { o, EventArgs.Empty });
        }

        private sealed class Run
        {
            public List<string> Boxes = new List<string>();
            public List<string> Modules = new List<string>();
            public string Figures;
            public string[] Done;
        }

        /// <summary>
        /// Starts the stand-in in bootloader mode (on the launcher's REMOTE port too), opens the
        /// flashing window from the launcher, picks the port (local), the platform and the firmware,
        /// lets setup choose the rest, presses Flashing and waits until the run has ended; gives the
        /// message boxes shown, the Modules Responding entries, the Results figures and the modules
        /// the stand-in finished.
        /// </summary>
        private static Run Flash(string options, int tech, bool remote, string platform, string firmware, Action<Form> setup = null)
        {
            Run run = new Run();
            string record = Path.Combine(Dir, "record.txt");
            // Deleting the record first keeps "done" lines from an earlier run out of Done.
            File.Delete(record);
            using (LauncherForm launcher = new LauncherForm())
            using (new DeviceStandIn("bootloader", Port, remote ? int.Parse(((TextBox)Field(launcher, "tbPort")).Text) : 0, options + " --record " + record))
            {
                // The window comes from the launcher, so technology and remote mode are set up the
                // same way a user would get them.
                Form window = launcher.OpenWindow(LauncherForm.FLASHING, tech, remote);
                Assert.IsType<FlashingManagerWindow>(window);
                // Everything that can show a message box runs inside this call, so the boxes are
                // closed and recorded while the run is in progress.
                run.Boxes = Ui.AnswerMessageBoxes(() =>
                {
                    // In remote mode the window talks over TCP, so no serial port is chosen.
                    if (!remote)
                        ((ComboBox)Field(window, "comportbox")).SelectedItem = Port;
                    ((ComboBox)Field(window, "cbplatform")).SelectedItem = platform;
                    // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
                    // handler is called here to let the window react to the platform.
                    Call(window, "cbplatform_SelectionChangeCommitted");
                    ((TextBox)Field(window, "filepath")).Text = firmware;
                    // Setup runs after the platform handler and the file path, so its choices are
                    // the last ones made before the click.
                    if (setup != null)
                        setup(window);
                    Call(window, "flashingbutton_Click");
                    Button flashing = (Button)Field(window, "flashingbutton");
                    // WaitFor pumps messages, so the box-closing timer keeps firing; the run
                    // counts as over only once the button is back on and none of the six worker
                    // threads is alive, with a 60 s limit.
                    Assert.True(Ui.WaitFor(() => flashing.Enabled && !Running(window), 60000));
                    foreach (object item in ((ComboBox)Field(window, "cbmodresp")).Items)
                        run.Modules.Add(item.ToString());
                    // The figures are joined in the order max, responding, success, error, e.g. "5
                    // | 3 | 3  (100 %) | 0  (0 %)".
                    run.Figures = string.Join(" | ", Array.ConvertAll(new[] { "tbMax", "tbResp", "tbSucc", "tbErr" }, n => ((TextBox)Field(window, n)).Text));
                });
                window.Close();
            }
            run.Done = File.Exists(record) ? File.ReadAllLines(record) : new string[0];
            return run;
        }

        /// <summary>
        /// Selects radio programming and the maximum module count; automatic controls the
        /// cbSwitchProg check box.
        /// </summary>
        private static Action<Form> Broadcast(string max, bool automatic = false)
        {
            return window =>
            {
                ((CheckBox)Field(window, "cbSwitchProg")).Checked = automatic;
                ((RadioButton)Field(window, "rbradioprog")).Checked = true;
                ((TextBox)Field(window, "tbmaxmod")).Text = max;
            };
        }

        /// <summary>
        /// Checks the radio option before the unicast option, then enters the single module's
        /// address.
        /// </summary>
        private static Action<Form> Unicast(string address)
        {
            return window =>
            {
                ((RadioButton)Field(window, "rbradioprog")).Checked = true;
                ((RadioButton)Field(window, "rbunicast")).Checked = true;
                ((TextBox)Field(window, "tbserialnumber")).Text = address;
            };
        }

        /// <summary>
        /// Only ticks cbSwitchProg and leaves the rest to the window's defaults.
        /// </summary>
        private static Action<Form> Automatic()
        {
            return window => ((CheckBox)Field(window, "cbSwitchProg")).Checked = true;
        }

        /// <summary>
        /// Unstarted threads are null fields; a run is still going while any of the serial, XE50 or
        /// ZExx flashing or progress threads is alive.
        /// </summary>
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

        // ---- the jobs ----

        [Theory]
        [InlineData(TypeTechnology.ZIGBEE, "ZE50", "--kind ze --version 01.01 --bootloader", "ZE50.s19")]
        [InlineData(TypeTechnology.MBUS, "Tiny WM-Bus", "--kind tiny", "tiny.s28")]
        public void SerialPlatformsAreFlashedThroughTheirBootloader(int tech, string platform, string options, string file)
        {
            // Four pages are expected back as "pages=4 of=4" with code 00.
            Run run = Flash(options, tech, false, platform, SrecFile(file, 4));
            Assert.Equal(new[] { "Info: Module Flashed" }, run.Boxes);
            Assert.Single(run.Done);
            Assert.EndsWith("pages=4 of=4 code=00", run.Done[0]);
        }

        [Theory]
        [InlineData("ZE61_WA", "--kind ze --version 01.07", false, true)]
        [InlineData("ZE51_IA", "--kind ze --version 01.04 --bootloader", false, false)]
        [InlineData("ZE61_IA", "--kind ze --version 01.07", true, false)]
        public void ZExxModuleIsFlashedLocallyByItsBootloaderVersion(string platform, string options, bool remote, bool automatic)
        {
            // Three pages of S2 records; only the automatic case sets cbSwitchProg.
            Run run = Flash(options, TypeTechnology.ZIGBEE, remote, platform, SrecFile("ZE.s28", 3), automatic ? Automatic() : null);
            Assert.Equal(new[] { "done 0013A20040000001 pages=3 of=3 code=00" }, run.Done);
            // Bootloader 01.04 reports success in a message box, while the 01.07 runs report it as
            // a per-module entry with a dash-separated address.
            if (options.Contains("01.04"))
                Assert.Equal(new[] { "Info: Module Flashed" }, run.Boxes);
            else
                Assert.Equal(new[] { "00-13-A2-00-40-00-00-01: SUCCESS" }, run.Modules);
        }

        [Theory]
        [InlineData(false, "5", "5 | 3 | 3  (100 %) | 0  (0 %)")]
        [InlineData(true, "0013A20040000011", " | 1 | 1  (100 %) | 0  (0 %)")]
        public void ZExxModulesAreFlashedOverTheAir(bool remote, string target, string figures)
        {
            Run run = Flash("--kind ze --remotes 3", TypeTechnology.ZIGBEE, remote, "ZE51_WA", SrecFile("ZE.s19", 2),
                target.Length == 16 ? Unicast(target) : Broadcast(target));
            Assert.Contains("Info: Operation Finished", run.Boxes);
            // A broadcast reports max 5 with 3 of 3 successful; a unicast leaves max empty and
            // reports 1 of 1.
            Assert.Equal(figures, run.Figures);
            Assert.Equal(target.Length == 16 ? 1 : 3, run.Done.Length);
            Assert.All(run.Done, line => Assert.EndsWith("pages=2 of=2 code=00", line));
            Assert.Contains("00-13-A2-00-40-00-00-11: SUCCESS", run.Modules);
        }

        [Theory]
        [InlineData(TypeTechnology.MESHLITE, "NE50-868 Mesh", "--kind xe --family GC --bootloader", false, "GC.B00.01.06.hex", "")]
        [InlineData(TypeTechnology.SONE, "LE70-868 S-One", "--kind xe --family GO", false, "GO.B00.01.0A.tlt", "5")]
        [InlineData(TypeTechnology.MESHLITE, "NE50-433 Mesh", "--kind xe --family GD", true, "GD.B00.01.06.hex", "20000000002")]
        public void XeModulesAreFlashedLocallyAndOverTheAir(int tech, string platform, string options, bool remote, string file, string target)
        {
            // An empty target flashes only the local module, an 11-character target is unicast,
            // and any other is an automatic broadcast.
            Action<Form> setup = target == "" ? null : target.Length == 11 ? Unicast(target) : Broadcast(target, true);
            // The .tlt image is plain bytes rather than HEX; 700 bytes fill 256 + 256 + 188, which
            // matches the pages=3 expected below.
            Run run = Flash(options, tech, remote, platform, file.EndsWith(".hex") ? HexFile(file, 3) : Write(file, new string('x', 700)), setup);
            Assert.Contains("Info: Operation Finished", run.Boxes);
            Assert.DoesNotContain(run.Boxes, box => box.StartsWith("Error"));
            string first = target == "" ? "10000000001" : "20000000002";
            Assert.Contains(first + ": SUCCESS", run.Modules);
            Assert.Contains("done " + first + " pages=3 of=3 code=00", run.Done);
            // Only the broadcast to "5" reaches all three remotes.
            Assert.Equal(target == "5" ? 3 : 1, run.Done.Length);
        }

        // ---- rules and error paths ----

        [Theory]
        [InlineData("GD")]
        [InlineData("DV")]
        public void XeFamilyCheckRefusesAnotherModuleType(string family)
        {
            Run run = Flash("--kind xe --bootloader --family " + family, TypeTechnology.MESHLITE, false, "NE50-868 Mesh", HexFile("GC.B00.01.06.hex", 1));
            Assert.Single(run.Boxes);
            Assert.StartsWith("Error: Flashing error: No module responding", run.Boxes[0]);
            Assert.Empty(run.Done);
        }

        [Fact]
        public void FirmwareOfAnotherFamilyIsRefusedUnlessConfirmed()
        {
            // The image's family is GD while the module's is GC; the one box is closed with its
            // default button, and nothing is flashed.
            Run run = Flash("--kind xe --bootloader --family GC", TypeTechnology.MESHLITE, false, "NE50-868 Mesh", HexFile("GD.B00.01.06.hex", 1));
            Assert.Single(run.Boxes);
            Assert.StartsWith("Error: Firmware version is not correct", run.Boxes[0]);
            Assert.Empty(run.Done);
        }

        [Theory]
        [InlineData("ZE50", "01.07")]
        [InlineData("ZE61_WA", "01.04")]
        public void ZeBootloaderVersionNotManagedForThePlatformIsRefused(string platform, string version)
        {
            // These cross the pairs that succeed above: ZE50 with 01.07 and ZE61_WA with 01.04.
            Run run = Flash("--kind ze --bootloader --version " + version, TypeTechnology.ZIGBEE, false, platform, SrecFile("ZE.s19", 1));
            Assert.Single(run.Boxes);
            Assert.StartsWith("Error: Flashing error: No module responding", run.Boxes[0]);
            Assert.Empty(run.Done);
        }

        [Fact]
        public void NoSerialPortSelectedIsReportedBeforeAnyControlIsDisabled()
        {
            // Tiny Mesh over serial: the setup clears the port choice after the window was given
            // one.
            Run run = Flash("--kind tiny", TypeTechnology.MESHLITE, false, "Tiny Mesh", SrecFile("tiny.s19", 1),
                window =>
                {
                    ((ComboBox)Field(window, "comportbox")).SelectedIndex = -1;
                    ((Button)Field(window, "flashingbutton")).Enabled = true;      // as a chosen file leaves it
                });
            // Exactly one box: the missing port is caught before flashing starts.
            Assert.Equal(new[] { "Error: No serial port selected" }, run.Boxes);
            Assert.Empty(run.Done);
        }

        [Fact]
        public void XeModuleNotInItsBootloaderDoesNotAnswer()
        {
            Run run = Flash("--kind xe --family GC", TypeTechnology.MESHLITE, false, "NE50-868 Mesh", HexFile("GC.B00.01.06.hex", 1));
            Assert.Single(run.Boxes);
            Assert.StartsWith("Error: Flashing error: No module responding", run.Boxes[0]);
            Assert.Empty(run.Modules);
        }

        [Theory]
        [InlineData("S1130000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00\n", "CHECKSUM_ERR")]
        [InlineData(null, "OPENFILE_ERR")]
        public void BadFirmwareFileStopsTheSerialFlash(string text, string error)
        {
            // "missing.s19" is never written, so the window cannot open it; the single S1 record
            // ends in 00 where its bytes need FC (0xFF - 0x1003 masked).
            string file = text == null ? Path.Combine(Dir, "missing.s19") : Write("bad.s19", text);
            Run run = Flash("--kind tiny", TypeTechnology.MESHLITE, false, "Tiny Mesh", file);
            // A failed serial flash shows two boxes: a general error and then its type.
            Assert.Equal(2, run.Boxes.Count);
            Assert.StartsWith("Error: Flashing error!", run.Boxes[0]);
            Assert.Equal("Error: Flashing Error Type: " + error, run.Boxes[1]);
            Assert.Empty(run.Done);
        }

        [Fact]
        public void ModulesMissingPagesOrStoppingAreCountedAsErrors()
        {
            // Of three remotes, one loses pages and one fails; the broadcast maximum is 3.
            Run run = Flash("--kind xe --family GI --remotes 3 --lossy 1 --failing 1", TypeTechnology.MBUS, false, "ME50-169 WM-Bus",
                HexFile("GI.B00.01.09.hex", 3), Broadcast("3"));
            Assert.Equal(new[] { "20000000001: ERROR MISSING PAGES NOT RECOVERED", "20000000002: SUCCESS", "20000000003: ERROR MODULE STOPPED RESPONDING" }, run.Modules);
            // One success out of three is 33.3 %, so only the start of the figures is compared.
            Assert.StartsWith("3 | 3 | 1  (33.3", run.Figures);
            // Each module's line gives how many of the 3 pages it got and the code it ended with.
            Assert.Equal(new[] { "done 20000000001 pages=2 of=3 code=0B", "done 20000000002 pages=3 of=3 code=00", "done 20000000003 pages=1 of=3 code=AA" }, run.Done);
        }
    }
}
