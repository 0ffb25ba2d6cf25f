/*
 * Drives the M-Bus commissioning console and its two configuration wizards through their private
 * controls, which are reached by reflection, while a DeviceStandIn holds Port. Each test opens the
 * console from a LauncherForm and connects it with Connect. It then presses buttons through Click,
 * ClickLikeAUser or ClickWithFile and checks the joined texts of the message boxes raised, the
 * console log, the wizard fields and the saved files. The helpers share no state, but all of them
 * find fields by their exact private names, so renaming a control breaks the tests only at run
 * time. Most tests end with CloseLikeAUser, which closes the console only after its log has
 * stopped growing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common.ConfigurationFileManager;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.RegistersManager;
using MBusCommissioning;
using Xunit;

namespace ZentaNex.Tests
{
    /// <summary>
    /// In each test the inner using block holds the LauncherForm, so the launcher is disposed
    /// before the DeviceStandIn.
    /// </summary>
    public class MBusTests
    {
        /// <summary>
        /// The same name is given to every DeviceStandIn and selected in the console's cbCOM list,
        /// so both ends use one port.
        /// </summary>
        private const string Port = "/dev/ttyUSB4";
        /// <summary>
        /// These texts are set as SelectedItem of cbPart, so they must match that list's items
        /// exactly, spaces included.
        /// </summary>
        private const string ModeQ = "EN13757-5 Mode Q";
        private const string Part2013 = "EN 13757-4:2013";

        /// <summary>
        /// Looks up a private instance field by exact name on the runtime type of form. GetField
        /// returns null for an unknown name, so a typo fails with NullReferenceException at
        /// GetValue, and a field of another type fails at the cast. Private fields declared only on
        /// a base class are not found this way.
        /// </summary>
        private static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Clicks a button of the form, answering the message boxes; returns their texts.</summary>
        private static string Click(object form, string button)
        {
            // Joining with " | " turns a click that raised no box into "", which several tests
            // assert, and two boxes into "first | second".
            return string.Join(" | ", Ui.AnswerMessageBoxes(() => Get<Button>(form, button).PerformClick()));
        }

        /// <summary>
        /// As Click, but each message box is answered only once the console log has stopped
        /// growing, as a user reads the reply first.
        /// </summary>
        private static string ClickLikeAUser(object form, string button, MBusCommissioningMain main)
        {
            List<string> texts = new List<string>();
            RichTextBox log = Get<RichTextBox>(main, "rtbDisplay");
            // Starting at -1 means the first tick can never count as idle. A box is closed only on
            // a tick that finds the same log length as the tick 400 ms before it.
            int length = -1;
            // This is the WinForms timer, so Tick runs on the UI thread and still fires while
            // PerformClick is blocked inside a modal box's message loop.
            Timer timer = new Timer();
            timer.Interval = 400;
            timer.Tick += delegate
            {
                bool idle = log.TextLength == length;
                length = log.TextLength;
                // At most one box is closed per tick because of the break. A click that raises two
                // boxes therefore needs a further idle tick for the second, and texts keeps them
                // in the order they were closed.
                foreach (Form open in Application.OpenForms)
                {
                    if (idle && open.GetType().Name == "MessageBoxForm")
                    {
                        // Each entry is built as title, ": " and the form's private msgbox_text,
                        // for example "Disconnect: Sent ATO command".
                        texts.Add(open.Text + ": " + Get<string>(open, "msgbox_text"));
                        open.Close();
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                // PerformClick returns only when the click handler has finished, including every
                // modal box it showed, so texts is complete afterwards.
                Get<Button>(form, button).PerformClick();
            }
            finally
            {
                // Disposing stops the timer, so boxes raised by later clicks are not closed here.
                timer.Dispose();
            }
            return string.Join(" | ", texts);
        }

        /// <summary>
        /// Closes the console once its log has stopped growing, as ClickLikeAUser.
        /// </summary>
        private static void CloseLikeAUser(MBusCommissioningMain main)
        {
            RichTextBox log = Get<RichTextBox>(main, "rtbDisplay");
            int length = -1;
            // Each call compares the log length with the one seen on the previous call. On a
            // change it sleeps 400 ms and reports false, so idle is reported only when two reads
            // in a row match. The result of Ui.WaitFor is ignored, so main.Close runs either way.
            Ui.WaitFor(() =>
            {
                bool idle = log.TextLength == length;
                length = log.TextLength;
                System.Threading.Thread.Sleep(idle ? 0 : 400);
                return idle;
            }, 5000);
            main.Close();
        }

        /// <summary>As Click, answering each file dialog it opens with the path.</summary>
        private static string ClickWithFile(object form, string button, string path)
        {
            // The timer polls every 100 ms on the UI thread for a file dialog opened by the click.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Only a visible form whose type is named DialogForm is handled. Its private
                    // owner field holds the FileDialog, whose private fileNameComboBox takes the
                    // path and whose openSaveButton is then clicked, as a user would type and
                    // confirm it.
                    if (open.GetType().Name != "DialogForm" || !open.Visible)
                        continue;
                    object dialog = open.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
                    // Only one dialog is filled per tick.
                    break;
                }
            };
            timer.Start();
            try
            {
                // Message boxes raised after the dialog, such as "Success: Configuration Saved",
                // are answered by Click, and their texts are returned. The finally block stops the
                // dialog timer even when Click throws.
                return Click(form, button);
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>The console from the launcher, connected to the stand-in with the part chosen.</summary>
        private static MBusCommissioningMain Connect(LauncherForm launcher, string part, bool wakeup = false)
        {
            // The window is cast to MBusCommissioningMain, so any other window type returned here
            // fails at the cast.
            MBusCommissioningMain main = (MBusCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.MBUS, false);
            Get<ComboBox>(main, "cbCOM").SelectedItem = Port;
            Get<ComboBox>(main, "cbPart").SelectedItem = part;
            // Only the sleeping-module test passes wakeup as true; every other test connects with
            // cbSleepMod cleared.
            Get<CheckBox>(main, "cbSleepMod").Checked = wakeup;
            // The texts of any boxes raised while connecting are discarded; callers check
            // bConnect's caption instead.
            Click(main, "bConnect");
            return main;
        }

        private static bool Shows(MBusCommissioningMain main, string text)
        {
            // The check runs against the whole log, so text shown earlier in the session also
            // matches.
            return Ui.WaitFor(() => Get<RichTextBox>(main, "rtbDisplay").Text.Contains(text), 3000);
        }

        /// <summary>Sends an ASCII command and waits until the log shows the reply after it.</summary>
        private static bool SendAndWait(MBusCommissioningMain main, string command, string reply)
        {
            Send(main, "cbData", command);
            RichTextBox log = Get<RichTextBox>(main, "rtbDisplay");
            return Ui.WaitFor(() =>
            {
                // The search starts from the last OUT line for this command, so a reply to an
                // earlier send of the same command does not count. For AT/V the log must hold
                // "OUT:  AT/V" and, somewhere after it, "IN:   GCAU0301 GBL00102".
                int sent = log.Text.LastIndexOf("OUT:  " + command);
                return sent >= 0 && log.Text.IndexOf("IN:   " + reply, sent) > 0;
            }, 3000);
        }

        private static void Send(MBusCommissioningMain main, string box, string text)
        {
            // Only the cbHex box selects hex mode, and any other box selects ASCII, so the radio
            // button always matches the combo whose text is set.
            Get<RadioButton>(main, box == "cbHex" ? "rbHex" : "rbASCII").Checked = true;
            Get<ComboBox>(main, box).Text = text;
            Click(main, "bSend");
        }

        private static DataGridViewCell Cell(ConfigWizardMBusP5ModQ wizard, string reg)
        {
            // A row is matched on the register number in column 0, and its value is taken from
            // column 2. An unknown register gives null, so a caller's .Value then throws
            // NullReferenceException.
            foreach (DataGridViewRow row in Get<DataGridView>(wizard, "dgRegisters").Rows)
                if ((string)row.Cells[0].Value == reg)
                    return row.Cells[2];
            return null;
        }

        private static string TempFile(string ext)
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call yields a new name
            // in the temp folder.
            return Path.Combine(Path.GetTempPath(), "mbus-" + Guid.NewGuid().ToString("N") + ext);
        }

        /// <summary>
        /// Connects on the 2005 part, sends AT/V in ASCII and ATS192? in hex, then saves, clears
        /// and reloads the log before disconnecting.
        /// </summary>
        [Fact]
        public void ConsoleConnectsSendsKeepsTheLogAndDisconnects()
        {
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, "EN13757-4:2005");
                Assert.Equal("Disconnect", Get<Button>(main, "bConnect").Text);
                Assert.True(Shows(main, "IN:   OK"));

                Assert.True(SendAndWait(main, "AT/V", "GCAU0301 GBL00102"));
                Send(main, "cbHex", "41 54 53 31 39 32 3F 0D");   // ATS192?
                Assert.True(Shows(main, "IN:   S192=0011223344556677"));

                // The save dialog raises no message box, so "" is expected from both bSave and
                // bLoad.
                string log = TempFile(".rtf");
                Assert.Equal("", ClickWithFile(main, "bSave", log));
                Assert.Contains("S192=0011223344556677", File.ReadAllText(log));
                // Clearing before loading proves that the S192 line found later comes from the
                // file and not from the earlier session.
                Click(main, "bClear");
                Assert.DoesNotContain("S192", Get<RichTextBox>(main, "rtbDisplay").Text);
                Assert.Equal("", ClickWithFile(main, "bLoad", log));
                Assert.Contains("S192=0011223344556677", Get<RichTextBox>(main, "rtbDisplay").Text);
                File.Delete(log);

                // ClickLikeAUser is used here so that the disconnect box is answered only after
                // the log has stopped growing.
                Assert.Equal("Disconnect: Sent ATO command", ClickLikeAUser(main, "bConnect", main));
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                CloseLikeAUser(main);
            }
        }

        [Fact]
        public void DisconnectEndsWhileTheConsoleIsStillWritingFrames()
        {
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, "EN13757-4:2005");
                // The queue is a shared singleton, so the frames produced here go to the same
                // console that Connect opened.
                MainGuiWindowQueueMBus queue = MainGuiWindowQueueMBus.Instance;
                // 2000 log lines keep the console thread busy while bConnect is clicked to
                // disconnect.
                for (int i = 0; i < 2000; i++)
                    queue.Produce("IN:   frame " + i);
                // Disconnect joins the console thread, which must not be waiting on the UI thread.
                string texts = null;
                // The console thread is read from _thConsole before the click, while the console
                // is still connected.
                bool hung = Ui.HangsOn(Get<System.Threading.Thread>(main, "_thConsole"), () => texts = Click(main, "bConnect"));
                Assert.Equal("Disconnect: Sent ATO command", texts);
                // The queue is drained with Consume(0) before hung is asserted, so a failing test
                // does not leave frames in the shared Instance for later tests.
                while (queue.Consume(0) != null) { }
                Assert.False(hung);
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                main.Close();
            }
        }

        /// <summary>
        /// Runs one wizard session on the 2013 part: read, apply with a baud change, meter add and
        /// remove, save and load, then ATR and ATO.
        /// </summary>
        [Fact]
        public void WizardReadsAppliesRegistersMetersAndFilesThenResetsAndLeaves()
        {
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, Part2013);
                // Opening the wizard raises no box, and the console is disabled until ATO closes
                // the wizard, as checked again at the end.
                Assert.Equal("", Click(main, "bConfigWizard"));
                ConfigWizardMBus wizard = Get<ConfigWizardMBus>(main, "_cwWiz");
                Assert.False(main.Enabled);

                Assert.Equal("Success: Refresh Values Terminated", Click(wizard, "bReadAll"));
                Assert.Equal("GCAU0301", Get<TextBox>(wizard, "tbFwVer").Text);
                Assert.Equal("S192=0011223344556677", Get<TextBox>(wizard, "tbSerialNumber").Text);

                // 430 = 4: both sides go to 9600 baud, the later registers and the next read pass
                Get<RadioButton>(wizard, "rb9600baud").Checked = true;
                // The timeout is applied as 7 and then overwritten with 9 in the form, so the read
                // that follows shows 7 only if it came back from the module.
                Get<TextBox>(wizard, "tbTimeout").Text = "7";
                Assert.Equal("Success: Registers setting completed", Click(wizard, "bApply"));
                Assert.Equal("9600", Get<ComboBox>(main, "cbBaud").SelectedItem);
                Get<TextBox>(wizard, "tbTimeout").Text = "9";
                Assert.Equal("Success: Refresh Values Terminated", Click(wizard, "bReadAll"));
                Assert.Equal("7", Get<TextBox>(wizard, "tbTimeout").Text);

                // The manufacturer boxes get 1 and 2, and all six address boxes get 3, to form the
                // meter that is added and then removed.
                Get<TextBox>(wizard, "tbManID0").Text = "1";
                Get<TextBox>(wizard, "tbManID1").Text = "2";
                foreach (string box in new[] { "tbAddr0", "tbAddr1", "tbAddr2", "tbAddr3", "tbAddr4", "tbAddr5" })
                    Get<TextBox>(wizard, box).Text = "3";
                Assert.Equal("Success: Add Meter completed", Click(wizard, "bAddMeter"));
                Assert.Equal("Success: Remove Meter completed", Click(wizard, "bremoveMeter"));
                // A second removal of the same meter is expected to fail with this error box.
                Assert.Equal("Error: Unexpected Error on M-Bus communication", Click(wizard, "bremoveMeter"));

                string file = TempFile(".txt");
                Assert.Equal("Success: Configuration Saved", ClickWithFile(wizard, "bSave", file));
                Assert.Contains("431=7", File.ReadAllText(file));
                // The target lies under a path that is an existing file, so the save fails; the
                // wizard must stay enabled afterwards.
                Assert.Equal("Error: Configuration Saving", ClickWithFile(wizard, "bSave", file + "/in-a-file.txt"));
                Assert.True(wizard.Enabled);
                // Setting 9 before loading shows that the 7 read back comes from the file.
                Get<TextBox>(wizard, "tbTimeout").Text = "9";
                Assert.Equal("Success: Configuration Loaded", ClickWithFile(wizard, "bLoad", file));
                Assert.Equal("7", Get<TextBox>(wizard, "tbTimeout").Text);
                File.Delete(file);

                // After ATR the console baud is back at 19200, and the next read gives timeout 5
                // again.
                Assert.Equal("Success: ATR Command Sent", Click(wizard, "bATR"));
                Assert.Equal("19200", Get<ComboBox>(main, "cbBaud").SelectedItem);
                Assert.Equal("Success: Refresh Values Terminated", Click(wizard, "bReadAll"));
                Assert.Equal("5", Get<TextBox>(wizard, "tbTimeout").Text);

                // ATO raises two boxes in sequence, joined by " | ". Afterwards the wizard field
                // is cleared, the console is enabled and it shows as disconnected.
                Assert.Equal("Success: ATO Command Sent | Info: After ATO command you need to reconnect to the module", ClickLikeAUser(wizard, "bATO", main));
                Assert.Null(Get<ConfigWizardMBus>(main, "_cwWiz"));
                Assert.True(main.Enabled);
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                CloseLikeAUser(main);
            }
        }

        /// <summary>
        /// Runs the same read, apply, save, load and reset sequence on the Mode Q wizard, where
        /// registers are edited in the dgRegisters grid through Cell.
        /// </summary>
        [Fact]
        public void ModeQWizardReadsAppliesFilesThenResetsAndLeaves()
        {
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, ModeQ);
                Assert.Equal("", Click(main, "bConfigWizard"));
                ConfigWizardMBusP5ModQ wizard = Get<ConfigWizardMBusP5ModQ>(main, "_cwWizP5ModQ");
                // Unlike the 2013 wizard, this firmware box holds the whole reply, including its
                // second word.
                Assert.Equal("GCAU0301 GBL00102", Get<TextBox>(wizard, "tbFwVer").Text);
                Assert.Equal("0", Cell(wizard, "404").Value);
                Assert.Equal("5", Cell(wizard, "430").Value);

                // Setting 430 to 4 also moves the console to 9600 baud, as the next assert checks.
                Cell(wizard, "404").Value = "7";
                Cell(wizard, "430").Value = "4";
                Assert.Equal("Success: Registers setting completed", Click(wizard, "bApply"));
                Assert.Equal("9600", Get<ComboBox>(main, "cbBaud").SelectedItem);

                string file = TempFile(".txt");
                Assert.Equal("Success: Configuration Saved", ClickWithFile(wizard, "bSave", file));
                Assert.Contains("404=7", File.ReadAllText(file));
                // Changing 404 to 1 before loading proves that the 7 comes from the file.
                Cell(wizard, "404").Value = "1";
                Assert.Equal("Success: Configuration Loaded", ClickWithFile(wizard, "bLoad", file));
                Assert.Equal("7", Cell(wizard, "404").Value);
                File.Delete(file);

                // The same value is changed again before bReadAll, so a 7 here can only have been
                // read from the module.
                Cell(wizard, "404").Value = "1";
                Assert.Equal("Success: Refresh Values Terminated", Click(wizard, "bReadAll"));
                Assert.Equal("7", Cell(wizard, "404").Value);

                // After ATR, both the console baud and register 404 are back at the values seen
                // before the test changed them.
                Assert.Equal("Success: ATR Command Sent", Click(wizard, "bATR"));
                Assert.Equal("19200", Get<ComboBox>(main, "cbBaud").SelectedItem);
                Assert.Equal("Success: Refresh Values Terminated", Click(wizard, "bReadAll"));
                Assert.Equal("0", Cell(wizard, "404").Value);

                Assert.Equal("Success: ATO Command Sent | Info: After ATO command you need to reconnect to the module", ClickLikeAUser(wizard, "bATO", main));
                Assert.Null(Get<ConfigWizardMBusP5ModQ>(main, "_cwWizP5ModQ"));
                Assert.True(main.Enabled);
                CloseLikeAUser(main);
            }
        }

        /// <summary>
        /// Both 256 and x fall outside a byte, so neither apply nor save may accept the grid.
        /// </summary>
        [Theory]
        [InlineData("256")]
        [InlineData("x")]
        public void ModeQWizardSendsNothingWhenAValueIsNoByte(string value)
        {
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, ModeQ);
                Click(main, "bConfigWizard");
                ConfigWizardMBusP5ModQ wizard = Get<ConfigWizardMBusP5ModQ>(main, "_cwWizP5ModQ");
                // 400 is set to 3 alongside the bad value. The read after the refusals shows 0,
                // which proves nothing was written to the module.
                Cell(wizard, "400").Value = "3";
                Cell(wizard, "431").Value = value;
                Assert.Equal("Serial Time Out: Value out of Range", Click(wizard, "bApply"));
                Assert.Equal("Serial Time Out: Value out of Range", Click(wizard, "bSave"));
                Click(wizard, "bReadAll");
                Assert.Equal("0", Cell(wizard, "400").Value);
                // The wizard is closed directly here; the ATO path is not used.
                wizard.Close();
                CloseLikeAUser(main);
            }
        }

        /// <summary>
        /// Each part is tried once with a firmware string whose wizard should open and once with
        /// one whose wizard should be refused.
        /// </summary>
        [Theory]
        [InlineData("EN13757-4:2005", "DXAU0104 DBL00102", true)]
        [InlineData("EN13757-4:2005", "GCAU0301 GBL00102", false)]
        [InlineData("EN13757-4 + EN13757-5 Mode R2", "GCAU0001 GBL00102", true)]
        [InlineData("EN13757-4 + EN13757-5 Mode R2", "GIAU0001 GBL00102", false)]
        [InlineData(Part2013, "GLAU0301 GBL00102", true)]
        [InlineData(Part2013, "GCAU0001 GBL00102", false)]
        public void WizardOpensOnlyOnAModuleOfThePartChosen(string part, string firmware, bool opens)
        {
            // The firmware string reaches the DeviceStandIn through its "--fw" argument.
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port, 0, "--fw \"" + firmware + "\""))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, part);
                string boxes = Click(main, "bConfigWizard");
                // The field is read before the wizard is closed, and it stays null when the
                // protocol is refused.
                ConfigWizardMBus wizard = Get<ConfigWizardMBus>(main, "_cwWiz");
                if (opens)
                    wizard.Close();
                CloseLikeAUser(main);
                // The asserts come after CloseLikeAUser, so the console is closed even when they
                // fail.
                Assert.Equal(!opens, boxes.Contains("Protocol mismatch --> Disconnect and select the right protocol"));
                Assert.Equal(opens, wizard != null);
            }
        }

        [Theory]
        [InlineData("EN13757-4:2005")]
        [InlineData(ModeQ)]
        public void WizardClosesWhenTheModuleIsNotInCommandMode(string part)
        {
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, part);
                // ATO is sent from the console first, so opening the wizard afterwards meets a
                // module that no longer answers.
                Assert.True(SendAndWait(main, "ATO", "OK"));
                Assert.Equal("Error: The module does not respond", Click(main, "bConfigWizard"));
                Assert.True(main.Enabled);
                CloseLikeAUser(main);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ASleepingModuleAnswersOnlyAConnectWithSerialWakeup(bool wakeup)
        {
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, "EN13757-4:2005");
                // ATS440=1 is set while connected, and the console is then disconnected before
                // reconnecting.
                Assert.True(SendAndWait(main, "ATS440=1", "OK"));
                ClickLikeAUser(main, "bConnect", main);
                Get<ComboBox>(main, "cbCOM").SelectedItem = Port;   // the port list is read again
                Get<CheckBox>(main, "cbSleepMod").Checked = wakeup;
                string boxes = Click(main, "bConnect");
                Assert.Equal(wakeup ? "Disconnect" : "Connect", Get<Button>(main, "bConnect").Text);
                // Only the wakeup connect raises no box; without wakeup the connect fails and
                // reports through a message box.
                Assert.Equal(wakeup, boxes == "");
                CloseLikeAUser(main);
            }
        }

        [Fact]
        public void ASentCommandIsKeptWholeAndOnceInTheHistory()
        {
            // The history file is deleted first, so its content afterwards reflects only this
            // test.
            string history = Path.Combine(Application.StartupPath, "TMP", "WM-Bus", "cbData.txt");
            if (File.Exists(history))
                File.Delete(history);
            using (DeviceStandIn device = new DeviceStandIn("mbus", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                MBusCommissioningMain main = Connect(launcher, "EN13757-4:2005");
                // AT/V is sent once before and once after reconnecting, yet the history must hold
                // it on a single line.
                Send(main, "cbData", "AT/V");
                ClickLikeAUser(main, "bConnect", main);
                Get<ComboBox>(main, "cbCOM").SelectedItem = Port;
                Click(main, "bConnect");
                // The list shows AT/V after reconnecting, so the entry was read back from the
                // history.
                Assert.True(Get<ComboBox>(main, "cbData").Items.Contains("AT/V"));
                Send(main, "cbData", "AT/V");
                Assert.Equal("AT/V\r\n", File.ReadAllText(history));
                CloseLikeAUser(main);
            }
        }

        /// <summary>
        /// Each reader returns 0 when it accepts the file and -1 when it refuses it.
        /// </summary>
        [Theory]
        [InlineData("504=750", 0, -1)]     // 504 is no Mode Q register, and no byte
        [InlineData("418=7", 0, -1)]       // 418 (A field 5) belongs to the EN13757-4 set only
        [InlineData("409=7", -1, 0)]       // 409 (DA field 6) belongs to the Mode Q set only
        [InlineData("430=x", -1, -1)]
        [InlineData("430 = 4 = 5", -1, -1)]
        public void EachWizardLoadsOnlyTheFileOfItsRegisterSet(string line, int mbus, int modeQ)
        {
            string file = TempFile(".txt");
            // A comment line and a blank line precede the tested line, so each reader must skip
            // both without refusing.
            File.WriteAllText(file, "# comment\n\n" + line + "\n");
            List<MBusRegister> registers = new List<MBusRegister>();
            // The same registers list is passed by ref to both readers, so the second reader
            // starts with whatever the first added.
            Assert.Equal(mbus, new MBusConfigurationFileReader(file).ReadConfigurations(ref registers));
            Assert.Equal(modeQ, new MBusP5ModQConfigurationFileReader(file).ReadConfigurations(ref registers));
            File.Delete(file);
        }
    }
}
