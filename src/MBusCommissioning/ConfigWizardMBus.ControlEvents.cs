/*
 * Turns the wizard's text boxes, check boxes, radio buttons and button clicks into form state and
 * serial traffic. The typing handlers check that each field holds a base-10 integer and reset bad
 * input to a per-field default. The group-box handlers refill empty fields with that same default
 * when a group is disabled. The mode and baud handlers enable or disable related controls and keep
 * the serial timeout at or above a floor for each baud rate. The add and remove meter buttons
 * build a fixed list of M-Bus registers and fill it from the GUI. They send each register as an
 * "ATS<reg>=<val>" command and read each reply from cwqQueue, which smSerial_FrameReceivedWizard
 * fills while it is subscribed for that one operation.
 */
namespace MBusCommissioning
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Common.CommissioningWait;
    using Common.EventArguments;
    using Common.RegistersManager;

    public partial class ConfigWizardMBus : Form
    {
        #region Aux Methods for the UI controls

        /// <summary>
        /// Hands the hovered button and its help text to GenericButton_MouseHover; the Load and
        /// Save handlers below do the same with their own text.
        /// </summary>
        private void bATR_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Restores defaults configuration");
        }

        private void bLoad_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Loads configuration file");
        }

        private void bSave_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Saves configuration to file");
        }

        #endregion

        /// <summary>
        /// Serial frame handler subscribed only while bAddMeter_Click or bRemoveMeter_Click runs;
        /// it turns each incoming frame into a reply string for ApplyRegisteredMeterValues to
        /// consume.
        /// </summary>
        private void smSerial_FrameReceivedWizard(object sender, EventArgs e)
        {
            // The event args must be a SerialFrameReceived instance, otherwise this cast throws
            // InvalidCastException.
            SerialFrameReceived SFR = (SerialFrameReceived)e;

            //  Remove first 6 bytes Cmd99 Dest Source Len Status 
            String tempStr = SFR.MessageASCII.Remove(0, 6);

            //add last char CR
            tempStr += '\r';

            // Queues the trimmed, CR-terminated reply; ApplyRegisteredMeterValues waits on
            // cwqQueue.Consume for it after each command it sends.
            cwqQueue.Produce(tempStr);
        }

        #region Textbox management

        /// <summary>
        /// Shared validator for numeric boxes: parses the text as a base-10 Int32 and, on failure,
        /// shows an error and puts pDefault back in the box.
        /// </summary>
        private void GeneralTextBox_TextChanged(TextBox pBox, String pDefault)
        {
            // An empty box is let through so the user can clear a field while retyping;
            // TextBoxEmpy and RegisteredMeterEmpy catch fields left empty.
            if (pBox.Text != "")
            {
                try
                {
                    // The parsed value is thrown away, so this checks format and Int32 range only;
                    // for example "300" passes here even though the tooltips ask for 0 to 255.
                    Convert.ToInt32(pBox.Text, 10);            // Let's try to convert it to a number
                }
                catch (FormatException)
                {
                    MessageBox.Show("Invalid character - Only numbers", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting Text raises TextChanged again and re-enters this method; the default
                    // is numeric, so the second pass parses and stops there.
                    pBox.Text = pDefault;
                }
                catch (OverflowException)
                {
                    MessageBox.Show("Value Overflow", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    pBox.Text = pDefault;
                }
            }
        }
        /// <summary>
        /// Each per-box TextChanged handler passes the same default that the matching group-box
        /// EnabledChanged handler writes, so a reset value and a refilled value agree.
        /// </summary>
        private void tbCField_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "68");
        }

        private void tbMField0_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "174");
        }

        private void tbMField1_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "12");
        }
                
        private void tbCIField_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "120");
        }
              
        private void tbAField0_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "120");
        }
            
        private void tbAField1_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "86");
        }

        private void tbAField2_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "52");
        }

        private void tbAField3_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "18");
        }

        private void tbAField4_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "1");
        }

        private void tbAField5_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "7");
        }

        private void tbTimeout_TextChanged(object sender, EventArgs e)
        {
            // The fallback timeout follows the selected baud rate: 17 at 1200 baud, 9 at 2400,
            // otherwise 5, matching the values the baud radio handlers write and the floors in
            // tbTimeout_Leave.
            String tmpDefaultTimeout = "5";  
            if(rb1200baud.Checked == true)
            {
                tmpDefaultTimeout = "17";    
            } 
            else if(rb2400baud.Checked == true)
            {
                tmpDefaultTimeout = "9";    
            }
            GeneralTextBox_TextChanged((TextBox)sender, tmpDefaultTimeout);
        }
        private void tbWakeupTimeout_TextChanged(object sender, EventArgs e)
        {
             GeneralTextBox_TextChanged((TextBox)sender, "0"); 
        }
        private void tbSleepTimeout_TextChanged(object sender, EventArgs e)
        {
             GeneralTextBox_TextChanged((TextBox)sender, "1");
        }
            
        #endregion
        #region Textbox Control Settings
        /// <summary>
        /// Gives an empty box its default once it is disabled, so a disabled field that cannot be
        /// edited is never left empty for TextBoxEmpy.
        /// </summary>
        private void GeneralTextBox_EnabledChanged(TextBox pBox, String pDefault)
        {
            if (!pBox.Enabled && pBox.Text == "")
                pBox.Text = pDefault;
        }

        private void GeneralTextBox_MouseHover(TextBox pBox, String pMessage)
        {
            // ToolTip.Show takes its duration in milliseconds, so the hint stays for one second.
            ttHelp.Show(pMessage, pBox, 1000);
        }
        /// <summary>
        /// The range given in each hint is text only; GeneralTextBox_TextChanged checks format and
        /// Int32 overflow, not these bounds.
        /// </summary>
        private void tbCField_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbMField0_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbMField1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbCIField_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbAField0_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbAField1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbAField2_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbAField3_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbAField4_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }

        private void tbAField5_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }
        /// <summary>
        /// This 2 to 100 range is the one that tbTimeout_Leave enforces when focus leaves the box.
        /// </summary>
        private void tbTimeout_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 2 and 100");
        }
        private void tbWakeupTimeout_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }
        private void tbSleepTimeout_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }
        /// <summary>
        /// True when any of the 13 configuration boxes is empty; the registered-meter boxes are
        /// checked separately by RegisteredMeterEmpy.
        /// </summary>
        private bool TextBoxEmpy()
        {
            return ((tbAField0.Text == "") ||
                (tbAField1.Text == "") ||
                (tbAField2.Text == "") ||
                (tbAField3.Text == "") ||
                (tbAField4.Text == "") ||
                (tbAField5.Text == "") ||
                (tbCField.Text == "") ||
                (tbCIField.Text == "") ||
                (tbMField0.Text == "") ||
                (tbMField1.Text == "") ||
                (tbSleepTimeout.Text == "") ||
                (tbTimeout.Text == "") ||
                (tbWakeupTimeout.Text == "")) ? true : false;
        }

        #endregion

        /// <summary>
        /// The handler has an empty body, so toggling this box has no effect on the other controls.
        /// </summary>
        private void cbRxLength_CheckedChanged(object sender, EventArgs e)
        {
            //We are not using Length Fields in mbus for now
        }

        /// <summary>
        /// Checking the box disables gbCField, which raises gbCField_EnabledChanged and refills an
        /// empty C field with its default.
        /// </summary>
        private void cbRxCField_CheckedChanged(object sender, EventArgs e)
        {
            gbCField.Enabled = !cbRxCField.Checked;
        }

        /// <summary>
        /// Unlike the C and CI handlers, this handler and the A-field one below leave gbMField and
        /// gbAFields as they are.
        /// </summary>
        private void cbRxMField_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbRxAField_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbRxCIField_CheckedChanged(object sender, EventArgs e)
        {
            gbCIField.Enabled = !cbRxCIField.Checked;
        }

        /// <summary>
        /// Low power mode gates the wake-up controls: its check state sets whether the serial
        /// wake-up, timer wake-up and wake-up timeout controls can be used.
        /// </summary>
        private void cbEnableLowPwr_CheckedChanged(object sender, EventArgs e)
        {
            cbSerialWakeUp.Enabled = cbEnableLowPwr.Checked;
            // strVer[0][1] is the second character of the first strVer entry; only when that
            // character is 'C' does the sleep time group follow the check box.
            if (strVer[0][1] == 'C')                //gbSleepTime applies only to 'C' FW Versions
                gbSleepTime.Enabled = cbEnableLowPwr.Checked;
            else                                    //all other versions will not need this field
                gbSleepTime.Enabled = false;     
            cbTimerWakeUp.Enabled = cbEnableLowPwr.Checked;
            gbWakeUpTimeout.Enabled = cbEnableLowPwr.Checked;
            

            // Clearing both wake-up options when low power is turned off keeps a disabled option
            // from staying checked and being saved.
            if (cbEnableLowPwr.Checked == false)
            {
                cbSerialWakeUp.Checked = false;
                cbTimerWakeUp.Checked = false;
            }
        }

        /// <summary>
        /// Same default refill as GeneralTextBox_EnabledChanged, done for the box inside the group
        /// when the group box is disabled, for example through cbRxCField.
        /// </summary>
        private void gbCField_EnabledChanged(object sender, EventArgs e)
        {
            if(!gbCField.Enabled && tbCField.Text == "")
                tbCField.Text = "68";
        }

        /// <summary>
        /// Both M-field bytes are refilled on their own, so a group with only one empty box keeps
        /// the other value the user typed.
        /// </summary>
        private void gbMField_EnabledChanged(object sender, EventArgs e)
        {
            if (!gbMField.Enabled)
            {
                if (tbMField0.Text == "")
                    tbMField0.Text = "174";
                if (tbMField1.Text == "")
                    tbMField1.Text = "12";
            }
        }

        private void gbCIField_EnabledChanged(object sender, EventArgs e)
        {
            if (!gbCIField.Enabled && tbCIField.Text == "")
                tbCIField.Text = "120";
        }

        /// <summary>
        /// Each of the six A-field boxes that is empty gets its own default when the group is
        /// disabled; boxes that hold text keep it.
        /// </summary>
        private void gbAFields_EnabledChanged(object sender, EventArgs e)
        {
            if (!gbAFields.Enabled)
            {
                if (tbAField0.Text == "")
                    tbAField0.Text = "120";
                if (tbAField1.Text == "")
                    tbAField1.Text = "86";
                if (tbAField2.Text == "")
                    tbAField2.Text = "52";
                if (tbAField3.Text == "")
                    tbAField3.Text = "18";
                if (tbAField4.Text == "")
                    tbAField4.Text = "1";
                if (tbAField5.Text == "")
                    tbAField5.Text = "7";
            }
        }

        /// <summary>
        /// Each S-mode handler enables the preamble group, while the T and R handlers below disable
        /// it.
        /// </summary>
        private void rbS1m_CheckedChanged(object sender, EventArgs e)
        {
            if (rbS1m.Checked)
            {
                // The handler acts only when the radio becomes checked, so the button being
                // unchecked while another mode is picked leaves the preamble group unchanged.
                gbPreamble.Enabled = true;

                //manage ToA FW Options
                if(_strPart == "EN 13757-4:2013")
                {
                    // For the EN 13757-4:2013 part, picking any radio mode clears item 2 of the Tx
                    // options list, so that option has to be chosen again after the mode is
                    // chosen.
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }

            }
        }

        private void rbS1o_CheckedChanged(object sender, EventArgs e)
        {
            if (rbS1o.Checked)
            {
                gbPreamble.Enabled = true;

                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
        }

        private void rbS2m_CheckedChanged(object sender, EventArgs e)
        {
            if (rbS2m.Checked)
            {
                gbPreamble.Enabled = true;
                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
        }

        private void rbS2o_CheckedChanged(object sender, EventArgs e)
        {
            if (rbS2o.Checked)
            {
                gbPreamble.Enabled = true;
                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
        }

        /// <summary>
        /// T modes disable the preamble group and apply the same Tx option rule as the S modes.
        /// </summary>
        private void rbT1m_CheckedChanged(object sender, EventArgs e)
        {
            if (rbT1m.Checked)
            {
                gbPreamble.Enabled = false;
                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
        }

        private void rbT1o_CheckedChanged(object sender, EventArgs e)
        {
            if (rbT1o.Checked)
            {
                gbPreamble.Enabled = false;
                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
        }

        private void rbT2m_CheckedChanged(object sender, EventArgs e)
        {
            if (rbT2m.Checked)
            {
                gbPreamble.Enabled = false;
                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
        }

        private void rbT2o_CheckedChanged(object sender, EventArgs e)
        {
            if (rbT2o.Checked)
            {
                gbPreamble.Enabled = false;
                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
        }

        /// <summary>
        /// Unlike the other modes, this handler and rbR2o_CheckedChanged also act on uncheck:
        /// gbRadioChannel.Enabled follows this button's Checked state, so leaving the mode disables
        /// channel selection again.
        /// </summary>
        private void rbR2m_CheckedChanged(object sender, EventArgs e)
        {
            if (rbR2m.Checked)
            {
                gbPreamble.Enabled = false;
                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
            //You can only enable channel change when radio mode is set for R2U    
            if (rbR2m.Checked)
                gbRadioChannel.Enabled = true;
            else
                gbRadioChannel.Enabled = false;

        }

        private void rbR2o_CheckedChanged(object sender, EventArgs e)
        {
            if (rbR2o.Checked)
            {
                gbPreamble.Enabled = false;
                //manage ToA FW Options
                if (_strPart == "EN 13757-4:2013")
                {
                    if (checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }
            //You can only enable channel change when radio mode is set for R2U    
            if (rbR2o.Checked)
                gbRadioChannel.Enabled = true;
            else
                gbRadioChannel.Enabled = false;
        }


        #region Tmeout calculations
        /// <summary>
        /// Range check run when focus leaves the box: first the general 2 to 100 range, then a
        /// minimum set by the baud rate, and each failure resets the text.
        /// </summary>
        private void tbTimeout_Leave(object sender, EventArgs e)
        {
            if (tbTimeout.Text != "")
            {
                // An out-of-range value returns right after the reset to "5", so the baud-rate
                // floor is not checked for it on this pass.
                if (Convert.ToInt32(tbTimeout.Text, 10) > 100 || Convert.ToInt32(tbTimeout.Text, 10) < 2)
                {
                    MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbTimeout.Text = "5";
                    return;
                }

                // Example: at 1200 baud, typing 10 passes the 2 to 100 check but is below 17, so
                // the box is set to "17".
                if (rb1200baud.Checked)                         //Serial Timeout can't be < 17ms @ 1200bps
                {
                    if (Convert.ToInt32(tbTimeout.Text, 10) < 17)
                    {
                        MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbTimeout.Text = "17";
                    }
                }
                else if (rb2400baud.Checked)                    //Serial Timeout can't be < 9ms @ 2400bps
                {
                    if (Convert.ToInt32(tbTimeout.Text, 10) < 9)
                    {
                        MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbTimeout.Text = "9";
                    }
                }
                else if (rb4800baud.Checked)                    //Serial Timeout can't be < 5ms @ 4800bps
                {
                    if (Convert.ToInt32(tbTimeout.Text, 10) < 5)
                    {
                        MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbTimeout.Text = "5";
                    }
                }
                else if (rb9600baud.Checked)                    //Serial Timeout can't be < 3ms @ 9600bps
                {
                    // At 9600 baud a value of 2 is below the floor of 3, yet the box is reset to
                    // "5", not to the floor.
                    if (Convert.ToInt32(tbTimeout.Text, 10) < 3)
                    {
                        MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbTimeout.Text = "5";
                    }
                }
            }
            
        }
        #endregion

        #region Timeout Sync with Baudrate if baudrate changes
        /// <summary>
        /// Each baud handler writes its default timeout when its radio becomes checked; 1200 gives
        /// 17 and 2400 gives 9, and the other rates give 5.
        /// </summary>
        private void rb1200baud_CheckedChanged(object sender, EventArgs e)
        {
            if (rb1200baud.Checked)
                tbTimeout.Text = "17";
        }
        private void rb2400baud_CheckedChanged(object sender, EventArgs e)
        {
            if (rb2400baud.Checked)
                tbTimeout.Text = "9";
        }

        private void rb4800baud_CheckedChanged(object sender, EventArgs e)
        {
            if (rb4800baud.Checked)
                tbTimeout.Text = "5";
        }

        private void rb9600baud_CheckedChanged(object sender, EventArgs e)
        {
            if (rb9600baud.Checked)
                tbTimeout.Text = "5";
        }

        /// <summary>
        /// Rates above 9600 have no floor in tbTimeout_Leave, so only its 2 to 100 range applies to
        /// them.
        /// </summary>
        private void rb19200baud_CheckedChanged(object sender, EventArgs e)
        {
            if (rb19200baud.Checked)
                tbTimeout.Text = "5";
        }

        private void rb38400baud_CheckedChanged(object sender, EventArgs e)
        {
            if (rb38400baud.Checked)
                tbTimeout.Text = "5";
        }

        private void rb57600baud_CheckedChanged(object sender, EventArgs e)
        {
            if (rb57600baud.Checked)
                tbTimeout.Text = "5";
        }

        private void rb115200baud_CheckedChanged(object sender, EventArgs e)
        {
            if (rb115200baud.Checked)
                tbTimeout.Text = "5";
        }
        #endregion

        #region Registered Meters

        /// <summary>
        /// Manufacturer ID, address and key boxes all reset bad input to "0" through the shared
        /// validator.
        /// </summary>
        private void tbManID0_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbManID1_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbAddr0_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbAddr1_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbAddr2_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbAddr3_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbAddr4_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbAddr5_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey0_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey1_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey2_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey3_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey4_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey5_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey6_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey7_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey8_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey9_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey10_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey11_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey12_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey13_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey14_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        private void tbKey15_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "0");
        }

        /// <summary>
        /// Writes the meter fields to the device with the add flag: register 460 starts as "1",
        /// which GUI_ReadRegisteredMeterValues turns into bit 0 of that register.
        /// </summary>
        private void bAddMeter_Click(object sender, EventArgs e)
        {
            // Only the manufacturer ID and address boxes are required here; key boxes may be
            // empty.
            if (RegisteredMeterEmpy() == true)                          
            {
                MessageBox.Show("Please, fill all fields", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //show please wait screen
            PleaseWait pw = new PleaseWait();

            //Create new M-Bus Register list
            List<MBusRegister> MBusRegList = new List<MBusRegister>();

            //Populate M-Bus RegList with empty values    
            InitEmptyRegisteredMeterList(ref MBusRegList, "1");

            //disable ConfigWizard screen while we process the MBus Register
            this.Enabled = false;
            // The form is disabled before the wait window shows, so no other control can start a
            // second command sequence while this one runs.
            pw.Show();
            // Thread.Sleep blocks the UI thread for a second before the frame handler is
            // subscribed and the first command is sent.
            Thread.Sleep(1000);

            ////Subscribe to the custom event
            _smSerial.FrameReceivedWizard += new System.EventHandler(smSerial_FrameReceivedWizard);

            //GUI To MBus

            //Collect the values from the GUI
            GUI_ReadRegisteredMeterValues(ref MBusRegList);
            //Send the MBus Register Values 
            int ret = ApplyRegisteredMeterValues(MBusRegList);
            //finish function

            pw.EnableClose = true;
            // The wait window is closed and the frame handler removed before the result box
            // appears, so no later frame is queued once the sequence ends.
            pw.Close();
            //Unsubscribe to the custom event
            _smSerial.FrameReceivedWizard -= new System.EventHandler(smSerial_FrameReceivedWizard);

            // ApplyRegisteredMeterValues returns -1 on a missing, ERROR or non-OK reply and 0 when
            // every command is answered with OK.
            if (ret == -1)
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Add Meter completed", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            // Turns the form back on and brings it to the front after the modal result box.
            this.Enabled = true;
            this.Activate();


        }

        /// <summary>
        /// Same sequence as bAddMeter_Click; the only difference is the "0" seed for register 460,
        /// which leaves bit 0 clear.
        /// </summary>
        private void bRemoveMeter_Click(object sender, EventArgs e)
        {
            if (RegisteredMeterEmpy() == true)
            {
                MessageBox.Show("Please, fill all fields", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //show please wait screen
            PleaseWait pw = new PleaseWait();

            //Create new M-Bus Register list
            List<MBusRegister> MBusRegList = new List<MBusRegister>();

            //Populate M-Bus RegList with empty values    
            InitEmptyRegisteredMeterList(ref MBusRegList, "0");

            //disable ConfigWizard screen while we process the MBus Register
            this.Enabled = false;
            pw.Show();
            Thread.Sleep(1000);

            ////Subscribe to the custom event
            _smSerial.FrameReceivedWizard += new System.EventHandler(smSerial_FrameReceivedWizard);

            //GUI To MBus

            //Collect the values from the GUI
            GUI_ReadRegisteredMeterValues(ref MBusRegList);
            //Send the MBus Register Values 
            int ret = ApplyRegisteredMeterValues(MBusRegList);
            //finish function

            pw.EnableClose = true;
            pw.Close();
            //Unsubscribe to the custom event
            _smSerial.FrameReceivedWizard -= new System.EventHandler(smSerial_FrameReceivedWizard);

            if (ret == -1)
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Remove Meter completed", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            this.Enabled = true;
            this.Activate();

        }

        //method used when reading the Registered Meter fields
        private Boolean RegisteredMeterEmpy()
        {
            // True when any manufacturer ID or address box is empty; the key boxes are not part of
            // this check.
            return ((tbManID0.Text == "") ||
                (tbManID1.Text == "") ||
                (tbAddr0.Text == "") ||
                (tbAddr1.Text == "") ||
                (tbAddr2.Text == "") ||
                (tbAddr3.Text == "") ||
                (tbAddr4.Text == "") ||
                (tbAddr5.Text == "")) ? true : false;
        }

        //This function will create a list with empty MBS register values so 
        //the controls can populate it with the correct values
        private void InitEmptyRegisteredMeterList(ref List<MBusRegister> pConfigurations, String strValue)
        {
            // Clearing first makes the list hold exactly these 25 entries, whatever the caller
            // passed in.
            pConfigurations.Clear();
            // Every value starts empty; GUI_ReadRegisteredMeterValues fills them in, and any entry
            // still empty is not sent by ApplyRegisteredMeterValues.
            pConfigurations.Add(new MBusRegister("461", "")); // ManID0
            pConfigurations.Add(new MBusRegister("462", "")); // ManID1
            pConfigurations.Add(new MBusRegister("463", "")); // MetAddr0
            pConfigurations.Add(new MBusRegister("464", "")); // MetAddr1
            pConfigurations.Add(new MBusRegister("465", "")); // MetAddr2
            pConfigurations.Add(new MBusRegister("466", "")); // MetAddr3
            pConfigurations.Add(new MBusRegister("467", "")); // MetAddr4
            pConfigurations.Add(new MBusRegister("468", "")); // MetAddr5
            pConfigurations.Add(new MBusRegister("470", "")); // Key0
            pConfigurations.Add(new MBusRegister("471", "")); // Key1
            pConfigurations.Add(new MBusRegister("472", "")); // Key2
            pConfigurations.Add(new MBusRegister("473", "")); // Key3
            pConfigurations.Add(new MBusRegister("474", "")); // Key4
            pConfigurations.Add(new MBusRegister("475", "")); // Key5
            pConfigurations.Add(new MBusRegister("476", "")); // Key6
            pConfigurations.Add(new MBusRegister("477", "")); // Key7
            pConfigurations.Add(new MBusRegister("478", "")); // Key8
            pConfigurations.Add(new MBusRegister("479", "")); // Key9
            pConfigurations.Add(new MBusRegister("480", "")); // Key10
            pConfigurations.Add(new MBusRegister("481", "")); // Key11
            pConfigurations.Add(new MBusRegister("482", "")); // Key12
            pConfigurations.Add(new MBusRegister("483", "")); // Key13
            pConfigurations.Add(new MBusRegister("484", "")); // Key14
            pConfigurations.Add(new MBusRegister("485", "")); // Key15
            // Register 460 goes last, so it is written after the ID, address and key registers.
            // Its start value is the add or remove flag that is read back before the register's
            // value is replaced.
            pConfigurations.Add(new MBusRegister("460", strValue));   // MetCtrl
        }

        //Reads GUI and places info into proper registers
        private void GUI_ReadRegisteredMeterValues(ref List<MBusRegister> pConfigurations)
        {
            // Fills each entry's Val from the GUI according to its register number, walking the
            // list in order.
            int nSize;
            nSize = pConfigurations.Count;

            for (int i = 0; i < nSize ; i++)
            {
                // The register number chooses which GUI getter supplies the value for this entry.
                switch (pConfigurations[i].Reg)
                {
                    case "461":     //Manufacturer ID 0
                        pConfigurations[i].Val = GUI_GetManID0();
                        break;
                    case "462":     //Manufacturer ID 1
                        pConfigurations[i].Val = GUI_GetManID1();
                        break;
                    case "463":     //Meter Address 0
                        pConfigurations[i].Val = GUI_GetMetAddr0();
                        break;
                    case "464":     //Meter Address 1
                        pConfigurations[i].Val = GUI_GetMetAddr1();
                        break;
                    case "465":     //Meter Address 2
                        pConfigurations[i].Val = GUI_GetMetAddr2();
                        break;
                    case "466":     //Meter Address 3
                        pConfigurations[i].Val = GUI_GetMetAddr3();
                        break;
                    case "467":     //Meter Address 4
                        pConfigurations[i].Val = GUI_GetMetAddr4();
                        break;
                    case "468":     //Meter Address 5
                        pConfigurations[i].Val = GUI_GetMetAddr5();
                        break;
                    case "470":     //Key 0
                        pConfigurations[i].Val = GUI_GetKey0();
                        break;
                    case "471":     //Key 1
                        pConfigurations[i].Val = GUI_GetKey1();
                        break;
                    case "472":     //Key 2
                        pConfigurations[i].Val = GUI_GetKey2();
                        break;
                    case "473":     //Key 3
                        pConfigurations[i].Val = GUI_GetKey3();
                        break;
                    case "474":     //Key 4
                        pConfigurations[i].Val = GUI_GetKey4();
                        break;
                    case "475":     //Key 5
                        pConfigurations[i].Val = GUI_GetKey5();
                        break;
                    case "476":     //Key 6
                        pConfigurations[i].Val = GUI_GetKey6();
                        break;
                    case "477":     //Key 7
                        pConfigurations[i].Val = GUI_GetKey7();
                        break;
                    case "478":     //Key 8
                        pConfigurations[i].Val = GUI_GetKey8();
                        break;
                    case "479":     //Key 9
                        pConfigurations[i].Val = GUI_GetKey9();
                        break;
                    case "480":     //Key 10
                        pConfigurations[i].Val = GUI_GetKey10();
                        break;
                    case "481":     //Key 11
                        pConfigurations[i].Val = GUI_GetKey11();
                        break;
                    case "482":     //Key 12
                        pConfigurations[i].Val = GUI_GetKey12();
                        break;
                    case "483":     //Key 13
                        pConfigurations[i].Val = GUI_GetKey13();
                        break;
                    case "484":     //Key 14
                        pConfigurations[i].Val = GUI_GetKey14();
                        break;
                    case "485":     //Key 15
                        pConfigurations[i].Val = GUI_GetKey15();
                        break;
                    case "460":     //Met Status
                        // Builds register 460 as a bit field. Bit 0 is the add/remove flag, bits 1
                        // and 2 come from Met option items 0 and 1, and bits 3 and 4 come from
                        // items 2 and 3, which count only for the EN 13757-4:2013 part.
                        Byte regVal = 0;
                        // This reads the seed that InitEmptyRegisteredMeterList stored in Val
                        // before it is replaced below, so the flag must be set at creation time.
                        if (pConfigurations[i].Val == "1")
                            regVal = 1;

                        if (checkedListBoxMetOptions.GetItemCheckState(0) == CheckState.Checked)
                            regVal |= 2;

                        if (checkedListBoxMetOptions.GetItemCheckState(1) == CheckState.Checked)
                            regVal |= 4;

                        //check if Multi telegram is enabled only for EN 13757-4:2013
                        if (_strPart == "EN 13757-4:2013")
                        {
                            // Example: adding a meter on the EN 13757-4:2013 part with items 0 and
                            // 2 checked gives 1 | 2 | 8 = 11.
                            if (checkedListBoxMetOptions.GetItemCheckState(2) == CheckState.Checked)
                                regVal |= 8;

                            if (checkedListBoxMetOptions.GetItemCheckState(3) == CheckState.Checked)
                                regVal |= 16;
                        }

                        // The byte is stored as its decimal text, for example "11", because it is
                        // sent as text in the ATS command.
                        pConfigurations[i].Val = Convert.ToString(regVal);
                        break;
                    // A register number with no case ends the whole method, so entries after it
                    // keep their current values.
                    default:
                        return;
                }
            }
        }

        //Send MBus Registers to target
        private int ApplyRegisteredMeterValues(List<MBusRegister> pConfigurations)
        {

            // Sends the list in order, one command at a time, and waits for each reply before
            // sending the next, so a failure stops the remaining writes.
            int nSize = pConfigurations.Count;
            String sendStr = "";
            string strGotFromQueue = "";

            // Register 460 is last in the list, so a failure on an earlier register means the flag
            // register is never written.
            for (int i = 0; i < nSize; i++)
            {
                //ignore empty values
                if (pConfigurations[i].Val == "")
                    continue;

                //build up string command
                sendStr = "ATS" + pConfigurations[i].Reg + "=" + pConfigurations[i].Val + '\r';

                // Code page 1252 turns each character of the command into one byte, for example
                // "ATS461=5\r" becomes nine bytes.
                byte[] arrBytes = System.Text.Encoding.GetEncoding(1252).GetBytes(sendStr);
                
                //send MBus Reqg
                _smSerial.SendData(arrBytes);

                //Wait for response
                strGotFromQueue = (String)cwqQueue.Consume(2500);

                // A null from Consume means nothing arrived in the wait; one more wait of the same
                // length follows before the write counts as failed.
                if (strGotFromQueue == null)
                {
                    //wait once more for the response
                    strGotFromQueue = (String)cwqQueue.Consume(2500);
                    if (strGotFromQueue == null)
                        return -1;

                }

                // A reply that contains ERROR fails at once; a reply that contains neither ERROR
                // nor OK also fails.
                if (strGotFromQueue.Contains("ERROR"))
                {
                    return -1;
                }
                else if (!strGotFromQueue.Contains("OK"))
                {
                    return -1;
                }

            }
            // Reached only when every non-empty register got an OK reply, including the case of a
            // list with no values to send.
            return 0;
        }
        #endregion

    }
}
