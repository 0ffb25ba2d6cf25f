/*
 * Builds the node tree and per-node context menus for a ZigBee network view, and runs the Ping and
 * Node-Descriptor commands those menus start. ChildrenVisit and ChildrenVisit2 walk a
 * TreeNodeZigBee hierarchy, using findNode to look up each queued address, and add one coloured
 * TreeNode per child. Each child's menu click handlers read the clicked item's text to recover the
 * target address. command1 and command2 attach a FrameReceivedDiscovery handler on the serial or
 * socket manager chosen by _iConnection, send requests, and poll discQueue for replies. They
 * detach the handler before reporting to richTextBox1.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.EventArguments;
using Common.CommissioningSerialManager;
using Common.CustomQueues.ProducerConsumer.Queues;
using ZentaNex.SOURCE.CommonCommissioning;

namespace ZigBeeCommissioning
{
    public partial class NetDiscWin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds every descendant of the address at the head of inspectionQueue under the WinForms
        /// node, depth first. The shared queue must hold only the starting address. With [A, B],
        /// after A's first child c1 is enqueued the recursive call would dequeue B, not c1.
        /// </summary>
        private void ChildrenVisit(TreeNodeZigBee nodeZB, TreeNode node, Queue inspectionQueue)
        {
            // Each recursive call drains the queue before it returns, so after the foreach below
            // the count is zero. In practice the body runs once per call.
            do
            {
                // The queue is non-generic, so the cast is needed. Every element must be a
                // QueueElement.
                QueueElement tmp = (QueueElement)inspectionQueue.Dequeue();
                byte[] ancestor = tmp.getAddress();
                // The search always starts from the root nodeZB, not from the previous node.
                // findNode returns null when no node in that subtree has this address.
                TreeNodeZigBee ancestorNode = this.findNode(ancestor, nodeZB);

                // A node with an empty children list adds nothing, and the call ends there.
                foreach (TreeNodeZigBee i in ancestorNode.children)
                {
                    // prova is a field, not a local, so after the walk it holds the last node
                    // added. The label is the network address string, which the command handlers
                    // later parse back from the menu text.
                    prova = node.Nodes.Add(i.getNetAddressString());

                    // Red means not detected, light blue means router, and both unknown and any
                    // unlisted type give yellow.
                    switch (i.getType())
                    {
                        case "NOT DETECTED": prova.BackColor = System.Drawing.Color.Red;
                            break;
                        case "Router": prova.BackColor = System.Drawing.Color.LightBlue;
                            break;
                        case "End Device":
                            // An end device reporting receiver-on-when-idle as "0" is shown slate
                            // gray, and any other value gives light gray.
                            if (i.getROWI() == "0")
                                prova.BackColor = System.Drawing.Color.LightSlateGray;
                            else
                                prova.BackColor = System.Drawing.Color.LightGray;
                            break;
                        case "Unknown": prova.BackColor = System.Drawing.Color.Yellow;
                            break;
                        default: prova.BackColor = System.Drawing.Color.Yellow;
                            break;
                    }

                    // A new menu is created for each child, so no two tree nodes share one. The
                    // menu2 field is overwritten each time.
                    menu2 = new ContextMenuStrip();

                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    menuItem.Text = "------  NODE INFORMATION  ------";
                    menuItem.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    menuItem.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem2 = new ToolStripMenuItem();
                    menuItem2.Text = "Network address: " + i.getNetAddressString();
                    menuItem2.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem3 = new ToolStripMenuItem();
                    menuItem3.Text = "Type of device: " + i.getType();
                    menuItem3.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem4 = new ToolStripMenuItem();
                    menuItem4.Text = "MAC address: " + i.getMACAddressString();
                    menuItem4.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem5 = new ToolStripMenuItem();
                    menuItem5.Text = "Receiver on when idle: " + i.getROWI();
                    menuItem5.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem6 = new ToolStripMenuItem();
                    menuItem6.Text = "Father network address: " + i.getFatherAddressString();
                    menuItem6.BackColor = System.Drawing.Color.LightBlue;

                    // The header item has a Font and a colour but no Click handler. It labels the
                    // command group only.
                    ToolStripMenuItem subMenu = new ToolStripMenuItem();
                    subMenu.Text = "\n------  COMMANDS  ------";
                    subMenu.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    subMenu.BackColor = System.Drawing.Color.LightGray;
                    ToolStripMenuItem command1 = new ToolStripMenuItem();
                    // Every command text ends with the network address after a single space.
                    // command1 and command2 rely on this when they split sender.ToString().
                    command1.Text = "Ping " + i.getNetAddressString();
                    command1.BackColor = System.Drawing.Color.LightGray;
                    command1.Click += new EventHandler(this.bCommand1_Click);
                    ToolStripMenuItem command2 = new ToolStripMenuItem();
                    command2.Text = "Node-Descriptor " + i.getNetAddressString();
                    command2.BackColor = System.Drawing.Color.LightGray;
                    command2.Click += new EventHandler(this.bCommand2_Click);
                    ToolStripMenuItem command3 = new ToolStripMenuItem();
                    command3.Text = "Bind/Unbind(From-To) " + i.getNetAddressString();
                    command3.BackColor = System.Drawing.Color.LightGray;
                    command3.Click += new EventHandler(this.bCommandBindUnbind_Click);
                    ToolStripMenuItem command4 = new ToolStripMenuItem();
                    command4.Text = "BindingList " + i.getNetAddressString();
                    command4.BackColor = System.Drawing.Color.LightGray;
                    command4.Click += new EventHandler(this.bCommandBindingList_Click);
                    ToolStripMenuItem command7 = new ToolStripMenuItem();
                    command7.Text = "Bind/Unbind(Table_Entry) " + i.getNetAddressString();
                    command7.BackColor = System.Drawing.Color.LightGray;
                    command7.Click += new EventHandler(this.bCommandBindUnbindSingle_Click);
                    ToolStripMenuItem command5 = new ToolStripMenuItem();
                    command5.Text = "Active EndPoints " + i.getNetAddressString();
                    command5.BackColor = System.Drawing.Color.LightGray;
                    command5.Click += new EventHandler(this.bCommand5_Click);
                    ToolStripMenuItem command6 = new ToolStripMenuItem();
                    command6.Text = "User Descriptor " + i.getNetAddressString();
                    command6.BackColor = System.Drawing.Color.LightGray;
                    command6.Click += new EventHandler(this.bCommand6_Click);
                    ToolStripMenuItem command8 = new ToolStripMenuItem();
                    command8.Text = "PermitJoining " + i.getNetAddressString();
                    command8.BackColor = System.Drawing.Color.LightGray;
                    command8.Click += new EventHandler(this.bPermitJoining_Click);
                    ToolStripMenuItem command9 = new ToolStripMenuItem();
                    // This text also carries the MAC address after a "/", so its handler receives
                    // a different format from the others.
                    command9.Text = "LeaveRequest " + i.getNetAddressString() + "/" + i.getMACAddressString();
                    command9.BackColor = System.Drawing.Color.LightGray;
                    command9.Click += new EventHandler(this.bLeave_Click);
                    ToolStripMenuItem command10 = new ToolStripMenuItem();
                    command10.Text = "AFDirectRequest " + i.getNetAddressString();
                    command10.BackColor = System.Drawing.Color.LightGray;
                    command10.Click += new EventHandler(this.bAFDirectReq_Click);

                    // The display order differs from the variable numbering. After Node-Descriptor
                    // come Active EndPoints and User Descriptor, then the three binding commands,
                    // then PermitJoining, LeaveRequest and AFDirectRequest.
                    menu2.Items.AddRange(new ToolStripMenuItem[]{menuItem, menuItem2, 
                    menuItem3, menuItem4, menuItem5, menuItem6, subMenu, command1, command2, command5, command6, command3, 
                    command4, command7, command8, command9, command10});

                    prova.ContextMenuStrip = menu2;
                    // The child's address is enqueued so that the recursive call right below
                    // dequeues it and lists its children under prova.
                    inspectionQueue.Enqueue(new QueueElement(i.getNetAddress()));
                    // The new tree node is passed down, so grandchildren nest under their parent
                    // rather than under the original node.
                    ChildrenVisit(nodeZB, prova, inspectionQueue);
                };
            } while (inspectionQueue.Count != 0);
        }

        /// <summary>
        /// Follows the same walk, colours and menu layout as ChildrenVisit, but stores into the
        /// separate fields prova2 and menu4. The two walks therefore do not overwrite each other's
        /// last node or menu.
        /// </summary>
        private void ChildrenVisit2(TreeNodeZigBee nodeZB, TreeNode node, Queue inspectionQueue)
        {
            do
            {
                QueueElement tmp = (QueueElement)inspectionQueue.Dequeue();
                byte[] ancestor = tmp.getAddress();
                // As in ChildrenVisit, the lookup always restarts at nodeZB. The queue must start
                // with a single address for the recursion to dequeue the child it just enqueued.
                TreeNodeZigBee ancestorNode = this.findNode(ancestor, nodeZB);

                foreach (TreeNodeZigBee i in ancestorNode.children)
                {
                    prova2 = node.Nodes.Add(i.getNetAddressString());

                    switch (i.getType())
                    {
                        case "NOT DETECTED": prova2.BackColor = System.Drawing.Color.Red;
                            break;
                        case "Router": prova2.BackColor = System.Drawing.Color.LightBlue;
                            break;
                        case "End Device":
                            if (i.getROWI() == "0")
                                prova2.BackColor = System.Drawing.Color.LightSlateGray;
                            else
                                prova2.BackColor = System.Drawing.Color.LightGray;
                            break;
                        case "Unknown": prova2.BackColor = System.Drawing.Color.Yellow;
                            break;
                        default: prova2.BackColor = System.Drawing.Color.Yellow;
                            break;
                    }

                    menu4 = new ContextMenuStrip();

                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    menuItem.Text = "------  NODE INFORMATION  ------";
                    menuItem.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    menuItem.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem2 = new ToolStripMenuItem();
                    menuItem2.Text = "Network address: " + i.getNetAddressString();
                    menuItem2.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem3 = new ToolStripMenuItem();
                    menuItem3.Text = "Type of device: " + i.getType();
                    menuItem3.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem4 = new ToolStripMenuItem();
                    menuItem4.Text = "MAC address: " + i.getMACAddressString();
                    menuItem4.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem5 = new ToolStripMenuItem();
                    menuItem5.Text = "Receiver on when idle: " + i.getROWI();
                    menuItem5.BackColor = System.Drawing.Color.LightBlue;
                    ToolStripMenuItem menuItem6 = new ToolStripMenuItem();
                    menuItem6.Text = "Father network address: " + i.getFatherAddressString();
                    menuItem6.BackColor = System.Drawing.Color.LightBlue;

                    ToolStripMenuItem subMenu = new ToolStripMenuItem();
                    subMenu.Text = "\n------  COMMANDS  ------";
                    subMenu.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    subMenu.BackColor = System.Drawing.Color.LightGray;
                    ToolStripMenuItem command1 = new ToolStripMenuItem();
                    command1.Text = "Ping " + i.getNetAddressString();
                    command1.BackColor = System.Drawing.Color.LightGray;
                    command1.Click += new EventHandler(this.bCommand1_Click);
                    ToolStripMenuItem command2 = new ToolStripMenuItem();
                    command2.Text = "Node-Descriptor " + i.getNetAddressString();
                    command2.BackColor = System.Drawing.Color.LightGray;
                    command2.Click += new EventHandler(this.bCommand2_Click);
                    ToolStripMenuItem command3 = new ToolStripMenuItem();
                    command3.Text = "Bind/Unbind(From-To) " + i.getNetAddressString();
                    command3.BackColor = System.Drawing.Color.LightGray;
                    command3.Click += new EventHandler(this.bCommandBindUnbind_Click);
                    ToolStripMenuItem command4 = new ToolStripMenuItem();
                    command4.Text = "BindingList " + i.getNetAddressString();
                    command4.BackColor = System.Drawing.Color.LightGray;
                    command4.Click += new EventHandler(this.bCommandBindingList_Click);
                    ToolStripMenuItem command7 = new ToolStripMenuItem();
                    command7.Text = "Bind/Unbind(Table_Entry) " + i.getNetAddressString();
                    command7.BackColor = System.Drawing.Color.LightGray;
                    command7.Click += new EventHandler(this.bCommandBindUnbindSingle_Click);
                    ToolStripMenuItem command5 = new ToolStripMenuItem();
                    command5.Text = "Active EndPoints " + i.getNetAddressString();
                    command5.BackColor = System.Drawing.Color.LightGray;
                    command5.Click += new EventHandler(this.bCommand5_Click);
                    ToolStripMenuItem command6 = new ToolStripMenuItem();
                    command6.Text = "User Descriptor " + i.getNetAddressString();
                    command6.BackColor = System.Drawing.Color.LightGray;
                    command6.Click += new EventHandler(this.bCommand6_Click);
                    ToolStripMenuItem command8 = new ToolStripMenuItem();
                    command8.Text = "PermitJoining " + i.getNetAddressString();
                    command8.BackColor = System.Drawing.Color.LightGray;
                    command8.Click += new EventHandler(this.bPermitJoining_Click);
                    ToolStripMenuItem command9 = new ToolStripMenuItem();
                    command9.Text = "LeaveRequest " + i.getNetAddressString() + "/" + i.getMACAddressString();
                    command9.BackColor = System.Drawing.Color.LightGray;
                    command9.Click += new EventHandler(this.bLeave_Click);
                    ToolStripMenuItem command10 = new ToolStripMenuItem();
                    command10.Text = "AFDirectRequest " + i.getNetAddressString();
                    command10.BackColor = System.Drawing.Color.LightGray;
                    command10.Click += new EventHandler(this.bAFDirectReq_Click);

                    menu4.Items.AddRange(new ToolStripMenuItem[]{menuItem, menuItem2, 
                    menuItem3, menuItem4, menuItem5, menuItem6, subMenu, command1, command2, command5, command6, command3, 
                    command4, command7, command8, command9, command10});

                    prova2.ContextMenuStrip = menu4;
                    inspectionQueue.Enqueue(new QueueElement(i.getNetAddress()));
                    // It recurses into ChildrenVisit2 itself, so the whole subtree is built with
                    // the prova2 and menu4 fields.
                    ChildrenVisit2(nodeZB, prova2, inspectionQueue);
                };
            } while (inspectionQueue.Count != 0);
        }

        /// <summary>
        /// A depth-first pre-order search that returns the first node whose two-byte network
        /// address matches, or null if none does. Both arrays must have at least two bytes.
        /// </summary>
        private TreeNodeZigBee findNode(byte[] ancestorAddress, TreeNodeZigBee current)
        {
            // Only indices 0 and 1 are compared, so any bytes beyond the second are ignored.
            if ((current.netAddress[0] == ancestorAddress[0]) && (current.netAddress[1] == ancestorAddress[1]))
                return current;
            else
            {
                int i = 0;
                bool cond = true;
                TreeNodeZigBee tmp = null;
                // cond turns false as soon as a child's subtree yields a match, which stops the
                // scan of the remaining siblings.
                while (cond && i < current.children.Count)
                {
                    tmp = this.findNode(ancestorAddress, current.children[i]);
                    if (tmp != null)
                        cond = false;
                    else
                        i++;
                }
                // If current has no children, or none of them match, tmp stays null and null is
                // returned to the caller.
                return tmp;
            }
        }

        /// <summary>
        /// Offline and not in send mode, the command is only logged to listBox1 and bSendCommand is
        /// disabled, so nothing is sent. Online, it is logged, run and the button is enabled. In
        /// send mode it is run without logging, whatever offline is.
        /// </summary>
        private void bCommand1_Click(object sender, System.EventArgs e)
        {
            if (!offline && !send_command)
            {
                listBox1.Items.Add(sender.ToString());
                // ToolStripItem.ToString returns the item's Text, so this passes a string such as
                // "Ping 1A-2B".
                command1(sender.ToString());

                bSendCommand.Enabled = true;
            }

            if (offline && !send_command)
            {
                listBox1.Items.Add(sender.ToString());
                bSendCommand.Enabled = false;
            }

            if (send_command)
                command1(sender.ToString());
            
            
        }

        /// <summary>
        /// Sends the same IEEE address request four times and times each reply. It then prints
        /// per-attempt results, the received and lost counts, and the mean delay. Progress shows
        /// 25, 50, 75 and 100 before attempts one to four.
        /// </summary>
        private void command1(string aString)
        {
            progressBarNew.Value = 25;
            // Refresh repaints at once. This matters because the waits below keep this thread busy
            // until the method returns.
            progressBarNew.Refresh();
            LbLevel.Text = "First Attempt";
            LbLevel.Refresh();

            // For "Ping 1A-2B", the split on space gives "1A-2B" at index 1. Splitting that on '-'
            // and parsing each part as hex gives the bytes 0x1A and 0x2B.
            String[] netAddr = new String[2];
            netAddr = aString.Split(' ');
            string[] netAddr2 = new string[2];
            netAddr2 = netAddr[1].Split('-');
            byte[] netAddrNodeToDiscover = new byte[2];
            netAddrNodeToDiscover[0] = Convert.ToByte(netAddr2[0], 16);
            netAddrNodeToDiscover[1] = Convert.ToByte(netAddr2[1], 16);

            // The handler stays attached for all four attempts and is removed after the last one.
            // Removing with a new delegate works because delegates to the same method on the same
            // instance compare equal.
            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery += new EventHandler(smSocket_FrameReceivedDiscovery);
            
            bool cond = false;
            // Each attempt waits for at most 10 empty polls of 500 ms, so silence ends an attempt
            // after about 5 seconds.
            int max_response_attempts = 10;
            int response_timeout = 500;
            SerialFrameReceivedZigBee tmp = null;
            // count is the number of attempts that got a reply, from 0 to 4.
            int count = 0;
            int a = 0;

            // A value of 0 in _iConnection selects the serial manager, and any other value selects
            // the socket manager. The same choice is repeated for every send and every handler
            // change.
            if (_iConnection == 0)
                _smSerial.SendDataZigBee(this.CreateIEEENwkAddrMessage(netAddrNodeToDiscover, 1), _bProtWithCks);
            else
                _smSocket.SendDataZigBee(this.CreateIEEENwkAddrMessage(netAddrNodeToDiscover, 1), _bProtWithCks);
            

            // In this first attempt the clock starts after the send. In the other three it starts
            // before it.
            DateTime now = DateTime.Now;
            long first = now.Ticks;

            // i only advances when a poll times out. A frame of another command type is consumed
            // and ignored without using up a poll, so unrelated traffic can lengthen the wait.
            for (int i = 0; i < max_response_attempts; )
            {
                tmp = (SerialFrameReceivedZigBee)discQueue.Consume(response_timeout);
                
                if (tmp != null)
                {
                    // A frame of type 195 is the awaited reply. Setting i to the limit ends the
                    // loop, and count records the success.
                    if (tmp.CommandType == 195)
                    {
                        cond = true;
                        i = max_response_attempts;
                        count++;
                    }
                }
                else
                {
                    // cond is cleared only on a timeout. Because an attempt ends either on a 195
                    // frame or after the tenth timeout, cond is true exactly when a reply arrived.
                    cond = false;
                    i++;
                }
            }

            now = DateTime.Now;
            long last = now.Ticks;
            TimeSpan tot = new TimeSpan(last - first);
            // TimeSpan ticks are 100 ns units, and the value is converted to whole milliseconds.
            long time1 = (long)tot.TotalMilliseconds;


            string success = "Success";
            // A failed attempt stores 0, which later marks it as "timeout" and keeps it out of the
            // delay sum.
            if (!cond)
            {
                success = "Failed";
                time1 = 0;
            }

                 
            progressBarNew.Value = 50;
            progressBarNew.Refresh();
            LbLevel.Text = "Second Attempt";
            LbLevel.Refresh();

            now = DateTime.Now;
            // From this attempt on, the clock starts before the request is sent, so the delay
            // includes the send call.
            first = now.Ticks;
            
            if (_iConnection == 0)
                _smSerial.SendDataZigBee(this.CreateIEEENwkAddrMessage(netAddrNodeToDiscover, 1), _bProtWithCks);
            else
                _smSocket.SendDataZigBee(this.CreateIEEENwkAddrMessage(netAddrNodeToDiscover, 1), _bProtWithCks);
            

            // cond is reset so that this attempt's result does not carry over from the previous
            // one.
            cond = false;
            for (int i = 0; i < max_response_attempts; )
            {
                tmp = (SerialFrameReceivedZigBee)discQueue.Consume(response_timeout);
                if (tmp != null)
                {
                    if (tmp.CommandType == 195)
                    {
                        cond = true;
                        i = max_response_attempts;
                        count++;
                    }
                }
                else
                {
                    cond = false;
                    i++;
                }
            }

            now = DateTime.Now;
            last = now.Ticks;
            tot = new TimeSpan(last - first);
            long time2 = (long)tot.TotalMilliseconds;

            string success2 = "Success";
            if (!cond)
            {
                success2 = "Failed";
                time2 = 0;
            }

            progressBarNew.Value = 75;
            progressBarNew.Refresh();
            LbLevel.Text = "Third Attempt";
            LbLevel.Refresh();

            now = DateTime.Now;
            first = now.Ticks;

            if (_iConnection == 0)
                _smSerial.SendDataZigBee(this.CreateIEEENwkAddrMessage(netAddrNodeToDiscover, 1), _bProtWithCks);
            else
                _smSocket.SendDataZigBee(this.CreateIEEENwkAddrMessage(netAddrNodeToDiscover, 1), _bProtWithCks);
                
            cond = false;
            for (int i = 0; i < max_response_attempts; )
            {
                tmp = (SerialFrameReceivedZigBee)discQueue.Consume(response_timeout);
                if (tmp != null)
                {
                    if (tmp.CommandType == 195)
                    {
                        cond = true;
                        i = max_response_attempts;
                        count++;
                    }
                }
                else
                {
                    cond = false;
                    i++;
                }
            }

            now = DateTime.Now;
            last = now.Ticks;
            tot = new TimeSpan(last - first);
            long time3 = (long)tot.TotalMilliseconds;

            string success3 = "Success";
            if (!cond)
            {
                success3 = "Failed";
                time3 = 0;
            }

            progressBarNew.Value = 100;
            progressBarNew.Refresh();
            LbLevel.Text = "Fourth Attempt";
            LbLevel.Refresh();

            now = DateTime.Now;
            first = now.Ticks;

            if (_iConnection == 0)
                _smSerial.SendDataZigBee(this.CreateIEEENwkAddrMessage(netAddrNodeToDiscover, 1), _bProtWithCks);
            else
                _smSocket.SendDataZigBee(this.CreateIEEENwkAddrMessage(netAddrNodeToDiscover, 1), _bProtWithCks);
                

            cond = false;
            for (int i = 0; i < max_response_attempts; )
            {
                tmp = (SerialFrameReceivedZigBee)discQueue.Consume(response_timeout);
                if (tmp != null)
                {
                    if (tmp.CommandType == 195)
                    {
                        cond = true;
                        i = max_response_attempts;
                        count++;
                    }
                }
                else
                {
                    cond = false;
                    i++;
                }
            }

            now = DateTime.Now;
            last = now.Ticks;
            tot = new TimeSpan(last - first);
            long time4 = (long)tot.TotalMilliseconds;

            string success4 = "Success";
            if (!cond)
            {
                success4 = "Failed";
                time4 = 0;
            }

            // The handler is detached only after all four attempts, so replies arriving between
            // attempts still go through it.
            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
            

            // The lost count is 4 minus the received count. For example, two replies give Received
            // = 2 and Lost = 2.
            a = 4 - count;
            string m;
            // A non-zero time exists only when some attempt succeeded, and each success also
            // incremented count. So count is at least 1 in this branch and the division below has
            // a non-zero divisor.
            if ((time1 != 0) || (time2 != 0) || (time3 != 0) || (time4 != 0)) //stampo il valore medio
            {
                // The sum and count are integers, so the division truncates before the float
                // conversion. For example, 121 + 0 + 90 + 0 over 2 gives 105.
                float med = (time1 + time2 + time3 + time4) / count;
                m = med.ToString();
            }
            else
                m = "Device doesn't respond";

            // A zero time is shown as "timeout" in the report, matching the Failed result set
            // above.
            string t1;
            if (time1 == 0)
                t1 = "timeout";
            else t1 = time1.ToString();

            string t2;
            if (time2 == 0)
                t2 = "timeout";
            else t2 = time2.ToString();

            string t3;
            if (time3 == 0)
                t3 = "timeout";
            else t3 = time3.ToString();

            string t4;
            if (time4 == 0)
                t4 = "timeout";
            else t4 = time4.ToString();

            // The report is appended, so earlier command output stays in richTextBox1. netAddr[1]
            // is the address text exactly as it appeared in the menu item.
            richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nPing to " + netAddr[1] + " " +
                "with an IEEE Addr request\n\n" + "First attempt: Result=" + success + ", Delay=" + t1 +
                "\nSecond attempt: Result=" + success2 + ", Delay=" + t2 + "\nThird attempt: Result=" + success3 +
                ", Delay=" + t3 + "\nFourth attempt: Result=" + success4 + ", Delay=" + t4 + "\n\nStatistics:\nPackets: Trasmitted = 4" +
                ", Received = " + count + ", Lost = " + a.ToString() + "\nDelay mean = " + m);

            // The progress bar and label are cleared so the next command starts from an empty
            // display.
            progressBarNew.Value = 0;
            progressBarNew.Refresh();
            LbLevel.Text = "";
            LbLevel.Refresh();
        }

        /// <summary>
        /// Uses the same offline and send_command branching as bCommand1_Click, but runs the
        /// Node-Descriptor command.
        /// </summary>
        private void bCommand2_Click(object sender, System.EventArgs e)
        {
            if (!offline && !send_command)
            {
                listBox1.Items.Add(sender.ToString());
                command2(sender.ToString());

                bSendCommand.Enabled = true;
            }

            if (offline && !send_command)
            {
                listBox1.Items.Add(sender.ToString());
                bSendCommand.Enabled = false;
            }

            if (send_command)
                command2(sender.ToString());

            
        }

        /// <summary>
        /// Requests the node descriptor of the address parsed from the menu text, sending up to two
        /// times. It decodes the reply's type, band and capability bits into the report, or shows a
        /// warning if no reply arrived.
        /// </summary>
        private void command2(string aString)
        {
            String[] netAddr = new String[2];
            // The label starts "Node-Descriptor ", whose hyphen comes before the first space.
            // Index 1 is therefore still the "XX-YY" address.
            netAddr = aString.Split(' ');
            string[] netAddr2 = new string[2];
            netAddr2 = netAddr[1].Split('-');
            byte[] netAddrNodeToDiscover = new byte[2];
            netAddrNodeToDiscover[0] = Convert.ToByte(netAddr2[0], 16);
            netAddrNodeToDiscover[1] = Convert.ToByte(netAddr2[1], 16);

            // The handler must be removed on both exit paths below, the early return on failure
            // and the normal path before decoding.
            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery += new EventHandler(smSocket_FrameReceivedDiscovery);
            
            
            bool cond = false;
            int max_response_attempts = 10;
            int response_timeout = 500;
            SerialFrameReceivedZigBee tmp = null;

            progressBarNew.Value = 25;
            progressBarNew.Refresh();
            LbLevel.Text = "Attempt to contact device";
            LbLevel.Refresh();

            if (_iConnection == 0)
                _smSerial.SendDataZigBee(this.CreateNodeDescMessage(netAddrNodeToDiscover), _bProtWithCks);
            else
                _smSocket.SendDataZigBee(this.CreateNodeDescMessage(netAddrNodeToDiscover), _bProtWithCks);
                
            // Each poll that returns a frame counts as a reply only if its type is 197. Other
            // frames are dropped without using up a poll, and empty polls count toward the limit
            // of 10.
            for (int i = 0; i < max_response_attempts; )
            {
                tmp = (SerialFrameReceivedZigBee)discQueue.Consume(response_timeout);
                progressBarNew.Value = 50;
                progressBarNew.Refresh();
                LbLevel.Text = "Attempt to contact device";
                LbLevel.Refresh();

                if (tmp != null)
                {
                    if (tmp.CommandType == 197)
                    {
                        cond = true;
                        i = max_response_attempts;
                    }
                }
                else
                {
                    cond = false;
                    i++;
                }
            }
            // The request is sent a second time only if the first round got no 197 frame. A
            // first-round success skips straight to decoding.
            if (!cond)
            {
                progressBarNew.Value = 65;
                progressBarNew.Refresh();
                LbLevel.Text = "Attempt to contact device";
                LbLevel.Refresh();

                if (_iConnection == 0)
                    _smSerial.SendDataZigBee(this.CreateNodeDescMessage(netAddrNodeToDiscover), _bProtWithCks);
                else
                    _smSocket.SendDataZigBee(this.CreateNodeDescMessage(netAddrNodeToDiscover), _bProtWithCks);
                
                for (int i = 0; i < max_response_attempts; )
                {
                    tmp = (SerialFrameReceivedZigBee)discQueue.Consume(response_timeout);
                    progressBarNew.Value = 85;
                    progressBarNew.Refresh();
                    LbLevel.Text = "Attempt to contact device";
                    LbLevel.Refresh();

                    if (tmp != null)
                    {
                        if (tmp.CommandType == 197)
                        {
                            cond = true;
                            i = max_response_attempts;
                        }
                    }
                    else
                    {
                        cond = false;
                        i++;
                    }
                }
            }
            progressBarNew.Value = 100;
            progressBarNew.Refresh();
            LbLevel.Text = "Attempt to contact device";
            LbLevel.Refresh();

            // With no reply after both rounds, a modal warning is shown and logged, the display is
            // reset and the handler detached. The method returns before any decoding.
            if (!cond)
            {
                MessageBox.Show("WARNING: the device is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nNode-Descriptor to " + netAddr[1] +
                "\n\nWarning! Device doesn't respond" + "\n\nControl the NET topology ");

                progressBarNew.Value = 0;
                progressBarNew.Refresh();
                LbLevel.Text = "";
                LbLevel.Refresh();
                if (_iConnection == 0)
                    _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                else
                    _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
                return;
            }

            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
            

            // When cond is true, the last poll was the 197 frame that ended the loop, so tmp is
            // that reply. The allocated 18-byte array is replaced by RawData, which must hold at
            // least 18 bytes because indices 5 to 17 are read.
            byte[] prova = new byte[18];
            prova = tmp.RawData;
            byte[] prova1 = new byte[13];

            // The 13 bytes starting at offset 5 are taken as the descriptor. Byte 5 becomes bit
            // positions 0 to 7, byte 6 becomes 8 to 15, and so on.
            for (int i2 = 0; i2 < 13; i2++)
                prova1[i2] = prova[5 + i2];

            // BitArray numbers bits from the least significant bit of byte 0. Get(0) is therefore
            // bit 0 of the first descriptor byte.
            BitArray myBitArray = new BitArray(prova1);

            string s0 = Convert.ToString(Convert.ToInt16(myBitArray.Get(0)));
            string s1 = Convert.ToString(Convert.ToInt16(myBitArray.Get(1)));
            string s2 = Convert.ToString(Convert.ToInt16(myBitArray.Get(2)));
            // Bits 2, 1 and 0 are joined most significant first. For a first byte of 0x01 this
            // gives "001", which is Router, and values 3 to 7 give UNKNOWN.
            string logical = s2 + s1 + s0;
            switch (logical)
            {
                case "000": logical = "Coordinator"; break;
                case "001": logical = "Router"; break;
                case "010": logical = "End Device"; break;
                default: logical = "UNKNOWN"; break;
            }

            string b11 = Convert.ToString(Convert.ToInt16(myBitArray.Get(11)));
            string b12 = Convert.ToString(Convert.ToInt16(myBitArray.Get(12)));
            string b13 = Convert.ToString(Convert.ToInt16(myBitArray.Get(13)));
            string b14 = Convert.ToString(Convert.ToInt16(myBitArray.Get(14)));
            string b15 = Convert.ToString(Convert.ToInt16(myBitArray.Get(15)));
            // Bits 11 to 15 are the top five bits of the second descriptor byte, joined from bit
            // 15 down. A byte of 0x40 sets only bit 14, giving "01000" and the 2400 MHz band, and
            // any combination outside the three cases gives UNKNOWN.
            string freq = b15 + b14 + b13 + b12 + b11;
            switch (freq)
            {
                case "00001": freq = "868 - 868.6 MHz"; break;
                case "00100": freq = "902 - 928 MHz"; break;
                case "01000": freq = "2400 - 2483.5 MHz"; break;
                default: freq = "UNKNOWN"; break;
            }

            // These are the low four bits of the third descriptor byte. For 0x0E, bits 17, 18 and
            // 19 are set, which reports FFD, mains power and receiver on when idle "1", but not
            // the PAN coordinator capability.
            bool b16 = myBitArray.Get(16);
            bool b17 = myBitArray.Get(17);
            bool b18 = myBitArray.Get(18);
            bool b19 = myBitArray.Get(19);

            string apany, dev, mains, rw;
            if (b16 == true)
                apany = "this node is capable of becoming a PAN coordinator";
            else
                apany = "this node is not capable of becoming a PAN coordinator";
            if (b17 == true)
                dev = "FFD";
            else
                dev = "RFD";
            if (b18 == true)
                mains = "mains power";
            else
                mains = "not mains power";
            // The flag is printed as "1" or "0", matching how getROWI values are shown and
            // compared in the tree colouring.
            if (b19 == true)
                rw = "1";
            else
                rw = "0";

            richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nNode-Descriptor to " + netAddr[1] +
                "\n\nLogical type: " + logical + "\nFrequency band: " + freq + "\nAlternate PAN Coordinator: " + apany + "\nDevice type: " + dev +
                "\nPower source: " + mains + "\nReceiver on when idle: " + rw);
         
            // The progress display is cleared only on this success path. The failure path clears
            // it before its return.
            progressBarNew.Value = 0;
            progressBarNew.Refresh();
            LbLevel.Text = "";
            LbLevel.Refresh();
        }
    }
}
