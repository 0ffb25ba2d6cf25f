/*
 * Read-only sniffer settings: port name, channel, mode, radio band and RSSI level as strings, plus
 * a read timeout, thread-alive flag and socket.
 */
using System;
using System.Net.Sockets;

namespace ZentaNex
{
    interface ISnifferParams
    {
        String      SerialPort { get; }
        Int32       ReadTimeout { get; }
        InfoSniffer InfoSniffer { get; }
        String      Channel { get;  }
        bool        ThreadAlive { get; }
        String      Mode { get;  }
        String      RadioBand { get;  }
        String      RSSINLevel { get;  }
        Socket      Sck { get;   }
    }
}
