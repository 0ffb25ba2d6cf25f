/*
 * Configures a sniffer device either over a serial port it opens itself or over a socket it is
 * given. The serial overload of ConfigureNe50Sniffer creates a 19200-baud 8N1 port and opens it
 * with retries in OpenSerial. It then builds a SerialMgr on this object and runs
 * ConfigureMeshSniffer with the radio band and RSSI level from the parameters, then closes the
 * port. The socket overload skips the port and passes a SocketMgr instead. Both overloads show
 * failures in a message box, return -1 on failure and 0 on success.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;


namespace ZentaNex
{
    /// <summary>
    /// Class to configuration NE50 Battery/Smart Sniffer
    /// </summary>
    class NE50SnifferConfig : IConfigure
    {
        private System.IO.Ports.SerialPort _spDevice;
        private SerialMgr _serialmgr;
        private string _serial;
        private int _baudrate;
        /// <summary>
        /// Taken from the parameters, passed to ConnectMeshSniffer and returned by
        /// IConfigure.InfoSnif.
        /// </summary>
        private InfoSniffer _infosniffer;
        private string _radband;
        private string _rssinlev;
        private Socket _socket;
        private SocketMgr _socketMgr;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pParams"></param>
        public NE50SnifferConfig(ISnifferParams pParams)
        {
            _serial = pParams.SerialPort;
            _infosniffer = pParams.InfoSniffer;
            _radband = pParams.RadioBand;
            _rssinlev = pParams.RSSINLevel;
            // The rate is fixed here and not taken from pParams.
            _baudrate = 19200;
        }
        //Added to support SocketType.
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pParams"></param>
        public NE50SnifferConfig(ISnifferParams pParams, Socket socket)
        {
            _serial = pParams.SerialPort;
            _infosniffer = pParams.InfoSniffer;
            _radband = pParams.RadioBand;
            _rssinlev = pParams.RSSINLevel;
            _baudrate = 19200;
            // _socket is taken from pParams.Sck; the socket argument itself is not stored.
            _socket = pParams.Sck;
        }
        /// <summary>
        /// Function to open serial port
        /// </summary>
        private bool OpenSerial()
        {
            // Each exception from Open counts as one attempt. The loop ends when IsOpen becomes
            // true or at the tenth exception.
            int attempts = 0;
            bool fMore = false;
            while (!fMore)
            {
                // Open the port for communications
                try
                {
                    _spDevice.Open();
                    fMore = _spDevice.IsOpen;
                }
                catch (System.Exception)
                {
                    attempts++;
                    if (attempts == 10)
                    {
                        fMore = false;
                        break;
                    }
                }
            }
            if (!fMore)
            {
                // After ten failed opens the user sees a message box and an SRToolException is
                // thrown. This method therefore either returns true or throws.
                System.Windows.Forms.MessageBox.Show("Unable to open Port!", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                throw (new SRToolException("Unable to open Port"));
            }
            return fMore;
        }

        /// <summary>
        /// Function to close serial port
        /// </summary>
        private void CloseSerial()
        {
            // Requires _spDevice to be set, which ConfigureNe50Sniffer does before any call here.
            // Because it closes only an open port, it can be called from both the error and the
            // success paths.
            SerialPort spDevice = _spDevice;
            if (spDevice.IsOpen == true)
            {
                spDevice.Close();
            }
        }

        /// <summary>
        /// Function to configuration Sniffer
        /// </summary>
        public int ConfigureNe50Sniffer()
        {
            // The port must exist before OpenSerial and SerialMgr run, since OpenSerial opens
            // _spDevice and IConfigure.SerialDevice returns it. ReadTimeout is in milliseconds, so
            // a read waits at most 3 seconds.
            _spDevice = new System.IO.Ports.SerialPort(_serial, _baudrate, Parity.None, 8, StopBits.One);
            _spDevice.ReadTimeout = 3000;
            try
            {
                OpenSerial();

                // SerialMgr is handed this object, whose IConfigure members expose the port and
                // the sniffer info.
                _serialmgr = new SerialMgr(this);

                ConfigureMeshSniffer cms = new ConfigureMeshSniffer(_serialmgr, _radband, _rssinlev);
                cms.ConnectMeshSniffer(_infosniffer);

            }
            catch (SRToolException)
            {
                // Both exception types get the same message, close the port and return -1.
                MessageBox.Show("Error in configuration Sniffer", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                CloseSerial();
                return -1;
            }
            catch (System.Exception)
            {
                MessageBox.Show("Error in configuration Sniffer", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                CloseSerial();
                return -1;
            }
            // The port is also closed on success, so it stays open only while this method runs.
            CloseSerial();
            return 0;
        }
        //Added to support SocketType.
        /// <summary>
        /// Function to configuration Sniffer
        /// </summary>
        
        public int ConfigureNe50Sniffer(Socket socket)
        {
            // The socket is used as given; this method neither opens nor closes it.
            _socketMgr = new SocketMgr(this, socket);

            try
            {
                ConfigureMeshSniffer cms = new ConfigureMeshSniffer(_socketMgr, _radband, _rssinlev);
                cms.ConnectMeshSniffer(_infosniffer, _socketMgr);
            }
            catch (SRToolException)
            {
                // Same handling as the serial overload, except that there is no port to close.
                MessageBox.Show("Error in configuration Sniffer", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            catch (System.Exception)
            {
                MessageBox.Show("Error in configuration Sniffer", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Return the serial port devices
        /// </summary>
        SerialPort IConfigure.SerialDevice
        {
            get { return _spDevice; }
        }

        /// <summary>
        /// Return if Thread is Alive
        /// </summary>
        bool IConfigure.ThreadAlive
        {
            // Always true for this class.
            get { return true; }
        }

        InfoSniffer IConfigure.InfoSnif
        {
            get { return _infosniffer; }
        }
    }

}
