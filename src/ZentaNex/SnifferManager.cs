using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;

namespace ZentaNex
{
    /// <summary>
    /// One capture: opens the serial port (or takes the socket), configures the sniffer device for
    /// the technology, then starts the reader thread that writes the pcap stream into the pipe.
    /// </summary>
    class SnifferManager : IConfigure
    {
        // The WM-Bus sniffer's commands are not fixed by the code; chosen in the Mesh module's
        // style ("+++", one command each for mode and channel, "ATO"), each answered "OK\r".
        public const string MBUS_CMD_ENTER = "+++";
        public const string MBUS_CMD_MODE = "ATS403=";
        public const string MBUS_CMD_CHANNEL = "ATS404=";
        public const string MBUS_CMD_RUN = "ATO\r";
        // Not fixed by the code: the sniffers run at 19200 8N1, as the NE50 configuration and the
        // Rx power tool do.
        private const int BAUDRATE = 19200;

        private ISnifferParams _params;
        private SerialPort _spDevice;
        private SerialMgr _serialMgr;
        private SocketMgr _socketMgr;
        private int _retValue = -1;

        public event EventHandler PipeDisconnected;

        /// <summary>
        /// Serial connection: a failed configuration closes the port and throws SRToolException.
        /// </summary>
        public SnifferManager(ISnifferParams pParams, string dateTime)
        {
            _params = pParams;
            _spDevice = new SerialPort(pParams.SerialPort, BAUDRATE, Parity.None, 8, StopBits.One);
            _spDevice.ReadTimeout = pParams.ReadTimeout;
            try
            {
                _spDevice.Open();
                // What the device sent before this start is no part of this capture.
                _spDevice.DiscardInBuffer();
                _serialMgr = new SerialMgr(this, dateTime);
                _serialMgr.PipeDisconnected += new EventHandler(mgr_PipeDisconnected);
                _retValue = ConfigureSerial();
            }
            catch (Exception)
            {
                _retValue = -1;
            }
            if (_retValue != 0)
            {
                CloseSerial();
                throw new SRToolException("Sniffer Error");
            }
            _serialMgr.StartThreadRead(pParams.InfoSniffer);
        }

        /// <summary>
        /// Socket connection: the caller reads the result with GetRetValue.
        /// </summary>
        public SnifferManager(ISnifferParams pParams, Socket socket, string dateTime)
        {
            _params = pParams;
            _socketMgr = new SocketMgr(this, socket, dateTime);
            _socketMgr.PipeDisconnected += new EventHandler(mgr_PipeDisconnected);
            try
            {
                _retValue = ConfigureSocket();
            }
            catch (Exception)
            {
                _retValue = -1;
            }
            if (_retValue == 0)
                _socketMgr.StartThreadRead(pParams.InfoSniffer);
        }

        private int ConfigureSerial()
        {
            InfoSniffer info = _params.InfoSniffer;
            switch (info.Tech)
            {
                case 0:
                    return new ConfigureJalvemexZigbeeSniffer(_serialMgr, _params.Channel).ConnectJalvemexZigbeeSniffer();
                case 1:
                    if (info.Source >= 3)
                        new ConfigureMeshSniffer(_serialMgr, _params.RadioBand, _params.RSSINLevel).ConnectMeshSniffer(info);
                    return 0;
                case 2:
                    _serialMgr.SerialFlush();
                    foreach (string command in MBusCommands())
                    {
                        _serialMgr.SendData(Encoding.ASCII.GetBytes(command));
                        System.Threading.Thread.Sleep(250);
                        if (_serialMgr.RcvOK() != 1)
                            return -1;
                    }
                    return 0;
            }
            return -1;
        }

        private int ConfigureSocket()
        {
            InfoSniffer info = _params.InfoSniffer;
            switch (info.Tech)
            {
                case 0:
                    return new ConfigureJalvemexZigbeeSniffer(_socketMgr, _params.Channel).ConnectJalvemexZigbeeSniffer(_socketMgr);
                case 1:
                    if (info.Source >= 3)
                        new ConfigureMeshSniffer(_socketMgr, _params.RadioBand, _params.RSSINLevel).ConnectMeshSniffer(info, _socketMgr);
                    return 0;
                case 2:
                    // Drains what the device sent before, as the ZigBee and Mesh configurations do.
                    byte[] bDataFlush = new byte[1];
                    _socketMgr.GetSocket().ReceiveTimeout = 1000;
                    try
                    {
                        while (_socketMgr.SocketFlush(bDataFlush) != 0) ;
                    }
                    catch (SocketException)
                    {
                    }
                    foreach (string command in MBusCommands())
                    {
                        _socketMgr.SendData(Encoding.ASCII.GetBytes(command));
                        if (_socketMgr.RcvOK() != 1)
                            return -1;
                    }
                    return 0;
            }
            return -1;
        }

        private string[] MBusCommands()
        {
            return new string[] { MBUS_CMD_ENTER, MBUS_CMD_MODE + _params.InfoSniffer.Mode + "\r", MBUS_CMD_CHANNEL + _params.Channel + "\r", MBUS_CMD_RUN };
        }

        private void mgr_PipeDisconnected(object sender, EventArgs e)
        {
            if (PipeDisconnected != null)
                PipeDisconnected(this, e);
        }

        public int GetRetValue()
        {
            return _retValue;
        }

        /// <summary>
        /// Closes the port: the pending read ends and the reader, seeing ThreadAlive false, closes
        /// the pipe.
        /// </summary>
        public void CloseSerial()
        {
            if (_spDevice != null && _spDevice.IsOpen)
                _spDevice.Close();
        }

        SerialPort IConfigure.SerialDevice
        {
            get { return _spDevice; }
        }

        bool IConfigure.ThreadAlive
        {
            get { return _params.ThreadAlive; }
        }

        InfoSniffer IConfigure.InfoSnif
        {
            get { return _params.InfoSniffer; }
        }
    }
}
