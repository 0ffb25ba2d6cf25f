using System;
using System.Net.Sockets;
using System.Text;

namespace ZentaNex
{
    /// <summary>
    /// Configures the NE50 Mesh sniffer (sources 3..5) in a fixed order: "+++", radio band, RSSI
    /// format, back to run. Each step must be answered "OK\r" before the next is sent; a failed
    /// step throws SRToolException.
    /// </summary>
    class ConfigureMeshSniffer
    {
        // The command texts are not fixed by the code; chosen in the module's Hayes style. The
        // band is written to S307 (the Mesh radio band register); S330 for the RSSI format is a
        // chosen register.
        public const string CMD_ENTER = "+++";
        public const string CMD_RADIO_BAND = "ATS307=";
        public const string CMD_RSSI_FORMAT = "ATS330=";
        public const string CMD_RUN = "ATO\r";

        private string _radioBand;
        private string _rssiLevel;
        private SerialMgr serialmgr;
        private SocketMgr socketMgr;

        //Serial connection
        public ConfigureMeshSniffer(SerialMgr pSerialMgr, string radioBand, string rssiLevel)
        {
            this._radioBand = radioBand;
            this._rssiLevel = rssiLevel;
            this.serialmgr = pSerialMgr;
        }
        //Socket connection
        public ConfigureMeshSniffer(SocketMgr pSocketMgr, string radioBand, string rssiLevel)
        {
            this._radioBand = radioBand;
            this._rssiLevel = rssiLevel;
            this.socketMgr = pSocketMgr;
        }

        public void ConnectMeshSniffer(InfoSniffer infoSniffer)
        {
            // Only the NE50 band sources are configured.
            if (infoSniffer.Source < 3)
                return;
            serialmgr.SerialFlush();
            foreach (string command in Commands())
            {
                serialmgr.SendData(Encoding.ASCII.GetBytes(command));
                System.Threading.Thread.Sleep(250);
                if (serialmgr.RcvOK() != 1)
                    throw new SRToolException("Mesh Sniffer Error: no answer to " + command.TrimEnd('\r'));
            }
        }

        /// <summary>
        /// Socket variant of the sequence. It first drains stale bytes.
        /// </summary>
        public void ConnectMeshSniffer(InfoSniffer infoSniffer, SocketMgr pSocketMgr)
        {
            byte[] bDataFlush = new byte[1];
            int lRet = -1;
            if (infoSniffer.Source < 3)
                return;
            pSocketMgr.GetSocket().ReceiveTimeout = 1000;
            while (lRet != 0)
            {
                try
                {
                    lRet = pSocketMgr.SocketFlush(bDataFlush);
                }
                catch (SocketException)
                {
                    break;
                }
            }
            foreach (string command in Commands())
            {
                pSocketMgr.SendData(Encoding.ASCII.GetBytes(command));
                if (pSocketMgr.RcvOK() != 1)
                    throw new SRToolException("Mesh Sniffer Error: no answer to " + command.TrimEnd('\r'));
            }
        }

        private string[] Commands()
        {
            return new string[] { CMD_ENTER, CMD_RADIO_BAND + _radioBand + "\r", CMD_RSSI_FORMAT + _rssiLevel + "\r", CMD_RUN };
        }
    }
}
