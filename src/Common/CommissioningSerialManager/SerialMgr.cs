/*
 * Drives one SerialPort to talk to a module. An Open method per module family opens the port and
 * sets handshake and read timeout, and most of them also send an escape sequence and check the
 * reply, returning 0 or -1. SendData and SendDataZigBee echo each outgoing frame to
 * FrameReceivedConsole and, with stuffing on, wrap it between 0xAB and 0xCD. A Start method runs a
 * background reader that ends a frame on a read timeout, or on 0xCD when stuffed, and raises the
 * frame events on that thread; Stop clears the shared alive flag and joins. The order is
 * construct, open, start, stop, close.
 */
namespace Common.CommissioningSerialManager
{
    using System;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using Common.CommissioningConstants;
    using Common.CommissioningInterfaces;
    using Common.CommissioningStuff;
    using Common.EventArguments;

    /// <summary>
    /// Holds the port, the settings copied from the view at construction, and one thread plus one
    /// alive flag per receiver kind. The setting strings only take effect in the open methods that
    /// read them.
    /// </summary>
    public class SerialMgr
    {
        /// <summary>
        /// Static, so it is shared by every SerialMgr instance. SendDataZigBee sets it to true only
        /// when the frame sent is exactly 0x2b 0x2b 0x2b, and to false for any other frame.
        /// </summary>
        private static bool isEscape;
        /// <summary>
        /// Port name and baud-rate text. The constructor parses the baud text as base 10, so a
        /// non-numeric value throws FormatException there.
        /// </summary>
        private string _strCom;
        private string _strBaud;
        /// <summary>
        /// Chooses RTS/CTS or no handshake in the MeshLite, MBus and ZigBee open methods.
        /// OpenSerialSOne uses _strFlowControl_2 instead.
        /// </summary>
        private bool _bFlowControl;
        /// <summary>
        /// Only OpenSerialMBus reads this. When it is true, a 0xff byte is sent ahead of the escape
        /// sequence.
        /// </summary>
        private bool _bSleepMod;
        /// <summary>
        /// Only OpenSerialSOne applies these four text settings. The port itself is always created
        /// with no parity, 8 data bits and one stop bit.
        /// </summary>
        private string _strParity;
        private string _strStopBits;
        private string _strFlowControl_2;
        private string _strNDataBits;
        /// <summary>
        /// When true, SendData and SendDataZigBee stuff and frame outgoing bytes, and
        /// StartReceiverMeshLite_New picks the stuffed receiver.
        /// </summary>
        private bool _bIsStuffed;
        /// <summary>
        /// Raised with SerialEventErrorArgs carrying OPEN_ERR, READ_ERR or WRITE_ERR. Unlike the
        /// frame events it is invoked without a null check, so a handler must be attached before
        /// any open, send or read can fail.
        /// </summary>
        public EventHandler ErrorSerial;
        /// <summary>
        /// For incoming data these events are raised from the receiver threads, so handlers run on
        /// those background threads. FrameReceivedConsole also receives every outgoing frame and
        /// the replies read by the open methods.
        /// </summary>
        public EventHandler FrameReceivedWizard;
        public EventHandler FrameReceivedConsole;
        public EventHandler FrameAboutFwType;
        /// <summary>
        /// Raised only by the MBus receiver.
        /// </summary>
        public EventHandler FrameReceivedRSSI;
        public EventHandler FrameReceivedDiscovery;
        /// <summary>
        /// Every open, send and disconnect method and every receiver thread reads and writes this
        /// same port.
        /// </summary>
        private SerialPort spDevice;
        private Thread _tReceiverMBus;
        private Thread _tReceiverMeshLite;
        private Thread _tReceiverMeshLite_New;
        /// <summary>
        /// Start sets each alive flag, Stop clears it, and the matching receiver loop polls it. The
        /// MeshLite flag serves the thread started by StartReceiverMeshLite_New.
        /// </summary>
        private bool _bThreadAliveMBus;
        private bool _bThreadAliveMeshLite;
        private Thread _tReceiverSOne;
        private bool _bThreadAliveSOne;
        private Thread _tReceiverZigBee;
        private bool _bThreadAliveZigBee;

        /// <summary>
        /// Copies the view's settings and creates the port, which stays closed here. pIsStuffed
        /// turns on the 0xAB/0xCD framing for sends and selects the stuffed receiver.
        /// </summary>
        public SerialMgr(ICommitSerialView pInfo, bool pIsStuffed)
        {
            this._strCom = pInfo.Com;
            this._strBaud = pInfo.Baud;
            this._bFlowControl = pInfo.FlowControl;
            this._bSleepMod = pInfo.SleepMod;
            this._strParity = pInfo.Parity;
            this._strStopBits = pInfo.StopBits;
            this._strFlowControl_2 = pInfo.FlowControl_2;
            this._strNDataBits = pInfo.NDataBits;
            this._bIsStuffed = pIsStuffed;
            // Parity, data bits and stop bits are fixed here. Only OpenSerialSOne or the Change
            // methods alter them later.
            this.spDevice = new SerialPort(this._strCom, System.Convert.ToInt32(this._strBaud, 10), Parity.None, 8, StopBits.One);
        }

        /// <summary>
        /// Same as the other constructor, with stuffing off.
        /// </summary>
        public SerialMgr(ICommitSerialView pInfo)
        {
            this._strCom = pInfo.Com;
            this._strBaud = pInfo.Baud;
            this._bFlowControl = pInfo.FlowControl;
            this._bSleepMod = pInfo.SleepMod;
            this._strParity = pInfo.Parity;
            this._strStopBits = pInfo.StopBits;
            this._strFlowControl_2 = pInfo.FlowControl_2;
            this._strNDataBits = pInfo.NDataBits;
            this._bIsStuffed = false;
            this.spDevice = new SerialPort(this._strCom, System.Convert.ToInt32(this._strBaud, 10), Parity.None, 8, StopBits.One);
        }

        /// <summary>
        /// SerialPort timeouts are in milliseconds. A Write that runs past this one throws, and
        /// SendData and SendDataZigBee report that as WRITE_ERR.
        /// </summary>
        public void SetWriteTimeout(int timeout)
        {
            spDevice.WriteTimeout = timeout;
        }

        public void ChangeBauderate(int pBaud)
        {
            this.spDevice.BaudRate = pBaud;
        }

        /// <summary>
        /// Every open method, and SerialThreadReceiverStuff, overwrites ReadTimeout, so a value set
        /// before them does not last. After opening, it decides how long a silence ends a frame in
        /// the timeout-based receivers.
        /// </summary>
        public void ChangeReadTimeout(int pTimeOut)
        {
            this.spDevice.ReadTimeout = pTimeOut;
        }

        public void ChangeParity(Parity pParity)
        {
            this.spDevice.Parity = pParity;
        }

        public void ChangeNDataBits(int pNDataBits)
        {
            this.spDevice.DataBits = pNDataBits;
        }

        public void ChangeStopBits(StopBits pStopBits)
        {
            this.spDevice.StopBits = pStopBits;
        }

        public void ChangeFlowControl_2(Handshake pHandshake)
        {
            this.spDevice.Handshake = pHandshake;
        }

        /// <summary>
        /// Only the exact text "2 bits" gives two stop bits. "1 bit", any other text, or null gives
        /// one.
        /// </summary>
        public void ChangeStopBits(string pStopBits)
        {
            StopBits value = StopBits.One;

            switch (pStopBits)
            {
                case "2 bits":
                    value = StopBits.Two;
                    break;
            }

            this.spDevice.StopBits = value;
        }

        /// <summary>
        /// Matches the exact display texts; the hardware option maps to RequestToSend. Any other
        /// text, including null, means no handshake.
        /// </summary>
        public void ChangeFlowControl_2(string pFlowControl)
        {
            Handshake value = Handshake.None;

            switch (pFlowControl)
            {
                case "Hardware: CTS/RTS":
                    value = Handshake.RequestToSend;
                    break;

                case "Software: Xon/Xoff":
                    value = Handshake.XOnXOff;
                    break;

                default:
                    value = Handshake.None;
                    break;
            }

            this.spDevice.Handshake = value;
        }

        /// <summary>
        /// Drops bytes that were received but not yet read. The output buffer is left alone.
        /// </summary>
        public void FlushSerialDev()
        {
            this.spDevice.DiscardInBuffer();
        }

        /// <summary>
        /// Opens the port for the MeshLite path without any handshake exchange with the module.
        /// Returns 0, or -1 after raising OPEN_ERR if Open throws.
        /// </summary>
        public int OpenSerialMeshLite()
        {
            int lRetVal = 0;
            int Timeout = 2;

            try
            {
                this.spDevice.Open();
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs e = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.OPEN_ERR);
                this.ErrorSerial(this, e);
                return -1;
            }

            // Handshake is set after Open, so it replaces any ChangeFlowControl_2 call made before
            // opening.
            if (this._bFlowControl)
            {
                this.spDevice.Handshake = Handshake.RequestToSend;
            }
            else
            {
                this.spDevice.Handshake = Handshake.None;
            }

            // The read timeout becomes the end-of-frame silence for
            // SerialThreadReceiverNoStuff_NewWithTimeout: 50 ms at 19200 baud and 5 ms at any
            // other rate. The initial value 2 is always replaced.
            if (this.spDevice.BaudRate == 19200)
            {
                Timeout = 50;
            }
            else
            {
                Timeout = 5;
            }

            // Discards anything received while the port was opening.
            this.spDevice.DiscardInBuffer();
            this.spDevice.ReadTimeout = Timeout;

            return lRetVal;
        }

        /// <summary>
        /// Opens the port, sends the escape sequence and checks the module's reply. Returns 0 when
        /// the reply starts with 0x4F. Returns -1 on an open failure, a wrong reply or a read
        /// error, and the last two also close the port.
        /// </summary>
        public int OpenSerialMBus()
        {
            int lRetVal = 0;
            byte[] lInitSeq_NoSleepMode = new byte[3];
            byte[] lInitSeq_SleepMode = new byte[4];
            int Timeout = 2;

            try
            {
                this.spDevice.Open();
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs e = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.OPEN_ERR);
                this.ErrorSerial(this, e);
                return -1;
            }

            if (this._bFlowControl)
            {
                this.spDevice.Handshake = Handshake.RequestToSend;
            }
            else
            {
                this.spDevice.Handshake = Handshake.None;
            }

            // Picks the read timeout used after the handshake. Up to 9600 baud it is 960000 / baud
            // ms (1200 gives 800, 4800 gives 200, 9600 gives 100). It is 50 ms for 19200 and above
            // and for any unlisted rate.
            switch (this.spDevice.BaudRate)
            {
                case 1200:
                    Timeout = 800;
                    break;

                case 2400:
                    Timeout = 400;
                    break;

                case 4800:
                    Timeout = 200;
                    break;

                case 9600:
                    Timeout = 100;
                    break;

                case 19200:
                    Timeout = 50;
                    break;

                case 38400:
                    Timeout = 50;
                    break;

                case 57600:
                    Timeout = 50;
                    break;

                case 115200:
                    Timeout = 50;
                    break;

                default:
                    Timeout = 50;
                    break;
            }
            // A fixed 1 s timeout covers the wait for the reply to the escape sequence. The
            // per-baud value is applied only once the reply is accepted.
            this.spDevice.ReadTimeout = 1000;

            this.spDevice.DiscardInBuffer();

            // Init sequence

            if (!this._bSleepMod)
            {
                // Without sleep mode three 0x2b bytes are sent; with sleep mode a 0xff comes
                // first. SendData echoes them to the console and stuffs them when stuffing is on.
                lInitSeq_NoSleepMode[0] = 0x2b;
                lInitSeq_NoSleepMode[1] = 0x2b;
                lInitSeq_NoSleepMode[2] = 0x2b;
                this.SendData(lInitSeq_NoSleepMode);
            }
            else
            {
                lInitSeq_SleepMode[0] = 0xff;
                lInitSeq_SleepMode[1] = 0x2b;
                lInitSeq_SleepMode[2] = 0x2b;
                lInitSeq_SleepMode[3] = 0x2b;
                this.SendData(lInitSeq_SleepMode);
            }

            byte[] lByteArray = new byte[6];

            int lBytesRead;
            byte[] lByteArrayTrim;

            try
            {
                // Reads up to 3 bytes, and judges success only by the first byte being 0x4F. The
                // loop then reads one byte at a time until the last byte read is 0x0d, so the
                // reply must end with 0x0d within the 6-byte buffer. A longer reply or a timeout
                // throws and ends in the catch.
                lBytesRead = this.spDevice.Read(lByteArray, 0, 3);
                if (lBytesRead == 0 || lByteArray[0] != 0x4F)
                {
                    lRetVal = -1;
                }
                else
                {
                    lRetVal = 0;
                }

                while (lByteArray[lBytesRead - 1] != 0x0d)
                {
                    lBytesRead += this.spDevice.Read(lByteArray, lBytesRead, 1);
                }

                // On success only the first 3 bytes go to the console. On failure the whole 6-byte
                // buffer goes, including any zero bytes after the reply.
                if (lRetVal == 0)
                {
                    lByteArrayTrim = new byte[3];
                    Buffer.BlockCopy(lByteArray, 0, lByteArrayTrim, 0, 3);
                }
                else
                {
                    lByteArrayTrim = lByteArray;
                }

                SerialFrameReceived e1 = new SerialFrameReceived(lByteArrayTrim, MsgDirection.IN);
                if (this.FrameReceivedConsole != null)
                {
                    this.FrameReceivedConsole(this, e1);
                }

                // Check Modem Presence

                if (lRetVal == -1)
                {
                    // A wrong reply closes the port, so the caller must open it again before
                    // retrying.
                    this.spDevice.Close();
                    SerialEventErrorArgs eSerial = new SerialEventErrorArgs("The Module replies with ERROR", CommissioningConstants.SerielErrorCode.READ_ERR);
                    this.ErrorSerial(this, eSerial);
                }
                else
                {
                    // From here on, the per-baud timeout chosen above applies.
                    this.spDevice.ReadTimeout = Timeout;
                }
            }
            catch (Exception ex)
            {
                // Any read failure, including the 1 s timeout, closes the port and returns -1.
                this.spDevice.Close();
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                this.ErrorSerial(this, eSerial);
                lRetVal = -1;
            }

            return lRetVal;
        }

        /// <summary>
        /// Opens the port with every line setting taken from the view text, sends the escape
        /// sequence and checks the reply as OpenSerialMBus does. It then asks for the firmware
        /// version with AT/V and reports the answer through FrameAboutFwType. Returns 0 or -1.
        /// </summary>
        public int OpenSerialSOne()
        {
            int lRetVal = 0;
            byte[] lInitSeq = new byte[3];
            int Timeout = 2;

            try
            {
                this.spDevice.Open();
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs e = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.OPEN_ERR);
                this.ErrorSerial(this, e);
                return -1;
            }

            // Each switch matches exact display texts. Unknown or null text falls back to no
            // handshake, no parity, one stop bit and 8 data bits.
            switch (_strFlowControl_2)
            {
                case "Hardware: CTS/RTS":
                    this.spDevice.Handshake = Handshake.RequestToSend;
                    break;

                case "Software: Xon/Xoff":
                    this.spDevice.Handshake = Handshake.XOnXOff;
                    break;

                case "None":
                    this.spDevice.Handshake = Handshake.None;
                    break;

                default:
                    this.spDevice.Handshake = Handshake.None;
                    break;
            }

            switch (_strParity)
            {
                case "None":
                    this.spDevice.Parity = Parity.None;
                    break;

                case "Even":
                    this.spDevice.Parity = Parity.Even;
                    break;

                case "Odd":
                    this.spDevice.Parity = Parity.Odd;
                    break;

                default:
                    this.spDevice.Parity = Parity.None;
                    break;
            }

            switch (this._strStopBits)
            {
                case "1 bit":
                    this.spDevice.StopBits = StopBits.One;
                    break;

                case "2 bits":
                    this.spDevice.StopBits = StopBits.Two;
                    break;

                default:
                    this.spDevice.StopBits = StopBits.One;
                    break;
            }

            switch (_strNDataBits)
            {
                case "7 bits":
                    this.spDevice.DataBits = 7;
                    break;

                case "8 bits":
                    this.spDevice.DataBits = 8;
                    break;

                default:
                    this.spDevice.DataBits = 8;
                    break;
            }

            // At 300 baud the timeout is 4000 ms. From 1200 to 9600 it is 960000 / baud ms, and
            // from 19200 to 115200 it is 50 ms. Any other rate gets 5 ms, unlike the 50 ms default
            // in OpenSerialMBus.
            switch (this.spDevice.BaudRate)
            {
                case 300:
                    Timeout = 4000;
                    break;

                case 1200:
                    Timeout = 800;
                    break;

                case 2400:
                    Timeout = 400;
                    break;

                case 4800:
                    Timeout = 200;
                    break;

                case 9600:
                    Timeout = 100;
                    break;

                case 19200:
                    Timeout = 50;
                    break;

                case 38400:
                    Timeout = 50;
                    break;

                case 57600:
                    Timeout = 50;
                    break;

                case 115200:
                    Timeout = 50;
                    break;

                default:
                    Timeout = 5;
                    break;
            }

            // 1 s while waiting for the escape reply, replaced by the per-baud value once the
            // reply is accepted.
            this.spDevice.ReadTimeout = 1000;

            // ensure the device has initialized
            System.Threading.Thread.Sleep(500);

            // The 500 ms pause comes before this discard, so bytes the module emits while starting
            // are dropped and not taken as the reply.
            this.spDevice.DiscardInBuffer();

            // Init sequence
            lInitSeq[0] = 0x2b;
            lInitSeq[1] = 0x2b;
            lInitSeq[2] = 0x2b;
            // Sent through SendData, so it is echoed on the console and stuffed when stuffing is
            // on.
            this.SendData(lInitSeq);

            byte[] lByteArray = new byte[6];

            int lBytesRead;
            byte[] lByteArrayTrim;

            try
            {
                // Same reply check as OpenSerialMBus: the first byte must be 0x4F, followed by
                // bytes up to 0x0d within 6.
                lBytesRead = this.spDevice.Read(lByteArray, 0, 3);
                if (lBytesRead == 0 || lByteArray[0] != 0x4F)
                {
                    lRetVal = -1;
                }
                else
                {
                    lRetVal = 0;
                }

                while (lByteArray[lBytesRead - 1] != 0x0d)
                {
                    lBytesRead += this.spDevice.Read(lByteArray, lBytesRead, 1);
                }

                if (lRetVal == 0)
                {
                    lByteArrayTrim = new byte[3];
                    Buffer.BlockCopy(lByteArray, 0, lByteArrayTrim, 0, 3);
                }
                else
                {
                    lByteArrayTrim = lByteArray;
                }

                SerialFrameReceived e1 = new SerialFrameReceived(lByteArrayTrim, MsgDirection.IN);
                if (this.FrameReceivedConsole != null)
                {
                    this.FrameReceivedConsole(this, e1);
                }

                // Check Modem Presence

                if (lRetVal == -1)
                {
                    // Unlike OpenSerialMBus, a wrong reply returns at once and the version query
                    // is skipped.
                    this.spDevice.Close();
                    SerialEventErrorArgs eSerial = new SerialEventErrorArgs("The Module replies with ERROR", CommissioningConstants.SerielErrorCode.READ_ERR);
                    this.ErrorSerial(this, eSerial);

                    return lRetVal;
                }

                // The per-baud timeout is set before the version query, so the version read below
                // uses it.
                this.spDevice.ReadTimeout = Timeout;
            }
            catch (Exception ex)
            {
                this.spDevice.Close();
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                this.ErrorSerial(this, eSerial);
                lRetVal = -1;
                return lRetVal;
            }

            // try fetch firmware type

            this.spDevice.DiscardInBuffer();

            // The version query follows a discard of anything left over from the escape reply. The
            // AT/V text with a carriage return is encoded with code page 1252.
            string stringAT = "";
            byte[] lByteArray2 = new byte[37];

            stringAT = "AT/V" + "\r";

            byte[] mybytearray =
                Encoding.GetEncoding(1252).GetBytes(stringAT);

            this.SendData(mybytearray);

            // The 1 s pause lets the answer build up, because the read that follows uses the short
            // per-baud timeout, for example 100 ms at 9600 baud.
            System.Threading.Thread.Sleep(1000);

            try
            {
                // Reads up to 36 bytes into the 37-byte buffer, then one byte at a time until the
                // last one is 0x0d. An answer with no 0x0d by the 37th byte throws and goes to the
                // catch.
                int lBytesRead2 = this.spDevice.Read(lByteArray2, 0, 36);
                if (lBytesRead2 == 0)
                {
                    lRetVal = -1;
                }
                else
                {
                    lRetVal = 0;
                }

                while (lByteArray2[lBytesRead2 - 1] != 0x0d)
                {
                    lBytesRead2 += this.spDevice.Read(lByteArray2, lBytesRead2, 1);
                }

                // On success the first 31 bytes are passed on; if fewer arrived, the rest are the
                // buffer's zero bytes. The same bytes go to the console and, decoded with code
                // page 1252, to FrameAboutFwType.
                if (lRetVal == 0)
                {
                    lByteArrayTrim = new byte[31];
                    Buffer.BlockCopy(lByteArray2, 0, lByteArrayTrim, 0, 31);
                }
                else
                {
                    lByteArrayTrim = lByteArray2;
                }

                SerialFrameReceived e1 = new SerialFrameReceived(lByteArrayTrim, MsgDirection.IN);
                if (this.FrameReceivedConsole != null)
                {
                    this.FrameReceivedConsole(this, e1);
                }
                string lModemRcvAns =
                    Encoding.GetEncoding(1252).GetString(lByteArrayTrim);
                ATVEvent e2 = new ATVEvent(lModemRcvAns);

                if (this.FrameAboutFwType != null)
                {
                    this.FrameAboutFwType(this, e2);
                }

                // Check Modem Presence

                if (lRetVal == -1)
                {
                    this.spDevice.Close();
                    SerialEventErrorArgs eSerial = new SerialEventErrorArgs("The Module replies with ERROR", CommissioningConstants.SerielErrorCode.READ_ERR);
                    this.ErrorSerial(this, eSerial);
                }

            }
            catch (Exception ex)
            {
                // A timeout or other read error here closes the port even though the escape
                // handshake succeeded.
                this.spDevice.Close();
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                this.ErrorSerial(this, eSerial);
                lRetVal = -1;
            }
            return lRetVal;
        }

        /// <summary>
        /// Opens the port with RTS raised, sends the escape sequence through SendDataZigBee and
        /// expects the single byte 0x0d back. Returns 0, or -1 after closing the port on a wrong
        /// reply or a read error.
        /// </summary>
        public int OpenSerialZigBee()
        {
            int lRetVal = 0;
            int Timeout = 100;

            try
            {
                this.spDevice.Open();
                // RTS is raised inside the same try as Open, so a failure to set it is also
                // reported as OPEN_ERR.
                this.spDevice.RtsEnable = true;
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs e = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.OPEN_ERR);
                this.ErrorSerial(this, e);
                return -1;
            }

            if (this._bFlowControl)
            {
                this.spDevice.Handshake = Handshake.RequestToSend;
            }
            else
            {
                this.spDevice.Handshake = Handshake.None;
            }
            // 3 s is allowed for the escape reply. Every baud case below sets the later timeout to
            // 100 ms, so the switch yields 100 at any rate.
            this.spDevice.ReadTimeout = 3000;
            switch (this.spDevice.BaudRate)
            {

                case 9600:
                    Timeout = 100;
                    break;

                case 19200:
                    Timeout = 100;
                    break;

                case 38400:
                    Timeout = 100;
                    break;

                case 57600:
                    Timeout = 100;
                    break;

                case 115200:
                    Timeout = 100;
                    break;

                default:
                    Timeout = 100;
                    break;
            }

            // ensure the device has initialized
            System.Threading.Thread.Sleep(500);

            // The pause before this discard drops anything the module sends while starting.
            this.spDevice.DiscardInBuffer();

            byte[] lInitSeq = new byte[] { 0x2b, 0x2b, 0x2b };
            // Sending this exact three-byte frame sets the static isEscape flag to true.
            this.SendDataZigBee(lInitSeq);

            byte[] lByteArray = new byte[1];

            int lBytesRead;

            try
            {
                // The buffer holds one byte, so the reply must be exactly 0x0d. With any other
                // first byte the loop below reads past the buffer, throws, and ends in the catch
                // with READ_ERR.
                lBytesRead = this.spDevice.Read(lByteArray, 0, 1);
                if (lBytesRead == 0 || lByteArray[0] != 0x0d)
                {
                    lRetVal = -1;
                }
                else
                {
                    lRetVal = 0;
                }

                while (lByteArray[lBytesRead - 1] != 0x0d)
                {
                    lBytesRead += this.spDevice.Read(lByteArray, lBytesRead, 1);
                }

                // Raised with the ZigBee frame type rather than SerialFrameReceived.
                SerialFrameReceivedZigBee e1 = new SerialFrameReceivedZigBee(lByteArray, MsgDirection.IN);
                if (this.FrameReceivedConsole != null)
                {
                    this.FrameReceivedConsole(this, e1);
                }

                // Check Modem Presence

                if (lRetVal == -1)
                {
                    this.spDevice.Close();
                    SerialEventErrorArgs eSerial = new SerialEventErrorArgs("The Module replies with ERROR", CommissioningConstants.SerielErrorCode.READ_ERR);
                    this.ErrorSerial(this, eSerial);
                }
                else
                {
                    // 100 ms becomes the frame-ending silence for SerialThreadReceiverZigBee.
                    this.spDevice.ReadTimeout = Timeout;
                }

            }
            catch (Exception ex)
            {
                this.spDevice.Close();
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                this.ErrorSerial(this, eSerial);
                lRetVal = -1;
            }

            return lRetVal;
        }

        /// <summary>
        /// Opens the port for firmware flashing: RTS raised, no handshake whatever the flow-control
        /// setting, no escape sequence, and a 100 ms read timeout. Returns 0, or -1 after OPEN_ERR.
        /// </summary>
        public int OpenSerialZigBee_for_flashing()
        {
            try
            {
                this.spDevice.Open();
                this.spDevice.RtsEnable = true;
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs e = new SerialEventErrorArgs(ex.Message,
                                                                  CommissioningConstants.SerielErrorCode.OPEN_ERR);
                this.ErrorSerial(this, e);
                return -1;
            }
            this.spDevice.Handshake = Handshake.None;
            this.spDevice.DiscardInBuffer();
            this.spDevice.ReadTimeout = 100;

            return 0;
        }

        /// <summary>
        /// A receiver thread that is still running keeps looping after the close, because its read
        /// errors are swallowed, until its Stop method is called.
        /// </summary>
        public void CloseSerial()
        {
            this.spDevice.Close();
        }

        /// <summary>
        /// Sends ATO with a carriage return and waits up to 1 s for an answer starting with 0x4F,
        /// returning -1 if the first byte differs. If the first read brings fewer than 3 bytes, it
        /// reads on to 0x0d and returns 0 only if the text contains OK. A full 3-byte first read
        /// returns 0 with no further check, and a read exception raises READ_ERR but still returns
        /// 0.
        /// </summary>
        public int DisconnectMBus()
        {
            string stringAT = "";

            stringAT = "ATO" + "\r";
            // The timeout is set before sending so that the 1 s applies to the first read of the
            // answer.
            spDevice.ReadTimeout = 1000;

            byte[] mybytearray =
                Encoding.GetEncoding(1252).GetBytes(stringAT);
            this.SendData(mybytearray);

            byte[] lByteArray = new byte[6];

            int lBytesRead;
            try
            {
                lBytesRead = this.spDevice.Read(lByteArray, 0, 3);
                if (lBytesRead == 0 || lByteArray[0] != 0x4F)
                {
                    return -1;
                }
                if (lBytesRead < 3)
                {
                    while (lByteArray[lBytesRead - 1] != 0x0d)
                        lBytesRead += this.spDevice.Read(lByteArray, lBytesRead, 1);

                    string lModemRcvAns = Encoding.GetEncoding(1252).GetString(lByteArray);
                    if (lModemRcvAns.Contains("OK"))
                    {
                        return 0;
                    }
                    return -1;
                }
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                this.ErrorSerial(this, eSerial);
            }

            return 0;
        }

        /// <summary>
        /// Works like DisconnectMBus, but with a 2 s timeout and a 2 s pause after sending. If the
        /// ATO answer does not start with 0x4F, the input is discarded and ATX is sent and checked
        /// the same way before the method gives up with -1.
        /// </summary>
        public int DisconnectSOne()
        {
            string stringAT = "";

            stringAT = "ATO";
            stringAT += "\r";

            string stringAT2 = "ATX";

            byte[] mybytearray =
                Encoding.GetEncoding(1252).GetBytes(stringAT);
            this.spDevice.ReadTimeout = 2000;
            this.SendData(mybytearray);

            Thread.Sleep(2000);

            byte[] lByteArray = new byte[6];

            int lBytesRead;
            try
            {
                lBytesRead = this.spDevice.Read(lByteArray, 0, 3);
                if (lBytesRead == 0 || lByteArray[0] != 0x4F)
                {
                    stringAT = stringAT2 + "\r";
                    mybytearray =
                        Encoding.GetEncoding(1252).GetBytes(stringAT);
                    this.spDevice.DiscardInBuffer();
                    this.SendData(mybytearray);
                    Thread.Sleep(2000);
                    lBytesRead = this.spDevice.Read(lByteArray, 0, 3);
                    if (lBytesRead == 0 || lByteArray[0] != 0x4F)
                    {
                        return -1;
                    }
                }
                // Same tail as DisconnectMBus: only a short first read is checked for OK. A full
                // 3-byte read, or a caught exception, returns 0.
                if (lBytesRead < 3)
                {
                    while (lByteArray[lBytesRead - 1] != 0x0d)
                        lBytesRead += this.spDevice.Read(lByteArray, lBytesRead, 1);

                    string lModemRcvAns = Encoding.GetEncoding(1252).GetString(lByteArray);
                    if (lModemRcvAns.Contains("OK"))
                    {
                        return 0;
                    }
                    return -1;
                }
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                this.ErrorSerial(this, eSerial);
            }

            return 0;
        }

        /// <summary>
        /// Sends the two-byte frame 0x01 0x00, in checksum form when bprotcks is true, and checks
        /// the answer after a 1 s pause. With bprotcks the bytes written are 0x02 0x00 0x02: the
        /// first byte is raised by one, and the sum 0x02 + 0x00 is appended.
        /// </summary>
        public int DisconnectZigBee(bool bprotcks)
        {
            // AtMode
            byte[] lByteArrayPP = new byte[2];
            lByteArrayPP[0] = 0x01;
            lByteArrayPP[1] = 0x00;
            this.SendDataZigBee(lByteArrayPP, bprotcks);

            byte[] lByteArrayy = new byte[4];

            int lBytesRead;
            try
            {
                Thread.Sleep(1000);
                // Accepts exactly 02 00 00 or 03 00 00 03 and returns -1 for any other length or
                // content. The four-byte form ends with 0x03 + 0x00 + 0x00. A read exception
                // raises READ_ERR but returns 0.
                lBytesRead = this.spDevice.Read(lByteArrayy, 0, 4);
                if (lBytesRead == 0)
                {
                    return -1;
                }
                if (lBytesRead == 3)
                {
                    if (lByteArrayy[0] != 0x02 || lByteArrayy[1] != 0x00 || lByteArrayy[2] != 0x00)
                        return -1;
                }
                else if (lBytesRead == 4)
                {
                    if (lByteArrayy[0] != 0x03 || lByteArrayy[1] != 0x00 || lByteArrayy[2] != 0x00 || lByteArrayy[3] != 0x03)
                        return -1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                this.ErrorSerial(this, eSerial);
            }

            return 0;
        }

        /// <summary>
        /// Probes the module's frame format and reports through the ref flags whether checksummed
        /// frames are supported and whether they are enabled. Returns 0 on a recognised answer, or
        /// -1 after closing the port and raising READ_ERR; on failure the flags are left untouched.
        /// </summary>
        public int GetIsZigBeeProtWithCKS(ref bool biscksupported, ref bool biscksenabled)
        {
            int lReturn = 0;

            byte[] lByteArrayPP = new byte[3];
            byte[] lByteArrayPP2 = new byte[4];

            lByteArrayPP[0] = 0x02;
            lByteArrayPP[1] = 0x14;
            lByteArrayPP[2] = 0x09;

            // lByteArrayPP2 is the checksummed form of lByteArrayPP, as SendDataZigBee would build
            // it: 0x02 + 1 = 0x03, then 0x14 0x09, then 0x03 + 0x14 + 0x09 = 0x20. It is sent with
            // the default flag, so these bytes go out unchanged.
            lByteArrayPP2[0] = 0x03;
            lByteArrayPP2[1] = 0x14;
            lByteArrayPP2[2] = 0x09;
            lByteArrayPP2[3] = 0x20;

            this.SendDataZigBee(lByteArrayPP);

            byte[] lByteArrayy = new byte[7];

            int lBytesRead;
            try
            {
                Thread.Sleep(500);
                // After a 500 ms pause, up to 7 bytes are read, and each answer is matched on its
                // exact length and leading bytes.
                lBytesRead = this.spDevice.Read(lByteArrayy, 0, 7);
                // A four-byte answer starting 03 04 with 02 or 03 as its third byte leads to a
                // second probe in checksummed form, and that answer sets both flags. 04 15 AA 09
                // means unsupported; 06 15 00 09 01 01 means supported and enabled.
                if (lBytesRead == 4 && lByteArrayy[0] == 0x03 && lByteArrayy[1] == 0x04 && (lByteArrayy[2] == 0x02 || lByteArrayy[2] == 0x03))
                {
                    //We try protocol with cks
                    this.SendDataZigBee(lByteArrayPP2);
                    Thread.Sleep(500);
                    lBytesRead = this.spDevice.Read(lByteArrayy, 0, 7);
                    if (lBytesRead == 5 && lByteArrayy[0] == 0x04 && lByteArrayy[1] == 0x15 && lByteArrayy[2] == 0xAA && lByteArrayy[3] == 0x09)
                    {
                        biscksupported = false;
                        biscksenabled = false; //for took without cks protocol
                        return 0;
                    }
                    else if (lBytesRead == 7 && lByteArrayy[0] == 0x06 && lByteArrayy[1] == 0x15 && lByteArrayy[2] == 0x00 && lByteArrayy[3] == 0x09 && lByteArrayy[4] == 0x01 && lByteArrayy[5] == 0x01)
                    {
                        biscksupported = true;
                        biscksenabled = true; //for took with cks protocol
                        return 0;
                    }
                    else
                    {
                        throw new Exception("Wrong Response");
                    }
                }
                else if (lBytesRead == 4 && lByteArrayy[0] == 0x03 && lByteArrayy[1] == 0x15 && lByteArrayy[2] == 0xAA && lByteArrayy[3] == 0x09)
                {
                    biscksupported = false;
                    biscksenabled = false;
                    return 0;
                }
                else if (lBytesRead == 6 && lByteArrayy[0] == 0x05 && lByteArrayy[1] == 0x15 && lByteArrayy[2] == 0x00 && lByteArrayy[3] == 0x09 && lByteArrayy[4] == 0x01 && lByteArrayy[5] == 0x00)
                {
                    biscksupported = true;
                    biscksenabled = false;
                    return 0;
                }
                else
                {
                    // The thrown exceptions land in the catch below, so an unrecognised answer
                    // closes the port just like a read error.
                    throw new Exception("Wrong Response");
                }
            }
            catch (Exception ex)
            {
                this.spDevice.Close();
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs(ex.Message,
                                                                        CommissioningConstants.
                                                                            SerielErrorCode.READ_ERR);
                this.ErrorSerial(this, eSerial);
                lReturn = -1;
            }
            return lReturn;
        }

        /// <summary>
        /// Echoes the unstuffed bytes to FrameReceivedConsole as OUT before writing. It then writes
        /// them as they are or, with stuffing on, as 0xAB, the stuffed bytes, 0xCD. A write failure
        /// raises WRITE_ERR and is not rethrown, so the caller gets no result to test.
        /// </summary>
        public void SendData(byte[] pDataToSend)
        {
            byte[] lDataToSend = null;
            SerialFrameReceived e = new SerialFrameReceived(pDataToSend, MsgDirection.OUT);
            if (this.FrameReceivedConsole != null)
            {
                this.FrameReceivedConsole(this, e);
            }

            if (this._bIsStuffed)
            {
                // Stuffing writes into a 2000-byte scratch buffer and returns the stuffed length
                // n, so the frame sent is n + 2 bytes. For example, 3 input bytes for which
                // StuffBuffer returns 3 go out as 5.
                byte[] lDestByteArray = new byte[2000];
                int lNewLengthSource = Stuffing.StuffBuffer(pDataToSend, lDestByteArray, pDataToSend.Length);
                lDataToSend = new byte[lNewLengthSource + 2];
                lDataToSend[0] = 0xAB;
                lDataToSend[lNewLengthSource + 1] = 0xCD;
                Buffer.BlockCopy(lDestByteArray, 0, lDataToSend, 1, lNewLengthSource);
            }
            else
            {
                lDataToSend = pDataToSend;
            }

            try
            {
                this.spDevice.Write(lDataToSend, 0, lDataToSend.Length);
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs
                    (ex.Message, CommissioningConstants.SerielErrorCode.WRITE_ERR);
                this.ErrorSerial(this, eSerial);
            }
        }

        /// <summary>
        /// ZigBee variant of SendData. With bProtWCks true the frame gets a checksum: the first
        /// byte is raised by one, the rest are copied, and the low 8 bits of the sum of all these
        /// bytes are appended, so 02 14 09 becomes 03 14 09 20. The console sees the frame that is
        /// sent, before stuffing. Stuffing and the 0xAB/0xCD markers work as in SendData.
        /// </summary>
        public void SendDataZigBee(byte[] pDataToSend, bool bProtWCks = false)
        {
            byte[] lDataToSend = null;
            int iLength = pDataToSend.Length;
            // Allocated on every call but filled only in checksum mode. An empty input with
            // bProtWCks true throws at pDataToSend[0].
            byte[] newByteArray = new byte[iLength + 1];

            int iCks = 0;
            if (bProtWCks)
            {
                newByteArray[0] = (byte)(pDataToSend[0] + 1);
                iCks = newByteArray[0];
                if (iLength > 1)
                    for (int i = 1; i < iLength; i++)
                    {

                        newByteArray[i] = pDataToSend[i];
                        iCks = iCks + pDataToSend[i];
                    }
                // The cast keeps only the low 8 bits, so a sum of 0x120 is sent as 0x20.
                newByteArray[iLength] = (byte)iCks;
            }

            SerialFrameReceivedZigBee eSend = null;
            if (!bProtWCks)
                eSend = new SerialFrameReceivedZigBee(pDataToSend, MsgDirection.OUT);
            else
                eSend = new SerialFrameReceivedZigBee(newByteArray, MsgDirection.OUT);

            // Only the exact escape frame sets isEscape; every other send, including checksummed
            // frames, clears it.
            if ((pDataToSend.Length == 3) && (pDataToSend[0] == 0x2b) && (pDataToSend[1] == 0x2b) && (pDataToSend[2] == 0x2b))
            {
                SerialMgr.isEscape = true;
            }
            else
            {
                SerialMgr.isEscape = false;
            }

            if (this.FrameReceivedConsole != null)
            {
                this.FrameReceivedConsole(this, eSend);
            }

            if (this._bIsStuffed)
            {
                byte[] lDestByteArray = new byte[2000];
                int lNewLengthSource;
                if (!bProtWCks)
                    lNewLengthSource = Stuffing.StuffBuffer(pDataToSend, lDestByteArray, pDataToSend.Length);
                else
                    lNewLengthSource = Stuffing.StuffBuffer(newByteArray, lDestByteArray, newByteArray.Length);

                lDataToSend = new byte[lNewLengthSource + 2];
                lDataToSend[0] = 0xAB;
                lDataToSend[lNewLengthSource + 1] = 0xCD;
                Buffer.BlockCopy(lDestByteArray, 0, lDataToSend, 1, lNewLengthSource);
            }
            else if (!bProtWCks)
                lDataToSend = pDataToSend;
            else
                lDataToSend = newByteArray;

            try
            {
                this.spDevice.Write(lDataToSend, 0, lDataToSend.Length);
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs eSerial = new SerialEventErrorArgs
                    (ex.Message, CommissioningConstants.SerielErrorCode.WRITE_ERR);
                this.ErrorSerial(this, eSerial);
            }
        }

        /// <summary>
        /// Starts the MeshLite receiver: the stuffed reader when stuffing is on, otherwise the
        /// timeout-based reader. The alive flag is set before Start so that the new loop does not
        /// exit at once.
        /// </summary>
        public void StartReceiverMeshLite_New()
        {
            this._bThreadAliveMeshLite = true;
            if (this._bIsStuffed)
            {
                this._tReceiverMeshLite_New = new Thread(SerialThreadReceiverStuff);
            }
            else
            {
                this._tReceiverMeshLite_New = new Thread(SerialThreadReceiverNoStuff_NewWithTimeout);
            }

            this._tReceiverMeshLite_New.Start();
        }

        /// <summary>
        /// Each Start sets its flag, then creates and starts a new thread. Calling it twice without
        /// Stop leaves two threads reading the same port, with the field pointing only at the
        /// second.
        /// </summary>
        public void StartReceiverMBus()
        {
            this._bThreadAliveMBus = true;

            this._tReceiverMBus = new Thread(SerialThreadReceiverMBus);
            this._tReceiverMBus.Start();
        }

        public void StartReceiverSOne()
        {
            this._bThreadAliveSOne = true;

            this._tReceiverSOne = new Thread(SerialThreadReceiverSOne);
            this._tReceiverSOne.Start();
        }

        public void StartReceiverZigBee()
        {
            this._bThreadAliveZigBee = true;

            this._tReceiverZigBee = new Thread(SerialThreadReceiverZigBee);
            this._tReceiverZigBee.Start();
        }

        /// <summary>
        /// Clears the flag and blocks until the loop sees it, which can take up to one read
        /// timeout. The thread field is null until the matching Start, so calling Stop first throws
        /// NullReferenceException.
        /// </summary>
        public void StopReceiverMeshLite_New()
        {
            this._bThreadAliveMeshLite = false;
            this._tReceiverMeshLite_New.Join();
        }

        /// <summary>
        /// Same pattern for the other receivers: clear the flag, then Join.
        /// </summary>
        public void StopReceiverMBus()
        {
            this._bThreadAliveMBus = false;
            this._tReceiverMBus.Join();
        }

        public void StopReceiverSOne()
        {
            this._bThreadAliveSOne = false;
            this._tReceiverSOne.Join();
        }

        public void StopReceiverZigBee()
        {
            this._bThreadAliveZigBee = false;
            this._tReceiverZigBee.Join();
        }

        #region Private methods

        // Background Thread Monitoring the Serial Port (NoStuff - Wizard, New Comm)

        private void SerialThreadReceiverNoStuff_NewWithTimeout()
        {
            // Frames are delimited by silence: bytes are read one at a time until a Read times
            // out, and whatever was gathered forms one frame. With the 5 ms or 50 ms timeout set
            // by OpenSerialMeshLite, any pause longer than that ends the frame.
            int nBytesRead = 0;
            byte[] lByteArray = new byte[2048];
            // Input received before the thread started is dropped, so a frame already sitting in
            // the buffer is lost.
            this.spDevice.DiscardInBuffer();

            while (this._bThreadAliveMeshLite == true)
            {
                try
                {
                    nBytesRead = 0;
                    // If 2048 bytes arrive with no pause, the loop ends without an exception. The
                    // outer loop then resets the count, and those bytes are never dispatched.
                    do
                    {
                        nBytesRead += this.spDevice.Read(lByteArray, nBytesRead, 1);

                    } while (nBytesRead != 2048);

                }
                catch (TimeoutException)
                {
                    if (nBytesRead > 0)
                    {

                        byte[] lByteArray1 = new byte[nBytesRead];
                        byte[] lByteArray2;

                        Buffer.BlockCopy(lByteArray, 0, lByteArray1, 0, lByteArray1.Length);

                        SerialFrameReceived e = new SerialFrameReceived(lByteArray1, MsgDirection.IN);

                        SerialFrameReceived eType = null;

                        // When e.Type is FRAME_APP_RESP, the Wizard and Discovery handlers get the
                        // frame without its first byte. A 10-byte frame gives them 9 bytes, while
                        // the console still gets all 10.
                        if (e.Type == FrameType.FRAME_APP_RESP)
                        {
                            lByteArray2 = new byte[nBytesRead - 1];
                            Buffer.BlockCopy(lByteArray1, 1, lByteArray2, 0, lByteArray2.Length);
                            eType = new SerialFrameReceived(lByteArray2, MsgDirection.IN);
                        }

                        // Handlers run on this receiver thread, and Wizard and Discovery receive
                        // the same argument object.
                        if (this.FrameReceivedWizard != null)
                        {
                            if (e.Type == FrameType.FRAME_APP_RESP)
                                this.FrameReceivedWizard(this, (EventArgs)eType);
                            else
                                this.FrameReceivedWizard(this, (EventArgs)e);
                        }

                        if (this.FrameReceivedConsole != null)
                        {
                            this.FrameReceivedConsole(this, (EventArgs)e);
                        }

                        if (this.FrameReceivedDiscovery != null)
                        {
                            if (e.Type == FrameType.FRAME_APP_RESP)
                                this.FrameReceivedDiscovery(this, (EventArgs)eType);
                            else
                                this.FrameReceivedDiscovery(this, (EventArgs)e);
                        }
                    }

                }
                catch (Exception)
                {

                }
            }
        }

        // Background Thread Monitoring the Serial Port (Stuffing - Wizard, New Comm)

        private void SerialThreadReceiverStuff()
        {
            // Frames are delimited by markers rather than timing. Bytes before 0xAB are skipped,
            // bytes are then gathered up to 0xCD, and the frame is destuffed with its markers
            // dropped.
            int nBytesRead;
            byte[] lByteArray = new byte[2048];
			
            // 3 s replaces whatever timeout the open method set. A timeout while waiting for 0xAB
            // simply retries.
            this.spDevice.ReadTimeout = 3000;
            this.spDevice.DiscardInBuffer();

            while (this._bThreadAliveMeshLite == true)
            {
                try
                {
                    nBytesRead = this.spDevice.Read(lByteArray, 0, 1);
                }
                catch (Exception)
                {
                    continue;
                }

                // Any byte other than 0xAB is discarded here, so stray bytes between frames are
                // ignored.
                if (lByteArray[0] == 0xAB)
                {
                    try
                    {
                        nBytesRead = 0;
                        do
                        {
                            // Each byte is stored after the 0xAB at index 1 + count, and the check
                            // reads lByteArray[count], which is the byte just read. A timeout or
                            // error mid-frame drops the partial frame, and the search for 0xAB
                            // resumes.
                            nBytesRead += this.spDevice.Read(lByteArray, 1 + nBytesRead, 1);

                        } while (lByteArray[nBytesRead] != 0xCD);

                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    // The raw frame is count + 1 bytes, including both markers. For example, AB 10
                    // 20 CD gives a count of 3 and 4 bytes.
                    byte[] lByteArray1 = new byte[nBytesRead + 1];
                    byte[] lByteArray2;
                    byte[] tempByteArray = new byte[lByteArray1.Length];

                    Buffer.BlockCopy(lByteArray, 0, lByteArray1, 0, lByteArray1.Length);
                    // The first and last bytes of the destuffed result are dropped, leaving
                    // nBytesRead - 2 bytes. If DestuffBuffer returns 4 for AB 10 20 CD, the
                    // payload is 10 20.
                    nBytesRead = Stuffing.DestuffBuffer(lByteArray1, tempByteArray, lByteArray1.Length);
                    lByteArray1 = new byte[nBytesRead - 2];

                    // the most inner message is used when this is a radio message
                    Buffer.BlockCopy(tempByteArray, 1, lByteArray1, 0, nBytesRead - 2);

                    SerialFrameReceived e = new SerialFrameReceived(lByteArray1, MsgDirection.IN);
                    SerialFrameReceived eType = null;

                    if (e.Type == FrameType.FRAME_APP_RESP)
                    {
                        // nBytesRead - 3 is the payload length less its first byte.
                        lByteArray2 = new byte[nBytesRead - 3];
                        Buffer.BlockCopy(lByteArray1, 1, lByteArray2, 0, lByteArray2.Length);
                        eType = new SerialFrameReceived(lByteArray2, MsgDirection.IN);
                    }

                    if (this.FrameReceivedWizard != null)
                    {
                        if (e.Type == FrameType.FRAME_APP_RESP)
                            this.FrameReceivedWizard(this, eType);
                        else
                            this.FrameReceivedWizard(this, e);
                    }

                    // The console always gets the full destuffed payload, even for application
                    // responses.
                    if (this.FrameReceivedConsole != null)
                    {
                        this.FrameReceivedConsole(this, (EventArgs)e);
                    }

                    if (this.FrameReceivedDiscovery != null)
                    {
                        if (e.Type == FrameType.FRAME_APP_RESP)
                            this.FrameReceivedDiscovery(this, eType);
                        else
                            this.FrameReceivedDiscovery(this, e);
                    }
                }
            }
        }

        // Background Thread Monitoring the Serial Port (No Stuffing - MBus Wizard)

        private void SerialThreadReceiverMBus()
        {
            // Uses timeout-based framing as the MeshLite reader does, with the per-baud timeout
            // left by OpenSerialMBus, for example 100 ms at 9600 baud. Every event, including
            // FrameReceivedRSSI, gets the same unmodified frame.
            int nBytesRead = 0;
            byte[] lByteArray = new byte[2048];
			
			// Input received before the thread started is dropped.
			this.spDevice.DiscardInBuffer();

            while (this._bThreadAliveMBus == true)
            {
                try
                {
                    nBytesRead = 0;
                    do
                    {
                        nBytesRead += this.spDevice.Read(lByteArray, nBytesRead, 1);

                    } while (nBytesRead != 2048);

                }
                catch (TimeoutException)
                {
                    if (nBytesRead > 0)
                    {
                        byte[] lByteArray1 = new byte[nBytesRead];

                        Buffer.BlockCopy(lByteArray, 0, lByteArray1, 0, lByteArray1.Length);

                        SerialFrameReceived e = new SerialFrameReceived(lByteArray1, MsgDirection.IN);
                        if (this.FrameReceivedWizard != null)
                        {
                            this.FrameReceivedWizard(this, e);
                        }

                        if (this.FrameReceivedConsole != null)
                        {
                            this.FrameReceivedConsole(this, e);
                        }

                        if (this.FrameReceivedDiscovery != null)
                        {
                            this.FrameReceivedDiscovery(this, e);
                        }

                        if (this.FrameReceivedRSSI != null)
                        {
                            this.FrameReceivedRSSI(this, e);
                        }
                    }

                    // continue skips the block below, which handles only the case where 2048 bytes
                    // were read without a timeout.
                    continue;

                }
                catch (Exception)
                {
                    // Other read errors, such as those on a closed port, are ignored, and the loop
                    // checks the alive flag again.
                    continue;
                }

                // Reached only after a full 2048-byte read, which is dispatched as one frame.
                if (nBytesRead > 0)
                {
                    byte[] lByteArray1 = new byte[nBytesRead];

                    Buffer.BlockCopy(lByteArray, 0, lByteArray1, 0, lByteArray1.Length);

                    SerialFrameReceived e = new SerialFrameReceived(lByteArray1, MsgDirection.IN);
                    if (this.FrameReceivedWizard != null)
                    {
                        this.FrameReceivedWizard(this, e);
                    }

                    if (this.FrameReceivedConsole != null)
                    {
                        this.FrameReceivedConsole(this, e);
                    }

                    if (this.FrameReceivedDiscovery != null)
                    {
                        this.FrameReceivedDiscovery(this, e);
                    }

                    if (this.FrameReceivedRSSI != null)
                    {
                        this.FrameReceivedRSSI(this, e);
                    }
                }
            }
        }

        // Background Thread Monitoring the Serial Port (No Stuffing - SOne Wizard)

        private void SerialThreadReceiverSOne()
        {
            // Same as the MBus reader but without FrameReceivedRSSI. The frame-ending silence is
            // the timeout left by OpenSerialSOne, for example 4000 ms at 300 baud.
            int nBytesRead = 0;
            byte[] lByteArray = new byte[2048];
			
			this.spDevice.DiscardInBuffer();

            while (this._bThreadAliveSOne == true)
            {
                try
                {
                    nBytesRead = 0;
                    do
                    {
                        nBytesRead += this.spDevice.Read(lByteArray, nBytesRead, 1);

                    } while (nBytesRead != 2048);

                }
                catch (TimeoutException)
                {
                    if (nBytesRead > 0)
                    {

                        byte[] lByteArray1 = new byte[nBytesRead];

                        Buffer.BlockCopy(lByteArray, 0, lByteArray1, 0, lByteArray1.Length);

                        SerialFrameReceived e = new SerialFrameReceived(lByteArray1, MsgDirection.IN);
                        if (this.FrameReceivedWizard != null)
                        {
                            this.FrameReceivedWizard(this, e);
                        }

                        if (this.FrameReceivedConsole != null)
                        {
                            this.FrameReceivedConsole(this, e);
                        }

                        if (this.FrameReceivedDiscovery != null)
                        {
                            this.FrameReceivedDiscovery(this, e);
                        }
                    }

                    continue;

                }
                catch (Exception)
                {

                    continue;

                }

                // Only a full 2048-byte read reaches this point.
                if (nBytesRead > 0)
                {

                    byte[] lByteArray1 = new byte[nBytesRead];

                    Buffer.BlockCopy(lByteArray, 0, lByteArray1, 0, lByteArray1.Length);

                    SerialFrameReceived e = new SerialFrameReceived(lByteArray1, MsgDirection.IN);
                    if (this.FrameReceivedWizard != null)
                    {
                        this.FrameReceivedWizard(this, e);
                    }

                    if (this.FrameReceivedConsole != null)
                    {
                        this.FrameReceivedConsole(this, e);
                    }


                    if (this.FrameReceivedDiscovery != null)
                    {
                        this.FrameReceivedDiscovery(this, e);
                    }
                }
            }
        }

        // Background Thread Monitoring the Serial Port (No Stuffing - ZigBee Wizard)

        private void SerialThreadReceiverZigBee()
        {
            // Same loop as the SOne reader, but frames are wrapped in SerialFrameReceivedZigBee.
            // OpenSerialZigBee leaves a 100 ms timeout, so a 100 ms pause ends a frame.
            int nBytesRead = 0;
            byte[] lByteArray = new byte[2048];
			
			this.spDevice.DiscardInBuffer();

            while (this._bThreadAliveZigBee == true)
            {
                try
                {
                    nBytesRead = 0;
                    do
                    {
                        nBytesRead += this.spDevice.Read(lByteArray, nBytesRead, 1);

                    } while (nBytesRead != 2048);

                }
                catch (TimeoutException)
                {
                    if (nBytesRead > 0)
                    {
                        byte[] lByteArray1 = new byte[nBytesRead];

                        Buffer.BlockCopy(lByteArray, 0, lByteArray1, 0, lByteArray1.Length);

                        SerialFrameReceivedZigBee e = new SerialFrameReceivedZigBee(lByteArray1, MsgDirection.IN);

                        if (this.FrameReceivedWizard != null)
                        {
                            this.FrameReceivedWizard(this, e);
                        }

                        if (this.FrameReceivedConsole != null)
                        {
                            this.FrameReceivedConsole(this, e);
                        }

                        if (this.FrameReceivedDiscovery != null)
                        {
                            this.FrameReceivedDiscovery(this, e);
                        }
                    }

                    continue;

                }
                catch (Exception)
                {

                    continue;

                }

                // Only a full 2048-byte read reaches this point.
                if (nBytesRead > 0)
                {

                    byte[] lByteArray1 = new byte[nBytesRead];

                    Buffer.BlockCopy(lByteArray, 0, lByteArray1, 0, lByteArray1.Length);

                    SerialFrameReceivedZigBee e = new SerialFrameReceivedZigBee(lByteArray1, MsgDirection.IN);

                    if (this.FrameReceivedWizard != null)
                    {
                        this.FrameReceivedWizard(this, e);
                    }

                    if (this.FrameReceivedConsole != null)
                    {
                        this.FrameReceivedConsole(this, e);
                    }

                    if (this.FrameReceivedDiscovery != null)
                    {
                        this.FrameReceivedDiscovery(this, e);
                    }
                }
            }
        }

        #endregion

    }
}
