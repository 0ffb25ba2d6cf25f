/*
 * Owns one TCP link to a sniffer and serves it in two phases. During setup, callers send with
 * SendData and read replies with RcvFrameJalvemexZigbee or RcvOK, and both readers wait up to
 * three seconds through Socket.Select. StartThreadRead then picks a PcapMgr for the technology and
 * starts a background thread. That thread parses frames for the technology, wraps each frame in a
 * pcap record and writes it to a named pipe. The thread rechecks config.ThreadAlive after every
 * frame or dropped read, and it closes the pipe once that value turns false.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.IO.Pipes;

namespace ZentaNex
{
    class SocketMgr
    {
        Thread thSocketRead;
        IConfigure config;
        Boolean bAlive;
        PcapMgr pcmEncoder;
        Socket _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        InfoSniffer _infosniffer;
        /// <summary>
        /// Suffix of the pipe name; it stays empty with the two-argument constructor.
        /// </summary>
        String Date_Time = "";

        public event EventHandler PipeDisconnected;

        public SocketMgr(IConfigure pConf, Socket socket)
        {
            this.config = pConf;
            this._socket = socket;
        }

        public SocketMgr(IConfigure pConf, Socket socket, String date)
        {
            this.config = pConf;
            this._socket = socket;
            this.Date_Time = date;
        }

        public Socket GetSocket()
        {
            return _socket;
        }

        /// <summary>
        /// Every failure shows a message box and then ends the process with exit code 0, so callers
        /// never see a send error.
        /// </summary>
        public void SendData(byte[] pDataToSend)
        {
            byte[] bDataRqSend = null;
            bDataRqSend = pDataToSend;
            try
            {
                _socket.Send(bDataRqSend);
            }
            catch (SocketException ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                System.Environment.Exit(0);
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                System.Environment.Exit(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Sleeps two seconds, then reads a length byte and a frame. The frame is read with a
        /// single Receive and without a Select wait. Any exception gives null.
        /// </summary>
        public byte[] RcvFrameJalvemexZigbee_ORIGINAL()
        {
            byte[] bLength = new byte[1];

            try
            {
                System.Threading.Thread.Sleep(2000);
                _socket.Receive(bLength, 0, 1, SocketFlags.None);

                if (bLength[0] == 13)
                {
                    byte[] bOut = new byte[1];
                    bOut[0] = bLength[0];
                    return bOut;
                }
                else
                {
                    byte[] bFrame = new byte[(int)bLength[0]];
                    _socket.Receive(bFrame, 0, (int)bLength[0], SocketFlags.None);
                    byte[] bOut = new byte[bLength[0] + 1];
                    bOut[0] = bLength[0];

                    for (int i = 0; i < bLength[0]; i++)
                        bOut[i + 1] = bFrame[i];

                    return bOut;
                }
            }
            catch (SocketException)
            {
                return null;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Waits up to three seconds for data. If nothing arrives, Select empties the list and the
        /// method returns null, the same as on a socket error or a link closed within the reply.
        /// Callers retry on null.
        /// </summary>
        public byte[] RcvFrameJalvemexZigbee()
        {
            byte[] bLength = new byte[1];
            byte[] bFrame;
            byte[] bBytes = null;
            ArrayList outs = new ArrayList();

            outs.Add(_socket);
            // The timeout is in microseconds, so 3*1000*1000 is three seconds. Select removes the
            // socket from the list unless it is readable, so the loop runs once or not at all.
            Socket.Select(outs, null, null, 3*1000*1000);

            foreach (Socket socket in outs)
            {
                try
                {
                    socket.Receive(bLength, 0, 1, SocketFlags.None);
                    
                    // A first byte of 13 is returned alone as [13] instead of being used as a
                    // length.
                    if (bLength[0] == 13)
                    {
                        bBytes = new byte[1];
                        bBytes[0] = bLength[0];
                        return bBytes;
                    }

                    // The output is [n, frame bytes]; for example, n = 2 with bytes 0x10 0x00
                    // gives [2, 0x10, 0x00]. A zero-byte read of the length leaves bLength[0] at
                    // 0, which gives [0].
                    bFrame = new byte[(int)bLength[0]];
                    if (!ReceiveAll(_socket, bFrame, bLength[0]))
                        return null;
                    bBytes = new byte[(int)bLength[0] + 1];
                    bBytes[0] = bLength[0];

                    for (int i = 0; i < bLength[0]; i++)
                        bBytes[i + 1] = bFrame[i];

                }
                catch (SocketException)
                {
                    return null;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }

            return bBytes;
        }

        /// <summary>
        /// Tech 0, 1 and 2 map to PcapMgr arguments 195, 147 and 148, with 149 instead of 148 when
        /// Mode is 4. Other values leave pcmEncoder unset by this call. The read thread switches on
        /// config.InfoSnif.Tech rather than on this argument, so the framing and the encoder match
        /// only when both Tech values agree.
        /// </summary>
        public void StartThreadRead(InfoSniffer infosniffer)
        {
            this._infosniffer = infosniffer;

            switch(infosniffer.Tech)
            {
                case 0:
                    pcmEncoder = new PcapMgr(195u);
                    break;
                case 1:
                    pcmEncoder = new PcapMgr(147u);
                    break;
                case 2:
                    if (this._infosniffer.Mode == 4)
                        pcmEncoder = new PcapMgr(149u);
                    else
                        pcmEncoder = new PcapMgr(148u);
                    break;
            }
            thSocketRead = new Thread(SocketThreadRead);
            // A background thread does not keep the process alive after the foreground threads
            // end.
            thSocketRead.IsBackground = true;
            thSocketRead.Start();
        }

        /// <summary>
        /// OpenPipe blocks this thread until a pipe reader connects, and the pcap general header is
        /// written once before any frame. Each technology case either fills aDataReceived and
        /// breaks, or drops its input with continue after refreshing bAlive.
        /// </summary>
        private void SocketThreadRead()
        {
            byte[] aDataReceived = null;
            byte[] aSocketBuffer = new byte[300];
            PipeBuiltIn pipe = new PipeBuiltIn("wireshark_" + Date_Time);

            bAlive = config.ThreadAlive;
            pipe.OpenPipe();

            pipe.WriteOnPipe(pcmEncoder.GENERAL_HEADER, pcmEncoder.GENERAL_HEADER.Length);
            while (bAlive)
            {
                int iTimeOut = 0;
                int iCount = 0;

                switch (config.InfoSnif.Tech)
                {
                    case 0:
                        try
                        {
                            // Tech 0 resynchronises byte by byte. A frame must start with 2, 134,
                            // 3, and any mismatch discards what was read and starts again at the
                            // first byte.
                            iTimeOut = _socket.Receive(aSocketBuffer, 0, 1, SocketFlags.None);

                            if (aSocketBuffer[0] != 2 || iTimeOut != 1)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        try
                        {
                            iTimeOut = _socket.Receive(aSocketBuffer, 1, 1, SocketFlags.None);

                            if (aSocketBuffer[1] != 134 || iTimeOut != 1)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        try
                        {
                            iTimeOut = _socket.Receive(aSocketBuffer, 2, 1, SocketFlags.None);

                            if (aSocketBuffer[2] != 3 || iTimeOut != 1)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        //Length
                        try
                        {
                            iTimeOut = _socket.Receive(aSocketBuffer, 3, 1, SocketFlags.None);
                            if (iTimeOut != 1)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        iCount = 0;
                        do
                        {
                            try
                            {
                                // aSocketBuffer[3] is the payload length. Bytes land from offset
                                // 4, so a length up to 255 plus the trailing FCS stays inside the
                                // 300-byte buffer. A zero-byte read means the peer has closed.
                                int iRead = _socket.Receive(aSocketBuffer, 4 + iCount, (int)aSocketBuffer[3] - iCount, SocketFlags.None);
                                if (iRead == 0)
                                    break;
                                iCount += iRead;
                            }
                            catch (System.Exception)
                            {
                                break;
                            }
                        }
                        while (iCount != (int)aSocketBuffer[3]);

                        // A receive error or a closed link ends the loop early. A short frame is
                        // dropped here instead of being passed on.
                        if (iCount != (int)aSocketBuffer[3])
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        try
                        {
                            // The output takes buffer bytes 1 to 3+len: the bytes 134 and 3, the
                            // length and the payload. For len 5 that is 8 bytes, and the byte
                            // after the payload is read into the buffer as the FCS.
                            aDataReceived = new byte[3 + aSocketBuffer[3]];
                            Buffer.BlockCopy(aSocketBuffer, 1, aDataReceived, 0, 3 + aSocketBuffer[3]);
                            byte calculatedFCS = FCS_UTILITY.FCS(aDataReceived);

                            //FCS
                            iTimeOut = _socket.Receive(aSocketBuffer, 4 + aSocketBuffer[3], 1, SocketFlags.None);
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        break;
                    case 1:

                        //BCC

                        byte[] lengthR = new byte[1];

                        try
                        {
                            iTimeOut = _socket.Receive(lengthR, 0, 1, SocketFlags.None);
                            byte bccToChecked = lengthR[0];
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        //Length Byte
                        try
                        {
                            iTimeOut = _socket.Receive(aSocketBuffer, 0, 1, SocketFlags.None);
                            iCount = aSocketBuffer[0];
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        // Lengths of 1 or 2 pass this test but produce an index below 0 in the
                        // tail check further down. That index throws, and the catch drops the
                        // frame.
                        if (iCount == 0)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        try
                        {
                            iTimeOut = _socket.Receive(aSocketBuffer, 1, (int)iCount, SocketFlags.None);

                            while (iTimeOut != iCount)
                            {
                                try
                                {
                                    // A zero-byte read means the peer has closed the link.
                                    int iRead = _socket.Receive(aSocketBuffer, 1 + iTimeOut, (int)iCount - iTimeOut, SocketFlags.None);
                                    if (iRead == 0)
                                        break;
                                    iTimeOut += iRead;
                                }
                                catch (System.Exception)
                                {
                                    break;
                                }
                            }

                            // A short frame is dropped, and the last three payload bytes must all
                            // be 170 (0xAA). For a length of 10, indexes 8, 9 and 10 are checked.
                            if (iTimeOut != iCount ||
                                aSocketBuffer[(int)iCount] != 170 ||
                                aSocketBuffer[(int)iCount - 1] != 170 ||
                                aSocketBuffer[(int)iCount - 2] != 170)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        // The output is [first byte, length, payload], so a length of 10 gives 12
                        // bytes.
                        aDataReceived = new byte[iCount + 2];
                        aDataReceived[0] = lengthR[0];
                        System.Buffer.BlockCopy(aSocketBuffer, 0, aDataReceived, 1, iCount + 1);
                        break;
                    case 2:
                        iCount = 0;

                        try
                        {
                            iTimeOut = _socket.Receive(aSocketBuffer, 0, 1, SocketFlags.None);
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        // In Mode 4 the first byte is the length itself, and the payload is stored
                        // from index 1.
                        if (_infosniffer.Mode == 4)
                        {
                            iCount = aSocketBuffer[0];
                        }
                        else
                        {
                            // Otherwise two leading bytes are kept. A first byte under 9 is a
                            // prefix, and an odd prefix marks an ack; the length byte then follows
                            // at index 1. A byte of 9 or more is the length byte itself, so it is
                            // moved to index 1 and 0 is placed at index 0.
                            bool isAck = false;

                            try
                            {
                                if (aSocketBuffer[0] < 9)
                                {
                                    if ((aSocketBuffer[0] & 1) != 0)
                                        isAck = true;


                                    iTimeOut = _socket.Receive(aSocketBuffer, 1, 1, SocketFlags.None);
                                }
                                else
                                {
                                    aSocketBuffer[1] = aSocketBuffer[0];
                                    aSocketBuffer[0] = 0;
                                }
                            }
                            catch (System.Exception)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }

                            if (isAck)
                                iCount = aSocketBuffer[1];
                            else if (aSocketBuffer[1] >= 9)
                            {
                                // For a non-ack, each full group of 16 above 9 adds 18 bytes, and
                                // a partial group adds its size plus 2. So 9 gives 11, 25 gives
                                // 29, and 30 gives 29 + 5 + 2 = 36.
                                iCount = 11 + (((aSocketBuffer[1] - 9) / 16) * 18);
                                if ((aSocketBuffer[1] - 9) % 16 > 0)
                                    iCount = iCount + ((aSocketBuffer[1] - 9) % 16 + 2);
                            }

                            // Outside Mode 4, Source 1 adds one byte. A non-ack length byte under
                            // 9 leaves iCount at 0 before this step, so such a frame is dropped
                            // unless Source is 1.
                            if (_infosniffer.Source == 1)
                                iCount++;
                        }

                        if (iCount == 0)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        // Source 0 frames carry three more bytes, which form the 170 tail checked
                        // after the read.
                        if (_infosniffer.Source == 0)
                            iCount = iCount + 3;


                        try
                        {
                            iTimeOut = 0;
                            while (iTimeOut != iCount)
                            {
                                int iRead;
                                if (_infosniffer.Mode == 4)
                                    iRead = _socket.Receive(aSocketBuffer, 1 + iTimeOut, iCount - iTimeOut, SocketFlags.None);
                                else
                                    iRead = _socket.Receive(aSocketBuffer, 2 + iTimeOut, iCount - iTimeOut, SocketFlags.None);
                                // A zero-byte read means the peer has closed the link, and the
                                // catch drops the frame.
                                if (iRead == 0)
                                    throw new SocketException((int)SocketError.ConnectionReset);
                                iTimeOut += iRead;
                            }

                            if (_infosniffer.Source == 0)
                            {
                                // last is the index of the final byte read, because the payload
                                // starts at index 1 in Mode 4 and at index 2 otherwise.
                                int last = (_infosniffer.Mode == 4) ? iCount : iCount + 1;
                                if (aSocketBuffer[last] != 170 ||
                                    aSocketBuffer[last - 1] != 170 ||
                                    aSocketBuffer[last - 2] != 170)
                                {
                                    bAlive = config.ThreadAlive;
                                    continue;
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        // The output also counts the leading bytes: one in Mode 4, two otherwise.
                        // Example outside Mode 4 with Source 0 and length byte 9: iCount is 14,
                        // the data lands in indexes 2 to 15, and the output is 16 bytes.
                        if (_infosniffer.Mode == 4)
                            iCount++;
                        else
                            iCount = iCount + 2;

                        aDataReceived = new byte[iCount];
                        System.Buffer.BlockCopy(aSocketBuffer, 0, aDataReceived, 0, iCount);
                        break;
                }

                byte[] pcapFrame = null;
                // When the encoder returns null, nothing is written for this frame.
                pcapFrame = pcmEncoder.GetPcapFrame(aDataReceived, _infosniffer);
                if (pcapFrame != null)
                {
                    try
                    {
                        pipe.WriteOnPipe(pcapFrame, pcapFrame.Length);
                    }
                    catch (SRToolException)
                    {
                        // The event is invoked directly, so with no subscriber this throws
                        // NullReferenceException on the read thread. The loop itself goes on while
                        // ThreadAlive stays true.
                        this.PipeDisconnected(this, null);
                    }
                    catch (Exception)
                    {
                        this.PipeDisconnected(this, null);
                    }
                }
                bAlive = config.ThreadAlive;
            }
            // Reached only once ThreadAlive reads false, and the pipe is closed on this thread.
            pipe.ClosePipe();
        }

        /// <summary>
        /// Makes one blocking one-byte read. It returns 1 for a byte and 0 when the peer has
        /// closed, and it throws SocketException on a timeout or other error.
        /// </summary>
        public int SocketFlush(byte[] pResponse)
        {
            int lRet = _socket.Receive(pResponse, 0, 1, SocketFlags.None);
            return lRet;
        }

        public byte[] RcvFrameFreescale()
        {
            byte[] bComType = new byte[1], bAdress = new byte[1], bTelLen = new byte[1];
            byte[] bPayload, bFCS = new byte[1];
            byte byFCS = 0x00;

            // A zero-byte read means the connection closed. That returns null, also within the
            // payload; any other start byte throws.
            if (RcvStx() == 0)
                return null;

            // The output is [type, address, length, payload], without the start byte or the FCS,
            // and the FCS is computed over all of it. For a length of 4 it is 7 bytes.
            _socket.Receive(bComType, 0, 1, SocketFlags.None);
            _socket.Receive(bAdress, 0, 1, SocketFlags.None);
            _socket.Receive(bTelLen, 0, 1, SocketFlags.None);
            bPayload = new byte[bTelLen[0]];
            if (!ReceiveAll(_socket, bPayload, bTelLen[0]))
                return null;
            _socket.Receive(bFCS, 0, 1, SocketFlags.None);
            byte[] bBytes = new byte[bTelLen[0] + 3];
            bBytes[0] = bComType[0];
            bBytes[1] = bAdress[0];
            bBytes[2] = bTelLen[0];
            for (int i = 0; i < bTelLen[0]; i++)
                bBytes[i + 3] = bPayload[i];
            byFCS = FCS_UTILITY.FCS(bBytes);
            if (bFCS[0] != byFCS)
            {
                MessageBox.Show("Freescale Sniffer Error: Wrong Packet Received", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                throw new SRToolException("Freescale Sniffer Error: Wrong Packet Received");
            }
            return bBytes;
        }

        /// <summary>
        /// Returns 0 when the peer has closed and 1 for a start byte of 2. Any other start byte
        /// shows a message box and throws SRToolException.
        /// </summary>
        public int RcvStx()
        {
            byte[] bStx = new byte[1];
            int iTimeOut = 0;
            iTimeOut = _socket.Receive(bStx, 0, 1, SocketFlags.None);
            if (iTimeOut == 0)
                return 0;
            if (bStx[0] != 2)
            {
                MessageBox.Show("Freescale Sniffer Error: Not received 0x02 ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                throw new SRToolException("Freescale Sniffer Error: Not received 0x02 ");
            }
            return 1;
        }

        /// <summary>
        /// Tries up to ten reads. Each SocketException waits 500 ms, and a zero-byte read retries
        /// at once. After ten failed tries it returns 0; otherwise it returns 1 for O, K, 13 and -1
        /// for any other reply.
        /// </summary>
        public int RcvOK_ORIGINAL()
        {
            byte[] bResponse = new byte[3];
            int iTimeOut = 0;
            int iCount = 0;

            while (iTimeOut == 0)
            {
                if (iCount == 10)
                    return 0;
                iCount++;
                try
                {
                    iTimeOut = _socket.Receive(bResponse, 0, 3, SocketFlags.None);
                }
                catch (SocketException)
                {
                    Thread.Sleep(500);
                    iTimeOut = 0;
                }
            }
            if (bResponse[0] != (byte)'O' || bResponse[1] != (byte)'K' || bResponse[2] != 13)
                return -1;
            return 1;
        }

        /// <summary>
        /// Returns 1 for "OK\r", -1 for any other reply, and 0 on a socket error. If nothing
        /// arrives within three seconds, or the link closes within the reply, the zeroed rest of
        /// the buffer also gives -1.
        /// </summary>
        public int RcvOK()
        {
            byte[] bResponse = new byte[3];
            ArrayList outs = new ArrayList();

            outs.Add(_socket);
            // Select leaves the socket in the list only when it is readable, so the foreach runs
            // at most once.
            Socket.Select(outs, null, null, 3 * 1000 * 1000);

            foreach (Socket socket in outs)
            {
                try
                {
                    // Exceptions other than SocketException, such as one from a disposed socket,
                    // are not caught and reach the caller.
                    ReceiveAll(socket, bResponse, 3);
                }
                catch (SocketException)
                {
                    return 0;
                }
            }

            if (bResponse[0] != (byte)'O' || bResponse[1] != (byte)'K' || bResponse[2] != 13)
                return -1;
            return 1;
        }

        /// <summary>
        /// Receives count bytes into buffer over as many reads as they take. Returns false when
        /// the peer closes the link first.
        /// </summary>
        private bool ReceiveAll(Socket socket, byte[] buffer, int count)
        {
            // A count of 0 returns true without reading. Receive exceptions, including timeouts,
            // propagate to the caller. buffer must hold count bytes from index 0.
            for (int iRead = 0; iRead < count; )
            {
                int iChunk = socket.Receive(buffer, iRead, count - iRead, SocketFlags.None);
                if (iChunk == 0)
                    return false;
                iRead += iChunk;
            }
            return true;
        }
    }
}
