/*
 * Drives the S-One commissioning console and its configuration wizard end to end through WinForms,
 * reaching private controls and handlers by reflection and answering message boxes and file
 * dialogs as they appear. Each device test opens a DeviceStandIn on the serial port, opens the
 * console through LauncherForm.OpenWindow and connects it. It then sends commands and reads the
 * console's rich text box, where sent lines start with "OUT:  " and received ones with "IN:   ".
 * Each send waits for the previous answer's line count, and Settle lets the display stop growing
 * before disconnecting and closing. The last two theories build ConfigWizardSOne with a null
 * argument and call its handlers with no device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common.RegistersManager;
using SOneCommissioning;
using Xunit;

namespace ZentaNex.Tests
{
    public class SOneTests
    {
        /// <summary>
        /// Serial port name that both the console's cbCOM and the DeviceStandIn use; setting
        /// SelectedItem to a name the combo does not list leaves the selection unchanged.
        /// </summary>
        private const string Port = "/dev/ttyUSB5";
        /// <summary>
        /// The one firmware string among the theory's rows for which the command menu must be
        /// visible.
        /// </summary>
        private const string GpS03 = "GP.S03.01.00.B1.00.00.01";

        /// <summary>
        /// Looks up a private instance field declared on the runtime type only; an unknown name
        /// gives a null FieldInfo, so GetValue throws NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Invokes a private instance method with the given arguments and returns its boxed result
        /// (null for void); an exception inside the handler reaches the caller wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// PerformClick raises the button's Click handler on this thread, and does nothing when the
        /// button cannot be selected (hidden or disabled).
        /// </summary>
        private static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>Opens the S-One console from the launcher and connects it to the stand-in.</summary>
        private static SOneCommissioningMain Connect(LauncherForm launcher, List<string> boxes)
        {
            // The third argument is false, the same position the sniffer tests pass as remote; the
            // cast assumes the launcher returns the S-One console for this pair.
            SOneCommissioningMain main = (SOneCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.SONE, false);
            // The port must be chosen before Connect is clicked, since the connection is opened
            // from the combo's selection.
            Get<ComboBox>(main, "cbCOM").SelectedItem = Port;
            // Boxes shown while connecting are appended to the caller's list, so a test can assert
            // that connecting raised none.
            boxes.AddRange(Ui.AnswerMessageBoxes(() => Click(main, "bConnect")));
            return main;
        }

        private static void Send(SOneCommissioningMain main, string command)
        {
            // Sets the ASCII command box; a hex send instead fills cbHex after rbHex is checked,
            // as the first test does.
            Get<ComboBox>(main, "cbData").Text = command;
            Click(main, "bSend");
        }

        private static void AssertShows(SOneCommissioningMain main, string text)
        {
            RichTextBox display = Get<RichTextBox>(main, "rtbDisplay");
            // Polls for up to 3000 ms; the failure message carries the whole display. It matches a
            // substring, so an earlier identical line already satisfies it, which is why repeated
            // answers go through AssertLines.
            Assert.True(Ui.WaitFor(() => display.Text.Contains(text), 3000), text + " not in:\n" + display.Text);
        }

        /// <summary>
        /// Waits until the console shows the line n times: the next command goes out after the
        /// answer, as a user sends it (answers closer than the frame gap arrive as one frame).
        /// </summary>
        private static void AssertLines(SOneCommissioningMain main, string text, int n)
        {
            RichTextBox display = Get<RichTextBox>(main, "rtbDisplay");
            // Splits on '\n' and counts whole lines equal to text, waiting until the count is
            // exactly n; for example, after the second ATS192? query the answer line must appear
            // twice, and a third copy fails the wait.
            Assert.True(Ui.WaitFor(() => display.Text.Split('\n').Count(line => line == text) == n, 3000), display.Text);
        }

        /// <summary>
        /// Pumps until the console has written what it was given (its text stops growing), as it
        /// does while a user looks at it.
        /// </summary>
        private static void Settle(SOneCommissioningMain main)
        {
            RichTextBox display = Get<RichTextBox>(main, "rtbDisplay");
            // Starting at -1 forces at least one 500 ms pump; the loop stops when a full pass
            // leaves TextLength unchanged, e.g. lengths 120, 180, 180 end after two waits.
            int length = -1;
            while (length != display.TextLength)
            {
                length = display.TextLength;
                Ui.WaitFor(() => false, 500);
            }
        }

        /// <summary>Runs the action, answering each file dialog it opens with the path.</summary>
        private static List<string> AnswerFileDialog(string path, Action action)
        {
            // A WinForms Timer ticks on the UI thread, so its handler runs while
            // AnswerMessageBoxes pumps messages for the modal dialog.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Only visible forms whose runtime type is named DialogForm are handled; the
                    // form's private owner field is then read as the FileDialog whose private
                    // controls get filled.
                    if (form.GetType().Name != "DialogForm" || !form.Visible)
                        continue;
                    object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
                    // One dialog is answered per tick; a dialog still open is filled and confirmed
                    // again on the next tick.
                    return;
                }
            };
            // The timer runs only for the duration of the action; stopping and disposing it in
            // finally keeps it from answering dialogs of later steps, even when the action throws.
            timer.Start();
            try
            {
                // Returns the texts of the message boxes the action raised, which callers compare
                // with the expected success or error boxes.
                return Ui.AnswerMessageBoxes(action);
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Connects, sends the same ASCII query twice and a hex frame, checks the command history,
        /// saves, clears and reloads the log, then disconnects with one box.
        /// </summary>
        [Fact]
        public void ConsoleConnectsSendsAsciiAndHexKeepsTheLogAndDisconnects()
        {
            // GetTempFileName creates an empty file; it is deleted before saving so its content
            // afterwards comes only from the console's Save.
            string log = Path.GetTempFileName();
            // The launcher is disposed before the DeviceStandIn, since the inner using ends first.
            using (new DeviceStandIn("sone", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                List<string> boxes = new List<string>();
                SOneCommissioningMain main = Connect(launcher, boxes);
                Assert.Empty(boxes);
                Assert.Equal("Disconnect", Get<Button>(main, "bConnect").Text);

                Send(main, "ATS192?");
                AssertLines(main, "IN:   S192=0011223344556677", 1);
                // The second query goes out only after the first answer was counted, so the two
                // answers appear as two lines, checked by the count of 2.
                Send(main, "ATS192?");
                AssertLines(main, "IN:   S192=0011223344556677", 2);
                // Checking rbHex makes the Send button take its bytes from cbHex instead of
                // cbData.
                Get<RadioButton>(main, "rbHex").Checked = true;
                Get<ComboBox>(main, "cbHex").Text = "41 54 53 32 31 30 3F 0D";
                Click(main, "bSend");
                AssertShows(main, "IN:   S210=5");
                // The history keeps each command once, whole.
                Assert.Contains("ATS192?", Get<ComboBox>(main, "cbData").Items.Cast<object>());

                File.Delete(log);
                // The boxes returned by AnswerFileDialog are not checked here; only the saved
                // file's content is.
                AnswerFileDialog(log, () => Click(main, "bSave"));
                Assert.Contains("S210=5", File.ReadAllText(log));
                Click(main, "bClear");
                Assert.DoesNotContain("S210=5", Get<RichTextBox>(main, "rtbDisplay").Text);
                AnswerFileDialog(log, () => Click(main, "bLoad"));
                Assert.Contains("S210=5", Get<RichTextBox>(main, "rtbDisplay").Text);

                // Lets pending output finish before Disconnect, whose answer box must appear
                // within the 1000 ms passed below.
                Settle(main);
                boxes = Ui.AnswerMessageBoxes(() => Click(main, "bConnect"), 1000);
                Assert.Equal(new[] { "Disconnect: Sent Restart command" }, boxes);
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                Settle(main);
                main.Close();
            }
            File.Delete(log);
        }
    

        [Fact]
        public void WizardReadsAppliesWithLineChangeSavesRestoresLoadsAndLeaves()
        {
            // The temp name is reserved and the file removed at once, so the wizard's first Save
            // creates it.
            string file = Path.GetTempFileName();
            File.Delete(file);
            // The firmware string passed to the DeviceStandIn comes back in tbFwVer cut to its
            // first four dot-separated fields, "GJ.S00.01.00".
            using (new DeviceStandIn("sone", Port, 0, "--fw GJ.S00.01.00.B1.00.00.01"))
            using (LauncherForm launcher = new LauncherForm())
            {
                List<string> boxes = new List<string>();
                SOneCommissioningMain main = Connect(launcher, boxes);
                Send(main, "ATS300=7");
                // The count of 2 includes the OK line already shown after connecting, as the
                // SigFox test's counts of 2, 3 and 4 also show; register 300 set here is read back
                // as "7" in the grid below.
                AssertLines(main, "IN:   OK", 2);
                boxes = Ui.AnswerMessageBoxes(() => Click(main, "bConfigWizard"));
                ConfigWizardSOne wizard = Get<ConfigWizardSOne>(main, "_cwWiz");
                Assert.Empty(boxes);
                Assert.True(wizard.Visible);

                // Read All fills every wizard field from the module and ends with a single success
                // box.
                boxes = Ui.AnswerMessageBoxes(() => Click(wizard, "bReadAll"));
                Assert.Equal(new[] { "Success: Refresh Values Terminated" }, boxes);
                Assert.Equal("7", Get<DataGridView>(wizard, "dgSmRepCoordChildNPiu1IDs")[0, 0].Value);
                Assert.Equal("GJ.S00.01.00", Get<TextBox>(wizard, "tbFwVer").Text);

                // Index 6 is the entry Apply turns into 38400 on the console's own cbBaud; Apply
                // also moves the console to Even parity so later traffic still reaches the module.
                Get<ComboBox>(wizard, "cbSerialSpeed").SelectedIndex = 6;
                Get<RadioButton>(wizard, "rbParityEven").Checked = true;
                boxes = Ui.AnswerMessageBoxes(() => Click(wizard, "bApply"));
                Assert.Equal(new[] { "Success: Registers setting completed" }, boxes);
                Assert.Equal("38400", Get<ComboBox>(main, "cbBaud").Text);
                Assert.Equal("Even", Get<ComboBox>(main, "cbParity").Text);

                // What the module holds comes back over the new line settings.
                Get<ComboBox>(wizard, "cbSerialSpeed").SelectedIndex = 5;
                Ui.AnswerMessageBoxes(() => Click(wizard, "bReadAll"));
                Assert.Equal("38400 bits/s", Get<ComboBox>(wizard, "cbSerialSpeed").Text);
                Assert.True(Get<RadioButton>(wizard, "rbParityEven").Checked);

                boxes = AnswerFileDialog(file, () => Click(wizard, "bSave"));
                Assert.Equal(new[] { "Success: Configuration Saved" }, boxes);
                // The saved file holds register 210 as 6, the same number as the speed index
                // applied.
                Assert.Contains("210=6", File.ReadAllText(file));

                // ATR returns the module to 19200 baud and no parity, and the console follows, as
                // both combos and the next Read All show.
                boxes = Ui.AnswerMessageBoxes(() => Click(wizard, "bATR"));
                Assert.Equal(new[] { "Success: ATR Command Sent" }, boxes);
                Assert.Equal("19200", Get<ComboBox>(main, "cbBaud").Text);
                Assert.Equal("None", Get<ComboBox>(main, "cbParity").Text);
                Ui.AnswerMessageBoxes(() => Click(wizard, "bReadAll"));
                Assert.Equal("19200 bits/s", Get<ComboBox>(wizard, "cbSerialSpeed").Text);

                // Load fills the form from the saved file, so the speed shows 38400 again although
                // the module itself runs at 19200.
                boxes = AnswerFileDialog(file, () => Click(wizard, "bLoad"));
                Assert.Equal(new[] { "Success: Configuration Loaded" }, boxes);
                Assert.Equal("38400 bits/s", Get<ComboBox>(wizard, "cbSerialSpeed").Text);

                Settle(main);
                // ATO raises two boxes in order and ends the session: the wizard is closed or
                // hidden, the console is enabled again and shows Connect.
                boxes = Ui.AnswerMessageBoxes(() => Click(wizard, "bATO"), 1000);
                Assert.Equal(new[] { "Success: ATO Command Sent", "Info: After Restart you need to reconnect to the module" }, boxes);
                Assert.True(wizard.IsDisposed || !wizard.Visible);
                Assert.True(main.Enabled);
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                Settle(main);
                main.Close();
            }
            File.Delete(file);
        }

        /// <summary>
        /// Each command menu entry opens a form held in a private field of the console; the sent
        /// line and the module's OK are checked for each.
        /// </summary>
        [Fact]
        public void SigFoxCommandsReachTheModuleAsTheFormsBuildThem()
        {
            using (new DeviceStandIn("sone", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                SOneCommissioningMain main = Connect(launcher, new List<string>());
                ComboBox menu = Get<ComboBox>(main, "cbCommandsSigFox");
                Assert.True(menu.Visible);

                // Index 3 opens the AT$SB form; with its status box checked the sent command is
                // AT$SB=1,0.
                menu.SelectedIndex = 3;
                SendATSBToSigFox sb = Get<SendATSBToSigFox>(main, "_sendATSBToSigFoxForm");
                Get<CheckBox>(sb, "cbATSBStatus").Checked = true;
                Click(sb, "bATSBSend");
                AssertShows(main, "OUT:  AT$SB=1,0");
                AssertLines(main, "IN:   OK", 2);

                menu.SelectedIndex = 4;
                SendATSFToSigFox sf = Get<SendATSFToSigFox>(main, "_sendATSFToSigFoxForm");
                // The AT$SF form sends the typed hex as AT$SF=0A1B,0.
                Get<RichTextBox>(sf, "rctbxATSF").Text = "0A1B";
                Click(sf, "bATSFSend");
                AssertShows(main, "OUT:  AT$SF=0A1B,0");
                AssertLines(main, "IN:   OK", 3);

                menu.SelectedIndex = 2;
                SendPayloadToSigFox payload = Get<SendPayloadToSigFox>(main, "_sendPayloadToSigFoxForm");
                Get<TextBox>(payload, "tbSeqNumb").Text = "01";
                Get<RichTextBox>(payload, "rtbPayload").Text = "0A0B";
                Click(payload, "bSend");
                // The expected line is the whole frame the payload form builds from sequence 01
                // and payload 0A0B, shown as lowercase hex bytes.
                AssertShows(main, "OUT:  a5 02 01 01 0a 0b 19 00 5a");
                AssertLines(main, "IN:   OK", 4);

                // The module lists what it accepted: three uplinks, the framed payload last.
                menu.SelectedIndex = 5;
                AssertShows(main, "IN:   TX=3,PL1:01:0A0B");
                menu.SelectedIndex = 1;
                AssertShows(main, "OUT:  ATX");

                // The three command forms are closed before the console; DoEvents lets their close
                // messages run first.
                sb.Close();
                sf.Close();
                payload.Close();
                Application.DoEvents();
                Settle(main);
                main.Close();
            }
        }

        /// <summary>
        /// Of the three firmware strings given, only GpS03 shows the command menu; the other two
        /// connect but keep it hidden.
        /// </summary>
        [Theory]
        [InlineData(GpS03, true)]
        [InlineData("GP.S01.01.00.B1.00.00.01", false)]
        [InlineData("GC.S03.01.00.B1.00.00.01", false)]
        public void TheSigFoxMenuIsOnlyForGpS03(string firmware, bool shown)
        {
            using (new DeviceStandIn("sone", Port, 0, "--fw " + firmware))
            using (LauncherForm launcher = new LauncherForm())
            {
                SOneCommissioningMain main = Connect(launcher, new List<string>());
                Assert.Equal("Disconnect", Get<Button>(main, "bConnect").Text);
                Assert.Equal(shown, Get<ComboBox>(main, "cbCommandsSigFox").Visible);
                Settle(main);
                main.Close();
            }
        }

        /// <summary>
        /// After ATO the module stops answering, so opening the wizard raises one error box, leaves
        /// _cwWiz null and gives the console back enabled.
        /// </summary>
        [Fact]
        public void AWizardWithNoAnswerToATVClosesAndGivesTheConsoleBack()
        {
            using (new DeviceStandIn("sone", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                SOneCommissioningMain main = Connect(launcher, new List<string>());
                Send(main, "ATO");
                AssertLines(main, "IN:   OK", 2);
                List<string> boxes = Ui.AnswerMessageBoxes(() => Click(main, "bConfigWizard"));
                Assert.Equal(new[] { "Error: The module does not respond" }, boxes);
                Assert.Null(Get<ConfigWizardSOne>(main, "_cwWiz"));
                Assert.True(main.Enabled);
                Settle(main);
                main.Close();
            }
        }

        /// <summary>
        /// Each row writes a register file and loads it through the wizard's private bLoad_Click: a
        /// comment line plus known registers loads, a non-numeric value fails loading, an unknown
        /// register 999 rejects the file.
        /// </summary>
        [Theory]
        [InlineData("# S-One\r\n210=6\r\n214=2\r\n", "Success: Configuration Loaded")]
        [InlineData("214=abc\r\n", "Error: Configuration Loading")]
        [InlineData("999=1\r\n", "Error: Bad Configuration file")]
        public void ARegisterFileLoadsOnlyKnownRegistersWithValuesTheFormTakes(string content, string box)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, content);
            // A wizard with no console behind it is enough here, since loading only parses the
            // file into the form.
            using (ConfigWizardSOne wizard = new ConfigWizardSOne(null))
            {
                // The wizard itself is passed as sender and EventArgs.Empty as the event data.
                List<string> boxes = AnswerFileDialog(file, () => Call(wizard, "bLoad_Click", wizard, EventArgs.Empty));
                Assert.Equal(new[] { box }, boxes);
                if (box.StartsWith("Success"))
                    Assert.Equal("2", Get<TextBox>(wizard, "tbTimeout").Text);
            }
            File.Delete(file);
        }

        /// <summary>
        /// Band rbBandg4 refuses powers 6 and 7 but takes 5, while band rbBandg1f takes 7.
        /// </summary>
        [Theory]
        [InlineData("rbBandg4", "rbdbm6", false)]
        [InlineData("rbBandg4", "rbdbm7", false)]
        [InlineData("rbBandg4", "rbdbm5", true)]
        [InlineData("rbBandg1f", "rbdbm7", true)]
        public void SubBand8RefusesOutputPower6And7(string band, string power, bool accepted)
        {
            using (ConfigWizardSOne wizard = new ConfigWizardSOne(null))
            {
                Get<RadioButton>(wizard, band).Checked = true;
                Get<RadioButton>(wizard, power).Checked = true;
                // GUI_ReadValues fills the given registers from the form in list order; index 1,
                // register 202, receives the output power.
                List<SOneRegister> registers = new List<SOneRegister> { new SOneRegister("206", ""), new SOneRegister("202", "") };
                object result = null;
                // The boxed result is 0 when the form's values are taken and -1 when one is
                // refused, with one range box shown.
                List<string> boxes = Ui.AnswerMessageBoxes(() => result = Call(wizard, "GUI_ReadValues", registers));
                Assert.Equal(accepted ? 0 : -1, result);
                Assert.Equal(accepted ? new string[0] : new[] { "Radio Output Power: Value out of Range" }, boxes);
                // On success register 202 holds the power radio's name after its first five
                // characters, e.g. "rbdbm5".Substring(5) is "5"; on refusal it keeps its empty
                // value.
                Assert.Equal(accepted ? power.Substring(5) : "", registers[1].Val);
            }
        }
}
}
