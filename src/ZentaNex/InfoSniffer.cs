using System;

namespace ZentaNex
{
    /// <summary>
    /// What the sniffer window picked for one capture: technology (0 ZigBee, 1 MeshLite, 2 WM-Bus),
    /// source (the sniffer device), WM-Bus mode, Mesh radio band and RSSI format.
    /// </summary>
    class InfoSniffer
    {
        private int _tech;

        public InfoSniffer(int tech)
        {
            _tech = tech;
        }

        public int Tech
        {
            get { return _tech; }
        }

        // Mesh 0..5 (MeshSnifferSource order); ZigBee and WM-Bus 0 or 1.
        public int Source { get; set; }

        // WM-Bus 0 S, 1 T Meter, 2 T Other, 3 R2, 4 Q, 5 C Meter, 6 C Other, 7 N.
        public int Mode { get; set; }

        public int RadioBand { get; set; }

        // 0 = RSSI 0-3, 1 = RSSI 0-255, 2 = absolute value in dBm.
        public int RSSINLevel { get; set; }
    }

    /// <summary>
    /// XOR of all bytes (0 for none): the checksum of the sniffer frames.
    /// </summary>
    static class FCS_UTILITY
    {
        public static byte FCS(byte[] value)
        {
            byte aux = 0x00;
            for (int i = 0; i < value.Length; i++)
                aux ^= value[i];
            return aux;
        }
    }

    static class ZigBeeSnifferSource
    {
        // Names not fixed by the code: index 1 is Source 1 (frames without the RSSI/LQI
        // metadata bytes), every other index Source 0.
        public static readonly string[] ProducerList = { "Sniffer with RSSI/LQI", "Sniffer without RSSI/LQI" };
    }

    static class MeshSnifferSource
    {
        // Source 0..5, in this order; SnifferWindow compares the texts.
        public static readonly string[] ProducerList = { "TinyOnePro", "NE50-869.525 3 RSSI levels", "NE50-869.525 255 RSSI levels", "NE50-868-GC.M0S 3 Band", "NE50-868-GC.M0S 13 Band", "NE50-433-GD.M0S 8 Band" };
    }

    static class MBusSnifferSource
    {
        // "TinyLite" is Source 0, the others Source 1; SnifferWindow compares the texts.
        public static readonly string[] ProducerList = { "TinyLite", "ME50-868", "ME50-169", "ME70-169" };
    }

    static class MBusTinyLiteSnifferMode
    {
        // Not fixed by the code: the 868 MHz modes (N is the 169 MHz mode).
        public static readonly string[] MbModeTinyLite = { "S", "T Meter", "T Other", "R2", "Q", "C Meter", "C Other" };
    }

    static class MBusXE50SnifferMode
    {
        // Not fixed by the code: the 868 MHz modes, and N alone at 169 MHz.
        public static readonly string[] MbModeXE50_868 = { "S", "T Meter", "T Other", "R2", "Q", "C Meter", "C Other" };
        public static readonly string[] MbModeXE50_169 = { "N" };
    }
}
