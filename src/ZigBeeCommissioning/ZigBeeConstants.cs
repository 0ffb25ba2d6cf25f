namespace ZigBeeCommissioning
{
    /// <summary>
    /// Attribute codes of the module as the wizard names them. The names do not describe the
    /// attributes; each value is the attribute the wizard reads or writes under that name (see
    /// GUI_LoadValues and InitDefaultValuesRegistersList). The code fixes the set of read-only
    /// codes but not which read-only name gets which code: they are assigned in list order.
    /// </summary>
    public enum RegisterList : byte
    {
        DATARATE = 0x01,                        // channel mask
        FAST_JOIN_PHASE_1_RETRIES = 0x02,       // output power attenuation
        CHKS_STATUS = 0x09,                     // serial protocol checksum on/off
        MAX_CHILDS = 0x0C,                      // serial speed (PRO)
        HAS_FRAGMENTATION = 0x10,               // join type
        FRAG_WINDOW_SIZE = 0x11,                // join period phase 1
        REAS_LO_MAX_SIZE = 0x12,                // join period phase 2
        ALLOW_AUTOMATIC_FRAG = 0x13,            // join retries phase 1
        HAS_ROUTE_DISCOVERY_CACHE = 0x14,       // jitter phase 1
        MANY_TO_ONE_ROUTING = 0x15,             // jitter phase 2
        MAX_BROADCAST_CACHE_SIZE = 0x1A,        // complex simple descriptor
        SMPL_DESC = 0x1B,                       // simple descriptor
        ASLEEP_PERIOD = 0x52,                   // rx on when idle
        ALLOW_AUTOMATIC_UPDATE = 0x56,          // sleeping time
        ROUTING_TABLE_SIZE = 0x57,              // rejoin type
        ROUTING_TABLE_ENTRY_TIMEOUT = 0x58,     // rejoin interval
        ROUTING_TABLE_ENTRY_STATE = 0x59,       // maximum rejoin interval
        BROADCAST_TABLE_SIZE = 0x5A,            // maximum rejoin retries phase 1
        BROADCAST_TABLE_ENTRY_TIMEOUT = 0x5B,   // secondary rejoin retries
        PASSIVE_ACK_TIMEOUT = 0x5C,             // rejoin retries
        APPLICATION_VERSION = 0x99,             // USB device
        FAST_JOIN_TYPE = 0xA3,                  // use security
        NETWORK_KEY = 0xA4,
        LINK_KEY = 0xA5,
        JOIN_PHASE_1 = 0xC4,                    // extended PAN id
        NSDU_HANDLE_TIMEOUT = 0xC9,             // fragmentation inter-frame delay (PRO)
        TRUST_CENTER = 0xCA,
        MAX_ROUTERS = 0xCD,                     // fragmentation window size
        MAX_REBROADCASTS = 0xD0,                // end device bind timeout
        SECURITY = 0xE4,                        // has preconfigured network key
        HAS_PRECONFIGURED_NWK_KEY = 0xE5,       // has preconfigured link key

        // Read-only attributes, assigned in list order (the code fixes only the set).
        PROTOCOL_VERSION = 0x6F,                // IEEE address
        MAC_ADDRESS = 0x00,                     // current channel
        CURRENT_CHANNEL = 0x04,                 // stack version
        HARDWARE_VERSION = 0x06,                // type of device
        BOOT_VERS = 0x07,                       // is associated
        COORDINATOR_MAC_ADDRESS = 0x96,         // network address
        STACK_VERSION = 0x50,                   // PAN id
        PROTOCOL_TYPE = 0x05,                   // boot loader version (PRO only)
        VENDOR_ID = 0x0A                        // application version (PRO only)
    }

    /// <summary>
    /// Command codes of the attribute frames: a reply carries the request code + 1.
    /// </summary>
    public enum CommandsZigBee : byte
    {
        WriteRegister = 0x12,
        WriteResponse = 0x13,
        ReadRegister = 0x14,
        ReadResponse = 0x15
    }

    /// <summary>
    /// Status byte of a reply. 0xAA answers an unsupported attribute; 0x80-0x8F are ZDP statuses
    /// (see MappingZDPError).
    /// </summary>
    public enum Status : byte
    {
        ZSUCCESS = 0x00
    }

    /// <summary>
    /// Reply command codes of the network requests (request code + 1).
    /// </summary>
    public enum ZigBeePrimitiveCommands
    {
        SimpleDescriptorResponse = 0xC9,
        Active_EndPoints_Response = 0xCB
    }

    /// <summary>
    /// Reply command codes of the network requests (request code + 1). Declared in this namespace
    /// because System.Data, which NetDiscWin imports, has a CommandType of its own.
    /// </summary>
    public enum CommandType
    {
        ACTIVE_ENDPOINTS_RES = 0xCB,
        USER_DESCRIPTOR_RESPONSE = 0xD1,
        MANAGEMENT_PERMIT_JOINING_RESPONSE = 0xEB
    }

    public static class ConstData
    {
        /// <summary>Length of an IEEE (64-bit) address in bytes.</summary>
        public const int ADDR_64BIT_LEN = 8;
        /// <summary>Base for Convert.ToByte of hex text.</summary>
        public const int HEX = 16;
    }
}
