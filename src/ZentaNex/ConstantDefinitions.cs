using System;

namespace ZentaNex
{
    static class PlatformString
    {
        public const string ZE50    = "ZE50";
        public const string ZE60    = "ZE60";
        public const string ZE51_WA = "ZE51_WA";
        public const string ZE51_IA = "ZE51_IA";
        public const string ZE61_WA = "ZE61_WA";
        public const string ZE61_IA = "ZE61_IA";

        public const string TINY_MESH       = "Tiny Mesh";
        public const string XE50_MESH_868   = "NE50-868 Mesh";
        public const string XE50_MESH_433   = "NE50-433 Mesh";
        public const string XE70_MESH_868_128K = "NE70-868 Mesh";

        public const string TINY_MBUS       = "Tiny WM-Bus";
        public const string XE50_MBUS_868   = "ME50-868 WM-Bus";
        public const string XE50_MBUS_169   = "ME50-169 WM-Bus";
        public const string XE70_MBUS_169_128K = "ME70-169 WM-Bus";

        public const string TINY_SONE               = "Tiny S-One";
        public const string XE50_SONE_868           = "LE50-868 S-One";
        public const string XE50_SONE_433           = "LE50-433 S-One";
        public const string XE70_SONE_868_128K      = "LE70-868 S-One";
        public const string XE70_SONE_915_128K      = "LE70-915 S-One";

        public const string XE51_SIGFOX_868_128K    = "LE51-868 S-Fox plus S-One";
        public const string XT70_SONE_868_128K      = "LT70-868 S-One";
    }
    static class Constants
    {
        public const uint MAGIC_NUMBER          = 0xA1B2C3D4;
        public const ushort MAJOR_NUMBER        = 0x0002;
        public const ushort MINOR_NUMBER        = 0x0004;
        public const uint THIS_ZONE             = 0; 
        public const uint SIGFIGS               = 0;
        public const uint SNAP_LENGTH           = 0xFFFF;

        public const uint ZB_NETWORK    = 0x00C3; /* Zigbee PAN wireless network */
        public const uint ML_NETWORK    = 0x0093; /* MeshLite wireless network */
        public const uint MB_NETWORK    = 0x0094; /* WM-Bus wireless network */
        public const uint MB_MODQ_NETWORK= 0x0095; /* WM-Bus ModQ wireless network */
    }
    static class TypeTechnology
    {
        public const int ZIGBEE     = 0;
        public const int MESHLITE   = 1;
        public const int MBUS       = 2;
        public const int SONE       = 3;
    }
    static class TypeConnection
    {
        public const int LOCAL  = 0;
        public const int REMOTE = 1;
        public const int NONE   = 100;
    }
    public struct SerialInfoFlashingStruct
    {
        public Int32 serialcom;
        public Int32 baudrate;
        public Int32 fdtrcontrol;
        public Int32 bytezize;
        public Int32 parity;
        public Int32 stopbits;
    }
    enum FlashingErrorCode
    {
        SUCCES = 0,
        ERROR = -1
    }
    enum MaxHexFilePageNumber
    {
        K32 = 128,
        K64 = 256,
        K128 = 512,
    }
}
