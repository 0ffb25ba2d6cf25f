/*
 * Reads sniffer frames from a serial port and relays them into a named pipe. StartThreadRead
 * chooses a PcapMgr, then starts a background thread that writes the PcapMgr general header once.
 * While config.ThreadAlive stays true, the thread parses one frame per pass, wraps it with
 * GetPcapFrame and writes it to the pipe. The same port also serves synchronous helpers for
 * sending, acknowledgements, single-frame reads and flushing. Framing errors in the thread drop
 * the bytes and resynchronize, while the helpers show a message box and throw SRToolException.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace ZentaNex
{
    class SerialMgr
    {
        public event EventHandler DataReceived;
        /// <summary>
        /// Suffix for the pipe name built in SerialThreadRead; it stays empty unless the
        /// two-argument constructor is used.
        /// </summary>
        private string Date_Time = "";
        public event EventHandler PipeDisconnected;

        #region Class related definition
        /// <summary>
        /// Shared by the reading thread and every helper; it comes from the configuration, and
        /// nothing here opens it or changes its settings apart from the temporary read timeout in
        /// SerialFlush.
        /// </summary>
        private SerialPort spDev;
        private Thread thSerialRead;
        private IConfigure config;
        /// <summary>
        /// Loop flag of the reading thread, refreshed from config.ThreadAlive after each frame and
        /// each dropped read, so clearing that setting stops the thread at its next pass.
        /// </summary>
        private bool bAlive;
        private PcapMgr pcmEncoder;
        private InfoSniffer _infosniffer;

        public SerialMgr(IConfigure pConf)
        {
            config = pConf;
            spDev = config.SerialDevice;
            
        }

        public SerialMgr(IConfigure pConf, string date)
        {
            config = pConf;
            spDev = config.SerialDevice;
            Date_Time = date;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Must run before the thread starts because it sets pcmEncoder, chosen from Tech and, for
        /// Tech 2, also from Mode, where Mode 4 gets its own PcapMgr argument. A background thread
        /// does not keep the process alive.
        /// </summary>
        public void StartThreadRead(InfoSniffer infosniffer)
        {
             _infosniffer = infosniffer;
             switch (infosniffer.Tech)
             {
                 case 0:
                     pcmEncoder = new PcapMgr(195);
                     break;
                 case 1:
                     pcmEncoder = new PcapMgr(147);
                     break;
                 case 2:
                     if (_infosniffer.Mode == 4)
                     {
                         pcmEncoder = new PcapMgr(149);
                     }
                     else
                     {
                         pcmEncoder = new PcapMgr(148);
                     }
                     break;
             }
            thSerialRead = new System.Threading.Thread(SerialThreadRead);
            thSerialRead.IsBackground = true;
            thSerialRead.Start();
        }

        /// <summary>
        /// Each pass reads one frame in the layout given by config.InfoSnif.Tech, which is read
        /// again every pass, while the encoder was chosen from the InfoSniffer passed to
        /// StartThreadRead. A read failure or wrong marker skips to the next pass and drops the
        /// partial bytes, so parsing restarts at the next marker.
        /// </summary>
        private void SerialThreadRead()
        {
            int i = 0;
            byte[] bytData = null;
            // 300 bytes holds the longest frame placed below: in case 2 a count byte of 255 gives
            // length 289, at most 292 after the Source adjustment, read from index 2.
            byte[] _readBuffer = new Byte[300];
            PipeBuiltIn _pipe = new PipeBuiltIn("wireshark_" + Date_Time);
            bAlive = config.ThreadAlive;
            _pipe.OpenPipe();
            _pipe.WriteOnPipe(pcmEncoder.GENERAL_HEADER, pcmEncoder.GENERAL_HEADER.Length);
            while (bAlive)
            {
                switch (config.InfoSnif.Tech)
                {
                    // This layout is 0x02, 0x86, 0x03, a length byte L, L payload bytes and one
                    // trailing byte; each marker is read singly, so a wrong byte restarts the
                    // search from the top of the loop.
                    case 0:
                        //Read synchro byte
                        i = 0;
                        try
                        {
                            i = spDev.Read(_readBuffer, 0, 1);
                            if (_readBuffer[0] != 0x02 || i != 1)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        try
                        {
                            i = spDev.Read(_readBuffer, 1, 1);
                            if (_readBuffer[1] != 0x86 || i != 1)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        //Read ETX
                        try
                        {
                            i = spDev.Read(_readBuffer, 2, 1);
                            if (_readBuffer[2] != 0x03 || i != 1)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        //Read length
                        try
                        {
                            i = spDev.Read(_readBuffer, 3, 1);
                            if (i != 1)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        i = 0;
                        do
                        {
                            try
                            {
                                // The payload fills _readBuffer[4..] over as many Reads as it
                                // takes; with L = 10 and Reads returning 6 then 4, i goes 6 then
                                // 10. A throwing Read breaks out, and the check below drops the
                                // frame.
                                i += spDev.Read(_readBuffer, 4 + i, (_readBuffer[3] - i));
                            }
                            catch (Exception e)
                            {
                                break;
                            }
                        }
                        while (i != _readBuffer[3]);
                        if (i != _readBuffer[3])
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        try
                        {
                            bytData = new byte[3 + _readBuffer[3]];
                            // bytData takes 3 + L bytes from _readBuffer[1], which are the 0x86,
                            // the 0x03, the length and the payload, without the leading 0x02. With
                            // L = 4 that is _readBuffer[1..7]; the trailing byte then lands in
                            // _readBuffer[8] and is not passed on.
                            Buffer.BlockCopy(_readBuffer, 1, bytData, 0, 3 + _readBuffer[3]);
                            byte FCS = FCS_UTILITY.FCS(bytData);
                            i = spDev.Read(_readBuffer, 4 + _readBuffer[3], 1);
                        }
                        catch (Exception ex)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        break;
                    // This layout is one leading byte, a length L, then L bytes whose last three
                    // must each be 0xAA.
                    case 1:
                        byte[] TempLength_Fsl = new byte[1];
                        byte FirstByte_Fsl;
                        try
                        {
                            i = spDev.Read(TempLength_Fsl, 0, 1);
                            FirstByte_Fsl = TempLength_Fsl[0];
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        //Read length
                        try
                        {
                            i = spDev.Read(_readBuffer, 0, 1);
                            TempLength_Fsl[0] = _readBuffer[0];
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        if (TempLength_Fsl[0] == 0)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        //Read data
                        try
                        {
                            i = spDev.Read(_readBuffer, 1, (int)TempLength_Fsl[0]);
                            while (i != TempLength_Fsl[0])
                                try
                                {
                                    i += spDev.Read(_readBuffer, 1 + i, (TempLength_Fsl[0] - i));
                                }
                                catch (Exception)
                                {
                                    break;
                                }
                            // With L = 5 the data sits in _readBuffer[1..5], and the checks look
                            // at indices 5, 4 and 3.
                            if (_readBuffer[TempLength_Fsl[0]] != 0xAA || _readBuffer[TempLength_Fsl[0] - 1] != 0xAA || _readBuffer[TempLength_Fsl[0] - 2] != 0xAA)
                            {
                                bAlive = config.ThreadAlive;
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        // Size L + 2: FirstByte_Fsl at index 0, then _readBuffer[0..L], which is
                        // the length followed by the data.
                        bytData = new byte[TempLength_Fsl[0] + 2];
                        bytData[0] = FirstByte_Fsl;
                        Buffer.BlockCopy(_readBuffer, 0, bytData, 1, TempLength_Fsl[0] + 1);
                        break;
                    // In Mode 4 the first byte is the count. Otherwise _readBuffer[0..1] holds a
                    // two-byte header from which the count is derived; a first byte of 9 or more
                    // is moved to index 1 with a zero placed before it.
                    case 2:
                        int length = 0;
                        try
                        {
                            i = spDev.Read(_readBuffer, 0, 1);
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        if (_infosniffer.Mode == 4)
                        {
                            length = _readBuffer[0];
                        }
                        else
                        {
                            bool flag = false;
                            if (_readBuffer[0] < 9)
                            {
                                // An odd first byte below 9 sets flag, which makes the second byte
                                // the count as it stands.
                                if ((_readBuffer[0] & 1) != 0)
                                {
                                    flag = true;
                                }
                                try
                                {
                                    i = spDev.Read(_readBuffer, 1, 1);
                                }
                                catch (Exception)
                                {
                                    bAlive = config.ThreadAlive;
                                    continue;
                                }
                            }
                            else
                            {
                                _readBuffer[1] = _readBuffer[0];
                                _readBuffer[0] = 0x00;
                                i = 1;
                            }
                            if (flag == true)
                            {
                                //Address Long
                                length = _readBuffer[1];
                            }
                            else if (_readBuffer[1] >= 9)
                            {
                                // Each full group of 16 past 9 adds 18, and a partial group adds
                                // its remainder plus 2. Example: a byte of 30 gives 21, so one
                                // group makes 11 + 18 = 29, and remainder 5 adds 7, giving 36; a
                                // byte of 9 gives 11.
                                length = 11 + ((_readBuffer[1] - 9) / 16) * 18;
                                if ((_readBuffer[1] - 9) % 16 > 0)
                                {
                                    length += ((_readBuffer[1] - 9) % 16 + 2);
                                }
                            }
                            if (_infosniffer.Source == 1)
                            {
                                length++;
                            }
                        }
                        // Still 0 when a Mode 4 count byte is 0, or, outside Mode 4 with Source
                        // other than 1, when flag is clear and the second header byte is below 9;
                        // such a frame is skipped.
                        if (length == 0)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }
                        // With Source 0, three more bytes are read, and each must be 0xAA.
                        if (_infosniffer.Source == 0)
                        {
                            length += 3;
                        }
                        try
                        {

                            i = 0;
                            // Data goes after the header, from index 1 in Mode 4 and index 2
                            // otherwise.
                            while (i != length)
                            {
                                if (_infosniffer.Mode == 4)
                                {
                                    i += spDev.Read(_readBuffer, 1 + i, length - i);

                                }
                                else
                                {
                                    i += spDev.Read(_readBuffer, 2 + i, length - i);
                                }
                            }

                            if (_infosniffer.Source == 0)
                            {
                                // last is the index of the final byte read; Mode 4 with count 5
                                // and Source 0 gives length 8, bytes in [1..8], and last = 8.
                                int last = (_infosniffer.Mode == 4) ? length : length + 1;
                                if (_readBuffer[last] != 0xAA || _readBuffer[last - 1] != 0xAA || _readBuffer[last - 2] != 0xAA)
                                {
                                    bAlive = config.ThreadAlive;
                                    continue;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            bAlive = config.ThreadAlive;
                            continue;
                        }

                        // The copy also covers the header, one byte in Mode 4 and two otherwise,
                        // so length 8 in Mode 4 copies 9 bytes from _readBuffer[0].
                        if (_infosniffer.Mode == 4)
                        {
                            length++;
                        }
                        else
                        {
                            length += 2;
                        }
                        bytData = new byte[length];
                        Buffer.BlockCopy(_readBuffer, 0, bytData, 0, length);
                        break;

                }

                byte[] pcapheader;
                pcapheader = pcmEncoder.GetPcapFrame(bytData, _infosniffer);
                // A null result skips the write; any exception from the write, SRToolException
                // included, raises PipeDisconnected, and the loop moves on to the next frame.
                if (pcapheader != null)
                {
                    try
                    {
                        _pipe.WriteOnPipe(pcapheader, pcapheader.Length);
                    }
                    catch (SRToolException)
                    {
                        PipeDisconnected(this, null);
                    }
                    catch (Exception)
                    {
                        PipeDisconnected(this, null);
                    }
                }
                bAlive = config.ThreadAlive;

            
            }
            // Reached once the loop flag turns false; the pipe is closed on the thread that opened
            // it.
            _pipe.ClosePipe();

        }


        /// <summary>
        /// Writes the whole array in one call. An InvalidOperationException, which SerialPort.Write
        /// raises when the port is not open, shows its message and ends the process with exit code
        /// 0; other exceptions reach the caller.
        /// </summary>
        public void SendData(byte[] pDataToSend)
        {
            byte[] TabByteSend = null;
            
            TabByteSend = pDataToSend;

            try 
	        {
		        spDev.Write(TabByteSend, 0, TabByteSend.Length);
	        }
	        catch (System.InvalidOperationException ex)
	        {
                 MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
		        Environment.Exit(0);
	        }

        }

        /// <summary>
        /// A single 0x0D byte is returned alone. Any other first byte is a count N, and the result
        /// is that byte followed by N bytes, read over as many Reads as they take.
        /// </summary>
        public  byte[] RcvFrameJalvemexZigbee()
        {
            byte[] temp =  new byte[1];
            spDev.Read(temp,0,1);
            if (temp[0] == 0x0D)
            {
                byte[] MyBuffer = new byte[1];
                MyBuffer[0] = temp[0];
                return MyBuffer;
            }
            // A count byte of 0 gives a one-byte result holding 0, because neither loop runs.
            byte[] MyBuffer1 = new byte[((int)temp[0])];
            for (int iRead = 0; iRead < temp[0]; )
                iRead += spDev.Read(MyBuffer1, iRead, (int)temp[0] - iRead);
            byte[] MyBuffer2 = new byte[temp[0] + 1];
            MyBuffer2[0] =temp[0];
            for (int i = 0; i < temp[0]; i++)
            {
                MyBuffer2[i+1] = MyBuffer1[i];
            }

            return MyBuffer2;
        }


        /// <summary>
        /// Once RcvStx has seen 0x02, reads two bytes, a count N, N data bytes and a checksum byte
        /// held in myLen. The result is the first three bytes plus the data, N + 3 bytes in all.
        /// Its FCS_UTILITY.FCS value must equal the checksum byte, or a message box is shown and
        /// SRToolException thrown. Null means RcvStx read nothing.
        /// </summary>
        public byte[] RcvFrameFreescale()
        {
            byte[] temp = new byte[1];
            byte[] temp1 = new byte[1];
            byte[] myBufferLen = new byte[1];
            byte[] myLen = new byte[1];
            byte[] myBuffer1;
            byte myFCS = 0x00;
            byte[] MyBuffer;
            int iReceived = 0;


            iReceived = RcvStx();
            if (iReceived == 0)
            {
                return null;
            }

            spDev.Read(temp, 0, 1);
            spDev.Read(temp1, 0, 1);
            spDev.Read(myBufferLen, 0, 1);
            myBuffer1 = new byte[((int)myBufferLen[0])];
            // The data may arrive over several Reads, so iRead advances by each returned count
            // until N bytes are in.
            for (int iRead = 0; iRead < myBufferLen[0]; )
                iRead += spDev.Read(myBuffer1, iRead, (int)myBufferLen[0] - iRead);
            spDev.Read(myLen, 0, 1);
            MyBuffer = new byte[myBufferLen[0] + 3];
            MyBuffer[0] = temp[0];
            MyBuffer[1] = temp1[0];
            MyBuffer[2] = myBufferLen[0];
            for (int i = 0; i < myBufferLen[0]; i++)
            {
                MyBuffer[i + 3] = myBuffer1[i];
            }
            myFCS = FCS_UTILITY.FCS(MyBuffer);
            if (myLen[0] != myFCS)
            {
                MessageBox.Show("Freescale Sniffer Error: Wrong Packet Received", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new SRToolException("Freescale Sniffer Error: Wrong Packet Received");
            }

            return (MyBuffer);
           
        }

        /// <summary>
        /// Returns 0 when Read reports no bytes and 1 for 0x02; any other byte shows a message box
        /// and throws SRToolException.
        /// </summary>
        public int RcvStx()
        {
            byte[] temp = new byte[1];
            int iReceived = 0;
            iReceived = spDev.Read(temp, 0, 1);

            if (iReceived == 0)
            {
                return 0;
            }
            if (temp[0] != 0x02)
            {
                MessageBox.Show("Freescale Sniffer Error: Not received 0x02 ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new SRToolException("Freescale Sniffer Error: Not received 0x02 ");

            }
            return 1;
        }



        public int RcvOK()
        {
            byte[] temp = new byte[3];
            int iReceived = 0;
            int i = 0;
            // Until the three bytes are in, the read is retried up to 10 times with 500 ms between
            // tries, and then 0 is returned. Anything other than "OK" followed by a carriage
            // return throws.
            iReceived = spDev.Read(temp, 0, 3);
            // Example: if the first Read gets 1 byte and the next gets 2, one retry runs, then a
            // 500 ms sleep, then the loop ends and the bytes are checked.
            while (iReceived < 3)
            {
                if (i == 10)
                {
                    return 0;
                }
                i++;

                iReceived += spDev.Read(temp, iReceived, 3 - iReceived);

                Thread.Sleep(500);
            }

            if (temp[0] != 0x4F || temp[1] != 0x4B || temp[2] != 0x0D)
            {
                MessageBox.Show("Sniffer Error: Not received OK<cr>\n- Check the sniffer node\n- Unplug and plug or turn off and turn on the sniffer node", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new SRToolException("Sniffer Error: Not received OK<cr> ");

            }
            return 1;
        }



        /// <summary>
        /// XOR of every byte, and 0 for an empty array. Example: 0x10, 0x20, 0x02 gives 0x30, then
        /// 0x32.
        /// </summary>
        public byte FCS(byte[] value)
        {
            byte aux = 0x00;

            for (int i = 0; i < value.Length; i++)
            {
                aux ^= value[i];
            }
            return (aux);
        }



        /// <summary>
        /// Reads just one byte into pResponse[0] and returns the count Read reports, so pResponse
        /// must hold at least one byte.
        /// </summary>
        public int SerialFlush(byte[] pResponse)
        {
            int i = 0;

            i = spDev.Read(pResponse, 0, 1);
         
            return i;


        }
        /// <summary>
        /// Discards pending input. With a 1 second timeout it reads one byte at a time until a Read
        /// returns 0 or throws, as SerialPort does with TimeoutException after a second without
        /// data. Every exception is swallowed, and the earlier timeout is restored after the catch,
        /// whichever way the reads end.
        /// </summary>
        public void SerialFlush()
        {
            int prev_timeout = 0;

            try
            {
                int res = 0;
                byte[] _readBuffer = new byte[2];
                int LoopSerial = 0;

                prev_timeout = spDev.ReadTimeout;
                // introduce serial timeout 1 second
                spDev.ReadTimeout = 1000;

                res = spDev.Read(_readBuffer, 0, 1);
                
                while (res > 0) /* there is more data available */
                {
                    LoopSerial++;
                    res = spDev.Read(_readBuffer, 0, 1);
                }
            }
            catch (Exception ex)
            {
            }

            spDev.ReadTimeout = prev_timeout;
        }


        /// <summary>
        /// Always returns null without reading the port.
        /// </summary>
        public byte[] RcvFrameMBus()
        {
            return null;
        }


        /// <summary>
        /// Always returns null without reading the port.
        /// </summary>
        public byte[] RcvFrameMesh()
        {
            return null;
        }
 

        
        #endregion
    }
}
