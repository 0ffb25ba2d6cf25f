/*
 * Exchanges byte frames with a module over one Socket. The synchronous request methods each flush
 * pending input, send a command through SendDataZigBee, wait up to four seconds with
 * Socket.Select, and then match the reply against fixed byte patterns, returning 0 or -1. A
 * background thread started by StartReceiverZigBee reads from the same _socket and raises the
 * frame events. Frames go to FrameReceivedConsole in both directions, and failures are reported
 * through ErrorSocket. StopReceiverZigBee must follow StartReceiverZigBee, because it joins the
 * thread that call created.
 */
using System;
using System.Linq;
using Common.EventArguments;
using CommissioningConstants = Common.CommissioningConstants;
using System.IO.Ports;
using Common.CommissioningInterfaces;
using Common;
using System.Threading;
using System.Net.Sockets;
using System.Collections;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    public class CommissioningSocketMgr
    {
        #region Variables

        #region private variables...

        /// <summary>
        /// Static, so it is shared by every instance; SendDataZigBee sets it on each send, and it
        /// is true only when the last frame sent was exactly the three '+' bytes.
        /// </summary>
        static bool isEscape = false;
        bool _bFlowControl;

        bool _bSleepMod;

        string _strParity;

        string _strStopBits;

        string _strFlowControl_2;

        bool _bIsStuffed;

        /// <summary>
        /// Every read and write in the class goes through this socket, including FlushSocket and
        /// ReadFromSocket_Zigbee, whatever socket they are given.
        /// </summary>
        Socket _socket;

        Thread _tReceiverZigBee;

        /// <summary>
        /// Polled by the receiver loop only between frames, so clearing it takes effect once the
        /// current Receive returns or throws.
        /// </summary>
        bool _bThreadAliveZigBee;
        #endregion

        #region Public Variables ...

        /// <summary>
        /// Invoked directly with SerialEventErrorArgs; FrameReceivedConsole gets
        /// SerialFrameReceivedZigBee for outgoing (OUT) and incoming (IN) frames.
        /// </summary>
        public EventHandler ErrorSocket;
        public EventHandler FrameReceivedWizard;
        public EventHandler FrameReceivedConsole;
        public EventHandler FrameReceivedDiscovery;


        #endregion

        #endregion

        #region Private

        #region Constructor ...
        /// <summary>
        /// Copies the settings once, so later changes to pInfo's bool and string values are not
        /// seen here; the Socket reference itself is shared with pInfo.
        /// </summary>
        public CommissioningSocketMgr(ICommitSoketView pInfo)
        {
            _bFlowControl  = pInfo.FlowControl;

            _bSleepMod = pInfo.SleepMod;

            _strParity = pInfo.Parity;

            _strStopBits = pInfo.StopBits;

            _strFlowControl_2 = pInfo.FlowControl_2;            

            _bIsStuffed = false;

            _socket = pInfo.Sock;

        }

        #endregion Constructor

        #region Privately Used Methods...


        /// <summary>
        /// Flush the socket
        /// </summary>
        public void FlushSocket(Socket sck)
        {
            // Starts at -1 so the loop runs at least once; it ends when Receive returns 0 or a
            // socket error stops it.
            int iBytesReceived = -1;
            byte[] bufferReceivedData = new byte[1];
            while (iBytesReceived != 0)
            {
                try
                {
                    // Ending on an empty socket depends on a SocketException, so the socket needs
                    // a receive timeout or non-blocking mode; otherwise Receive waits for the next
                    // byte.
                    iBytesReceived = _socket.Receive(bufferReceivedData, 0, 1, SocketFlags.None);
                }
                catch (SocketException)
                {
                    // A timeout or would-block means no more data is waiting; any other socket
                    // error also ends the flush, as further reads would fail the same way.
                    break;
                }
            }
        }

        #region ZigBee Specfic Methods.....
       
        /// <summary>
        /// Command Mod is sent to the module, then sends
        /// back the response received from the module
        /// </summary>
        /// <returns>
        /// 0 - if response by the module is CommandMod is successful
        /// -1 - Error Response by module (ERROR), or no response
        /// </returns>
        public int SendCmdModeZigBee()
        {
            int iErrCode = 0;
            int bytesRead = 0;
            // The three '+' bytes are sent raw, without a checksum; SendDataZigBee sets isEscape
            // for exactly this frame.
            byte[] pSendCmdMode = { (byte)'+', (byte)'+', (byte)'+' };
            byte[] bufferReceivedData = new byte[256];
            FlushSocket(_socket);
            SendDataZigBee(pSendCmdMode, false);

            ArrayList readSockets = new ArrayList();
            readSockets.Add(_socket);
            
            // Select strips the socket from the list if nothing arrives within 4,000,000
            // microseconds (4 seconds); the loop then runs zero times, bytesRead stays 0 and the
            // missing reply is reported as an error.
            Socket.Select(readSockets, null, null, 4000000);
            try
            {
                // After Select the list holds the socket only if it is readable, so at most one
                // byte is read here.
                foreach (Socket s in readSockets)
                {
                    bytesRead = s.Receive(bufferReceivedData, 0, 1, SocketFlags.None);
                }
                // A first byte of 0x0D means success; any other first byte means the module sent
                // an error text, which is read on to its 0x0D terminator.
                if (bytesRead != 0 && bufferReceivedData[0] == 0x0d)
                {
                    iErrCode = 0;
                }
                else if (bytesRead > 0)
                {
                    iErrCode = -1;

                    // bytesRead is at least 1 here, so bytesRead - 1 is a valid index; the read
                    // stops at 0x0D, at 256 bytes, or when the peer closes.
                    while (bytesRead < bufferReceivedData.Length && bufferReceivedData[bytesRead - 1] != 0x0D)
                    {
                        int iChunk = _socket.Receive(bufferReceivedData, bytesRead, 1, SocketFlags.None);
                        if (iChunk == 0)
                            break;
                        bytesRead += iChunk;
                    }
                }
                else
                    throw new Exception("No Response");

                // The reply goes to the console even when it is an error reply; only the error
                // reply also raises ErrorSocket.
                if (bytesRead != 0)
                {
                    byte[] receivedFrame = new byte[bytesRead];
                    Buffer.BlockCopy(bufferReceivedData, 0, receivedFrame, 0, bytesRead);
                    SerialFrameReceivedZigBee ec = new SerialFrameReceivedZigBee(receivedFrame, CommissioningConstants.MsgDirection.IN);
                    if (FrameReceivedConsole != null)
                        FrameReceivedConsole(this, ec);
                    if (iErrCode == -1)
                    {
                        SerialEventErrorArgs seea = new SerialEventErrorArgs("The Module replies with ERROR", CommissioningConstants.SerielErrorCode.READ_ERR);
                        ErrorSocket(this, seea);
                    }
                }
            }
            catch (SocketException sexSerialExce)
            {
                // SocketException must be caught before Exception, or this handler would be
                // unreachable; both report READ_ERR and return -1, as does the "No Response" throw
                // above.
                SerialEventErrorArgs seea = new SerialEventErrorArgs(sexSerialExce.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                ErrorSocket(this, seea);
                iErrCode = -1;
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs seea = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                ErrorSocket(this, seea);
                iErrCode = -1;
            }
            return iErrCode;
        }

        /// <summary>
        /// Asks the module whether its protocol supports and uses a checksum,
        /// then evaluates the response received from the module
        /// </summary>
        /// <returns>
        /// 0 - if the response by the module is valid
        /// -1 - Wrong or no response by module
        /// </returns>
        public int GetIsZigBeeProtWithCKS(ref bool biscksupported, ref bool biscksenabled)
        {
            int iErrCode = 0;
            int bytesRead = 0;
            // Both this frame and the follow-up below are sent without a checksum.
            byte[] pSendCommand = new byte[3] { 0x02, 0x14, 0x09 };

            byte[] checksum  = new byte[4]{0x03 ,0x14,0x09 , 0x20};
            byte[] bufferReceivedData = new byte[7];

            FlushSocket(_socket);
            SendDataZigBee(pSendCommand, false);

            ArrayList readSockets = new ArrayList();
            readSockets.Add(_socket);

            Socket.Select(readSockets, null, null, 4000000);
            try
            {
                foreach (Socket s in readSockets)
                {
                    // One Receive of up to 7 bytes, so the reply must arrive in a single read for
                    // its length to match one of the accepted shapes.
                    bytesRead = s.Receive(bufferReceivedData, 0, 7, SocketFlags.None);
                }
                // Three replies are accepted: a 4-byte reply leading to a second exchange, a
                // different 4-byte reply, or a 6-byte reply; anything else throws "Wrong
                // Response".
                if (bytesRead == 4)
                {
                    if ((bufferReceivedData[0] == 0x03) && (bufferReceivedData[1] == 0x04))
                    {
                        if (bufferReceivedData[2] == 0x02 || bufferReceivedData[2] == 0x03)
                        {
                            // The second Receive reuses the list from the first Select without a
                            // new Select, so it waits only as long as the socket's own timeout
                            // allows.
                            SendDataZigBee(checksum, false);
                            foreach (Socket s in readSockets)
                            {
                                bytesRead = s.Receive(bufferReceivedData, 0, 7, SocketFlags.None);
                            }
                            if (bytesRead == 7)
                            {
                                // Only the first six of the seven bytes are compared; the last
                                // byte is not checked.
                                if (bufferReceivedData[0] == 0x06  
                                    && bufferReceivedData[1] == 0x15 
                                    && bufferReceivedData[2] == 0x00 
                                    && bufferReceivedData[3] == 0x09
                                    && bufferReceivedData[4] == 0x01
                                    && bufferReceivedData[5] == 0x01)
                                {
                                    biscksupported = true;
                                    biscksenabled = true;
                                    return 0;

                                }
                            }
                            throw new Exception("Wrong Response");
                        }
                    }

                    // Also reached when the first two bytes matched but the third was neither 0x02
                    // nor 0x03; that reply fails here and ends in the throw below.
                    if ((bufferReceivedData[0] == 0x03)
                       && (bufferReceivedData[1] == 0x15)
                       && (bufferReceivedData[2] == 0xaa)
                       && (bufferReceivedData[3] == 0x09))
                    {
                        biscksupported = false;
                        biscksenabled = false;
                        return 0;
                    }

                }
                else if (bytesRead == 6 )
                {
                    if ((bufferReceivedData[0] == 0x05)
                       && (bufferReceivedData[1] == 0x15)
                       && (bufferReceivedData[2] == 0x00)
                       && (bufferReceivedData[3] == 0x09)
                       && (bufferReceivedData[4] == 0x01)
                       && (bufferReceivedData[5] == 0x00))
                    {
                        // The checksum is reported as supported but not in use.
                        biscksupported = true;
                        biscksenabled = false;
                        return 0;
                    }
                }
                throw new Exception("Wrong Response");
            }

            catch (SocketException sexSerialExce)
            {
                SerialEventErrorArgs seea = new SerialEventErrorArgs(sexSerialExce.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                ErrorSocket(this, seea);
                iErrCode = -1;
            }
            catch (Exception ex)
            {
                SerialEventErrorArgs seea = new SerialEventErrorArgs(ex.Message, CommissioningConstants.SerielErrorCode.READ_ERR);
                ErrorSocket(this, seea);
                iErrCode = -1;
            }
            // On -1 the ref flags keep whatever the caller passed in, because they are assigned
            // only on the success paths.
            return iErrCode;
        }

        /// <summary>
        /// DisConnect is sent to the module, then sends
        /// back the response received from the module
        /// </summary>
        /// <returns>
        /// 0 - if response by the module is DisConnect is successful
        /// -1 - Error Response by module 
        /// </returns>
        public int DisconnectZigBee(bool bprotcks)
        {
            int bytesRead = 0;
            byte[] ucdisConnect = new byte[2];
            ucdisConnect[0] = 0x01;
            ucdisConnect[1] = 0x00;
            FlushSocket(_socket);
            // With bprotcks true, {0x01,0x00} goes out as {0x02,0x00,0x02}: the first byte is
            // raised to 2, and the appended byte is 2 + 0.
            SendDataZigBee(ucdisConnect, bprotcks);
            byte[] receivingBuffer = new byte[4];
            ArrayList readSockets = new ArrayList();
            readSockets.Add(_socket);
            Socket.Select(readSockets, null, null, 4000000);
            try
            {
                foreach (Socket s in readSockets)
                {
                    bytesRead = s.Receive(receivingBuffer, 0, 4, SocketFlags.None);
                }
                // No readable data within four seconds leaves bytesRead at 0.
                if (bytesRead == 0)
                {
                    FlushSocket(_socket);
                    return -1;
                }
                else if (bytesRead == 3 && receivingBuffer[0] == 0x02 && receivingBuffer[1] == 0x00 && receivingBuffer[2] == 0x00)
                {
                    // Plain reply accepted when the checksum is not in use.
                    return 0;
                }
                else if (bytesRead == 4 && receivingBuffer[0] == 0x03 && receivingBuffer[1] == 0x00 && receivingBuffer[2] == 0x00 && receivingBuffer[3] == 0x03)
                {
                    // These four bytes are what SendDataZigBee's checksum rule produces from
                    // {0x02,0x00,0x00}: the first byte becomes 3, and 3 + 0 + 0 = 3 is appended.
                    return 0;
                }
                else
                {
                    FlushSocket(_socket);
                    return -1;
                }
            }

            catch (SocketException)
            {
                // Unlike the other request methods, failures here return -1 without raising
                // ErrorSocket.
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }

        }

        #endregion ZigBee Specfic Methods.....

        #endregion

        #region Public ...
        /// <summary>
        /// Sends the Frame passed as parameter through the Socket
        /// It outputs an Event ErrorSocket for errors and 
        /// an Event FrameReceivedConsole with the sent frame.
        /// </summary>
        /// <param name="pDataToSend">Data to Send into a valid ZigBee frame</param>
        public void SendDataZigBee(byte[] pDataToSend, bool bProtWCks = false)
        {
            byte[] rgbTxFrameCKS = null;
            // An empty array with bProtWCks true throws at pDataToSend[0], outside the try, before
            // anything is sent.
            int pDataToSendLength = (pDataToSend).Length;

            byte[] pDataToSend_plus_1 = new byte[pDataToSendLength + 1];

            int dataLength = 0;
            // The first byte is raised by one to count the appended byte, and the appended byte is
            // the sum of the raised first byte and all later bytes. Example: {0x02,0x10,0x20}
            // becomes {0x03,0x10,0x20,0x33}.
            if (bProtWCks)
            {
                pDataToSend_plus_1[0] = (byte)(pDataToSend[0] + 1);
                dataLength = pDataToSend_plus_1[0];
                if (pDataToSendLength > 1)
                {
                    for (int Index = 1; Index < pDataToSendLength; Index++)
                    {
                        pDataToSend_plus_1[Index] = pDataToSend[Index];
                        dataLength = dataLength + pDataToSend[Index];
                    }
                }

                // The cast keeps only the low 8 bits of the sum, e.g. a sum of 500 (0x1F4) is sent
                // as 0xF4.
                pDataToSend_plus_1[pDataToSendLength] = (byte)dataLength;
            }

           

           
            SerialFrameReceivedZigBee ec = null;

            if (!bProtWCks)
            {
                ec = new SerialFrameReceivedZigBee(pDataToSend, CommissioningConstants.MsgDirection.OUT);
            }
            else
            {
                ec = new SerialFrameReceivedZigBee(pDataToSend_plus_1, CommissioningConstants.MsgDirection.OUT);
            }
            if (((pDataToSend).Length == 3) && (pDataToSend[0] == 0x2B) && (pDataToSend[1] == 0x2B) && (pDataToSend[2] == 0x2B))
            {
                isEscape = true;
            }
            else
            {
                isEscape = false;
            }
            // The outgoing frame is reported before Send, so listeners see it even when the write
            // then fails.
            if (FrameReceivedConsole != null)
                FrameReceivedConsole(this, ec);

            if (!bProtWCks)
            {
                rgbTxFrameCKS = pDataToSend;
            }
            else
            {
                rgbTxFrameCKS = pDataToSend_plus_1;
            }
            
          
            try
            {
                // Write failures are reported through ErrorSocket as WRITE_ERR and are not
                // rethrown to the caller.
                _socket.Send(rgbTxFrameCKS, rgbTxFrameCKS.Length, SocketFlags.None);
            }
            catch (Exception seSerialExce)
            {

                SerialEventErrorArgs seea = new SerialEventErrorArgs(seSerialExce.Message, CommissioningConstants.SerielErrorCode.WRITE_ERR);
                ErrorSocket(this, seea);
            }
        }

        #region Device Specific Methods...

        #region ZigBee Specfic Mehtods...

        /// <summary>
        /// Starts a thread to listen to the Socket. As soon as data are received
        /// it calls any subscribed users. 
        /// </summary>
        public void StartReceiverZigBee()
        {
            // The flag is set before the thread starts, so the loop's first check cannot see a
            // stale false.
            _bThreadAliveZigBee = true;
            _tReceiverZigBee = new Thread(new ThreadStart(SerialThreadReceiverZigBee));
            _tReceiverZigBee.Start();
        }

        /// <summary>
        /// Listens to the Socket. Any data received is handled here
        /// as well as calls any subscribed users.
        /// </summary>
        private void SerialThreadReceiverZigBee()
        {

            Int32 iBytesRead = 0;
            byte[] bufferReceivedData = new byte[2048];

            // Input already waiting when the thread starts is discarded, not delivered.
            FlushSocket(_socket);
            while (_bThreadAliveZigBee)
            {
                try
                {
                    iBytesRead = 0;
                    // Bytes are gathered one at a time until 2048 arrive, the peer closes, or a
                    // SocketException ends the frame.
                    do
                    {
                        int iChunk = _socket.Receive(bufferReceivedData, iBytesRead, 1, SocketFlags.None);
                        // Receive returning 0 means the peer closed; the flag is cleared so the
                        // loop exits after delivering what was read.
                        if (iChunk == 0)
                        {
                            _bThreadAliveZigBee = false;
                            break;
                        }
                        iBytesRead = iBytesRead + iChunk;
                    } while (iBytesRead != 2048);
                }
                catch (SocketException)
                {
                    // A SocketException, such as a receive timeout when one is set on the socket,
                    // ends the current frame; the bytes gathered so far go to all three frame
                    // events.
                    if (iBytesRead > 0)
                    {
                        byte[] finalData = new byte[iBytesRead];

                        Buffer.BlockCopy(bufferReceivedData, 0, finalData, 0, (finalData).Length);

                        SerialFrameReceivedZigBee ec = new SerialFrameReceivedZigBee(finalData, CommissioningConstants.MsgDirection.IN);

                        if (FrameReceivedWizard != null)
                            FrameReceivedWizard(this, ec);

                        if (FrameReceivedConsole != null)
                            FrameReceivedConsole(this, ec);

                        if (FrameReceivedDiscovery != null)
                            FrameReceivedDiscovery(this, ec);
                    }

                   
                    continue;
                }
                catch (Exception)
                {
                    // Other exceptions drop the bytes gathered in this pass, because iBytesRead is
                    // reset at the start of the next pass.
                    continue;
                   
                }
                // Reached when the buffer fills to 2048 bytes or the connection closes, without an
                // exception; the bytes gathered are delivered as one frame.
                if (iBytesRead > 0)
                {
                    byte[] finalData = new byte[iBytesRead];

                    Buffer.BlockCopy(bufferReceivedData, 0, finalData, 0, (finalData).Length);

                    SerialFrameReceivedZigBee ec = new SerialFrameReceivedZigBee(finalData, CommissioningConstants.MsgDirection.IN);


                    if (FrameReceivedWizard != null)
                        FrameReceivedWizard(this, ec);

                    if (FrameReceivedConsole != null)
                        FrameReceivedConsole(this, ec);

                    if (FrameReceivedDiscovery != null)
                        FrameReceivedDiscovery(this, ec);
                }  
                
            }
        }


        /// <summary>
        /// Reads a frame received through the Socket: first the length byte,
        /// then the frame data
        /// </summary>
        /// <returns>
        /// byte [] Data received
        /// null if error while receiving
        /// </returns>

        public byte[] ReadFromSocket_Zigbee(Socket sockt)
        {
            // Reads from _socket, not the sockt argument.
            byte[] bufferReceivedData = new byte[1];
            byte[] bufferFrameSize;
            byte[] bufferReceivedFinalData = null;

            ArrayList readSockets = new ArrayList();
            readSockets.Add(_socket);

            // Waits up to 3,000,000 microseconds (3 seconds); if nothing arrives, the loop runs
            // zero times and null is returned.
            Socket.Select(readSockets, null, null, 3000000);
            foreach (Socket s in readSockets)
            {
                try
                {
                    if (s.Receive(bufferReceivedData, 0, 1, SocketFlags.None) == 0)
                        return null;
                    // A 0x0D first byte is returned alone as a one-byte frame.
                    if (bufferReceivedData[0] == 0x0d)
                    {
                        bufferReceivedFinalData = new byte[1];
                        bufferReceivedFinalData[0] = bufferReceivedData[0];
                        return bufferReceivedFinalData;
                    }
                    else
                    {
                        // Otherwise the first byte is the count of bytes that follow. Example: a
                        // first byte of 0x03 and then three data bytes give a 4-byte result.
                        bufferFrameSize = new byte[bufferReceivedData[0]];

                        // A single Receive may return fewer bytes than requested, so reading is
                        // repeated until the whole frame has arrived.
                        int iRead = 0;
                        while (iRead < bufferReceivedData[0])
                        {
                            int iChunk = _socket.Receive(bufferFrameSize, iRead, bufferReceivedData[0] - iRead, SocketFlags.None);
                            if (iChunk == 0)
                                return null;
                            iRead += iChunk;
                        }
                        // The result keeps the count byte first. A count of 0 skips the read loop
                        // and returns {0x00}.
                        bufferReceivedFinalData = new byte[bufferReceivedData[0] + 1];
                        bufferReceivedFinalData[0] = bufferReceivedData[0];
                        for (int Index = 0; Index < bufferReceivedData[0]; Index++)
                        {
                            bufferReceivedFinalData[Index + 1] = bufferFrameSize[Index];
                        }
                    }
                }
                catch (SocketException)
                {
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return bufferReceivedFinalData;
        }

        #endregion

        #region Dispose the Objects ...

        /// <summary>
        /// Terminates the receiving thread
        /// </summary>
        public void StopReceiverZigBee()
        {
            // Needs StartReceiverZigBee to have run first; Join then blocks until the receiver
            // loop finishes its current Receive and sees the cleared flag.
            _bThreadAliveZigBee = false;
            _tReceiverZigBee.Join();
        }
        #endregion Dispose
        #endregion Device Specific Methods.....
        #endregion

    }
}
#endregion
