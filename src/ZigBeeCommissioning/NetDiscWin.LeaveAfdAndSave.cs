/*
 * Builds the network-discovery window's Leave Request and AF direct request commands, sends them
 * to the attached device, and saves the command log and the discovered topology to files. Each
 * command opens a child form that greys out most window buttons until it closes. The child form
 * then raises an event whose data is converted from hex strings to bytes and logged. While a
 * command waits for its reply, the frame-received handlers push incoming frames into discQueue,
 * and a polling loop on the calling thread takes them back out. Each send is subscribed to those
 * frame events first and unsubscribed again on every return path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Common.CommissioningConstants;
using Common.CommissioningSerialManager;
using Common.EventArguments;
using Common.CustomQueues.ProducerConsumer.Queues;
using ZentaNex.GUI.Commissioning.ZigBee;
using ZentaNex.SOURCE.CommonCommissioning;


namespace ZigBeeCommissioning
{
	/// <summary>
	/// Summary description for NetDiscWin.
	/// </summary>
	public partial class NetDiscWin: System.Windows.Forms.Form
	{		
		/// <summary>
		/// Opens or reuses the leave form for the node behind the clicked item, taking the network
		/// address or the MAC address from the sender's string form.
		/// </summary>
		private void bLeave_Click(object sender, System.EventArgs e) 
		{
			/* Leave Request from GUI */

			if (_leaveForm == null)
			{
				// The form is created once and reused until its Closed handler sets the field back
				// to null, so the three handlers are attached only once per form.
				_leaveForm = new LeaveForm();
				_leaveForm.DstNwkAddrChildLv += new EventHandler(_leaveForm_DstNwkAddrChildLv);
				_leaveForm.Closed += new EventHandler(_leaveForm_LeaveFormClosed);
				_leaveForm.LeaveRequest += new EventHandler(_leaveForm_LeaveRequest);
			}

			// These stay disabled until the leave form closes and _leaveForm_LeaveFormClosed turns
			// them back on.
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
			
			// _leaveNwkAddrChild is set by the leave form's DstNwkAddrChildLv event and cleared when
			// the form closes, so while it is set further clicks fill the MAC address.
			if (!_leaveNwkAddrChild) 
			{
				// The sender's text is split as word, space, "nwk/mac". For example "Node
				// 1A-2B/00-11-22-33-44-55-66-77" gives sC {"1A","2B"} and NwkAddr {0x1A, 0x2B}.
				string[] sA =new string[2];
				sA = sender.ToString().Split(' ');

				string[] sB = new string [2];
				sB = sA[1].Split ('/');

				string[] sC = new string [2];
				sC = sB[0].Split('-');
				byte [] NwkAddr = new byte [2];
				for (int i=0; i<2 ; ++i)
					NwkAddr[i] = Convert.ToByte(sC[i],16);


				_leaveForm.SetNwkAddr(NwkAddr);
			}
			else
			{
				// Same split as above, but the eight hex pairs after '/' become the MAC. For
				// "…/00-11-22-33-44-55-66-77" the result is MACAddr {0x00, 0x11, …, 0x77}.
				string[] sA =new string[2];
				sA = sender.ToString().Split(' ');

				string[] sB = new string [2];
				sB = sA[1].Split ('/');

				string[] sC = new string [8];
				sC = sB[1].Split('-');
				byte [] MACAddr = new byte [8];
				for (int i=0; i<8 ; ++i)
					MACAddr[i] = Convert.ToByte(sC[i],16);


				_leaveForm.SetMACAddr(MACAddr);
			}
			// bSendCommand.Enabled is later read as the "connected" test in
			// ManagementCommandleaveRequest, so it is set here from offline. When send_command is
			// true the form is not shown.
			if(!offline && !send_command)
			{
				bSendCommand.Enabled = true;
				_leaveForm.TopMost = true;
				_leaveForm.Show();
			}
			if(offline && !send_command)
			{
				bSendCommand.Enabled = false;
				_leaveForm.Show();
			}
		}

		/// <summary>
		/// Drops the form reference so the next click builds a new one, and resets the
		/// MAC-selection mode. bSendCommand is not re-enabled here.
		/// </summary>
		private void _leaveForm_LeaveFormClosed(object sender, EventArgs e)
		{
			_leaveForm = null;
			_leaveNwkAddrChild = false;

			bStart.Enabled = true;
			bSave.Enabled = true;
			bCloseNetDiscWin.Enabled = true;
			bLoad.Enabled = true;
			// The graph button stays disabled and hidden after the form closes.
			bGraph.Enabled = false;
			bGraph.Visible = false;
			bSaveLog.Enabled = true;
            bLoadLog.Enabled = true;
            bClearLog.Enabled = true;
            bSaveCommand.Enabled = true;
			bLoadCommand.Enabled = true;
            bClearCommand.Enabled = true;
            textBoxTime.Enabled = true;
			checkBox1.Enabled = true;
		}

		private void _leaveForm_DstNwkAddrChildLv(object sender, EventArgs e)
		{
			_leaveNwkAddrChild = true;
		}

		/// <summary>
		/// The leave form raises this event with a LeaveRequestEvent, so the cast relies on that
		/// argument type.
		/// </summary>
		void _leaveForm_LeaveRequest(object sender, EventArgs e)
		{
			LeaveRequestEvent lvRequestEvent = (LeaveRequestEvent)e;
			string nwDstAddr = lvRequestEvent.DstNwkAddr;
			string macAddr = lvRequestEvent.MACAddr;
			string bitMask = lvRequestEvent.BitMask;
			this.ManagementCommandleaveRequest (nwDstAddr, macAddr, bitMask);
		}

		/// <summary>
		/// Converts the form's hex strings to bytes, records the command in listBox1, and sends it
		/// only when bSendCommand is enabled, that is, when the window is online. The outcome is
		/// appended to richTextBox1.
		/// </summary>
		private void ManagementCommandleaveRequest (string sDstNwkAddr, string sMacAddr, string sBitMask)
		{
			RetCode ret = RetCode.SUCCESS;
			byte [] bDstNwkAddr = new byte[2];
			bDstNwkAddr = StringToByteArray (sDstNwkAddr);

			byte [] bMACAddr = new byte[8];
			bMACAddr = StringToByteArray (sMacAddr);

			// The bit mask is parsed as hex; a value above FF or a non-hex string throws here
			// before anything is logged.
			byte bBitMask = Convert.ToByte (sBitMask, 16);

			string text = "";
			// bBitMask is concatenated as a byte, so it appears in decimal. For example "0A" is
			// logged as 10, while the rich-text log below keeps the hex string.
			text = "LeaveRequest " + sDstNwkAddr + " " + sMacAddr + " " + bBitMask;
			
			// listBox1 receives the command line only when send_command is false.
			if (!send_command)
			{
				listBox1.Items.Add(text);
			}
			
			// If connection is enabled
			if (this.bSendCommand.Enabled )
			{
				//call function
				if((ret = commandLeaveRequest (bDstNwkAddr, bMACAddr, bBitMask)) != RetCode.SUCCESS)
				{
					// A non-SUCCESS code is either ERROR (no reply) or the device's status byte
					// cast to RetCode, which Convert.ToString prints below.
					MessageBox.Show("WARNING: LeaveRequest Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					progressBarNew.Value = 0;
					progressBarNew.Refresh();  
					this.LbLevel.Refresh();

					this.richTextBox1.AppendText ("\n\n-------TIME: " +DateTime.Now.ToLongTimeString() +"-------" +
						"\nLeaveRequest:\n\nDst Nwk Addr: " + sDstNwkAddr +
						"\nMAC Addr: " + sMacAddr + 
						"\nBit Mask: " + sBitMask +
						"\nStatus ERROR: " + Convert.ToString(ret));
				}
				else
				{
					// The success path leaves LbLevel with the text commandLeaveRequest set last.
					progressBarNew.Value = 100;
					progressBarNew.Refresh();  
					this.LbLevel.Refresh();

					this.richTextBox1.AppendText ("\n\n-------TIME: " +DateTime.Now.ToLongTimeString() +"-------" +
						"\nLeaveRequest:\n\nDst Nwk Addr: " + sDstNwkAddr +
						"\nMAC Addr: " + sMacAddr + 
						"\nBit Mask: " + sBitMask +
						"\nStatus: SUCCESS");
				}
			}
		}

		// Send the Leave Request to the device 
		private RetCode commandLeaveRequest(byte [] bDstNwkAddr, byte [] bMACAddr, byte bBitMask )
		{
			// Empties discQueue of stale frames before subscribing. The loop condition and its
			// body each take one item, and the loop stops once a Consume returns null.
			string text = "";
			
			//clear the queue
			while (this.discQueue.Consume(500) != null )
				if (_iConnection == 0)
				{
					discQueue.Consume(50);	
				}
				else
					discQueue.Consume(500);
			
		
			// Discovery Event Handler
			if (_iConnection == 0)
			{
				// Subscribing routes every received frame into discQueue through the handler, and
				// the polling below reads from that queue.
				_smSerial.FrameReceivedDiscovery += new System.EventHandler(this.smSerial_FrameReceivedDiscovery);
			}
			else
				_smSocket.FrameReceivedDiscovery += new System.EventHandler(this.smSocket_FrameReceivedDiscovery);

			
			// doPolling counts empty waits, not frames. times is the Consume timeout: 100 for
			// serial and 500 for socket (_iConnection == 1).
			bool answ = false;
			int doPolling = 100;
			int times= 100;
			if (_iConnection == 1)
				times = 500;	
			
			SerialFrameReceivedZigBee responseFrame = null;
			
			if (_iConnection == 0)
			{
				// _bProtWithCks is passed through for the Leave Request frame, unlike the "+++"
				// bytes below, which are sent with false.
				this._smSerial.SendDataZigBee(this.CreateLeaveRequestMessage_JALVEMEX (bDstNwkAddr, bMACAddr, bBitMask), _bProtWithCks);
			}
			else
				this._smSocket.SendDataZigBee(this.CreateLeaveRequestMessage_JALVEMEX (bDstNwkAddr, bMACAddr, bBitMask), _bProtWithCks);

			
				
			progressBarNew.Value=0;
			progressBarNew.Refresh();  

			// i advances only when Consume returns null. A frame of another command type is
			// discarded without counting, so steady unrelated traffic keeps the loop running.
			for (int i = 0; i < doPolling ; )
			{
				progressBarNew.Value=25; 
				progressBarNew.Refresh();  
				
				this.LbLevel.Text = "Attempt to contact device";
				this.LbLevel.Refresh();
				
				responseFrame = (SerialFrameReceivedZigBee) discQueue.Consume(times);

				if (responseFrame != null)
				{
					if (responseFrame.CommandType == 0xE5 )  // Leave Request
					{
						answ = true;
						// Setting i to doPolling ends the loop with responseFrame holding the
						// matching reply.
						i= doPolling;
					}
				}
				else
				{
					answ = false;
					++i;
				}
			}
			// With no matching reply after 100 empty waits, the request is sent once more and
			// polled the same way, without the progress updates.
			if (!answ)
			{
				if (_iConnection == 0)
				{
					this._smSerial.SendDataZigBee(this.CreateLeaveRequestMessage_JALVEMEX (bDstNwkAddr, bMACAddr, bBitMask), _bProtWithCks);
				}
				else
					this._smSocket.SendDataZigBee(this.CreateLeaveRequestMessage_JALVEMEX (bDstNwkAddr, bMACAddr, bBitMask), _bProtWithCks);


				for (int i = 0; i < doPolling ; )
				{
					responseFrame = (SerialFrameReceivedZigBee) discQueue.Consume(times);

					if (responseFrame != null)
					{
						if (responseFrame.CommandType == 0xE5 )  // Leave Request
						{
							answ = true;
							i= doPolling;
						}
					}
					else
					{
						answ = false;
						++i;
					}
				}
			}
			if (!answ)
			{
				// After two unanswered sends, the handler is detached and ERROR is returned.
				// ManagementCommandleaveRequest then shows its own warning as well.
				MessageBox.Show("WARNING: the device is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				progressBarNew.Value=0;
				progressBarNew.Refresh();  
				this.LbLevel.Refresh();
				if (_iConnection == 0)
				{
					this._smSerial.FrameReceivedDiscovery -= new System.EventHandler( this.smSerial_FrameReceivedDiscovery);
				}
				else
					this._smSocket.FrameReceivedDiscovery -= new System.EventHandler( this.smSocket_FrameReceivedDiscovery);
				return RetCode.ERROR;
			}

			// Unsubscribe Event 
			if (_iConnection == 0)
			{
				this._smSerial.FrameReceivedDiscovery -= new System.EventHandler( this.smSerial_FrameReceivedDiscovery);
			}
			else
				this._smSocket.FrameReceivedDiscovery -= new System.EventHandler( this.smSocket_FrameReceivedDiscovery);


			// A non-zero Status is returned directly as the RetCode; zero continues to the "+++"
			// exchange.
			if (responseFrame.Status != 0)
			{
				progressBarNew.Value = 0;
				progressBarNew.Refresh();  

				text = "LeaveRequest";
				this.LbLevel.Text = text + " Not OK";
				this.LbLevel.Refresh();
				return (RetCode)responseFrame.Status;
			}
			else
			{
				progressBarNew.Value = 70;
				progressBarNew.Refresh();  
				text = "LeaveRequest";
				this.LbLevel.Text = text + " OK...";
				this.LbLevel.Refresh();
				// Pauses one second on the calling thread before the queue is drained with 50-unit
				// waits and the handler is attached again.
				System.Threading.Thread.Sleep(1000);
			}

			//clear the queue
			while (this.discQueue.Consume(500) != null )
				discQueue.Consume(50);	
			
			// Discovery Event Handler
			if (_iConnection == 0)
			{
				this._smSerial.FrameReceivedDiscovery += new System.EventHandler(this.smSerial_FrameReceivedDiscovery);
			}
			else
				this._smSocket.FrameReceivedDiscovery += new System.EventHandler(this.smSocket_FrameReceivedDiscovery);

			
			answ = false;
			responseFrame = null;

			// These three 0x2B bytes are the "+++" that the warnings below refer to; they are sent
			// without the protocol checksum.
			byte [] plus = new byte[3];
			plus[0] = 0x2b;
			plus[1] = 0x2b;
			plus[2] = 0x2b;
			if (_iConnection == 0)
				this._smSerial.SendDataZigBee(plus, false);
			else
				this._smSocket.SendDataZigBee(plus, false);

			for (int i = 0; i < doPolling ; )
			{
				responseFrame = (SerialFrameReceivedZigBee) discQueue.Consume(times);
				
				if (responseFrame != null)
				{
					// Only a frame whose raw data is exactly one 0x0D byte counts as the reply;
					// any other frame is skipped without counting.
					if (responseFrame.RawData.Length == 1 && responseFrame.RawData[0] == 0x0D )
					{
						answ = true;
						i= doPolling;
					}
				}
				else
				{
					answ = false;
					++i;
				}
			}
			if (!answ)
			{
				if (_iConnection == 0)
					this._smSerial.SendDataZigBee(plus, false);
				else
					this._smSocket.SendDataZigBee(plus, false);

				for (int i = 0; i < doPolling ; )
				{
					responseFrame = (SerialFrameReceivedZigBee) discQueue.Consume(times);
				
					if (responseFrame != null)
					{
						if (responseFrame.RawData.Length == 1 && responseFrame.RawData[0] == 0x0D )
						{
							answ = true;
							i= doPolling;
						}
					}
					else
					{
						answ = false;
						++i;
					}
				}
			}
			// A missing reply to "+++" after two tries is only a warning: the Leave Request
			// already succeeded, so the method still returns SUCCESS.
			if (!answ)
			{
				MessageBox.Show("WARNING: the device is not responding to +++", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				progressBarNew.Value=100;
				progressBarNew.Refresh(); 
				this.LbLevel.Text = "LeaveRequest OK,\n+++ not responding";
				this.LbLevel.Refresh();
				if (_iConnection == 0)
				{
					this._smSerial.FrameReceivedDiscovery -= new System.EventHandler( this.smSerial_FrameReceivedDiscovery);
		
				}
				else
					this._smSocket.FrameReceivedDiscovery -= new System.EventHandler( this.smSocket_FrameReceivedDiscovery);
	
				return RetCode.SUCCESS;
			}


			// Unsubscribe Event 
			if (_iConnection == 0)
			{
				this._smSerial.FrameReceivedDiscovery -= new System.EventHandler( this.smSerial_FrameReceivedDiscovery);
		
			}
			else
				this._smSocket.FrameReceivedDiscovery -= new System.EventHandler( this.smSocket_FrameReceivedDiscovery);

			// The loop accepts only frames whose first byte is 0x0D, so this branch reports "+++
			// OK" for every reply that reaches it.
			if (responseFrame.RawData[0] != 0x0D)
			{
				progressBarNew.Value = 100;
				progressBarNew.Refresh();  

				text = "LeaveRequest OK,\n+++ Not OK";
				this.LbLevel.Text = text;
				this.LbLevel.Refresh();
			}
			else
			{
				progressBarNew.Value = 100;
				progressBarNew.Refresh();  

				text = "LeaveRequest OK,\n+++ OK";
				this.LbLevel.Text = text;
				this.LbLevel.Refresh();
			}

			return RetCode.SUCCESS;
		}

		/// <summary>
		/// Opens or reuses the AF direct request form for the node in the clicked item, following
		/// the same button locking and showing rules as bLeave_Click.
		/// </summary>
		private void bAFDirectReq_Click(object sender, System.EventArgs e) 
		{
			/* AFDirectRequest Request from GUI */

			if (_afdReqForm == null)
			{
				_afdReqForm = new AFDirectRequestForm();
				_afdReqForm.Closed += new EventHandler(_afdReqForm_AFDUFormClosed);
				_afdReqForm.AFDRequest += new EventHandler(_afdReqForm_AFDRequest);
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
			
			// Here the sender's second word is split on '-' only. For example "Node 1A-2B" gives
			// NwkAddr {0x1A, 0x2B}; any text after the second pair is ignored by Convert only if
			// it is part of sB[2] or later.
			string[] sA =new string[2];
			sA = sender.ToString().Split(' ');

			string[] sB = new string [2];
			sB = sA[1].Split ('-');

			byte [] NwkAddr = new byte [2];
			NwkAddr[0] = Convert.ToByte(sB[0],16);
			NwkAddr[1] = Convert.ToByte(sB[1],16);

			this._afdReqForm.SetNwkAddr(NwkAddr);
			
			if(!offline && !send_command)
			{
				bSendCommand.Enabled = true;
				_afdReqForm.TopMost = true;
				_afdReqForm.Show();
			}
			if(offline && !send_command)
			{
				bSendCommand.Enabled = false;
				_afdReqForm.Show();
			}
		}

		/// <summary>
		/// Clearing the reference lets the next click build a fresh form; bSendCommand is left as
		/// it is.
		/// </summary>
		private void _afdReqForm_AFDUFormClosed(object sender, EventArgs e)
		{
			_afdReqForm = null;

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
			textBoxTime.Enabled = true;
			checkBox1.Enabled = true;
		}

		private void _afdReqForm_AFDRequest(object sender, EventArgs e)
		{
			// The cast relies on the form raising AFDRequest with an AFDRequestEvent.
			AFDRequestEvent afduReq = (AFDRequestEvent)e;
			string DstAddr = afduReq.DstAddr;
			string DstEP = afduReq.DstEP;
			string SrcEP = afduReq.SrcEP;
			string ClusterId = afduReq.ClusterId;
			string AFDU = afduReq.AFDU;
			string TxOpt = afduReq.TxOpt;
			string BroadRad = afduReq.BroadRad;
			this.ManagementCommandAFDRequest (DstAddr, DstEP, SrcEP, ClusterId, AFDU, TxOpt, BroadRad);		
		}

		/// <summary>
		/// Converts each field from hex, logs the command with the payload length, and sends it
		/// when bSendCommand is enabled; the result goes to richTextBox1.
		/// </summary>
		private void ManagementCommandAFDRequest (string sDstAddr, string sDstEP, string sSrcEP, string sClusterId, string sAFDU, string sTxOpt, string sBroadRad)
		{
			RetCode ret = RetCode.SUCCESS;
			byte [] bDstAddr = new byte[2];
			bDstAddr = StringToByteArray (sDstAddr);

			// Endpoints, TxOpt and BroadRad must each be one hex byte (00–FF), or Convert.ToByte
			// throws.
			byte bDstEP = Convert.ToByte (sDstEP, 16);
			byte bSrcEP = Convert.ToByte (sSrcEP, 16);
			
			byte [] bClusterId = new byte[2];
			bClusterId = StringToByteArray (sClusterId);

			byte [] bAFDU = new byte[250];
			bAFDU = StringToByteArray (sAFDU);
			// The payload length travels as one byte; the cast keeps the low eight bits, so only
			// lengths 0–255 are carried unchanged. sAFDULen is that value in decimal.
			byte len = (byte)bAFDU.Length;
			string sAFDULen = Convert.ToString(len);

			byte bTxOpt = Convert.ToByte (sTxOpt, 16);
			byte bBroadRad = Convert.ToByte (sBroadRad, 16);

			string text = "";
			// The listBox line keeps the hex strings as typed, with the decimal length inserted
			// before the payload.
			text = "AFDirectRequest " + sDstAddr + " " + sDstEP + " " + sSrcEP + " " + sClusterId + " " + sAFDULen + " " + sAFDU + " " + sTxOpt + " " + sBroadRad;
			
			if (!send_command)
			{
				listBox1.Items.Add(text);
			}
			
			// If connection is enabled
			if (this.bSendCommand.Enabled )
			{
				//call function
				if((ret = afduRequest (bDstAddr, bDstEP, bSrcEP, bClusterId, len, bAFDU, bTxOpt, bBroadRad)) != RetCode.SUCCESS)
				{
					// ret here is ERROR for no reply, or the reply's Status cast to RetCode when
					// byte 6 of the reply was non-zero.
					MessageBox.Show("WARNING: AFDirectRequest Error Response", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					progressBarNew.Value = 0;
					progressBarNew.Refresh();  
					this.LbLevel.Refresh();

					this.richTextBox1.AppendText ("\n\n-------TIME: " +DateTime.Now.ToLongTimeString() +"-------" +
						"\nAFDirectRequest:\n\nDst Addr: " + sDstAddr +
						"\nDst EP: " + sDstEP + 
						"\nSrc EP: " + sSrcEP +
						"\nCluser Id: " + sClusterId +
						"\nAFDU Len: " + sAFDULen +
						"\nAFDU: " + sAFDU +
						"\nTxOpt: " + sTxOpt +
						"\nBroad Rad: " + sBroadRad +
						"\nStatus ERROR: " + Convert.ToString(ret));
				}
				else
				{
					progressBarNew.Value = 100;
					progressBarNew.Refresh();  
					this.LbLevel.Text = "AFDirectRequest OK";
					this.LbLevel.Refresh();

					this.richTextBox1.AppendText ("\n\n-------TIME: " +DateTime.Now.ToLongTimeString() +"-------" +
						"\nAFDirectRequest:\n\nDst Addr: " + sDstAddr +
						"\nDst EP: " + sDstEP + 
						"\nSrc EP: " + sSrcEP +
						"\nCluser Id: " + sClusterId +
						"\nAFDU Len: " + sAFDULen +
						"\nAFDU: " + sAFDU +
						"\nTxOpt: " + sTxOpt +
						"\nBroad Rad: " + sBroadRad +
						"\nStatus: SUCCESS");
				}
			}
		}

		// Send the AFDU Request to the device 
		private RetCode afduRequest(byte [] bDstAddr_BE, byte bDstEP, byte bSrcEP, byte [] bClusterId_BE, byte bAFDULen, 
			byte [] bAFDU, byte bTxOpt, byte bBroadRad)
		{
			// Uses the same drain, subscribe, send, poll, retry-once and unsubscribe sequence as
			// commandLeaveRequest, matching replies of type 0xF4 and with no "+++" stage.
			string text = "";
			
			//clear the queue
			while (this.discQueue.Consume(500) != null )
				if (_iConnection == 0)
				{
					discQueue.Consume(50);	
				}
				else 
					discQueue.Consume(500);
			
			// Discovery Event Handler
			if (_iConnection == 0)
			{
				this._smSerial.FrameReceivedDiscovery += new System.EventHandler(this.smSerial_FrameReceivedDiscovery);
			}
			else
				this._smSocket.FrameReceivedDiscovery += new System.EventHandler(this.smSocket_FrameReceivedDiscovery);
			
			bool answ = false;
			int doPolling = 100;
			// 100 empty waits of 100 (serial) or 500 (socket) per send, with one resend before
			// giving up.
			int times= 100;
			if (_iConnection == 1)
				times = 500;	
			SerialFrameReceivedZigBee responseFrame = null;

			if (_iConnection == 0)
			{
				this._smSerial.SendDataZigBee(this.CreateAFDURequestMessage_JALVEMEX (bDstAddr_BE, bDstEP, bSrcEP, bClusterId_BE, bAFDULen, 
					bAFDU, bTxOpt, bBroadRad), _bProtWithCks);
			}
			else
				this._smSocket.SendDataZigBee(this.CreateAFDURequestMessage_JALVEMEX (bDstAddr_BE, bDstEP, bSrcEP, bClusterId_BE, bAFDULen, 
					bAFDU, bTxOpt, bBroadRad), _bProtWithCks);


			progressBarNew.Value=0;
			progressBarNew.Refresh();  

			for (int i = 0; i < doPolling ; )
			{
				progressBarNew.Value=25;   
				progressBarNew.Refresh();  

				this.LbLevel.Text = "Attempt to contact device";
				this.LbLevel.Refresh();
				
				responseFrame = (SerialFrameReceivedZigBee) discQueue.Consume(times);

				if (responseFrame != null)
				{
					if (responseFrame.CommandType == 0xF4 )  // AFDRequestSrv
					{
						answ = true;
						i= doPolling;
					}
				}
				else
				{
					answ = false;
					++i;
				}
			}
			// A second identical frame is built and sent, then polled without updating the
			// progress bar.
			if (!answ)
			{
				if (_iConnection == 0)
				{
					this._smSerial.SendDataZigBee(this.CreateAFDURequestMessage_JALVEMEX (bDstAddr_BE, bDstEP, bSrcEP, bClusterId_BE, bAFDULen, 
						bAFDU, bTxOpt, bBroadRad), _bProtWithCks);
				}
				else
					this._smSocket.SendDataZigBee(this.CreateAFDURequestMessage_JALVEMEX (bDstAddr_BE, bDstEP, bSrcEP, bClusterId_BE, bAFDULen, 
						bAFDU, bTxOpt, bBroadRad), _bProtWithCks);


				for (int i = 0; i < doPolling ; )
				{
					responseFrame = (SerialFrameReceivedZigBee) discQueue.Consume(times);

					if (responseFrame != null)
					{
						if (responseFrame.CommandType == 0xF4 )  // AFDRequestSrv
						{
							answ = true;
							i= doPolling;
						}
					}
					else
					{
						answ = false;
						++i;
					}
				}
			}
			// Unlike the leave path, LbLevel is reset to "Status Bar" before ERROR is returned.
			if (!answ)
			{
				MessageBox.Show("WARNING: the device is not responding", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				progressBarNew.Value=0;
				progressBarNew.Refresh();  
				this.LbLevel.Text = "Status Bar";
				this.LbLevel.Refresh();
				if (_iConnection == 0)
				{
					this._smSerial.FrameReceivedDiscovery -= new System.EventHandler( this.smSerial_FrameReceivedDiscovery);
				}
				else
					this._smSocket.FrameReceivedDiscovery -= new System.EventHandler( this.smSocket_FrameReceivedDiscovery);
				return RetCode.ERROR;
			}

			// Unsubscribe Event 
			if (_iConnection == 0)
			{
				this._smSerial.FrameReceivedDiscovery -= new System.EventHandler( this.smSerial_FrameReceivedDiscovery);
			}
			else
				this._smSocket.FrameReceivedDiscovery -= new System.EventHandler( this.smSocket_FrameReceivedDiscovery);

			// The reply's own RawData array replaces the allocated one, so byte 6 must exist in
			// the reply.
			byte [] RawData = new byte [100];
			RawData = responseFrame.RawData;

			// Success is judged from RawData[6], but the value returned on failure is
			// responseFrame.Status.
			if (RawData[6] != 0)
			{
				progressBarNew.Value = 0;
				progressBarNew.Refresh();  

				text = "AFDirectRequest";
				this.LbLevel.Text = text + " Not OK";
				this.LbLevel.Refresh();
				return (RetCode)responseFrame.Status;
			}

			progressBarNew.Value = 100;
			progressBarNew.Refresh();  

			text = "AFDirectRequest";
			this.LbLevel.Text = text + " OK";
			this.LbLevel.Refresh();

			return RetCode.SUCCESS;
		}

		private void bSaveLog_Click(object sender, System.EventArgs e) 
		{
			// Writes richTextBox1's plain Text, not its RTF markup, under the chosen .RTF name.
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			
			saveFileDialog1.Filter = ".RTF files (*.RTF)|*.RTF";
			saveFileDialog1.FilterIndex = 2 ;
			saveFileDialog1.RestoreDirectory = true ;
			saveFileDialog1.Title = "Save the command log in a .RTF formatted file";
			
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				FileInfo infos = new FileInfo(saveFileDialog1.FileName);
				string directory = infos.DirectoryName;
				string name = infos.Name;
				// Rebuilds the full path from the folder and file name that FileInfo split apart.
				string cgrDir = directory +"\\"+ name;
			
				this.CreateTextFile (cgrDir, this.richTextBox1.Text.ToString() );
			}
		}

		/// <summary>
		/// new StreamWriter(fileName) creates the file or overwrites an existing one, and writes in
		/// UTF-8 by default. An exception while writing skips Close.
		/// </summary>
		public void CreateTextFile(string fileName, string textToAdd)
		{
			StreamWriter myStreamWriter = new StreamWriter(fileName);
			myStreamWriter.Write(textToAdd);
			myStreamWriter.Flush();
			myStreamWriter.Close();
		}


		/// <summary>
		/// Runs whenever the serial manager raises a frame while subscribed; discQueue passes the
		/// frame to whichever polling loop is waiting in Consume.
		/// </summary>
		void smSerial_FrameReceivedDiscovery(object sender, EventArgs e)
		{
			// cast serial Event
			SerialFrameReceivedZigBee serEvent = (SerialFrameReceivedZigBee) e;
			
			discQueue.Produce(serEvent);
			Console.WriteLine ("Ho inserito un oggetto in coda");
		}

		/// <summary>
		/// The socket counterpart of the serial handler, feeding the same discQueue.
		/// </summary>
		void smSocket_FrameReceivedDiscovery(object sender, EventArgs e)
		{
			// cast serial Event
			SerialFrameReceivedZigBee serEvent = (SerialFrameReceivedZigBee) e;
			
			discQueue.Produce(serEvent);
			Console.WriteLine ("Ho inserito un oggetto in coda");
		}
		
		/// <summary>
		/// Saves netDiscovered as XML in the chosen folder, keeping the four main buttons disabled
		/// while the dialog is open.
		/// </summary>
		private void bSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.bLoad.Enabled = false;
				this.bStart.Enabled = false;
				this.bSave.Enabled = false;
				this.bCloseNetDiscWin.Enabled = false;

				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			
				saveFileDialog1.Filter = "xml files (*.xml)|*.xml";
				saveFileDialog1.FilterIndex = 2 ;
				saveFileDialog1.RestoreDirectory = true ;
				saveFileDialog1.Title = "Save the Network Topology in a XML formatted file";
			
				if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					FileInfo infos = new FileInfo(saveFileDialog1.FileName);
					string directory = infos.DirectoryName;
					string name = infos.Name;

					// Constructing XmlSaveOnFile with the topology, file name and folder is the
					// only save step here; any exception it throws reaches the catch below.
					XmlSaveOnFile xmlSave = new XmlSaveOnFile(netDiscovered, name, directory);
				}
				else
				{
					this.bLoad.Enabled = true;
					this.bStart.Enabled = true;
					this.bSave.Enabled = true;
					this.bCloseNetDiscWin.Enabled = true;
				}

				// The buttons are re-enabled whether the dialog was confirmed or cancelled, so the
				// cancel branch above repeats the same step.
				this.bLoad.Enabled = true;
				this.bStart.Enabled = true;
				this.bSave.Enabled = true;
				this.bCloseNetDiscWin.Enabled = true;
			}
			catch (Exception) 
			{
				// Any exception during the save shows this message and restores the buttons, so
				// the window is not left locked.
				MessageBox.Show("WARNING: invalid topology file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				this.bLoad.Enabled = true;
				this.bStart.Enabled = true;
				this.bSave.Enabled = true;
				this.bCloseNetDiscWin.Enabled = true;
			}
		}
	}
}
