/*
 * Discovers a network tree through a connected commissioning device and builds the request frames
 * the discovery uses. StartDiscovery sends a fixed series of queries through the given socket
 * manager. It reads each answer from the shared discQueue and resends on timeout. It then asks for
 * address and node-descriptor replies, starting at network address 0x0000. ChildrenVisit turns
 * each pair of replies into entries of a GenealogicTree and enqueues the child addresses they
 * list, and StartDiscovery drains that queue level by level while updating LbLevel and
 * progressBarNew. StartDiscoveryThread and AbortButtonThread run the discovery and an AbortForm on
 * their own threads, coordinated through close_abort_window and event_1.
 */
using System;
using System.Collections;
using ZentaNex.SOURCE.CommonCommissioning;
using Common.CommissioningSerialManager;
using Common.EventArguments;
using Common.CustomQueues.ProducerConsumer.Queues;
using System.Windows.Forms;
using System.Data;

namespace ZigBeeCommissioning
{
    public partial class NetDiscWin  : Form
    {
        #region Functions

        #region Network Discovery UTILITY

        /// <summary>
        /// Runs the whole discovery over smDisc and returns the tree. It returns null when the
        /// handshake, the association query, the association flag or the root address request
        /// fails. Every exchange follows one pattern: send a frame, then poll discQueue until a
        /// matching reply arrives or iters empty polls pass, and resend a fixed number of times.
        /// After the root is stored, the children found by ChildrenVisit are visited one queue
        /// entry at a time until inspectionQueue is empty.
        /// </summary>
        private GenealogicTree StartDiscovery(CommissioningSocketMgr smDisc, double _waitingTimeForEachDevice)
        {
            string levelText = "";
            int numberOfNotActiveDevices = 0;

            double waitingTimeInSeconds = _waitingTimeForEachDevice;

            // Scales the Consume timeouts: the handshake polls with 2 * oneThousand, every later
            // query with oneThousand.
            int oneThousand = 1000;
            // The poll count is the wait in seconds, rounded, plus 3. For example, a wait of 5
            // gives 8 polls. Only an empty poll counts toward it, so a stream of unrelated frames
            // keeps the loop waiting.
            int iters = (int)System.Math.Round(waitingTimeInSeconds) + 3;

            // Holds the two-byte address of the node being visited in the breadth-first loop; each
            // dequeued entry replaces it.
            Byte[] devAddress = new byte[2];
            Byte[] devNwkAddr = new byte[2]; // nwkAddr: corresponds to Net address
            devNwkAddr[0] = 0x00;            // The SR Manager should have Net Address 0x0000
            devNwkAddr[1] = 0x00;

            // The PAN ID bytes stay 0x00 0x00 when the query fails or the reply is too short; they
            // are stored on the tree root either way.
            Byte[] panId = new byte[2];
            panId[0] = 0x00;
            panId[1] = 0x00;

            // Same rule for the channel: one byte, left at 0x00 unless a long enough reply
            // arrives.
            Byte[] currentChannel = new byte[1];
            currentChannel[0] = 0x00;

            // Last frame taken from discQueue. A wait loop ends either by a match, leaving the
            // matching frame here with received true, or by a null poll, leaving null here with
            // received false.
            SerialFrameReceivedZigBee returnDataInspection = null;
            GenealogicTree netDiscovered = null;
            // Work list of child addresses still to visit. ChildrenVisit enqueues them and the
            // do-while loop below dequeues them, so nodes are handled level by level.
            Queue inspectionQueue = new Queue();

            #region CONFIGURATION OF THE DISCOVERY
            // The handshake bytes are sent with false as the second argument, while every later
            // frame passes _bProtWithCks. The only accepted reply is a one-byte frame holding
            // 0x0D.
            Byte[] restartNwk = new byte[3] { 0x2B, 0x2B, 0x2B };
            #region sending 0x2B
            smDisc.SendDataZigBee(restartNwk, false); // invio 3 volte 0x2B
            // received and timeout drive every wait loop in this method: received records a match
            // and timeout counts empty polls. A match sets timeout to iters, so the while
            // condition ends the loop at once.
            bool received = false;
            int timeout = 0;
            while (timeout < iters)
            {
                // Consume yields null when nothing arrives within its timeout. A non-null frame
                // that does not match is dropped without advancing timeout.
                returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(2 * oneThousand);
                if (returnDataInspection != null)
                {
                    // Frames of any other length or content are ignored, so a steady stream of
                    // other traffic keeps this loop waiting.
                    if (returnDataInspection.RawData.Length == 1)
                    {
                        if (returnDataInspection.RawData[0] == 0x0D)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                }
                else
                {
                    // An empty poll is the only event that advances the count.
                    received = false;
                    timeout++;
                }
            }
            // Second of up to four sends of the same handshake. Each retry starts a fresh budget
            // of iters empty polls.
            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwk, false);
                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(2 * oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.RawData.Length == 1)
                        {
                            if (returnDataInspection.RawData[0] == 0x0D)
                            {
                                received = true;
                                timeout = iters;
                            }
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            // Third send, reached only if the first two got no 0x0D.
            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwk, false);
                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(2 * oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.RawData.Length == 1)
                        {
                            if (returnDataInspection.RawData[0] == 0x0D)
                            {
                                received = true;
                                timeout = iters;
                            }
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            // Fourth and last send of the handshake.
            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwk, false);
                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(2 * oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.RawData.Length == 1)
                        {
                            if (returnDataInspection.RawData[0] == 0x0D)
                            {
                                received = true;
                                timeout = iters;
                            }
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            // With all four sends unanswered, discovery stops before any other query is made.
            if (!received)
            {
                // Removes the smSerial_FrameReceivedDiscovery handler from
                // smDisc.FrameReceivedDiscovery before returning.
                smDisc.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                MessageBox.Show("Error: serial device is not responding.\n "+
                                "Restart the connection ", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // netDiscovered is still null here, so the caller gets null.
                return netDiscovered;
            }

            #endregion

            #region sending 0x14 (IsAssociated?)

            // send ItIsAssociated? (0x14)
            Byte[] restartNwkItIsAssociated = new byte[3] { 0x02, 0x14, 0x07 };
            // From here on, frames are sent with _bProtWithCks. A reply matches on CommandType
            // 0x15 with an Attribute equal to the third byte sent, here 0x07.
            smDisc.SendDataZigBee(restartNwkItIsAssociated, _bProtWithCks);
            received = false;
            timeout = 0;
            while (timeout < iters)
            {
                // Each poll in this and the following phases waits half as long as a handshake
                // poll.
                returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                if (returnDataInspection != null)
                {
                    if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x07)
                    {
                        received = true;
                        timeout = iters;
                    }
                }
                else
                {
                    received = false;
                    timeout++;
                }
            }

            // Retries follow the same four-send scheme as the handshake.
            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItIsAssociated, _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x07)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItIsAssociated, _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x07)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItIsAssociated, _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x07)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            // Four unanswered association queries end discovery with a warning and a null result.
            if (!received)
            {
                MessageBox.Show("WARNING: IsAssociated information not detected", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return netDiscovered;
            }

            //  controllo stato di associazione
            Byte[] infoLen3 = new byte[2];         // byte of length gotten by the serial port.
            Byte isAssociated = 0x00;              // controllo di associazione: 0 => non associato:  1 => associato
            // FrameLength becomes the low byte of a two-byte value whose high byte is zero, so on
            // a little-endian machine BitConverter.ToInt16 yields FrameLength unchanged, for
            // example 6 for a frame length of 6.
            infoLen3[0] = returnDataInspection.FrameLength;
            infoLen3[1] = 0x00;
            byte[] returnInfo_ita = new byte[BitConverter.ToInt16(infoLen3, 0)];
            //  informazioni ritornate da IsAssociated: 5 corrisponde all'indice dell'unico byte di risposta il resto caratteri di protocollo
            returnInfo_ita = returnDataInspection.RawData;

            // The association flag is read from index 5 only when the reply is 6 bytes long, or 7
            // with the checksum. Any other length leaves it at 0, and discovery stops as "not associated".
            if (returnInfo_ita.Length == 6 || returnInfo_ita.Length == 7)
                isAssociated = returnInfo_ita[5];

            // Zero, from either a 0x00 reply byte or a reply of the wrong length, ends discovery
            // with null; any non-zero byte counts as associated.
            if (isAssociated == 0x00)
            {
                MessageBox.Show("WARNING: device connected to ZentaNex is not associated to a network", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return netDiscovered;
            }
            #endregion

            #region sending 0x50 (info about panId)
            // get panId! ...
            Byte[] restartNwkItPanId = new byte[3] { 0x02, 0x14, 0x50 };
            // PAN ID query, matched on Attribute 0x50. Unlike the association query, a failure
            // here is not fatal.
            smDisc.SendDataZigBee(restartNwkItPanId, _bProtWithCks);
            received = false;
            timeout = 0;
            while (timeout < iters)
            {
                returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                if (returnDataInspection != null)
                {
                    if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x50)
                    {
                        received = true;
                        timeout = iters;
                    }
                }
                else
                {
                    received = false;
                    timeout++;
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItPanId, _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x50)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItPanId, _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x50)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItPanId, _bProtWithCks);
                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x50)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }

            }

            // After four unanswered sends, a warning is shown and discovery goes on with PAN ID
            // 0x00 0x00.
            if (!received)
            {
                MessageBox.Show("WARNING: PanID not detected", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                panId[0] = 0x00;
                panId[1] = 0x00;
            }
            else
            {
                // panId message
                Byte[] infoLen2 = new byte[2];         // byte of length gotten by the serial port.
                // Same length arithmetic as for the association reply; the bytes actually read
                // come from RawData.
                infoLen2[0] = returnDataInspection.FrameLength;
                infoLen2[1] = 0x00;
                byte[] returnInfo_getPanId = new byte[BitConverter.ToInt16(infoLen2, 0)];
                returnInfo_getPanId = returnDataInspection.RawData;

                // Bytes 5 and 6 of the reply are taken in order; a reply of 6 bytes or fewer
                // leaves both at 0x00.
                if (returnInfo_getPanId.Length > 6)
                {
                    panId[0] = returnInfo_getPanId[5];
                    panId[1] = returnInfo_getPanId[6];
                }
            }
            #endregion

            #region sending 0x00 (current channel)

            // get channel value (here corresponds to max RSSI value based on RSSI scan)
            Byte[] restartNwkItCurrentChannel = new byte[3] { 0x02, 0x14, 0x00 };
            // Channel query, matched on Attribute 0x00. As with the PAN ID, a failure brings a
            // warning but is not fatal.
            smDisc.SendDataZigBee(restartNwkItCurrentChannel, _bProtWithCks);
            received = false;
            timeout = 0;
            while (timeout < iters)
            {
                returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                if (returnDataInspection != null)
                {
                    if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x00)
                    {
                        received = true;
                        timeout = iters;
                    }
                }
                else
                {
                    received = false;
                    timeout++;
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItCurrentChannel, _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x00)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItCurrentChannel, _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x00)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(restartNwkItCurrentChannel, _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0x15 && returnDataInspection.Attribute == 0x00)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }

            if (!received)
            {
                MessageBox.Show("WARNING: Current Channel not detected", "Warning",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                currentChannel[0] = 0x00;
            }
            else
            {
                // current channel message
                Byte[] infoLen1 = new byte[2];         // byte of length gotten by the serial port.
                infoLen1[0] = returnDataInspection.FrameLength;
                infoLen1[1] = 0x00;
                byte[] returnInfo_getCurrentChannel = new byte[BitConverter.ToInt16(infoLen1, 0)];
                returnInfo_getCurrentChannel = returnDataInspection.RawData;

                // Byte 5 is taken as the channel; a reply of 5 bytes or fewer leaves it at 0x00.
                if (returnInfo_getCurrentChannel.Length > 5)
                    currentChannel[0] = returnInfo_getCurrentChannel[5];
            }
            #endregion

            #region sending GetIEEEAdress and getNodeDescr
            // level text
            int level = 0;
            // Level 0 is the root. Refresh repaints the label right away, before the waits that
            // follow.
            levelText = "Level " + Convert.ToString(level);
            LbLevel.Text = levelText;
            LbLevel.Refresh();

            // progress bar
            progressBarNew.Value = 0;
            progressBarNew.Refresh();
            // Address request for the root, whose devNwkAddr is 0x0000, with request type 0x01.
            // The root and every child get only two sends for this request, not four.
            smDisc.SendDataZigBee(CreateIEEENwkAddrMessage(devNwkAddr, 0x01), _bProtWithCks);
            received = false;
            timeout = 0;
            while (timeout < iters)
            {
                returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                if (returnDataInspection != null)
                {
                    // Any frame with CommandType 0xC3 is taken as the answer, whatever its other
                    // bytes.
                    if (returnDataInspection.CommandType == 0xC3)
                    {
                        received = true;
                        timeout = iters;
                    }
                }
                else
                {
                    received = false;
                    timeout++;
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(CreateIEEENwkAddrMessage(devNwkAddr, 0x01), _bProtWithCks);

                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0xC3)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout++;
                    }
                }
            }
            // Without the root's reply there is nothing to build on: the handler is detached and
            // null is returned, with no message box.
            if (!received)
            {
                // THEN.. network discovery finished!!
                smDisc.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                return netDiscovered;
            }

            //
            Byte[] infoLen = new byte[2];         // byte of length gotten by the serial port.
            // returnInfo_11IEEE ends up as the reply's RawData; ChildrenVisit parses it for the
            // MAC, the node address and the child list.
            infoLen[0] = returnDataInspection.FrameLength;
            infoLen[1] = 0x00;
            byte[] returnInfo_11IEEE = new byte[BitConverter.ToInt16(infoLen, 0)];
            returnInfo_11IEEE = returnDataInspection.RawData;

            // Node-descriptor request to the same root address. A match is any frame with
            // CommandType 0xC5, again with two sends at most.
            smDisc.SendDataZigBee(CreateNodeDescMessage(devNwkAddr), _bProtWithCks);

            /////////////////////////////////////////////////////////
            received = false;
            timeout = 0;
            while (timeout < iters)
            {
                returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                if (returnDataInspection != null)
                {
                    if (returnDataInspection.CommandType == 0xC5)
                    {
                        received = true;
                        timeout = iters;
                    }
                }
                else
                {
                    received = false;
                    timeout++;
                }
            }

            if (!received) // riprovo..!!
            {
                smDisc.SendDataZigBee(CreateNodeDescMessage(devNwkAddr), _bProtWithCks);
                timeout = 0;
                while (timeout < iters)
                {
                    returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                    if (returnDataInspection != null)
                    {
                        if (returnDataInspection.CommandType == 0xC5)
                        {
                            received = true;
                            timeout = iters;
                        }
                    }
                    else
                    {
                        received = false;
                        timeout = timeout + 1;
                    }
                }
            }

            /////////////////////////////////////////////////////
            Byte[] returnInfo_MAIN_INFO_2_1;


            // ReturnDataInspection : can be recognized 
            returnInfo_MAIN_INFO_2_1 = new byte[18];          // lenght of 20 bytes - messaggio 2.1: indirizzo MAC + lunghezza + informazioni
            // Without a reply the descriptor is 18 zero bytes. Byte 5 then reads as 000, so the
            // four-argument ChildrenVisit records the root as Coordinator.
            if (received)
                returnInfo_MAIN_INFO_2_1 = returnDataInspection.RawData;
            #endregion
            #endregion

            ///////////////////////////////////////////////////////////////*****   creazione nodo

            netDiscovered = new GenealogicTree(devNwkAddr, 0);

            // The tree root has just been created at address 0x0000. The PAN ID and channel, real
            // or defaulted, are stored on it.
            netDiscovered.set_panId(panId);
            netDiscovered.set_currentChannel(currentChannel);

            // The root visit uses the overload without atLeastADeviceUnknown. Its result decides
            // whether children are visited at all: it is false when the address reply has fewer
            // than 13 bytes or lists no children.
            bool allRegularMessage = ChildrenVisit(returnInfo_11IEEE, returnInfo_MAIN_INFO_2_1, netDiscovered, inspectionQueue);


            // The bar is set to full once the root is done, before the first level of children
            // starts.
            progressBarNew.Value = 100;
            progressBarNew.Refresh();

            // quantityAtual is the number of nodes in the current level and nodeConcluded counts
            // how many of them are done. Right after the root visit the queue holds exactly the
            // root's children.
            int quantityAtual = inspectionQueue.Count;
            int nodeConcluded = 0;

            level = level + 1;
            levelText = "Level " + Convert.ToString(level);
            LbLevel.Text = levelText;
            LbLevel.Refresh();

            // True only when the root listed at least one child, because ChildrenVisit returns
            // true only after its loop has enqueued one or more addresses. So the first Dequeue
            // finds an entry and quantityAtual is at least 1.
            if (allRegularMessage)
            {
                do
                {
                    // progress bar and levels TREE
                    if (nodeConcluded == quantityAtual)
                    {
                        // All nodes of the previous level are done, so everything now in the queue
                        // was added while visiting them and forms the next level. The count is
                        // retaken, the bar is reset to 0 and the level label moves up. The
                        // do-while condition was just checked, so the queue is not empty and the
                        // division is not by zero.
                        quantityAtual = inspectionQueue.Count;
                        nodeConcluded = 0;
                        progressBarNew.Value = ((nodeConcluded) * 100 / (quantityAtual));
                        progressBarNew.Refresh();

                        level = level + 1;
                        levelText = "Level " + Convert.ToString(level);
                        LbLevel.Text = levelText;
                        LbLevel.Refresh();
                    }

                    // Entries are QueueElement objects built by ChildrenVisit. getAddress returns
                    // the child address in the same byte order as devNwkAddr, ready for the
                    // request builders.
                    QueueElement consumedelement = (QueueElement)inspectionQueue.Dequeue();
                    devAddress = consumedelement.getAddress();

                    // The console trace prints the two address bytes as decimal numbers with no
                    // separator; for example, bytes 1 and 35 print as 135.
                    Console.WriteLine();
                    Console.Write("----------------------------------- ");
                    Console.Write("Dequeue dell'elemento con address:  ");
                    Console.Write(devAddress[0].ToString());
                    Console.Write(devAddress[1].ToString());
                    Console.Write("----------------------------------- ");
                    Console.WriteLine();
                    // SEND IEEE_NWK REQUEST
                    smDisc.SendDataZigBee(CreateIEEENwkAddrMessage(devAddress, 0x01), _bProtWithCks);


                    /////////////////////////////////////////////////////////

                    received = false;
                    // Address request for this child, with the same two-send, 0xC3-match rule as
                    // for the root.
                    timeout = 0;
                    while (timeout < iters)
                    {
                        returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                        if (returnDataInspection != null)
                        {
                            if (returnDataInspection.CommandType == 0xC3)
                            {
                                received = true;
                                timeout = iters;
                            }
                        }
                        else
                        {
                            received = false;
                            timeout++;
                        }
                    }

                    if (!received) // riprovo..!!
                    {
                        smDisc.SendDataZigBee(CreateIEEENwkAddrMessage(devAddress, 0x01), _bProtWithCks);
                        timeout = 0;
                        while (timeout < iters)
                        {
                            returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                            if (returnDataInspection != null)
                            {
                                if (returnDataInspection.CommandType == 0xC3)
                                {
                                    received = true;
                                    timeout = iters;
                                }
                            }
                            else
                            {
                                received = false;
                                timeout++;
                            }
                        }
                    }

                    //ReturnDataInspection.SerialInfo : can be recognized
                    if (received)
                    {
                        //
                        infoLen = new byte[2];         // DIM _MAIN_INFO_1
                        // A child that answered the address request is then asked for its node
                        // descriptor and visited, and its own children join the end of the queue.
                        infoLen[0] = returnDataInspection.FrameLength;
                        infoLen[1] = 0x00;
                        returnInfo_11IEEE = new byte[BitConverter.ToInt16(infoLen, 0)];      // lenght of 30 bytes - messaggio Risposta 1.1: indirizzo MAC + lunghezza + informazioni
                        returnInfo_11IEEE = returnDataInspection.RawData;

                        smDisc.SendDataZigBee(CreateNodeDescMessage(devAddress), _bProtWithCks);

                        /////////////////////////////////////////////////////////

                        received = false;
                        timeout = 0;
                        while (timeout < iters)
                        {
                            returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                            if (returnDataInspection != null)
                            {
                                if (returnDataInspection.CommandType == 0xC5)
                                {
                                    received = true;
                                    timeout = iters;
                                }
                            }
                            else
                            {
                                received = false;
                                timeout++;
                            }
                        }

                        Console.WriteLine("");
                        if (!received) // riprovo..!!
                        {
                            // Second and last node-descriptor send for this child.
                            smDisc.SendDataZigBee(CreateNodeDescMessage(devAddress), _bProtWithCks);
                            timeout = 0;
                            while (timeout < iters)
                            {
                                returnDataInspection = (SerialFrameReceivedZigBee)discQueue.Consume(oneThousand);
                                if (returnDataInspection != null)
                                {
                                    if (returnDataInspection.CommandType == 0xC5)
                                    {
                                        received = true;
                                        timeout = iters;
                                    }
                                }
                                else
                                {
                                    received = false;
                                    timeout = timeout + 1;
                                }
                            }
                        }

                        /////////////////////////////////////////////////////
                        returnInfo_MAIN_INFO_2_1 = new byte[18];          // lenght of 20 bytes - messaggio 2.1: indirizzo MAC + lunghezza + informazioni
                        // As for the root, a missing descriptor leaves 18 zero bytes. The
                        // five-argument ChildrenVisit then records the node as Unknown and sets
                        // atLeastADeviceUnknown. Its return value is ignored, so a reply too short
                        // to list children just adds nothing to the queue.
                        if (received)
                            returnInfo_MAIN_INFO_2_1 = returnDataInspection.RawData;

                        /////////////////////////////////////////////////////
                        ChildrenVisit(returnInfo_11IEEE, returnInfo_MAIN_INFO_2_1, netDiscovered, inspectionQueue, ref atLeastADeviceUnknown);

                    }
                    else
                    {
                        // A child that never answered the address request is marked NOT DETECTED
                        // under the address it was queued with, and none of its children are
                        // explored.
                        Console.WriteLine("Warning: Message unexpected !!!");
                        netDiscovered.addType("NOT DETECTED", devAddress);
                    }

                    // visualizzazione status bar network discovery
                    nodeConcluded = nodeConcluded + 1;
                    // Progress within the level uses integer division: with 4 nodes, finishing the
                    // first gives 1 * 100 / 4 = 25 and the fourth gives 100; with 3 nodes the
                    // steps are 33, 66 and 100.
                    progressBarNew.Value = ((nodeConcluded) * 100 / (quantityAtual));
                    progressBarNew.Refresh();

                    // Counts through 5000 increments before the next node is taken.
                    int k = 0;
                    for (int j = 0; j < 5000; j++)
                        k = k + 1;

                } while (inspectionQueue.Count != 0);

                // The five-argument ChildrenVisit sets this field. It is cleared before the
                // warning, so the next run starts without it.
                if (atLeastADeviceUnknown)
                {
                    atLeastADeviceUnknown = false;
                    MessageBox.Show("WARNING: at least a device has incomplete information \n" +
                        " because of it is not responding to Node Descriptor Message. \n" +
                        " Possible solution: \n" +
                        " - Increase the time for each device", "Warning",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Console.WriteLine("Number of devices not active: "+ numberOfNotActiveDevices.ToString());
                return netDiscovered;
            }
            else
            {
                // Root-only tree: the root visit returned false, so no child was queued.
                return netDiscovered;
            }
        }

        /// <summary>
        /// Thread body that runs StartDiscovery on _smSerial when _iConnection is 0 and on
        /// _smSocket for any other value, with globalWaitingTimeForEachDevice as the per-device
        /// wait. The result, which may be null, is stored in the netDiscovered field.
        /// </summary>
        private void StartDiscoveryThread()
        {
            // connection with serial port
            if (_iConnection == 0)
            {
                // active discovery
                netDiscovered = StartDiscovery(_smSerial, globalWaitingTimeForEachDevice);
            }
            else
            {
                // active discovery
                netDiscovered = StartDiscovery(_smSocket, globalWaitingTimeForEachDevice);
            }
            // close_abort_window is set before event_1 is signalled, so a thread woken by the
            // event already sees the flag.
            close_abort_window = true;
            event_1.Set();
        }

        /// <summary>
        /// Thread body for the abort dialog: Application.Run shows the AbortForm and runs a message
        /// loop on this thread until the form closes.
        /// </summary>
        private void AbortButtonThread()
        {
            AbortForm netCommEdit = new AbortForm();
            // Kept in aAbortForm so other code can reach the form while Run is holding this
            // thread.
            aAbortForm = netCommEdit;
            System.Windows.Forms.Application.Run(netCommEdit);
            // Reached only after Run has returned, that is, after the form's message loop has
            // ended.
            if (close_abort_window)
            {
                netCommEdit.Close();
                netCommEdit.Refresh();
            }
            netCommEdit.Refresh();

        }

        #region NETWORK UTILITIES
        //
        public byte[] CreateIEEENwkAddrMessage(byte[] nwkAddr, byte requestType)
        {
            // Every builder below puts the length at byte 0, which is the total size minus one,
            // and the command type at byte 1. Builders that take an address write nwkAddr[1]
            // before nwkAddr[0]. For nwkAddr {0x12, 0x34} and requestType 0x01 this returns 05 C2
            // 34 12 01 00. nwkAddr must have at least two elements.
            byte[] message = new byte[6];
            message[0] = 0x05;                    // length
            message[1] = 0xC2;                    // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];              // informazioni indirizzo
            message[4] = requestType;             // 0x00for simple discovery.1 for extended discovery including all the children information
            message[5] = 0x00;                    // start index. set to zero is ok.
            return message;
        }
        /// <summary>
        /// Four-byte 0xC4 request for the node at nwkAddr; StartDiscovery expects a 0xC5 reply to
        /// it.
        /// </summary>
        public byte[] CreateNodeDescMessage(byte[] nwkAddr)
        {
            byte[] message = new byte[4];
            message[0] = 0x03;                    // length
            message[1] = 0xC4;                    // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];              // informazioni indirizzo
            return message;
        }
        /// <summary>
        /// Same four-byte layout with command type 0xC6.
        /// </summary>
        public byte[] CreatePowerDescMessage(byte[] nwkAddr)
        {
            byte[] message = new byte[4];
            message[0] = 0x03;                    // length
            message[1] = 0xC6;                    // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];              // informazioni indirizzo
            return message;
        }
        /// <summary>
        /// Same four-byte layout with command type 0xD0; CreateUserDescriptorMessage builds
        /// identical bytes.
        /// </summary>
        public byte[] CreateUserDescMessage(byte[] nwkAddr)
        {
            byte[] message = new byte[4];
            message[0] = 0x03;                    // length
            message[1] = 0xD0;                    // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];              // informazioni indirizzo
            return message;
        }
        /// <summary>
        /// Same four-byte layout with command type 0xCA; CreateActiveEPMessage builds identical
        /// bytes.
        /// </summary>
        public byte[] CreateActiveEndPointMessage_JALVEMEX(byte[] nwkAddr)
        {
            byte[] message = new byte[4];
            message[0] = 0x03;                    // length
            message[1] = 0xCA;                    // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];              // informazioni indirizzo
            return message;
        }
        public byte[] CreateActiveEPMessage(byte[] nwkAddr)
        {
            byte[] message = new byte[4];
            message[0] = 0x03;                    // length
            message[1] = 0xCA;                    // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];              // informazioni indirizzo
            return message;
        }
        public byte[] CreateUserDescriptorMessage(byte[] nwkAddr)
        {
            byte[] message = new byte[4];
            message[0] = 0x03;                    // length
            message[1] = 0xD0;                    // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];              // informazioni indirizzo
            return message;
        }
        /// <summary>
        /// Five bytes: length 0x04, command 0xC8, the swapped address, then the endpoint.
        /// </summary>
        public byte[] CreateSimpleDescriptorMessage_JALVEMEX(byte[] nwkAddr, byte endpoint)
        {
            byte[] message = new byte[5];
            message[0] = 0x04;                   // length
            message[1] = 0xC8;                   // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];             // informazioni indirizzo
            message[4] = endpoint;
            return message;
        }
        /// <summary>
        /// Builds a bind (0xD8) or unbind (0xDA) frame. The destination is the 2-byte bgrpAddr when
        /// bdstAddrMode is 0x01 and the 8-byte bdstMACAddr for any other mode, giving 17 or 23
        /// bytes. The source MAC goes to bytes 2 to 9 in the order given, the source endpoint to
        /// 10, the swapped cluster to 11 and 12, the mode to 13, and the destination address starts
        /// at 14.
        /// </summary>
        public byte[] CreateBindUnbindRequestMessage_JALVEMEX(byte[] bsrcMACAddr, byte bsrcEP, byte[] bcluster,
                                                           byte[] bdstMACAddr, byte bdstEP,
                                                           byte bdstAddrMode, byte[] bgrpAddr, bool bisBind)
        {
            byte msgLen = 0;
            byte macAddrLen = 8;
            byte dataAddrLen = 0;
            byte[] message = null;
            if (bdstAddrMode == 0x01)
            {
                msgLen = 0x11;       // length with dstAddrMode == 0x01
                dataAddrLen = 2;
            }
            else
            {
                msgLen = 0x17;       // length with dstAddrMode == 0x03
                dataAddrLen = 8;
            }
            message = new byte[msgLen];
            // The length byte is the total size minus one: 0x10 for mode 0x01, 0x16 otherwise.
            message[0] = (byte)(msgLen - 1);                  // length
            if (bisBind == true)
                message[1] = 0xD8;                   // command type: bind request
            else
                message[1] = 0xDA;                   // command type: unBind request
            for (int i = 0; i < macAddrLen; i++)
                message[2 + i] = bsrcMACAddr[i];              // informazioni indirizzo MAC Addr
            message[10] = bsrcEP;
            message[11] = bcluster[1];
            message[12] = bcluster[0];
            message[13] = bdstAddrMode;
            for (int i = 0; i < dataAddrLen; i++)
            {
                if (bdstAddrMode == 0x01)
                    message[14 + i] = bgrpAddr[i];            // Group Address network address
                else
                    message[14 + i] = bdstMACAddr[i];         // MAC address
            }
            // The destination endpoint follows the address, at index 16 for mode 0x01 and 22
            // otherwise; in each case that is the last slot of the array.
            message[14 + dataAddrLen] = bdstEP;
            return message;
        }
        /// <summary>
        /// Five bytes: command 0xE2, the swapped address and the start index.
        /// </summary>
        public byte[] CreateBindingListMessage_JALVEMEX(byte[] nwkAddr, byte startIndex)
        {
            byte[] message = new byte[5];
            message[0] = 0x04;                   // length
            message[1] = 0xE2;                   // command type
            message[2] = nwkAddr[1];
            message[3] = nwkAddr[0];             // informazioni indirizzo
            message[4] = startIndex;
            return message;
        }
        /// <summary>
        /// Six bytes: command 0xEA, the swapped destination, then bPermitDur and bTCSignif as
        /// given.
        /// </summary>
        public byte[] CreatePermitJoiningRequestMessage_JALVEMEX(byte[] bDstAddr, byte bPermitDur, byte bTCSignif)
        {
            byte[] message = new byte[6];
            message[0] = 0x05;                   // length
            message[1] = 0xEA;                   // command type
            message[2] = bDstAddr[1];
            message[3] = bDstAddr[0];
            message[4] = bPermitDur;
            message[5] = bTCSignif;
            return message;
        }
        /// <summary>
        /// Thirteen bytes: command 0xE4, the destination address reversed at indexes 2 and 3, all
        /// eight bMACAddr bytes reversed at 4 to 11, and the bitmask at 12. For example, bMACAddr
        /// b0 to b7 lands as b7 at index 4 through b0 at index 11.
        /// </summary>
        public byte[] CreateLeaveRequestMessage_JALVEMEX(byte[] bDstNwkAddr, byte[] bMACAddr, byte bBitMask)
        {
            byte[] message = new byte[13];
            message[0] = 0x0C;                   // length
            message[1] = 0xE4;                   // command type
            byte[] bDstAddr = new byte[2];
            int i;
            for (i = 0; i < 2; i++)
                bDstAddr[i] = bDstNwkAddr[1 - i];
            byte[] mac_addr = new byte[8];
            for (i = 0; i < 8; i++)
                mac_addr[i] = bMACAddr[7 - i];
            for (i = 0; i < 2; i++)
                message[2 + i] = bDstAddr[i];         // informazioni indirizzo
            for (i = 0; i < 8; i++)
                message[4 + i] = mac_addr[i];
            message[12] = bBitMask;
            return message;


        }
        /// <summary>
        /// Variable-length 0xF3 frame: 11 bytes of header and trailer around the AFDU. The
        /// destination and cluster id come in the _BE arrays and are written with their two bytes
        /// swapped. bAFDULen is written as passed, while bAFDU.Length alone sets the frame size.
        /// For a 3-byte AFDU the frame is 14 bytes: length byte 0x0D, AFDU at 9 to 11, bTxOpt at 12
        /// and bBroadRad at 13.
        /// </summary>
        public byte[] CreateAFDURequestMessage_JALVEMEX(byte[] bDstAddr_BE,
                                                     byte bDstEP,
                                                     byte bSrcEP,
                                                     byte[] bClusterId_BE,
                                                     byte bAFDULen,
                                                     byte[] bAFDU,
                                                     byte bTxOpt,
                                                     byte bBroadRad)
        {
            int msgLen = 11 + bAFDU.Length;
            byte[] message = new byte[msgLen];
            // msgLen - 1 is cast to byte, so in the default unchecked context an AFDU of 246 bytes
            // or more keeps only the low eight bits of the length.
            message[0] = (byte)(msgLen - 1);                  // length
            message[1] = 0xF3;                   // command type: AFDU data request

            byte[] dstAddr = new byte[2];
            int i;
            for (i = 0; i < 2; i++)
                dstAddr[i] = bDstAddr_BE[1 - i];
            for (i = 0; i < 2; i++)
                message[2 + i] = dstAddr[i];         // dstAddr MS
            message[4] = bDstEP;                     // dstEP      
            message[5] = bSrcEP;                     //  srcEP     

            byte[] clusterId = new byte[2];
            for (int j = 0; j < 2; j++)
                clusterId[j] = bClusterId_BE[1 - j];
            for (int j = 0; j < 2; j++)
                message[6 + j] = clusterId[j];       // ClusterId MS
            message[8] = bAFDULen;                   // AfduLen
            for (int p = 0; p < bAFDU.Length; p++)
                message[9 + p] = bAFDU[p];           // Afdu MS

            message[9 + bAFDU.Length] = bTxOpt;      // Option        
            message[10 + bAFDU.Length] = bBroadRad;  // radius
            return message;
        }
        #endregion //NETWORK UTILITIES

        #region CHILDREN_VISIT UTILITIES
        // Based on protocol: the called function has the following response
        public bool ChildrenVisit(byte[] responseIEEEAddr, byte[] responseDescr, GenealogicTree myNet, Queue inspectionQueue)
        {
            // Records one node from its address reply and its descriptor reply, then queues its
            // children. A reply shorter than 13 bytes returns false before the tree is touched.
            // Otherwise the MAC and node address are stored and the descriptor sets the type. The
            // method returns false when the length is below 15, and true after at least one child
            // has been enqueued.
            Console.WriteLine();
            Console.WriteLine("Entro nella funzione children visit....");
            Console.WriteLine();
            int serialLengthInt = 0;
            // mac address get
            byte[] macAddr = new byte[8];   // MAC ADDRESS (OCTET)
            byte[] nwkAddr = new byte[2];   // nwk  ADDRESS (OCTET)

            if (responseIEEEAddr.Length < 13)
                return false;
            byte[] serialLength = new byte[2];
            serialLength[1] = 0x00;
            // serialLengthInt starts as byte 0 and is reduced by one when _bProtWithCks is set. It
            // is capped at Length - 2 so that the child loop's k + 1 read stays inside the array.
            // Example with _bProtWithCks clear: byte 0 = 20 in a 19-byte reply is capped to 17.
            serialLength[0] = responseIEEEAddr[0];
            serialLengthInt = BitConverter.ToInt16(serialLength, 0);
            if (_bProtWithCks)
                serialLengthInt -= 1;
            if (serialLengthInt > responseIEEEAddr.Length - 2)
                serialLengthInt = responseIEEEAddr.Length - 2;

            // MAC bytes are stored in reverse: reply byte 10 becomes macAddr[0] and byte 3 becomes
            // macAddr[7].
            macAddr[0] = responseIEEEAddr[10];
            macAddr[1] = responseIEEEAddr[9];
            macAddr[2] = responseIEEEAddr[8];
            macAddr[3] = responseIEEEAddr[7];
            macAddr[4] = responseIEEEAddr[6];
            macAddr[5] = responseIEEEAddr[5];
            macAddr[6] = responseIEEEAddr[4];
            macAddr[7] = responseIEEEAddr[3];

            // nwkAddr uses the same reversed order as the addresses given to the request builders,
            // whose swap restores the reply order in the frame sent.
            nwkAddr[0] = responseIEEEAddr[12];
            nwkAddr[1] = responseIEEEAddr[11];

            // addMacAddress to the related node
            myNet.addMAC(macAddr, nwkAddr);

            //********************+*************** GET NODE DESCRITPOR MESSAGE!! ************ IMPORTANT INFO COLLECTED *** 
            byte[] dataDescr = new byte[13];   // 13 INFORMATION BYTE INTO THE MESSAGE
            // Copies up to 13 bytes from index 5 of the descriptor reply. A short reply leaves the
            // rest zero instead of reading past the end.
            for (int i = 0; i < 13 && 5 + i < responseDescr.Length; i++)
                dataDescr[i] = responseDescr[5 + i];

            // BitArray numbers bits from the least significant bit of dataDescr[0], so bits 0 to 2
            // are the low three bits of descriptor byte 5 and bit 19 is bit 3 of descriptor byte
            // 7. Example: byte 5 = 0x02 gives bits 0, 1, 0, read as 010.
            BitArray LogicalTypeInfo = new BitArray(dataDescr);

            string TypeInfo0 = Convert.ToString(Convert.ToInt16(LogicalTypeInfo.Get(0)));
            string TypeInfo1 = Convert.ToString(Convert.ToInt16(LogicalTypeInfo.Get(1)));
            string TypeInfo2 = Convert.ToString(Convert.ToInt16(LogicalTypeInfo.Get(2)));
            // Bit 2 comes first, so the string reads like the binary value: 001 is 1 and 010 is 2.
            string StrLogicalType = TypeInfo2 + TypeInfo1 + TypeInfo0;
            string RowItState;
            TreeNodeZigBee TargetNode;
            int UpperLevelTarget;
            switch (StrLogicalType) // logical value = 000 -> coordinator;  = 001 -> router.. similarly 010 -> End Device
            {
                // Patterns other than these three get no type and no addROWI value from this
                // overload.
                case "000":
                    myNet.addType("Coordinator", nwkAddr);
                    myNet.addROWI("-", nwkAddr);
                    break;
                case "001":
                    myNet.addType("Router", nwkAddr);
                    myNet.addROWI("-", nwkAddr);
                    break;
                case "010":
                    myNet.addType("End Device", nwkAddr);
                    // For an end device, addROWI gets bit 19 as "0" or "1".
                    RowItState = Convert.ToString(Convert.ToInt16(LogicalTypeInfo.Get(19)));
                    myNet.addROWI(RowItState, nwkAddr);
                    break;
  
            }
            // The node's level in the tree sets the level of its children, one deeper.
            TargetNode = findNode(nwkAddr, myNet.get());
            UpperLevelTarget = TargetNode.getLevel();
            //The Messages has been concluded....


            //*   secondo la funzione chiamata l'utente archivia o le informazioni riguardanti i dispositivi
            //*     connessi

            if (serialLengthInt < 15)
                return false;

            byte[] macAddrChild;
            byte[] nwkAddrChild;
            // Each child takes two bytes, with k = 15, 17 and so on while k is at most
            // serialLengthInt; with serialLengthInt 18, children come from bytes 15–16 and 17–18.
            // Each pair is reversed like nwkAddr. The parent address is this node's own address on
            // every pass and picks addDescendant for parent 0x0000, addDescendant2 otherwise.
            for (int k = 15; k <= serialLengthInt; k = k + 2)
            {
                macAddrChild = new byte[2];
                macAddrChild[0] = responseIEEEAddr[k + 1];
                macAddrChild[1] = responseIEEEAddr[k];    // dual 

                nwkAddrChild = new byte[2];
                nwkAddrChild[0] = responseIEEEAddr[12];
                nwkAddrChild[1] = responseIEEEAddr[11];

                // Each child address is queued before it is added to the tree, so StartDiscovery
                // later sends it requests in the order found.
                inspectionQueue.Enqueue(new QueueElement(macAddrChild));
                if (nwkAddrChild[0] == 0x00 && nwkAddrChild[1] == 0x00)
                    myNet.addDescendant(macAddrChild, nwkAddrChild);  // you are a children of root node
                else myNet.addDescendant2(macAddrChild, nwkAddrChild); // you are a children of  node nwkAddrChild[]
                myNet.addLevel(UpperLevelTarget + 1, macAddrChild);

            }

            return true;

        }

        //
        public bool ChildrenVisit(byte[] responseIEEEAddr, byte[] responseDescr, GenealogicTree myNet, Queue inspectionQueue, ref bool atLeastADeviceUnknown)
        {
            // Same parsing as the four-argument overload, used for every node after the root, with
            // three differences. The length in byte 0 is not reduced when _bProtWithCks is set,
            // and only 12 descriptor bytes are copied. The type mapping treats 000 as Unknown,
            // setting atLeastADeviceUnknown, and any unlisted pattern as NOT DETECTED. A 000
            // result is what a missing descriptor reply produces, because StartDiscovery then
            // passes 18 zero bytes.
            Console.WriteLine();
            Console.WriteLine("Entro nella funzione children visit....");
            Console.WriteLine();
            int serialLengthInt = 0;
            // mac address get
            byte[] macAddr = new byte[8];   // MAC ADDRESS (OCTET)
            byte[] nwkAddr = new byte[2];   // nwk  ADDRESS (OCTET)

            if (responseIEEEAddr.Length < 13)
                return false;
            byte[] serialLength = new byte[2];
            serialLength[1] = 0x00;
            serialLength[0] = responseIEEEAddr[0];
            // Capped at Length - 2 for the same reason as in the other overload: the child loop
            // reads index k + 1.
            serialLengthInt = BitConverter.ToInt16(serialLength, 0);
            if (serialLengthInt > responseIEEEAddr.Length - 2)
                serialLengthInt = responseIEEEAddr.Length - 2;

            macAddr[0] = responseIEEEAddr[10];
            macAddr[1] = responseIEEEAddr[9];
            macAddr[2] = responseIEEEAddr[8];
            macAddr[3] = responseIEEEAddr[7];
            macAddr[4] = responseIEEEAddr[6];
            macAddr[5] = responseIEEEAddr[5];
            macAddr[6] = responseIEEEAddr[4];
            macAddr[7] = responseIEEEAddr[3];

            nwkAddr[0] = responseIEEEAddr[12];
            nwkAddr[1] = responseIEEEAddr[11];

            // addMacAddress to the related node
            myNet.addMAC(macAddr, nwkAddr);

            //********************+*************** GET NODE DESCRITPOR MESSAGE!! ************ IMPORTANT INFO COLLECTED *** 
            byte[] dataDescr = new byte[12];   // 12 INFORMATION BYTE INTO THE MESSAGE
            // Twelve bytes still cover bit 19 used below, which lies in the third copied byte.
            for (int i = 0; i < 12 && 5 + i < responseDescr.Length; i++)
                dataDescr[i] = responseDescr[5 + i];

            BitArray LogicalTypeInfo = new BitArray(dataDescr);

            string TypeInfo0 = Convert.ToString(Convert.ToInt16(LogicalTypeInfo.Get(0)));
            string TypeInfo1 = Convert.ToString(Convert.ToInt16(LogicalTypeInfo.Get(1)));
            string TypeInfo2 = Convert.ToString(Convert.ToInt16(LogicalTypeInfo.Get(2)));
            string StrLogicalType = TypeInfo2 + TypeInfo1 + TypeInfo0;
            string RowItState;
            TreeNodeZigBee TargetNode;
            int UpperLevelTarget;
            switch (StrLogicalType) // logical value = 000 -> coordinator;  = 001 -> router.. similarly 010 -> End Device
            {
                case "000":
                    myNet.addType("Unknown", nwkAddr);
                    myNet.addROWI("Unknown", nwkAddr);
                    // Passed by reference; StartDiscovery checks the field after the whole loop
                    // and shows one warning.
                    atLeastADeviceUnknown = true;
                    break;
                case "001":
                    myNet.addType("Router", nwkAddr);
                    myNet.addROWI("-", nwkAddr);
                    break;
                case "010":
                    myNet.addType("End Device", nwkAddr);
                    RowItState = Convert.ToString(Convert.ToInt16(LogicalTypeInfo.Get(19)));
                    myNet.addROWI(RowItState, nwkAddr);
                    break;
                // Only this overload has a default branch: the type becomes NOT DETECTED and no
                // addROWI value is stored.
                default:// STRANO MA: "QUALCHE VOLTA SUCCEDE"
                    myNet.addType("NOT DETECTED", nwkAddr);
                    break;

            }
            // As in the other overload, the node's tree level places its children one level below
            // it.
            TargetNode = findNode(nwkAddr, myNet.get());
            UpperLevelTarget = TargetNode.getLevel();
            //The Messages has been concluded....


            //*   secondo la funzione chiamata l'utente archivia o le informazioni riguardanti i dispositivi
            //*     connessi

            if (serialLengthInt < 15)
                return false;

            byte[] macAddrChild;
            byte[] nwkAddrChild;
            // Same child loop as the four-argument overload. StartDiscovery ignores this
            // overload's return value, so only the enqueued children and tree entries matter.
            for (int k = 15; k <= serialLengthInt; k = k + 2)
            {
                macAddrChild = new byte[2];
                macAddrChild[0] = responseIEEEAddr[k + 1];
                macAddrChild[1] = responseIEEEAddr[k];    // dual 

                nwkAddrChild = new byte[2];
                nwkAddrChild[0] = responseIEEEAddr[12];
                nwkAddrChild[1] = responseIEEEAddr[11];

                inspectionQueue.Enqueue(new QueueElement(macAddrChild));
                if (nwkAddrChild[0] == 0x00 && nwkAddrChild[1] == 0x00)
                    myNet.addDescendant(macAddrChild, nwkAddrChild);  // you are a children of root node
                else myNet.addDescendant2(macAddrChild, nwkAddrChild); // you are a children of  node nwkAddrChild[]
                myNet.addLevel(UpperLevelTarget + 1, macAddrChild);

            }

            return true;

        }
        #endregion
        #endregion
        #endregion
    }
}
