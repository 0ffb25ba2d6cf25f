/*
 * Runs a WinForms console for a serial module. The user can connect through SerialMgr, send free
 * commands typed as text or as space-separated hex bytes, and watch the frames that come back.
 * Each received frame arrives as a SerialMgr event, is pushed into the singleton
 * MainGuiWindowQueueMBus, is drained by a background console thread and is marshalled back to the
 * UI with BeginInvoke. Connect builds the SerialMgr and starts that thread before it opens the
 * port. Disconnect, closing the form and a wizard's ATO event tear these down again, always
 * clearing the alive flag before joining the thread. Sent commands are kept per mode in text files
 * under the startup folder and fed to each combo box's autocomplete list, while the configuration
 * wizards and the RSSI window share the same SerialMgr and report back through events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using Common.CommissioningInterfaces;
using Common.CommissioningSerialManager;
using Common.CommissioningConstants;
using Common.EventArguments;
using Common.CustomQueues.ProducerConsumer.Queues;


namespace MBusCommissioning
{
    public partial class MBusCommissioningMain : Form, ICommitSerialView, ICommitView
    {
        /// <summary>
        /// Builds only the designer controls; ports, queues, the tooltip and the console thread are
        /// set up later in MainWin_Load.
        /// </summary>
        public MBusCommissioningMain()
        {
            InitializeComponent();
        }
        #region Variables
        /// <summary>
        /// Has the same signature as SetRichTextBoxText, so that method can re-post itself to the
        /// UI thread through BeginInvoke.
        /// </summary>
        private delegate void SetText(string pText, RichTextBox pRtb); 

        /// <summary>
        /// Serial settings exposed through the public read-only properties below. bConnect_Click
        /// fills _strBaud, _strCom and _strPart from the combo boxes just before it builds a
        /// SerialMgr with this form as its argument.
        /// </summary>
        private string _strCom,
                                    _strBaud,
                                    _strParity,
                                    _strStopBits,
                                    _strFlowControl_2,
                                    _strNDataBits,
                                    _strPart;

        private bool _bFlowControl;//(False)=none, (True)=Enable
        private bool _bSleepMod;//(False)=no sleep, (True)=sleep
        /// <summary>
        /// bSend_Click reads cbData when this is true and cbHex when it is false; InitGui and the
        /// two radio button handlers keep it in step with rbASCII.
        /// </summary>
        private bool _bIsASCII;//(true)=ASCII, (false)=HEX

        /// <summary>
        /// Refilled from SerialPort.GetPortNames on every InitGui call, so ports plugged in later
        /// show up after the next reset of the form.
        /// </summary>
        private string[] _strSerialPortArray;
        /// <summary>
        /// Set true only when bConnect_Click reaches its end on the connect branch; an early return
        /// after a failed open leaves it false.
        /// </summary>
        private bool _bIsConnected;
        /// <summary>
        /// Created anew on each Connect and set to null on every teardown path; handlers that use
        /// it run only while the raw command area is enabled.
        /// </summary>
        private SerialMgr smSerial;
        /// <summary>
        /// Non-null while a wizard window is open; cwWiz_WizardClosed sets it back to null.
        /// </summary>
        private ConfigWizardMBus _cwWiz;
        private ConfigWizardMBusP5ModQ _cwWizP5ModQ;

        /// <summary>
        /// Both queues are process-wide singletons from Instance: serial event handlers produce
        /// into them and ConsoleThread and GetRSSIThread consume from them.
        /// </summary>
        private MainGuiWindowQueueMBus mgwqQueue;
        private RSSIQueueMBus rSSIQueue;

        /// <summary>
        /// Loop condition of ConsoleThread; teardown code clears it before Join, so the loop ends
        /// within one 300 ms Consume wait.
        /// </summary>
        private bool _bThreadAlive;
        /// <summary>
        /// Holds the thread that drains mgwqQueue; a Thread object can be started only once, so
        /// each Connect replaces it with a fresh one.
        /// </summary>
        private Thread _thConsole;

        //Variabili per cbHex
        private string undo_cbHex = null;


        /// <summary>
        /// Non-null while the RSSI window is open; MainWin_FormClosing refuses to close the main
        /// form in that state.
        /// </summary>
        private MBusGetRSSI _getRSSIForm = null;
        /// <summary>
        /// Loop flag for GetRSSIThread, cleared in _getRSSIForm_GetRSSIClosed before that thread is
        /// joined.
        /// </summary>
        private bool _bThreadRSSIAlive;
        private Thread _thGetRSSI;

        /// <summary>
        /// Shared tooltip for button hints; its display time is set per call in
        /// GenericButton_MouseHover.
        /// </summary>
        private ToolTip ttHelp;

        #endregion

        #region EventHandler Main

        /// <summary>
        /// Runs once when the form loads: it resets the controls, picks up the singleton queues and
        /// prepares an unstarted console thread.
        /// </summary>
        private void MainWin_Load(object sender, EventArgs e)
        {
            Icon = ZentaNex.Properties.Resources.JalvemexIco;
            // Index 4 of cbBaud is 19200, the default named in the Connect tooltip. Index 0 for
            // port and protocol picks the first entry. A ComboBox rejects an index past its items,
            // so InitGui limits the port index to the ports found.
            InitGui(0, 4, 0);
            // The form starts disconnected; bConnect_Click uses this flag to choose between its
            // connect and disconnect branches.
            _bIsConnected = false;
            mgwqQueue = MainGuiWindowQueueMBus.Instance;
            rSSIQueue = RSSIQueueMBus.Instance;
            _bThreadAlive = false;
            // This thread is never started; bConnect_Click creates and starts a new one on each
            // Connect.
            _thConsole = new Thread(new ThreadStart(ConsoleThread));
            ttHelp = new ToolTip();
            ttHelp.AutoPopDelay = 1000; //The tooltip will show for 1000 millisecods

            CenterToScreen();
        }
        //METODO CHIAMATO Ó DallÕapertura della ÆÆmaschera
        private void InitGui(int com, int serialbaudrate, int part)
        {
            // Puts every control into the disconnected layout: serial and protocol boxes open,
            // command area and log buttons locked, ASCII mode selected. The three arguments are
            // indices into cbCOM, cbBaud and cbPart, so a teardown can keep the user's choices.
            this.gbRawCommand.Enabled = false;
            this.gbSerial.Enabled = true;
            this.gbPart.Enabled = true;
            this.bSave.Enabled = false;
            this.bLoad.Enabled = false;
            this.bClear.Enabled = false;
            this._bIsASCII = true;
            this.rbASCII.Checked = true;
            this.rbHex.Checked = false;
            this.gbAscii.Enabled = true;
            this.gbHex.Enabled = false;
            this.cbCOM.Items.Clear();
            // Ports are listed again on each call; cbCOM is Sorted, so index 0 is the first name
            // in sorted order rather than the first one returned here.
            this._strSerialPortArray = SerialPort.GetPortNames();
            this.cbCOM.Items.AddRange(_strSerialPortArray);
            // With no ports, Count - 1 is -1 and the combo box is left with no selection.
            this.cbCOM.SelectedIndex = Math.Min(com, this.cbCOM.Items.Count - 1);
            this.cbPart.SelectedIndex = part;
            this.cbBaud.SelectedIndex = serialbaudrate;
            // Setting cbHex.Text to empty raises cbHex_TextChanged, which does nothing for an
            // empty string because neither of its branches matches.
            this.cbData.Text = "";
            this.cbHex.Text = "";
            this.rtbDisplay.ResetText();
            this.bConfigWizard.Enabled = false;
            
        }
        #endregion
        #region Properties Main
        /// <summary>
        /// Read-only settings for SerialMgr; they keep their last connected values and are null or
        /// false before the first Connect.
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
        public string Part
        {
            get { return _strPart; }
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
        #endregion

        #region Raw Command

        //Variabili per cbHex
        private System.Windows.Forms.AutoCompleteStringCollection sourceAutoComplete_cbHex = new AutoCompleteStringCollection();
        /// <summary>
        /// Full path of the hex history file, set in bConnect_Click; bSend_Click reads and appends
        /// to it, and that button works only after Connect has set this path.
        /// </summary>
        private string path_cbHex;
        /// <summary>
        /// Last hex command sent; Ctrl+Up in cbHex_KeyUp puts it back into the box.
        /// </summary>
        private string last_command_cbHex;
        /// <summary>
        /// Set by cbHex_KeyPress to '\b' for backspace and to ' ' otherwise; cbHex_TextChanged,
        /// which runs after the key press, reads it to decide how far to move the caret.
        /// </summary>
        private char charInserted;

        //Variabili per cbData
        private System.Windows.Forms.AutoCompleteStringCollection sourceAutoComplete_cbData = new AutoCompleteStringCollection();
        /// <summary>
        /// Same role as path_cbHex, for the ASCII history file in the same folder.
        /// </summary>
        private string path_cbData;
        private string last_command_cbData;

        /// <summary>
        /// Keeps cbHex in the form "AB CD EF ", with a space after each pair of hex digits. An edit
        /// before the end of the text is regrouped and the caret moved; typing at the end only
        /// appends a space when a pair completes.
        /// </summary>
        private void cbHex_TextChanged(object sender, EventArgs e)
        {
            //Se la tendina è editabile a piacimento
            if (cbHex.SelectionStart < cbHex.Text.Length)
            {
                // The handler is detached so that setting Text below does not raise it again; it
                // is attached once more after the caret has been placed.
                cbHex.TextChanged -= new EventHandler(cbHex_TextChanged);

                int selectionStart = cbHex.SelectionStart;
                string text = cbHex.Text;

                // Spaces are stripped and put back at every index that is 2 mod 3. Because the
                // loop runs to k <= Length, a full last pair gets a trailing space: "ABCD" becomes
                // "AB CD " and "ABC" becomes "AB C".
                text = text.Replace(" ", "");
                for (int k = 0; k <= text.Length; k++)
                {
                    if (k != 0 && k % 3 == 2)
                    {
                        text = text.Insert(k, " ");
                    }
                }
                cbHex.Text = text;

                if (charInserted != '\b')
                {
                    // selectionStart is the caret position after the edit. When it falls at 2 mod
                    // 3, a space has just been inserted there, so the caret skips over it: typing
                    // 'E' at 1 in "AB CD " gives "AEB CD " with the caret at 2, which regroups to
                    // "AE BC D" with the caret at 3.
                    if (selectionStart != 0 && selectionStart % 3 == 2)
                    {
                        cbHex.SelectionStart = selectionStart + 1;
                    }
                    else if ((selectionStart - 1) != 0 && (selectionStart - 1) % 3 == 2)
                    {
                        cbHex.SelectionStart = selectionStart + 1;
                    }
                    else
                    {
                        cbHex.SelectionStart = selectionStart;
                    }
                }
                else
                {
                    // After a backspace only the 2 mod 3 case shifts the caret, so deleting does
                    // not push it forward past a digit.
                    if (selectionStart != 0 && selectionStart % 3 == 2)
                    {
                        cbHex.SelectionStart = selectionStart + 1;
                    }
                    else
                    {
                        cbHex.SelectionStart = selectionStart;
                    }
                }

                cbHex.TextChanged += new EventHandler(cbHex_TextChanged);
            }

           
            //altrimenti
            else
            {
                //Finchè scrivo
                if ((cbHex.Text.Length % 3 == 2) && (cbHex.Text.Length > 0))
                {
                    cbHex.TextChanged -= new EventHandler(cbHex_TextChanged);

                    cbHex.Text += ' ';

                    cbHex.Select(cbHex.Text.Length, 0);

                    cbHex.TextChanged += new EventHandler(cbHex_TextChanged);
                }

                
            }
        }

        /// <summary>
        /// Whitelist of key codes for the hex box. Any other key gets SuppressKeyPress, so no
        /// KeyPress reaches cbHex_KeyPress for it. Delete, V and Z are not in the list; cbHex_KeyUp
        /// handles Delete, Ctrl+V and Ctrl+Z itself.
        /// </summary>
        private void cbHex_KeyDown(object sender, KeyEventArgs e)
        {
            Keys[] allowedKeys = {
                                     Keys.Shift, Keys.Control,
                                     Keys.Left, Keys.Up, Keys.Right, Keys.Down,
                                     Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9, 
                                     Keys.NumPad0, Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9,
                                     Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F,
                                     Keys.Back, Keys.X, 
                                     Keys.Home, Keys.End
                                 };
            // The list is rebuilt on every key press and searched linearly, which is enough for a
            // few dozen entries.
            List<Keys> allowed = new List<Keys>(allowedKeys);

            Keys key = e.KeyCode;
            if (!allowed.Contains(key))
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Supplies the clipboard, undo, delete and recall shortcuts for the hex box when the key
        /// is released. Each branch that edits the text first copies it to undo_cbHex, so Ctrl+Z
        /// restores exactly one step.
        /// </summary>
        private void cbHex_KeyUp(object sender, KeyEventArgs e) 
        {
            //Se è stato premuto CTRL + C
            if (e.KeyData == (Keys.C | Keys.Control))
            {
                // Copies the selection as shown, spaces included.
                Clipboard.SetData(DataFormats.Text, cbHex.SelectedText);
                e.Handled = true;
            }

            //Se è stato premuto CTRL + X
            if (e.KeyData == (Keys.X | Keys.Control))
            {
                // Cut removes the selection and regroups what is left. This loop stops at k <
                // Length, so no trailing space is added after a full last pair: "ABCD" becomes "AB
                // CD", not "AB CD ".
                undo_cbHex = cbHex.Text;//Memorizzo il testo appena eliminato per la successiva CTRL + Z
                int selectionStart = cbHex.SelectionStart;

                Clipboard.SetData(DataFormats.Text, cbHex.SelectedText);
                string text = cbHex.Text;
                text = text.Remove(cbHex.SelectionStart, cbHex.SelectedText.Length);

                text = text.Replace(" ", "");
                for (int k = 0; k < text.Length; k++)
                {
                    if (k != 0 && k % 3 == 2)
                    {
                        text = text.Insert(k, " ");
                    }
                }
                cbHex.Text = text;
                cbHex.SelectionStart = selectionStart;

                e.Handled = true;
            }

            //Se è stato premuto CTRL + V
            if (e.KeyData == (Keys.V | Keys.Control))
            {
                undo_cbHex = cbHex.Text;//Memorizzo il testo originale per la successiva CTRL + Z
                int selectionStart = cbHex.SelectionStart;

                string text = cbHex.Text;
                // Clipboard text is first reduced to hex digits by pasteFilter and inserted at the
                // caret, then everything is regrouped; the caret goes back to where the paste
                // began, not to its end.
                text = text.Insert(cbHex.SelectionStart, pasteFilter(Clipboard.GetText()));

                text = text.Replace(" ", "");
                for (int k = 0; k < text.Length; k++)
                {
                    if (k != 0 && k % 3 == 2)
                    {
                        text = text.Insert(k, " ");
                    }
                }
                cbHex.Text = text;
                cbHex.SelectionStart = selectionStart;

                e.Handled = true;
            }

            //Se è stato premuto CTRL + A
            if (e.KeyData == (Keys.A | Keys.Control))
            {
                cbHex.SelectAll();

                e.Handled = true;
            }

            //Se è stato premuto CTRL + Z
            if (e.KeyData == (Keys.Z | Keys.Control))
            {
                // Single-level undo: whatever the last edit saved is put back, and the caret moves
                // to the end.
                cbHex.Text = undo_cbHex;
                cbHex.SelectionStart = cbHex.Text.Length;

                e.Handled = true;
            }

            //Se è stato premuto CANC
            if (e.KeyData == (Keys.Delete))
            {
                //Se non c'è stata selezione e siamo nel mezzo -> eliminazione di un carattere e uno spazio
                if (cbHex.SelectedText.Length == 0 && cbHex.Text.Length > 0 && cbHex.SelectionStart < cbHex.Text.Length)
                {
                    undo_cbHex = cbHex.Text;//Memorizzo il testo originale per la successiva CTRL + Z
                    int selectionStart = cbHex.SelectionStart;
                    string text = cbHex.Text;
                    text = text.Remove(cbHex.SelectionStart, 1);

                    text = text.Replace(" ", "");
                    for (int k = 0; k <= text.Length; k++)
                    {
                        if (k != 0 && k % 3 == 2)
                        {
                            text = text.Insert(k, " ");
                        }
                    }

                    cbHex.Text = text;
                    cbHex.SelectionStart = selectionStart;
                    e.Handled = true;
                }
                //Altrimenti è un canc di una selezione
                else
                {
                    //Se siamo alla fine e l'ultimo carattere non è un carattere ma uno spazio(in tal caso nn si fa nulla)
                    if (cbHex.SelectionStart == cbHex.Text.Length - 1 && cbHex.Text.Length % 3 == 0)
                    {
                        undo_cbHex = cbHex.Text;//Memorizzo il testo originale per la successiva CTRL + Z
                        int selectionStart = cbHex.SelectionStart;
                        cbHex.Text = cbHex.Text.Remove(cbHex.Text.Length - 2);
                        cbHex.Select(cbHex.Text.Length, 0);
                        cbHex.SelectionStart = selectionStart;
                        e.Handled = true;
                    }
                    //Altrimenti è un normale canc con selezione
                    else
                    {
                        // Removes the selected characters and regroups. With no selection and the
                        // caret at the end, Remove takes zero characters and only the regrouping
                        // runs.
                        undo_cbHex = cbHex.Text;//Memorizzo il testo originale per la successiva CTRL + Z
                        int selectionStart = cbHex.SelectionStart;
                        string text = cbHex.Text;
                        text = text.Remove(cbHex.SelectionStart, cbHex.SelectedText.Length);

                        text = text.Replace(" ", "");
                        for (int k = 0; k <= text.Length; k++)
                        {
                            if (k != 0 && k % 3 == 2)
                            {
                                text = text.Insert(k, " ");
                            }
                        }
                        cbHex.Text = text;
                        cbHex.SelectionStart = selectionStart;
                        e.Handled = true;
                    }


                }
            }

            //Se è stato premuto CTRL + RIGHT_CLICK + MIDDLE_CLICK + SPACE
            if (e.KeyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Control))
            {
                cbHex.Text = last_command_cbHex;
                cbHex.SelectionStart = cbHex.Text.Length;

                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps only the characters 0-9, A-F and a-f. Every other character is turned into 'x' and
        /// all 'x' are removed at the end; since 'x' itself is not allowed, a pasted "0x1F;"
        /// becomes "01F".
        /// </summary>
        private string pasteFilter(string stringToPaste)
        {
            char[] allowedKeys = {
                                    'A','B','C','D','E','F',
                                    'a','b','c','d','e','f',
                                    '0','1','2','3','4','5','6','7','8','9'
                                };


            List<char> allowed = new List<char>(allowedKeys);

            char[] textToDeleteArray = stringToPaste.ToCharArray();
            stringToPaste = "";
            //Scorro ogni carattere della stringa
            for (int k = 0; k < textToDeleteArray.Length; k++)
            {
                if (!allowed.Contains(textToDeleteArray[k]))
                {
                    textToDeleteArray[k] = 'x';
                }
                stringToPaste += textToDeleteArray[k].ToString();
            }


            return stringToPaste.Replace("x", "");
        }

        /// <summary>
        /// Lets only hex digits and backspace type into cbHex, setting e.Handled for everything
        /// else. undo_cbHex is saved on every key press, including rejected ones.
        /// </summary>
        private void cbHex_KeyPress(object sender, KeyPressEventArgs e)
        {
            charInserted = ' ';
            undo_cbHex = cbHex.Text;//Memorizzo il testo originale per la successiva CTRL + Z


            char[] allowedKeys = {
                                    'A','B','C','D','E','F',
                                    'a','b','c','d','e','f',
                                    '0','1','2','3','4','5','6','7','8','9',
                                    '\b'
                                };


            List<char> allowed = new List<char>(allowedKeys);

            if (allowed.Contains(e.KeyChar))
            {
                //Se ho premuto il backspace
                if (e.KeyChar == '\b')
                {
                    // Marks a backspace for cbHex_TextChanged; when this method sets Text
                    // directly, that handler runs with the mark already in place.
                    charInserted = '\b';
                    //Se ho almeno un "carattere+spazio" e sono spostato "sul primo carattere"
                    if ((cbHex.Text.Length > 0) && cbHex.SelectionStart > 0)
                    {
                        //Se ho il cursore alla fine col testo che termina con uno spazio
                        if ((cbHex.SelectionStart == cbHex.Text.Length && cbHex.Text.Length % 3 == 0) ||
                            (cbHex.SelectionStart == cbHex.Text.Length - 1 && cbHex.Text.Length % 3 == 0))
                        {
                            cbHex.Text = cbHex.Text.Remove(cbHex.Text.Length - 2);
                            cbHex.Select(cbHex.Text.Length, 0);
                            e.Handled = true;
                        }
                        //Se non sono alla fine col testo terminante con uno spazio
                        else if (cbHex.SelectionStart % 3 == 0)
                        {
                            int start = cbHex.SelectionStart - 2;
                            cbHex.Text = cbHex.Text.Remove(start, 2);
                            cbHex.Select(start, 0);
                            e.Handled = true;
                        }


                    }
                    else
                    {
                        // At the start of the box, or when it is empty, the backspace is left to
                        // the control's own handling.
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

        /// <summary>
        /// ASCII counterpart of the recall and select-all shortcuts in cbHex_KeyUp; the key
        /// combination is again Ctrl+Up, and this box gets no grouping.
        /// </summary>
        private void cbData_KeyUp(object sender, KeyEventArgs e)
        {
            //Se è stato premuto CTRL + RIGHT_CLICK + MIDDLE_CLICK + SPACE
            if (e.KeyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Control))
            {
                cbData.Text = last_command_cbData;
                cbData.SelectionStart = cbData.Text.Length;

                e.Handled = true;
            }
            //Se è stato premuto CTRL + A
            else if (e.KeyData == (Keys.A | Keys.Control))
            {
                cbData.SelectAll();

                e.Handled = true;
            }
        }

         #region Comitto
        /// <summary>
        /// Both radio handlers run when the choice changes, and each acts only for the button that
        /// becomes checked, so the one being unchecked does nothing.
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
        #endregion
        #endregion

        #region Btn Event

        /// <summary>
        /// One button both connects and disconnects, chosen by _bIsConnected. The flag flips at the
        /// end, so paths that return early leave it unchanged.
        /// </summary>
        private void bConnect_Click(object sender, EventArgs e)
        {
            if (!_bIsConnected)
            {
                _bFlowControl =cbFlowControl.Checked;
                _bSleepMod = cbSleepMod.Checked;
                // The selections are captured here and exposed through the properties that
                // SerialMgr reads; later changes to the combo boxes take effect only on the next
                // Connect.
                _strBaud = cbBaud.Items[cbBaud.SelectedIndex].ToString();
                _strCom = cbCOM.Items[cbCOM.SelectedIndex].ToString();
                _strPart = cbPart.Items[cbPart.SelectedIndex].ToString();
                bConnect.Enabled = false;

                // Serial_ErrorSerial handles an OPEN_ERR code, so subscribing before
                // OpenSerialMBus lets an open failure reset the form.
                smSerial = new SerialMgr(this);
                smSerial.ErrorSerial += (Serial_ErrorSerial);
                smSerial.FrameReceivedConsole += (smSerial_FrameReceivedConsole);

                // The console thread runs before the port opens; if the open fails, the flag is
                // cleared and Join waits at most about one 300 ms Consume timeout.
                _bThreadAlive = true;
                _thConsole = new Thread(new ThreadStart(ConsoleThread));
                _thConsole.Start();

                //Apre una sessione seriale con le impostazioni richieste.
                if (smSerial.OpenSerialMBus() == -1)
                {
                    // On failure the return skips the toggle at the end, so _bIsConnected stays
                    // false. bConnect stays disabled here, and Serial_ErrorSerial re-enables it on
                    // OPEN_ERR.
                    _bThreadAlive = false;
                    _thConsole.Join();
                    _thConsole = null;
                    smSerial = null;

                    return;
                }
                
               
                gbRawCommand.Enabled = true;
                gbSerial.Enabled = false;
                gbPart.Enabled = false;
                bConnect.Text = "Disconnect";
                bConnect.Enabled = true;
                bConfigWizard.Enabled = true;

                // Stamps the console with the connection time before any frame can arrive.
                rtbDisplay.AppendText(DateTime.Now + "\n\n");

                this.bSave.Enabled = true;
                this.bLoad.Enabled = true;
                this.bClear.Enabled = true;


                // Receiving starts only after the UI has switched to its connected layout; frames
                // then flow through smSerial_FrameReceivedConsole into mgwqQueue.
                smSerial.StartReceiverMBus();

                #region CBBOX AUTOCOMPLETE
                #region CBHEX
                cbHex.AutoCompleteCustomSource = this.sourceAutoComplete_cbHex;
                cbHex.AutoCompleteMode = AutoCompleteMode.Suggest;
                cbHex.AutoCompleteSource = AutoCompleteSource.CustomSource;
                // History folder under the startup path, created when missing. The file is created
                // empty if absent, so the ReadAllText calls in bSend_Click find it.
                path_cbHex = Application.StartupPath + "\\TMP\\WM-Bus";
                if (!System.IO.Directory.Exists(path_cbHex))
                {
                    System.IO.Directory.CreateDirectory(path_cbHex);
                }
                path_cbHex += "\\cbHex.txt";
                if (!System.IO.File.Exists(path_cbHex))
                {
                    System.IO.File.WriteAllText(path_cbHex, "");
                }
                if (System.IO.File.ReadAllText(path_cbHex) != "")
                {
                    // Commands are written one per line ending in "\r\n". Splitting on
                    // '\n' leaves a '\r' on each line and one more element after the last newline:
                    // "AA BB\r\nCC\r\n" gives "AA BB\r", "CC\r", "". The loop strips the '\r' from
                    // every element except that last one. A line ending in a bare '\n' would lose
                    // its last real character.
                    string[] stringArray = System.IO.File.ReadAllText(path_cbHex).Split('\n');
                    for (int i = 0; i < stringArray.Length - 1; i++)
                    {
                        stringArray[i] = stringArray[i].Substring(0, stringArray[i].Length - 1);
                    }
                    // The empty element after the final newline is added here too, so both the
                    // autocomplete source and the drop-down get one blank entry.
                    sourceAutoComplete_cbHex.AddRange(stringArray);
                    cbHex.Items.AddRange(stringArray);
                }
                #endregion
                #region CBDATA
                cbData.AutoCompleteCustomSource = this.sourceAutoComplete_cbData;
                // cbData keeps its custom source but with AutoCompleteMode.None shows no
                // suggestions, unlike cbHex, which suggests.
                cbData.AutoCompleteMode = AutoCompleteMode.None;
                cbData.AutoCompleteSource = AutoCompleteSource.CustomSource;
                path_cbData = Application.StartupPath + "\\TMP\\WM-Bus";
                if (!System.IO.Directory.Exists(path_cbData))
                {
                    System.IO.Directory.CreateDirectory(path_cbData);
                }
                path_cbData += "\\cbData.txt";
                if (!System.IO.File.Exists(path_cbData))
                {
                    System.IO.File.WriteAllText(path_cbData, "");
                }
                if (System.IO.File.ReadAllText(path_cbData) != "")
                {
                    // Same parsing as for cbHex, including the blank last entry.
                    string[] stringArray = System.IO.File.ReadAllText(path_cbData).Split('\n');
                    for (int i = 0; i < stringArray.Length - 1; i++)
                    {
                        stringArray[i] = stringArray[i].Substring(0, stringArray[i].Length - 1);
                    }
                    sourceAutoComplete_cbData.AddRange(stringArray);
                    cbData.Items.AddRange(stringArray);
                }
                #endregion
                #endregion
            }
            else
            {
                // Disconnect: controls are locked first so no command can be sent while the
                // receiver stops.
                bConnect.Enabled = false;
                bConfigWizard.Enabled = false;
                this.gbRawCommand.Enabled = false;
                this.bSave.Enabled = false;
                this.bLoad.Enabled = false;
                this.bClear.Enabled = false;

                smSerial.StopReceiverMBus();

                //Interrompo il receiving e scollego la seriale.
                if (smSerial.DisconnectMBus() != 0)
                {
                    MessageBox.Show("Disconnect Error", "Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    bConnect.Enabled = true;
                    bConfigWizard.Enabled = true;
                    this.gbRawCommand.Enabled = true;
                    return;
                }
                else
                {
                    MessageBox.Show("Sent ATO command", "Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // The flag is cleared before the port is closed and before Join, so ConsoleThread
                // leaves its loop after its current Consume wait.
                _bThreadAlive = false;
                smSerial.CloseSerial();
                smSerial = null;
                _thConsole.Join();
                _thConsole = null;
                this.gbRawCommand.Enabled = false;
                this.gbSerial.Enabled = true;
                this.gbPart.Enabled = true;
                bConnect.Text = "Connect";
                // Reset to the disconnected layout with the current indices, so port, baud and
                // protocol choices survive; the ports are listed again and ASCII mode is selected
                // again.
                InitGui(this.cbCOM.SelectedIndex, this.cbBaud.SelectedIndex, this.cbPart.SelectedIndex);
                bConnect.Enabled = true;

                

                #region CBBOX AUTOCOMPLETE CLEAR
                // The history lists are emptied here and loaded again from the files on the next
                // Connect.
                sourceAutoComplete_cbHex.Clear();
                cbHex.Items.Clear();

                sourceAutoComplete_cbData.Clear();
                cbData.Items.Clear();
                #endregion

                // Closes any open RSSI window along with the session.
                if (_getRSSIForm != null)
                {
                    _getRSSIForm.Close();
                }
            }
            _bIsConnected = ! _bIsConnected;
        }



        private void rtbDisplay_TextChanged(object sender, EventArgs e)
        {
            // Scrolls after every change so the newest output stays in view.
            rtbDisplay.ScrollToCaret();
        }

        /// <summary>
        /// Only shows a warning when the right button goes down on the hex box.
        /// </summary>
        private void cbHex_MouseDown(object sender, MouseEventArgs e)
        {
            //Se premo il tasto destro...
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                MessageBox.Show("Not Allowed", "Right Click", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

    
        /// <summary>
        /// Builds bytes from whichever box the mode selects, records the command in that box's
        /// history file and sends the bytes through smSerial. Empty input returns before anything
        /// is sent or stored.
        /// </summary>
        private void bSend_Click(object sender, EventArgs e)
        {
            byte[] bTmpDati;
            if (_bIsASCII)
            {
                if (cbData.Text == "")
                {
                    return;
                }

                // Windows-1252 is a single-byte encoding, so the byte count equals Text.Length,
                // and the extra slot holds a carriage return 0x0D: "AT" is sent as 0x41 0x54 0x0D.
                bTmpDati = new byte[1 + cbData.Text.Length];
                Buffer.BlockCopy(Encoding.GetEncoding(1252).GetBytes(cbData.Text), 0, bTmpDati, 0, cbData.Text.Length);
                bTmpDati[cbData.Text.Length] = 0x0D;
                last_command_cbData = cbData.Text;

                //Memorizzo il comando inviato in input
                sourceAutoComplete_cbData.AddRange(new string[] { cbData.Text.ToString() });
                // The history file is read again and every stored line is compared with the
                // command; only a command not yet in the file is appended.
                int count = 0;
                string[] stringArray = System.IO.File.ReadAllText(path_cbData).Split('\n');
                for (int i = 0; i < stringArray.Length - 1; i++)
                {
                    stringArray[i] = stringArray[i].Substring(0, stringArray[i].Length - 1);
                    //Se ho trovato il comando nel file lo segnalo
                    if (stringArray[i] == cbData.Text)
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    // The last element is the empty string after the file's final newline, so
                    // overwriting it gives the full list plus the new command: with "AT\r\n" on
                    // disk, sending "ATI" gives ["AT", "ATI"] and the file becomes
                    // "AT\r\nATI\r\n".
                    stringArray[stringArray.Length - 1] = cbData.Text;
                    sourceAutoComplete_cbData.AddRange(stringArray);
                    cbData.AutoCompleteCustomSource = this.sourceAutoComplete_cbData;
                    cbData.AutoCompleteMode = AutoCompleteMode.None;
                    cbData.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    cbData.Items.Clear();
                    cbData.Items.AddRange(stringArray);
                    System.IO.File.AppendAllText(path_cbData, cbData.Text + "\r\n");
                }
                cbData.Text = "";

            }
            else
            {
                if (cbHex.Text == "")
                {
                    return;
                }

                // A trailing space leaves an empty last element, which is dropped: "0A FF " splits
                // into "0A", "FF", "" and gives the bytes 0x0A 0xFF. A lone last digit is read as
                // a full byte, so "0A F" gives 0x0A 0x0F.
                string[] tmp = cbHex.Text.Split(' ');
                int length;

                if (tmp[tmp.Length - 1] == "")
                {
                    length = tmp.Length - 1;
                }
                else
                {
                    length = tmp.Length;
                }

                bTmpDati = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    bTmpDati[i] = System.Convert.ToByte(tmp[i], 16);
                }

                // Remembered for the Ctrl+Up recall in cbHex_KeyUp.
                last_command_cbHex = cbHex.Text;

                //Memorizzo il comando inviato in input
                sourceAutoComplete_cbHex.AddRange(new string[] { cbHex.Text.ToString() });
                int count = 0;
                string[] stringArray = System.IO.File.ReadAllText(path_cbHex).Split('\n');
                for (int i = 0; i < stringArray.Length - 1; i++)
                {
                    stringArray[i] = stringArray[i].Substring(0, stringArray[i].Length - 1);
                    //Se ho trovato il comando nel file lo segnalo
                    if (stringArray[i] == cbHex.Text)
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    stringArray[stringArray.Length - 1] = cbHex.Text;
                    // Entries read from the file are regrouped with trailing spaces so they match
                    // the box's own format; the new command at the last index is kept as typed.
                    for (int i = 0; i < stringArray.Length - 1; i++)
                    {
                        stringArray[i] = stringArray[i].Replace(" ", "");
                        for (int k = 0; k <= stringArray[i].Length; k++)
                        {
                            if (k != 0 && k % 3 == 2)
                            {
                                stringArray[i] = stringArray[i].Insert(k, " ");
                            }
                        }
                    }

                    sourceAutoComplete_cbHex.AddRange(stringArray);
                    cbHex.AutoCompleteCustomSource = this.sourceAutoComplete_cbHex;
                    cbHex.AutoCompleteMode = AutoCompleteMode.Suggest;
                    cbHex.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    cbHex.Items.Clear();
                    cbHex.Items.AddRange(stringArray);
                    System.IO.File.AppendAllText(path_cbHex, cbHex.Text + "\r\n");
                }
                cbHex.Text = "";
            }


            // Both modes reach this one send, and it runs after the history has been updated.
            smSerial.SendData(bTmpDati);
            
        }
        #endregion
        #region Util Serial
        /// <summary>
        /// Shows the error first, then resets the form for some codes. On OPEN_ERR it restores the
        /// disconnected layout and re-enables Connect, which bConnect_Click left disabled after a
        /// failed open.
        /// </summary>
        private void Serial_ErrorSerial(object sender, EventArgs e)//gestione eccezzioni e errori
        {

            SerialEventErrorArgs err = (SerialEventErrorArgs)e;
            MessageBox.Show(err.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (err.ErrCode == SerielErrorCode.OPEN_ERR)
            {
                this.gbRawCommand.Enabled = false;
                this.gbSerial.Enabled = true;
                bConnect.Text = "Connect";
                InitGui(this.cbCOM.SelectedIndex, this.cbBaud.SelectedIndex, this.cbPart.SelectedIndex);
                bConnect.Enabled = true;
            }
            else if (err.ErrCode == SerielErrorCode.READ_ERR)
            {
                // A read error resets the form only while bConnect is disabled, which happens
                // during a connect or disconnect sequence; during an idle session the UI is left
                // as it is.
                if (!bConnect.Enabled)
                {
                    this.gbRawCommand.Enabled = false;
                    this.gbSerial.Enabled = true;
                    bConnect.Text = "Connect";
                    InitGui(this.cbCOM.SelectedIndex, this.cbBaud.SelectedIndex, this.cbPart.SelectedIndex);
                    bConnect.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Polls mgwqQueue with a 300 ms timeout, so a cleared _bThreadAlive is noticed quickly; a
        /// null result means nothing arrived in that time.
        /// </summary>
        private void ConsoleThread()
        { 
            while (_bThreadAlive)
            {
                //Check for message (if any, printed out)
                string strString = (string)mgwqQueue.Consume(300);
                if (strString != null)
                {
                    
                    WriteFrame(strString);
                }
            }
        }

        /// <summary>
        /// Each received frame goes into the queue as two entries, the ASCII text and then the BCD
        /// text, so the console prints both.
        /// </summary>
        private void smSerial_FrameReceivedConsole(object sender, EventArgs e)
        {
            SerialFrameReceived objRxFr = (SerialFrameReceived)e;
            mgwqQueue.Produce(objRxFr.MessageASCII);
            mgwqQueue.Produce(objRxFr.MessageBCD);
        }

        /// <summary>
        /// Subscribed only while the RSSI window is open; only frames whose BCD text contains "IN"
        /// are passed on to rSSIQueue.
        /// </summary>
        private void smSerial_FrameReceivedRSSI(object sender, EventArgs e)
        {
            SerialFrameReceived objRxFr = (SerialFrameReceived)e;
            if (objRxFr.MessageBCD.Contains("IN"))
            {
                rSSIQueue.Produce(objRxFr.MessageBCD);
            }
        }

        /// <summary>
        /// When called off the UI thread it re-posts itself with BeginInvoke and returns. On the UI
        /// thread it appends the text in white 12-point Courier New and breaks it into lines of at
        /// most 39 characters.
        /// </summary>
        private void SetRichTextBoxText(string pText, RichTextBox pRtb)
        {
            if (pRtb.InvokeRequired)
            {
                //Utilizzato per aggiornare il testo del textbox cross-thread
                SetText setText = new SetText(this.SetRichTextBoxText);
                try
                {
                    // BeginInvoke is asynchronous: the console thread does not wait for the UI
                    // thread to append the text. Any exception while posting the call is
                    // discarded, and that text is not shown.
                    this.BeginInvoke(setText, new object[] { pText, pRtb });
                }
                catch
                {
                    //Quando ho il thread rx in esecuzione, e lanciando un doppio ATS+++ dalla console ne vengono inviati due a catena
                    //e quindi al secondo comando si ottiene sempre questa eccezione... io me ne sbatto quindi la maschero...
                }
            }
            else
            {
                Font font1 = new Font("Courier New", 12, FontStyle.Regular);

                //RICEZIONE STRINGHE LUNGHE... "andiamo a capo"
                char[] str1;

                //impostazione dello stile e colore di "pText"
                pRtb.SelectionFont = font1;
                pRtb.SelectionColor = Color.White;

                int length = pRtb.TextLength;

                

                //RICEZIONE STRINGHE LUNGHE... "andiamo a capo"
                if (pText.Length > 39)
                {
                    str1 = new char[39];
                    char[] str2 = new char[pText.Length - 39];
                    pText.CopyTo(0, str1, 0, 39);
                    pText.CopyTo(39, str2, 0, pText.Length - 39);
                    string s1 = new string(str1);
                    string s2 = new string(str2);

                    pRtb.AppendText(s1 + Environment.NewLine);
                    WriteFrame(s2);
                }
                else
                {
                    //invio delle stampe ascii/bcd
                    pRtb.AppendText(pText);
                    pRtb.AppendText(Environment.NewLine);
                }
              


            }
        }

        /// <summary>
        /// The single entry point for console output, used by ConsoleThread and by the
        /// line-splitting recursion in SetRichTextBoxText.
        /// </summary>
        private void WriteFrame(string pText)
        {
            
            SetRichTextBoxText(pText, rtbDisplay);

        }

        #endregion

        /// <summary>
        /// Closing is refused while the RSSI window is open. Otherwise an open session is torn down
        /// in the same order as a disconnect, but without calling DisconnectMBus.
        /// </summary>
        private void MainWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_getRSSIForm != null)
            {
                e.Cancel = true;
            }
            else
            {
                if (_bIsConnected)
                {
                    _bThreadAlive = false;
                    smSerial.StopReceiverMBus();
                    smSerial.CloseSerial();
                    smSerial = null;
                    _thConsole.Join();
                    _thConsole = null;
                }
            }
        }

        private void rbNewProtocol_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The wizard is chosen from _strPart, the protocol captured at Connect, not from the live
        /// cbPart selection. Three protocol names open ConfigWizardMBus with that name, Mode Q
        /// opens ConfigWizardMBusP5ModQ, and anything else opens ConfigWizardMBus with
        /// "EN13757-4:2005". The main form stays disabled until the wizard's WizardClosed event.
        /// </summary>
        private void bConfigWizard_Click(object sender, EventArgs e)
        {
            string part = this.Part;

            if (smSerial != null)
            {
                switch (_strPart)
                {
                    case "EN13757-4:2005":
                    case "EN13757-4 + EN13757-5 Mode R2":
                    case "EN 13757-4:2013":
                        _cwWiz = new ConfigWizardMBus(this.smSerial, part);
                        _cwWiz.WizardClosed += (cwWiz_WizardClosed);
                        _cwWiz.ATO_Command_Sent += (cwWiz_ATOCommandSent);
                        _cwWiz.BaudRateChanged += (cwWiz_BaudRateChanged);

                        Enabled = false;
                        _cwWiz.Show();
                        break;
                    case "EN13757-5 Mode Q":
                        _cwWizP5ModQ = new ConfigWizardMBusP5ModQ(this.smSerial);
                        _cwWizP5ModQ.WizardClosed += (_cwWizP5ModQ_WizardClosed);
                        _cwWizP5ModQ.ATO_Command_Sent += (_cwWizP5ModQ_ATOCommandSent);
                        _cwWizP5ModQ.BaudRateChanged += (_cwWizP5ModQ_BaudRateChanged);

                        Enabled = false;
                        _cwWizP5ModQ.Show();
                        break;
                    default:
                        _cwWiz = new ConfigWizardMBus(this.smSerial, "EN13757-4:2005");
                        _cwWiz.WizardClosed += (cwWiz_WizardClosed);
                        _cwWiz.ATO_Command_Sent += (cwWiz_ATOCommandSent);
                        _cwWiz.BaudRateChanged += (cwWiz_BaudRateChanged);

                        Enabled = false;
                        _cwWiz.Show();
                        break;
                }
                
            }
        }

        /// <summary>
        /// Re-enables the main form that bConfigWizard_Click disabled and brings it back to the
        /// front.
        /// </summary>
        private void cwWiz_WizardClosed(object sender, EventArgs e)
        {
            _cwWiz = null;
            Enabled = true;
            Activate();
        }

        private void _cwWizP5ModQ_WizardClosed(object sender, EventArgs e)
        {
            _cwWizP5ModQ = null;
            Enabled = true;
            Activate();
        }

        /// <summary>
        /// After the wizard sends the ATO command, the session is closed and the form reset without
        /// calling DisconnectMBus. _bIsConnected is cleared here directly because the bConnect
        /// toggle is not used.
        /// </summary>
        private void cwWiz_ATOCommandSent(object sender, EventArgs e)
        {
            //Se il modulo era connesso lo scollego e correttamente inizializzo il form ai valori di default "Baud"
            //(IN quanto da ora in poi sarà necessario connetterlo nuovamente)
            if (_bIsConnected)
            {
                _bThreadAlive = false;
                smSerial.StopReceiverMBus();
                smSerial.CloseSerial();
                smSerial = null;
                _thConsole.Join();
                _thConsole = null;
                this.gbRawCommand.Enabled = false;
                this.gbSerial.Enabled = true;
                this.gbPart.Enabled = true;
                bConnect.Text = "Connect";
                InitGui(this.cbCOM.SelectedIndex, this.cbBaud.SelectedIndex, this.cbPart.SelectedIndex);
                bConnect.Enabled = true;
                _bIsConnected = false;
                MessageBox.Show("After ATO command you need to reconnect to the module", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void _cwWizP5ModQ_ATOCommandSent(object sender, EventArgs e)
        {
            //Se il modulo era connesso lo scollego e correttamente inizializzo il form ai valori di default "Baud"
            //(IN quanto da ora in poi sarà necessario connetterlo nuovamente)
            if (_bIsConnected)
            {
                _bThreadAlive = false;
                smSerial.StopReceiverMBus();
                smSerial.CloseSerial();
                smSerial = null;
                _thConsole.Join();
                _thConsole = null;
                this.gbRawCommand.Enabled = false;
                this.gbSerial.Enabled = true;
                this.gbPart.Enabled = true;
                bConnect.Text = "Connect";
                InitGui(this.cbCOM.SelectedIndex, this.cbBaud.SelectedIndex, this.cbPart.SelectedIndex);
                bConnect.Enabled = true;
                _bIsConnected = false;
                MessageBox.Show("After ATO command you need to reconnect to the module", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Selects the cbBaud entry whose text equals the new rate in decimal, so 38400 selects
        /// index 5. If no entry matches, the selection is unchanged. InitGui keeps the current
        /// index, so the chosen rate survives a reset and is used at the next Connect.
        /// </summary>
        private void cwWiz_BaudRateChanged(object sender, EventArgs e)
        {
            SerialBaudChanged serBaud = (SerialBaudChanged)e;
            string strBaud = Convert.ToString(serBaud.Baud, 10);

            for (int i = 0; i < cbBaud.Items.Count; i++)
            {
                if (cbBaud.Items[i].ToString() == strBaud)
                {
                    cbBaud.SelectedIndex = i;
                    break;
                }
            }

        }

        private void _cwWizP5ModQ_BaudRateChanged(object sender, EventArgs e)
        {
            SerialBaudChanged serBaud = (SerialBaudChanged)e;
            string strBaud = Convert.ToString(serBaud.Baud, 10);

            for (int i = 0; i < cbBaud.Items.Count; i++)
            {
                if (cbBaud.Items[i].ToString() == strBaud)
                {
                    cbBaud.SelectedIndex = i;
                    break;
                }
            }

        }

        /// <summary>
        /// While connected, Enter sends and Escape clicks bConnect, which disconnects; while
        /// disconnected, Enter connects and Escape is unbound.
        /// </summary>
        private void gbRawCommand_EnabledChanged(object sender, EventArgs e)
        {
            if (gbRawCommand.Enabled)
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
        /// Saves the log by writing the display's plain Text property to the chosen path.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = ".RTF files (*.RTF)|*.RTF";
            sf.FilterIndex = 2;
            sf.RestoreDirectory = true;
            sf.Title = "Save the command log in a .RTF formatted file";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(sf.FileName);
                string folder = fi.DirectoryName;   //Make sure it doesn't end with '\'
                string fileName = fi.Name;
                // Rebuilds the same path the dialog returned from its folder and file name.
                string path = (folder + "\\" + fileName);
                CreateTextFile(path, rtbDisplay.Text.ToString());
            }
        }

        public void CreateTextFile(string fileName, string textToAdd)
        {
            // This StreamWriter constructor overwrites any existing file.
            System.IO.StreamWriter file = new System.IO.StreamWriter(fileName);
            
            file.Write(textToAdd);
            file.Flush();
            file.Close();
        }

        private void bClear_Click(object sender, EventArgs e)
        {
            // Clearing also writes a new timestamp header, the same as a fresh Connect does.
            rtbDisplay.Clear();
            rtbDisplay.AppendText(DateTime.Now + "\n\n");
        }

        private void bLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();

            of.Filter = "rtf files (*.rtf)|*.rtf";
            of.FilterIndex = 2;
            of.RestoreDirectory = true;
            of.Title = "Load the Log file from a .rtf formatted file";
            try
            {
                // The display is cleared before the file is read, so a read that fails leaves it
                // empty and shows only the warning.
                if (of.ShowDialog() == DialogResult.OK)
                {
                    rtbDisplay.Clear();
                    System.IO.FileInfo fi = new System.IO.FileInfo(of.FileName);
                    System.IO.StreamReader sr = new System.IO.StreamReader(fi.DirectoryName + "\\" + fi.Name);
                    
                    rtbDisplay.AppendText(sr.ReadToEnd());
                    sr.Close();
                }
            }
            catch
            {
                MessageBox.Show("Opening log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Selecting index 1 opens a single RSSI window and connects its events. The designer
        /// creates cbCommands disabled and hidden.
        /// </summary>
        private void cbCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbCommands.SelectedIndex == 1)
            {
                if (_getRSSIForm == null)
                {
                    _getRSSIForm = new MBusGetRSSI();
                    smSerial.FrameReceivedRSSI += (smSerial_FrameReceivedRSSI);
                    _getRSSIForm.GetRSSIRequest += (_getRSSIForm_GetRSSI);
                    _getRSSIForm.Closed += (_getRSSIForm_GetRSSIClosed);
                    _getRSSIForm.Show();
                }
            }
        }

        private void _getRSSIForm_GetRSSI(object sender, EventArgs e)
        {
            MBusGetRSSIEvent ee = (MBusGetRSSIEvent)e;
            string addr0 = ee.Addr0;
            string addr1 = ee.Addr1;
            string addr2 = ee.Addr2;
            string addr3 = ee.Addr3;
            string addr4 = ee.Addr4;
            string addr5 = ee.Addr5;
            // Pads each address part to two characters, so "A" becomes "0A".
            if (addr0.Length == 1)
            {
                addr0 = "0" + addr0;
            }
            if (addr1.Length == 1)
            {
                addr1 = "0" + addr1;
            }
            if (addr2.Length == 1)
            {
                addr2 = "0" + addr2;
            }
            if (addr3.Length == 1)
            {
                addr3 = "0" + addr3;
            }
            if (addr4.Length == 1)
            {
                addr4 = "0" + addr4;
            }
            if (addr5.Length == 1)
            {
                addr5 = "0" + addr5;
            }
            string localAddr = addr0 + addr1 + addr2 + addr3 + addr4 + addr5;
            byte[] uLa = StringToByteArray(localAddr);
            string panID = "XX";
            string strData = "0X" + panID + localAddr;

            if (strData == "") 
            {
                return; 
            }

            // The bytes sent come only from this fixed string; StringToByteArray turns its six hex
            // digits into three bytes.
            strData = "2b2b2b";
            byte[] bTmpDati = StringToByteArray(strData);
            // The polling thread starts before the send, so rSSIQueue is already being drained
            // when a reply arrives. Each request starts a new thread in _thGetRSSI.
            _bThreadRSSIAlive = true;
            _thGetRSSI = new Thread(new ThreadStart(GetRSSIThread));
            _thGetRSSI.Start();
            smSerial.SendDataZigBee(bTmpDati, false);
        }
        /// <summary>
        /// Works like ConsoleThread, but on rSSIQueue; it calls ResponseRSSI on this worker thread
        /// while the window exists.
        /// </summary>
        private void GetRSSIThread()
        {
            while (_bThreadRSSIAlive)
            {
                //Check for message (if any, printed out)
                string strString = (string)rSSIQueue.Consume(300);
                if ((strString != null) && (_getRSSIForm != null))
                {
                    _getRSSIForm.ResponseRSSI(strString);
                }
            }
        }
        /// <summary>
        /// Unsubscribes from RSSI frames, stops and joins the polling thread if it is running, and
        /// clears the field so the main form can close again.
        /// </summary>
        private void _getRSSIForm_GetRSSIClosed(object sender, EventArgs e)
        {
            smSerial.FrameReceivedRSSI -= (smSerial_FrameReceivedRSSI);
            if (_bThreadRSSIAlive)
            {
                _bThreadRSSIAlive = false;
                _thGetRSSI.Join();
                _thGetRSSI = null;
            }
            _getRSSIForm = null;
        }



        public static string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
        /// <summary>
        /// Returns a new reversed array and leaves the input unchanged: {1, 2, 3} gives {3, 2, 1}.
        /// </summary>
        public static byte[] ReverseByteArray(byte[] b_array)
        {
            int len = b_array.Length;
            byte[] dest = new byte[len];

            for (int i = 0; i < b_array.Length; i++)
            {
                dest[i] = b_array[(len - 1) - i];
            }

            return dest;
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte: {0x0A, 0xFF} gives "0aff". A null array makes
        /// ba.Length throw inside the try, and the method then returns "".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex;
            try
            {
                hex = new StringBuilder(ba.Length * 2);
                foreach (byte b in ba)
                {
                    hex.AppendFormat("{0:x2}", b);

                }

                return hex.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reads two characters per byte: "0AFF" gives {0x0A, 0xFF}. With an odd length the last
        /// Substring(i, 2) runs past the end and throws.
        /// </summary>
        public static byte[] StringToByteArray(String hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }

        private void bConnect_MouseHover(object sender, EventArgs e)
        {
            // The hint text states the default rate, which matches index 4 of cbBaud chosen in
            // MainWin_Load.
            this.GenericButton_MouseHover((Button)sender, "Default Baudrate is 19200. If you have programmed the module with a different Baudrate, select the right value before to Connect");
        }

        private void GenericButton_MouseHover(Button pButton, string pMessage)
        {
            // Shows the hint for 2000 ms on the given button.
            this.ttHelp.Show(pMessage, pButton, 2000);
        }
        # region Components
        /// <summary> / Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        
        private System.Windows.Forms.GroupBox gbRawCommand;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RichTextBox rtbDisplay;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.ComboBox cbData;
        
        
        private System.Windows.Forms.GroupBox gbSerial;
        private System.Windows.Forms.GroupBox gbHex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbHex;
        private System.Windows.Forms.GroupBox gbAscii;
        private System.Windows.Forms.GroupBox gbTypeCmd;
        private System.Windows.Forms.RadioButton rbASCII;
        private System.Windows.Forms.RadioButton rbHex;
        private System.Windows.Forms.CheckBox cbFlowControl;
        private System.Windows.Forms.ComboBox cbCOM;
        private System.Windows.Forms.Button bConnect;

        private System.Windows.Forms.Button bConfigWizard;
        /// <summary>
        /// DropDownList with eight fixed rates from 1200 to 115200; index 4 is 19200.
        /// </summary>
        private System.Windows.Forms.ComboBox cbBaud;
        private System.Windows.Forms.CheckBox cbSleepMod;
        private System.Windows.Forms.GroupBox gbPart;
        /// <summary>
        /// Its item strings must match the case labels in bConfigWizard_Click exactly, because the
        /// wizard is chosen by string comparison.
        /// </summary>
        private System.Windows.Forms.ComboBox cbPart;
        
        private System.Windows.Forms.Button bClear;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bLoad;

#endregion
        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">è true se le risorse gestite devono essere eliminate, false altrimenti.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when it exists, then lets Form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Codice generato da Progettazione Windows Form
        private System.Windows.Forms.Label lbcommand;
        private System.Windows.Forms.ComboBox cbCommands;

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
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
            this.cbSleepMod = new System.Windows.Forms.CheckBox();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.cbFlowControl = new System.Windows.Forms.CheckBox();
            this.cbCOM = new System.Windows.Forms.ComboBox();
            this.bConnect = new System.Windows.Forms.Button();
            this.bConfigWizard = new System.Windows.Forms.Button();
            this.gbPart = new System.Windows.Forms.GroupBox();
            this.cbPart = new System.Windows.Forms.ComboBox();
            this.bClear = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.lbcommand = new System.Windows.Forms.Label();
            this.cbCommands = new System.Windows.Forms.ComboBox();
            this.gbRawCommand.SuspendLayout();
            this.gbTypeCmd.SuspendLayout();
            this.gbHex.SuspendLayout();
            this.gbAscii.SuspendLayout();
            this.gbSerial.SuspendLayout();
            this.gbPart.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRawCommand
            // 
            this.gbRawCommand.BackColor = System.Drawing.Color.White;
            this.gbRawCommand.Controls.Add(this.gbTypeCmd);
            this.gbRawCommand.Controls.Add(this.gbHex);
            this.gbRawCommand.Controls.Add(this.gbAscii);
            this.gbRawCommand.Controls.Add(this.rtbDisplay);
            this.gbRawCommand.Controls.Add(this.bSend);
            this.gbRawCommand.Location = new System.Drawing.Point(12, 162);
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
            this.cbHex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbHex_MouseDown);
            this.cbHex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbHex_KeyPress);
            this.cbHex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbHex_KeyUp);
            this.cbHex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbHex_KeyDown);
            this.cbHex.TextChanged += new System.EventHandler(this.cbHex_TextChanged);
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
            this.gbSerial.Controls.Add(this.cbSleepMod);
            this.gbSerial.Controls.Add(this.cbBaud);
            this.gbSerial.Controls.Add(this.cbFlowControl);
            this.gbSerial.Controls.Add(this.cbCOM);
            this.gbSerial.Location = new System.Drawing.Point(12, 12);
            this.gbSerial.Name = "gbSerial";
            this.gbSerial.Size = new System.Drawing.Size(242, 86);
            this.gbSerial.TabIndex = 10;
            this.gbSerial.TabStop = false;
            this.gbSerial.Text = "Serial Protocol";
            // 
            // cbSleepMod
            // 
            this.cbSleepMod.AutoSize = true;
            this.cbSleepMod.Location = new System.Drawing.Point(132, 61);
            this.cbSleepMod.Name = "cbSleepMod";
            this.cbSleepMod.Size = new System.Drawing.Size(96, 17);
            this.cbSleepMod.TabIndex = 13;
            this.cbSleepMod.Text = "Serial Wakeup";
            this.cbSleepMod.UseVisualStyleBackColor = true;
            // 
            // cbBaud
            // 
            this.cbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaud.FormattingEnabled = true;
            this.cbBaud.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cbBaud.Location = new System.Drawing.Point(101, 18);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(80, 21);
            this.cbBaud.TabIndex = 12;
            // 
            // cbFlowControl
            // 
            this.cbFlowControl.AutoSize = true;
            this.cbFlowControl.Location = new System.Drawing.Point(6, 61);
            this.cbFlowControl.Name = "cbFlowControl";
            this.cbFlowControl.Size = new System.Drawing.Size(120, 17);
            this.cbFlowControl.TabIndex = 11;
            this.cbFlowControl.Text = "Enable Flow Control";
            this.cbFlowControl.UseVisualStyleBackColor = true;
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
            this.bConnect.Location = new System.Drawing.Point(338, 55);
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
            this.bConfigWizard.Location = new System.Drawing.Point(338, 12);
            this.bConfigWizard.Name = "bConfigWizard";
            this.bConfigWizard.Size = new System.Drawing.Size(112, 35);
            this.bConfigWizard.TabIndex = 19;
            this.bConfigWizard.Text = "Configuration Wizard";
            this.bConfigWizard.UseVisualStyleBackColor = false;
            this.bConfigWizard.Click += new System.EventHandler(this.bConfigWizard_Click);
            // 
            // gbPart
            // 
            this.gbPart.Controls.Add(this.cbPart);
            this.gbPart.Location = new System.Drawing.Point(12, 103);
            this.gbPart.Name = "gbPart";
            this.gbPart.Size = new System.Drawing.Size(242, 53);
            this.gbPart.TabIndex = 20;
            this.gbPart.TabStop = false;
            this.gbPart.Text = "MBus Protocol";
            // 
            // cbPart
            // 
            this.cbPart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPart.FormattingEnabled = true;
            this.cbPart.Items.AddRange(new object[] {
            "EN13757-4:2005",
            "EN 13757-4:2013",
            "EN13757-4 + EN13757-5 Mode R2",
            "EN13757-5 Mode Q"});
            this.cbPart.Location = new System.Drawing.Point(6, 19);
            this.cbPart.Name = "cbPart";
            this.cbPart.Size = new System.Drawing.Size(200, 21);
            this.cbPart.TabIndex = 0;
            // 
            // bClear
            // 
            this.bClear.Location = new System.Drawing.Point(207, 553);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(75, 23);
            this.bClear.TabIndex = 21;
            this.bClear.Text = "Clear Log";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // bSave
            // 
            this.bSave.Location = new System.Drawing.Point(375, 552);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(75, 23);
            this.bSave.TabIndex = 22;
            this.bSave.Text = "Save Log";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bLoad
            // 
            this.bLoad.Location = new System.Drawing.Point(291, 553);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(75, 23);
            this.bLoad.TabIndex = 23;
            this.bLoad.Text = "Load Log";
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // lbcommand
            // 
            this.lbcommand.AutoSize = true;
            this.lbcommand.Enabled = false;
            this.lbcommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbcommand.Location = new System.Drawing.Point(36, 535);
            this.lbcommand.Name = "lbcommand";
            this.lbcommand.Size = new System.Drawing.Size(102, 13);
            this.lbcommand.TabIndex = 25;
            this.lbcommand.Text = "Local Commands";
            this.lbcommand.Visible = false;
            // 
            // cbCommands
            // 
            this.cbCommands.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbCommands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCommands.Enabled = false;
            this.cbCommands.FormattingEnabled = true;
            this.cbCommands.Items.AddRange(new object[] {
            "Select...",
            "Get RSSI"});
            this.cbCommands.Location = new System.Drawing.Point(15, 551);
            this.cbCommands.Name = "cbCommands";
            this.cbCommands.Size = new System.Drawing.Size(149, 21);
            this.cbCommands.TabIndex = 24;
            this.cbCommands.Visible = false;
            this.cbCommands.SelectedIndexChanged += new System.EventHandler(this.cbCommands_SelectedIndexChanged);
            // 
            // MBusCommissioningMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(460, 583);
            this.Controls.Add(this.lbcommand);
            this.Controls.Add(this.cbCommands);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.gbPart);
            this.Controls.Add(this.bConfigWizard);
            this.Controls.Add(this.bConnect);
            this.Controls.Add(this.gbRawCommand);
            this.Controls.Add(this.gbSerial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MBusCommissioningMain";
            this.Text = "MBus Management";
            this.Load += new System.EventHandler(this.MainWin_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWin_FormClosing);
            this.gbRawCommand.ResumeLayout(false);
            this.gbTypeCmd.ResumeLayout(false);
            this.gbTypeCmd.PerformLayout();
            this.gbHex.ResumeLayout(false);
            this.gbHex.PerformLayout();
            this.gbAscii.ResumeLayout(false);
            this.gbAscii.PerformLayout();
            this.gbSerial.ResumeLayout(false);
            this.gbSerial.PerformLayout();
            this.gbPart.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
    
    }
}
