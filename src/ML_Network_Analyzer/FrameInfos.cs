using System;

namespace ML_Network_Analyzer
{
    /// <summary>
    /// A beacon as the sniffer reader passes it on: RSSI, length, then the payload, indexed by
    /// Positions.
    /// </summary>
    class BeaconInfo : EventArgs
    {
        public byte[] CLIENTID = new byte[2];
        public int RSSI;
        public byte CAPACITIES;
        public byte DEEP;
        public byte ROUTERSPOSITION;

        public BeaconInfo(byte[] frame)
        {
            RSSI = frame[Positions.RSSI];
            // Fields beyond a short beacon's end stay 0.
            if (frame.Length > Positions.MSB)
            {
                CLIENTID[0] = frame[Positions.LSB];
                CLIENTID[1] = frame[Positions.MSB];
            }
            if (frame.Length > Positions.ROUT_POS)
            {
                CAPACITIES = frame[Positions.CAPACITIES];
                DEEP = frame[Positions.DEEP];
                ROUTERSPOSITION = frame[Positions.ROUT_POS];
            }
        }
    }

    /// <summary>
    /// Any frame as the sniffer reader passes it on. The module named is the jumper, the one that
    /// sent the frame over the air, since the RSSI is its signal.
    /// </summary>
    class FrameInfo : EventArgs
    {
        public byte[] CLIENTID = new byte[2];
        public int RSSI;
        public byte TYPE;

        public FrameInfo(byte[] frame)
        {
            RSSI = frame[Positions.RSSI];
            // Frames too short for a type or a jumper keep 0 there (type 0 is not listed).
            if (frame.Length > Positions.JUMPER_MSB)
            {
                TYPE = frame[Positions.FRAME_TYPE];
                CLIENTID[0] = frame[Positions.JUMPER_LSB];
                CLIENTID[1] = frame[Positions.JUMPER_MSB];
            }
        }
    }
}
