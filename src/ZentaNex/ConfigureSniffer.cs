/*
 * Holds the serial port name, baud rate and read timeout given at construction, and hands them
 * back through plain getters; nothing here opens or checks the port.
 */
using System.Net.Sockets;
using System.Windows.Forms;

namespace ZentaNex
{
    class ConfigureSniffer
    {
        private string _serial;
        private int _baudrate, _readtimeout;

        public ConfigureSniffer(string serial, int baudrate, int readtimeout)
        {
            this._serial = serial;
            this._baudrate = baudrate;
            this._readtimeout = readtimeout;
        }

        public string GetSerial()
        {
            return this._serial;
        }

        public int GetBaudrate()
        {
            return this._baudrate;
        }

        public int GetReadTimeout()
        {
            return this._readtimeout;
        }
    }
}
