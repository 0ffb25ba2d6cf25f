/*
 * Shared constants, enums and read-only interfaces for the commissioning and network analyzer
 * tools, spread over several namespaces. They cover XML attribute names for register limits,
 * message and frame type codes, return codes, byte positions in a packet and marker bytes. The
 * interfaces let a form hand its settings to the code that consumes them. The file holds no state
 * and runs no logic: the values matter only where other code compares received bytes or settings
 * against them.
 */
using System;
using Common.CommissioningInterfaces;
using Common.CommissioningInfoFromXml;
using Common.CommissioningConstants;
using System.Net.Sockets;
using System.IO.Ports;
using Common.CommissioningStuff;
using Common.EventArguments;
using System.Windows.Forms;
using ZentaNex;

namespace Common.CommissioningInfoFromXml
{
    /// <summary>
    /// Attribute names looked up in the commissioning XML for a register's name and its minimum,
    /// maximum and default values.
    /// </summary>
    static class XmlAttributes
    {
        public const String REGISTER = "name";
        public const String MINIMUM = "min";
        public const String MAXIMUM = "max";
        public const String DEFAULT = "def";
    }
}

namespace Common.CommissioningConstants
{
    /// <summary>
    /// Most values equal the FrameTypes bytes; for example DATA_TYPE 101 is 0x65 and HAYES_RES 110
    /// is 0x6e. MESS_RSSI is 0, outside that range.
    /// </summary>
    enum MeshMsgType
    {
        DATA_TYPE   = 101,
        IO_ORDER    = 104,
        IO_RESPONS  = 105,
        PING        = 106,
        PONG        = 107,
        HAYES_CMD   = 109,
        HAYES_RES   = 110,
        MESS_RSSI   = 0,
    };
    /// <summary>
    /// OUT is 0, so a default or uninitialised MsgDirection reads as OUT.
    /// </summary>
    enum MsgDirection
    {
        IN = 1,
        OUT = 0,
    };
    /// <summary>
    /// Each value is the ASCII code of the letter in its name: 68 'D', 69 'E', 79 'O', 83 'S', 71
    /// 'G'.
    /// </summary>
    enum MBusChar
    {
        D_CHAR = 68,
        E_CHAR = 69,
        O_CHAR = 79,
        S_CHAR = 83,
        G_CHAR = 71,
    };
    /// <summary>
    /// Codes are not contiguous, and the ZDP block 0x80-0x8f has no member for 0x87, so casting
    /// 0x87 gives an unnamed RetCode.
    /// </summary>
    enum RetCode
    {
        SUCCESS = 0,
        ERROR = 1,
        ERROR_ACQ_COORD = 0xb,
        ERROR_SCANNING = 0xa,
        ERROR_JOIN_ROUTER = 0xf,
        ERRORALREADY_ASSOCIATED = 0x10,
        ERROR_ACQ_DEVICE = 0xc,
 // Zigbee 
        ZDP_INV_REQUESTTYPE     = 0x80,
        ZDP_DEVICE_NOT_FOUND    = 0x81,
        ZDP_INVALID_EP          = 0x82,
        ZDP_NOT_ACTIVE          = 0x83,
        ZDP_NOT_SUPPORTED       = 0x84,
        ZDP_TIMEOUT             = 0x85,
        ZDP_NO_MATCH            = 0x86,
        ZDP_NO_ENTRY            = 0x88,
        ZDP_NO_DESCRIPTOR       = 0x89,
        ZDP_INSUFFICIENT_SPACE  = 0x8A,
        ZDP_NOT_PERMITTED       = 0x8B,
        ZDP_TABLE_FULL          = 0x8C,
        ZDP_NO_BOUND_DEVICE     = 0x8d,
        ZDP_NO_SHORT_ADDRESS    = 0x8e,
        ZDP_NO_ACK              = 0x8f
    };
    /// <summary>
    /// Implicit values SUCCESS 0 and ERROR 1, the same numbers as RetCode's first two members.
    /// </summary>
    enum DiscoveryTopologyStatus
    {
        SUCCESS,
        ERROR,
    };
    /// <summary>
    /// Each USB variant is its base type with bit 0x80 set, e.g. FFD 0x11 | 0x80 = FFD_USB 0x91.
    /// </summary>
    enum ZigBeeModuleType { PAN_C = 0x10, FFD = 0x11, RFD = 0x12, PAN_C_USB = 0x90, FFD_USB = 0x91, RFD_USB = 0x92};
    enum SOneFunctionModeType
    {
        TRANSPARENT = 1,
        ADDRESSED_SECURED = 9,
        DOWNLOADER_OTA = 12,
        AUTO_REPEAT = 14,
        TELEMETRY_MASTER = 6,
        TELEMETRY_CLIENT = 7
    }
    /// <summary>
    /// OPEN_ERR is 1, and the rest follow implicitly as 2, 3 and 4.
    /// </summary>
    enum SerielErrorCode { OPEN_ERR = 1, WRITE_ERR, READ_ERR, CLOSE_ERR };
    static class FrameType
    {
        // First byte of a MeshLite frame wrapping an application reply; the code fixes no value.
        public const Byte FRAME_APP_RESP = 0x01;
    }
}

namespace Common.CommissioningStuff
{
    static class ConstStuff
    {
        public const Byte MSG_START     = 0xAB;
        public const Byte MSG_END       = 0xCD;
        public const Byte MSG_STUFF     = 0xEF;
        public const Byte MSG_OFFSET    = 0x01;
    }
}

namespace ML_Network_Analyzer
{
    /// <summary>
    /// Byte indexes into a received packet; in each LSB/MSB pair the LSB index comes first (5 then
    /// 6, 7 then 8).
    /// </summary>
    static class Positions
    {
        // system wide positions in packet
        public const Byte RSSI          = 0;
        public const Byte FRAME_TYPE    = 4;
        public const Byte LSB           = 5;
        public const Byte MSB           = 6;
        public const Byte JUMPER_LSB    = 7;
        public const Byte JUMPER_MSB    = 8;
        public const Byte CAPACITIES    = 14;
        public const Byte DEEP          = 15;
        public const Byte ROUT_POS      = 16;
    }
    static class RxToolConfiguration
    {
        public const Int32 RSSI_3_LEVELS    = 0;
        public const Int32 RSSI_255_LEVELS  = 1;
        public const Int32 DBM_VALUE        = 2;
    }
    static class FrameTypes
    {
        public const Byte BEACON        = 0x64;
        public const Byte DATA          = 0x65;
        public const Byte ASSO          = 0x66;
        public const Byte IO_ORDER      = 0x68;
        public const Byte IO_RESPONSE   = 0x69;
        public const Byte PING          = 0x6a;
        public const Byte PONG          = 0x6b;
        public const Byte HAYES_ORDER   = 0x6d;
        public const Byte HAYES_RESPONSE= 0x6e;
        public const Byte ACK           = 0x70;
        public const Byte MULTIPACKET   = 0xc8;
    }

    /// <summary>
    /// Read-only view of the analyzer form's settings; Items returns the ListView's own item
    /// collection, so changes made through it show in the control.
    /// </summary>
    interface IFromGUI
    { 
        string ComPort { get; }
        bool OnlyBeacon { get; }
        System.Windows.Forms.ListView.ListViewItemCollection Items { get;}
        Int32 RssiDbm { get; }
        bool FilterRSSI { get; }
        bool FilterCapacity { get; }
        bool FilterDeep { get; }
        bool Deep { get; }
    }
}

namespace Common.EventArguments
{
    static class DirectionString
    {
        /// <summary>
        /// Both strings are six characters wide, so IN and OUT log lines line up.
        /// </summary>
        public const string IN = "IN:   ";
        public const string OUT = "OUT:  ";
    }
    static class TYPE
    {
        // Type byte of a MeshLite Hayes reply ('n', as MeshMsgType.HAYES_RES); the code fixes no value.
        public const Byte ACKM0X = 0x6E;
    }
}

namespace Common.CommissioningInterfaces
{
    /// <summary>
    /// Port settings shared by both transports; parity, stop bits, flow control and data bits come
    /// as strings, not numbers or enums.
    /// </summary>
    public interface ICommitView
    { 
        Boolean FlowControl         { get; }
        Boolean SleepMod            { get; }
        String Parity               { get; }
        String StopBits             { get; }
        String FlowControl_2        { get; }
        String NDataBits            { get; }
    }
 
    public interface ICommitSoketView: ICommitView
    {
        Socket Sock         { get; }
    }

    /// <summary>
    /// Adds the port name and baud rate, both as strings.
    /// </summary>
    public interface ICommitSerialView: ICommitView
    {
        String Com       { get; }
        String Baud      { get; }
    }
 
}
