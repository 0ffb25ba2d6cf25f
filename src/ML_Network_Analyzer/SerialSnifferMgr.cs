/*
 * Reads framed packets from a serial port on a background thread and raises events with the
 * decoded result. The constructor configures the port and creates the thread, StartThreadRead
 * launches it, and StopThreadRead asks it to finish. Each frame is a type byte, a length byte,
 * then that many bytes ending in three 0xAA bytes. Frames become BeaconInfo or FrameInfo objects
 * depending on the OnlyBeacon setting.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace ML_Network_Analyzer
{
    class SerialSnifferMgr
    {
        private Thread SerialThread;

        /// <summary>
        /// Event handlers receive this manager as sender; SerialError is raised with null arguments
        /// when the port cannot be opened or a type-byte read fails.
        /// </summary>
        public EventHandler ReceivedBeacon;
        public EventHandler ReceivedFrame;
        public EventHandler SerialError;
        
        private SerialPort spDev;
        private bool bThreadAlive;
        private bool bOnlyBeacon;
        
        public SerialSnifferMgr(IFromGUI pInfo)
        {
            // The port is only configured here (19200 baud, 8 data bits, no parity, one stop bit);
            // it is opened later by the reading thread.
            this.spDev = new SerialPort(pInfo.ComPort, 19200, Parity.None, 8, StopBits.One);
            this.SerialThread = new Thread(SerialThreadRead);
            this.bOnlyBeacon = pInfo.OnlyBeacon;
        }

        public void StartThreadRead()
        {
            // The flag is set before Start so the do/while loop keeps running; a Thread object can
            // be started only once.
            this.bThreadAlive = true;
            this.SerialThread.Start();
        }

        public void StopThreadRead()
        {
            // Only clears the flag; the thread ends after its current read, which times out within
            // 500 ms, and then closes the port itself.
            this.bThreadAlive = false;
        }

        private void SerialThreadRead()
        {
            byte[] buffer = null;
            // The length byte is at most 255, so index 0 for the length plus up to 255 frame bytes
            // fits in 300.
            byte[] recvBuffer = new byte[300];
            byte[] frameTypeBuffer = new byte[1];
            byte frameType;
            byte frameLen;
            int retLen;

            try
            {
                spDev.Open();
            }
            catch (Exception)
            {
                if (this.SerialError != null)
                    this.SerialError(this, null);
                return;
            }
            spDev.ReadTimeout = 500;

            do
            {
                try
                {
                    retLen = spDev.Read(frameTypeBuffer, 0, 1);
                    frameType = frameTypeBuffer[0];
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception)
                {
                    if (this.SerialError != null)
                        this.SerialError(this, null);
                    break;
                }

                try
                {
                    retLen = spDev.Read(recvBuffer, 0, 1);
                    frameLen = recvBuffer[0];
                }
                catch (Exception)
                {
                    // A failed length read drops the type byte already consumed, and the next pass
                    // treats the following byte as a new type.
                    continue;
                }

                if (frameLen != 0)
                {
                    try
                    {
                        // Frame bytes land at recvBuffer[1..frameLen]; partial reads are topped up
                        // until frameLen bytes arrive.
                        retLen = spDev.Read(recvBuffer, 1, frameLen);
                        while (retLen != frameLen)
                        {
                            try
                            {
                                retLen += spDev.Read(recvBuffer, 1 + retLen, frameLen - retLen);
                            }
                            catch (Exception)
                            {
                                break;
                            }
                        }
                        // With frameLen 10, bytes 8, 9 and 10 must all be 0xAA, or the frame is
                        // discarded.
                        if (!(recvBuffer[frameLen] == 0xAA && recvBuffer[frameLen - 1] == 0xAA && recvBuffer[frameLen - 2] == 0xAA))
                        {
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    buffer = new Byte[frameLen + 1];
                    Buffer.BlockCopy(recvBuffer, 0, buffer, 0, frameLen + 1);

                    // The layout is type, length, then frame bytes, so index 4 holds the third
                    // byte after the length.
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
            // Runs once the loop ends, whether from StopThreadRead or a read error.
            spDev.Close();
        }

    }
}
