/*
 * Event handlers for the S-One configuration form: the ATR, Load and Save buttons, tooltips,
 * incoming serial frames, and checks on the numeric text boxes. ATR sends a command through the
 * serial manager and, on success, moves the local port to 19200 baud, 8 data bits, no parity, one
 * stop bit and no handshake, then raises the change events. Load and Save move register lists
 * between configuration files and the controls through GUI_LoadValues and GUI_ReadValues, with the
 * form disabled and a PleaseWait window shown meanwhile. Each text box has three generic checks:
 * TextChanged parses the text, Leave checks a range, and EnabledChanged fills in a default.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.Generic;
using Common.RegistersManager;
using Common.ConfigurationFileManager;
using Common.CommissioningSerialManager;
using Common.CommissioningWait;
using Common.CustomQueues;
using Common.EventArguments;
using Microsoft.Win32;
using System.Configuration;
using System.Runtime.InteropServices;
using Common.CustomQueues.ProducerConsumer.Queues;

namespace SOneCommissioning
{
	/// <summary>
	/// Form for reading/writing configurations for S-One
	/// </summary>
	public partial class ConfigWizardSOne : System.Windows.Forms.Form
	{
		/// <summary>
		/// Button click event, used to send ATR command
		/// </summary>
        private void bATR_Click(object sender, System.EventArgs e)
		{
			// Subscribes only while SendGenericCommand runs, so frames that arrive during the
			// command are passed to cwqQueue through smSerial_FrameReceivedWizard; both branches
			// below unsubscribe again.
			_smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);

			int nRetVal;
			// Comando AT(RESTORE to Factory Defaults)
			nRetVal = SendGenericCommand("ATR");
			
			// A return of -1 is the only failure case; any other value is treated as the command
			// having been sent.
			if (nRetVal == -1)
			{
				_smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                MessageBox.Show("Unexpected Error on S-One communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				_smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                MessageBox.Show("ATR Command Sent", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// After a factory restore the local port is set to 19200 baud, no parity, one stop
				// bit, no handshake and 8 data bits, so the form keeps talking to the module at
				// these settings.
				_smSerial.ChangeBauderate(19200);
				_smSerial.ChangeReadTimeout(16);
				_smSerial.ChangeParity(Parity.None);
				_smSerial.ChangeStopBits(StopBits.One);
				_smSerial.ChangeFlowControl_2(Handshake.None);
				_smSerial.ChangeNDataBits(8);

				// Each event is raised only if something has subscribed; the strings passed
				// describe the new settings for those listeners.
				if (BaudRateChanged != null)
				{
					SerialBaudChanged eArgs = new SerialBaudChanged(19200);
					BaudRateChanged(this, eArgs);
				}
				if (ParityChanged != null)
				{
					SerialParityChanged eArgs = new SerialParityChanged("None");
					ParityChanged(this, eArgs);
				}
				if (StopBitsChanged != null)
				{
					SerialStopBitsChanged eArgs = new SerialStopBitsChanged("1 bit");
					StopBitsChanged(this, eArgs);
				}
				if (FlowControl_2Changed != null)
				{
					SerialFlowControl_2Changed eArgs = new SerialFlowControl_2Changed("None");
					FlowControl_2Changed(this, eArgs);
				}
				if (NDataBitsChanged != null)
				{
					SerialNDataBitsChanged eArgs = new SerialNDataBitsChanged("8 bits");
					NDataBitsChanged(this, eArgs);
				}
				// Blocks the UI thread for one second after the settings change, before the form
				// is activated again.
				System.Threading.Thread.Sleep(1000);
			}
			// Brings the form back to the front after the message boxes, on both the success and
			// the failure path.
			Activate();
		}

        /// <summary>
        /// Button click event, used to load configurations
        /// </summary>
        private void bLoad_Click(object sender, System.EventArgs e)
        {
            Common.CommissioningWait.PleaseWait pleaseWait = new Common.CommissioningWait.PleaseWait();
            string sRetVal = "";
            List<SOneRegister> lSRList = new List<SOneRegister>();

            // Clearing FileName first means an empty name after ShowDialog can only mean no file
            // was chosen, not a name left over from an earlier load.
            openFileLoad.FileName = "";

            openFileLoad.ShowDialog();
            bIsDefault = true;
            if (openFileLoad.FileName == "")
            {
                return;
            }

            sRetVal = openFileLoad.FileName;

            SOneConfigurationFileReader sCFReader = new SOneConfigurationFileReader(sRetVal);
            this.Enabled = false;
            pleaseWait.Show();

            // Fills lSRList from the file; -1 means the file could not be read as a configuration,
            // and only then are the controls left untouched.
            int nRetVal = sCFReader.ReadConfigurations(ref lSRList);
            // EnableClose is set before Close on every path that closes the wait window.
            pleaseWait.EnableClose = true;
            pleaseWait.Close();

            if (nRetVal == -1)
            {
                MessageBox.Show("Bad Configuration file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Copies the registers into the controls; 0 is success and any other value is
                // reported as a loading error.
                nRetVal = GUI_LoadValues(lSRList);
                if (nRetVal == 0)
                {
                    MessageBox.Show("Configuration Loaded", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Configuration Loading", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            this.Enabled = true;
            Activate();
        }

        /// <summary>
        /// Button click event, used to save configurations
        /// </summary>
        private void bSave_Click(object sender, System.EventArgs e)
        {
            string sRetVal;
            // Saving needs every field filled, so the file dialog is not even shown while any text
            // box is empty.
            if (TextBoxEmpy())
            {
                MessageBox.Show("Please, fill all fields", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Common.CommissioningWait.PleaseWait pleaseWait = new Common.CommissioningWait.PleaseWait();
                List<SOneRegister> lSRList = new List<SOneRegister>();

                // Cleared so that an empty FileName after the dialog means it was cancelled; the
                // form has not been disabled yet, so the early return needs no cleanup.
                sfdConfiguration.FileName = "";

                sfdConfiguration.ShowDialog();

                if (sfdConfiguration.FileName == "")
                {
                    return;
                }

                sRetVal = sfdConfiguration.FileName;
                SOneConfigurationFileWriter sCFWriter = new
                    SOneConfigurationFileWriter(sRetVal);

                this.Enabled = false;
                pleaseWait.Show();

                // The register list is filled with empty entries first because GUI_ReadValues
                // writes the control values into that existing list.
                InitEmptyRegisterList(ref lSRList);

                // A -1 from reading the controls stops the save before the writer runs, so no file
                // is written.
                int nRetVal = GUI_ReadValues(ref lSRList);
                if (nRetVal == -1)
                {
                    pleaseWait.EnableClose = true;
                    pleaseWait.Close();
                    MessageBox.Show("Configuration Saving", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // WriteConfigurations also uses -1 for failure; the wait window is closed
                    // before either message is shown.
                    nRetVal = sCFWriter.WriteConfigurations(lSRList);
                    pleaseWait.EnableClose = true;
                    pleaseWait.Close();

                    if (nRetVal == -1)
                    {
                        MessageBox.Show("Configuration Saving", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Configuration Saved", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                // Re-enables the form on both the error and the success path; only the cancelled
                // dialog returns earlier.
                this.Enabled = true;
                Activate();
            }
        }

		#region Mouse Hover Tool Tips

		/// <summary>
		/// Shared by every button hover handler; the tooltip stays visible for 1000 milliseconds.
		/// </summary>
		private void GenericButton_MouseHover(Button pButton, string pMessage)
		{
			ttHelp.Show(pMessage, pButton, 1000);
		}
		private void bApply_MouseHover(object sender, System.EventArgs e)
		{
			GenericButton_MouseHover((Button)sender, "Applies the current configuration to the module connected to the serial port");
		}
        private void bReadAll_MouseHover(object sender, System.EventArgs e)
		{
			GenericButton_MouseHover((Button)sender, "Reads all configuration registers from the module connected to the serial port");
		}
        private void bATO_MouseHover(object sender, System.EventArgs e)
		{
			GenericButton_MouseHover((Button)sender, "Sends software ATO reboot command");
		}
        private void bATR_MouseHover(object sender, System.EventArgs e)
		{
			GenericButton_MouseHover((Button)sender, "Restores defaults configuration");
		}
        private void bLoad_MouseHover(object sender, System.EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Loads configuration file");
        }
        private void bSave_MouseHover(object sender, System.EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Saves configuration to file");
        }
		#endregion Mouse Hover Tool Tips

		#region Serial
		/// <summary>
		/// Handles FrameReceivedWizard while bATR_Click is subscribed; the event args are expected
		/// to be SerialFrameReceived.
		/// </summary>
		private void smSerial_FrameReceivedWizard(object sender, System.EventArgs e)
		{
			SerialFrameReceived sfrEArg = (SerialFrameReceived)e;
			// Drops the first six characters of the ASCII message and adds a carriage return
			// before queuing, e.g. a 10 character message becomes its last 4 characters followed
			// by '\r'.
			cwqQueue.Produce(sfrEArg.MessageASCII.Remove(0,6) + '\r');
		}
		#endregion

		#region Control Events
		
		#region Generic Functions
		
		#region TextBoxes

		/// <summary>
		/// Parses the text only to check it, as a byte (0 to 255) or UInt16 (0 to 65535), and
		/// throws the result away; an empty box is allowed so the user can clear it while typing.
		/// </summary>
		private void GenericTextBox_TextChanged(TextBox pBox, string pDefault, bool pIsByte)
		{
			if (pBox.Text != "")
			{
				try
				{
					// For example "300" in a byte box throws OverflowException and "12a" throws
					// FormatException; both reset the box to its default.
					if (pIsByte)
					{
						Convert.ToByte(pBox.Text, 10);
					}
					else
					{
						Convert.ToUInt16(pBox.Text, 10);
					}
				}
				catch (System.FormatException)
				{
					MessageBox.Show("Invalid character - Only numbers", "Error " + pBox.Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Setting Text raises TextChanged again, which then checks the default value,
					// and that value parses.
					pBox.Text = pDefault;
				}
				catch (System.OverflowException)
				{
					MessageBox.Show("Value Overflow", "Error " + pBox.Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					pBox.Text = pDefault;
				}
			}
		}
		/// <summary>
		/// Fills in the default only when the box becomes disabled while empty, so a disabled field
		/// still holds a value when the controls are read for saving.
		/// </summary>
		private void GenericTextBox_EnabledChanged(TextBox pBox, string pDefault)
		{
			if (!pBox.Enabled && pBox.Text == "")
			{
				pBox.Text = pDefault;
			}
		}
		private void GenericTextBox_MouseHover(TextBox pBox, string pMessage)
		{
			ttHelp.Show(pMessage, pBox, 1000);
		}
		/// <summary>
		/// Range check when focus leaves; there is no catch here, so it relies on TextChanged
		/// having already replaced text that does not parse.
		/// </summary>
		private void GenericTextBox_Leave(TextBox pBox, string pDefault, int pMin, int pMax, bool pIsByte)
		{
			if (pBox.Text == "")
			{
				return;
			}
			// pMin and pMax are ints, so the parsed byte or UInt16 is compared after widening;
			// e.g. "3" with range 4 to 65535 fails and the box goes back to pDefault.
			if (pIsByte)
			{
				if (Convert.ToByte(pBox.Text, 10) < pMin || Convert.ToByte(pBox.Text, 10) > pMax)
				{
					MessageBox.Show("Value Out of Range", "Error " + pBox.Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					pBox.Text = pDefault;
				}
			}
			else
			{
				if (Convert.ToUInt16(pBox.Text, 10) < pMin || Convert.ToUInt16(pBox.Text, 10) > pMax)
				{
					MessageBox.Show("Value Out of Range", "Error " + pBox.Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					pBox.Text = pDefault;
				}
			}
		}
		#endregion TextBoxes

		#region DataGridViews
		/// <summary>
		/// Same range check for a DataGridView cell, with every parsing failure caught here; the
		/// messages name the grid's parent and the cell's column index.
		/// </summary>
		private void GenericDGColumn_Leave(DataGridViewCell pDGCol, string pDefault, int pMin, int pMax, bool pIsByte)
		{
			if (pDGCol.ToString() == "")
			{
				return;
			}

			int nColumn = pDGCol.ColumnIndex;

			try
			{
				if (pIsByte)
				{
					if ((Convert.ToByte(pDGCol.Value.ToString(), 10) < pMin) ||
						(Convert.ToByte(pDGCol.Value.ToString(), 10) > pMax))
					{
						MessageBox.Show("Value Out of Range", "Error " + pDGCol.DataGridView.Parent.Text + "Branch " + Convert.ToString(nColumn), MessageBoxButtons.OK, MessageBoxIcon.Error);
						pDGCol.Value = pDefault;
					}
				}
				else
				{
					if ((Convert.ToUInt16(pDGCol.Value.ToString(), 10) < pMin) ||
						(Convert.ToUInt16(pDGCol.Value.ToString(), 10) > pMax))
					{
						MessageBox.Show("Value Out of Range", "Error " + pDGCol.DataGridView.Parent.Text + "Branch " + Convert.ToString(nColumn), MessageBoxButtons.OK, MessageBoxIcon.Error);
						pDGCol.Value = pDefault;
					}
				}
			}
			catch (System.FormatException)
			{
				int nC = pDGCol.ColumnIndex;
				MessageBox.Show("Invalid character - Only numbers", "Error " + pDGCol.DataGridView.Parent.Text + " Column: " + Convert.ToString(nC), MessageBoxButtons.OK, MessageBoxIcon.Error);
				pDGCol.Value = pDefault;
			}
			catch (System.OverflowException)
			{
				int nC = pDGCol.ColumnIndex;
				MessageBox.Show("Value Error", "Error " + pDGCol.DataGridView.Parent.Text + " Column: " + Convert.ToString(nC), MessageBoxButtons.OK, MessageBoxIcon.Error);
				pDGCol.Value = pDefault;
			}
			catch (Exception)
			{
				// Covers any other failure, such as a null cell Value, where calling ToString
				// throws NullReferenceException.
				int nC = pDGCol.ColumnIndex;
				MessageBox.Show("Value Error", "Error " + pDGCol.DataGridView.Parent.Text + " Column: " + Convert.ToString(nC), MessageBoxButtons.OK, MessageBoxIcon.Error);
				pDGCol.Value = pDefault;
			}
		}
		#endregion DataGridViews

		#endregion Generic Functions

		#region General

		#region tbChannel
		private void tbChannel_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "0", true);
		}
		private void tbChannel_Leave(object sender, System.EventArgs e)
		{
			// Min and Max both start at 0, so any baud and band combination not listed below
			// allows only channel 0.
			int Min = 0;
			int Max = 0;
			if(rb12Kb.Checked == true)
			{
				if((rbBandg3.Checked == true)&&(_mHzType == "GJ"))
				{
					Min=0;					
					Max=0;
				}
			}
			else if(rb24Kb.Checked == true)
			{
				if((rbBandg3.Checked == true)&&(_mHzType == "GJ"))
				{
					Min=0;					
					Max=0;
				}
			}
			else if(rb48Kb.Checked == true)
			{
				if(rbBandg.Checked == true)
				{
					// The tmpVersion characters are only checked when _mHzType is "GP", because &&
					// short-circuits; "GC", or "GP" with tmpVersion[1] starting 'S','0','3', gets
					// the wider ranges.
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=59;
					}					
				}
				else if(rbBandg1f.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=11;
					}	
				}
				else if(rbBandg2.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=9;
					}	
				}
				else if(rbBandg3.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=0;
					}
					else if(_mHzType == "GJ")
					{
						Min=0;					
						Max=10;
					}
				}
				else if(rbBandg4.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=5;
					}	
				}
				else if(rbBand866.Checked == true)
				{
					if(_mHzType == "GJ")
					{
						Min=0;
						Max=9;
					}
				}
			}
			else if(rb96Kb.Checked == true)
			{
				if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
				{
					if(rbBandg.Checked == true)
					{
						Min=0;					
						Max=59;
					}
					else if(rbBandg1f.Checked == true)
					{
						Min=0;					
						Max=11;
					}
					else if(rbBandg2.Checked == true)
					{
						Min=0;					
						Max=9;
					}
					else if(rbBandg3.Checked == true)
					{
						Min=0;					
						Max=0;
					}
					else if(rbBandg4.Checked == true)
					{
						Min=0;					
						Max=5;
					}
					else if(rbBand915.Checked == true)
					{
						Min=0;					
						Max=19;
					}
				}
				else if(_mHzType == "GD")
				{
					if(rbBandg1f.Checked == true)
					{
						Min=0;					
						Max=7;
					}
				}
				else if(_mHzType == "GJ")
				{
					if(rbBandg3.Checked == true)
					{
						Min=0;					
						Max=0;
					}
					else if(rbBand866.Checked == true)
					{
						Min=0;
						Max=9;
					}
				}
			}
			else if(this.rb192Kb.Checked == true) 
			{
				if(rbBandg.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=19;
					}
				}
				else if(rbBandg1f.Checked == true)    
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=5;
					}
				}
				else if(rbBandg2.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=4;
					}
				}
				else if(rbBandg3.Checked == true)
				{
					if((_mHzType == "GC") || (_mHzType == "GJ") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=0;
					}
				}
				else if(rbBandg4.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=2;
					}
				}
				else if(rbBand866.Checked == true)
				{
					if(_mHzType == "GJ")
					{
						Min=0;
						Max=9;
					}
				}
				else if(rbBand915.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=19;
					}
				}
			}
			else if(rb384Kb.Checked == true)
			{
				if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
				{
					if(rbBandg.Checked == true)
					{
						Min=0;					
						Max=9;
					}
					else if(rbBandg1f.Checked == true)
					{
						Min=0;					
						Max=2;
					}
					else if(rbBandg2.Checked == true)
					{
						Min=0;					
						Max=1;
					}
					else if(rbBandg3.Checked == true)
					{
						Min=0;					
						Max=0;
					}
					else if(rbBandg4.Checked == true)
					{
						Min=0;					
						Max=1;
					}
				}
				else if(_mHzType == "GD")
				{
					if(rbBandg1f.Checked == true)
					{
						Min=0;					
						Max=7;
					}
				}
				else if(_mHzType == "GJ")
				{
					if(rbBandg3.Checked == true)
					{
						Min=0;					
						Max=0;
					}
					else if(rbBand866.Checked == true)
					{
						Min=0;
						Max=9;
					}
				}
			}
			else if(rb1152and576Kb.Checked == true)
			{
				if(rbBandg.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;
						Max=0;
					}
				}
				else if(rbBandg1f.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;
						Max=0;
					}
					else if(_mHzType == "GD")
					{
						Min=0;
						Max=3;
					}
				}
				else if(rbBandg2.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;
						Max=0;
					}
				}
				else if(rbBandg3.Checked == true)
				{
					if((_mHzType == "GC") || (_mHzType == "GJ") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=0;
					}
				}
				else if(rbBandg4.Checked == true)
				{
					if((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0]=='S') && (tmpVersion[1][1]=='0') && (tmpVersion[1][2]=='3')))
					{
						Min=0;					
						Max=0;
					}
				}
			}
			// Example: rb48Kb and rbBandg checked with _mHzType "GC" gives 0 to 59, so "60" is
			// rejected and the box is reset to "0".
			GenericTextBox_Leave((TextBox)sender, "0", Min, Max, true);
			// For "GJ" at the 48Kb rate, a non-zero channel allows only rbdbm8: rbdbm9 to rbdbm12
			// are unchecked and disabled and rbdbm8 is checked.
			if((_mHzType == "GJ")&&(rb48Kb.Checked == true))
			{
				// Channel "0" enables rbdbm9 to rbdbm12 again but leaves every check mark as it
				// is.
				if (tbChannel.Text != "0")
				{
					rbdbm9.Enabled = false;
					rbdbm10.Enabled = false;
					rbdbm11.Enabled = false;
					rbdbm12.Enabled = false;
					rbdbm9.Checked = false;
					rbdbm10.Checked = false;
					rbdbm11.Checked = false;
					rbdbm12.Checked = false;
					
					rbdbm8.Enabled = true;
					rbdbm8.Checked = true;
				}
				else
				{
					rbdbm9.Enabled = true;
					rbdbm10.Enabled = true;
					rbdbm11.Enabled = true;
					rbdbm12.Enabled = true;
				}
			}
		}
		private void tbChannel_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "0");
		}

		private void tbRadioCarrierLn_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "8",
				false);
		}
		/// <summary>
		/// Default "8" is inside the allowed range 4 to 65535, so a rejected value is replaced by
		/// one that passes this check.
		/// </summary>
		private void tbRadioCarrierLn_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "8",
				4, 65535,
				false);
		}
		private void tbRadioCarrierLn_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "8");
		}

		private void tbRadioWhitCar_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "0", true);
		}
		private void tbRadioWhitCar_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "0",
				0, 255, true);
		}
		private void tbRadioWhitCar_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "0");
		}

		private void tbTimeout_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "5", true);
            
		}
		/// <summary>
		/// The lowest timeout allowed depends on the serial speed index, and the maximum is always
		/// 255; tmpMax is used as the default value, not as the maximum.
		/// </summary>
		private void tbTimeout_Leave(object sender, System.EventArgs e)
		{
            int iMin;
			string tmpMax;
            if (cbSerialSpeed.SelectedIndex == 0)
            {
                iMin = 68;
				tmpMax = "68";
            }
            else if (cbSerialSpeed.SelectedIndex == 1)
            {
                iMin = 17;
				tmpMax = "17";
            }
            else if (cbSerialSpeed.SelectedIndex == 2)
            {
                iMin = 9;
				tmpMax = "9";
            }
            else if (cbSerialSpeed.SelectedIndex == 3)
            {
                iMin = 5;
				tmpMax = "5";
            }
            else if (cbSerialSpeed.SelectedIndex == 4)
            {
                iMin = 3;
				tmpMax = "5";
            }
            else
            {
                iMin = 2;
				tmpMax = "5";
			}
			// Example: index 1 gives a minimum of 17 and default "17", so "10" is reset to "17";
			// at index 4 the default "5" is above the minimum of 3.
			GenericTextBox_Leave((TextBox)sender, tmpMax,
				iMin, 255, true);
		}
		private void tbTimeout_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "5");
		}

		private void tbNumbRetries_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "2", true);
		}
		private void tbNumbRetries_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "2",
				0, 255, true);
		}
		private void tbNumbRetries_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "2");
		}

		private void tbcycwakuperiod_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "1000",
				false);
		}
		private void tbcycwakuperiod_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "1000",
				100, 65535,
				false);
		}
		private void tbcycwakuperiod_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "1000");
		}

		private void tbcycwakuprxdur_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "10",
				false);
		}
		/// <summary>
		/// Parsed as UInt16 on TextChanged, but Leave allows only 1 to 255.
		/// </summary>
		private void tbcycwakuprxdur_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "10",
				1, 255,
				false);
		}
		private void tbcycwakuprxdur_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "10");
		}

		private void tbcycwakeuprxtimeout_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "100",
				false);
		}
		private void tbcycwakeuprxtimeout_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "100",
				10, 65535, false);
		}
		private void tbcycwakeuprxtimeout_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "100");
		}

		private void tbNwkId_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "0", false);
		}
		private void tbNwkId_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "0",
				0, 65535, false);
		}
		private void tbNwkId_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "0");
		}

		private void tbClientNumber_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "1",
				false);
		}
		/// <summary>
		/// Client number 0 is rejected; the range starts at 1, which is also the default.
		/// </summary>
		private void tbClientNumber_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "1",
				1, 65535, false);
		}
		private void tbClientNumber_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "1");
		}

		private void tbDefaultAddress_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "0",
				false);
		}
		private void tbDefaultAddress_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "0",
				0, 65535,
				false);
		}
		private void tbDefaultAddress_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "0");
		}

		private void tbdefiodest_TextChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_TextChanged((TextBox)sender, "0",
				false);
		}
		private void tbdefiodest_Leave(object sender, System.EventArgs e)
		{
			GenericTextBox_Leave((TextBox)sender, "0",
				0, 65535, false);
		}
		private void tbdefiodest_EnabledChanged(object sender, System.EventArgs e)
		{
			GenericTextBox_EnabledChanged((TextBox)sender, "0");
		}

		#endregion tbChannel


		#endregion General
		#endregion Control Events
	}
}
