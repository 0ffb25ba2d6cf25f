using System;
using System.Net.Sockets;
using System.Threading;

namespace ML_Network_Analyzer
{
    /// <summary>
    /// SerialSnifferMgr's twin for the REMOTE connection: reads the Mesh sniffer stream from the
    /// socket the window was given. The socket belongs to the caller and is never closed here.
    /// </summary>
    class SocketSnifferMgr
    {
        private Thread SocketThread;

        public EventHandler ReceivedBeacon;
        public EventHandler ReceivedFrame;
        public EventHandler SocketError;

        private Socket sckDev;
        private bool bThreadAlive;
        private bool bOnlyBeacon;

        public SocketSnifferMgr(IFromGUI pInfo, Socket sck)
        {
            this.sckDev = sck;
            // A Thread can be started only once, so each instance supports one StartThreadRead.
            this.SocketThread = new Thread(SocketThreadRead);
            this.SocketThread.IsBackground = true;
            this.bOnlyBeacon = pInfo.OnlyBeacon;
        }

        public void StartThreadRead()
        {
            this.bThreadAlive = true;
            this.SocketThread.Start();
        }

        public void StopThreadRead()
        {
            // The thread finishes its pending receive before it exits.
            this.bThreadAlive = false;
        }

        /// <summary>
        /// Receives into buffer[offset..offset+count). A receive timeout throws TimeoutException
        /// (the loop goes on); a closed or failed connection throws SocketException.
        /// </summary>
        private int Receive(byte[] buffer, int offset, int count)
        {
            int ret;
            try
            {
                ret = sckDev.Receive(buffer, offset, count, SocketFlags.None);
            }
            catch (SocketException ex)
            {
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.TimedOut || ex.SocketErrorCode == System.Net.Sockets.SocketError.WouldBlock)
                    throw new TimeoutException();
                throw;
            }
            // Zero bytes from a blocking receive means the other side closed the connection.
            if (ret == 0)
                throw new SocketException((int)System.Net.Sockets.SocketError.ConnectionReset);
            return ret;
        }

        private void SocketThreadRead()
        {
            byte[] buffer = null;
            // Fits the longest frame: 1 length byte plus 255 payload bytes.
            byte[] recvBuffer = new byte[300];
            byte[] frameTypeBuffer = new byte[1];
            byte frameType;
            byte frameLen;
            int retLen;

            // As the serial reader's ReadTimeout: a stop request is noticed within about one
            // timeout.
            sckDev.ReceiveTimeout = 500;

            try
            {
                do
                {
                    try
                    {
                        retLen = Receive(frameTypeBuffer, 0, 1);
                        frameType = frameTypeBuffer[0];
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }

                    try
                    {
                        retLen = Receive(recvBuffer, 0, 1);
                        frameLen = recvBuffer[0];
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }

                    // Zero-length frames carry no payload and are skipped.
                    if (frameLen != 0)
                    {
                        try
                        {
                            retLen = Receive(recvBuffer, 1, frameLen);
                            while (retLen != frameLen)
                            {
                                try
                                {
                                    retLen += Receive(recvBuffer, 1 + retLen, frameLen - retLen);
                                }
                                catch (TimeoutException)
                                {
                                    break;
                                }
                            }
                            // The payload must end in three 0xAA bytes, as in the serial reader.
                            if (!(recvBuffer[frameLen] == 0xAA && recvBuffer[frameLen - 1] == 0xAA && recvBuffer[frameLen - 2] == 0xAA))
                            {
                                continue;
                            }
                        }
                        catch (SocketException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            continue;
                        }

                        buffer = new Byte[frameLen + 1];
                        Buffer.BlockCopy(recvBuffer, 0, buffer, 0, frameLen + 1);

                        // Layout is type, length, then payload.
                        Byte[] TxToRxbuffer = new Byte[1 + frameLen + 1];
                        TxToRxbuffer[0] = frameType; // first 1 byte is frame type
                        Buffer.BlockCopy(recvBuffer, 0, TxToRxbuffer, 1, frameLen + 1);

                        if (this.bOnlyBeacon)
                        {
                            if (TxToRxbuffer[4] == 100)
                            {
                                BeaconInfo BInfo = new BeaconInfo(TxToRxbuffer);
                                if (this.ReceivedBeacon != null)
                                {
                                    this.ReceivedBeacon(this, BInfo);
                                }
                            }
                        }
                        else
                        {
                            FrameInfo FInfo = new FrameInfo(TxToRxbuffer);
                            if (this.ReceivedFrame != null)
                            {
                                this.ReceivedFrame(this, FInfo);
                            }
                        }
                    }

                } while (this.bThreadAlive);
            }
            catch (Exception)
            {
                // The connection failed or was closed: reported once, and the thread ends.
                if (this.SocketError != null)
                    this.SocketError(this, null);
            }
        }
    }
}
