/*
 * Handlers in this part of the network discovery window send ZigBee management requests and log
 * the outcome in the rich text log. The requests are unbind, binding table read, active endpoints,
 * user descriptor and permit joining. Most requests follow one pattern. A text command such as "X
 * AA-BB" is parsed into a two-byte network address, and the discovery frame handler is attached to
 * the serial or socket manager, chosen by _iConnection. The request is sent and the handler waits
 * for a matching response on discQueue, resending once, then detaches the handler on every exit.
 * The permit-joining child form is created lazily, disables most of this window's controls while
 * open, and raises the request event handled here.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Xml.Schema;
using Common;
using Common.EventArguments;
using Common.CommissioningConstants;
using Common.CommissioningSerialManager;
using Common.CustomQueues.ProducerConsumer.Queues;
using ZentaNex.SOURCE.CommonCommissioning;
using ZentaNex.GUI.Commissioning.ZigBee;
using System.Data;

namespace ZigBeeCommissioning
{
	public partial class NetDiscWin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Handles the binding list form's unbind request. It converts the event's hex strings to
		/// bytes, picks the destination address mode from the address length, logs the command
		/// line, sends the request and reports the result in the progress bar, label and log.
		/// </summary>
		private void _bindingListForm_UnbindingRequest(object sender, EventArgs e) 
		{
			UnbindingRequestEvent evt = (UnbindingRequestEvent)e;
			
			RetCode ret = RetCode.SUCCESS;
			Int32 sLenghtAdd = 0;
			string sAddrMode = ""; 
			
			Byte byAddrMode = 0;
			
			string sSrcAddr = evt.SrcAddr;
			Byte[] srcAddr = new Byte[ConstData.ADDR_64BIT_LEN];
			// The array allocated above is replaced by whatever StringToByteArray returns, so its
			// length follows the input string.
			srcAddr = StringToByteArray(sSrcAddr);
			
			string sEPSrc = evt.EPSrc;
			Byte byEPSrc = System.Convert.ToByte(sEPSrc, ConstData.HEX);
			
			string sCluster = evt.Cluster;
			Byte[] byCluster = new Byte[2];
			byCluster = StringToByteArray(sCluster);
			
			// The two cluster bytes are swapped only for the text logged in listBox1; byCluster
			// itself is sent in its original order, so a cluster given as "0006" is logged as
			// "0600".
			string __Cluster = "";
			Byte[] byClusterResponse = new Byte[2];
			byClusterResponse[0] = byCluster[1];
			byClusterResponse[1] = byCluster[0];
			__Cluster = ByteArrayToString(byClusterResponse);
			
			string sDstAddr = evt.DstAddr;
			string sEPDst = evt.EPDst;
			
			
			Byte byEPDst = 0x00;
			// A four-character destination is treated as a short address, mode "01", with endpoint
			// 0xFF, and evt.EPDst is ignored. Any other length is treated as a 64-bit address,
			// mode "03", and uses the parsed destination endpoint.
			if (sDstAddr.Length == 4) 
			{
				sLenghtAdd = 4;
				sAddrMode = "01";
				byEPDst = 0xFF;
				
			} else {
				sLenghtAdd = ConstData.ADDR_64BIT_LEN;
				sAddrMode = "03";
				byEPDst = System.Convert.ToByte(sEPDst, ConstData.HEX);
			}
				
			// "01" or "03" is parsed in decimal here, giving 1 or 3.
			byAddrMode = System.Convert.ToByte(sAddrMode);
			Byte[] dstAddr = new Byte[sLenghtAdd];
			dstAddr = StringToByteArray(sDstAddr);
			
			string CommandValue;
			CommandValue = "Unbind " + sSrcAddr + " " + sEPSrc + " " + __Cluster + " " + sAddrMode + " " + sDstAddr + " " + sEPDst;
			
			this.listBox1.Items.Add(CommandValue);
			
			// A non-SUCCESS return shows a warning, resets the progress bar and logs the failing
			// RetCode; the success branch sets the bar to 100 and the label to "Unbinding OK".
			if((ret = commandBindingUnbindingRequest(srcAddr, byEPSrc, byCluster, dstAddr, byEPDst, byAddrMode, dstAddr, false)) != RetCode.SUCCESS) {
				MessageBox.Show("WARNING: Unbind Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				progressBarNew.Value = 0;
				progressBarNew.Refresh();
				LbLevel.Refresh();
				
				richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"Unbind:\n"+"Source MAC Addr: "+sSrcAddr+"\n"+"Source EndPoint: "+sEPSrc+"\n"+"ClusterId: "+ sCluster+"\n"+"Destinatio MAC Addr: "+sDstAddr+"\n"+"Destination EndPoint: "+sEPDst+"\n"+"Status ERROR: "+System.Convert.ToString(ret)); 
				return;
			}
			else 
			{
				progressBarNew.Value = 100;
				progressBarNew.Refresh();
				LbLevel.Text = "Unbinding OK";
				LbLevel.Refresh();
				
				richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"Unbind:\n"+"Source MAC Addr: "+sSrcAddr+"\n"+"Source EndPoint: "+sEPSrc+"\n"+"ClusterId: "+ sCluster+"\n"+"Destinatio MAC Addr: "+sDstAddr+"\n"+"Destination EndPoint: "+sEPDst+"\n"+"Status: SUCCESS");
			}
			
			
		}
		
		/// <summary>
		/// Rebuilds a binding list command for the source node. For example, SrcNwkAddr "1A2B"
		/// becomes "BindingList 1A-2B", the form bCommandBindingList_Click and BuildBindingList
		/// split on. side_bindinglist 0 marks the source side and 1 the destination side.
		/// </summary>
		private void _bindingListForm_RefreshSource(object sender, EventArgs e) 
		{
			RefreshSourceBindingListEvent evt = (RefreshSourceBindingListEvent)e;
			string ref_addr = evt.SrcNwkAddr;
			ref_addr = ref_addr.Insert(2, "-");
			ref_addr = ref_addr.Insert(0, "BindingList ");
			this.side_bindinglist = 0;
			this.bCommandBindingList_Click(ref_addr, null);
		}
		
		private void _bindingListForm_RefreshDestination(object sender, EventArgs e) 
		{
			RefreshDestinationBindingListEvent evt = (RefreshDestinationBindingListEvent)e;
			string ref_addr = evt.DstNwkAddr;
			ref_addr = ref_addr.Insert(2, "-");
			ref_addr = ref_addr.Insert(0, "BindingList ");
			this.side_bindinglist = 1;
			this.bCommandBindingList_Click(ref_addr, null);
		}
		
		/// <summary>
		/// Reads one binding table entry per call, starting at startindex, adds a row to
		/// tableBindingList, and recurses for the next index. aString must be "BindingList HH-HH";
		/// the second token gives the two network address bytes. For example, with 3 entries
		/// reported, it runs for indexes 0, 1 and 2, and returns the same table it was given.
		/// </summary>
		private DataTable BuildBindingList(ref DataTable tableBindingList, string aString, Byte startindex)
		{
			RetCode ret = RetCode.SUCCESS;
			Int32 Ln_address = 0;
			Byte[] byResponse = null;
			string[] split = new string[2];
			Byte[] nwkAddr = new Byte[2];
			string[] split_nwkAddr = new string[2];
			string[] split2 = new string[2];
			split2 = aString.Split(' ');
			split_nwkAddr = split2[1].Split('-');
			nwkAddr[0] = System.Convert.ToByte(split_nwkAddr[0], 16);
			nwkAddr[1] = System.Convert.ToByte(split_nwkAddr[1], 16); 
			
			ret=commandBindingListRequest_Jalvemex(nwkAddr, ref byResponse, startindex);
			split = aString.Split(' ');
			// The raw response and status are logged whether or not the request succeeded.
			richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"BindingList "+split[1]+":\n"+ByteArrayToString(byResponse)+"\n"+"Status: "+System.Convert.ToString(ret));
			
			Byte BindTableEntries = 0;
			// On failure BindTableEntries stays 0, so the recursion below stops after this call.
			if (ret == RetCode.SUCCESS) 
			{
				int param_lenght = byResponse.Length;
				// With the checksum protocol the final byte is a checksum, so it is excluded
				// before checking that the response reaches past the six header bytes.
				if (_bProtWithCks) 
					param_lenght--;
				if(param_lenght > 6)//some sort of rudimentary check
				{
					
					// Byte 3 holds the total number of table entries and drives the recursion;
					// entry fields start at byte 6.
					BindTableEntries = byResponse[3];
					Byte BindingTableListCount = byResponse[5];
					int j = 6;
					Byte[] byIEEEAddress = new Byte[ConstData.ADDR_64BIT_LEN];
					string strIEEEAddressRev = "";
					string sIEEEAddressOrig = "";
					Byte[] byEndPoint = new Byte[2];
					byte[] byEndPointOrig = new Byte[2];
					string strEndPointOrig = "";
					Byte Addressmode = 0x00;
					Byte[] addr = new byte[Ln_address];
					string straddr = "";
					string noAddr = "";
					
					// The source IEEE address occupies ADDR_64BIT_LEN bytes from index 6 and is
					// reversed for display.
					for (int i=0;i<ConstData.ADDR_64BIT_LEN;i++)
					{
						byIEEEAddress[i]=byResponse[j];
						j++;
					}
					ByteArrayToString(byIEEEAddress);
					strIEEEAddressRev = ByteArrayToString(ReverseByteArray(byIEEEAddress));
					
					// The byte after the source address is the source endpoint, stored as
					// lowercase hex without padding, for example 0x0A becomes "a".
					Byte SrcEP = byResponse[j];
					sIEEEAddressOrig = Convert.ToString(SrcEP,16);
					
					j++;
					
					// The next two bytes are the cluster id, swapped before conversion to text.
					for (int i=0;i<2;i++)
					{
						byEndPoint[i]=byResponse[j];
						j++;
					}
					byEndPointOrig[0] = byEndPoint[1];
					byEndPointOrig[1] = byEndPoint[0];
					
					
					strEndPointOrig = ByteArrayToString(byEndPointOrig);
					
					
					
					Addressmode = byResponse[j];
					string straddmode = Convert.ToString(Addressmode);
					
					j++;
					
					// Address mode 1 means a two-byte group address with no destination endpoint,
					// so "NA" is shown. Any other mode reads ADDR_64BIT_LEN address bytes followed
					// by one endpoint byte. With eight-byte addresses, mode 1 ends the entry at
					// index 19, and other modes end at index 26.
					if ( Addressmode == 0x01 )
						Ln_address = 2;
					else
						Ln_address = ConstData.ADDR_64BIT_LEN;
					
					addr = new Byte[Ln_address];
					
					
					for (int i=0;i<Ln_address;i++)
					{
						addr[i]=byResponse[j];
						j++;
					}
					
					ByteArrayToString(addr);
					straddr = ByteArrayToString(ReverseByteArray(addr));
					
					
					if(Addressmode == 0x01)
					{
						SrcEP =  SrcEP;
						noAddr = "NA";
					} else {
						SrcEP =  byResponse[j];
						noAddr = Convert.ToString(SrcEP,16);
					}
					
					// Row columns, in order: reversed source address, source endpoint, reversed
					// destination address, destination endpoint or "NA", and cluster text.
					tableBindingList.Rows.Add(new object[]{
					                          	strIEEEAddressRev,
					                          	sIEEEAddressOrig,
					                          	straddr,
					                          	noAddr,
					                          	strEndPointOrig,
						});
					
					
				}
			}
			
			
			
			
			// Each recursive call sends a new request for startindex+1; the table grows by at most
			// one row per call.
			if (startindex + 1 < BindTableEntries)
			{
				startindex++;
				BuildBindingList(ref tableBindingList, aString, startindex);
			}
			return tableBindingList;
		}
		
		
		/// <summary>
		/// Dispatches the Active Endpoints command by mode. Online and not replaying, it records
		/// the command text and sends it at once. Offline, it only records the command. During a
		/// replay (send_command), it sends without adding the command to the list again.
		/// </summary>
		private void bCommand5_Click(object sender, EventArgs e)
		{
			
			if ( (!this.offline) && (!this.send_command) ) {
				this.listBox1.Items.Add(sender.ToString());
				this.command5(sender.ToString());
				this.bSendCommand.Enabled = true;
			}
			
			if ( (this.offline) && (!this.send_command) ) {
				this.listBox1.Items.Add(sender.ToString());
				this.bSendCommand.Enabled = false;
			}
			
			if ( (this.send_command) ) {
				this.command5(sender.ToString());
			}
			
		}
		
		/// <summary>
		/// Requests the active endpoints of the node whose address is the third space-separated
		/// token, for example "... ... 12-34". It waits on discQueue for an ACTIVE_ENDPOINTS_RES
		/// frame, resends once, then prints the endpoint list.
		/// </summary>
		private void command5(string aString)
		{
			int index = 0;
			
			this.progressBarNew.Value = 25;
			this.progressBarNew.Refresh();
			this.LbLevel.Text = "Attempt to contact device";
			this.LbLevel.Refresh();
			
			string[] split = new string[3];
			
			split = aString.Split(' ');
			string[] split_addr = new string[2];
			split_addr = split[2].Split('-');
			Byte[] byDestAddr = new Byte[2];
			byDestAddr[0] = System.Convert.ToByte(split_addr[0], ConstData.HEX);
			byDestAddr[1] = System.Convert.ToByte(split_addr[1], ConstData.HEX);
			
			// The discovery handler must be attached before sending so the response reaches
			// discQueue; it is detached on both exit paths below.
			if (this._iConnection == 0)
				_smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);
			else
				_smSocket.FrameReceivedDiscovery += new EventHandler(smSocket_FrameReceivedDiscovery);
			
			bool bResult = false;
			int iAttempts = 10;
			int iWaitTime = 500;
			
			SerialFrameReceivedZigBee evt = null;
			
			if (this._iConnection == 0)
				_smSerial.SendDataZigBee(CreateActiveEPMessage(byDestAddr), this._bProtWithCks);
			else
				_smSocket.SendDataZigBee(CreateActiveEPMessage(byDestAddr), this._bProtWithCks);
			
			long TickStart = DateTime.Now.Ticks;
			
			// Only empty 500 ms waits count as attempts, so up to ten silent waits, about five
			// seconds, are allowed. Frames of other types are dropped without using an attempt,
			// and a matching frame ends the loop.
			for (int iII = 0; iII < iAttempts; )
			{
				evt = (SerialFrameReceivedZigBee) this.discQueue.Consume(iWaitTime);
				if (evt != null)
				{
					if (evt.CommandType == (int)CommandType.ACTIVE_ENDPOINTS_RES)
					{
						bResult = true;
						iII = iAttempts;
					}
				}
				else
				{
					bResult = false;
					iII++;
				}
			}
			
			
			// If no response arrived, the same request is sent once more with another full set of
			// waits, and the progress bar moves to 65 and then 85.
			if (!bResult)
			{
				this.progressBarNew.Value = 65;
				this.progressBarNew.Refresh();
				this.LbLevel.Text = "Attempt to contact device";
				this.LbLevel.Refresh();
				
				if (this._iConnection == 0)
					_smSerial.SendDataZigBee(CreateActiveEPMessage(byDestAddr), this._bProtWithCks);
				else
					_smSocket.SendDataZigBee(CreateActiveEPMessage(byDestAddr), this._bProtWithCks);
				
				for (int iII = 0; iII < iAttempts; )
				{
					evt = (SerialFrameReceivedZigBee) this.discQueue.Consume(iWaitTime);
					this.progressBarNew.Value = 85;
					this.progressBarNew.Refresh();
					this.LbLevel.Text = "Attempt to contact device";
					this.LbLevel.Refresh();
					if (evt != null)
					{
						if (evt.CommandType == (int)CommandType.ACTIVE_ENDPOINTS_RES)
						{
							bResult = true;
							iII = iAttempts;
						}
					}
					else
					{
						bResult = false;
						iII++;
					}
				}
				
			}
			
			this.progressBarNew.Value = 100;
			this.progressBarNew.Refresh();
			this.LbLevel.Text = "Attempt to contact device";
			this.LbLevel.Refresh();
			
			if (!bResult)
			{
				MessageBox.Show("WARNING: the device is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"Active EndPoints to "+split[2]+"\n\nWarning! Device doesn't respond\n\nControl the NET topology ");
				this.progressBarNew.Value = 0;
				this.progressBarNew.Refresh();
				this.LbLevel.Text = "";
				this.LbLevel.Refresh();
				if (_iConnection == 0)
					_smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
				else
					_smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
				return;
			}
			
			
			if (this._iConnection == 0)
				_smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
			else
				_smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
			
			
			// The response fields start at byte 0, the length byte, and byte 5, the endpoint
			// count, and the endpoint ids begin at byte 6.
			byte[] aResp = new byte[500];
			aResp = evt.RawData;
			
			Int32 iData = (aResp.Length > 0) ? aResp[0] : 0;
			// The endpoint slice is clamped to both the declared length and the bytes received.
			// For example, a length byte of 8 with 9 bytes received gives min(3, 3) = 3 endpoints
			// copied, and a count byte of 2 then prints two of them.
			int iEPLen = Math.Max(0, Math.Min(iData - 5, aResp.Length - 6));
			Byte[] byEP = new Byte[iEPLen];
			
			for (index=0; index<iEPLen; index++)
			{
				byEP[index] = aResp[6+index];
			}
			
			Int32 iSizeEPs = (aResp.Length > 5) ? Math.Min((int)aResp[5], byEP.Length) : 0;
			
			richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"Active EndPoints on: "+split[2]+"\n"+"Number active EPs: "+iSizeEPs);
			for (index=0; index<iSizeEPs; index++)
			{
				
				String strEP = Convert.ToString(byEP[index],16);
				richTextBox1.AppendText("\n"+"EP: "+strEP.ToUpper());
			}
			
			this.progressBarNew.Value = 0;
			this.progressBarNew.Refresh();
			this.LbLevel.Text = "";
			this.LbLevel.Refresh();
			
		}
		
		/// <summary>
		/// Same mode dispatch as bCommand5_Click, for the User Descriptor command.
		/// </summary>
		private void bCommand6_Click(object sender, EventArgs e)
		{
			if ( (!this.offline) && (!this.send_command) ) {
				this.listBox1.Items.Add(sender.ToString());
				this.command6(sender.ToString());
				this.bSendCommand.Enabled = true;
			}
			if ( (this.offline) && (!this.send_command) ) {
				this.listBox1.Items.Add(sender.ToString());
				this.bSendCommand.Enabled = false;
			}
			
			if ( (this.send_command) ) {
				this.command6(sender.ToString());
			}
			
		}
		
		/// <summary>
		/// Requests the user descriptor of the node addressed by the third token, using the same
		/// send, wait and resend-once pattern as command5. It matches USER_DESCRIPTOR_RESPONSE and
		/// prints the descriptor bytes as text.
		/// </summary>
		private void command6(string aString)
		{
			int index = 0;
			
			this.progressBarNew.Value = 25;
			this.progressBarNew.Refresh();
			this.LbLevel.Text = "Attempt to contact device";
			this.LbLevel.Refresh();
			
			string[] split = new string[3];
			
			split = aString.Split(' ');
			string[] split_addr = new string[2];
			split_addr = split[2].Split('-');
			Byte[] byDestAddr = new Byte[2];
			byDestAddr[0] = System.Convert.ToByte(split_addr[0], ConstData.HEX);
			byDestAddr[1] = System.Convert.ToByte(split_addr[1], ConstData.HEX);
			
			if (this._iConnection == 0)
				_smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);
			else
				_smSocket.FrameReceivedDiscovery += new EventHandler(smSocket_FrameReceivedDiscovery);
			
			bool bResult = false;
			int iAttempts = 10;
			int iWaitTime = 500;
			
			SerialFrameReceivedZigBee evt = null;
			
			if (this._iConnection == 0)
				_smSerial.SendDataZigBee(CreateUserDescriptorMessage(byDestAddr), this._bProtWithCks);
			else
				_smSocket.SendDataZigBee(CreateUserDescriptorMessage(byDestAddr), this._bProtWithCks);
			
			long TickStart = DateTime.Now.Ticks;
			
			for (int iII = 0; iII < iAttempts; )
			{
				evt = (SerialFrameReceivedZigBee) this.discQueue.Consume(iWaitTime);
				if (evt != null)
				{
					if (evt.CommandType == (int)CommandType.USER_DESCRIPTOR_RESPONSE)
					{
						bResult = true;
						iII = iAttempts;
					}
				}
				else
				{
					bResult = false;
					iII++;
				}
			}
			
			
			if (!bResult)
			{
				this.progressBarNew.Value = 65;
				this.progressBarNew.Refresh();
				this.LbLevel.Text = "Attempt to contact device";
				this.LbLevel.Refresh();
				
				if (this._iConnection == 0)
					_smSerial.SendDataZigBee(CreateUserDescriptorMessage(byDestAddr), this._bProtWithCks);
				else
					_smSocket.SendDataZigBee(CreateUserDescriptorMessage(byDestAddr), this._bProtWithCks);
				
				for (int iII = 0; iII < iAttempts; )
				{
					evt = (SerialFrameReceivedZigBee) this.discQueue.Consume(iWaitTime);
					this.progressBarNew.Value = 85;
					this.progressBarNew.Refresh();
					this.LbLevel.Text = "Attempt to contact device";
					this.LbLevel.Refresh();
					if (evt != null)
					{
						if (evt.CommandType == (int)CommandType.USER_DESCRIPTOR_RESPONSE)
						{
							bResult = true;
							iII = iAttempts;
						}
					}
					else
					{
						bResult = false;
						iII++;
					}
				}
				
			}
			
			this.progressBarNew.Value = 100;
			this.progressBarNew.Refresh();
			this.LbLevel.Text = "Attempt to contact device";
			this.LbLevel.Refresh();
			
			if (!bResult)
			{
				MessageBox.Show("WARNING: the device is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"User Descriptor to "+split[2]+"\n\nWarning! Device doesn't respond\n\nControl the NET topology ");
				this.progressBarNew.Value = 0;
				this.progressBarNew.Refresh();
				this.LbLevel.Text = "";
				this.LbLevel.Refresh();
				if (_iConnection == 0)
					_smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
				else
					_smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
				return;
			}
			
			
			if (this._iConnection == 0)
				_smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
			else
				_smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
			
			
			byte[] aResp = new byte[100];
			aResp = evt.RawData;
			Int32 iData = (aResp.Length > 0) ? aResp[0] : 0;
			// Descriptor bytes start at index 6. If the length byte is under 5 or the frame is
			// short, iDescLen is zero or negative and the loop prints nothing.
			int iDescLen = Math.Min(iData - 5, aResp.Length - 6);
			
			StringBuilder sbData = new StringBuilder("");
			
			for (index=0; index<iDescLen; index++)
			{
				
				int value = Convert.ToInt32 (aResp[6+index]);
				// Zero bytes are skipped rather than ending the text, so padding anywhere in the
				// descriptor is dropped; other bytes map directly to the char with the same code.
				if (value == 0)
					continue;
				
				char letter = Convert.ToChar(value);
				sbData.Append(letter);
				
			}

			
			richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"User Descriptor to "+split[2]+"\n\nDevice description: "+sbData);
			
			this.progressBarNew.Value = 0;
			this.progressBarNew.Refresh();
			this.LbLevel.Text = "";
			this.LbLevel.Refresh();
			
		}
		
		/// <summary>
		/// Opens the permit-joining form for the node named in the sender text, "X AA-BB". The form
		/// is created and its Closed and PermitJoiningRequest events are subscribed only when no
		/// instance exists. Later clicks reuse the instance until the Closed handler clears it.
		/// </summary>
		private void bPermitJoining_Click(object sender, EventArgs e)
		{
			if (this._permitJoiningForm == null)
			{
				this._permitJoiningForm = new PermitJoiningForm();
				this._permitJoiningForm.Closed += new EventHandler(this._permitJoiningForm_PermitJoiningFormClosed);
				this._permitJoiningForm.PermitJoiningRequest += new EventHandler(this._permitJoiningForm_PermitJoiningRequest);
				
			}
			
			// These controls stay disabled until _permitJoiningForm_PermitJoiningFormClosed
			// re-enables them.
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
			
			
			string[] split = new string[2];
			string __sender = sender.ToString();
			
			string[] split2 = new string[2];
			split2 = __sender.Split(' ');
			string[] split_nwkAddr = new string[2];
			split_nwkAddr = split2[1].Split('-');
			Byte[] nwkAddr = new Byte[2];
			nwkAddr[0] = System.Convert.ToByte(split_nwkAddr[0], 16);
			nwkAddr[1] = System.Convert.ToByte(split_nwkAddr[1], 16); 
			
			this._permitJoiningForm.SetNwkAddr(nwkAddr);

			// bSendCommand.Enabled also gates whether ManagementCommandPermitJoiningRequest
			// actually sends. Online it is enabled and the form is kept on top; offline it is
			// disabled, so requests are only recorded.
			if ( (!this.offline) && (!this.send_command) ) {
				this.bSendCommand.Enabled = true;
				this._permitJoiningForm.TopMost = true;
				this._permitJoiningForm.Show();
				
			}
			
			if ( (this.offline) && (!this.send_command) ) {
				this.bSendCommand.Enabled = false;
				this._permitJoiningForm.Show();
			}
			
		}
		
		/// <summary>
		/// Parses "X AA-BB" into two address bytes and passes them to the existing permit-joining
		/// form. The form must already exist.
		/// </summary>
		private void commandPermitJoining(string aString)
		{
			string[] split = new string[2];
			split = aString.Split(' ');
			string[] split_addr = new string[2];
			split_addr = split[1].Split('-');
			Byte[] byPermitJoiningaddr = new Byte[2];
			byPermitJoiningaddr[0] = System.Convert.ToByte(split_addr[0], 16);
			byPermitJoiningaddr[1] = System.Convert.ToByte(split_addr[1], 16);
			
			this._permitJoiningForm.SetNwkAddr(byPermitJoiningaddr);
		}
		
		/// <summary>
		/// Forwards the form's destination, duration and trust-centre significance strings
		/// unchanged.
		/// </summary>
		private void _permitJoiningForm_PermitJoiningRequest(object sender, EventArgs e) 
		{
			PermitJoiningRequestEvent evt = (PermitJoiningRequestEvent)e;
			
			string sDstAddr = evt.DstAddr;
			string sPermitJoinDur = evt.PermitDuration;
			string sTCSignif = evt.TCSignificance;
			
			ManagementCommandPermitJoiningRequest(sDstAddr, sPermitJoinDur, sTCSignif);
		}
		
		/// <summary>
		/// Parses the hex strings, for example duration "3C" gives 60 and "FF" gives 255. It
		/// records the command line in listBox1 except during a replay, and sends only while
		/// bSendCommand is enabled. The result is shown in the progress bar, label and log.
		/// </summary>
		private void ManagementCommandPermitJoiningRequest(string sDstAddr, string sPermitDur, string sTCSignif)
		{
			RetCode ret = RetCode.SUCCESS;
			
			Byte[] dstAddr = new Byte[2];
			dstAddr = StringToByteArray(sDstAddr);
			Byte bPermitDur = System.Convert.ToByte(sPermitDur, ConstData.HEX);
			Byte bTCSignif = System.Convert.ToByte(sTCSignif, ConstData.HEX);
			
			string CommandValue = "";
			CommandValue = "PermitJoining " + sDstAddr + " " + sPermitDur + " " + sTCSignif;
			
			if (!this.send_command)
				this.listBox1.Items.Add(CommandValue);
			
			if (this.bSendCommand.Enabled) {
				if((ret = commandPermitJoiningRequest(dstAddr, bPermitDur, bTCSignif)) != RetCode.SUCCESS) {
					MessageBox.Show("WARNING: PermitJoining Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					progressBarNew.Value = 0;
					progressBarNew.Refresh();
					LbLevel.Refresh();
					
					richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"PermitJoining:\n\n"+"Dst Addr: "+sDstAddr+"\n"+"Permit Duration: "+sPermitDur+"\n"+"TC Significance: "+sTCSignif+"\n"+"Status ERROR: "+System.Convert.ToString(ret));
					return;
				}
				else 
				{
					progressBarNew.Value = 100;
					progressBarNew.Refresh();
					LbLevel.Text = "PermitJoining OK";
					LbLevel.Refresh();
					
					richTextBox1.AppendText("\n\n-------TIME: "+DateTime.Now.ToLongTimeString()+"-------\n"+"PermitJoining:\n\n"+"Dst Addr: "+sDstAddr+"\n"+"Permit Duration: "+sPermitDur+"\n"+"TC Significance: "+sTCSignif+"\n"+"Status: SUCCESS");
				}
			}
		}
		
		/// <summary>
		/// Sends a management permit-joining request and returns SUCCESS, ERROR on no response, or
		/// the response's Status cast to RetCode. The status is compared with SUCCESS as an int.
		/// </summary>
		private RetCode commandPermitJoiningRequest(Byte[] bDstAddr, Byte bPermitDur, Byte bTCSignif)
		{
			string strResult;

			// SVUOTA WARNING !!!!!!!!!
			while ((SerialFrameReceivedZigBee) this.discQueue.Consume(500) != null) 
			{
				if (this._iConnection == 0)
					this.discQueue.Consume(50);
				else
					this.discQueue.Consume(500);
				
			}
			
			
			if (this._iConnection == 0)
				_smSerial.FrameReceivedDiscovery += new EventHandler(smSerial_FrameReceivedDiscovery);
			else
				_smSocket.FrameReceivedDiscovery += new EventHandler(smSocket_FrameReceivedDiscovery);
			
			
			
			bool bResult = false;
			// Serial allows up to 100 empty waits of 100 ms, about 10 s. Socket, _iConnection 1,
			// uses 500 ms waits, about 50 s. Frames of other types do not use up attempts.
			int iAttempts = 100;
			int iTimeWait = 100;
			
			if (this._iConnection == 1)
				iTimeWait = 500;
			
			SerialFrameReceivedZigBee evt = null;
			
			if (this._iConnection == 0)
				_smSerial.SendDataZigBee(CreatePermitJoiningRequestMessage_JALVEMEX(bDstAddr, bPermitDur, bTCSignif), this._bProtWithCks);
			else
				_smSocket.SendDataZigBee(CreatePermitJoiningRequestMessage_JALVEMEX(bDstAddr, bPermitDur, bTCSignif), this._bProtWithCks);
			
			this.progressBarNew.Value = 0;
			this.progressBarNew.Refresh();
			
			
			for (int iII = 0; iII < iAttempts; )
			{
				this.progressBarNew.Value = 25;
				this.progressBarNew.Refresh();
				this.LbLevel.Text = "Attempt to contact device";
				this.LbLevel.Refresh();
				
				evt = (SerialFrameReceivedZigBee) this.discQueue.Consume(iTimeWait);
				if (evt != null)
				{
					if (evt.CommandType == (int)CommandType.MANAGEMENT_PERMIT_JOINING_RESPONSE)
					{
						bResult = true;
						iII = iAttempts;
					}
				}
				else
				{
					bResult = false;
					iII++;
				}
				
			}
			
			// One resend with the same wait budget, and without the progress updates of the first
			// loop.
			if (!bResult)
			{
				if (this._iConnection == 0)
					_smSerial.SendDataZigBee(CreatePermitJoiningRequestMessage_JALVEMEX(bDstAddr, bPermitDur, bTCSignif), this._bProtWithCks);
				else
					_smSocket.SendDataZigBee(CreatePermitJoiningRequestMessage_JALVEMEX(bDstAddr, bPermitDur, bTCSignif), this._bProtWithCks);
				
				for (int iII = 0; iII < iAttempts; )
				{
					evt = (SerialFrameReceivedZigBee) this.discQueue.Consume(iTimeWait);
					if (evt != null)
					{
						if (evt.CommandType == (int)CommandType.MANAGEMENT_PERMIT_JOINING_RESPONSE)
						{
							bResult = true;
							iII = iAttempts;
						}
					}
					else
					{
						bResult = false;
						iII++;
					}
					
				}
			}
			
			// Both attempts timed out. The handler is detached before returning ERROR, so the
			// caller shows its own error warning after this one.
			if (!bResult)
			{
				MessageBox.Show("WARNING: the device is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
				_smSerial.FrameReceivedDiscovery -= new EventHandler(smSerial_FrameReceivedDiscovery);
			else
				_smSocket.FrameReceivedDiscovery -= new EventHandler(smSocket_FrameReceivedDiscovery);
			
			
			// A response that arrived but carries a non-zero status is passed back as the RetCode,
			// and the caller treats it as an error.
			if (evt.Status != (int)RetCode.SUCCESS)
			{
				this.progressBarNew.Value = 0;
				this.progressBarNew.Refresh();
				strResult = "PermitJoining";
				LbLevel.Text = strResult + " Not OK";
				LbLevel.Refresh();
				
				return (RetCode) evt.Status;
			}

			this.progressBarNew.Value = 100;
			this.progressBarNew.Refresh();
			strResult =  "PermitJoining";
			LbLevel.Text = strResult + " OK";
			LbLevel.Refresh();
			
			
			return RetCode.SUCCESS;
		}
		
		/// <summary>
		/// Clearing the field makes the next bPermitJoining_Click build a new form. bGraph stays
		/// disabled and hidden, and bSendCommand is not restored here.
		/// </summary>
		private void _permitJoiningForm_PermitJoiningFormClosed(object sender, EventArgs e) 
		{
			this._permitJoiningForm = null;
			
			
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
			this.textBoxTime.Enabled = true;
			this.checkBox1.Enabled = true;
		}
		
	}
}
