using System;
using System.Linq;
using System.Text;

namespace ZentaNex
{
    class PcapMgr
    {
        byte[] bGeneralHeader;
        UInt32 ui32Network;

        /// <summary>
        /// This builds the 24-byte pcap global header. BitConverter writes in the machine's byte
        /// order, and the magic number lets a reader detect that order. The version is 2.4, the
        /// time zone and accuracy are 0, and snaplen is 0xFFFF (65535).
        /// </summary>
        public PcapMgr(UInt32 network)
        {
            // magic_number (4 bytes) | version_major (2 bytes) | version_minor (2 bytes) | 
            // thiszone (4 bytes)  | ssigfigs (4 bytes) | snaplen (4 bytes) | network (4 bytes)
            bGeneralHeader = new byte[24];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)0xA1B2C3D4), 0, bGeneralHeader, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes((UInt16)2), 0, bGeneralHeader, 4, 2);
            Buffer.BlockCopy(BitConverter.GetBytes((UInt16)4), 0, bGeneralHeader, 6, 2);
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)0), 0, bGeneralHeader, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)0), 0, bGeneralHeader, 12, 4);
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)0xFFFF), 0, bGeneralHeader, 16, 4);
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)network), 0, bGeneralHeader, 20, 4);
            ui32Network = network;

        }

        public byte[] GENERAL_HEADER
        {
            get { return bGeneralHeader;  }
        }

        /// <summary>
        /// Changing this only changes how later frames are laid out. The link type already written
        /// into GENERAL_HEADER stays as it was.
        /// </summary>
        public UInt32 NETWORK
        {
            set { ui32Network = value; }
            get { return ui32Network; }
        }

        // Timestamps: Sure is a little bit difficult to explain, but as it is not necessary
        // I will link you I found:
        // more detail about pcap but not linux cooked
        // http://wiki.wireshark.org/Development/LibpcapFileFormat
        // http://www.quepublishing.com/articles/article.aspx?p=1024734&seqNum=5
        // https://forums.virtualbox.org/viewtopic.php?f=2&t=57159
        // LINUX COOKED
        // https://www.fbi.gov/foia/foia-library/cisco-systems-internet-key-exchange-ike/Traces/cisco_ipsec_umts_gw1.trc/view
        public byte[] GetPcapFrame(byte[] FrameFromSerial, InfoSniffer infosnif)
        {
            // The result is null for a null input or an unmatched network value.
            byte[] bPcapFrame = null;
            if (FrameFromSerial == null)
            {
                return null;
            }
            try
            {
                UInt32 ui32Seconds;
                UInt32 ui32Microseonds;
                switch (ui32Network)
                {
                    case 147:
                        // The seconds are counted from the Unix epoch. The microseconds come from
                        // the millisecond part only, so 123 ms becomes 123000.
                        TimeSpan dt = DateTime.UtcNow - new DateTime(1970, 1, 1);
                        // We make it first in case there is an error in variable type.
                        ui32Seconds = (UInt32)dt.TotalSeconds;
                        ui32Microseonds = (UInt32)(dt.Milliseconds * 1000);
                        // Byte 1 is read as the frame length. For example, 20 gives an included
                        // length of 22, an original length of 19 and a 35-byte record.
                        UInt32 ui32InclLen = FrameFromSerial[1] + (UInt32)2;
                        UInt32 ui32OrigLen = FrameFromSerial[1] - (UInt32)1; // Lqi is not needed in Real PCAPE analysis

                        // Time WS it is not Year 2038 Problem but actually 2094 problem. (it is not possible that capture
                        // is made in 1970 and before)
                        bPcapFrame = new byte[16 + ui32OrigLen];
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32Seconds), 0, bPcapFrame, 0, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32Microseonds), 0, bPcapFrame, 4, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32OrigLen), 0, bPcapFrame, 8, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32InclLen), 0, bPcapFrame, 12, 4);
                        // The copy starts at byte 0, so the leading bytes of the serial frame are
                        // part of the payload.
                        Buffer.BlockCopy(FrameFromSerial, 0, bPcapFrame, 16, (int)ui32OrigLen);
                        break;
                    case 195:
                        TimeSpan dt2 = DateTime.UtcNow - new DateTime(1970, 1, 1);
                        // We make it first in case there is an error in variable type.
                        ui32Seconds = (UInt32)dt2.TotalSeconds;
                        ui32Microseonds = (UInt32)(dt2.Milliseconds * 1000);
                        UInt32 ui32InclLen2 = 0;
                        UInt32 ui32OrigLen2 = 0;
                        // For Source 0, both lengths equal byte 8. For any other source, the
                        // included length is 2 larger.
                        if (infosnif.Source == 0)
                        {
                            ui32InclLen2 = (UInt32)FrameFromSerial[8];
                            ui32OrigLen2 = (UInt32)FrameFromSerial[8];
                        } else
                        {
                            ui32InclLen2 = (UInt32)FrameFromSerial[8] + (UInt32)2;
                            ui32OrigLen2 = (UInt32)FrameFromSerial[8];
                        }

                        // Time WS it is not Year 2038 Problem but actually 2094 problem. (it is not possible that capture
                        // is made in 1970 and before)
                        bPcapFrame = new byte[16 + ui32OrigLen2];
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32Seconds), 0, bPcapFrame, 0, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32Microseonds), 0, bPcapFrame, 4, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32OrigLen2), 0, bPcapFrame, 8, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32InclLen2), 0, bPcapFrame, 12, 4);
                        // The payload starts at byte 9, right after the length byte. For example,
                        // byte 8 = 10 gives a 26-byte record.
                        Buffer.BlockCopy(FrameFromSerial, 9, bPcapFrame, 16, (int)ui32OrigLen2); // 9th byte is Network we use 8 for MAC only the one from IEEE (802.15.4)
                        break;
                    case 148:
                    case 149:
                        TimeSpan dt3 = DateTime.UtcNow - new DateTime(1970, 1, 1);
                        // We make it first in case there is an error in variable type.
                        ui32Seconds = (UInt32)dt3.TotalSeconds;
                        ui32Microseonds = (UInt32)(dt3.Milliseconds * 1000);
                        UInt32 ui32OrigLen3 = 0;
                        if (infosnif.Source == 0) // USB where there is lqi and crc
                        {
                            // The last 3 bytes are excluded from the payload. For example, a
                            // 30-byte frame gives a length of 27 and a 43-byte record.
                            ui32OrigLen3 = (UInt32)FrameFromSerial.Length - 3;
                        } else // Instr do not get lqi and no crc
                        {
                            // Other sources pass the whole frame unchanged.
                            ui32OrigLen3 = (UInt32)FrameFromSerial.Length;
                        }
                        UInt32 ui32InclLen3 = ui32OrigLen3;

                        // Time WS it is not Year 2038 Problem but actually 2094 problem. (it is not possible that capture
                        // is made in 1970 and before)
                        bPcapFrame = new byte[16 + ui32OrigLen3];
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32Seconds), 0, bPcapFrame, 0, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32Microseonds), 0, bPcapFrame, 4, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32InclLen3), 0, bPcapFrame, 8, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(ui32OrigLen3), 0, bPcapFrame, 12, 4);
                        // The copy needs 16 + length bytes of room, which the allocation above
                        // provides.
                        Buffer.BlockCopy(FrameFromSerial, 0, bPcapFrame, 16, (int)ui32InclLen3);
                        break;
                    // Any other network value leaves bPcapFrame null.
                    default:
                        break;
                }

            } catch (Exception excep)
            {
                bPcapFrame = null;
            }
            
            // Exceptions are swallowed above, so this returns null when building the frame fails.
            return bPcapFrame;
        }
    }
}
