using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Common.CommissioningSerialManager;
using Common.CommissioningConstants;
using Common.CommissioningInterfaces;
using Common.EventArguments;
using Common.CustomQueues.ProducerConsumer.Queues;

using System.Threading;
using System.IO.Ports;
using System.IO;

namespace MeshCommissioning
{
    public partial class MeshCommissioningMain : Form, ICommitSerialView, ICommitView
    {
        #region Serial Interface Properties

        /// <summary>
        /// ICommitSerialView implementation
        /// </summary>
        public string Com { get { return _strCom; } }
        /// <summary>
        /// ICommitSerialView implementation
        /// </summary>
        public string Baud { get { return _strBaud; } }
        /// <summary>
        /// ICommitSerialView implementation
        /// </summary>
        public bool FlowControl { get { return _bFlowControl; } }
        /// <summary>
        /// ICommitSerialView implementation
        /// </summary>
        public bool SleepMod { get { return _bSleepMod; } }
        /// <summary>
        /// ICommitSerialView implementation
        /// </summary>
        public string Parity { get { return _strParity; } }
        /// <summary>
        /// ICommitSerialView implementation
        /// </summary>
        public string StopBits { get { return _strStopBits; } }
        /// <summary>
        /// ICommitSerialView implementation
        /// </summary>
        public string FlowControl_2 { get { return _strFlowControl_2; } }
        /// <summary>
        /// ICommitSerialView implementation
        /// </summary>
        public string NDataBits { get { return _strNDataBits; } }

        #endregion //Serial Interface Properties


        #region Private members

        private string _strCom;
        private string _strBaud;
        private Boolean _bFlowControl;
        private Boolean _bSleepMod;
        private string _strParity;
        private string _strStopBits;
        private string _strFlowControl_2;
        private string _strNDataBits;
        private Boolean _bIsASCII;
        private Boolean _bIsStuffed;
        private string[] _strSerialPortArray;
        private Boolean _bIsConnected;

        private SerialMgr smSerial;
        private ConfigWizardMeshLite _cwWiz;
        private MainGuiWindowQueueMeshLite mgwqQueue;

        private TopologyDiscoveryMLWin _netDiscWinML;

        private bool _bThreadAlive;
        private Thread _thConsole;
        private readonly object _queueLock = new object();

        /// <summary>
        /// This holds a single undo state. Ctrl+Z restores it and leaves it unchanged, so a second
        /// Ctrl+Z has no further effect.
        /// </summary>
        private string undo_cbHex = "";
        private string path_cbHex;
        private string last_command_cbHex;

        //for what concern the Hex char inserted, BackSpace is accounted as an insertion as well
        private char charInserted = ' ';

        AutoCompleteStringCollection sourceAutoComplete_cbHex = new AutoCompleteStringCollection();

        private string path_cbRcpt;
        private string last_command_cbRcpt;

        private string path_cbData;
        private string last_command_cbData;

        AutoCompleteStringCollection sourceAutoComplete_cbRcpt = new AutoCompleteStringCollection();
        AutoCompleteStringCollection sourceAutoComplete_cbData = new AutoCompleteStringCollection();

        #endregion //Private members

        #region Initialisation

        /// <summary>
        /// Constructor for main window
        /// </summary>
        public MeshCommissioningMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Load the main window
        /// </summary>
        private void MainWin_Load(object sender, EventArgs e)
        {
            this.Icon = global::ZentaNex.Properties.Resources.JalvemexIco;

            InitGui(0);
            _bIsConnected = false;
            mgwqQueue = MainGuiWindowQueueMeshLite.Instance;

            _bThreadAlive = false;
            // This thread is never started. bConnect_Click creates a new one for each connection,
            // because a Thread cannot be restarted once it has run.
            _thConsole = new Thread(ConsoleThread);
            this.CenterToScreen();
        }

        /// <summary>
        /// Initialise the user interface
        /// </summary>
        /// 
        private void InitGui(int com)
        {
            // This returns the form to its disconnected state and rescans the serial ports. com is
            // the index to select in the new list.
            gbRawCommand.Enabled = false;
            gbSerial.Enabled = true;
            // The field is set directly as well as through the radio buttons, because
            // rbASCII_CheckedChanged does not run when rbASCII is already checked.
            _bIsASCII = true;
            rbASCII.Checked = true;
            rbHex.Checked = false;
            gbAscii.Enabled = true;
            gbHex.Enabled = false;

            bSave.Enabled = false;
            bLoad.Enabled = false;
            bClear.Enabled = false;

            _bIsStuffed = false;
            rbOldProtocol.Checked = true;
            rbNewProtocol.Checked = false;

            cbCOM.Items.Clear();
            _strSerialPortArray = SerialPort.GetPortNames();
            cbCOM.Items.AddRange(_strSerialPortArray);
            cbCOM.SelectedIndex = com < cbCOM.Items.Count ? com : cbCOM.Items.Count - 1;
            cbData.Text = "";
            cbHex.Text = "";
            cbRcpt.Text = "";
            cbType.SelectedIndex = 0;
            rtbDisplay.ResetText();

            bConfigWizard.Enabled = false;
            bStartDiscovery.Enabled = false;

            cbData.Visible = true;
            cbIOAccess.SelectedIndex = 0;
            cbIOAccess.Visible = false;

            label5.Visible = true;
            label5.Text = "Data";

            gbOnOffX.Visible = false;
            gb3.Visible = false;
            gb4.Visible = false;
            gb5.Visible = false;
            gb6.Visible = false;
            gb7.Visible = false;
            gb8.Visible = false;
            gb9.Visible = false;
        }

        #endregion //Initialisation


        #region GUI Event Handlers

        /// <summary>
        /// Event handler for the data handle rtb
        /// </summary>
        private void cbHex_TextChanged(object sender, EventArgs e)
        {
            //if the position of the cursor needs to stay in the middle of the text (insertion/deletion in the middle of the text is performed)
            if (this.cbHex.SelectionStart < this.cbHex.Text.Length)
            {
                //remove current handler in order to avoid endless loop
                this.cbHex.TextChanged -= new System.EventHandler(this.cbHex_TextChanged);

                //remember the position of the cursor
                int selectionStart = this.cbHex.SelectionStart;

                //clean up and add spaces
                string cleanedString = this.cbHex.Text;
                // Setting Text raises TextChanged again, so reformatting runs only while this
                // handler is detached. An edit in the middle re-spaces the whole text. Typing at
                // the end only appends a space after each completed pair.
                cleanedString = cleanedString.Replace(" ", "");

                // All spaces are stripped, then one space is inserted at every position where i %
                // 3 == 2, so digits come in pairs. The bound is re-read on each pass as the text
                // grows, so an even digit count also gets a trailing space: "A1B2C3" becomes "A1
                // B2 C3 ", and "A1B" becomes "A1 B".
                for (int i = 0; i <= cleanedString.Length; i++)
                {
                    if (i != 0 && i % 3 == 2)
                    {
                        cleanedString = cleanedString.Insert(i, " ");
                    }
                }

                //brings the updated/formatted text to the screen
                this.cbHex.Text = cleanedString;

                // cbHex_KeyPress sets charInserted to '\b' for Backspace and to ' ' for every
                // other key. That value decides whether the caret skips forward over a space just
                // inserted to its right.
                if (this.charInserted != '\b')
                {
                    //places cursor one position right SKIPPING any space
                    if (selectionStart != 0 && selectionStart % 3 == 2)
                    {
                        this.cbHex.SelectionStart = selectionStart + 1;
                    }
                    else if (((selectionStart - 1) != 0) && ((selectionStart - 1) % 3 == 2))
                    {
                        this.cbHex.SelectionStart = selectionStart + 1;
                    }
                    else
                    {
                        this.cbHex.SelectionStart = selectionStart;
                    }
                }
                else
                {
                    //BACKSPACE pressed
                    //if the backspace cause the cursor to go to the next position SKIPPING any space
                    if (selectionStart != 0 && selectionStart % 3 == 2)
                    {
                        this.cbHex.SelectionStart = selectionStart + 1;
                    }
                    else
                    {
                        this.cbHex.SelectionStart = selectionStart;
                    }
                }

                //re-associate handler to the control
                this.cbHex.TextChanged += new System.EventHandler(this.cbHex_TextChanged);
            }
            else
            {
                //cursor is at the end of the text and we need to append a space every two characters
                if ((cbHex.Text.Length % 3 == 2) && (cbHex.Text.Length > 0))
                {
                    //remove current handler in order to avoid endless loop
                    this.cbHex.TextChanged -= new System.EventHandler(this.cbHex_TextChanged);

                    //append a space and brign the cursor at the end of the text
                    this.cbHex.Text += ' ';
                    // Text.Length % 3 == 2 means the text ends with a complete pair that has no
                    // space after it yet, as "A1 B2" has length 5.
                    cbHex.Select(this.cbHex.Text.Length, 0);

                    //re-associate handler to the control
                    this.cbHex.TextChanged += new System.EventHandler(this.cbHex_TextChanged);
                }
            }
        }
        
        private void cbHex_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys outside this list get SuppressKeyPress, which also marks them handled. Delete
            // and the letters C, V, A and Z are among them, so their edits are done in
            // cbHex_KeyUp. Keys.X is listed, so a plain X still reaches cbHex_KeyPress, where it
            // is rejected.
            Keys[] validKeys = { 
            //characters accepted
            Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F,
            Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9,
            Keys.NumPad0, Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9,
            //control keys permitted
            Keys.Back, Keys.Shift, Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.Control, Keys.X, Keys.Home, Keys.End};
            List<Keys> vk = new List<Keys>(validKeys);

            if (vk.Contains(e.KeyCode) == false)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Shortcuts are handled on key release, after cbHex_KeyDown has suppressed the key press
        /// for these letters and for Delete. Each editing branch saves the text to undo_cbHex
        /// first, which gives one level of undo.
        /// </summary>
        private void cbHex_KeyUp(object sender, KeyEventArgs e)
        {
            //ctrl+C
            if (e.KeyData == (Keys.Control | Keys.C))
            {
                Clipboard.SetData(DataFormats.Text, cbHex.SelectedText);
                e.Handled = true;
            }
            //ctrl+X
            if (e.KeyData == (Keys.Control | Keys.X))
            {
                //remember the prevoius state of the text (undo support)
                undo_cbHex = cbHex.Text;

                
                int selectionStart = this.cbHex.SelectionStart;


                //copy selected text to clipboard
                Clipboard.SetData(DataFormats.Text, cbHex.SelectedText);

                //remove the selected text from textbox
                string cleanedString = cbHex.Text;
                cleanedString = cleanedString.Remove(cbHex.SelectionStart, cbHex.SelectedText.Length);

                //re-append spaces
                cleanedString = cleanedString.Replace(" ", "");

                // Unlike the loop in cbHex_TextChanged, this one stops at i < Length, so no
                // trailing space is added: "A1B2" becomes "A1 B2".
                for (int i = 0; i < cleanedString.Length; i++)
                {
                    if (i != 0 && i % 3 == 2)
                    {
                        cleanedString = cleanedString.Insert(i, " ");
                    }
                }

                //brings the updated/formatted text to the screen
                this.cbHex.Text = cleanedString;

                //restore the selection point of the text
                this.cbHex.SelectionStart = selectionStart;

                e.Handled = true;
            }
            //ctrl+V
            if (e.KeyData == (Keys.Control | Keys.V))
            {
                //remember the prevoius state of the text (undo support)
                undo_cbHex = cbHex.Text;

                int selectionStart = this.cbHex.SelectionStart;

                //paste the clipboard text to the current position
                string cleanedString = cbHex.Text;
                // The filtered clipboard text is inserted at the caret. Any selected text is kept,
                // not replaced.
                cleanedString = cleanedString.Insert(cbHex.SelectionStart, pasteFilter(Clipboard.GetText()));

                //re-append spaces
                cleanedString = cleanedString.Replace(" ", "");

                // Stops at i < Length like the cut branch, so no trailing space is added after the
                // last pair.
                for (int i = 0; i < cleanedString.Length; i++)
                {
                    if (i != 0 && i % 3 == 2)
                    {
                        cleanedString = cleanedString.Insert(i, " ");
                    }
                }

                //brings the updated text to the screen
                this.cbHex.Text = cleanedString;

                //restore the selection point of the text
                this.cbHex.SelectionStart = selectionStart;

                e.Handled = true;
            }
            //ctrl+A
            if (e.KeyData == (Keys.Control | Keys.A))
            {
                cbHex.SelectAll();
                e.Handled = true;
            }
            //ctrl+Z
            if (e.KeyData == (Keys.Control | Keys.Z))
            {
                //restore the undo_cbHex string to the current data
                cbHex.Text = undo_cbHex;
                //brings the cursor at the end of the text
                cbHex.SelectionStart = cbHex.Text.Length;

                e.Handled = true;
            }
            //CANC pressed
            if (e.KeyData == (Keys.Delete))
            {
                // With no selection and the caret before the last character, exactly one character
                // at the caret is removed, possibly a space. Re-spacing then closes the gap.
                if ((this.cbHex.SelectedText.Length == 0) && (cbHex.Text.Length > 0) && (this.cbHex.SelectionStart < this.cbHex.Text.Length))
                {
	        		//remember the prevoius state of the text (undo support)
	                undo_cbHex = cbHex.Text;

					int selectionStart = this.cbHex.SelectionStart;

		            //remove the entire selection
		            string cleanedString = this.cbHex.Text;
		            cleanedString = cleanedString.Remove(this.cbHex.SelectionStart, 1);

		            //re-append spaces
		            cleanedString = cleanedString.Replace(" ", "");
                    for (int i = 0; i <= cleanedString.Length; i++)
                    {
                        if (i != 0 && i % 3 == 2)
                        {
                            cleanedString = cleanedString.Insert(i, " ");
                        }
                    }

		            //brings the updated text to the screen
		            this.cbHex.Text = cleanedString;

		            //restore the selection point of the text
					this.cbHex.SelectionStart = selectionStart;

                    e.Handled = true;
                }
                else
                {
                    // With the caret just before the trailing space of text ending in a pair plus
                    // a space, the last digit and that space are removed together: "A1 B2 "
                    // becomes "A1 B".
                    if ((this.cbHex.SelectionStart == this.cbHex.Text.Length - 1) && (cbHex.Text.Length % 3 == 0))
                    {
                        //remember the prevoius state of the text (undo support)
                        undo_cbHex = cbHex.Text;
                        int selectionStart = this.cbHex.SelectionStart;
                        //remove second-to-last char(if selection start is at the last but one position and the textbox contains an even number of characters) 
                        //and keep cursor in the same position
                        this.cbHex.Text = this.cbHex.Text.Remove(this.cbHex.Text.Length - 2);
                        this.cbHex.Select(this.cbHex.Text.Length, 0);
                        this.cbHex.SelectionStart = selectionStart;
                        e.Handled = true;
                    }
                    else
                    {

                        //remember the prevoius state of the text (undo support)
                        undo_cbHex = cbHex.Text;

                        int selectionStart = this.cbHex.SelectionStart;

                        //remove the selected text(if any) 
                        string cleanedString = this.cbHex.Text;
                        // Otherwise only the selection is removed. With nothing selected, the text
                        // is only re-spaced.
                        cleanedString = cleanedString.Remove(this.cbHex.SelectionStart, this.cbHex.SelectedText.Length);

                        //re-append spaces
                        cleanedString = cleanedString.Replace(" ", "");
                        for (int i = 0; i <= cleanedString.Length; i++)
                        {
                            if (i != 0 && i % 3 == 2)
                            {
                                cleanedString = cleanedString.Insert(i, " ");
                            }
                        }

                        //brings the updated text to the screen
                        this.cbHex.Text = cleanedString;

                        //restore the selection point of the text
                        this.cbHex.SelectionStart = selectionStart;

                        e.Handled = true;
                    }
                }
            }
            //CTRL+SPACE+right click+middle click
            if (e.KeyData == (Keys.Control | Keys.Space | Keys.MButton | Keys.RButton))
            {
                // Keys.Space | Keys.MButton | Keys.RButton is 32 | 4 | 2 = 38, which is the value
                // of Keys.Up. This branch therefore matches Ctrl+Up and recalls the last sent hex
                // command.
                cbHex.Text = last_command_cbHex;
                cbHex.SelectionStart = cbHex.Text.Length;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only hex digits are kept, in order. Rejected characters are first marked 'x' and then
        /// removed, which works because 'x' is not a hex digit. "0a-FF zz" becomes "0aFF", and
        /// empty input gives empty output.
        /// </summary>
        private string pasteFilter(string stringToPaste)
        {
            char[] validChars = { 'A', 'B', 'C', 'D', 'E', 'F', 'a', 'b', 'c', 'd', 'e', 'f', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            List<char> vc = new List<char>(validChars);

            char[] charArray = stringToPaste.ToCharArray();

            stringToPaste = "";
            for (int i = 0; i < charArray.Length; i++)
            {
                if (vc.Contains(charArray[i]) == false)
                {
                    charArray[i] = 'x';
                }
                stringToPaste += charArray[i];
            }

            return (stringToPaste.Replace("x", "")); ;
        }

        //filter the pressed keys (ENTER included for recalling purposes)
        private void cbHex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key press saves the current text as the undo state and clears the Backspace
            // marker that cbHex_TextChanged reads.
            charInserted = ' ';
            undo_cbHex = cbHex.Text;

            char[] validChars = { 'A', 'B', 'C', 'D', 'E', 'F', 'a', 'b', 'c', 'd', 'e', 'f', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '\b' };
            List<char> vc = new List<char>(validChars);

            if (vc.Contains(e.KeyChar) == true)
            {
                if (e.KeyChar == '\b')
                {
                    //keep track that last character position has been deleted via BackSpace
                    //(which means that cursor needs to go back one extra position in this case)
                    charInserted = '\b';

                    // This case covers text ending in a pair plus a space (length % 3 == 0) with
                    // the caret at the end or just before that space. The last digit goes together
                    // with the space, so "A1 B2 " becomes "A1 B", and the default Backspace is
                    // cancelled.
                    if (((cbHex.Text.Length > 0) && (cbHex.SelectionStart > 0)) && ((cbHex.SelectionStart == cbHex.Text.Length && cbHex.Text.Length % 3 == 0) || (cbHex.SelectionStart == cbHex.Text.Length - 1 && cbHex.Text.Length % 3 == 0)))
                    {
                        //support for BackSpace deletion
                        cbHex.Text = cbHex.Text.Remove(cbHex.Text.Length - 2);
                        cbHex.Select(cbHex.Text.Length, 0);
                        e.Handled = true;
                    }
                    else if (((cbHex.Text.Length > 0) && (cbHex.SelectionStart > 0)) && cbHex.SelectionStart % 3 == 0)
                    {
                        //support for BackSpace deletion
                        int selectionStart = cbHex.SelectionStart - 2;
                        cbHex.Text = cbHex.Text.Remove(selectionStart, 2);
                        cbHex.Select(selectionStart, 0);
                        e.Handled = true;
                    }
                    else
                    {
                        // Any other Backspace falls through to the control's own deletion, and
                        // cbHex_TextChanged then re-spaces the text.
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void cbData_KeyUp(object sender, KeyEventArgs e)
        {
            //CTRL+SPACE+right click+middle click
            if (e.KeyData == (Keys.Control | Keys.Space | Keys.MButton | Keys.RButton))
            {
                // The same key value as in cbHex_KeyUp (32 | 4 | 2 = 38, Keys.Up), so Ctrl+Up
                // recalls the last sent data.
                cbData.Text = last_command_cbData;
                cbData.SelectionStart = cbData.Text.Length;
                e.Handled = true;
            }
            //CTRL+A
            if (e.KeyData == (Keys.Control | Keys.A))
            {
                cbData.SelectAll();
                e.Handled = true;
            }
        }

        private void cbRcpt_KeyUp(object sender, KeyEventArgs e)
        {
            //CTRL+SPACE+right click+middle click
            if (e.KeyData == (Keys.Control | Keys.Space | Keys.MButton | Keys.RButton))
            {
                // The same key value (Keys.Up), so Ctrl+Up recalls the last recipient.
                cbRcpt.Text = last_command_cbRcpt;
                cbRcpt.SelectionStart = cbRcpt.Text.Length;
                e.Handled = true;
            }
            //CTRL+A
            if (e.KeyData == (Keys.Control | Keys.A))
            {
                cbRcpt.SelectAll();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event handler for the type of command rb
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

        /// <summary>
        /// Event handler for the type of command rb
        /// </summary>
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
        /// Event handler for the connect bt
        /// </summary>
        private void bConnect_Click(object sender, EventArgs e)
        {
            if (!_bIsConnected)
            {
                // These fields back the ICommitSerialView properties, and this form is passed to
                // SerialMgr as that view. They are set before SerialMgr is constructed and the
                // port is opened. The baud rate is always 19200 here.
                _bFlowControl = cbFlowControl.Checked;
                _bSleepMod = false;

                _strBaud = "19200";
                _strCom = cbCOM.Items[cbCOM.SelectedIndex].ToString();
                //establish serial connection
                bConnect.Enabled = false;
                // _bIsStuffed is read only here, when the manager is created, so a protocol choice
                // applies to the next connection. gbSerial is disabled while connected.
                smSerial = new SerialMgr(this, _bIsStuffed);
                smSerial.ErrorSerial += new EventHandler(smSerial_ErrorSerial);
                smSerial.FrameReceivedConsole += new EventHandler(smSerial_FrameReceivedConsole);

                // On failure smSerial is dropped and _bIsConnected stays false, because this
                // return skips the toggle at the end of the method.
                if (smSerial.OpenSerialMeshLite() == -1)//cannot open the serial
                {
                    smSerial = null;
                    return;
                }

                //start the external thread
                _bThreadAlive = true;
                _thConsole = new Thread(ConsoleThread);
                _thConsole.Start();

                //modify components
                gbRawCommand.Enabled = true;
                gbSerial.Enabled = false;
                bConnect.Text = "Disconnect";
                bConnect.Enabled = true;
                bConfigWizard.Enabled = true;
                bStartDiscovery.Enabled = true;
                
                rtbDisplay.AppendText(DateTime.Now.ToString() + "\n\n");
                bSave.Enabled = true;
                bLoad.Enabled = true;
                bClear.Enabled = true;

                //start the receiver
                smSerial.StartReceiverMeshLite_New();

                //load the history of the cbHex into a DataSource used by the AutoComplete module
                cbHex.AutoCompleteCustomSource = this.sourceAutoComplete_cbHex;
                //set the AutoComplete mode
                cbHex.AutoCompleteMode = AutoCompleteMode.Suggest;
                //set the type of AutoComplete as CustomSource
                cbHex.AutoCompleteSource = AutoCompleteSource.CustomSource;

                //Open the file that contains the history of the cbHex control
                path_cbHex = Application.StartupPath;
                if (!Directory.Exists(path_cbHex + "\\TMP\\MeshLite"))
                {
                    Directory.CreateDirectory(path_cbHex + "\\TMP\\MeshLite");
                }
                path_cbHex += "\\TMP\\MeshLite";
                path_cbHex += "\\cbHex.txt";
                if (!File.Exists(path_cbHex))
                {
                    File.WriteAllText(path_cbHex, "");
                }
                if (File.ReadAllText(path_cbHex) != "")
                {
                    String[] strVect_StringBuffer = File.ReadAllText(path_cbHex).Split('\n');

                    // Each entry is written with "\r\n".
                    // Splitting on '\n' therefore leaves a '\r' on every entry and an empty string
                    // after the last one. The loop strips the '\r' from all but that last element:
                    // "AA\r\nBB\r\n" gives "AA", "BB", "". The empty entry is added to the lists
                    // too.
                    for (int i = 0; i < (strVect_StringBuffer.Length - 1); i++)
                    {
                        strVect_StringBuffer[i] = strVect_StringBuffer[i].Substring(0, strVect_StringBuffer[i].Length - 1);
                    }

                    sourceAutoComplete_cbHex.AddRange(strVect_StringBuffer);
                    cbHex.Items.AddRange(strVect_StringBuffer);
                }


                //same things for what concerns cbRcpt
                //load the history of the cbRcpt into a DataSource used by the AutoComplete module
                cbRcpt.AutoCompleteCustomSource = this.sourceAutoComplete_cbRcpt;
                //set the AutoComplete mode
                cbRcpt.AutoCompleteMode = AutoCompleteMode.None;
                //set the type of AutoComplete as CustomSource
                cbRcpt.AutoCompleteSource = AutoCompleteSource.CustomSource;

                //Open the file that contains the history of the cbRcpt control
                path_cbRcpt = Application.StartupPath;
                if (!Directory.Exists(path_cbRcpt + "\\TMP\\MeshLite"))
                {
                    Directory.CreateDirectory(path_cbRcpt + "\\TMP\\MeshLite");
                }
                path_cbRcpt += "\\TMP\\MeshLite";
                path_cbRcpt += "\\cbRcpt.txt";
                if (!File.Exists(path_cbRcpt))
                {
                    File.WriteAllText(path_cbRcpt, "");
                }
                if (File.ReadAllText(path_cbRcpt) != "")
                {
                    String[] strVect_StringBuffer = File.ReadAllText(path_cbRcpt).Split('\n');

                    // The cbRcpt history file uses the same format and trimming as the cbHex file.
                    for (int i = 0; i < (strVect_StringBuffer.Length - 1); i++)
                    {
                        strVect_StringBuffer[i] = strVect_StringBuffer[i].Substring(0, strVect_StringBuffer[i].Length - 1);
                    }

                    sourceAutoComplete_cbRcpt.AddRange(strVect_StringBuffer);
                    cbRcpt.Items.AddRange(strVect_StringBuffer);
                }

                //same thing for what concerns cbData
                //load the history of the cbData into a DataSource used by the AutoComplete module
                cbData.AutoCompleteCustomSource = this.sourceAutoComplete_cbData;
                //set the AutoComplete mode
                cbData.AutoCompleteMode = AutoCompleteMode.None;
                //set the type of AutoComplete as CustomSource
                cbData.AutoCompleteSource = AutoCompleteSource.CustomSource;

                //Open the file that contains the history of the cbData control
                path_cbData = Application.StartupPath;
                if (!Directory.Exists(path_cbData + "\\TMP\\MeshLite"))
                {
                    Directory.CreateDirectory(path_cbData + "\\TMP\\MeshLite");
                }
                path_cbData += "\\TMP\\MeshLite";
                path_cbData += "\\cbData.txt";
                if (!File.Exists(path_cbData))
                {
                    File.WriteAllText(path_cbData, "");
                }
                if (File.ReadAllText(path_cbData) != "")
                {
                    String[] strVect_StringBuffer = File.ReadAllText(path_cbData).Split('\n');

                    for (int i = 0; i < (strVect_StringBuffer.Length - 1); i++)
                    {
                        strVect_StringBuffer[i] = strVect_StringBuffer[i].Substring(0, strVect_StringBuffer[i].Length - 1);
                    }

                    sourceAutoComplete_cbData.AddRange(strVect_StringBuffer);
                    cbData.Items.AddRange(strVect_StringBuffer);
                }
            }
            else
            {
                //close serial connection
                bConnect.Enabled = false;
                bConfigWizard.Enabled = false;
                gbRawCommand.Enabled = false;
                bStartDiscovery.Enabled = false;
                // The receiver stops and the port closes before the console thread is told to
                // exit. Join then waits for its current Consume call to time out.
                smSerial.StopReceiverMeshLite_New();
                smSerial.CloseSerial();
                smSerial = null;

                _bThreadAlive = false;
                _thConsole.Join();
                _thConsole = null;

                gbSerial.Enabled = true;
                bConnect.Text = "Connect";
                // InitGui rescans the ports and reselects the same index, which is not necessarily
                // the same port name.
                InitGui(cbCOM.SelectedIndex);
                bConnect.Enabled = true;

                //delete AutoComplete data
                sourceAutoComplete_cbHex.Clear();
                // The history lists are emptied because the next connect reloads them from the
                // files. Without this, each connect would add the same entries again.
                cbHex.Items.Clear();
                sourceAutoComplete_cbRcpt.Clear();
                cbRcpt.Items.Clear();
                sourceAutoComplete_cbData.Clear();
                cbData.Items.Clear();
            }


            // The flag is toggled only after either branch completes.
            _bIsConnected = !_bIsConnected;
        }

        /// <summary>
        /// Event handler for cbDisplay to auto scroll as text comes in
        /// </summary>
        private void rtbDisplay_TextChanged(object sender, EventArgs e)
        {
            rtbDisplay.ScrollToCaret();
        }

        private void cbHex_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MessageBox.Show("Not Allowed", "Right Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void MainWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is the same teardown as a disconnect, without resetting the controls. The
            // thread flag is cleared first, then the receiver and port are stopped, then the
            // thread is joined.
            if (_bIsConnected)//if the serail is connected, close it when closing the application
            {
                //stop the cosnole thread
                _bThreadAlive = false;
                smSerial.StopReceiverMeshLite_New();
                smSerial.CloseSerial();
                smSerial = null;

                _thConsole.Join();

            }
        }

        private void rbNewProtocol_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNewProtocol.Checked)
                _bIsStuffed = true;
            else
                _bIsStuffed = false;
        }

        private void bConfigWizard_Click(object sender, EventArgs e)
        {
            // Only if connected to the mesh using the rs232
            if (smSerial != null)
            {
                // The wizard uses this same smSerial. The main form stays disabled until
                // WizardClosed re-enables it.
                _cwWiz = new ConfigWizardMeshLite(smSerial);
                _cwWiz.WizardClosed += new EventHandler(cwWiz_WizardClosed);
                _cwWiz.ATO_Command_Sent += new EventHandler(cwWiz_ATOCommandSent);

                this.Enabled = false;
                _cwWiz.Show();
            }
        }

        /// <summary>
        /// Event handler for getting back in focus after wizard closed
        /// </summary>
        private void cwWiz_WizardClosed(object sender, EventArgs e)
        {
            _cwWiz = null;
            this.Enabled = true;
            this.Activate();
        }

        private void netDiscWinML_DiscoveryClosed(object sender, EventArgs e)
        {
            _netDiscWinML = null;
            this.Enabled = true;
            bStartDiscovery.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// Event handler for getting back in focus after ATO command sent
        /// </summary>
        private void cwWiz_ATOCommandSent(object sender, EventArgs e)
        {
            // Once the wizard reports the ATO command, the connection is torn down like a manual
            // disconnect, and the user must connect again.
            if (_bIsConnected)//if the serail is connected, close it after the ATO command is sent
            {
                //stop the cosnole thread
                _bThreadAlive = false;
                smSerial.StopReceiverMeshLite_New();
                smSerial.CloseSerial();
                smSerial = null;

                _thConsole.Join();
                _thConsole = null;

                gbRawCommand.Enabled = false;
                gbSerial.Enabled = true;
                bConnect.Text = "Connect";
                InitGui(cbCOM.SelectedIndex);
                bConnect.Enabled = true;
                _bIsConnected = false;
                MessageBox.Show("After ATO command you need to reconnect to the module", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void gbRawCommand_EnabledChanged(object sender, EventArgs e)
        {
            // While commands are enabled, Enter sends and Escape clicks bConnect, which
            // disconnects. Otherwise Enter clicks bConnect.
            if (gbRawCommand.Enabled == true)
            {
                this.AcceptButton = bSend;
                this.ActiveControl = bSend;
                this.CancelButton = bConnect;
            }
            else
            {
                this.CancelButton = null;
                this.ActiveControl = bConnect;
                this.AcceptButton = bConnect;
            }
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbType.Text)
            {
                case "DATA":
                case "HAYES":
                    cbData.Visible = true;
                    label5.Visible = true;
                    label5.Refresh();
                    label5.Text = "Data";
                    cbIOAccess.Visible = false;

                    gbOnOffX.Visible = false;
                    gb3.Visible = false;
                    gb4.Visible = false;
                    gb5.Visible = false;
                    gb6.Visible = false;
                    gb7.Visible = false;
                    gb8.Visible = false;
                    gb9.Visible = false;
                    break;

                case "IO":
                    MessageBox.Show("WARNING: Telemetry is managed only for NEX0 platform", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cbData.Visible = false;
                    label5.Visible = true;
                    label5.Refresh();
                    label5.Text = "IO Access";
                    cbIOAccess.Visible = true;
                    cbIOAccess.SelectedIndex = 0;

                    gbOnOffX.Visible = false;
                    gb3.Visible = false;
                    gb4.Visible = false;
                    gb5.Visible = false;
                    gb6.Visible = false;
                    gb7.Visible = false;
                    gb8.Visible = false;
                    gb9.Visible = false;
                    break;

                case "PING":
                    cbData.Visible = false;
                    label5.Visible = false;
                    cbIOAccess.Visible = false;

                    gbOnOffX.Visible = false;
                    gb3.Visible = false;
                    gb4.Visible = false;
                    gb5.Visible = false;
                    gb6.Visible = false;
                    gb7.Visible = false;
                    gb8.Visible = false;
                    gb9.Visible = false;
                    break;
            }
        }

        private void cbIOAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbIOAccess.Text)
            {
                case "Read Dig.":
                case "Read An.":
                    gbOnOffX.Visible = false;
                    gb3.Visible = false;
                    gb4.Visible = false;
                    gb5.Visible = false;
                    gb6.Visible = false;
                    gb7.Visible = false;
                    gb8.Visible = false;
                    gb9.Visible = false;
                    break;

                case "Write Dig.":
                    gbOnOffX.Visible = true;
                    gb3.Visible = true;
                    gb4.Visible = true;
                    gb5.Visible = true;
                    gb6.Visible = true;
                    gb7.Visible = true;
                    gb8.Visible = true;
                    gb9.Visible = true;
                    // Every pin starts at "x", which leaves it out of both masks in bSend_Click.
                    // Nothing changes on the board until a pin is set on or off.
                    rb3x.Checked = true;
                    rb4x.Checked = true;
                    rb5x.Checked = true;
                    rb6x.Checked = true;
                    rb7x.Checked = true;
                    rb8x.Checked = true;
                    rb9x.Checked = true;
                    break;
            }
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            if (_bIsASCII)
            {
                // An ASCII frame is the command code in byte 0, the recipient in bytes 1 and 2,
                // then the payload, then 13 as terminator. DATA and HAYES need 4 + data length
                // bytes: "HI" to "01" gives 101, '0', '1', 'H', 'I', 13.
                byte[] byCommand;
                switch (cbType.Text)
                {
                    case "DATA":
                        byCommand = new byte[4 + cbData.Text.Length];
                        byCommand[0] = 101;
                        break;
                    case "HAYES":
                        byCommand = new byte[4 + cbData.Text.Length];
                        byCommand[0] = 109;
                        break;
                    case "IO":
                        switch (cbIOAccess.Text)
                        {
                            case "Read Dig.":
                                byCommand = new byte[5];
                                byCommand[0] = 104;
                                break;
                            case "Read An.":
                                byCommand = new byte[5];
                                byCommand[0] = 104;
                                break;
                            case "Write Dig.":
                                byCommand = new byte[7];
                                byCommand[0] = 104;
                                break;
                            default:
                                return;
                        }
                        break;
                    case "PING":
                        byCommand = new byte[4];
                        byCommand[0] = 106;
                        break;
                    default:
                        return;
                }

                // The recipient must be exactly two characters or the literal "COORD"
                // (cbRcpt.MaxLength is 5). "COORD" is sent as 255, 255.
                if ((cbRcpt.Text.Length < 2) || ((cbRcpt.Text.Length > 2) && (cbRcpt.Text != "COORD")))
                {
                    MessageBox.Show("Error detected in recipient field", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (cbRcpt.Text == "COORD")
                {
                    byCommand[1] = 255;
                    byCommand[2] = 255;
                }
                else
                {
                    // Code page 1252 is single-byte, so each of the two characters becomes one
                    // byte.
                    byte[] twoBytes = Encoding.GetEncoding(1252).GetBytes(cbRcpt.Text);
                    Buffer.BlockCopy(twoBytes, 0, byCommand, 1, 2);
                }

                switch (cbType.Text)
                {
                    case "PING":
                        byCommand[3] = 13;
                        break;
                    case "IO":
                        //the IO access command needs special management if we're communicating with an E-NC board 
                        //because it does not support the telemetry, thus we need to use the version numbers
                        //in order to make the difference
                        byte[] twoBytesForReading = { byCommand[1], byCommand[2] };
                        // The version query blocks the UI thread for up to two rounds of ten reads
                        // with a 100 ms timeout, about 2 s in all. Both a 22-character reply and
                        // the 18-dash placeholder are long enough for Substring(9, 2). The
                        // placeholder gives "--", which falls to the default case.
                        string fv = getFirmwareVersion(twoBytesForReading).Substring(9, 2);
                        // Only "GC" and "GD" go on to build the IO command. "DV" shows a warning,
                        // and every other value returns without sending or any message.
                        switch (fv)
                        {
                            case "GC":
                            case "GD":
                                break;
                            case "DV":
                                MessageBox.Show("WARNING: Telemetry is managed only for NEX0 platform", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            default:
                                return;
                        }

                        //now that the firmware has been checked it is possible to understand what kind of command to build
                        switch (cbIOAccess.Text)
                        {
                            case "Read Dig.":
                                byCommand[3] = 1;
                                break;
                            case "Read An.":
                                byCommand[3] = 2;
                                break;
                            case "Write Dig.":
                                byCommand[3] = 3;
                                break;
                            default:
                                return;
                        }
                        break;
                    default:
                        // The array was sized from cbData.Text.Length, which matches the byte
                        // count only because code page 1252 gives one byte per character.
                        // cbData.MaxLength of 660 caps a DATA or HAYES frame at 664 bytes.
                        Buffer.BlockCopy(Encoding.GetEncoding(1252).GetBytes(cbData.Text), 0, byCommand, 3, cbData.Text.Length);
                        byCommand[3 + cbData.Text.Length] = 13;
                        break;
                }

                switch (cbType.Text)
                {
                    case "IO":
                        switch (cbIOAccess.Text)
                        {
                            case "Read Dig.":
                                byCommand[4] = 13;
                                break;
                            case "Read An.":
                                byCommand[4] = 13;
                                break;
                            case "Write Dig.":
                                // Bit n - 3 stands for pin n, from pin 3 = 1 up to pin 9 = 64.
                                // byDigUpdate marks pins set on or off, byDigValue marks only
                                // those set on, and pins left at "x" are in neither. Pin 3 on and
                                // pin 5 off give update 5 and value 1, sent as 104, r1, r2, 3, 5,
                                // 1, 13.
                                byte byDigUpdate = (byte)0;
                                if (rb3on.Checked || rb3off.Checked)
                                    byDigUpdate |= 1;
                                if (rb4on.Checked || rb4off.Checked)
                                    byDigUpdate |= 2;
                                if (rb5on.Checked || rb5off.Checked)
                                    byDigUpdate |= 4;
                                if (rb6on.Checked || rb6off.Checked)
                                    byDigUpdate |= 8;
                                if (rb7on.Checked || rb7off.Checked)
                                    byDigUpdate |= 16;
                                if (rb8on.Checked || rb8off.Checked)
                                    byDigUpdate |= 32;
                                if (rb9on.Checked || rb9off.Checked)
                                    byDigUpdate |= 64;
                                byte byDigValue = (byte)0;
                                if (rb3on.Checked)
                                    byDigValue |= 1;
                                if (rb4on.Checked)
                                    byDigValue |= 2;
                                if (rb5on.Checked)
                                    byDigValue |= 4;
                                if (rb6on.Checked)
                                    byDigValue |= 8;
                                if (rb7on.Checked)
                                    byDigValue |= 16;
                                if (rb8on.Checked)
                                    byDigValue |= 32;
                                if (rb9on.Checked)
                                    byDigValue |= 64;
                                byCommand[4] = byDigUpdate;
                                byCommand[5] = byDigValue;
                                byCommand[6] = 13;
                                break;
                            default:
                                return;
                        }
                        break;
                    default:
                        break;
                }

                // History is recorded before sending and for every command type. cbData.Text is
                // stored even when the field is hidden for IO or PING.
                last_command_cbRcpt = cbRcpt.Text;
                sourceAutoComplete_cbRcpt.AddRange(new string[] { cbRcpt.Text.ToString() });

                //check if exist and store the recipient in non-volatile
                int counter_Rcpt = 0;
                // The file is reread on every send so the duplicate check sees entries written
                // since connect. The loop trims the trailing '\r' as at connect. The last, empty
                // element is then replaced by the new entry, so the array becomes the full updated
                // list.
                String[] strVect_StringBuffer_Rcpt = File.ReadAllText(path_cbRcpt).Split('\n');
                //to avoid the CR (removed due to the split command!)
                for (int i = 0; i < (strVect_StringBuffer_Rcpt.Length - 1); i++)
                {
                    //to avoid the CR, that's why I put the -1 condition!
                    strVect_StringBuffer_Rcpt[i] = strVect_StringBuffer_Rcpt[i].Substring(0, strVect_StringBuffer_Rcpt[i].Length - 1);

                    if (strVect_StringBuffer_Rcpt[i] == cbRcpt.Text)
                    {
                        counter_Rcpt++;
                    }
                }
                if (counter_Rcpt == 0)
                {
                    //add the new name at the end of the list
                    strVect_StringBuffer_Rcpt[strVect_StringBuffer_Rcpt.Length - 1] = cbRcpt.Text;
                    //pass updated list to the autocomplete
                    sourceAutoComplete_cbRcpt.AddRange(strVect_StringBuffer_Rcpt);
                    //load the history of the cbRcpt into a DataSource used by the AutoComplete module
                    cbRcpt.AutoCompleteCustomSource = this.sourceAutoComplete_cbRcpt;
                    //set the AutoComplete mode
                    cbRcpt.AutoCompleteMode = AutoCompleteMode.None;
                    //set the type of AutoComplete as CustomSource
                    cbRcpt.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    //pass updated list to the dropdown menu
                    cbRcpt.Items.Clear();
                    cbRcpt.Items.AddRange(strVect_StringBuffer_Rcpt);
                    //store in non-volatile memory
                    File.AppendAllText(path_cbRcpt, cbRcpt.Text + "\r\n");

                }
                cbRcpt.Text = "";

                last_command_cbData = cbData.Text;
                sourceAutoComplete_cbData.AddRange(new string[] { cbData.Text.ToString() });

                //check if exist and store the data in non-volatile
                int counter_Data = 0;
                String[] strVect_StringBuffer_Data = File.ReadAllText(path_cbData).Split('\n');
                //to avoid the CR (removed due to the split command!)
                for (int i = 0; i < (strVect_StringBuffer_Data.Length - 1); i++)
                {
                    //to avoid the CR, that's why I put the -1 condition!
                    strVect_StringBuffer_Data[i] = strVect_StringBuffer_Data[i].Substring(0, strVect_StringBuffer_Data[i].Length - 1);

                    if (strVect_StringBuffer_Data[i] == cbData.Text)
                    {
                        counter_Data++;
                    }
                }
                if (counter_Data == 0)
                {
                    //add the new name at the end of the list
                    strVect_StringBuffer_Data[strVect_StringBuffer_Data.Length - 1] = cbData.Text;
                    //pass updated list to the autocomplete
                    sourceAutoComplete_cbData.AddRange(strVect_StringBuffer_Data);
                    //load the history of the cbData into a DataSource used by the AutoComplete module
                    cbData.AutoCompleteCustomSource = this.sourceAutoComplete_cbData;
                    //set the AutoComplete mode
                    cbData.AutoCompleteMode = AutoCompleteMode.None;
                    //set the type of AutoComplete as CustomSource
                    cbData.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    //pass updated list to the dropdown menu
                    cbData.Items.Clear();
                    cbData.Items.AddRange(strVect_StringBuffer_Data);
                    //store in non-volatile memory
                    File.AppendAllText(path_cbData, cbData.Text + "\r\n");

                }
                cbData.Text = "";
                // Both fields are cleared before SendData, since the frame has already been built
                // from them.
                smSerial.SendData(byCommand);
            }
            else
            {
                if (cbHex.Text != "")
                {
                    //parse the cbHex.Text to extract the numbers in dec
                    string[] words = cbHex.Text.Split(' ');
                    int count;
                    // A trailing space from the formatter leaves an empty last word, which is not
                    // counted. Each word is parsed in base 16, so a lone final digit is one byte:
                    // "01 A2 F" sends 0x01, 0xA2, 0x0F.
                    if (words[words.Length - 1] == "")
                    {
                        count = words.Length - 1;
                    }
                    else
                    {
                        count = words.Length;
                    }

                    byte[] byCommandHex = new byte[count];

                    //ready the byCommandHex array to be sent
                    for (int i = 0; i < count; i++)
                    {
                        byCommandHex[i] = Convert.ToByte(words[i], 16);
                    }

                    last_command_cbHex = cbHex.Text;
                    //store the previously used commmand in the AutocompleteStringCollection
                    sourceAutoComplete_cbHex.AddRange(new string[] { cbHex.Text.ToString() });

                    //store the string in nonvolatile memory
                    //check if exist
                    int counter = 0;
                    String[] strVect_StringBuffer = File.ReadAllText(path_cbHex).Split('\n');
                    //to avoid the CR (removed due to the split command!)
                    for (int i = 0; i < (strVect_StringBuffer.Length - 1); i++)
                    {
                        //to avoid the CR, that's why I put the -1 condition!
                        strVect_StringBuffer[i] = strVect_StringBuffer[i].Substring(0, strVect_StringBuffer[i].Length - 1);

                        if (strVect_StringBuffer[i] == cbHex.Text)
                        {
                            counter++;
                        }
                    }
                    if (counter == 0)
                    {
                        //add the new name at the end of the list
                        strVect_StringBuffer[strVect_StringBuffer.Length - 1] = cbHex.Text;

                        //modify that strings adding bytemask spacers and filling
                        for (int h = 0; h < (strVect_StringBuffer.Length - 1); h++)
                        {
                            // Stored entries are re-spaced for display. The last element, the new
                            // entry, is skipped because cbHex.Text is already spaced.
                            strVect_StringBuffer[h] = strVect_StringBuffer[h].Replace(" ", "");
                            for (int i = 0; i <= strVect_StringBuffer[h].Length; i++)
                            {
                                if (i != 0 && i % 3 == 2)
                                {
                                    strVect_StringBuffer[h] = strVect_StringBuffer[h].Insert(i, " ");
                                }
                            }
                        }


                        //pass updated list to the autocomplete
                        sourceAutoComplete_cbHex.AddRange(strVect_StringBuffer);
                        //load the history of the cbHex into a DataSource used by the AutoComplete module
                        cbHex.AutoCompleteCustomSource = this.sourceAutoComplete_cbHex;
                        //set the AutoComplete mode
                        cbHex.AutoCompleteMode = AutoCompleteMode.Suggest;
                        //set the type of AutoComplete as CustomSource
                        cbHex.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        //pass updated list to the dropdown menu
                        cbHex.Items.Clear();
                        cbHex.Items.AddRange(strVect_StringBuffer);
                        //store in non-volatile memory
                        File.AppendAllText(path_cbHex, cbHex.Text + "\r\n");
                    }
                    cbHex.Text = "";
                    smSerial.SendData(byCommandHex);
                }
            }

        }
        /// <summary>
        /// Quick method getting the cluster based firmware version of a board
        /// </summary>
        /// <param name="deviceId">Device ID as returned by the config wizard or the discovery</param>
        /// <returns>Returns the seria-reported version number</returns>
        private string getFirmwareVersion(byte[] deviceId)
        {
            // The query carries the two recipient bytes, uses the same first byte as a HAYES
            // command and ends in 13. A reply counts only if it is 22 characters long and contains
            // "n"; other messages are skipped but still use up one of the ten reads. A reply
            // containing "ERROR", or ten reads without a match, triggers one resend. If that also
            // fails, the placeholder is returned.
            string theReturn;
            byte[] byCommandReadID = new byte[8];
            Boolean done = false;
            int tentatives = 10;
            theReturn = "------------------";
            byCommandReadID[0] = 109;
            byCommandReadID[1] = deviceId[0];
            byCommandReadID[2] = deviceId[1];
            byCommandReadID[3] = 65;
            byCommandReadID[4] = 84;
            byCommandReadID[5] = 47;
            byCommandReadID[6] = 86;
            byCommandReadID[7] = 13;

            lock (_queueLock)
            {
                smSerial.SendData(byCommandReadID);
                for (int i = 0; i < tentatives; i++)
                {
                    theReturn = (string)mgwqQueue.Consume(100);
                    if (theReturn != null)
                    {
                        if (theReturn.Contains("ERROR"))
                        {
                            theReturn = "------------------";
                            done = false;
                            break;
                        }
                        else if (!(theReturn.Contains("n")) || (theReturn.Length != 22))//not match answer
                        {
                            continue;
                        }
                        else//actual answer
                        {
                            done = true;
                            break;
                        }
                    }
                    // This is reached when Consume returns null, and it restores the placeholder.
                    theReturn = "------------------";
                }
                if (!done)
                {
                    //try one more get
                    smSerial.SendData(byCommandReadID);
                    for (int i = 0; i < tentatives; i++)
                    {
                        theReturn = (string)mgwqQueue.Consume(100);
                        if (theReturn != null)
                        {
                            if (theReturn.Contains("ERROR"))
                            {
                                theReturn = "------------------";
                                done = false;
                                break;
                            }

                            if (!(theReturn.Contains("n")) || (theReturn.Length != 22))//not match answer
                            {
                                continue;
                            }
                            else//actual answer
                            {
                                done = true;
                                break;
                            }

                        }
                        theReturn = "------------------";
                    }
                }
            }

            return done ? theReturn : "------------------";
        }


        private void smSerial_ErrorSerial(object sender, EventArgs e)
        {
            // The event args are cast to SerialEventErrorArgs. Only OPEN_ERR resets the controls
            // to the disconnected state.
            SerialEventErrorArgs args = (SerialEventErrorArgs)e;

            MessageBox.Show(args.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (args.ErrCode == SerielErrorCode.OPEN_ERR)
            {
                gbRawCommand.Enabled = false;
                gbSerial.Enabled = true;
                bConnect.Text = "Connect";
                InitGui(cbCOM.SelectedIndex);
                bConnect.Enabled = true;

            }
        }

        private void ConsoleThread()
        {
            while (_bThreadAlive)
            {
                // Both this loop and getFirmwareVersion consume from the same queue under a shared
                // lock, so while a version query runs only it consumes, and a reply taken there
                // never reaches the log. The 300 ms timeout lets the loop notice _bThreadAlive
                // going false, so Join on disconnect waits about one timeout.
                string pText;
                lock (_queueLock)
                {
                    pText = (String)mgwqQueue.Consume(300);
                }
                if (pText != null)
                {
                    //display the received frame
                    this.WriteFrame(pText);
                }
            }
        }

        // Console
        private void smSerial_FrameReceivedConsole(object sender, EventArgs e)
        {
            SerialFrameReceived args = (SerialFrameReceived)e;

            // Each received frame is queued twice, ASCII form first and BCD form second. The log
            // therefore shows two lines per frame, and a consumer that counts queue items counts
            // each frame twice.
            mgwqQueue.Produce(args.MessageASCII);
            mgwqQueue.Produce(args.MessageBCD);
        }

        //invokation of this method is necessary since the received frame is read from an
        //independent thread and this calls the associated form for writing the text
        private delegate void SetText(string pText, RichTextBox pRtb);
        private void SetRichTextBoxText(string pText, RichTextBox pRtb)
        {
            //if async call required
            if (pRtb.InvokeRequired)
            {
                SetText d = new SetText(SetRichTextBoxText);
                try
                {
                    // BeginInvoke queues the append on the UI thread without waiting for it.
                    // Exceptions from queuing the call are swallowed here, such as one raised
                    // after the form is disposed while closing.
                    this.BeginInvoke(d, new object[] { pText, pRtb });
                }
                catch { }
            }
            else
            {
                //dynamically change color and font effect for the received messages
                Font f = new Font("Courier New", 12, FontStyle.Regular);
                pRtb.SelectionFont = f;
                pRtb.SelectionColor = Color.White;

                // Lines are wrapped at 39 characters, and the remainder goes back through
                // WriteFrame. A 100-character frame prints as 39, 39 and 22 characters.
                if (pText.Length > 39)
                {
                    char[] firstPart;
                    char[] secondPart;
                    firstPart = new char[39];
                    secondPart = new char[pText.Length - 39];

                    pText.CopyTo(0, firstPart, 0, 39);
                    pText.CopyTo(39, secondPart, 0, pText.Length - 39);

                    string stringFirstPart = new string(firstPart);
                    string stringSecondPart = new string(secondPart);

                    pRtb.AppendText(stringFirstPart + Environment.NewLine);
                    WriteFrame(stringSecondPart);
                }
                else
                {
                    pRtb.AppendText(pText);
                    pRtb.AppendText(Environment.NewLine);
                }

            }
        }

        private void WriteFrame(string pText)
        {
            SetRichTextBoxText(pText, rtbDisplay);
        }

        private void bStartDiscovery_Click(object sender, EventArgs e)
        {
            if (smSerial != null)
            {
                // The discovery window uses this same smSerial. The main form stays disabled until
                // NetDiscoveryWinClosed re-enables it.
                _netDiscWinML = new TopologyDiscoveryMLWin(smSerial);
                _netDiscWinML.NetDiscoveryWinClosed += new EventHandler(netDiscWinML_DiscoveryClosed);

                bConfigWizard.Enabled = true;
                bConnect.Enabled = true;
                bStartDiscovery.Enabled = false;
                this.Enabled = false;
                _netDiscWinML.Show();
            }
            else
            {
                MessageBox.Show("Serial Closed... Please Connect to the module!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bClear_Click(object sender, EventArgs e)
        {
            rtbDisplay.Clear();
            // The log restarts with the same timestamp header that is written on connect.
            rtbDisplay.AppendText(DateTime.Now.ToString() + "\n\n");
        }

        private void bLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "rtf files (*.rtf)|*.rtf";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = "Load the Log file from a .rtf formatted file";

            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    rtbDisplay.Clear();
                    FileInfo theSourceFile = new FileInfo(openFileDialog1.FileName);
                    StreamReader reader = new StreamReader(theSourceFile.DirectoryName + "\\" + theSourceFile.Name);

                    // The file's content is appended as plain text, so any RTF markup it holds is
                    // shown as text.
                    rtbDisplay.AppendText(reader.ReadToEnd());
                    reader.Close();
                }
            }
            catch
            {
                MessageBox.Show("Opening log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void bSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = ".RTF files (*.RTF)|*.RTF";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Save the command log in a .RTF formatted file";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FileInfo theSourceFile = new FileInfo(saveFileDialog1.FileName);
                string theDirectory = theSourceFile.DirectoryName;
                string theFileName = theSourceFile.Name;
                string filePath = theDirectory + "\\" + theFileName;
                // This saves rtbDisplay.Text, which is plain text without colours or fonts, even
                // though the dialog offers .RTF.
                CreateTextFile(filePath, rtbDisplay.Text.ToString());
            }
        }

        public void CreateTextFile(string fileName, string textToAdd)
        {
            StreamWriter sw = new StreamWriter(fileName);
            sw.Write(textToAdd);
            sw.Flush();
            sw.Close();
        }

        private void cbRcpt_MouseHover(object sender, EventArgs e)
        {
            // A new ToolTip is created on every hover and is shown for 3000 ms.
            ToolTip tp = new ToolTip();
            tp.AutoPopDelay = 3000;
            tp.Show("if the module is in configuration mode put Recipient = 00. If the module is in operative mode put the actual ASCII ClientID of the module", (ComboBox)sender, 3000);
        }
        #endregion    

    }
}
