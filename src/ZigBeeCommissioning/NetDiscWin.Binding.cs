/*
 * Lets the user bind or unbind clusters between ZigBee endpoints from the network discovery
 * window. A button click opens a two-sided or a single binding dialog and disables the window's
 * other controls until that dialog closes. It then fills the dialog with a tree built from the
 * device's active endpoint list and each endpoint's simple descriptor. Each of those is fetched by
 * sending a request through the serial or socket manager, chosen by _iConnection, and polling the
 * shared discQueue for a matching response, with one resend. When the dialog raises its request
 * event, the source IEEE address is resolved, the bind or unbind command is sent, and the result
 * is logged. side_binding decides whether the next click fills the source (0) or destination (1)
 * side.
 */
#define DEBUG
using System;
using System.Windows.Forms;
using Common.CommissioningSerialManager;
using ZentaNex;
using Common.CommissioningConstants;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.EventArguments;
using Common;
using System.Text;
using System.Drawing;

namespace ZigBeeCommissioning
{
    public partial class NetDiscWin : Form
    {
        #region Bind/Unbind Procedure

        /// <summary>
        /// The Bind/Unbind between cluster of couple EndPoints
        /// </summary>
        /// <param name="sender">System.object</param>
        /// <param name="e">System.EventArgs</param>
        private void bCommandBindUnbind_Click(object sender, EventArgs e)
        {

            // Only one dialog instance exists at a time. It is created and wired up here on first
            // use. The close handler sets the field back to null, so the next click builds a fresh
            // dialog and subscribes to its events again.
            if (_bindingForm == null)
            {
                // A new dialog always starts by filling its source side.
                side_binding = 0;

                _bindingForm = new BindingForm();
                _bindingForm.Closed += new EventHandler(_bindingForm_BindingFormClosed);

                _bindingForm.ClearedSource += new EventHandler(_bindingForm_ClearedSource);
                _bindingForm.ClearedDestination += new EventHandler(_bindingForm_ClearedDestination);
                _bindingForm.BindingUnbindingRequest += new EventHandler(_bindingForm_BindingUnbindingRequest);
            }


            // The window's controls stay disabled while the dialog is open. They come back through
            // the dialog's close handler or through the offline branch below. bGraph stays
            // disabled and hidden in every path.
            bStart.Enabled = false;
            bSave.Enabled = false;
            bCloseNetDiscWin.Enabled = false;
            bLoad.Enabled = false;
            bGraph.Enabled = false;
            bGraph.Visible = false;
            bSaveLog.Enabled = false;
            bLoadLog.Enabled = false;
            bClearLog.Enabled = false;
            bSaveCommand.Enabled = false;
            bLoadCommand.Enabled = false;
            bSendCommand.Enabled = false;
            bClearCommand.Enabled = false;


            textBoxTime.Enabled = false;
            checkBox1.Enabled = false;

            // Descriptors are fetched from the device only when the window is online and
            // send_command is clear.
            if (!offline && !send_command)
            {
                TreeNode tNode = null;
                string[] s = new string[2];
                string[] s2;
                byte[] bytee;
                string destination;

                // The second space-separated token of the sender's text must be two hex bytes
                // joined by a dash, such as "1A-2B". Convert.ToByte with base 16 throws
                // FormatException on non-hex text, and a missing token or dash throws
                // IndexOutOfRangeException.
                s = sender.ToString().Split(' ');
                s2 = new string[2];
                s2 = s[1].Split('-');
                bytee = new byte[2];
                bytee[0] = Convert.ToByte(s2[0], 16);
                bytee[1] = Convert.ToByte(s2[1], 16);
                // ByteArrayToString writes lowercase hex with no separator, so "1A-2B" becomes the
                // destination string "1a2b".
                destination = ByteArrayToString(bytee);

                // On the source side, descriptors are built with isIN false. Only a non-null tree
                // flips side_binding to 1, so the next click fills the destination. A failed fetch
                // leaves the side unchanged, so the same side can be retried.
                if (this.GetSideBinding() == 0)
                {
                    tNode = BuildSimpleDescriptor(sender.ToString(), false);
                    if (tNode != null)
                    {
                        _bindingForm.SetSimpleDescriptorSource(tNode, destination, this.applicationProfileIdentifier_source);
                        side_binding = 1;
                    }
                }
                else
                {
                    // On the destination side, isIN is true, which swaps the cluster colours and
                    // stores the destination profile identifier. Success flips the side back to
                    // source.
                    tNode = BuildSimpleDescriptor(sender.ToString(), true);
                    if (tNode != null)
                    {
                        _bindingForm.SetSimpleDescriptorDestination(tNode, destination, applicationProfileIdentifier_destination);
                        side_binding = 0;
                    }
                }

                // Show is modeless and returns at once. TopMost keeps the dialog above the
                // discovery window while the user works with it.
                _bindingForm.TopMost = true;
                _bindingForm.Show();
            }

            // When offline, no device query is attempted. The controls disabled above are restored
            // here because no dialog close will do it. The dialog object itself, if just created,
            // stays in _bindingForm.
            if (offline && !send_command)
            {
                MessageBox.Show("Bind/Unbind not Allowed offline", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bStart.Enabled = true;
                bSave.Enabled = true;
                bCloseNetDiscWin.Enabled = true;
                bLoad.Enabled = true;
                bGraph.Enabled = false;
                bGraph.Visible = false;
                bSaveLog.Enabled = true;
                bLoadLog.Enabled = true;
                bClearLog.Enabled = true;
                bSaveCommand.Enabled = true;
                bLoadCommand.Enabled = true;
                bSendCommand.Enabled = true;
                bClearCommand.Enabled = true;
                textBoxTime.Enabled = true;
                checkBox1.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// Clearing the reference lets the next click create a new dialog, and the controls
        /// disabled on open are restored.
        /// </summary>
        private void _bindingForm_BindingFormClosed(object sender, EventArgs e)
        {
            _bindingForm = null;

            bStart.Enabled = true;
            bSave.Enabled = true;
            bCloseNetDiscWin.Enabled = true;
            bLoad.Enabled = true;
            bGraph.Enabled = false;
            bGraph.Visible = false;
            bSaveLog.Enabled = true;
            bLoadLog.Enabled = true;
            bClearLog.Enabled = true;
            bSaveCommand.Enabled = true;
            bLoadCommand.Enabled = true;
            bSendCommand.Enabled = true;
            bClearCommand.Enabled = true;
            textBoxTime.Enabled = true;
            checkBox1.Enabled = true;
        }

        /// <summary>
        /// Clearing the source in the dialog sends the next endpoint click back to the source side.
        /// </summary>
        private void _bindingForm_ClearedSource(object sender, EventArgs e)
        {
            side_binding = 0;
        }

        /// <summary>
        /// Clearing the destination sends the next endpoint click to the destination side, with the
        /// source kept.
        /// </summary>
        private void _bindingForm_ClearedDestination(object sender, EventArgs e)
        {
            side_binding = 1;
        }

        private void _bindingForm_BindingUnbindingRequest(object sender, EventArgs e)
        {
            // The dialog must raise this event with a BindingUnbindingRequestEvent. Any other
            // EventArgs type throws InvalidCastException here.
            BindingUnbindingRequestEvent bindingEvent = (BindingUnbindingRequestEvent)e;

            string srcNwkAddr = bindingEvent.SrcNwkAddr;
            string sEPSource = bindingEvent.EPSource;
            string sCluster = bindingEvent.Cluster;
            string dstAddr = bindingEvent.DstNwkAddr;
            string sEPDestination = bindingEvent.EPDestination;
            string sDstAddrMode = bindingEvent.DstAddrMode;
            string sGrpAddr = bindingEvent.GrpAddr;
            bool bisBind = bindingEvent.ISBind;

            // Unlike the single-form path, this request also carries a group address.
            this.commandBindingUnbindingRequestManagement(srcNwkAddr, sEPSource, sCluster, dstAddr, sEPDestination, sDstAddrMode, sGrpAddr, bisBind);
        }

        /// <summary>
        /// Same open, disable and fetch flow as the two-sided dialog, but only a source side is
        /// filled. side_binding is neither read nor changed here.
        /// </summary>
        private void bCommandBindUnbindSingle_Click(object sender, EventArgs e)
        {
            // Created lazily once per open and set back to null when closed, so the handlers are
            // subscribed only once per dialog instance.
            if (_bindingSingleForm == null)
            {
                _bindingSingleForm = new BindingSingleForm();
                _bindingSingleForm.Closed += new EventHandler(_bindingSingleForm_BindingFormClosed);

                _bindingSingleForm.BindingUnbindingRequest += new EventHandler(_bindingSingleForm_BindingUnbindingRequest);
            }

            bStart.Enabled = false;
            bSave.Enabled = false;
            bCloseNetDiscWin.Enabled = false;
            bLoad.Enabled = false;
            bGraph.Enabled = false;
            bGraph.Visible = false;
            bSaveLog.Enabled = false;
            bLoadLog.Enabled = false;
            bClearLog.Enabled = false;
            bSaveCommand.Enabled = false;
            bLoadCommand.Enabled = false;
            bSendCommand.Enabled = false;
            bClearCommand.Enabled = false;
            textBoxTime.Enabled = false;
            checkBox1.Enabled = false;

            if (!offline && !send_command)
            {
                TreeNode tNode = null;
                string[] s = new string[2];
                string[] s2;
                byte[] bytee;
                string destination;

                // Parses the same "xx-yy" token as the two-sided handler, with the same exceptions
                // on malformed text.
                s = sender.ToString().Split(' ');
                s2 = new string[2];
                s2 = s[1].Split('-');
                bytee = new byte[2];
                bytee[0] = Convert.ToByte(s2[0], 16);
                bytee[1] = Convert.ToByte(s2[1], 16);
                destination = ByteArrayToString(bytee);


                // The single dialog is always filled as a source (isIN false), which also
                // refreshes applicationProfileIdentifier_source.
                tNode = BuildSimpleDescriptor(sender.ToString(), false);
                if (tNode != null)
                {
                    _bindingSingleForm.SetSimpleDescriptorSource(tNode, destination, this.applicationProfileIdentifier_source);

                }

                _bindingSingleForm.TopMost = true;
                _bindingSingleForm.Show();
            }

            // The offline branch restores every control disabled above, since no dialog close will
            // follow.
            if (offline && !send_command)
            {
                MessageBox.Show("Bind/Unbind not Allowed offline", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bStart.Enabled = true;
                bSave.Enabled = true;
                bCloseNetDiscWin.Enabled = true;
                bLoad.Enabled = true;
                bGraph.Enabled = false;
                bGraph.Visible = false;
                bSaveLog.Enabled = true;
                bLoadLog.Enabled = true;
                bClearLog.Enabled = true;
                bSaveCommand.Enabled = true;
                bLoadCommand.Enabled = true;
                bClearCommand.Enabled = true;
                bSendCommand.Enabled = true;
                textBoxTime.Enabled = true;
                checkBox1.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// Drops the single dialog and re-enables the window's controls, leaving bGraph disabled
        /// and hidden.
        /// </summary>
        private void _bindingSingleForm_BindingFormClosed(object sender, EventArgs e)
        {
            _bindingSingleForm = null;

            bStart.Enabled = true;
            bSave.Enabled = true;
            bCloseNetDiscWin.Enabled = true;
            bLoad.Enabled = true;
            bGraph.Enabled = false;
            bGraph.Visible = false;
            bSaveLog.Enabled = true;
            bLoadLog.Enabled = true;
            bClearLog.Enabled = true;
            bSaveCommand.Enabled = true;
            bLoadCommand.Enabled = true;
            bSendCommand.Enabled = true;
            bClearCommand.Enabled = true;
            textBoxTime.Enabled = true;
            checkBox1.Enabled = true;
        }

        private void _bindingSingleForm_BindingUnbindingRequest(object sender, EventArgs e)
        {
            // Casts to BindingUnbindingSingleRequestEvent. This event has no group address;
            // DstAddr is used as given, for either address mode.
            BindingUnbindingSingleRequestEvent bindingEvent = (BindingUnbindingSingleRequestEvent)e;

            string srcNwkAddr = bindingEvent.SrcNwkAddr;
            string sEPSource = bindingEvent.EPSource;
            string sCluster = bindingEvent.Cluster;
            string dstAddr = bindingEvent.DstAddr;
            string sEPDestination = bindingEvent.EPDestination;
            string sDstAddrMode = bindingEvent.DstAddrMode;
            bool bisBind = bindingEvent.ISBind;

            this.commandBindingUnbindingSingleRequestManagement(srcNwkAddr, sEPSource, sCluster, dstAddr, sEPDestination, sDstAddrMode, bisBind);
        }

        #endregion

        #region Commmand Send

        /// <summary>
        /// Converts the dialog's hex strings to bytes and asks the source device for its IEEE
        /// address. It then sends the bind or unbind command and writes the outcome to listBox1,
        /// richTextBox1 and the progress bar. Any non-hex or odd-length input throws from the
        /// conversions before anything is sent.
        /// </summary>
        private void commandBindingUnbindingSingleRequestManagement(string srcNwkAddr, string sEPSource, string sCluster, string dstAddr, string sEPDestination, string sDstAddrMode, bool bisBind)
        {
            byte[] u16SourceNetworkAddress = new byte[2];
            byte ieeeAddress = 0x00;
            byte[] u16ClusterId = new byte[2];
            byte[] ieeeAddressDestination = null;
            byte ieeeAddressDestinationEndPoint = 0x00;
            byte dstAddrMode = 0x00;
            int dstAddrModeLength = 0;

            u16SourceNetworkAddress = StringToByteArray(srcNwkAddr);
            ieeeAddress = Convert.ToByte(sEPSource, 16);
            u16ClusterId = StringToByteArray(sCluster);
            dstAddrMode = Convert.ToByte(sDstAddrMode, 16);
            // Destination address mode 0x01 fixes the destination endpoint byte to 0xFF and
            // ignores sEPDestination, which may then be empty. Any other mode parses
            // sEPDestination as a hex byte.
            if (dstAddrMode == 0x01)
            {
                dstAddrModeLength = 2;
                ieeeAddressDestinationEndPoint = 0xFF;
            }
            else
            {
                dstAddrModeLength = 8;
                ieeeAddressDestinationEndPoint = Convert.ToByte(sEPDestination, 16);
            }

            ieeeAddressDestination = new byte[dstAddrModeLength];
            // The array sized by dstAddrModeLength is replaced by the conversion result. The bytes
            // sent therefore follow dstAddr's length: 16 hex characters give 8 bytes, 4 give 2.
            ieeeAddressDestination = StringToByteArray(dstAddr);

            RetCode eRetCode = RetCode.SUCCESS;

            string output = "";

            #region << Get the source IEEE address >>

            byte[] ieeeaddress = new byte[8];
            string addressIEEE = "";

            string command;
            string destination;

            string source_reverse;
            string destination_reverse;

            byte[] u16ClusterId_reverse = new byte[2];

            // Cluster id
            u16ClusterId_reverse[0] = u16ClusterId[1];
            // The cluster bytes are swapped only for display. For example, sCluster "0600" gives
            // {0x06, 0x00}, which is shown as "0006". The unswapped array is the one sent.
            u16ClusterId_reverse[1] = u16ClusterId[0];

            string clusterId;
            clusterId = ByteArrayToString(u16ClusterId_reverse);

            // Only RetCode.ERROR aborts here. Any other code returned by the IEEE address request
            // lets the command go ahead with whatever ieeeaddress then holds.
            if ((eRetCode = commandIEEEAddrRequest_Jalvemex(u16SourceNetworkAddress, ref ieeeaddress)) == RetCode.ERROR)
            {
                MessageBox.Show("WARNING: Get Source IEEEAddress Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                progressBarNew.Value = 0;
                progressBarNew.Refresh();
                LbLevel.Refresh();
                return;
            }

            // addressIEEE keeps the bytes in received order for the command line. source_reverse
            // flips them for the human-readable log.
            addressIEEE = ByteArrayToString(ieeeaddress);

            source_reverse = ByteArrayToString(ReverseByteArray(ieeeaddress));

            destination = ByteArrayToString(ieeeAddressDestination);

            destination_reverse = ByteArrayToString(ReverseByteArray(ieeeAddressDestination));

            #endregion

            if (bisBind)
                output = "Bind ";
            else
                output = "Unbind ";

            // Builds one line such as "Bind <ieee> <ep> <cluster> <mode> <dst> <dstEp>" in
            // listBox1. It is added before sending, so failed attempts also appear there.
            command = output + addressIEEE + " " + sEPSource + " " + clusterId + " " + sDstAddrMode + " " + destination + " " + sEPDestination;

            listBox1.Items.Add(command);

            // The resolved source IEEE address, not the network address, is passed as the source
            // of the bind or unbind command.
            eRetCode = commandBindingUnbindingRequest(ieeeaddress, ieeeAddress, u16ClusterId, ieeeAddressDestination, ieeeAddressDestinationEndPoint, dstAddrMode, ieeeAddressDestination, bisBind);

            // Any non-SUCCESS result resets the progress bar and logs the enum name of the code as
            // the error status.
            if (eRetCode != RetCode.SUCCESS)
            {
                MessageBox.Show("WARNING: " + output + " Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                progressBarNew.Value = 0;
                progressBarNew.Refresh();
                LbLevel.Refresh();
                richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\n" + output + ":\nSource MAC Addr: " + source_reverse + "\nSource EndPoint: " + sEPSource + "\nClusterId: " + sCluster + "\nDstAddrMode: " + sDstAddrMode + "\nDestinatio Addr: " + destination_reverse + "\nDestination EndPoint: " + sEPDestination + "\nStatus ERROR: " + Convert.ToString(eRetCode)); ;
            }
            else
            {
                // On success, the bar goes to 100 and the label shows "Bind OK" or "Unbind OK".
                progressBarNew.Value = 100;
                progressBarNew.Refresh();
                LbLevel.Text = output + " OK";
                LbLevel.Refresh();

                richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\n" + output + ":\nSource MAC Addr: " + source_reverse + "\nSource EndPoint: " + sEPSource + "\nClusterId: " + sCluster + "\nDstAddrMode: " + sDstAddrMode + "\nDestinatio Addr: " + destination_reverse + "\nDestination EndPoint: " + sEPDestination + "\nStatus: SUCCESS");
            }
        }

        /// <summary>
        /// Reads two hex characters per byte, so "1a2b" gives {0x1A, 0x2B} and an empty string
        /// gives an empty array. An odd length makes the last Substring throw
        /// ArgumentOutOfRangeException, and null throws NullReferenceException.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            int lung = hex.Length;

            byte[] bytez = new byte[lung / 2];


            for (int i = 0; i < lung; i += 2)
            {
                bytez[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytez;
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits with no separator, so {0x1A, 0x2B} gives
        /// "1a2b". Every exception, including a null array, is caught and yields an empty string.
        /// This is what lets the null endpoint list at the log line in BuildSimpleDescriptor print
        /// as nothing.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            try
            {
                StringBuilder hex = new StringBuilder(ba.Length * 2);
                foreach (byte b in ba)
                    hex.AppendFormat("{0:x2}", b);
                return hex.ToString();
            }
            catch (Exception exxc)
            {
                return "";
            }
        }

        /*!
        @brief Metodo per l'inversione di una stringa
        @param s [IN] stringa input
        @return stringa di output invertita
        */
        public static string ReverseString(string s)
        {
            // Reverses character by character, so "1a2b" becomes "b2a1", not the byte-wise "2b1a".
            // Byte order is reversed with ReverseByteArray instead.
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /*!
        @brief Metodo per la conversione di un array di bytes in un array di bytes invertito
        @param b_array [IN] array input
        @return array di output invertito
        */
        public static byte[] ReverseByteArray(byte[] b_array)
        {
            // Returns a new array and leaves the input untouched; {0x1A, 0x2B, 0x3C} gives {0x3C,
            // 0x2B, 0x1A}. A null input throws NullReferenceException.
            int lung = b_array.Length;
            byte[] bytez = new byte[lung];

            for (int i = 0; i < b_array.Length; i++)
            {
                bytez[i] = b_array[lung-1-i];
            }

            return bytez;
        }

        #endregion //! commands Management

        #region SimpleDescriptor Tree

        /// <summary>
        /// Builds a "Simple Descriptor" tree with one node per active endpoint and one child per
        /// input or output cluster. It returns null, after warning the user, if any endpoint's
        /// descriptor could not be read. isIN selects which side's colours and profile identifier
        /// field are set.
        /// </summary>
        private TreeNode BuildSimpleDescriptor(string aString, bool isIN)
        {
            byte[] endPointList = null;
            int endPointCount = 0;
            byte[][] simpleDescriptors = null;
            int k = 0;
            byte[] simplDescr = null;
            RetCode eRetCode = RetCode.SUCCESS;
            string[] tmpString = new string[2];

            // The return code is only logged, not acted on. A failed request leaves endPointList
            // null, which the null check further down turns into a warning and a null result.
            eRetCode = GetActivePointList(ref endPointList, aString);

            tmpString = aString.Split(' ');

            richTextBox1.AppendText("\n\n-------TIME: " + DateTime.Now.ToLongTimeString() + "-------\nActive EndPoint " + tmpString[1] + ":\n" + ByteArrayToString(endPointList) + "\nStatus: " + Convert.ToString(eRetCode));

            // Descriptors are fetched one endpoint at a time, each with its own request. The loop
            // stops at the first endpoint that returns nothing, which leaves that slot and all
            // later ones null. An empty list gives an empty array and a tree with no endpoint
            // nodes.
            if (endPointList != null)
            {
                endPointCount = endPointList.Length;
                simpleDescriptors = new byte[endPointCount][];

                for (k = 0; k < endPointList.Length; k++)
                {
                    // simplDescr is reset before every call because Get_EPSimpleDescriptor assigns
                    // it only on success. Without the reset, a failed fetch would reuse the
                    // previous endpoint's bytes.
                    simplDescr = null;
                    Get_EPSimpleDescriptor(ref simplDescr, aString, endPointList[k]);
                    if (simplDescr == null)
                        break;

                    simpleDescriptors[k] = new byte[simplDescr.Length];
                    for (int j = 0; j < simplDescr.Length; j++)
                    {
                        simpleDescriptors[k][j] = simplDescr[j];
                    }
                }
            }

            SimpleDescriptor simpleDescriptor = new SimpleDescriptor("Simple Descriptor", 0);
            TreeNode rootNode = new TreeNode(simpleDescriptor.NAME);

            // No descriptor array means the active endpoint list was never received.
            if (simpleDescriptors == null)
            {
                MessageBox.Show("Incomplete information from device\nCheck the module and try again!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            for (k = 0; k < simpleDescriptors.Length; k++)
            {
                // A null slot marks the endpoint where fetching stopped. Endpoint nodes already
                // added are discarded with rootNode, so the caller gets null.
                if (simpleDescriptors[k] == null)
                {
                    MessageBox.Show("Incomplete information from device\nCheck the module and try again!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rootNode = null;
                    break;
                }

                TreeNodeEndPoint endPoint = new TreeNodeEndPoint("EndPoint: ", simpleDescriptors[k]);
                // TreeNodeEndPoint parses the raw descriptor bytes. The endpoint number is shown
                // in hex, so endpoint 10 appears as "EndPoint: a".
                TreeNode endPointNode = new TreeNode(endPoint.NAME + Convert.ToString(endPoint.EPVALUE, 16));

                for (int c = 0; c < endPoint.INPUTCLUSTERCOUNT; c++)
                {
                    byte[] cluster = endPoint.GetClusterInput(c).VALUE;
                    // Cluster bytes are reversed for display, matching the cluster order shown in
                    // the bind log.
                    TreeNode clusterNode = new TreeNode("Cluster Input: " + ByteArrayToString(ReverseByteArray(cluster)));

                    // On the destination side (isIN), input clusters are green and outputs red;
                    // the source side is the reverse. The profile identifier is stored when the
                    // first cluster of either list is seen. With several endpoints, the last
                    // endpoint that has any cluster decides the stored value.
                    if (isIN)
                    {
                        clusterNode.ForeColor = Color.Green;
                        if (c == 0)
                            applicationProfileIdentifier_destination = remove_dash(BitConverter.ToString(endPoint.ApplicationProfileIdentifier));
                    }
                    else
                    {
                        clusterNode.ForeColor = Color.Red;
                        if (c == 0)
                            applicationProfileIdentifier_source = remove_dash(BitConverter.ToString(endPoint.ApplicationProfileIdentifier));
                    }

                    endPointNode.Nodes.Add(clusterNode);
                }

                for (int c = 0; c < endPoint.OUTPUTCLUSTERCOUNT; c++)
                {
                    byte[] cluster = endPoint.GetClusterOutput(c).VALUE;
                    TreeNode clusterNode = new TreeNode("Cluster Output: " + ByteArrayToString(ReverseByteArray(cluster)));

                    if (!isIN)
                    {
                        clusterNode.ForeColor = Color.Green;
                        if (c == 0)
                            applicationProfileIdentifier_source = remove_dash(BitConverter.ToString(endPoint.ApplicationProfileIdentifier));
                    }
                    else
                    {
                        clusterNode.ForeColor = Color.Red;
                        if (c == 0)
                            applicationProfileIdentifier_destination = remove_dash(BitConverter.ToString(endPoint.ApplicationProfileIdentifier));
                    }

                    endPointNode.Nodes.Add(clusterNode);
                }

                rootNode.Nodes.Add(endPointNode);
            }

            return rootNode;
        }

        /// <summary>
        /// Reads side_binding; 0 means the next endpoint click fills the source, 1 the destination.
        /// </summary>
        private int GetSideBinding()
        {
            return side_binding;
        }

        #endregion

        #region EndPointActive Management
        
        /// <summary>
        /// Sends an Active Endpoints request to the device named in aString and waits for the
        /// matching response on discQueue. On success, it copies the endpoint numbers into
        /// EndPointList. Non-success return codes leave EndPointList unchanged.
        /// </summary>
        private RetCode GetActivePointList(ref byte[] EndPointList, string aString)
        {
            string[] tmpString = new string[2];

            tmpString = aString.Split(' ');
            string[] tmpString2 = new string[2];
            tmpString2 = tmpString[1].Split('-');
            byte[] id_NetWork = new byte[2];

            // The text "1A-2B" gives id_NetWork {0x1A, 0x2B}, which is passed to the request
            // builder and used to match the reply.
            id_NetWork[0] = Convert.ToByte(tmpString2[0], 16);
            id_NetWork[1] = Convert.ToByte(tmpString2[1], 16);
            RetCode eRetCodeAP = RetCode.SUCCESS;


            // Flushing the queue

            while (discQueue.Consume(500) != null)
            {
                // Drains old frames so a stale response from an earlier request is not taken for
                // this one. The condition takes one frame with a 500 ms wait and the body discards
                // another. The loop ends only after a 500 ms wait returns nothing, so this step
                // always costs at least half a second.
                if (_iConnection == 0)
                    discQueue.Consume(50);
                else
                    discQueue.Consume(500);
            }



            // The discovery frame handler is attached only for this request. It is detached on
            // both the no-response path and the normal path below. An exception thrown in between
            // would leave it attached.
            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery += new EventHandler(smSocket_FrameReceivedDiscovery);


            bool retrieved = false;
            // Each attempt allows up to 100 empty waits of 100 ms on serial or 500 ms on socket,
            // which is about 10 s or 50 s. Frames that arrive but do not match do not advance i,
            // so a steady stream of unrelated frames extends the wait.
            int loop = 100;
            int msecondwait = 100;
            if (_iConnection == 1)
                msecondwait = 500;
            SerialFrameReceivedZigBee tmp_rcvd = null;

            if (_iConnection == 0)
                _smSerial.SendDataZigBee(CreateActiveEndPointMessage_JALVEMEX(id_NetWork), _bProtWithCks);
            else
                _smSocket.SendDataZigBee(CreateActiveEndPointMessage_JALVEMEX(id_NetWork), _bProtWithCks);

            progressBarNew.Value = 0;

            progressBarNew.Refresh();

            for (int i = 0; i < loop; )
            {
                progressBarNew.Value = 25;
                progressBarNew.Refresh();
                LbLevel.Text = "Attempt to contact device";
                LbLevel.Refresh();
                // Every item in discQueue must be a SerialFrameReceivedZigBee, or this cast
                // throws.
                tmp_rcvd = (SerialFrameReceivedZigBee)discQueue.Consume(msecondwait);
                if (tmp_rcvd != null)
                {
                    if (tmp_rcvd.CommandType == (int)ZigBeePrimitiveCommands.Active_EndPoints_Response)
                    {
                        // The reply carries the network address low byte first. For "1A-2B", a
                        // match needs RawData[4] = 0x1A and RawData[3] = 0x2B.
                        if (tmp_rcvd.RawData[4] == id_NetWork[0] && tmp_rcvd.RawData[3] == id_NetWork[1])
                        {
                            retrieved = true;
                            // Setting i to loop ends the for loop. tmp_rcvd keeps the matching
                            // frame for parsing after the loop.
                            i = loop;
                        }
                    }

                }
                else
                {
                    // Only empty waits are counted toward the limit.
                    retrieved = false;
                    i++;
                }
            }

            // One resend after a full timeout, with the same wait budget. This second attempt does
            // not update the progress label.
            if (!retrieved)
            {
                if (_iConnection == 0)
                    _smSerial.SendDataZigBee(CreateActiveEndPointMessage_JALVEMEX(id_NetWork), _bProtWithCks);
                else
                    _smSocket.SendDataZigBee(CreateActiveEndPointMessage_JALVEMEX(id_NetWork), _bProtWithCks);

                for (int i = 0; i < loop; )
                {
                    tmp_rcvd = (SerialFrameReceivedZigBee)discQueue.Consume(msecondwait);
                    if (tmp_rcvd != null)
                    {
                        if (tmp_rcvd.CommandType == (int)ZigBeePrimitiveCommands.Active_EndPoints_Response)
                        {
                            if (tmp_rcvd.RawData[4] == id_NetWork[0] && tmp_rcvd.RawData[3] == id_NetWork[1])
                            {
                                retrieved = true;
                                i = loop;
                            }
                        }

                    }
                    else
                    {
                        retrieved = false;
                        i++;
                    }
                }
            }

            // Both attempts timed out. The handler is detached and ERROR is returned with
            // EndPointList left untouched.
            if (!retrieved)
            {
                MessageBox.Show("The device is not responding to GetActivePointList!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                progressBarNew.Value = 0;
                progressBarNew.Refresh();
                LbLevel.Refresh();
                if (_iConnection == 0)
                    _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                else
                    _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
                return RetCode.ERROR;
            }

            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);


            progressBarNew.Value = 100;
            progressBarNew.Refresh();

            LbLevel.Text = "Acquiring Information OK";
            LbLevel.Refresh();


            // A non-zero status byte is returned as a RetCode cast from the device's value. The
            // bar briefly shows 100 before being reset to 0.
            if (tmp_rcvd.Status != 0)
            {
                MessageBox.Show("WARNING: ActiveEndPoint Error Respone", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                progressBarNew.Value = 0;
                progressBarNew.Refresh();
                LbLevel.Refresh();
                return (RetCode)tmp_rcvd.Status;
            }


            byte found_EP = new byte();

            // RawData[5] holds the endpoint count, and the endpoint numbers follow from index 6.
            // With a count of 2, the endpoints are RawData[6] and RawData[7]. A count of 0 gives
            // an empty list.
            found_EP = tmp_rcvd.RawData[5];


            byte[] activePointInformation = new byte[5 + found_EP];
            EndPointList = new byte[found_EP];

            // The array allocated just above is replaced by the frame's own RawData reference. The
            // copy below reads straight from the received frame.
            activePointInformation = tmp_rcvd.RawData;

            for (int j = 0; j < found_EP; j++)
            {
                EndPointList[j] = activePointInformation[6 + j];
            }

            return eRetCodeAP;
        }

        #endregion

        #region SimpleDescriptor Management

        /// <summary>
        /// Same request-and-wait pattern as GetActivePointList, but for one endpoint's Simple
        /// Descriptor. The result comes back only through the ref argument. simplDescr is assigned
        /// only on success, so callers must set it to null first to detect failure.
        /// </summary>
        private void Get_EPSimpleDescriptor(ref byte[] simplDescr, string aString, byte endPoint)
        {
            string[] tmpString = new string[2];

            tmpString = aString.Split(' ');
            string[] tmpString2 = new string[2];
            tmpString2 = tmpString[1].Split('-');
            byte[] id_NetWork = new byte[2];

            id_NetWork[0] = Convert.ToByte(tmpString2[0], 16);
            id_NetWork[1] = Convert.ToByte(tmpString2[1], 16);

            // Flushing the queue

            while (discQueue.Consume(500) != null)
            {
                // Flushes stale frames exactly as in GetActivePointList, waiting at least 500 ms
                // before the request is sent.
                if (_iConnection == 0)
                    discQueue.Consume(50);
                else
                    discQueue.Consume(500);
            }

            // Attached only for this request and detached on both exit paths that follow the wait.
            if (_iConnection == 0)
                _smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);
            else
                _smSocket.FrameReceivedDiscovery += new EventHandler(smSocket_FrameReceivedDiscovery);

            bool retrieved = false;
            int loop = 100;
            // The same timing applies here: 100 empty waits of 100 ms (serial) or 500 ms (socket)
            // per attempt, with one resend.
            int msecondwait = 100;
            if (_iConnection == 1)
                msecondwait = 500;

            SerialFrameReceivedZigBee tmp_rcvd = null;

            // The request names both the device address and the endpoint number passed in by
            // BuildSimpleDescriptor.
            if (_iConnection == 0)
                _smSerial.SendDataZigBee(CreateSimpleDescriptorMessage_JALVEMEX(id_NetWork, endPoint), _bProtWithCks);
            else
                _smSocket.SendDataZigBee(CreateSimpleDescriptorMessage_JALVEMEX(id_NetWork, endPoint), _bProtWithCks);

            progressBarNew.Value = 0;

            progressBarNew.Refresh();

            for (int i = 0; i < loop; )
            {
                progressBarNew.Value = 25;
                progressBarNew.Refresh();
                LbLevel.Text = "Attempt to contact device";
                LbLevel.Refresh();
                tmp_rcvd = (SerialFrameReceivedZigBee)discQueue.Consume(msecondwait);
                if (tmp_rcvd != null)
                {
                    if (tmp_rcvd.CommandType == (int)ZigBeePrimitiveCommands.SimpleDescriptorResponse)
                    {
                        // The reply is matched on the same byte-swapped network address as the
                        // active endpoint response.
                        if (tmp_rcvd.RawData[4] == id_NetWork[0] && tmp_rcvd.RawData[3] == id_NetWork[1])
                        {
                            retrieved = true;
                            i = loop;
                        }
                    }

                }
                else
                {
                    retrieved = false;
                    i++;
                }
            }

            if (!retrieved)
            {
                // Resent once after the first attempt's wait budget runs out.
                if (_iConnection == 0)
                    _smSerial.SendDataZigBee(CreateSimpleDescriptorMessage_JALVEMEX(id_NetWork, endPoint), _bProtWithCks);
                else
                    _smSocket.SendDataZigBee(CreateSimpleDescriptorMessage_JALVEMEX(id_NetWork, endPoint), _bProtWithCks);

                for (int i = 0; i < loop; )
                {
                    tmp_rcvd = (SerialFrameReceivedZigBee)discQueue.Consume(msecondwait);
                    if (tmp_rcvd != null)
                    {
                        if (tmp_rcvd.CommandType == (int)ZigBeePrimitiveCommands.SimpleDescriptorResponse)
                        {
                            if (tmp_rcvd.RawData[4] == id_NetWork[0] && tmp_rcvd.RawData[3] == id_NetWork[1])
                            {
                                retrieved = true;
                                i = loop;
                            }
                        }

                    }
                    else
                    {
                        retrieved = false;
                        i++;
                    }
                }
            }

            if (!retrieved)
            {
                // The endpoint is shown in hex in the warning, and simplDescr stays null for the
                // caller.
                MessageBox.Show("The device is not responding to GetSimpleDescriptor(EP: " + Convert.ToString(endPoint, 16) + ")", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                progressBarNew.Value = 0;
                progressBarNew.Refresh();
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

            // A non-zero status leaves simplDescr unassigned, so BuildSimpleDescriptor stops
            // fetching and reports incomplete information.
            if (tmp_rcvd.Status != 0)
            {
                MessageBox.Show("WARNING: SimpleDescriptor Error Respone", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                progressBarNew.Value = 0;
                progressBarNew.Refresh();
                LbLevel.Refresh();
                return;
            }

            progressBarNew.Value = 100;
            progressBarNew.Refresh();

            LbLevel.Text = "Acquiring Information OK";
            LbLevel.Refresh();

            // RawData[5] holds the descriptor length, and the descriptor bytes start at index 6. A
            // length byte of 20 copies RawData[6] through RawData[25].
            byte dimVector = tmp_rcvd.RawData[5];

            byte[] activePointInformation = new byte[5 + dimVector];
            simplDescr = new byte[dimVector];

            // As in GetActivePointList, the allocated array is replaced by the frame's RawData
            // reference before copying.
            activePointInformation = tmp_rcvd.RawData;

            // Copies exactly dimVector bytes into the fresh simplDescr array, which becomes the
            // caller's result.
            for (int j = 0; j < dimVector; j++)
            {
                simplDescr[j] = activePointInformation[6 + j];
            }

        }

        #endregion
    }
}
