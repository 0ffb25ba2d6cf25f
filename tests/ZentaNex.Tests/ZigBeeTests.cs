/*
 * Drives the ZigBee commissioning windows end to end, opening them from a LauncherForm against a
 * DeviceStandIn device on a serial port name or a TCP port, then asserting on their controls,
 * their console text and the message boxes they raise. Private fields and event handlers are
 * reached by reflection through Get and Handler. Ui.Answer runs an action and returns the texts of
 * the boxes it raised, and can take a path for the file dialog that action opens. Each test
 * connects, acts, calls Drain, and only then presses bConnect to disconnect, so pending frames are
 * shown before the link closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZigBeeCommissioning;

namespace ZentaNex.Tests
{
    public class ZigBeeTests
    {
        /// <summary>
        /// Serial port the tests pick in cbCOM. Connect finds it by its text among the combo's
        /// items, so it must be one of the names the window lists.
        /// </summary>
        private const string Port = "/dev/ttyUSB6";
        private const int RemotePort = 5006;        // not the shipped 5000: other areas' stand-ins may hold it
        /// <summary>
        /// Used by Get and Handler so that reflection finds private fields and handlers as well as
        /// public ones. Static members are left out.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void ConsoleConnectsSendsRawFramesKeepsTheLogAndDisconnects()
        {
            using (new DeviceStandIn("zigbee", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, false);
                Connect(main);
                RichTextBox log = Get<RichTextBox>(main, "rtbDisplay");
                Assert.Equal(6, Get<ComboBox>(main, "cbCommands").Items.Count);

                string history = Path.Combine(Application.StartupPath, "TMP", "ZigBee", "cbHex.txt");
                // Empties the hex history file, so the next assert sees only what the two
                // identical sends add.
                File.WriteAllText(history, "");
                SendHex(main, "02 14 04");
                SendHex(main, "02 14 04");
                Assert.Equal("02 14 04 \r\n", File.ReadAllText(history));     // kept once, whole
                // Waits up to 3000 ms for the reply frame. The whole log text is the failure
                // message, so a missing reply shows what did arrive.
                Assert.True(Ui.WaitFor(() => Flat(log).Contains("IN:   10 15 00 04 0c 5a 42 50 52 4f 31 2d 30 32 2e 30 31"), 3000), log.Text);
                Assert.Contains("OUT:  02 14 04", Flat(log));

                // Saves to a fresh .rtf file, clears the console, then loads the file again. This
                // proves that the saved log brings back the OUT line that bClear removed.
                string file = TempFile(".rtf");
                Ui.Answer(() => Get<Button>(main, "bSave").PerformClick(), file);
                Get<Button>(main, "bClear").PerformClick();
                Assert.DoesNotContain("OUT:", log.Text);
                Ui.Answer(() => Get<Button>(main, "bLoad").PerformClick(), file);
                Assert.Contains("OUT:  02 14 04", Flat(log));

                Drain();
                // The disconnect raises a box whose text holds the exit message, and afterwards
                // the button caption goes back to Connect.
                Assert.Contains("Disconnect: Exit Configuration Mode", Ui.Answer(() => Get<Button>(main, "bConnect").PerformClick()));
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                main.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void ConsoleWorksOverTheRemoteSocket()
        {
            using (new DeviceStandIn("zigbee", Port, RemotePort))
            using (LauncherForm launcher = new LauncherForm())
            {
                // The port is set on the launcher before the window opens, and the true argument
                // opens the window for the remote link instead of the serial one.
                Get<TextBox>(launcher, "tbPort").Text = RemotePort.ToString();
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, true);
                // In remote mode the serial settings group is disabled.
                Assert.False(Get<GroupBox>(main, "gbSerial").Enabled);
                ComboBox protocol = Get<ComboBox>(main, "cbZBProt");
                // Index 0 is refused over the remote link with exactly one info box, so no
                // connection is made. Index 1 is then accepted.
                protocol.SelectedIndex = 0;
                Assert.Equal(new[] { "Info: ZB Protocol 2007 not supported via GPRS/GSM" },
                    Ui.Answer(() => Get<Button>(main, "bConnect").PerformClick()));
                protocol.SelectedIndex = 1;
                Get<Button>(main, "bConnect").PerformClick();
                Assert.Equal("Disconnect", Get<Button>(main, "bConnect").Text);
                Assert.False(Get<Button>(main, "bConfigWizard").Enabled);     // the wizard is serial only
                Ui.WaitFor(() => false, 300);                                  // the receiver's first flush

                SendHex(main, "02 14 50");
                RichTextBox log = Get<RichTextBox>(main, "rtbDisplay");
                Assert.True(Ui.WaitFor(() => Flat(log).Contains("IN:   06 15 00 50 02 62 1a"), 3000));

                Drain();
                Assert.Contains("Disconnect: Exit Configuration Mode", Ui.Answer(() => Get<Button>(main, "bConnect").PerformClick()));
                main.Close();
            }
        }

        [Fact]
        public void WizardReadsAppliesSavesLoadsAndResets()
        {
            using (new DeviceStandIn("zigbee", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, false);
                Connect(main);
                Assert.Empty(Ui.Answer(() => Get<Button>(main, "bConfigWizard").PerformClick()));   // range file found
                // The open wizard is held in main's _cwWiz field, which the soft reset later sets
                // back to null.
                ConfigWizardZigBee wizard = Get<ConfigWizardZigBee>(main, "_cwWiz");
                Assert.Equal("PAN_C", Get<TextBox>(wizard, "tbTypeOfDevice").Text);
                Assert.True(Get<GroupBox>(wizard, "gbAdvancedAttr").Enabled);

                Assert.Contains("Success: Refresh Values Terminated", Ui.Answer(() => Get<Button>(wizard, "bReadAll").PerformClick()));
                Assert.Equal("ZBPRO1-02.01", Get<TextBox>(wizard, "tbStackVer").Text);
                Assert.Equal("621A", Get<TextBox>(wizard, "tbPanId").Text);
                Assert.Equal("15", Get<TextBox>(wizard, "tbCurrentCh").Text);
                TextBox power = Get<TextBox>(wizard, "tbPowerAtten");
                TextBox bindTimeout = Get<TextBox>(wizard, "tbEDBindTimout");
                Assert.Equal("1", power.Text);

                // Changes the power, the bind timeout and channel 11 before Apply. The joined box
                // texts become the failure message if the success box is missing.
                power.Text = "7";
                bindTimeout.Text = "2A";
                Get<CheckBox>(wizard, "cbRCh11").Checked = false;
                List<string> applied = Ui.Answer(() => Get<Button>(wizard, "bApply").PerformClick());
                Assert.True(applied.Contains("Success: Registers setting completed"), string.Join("|", applied));
                string file = TempFile(".txt");
                Ui.Answer(() => Get<Button>(wizard, "bSave").PerformClick(), file);
                Assert.Contains("\n2=7\n", File.ReadAllText(file));
                // Puts other values into the boxes and reads everything again, so values that
                // match the applied ones can only have come back from the module.
                power.Text = "3";
                bindTimeout.Text = "00";
                Get<CheckBox>(wizard, "cbRCh11").Checked = true;
                Ui.Answer(() => Get<Button>(wizard, "bReadAll").PerformClick());
                Assert.Equal("7", power.Text);                                  // read back from the module
                Assert.Equal("2A", bindTimeout.Text);
                Assert.False(Get<CheckBox>(wizard, "cbRCh11").Checked);
                Assert.True(Get<CheckBox>(wizard, "cbRCh12").Checked);
                power.Text = "3";
                // Loading the file saved earlier replaces the 3 typed into the box with the saved
                // 7.
                Assert.Contains("Success: Configuration Loaded", Ui.Answer(() => Get<Button>(wizard, "bLoad").PerformClick(), file));
                Assert.Equal("7", power.Text);

                Assert.Contains("Start Network: Network started", Ui.Answer(() => Get<Button>(wizard, "bStartNet").PerformClick()));
                Ui.Answer(() => Get<Button>(wizard, "bReadAll").PerformClick());
                // Example: channel 11 is unchecked and channel 12 is checked, so the started
                // network reports 12.
                Assert.Equal("12", Get<TextBox>(wizard, "tbCurrentCh").Text);  // lowest channel of the new mask

                Drain();
                Assert.Equal(new[] { "Soft Reset: Soft Reset Command Sent", "Info: You need to reconnect to the module" },
                    Ui.Answer(() => Get<Button>(wizard, "bSoftReset").PerformClick()));
                Assert.Null(Get<ConfigWizardZigBee>(main, "_cwWiz"));
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                main.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void DisconnectEndsAfterTheRemoteModuleHasClosedTheLink()
        {
            // The device is not in a using block, so it can be disposed partway through the test
            // to close the link from the module's side.
            DeviceStandIn device = new DeviceStandIn("zigbee", Port, RemotePort);
            using (LauncherForm launcher = new LauncherForm())
            {
                Get<TextBox>(launcher, "tbPort").Text = RemotePort.ToString();
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, true);
                Get<ComboBox>(main, "cbZBProt").SelectedIndex = 1;
                Get<Button>(main, "bConnect").PerformClick();
                Assert.Equal("Disconnect", Get<Button>(main, "bConnect").Text);
                Ui.WaitFor(() => false, 300);
                device.Dispose();
                // Disconnect joins the receiver, which must have noticed the closed link.
                List<string> texts = null;
                // HangsOn is given the receiver thread taken from the socket object's
                // _tReceiverZigBee field, and it reports whether the disconnect click got stuck on
                // that thread. The texts variable is captured so the boxes can be checked
                // afterwards.
                bool hung = Ui.HangsOn(Get<System.Threading.Thread>(Get<object>(main, "smSocket"), "_tReceiverZigBee"),
                    () => texts = Ui.Answer(() => Get<Button>(main, "bConnect").PerformClick()));
                Assert.Contains("Disconnect: Exit Configuration Mode", texts);
                Assert.False(hung);
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                main.Close();
            }
        }

        /// <summary>A remote module that does not answer "+++" is reported, and is asked nothing more.</summary>
        [Fact]
        public void ARemoteModuleThatDoesNotAnswerIsReported()
        {
            // Collects every byte the peer receives. The loop reads one byte at a time and never
            // replies.
            List<byte> heard = new List<byte>();
            using (new ScriptedPeer(RemotePort, link =>
            {
                while (true)
                    heard.Add(ScriptedPeer.Read(link, 1)[0]);
            }))
            using (LauncherForm launcher = new LauncherForm())
            {
                Get<TextBox>(launcher, "tbPort").Text = RemotePort.ToString();
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, true);
                Get<ComboBox>(main, "cbZBProt").SelectedIndex = 1;
                Assert.Equal(new[] { "Error: No Response", "Info: Check Platform/Protocol" },
                    Ui.Answer(() => Get<Button>(main, "bConnect").PerformClick()));
                // After the module stays silent, only "+++" went out and nothing else was sent.
                Assert.Equal("+++", System.Text.Encoding.ASCII.GetString(heard.ToArray()));
                // The Connect button is left enabled, so the user can try again.
                Assert.True(Get<Button>(main, "bConnect").Enabled);
                main.Close();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AModuleWithTheChecksumOnIsTalkedToWithIt(bool remote)
        {
            // The extra --cks argument starts the device with its checksum on. The same check runs
            // once over serial and once over the socket.
            using (new DeviceStandIn("zigbee", Port, RemotePort, "--cks"))
            using (LauncherForm launcher = new LauncherForm())
            {
                Get<TextBox>(launcher, "tbPort").Text = RemotePort.ToString();
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, remote);
                // The remote path clicks bConnect directly and keeps the default protocol
                // selection, while Connect selects the serial port first.
                if (remote)
                    Get<Button>(main, "bConnect").PerformClick();
                else
                    Connect(main);
                // Both flags must be set: the protocol supports the checksum, and the link is
                // using it.
                Assert.True(Get<bool>(main, "_bProtWithCKSupported"));
                Assert.True(Get<bool>(main, "_bCKSEnabled"));
                Drain();
                Assert.Contains("Disconnect: Exit Configuration Mode", Ui.Answer(() => Get<Button>(main, "bConnect").PerformClick()));
                main.Close();
            }
        }

        [Fact]
        public void ApplyingSerialSpeedAndChecksumSwitchesTheLink()
        {
            using (new DeviceStandIn("zigbee", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, false);
                Connect(main);
                Ui.Answer(() => Get<Button>(main, "bConfigWizard").PerformClick());
                ConfigWizardZigBee wizard = Get<ConfigWizardZigBee>(main, "_cwWiz");
                Ui.Answer(() => Get<Button>(wizard, "bReadAll").PerformClick());

                Get<RadioButton>(wizard, "rb57600baud").Checked = true;
                Get<CheckBox>(wizard, "cbSerProtCKS").Checked = true;
                // Applying 57600 baud with the checksum moves main's own link as well. cbBaud
                // follows the new speed and _bCKSEnabled is set.
                Assert.Contains("Success: Registers setting completed", Ui.Answer(() => Get<Button>(wizard, "bApply").PerformClick()));
                Assert.Equal("57600", Get<ComboBox>(main, "cbBaud").Text);
                Assert.True(Get<bool>(main, "_bCKSEnabled"));

                // The boxes are changed back without applying. A later read that succeeds and
                // shows 57600 with the checksum proves that main now talks over the switched link.
                Get<RadioButton>(wizard, "rb115200baud").Checked = true;
                Get<CheckBox>(wizard, "cbSerProtCKS").Checked = false;
                Assert.Contains("Success: Refresh Values Terminated", Ui.Answer(() => Get<Button>(wizard, "bReadAll").PerformClick()));
                Assert.True(Get<RadioButton>(wizard, "rb57600baud").Checked);   // read with the checksum
                Assert.True(Get<CheckBox>(wizard, "cbSerProtCKS").Checked);
                // The wizard is closed before the drain and the disconnect.
                wizard.Close();
                Drain();
                Assert.Contains("Disconnect: Exit Configuration Mode", Ui.Answer(() => Get<Button>(main, "bConnect").PerformClick()));
                main.Close();
            }
        }

        [Fact]
        public void TheWizardRefusesAStackOtherThanTheOneChosen()
        {
            using (new DeviceStandIn("zigbee", Port))
            using (LauncherForm launcher = new LauncherForm())
            {
                // The launcher is shown so that the visibility assert after the mismatch means
                // something.
                launcher.Show();
                ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, false);
                Get<ComboBox>(main, "cbZBProt").SelectedIndex = 0;             // 2007, the module is PRO
                Connect(main);
                Drain();
                // The mismatch box stays open while the console shows the wizard's query: the reset
                // then joins the console thread.
                Assert.Equal(new[] { "Error: ZB Protocol selected mismatch", "Info: You need to reconnect to the module" },
                    Ui.AnswerMessageBoxes(() => Get<Button>(main, "bConfigWizard").PerformClick(), 1500));
                // Processes pending window messages, so closes and disposals caused by the reset
                // have happened before the checks.
                Application.DoEvents();
                Assert.True(launcher.Visible && main.Visible);                 // no second wizard on the closed link
                // Any wizard still listed among the open forms must already be disposed.
                Assert.DoesNotContain(Application.OpenForms.OfType<ConfigWizardZigBee>(), w => !w.IsDisposed);
                Assert.Null(Get<ConfigWizardZigBee>(main, "_cwWiz"));
                Assert.Equal("Connect", Get<Button>(main, "bConnect").Text);
                main.Close();
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheWizardChecksValuesAgainstTheRangesOfTheFileOrItsOwn(bool rangeFile)
        {
            // Range file for this stack. In the false case it is renamed, and the finally block
            // renames it back so later tests still find it.
            string ranges = Path.Combine(Application.StartupPath, "ConfigTool", "ZigBee", "Info_ZB_PRO_02_01.xml");
            if (!rangeFile)
                File.Move(ranges, ranges + ".away");
            try
            {
                using (new DeviceStandIn("zigbee", Port))
                using (LauncherForm launcher = new LauncherForm())
                {
                    ZigBeeCommissioningMain main = (ZigBeeCommissioningMain)launcher.OpenWindow(LauncherForm.COMMISSIONING, TypeTechnology.ZIGBEE, false);
                    Connect(main);
                    List<string> boxes = Ui.Answer(() => Get<Button>(main, "bConfigWizard").PerformClick());
                    // Without the range file, opening the wizard raises two boxes. With the file
                    // it raises none.
                    Assert.Equal(rangeFile ? 0 : 2, boxes.Count);
                    ConfigWizardZigBee wizard = Get<ConfigWizardZigBee>(main, "_cwWiz");

                    TextBox ep = Get<TextBox>(wizard, "tbFrWinEPAdv");
                    ep.Text = "F5";
                    // The Leave handler is called directly because no focus change happens in the
                    // test. The out-of-range F5 is replaced by 01.
                    Assert.Equal(new[] { "Fragmentation Window EP: Value out of Range" }, Ui.Answer(() => Handler(wizard, "tbEPFrWinSzAdv_Leave", ep)));
                    Assert.Equal("01", ep.Text);
                    TextBox power = Get<TextBox>(wizard, "tbPowerAtten");
                    // Assigning the text alone triggers the overflow box, and the box goes back to
                    // its earlier value 1.
                    Assert.Equal(new[] { "Error: Value Overflow" }, Ui.Answer(() => power.Text = "300"));
                    Assert.Equal("1", power.Text);

                    string file = TempFile(".txt");
                    // The key ZZ makes the whole file invalid. Power stays 1, so the valid 02=5
                    // line before it was not applied either.
                    File.WriteAllText(file, "02=5\nZZ=1\n");
                    Assert.Equal(new[] { "Error: Bad Configuration file" }, Ui.Answer(() => Get<Button>(wizard, "bLoad").PerformClick(), file));
                    Assert.Equal("1", power.Text);
                    File.Delete(file);
                    wizard.Close();
                    Drain();
                    Ui.Answer(() => Get<Button>(main, "bConnect").PerformClick());
                    main.Close();
                }
            }
            finally
            {
                if (!rangeFile)
                    File.Move(ranges + ".away", ranges);
            }
        }

        private static void Handler(Form form, string name, object sender)
        {
            // Finds an instance method by name with the Any flags and invokes it as an event
            // handler with EventArgs.Empty. An unknown name makes GetMethod return null, and
            // Invoke then throws a NullReferenceException.
            form.GetType().GetMethod(name, Any).Invoke(form, new object[] { sender, EventArgs.Empty });
        }

        private static void Connect(ZigBeeCommissioningMain main)
        {
            // Selects Port, presses bConnect and asserts the caption changed, so every later step
            // starts on an open serial link.
            ComboBox com = Get<ComboBox>(main, "cbCOM");
            com.SelectedIndex = com.Items.IndexOf(Port);
            Get<Button>(main, "bConnect").PerformClick();
            Assert.Equal("Disconnect", Get<Button>(main, "bConnect").Text);
            Ui.WaitFor(() => false, 300);          // the receiver starts by emptying the line
        }

        /// <summary>
        /// Lets the console show the frames it holds.
        /// </summary>
        private static void Drain()
        {
            // The condition is never true, so this always runs for the full 1500 ms timeout.
            Ui.WaitFor(() => false, 1500);
        }

        private static void SendHex(ZigBeeCommissioningMain main, string hex)
        {
            // The send button works on the combo's text, so the text is set first and then the
            // click follows.
            Get<ComboBox>(main, "cbHex").Text = hex;
            Get<Button>(main, "bSend").PerformClick();
        }

        /// <summary>The console text with its 39-character line breaks taken out.</summary>
        private static string Flat(RichTextBox log)
        {
            // Example: "OUT:  02 1\r\n4 04" becomes "OUT:  02 14 04", so a frame split across
            // lines still matches.
            return log.Text.Replace("\r", "").Replace("\n", "");
        }

        private static T Get<T>(object owner, string field)
        {
            // Looks up the field on the owner's runtime type. A field name that does not exist
            // there gives null and throws. For a value type such as bool, the cast unboxes the
            // value.
            return (T)owner.GetType().GetField(field, Any).GetValue(owner);
        }

        private static string TempFile(string extension)
        {
            // The "N" format gives 32 hex digits without hyphens, so each call names a new file in
            // the temp folder. The tests delete the files they create.
            return Path.Combine(Path.GetTempPath(), "zigbee-" + Guid.NewGuid().ToString("N") + extension);
        }
    }
}
