/*
 * Runs a ZigBee network discovery from the Start button and then draws the result. The click
 * handler checks the per-device wait time and locks the form's buttons. It drains discQueue, hooks
 * the serial or socket frame event, and starts a discovery worker and an abort-button worker. It
 * then blocks until event_1 is signalled, and reads the shared fields netDiscovered and is_aborted
 * to pick one of three outcomes. StartDiscovery sends each request with SendDataZigBee and takes
 * replies from discQueue: it checks the link, the association state, the PAN-ID and the channel,
 * then walks the network breadth-first from the coordinator into a GenealogicTree. The handler
 * draws a GenealogicTree from netDiscovered as a tree view, with a context menu of node commands
 * on the root.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using ZentaNex.SOURCE.CommonCommissioning;
using Common.CustomQueues;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.EventArguments;
using Common.CommissioningSerialManager;

namespace ZigBeeCommissioning{
    // -------------------------------------------------------------------------
    // --> NetDiscWin Definition
    // -------------------------------------------------------------------------

    public partial class NetDiscWin : System.Windows.Forms.Form
    {
        // -------------------------------------------------------------------------
        // --> Event handlers for Start button (click)
        // -------------------------------------------------------------------------

        private void bStart_Click(object sender, EventArgs e)
        {
            //controllo che il tempo sia stato inserito:
            if (textBoxTime.Text == "" || textBoxTime.Text == "0")
            {
                // Only an empty box or the exact text "0" is rejected here, and the run stops
                // before any button is disabled or any thread is started, so the form stays
                // usable.
                MessageBox.Show("Please insert Time value (1-60)!", "Time",  MessageBoxButtons.OK , MessageBoxIcon.Hand);
                return;
            }
            
            //reset status bar in fase di start:
            progressBarNew.Value = 0;
            // Refresh repaints each control at once, which matters because the UI thread soon
            // blocks in event_1.WaitOne and cannot process paint messages until the run is over.
            progressBarNew.Refresh();
            LbLevel.Text = "Level 0";
            LbLevel.Refresh();
            // Start, Save, Close and Load stay disabled for the whole run, so no second discovery
            // can start and the window cannot be closed while the workers use its fields; each
            // exit below turns them back on.
            bStart.Enabled = false;
            bSave.Enabled = false;
            bCloseNetDiscWin.Enabled = false;
            bLoad.Enabled = false;

            // Send Command is only switched off here when listBox1 is empty; otherwise it keeps
            // its state until the end, where it is set from the list again.
            if(listBox1.Items.Count == 0)
            {
                    bSendCommand.Enabled = false;
            }

            //----------------------------
            double valueTime = Convert.ToDouble(textBoxTime.Text);
            // The wait time is stored in globalWaitingTimeForEachDevice, and netDiscovered and
            // is_aborted are cleared, so the checks after the wait see only this run's result.
            globalWaitingTimeForEachDevice = valueTime;
            netDiscovered = null;
            is_aborted = false;
            GenealogicTree netDisc = null;
            // eventArg1 only serves the drain loop below.
            EventArgsBase eventArg1;


            // Frames left in discQueue from earlier traffic are drained before the event is
            // hooked, so an old reply is not taken for a new one. Each pass consumes one item with
            // the longer wait and one more with the shorter wait, and the loop stops at the first
            // null from the longer wait.
            while ((eventArg1 = discQueue.Consume(500)) != null) { discQueue.Consume(50); } //pulisco la coda in ingresso, finché non svuotata.
            
            
            // _iConnection 0 selects the serial manager and any other value selects the socket
            // manager; the same test is repeated when the handler is removed, so subscribe and
            // unsubscribe stay paired.
            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery += new EventHandler(smSocket_FrameReceivedDiscovery);

            //EVENTO START pressed
            _thStartDiscovery = new Thread(new ThreadStart (StartDiscoveryThread));
            // The discovery work and the abort button run on two separate threads, and this
            // handler itself sends nothing to the network.
            _thStartDiscovery.Start();
            _thAbortButton = new Thread(new ThreadStart(AbortButtonThread));
            _thAbortButton.Start();
            //----------------------------

            event_1.WaitOne();
            // After event_1 is signalled, the discovery worker is aborted and joined so that it is
            // no longer running when netDiscovered is read below.
            _thStartDiscovery.Abort();
            _thStartDiscovery.Join();

            // Mono: an abort does not reach a thread idle in its message loop, so the abort window
            // is closed through that loop first. A short pause before the abort thread is stopped.
            if (aAbortForm != null && aAbortForm.IsHandleCreated)
                aAbortForm.BeginInvoke(new MethodInvoker(aAbortForm.Close));
            // This pause gives the marshalled Close call time to run before the abort-button
            // thread is aborted.
            Thread.Sleep(50);
            _thAbortButton.Abort();
            _thStartDiscovery.Join();

            //EVENTO: [FINE DISCOVERY] / [ABORTED BY THE BUTTON] / [COORDINATOR NOT REACHABLE]

            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
       
            //reset della status bar:
            progressBarNew.Value = 0;
            progressBarNew.Refresh();
            // The label goes back to its idle text "Status Bar", not to the "Level 0" set at the
            // start.
            LbLevel.Text = "Status Bar";
            LbLevel.Refresh();

            //-----------------------------PARTE GRAFICA NETWORK DISCOVERY---------------------------------------------------
            netDisc = netDiscovered;

            // There are three outcomes. A null tree with is_aborted false means the worker ended
            // without an abort, and it is reported as an unreachable coordinator. A null tree with
            // is_aborted true means the user stopped the run. Any non-null tree is drawn, even
            // when is_aborted is set.
            if (netDisc == null && (!(is_aborted)))
            {
                MessageBox.Show("WARNING: Coordinator is unreachable!\n Please verify the network setup or the power supply", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Buttons are re-enabled on this exit, but the previous tree and labels stay on
                // screen.
                bLoad.Enabled = true;
                bSave.Enabled = true;
                bCloseNetDiscWin.Enabled = true;
                bStart.Enabled = true;
                return;
            }
            else
                if (netDisc == null && (is_aborted))
                {
                    MessageBox.Show("Discovery aborted", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bLoad.Enabled = true;
                    bSave.Enabled = true;
                    bCloseNetDiscWin.Enabled = true;
                    bStart.Enabled = true;
                    // Unlike the unreachable case, an abort clears the tree view and the four info
                    // labels.
                    treeView1.Nodes.Clear();
                    labelPANIDSx.Text = "";
                    labelChannelSx.Text = "";
                    labelDiscoveredSx.Text = "";
                    labelNotRespondingSx.Text = "";               
                    return;
                }

            // The info labels come from the tree's stored PAN-ID and channel and from its node
            // counts; PAN-ID and channel are zero when the coordinator did not answer those
            // queries.
            labelPANIDSx.Text =        "PAN-ID: " + netDisc.get_panIdString();
            labelChannelSx.Text =      "Channel: " + netDisc.get_currentChannelString();
            labelDiscoveredSx.Text =   "Devices discovered: "     + netDisc.countNode();
            labelNotRespondingSx.Text = "Devices not responding: " + netDisc.countNodeNotRil();
     
            // n is the root node of the discovered tree, and every menu label below shows its
            // addresses.
            TreeNodeZigBee n = netDisc.get();

            // One context menu is built for the root and kept in the menu field; here it is
            // attached only to the root tree node.
            ContextMenuStrip menuNode = new ContextMenuStrip();
            menu = menuNode;


            /////////////////////////////////////////// INFORMATIONS

            ToolStripMenuItem info = new ToolStripMenuItem();
            // The first six items are a header and read-only facts about the root, and none of
            // them has a click handler.
            info.Text = "------  NODE INFORMATION  ------";
            info.Font = new Font(this.Font, FontStyle.Bold);
            info.BackColor = Color.LightBlue;
            ToolStripMenuItem application = new ToolStripMenuItem();
            application.Text = "Network address: " + n.getNetAddressString();
            application.BackColor = Color.LightBlue;
            ToolStripMenuItem profile = new ToolStripMenuItem();
            profile.Text = "Type of device: " + n.getType();
            profile.BackColor = Color.LightBlue;
            ToolStripMenuItem manufo = new ToolStripMenuItem();
            manufo.Text = "MAC address: " + n.getMACAddressString();
            manufo.BackColor = Color.LightBlue;
            ToolStripMenuItem rowi = new ToolStripMenuItem();
            rowi.Text = "Receiver on when idle: " + n.getROWI();
            rowi.BackColor = Color.LightBlue;
            ToolStripMenuItem panID = new ToolStripMenuItem();
            panID.Text = "Pan ID: " + netDisc.get_panIdString();
            panID.BackColor = Color.LightBlue;

            // Each command item gets its own click handler; its label carries the root's network
            // address, and the leave item also carries the MAC address.
            ToolStripMenuItem command = new ToolStripMenuItem();
            command.Text = "\n------  COMMANDS  ------";
            command.Font = new Font(this.Font, FontStyle.Bold);
            command.BackColor = Color.LightGray;
            ToolStripMenuItem bCommand1 = new ToolStripMenuItem();
            bCommand1.Text = "Ping " + n.getNetAddressString();
            bCommand1.BackColor = Color.LightGray;
            bCommand1.Click += new EventHandler(bCommand1_Click);
            ToolStripMenuItem bCommand2 = new ToolStripMenuItem();
            bCommand2.Text = "Node-Descriptor " + n.getNetAddressString();
            bCommand2.BackColor = Color.LightGray;
            bCommand2.Click += new EventHandler(bCommand2_Click);
           
            ToolStripMenuItem bCommand4 = new ToolStripMenuItem();
            bCommand4.Text = "Bind/Unbind(From-To) " + n.getNetAddressString();
            bCommand4.BackColor = Color.LightGray;
            bCommand4.Click += new EventHandler(bCommandBindUnbind_Click);

            ToolStripMenuItem bCommand4_0 = new ToolStripMenuItem();
            bCommand4_0.Text = "BindingList " + n.getNetAddressString();
            bCommand4_0.BackColor = Color.LightGray;
            bCommand4_0.Click += new EventHandler(bCommandBindingList_Click);

            ToolStripMenuItem bCommand4_1 = new ToolStripMenuItem();
            bCommand4_1.Text = "Bind/Unbind(Table_Entry) " + n.getNetAddressString();
            bCommand4_1.BackColor = Color.LightGray;
            bCommand4_1.Click += new EventHandler(bCommandBindUnbindSingle_Click);

            ToolStripMenuItem bCommand5 = new ToolStripMenuItem();
            bCommand5.Text = "Active EndPoints " + n.getNetAddressString();
            bCommand5.BackColor = Color.LightGray;
            bCommand5.Click += new EventHandler(bCommand5_Click);
            
            ToolStripMenuItem bCommand6 = new ToolStripMenuItem();
            bCommand6.Text = "User Descriptor " + n.getNetAddressString();
            bCommand6.BackColor = Color.LightGray;
            bCommand6.Click += new EventHandler(bCommand6_Click);

            ToolStripMenuItem bCommandPermitJoining = new ToolStripMenuItem();
            bCommandPermitJoining.Text = "PermitJoining " + n.getNetAddressString();
            bCommandPermitJoining.BackColor = Color.LightGray;
            bCommandPermitJoining.Click += new EventHandler(bPermitJoining_Click);

            ToolStripMenuItem bCommandLeave = new ToolStripMenuItem();
            bCommandLeave.Text = "LeaveRequest " + n.getNetAddressString()+"/"+n.getMACAddressString();
            bCommandLeave.BackColor = Color.LightGray;
            bCommandLeave.Click += new EventHandler(bLeave_Click);

            ToolStripMenuItem bCommandDirectReq = new ToolStripMenuItem();
            bCommandDirectReq.Text = "AFDirectRequest " + n.getNetAddressString();
            bCommandDirectReq.BackColor = Color.LightGray;
            bCommandDirectReq.Click += new EventHandler(bAFDirectReq_Click);

            // Items appear in the order given here: Active EndPoints and User Descriptor come
            // before the three binding items, although they are created after them.
            menu.Items.AddRange(new ToolStripMenuItem[] { info, application, profile, manufo, rowi, panID, command, bCommand1,bCommand2, bCommand5, bCommand6,bCommand4, bCommand4_0, bCommand4_1, bCommandPermitJoining, bCommandLeave, bCommandDirectReq});

            // The tree is cleared and then BeginUpdate is called, so the whole new tree is added
            // without a repaint per node; EndUpdate below repaints once.
            treeView1.Nodes.Clear(); //pulisco le vecchie discovery dall'albero
            treeView1.BeginUpdate();
            
            // The root goes in as the first top-level node, labelled with its network address and
            // coloured so it stands out from the nodes below it.
            treeNode = treeView1.Nodes.Add(n.getNetAddressString());
            treeNode.BackColor = Color.LightPink; //sfondo rosso del nodo coordinator
            treeNode.ContextMenuStrip = menu;

            // anotherQueue is seeded with the root's address as a QueueElement and handed to
            // ChildrenVisit together with the root TreeNodeZigBee and its tree node.
            Queue anotherQueue = new Queue();
            QueueElement elem = new QueueElement(n.getNetAddress());
            anotherQueue.Enqueue(elem);

            ChildrenVisit(n, treeNode, anotherQueue);
            Console.WriteLine("aggiungo infine la struttura di TreeNode al mio TreeView");
            // This counts the root's direct child nodes and writes the number to the console only.
            int provina = treeNode.Nodes.Count;
            Console.WriteLine(provina);

            treeView1.EndUpdate();
            // ExpandAll runs after EndUpdate, so every level is open when the form repaints.
            treeView1.ExpandAll();

            bStart.Enabled = true;
            bSave.Enabled = true; 
            bCloseNetDiscWin.Enabled = true;
            bLoad.Enabled = true;

            // Send Command follows listBox1 again: it is on when the list holds items and off when
            // it is empty.
            if (listBox1.Items.Count == 0)
            {
                bSendCommand.Enabled = false;
            }
            else
            {
                bSendCommand.Enabled = true;
            }


            // A full refresh repaints the form now that the labels, the tree and the buttons have
            // all been updated.
            this.Refresh(); //aggiorno la window principale di switch

        }


        // --------------------- EFFETTUA LA VERA E PROPRIA DISCOVERY ------------------------------
        private GenealogicTree StartDiscovery(SerialMgr smDisc, double _waitingTimeForEachDevice)
        {
            // Drives the whole exchange with the connected radio and returns the tree or null.
            // Every request follows one pattern: send with SendDataZigBee, then poll discQueue for
            // up to cycleDiscoveryToAcquireAllMsgs turns. Only a null poll uses a turn, a frame of
            // the wanted kind ends the loop at once and stays in a, and frames of other kinds are
            // dropped without using a turn. A request with no wanted reply is resent, up to four
            // sends for the setup steps and two per node. tree is created late, so every null
            // return means the run stopped before the walk.
            string varLevell = "";
            int nDevicesNotActive = 0;
    
            double timeWaitingResponseMax = _waitingTimeForEachDevice;
            int refreshTime = 100;
            // This is the number of empty polls allowed per attempt: the wait time divided by
            // refreshTime expressed in seconds, rounded, plus one. With a wait time of 2 this is
            // round(2 / 0.1) + 1 = 21; with 0.5 it is round(5) + 1 = 6.
            int cycleDiscoveryToAcquireAllMsgs = (int)Math.Round(timeWaitingResponseMax / ((double)refreshTime / 1000f)) + 1; // N = MaxTime/ RefreshTime

            byte[] Nwk = new byte[2]; //indirizzo Nwk
            // Two zero bytes serve as the target of the root requests and as the tree's root
            // address; 0x0000 is the network address ZigBee gives the coordinator.
            byte[] tmpIEEEaddr = new byte[2]; tmpIEEEaddr[0] = (byte)0x00; tmpIEEEaddr[1] = (byte)0x00;
            // panID and currentChannel start as zeros and keep them unless a reply fills them, so
            // the tree always gets a value even when those queries fail.
            byte[] panID = new byte[2]; panID[0] = (byte)0x00; panID[1] = (byte)0x00;
            byte[] currentChannel = new byte[1]; currentChannel[0] = (byte)0x00;

            // a holds the latest frame taken from discQueue; after each wait loop it is the wanted
            // frame only when that loop's flag is true.
            SerialFrameReceivedZigBee a = null;
            GenealogicTree tree = null;
            // queue is the breadth-first work list of QueueElement addresses; ChildrenVisit
            // receives it and the do loop near the end drains it.
            Queue queue = new Queue();

            byte[] startDiscoveryMessage = new byte[3]; //messaggio generico per avviare la discovery di un nodo fisico 
            startDiscoveryMessage[0] = (byte)0x2b; //tipo di messaggio 43
            startDiscoveryMessage[1] = (byte)0x2b; // 43
            startDiscoveryMessage[2] = (byte)0x2b; // 43

            // The start message has no length byte, so it and its retries go without the checksum.
            smDisc.SendDataZigBee(startDiscoveryMessage, false);
            // The reply to the start message must be a one-byte frame equal to 0x0d; any other
            // frame is ignored without using a turn.
            bool receivingFlag = false;

            for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
            {
                // Each poll in this handshake waits 2 * refreshTime, twice the wait used for every
                // later request.
                a = (SerialFrameReceivedZigBee)discQueue.Consume(2 * refreshTime); //consumo dalla coda dall'evento...
                if (a != null)
                {
                    if (a.RawData.Length == 1 && a.RawData[0] == (byte)0x0d)
                    {
                        receivingFlag = true;
                        // Setting j to the limit ends the for loop at once, so the flag set just
                        // before is the loop's result.
                        j = cycleDiscoveryToAcquireAllMsgs;
                    }
                }
                else
                {
                    // A null poll clears the flag and uses one turn, so the flag is true at exit
                    // only when the loop ended on a match.
                    receivingFlag = false;
                    j++;
                }
            }

            // The second, third and fourth sends of the start message each get a fresh count of
            // empty polls; with a count of 21, the link check can run through 84 empty polls
            // before it fails.
            if (!receivingFlag)
            {
                smDisc.SendDataZigBee(startDiscoveryMessage, false);

                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(2 * refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.RawData.Length == 1 && a.RawData[0] == (byte)0x0d)
                        {
                            receivingFlag = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }
                    }
                    else
                    {
                        receivingFlag = false;
                        j++;
                    }
                }

            }

            if (!receivingFlag)
            {
                smDisc.SendDataZigBee(startDiscoveryMessage, false);

                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(2 * refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.RawData.Length == 1 && a.RawData[0] == (byte)0x0d)
                        {
                            receivingFlag = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }
                    }
                    else
                    {
                        receivingFlag = false;
                        j++;
                    }
                }

            }

            if (!receivingFlag)
            {
                smDisc.SendDataZigBee(startDiscoveryMessage, false);

                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(2 * refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.RawData.Length == 1 && a.RawData[0] == (byte)0x0d)
                        {
                            receivingFlag = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }
                    }
                    else
                    {
                        receivingFlag = false;
                        j++;
                    }
                }

            }

            if (!receivingFlag) //reset import/discovery
            {
                // The serial handler is detached and an error box is shown, and null is returned
                // because no tree exists yet.
                smDisc.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                MessageBox.Show("Error: serial device is not responding.\n Restart the connection ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return tree;
            }


            //***************************************************************************************************
            //***   INVIO IL PRIMO COMANDO, QUELLO CHE MI DICE SE IL COORDINATOR E' ASSOCIATO O MENO ALLA RETE ***
            byte[] discAssociateMessage = new byte[3]; //messaggio generico per verificare i nwk della rete. 
            // From this request on, every send uses _bProtWithCks, unlike the start message.
            discAssociateMessage[0] = (byte)2;
            discAssociateMessage[1] = (byte)0x14; // 20
            discAssociateMessage[2] = (byte)0x07; // 7

            smDisc.SendDataZigBee(discAssociateMessage, _bProtWithCks);

            bool receivedFlag = false;
            // From here on each poll waits refreshTime, and the wanted reply is any frame whose
            // CommandType is 0x15; as with the start message, up to four sends are made.
            for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
            {
                a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                if (a != null)
                {
                    // Only CommandType is checked; the frame's bytes are read afterwards from a.
                    if (a.CommandType == (byte)0x15)
                    {
                        receivedFlag = true;
                        j = cycleDiscoveryToAcquireAllMsgs;
                    }
                }
                else
                {
                    receivedFlag = false;
                    j++;
                }
            }

            if (!(receivedFlag))
            {
                smDisc.SendDataZigBee(discAssociateMessage, _bProtWithCks);

                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.CommandType == (byte)0x15)
                        {
                            receivedFlag = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }

                    }
                    else
                    {
                        receivedFlag = false;
                        j++;
                    }
                }

            }

            if (!(receivedFlag))
            {
                smDisc.SendDataZigBee(discAssociateMessage, _bProtWithCks);

                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.CommandType == (byte)0x15)
                        {
                            receivedFlag = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }

                    }
                    else
                    {
                        receivedFlag = false;
                        j++;
                    }
                }

            }

            if (!(receivedFlag))
            {
                smDisc.SendDataZigBee(discAssociateMessage, _bProtWithCks);

                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.CommandType == (byte)0x15)
                        {
                            receivedFlag = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }

                    }
                    else
                    {
                        receivedFlag = false;
                        j++;
                    }
                }

            }

            if (!(receivedFlag))
            {
                // With no 0x15 reply after four sends, the run stops with a warning and returns
                // null.
                MessageBox.Show("WARNING: IsAssociated information not detected", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return tree;
            }
            else
            {

                byte[] arrayFrameLength = new byte[2];
                byte flagForCoordinator = (byte)0x00;


                arrayFrameLength[0] = a.FrameLength;
                arrayFrameLength[1] = (byte)0x00;
                // The two length bytes form a little-endian Int16 whose high byte is 0, so on
                // little-endian hardware the size equals FrameLength, for example 7 for a 7-byte
                // frame. The array is then replaced by RawData, so every check below goes by
                // RawData's own length.
                byte[] _arrayBackResponse = new byte[Convert.ToInt16(BitConverter.ToInt16(arrayFrameLength, 0))];

                _arrayBackResponse = a.RawData;

                // flagForCoordinator stays 0 unless the reply has exactly 6 or 7 bytes, in which
                // case byte 5 is taken; a zero there, or a reply of any other length, counts as
                // not associated.
                if(_arrayBackResponse.Length==6||_arrayBackResponse.Length==7)
                    flagForCoordinator = _arrayBackResponse[5];

                // A zero flag means the radio is not in a network, so there is nothing to walk and
                // null is returned.
                if (flagForCoordinator == (byte)0x00)
                {
                    MessageBox.Show("WARNING: device connected to ZentaNex is not associated to a network", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return tree;

                }

                //***************************************************************************************************
                //******* *******            PARTE PER OTTENERE INFORMAZIONI SULLA RETE           *******************
                //***************************************************************************************************

                //ottengo l'informazione sul panID del coordinator
                byte[] panidRequest = new byte[3];
                // Association, PAN-ID and channel replies all share CommandType 0x15, so each of
                // these queries is matched only on being the next 0x15 frame after its own send.
                panidRequest[0] = (byte)2;
                panidRequest[1] = (byte)0x14;
                panidRequest[2] = (byte)0x50;
                smDisc.SendDataZigBee(panidRequest, _bProtWithCks);

                receivedFlag = false;
                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.CommandType == (byte)0x15)
                        {
                            receivedFlag = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }

                    }
                    else
                    {
                        receivedFlag = false;
                        j++;
                    }
                }

                if (!(receivedFlag))
                {
                    smDisc.SendDataZigBee(panidRequest, _bProtWithCks);

                    for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                    {
                        a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                        if (a != null)
                        {
                            if (a.CommandType == (byte)0x15)
                            {
                                receivedFlag = true;
                                j = cycleDiscoveryToAcquireAllMsgs;
                            }

                        }
                        else
                        {
                            receivedFlag = false;
                            j++;
                        }
                    }

                }

                if (!(receivedFlag))
                {
                    smDisc.SendDataZigBee(panidRequest, _bProtWithCks);

                    for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                    {
                        a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                        if (a != null)
                        {
                            if (a.CommandType == (byte)0x15)
                            {
                                receivedFlag = true;
                                j = cycleDiscoveryToAcquireAllMsgs;
                            }

                        }
                        else
                        {
                            receivedFlag = false;
                            j++;
                        }
                    }

                }

                if (!(receivedFlag))
                {
                    smDisc.SendDataZigBee(panidRequest, _bProtWithCks);

                    for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                    {
                        a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                        if (a != null)
                        {
                            if (a.CommandType == (byte)0x15)
                            {
                                receivedFlag = true;
                                j = cycleDiscoveryToAcquireAllMsgs;
                            }

                        }
                        else
                        {
                            receivedFlag = false;
                            j++;
                        }
                    }

                }

                if (!(receivedFlag))
                {
                    MessageBox.Show("WARNING: PanID not detected", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // A failed PAN-ID query does not stop the run: a warning is shown and the
                    // PAN-ID stays zero.
                    panID[0] = (byte)0x00; panID[1] = (byte)0x00; //setto il campo a 0 se non ho risposta al comando
                }
                else
                {
                    byte[] arrayFrameLengthPanId = new byte[2];
                    arrayFrameLengthPanId[0] = a.FrameLength;
                    arrayFrameLengthPanId[1] = (byte)0x00;
                    byte[] _arrayBackResponsePanId = new byte[Convert.ToInt16(BitConverter.ToInt16(arrayFrameLengthPanId, 0))];

                    _arrayBackResponsePanId = a.RawData;
                    // Bytes 5 and 6 of the reply become the PAN-ID in that order; a reply shorter
                    // than 7 bytes leaves the zeros in place.
                    if (_arrayBackResponsePanId.Length >= 7)
                    {
                        panID[0] = _arrayBackResponsePanId[5];
                        panID[1] = _arrayBackResponsePanId[6];
                    }
                }


                //ottengo anche l'informazione sul currentChannel
                byte[] channelCurrent = new byte[3];
                // The current-channel query is sent and retried the same way as the PAN-ID query,
                // up to four sends.
                channelCurrent[0] = (byte)2;
                channelCurrent[1] = (byte)0x14;
                channelCurrent[2] = (byte)0x00;
                smDisc.SendDataZigBee(channelCurrent, _bProtWithCks);

                receivedFlag = false;
                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.CommandType == (byte)0x15)
                        {
                            receivedFlag = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }

                    }
                    else
                    {
                        receivedFlag = false;
                        j++;
                    }
                }

                if (!(receivedFlag))
                {
                    smDisc.SendDataZigBee(channelCurrent, _bProtWithCks);

                    for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                    {
                        a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                        if (a != null)
                        {
                            if (a.CommandType == (byte)0x15)
                            {
                                receivedFlag = true;
                                j = cycleDiscoveryToAcquireAllMsgs;
                            }

                        }
                        else
                        {
                            receivedFlag = false;
                            j++;
                        }
                    }

                }

                if (!(receivedFlag))
                {
                    smDisc.SendDataZigBee(channelCurrent, _bProtWithCks);

                    for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                    {
                        a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                        if (a != null)
                        {
                            if (a.CommandType == (byte)0x15)
                            {
                                receivedFlag = true;
                                j = cycleDiscoveryToAcquireAllMsgs;
                            }

                        }
                        else
                        {
                            receivedFlag = false;
                            j++;
                        }
                    }

                }

                if (!(receivedFlag))
                {
                    smDisc.SendDataZigBee(channelCurrent, _bProtWithCks);

                    for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                    {
                        a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                        if (a != null)
                        {
                            if (a.CommandType == (byte)0x15)
                            {
                                receivedFlag = true;
                                j = cycleDiscoveryToAcquireAllMsgs;
                            }

                        }
                        else
                        {
                            receivedFlag = false;
                            j++;
                        }
                    }

                }

                if (!(receivedFlag))
                {
                    MessageBox.Show("WARNING: Current Channel not detected", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // As with the PAN-ID, no reply leaves the channel at 0 and discovery goes on.
                    currentChannel[0] = (byte)0x00; //setto il campo a 0 se non ho risposta al comando
                }
                else
                {
                    byte[] arrayFrameLengthChannel = new byte[2];
                    arrayFrameLengthChannel[0] = a.FrameLength;
                    arrayFrameLengthChannel[1] = (byte)0x00;
                    byte[] _arrayBackResponseChannel = new byte[Convert.ToInt16(BitConverter.ToInt16(arrayFrameLengthChannel, 0))];

                    _arrayBackResponseChannel = a.RawData;

                    // The channel is byte 5 of a reply of at least 6 bytes; a shorter reply leaves
                    // it at 0.
                    if (_arrayBackResponseChannel.Length >= 6)
                        currentChannel[0] = _arrayBackResponseChannel[5];
                }

                //***************************************************************************************************
                //*******                                                                                    **********
                //***************************************************************************************************

                int levell = 0; //0 è il livello più alto ("children of the coordinator")
                // Level 0 is shown while the root itself is queried; the bar starts at 0 and is
                // set to 100 once the root's visit is done.
                varLevell = "Level " + System.Convert.ToString(levell);
                LbLevel.Text = varLevell;
                LbLevel.Refresh();
                progressBarNew.Value = 0;
                progressBarNew.Refresh();


                // The root address request is built by CreateIEEENwkAddrMessage for the zero
                // address. Its wanted reply has CommandType 0xC3, and unlike the setup steps only
                // two sends are made.
                smDisc.SendDataZigBee(CreateIEEENwkAddrMessage(tmpIEEEaddr, 1), _bProtWithCks);

                bool receiving = false;
                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.CommandType == (byte)0xC3)
                        {
                            receiving = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }
                    }
                    else
                    {
                        receiving = false;
                        j++;
                    }
                }

                if (!receiving) // --->caso 2 è quello che ricevo: Router CR (messaggio CR (OD)) seguito da un E0/E1/E2
                {
                    smDisc.SendDataZigBee(CreateIEEENwkAddrMessage(tmpIEEEaddr, 1), _bProtWithCks);

                    for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                    {
                        a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                        if (a != null)
                        {
                            if (a.CommandType == (byte)0xC3)
                            {
                                receiving = true;
                                j = cycleDiscoveryToAcquireAllMsgs;
                            }
                        }
                        else
                        {
                            receiving = false;
                            j = j + 1;
                        }
                    }

                }

                // Without a 0xC3 reply from the root, the run returns null with no message box of
                // its own, so the click handler reports an unreachable coordinator unless the run
                // was aborted.
                if (!receiving) //a questo punto non è giusto neppure ritornare un valore nullo!!! non salviamo la discovery...
                {
                    smDisc.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                    return tree;
                }

                // _arrayBackResponse2 ends up holding the root's 0xC3 reply, which is passed to
                // ChildrenVisit together with the node descriptor.
                byte[] arrayFrameLength2 = new byte[2];
                arrayFrameLength2[0] = a.FrameLength;
                arrayFrameLength2[1] = (byte)0x00;
                byte[] _arrayBackResponse2 = new byte[Convert.ToInt16(BitConverter.ToInt16(arrayFrameLength2, 0))];
                _arrayBackResponse2 = a.RawData;


                // The node descriptor request for the root wants a reply with CommandType 0xC5,
                // and at most two sends are made.
                smDisc.SendDataZigBee(CreateNodeDescMessage(tmpIEEEaddr), _bProtWithCks);

                bool receiving2 = false;
                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                {
                    a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                    if (a != null)
                    {
                        if (a.CommandType == (byte)0xC5)
                        {
                            receiving2 = true;
                            j = cycleDiscoveryToAcquireAllMsgs;
                        }
                    }
                    else
                    {
                        receiving2 = false;
                        j++;
                    }
                }

                // A second descriptor request goes out only when the first wait saw no 0xC5 frame;
                // a missing descriptor does not stop the run.
                if (!receiving2)
                {
                    smDisc.SendDataZigBee(CreateNodeDescMessage(tmpIEEEaddr), _bProtWithCks);

                    for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                    {
                        a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                        if (a != null)
                        {
                            if (a.CommandType == (byte)0xC5)
                            {
                                receiving2 = true;
                                j = cycleDiscoveryToAcquireAllMsgs;
                            }
                        }
                        else
                        {
                            receiving2 = false;
                            j = j + 1;
                        }
                    }
                }

                // If no 0xC5 reply arrives, this 18-byte zero-filled array goes to ChildrenVisit
                // in place of the descriptor.
                byte[] _arrayBackResponseNodeDesc = new byte[18];
                if (receiving2)
                {
                    _arrayBackResponseNodeDesc = a.RawData;
                }

                // The tree is created only after the root answered its address request. Its root
                // is the zero address at level 0, and the PAN-ID and channel found above are
                // stored on it for display.
                tree = new GenealogicTree(tmpIEEEaddr, 0); //questa è della global var per tenere traccia dell'intero albero. Con ricorsione sugli stack di chiamate, visito ogni nodo
                //qua setto il campo panID ad ogni albero, prendendo l'informazione sul PAN ID dal coordinator.
                tree.set_panId(panID);
                tree.set_currentChannel(currentChannel);
                // ChildrenVisit gets the shared queue; when its result is false the walk below is
                // skipped and the tree is returned as this call left it.
                bool childrenExist = ChildrenVisit(_arrayBackResponse2, _arrayBackResponseNodeDesc, tree, queue);

                progressBarNew.Value = 100;
                progressBarNew.Refresh();

                // lenghtQueueForBar is the number of queue entries in the current level and index
                // counts how many of them have been processed; at this point the entries are those
                // added during the root's visit.
                int lenghtQueueForBar = queue.Count;
                int index = 0;

                // The label moves to Level 1 before the first dequeue, because the entries queued
                // so far come from the root's visit.
                levell = levell + 1;
                varLevell = "Level " + System.Convert.ToString(levell);
                LbLevel.Text = varLevell;
                LbLevel.Refresh();

                if (childrenExist)
                {
                    do
                    {
                        // When index reaches the level size, every entry of the previous level has
                        // been taken and the queue holds only the entries added while that level
                        // was processed. Example: level 1 has 3 entries; after the third, index is
                        // 3, and if those visits queued 5 more, level 2 runs with a size of 5.
                        if (index == lenghtQueueForBar)
                        {
                            lenghtQueueForBar = queue.Count;
                            index = 0;
                            // index was just reset, so this sets the bar to 0 for the new level.
                            progressBarNew.Value = ((index * 100) / lenghtQueueForBar);
                            progressBarNew.Refresh();

                            levell = levell + 1;
                            varLevell = "Level " + System.Convert.ToString(levell);
                            LbLevel.Text = varLevell;
                            LbLevel.Refresh();
                        }

                        //preleviamo il primo dalla lista
                        QueueElement temp = (QueueElement)queue.Dequeue();
                        // The dequeued element gives the target network address for this node's
                        // two requests.
                        Nwk = temp.getAddress(); //address del target come parametro

                        // This is a console trace only; it prints the two address bytes in decimal
                        // with no separator.
                        Console.WriteLine();
                        Console.Write("----------------------------------- ");
                        Console.Write("Dequeue dell'elemento con address:  ");
                        Console.Write(Nwk[0].ToString());
                        Console.Write(Nwk[1].ToString());
                        Console.Write("----------------------------------- ");
                        Console.WriteLine();

                        // Each node gets the same two requests as the root: the 0xC3 address
                        // request, then the 0xC5 node descriptor, each with at most two sends.
                        smDisc.SendDataZigBee(CreateIEEENwkAddrMessage(Nwk, 1), _bProtWithCks);

                        bool receiving3 = false;
                        for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                        {
                            a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                            if (a != null)
                            {
                                if (a.CommandType == (byte)0xC3) //0xC3 e' l'IEEE Address Message
                                {
                                    receiving3 = true;
                                    j = cycleDiscoveryToAcquireAllMsgs;
                                }
                            }
                            else
                            {
                                receiving3 = false;
                                j++;
                            }
                        }

                        // The second send of the address request for this node gets a fresh count
                        // of empty polls.
                        if (!receiving3)
                        {
                            smDisc.SendDataZigBee(CreateIEEENwkAddrMessage(Nwk, 1), _bProtWithCks);

                            for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                            {
                                a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                                if (a != null)
                                {
                                    if (a.CommandType == (byte)0xC3)
                                    {
                                        receiving3 = true;
                                        j = cycleDiscoveryToAcquireAllMsgs;
                                    }
                                }
                                else
                                {
                                    receiving3 = false;
                                    j++;
                                }
                            }
                        }



                        // Only a node that answered the address request is visited; entries reach
                        // the queue only through ChildrenVisit, so the branch below a silent node
                        // is not walked.
                        if (receiving3)
                        {

                            byte[] arrayFrameLength3 = new byte[2];
                            arrayFrameLength3[0] = a.FrameLength;
                            arrayFrameLength3[1] = (byte)0x00;
                            byte[] _arrayBackResponse3 = new byte[Convert.ToInt16(BitConverter.ToInt16(arrayFrameLength3, 0))];
                            _arrayBackResponse3 = a.RawData;


                            // This zero-filled default is kept when no 0xC5 reply arrives, as for
                            // the root.
                            byte[] _arrayBackResponseDescNode = new byte[18];

                            //inviamo la richiesta per la decodifica del pachetto NodeDescZigBee dell'elemento letto dalla struttura queue.
                            smDisc.SendDataZigBee(CreateNodeDescMessage(Nwk), _bProtWithCks);
                        
                            bool receiving4 = false;
                            for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                            {
                                a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                                if (a != null)
                                {
                                    if (a.CommandType == (byte)0xC5)//0xC5 e' il messaggio NodeDescriptor 
                                    {
                                        receiving4 = true;
                                        j = cycleDiscoveryToAcquireAllMsgs;
                                    }
                                }
                                else
                                {
                                    receiving4 = false;
                                    j++;
                                }
                            }

                            Console.WriteLine();
                            // The descriptor request is sent a second time when the first wait
                            // ended without a 0xC5 frame.
                            if (!receiving4)
                            {
                                smDisc.SendDataZigBee(CreateNodeDescMessage(Nwk), _bProtWithCks);

                                for (int j = 0; j < cycleDiscoveryToAcquireAllMsgs; )
                                {
                                    a = (SerialFrameReceivedZigBee)discQueue.Consume(refreshTime); //consumo dalla coda dall'evento...
                                    if (a != null)
                                    {
                                        if (a.CommandType == (byte)0xC5)
                                        {
                                            receiving4 = true;
                                            j = cycleDiscoveryToAcquireAllMsgs;
                                        }
                                    }
                                    else
                                    {
                                        receiving4 = false;
                                        j = j + 1;
                                    }
                                }

                            }

                            //salvo la risposta del comando usato prima, un bel Node Descriptor arriva qua!!
                            if (receiving4)
                            {
                                // The descriptor reply replaces the zero-filled default only when
                                // a 0xC5 frame ended the wait.
                                _arrayBackResponseDescNode = a.RawData;
                            }

                            // Unlike the root call, this call passes atLeastADeviceUnknown by ref,
                            // so it can set the flag that triggers the warning after the walk; the
                            // loop ends on the queue count, not on this call's result.
                            bool childrenExist2 = ChildrenVisit(_arrayBackResponse3, _arrayBackResponseDescNode, tree, queue, ref atLeastADeviceUnknown);

                        } //chiuso if receiving3
                        else
                        {//caso di messaggio inatteso dalla mia if-
                            // A node with no 0xC3 reply after two sends is recorded under its
                            // address with the type "NOT DETECTED", and the walk moves on.
                            Console.WriteLine("Warning: Message unexpected !!!");
                            tree.addType("NOT DETECTED", Nwk);
                        }

                        // Progress is index * 100 / level size in integer arithmetic: with 3
                        // entries the bar shows 33, then 66, then 100.
                        index += 1;
                        progressBarNew.Value = ((index * 100) / lenghtQueueForBar);
                        progressBarNew.Refresh();

                        int provina = 0;
                        for (int prova = 0; prova < 5000; prova++) provina++;

                    } while (queue.Count != 0);

                    // atLeastADeviceUnknown is a field, so it keeps its value across runs; it is
                    // cleared before the box is shown so the next run starts without it.
                    if (atLeastADeviceUnknown)
                    {
                        atLeastADeviceUnknown = false;
                        MessageBox.Show("WARNING: at least a device has incomplete information \n because of it is not responding to Node Descriptor Message. \n Possible solution: \n - Increase the time for each device", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    Console.WriteLine("Number of devices not active: " + nDevicesNotActive.ToString());
                    // The walk ends when the queue is empty at the bottom of the do loop, and the
                    // full tree is returned.
                    return tree;
                }

                // This is reached when childrenExist is false, so the tree holds what the root's
                // visit added, plus its PAN-ID and channel.
                return tree; //questa istruzione mi ritorna un oggetto che è un ALBERO, in cima al quale c'è il coordinator della rete corrente. {OGGETTO SENZA ARRAY IN INPUT}.

            }


        }



    }
}
