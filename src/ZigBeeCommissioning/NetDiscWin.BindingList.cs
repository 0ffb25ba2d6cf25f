/*
 * Sends bind, unbind, binding-list and IEEE-address requests to devices through either the serial
 * manager or the socket manager, chosen by _iConnection, and opens the binding list form from the
 * discovery window. Each request method follows the same order: drain discQueue, attach the
 * discovery frame handler, send a built message, poll discQueue for a reply with the expected
 * command type, resend once if none came, then detach the handler and check the reply's Status.
 * commandBindingUnbindingRequestManagement chains two IEEE address lookups and one bind or unbind
 * request, and logs the outcome to listBox1 and richTextBox1. The click handler and the form
 * callbacks share side_bindinglist, which decides whether the next binding list fills the source
 * panel or the destination panel, and they all switch the same set of main-window controls on and
 * off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;	/* Managment Files */
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.EventArguments;
using Common.CommissioningSerialManager;
using Common.CommissioningConstants;
using ZentaNex.SOURCE.CommonCommissioning;



namespace ZigBeeCommissioning
{
    /// <summary>
    /// This Window allows to discover a network, to perform the discovery
    /// of network at the specific level
    /// </summary>
    public partial class NetDiscWin : System.Windows.Forms.Form
    {

        #region Commands

        /*Binding Unbidning Management for Jalvemex Specifications
         */
        private void commandBindingUnbindingRequestManagement(string srcNwkAddr,
                                                              string sEPSource,
                                                              string sCluster,
                                                              string dstNwkAddr,
                                                              string sEPDestination,
                                                              string sDstAddrMode,
                                                              string sGrpAddr,
                                                              bool bisBind)
        {
            // Turns the hex text fields from the UI into the bytes the request needs.
            // Convert.ToByte with base 16 throws on text that is not hex or is above FF, so a
            // malformed endpoint or mode string ends the whole call before anything is sent.
            byte[] SrcNwkAddr = new byte[2];
            byte SrcEndPoint = 0;
            byte[] Cluster = new byte[2];
            byte[] DstNwkAddr = new byte[2];
            byte DstAddrMode = 0;
            byte DstEndPoint = 0;
            byte[] GrpAddr = new byte[2];
            SrcNwkAddr = StringToByteArray(srcNwkAddr);
            SrcEndPoint = System.Convert.ToByte(sEPSource, 16);
            Cluster = StringToByteArray(sCluster);
            DstNwkAddr = StringToByteArray(dstNwkAddr);
            DstAddrMode = System.Convert.ToByte(sDstAddrMode, 16);
            DstEndPoint = System.Convert.ToByte(sEPDestination, 16);
            // The group address is parsed only in group mode (DstAddrMode 0x01). In any other mode
            // GrpAddr stays the two zero bytes allocated above and is still passed on to the
            // request message.
            if (DstAddrMode == 0x01)
                GrpAddr = StringToByteArray(sGrpAddr);

            // errCode keeps the result of the last call and ends up in the "Status ERROR" log line
            // when the bind or unbind request fails.
            RetCode errCode = RetCode.SUCCESS;
            string command_type = "";

            byte[] SrcIEEEAddr = new byte[8];
            string SrcHex = "";
            string SrcString = "";

            byte[] DstIEEEAddr = new byte[8];
            string DstHex = "";
            string DstString = "";

            // The cluster bytes are swapped only for display: bytes {0x00, 0x06} become {0x06,
            // 0x00} before ByteArrayToString. The unswapped Cluster array is what gets sent.
            string Cluster_String = "";
            byte[] ClusterNecessary = new byte[2];
            ClusterNecessary[0] = Cluster[1];
            ClusterNecessary[1] = Cluster[0];
            Cluster_String = ByteArrayToString(ClusterNecessary);

            string GrpAddr_String = "";
            string GrpAddr_Reversed = "";
            // Group mode builds two display forms of the group address. One comes from the swapped
            // bytes and is used for the listBox1 line; the other is passed through
            // ReverseByteArray and used for the richTextBox1 log.
            if (DstAddrMode == 0x01)
            {
                byte[] GrpAddrNecessary = new byte[2];
                GrpAddrNecessary[0] = GrpAddr[1];
                GrpAddrNecessary[1] = GrpAddr[0];
                GrpAddr_String = ByteArrayToString(GrpAddrNecessary);
                GrpAddr_Reversed = ByteArrayToString(ReverseByteArray(GrpAddrNecessary));
            }

            // Both the source and the destination network address are resolved to IEEE addresses
            // first, because the bind message is built from IEEE addresses. Any failure stops
            // here, before anything is logged to listBox1 or sent. The destination lookup also
            // runs in group mode, so a group bind still needs a device that answers at dstNwkAddr.
            if ((errCode = this.commandIEEEAddrRequest_Jalvemex(SrcNwkAddr, ref SrcIEEEAddr)) == RetCode.ERROR)
            {
                // The lookup method has already shown its own warning on each of its error paths,
                // so the user sees two message boxes for one failure.
                System.Windows.Forms.MessageBox.Show("WARNING: Get Source IEEEAddress Error Response",
                                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                this.LbLevel.Refresh();
                return;
            }
            // SrcHex keeps the byte order returned by the lookup and feeds the listBox1 command
            // line. SrcString goes through ReverseByteArray and feeds the richTextBox1 log.
            SrcHex = ByteArrayToString(SrcIEEEAddr);
            SrcString = ByteArrayToString(ReverseByteArray(SrcIEEEAddr));

            if ((errCode = this.commandIEEEAddrRequest_Jalvemex(DstNwkAddr, ref DstIEEEAddr)) == RetCode.ERROR)
            {
                System.Windows.Forms.MessageBox.Show("WARNING: Get Destination IEEEAddress Error Response",
                                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                this.LbLevel.Refresh();
                return;
            }
            DstHex = ByteArrayToString(DstIEEEAddr);
            DstString = ByteArrayToString(ReverseByteArray(DstIEEEAddr));

            // command_type ends in a space, and that space carries into every message built from
            // it, for example "Bind  Step 1 OK" and "Bind :".
            if (bisBind == true) command_type = "Bind ";
            else command_type = "Unbind ";

            // Records the command as one space-separated line in listBox1 before it is sent, so
            // the line appears even when the request then fails. The destination field is the
            // group address in group mode and the destination IEEE address otherwise.
            if (DstAddrMode == 0x01)
                this.listBox1.Items.Add(command_type + SrcHex + " " +
                                        sEPSource + " " +
                                        Cluster_String + " " +
                                        sDstAddrMode + " " +
                                        GrpAddr_String + " " +
                                        sEPDestination);
            else
                this.listBox1.Items.Add(command_type + SrcHex + " " +
                                        sEPSource + " " +
                                        Cluster_String + " " +
                                        sDstAddrMode + " " +
                                        DstHex + " " +
                                        sEPDestination);

            // Only SUCCESS counts as success here. Any other code is written into the log through
            // Convert.ToString, which gives the enum name for defined values and the number
            // otherwise; this includes a nonzero device Status cast to RetCode.
            if ((errCode = this.commandBindingUnbindingRequest(SrcIEEEAddr,
                                    SrcEndPoint,
                                    Cluster,
                                    DstIEEEAddr,
                                    DstEndPoint,
                                    DstAddrMode,
                                    GrpAddr,
                                    bisBind)) != RetCode.SUCCESS)
            {
                System.Windows.Forms.MessageBox.Show("WARNING: " + command_type + " Step 1 Error Response",
                                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                this.LbLevel.Refresh();
                if (DstAddrMode == 0x01)
                    this.richTextBox1.AppendText("\n\n-------TIME: " + System.DateTime.Now.ToLongTimeString() + "-------\n" +
                                                            command_type + ":\n" +
                                                            "Source MAC Addr: " + SrcString + "\n" +
                                                            "Source EndPoint: " + sEPSource + "\n" +
                                                            "ClusterId: " + sCluster + "\n" +
                                                            "DstAddrMode: " + sDstAddrMode + "\n" +
                                                            "Destinatio Addr: " + GrpAddr_Reversed + "\n" +
                                                            "Destination EndPoint: " + sEPDestination + "\n" +
                                                            "Status ERROR: " + System.Convert.ToString(errCode));
                else
                    this.richTextBox1.AppendText("\n\n-------TIME: " + System.DateTime.Now.ToLongTimeString() + "-------\n" +
                                                            command_type + ":\n" +
                                                            "Source MAC Addr: " + SrcString + "\n" +
                                                            "Source EndPoint: " + sEPSource + "\n" +
                                                            "ClusterId: " + sCluster + "\n" +
                                                            "DstAddrMode: " + sDstAddrMode + "\n" +
                                                            "Destinatio Addr: " + DstString + "\n" +
                                                            "Destination EndPoint: " + sEPDestination + "\n" +
                                                            "Status ERROR: " + System.Convert.ToString(errCode));
                return;
            }

            // On success the bar is set to 100 and two log entries are written. The first entry
            // shows the request as sent. The second entry, below, exchanges the source and
            // destination fields.
            this.progressBarNew.Value = 100;
            this.progressBarNew.Refresh();
            this.LbLevel.Text = command_type + " Step 1 OK";
            this.LbLevel.Refresh();

            if (DstAddrMode == 0x01)
                this.richTextBox1.AppendText("\n\n-------TIME: " + System.DateTime.Now.ToLongTimeString() + "-------\n" +
                                                        command_type + ":\n" +
                                                        "Source MAC Addr: " + SrcString + "\n" +
                                                        "Source EndPoint: " + sEPSource + "\n" +
                                                        "ClusterId: " + sCluster + "\n" +
                                                        "DstAddrMode: " + sDstAddrMode + "\n" +
                                                        "Destinatio Addr: " + GrpAddr_Reversed + "\n" +
                                                        "Destination EndPoint: " + sEPDestination + "\n" +
                                                        "Status: SUCCESS");
            else
                this.richTextBox1.AppendText("\n\n-------TIME: " + System.DateTime.Now.ToLongTimeString() + "-------\n" +
                                                        command_type + ":\n" +
                                                        "Source MAC Addr: " + SrcString + "\n" +
                                                        "Source EndPoint: " + sEPSource + "\n" +
                                                        "ClusterId: " + sCluster + "\n" +
                                                        "DstAddrMode: " + sDstAddrMode + "\n" +
                                                        "Destinatio Addr: " + DstString + "\n" +
                                                        "Destination EndPoint: " + sEPDestination + "\n" +
                                                        "Status: SUCCESS");
            // The bar is set to 100 a second time while the label switches from the step text to
            // the final Binding or Unbinding text.
            this.progressBarNew.Value = 100;
            this.progressBarNew.Refresh();

            if (bisBind == true) this.LbLevel.Text = "Binding OK";
            else this.LbLevel.Text = "Unbinding OK";
            this.LbLevel.Refresh();

            // The second entry shows the destination IEEE address as the source and the source
            // endpoint as the destination endpoint. In group mode the destination field stays the
            // group address; in unicast mode the source IEEE address moves to the destination
            // field.
            if (DstAddrMode == 0x01)
                this.richTextBox1.AppendText("\n\n-------TIME: " + System.DateTime.Now.ToLongTimeString() + "-------\n" +
                                                        command_type + ":\n" +
                                                        "Source MAC Addr: " + DstString + "\n" +
                                                        "Source EndPoint: " + sEPDestination + "\n" +
                                                        "ClusterId: " + sCluster + "\n" +
                                                        "DstAddrMode: " + sDstAddrMode + "\n" +
                                                        "Destinatio Addr: " + GrpAddr_Reversed + "\n" +
                                                        "Destination EndPoint: " + sEPSource + "\n" +
                                                        "Status: SUCCESS");
            else
                this.richTextBox1.AppendText("\n\n-------TIME: " + System.DateTime.Now.ToLongTimeString() + "-------\n" +
                                                        command_type + ":\n" +
                                                        "Source MAC Addr: " + DstString + "\n" +
                                                        "Source EndPoint: " + sEPDestination + "\n" +
                                                        "ClusterId: " + sCluster + "\n" +
                                                        "DstAddrMode: " + sDstAddrMode + "\n" +
                                                        "Destinatio Addr: " + SrcString + "\n" +
                                                        "Destination EndPoint: " + sEPSource + "\n" +
                                                        "Status: SUCCESS");
        }

        /*Binding List - Jalvemex Devices
         * cellular module
         */
        private RetCode commandBindingListRequest_Jalvemex(byte[] bNwkAddr,
                                                    ref byte[] responseBindingList,
                                                    byte startIndex)
        {
            // retCode keeps its initial value, so the single non-error return hands back SUCCESS;
            // each failure path returns ERROR directly.
            RetCode retCode = RetCode.SUCCESS;

            SerialFrameReceivedZigBee FrameReceived_Local;
            // Empties discQueue before the request so that an earlier frame of the same command
            // type is not taken as this reply. Each pass discards the frame taken by the loop test
            // and may discard one more. The loop ends only once a poll with 500 comes back null.
            while ((FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(500)) != null)
            {
                if (this._iConnection == 0) discQueue.Consume(50);	/* Serial */
                else discQueue.Consume(500);	/* Socket */
            }

            // The discovery frame handler is attached only for the length of this exchange. It is
            // detached on both the no-reply path and the reply path below.
            if (this._iConnection == 0)
                _smSerial.FrameReceivedDiscovery += this.smSerial_FrameReceivedDiscovery;
            else
                this._smSocket.FrameReceivedDiscovery += this.smSocket_FrameReceivedDiscovery;

            Boolean bResponse = false;
            /* number of tentatives */
            int retry = 0;
            // check caps the number of empty polls for each send at 100. Each poll uses tout,
            // which is 100 for serial and 500 for socket, so the two sends together allow up to
            // 200 empty polls.
            int check = 100;
            int tout = 100;
            if (this._iConnection == 1)
                tout = 500;	/* Socket */

            /* Get Binding_List from the specific device Jalvemex */
            if (this._iConnection == 0)
                this._smSerial.SendDataZigBee(this.CreateBindingListMessage_JALVEMEX(bNwkAddr, startIndex), this._bProtWithCks);
            else
                this._smSocket.SendDataZigBee(this.CreateBindingListMessage_JALVEMEX(bNwkAddr, startIndex), this._bProtWithCks);

            this.progressBarNew.Value = 0;
            this.progressBarNew.Refresh();
            // retry grows only when a poll returns null; a frame with another command type is
            // dropped without counting. Setting retry to check ends the loop as soon as a match
            // arrives, leaving that frame in FrameReceived_Local.
            while (retry < check)
            {
                // The bar and the label are refreshed on every poll of the first send only; the
                // second send's loop leaves them as they are.
                this.progressBarNew.Value = 25;
                this.progressBarNew.Refresh();
                this.LbLevel.Text = "Attempt to contact device";
                this.LbLevel.Refresh();

                FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(tout);
                if (FrameReceived_Local != null)
                {
                    // Any frame with command type 0xE3 is accepted. Unlike the IEEE address
                    // lookup, this loop compares no address in the reply with bNwkAddr.
                    if (FrameReceived_Local.CommandType == 0xE3)   /* Jalvemex Get Binding List */
                    {
                        bResponse = true;
                        retry = check;
                    }
                }
                else
                {
                    bResponse = false;
                    retry++;
                }
            }

            // A second send runs only if the first got no matching reply, for the same start index.
            if (bResponse == false)
            {
                /* Get Binding_List from the specific device Jalvemex - 2nd time */
                if (this._iConnection == 0)
                    this._smSerial.SendDataZigBee(this.CreateBindingListMessage_JALVEMEX(bNwkAddr, startIndex), this._bProtWithCks);
                else
                    this._smSocket.SendDataZigBee(this.CreateBindingListMessage_JALVEMEX(bNwkAddr, startIndex), this._bProtWithCks);

                // retry is reset so the resend gets its full count of empty polls.
                retry = 0;
                while (retry < check)
                {
                    FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(tout);
                    if (FrameReceived_Local != null)
                    {
                        if (FrameReceived_Local.CommandType == 0xE3)   /* Jalvemex Get Binding List */
                        {
                            bResponse = true;
                            retry = check;
                        }
                    }
                    else
                    {
                        bResponse = false;
                        retry++;
                    }
                }
            }

            // After two unanswered sends the method removes the handler and returns ERROR here.
            if (bResponse == false)
            {
                System.Windows.Forms.MessageBox.Show("The device is not responding to BindingList request ",
                                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                this.LbLevel.Refresh();
                // Wrapping the same method in a new EventHandler removes the same subscription as
                // the method-group form used on the reply path, because delegates compare equal by
                // target and method.
                if (_iConnection == 0)
                    _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                else
                    _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
                return RetCode.ERROR;
            }

            // On this path the handler is removed after a matching frame has been received.
            if (this._iConnection == 0)
                this._smSerial.FrameReceivedDiscovery -= this.smSerial_FrameReceivedDiscovery;
            else
                this._smSocket.FrameReceivedDiscovery -= this.smSocket_FrameReceivedDiscovery;

            // The label reports OK as soon as a matching frame arrives, before its Status is
            // checked. A nonzero Status then resets the bar to 0 but keeps this label text.
            this.progressBarNew.Value = 100;
            this.progressBarNew.Refresh();
            this.LbLevel.Text = "Acquiring Information OK";
            this.LbLevel.Refresh();

            // The handler is already detached at this point, so a nonzero Status only needs the
            // progress bar reset before ERROR is returned.
            if (FrameReceived_Local.Status != 0)
            {
                System.Windows.Forms.MessageBox.Show("WARNING: Get BindingList Error Response",
                                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                this.LbLevel.Refresh();
                return RetCode.ERROR;
            }
            else
            {
                // responseBindingList ends up holding the array RawData returns: the frame payload
                // as received, with no offset applied and no parsing done here.
                int dataLength = FrameReceived_Local.RawData.Length;
                responseBindingList = new byte[dataLength];
                responseBindingList = FrameReceived_Local.RawData;
            }
            return retCode;
        }

        /* IEEE Address Request - Correct for Jalvemex
         * */
        private RetCode commandIEEEAddrRequest_Jalvemex(byte[] bNwkAddr, ref byte[] bIEEEAddr)
        {
            // Follows the same request pattern as the binding list call. The difference is that
            // the reply is matched against the network address it carries.
            RetCode retCode = RetCode.SUCCESS;

            SerialFrameReceivedZigBee FrameReceived_Local;	/* Received Frame from Gateway */
            while ((FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(500)) != null)
            {
                if (this._iConnection == 0) discQueue.Consume(50);	/* Serial */
                else discQueue.Consume(500);	/* Socket */
            }

            if (this._iConnection == 0)
                _smSerial.FrameReceivedDiscovery += this.smSerial_FrameReceivedDiscovery;
            else
                this._smSocket.FrameReceivedDiscovery += this.smSocket_FrameReceivedDiscovery;

            Boolean bResponse = false;
            /* number of tentatives */
            int retry = 0;
            int check = 100;
            int tout = 100;
            if (this._iConnection == 1)
                tout = 500;	/* Socket */

            /* Get IEEE Address from the specific device */
            if (this._iConnection == 0)
                this._smSerial.SendDataZigBee(this.CreateIEEENwkAddrMessage(bNwkAddr, 0), this._bProtWithCks);
            else
                this._smSocket.SendDataZigBee(this.CreateIEEENwkAddrMessage(bNwkAddr, 0), this._bProtWithCks);

            this.progressBarNew.Value = 0;
            this.progressBarNew.Refresh();
            while (retry < check)
            {
                this.progressBarNew.Value = 25;
                this.progressBarNew.Refresh();
                this.LbLevel.Text = "Attempt to contact device";
                this.LbLevel.Refresh();

                FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(tout);
                if (FrameReceived_Local != null)
                {
                    // A reply counts only when its command type is 0xC3 and RawData[12] and
                    // RawData[11] equal bNwkAddr[0] and bNwkAddr[1]. For bNwkAddr {0x12, 0x34},
                    // the reply must hold 0x34 at index 11 and 0x12 at index 12. Replies for other
                    // devices are dropped without counting as a retry. A 0xC3 frame shorter than
                    // 13 bytes would throw on these index checks.
                    if ((FrameReceived_Local.CommandType == 0xC3)
                        && (FrameReceived_Local.RawData[12] == bNwkAddr[0])
                        && (FrameReceived_Local.RawData[11] == bNwkAddr[1]))	/* Jalvemex IEEE Address response */
                    {
                        bResponse = true;
                        retry = check;
                    }
                }
                else
                {
                    bResponse = false;
                    retry++;
                }
            }

            // The resend repeats the same message with retry reset, which doubles the worst-case
            // wait before ERROR is returned.
            if (bResponse == false)
            {
                if (this._iConnection == 0)
                    this._smSerial.SendDataZigBee(this.CreateIEEENwkAddrMessage(bNwkAddr, 0), this._bProtWithCks);
                else
                    this._smSocket.SendDataZigBee(this.CreateIEEENwkAddrMessage(bNwkAddr, 0), this._bProtWithCks);

                retry = 0;
                while (retry < check)
                {
                    FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(tout);
                    if (FrameReceived_Local != null)
                    {
                        if ((FrameReceived_Local.CommandType == 0xC3)
                            && (FrameReceived_Local.RawData[12] == bNwkAddr[0])
                            && (FrameReceived_Local.RawData[11] == bNwkAddr[1]))	/* Jalvemex IEEE Address response */
                        {
                            bResponse = true;
                            retry = check;
                        }
                    }
                    else
                    {
                        bResponse = false;
                        retry++;
                    }
                }
            }

            // Returns ERROR here after removing the frame handler.
            if (bResponse == false)
            {
                System.Windows.Forms.MessageBox.Show("WARNING: the device is not responding",
                                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                this.LbLevel.Refresh();
                if (_iConnection == 0)
                    _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                else
                    _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
                return RetCode.ERROR;
            }

            if (this._iConnection == 0)
                this._smSerial.FrameReceivedDiscovery -= this.smSerial_FrameReceivedDiscovery;
            else
                this._smSocket.FrameReceivedDiscovery -= this.smSocket_FrameReceivedDiscovery;

            // As with the binding list, the OK label is shown before Status is checked, and an
            // error Status only resets the bar.
            this.progressBarNew.Value = 100;
            this.progressBarNew.Refresh();
            this.LbLevel.Text = "Acquiring Information OK";
            this.LbLevel.Refresh();

            if (FrameReceived_Local.Status != 0)
            {
                System.Windows.Forms.MessageBox.Show("WARNING: Get IEEEAddress Error Response",
                                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                this.LbLevel.Refresh();
                return RetCode.ERROR;
            }
            else
            {
                // Copies the eight IEEE address bytes at RawData offsets 3 to 10 into the caller's
                // array, which must already hold at least eight bytes. bIEEEAddr is filled in
                // place rather than replaced.
                int dataLength = FrameReceived_Local.RawData.Length;
                byte[] offsetedData = new byte[dataLength];
                offsetedData = FrameReceived_Local.RawData;
                for (int cnt = 0; cnt < 8; cnt++)
                    bIEEEAddr[cnt] = offsetedData[3 + cnt];
            }
            return retCode;
        }

        /*
         *	When bisBind is TRUE -> command Bind, otherwise command Unbind
		 */
        private RetCode commandBindingUnbindingRequest(byte[] bsrcMACAddr,
                                                    byte bsrcEP,
                                                    byte[] bcluster,
                                                    byte[] bdstMACAddr,
                                                    byte bdstEP,
                                                    byte bdstAddrMode,
                                                    byte[] bGrpAddr,
                                                    bool bisBind)
        {
            // Uses the same drain, attach, send, poll, resend and detach sequence as the other
            // requests. bisBind chooses both the message content and the expected reply type.
            string action_type = "";
            SerialFrameReceivedZigBee FrameReceived_Local;	/* Received Frame from Gateway */
            while ((FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(500)) != null)
            {
                if (this._iConnection == 0) discQueue.Consume(50);	/* Serial */
                else discQueue.Consume(500);	/* Socket */
            }



            if (this._iConnection == 0)
                this._smSerial.FrameReceivedDiscovery += this.smSerial_FrameReceivedDiscovery;
            else
                this._smSocket.FrameReceivedDiscovery += this.smSocket_FrameReceivedDiscovery;

            Boolean bResponse = false;
            /* number of tentatives */
            int retry = 0;
            int check = 100;
            int tout = 100;
            if (this._iConnection == 1)
                tout = 500;

            /* Send command for Binding/Unbinding specific device */
            if (this._iConnection == 0)
                this._smSerial.SendDataZigBee(this.CreateBindUnbindRequestMessage_JALVEMEX(bsrcMACAddr, bsrcEP, bcluster, bdstMACAddr, bdstEP, bdstAddrMode, bGrpAddr, bisBind), this._bProtWithCks);
            else
                this._smSocket.SendDataZigBee(this.CreateBindUnbindRequestMessage_JALVEMEX(bsrcMACAddr, bsrcEP, bcluster, bdstMACAddr, bdstEP, bdstAddrMode, bGrpAddr, bisBind), this._bProtWithCks);

            this.progressBarNew.Value = 0;
            this.progressBarNew.Refresh();
            while (retry < check)
            {
                this.progressBarNew.Value = 25;
                this.progressBarNew.Refresh();
                this.LbLevel.Text = "Attempt to contact device";
                this.LbLevel.Refresh();

                FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(tout);
                if (FrameReceived_Local != null)
                {
                    // A bind waits for 0xD9 and an unbind for 0xDB; a reply of the other kind is
                    // dropped like any unrelated frame. No address is compared, so the first reply
                    // of the right type is taken as the answer.
                    if ((bisBind == true && FrameReceived_Local.CommandType == 0xD9)   /* Jalvemex Bind */
                        || (bisBind == false && FrameReceived_Local.CommandType == 0xDB))  /* Jalvemex Unbind */
                    {
                        bResponse = true;
                        retry = check;
                    }
                }
                else
                {
                    bResponse = false;
                    retry++;
                }
            }

            if (bResponse == false)
            {
                /* Send command for Binding/Unbinding Binding Specific Individual-Individual 2nd time */
                if (this._iConnection == 0)
                    this._smSerial.SendDataZigBee(this.CreateBindUnbindRequestMessage_JALVEMEX(bsrcMACAddr, bsrcEP, bcluster, bdstMACAddr, bdstEP, bdstAddrMode, bGrpAddr, bisBind), this._bProtWithCks);
                else
                    this._smSocket.SendDataZigBee(this.CreateBindUnbindRequestMessage_JALVEMEX(bsrcMACAddr, bsrcEP, bcluster, bdstMACAddr, bdstEP, bdstAddrMode, bGrpAddr, bisBind), this._bProtWithCks);

                retry = 0;
                while (retry < check)
                {
                    FrameReceived_Local = (SerialFrameReceivedZigBee)discQueue.Consume(tout);
                    if (FrameReceived_Local != null)
                    {
                        if ((bisBind == true && FrameReceived_Local.CommandType == 0xD9)  /* Jalvemex Bind */
                            || (bisBind == false && FrameReceived_Local.CommandType == 0xDB))   /* Jalvemex Unbind */
                        {
                            bResponse = true;
                            retry = check;
                        }
                    }
                    else
                    {
                        bResponse = false;
                        retry++;
                    }
                }
            }

            // No reply after both sends removes the handler and returns ERROR.
            if (bResponse == false)
            {
                System.Windows.Forms.MessageBox.Show("WARNING: the device is not responding",
                                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                this.LbLevel.Refresh();
                if (_iConnection == 0)
                    _smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
                else
                    _smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
                return RetCode.ERROR;
            }

            if (this._iConnection == 0)
                this._smSerial.FrameReceivedDiscovery -= this.smSerial_FrameReceivedDiscovery;
            else
                this._smSocket.FrameReceivedDiscovery -= this.smSocket_FrameReceivedDiscovery;

            // A nonzero device Status is returned cast directly to RetCode. The caller therefore
            // receives the device's own status value rather than ERROR and writes it into its log.
            if (FrameReceived_Local.Status != 0)
            {
                this.progressBarNew.Value = 0;
                this.progressBarNew.Refresh();
                if (bisBind == true) action_type = "Bind";
                else action_type = "Unbind";
                this.LbLevel.Text = action_type + " Not OK";
                this.LbLevel.Refresh();
                return (RetCode)FrameReceived_Local.Status;
            }
            else
            {
                this.progressBarNew.Value = 100;
                this.progressBarNew.Refresh();
                if (bisBind == true) action_type = "Binding";
                else action_type = "Unbinding";
                this.LbLevel.Text = action_type + " OK";
                this.LbLevel.Refresh();
                return RetCode.SUCCESS;
            }
        }


        #endregion

        /// <summary>
        /// Sets the Binding List GUI based on the clicked row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bCommandBindingList_Click(object sender, System.EventArgs e)
        {
            // The form is created, and its six events subscribed, only when no form exists. The
            // Closed handler nulls the field, so the next click builds a new form and resets
            // side_bindinglist to 0; the first list in a new form is therefore source based.
            if (this._bindingListForm == null)	/* first call */
            {
                side_bindinglist = 0; /* Initialization Only */
                _bindingListForm = new BindingListForm();
                
                this._bindingListForm.Closed += new System.EventHandler(this._bindingListForm_BindingListFormClosed);
                this._bindingListForm.ClearedSource += new System.EventHandler(this._bindingListForm_ClearedSource);
                this._bindingListForm.ClearedDestination += new System.EventHandler(this._bindingListForm_ClearedDestination);
                this._bindingListForm.UnbindingRequest += new System.EventHandler(this._bindingListForm_UnbindingRequest);
                this._bindingListForm.RefreshBindingListSource += new System.EventHandler(this._bindingListForm_RefreshSource);
                this._bindingListForm.RefreshBindingListDestination += new System.EventHandler(this._bindingListForm_RefreshDestination);
            }

            // Main-window controls stay disabled while the binding list form is in use. They are
            // re-enabled by the Closed handler or by the offline branch below, and bGraph stays
            // disabled and hidden in every case.
            this.bStart.Enabled = false;
            this.bSave.Enabled = false;
            this.bCloseNetDiscWin.Enabled = false;
            this.bLoad.Enabled = false;
            this.bGraph.Enabled = false;
            this.bGraph.Visible = false;
            this.bSaveLog.Enabled = false;
            this.bLoadLog.Enabled = false;
            this.bClearLog.Enabled = false;
            this.bSaveCommand.Enabled = false;
            this.bLoadCommand.Enabled = false;
            this.bSendCommand.Enabled = false;
            this.bClearCommand.Enabled = false;
            this.textBoxTime.Enabled = false;
            this.checkBox1.Enabled = false;

            /*Action performed only in case Binding List - List is performed when both conditions are satisfied
             * (not offline) and (not send_command)
             */
            byte side_BL = 0x00;
            // If send_command is true, neither this block nor the offline block runs. The controls
            // disabled above are not re-enabled here, and the form, possibly just created, is not
            // shown.
            if ((this.offline == false) && (this.send_command == false))
            {
                // sender.ToString() must contain a space followed by a token of two hex bytes
                // joined by '-'. For "Node 1A-2B", the second token "1A-2B" gives MAC_Address
                // {0x1A, 0x2B}. Too few tokens or parts, or text that is not hex, throws. The full
                // string is also passed to BuildBindingList.
                string[] Address = new string[2];
                Address = sender.ToString().Split(' ');
                string[] stringaClicked = new string[2];
                stringaClicked = Address[1].Split('-');
                byte[] MAC_Address = new byte[2];
                MAC_Address[0] = System.Convert.ToByte(stringaClicked[0], 16);
                MAC_Address[1] = System.Convert.ToByte(stringaClicked[1], 16);
                string MAC_Address_String = ByteArrayToString(MAC_Address);

                DataTable TableBindingList = new DataTable();

                // side_bindinglist alternates the target panel. A value of 0 fills the source
                // panel and sets it to 1; any other value fills the destination panel and sets it
                // to 0, so two clicks in a row fill both panels.
                if (this.GetSideBindingList() == 0)/* Source Based */
                {
                    // Both panels use the same five string columns. BuildBindingList receives the
                    // table by ref, and its return value is what the form displays.
                    DataTable TableBindingList_BasedSource = new DataTable();
                    //definition of the TableBindingList structure
                    DataColumn bindingLi_column;

                    //set for each column of the TableBinding List
                    //Source MAC Address
                    bindingLi_column = new DataColumn("Src Addr", Type.GetType("System.String"));
                    TableBindingList_BasedSource.Columns.Add(bindingLi_column);
                    //Source EndPoint
                    bindingLi_column = new DataColumn("Src EndPoint", Type.GetType("System.String"));
                    TableBindingList_BasedSource.Columns.Add(bindingLi_column);
                    //Destination MAC Address
                    bindingLi_column = new DataColumn("Dst Addr", Type.GetType("System.String"));
                    TableBindingList_BasedSource.Columns.Add(bindingLi_column);
                    //Destination EndPoint
                    bindingLi_column = new DataColumn("Dst EndPoint", Type.GetType("System.String"));
                    TableBindingList_BasedSource.Columns.Add(bindingLi_column);
                    bindingLi_column = new DataColumn("Cluster Id", Type.GetType("System.String"));
                    TableBindingList_BasedSource.Columns.Add(bindingLi_column);


                    // side_BL is 0x00 here for both the source panel and the destination panel;
                    // only the setter called afterwards differs.
                    TableBindingList = this.BuildBindingList(ref TableBindingList_BasedSource, sender.ToString(), side_BL);
                    this._bindingListForm.SetBindingListSource(TableBindingList, MAC_Address_String);
                    side_bindinglist = 1;
                }
                else/* Destination Based */
                {
                    DataTable TableBindingList_BasedDestination = new DataTable();
                    //definition of the TableBindingList structure
                    DataColumn bindingLi_column;

                    //set for each column of the TableBinding List
                    //Source MAC Address
                    bindingLi_column = new DataColumn("Src Addr", Type.GetType("System.String"));
                    TableBindingList_BasedDestination.Columns.Add(bindingLi_column);
                    //Source EndPoint
                    bindingLi_column = new DataColumn("Src EndPoint", Type.GetType("System.String"));
                    TableBindingList_BasedDestination.Columns.Add(bindingLi_column);
                    //Destination MAC Address
                    bindingLi_column = new DataColumn("Dst Addr", Type.GetType("System.String"));
                    TableBindingList_BasedDestination.Columns.Add(bindingLi_column);
                    //Destination EndPoint
                    bindingLi_column = new DataColumn("Dst EndPoint", Type.GetType("System.String"));
                    TableBindingList_BasedDestination.Columns.Add(bindingLi_column);
                    bindingLi_column = new DataColumn("Cluster Id", Type.GetType("System.String"));
                    TableBindingList_BasedDestination.Columns.Add(bindingLi_column);


                    TableBindingList = this.BuildBindingList(ref TableBindingList_BasedDestination, sender.ToString(), side_BL);
                    this._bindingListForm.SetBindingListDestination(TableBindingList, MAC_Address_String);
                    side_bindinglist = 0;
                }
                // TopMost keeps the form above the discovery window. Show is non-modal, so this
                // handler returns while the form stays open.
                this._bindingListForm.TopMost = true;
                this._bindingListForm.Show();
            }

            // Offline mode only warns and re-enables the controls. A form created by the
            // first-call block above is kept but not shown.
            if ((this.offline == true) && (this.send_command == false))
            {
                MessageBox.Show("Binding List not allowed offline",
                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.bStart.Enabled = true;
                this.bSave.Enabled = true;
                this.bCloseNetDiscWin.Enabled = true;
                this.bLoad.Enabled = true;
                this.bGraph.Enabled = false;
                this.bGraph.Visible = false;
                this.bSaveLog.Enabled = true;
                this.bLoadLog.Enabled = true;
                this.bClearLog.Enabled = true;
                this.bSaveCommand.Enabled = true;
                this.bLoadCommand.Enabled = true;
                this.bClearCommand.Enabled = true;
                this.bSendCommand.Enabled = true;
                this.textBoxTime.Enabled = true;
                this.checkBox1.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the panel selector: 0 means the next binding list fills the source panel, and
        /// any other value means the destination panel.
        /// </summary>
        private int GetSideBindingList()
        {
            return side_bindinglist;
        }

        /// <summary>
        /// Performing individual actions: here it's managed the closing of the BindingListForm GUI: it's done
        /// basically set to NULL the variable that store the address
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _bindingListForm_BindingListFormClosed(object sender, System.EventArgs e)
        {
            // Dropping the reference makes the next click build a fresh form with new event
            // subscriptions. side_bindinglist is left as it is here but is reset when that new
            // form is created.
            _bindingListForm = null;
            /* Enable Button for push normal button main window */
            this.bStart.Enabled = true;
            this.bSave.Enabled = true;
            this.bCloseNetDiscWin.Enabled = true;
            this.bLoad.Enabled = true;
            this.bGraph.Enabled = false;
            this.bGraph.Visible = false;
            this.bSaveLog.Enabled = true;
            this.bLoadLog.Enabled = true;
            this.bClearLog.Enabled = true;
            this.bSaveCommand.Enabled = true;
            this.bLoadCommand.Enabled = true;
            this.bSendCommand.Enabled = true;
            this.bClearCommand.Enabled = true;
            this.textBoxTime.Enabled = true;
            this.checkBox1.Enabled = true;
        }

        private void _bindingListForm_ClearedSource(object sender, System.EventArgs e)
        {
            // Clearing the source panel sets the selector so that the next click refills the
            // source panel.
            side_bindinglist = 0;
        }

        private void _bindingListForm_ClearedDestination(object sender, System.EventArgs e)
        {
            // Clearing the destination panel sets the selector so that the next click refills the
            // destination panel.
            side_bindinglist = 1;
        }
    }
}
