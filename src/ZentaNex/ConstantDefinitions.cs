using System;

namespace ZentaNex
{
    /// <summary>
    /// These are display texts. The XE constant names don't match their texts, e.g. XE50_MESH_868
    /// shows "NE50-868 Mesh".
    /// </summary>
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
    /// <summary>
    /// The platform numbers the flashing managers switch on. The code fixes only the sets: ZE51/ZE61
    /// 1..4, ZE50/ZE60 5-6, Tiny 21/41/61, the XE parts 22-24, 42-44, 62-67 (24, 44, 64-67 with 512
    /// pages); the order inside each set is chosen here.
    /// </summary>
    enum ProductIndexes
    {
        ZE51_WA = 1,
        ZE51_IA = 2,
        ZE61_WA = 3,
        ZE61_IA = 4,
        ZE50 = 5,
        ZE60 = 6,
        Tiny_Mesh = 21,
        NE50_868_Mesh = 22,
        NE50_433_Mesh = 23,
        NE70_868_Mesh = 24,
        Tiny_WMbus = 41,
        ME50_868_WMbus = 42,
        ME50_169_WMbus = 43,
        ME70_169_WMbus = 44,
        Tiny_SO = 61,
        LE50_868_SO = 62,
        LE50_433_SO = 63,
        LE70_868_SO = 64,
        LE70_915_SO = 65,
        LE51_868_SO = 66,
        LT70_868_SO = 67,
    }
    /// <summary>
    /// The XE platform codes of the XE flashing manager, each equal to the ProductIndexes number it
    /// flashes, so the family it demands (GC, GD, GI, GL, GJ, GO, GP) matches the file prefix the
    /// window checks. Which of 64-67 is GO, GP or GJ is chosen here.
    /// </summary>
    enum PlatformCodes
    {
        XE50_868 = 22,
        XE50_868S = 23,
        XE50_868M = 24,
        XE150_868 = 42,
        XE50_868C = 43,
        XE150_868C = 44,
        SENS_PRO_868 = 62,
        XE150_868S = 63,
        XE150_868M = 64,
        XE200_868M = 65,
        XE200_433M = 66,
        XE150_868L = 67,
    }
    /// <summary>
    /// The technologies of the flashing window, the same numbers as TypeTechnology.
    /// </summary>
    enum CommonTechnology
    {
        ZigBeeTechnology = 0,
        MWTTechnology = 1,
        MBusTechnology = 2,
        SATTechnology = 3,
    }
    /// <summary>
    /// The platforms the flashing window lists per technology.
    /// </summary>
    static class Platforms
    {
        /// <summary>
        /// Each call builds a new array. The order here is ZE50, ZE60, then indexes 1-4, so list
        /// position does not follow ProductIndexes.
        /// </summary>
        public static string[] GetZBPlatforms()
        {
            return new string[] { PlatformString.ZE50, PlatformString.ZE60, PlatformString.ZE51_WA, PlatformString.ZE51_IA, PlatformString.ZE61_WA, PlatformString.ZE61_IA };
        }

        /// <summary>
        /// List position i matches ProductIndexes 21 + i.
        /// </summary>
        public static string[] GetMLPlatforms()
        {
            return new string[] { PlatformString.TINY_MESH, PlatformString.XE50_MESH_868, PlatformString.XE50_MESH_433, PlatformString.XE70_MESH_868_128K };
        }

        /// <summary>
        /// List position i matches ProductIndexes 41 + i.
        /// </summary>
        public static string[] GetMBPlatforms()
        {
            return new string[] { PlatformString.TINY_MBUS, PlatformString.XE50_MBUS_868, PlatformString.XE50_MBUS_169, PlatformString.XE70_MBUS_169_128K };
        }

        /// <summary>
        /// List position i matches ProductIndexes 61 + i, running up to LT70_868_SO = 67.
        /// </summary>
        public static string[] GetSOPlatforms()
        {
            return new string[] { PlatformString.TINY_SONE, PlatformString.XE50_SONE_868, PlatformString.XE50_SONE_433, PlatformString.XE70_SONE_868_128K,
                PlatformString.XE70_SONE_915_128K, PlatformString.XE51_SIGFOX_868_128K, PlatformString.XT70_SONE_868_128K };
        }
    }
    /// <summary>
    /// pcap global header fields in file order: the magic (lets readers detect byte order), version
    /// 2.4, zone offset 0 (UTC), accuracy 0 and snapshot length 65535.
    /// </summary>
    static class Constants
    {
        public const uint MAGIC_NUMBER          = 0xA1B2C3D4;
        public const ushort MAJOR_NUMBER        = 0x0002;
        public const ushort MINOR_NUMBER        = 0x0004;
        public const uint THIS_ZONE             = 0; 
        public const uint SIGFIGS               = 0;
        public const uint SNAP_LENGTH           = 0xFFFF;

        /// <summary>
        /// These are link-type values for the header. 0x93-0x95 (147-149) lie in the range pcap
        /// reserves for private link types.
        /// </summary>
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
    /// <summary>
    /// NONE is 100, well clear of the connection kinds 0 and 1.
    /// </summary>
    static class TypeConnection
    {
        public const int LOCAL  = 0;
        public const int REMOTE = 1;
        public const int NONE   = 100;
    }
    /// <summary>
    /// Unlike the strings of ICommitSerialView, every setting here is an Int32.
    /// </summary>
    public struct SerialInfoFlashingStruct
    {
        public Int32 serialcom;
        public Int32 baudrate;
        public Int32 fdtrcontrol;
        public Int32 bytezize;
        public Int32 parity;
        public Int32 stopbits;
    }
    /// <summary>
    /// Failure is negative. Any other value cast into this enum has no name.
    /// </summary>
    enum FlashingErrorCode
    {
        SUCCES = 0,
        ERROR = -1
    }
    /// <summary>
    /// The page counts double at each step. Each value is four times the number in its name, e.g.
    /// K128 = 512.
    /// </summary>
    enum MaxHexFilePageNumber
    {
        K32 = 128,
        K64 = 256,
        K128 = 512,
    }
}
