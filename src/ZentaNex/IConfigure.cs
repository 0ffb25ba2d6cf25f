/*
 * Exposes a serial port, a thread-alive flag and sniffer info.
 */
using System.IO.Ports;

namespace ZentaNex
{
    interface IConfigure
    {
        SerialPort  SerialDevice { get; }
        bool        ThreadAlive { get; }
        InfoSniffer InfoSnif { get; } 
    }
}
