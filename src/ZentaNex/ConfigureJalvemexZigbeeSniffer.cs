/*
 * Runs a fixed command sequence that puts a sniffer into capture on one channel, over either a
 * serial or a TCP link. Each constructor stores the channel text and one link manager. Both
 * connect paths send "+++" and then four command frames, and each reply must pass a check before
 * the next command goes out. The first failed check returns -1, and 0 means all five replies
 * passed. The channel text is turned into a one-bit mask that is placed in the fourth command.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace ZentaNex
{
    class ConfigureJalvemexZigbeeSniffer
    {
        /// <summary>
        /// Decimal channel number as text. It is parsed with Convert.ToByte when the channel
        /// command is built, so any text that is not a whole number from 0 to 255 throws at that
        /// point.
        /// </summary>
        private string _strchannel;
        /// <summary>
        /// Set only by the serial constructor. The socket constructor leaves it null, so the
        /// parameterless ConnectJalvemexZigbeeSniffer needs an instance built with a SerialMgr.
        /// </summary>
        private SerialMgr serialmgr;
        /// <summary>
        /// Set only by the socket constructor. The socket overload of ConnectJalvemexZigbeeSniffer
        /// uses its own parameter, which hides this field inside that method.
        /// </summary>
        private SocketMgr socketMgr;
        private bool bThAlive;

        //Serial connection
        public ConfigureJalvemexZigbeeSniffer(SerialMgr pSerialMgr, string channel)
        {
            this._strchannel = channel;
            this.serialmgr = pSerialMgr;
        }
        //Socket connection
        public ConfigureJalvemexZigbeeSniffer(SocketMgr pSocketMgr, string channel)
        {
            this._strchannel = channel;
            this.socketMgr = pSocketMgr;
        }

        public string GetChannel()
        {
            return this._strchannel;
        }

        /// <summary>
        /// Serial variant. It sends each command, waits a fixed 250 or 500 ms instead of polling,
        /// and then reads one reply frame. Exceptions from the link or from the channel parse are
        /// not caught here.
        /// </summary>
        public int ConnectJalvemexZigbeeSniffer()
        {
            byte[] bDataToSend = null;
            byte[] bDataReceived = null;
            byte shSrcPanDescriptor = 11, shChannel = 0;
            ushort wMask = 0;

            // +++
            bDataToSend = new byte[]{43, 43, 43};
            serialmgr.SendData(bDataToSend);
            System.Threading.Thread.Sleep(250);
            bDataReceived = serialmgr.RcvFrameJalvemexZigbee();
            // The reply to "+++" is judged only by its first byte, which must be 13. The later
            // replies are judged only by their third byte.
            if (bDataReceived[0] != 13)
            {
                return -1;
            }
            // 02 10 00
            bDataToSend = new byte[]{02, 16, 0};
            serialmgr.SendData(bDataToSend);
            System.Threading.Thread.Sleep(500);
            bDataReceived = serialmgr.RcvFrameJalvemexZigbee();
            if (bDataReceived[2] != 0x00)
            {
                return -1;
            }
            // 04 12 08 01 01
            bDataToSend = new byte[] { 04, 18, 8, 1, 1 };
            serialmgr.SendData(bDataToSend);
            System.Threading.Thread.Sleep(500);
            bDataReceived = serialmgr.RcvFrameJalvemexZigbee();
            if (bDataReceived[2] != 0x00)
            {
                return -1;
            }
            // 05 12 01 02 00 00
            bDataToSend = new byte[] { 05, 18, 1, 2, 0, 0 };
            // Example: channel "15" gives 15 - 11 = 4, and the mask is 1 << 4 = 0x0010. Channels
            // 11 to 26 map to bits 0 to 15, which is the range a 16-bit mask can hold.
            shChannel = Convert.ToByte(this.GetChannel(),10);
            shChannel -= shSrcPanDescriptor;
            shSrcPanDescriptor = 8;
            wMask = (ushort)(1 << shChannel);
            // GetBytes returns host byte order. On a little-endian host, 0x0010 becomes {0x10,
            // 0x00}, and the swap below puts the high byte first, so the command ends with 00 10.
            byte[] wnewMask = BitConverter.GetBytes(wMask);
            bDataToSend[4] = wnewMask[1];
            bDataToSend[5] = wnewMask[0];
            serialmgr.SendData(bDataToSend);
            System.Threading.Thread.Sleep(500);
            bDataReceived = serialmgr.RcvFrameJalvemexZigbee();
            if (bDataReceived[2] != 0x00)
            {
                return -1;
            }
            // 01 14
            bDataToSend = new byte[] { 01, 22 };
            serialmgr.SendData(bDataToSend);
            System.Threading.Thread.Sleep(250);
            bDataReceived = serialmgr.RcvFrameJalvemexZigbee();
            if (bDataReceived[2] != 0x00)
            {
                return -1;
            }
            return 0;
        }

        
        /// <summary>
        /// Socket variant. It first drains whatever is already queued, then runs the same sequence
        /// without fixed sleeps. A null reply is retried through RcvFrameJalvemexZigbee, and each
        /// of those calls waits up to three seconds. Any exception gives -1, including a failed
        /// channel parse or an index past the end of a short reply.
        /// </summary>
        public int ConnectJalvemexZigbeeSniffer(SocketMgr socketMgr)
        {
            byte[] bDataToSend = null;
            byte[] bDataReceived = null;
            byte[] bDataFlush = new byte[1];
            int lRet = -1;
            int count = 0;
            byte shSrcPanDescriptor = 11, shChannel = 0;
            ushort wMask = 0;
            try
            {
                // ReceiveTimeout stays at 1000 ms on this socket after the method returns, so a
                // later blocking Receive on the same socket can also time out.
                socketMgr.GetSocket().ReceiveTimeout = 1000;
                // The loop also ends when the peer closes (a zero-byte read). Errors other than
                // the listed codes end the method with a failure.
                while (lRet != 0)
                {
                    try
                    {
                        lRet = socketMgr.SocketFlush(bDataFlush);
                    }
                    catch (SocketException ex)
                    {
                        if (ex.SocketErrorCode == SocketError.WouldBlock ||
                            ex.SocketErrorCode == SocketError.IOPending ||
                            ex.SocketErrorCode == SocketError.NoBufferSpaceAvailable ||
                            ex.SocketErrorCode == SocketError.TimedOut)
                            break;
                        throw;
                    }
                }
                bDataToSend = new byte[] { 43, 43, 43 };
                socketMgr.SendData(bDataToSend);
                // count is shared across the steps and reset only for the resend of "+++", so the
                // rest of the sequence allows about five null replies in total, not five per step.
                while (count < 5)
                {
                    bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                    if (bDataReceived != null)
                        break;
                    count++;
                }
                // If the reply is still null after five tries, "+++" is sent once more with a
                // fresh count of five. A second run of nulls fails the method, so this stage can
                // wait about ten reads of three seconds each.
                if (bDataReceived == null)
                {
                    socketMgr.SendData(bDataToSend);
                    count = 0;
                    while (count < 5)
                    {
                        bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                        if (bDataReceived != null)
                            break;
                        count++;
                    }
                    if (bDataReceived == null)
                    {
                        return -1;
                    }
                }
                if (bDataReceived[0] != 13)
                {
                    return -1;
                }
                //INI 02 10 00
                bDataToSend = new byte[] { 2, 16, 0 };
                socketMgr.SendData(bDataToSend);
                bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                if (bDataReceived == null)
                {
                    while (count < 5)
                    {
                        bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                        if (bDataReceived != null)
                            break;
                        count++;
                    }
                    if (bDataReceived == null)
                    {
                        return -1;
                    }
                }
                // Replies arrive as [length, frame bytes], so index 2 is the second frame byte. A
                // reply shorter than three bytes throws here, and the outer catch returns -1.
                if (bDataReceived[2] != 0x00)
                {
                    return -1;
                }
                // SET_RADIO_CR_CMD 04 12 08 01 01
                bDataToSend = new byte[] { 04, 18, 8, 1, 1 };
                socketMgr.SendData(bDataToSend);
                bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                if (bDataReceived == null)
                {
                    while (count < 5)
                    {
                        bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                        if (bDataReceived != null)
                            break;
                        count++;
                    }
                    if (bDataReceived == null)
                    {
                        return -1;
                    }
                }
                if (bDataReceived[2] != 0x00)
                {
                    return -1;
                }
                //SET_CHANNEL_CMD 05 12 01 02 00 00
                bDataToSend = new byte[] { 05, 18, 1, 2, 0, 0 };
                // This is the same channel-to-mask conversion as in the serial variant. Here a
                // non-numeric or out-of-range channel is caught below and gives -1.
                shChannel = Convert.ToByte(this.GetChannel(), 10);
                shChannel -= shSrcPanDescriptor;
                shSrcPanDescriptor = 8;
                wMask = (ushort)(1 << shChannel);
                byte[] wnewMask = BitConverter.GetBytes(wMask);
                bDataToSend[4] = wnewMask[1];
                bDataToSend[5] = wnewMask[0];
                socketMgr.SendData(bDataToSend);
                bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                if (bDataReceived == null)
                {
                    while (count < 5)
                    {
                        bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                        if (bDataReceived != null)
                            break;
                        count++;
                    }
                    if (bDataReceived == null)
                    {
                        return -1;
                    }
                }
                if (bDataReceived[2] != 0x00)
                {
                    return -1;
                }
                //RUN_CMD 01 14
                bDataToSend = new byte[] { 01, 22 };
                socketMgr.SendData(bDataToSend);
                bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                if (bDataReceived == null)
                {
                    while (count < 5)
                    {
                        bDataReceived = socketMgr.RcvFrameJalvemexZigbee();
                        if (bDataReceived != null)
                            break;
                        count++;
                    }
                    if (bDataReceived == null)
                    {
                        return -1;
                    }
                }
                if (bDataReceived[2] != 0x00)
                {
                    return -1;
                }
                return 0;
            }
            catch (SocketException)
            {
                return -1;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Calls RcvFrameFreescale on serialmgr in an endless loop. It therefore needs the serial
        /// constructor, and it leaves only when a read throws.
        /// </summary>
        public void ReadRcvDataFrameFreescaleSniffer()
        {
            while (true)
            {
                serialmgr.RcvFrameFreescale();
            }
        }

        public Boolean ThreadAlive
        {
            get { return bThAlive; }
        }
    }
}
