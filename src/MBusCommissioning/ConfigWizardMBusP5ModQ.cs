/*
 * Edits the Mode Q register set of an M-Bus module over a serial link through a grid with one row
 * per entry of _registers. Each action attaches smSerial_FrameReceivedWizard to the link, sends AT
 * commands through SendCommand and detaches the handler again. Replies go from the serial event
 * into the shared ConfigWizardQueueMBus queue, and SendCommand takes whatever reply comes next, so
 * commands and replies are matched only by their order. Load fills the grid from a file, and Apply
 * and Save first check the grid's values. Writing register 430, or a successful ATR, retunes the
 * port and raises BaudRateChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.CommissioningSerialManager;
using Common.CommissioningWait;
using Common.ConfigurationFileManager;
using Common.EventArguments;
using Common.RegistersManager;
using Common.CustomQueues.ProducerConsumer.Queues;

namespace MBusCommissioning
{
    /// <summary>
    /// Configuration wizard for the EN13757-5 Mode Q register set, the one that
    /// MBusP5ModQConfigurationFileReader/Writer accept: it shows what the module holds (Read All),
    /// writes it back (Apply), sends ATO and ATR, and loads or saves a register file, as
    /// ConfigWizardMBus does for its set.
    /// </summary>
    public class ConfigWizardMBusP5ModQ : Form
    {
        /// <summary>
        /// Public delegate fields, each checked for null before it is raised, so none needs a
        /// subscriber.
        /// </summary>
        public EventHandler WizardClosed;
        public EventHandler ATO_Command_Sent;
        public EventHandler BaudRateChanged;

        /// <summary>
        /// Serial link supplied by the caller; the form sends on it, subscribes to it only around
        /// commands, and changes its rate and read timeout.
        /// </summary>
        private SerialMgr _smSerial;
        /// <summary>
        /// The process-wide ConfigWizardQueueMBus.Instance; every item put into it is read by this
        /// form as a reply.
        /// </summary>
        private ConfigWizardQueueMBus cwqQueue;

        // The registers in the order of MBusP5ModQConfigurationFileReader, named as in
        // MBusP5ModQConfigurationFileWriter; Read All and Apply go through them in this order.
        private static readonly string[,] _registers =
        {
            { "400", "M-Bus Mode" }, { "401", "Serial Rx Format" }, { "402", "Serial Tx Format" },
            { "403", "DA Field 0" }, { "404", "DA Field 1" }, { "405", "DA Field 2" }, { "406", "DA Field 3" },
            { "407", "DA Field 4" }, { "408", "DA Field 5" }, { "409", "DA Field 6" },
            { "410", "SA Field 0" }, { "411", "SA Field 1" }, { "412", "SA Field 2" }, { "413", "SA Field 3" },
            { "414", "SA Field 4" }, { "415", "SA Field 5" }, { "416", "SA Field 6" },
            { "417", "FC Field" }, { "420", "Radio Channel" }, { "422", "Radio Output Power" },
            { "430", "Serial Speed" }, { "431", "Serial Time Out" }, { "440", "Wake Up Options" },
            { "441", "Wake Up Time Out" }, { "442", "Sleep Time" }, { "453", "Duty Cycle" }
        };

        private IContainer components;
        private Label label1;
        private TextBox tbFwVer;
        private DataGridView dgRegisters;
        private Button bReadAll;
        private Button bApply;
        private Button bATO;
        private Button bATR;
        private Button bLoad;
        private Button bSave;
        private OpenFileDialog openFileLoad;
        private SaveFileDialog sfdConfiguration;

        /// <summary>
        /// _registers is static and so is filled before InitializeComponent reads it to build the
        /// grid rows.
        /// </summary>
        public ConfigWizardMBusP5ModQ(SerialMgr pSerial)
        {
            InitializeComponent();

            this._smSerial = pSerial;
            cwqQueue = ConfigWizardQueueMBus.Instance;
        }

        /// <summary>
        /// Builds the layout in code. There is one grid row per _registers entry, with column 0 the
        /// register number, column 1 the name (both read-only) and column 2 the editable value. The
        /// six buttons are stacked 40 px apart at x 340, so Save, the sixth, sits at y 240.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.tbFwVer = new TextBox();
            this.dgRegisters = new DataGridView();
            this.bReadAll = new Button();
            this.bApply = new Button();
            this.bATO = new Button();
            this.bATR = new Button();
            this.bLoad = new Button();
            this.bSave = new Button();
            this.openFileLoad = new OpenFileDialog();
            this.sfdConfiguration = new SaveFileDialog();

            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(60, 20);
            this.label1.Text = "Firmware";
            this.tbFwVer.Location = new Point(78, 12);
            this.tbFwVer.Size = new Size(250, 20);
            this.tbFwVer.ReadOnly = true;

            this.dgRegisters.Location = new Point(12, 40);
            this.dgRegisters.Size = new Size(316, 520);
            this.dgRegisters.AllowUserToAddRows = false;
            this.dgRegisters.AllowUserToDeleteRows = false;
            this.dgRegisters.RowHeadersVisible = false;
            this.dgRegisters.Columns.Add("Reg", "Reg");
            this.dgRegisters.Columns.Add("Name", "Name");
            this.dgRegisters.Columns.Add("Value", "Value");
            this.dgRegisters.Columns[0].Width = 50;
            this.dgRegisters.Columns[0].ReadOnly = true;
            this.dgRegisters.Columns[1].Width = 170;
            this.dgRegisters.Columns[1].ReadOnly = true;
            this.dgRegisters.Columns[2].Width = 75;
            for (int i = 0; i < _registers.GetLength(0); i++)
            {
                this.dgRegisters.Rows.Add(_registers[i, 0], _registers[i, 1], "");
            }

            Button[] buttons = { bReadAll, bApply, bATO, bATR, bLoad, bSave };
            string[] texts = { "Read All", "Apply", "ATO", "ATR", "Load", "Save" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Location = new Point(340, 40 + i * 40);
                buttons[i].Size = new Size(90, 30);
                buttons[i].Text = texts[i];
                this.Controls.Add(buttons[i]);
            }
            this.bReadAll.Click += new EventHandler(this.bReadAll_Click);
            this.bApply.Click += new EventHandler(this.bApply_Click);
            this.bATO.Click += new EventHandler(this.bATO_Click);
            this.bATR.Click += new EventHandler(this.bATR_Click);
            this.bLoad.Click += new EventHandler(this.bLoad_Click);
            this.bSave.Click += new EventHandler(this.bSave_Click);

            this.openFileLoad.Filter = "Text files (*.txt)|*.txt";
            this.sfdConfiguration.Filter = "Text files (*.txt)|*.txt";

            this.ClientSize = new Size(442, 572);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbFwVer);
            this.Controls.Add(this.dgRegisters);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Text = "Configuration Wizard - EN13757-5 Mode Q";
            this.Load += new EventHandler(this.MainWin_Load);
            this.FormClosing += new FormClosingEventHandler(this.ConfigWizard_FormClosing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void MainWin_Load(object sender, EventArgs e)
        {
            this.Icon = global::ZentaNex.Properties.Resources.JalvemexIco;
            this.CenterToScreen();

            // No part check and no defaults for Mode Q: the form shows the version and what the
            // module holds.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            // The handler must be attached before the command is sent; a reply that arrives with
            // no handler attached never reaches the queue, and SendCommand then returns null after
            // about 5 s.
            string version = SendCommand("AT/V");
            // The handler is detached before the form closes, so it is not left attached to the
            // shared link.
            if (version == null || version.Contains("ERROR"))
            {
                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                MessageBox.Show("The module does not respond", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            // Trim removes CR characters at both ends, including the one the handler appends.
            tbFwVer.Text = version.Trim('\r');
            List<MBusRegister> registers = new List<MBusRegister>();
            int retVal = ReadAllRegisters(ref registers);
            // A new delegate with the same target and method compares equal, so this removes the
            // handler that was added above.
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            // On a failed read, the version stays shown and the value column stays empty.
            if (retVal == -1)
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                GUI_LoadValues(registers);
            }
        }

        private void ConfigWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WizardClosed != null)
            {
                WizardClosed(this, null);
            }
        }

        private void smSerial_FrameReceivedWizard(object sender, EventArgs e)
        {
            // As ConfigWizardMBus: the reply without its "IN:   " mark, ended by a CR.
            SerialFrameReceived SFR = (SerialFrameReceived)e;
            // Remove(0, 6) drops the first six characters and needs a message at least that long;
            // "IN:   OK" becomes "OK\r". ReadAllRegisters relies on the appended CR to find where
            // the value ends.
            cwqQueue.Produce(SFR.MessageASCII.Remove(0, 6) + '\r');
        }

        /// <summary>
        /// Sends one command (a CR is added) and returns the reply, or null when none comes within
        /// two waits of 2500 ms.
        /// </summary>
        private string SendCommand(string pCommand)
        {
            // The command is encoded in code page 1252 and ended with a CR.
            _smSerial.SendData(System.Text.Encoding.GetEncoding(1252).GetBytes(pCommand + "\r"));

            // Two waits of 2500 ms allow up to about 5 s. A reply that comes after null has been
            // returned stays queued and is taken by the next SendCommand.
            string _stData = (string)cwqQueue.Consume(2500);
            if (_stData == null)
            {
                _stData = (string)cwqQueue.Consume(2500);
            }
            return _stData;
        }

        /// <summary>
        /// "ATSnnn?" for every register; the value is the text from the first '=' to the CR.
        /// A missing reply, "ERROR" or a reply without "nnn=" gives -1.
        /// </summary>
        private int ReadAllRegisters(ref List<MBusRegister> pConfigurations)
        {
            // On failure the list keeps the registers read before the failing one; the callers use
            // it only when 0 is returned.
            pConfigurations.Clear();
            for (int i = 0; i < _registers.GetLength(0); i++)
            {
                string reg = _registers[i, 0];
                string _stData = SendCommand("ATS" + reg + "?");
                // Checking for "nnn=" ties the reply to the register asked for; asking 401 accepts
                // a reply that holds "401=".
                if (_stData == null || _stData.Contains("ERROR") || !_stData.Contains(reg + "="))
                {
                    return -1;
                }
                // The value runs from the first '=' to the first CR. For "401=3\r", '=' is at 3
                // and the CR at 5, so the length is 5 - 3 - 1 = 1 and the value is "3".
                int tempPos = _stData.IndexOf('=');
                pConfigurations.Add(new MBusRegister(reg, _stData.Substring(tempPos + 1, _stData.IndexOf('\r') - tempPos - 1)));
            }
            return 0;
        }

        /// <summary>
        /// "ATSnnn=value" for every register; each reply must hold "OK" and no "ERROR". Once 430 is
        /// acknowledged the port follows the new rate, as in ConfigWizardMBus.ApplyAllRegisters.
        /// </summary>
        private int ApplyAllRegisters(List<MBusRegister> pConfigurations)
        {
            // Stops at the first refused register; the registers before it have already been
            // written to the module.
            for (int i = 0; i < pConfigurations.Count; i++)
            {
                string _stData = SendCommand("ATS" + pConfigurations[i].Reg + "=" + pConfigurations[i].Val);
                if (_stData == null || _stData.Contains("ERROR") || !_stData.Contains("OK"))
                {
                    return -1;
                }

                // The OK for 430 arrives at the old rate; the port switches after it, so 431 and
                // the later registers are sent at the new rate.
                if (pConfigurations[i].Reg == "430")
                {
                    // Codes 1-8 are 1200 ... 115200 baud; the read timeout halves as the rate
                    // doubles down to 50 ms; any other code is 19200 baud.
                    int[] bauds = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
                    int[] readtimeouts = { 800, 400, 200, 100, 50, 50, 50, 50 };
                    // Example: value "4" gives code 3, which is 9600 baud with a 100 ms read
                    // timeout; "0" or "9" gives 19200 baud with 50 ms. GUI_ReadValues has already
                    // checked that the value is a number from 0 to 255.
                    int code = Convert.ToInt32(pConfigurations[i].Val) - 1;
                    int baud = (code >= 0 && code < 8) ? bauds[code] : 19200;
                    int readtimeout = (code >= 0 && code < 8) ? readtimeouts[code] : 50;

                    _smSerial.ChangeBauderate(baud);
                    _smSerial.ChangeReadTimeout(readtimeout);
                    if (BaudRateChanged != null)
                    {
                        BaudRateChanged(this, new SerialBaudChanged(baud));
                    }
                    // Pauses one second on the calling thread before the next register is sent.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            return 0;
        }

        /// <summary>
        /// Rows are matched by the register string; a register that has no row is ignored, and rows
        /// with no entry in the list keep their current value.
        /// </summary>
        private void GUI_LoadValues(List<MBusRegister> pConfigurations)
        {
            foreach (MBusRegister register in pConfigurations)
            {
                foreach (DataGridViewRow row in dgRegisters.Rows)
                {
                    if ((string)row.Cells[0].Value == register.Reg)
                    {
                        row.Cells[2].Value = register.Val;
                    }
                }
            }
        }

        /// <summary>
        /// The grid's values, or null (after a message naming the register) when one is not a
        /// number from 0 to 255, the range the register file accepts.
        /// </summary>
        private List<MBusRegister> GUI_ReadValues()
        {
            List<MBusRegister> pConfigurations = new List<MBusRegister>();
            // EndEdit commits a cell that is still being edited, so its typed text is included in
            // the check.
            dgRegisters.EndEdit();
            foreach (DataGridViewRow row in dgRegisters.Rows)
            {
                // An empty cell gives "", which fails the check below; surrounding white space is
                // removed, so " 7 " is stored as "7".
                string val = Convert.ToString(row.Cells[2].Value).Trim();
                try
                {
                    // The parsed byte is only a check: the trimmed text itself is stored, so "007"
                    // passes and is sent or saved as "007".
                    Convert.ToByte(val, 10);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
                {
                    MessageBox.Show("Value out of Range", (string)row.Cells[1].Value, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The first bad row stops the whole read, so nothing is sent or saved.
                    return null;
                }
                pConfigurations.Add(new MBusRegister((string)row.Cells[0].Value, val));
            }
            return pConfigurations;
        }

        private void bReadAll_Click(object sender, EventArgs e)
        {
            PleaseWait pleaseWait = new PleaseWait();
            List<MBusRegister> lSConfigurations = new List<MBusRegister>();

            // The whole read runs on the UI thread; disabling the form blocks input while the
            // PleaseWait window is shown.
            Enabled = false;
            pleaseWait.Show();

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            int retVal = ReadAllRegisters(ref lSConfigurations);
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            pleaseWait.EnableClose = true;
            pleaseWait.Close();

            if (retVal == -1)
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Refresh Values Terminated", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The grid changes only on success; after a failure it keeps its previous values.
                GUI_LoadValues(lSConfigurations);
            }
            Enabled = true;
            // Activate gives the focus back to the form after the message boxes.
            Activate();
        }

        private void bApply_Click(object sender, EventArgs e)
        {
            // The values are checked before any serial traffic, so a bad cell sends nothing.
            List<MBusRegister> lSConfigurations = GUI_ReadValues();
            if (lSConfigurations == null)
            {
                return;
            }
            PleaseWait pleaseWait = new PleaseWait();

            Enabled = false;
            pleaseWait.Show();

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            int errApply = ApplyAllRegisters(lSConfigurations);
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            pleaseWait.EnableClose = true;
            pleaseWait.Close();

            if (errApply == -1)
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Registers setting completed", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Enabled = true;
            Activate();
        }

        private void bATO_Click(object sender, EventArgs e)
        {
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            string _stData = SendCommand("ATO");
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            if (_stData == null || _stData.Contains("ERROR") || !_stData.Contains("OK"))
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("ATO Command Sent", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // As in ConfigWizardMBus, the event is raised and the form closes whatever the reply.
            if (ATO_Command_Sent != null)
            {
                ATO_Command_Sent(this, null);
            }
            Close();
        }

        private void bATR_Click(object sender, EventArgs e)
        {
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            // Unlike ApplyAllRegisters, only the rate changes here; the read timeout is left as it
            // was. 19200 is also the rate ApplyAllRegisters uses for codes outside 1 to 8.
            string _stData = SendCommand("ATR");
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            if (_stData == null || _stData.Contains("ERROR") || !_stData.Contains("OK"))
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("ATR Command Sent", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The module is back at its default 19200 baud; the port and the listeners follow.
                _smSerial.ChangeBauderate(19200);
                if (BaudRateChanged != null)
                {
                    BaudRateChanged(this, new SerialBaudChanged(19200));
                }
                System.Threading.Thread.Sleep(1000);
            }
            // ATR leaves the form open, unlike ATO.
            Activate();
        }

        private void bLoad_Click(object sender, EventArgs e)
        {
            List<MBusRegister> lSConfigurations = new List<MBusRegister>();

            // Clearing the name first makes a cancelled dialog show up as an empty FileName, since
            // the dialog's return value is not used.
            openFileLoad.FileName = "";
            openFileLoad.ShowDialog();
            if (openFileLoad.FileName == "")
            {
                return;
            }

            MBusP5ModQConfigurationFileReader fileReader = new MBusP5ModQConfigurationFileReader(openFileLoad.FileName);
            if (fileReader.ReadConfigurations(ref lSConfigurations) == -1)
            {
                MessageBox.Show("Bad Configuration file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Configuration Loaded", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Loaded values go only to the grid; they reach the module only through Apply.
                GUI_LoadValues(lSConfigurations);
            }
            Activate();
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            // The grid is checked before the save dialog opens, so an invalid value stops the save
            // before a file is chosen.
            List<MBusRegister> lSConfigurations = GUI_ReadValues();
            if (lSConfigurations == null)
            {
                return;
            }

            sfdConfiguration.FileName = "";
            sfdConfiguration.ShowDialog();
            if (sfdConfiguration.FileName == "")
            {
                return;
            }

            // A return of -1 from the writer shows the error message; any other value counts as
            // saved.
            if (new MBusP5ModQConfigurationFileWriter(sfdConfiguration.FileName).WriteConfigurations(lSConfigurations) == -1)
                MessageBox.Show("Configuration Saving", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Configuration Saved", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Activate();
        }
    }
}
