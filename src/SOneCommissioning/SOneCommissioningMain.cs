/*
 * Runs a window that opens a serial link through SerialMgr, sends typed ASCII or hex commands, and
 * shows what comes back in a console box. Connect reads the serial settings from the combo boxes
 * into fields, builds SerialMgr with the form itself and subscribes to its events. Received frames
 * go into the MainGuiWindowQueueSOne singleton, and a background thread drains that queue and
 * writes to rtbDisplay through BeginInvoke. Sent commands are kept as history in two text files
 * under the startup folder and loaded back on each connect. The configuration wizard and three
 * SigFox helper forms are child windows whose events send through bSend_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common.CommissioningConstants;
using Common.CommissioningInterfaces;
using Common.CommissioningSerialManager;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.EventArguments;
using ZentaNex;
using SerialMgr = Common.CommissioningSerialManager.SerialMgr;

namespace SOneCommissioning
{
    /// <summary>
    /// Passed to SerialMgr as "this" on connect, so the manager receives the form through the two
    /// view interfaces.
    /// </summary>
    public class SOneCommissioningMain : Form, ICommitSerialView, ICommitView
    {
        #region Private Fields
        /// <summary>
        /// These serial settings are copied from the combo box texts in bConnect_Click, just before
        /// SerialMgr is built, and are exposed through the read-only properties below.
        /// </summary>
        private string _strCom;
        private string _strBaud;
        private bool _bFlowControl;
        private bool _bSleepMod;

        private string _strParity;
        private string _strStopBits;
        private string _strFlowControl_2;
        private string _strNDataBits;

        /// <summary>
        /// True while the ASCII radio button is checked; bSend_Click uses it to choose between
        /// cbData (text plus CR) and cbHex (space-separated hex bytes).
        /// </summary>
        private bool _bIsASCII;

        private string[] _strSerialPortArray;

        /// <summary>
        /// Filled by smSerial_FrameAboutFwType while the port is being opened, and read once after
        /// OpenSerialSOne succeeds to decide whether the SigFox controls are shown.
        /// </summary>
        private string _strATVInfo;

        /// <summary>
        /// Flipped only at the end of bConnect_Click, or cleared directly after an ATO restart; the
        /// early returns in bConnect_Click leave it unchanged.
        /// </summary>
        private bool _bIsConnected;

        private SerialMgr smSerial;
        private ConfigWizardSOne _cwWiz;

        /// <summary>
        /// Shared by the serial event handler, which produces, and ConsoleThread, which consumes.
        /// </summary>
        private MainGuiWindowQueueSOne mgwqQueue;
        /// <summary>
        /// Loop flag for ConsoleThread; it must be cleared before joining _thConsole, or the Join
        /// never returns.
        /// </summary>
        private bool _bThreadAlive;
        private Thread _thConsole;

        /// <summary>
        /// Each is non-null only while its window is open; their Closed handlers reset them. A
        /// non-null value blocks closing this window and stops a second copy from opening.
        /// </summary>
        private SendPayloadToSigFox _sendPayloadToSigFoxForm;
        private SendATSBToSigFox _sendATSBToSigFoxForm;
        private SendATSFToSigFox _sendATSFToSigFoxForm;

        /// <summary>
        /// One-level undo buffer for cbHex, saved before every key press, cut, paste and delete;
        /// Ctrl+Z puts it back.
        /// </summary>
        private string undo_cbHex;

        /// <summary>
        /// Full path of the hex history file, set on connect; bSend_Click reads and appends to it.
        /// </summary>
        private string path_cbHex;
        /// <summary>
        /// Last hex command sent; Ctrl+Left in cbHex recalls it.
        /// </summary>
        private string last_command_cbHex;

        AutoCompleteStringCollection sourceAutoComplete_cbHex = new AutoCompleteStringCollection();

        /// <summary>
        /// Set in cbHex_KeyPress to '\b' for backspace and to ' ' otherwise, and read by
        /// cbHex_TextChanged, which runs afterwards, to choose how the caret is moved.
        /// </summary>
        private char charInserted;

        /// <summary>
        /// Path of the ASCII history file and last ASCII command, the cbData counterparts of the
        /// hex fields above.
        /// </summary>
        private string path_cbData;
        private string last_command_cbData;

        AutoCompleteStringCollection sourceAutoComplete_cbData = new AutoCompleteStringCollection();

        private ToolTip ttHelp;

        #endregion

        #region Constructors
        /// <summary>
        /// Only builds the controls; the rest of the setup waits for the Load event.
        /// </summary>
        public SOneCommissioningMain()
        {
            InitializeComponent();         
        }

        #endregion Constructors

        #region Form events
        private void MainWin_Load(object sender, EventArgs e)
        {
            this.Icon = global::ZentaNex.Properties.Resources.JalvemexIco;

            // Default selections, traced through the designer lists: first COM port, baud index 5
            // "19200", parity "None", "1 bit", flow "None", "8 bits".
            InitGui(0, 5, 0, 0, 0, 1);
            _bIsConnected = false;
            mgwqQueue = MainGuiWindowQueueSOne.Instance;
            _bThreadAlive = false;
            // This thread is never started; bConnect_Click replaces it with a new one before
            // starting it.
            _thConsole = new Thread(ConsoleThread);

            ttHelp = new ToolTip();
            // Default pop delay; GenericButton_MouseHover passes its own 3000 ms duration to Show.
            ttHelp.AutoPopDelay = 1000;

            // The SigFox command list stays hidden until a connect reports suitable module info.
            cbCommandsSigFox.Enabled = false;
            cbCommandsSigFox.Visible = false;
            lbSigFox.Enabled = false;
            lbSigFox.Visible = false;

            CenterToScreen();
        }

        #endregion Form events

        #region Private Methods

        /// <summary>
        /// Resets the form to its disconnected layout and selects the given indexes in the serial
        /// combos. The disconnect and error paths pass in the current indexes, so the user's
        /// settings survive the reset. COM ports are listed again on every call.
        /// </summary>
        private void InitGui(
            int com,
            int serialbaudrate,
            int parity,
            int stopbits,
            int flowctrl,
            int ndatabits
            )
        {
            //Disable buttons
            gbRawCommand.Enabled = false;
            gbSerial.Enabled = true;


            //ASCII Command type
            _bIsASCII = true;
            rbASCII.Checked = true;
            rbHex.Checked = false;

            //Command ASCII
            gbAscii.Enabled = true;
            gbHex.Enabled = false;

            bSave.Enabled = false;
            bLoad.Enabled = false;
            bClear.Enabled = false;

            //Setup COM port Array
            cbCOM.Items.Clear();
            // The port list is read again here, so ports added since the last call show up after
            // each disconnect.
            _strSerialPortArray = SerialPort.GetPortNames();
            cbCOM.Items.AddRange(_strSerialPortArray);

            //serial
            cbCOM.SelectedIndex = com < cbCOM.Items.Count ? com : cbCOM.Items.Count - 1;
            cbBaud.SelectedIndex = serialbaudrate;
            cbParity.SelectedIndex = parity;
            cbStopBits.SelectedIndex = stopbits;
            cbFlowContr_2.SelectedIndex = flowctrl;
            cbNDataBits.SelectedIndex = ndatabits;

            //data
            cbData.Text = "";

            //HEX
            cbHex.Text = "";

            rtbDisplay.ResetText();
            // The wizard needs an open SerialMgr, so it is only enabled after a successful
            // connect.
            bConfigWizard.Enabled = false;
        }

        #endregion Private Methods

        #region Properties
        /// <summary>
        /// Each property returns the value captured at the last connect and is null before the
        /// first one.
        /// </summary>
        public string Com
        {
            get { return _strCom; }
        }

        public string Baud
        {
            get { return _strBaud; }
        }

        public bool FlowControl
        {
            get { return _bFlowControl; }
        }

        public bool SleepMod
        {
            get { return _bSleepMod; }
        }

        public string Parity
        {
            get { return _strParity; }
        }

        public string StopBits
        {
            get { return _strStopBits; }
        }

        public string FlowControl_2
        {
            get { return _strFlowControl_2; }
        }

        public string NDataBits
        {
            get { return _strNDataBits; }
        }

        #endregion Properties

        #region Command Events

        /// <summary>
        /// Keeps cbHex grouped as hex pairs separated by spaces. When the caret is not at the end,
        /// it strips all spaces and regroups, e.g. "ABCD" becomes "AB CD " (the loop runs to x ==
        /// Length, so an even digit count gets a trailing space) and "ABC" becomes "AB C". When
        /// typing at the end, it only appends a space once a pair is complete.
        /// </summary>
        private void cbHex_TextChanged(object sender, EventArgs e)
        {
            if (cbHex.SelectionStart < cbHex.Text.Length)
            {
                // Detached while Text is rewritten, so the assignment does not run this handler
                // again; it is attached again below.
                cbHex.TextChanged -= cbHex_TextChanged;
                int position = cbHex.SelectionStart;
                string input = cbHex.Text;
                input = input.Replace(" ", "");
                for (int x = 0; x <= input.Length; x++)
                {
                    if (x != 0 && x % 3 == 2)
                        input = input.Insert(x, " ");
                }
                cbHex.Text = input;
                if (charInserted != '\b')
                {
                    // Caret just after a finished pair (or one past it): step over the space that
                    // was just inserted. Example: typing the second digit at caret 1 of "A CD"
                    // gives position 2, so the caret moves to 3.
                    if (position != 0 && position % 3 == 2)
                    {
                        cbHex.SelectionStart = position + 1;
                    }
                    else if (position - 1 != 0 && (position - 1) % 3 == 2)
                    {
                        cbHex.SelectionStart = position + 1;
                    }
                    else
                    {
                        cbHex.SelectionStart = position;
                    }
                }
                else
                {
                    // After a backspace only the first rule applies, so the caret is not pushed
                    // forward past the deleted digit.
                    if (position != 0 && position % 3 == 2)
                    {
                        cbHex.SelectionStart = position + 1;
                    }
                    else
                    {
                        cbHex.SelectionStart = position;
                    }
                }
                cbHex.TextChanged += cbHex_TextChanged;
            }
            else
            {
                // Length % 3 == 2 means the last pair just got its second digit ("AB", "AB CD");
                // the space is added and the caret moved to the end.
                if (cbHex.Text.Length % 3 == 2 && cbHex.Text.Length > 0)
                {
                    cbHex.TextChanged -= cbHex_TextChanged;
                    cbHex.Text += ' ';
                    cbHex.Select(cbHex.Text.Length, 0);
                    cbHex.TextChanged += cbHex_TextChanged;
                }
            }
        }

        /// <summary>
        /// Whitelist of key codes; any other key has its key press suppressed. Keys such as V, Z
        /// and Delete are not on the list, so cbHex_KeyUp does their work by hand.
        /// </summary>
        private void cbHex_KeyDown(object sender, KeyEventArgs e)
        {
            Keys[] KeyDown = new Keys[36] {
                Keys.A,
                Keys.B,
                Keys.C,
                Keys.D,
                Keys.E,
                Keys.F,
                Keys.D0,
                Keys.D1,
                Keys.D2,
                Keys.D3,
                Keys.D4,
                Keys.D5,
                Keys.D6,
                Keys.D7,
                Keys.D8,
                Keys.D9,
                Keys.Back,
                Keys.NumPad0,
                Keys.NumPad1,
                Keys.NumPad2,
                Keys.NumPad3,
                Keys.NumPad4,
                Keys.NumPad5,
                Keys.NumPad6,
                Keys.NumPad7,
                Keys.NumPad8,
                Keys.NumPad9,
                Keys.Down,
                Keys.Up,
                Keys.Shift,
                Keys.Left,
                Keys.Right,
                Keys.Control,
                Keys.X,
                Keys.Home,
                Keys.End
            };

            List<Keys> lookup = new List<Keys>(KeyDown);

            // Keys missing from the list never reach cbHex_KeyPress.
            if (!lookup.Contains(e.KeyCode))
                e.SuppressKeyPress = true;

        }

        /// <summary>
        /// Runs after the key is released and redoes the editing shortcuts by hand so the text
        /// stays grouped. Each editing branch saves undo_cbHex first and puts the caret back at its
        /// old index.
        /// </summary>
        private void cbHex_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.C | Keys.Control))
            {
                Clipboard.SetData(DataFormats.Text, (object)cbHex.SelectedText);
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.X | Keys.Control))
            {
                // Cut: copy the selection, remove it, then regroup. This loop stops at x < Length,
                // so unlike TextChanged it never adds a trailing space.
                undo_cbHex = cbHex.Text;
                int position = cbHex.SelectionStart;
                Clipboard.SetData(DataFormats.Text, (object)cbHex.SelectedText);
                string input = cbHex.Text;
                input = input.Remove(cbHex.SelectionStart, cbHex.SelectedText.Length);
                input = input.Replace(" ", "");
                for (int x = 0; x < input.Length; x++)
                {
                    if (x != 0 && x % 3 == 2)
                        input = input.Insert(x, " ");
                }
                cbHex.Text = input;
                cbHex.SelectionStart = position;
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.V | Keys.Control))
            {
                undo_cbHex = cbHex.Text;
                int position = cbHex.SelectionStart;
                string input = cbHex.Text;
                // The clipboard text goes through pasteFilter, so only hex digits are inserted
                // before regrouping.
                input = input.Insert(cbHex.SelectionStart, pasteFilter(Clipboard.GetText()));
                input = input.Replace(" ", "");
                for (int x = 0; x < input.Length; x++)
                {
                    if (x != 0 && x % 3 == 2)
                        input = input.Insert(x, " ");
                }
                cbHex.Text = input;
                cbHex.SelectionStart = position;
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.A | Keys.Control))
            {
                cbHex.SelectAll();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Z | Keys.Control))
            {
                // Undo only restores the saved text; a second Ctrl+Z gives the same text again.
                cbHex.Text = undo_cbHex;
                cbHex.SelectionStart = cbHex.Text.Length;
                e.Handled = true;
            }
            else if (e.KeyData == Keys.Delete)
            {
                // Forward delete with no selection. Example: "AB CD " with the caret at 0 drops
                // 'A', leaves "BCD" and regroups to "BC D"; the caret stays at 0.
                if (cbHex.SelectedText.Length == 0 && cbHex.Text.Length > 0 && cbHex.SelectionStart < cbHex.Text.Length)
                {
                    undo_cbHex = cbHex.Text;
                    int position = cbHex.SelectionStart;
                    string input = cbHex.Text;
                    input = input.Remove(cbHex.SelectionStart, 1);
                    input = input.Replace(" ", "");
                    for (int x = 0; x <= input.Length; x++)
                    {
                        if (x != 0 && x % 3 == 2)
                            input = input.Insert(x, " ");
                    }
                    cbHex.Text = input;
                    cbHex.SelectionStart = position;
                    e.Handled = true;
                }
                else if (cbHex.SelectionStart == cbHex.Text.Length - 1 && cbHex.Text.Length % 3 == 0)
                {
                    undo_cbHex = cbHex.Text;
                    int position = cbHex.SelectionStart;
                    cbHex.Text = cbHex.Text.Remove(cbHex.Text.Length - 2);
                    cbHex.Select(cbHex.Text.Length, 0);
                    cbHex.SelectionStart = position;
                    e.Handled = true;
                }
                else
                {
                    // Any other Delete removes the selection (nothing when caret is at the end
                    // with no selection) and regroups.
                    undo_cbHex = cbHex.Text;
                    int position = cbHex.SelectionStart;
                    string input = cbHex.Text;
                    input = input.Remove(cbHex.SelectionStart, cbHex.SelectedText.Length);
                    input = input.Replace(" ", "");
                    for (int x = 0; x <= input.Length; x++)
                    {
                        if (x != 0 && x % 3 == 2)
                            input = input.Insert(x, " ");
                    }
                    cbHex.Text = input;
                    cbHex.SelectionStart = position;
                    e.Handled = true;
                }
            }
            else if (e.KeyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Control))
            {
                cbHex.Text = last_command_cbHex;
                cbHex.SelectionStart = cbHex.Text.Length;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps only 0-9, A-F and a-f. Each other character becomes 'x', then every 'x' is
        /// removed. Example: "0x1F zz" becomes "0x1Fxxx", then "01F"; a "0x" prefix leaves its zero
        /// behind.
        /// </summary>
        private string pasteFilter(string stringToPaste)
        {
            char[] CharDown = new Char[22] {
                'A',
                'B',
                'C',
                'D',
                'E',
                'F',
                'a',
                'b',
                'c',
                'd',
                'e',
                'f',
                '0',
                '1',
                '2',
                '3',
                '4',
                '5',
                '6',
                '7',
                '8',
                '9',
            };

            List<Char> lookup = new List<Char>(CharDown);

            char[] stuff = stringToPaste.ToCharArray();
            stringToPaste = "";
            for (int x = 0; x < stuff.Length; x++)
            {
                if (!lookup.Contains(stuff[x]))
                    stuff[x] = 'x';
                stringToPaste = stringToPaste + stuff[x];
            }
            return stringToPaste.Replace("x", "");
        }

        /// <summary>
        /// Accepts hex digits and backspace and drops all other characters by setting Handled. A
        /// backspace that would leave a space without its pair deletes two characters itself; other
        /// keys go to the control, and TextChanged regroups the text.
        /// </summary>
        private void cbHex_KeyPress(object sender, KeyPressEventArgs e)
        {
            charInserted = ' ';
            undo_cbHex = cbHex.Text;
            Char[] CharDown = new Char[23] {
                'A',
                'B',
                'C',
                'D',
                'E',
                'F',
                'a',
                'b',
                'c',
                'd',
                'e',
                'f',
                '0',
                '1',
                '2',
                '3',
                '4',
                '5',
                '6',
                '7',
                '8',
                '9',
                '\b'
            };

            List<Char> lookup = new List<Char>(CharDown);
            if (lookup.Contains(e.KeyChar))
            {
                if (e.KeyChar == '\b')
                {
                    charInserted = '\b';
                    if (cbHex.Text.Length > 0 && cbHex.SelectionStart > 0)
                    {
                        // Caret at the end (or one before it) of text ending in a separator, e.g.
                        // "AB CD " with caret at 6: Remove(4) leaves "AB C", so the digit and its
                        // space go together.
                        if ((cbHex.SelectionStart == cbHex.Text.Length && cbHex.Text.Length % 3 == 0) || (cbHex.SelectionStart == cbHex.Text.Length - 1 && cbHex.Text.Length % 3 == 0))
                        {
                            cbHex.Text = cbHex.Text.Remove(cbHex.Text.Length - 2);
                            cbHex.Select(cbHex.Text.Length, 0);
                            e.Handled = true;
                            return;
                        }
                        else
                        {
                            // Caret just after a separator: the two characters before it (digit
                            // and space) are removed. Example: "AB CD" with caret at 3 removes "B
                            // " and leaves "ACD".
                            if (cbHex.SelectionStart % 3 == 0)
                            {
                                int removeposition = cbHex.SelectionStart - 2;
                                cbHex.Text = cbHex.Text.Remove(removeposition, 2);
                                cbHex.Select(removeposition, 0);
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }
                // Plain backspace and digits are left to the control; charInserted tells
                // TextChanged which caret rule to apply.
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// For cbData, Ctrl+Left (the same combined key value as in cbHex_KeyUp) recalls the last
        /// ASCII command and Ctrl+A selects all.
        /// </summary>
        private void cbData_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Control))
            {
                cbData.Text = last_command_cbData;
                cbData.SelectionStart = cbData.Text.Length;
                e.Handled = true;
            }
            else
            {
                if (e.KeyData == (Keys.A | Keys.Control))
                {
                    cbData.SelectAll();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The two radio handlers each act only for the button being checked, so exactly one of the
        /// ASCII and hex group boxes is enabled.
        /// </summary>
        private void rbASCII_CheckedChanged(object sender, EventArgs e)
        {
            if (rbASCII.Checked)
            {
                _bIsASCII = true;
                gbAscii.Enabled = true;
                gbHex.Enabled = false;
            }
        }

        private void rbHex_CheckedChanged(object sender, EventArgs e)
        {
            if (rbHex.Checked)
            {
                _bIsASCII = false;
                gbAscii.Enabled = false;
                gbHex.Enabled = true;
            }
        }

        /// <summary>
        /// Connect and disconnect toggle. Connect reads the settings, builds SerialMgr, starts the
        /// console thread, opens the port, shows the SigFox list for matching module info, starts
        /// the receiver and loads the command history. Disconnect stops the receiver and asks the
        /// module to disconnect; only if that returns 0 does it close the port, stop the thread and
        /// reset the form.
        /// </summary>
        private void bConnect_Click(object sender, EventArgs e)
        {
            if (!_bIsConnected)
            {
                // Disable the button, to prevent multiple clicks
                bConnect.Enabled = false;

                _strBaud = cbBaud.Items[cbBaud.SelectedIndex].ToString();
                _strCom = cbCOM.Items[cbCOM.SelectedIndex].ToString();
                _strParity = cbParity.Items[cbParity.SelectedIndex].ToString();
                _strStopBits = cbStopBits.Items[cbStopBits.SelectedIndex].ToString();
                _strFlowControl_2 = cbFlowContr_2.Items[cbFlowContr_2.SelectedIndex].ToString();
                _strNDataBits = cbNDataBits.Items[cbNDataBits.SelectedIndex].ToString();

                // The settings fields must be set before this line, since the manager is handed
                // the form itself.
                smSerial = new SerialMgr(this);

                smSerial.ErrorSerial += smSerial_ErrorSerial;
                smSerial.FrameReceivedConsole += smSerial_FrameReceivedConsole;
                smSerial.FrameAboutFwType += smSerial_FrameAboutFwType;

                _bThreadAlive = true;
                // Started before the port is opened; if the open fails, the flag is cleared and
                // the thread is joined before returning.
                _thConsole = new Thread(ConsoleThread);
                _thConsole.Start();

                // On -1, nothing in this method enables bConnect again; smSerial_ErrorSerial's
                // OPEN_ERR branch does so when that error is raised.
                if (smSerial.OpenSerialSOne() == -1)
                {
                    _bThreadAlive = false;
                    _thConsole.Join();
                    _thConsole = null;
                    smSerial = null;
                    return;
                }
                else
                {
                    // Firmware-type info is only wanted during the open, so the handler is
                    // detached after it.
                    smSerial.FrameAboutFwType -= smSerial_FrameAboutFwType;
                    // The SigFox list is shown only when _strATVInfo starts with "GP" and holds
                    // "S03" at index 3 to 5.
                    if (_strATVInfo.Substring(0, 2) == "GP" && _strATVInfo.Substring(3, 3) == "S03")
                    {
                        cbCommandsSigFox.Enabled = true;
                        cbCommandsSigFox.Visible = true;
                        cbCommandsSigFox.SelectedIndex = 0;
                        lbSigFox.Enabled = true;
                        lbSigFox.Visible = true;
                    }
                    else
                    {
                        cbCommandsSigFox.Enabled = false;
                        cbCommandsSigFox.Visible = false;
                        cbCommandsSigFox.SelectedIndex = 0;
                        lbSigFox.Enabled = false;
                        lbSigFox.Visible = false;
                    }
                    gbRawCommand.Enabled = true;
                    gbSerial.Enabled = false;

                    bConnect.Text = "Disconnect";
                    bConnect.Enabled = true;
                    bConfigWizard.Enabled = true;

                    rtbDisplay.AppendText(DateTime.Now.ToString() + "\n\n");

                    bSave.Enabled = true;
                    bLoad.Enabled = true;
                    bClear.Enabled = true;

                    // The receiver starts only after the form is switched to its connected layout.
                    smSerial.StartReceiverSOne();

                    cbHex.AutoCompleteCustomSource = sourceAutoComplete_cbHex;
                    cbHex.AutoCompleteMode = AutoCompleteMode.Suggest;
                    cbHex.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    // The hex and ASCII histories live in one folder under the application folder,
                    // each created empty if missing.
                    path_cbHex = Application.StartupPath + @"\TMP\S-ONE";
                    if (!Directory.Exists(path_cbHex)) Directory.CreateDirectory(path_cbHex);
                    path_cbHex += @"\cbHex.txt";
                    if (!File.Exists(path_cbHex)) File.WriteAllText(path_cbHex, "");

                    if (File.ReadAllText(path_cbHex) != "")
                    {
                        // History lines are written with CR LF. Splitting on '\n'
                        // leaves a '\r' on each entry and an empty last element, and every element
                        // except the last loses its final character. Example: "AT\r\nATI\r\n"
                        // gives ["AT", "ATI", ""].
                        string[] cbs = File.ReadAllText(path_cbHex).Split('\n');
                        for (int i = 0; i < cbs.Length - 1; i++)
                            cbs[i] = cbs[i].Substring(0, cbs[i].Length - 1);
                        sourceAutoComplete_cbHex.AddRange(cbs);
                        cbHex.Items.AddRange(cbs);
                    }

                    cbData.AutoCompleteCustomSource = sourceAutoComplete_cbData;
                    cbData.AutoCompleteMode = AutoCompleteMode.None;
                    cbData.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    path_cbData = Application.StartupPath + @"\TMP\S-ONE";
                    if (!Directory.Exists(path_cbData)) Directory.CreateDirectory(path_cbData);
                    path_cbData += @"\cbData.txt";
                    if (!File.Exists(path_cbData)) File.WriteAllText(path_cbData, "");

                    if (File.ReadAllText(path_cbData) != "")
                    {
                        // Same CR LF trimming as the hex history above.
                        string[] cbs = File.ReadAllText(path_cbData).Split('\n');
                        for (int i = 0; i < cbs.Length - 1; i++)
                            cbs[i] = cbs[i].Substring(0, cbs[i].Length - 1);        
                        sourceAutoComplete_cbData.AddRange(cbs);
                        cbData.Items.AddRange(cbs);
                    }
                }
            }
            else
            {
                bConnect.Enabled = false;
                bConfigWizard.Enabled = false;
                gbRawCommand.Enabled = false;
                bSave.Enabled = false;
                bLoad.Enabled = false;
                bClear.Enabled = false;
                cbCommandsSigFox.Enabled = false;
                cbCommandsSigFox.Visible = false;
                lbSigFox.Enabled = false;
                lbSigFox.Visible = false;

                // The receiver is stopped before the disconnect request; if the request fails it
                // is started again and the form stays connected.
                smSerial.StopReceiverSOne();
                if (smSerial.DisconnectSOne() != 0)
                {
                    smSerial.StartReceiverSOne();
                    MessageBox.Show("Disconnect Error", "Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bConnect.Enabled = true;
                    bConfigWizard.Enabled = true;
                    gbRawCommand.Enabled = true;
                    return;
                }
                else
                {
                    MessageBox.Show("Sent Restart command", "Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // The flag is cleared before Join, or ConsoleThread would never leave its
                    // loop.
                    _bThreadAlive = false;
                    smSerial.CloseSerial();

                    smSerial = null;

                    _thConsole.Join();
                    _thConsole = null;

                    //Enable Group Box

                    gbRawCommand.Enabled = false;
                    gbSerial.Enabled = true;
                    //Set connect button text to connect
                    bConnect.Text = "Connect";

                    InitGui(cbCOM.SelectedIndex,
                    cbBaud.SelectedIndex,
                    cbParity.SelectedIndex,
                    cbStopBits.SelectedIndex,
                    cbFlowContr_2.SelectedIndex,
                    cbNDataBits.SelectedIndex);
                    bConnect.Enabled = true;

                    // History lists are emptied here and reloaded from the files on the next
                    // connect.
                    sourceAutoComplete_cbHex.Clear();
                    cbHex.Items.Clear();

                    sourceAutoComplete_cbData.Clear();
                    cbData.Items.Clear();

                    // Closing each open SigFox form raises its Closed handler, which resets the
                    // matching field to null.
                    if (_sendPayloadToSigFoxForm != null) _sendPayloadToSigFoxForm.Close();
                    if (_sendATSBToSigFoxForm != null) _sendATSBToSigFoxForm.Close();
                    if (_sendATSFToSigFoxForm != null) _sendATSFToSigFoxForm.Close();
                }
            }
            // Skipped by both early returns above, so a failed open or failed disconnect leaves
            // the state as it was.
            _bIsConnected = !_bIsConnected;
        }

        private void rtbDisplay_TextChanged(object sender, EventArgs e)
        {
            // Keeps the newest console line in view.
            rtbDisplay.ScrollToCaret();
        }

        private void cbHex_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                MessageBox.Show("Not Allowed", "Right Click", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds the bytes to send from the active editor, records the command in history and
        /// sends it through smSerial. The ASCII path appends a CR: "AT" gives 41 54 0D. The hex
        /// path parses space-separated pairs: "AB CD " gives AB CD. An entry is appended to its
        /// history file only when it is not already there.
        /// </summary>
        private void bSend_Click(object sender, EventArgs e)
        {
            byte[] aux;
            if (_bIsASCII == true)
            {
                if (cbData.Text == "") return;
                aux = new byte[1 + cbData.Text.Length];
                // Code page 1252 is single-byte, so its byte count equals Text.Length and the last
                // slot is left free for the CR.
                Buffer.BlockCopy(
                    Encoding.GetEncoding(1252).GetBytes(cbData.Text), 0, aux, 0,
                    cbData.Text.Length);
                aux[cbData.Text.Length] = 0x0d;

                last_command_cbData = cbData.Text;

                sourceAutoComplete_cbData.AddRange(new[] { cbData.Text.ToString() });

                int count = 0;
                // Splitting and trimming as on connect; the last element is the empty piece after
                // the final CR LF and is not compared.
                string[] cbs = File.ReadAllText(path_cbData).Split('\n');
                for (int i = 0; i < cbs.Length - 1; i++)
                {
                    cbs[i] = cbs[i].Substring(0, cbs[i].Length - 1);
                    if (cbs[i] == cbData.Text) count++;
                }

                if (count == 0)
                {
                    // The empty last slot is reused for the new command, so the combo list becomes
                    // the old lines plus this one.
                    cbs[cbs.Length - 1] = cbData.Text;

                    sourceAutoComplete_cbData.AddRange(cbs);
                    cbData.AutoCompleteCustomSource = sourceAutoComplete_cbData;
                    cbData.AutoCompleteMode = AutoCompleteMode.None;
                    cbData.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    cbData.Items.Clear();
                    cbData.Items.AddRange(cbs);
                                        
                    File.AppendAllText(path_cbData, cbData.Text + "\r\n");
                }
                cbData.Text = "";
            }         
            else
            {
                if (cbHex.Text == "") return;
                string[] splitLine = cbHex.Text.Split(' ');
                int lenght;
                // A trailing space leaves an empty last token, which is dropped before parsing;
                // "AB C" still gives two bytes, AB and 0C.
                if (splitLine[splitLine.Length - 1] == "")
                {
                    lenght = splitLine.Length - 1;
                }
                else
                {
                    lenght = splitLine.Length;
                }
                aux = new byte[lenght];
                for (int i = 0; i < lenght; i++)
                {
                    aux[i] = Convert.ToByte(splitLine[i], 16);
                }

                last_command_cbHex = cbHex.Text;

                sourceAutoComplete_cbHex.AddRange(new[] { cbHex.Text.ToString() });

                int count = 0;
                string[] cbs = File.ReadAllText(path_cbHex).Split('\n');
                for (int i = 0; i < cbs.Length - 1; i++)
                {
                    cbs[i] = cbs[i].Substring(0, cbs[i].Length - 1);
                    if (cbs[i] == cbHex.Text) count++;
                }

                if (count == 0)
                {
                    cbs[cbs.Length - 1] = cbHex.Text;

                    // Older lines are regrouped with the same pair loop as TextChanged; the new
                    // last entry is left as typed.
                    for (int i = 0; i < cbs.Length - 1; ++i)
                    {
                        cbs[i] = cbs[i].Replace(" ", "");
                        for (int x = 0; x <= cbs[i].Length; x++)
                        {
                            if (x != 0 && x % 3 == 2)
                                cbs[i] = cbs[i].Insert(x, " ");
                        }
                    }
                    
                    sourceAutoComplete_cbHex.AddRange(cbs);
                    cbHex.AutoCompleteCustomSource = sourceAutoComplete_cbHex;
                    cbHex.AutoCompleteMode = AutoCompleteMode.Suggest;
                    cbHex.AutoCompleteSource = AutoCompleteSource.CustomSource;
                   
                    cbHex.Items.Clear();
                    cbHex.Items.AddRange(cbs);

                    File.AppendAllText(path_cbHex, cbHex.Text + "\r\n");
                }
                cbHex.Text = "";
            }
            // Sent after the history update, so the command is saved even though the text box is
            // cleared first.
            smSerial.SendData(aux);
        }

        /// <summary>
        /// Every error is shown in a box. After OPEN_ERR the form is reset to its disconnected
        /// layout, with the current settings selected. READ_ERR resets it only while bConnect is
        /// disabled, that is, during a connect or disconnect in progress.
        /// </summary>
        private void smSerial_ErrorSerial(object sender, EventArgs e)
        {
            SerialEventErrorArgs ea = (SerialEventErrorArgs)e;
            MessageBox.Show(ea.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (ea.ErrCode == SerielErrorCode.OPEN_ERR)
            {
                //Enable Group Box
                gbRawCommand.Enabled = false;
                gbSerial.Enabled = true;
                //Set connect button text to connect
                bConnect.Text = "Connect";
                InitGui(cbCOM.SelectedIndex,
                cbBaud.SelectedIndex,
                cbParity.SelectedIndex,
                cbStopBits.SelectedIndex,
                cbFlowContr_2.SelectedIndex,
                cbNDataBits.SelectedIndex);
                bConnect.Enabled = true;
            }
            else if (ea.ErrCode == SerielErrorCode.READ_ERR)
            {
                if (!bConnect.Enabled)
                {
                    //Enable Group Box
                    gbRawCommand.Enabled = false;
                    gbSerial.Enabled = true;
                    //Set connect button text to connect
                    bConnect.Text = "Connect";
                    InitGui(cbCOM.SelectedIndex,
                    cbBaud.SelectedIndex,
                    cbParity.SelectedIndex,
                    cbStopBits.SelectedIndex,
                    cbFlowContr_2.SelectedIndex,
                    cbNDataBits.SelectedIndex);
                    bConnect.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs until _bThreadAlive is cleared; null results from Consume(300) are skipped, so the
        /// flag is checked again after each call.
        /// </summary>
        private void ConsoleThread()
        {
            while (_bThreadAlive)
            {
                string msg = (string)mgwqQueue.Consume(300);
                if (msg != null)
                    WriteFrame(msg);
            }
        }

        /// <summary>
        /// Each frame is queued twice, first as ASCII and then as BCD, so it shows as two console
        /// entries in that order.
        /// </summary>
        private void smSerial_FrameReceivedConsole(object sender, EventArgs e)
        {
            SerialFrameReceived ea = (SerialFrameReceived)e;

            mgwqQueue.Produce(ea.MessageASCII);
            mgwqQueue.Produce(ea.MessageBCD);
        }

        /// <summary>
        /// Only subscribed while the port is being opened; the last value received wins.
        /// </summary>
        private void smSerial_FrameAboutFwType(object sender, EventArgs e)
        {
            ATVEvent ea = (ATVEvent)e;
            _strATVInfo = ea.ATVInfo;
        }


        /// <summary>
        /// Delegate type used to re-invoke SetRichTextBoxText on the UI thread.
        /// </summary>
        private delegate void SetText(String pText, RichTextBox pRtb);

        /// <summary>
        /// Marshals to the UI thread with BeginInvoke, so the console thread does not wait for the
        /// line to be written.
        /// </summary>
        private void SetRichTextBoxText(String pText, RichTextBox pRtb)
        {
            // Calls from the console thread are posted to the form's thread, where the same method
            // runs again with InvokeRequired false.
            if (pRtb.InvokeRequired)
            {
                SetText Stc = new SetText(SetRichTextBoxText);
                try
                {
                    BeginInvoke(Stc, new object[] { pText, pRtb });
                }
                catch
                {
                    // per evitare problemi alla chiusura della maschera
                }
            }
            else
            {
                // Sets the font and colour for the text appended next.
                Font stringFont = new Font("Courier New", 12, FontStyle.Regular);
                pRtb.SelectionFont = stringFont;
                pRtb.SelectionColor = Color.White;

                // Handling wrapping caratteri oltre i 39->40 limite previsto
                if (pText.Length > 39)
                {
                    // Lines over 39 characters are split: the first 39 go out with a newline and
                    // the rest goes through WriteFrame again. Example: 90 characters give lines of
                    // 39, 39 and 12.
                    char[] Sub = new char[39];
                    char[] Str = new char[pText.Length - 39];

                    pText.CopyTo(0, Sub, 0, 39);
                    pText.CopyTo(39, Str, 0, pText.Length - 39);

                    string Substr = new string(Sub);
                    string Remainder = new string(Str);

                    pRtb.AppendText(Substr + System.Environment.NewLine);
                    WriteFrame(Remainder);
                }
                else
                {
                    pRtb.AppendText(pText);
                    pRtb.AppendText(System.Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Single entry point for console output, used by ConsoleThread and by the wrapping in
        /// SetRichTextBoxText.
        /// </summary>
        private void WriteFrame(String pText)
        {
            SetRichTextBoxText(pText, rtbDisplay);
        }

        /// <summary>
        /// Closing is refused while any SigFox form is open. A connected form stops the receiver,
        /// closes the port and joins the console thread without sending the disconnect request.
        /// </summary>
        private void MainWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((_sendPayloadToSigFoxForm != null) ||
                (_sendATSBToSigFoxForm != null) ||
                (_sendATSFToSigFoxForm != null))
            {
                e.Cancel = true;
            }
            else if (_bIsConnected == true)
            {
                _bThreadAlive = false;
                smSerial.StopReceiverSOne();
                smSerial.CloseSerial();

                smSerial = null;

                _thConsole.Join();
                _thConsole = null;
            }
        }

        private void rbNewProtocol_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        #endregion Command Events

        /// <summary>
        /// The wizard shares the open SerialMgr. This window, and the payload form if open, stay
        /// disabled until WizardClosed.
        /// </summary>
        private void bConfigWizard_Click(object sender, EventArgs e)
        {
            if (smSerial != null)
            {
                _cwWiz = new ConfigWizardSOne(smSerial);
                _cwWiz.WizardClosed += cwWiz_WizardClosed;
                _cwWiz.ATO_Command_Sent += cwWiz_ATOCommandSent;
                _cwWiz.BaudRateChanged += cwWiz_BaudRateChanged;
                _cwWiz.ParityChanged += cwWiz_ParityChanged;
                _cwWiz.StopBitsChanged += cwWiz_StopBitsChanged;
                _cwWiz.FlowControl_2Changed += cwWiz_FlowControl_2Changed;
                _cwWiz.NDataBitsChanged += cwWiz_NDataBitsChanged;

                this.Enabled = false;
                if (_sendPayloadToSigFoxForm != null) _sendPayloadToSigFoxForm.Enabled = false;
                _cwWiz.Show();
            }
        }

        private void cwWiz_WizardClosed(object sender, EventArgs e)
        {
            if (_sendPayloadToSigFoxForm != null) _sendPayloadToSigFoxForm.Enabled = true;
            _cwWiz = null;

            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// After the wizard sends its ATO command the link is torn down as in a disconnect, without
        /// calling DisconnectSOne, and the user is told to reconnect.
        /// </summary>
        private void cwWiz_ATOCommandSent(object sender, EventArgs e)
        {
            if (_bIsConnected == true)
            {
                _bThreadAlive = false;
                smSerial.StopReceiverSOne();
                smSerial.CloseSerial();

                smSerial = null;

                _thConsole.Join();
                _thConsole = null;

                //Enable Group Box
                gbRawCommand.Enabled = false;
                gbSerial.Enabled = true;
                //Set connect button text to connect
                bConnect.Text = "Connect";
                InitGui(cbCOM.SelectedIndex,
                cbBaud.SelectedIndex,
                cbParity.SelectedIndex,
                cbStopBits.SelectedIndex,
                cbFlowContr_2.SelectedIndex,
                cbNDataBits.SelectedIndex);
                bConnect.Enabled = true;
                _bIsConnected = false;

                cbCommandsSigFox.Enabled = false;
                cbCommandsSigFox.Visible = false;
                lbSigFox.Enabled = false;
                lbSigFox.Visible = false;

                MessageBox.Show("After Restart you need to reconnect to the module", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Each of these handlers selects the combo item whose text equals the new value as a
        /// string, so the next Connect uses it. If no item matches, the selection is left
        /// unchanged.
        /// </summary>
        private void cwWiz_BaudRateChanged(object sender, EventArgs e)
        {
            SerialBaudChanged ea = (SerialBaudChanged)e;
            string strBaud = Convert.ToString(ea.Baud);
            for (int i = 0; i < cbBaud.Items.Count; ++i)
            {
                if (cbBaud.Items[i].ToString() == strBaud)
                {
                    cbBaud.SelectedIndex = i;
                    return;
                }
            }
        }

        private void cwWiz_ParityChanged(object sender, EventArgs e)
        {
            SerialParityChanged ea = (SerialParityChanged)e;
            string strParity = Convert.ToString(ea.Parity);
            for (int i = 0; i < cbParity.Items.Count; ++i)
            {
                if (cbParity.Items[i].ToString() == strParity)
                {
                    cbParity.SelectedIndex = i;
                    return;
                }
            }
        }

        private void cwWiz_NDataBitsChanged(object sender, EventArgs e)
        {
            SerialNDataBitsChanged ea = (SerialNDataBitsChanged)e;
            string strNDataBits = Convert.ToString(ea.NDataBits);
            for (int i = 0; i < cbNDataBits.Items.Count; ++i)
            {
                if (cbNDataBits.Items[i].ToString() == strNDataBits)
                {
                    cbNDataBits.SelectedIndex = i;
                    return;
                }
            }
        }

        private void cwWiz_FlowControl_2Changed(object sender, EventArgs e)
        {
            SerialFlowControl_2Changed ea = (SerialFlowControl_2Changed)e;
            string strFlowControl2 = Convert.ToString(ea.FlowControl_2);
            for (int i = 0; i < cbFlowContr_2.Items.Count; ++i)
            {
                if (cbFlowContr_2.Items[i].ToString() == strFlowControl2)
                {
                    cbFlowContr_2.SelectedIndex = i;
                    return;
                }
            }
        }

        private void cwWiz_StopBitsChanged(object sender, EventArgs e)
        {
            SerialStopBitsChanged ea = (SerialStopBitsChanged)e;
            string strStopBits = Convert.ToString(ea.StopBits);
            for (int i = 0; i < cbStopBits.Items.Count; ++i)
            {
                if (cbStopBits.Items[i].ToString() == strStopBits)
                {
                    cbStopBits.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// While commands can be sent, Enter presses Send and Escape presses bConnect (disconnect).
        /// Otherwise Enter presses Connect and Escape does nothing.
        /// </summary>
        private void gbRawCommand_EnabledChanged(object sender, EventArgs e)
        {
            if (gbRawCommand.Enabled == true)
            {
                AcceptButton = bSend;
                ActiveControl = bSend;
                CancelButton = bConnect;
            }
            else
            {
                CancelButton = null;

                ActiveControl = bConnect;
                AcceptButton = bConnect;
            }
        }

        /// <summary>
        /// The cleared log starts with a timestamp, as a new connection does.
        /// </summary>
        private void bClear_Click(object sender, EventArgs e)
        {
            rtbDisplay.Clear();
            rtbDisplay.AppendText(DateTime.Now.ToString() + "\n\n");
        }

        /// <summary>
        /// Reads the chosen file as plain text and appends it to the cleared console. Any failure
        /// shows a warning instead of throwing.
        /// </summary>
        private void bLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "rtf files (*.rtf)|*.rtf";
            fd.FilterIndex = 2;
            fd.RestoreDirectory = true;
            fd.Title = "Load the Log file from a .rtf formatted file";
            try
            {
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    rtbDisplay.Clear();
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(fd.FileName);
                    // Directory plus name rebuilds the same full path that was chosen.
                    StreamReader sr = new StreamReader(fInfo.DirectoryName + "\\" + fInfo.Name);
                    rtbDisplay.AppendText(sr.ReadToEnd());
                    sr.Close();
                }
            }
            catch
            {
                MessageBox.Show("Opening log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the console's plain Text, not RTF markup, under the chosen name; bLoad_Click
        /// reads such a file back as text.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = ".RTF files (*.RTF)|*.RTF";
            sfd.FilterIndex = 2;
            sfd.RestoreDirectory = true;
            sfd.Title = "Save the command log in a .RTF formatted file";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                System.IO.FileInfo fInfo = new System.IO.FileInfo(sfd.FileName);

                string folderName = fInfo.DirectoryName;
                string fileName = fInfo.Name;
                string dir = folderName + @"\" + fileName;

                CreateTextFile(dir, rtbDisplay.Text.ToString());
            }
        }
        /// <summary>
        /// Creates or overwrites the file with the given text.
        /// </summary>
        public void CreateTextFile(string fileName, string textToAdd)
        {
            StreamWriter sw = new StreamWriter(fileName);
            sw.Write(textToAdd);
            sw.Flush();
            sw.Close();
        }


        private void bConnect_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Default Baudrate is 19200. If programmed with a different Baudrate, select the right value before to Connect. If SigFox select Flow Control Hardware");
        }

        /// <summary>
        /// Shows the tooltip next to the button for 3000 ms.
        /// </summary>
        private void GenericButton_MouseHover(Button pButton, string pMessage)
        {
            ttHelp.Show(pMessage, pButton, 3000);
        }

        /// <summary>
        /// Acts on the chosen list entry. 1 sends "ATX" and 5 sends "AT/L" as ASCII with a CR; 2 to
        /// 4 open one helper form each, switching to hex mode first. Index 0 ("Select...") does
        /// nothing, and picking the same entry again does not fire this event.
        /// </summary>
        private void cbCommandsSigFox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbCommandsSigFox.SelectedIndex == 1)
            {
                rbASCII.Checked = true;
                cbData.Text = "ATX";
                bSend_Click(this, null);
            }
            else if (cbCommandsSigFox.SelectedIndex == 2)
            {
                if (_sendPayloadToSigFoxForm == null)
                {
                    _sendPayloadToSigFoxForm = new SendPayloadToSigFox();
                    _sendPayloadToSigFoxForm.PayloadSendRequest += new EventHandler(_sendPayloadToSigFoxForm_SendPayload);
                    _sendPayloadToSigFoxForm.Closed += _sendPayloadToSigFoxForm_SendToSFoxFormClosed;
                    rbHex.Checked = true;
                    _sendPayloadToSigFoxForm.Show();
                }
            }
            else if (cbCommandsSigFox.SelectedIndex == 3)
            {
                if (_sendATSBToSigFoxForm == null)
                {
                    _sendATSBToSigFoxForm = new SendATSBToSigFox();
                    _sendATSBToSigFoxForm.ATSBSendRequest += new EventHandler(_sendATSBToSigFoxForm_SendATSB);
                    _sendATSBToSigFoxForm.Closed += _sendATSBToSigFoxForm_SendToSFoxFormClosed;
                    rbHex.Checked = true;
                    _sendATSBToSigFoxForm.Show();
                }
            }
            else if (cbCommandsSigFox.SelectedIndex == 4)
            {
                if (_sendATSFToSigFoxForm == null)
                {
                    _sendATSFToSigFoxForm = new SendATSFToSigFox();
                    _sendATSFToSigFoxForm.ATSFSendRequest += new EventHandler(_sendATSFToSigFoxForm_SendATSF);
                    _sendATSFToSigFoxForm.Closed += _sendATSFToSigFoxForm_SendToSFoxFormClosed;
                    rbHex.Checked = true;
                    _sendATSFToSigFoxForm.Show();
                }
            }
            else if (cbCommandsSigFox.SelectedIndex == 5)
            {
                rbASCII.Checked = true;
                cbData.Text = "AT/L";
                bSend_Click(this, null);
            }
        }


        /// <summary>
        /// Unhooks the send event and resets the field, which allows the form to be opened again
        /// and lets the main window close.
        /// </summary>
        private void _sendPayloadToSigFoxForm_SendToSFoxFormClosed(object sender, EventArgs e)
        {
            _sendPayloadToSigFoxForm.PayloadSendRequest -= new EventHandler(_sendPayloadToSigFoxForm_SendPayload);
            _sendPayloadToSigFoxForm = null;
        }

        private void _sendATSBToSigFoxForm_SendToSFoxFormClosed(object sender, EventArgs e)
        {
            _sendATSBToSigFoxForm.ATSBSendRequest -= new EventHandler(_sendATSBToSigFoxForm_SendATSB);
            _sendATSBToSigFoxForm = null;
        }

        private void _sendATSFToSigFoxForm_SendToSFoxFormClosed(object sender, EventArgs e)
        {
            _sendATSFToSigFoxForm.ATSFSendRequest -= new EventHandler(_sendATSFToSigFoxForm_SendATSF);
            _sendATSFToSigFoxForm = null;
        }

        /// <summary>
        /// Turns the frame into text with StringUtilities.ByteArrayToString and puts it in cbHex;
        /// bSend_Click then parses that text as space-separated hex pairs.
        /// </summary>
        private void _sendPayloadToSigFoxForm_SendPayload(object sender, EventArgs e)
        {
            rbHex.Checked = true;
            SendPayloadToSigFoxEvent ea = (SendPayloadToSigFoxEvent)e;
            byte[] payload = new byte[ea.Frame.Length];
            payload = ea.Frame;
            cbHex.Text = StringUtilities.ByteArrayToString(payload);
            bSend_Click(this, null);
        }

        /// <summary>
        /// Both AT$ handlers switch to ASCII, put the command in cbData and send it, so a CR is
        /// appended.
        /// </summary>
        private void _sendATSBToSigFoxForm_SendATSB(object sender, EventArgs e)
        {
            rbASCII.Checked = true;
            SendATSXToSigFoxEvent ea = (SendATSXToSigFoxEvent)e;
            string command = ea.Command;
            cbData.Text = command;
            bSend_Click(this, null);
        }

        private void _sendATSFToSigFoxForm_SendATSF(object sender, EventArgs e)
        {
            rbASCII.Checked = true;
            SendATSXToSigFoxEvent ea = (SendATSXToSigFoxEvent)e;
            string command = ea.Command;
            cbData.Text = command;
            bSend_Click(this, null);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private GroupBox gbRawCommand;
        private Label label17;
        private RichTextBox rtbDisplay;
        private Button bSend;
        private ComboBox cbData;
        private GroupBox gbSerial;
        private GroupBox gbHex;
        private Label label2;
        private ComboBox cbHex;
        private GroupBox gbAscii;
        private GroupBox gbTypeCmd;
        private RadioButton rbASCII;
        private RadioButton rbHex;
        private ComboBox cbCOM;
        private Button bConnect;
        private Button bConfigWizard;
        private ComboBox cbBaud;
        private Label lbflowcontrol;
        private Label lbstopbits;
        private Label lbparity;
        private ComboBox cbFlowContr_2;
        private ComboBox cbStopBits;
        private ComboBox cbParity;
        private Button bClear;
        private Button bSave;
        private Button bLoad;
        private Label lbNDatBits;
        private ComboBox cbNDataBits;
        private ComboBox cbCommandsSigFox;
        private Label lbSigFox;

        /// <summary>
        /// Disposes the designer's component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers above. cbCOM is sorted, so index 0 is the
        /// first port name in sort order. cbData is limited to 660 characters. rtbDisplay is
        /// read-only and written only through SetRichTextBoxText and the log buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbRawCommand = new System.Windows.Forms.GroupBox();
            this.gbTypeCmd = new System.Windows.Forms.GroupBox();
            this.rbASCII = new System.Windows.Forms.RadioButton();
            this.rbHex = new System.Windows.Forms.RadioButton();
            this.gbHex = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbHex = new System.Windows.Forms.ComboBox();
            this.gbAscii = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbData = new System.Windows.Forms.ComboBox();
            this.rtbDisplay = new System.Windows.Forms.RichTextBox();
            this.bSend = new System.Windows.Forms.Button();
            this.gbSerial = new System.Windows.Forms.GroupBox();
            this.cbNDataBits = new System.Windows.Forms.ComboBox();
            this.lbNDatBits = new System.Windows.Forms.Label();
            this.lbflowcontrol = new System.Windows.Forms.Label();
            this.lbstopbits = new System.Windows.Forms.Label();
            this.lbparity = new System.Windows.Forms.Label();
            this.cbFlowContr_2 = new System.Windows.Forms.ComboBox();
            this.cbStopBits = new System.Windows.Forms.ComboBox();
            this.cbParity = new System.Windows.Forms.ComboBox();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.cbCOM = new System.Windows.Forms.ComboBox();
            this.bConnect = new System.Windows.Forms.Button();
            this.bConfigWizard = new System.Windows.Forms.Button();
            this.bClear = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.cbCommandsSigFox = new System.Windows.Forms.ComboBox();
            this.lbSigFox = new System.Windows.Forms.Label();
            this.gbRawCommand.SuspendLayout();
            this.gbTypeCmd.SuspendLayout();
            this.gbHex.SuspendLayout();
            this.gbAscii.SuspendLayout();
            this.gbSerial.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRawCommand
            // 
            this.gbRawCommand.Controls.Add(this.gbTypeCmd);
            this.gbRawCommand.Controls.Add(this.gbHex);
            this.gbRawCommand.Controls.Add(this.gbAscii);
            this.gbRawCommand.Controls.Add(this.rtbDisplay);
            this.gbRawCommand.Controls.Add(this.bSend);
            this.gbRawCommand.Location = new System.Drawing.Point(12, 184);
            this.gbRawCommand.Name = "gbRawCommand";
            this.gbRawCommand.Size = new System.Drawing.Size(438, 370);
            this.gbRawCommand.TabIndex = 18;
            this.gbRawCommand.TabStop = false;
            this.gbRawCommand.Text = "Free command";
            this.gbRawCommand.EnabledChanged += new System.EventHandler(this.gbRawCommand_EnabledChanged);
            // 
            // gbTypeCmd
            // 
            this.gbTypeCmd.Controls.Add(this.rbASCII);
            this.gbTypeCmd.Controls.Add(this.rbHex);
            this.gbTypeCmd.Location = new System.Drawing.Point(6, 167);
            this.gbTypeCmd.Name = "gbTypeCmd";
            this.gbTypeCmd.Size = new System.Drawing.Size(224, 34);
            this.gbTypeCmd.TabIndex = 13;
            this.gbTypeCmd.TabStop = false;
            this.gbTypeCmd.Text = "Command Type";
            // 
            // rbASCII
            // 
            this.rbASCII.AutoSize = true;
            this.rbASCII.Location = new System.Drawing.Point(6, 11);
            this.rbASCII.Name = "rbASCII";
            this.rbASCII.Size = new System.Drawing.Size(52, 17);
            this.rbASCII.TabIndex = 8;
            this.rbASCII.TabStop = true;
            this.rbASCII.Text = "ASCII";
            this.rbASCII.UseVisualStyleBackColor = true;
            this.rbASCII.CheckedChanged += new System.EventHandler(this.rbASCII_CheckedChanged);
            // 
            // rbHex
            // 
            this.rbHex.AutoSize = true;
            this.rbHex.Location = new System.Drawing.Point(114, 11);
            this.rbHex.Name = "rbHex";
            this.rbHex.Size = new System.Drawing.Size(86, 17);
            this.rbHex.TabIndex = 9;
            this.rbHex.TabStop = true;
            this.rbHex.Text = "Hexadecimal";
            this.rbHex.UseVisualStyleBackColor = true;
            this.rbHex.CheckedChanged += new System.EventHandler(this.rbHex_CheckedChanged);
            // 
            // gbHex
            // 
            this.gbHex.Controls.Add(this.label2);
            this.gbHex.Controls.Add(this.cbHex);
            this.gbHex.Location = new System.Drawing.Point(6, 19);
            this.gbHex.Name = "gbHex";
            this.gbHex.Size = new System.Drawing.Size(426, 66);
            this.gbHex.TabIndex = 12;
            this.gbHex.TabStop = false;
            this.gbHex.Text = "HEX command";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Raw Data";
            // 
            // cbHex
            // 
            this.cbHex.Location = new System.Drawing.Point(7, 32);
            this.cbHex.Name = "cbHex";
            this.cbHex.Size = new System.Drawing.Size(413, 21);
            this.cbHex.TabIndex = 2;
            this.cbHex.TextChanged += new System.EventHandler(this.cbHex_TextChanged);
            this.cbHex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbHex_KeyDown);
            this.cbHex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbHex_KeyPress);
            this.cbHex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbHex_KeyUp);
            this.cbHex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbHex_MouseDown);
            // 
            // gbAscii
            // 
            this.gbAscii.Controls.Add(this.label17);
            this.gbAscii.Controls.Add(this.cbData);
            this.gbAscii.Location = new System.Drawing.Point(6, 91);
            this.gbAscii.Name = "gbAscii";
            this.gbAscii.Size = new System.Drawing.Size(426, 66);
            this.gbAscii.TabIndex = 11;
            this.gbAscii.TabStop = false;
            this.gbAscii.Text = "ASCII command";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(30, 13);
            this.label17.TabIndex = 7;
            this.label17.Text = "Data";
            // 
            // cbData
            // 
            this.cbData.Location = new System.Drawing.Point(9, 32);
            this.cbData.MaxLength = 660;
            this.cbData.Name = "cbData";
            this.cbData.Size = new System.Drawing.Size(411, 21);
            this.cbData.TabIndex = 2;
            this.cbData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbData_KeyUp);
            // 
            // rtbDisplay
            // 
            this.rtbDisplay.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.rtbDisplay.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDisplay.ForeColor = System.Drawing.Color.White;
            this.rtbDisplay.Location = new System.Drawing.Point(6, 208);
            this.rtbDisplay.Name = "rtbDisplay";
            this.rtbDisplay.ReadOnly = true;
            this.rtbDisplay.Size = new System.Drawing.Size(426, 156);
            this.rtbDisplay.TabIndex = 4;
            this.rtbDisplay.Text = "";
            this.rtbDisplay.TextChanged += new System.EventHandler(this.rtbDisplay_TextChanged);
            // 
            // bSend
            // 
            this.bSend.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bSend.Location = new System.Drawing.Point(320, 166);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(112, 35);
            this.bSend.TabIndex = 3;
            this.bSend.Text = "Send Command";
            this.bSend.UseVisualStyleBackColor = false;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // gbSerial
            // 
            this.gbSerial.Controls.Add(this.cbNDataBits);
            this.gbSerial.Controls.Add(this.lbNDatBits);
            this.gbSerial.Controls.Add(this.lbflowcontrol);
            this.gbSerial.Controls.Add(this.lbstopbits);
            this.gbSerial.Controls.Add(this.lbparity);
            this.gbSerial.Controls.Add(this.cbFlowContr_2);
            this.gbSerial.Controls.Add(this.cbStopBits);
            this.gbSerial.Controls.Add(this.cbParity);
            this.gbSerial.Controls.Add(this.cbBaud);
            this.gbSerial.Controls.Add(this.cbCOM);
            this.gbSerial.Location = new System.Drawing.Point(12, 12);
            this.gbSerial.Name = "gbSerial";
            this.gbSerial.Size = new System.Drawing.Size(311, 158);
            this.gbSerial.TabIndex = 10;
            this.gbSerial.TabStop = false;
            this.gbSerial.Text = "Serial Protocol";
            // 
            // cbNDataBits
            // 
            this.cbNDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNDataBits.FormattingEnabled = true;
            this.cbNDataBits.Items.AddRange(new object[] {
            "7 bits",
            "8 bits"});
            this.cbNDataBits.Location = new System.Drawing.Point(240, 120);
            this.cbNDataBits.Name = "cbNDataBits";
            this.cbNDataBits.Size = new System.Drawing.Size(65, 21);
            this.cbNDataBits.TabIndex = 24;
            // 
            // lbNDatBits
            // 
            this.lbNDatBits.AutoSize = true;
            this.lbNDatBits.Location = new System.Drawing.Point(164, 123);
            this.lbNDatBits.Name = "lbNDatBits";
            this.lbNDatBits.Size = new System.Drawing.Size(64, 13);
            this.lbNDatBits.TabIndex = 19;
            this.lbNDatBits.Text = "N. Data Bits";
            // 
            // lbflowcontrol
            // 
            this.lbflowcontrol.AutoSize = true;
            this.lbflowcontrol.Location = new System.Drawing.Point(10, 89);
            this.lbflowcontrol.Name = "lbflowcontrol";
            this.lbflowcontrol.Size = new System.Drawing.Size(64, 13);
            this.lbflowcontrol.TabIndex = 18;
            this.lbflowcontrol.Text = "Flow control";
            // 
            // lbstopbits
            // 
            this.lbstopbits.AutoSize = true;
            this.lbstopbits.Location = new System.Drawing.Point(10, 123);
            this.lbstopbits.Name = "lbstopbits";
            this.lbstopbits.Size = new System.Drawing.Size(48, 13);
            this.lbstopbits.TabIndex = 17;
            this.lbstopbits.Text = "Stop bits";
            // 
            // lbparity
            // 
            this.lbparity.AutoSize = true;
            this.lbparity.Location = new System.Drawing.Point(10, 55);
            this.lbparity.Name = "lbparity";
            this.lbparity.Size = new System.Drawing.Size(33, 13);
            this.lbparity.TabIndex = 16;
            this.lbparity.Text = "Parity";
            // 
            // cbFlowContr_2
            // 
            this.cbFlowContr_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFlowContr_2.FormattingEnabled = true;
            this.cbFlowContr_2.Items.AddRange(new object[] {
            "None",
            "Software: Xon/Xoff",
            "Hardware: CTS/RTS"});
            this.cbFlowContr_2.Location = new System.Drawing.Point(156, 86);
            this.cbFlowContr_2.Name = "cbFlowContr_2";
            this.cbFlowContr_2.Size = new System.Drawing.Size(149, 21);
            this.cbFlowContr_2.TabIndex = 15;
            // 
            // cbStopBits
            // 
            this.cbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStopBits.FormattingEnabled = true;
            this.cbStopBits.Items.AddRange(new object[] {
            "1 bit",
            "2 bits"});
            this.cbStopBits.Location = new System.Drawing.Point(72, 120);
            this.cbStopBits.Name = "cbStopBits";
            this.cbStopBits.Size = new System.Drawing.Size(65, 21);
            this.cbStopBits.TabIndex = 14;
            // 
            // cbParity
            // 
            this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParity.FormattingEnabled = true;
            this.cbParity.Items.AddRange(new object[] {
            "None",
            "Even",
            "Odd"});
            this.cbParity.Location = new System.Drawing.Point(156, 52);
            this.cbParity.Name = "cbParity";
            this.cbParity.Size = new System.Drawing.Size(149, 21);
            this.cbParity.TabIndex = 13;
            // 
            // cbBaud
            // 
            this.cbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaud.FormattingEnabled = true;
            this.cbBaud.Items.AddRange(new object[] {
            "300",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cbBaud.Location = new System.Drawing.Point(156, 18);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(149, 21);
            this.cbBaud.TabIndex = 12;
            // 
            // cbCOM
            // 
            this.cbCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOM.FormattingEnabled = true;
            this.cbCOM.Location = new System.Drawing.Point(6, 18);
            this.cbCOM.Name = "cbCOM";
            this.cbCOM.Size = new System.Drawing.Size(80, 21);
            this.cbCOM.Sorted = true;
            this.cbCOM.TabIndex = 10;
            // 
            // bConnect
            // 
            this.bConnect.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bConnect.Location = new System.Drawing.Point(338, 63);
            this.bConnect.Name = "bConnect";
            this.bConnect.Size = new System.Drawing.Size(112, 35);
            this.bConnect.TabIndex = 12;
            this.bConnect.Text = "Connect";
            this.bConnect.UseVisualStyleBackColor = false;
            this.bConnect.Click += new System.EventHandler(this.bConnect_Click);
            this.bConnect.MouseHover += new System.EventHandler(this.bConnect_MouseHover);
            // 
            // bConfigWizard
            // 
            this.bConfigWizard.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bConfigWizard.Location = new System.Drawing.Point(338, 22);
            this.bConfigWizard.Name = "bConfigWizard";
            this.bConfigWizard.Size = new System.Drawing.Size(112, 35);
            this.bConfigWizard.TabIndex = 19;
            this.bConfigWizard.Text = "Configuration Wizard";
            this.bConfigWizard.UseVisualStyleBackColor = false;
            this.bConfigWizard.Click += new System.EventHandler(this.bConfigWizard_Click);
            // 
            // bClear
            // 
            this.bClear.Location = new System.Drawing.Point(199, 575);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(75, 23);
            this.bClear.TabIndex = 20;
            this.bClear.Text = "Clear Log";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // bSave
            // 
            this.bSave.Location = new System.Drawing.Point(375, 575);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(75, 23);
            this.bSave.TabIndex = 22;
            this.bSave.Text = "Save Log";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bLoad
            // 
            this.bLoad.Location = new System.Drawing.Point(287, 575);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(75, 23);
            this.bLoad.TabIndex = 23;
            this.bLoad.Text = "Load Log";
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // cbCommandsSigFox
            // 
            this.cbCommandsSigFox.BackColor = System.Drawing.Color.LightGreen;
            this.cbCommandsSigFox.FormattingEnabled = true;
            this.cbCommandsSigFox.Items.AddRange(new object[] {
            "Select...",
            "Send ATX",
            "Send Payload",
            "Send AT$SB",
            "Send AT$SF",
            "Sens AT/L"});
            this.cbCommandsSigFox.Location = new System.Drawing.Point(12, 577);
            this.cbCommandsSigFox.Name = "cbCommandsSigFox";
            this.cbCommandsSigFox.Size = new System.Drawing.Size(163, 21);
            this.cbCommandsSigFox.TabIndex = 24;
            this.cbCommandsSigFox.SelectedIndexChanged += new System.EventHandler(this.cbCommandsSigFox_SelectedIndexChanged);
            // 
            // lbSigFox
            // 
            this.lbSigFox.AutoSize = true;
            this.lbSigFox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSigFox.Location = new System.Drawing.Point(27, 561);
            this.lbSigFox.Name = "lbSigFox";
            this.lbSigFox.Size = new System.Drawing.Size(109, 13);
            this.lbSigFox.TabIndex = 25;
            this.lbSigFox.Text = "SigFox Commands";
            // 
            // SOneCommissioningMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(462, 604);
            this.Controls.Add(this.lbSigFox);
            this.Controls.Add(this.cbCommandsSigFox);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.bConfigWizard);
            this.Controls.Add(this.bConnect);
            this.Controls.Add(this.gbRawCommand);
            this.Controls.Add(this.gbSerial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SOneCommissioningMain";
            this.Text = "SOne Management";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWin_FormClosing);
            this.Load += new System.EventHandler(this.MainWin_Load);
            this.gbRawCommand.ResumeLayout(false);
            this.gbTypeCmd.ResumeLayout(false);
            this.gbTypeCmd.PerformLayout();
            this.gbHex.ResumeLayout(false);
            this.gbHex.PerformLayout();
            this.gbAscii.ResumeLayout(false);
            this.gbAscii.PerformLayout();
            this.gbSerial.ResumeLayout(false);
            this.gbSerial.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
