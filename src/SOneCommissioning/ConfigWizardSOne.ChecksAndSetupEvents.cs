/*
 * Validation checks and control-interlock event handlers for the S-One setup wizard form.
 * TextBoxEmpy and TimeoutValueCkeck are pass/fail checks that return a bool. TimeoutValueCkeck
 * also shows its own error box when it fails. The band, data-rate and role handlers enable,
 * disable, check and uncheck other controls according to the fields _mHzType, _sfuncmodType and
 * tmpVersion, which are set elsewhere, and they reset or bound the tbChannel text. Setting Checked
 * on a radio button raises that button's CheckedChanged event, so one user click can run a chain
 * of these handlers. The grid and branch text box handlers hand the edited cell or box to the
 * Generic* helpers together with fixed values.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

#endregion

namespace SOneCommissioning
{
	/// <summary>
	/// Description of ConfigWizardSOne.
	/// </summary>
	public partial class ConfigWizardSOne : Form
	{
		
		#region SOneSetupWizard Functions
		/// <summary>
		/// Returns true when any field that the current mode requires is still blank. The required
		/// set grows with the mode. Mode "1" needs four text boxes. Any other mode also needs the
		/// network, client and default address boxes. A GJ model whose second tmpVersion string has
		/// '0' as its third character also needs the two branch boxes and the first row of three
		/// grids.
		/// </summary>
		bool TextBoxEmpy()   //Check if Setup Wizard textboxs are empty
        {
            // Starts as false. Each branch below either overwrites it or sets it to true, so a
            // missing entry can only turn the result to true.
            bool flag = false;
  
            //if S-One Modbus or Link-SO
            if (_sfuncmodType == "1")
            {
                // With cbAES unchecked the key box is ignored. With it checked, a key of 15
                // characters counts as blank. A key of 16 or more passes.
                if ((tbRadioCarrierLn.Text == "") || (tbTimeout.Text == "") || (tbNumbRetries.Text == "") ||
                    (tbRadioWhitCar.Text == "") || ((cbAES.Checked) && (tbAESKey.Text.Length < 16)))

                    flag = true;
                else
                    flag = false;
            }
                //We are with S-One P2P
            else
            {
                // Same four boxes as above plus tbNwkId, tbClientNumber and tbDefaultAddress, with
                // the same AES key rule.
                if ((tbRadioCarrierLn.Text == "") || (tbTimeout.Text == "") || (tbNumbRetries.Text == "") ||
                    (tbRadioWhitCar.Text == "") || (tbNwkId.Text == "") || (tbClientNumber.Text == "") || (tbDefaultAddress.Text == "") ||
                   ((cbAES.Checked) && (tbAESKey.Text.Length < 16)))
                    flag = true;
                else
                {
                    // The text boxes are all filled at this point. The GJ check below can still
                    // set the flag back to true.
                    flag = false;

                    // tmpVersion is indexed only for GJ models. When this test runs, tmpVersion[1]
                    // must hold at least three characters.
                    if (_mHzType == "GJ")
                    {
                        //Here the validation for TreeBuilder for Japan products
                        if (tmpVersion[1][2] == '0')
                        {
                            // Only a null cell Value counts as missing. A cell holding an empty
                            // string passes. The test covers 5 cells of dgSmRepNodeNIDs and 16
                            // cells each of the other two grids, so each grid must already have
                            // row 0 with at least that many columns.
                            if ((tbSubBranch.Text == "") ||
                                (tbMainBranch.Text == "") ||

                                (dgSmRepNodeNIDs.Rows[0].Cells[0].Value == null) ||
                                (dgSmRepNodeNIDs.Rows[0].Cells[1].Value == null) ||
                                (dgSmRepNodeNIDs.Rows[0].Cells[2].Value == null) ||
                                (dgSmRepNodeNIDs.Rows[0].Cells[3].Value == null) ||
                                (dgSmRepNodeNIDs.Rows[0].Cells[4].Value == null) ||

                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[0].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[1].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[2].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[3].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[4].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[5].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[6].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[7].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[8].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[9].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[10].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[11].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[12].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[13].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[14].Value == null) ||
                                (dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[15].Value == null) ||

                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[0].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[1].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[2].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[3].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[4].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[5].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[6].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[7].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[8].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[9].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[10].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[11].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[12].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[13].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[14].Value == null) ||
                                (dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[15].Value == null))
                                    flag = true;
                       }
                    }
                }
            }
          
            // True means the caller should treat the wizard page as incomplete.
            return flag;
        }

        /// <summary>
        /// Checks tbTimeout against a lower bound that depends on the serial speed string and an
        /// upper bound of 100 for every speed. On failure it shows one error box and returns false.
        /// Speed "1" needs at least 17, "2" at least 9, "3" at least 5, "4" at least 3, and "5"
        /// through "8" at least 2.
        /// </summary>
        bool TimeoutValueCkeck()   //Shows a message box if the Tiemout text box has an out of range value.
        {
            // The speed comes back as a string. Each branch below compares it against exact digit
            // strings, so any other value skips every range check.
            string speedindex = GUI_GetSerialSpeed();
			bool status = true;
			try
			{

			// Fast speeds share the smallest minimum. For example, "2" passes at speed 6 and "1"
			// fails.
			if ((speedindex == "5") || (speedindex == "6") || (speedindex == "7") || (speedindex == "8"))
			{
                // Convert.ToByte throws on text that is not a number or that exceeds 255. The
                // catch below turns such text into the same out-of-range message box.
                if (Convert.ToByte(tbTimeout.Text)<2 || Convert.ToByte(tbTimeout.Text)>100)
                {
                    // The box is modal, so the caller gets false only after the user closes it.
                    MessageBox.Show("Value out of Range", "Serial Timeout",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    status = false;                       
                }                
			}
			// The speed values are distinct, so at most one of these blocks runs. Example: at
			// speed "4", a timeout of 3 passes and 2 fails.
			if (speedindex == "4")
			{
                if (Convert.ToByte(tbTimeout.Text) < 3 || Convert.ToByte(tbTimeout.Text) > 100)
                {
                    MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    status = false;
                }
			}
			// Speed "3": 5 through 100 passes. The default that cbSerialSpeed_SelectedIndexChanged
			// writes for index 3 is also 5.
			if (speedindex == "3")
			{
                if (Convert.ToByte(tbTimeout.Text) < 5 || Convert.ToByte(tbTimeout.Text) > 100)
                {
                    MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    status = false;
                }
			}
			// Speed "2": 9 through 100 passes, for example "9" or "50". "8" fails.
			if (speedindex == "2")
			{
                if (Convert.ToByte(tbTimeout.Text) < 9 || Convert.ToByte(tbTimeout.Text) > 100)
                {
                    MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    status = false;
                }
			}
			// Speed "1" has the largest minimum. For example, "16" fails and "17" passes.
			if (speedindex == "1")
			{
                if (Convert.ToByte(tbTimeout.Text) < 17 || Convert.ToByte(tbTimeout.Text) > 100)
                {
                    MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    status = false;
                }
			}

			}
			catch (Exception)
			{
				// Reached when Convert.ToByte rejects the text, for example empty text or "300".
				// The user sees the same message as for an out-of-range number.
				MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
				status = false;
			}

			// Returns true for any speed string outside "1" to "8", whatever the timeout text
			// holds, because no conversion runs in that case.
			return status;
		}
        #endregion

        #region SOneSetupWizard Events

        #region International products validation
        /// <summary>
        /// For a GC model, or a GP model whose second tmpVersion string starts with 'S', '0', '3',
        /// selecting this band forces rbdbm5 and a rate of 38.4 or lower. It also resets the
        /// channel and turns off the 12Kb and 24Kb rates. Every other case, including unchecking
        /// this button, re-enables rbdbm6, rbdbm7 and rb1152and576Kb.
        /// </summary>
        void rbBandg4_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbBandg4.Checked)
            {
                // The && chain stops at _mHzType, so tmpVersion is read only for GP models. For
                // those, tmpVersion[1] needs at least three characters.
                if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                    (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                {
                    rbdbm6.Enabled = false;
                    rbdbm6.Checked = false;
                    rbdbm7.Enabled = false;
                    rbdbm7.Checked = false;
                    rbdbm5.Enabled = true;
                    rbdbm5.Checked = true;
                    // If 115.2/57.6 was the selected rate, 38.4 is checked before 115.2/57.6 is
                    // disabled so that a rate stays selected.
                    if (rb1152and576Kb.Checked == true)
                    {
                        rb384Kb.Enabled = true;
                        rb384Kb.Checked = true;
                    }
                    rb1152and576Kb.Enabled = false;
                    rb1152and576Kb.Checked = false;

                    // The channel box is enabled and set to "0" so that a channel chosen under the
                    // old band does not carry over.
                    EnableTbChannel(true);
                    tbChannel.Text = "0";
                    rb12Kb.Enabled = false;
                    rb12Kb.Checked = false;
                    rb24Kb.Enabled = false;
                    rb24Kb.Checked = false;
                    // The early return keeps the re-enable lines below from undoing the
                    // restrictions set here.
                    return;
                }
            }

            // Reached when the button is unchecked or the model test fails. This also happens for
            // buttons that were never disabled.
            rbdbm6.Enabled = true;
            rbdbm7.Enabled = true;
            rb1152and576Kb.Enabled = true;
        }

        /// <summary>
        /// Every handler in this file changes tbChannel.Enabled only through this method.
        /// </summary>
        void EnableTbChannel(bool pIsEnable)
        {
            tbChannel.Enabled = pIsEnable;
        }

        /// <summary>
        /// Runs on both check and uncheck. For GC and S03 GP models it ties rb1152and576Kb to the
        /// band: with rbBandg, rbBandg3 or rbBandg4 selected it is forced off in favour of rb384Kb
        /// and the channel box is locked. For GJ and GD models it only bounds or resets the
        /// channel.
        /// </summary>
        void rb1152and576kb_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                    (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                {
                    // These three bands do not allow 115.2/57.6 in this handler. Any other band
                    // re-enables it and resets the channel to "0".
                    if (rbBandg.Checked || rbBandg3.Checked || rbBandg4.Checked)
                    {
                        EnableTbChannel(false);
                        // Turning Checked from true to false raises this same handler again. The
                        // nested call repeats these steps and stops, because Checked no longer
                        // changes.
                        rb1152and576Kb.Checked = false;
                        rb1152and576Kb.Enabled = false;
                        rb384Kb.Checked = true;
                        
                    }
                    else
                    {
                        EnableTbChannel(true);
                        tbChannel.Text = "0";
                        rb1152and576Kb.Enabled = true;
                    }
                }
                else
                {
                    // GJ: choosing 115.2/57.6 enables all four of rbdbm9 to rbdbm12 and forces
                    // channel "0".
                    if (_mHzType == "GJ")
                    {
                        if (rb1152and576Kb.Checked)
                        {
                            rbdbm9.Enabled = true;
                            rbdbm10.Enabled = true;
                            rbdbm11.Enabled = true;
                            rbdbm12.Enabled = true;
                            if (tbChannel.Text != "0")
                                tbChannel.Text = "0";
                        }
                    }
                    else
                    {
                        // GD models act only while rbBandg1f is checked. Other bands leave the
                        // channel text alone.
                        if (_mHzType == "GD")
                        {
                            if (rbBandg1f.Checked == true)
                            {
                                // Channels 0 through 3 are kept. For example, "4" becomes "0".
                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 3))
                                    tbChannel.Text = "0";
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Non-numeric channel text or a value above 255 makes Convert.ToByte throw. The
                // channel then falls back to "0".
                tbChannel.Text = "0";
            }
        }

        /// <summary>
        /// For GC and S03 GP models, selecting this band moves a 115.2/57.6 selection to 38.4 and
        /// disables 115.2/57.6. It also resets the channel and turns off the 12Kb and 24Kb rates.
        /// Otherwise it re-enables 115.2/57.6.
        /// </summary>
        void rbBandg_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbBandg.Checked)
            {
                if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                    (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                {
                    if (rb1152and576Kb.Checked == true)
                    {
                        rb384Kb.Enabled = true;
                        rb384Kb.Checked = true;
                    }
                    rb1152and576Kb.Checked = false;
                    rb1152and576Kb.Enabled = false;

                    EnableTbChannel(true);
                    tbChannel.Text = "0";
                    rb12Kb.Enabled = false;
                    rb12Kb.Checked = false;
                    rb24Kb.Enabled = false;
                    rb24Kb.Checked = false;
                    return;
                }
            }

            // Unlike rbBandg4, this band leaves rbdbm6 and rbdbm7 untouched on either path.
            rb1152and576Kb.Enabled = true;
        }

        /// <summary>
        /// Selecting this band applies the same GC/S03 GP restrictions as rbBandg. For GJ models it
        /// also re-enables 115.2/57.6, 12Kb and 24Kb. There is no early return, and unchecking
        /// changes nothing.
        /// </summary>
        void rbBandg3_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbBandg3.Checked)
            {
                if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                    (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                {
                    if (rb1152and576Kb.Checked == true)
                    {
                        rb384Kb.Enabled = true;
                        rb384Kb.Checked = true;
                    }
                    rb1152and576Kb.Checked = false;
                    rb1152and576Kb.Enabled = false;

                    EnableTbChannel(true);
                    tbChannel.Text = "0";
                    rb12Kb.Enabled = false;
                    rb12Kb.Checked = false;
                    rb24Kb.Enabled = false;
                    rb24Kb.Checked = false;            
                }
            }
            // This second test is separate from the first, so a GJ model reaches it even when the
            // GC/GP test above fails.
            if (rbBandg3.Checked)
            {
                if (_mHzType == "GJ")
                {
                    rb1152and576Kb.Enabled = true;
                    rb12Kb.Enabled = true;
                    rb24Kb.Enabled = true;
                    tbChannel.Text = "0";
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes a default timeout for each speed index: 0 gives 68, 1 gives 17, 2 gives 9, 3
        /// gives 5, and 4 gives 3. Index 5 and above, and -1 when nothing is selected, give 2.
        /// </summary>
        void cbSerialSpeed_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbSerialSpeed.SelectedIndex == 0)
                tbTimeout.Text = "68";
            else
            {
                if (cbSerialSpeed.SelectedIndex == 1)
                    tbTimeout.Text = "17";
                else
                {
                    if (cbSerialSpeed.SelectedIndex == 2)
                        tbTimeout.Text = "9";
                    else
                    {
                        if (cbSerialSpeed.SelectedIndex == 3)
                            tbTimeout.Text = "5";
                        else
                        {
                            if (cbSerialSpeed.SelectedIndex == 4)
                                tbTimeout.Text = "3";
                            else
                                tbTimeout.Text = "2";
                        }
                    } 
                }
            }
        }

        /// <summary>
        /// The key group box is enabled only while AES is ticked. The key text is kept when it is
        /// disabled.
        /// </summary>
        void cbAES_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbAES.Checked)
                gbAESKey.Enabled = true;
            else
                gbAESKey.Enabled = false;
        }

        /// <summary>
        /// Shows the error each time the pointer leaves the key box while the key is under 16
        /// characters. It then puts the caret at the end of the text so typing can continue there.
        /// It counts string characters, not bytes.
        /// </summary>
        void tbAESKey_MouseLeave(object sender, System.EventArgs e)
        {
            if (tbAESKey.Text.Length < 16)
            {
                MessageBox.Show("Must have 16 ASCII characters", "AES Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Select with length 0 moves the caret without highlighting any text.
                tbAESKey.Select(tbAESKey.Text.Length,0);
            }
        }

        /// <summary>
        /// Same check and caret move as the MouseLeave handler, run when focus leaves the key box.
        /// </summary>
        void tbAESKey_Leave(object sender, System.EventArgs e)
        {
            if (tbAESKey.Text.Length < 16)
            {
                MessageBox.Show("Must have 16 ASCII characters", "AES Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAESKey.Select(tbAESKey.Text.Length, 0);
            }
        }

        /// <summary>
        /// Choosing the coordinator role locks out low-power types, I/O copy server or client, and
        /// telemetry client. I/O copy is forced to the disabled option. Unchecking re-enables those
        /// controls but does not restore the items or selections cleared here.
        /// </summary>
        void rbSmReapCoord_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbSmReapCoord.Checked)
            {
                gbTypeLowPow.Enabled = false;
                cklbTypeLowPw.Enabled = false;
                
                // Every low-power item is unticked, so a disabled list cannot keep a stale choice.
                for (int i = 0; i < cklbTypeLowPw.Items.Count; i++)		
                {
                    cklbTypeLowPw.SetItemChecked(i, false);
                }
                
                // rbIOCopydis is checked before the other two I/O copy buttons are disabled, so
                // one I/O copy option is always left selected.
                rbIOCopydis.Checked = true;
                rbIOCpyServ.Enabled = false;					
                rbIOCpyClient.Enabled = false;				
                rbIOCpyServ.Checked = false;					
                rbIOCpyClient.Checked = false;

                rbTelemClient.Enabled = false;			
                rbTelemClient.Checked = false;
            }
            else
            {
                // Runs when another role is chosen. Only Enabled is restored.
                gbTypeLowPow.Enabled = true;
                cklbTypeLowPw.Enabled = true;

                rbIOCpyServ.Enabled = true;
                rbIOCpyClient.Enabled = true;

                rbTelemClient.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the same lockout and re-enable steps as rbSmReapCoord_CheckedChanged, for the
        /// node role.
        /// </summary>
        void rbSmReapNode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbSmReapNode.Checked)
            {
                gbTypeLowPow.Enabled = false;
                cklbTypeLowPw.Enabled = false;
             
                for (int i = 0; i < cklbTypeLowPw.Items.Count; i++)		
                {
                    cklbTypeLowPw.SetItemChecked(i, false);
                }

                rbIOCopydis.Checked = true;
                rbIOCpyServ.Enabled = false;					
                rbIOCpyClient.Enabled = false;				
                rbIOCpyServ.Checked = false;					
                rbIOCpyClient.Checked = false;

                rbTelemClient.Enabled = false;			
                rbTelemClient.Checked = false;
            }
            else
            {
                gbTypeLowPow.Enabled = true;
                cklbTypeLowPw.Enabled = true;

                rbIOCpyServ.Enabled = true;
                rbIOCpyClient.Enabled = true;

                rbTelemClient.Enabled = true;
            }
        }

        /// <summary>
        /// On selecting 48Kb, GJ models choose their power buttons from the channel text. GC and
        /// S03 GP models keep the channel only if it is in range for the selected band. Unlike the
        /// 9.6 and 19.2 handlers, rbBand915 has no case here.
        /// </summary>
        void rb48Kb_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rb48Kb.Checked)
                {
                    if (_mHzType == "GJ")
                    {
                        // This is a text comparison, so "00" counts as a non-zero channel. That
                        // locks the power choice to rbdbm8.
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
                    else
                    {
                        // Channel bounds at this rate: rbBandg 0 to 59, rbBandg1f 0 to 11,
                        // rbBandg2 0 to 9, rbBandg4 0 to 5. rbBandg3 allows only "0". For example,
                        // channel "10" under rbBandg2 becomes "0".
                        if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                            (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                        {
                            if (rbBandg.Checked)
                            {
                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 59))
                                    tbChannel.Text = "0";
                            }
                            else
                            {
                                if (rbBandg1f.Checked)
                                {
                                    if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 11))
                                        tbChannel.Text = "0";
                                }
                                else
                                {
                                    if (rbBandg2.Checked)
                                    {
                                        if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 9))
                                            tbChannel.Text = "0";
                                    }
                                    else
                                    {
                                        if (rbBandg3.Checked)
                                        {
                                            // Any text other than "0" is replaced without a
                                            // conversion, so this branch cannot throw.
                                            if (tbChannel.Text != "0")
                                                tbChannel.Text = "0";
                                        }
                                        else
                                        {
                                            if (rbBandg4.Checked)
                                            {
                                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 5))
                                                    tbChannel.Text = "0";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Text that is not a number from 0 to 255 makes the conversion throw. The channel
                // is then reset here as well.
                tbChannel.Text = "0";
            }
        }

        void cbxBranchID_ItemCheck(object sender, ItemCheckEventArgs e)
        {

        }
        
        /// <summary>
        /// Checks only cells in row 0 and skips the new-row placeholder. Each column gets its own
        /// values: column 0 gets "1", 1, 254; column 1 gets "0", 0, 255; column 2 gets "255", 1,
        /// 255; columns 3 and 4 get "0", 0, 254. Any other column is ignored.
        /// </summary>
        void dgSmRepNodeNIDs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            //Only validate the first row of the DataGridView Control
            if (rowIndex != 0)
                return;

            try
            {
                if (!this.dgSmRepNodeNIDs.Rows[rowIndex].IsNewRow)
                {
                    // A cell cleared to null makes ToString throw before the helper is reached.
                    // The empty catch then leaves the cell as it is.
                    string str = this.dgSmRepNodeNIDs.Rows[rowIndex].Cells[columnIndex].Value.ToString();
                    DataGridViewCell cell = this.dgSmRepNodeNIDs.Rows[rowIndex].Cells[columnIndex];

                    switch (columnIndex)
                    {
                        case 0:
                            GenericDGColumn_Leave(cell, "1", 1, 254, false);
                            break;
                        case 1:
                            GenericDGColumn_Leave(cell, "0", 0, 255, false);
                            break;
                        case 2:
                            GenericDGColumn_Leave(cell, "255", 1, 255, false);
                            break;
                        case 3:
                        case 4:
                            GenericDGColumn_Leave(cell, "0", 0, 254, false);
                            break;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Every column of row 0 is passed to the helper with "0", 0, 254. A null cell value throws
        /// on ToString and is silently skipped.
        /// </summary>
        void dgSmRepCoordChildNPiu1IDs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            //Only validate the first row of the DataGridView Control
            if (rowIndex != 0)
                return;

            try
            {
                if (!this.dgSmRepCoordChildNPiu1IDs.Rows[rowIndex].IsNewRow)
                {
                    string str = this.dgSmRepCoordChildNPiu1IDs.Rows[rowIndex].Cells[columnIndex].Value.ToString();
                    DataGridViewCell cell = this.dgSmRepCoordChildNPiu1IDs.Rows[rowIndex].Cells[columnIndex];

                    // This test is true for every integer, so each column index reaches the
                    // helper.
                    if ((columnIndex >= 0) || (columnIndex <= 15))
                        GenericDGColumn_Leave(cell, "0", 0, 254, false);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Treats the second grid the same way as dgSmRepCoordChildNPiu1IDs_CellValueChanged: "0",
        /// 0, 254 for every column of row 0.
        /// </summary>
        void dgSmRepCoordNodeNPiu2IDs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            //Only validate the first row of the DataGridView Control
            if (rowIndex != 0)
                return;

            try
            {
                if (!this.dgSmRepCoordNodeNPiu2IDs.Rows[rowIndex].IsNewRow)
                {
                    string str = this.dgSmRepCoordNodeNPiu2IDs.Rows[rowIndex].Cells[columnIndex].Value.ToString();
                    DataGridViewCell cell = this.dgSmRepCoordNodeNPiu2IDs.Rows[rowIndex].Cells[columnIndex];

                    if ((columnIndex >= 0) || (columnIndex <= 15))
                        GenericDGColumn_Leave(cell, "0", 0, 254, false);
                }
            }
            catch (Exception) { }
        }
        
        void dgSmRepCoordChildNPiu1IDs_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
			 
        }
        void dgSmRepCoordNodeNPiu2IDs_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Repeats the per-column calls of dgSmRepNodeNIDs_CellValueChanged when a cell loses
        /// focus. A value that has not changed is therefore still passed to the helper.
        /// </summary>
        void dgSmRepNodeNIDs_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            //Only validate the first row of the DataGridView Control
            if (rowIndex != 0)
                return;

            try
            {
                if (!this.dgSmRepNodeNIDs.Rows[rowIndex].IsNewRow)
                {
                    string str = this.dgSmRepNodeNIDs.Rows[rowIndex].Cells[columnIndex].Value.ToString();
                    DataGridViewCell cell = this.dgSmRepNodeNIDs.Rows[rowIndex].Cells[columnIndex];

                    switch (columnIndex)
                    {
                        case 0:
                            GenericDGColumn_Leave(cell, "1", 1, 254, false);
                            break;
                        case 1:
                            GenericDGColumn_Leave(cell, "0", 0, 255, false);
                            break;
                        case 2:
                            GenericDGColumn_Leave(cell, "255", 1, 255, false);
                            break;
                        case 3:
                        case 4:
                            GenericDGColumn_Leave(cell, "0", 0, 254, false);
                            break;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// On selecting 19.2, GJ models enable rbdbm9 to rbdbm12 and force channel "0". GC and S03
        /// GP models bound the channel by band. Bounds here are tighter than at 9.6: rbBandg 19,
        /// rbBandg1f 5, rbBandg2 4, rbBandg4 2.
        /// </summary>
        void rb192kb_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rb192Kb.Checked)
                {
                    if (_mHzType == "GJ")
                    {
                        rbdbm9.Enabled = true;
                        rbdbm10.Enabled = true;
                        rbdbm11.Enabled = true;
                        rbdbm12.Enabled = true;
                        if (tbChannel.Text != "0")
                            tbChannel.Text = "0";
                    }
                    else
                    {
                        if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                            (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                        {
                            // The first checked band in this order decides the bound. If none of
                            // the listed bands is checked, the channel is left as it is.
                            if (rbBandg.Checked)
                            {
                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 19))
                                    tbChannel.Text = "0";
                            }
                            else
                            {
                                if (rbBandg1f.Checked)
                                {
                                    if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 5))
                                        tbChannel.Text = "0";
                                }
                                else
                                {
                                    if (rbBandg2.Checked)
                                    {
                                        if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 4))
                                            tbChannel.Text = "0";
                                    }
                                    else
                                    {
                                        if (rbBandg3.Checked)
                                        {
                                            if (tbChannel.Text != "0")
                                                tbChannel.Text = "0";
                                        }
                                        else
                                        {
                                            if (rbBandg4.Checked)
                                            {
                                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 2))
                                                    tbChannel.Text = "0";
                                            }
                                            else
                                            {
                                                // rbBand915 keeps channels 0 through 19 at this
                                                // rate, the same as at 9.6.
                                                if (rbBand915.Checked)
                                                {
                                                    if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 19))
                                                        tbChannel.Text = "0";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                tbChannel.Text = "0";
            }
        }

        /// <summary>
        /// The cast requires this handler to be attached only to TextBox controls. Any other sender
        /// throws InvalidCastException.
        /// </summary>
        void tbSubBranch_TextChanged(object sender, System.EventArgs e)
        {
            TextBox tmpControl = (TextBox)sender;
            GenericTextBox_TextChanged(tmpControl, "0", true);
        }

        void tbSubBranch_Leave(object sender, System.EventArgs e)
        {
            TextBox tmpControl = (TextBox)sender;
            // The sub branch is passed "0" with bounds 0 and 14. The main branch below uses 0 and
            // 15.
            GenericTextBox_Leave(tmpControl, "0", 0, 14, false);
        }

        void tbSubBranch_EnabledChanged(object sender, System.EventArgs e)
        {
            TextBox tmpControl = (TextBox)sender;
            GenericTextBox_EnabledChanged(tmpControl, "0");
        }

        /// <summary>
        /// Shares its helper call with tbSubBranch_EnabledChanged. Only the sender differs.
        /// </summary>
        void tbMainBranch_EnabledChanged(object sender, System.EventArgs e)
        {
            TextBox tmpControl = (TextBox)sender;
            GenericTextBox_EnabledChanged(tmpControl, "0");
        }

        void tbMainBranch_Leave(object sender, System.EventArgs e)
        {
            TextBox tmpControl = (TextBox)sender;
            // The main branch bound is 15, one above the sub branch bound.
            GenericTextBox_Leave(tmpControl, "0", 0, 15, false);
        }

        void tbMainBranch_TextChanged(object sender, System.EventArgs e)
        {
            TextBox tmpControl = (TextBox)sender;
            GenericTextBox_TextChanged(tmpControl, "0", true);
        }

        /// <summary>
        /// On selecting 9.6, GJ models enable rbdbm9 to rbdbm12 and force channel "0". GC and S03
        /// GP models get the same band bounds as 48Kb, plus 0 to 19 for rbBand915. GD models with
        /// rbBandg1f keep channels 0 through 7.
        /// </summary>
        void rb96Kb_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rb96Kb.Checked)
                {
                    if (_mHzType == "GJ")
                    {
                        rbdbm9.Enabled = true;
                        rbdbm10.Enabled = true;
                        rbdbm11.Enabled = true;
                        rbdbm12.Enabled = true;
                        if (tbChannel.Text != "0")
                            tbChannel.Text = "0";
                    }
                    else
                    {
                        if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                            (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                        {
                            if (rbBandg.Checked)
                            {
                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 59))
                                    tbChannel.Text = "0";
                            }
                            else
                            {
                                if (rbBandg1f.Checked)
                                {
                                    if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 11))
                                        tbChannel.Text = "0";
                                }
                                else
                                {
                                    if (rbBandg2.Checked)
                                    {
                                        if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 9))
                                            tbChannel.Text = "0";
                                    }
                                    else
                                    {
                                        if (rbBandg3.Checked)
                                        {
                                            if (tbChannel.Text != "0")
                                                tbChannel.Text = "0";
                                        }
                                        else
                                        {
                                            if (rbBandg4.Checked)
                                            {
                                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 5))
                                                    tbChannel.Text = "0";
                                            }
                                            else
                                            {
                                                if (rbBand915.Checked)
                                                {
                                                    if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 19))
                                                        tbChannel.Text = "0";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This branch is reached only when the model is neither GJ nor GC nor
                            // S03 GP.
                            if (_mHzType == "GD")
                            {
                                if (rbBandg1f.Checked == true)
                                {
                                    if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 7))
                                        tbChannel.Text = "0";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                tbChannel.Text = "0";
            }
        }

        /// <summary>
        /// On selecting 38.4, GJ models enable rbdbm9 to rbdbm12 and force channel "0". For GC and
        /// S03 GP models the channel bounds are the tightest of the rate handlers: rbBandg 9,
        /// rbBandg1f 2, rbBandg2 and rbBandg4 1, and rbBandg3 only "0". GD models with rbBandg1f
        /// keep channels 0 through 7.
        /// </summary>
        void rb384kb_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rb384Kb.Checked)
                {
                    if (_mHzType == "GJ")
                    {
                        rbdbm9.Enabled = true;
                        rbdbm10.Enabled = true;
                        rbdbm11.Enabled = true;
                        rbdbm12.Enabled = true;
                        if (tbChannel.Text != "0")
                            tbChannel.Text = "0";
                    }
                    else
                    {
                        if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                            (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                        {
                            // Example: under rbBandg, channel "9" stays and "10" becomes "0".
                            if (rbBandg.Checked)
                            {
                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 9))
                                    tbChannel.Text = "0";
                            }
                            else
                            {
                                if (rbBandg1f.Checked)
                                {
                                    if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 2))
                                        tbChannel.Text = "0";
                                }
                                else
                                {
                                    if (rbBandg2.Checked)
                                    {
                                        if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 1))
                                            tbChannel.Text = "0";
                                    }
                                    else
                                    {
                                        if (rbBandg3.Checked)
                                        {
                                            if (tbChannel.Text != "0")
                                                tbChannel.Text = "0";
                                        }
                                        else
                                        {
                                            if (rbBandg4.Checked)
                                            {
                                                if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 1))
                                                    tbChannel.Text = "0";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (_mHzType == "GD")
                            {
                                if (rbBandg1f.Checked == true)
                                {
                                    if ((Convert.ToByte(tbChannel.Text.ToString()) < 0) || (Convert.ToByte(tbChannel.Text.ToString()) > 7))
                                        tbChannel.Text = "0";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                tbChannel.Text = "0";
            }
        }

        /// <summary>
        /// For GC and S03 GP models, selecting this band re-enables 115.2/57.6, enables the channel
        /// box, resets it to "0" and turns off 12Kb and 24Kb. It does nothing on uncheck.
        /// </summary>
        void rbBandg1f_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbBandg1f.Checked)
            {
                if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                    (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                {
                    rb1152and576Kb.Enabled = true;

                    EnableTbChannel(true);
                    tbChannel.Text = "0";
                    rb12Kb.Enabled = false;
                    rb12Kb.Checked = false;
                    rb24Kb.Enabled = false;
                    rb24Kb.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same steps as rbBandg1f_CheckedChanged, for rbBandg2.
        /// </summary>
        void rbBandg2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbBandg2.Checked)
            {
                if ((_mHzType == "GC") || ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') &&
                    (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3')))
                {
                    rb1152and576Kb.Enabled = true;

                    EnableTbChannel(true);
                    tbChannel.Text = "0";
                    rb12Kb.Enabled = false;
                    rb12Kb.Checked = false;
                    rb24Kb.Enabled = false;
                    rb24Kb.Checked = false;
                }
            }	
        }

        /// <summary>
        /// Only GC models are tested here, not S03 GP models. Selecting this band allows only 9.6
        /// and 19.2, forces rbdbm6, disables rbdbm7 and resets the channel. Any other case
        /// re-enables the rates and rbdbm7 that this branch disables.
        /// </summary>
        void rbBand915_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbBand915.Checked && (_mHzType == "GC"))
            {
                // A selected rate that is about to be disabled is replaced by 19.2, and 9.6 is
                // unticked. If 9.6 or 19.2 was already selected, this block is skipped.
                if ((rb48Kb.Checked) || (rb384Kb.Checked) || (rb1152and576Kb.Checked))
                {
                    rb96Kb.Enabled = true;
                    rb96Kb.Checked = false;
                    rb192Kb.Enabled = true;
                    rb192Kb.Checked = true;
                }
                // These buttons are disabled after 19.2 has been checked, so one rate stays
                // selected.
                rb48Kb.Enabled = false;
                rb48Kb.Checked = false;
                rb384Kb.Enabled = false;
                rb384Kb.Checked = false;
                rb1152and576Kb.Enabled = false;
                rb1152and576Kb.Checked = false;

                rbdbm6.Enabled = true;
                rbdbm6.Checked = true;
                rbdbm7.Enabled = false;
                rbdbm7.Checked = false;

                EnableTbChannel(true);
                tbChannel.Text = "0";
                rb12Kb.Enabled = false;
                rb12Kb.Checked = false;
                rb24Kb.Enabled = false;
                rb24Kb.Checked = false;
            }
            else
            {
                // This branch re-enables these controls but does not restore the rate or power
                // choice made above.
                rb48Kb.Enabled = true;
                rb384Kb.Enabled = true;
                rb1152and576Kb.Enabled = true;
                rbdbm7.Enabled = true;
            }
        }

        /// <summary>
        /// Acts only for GJ models with rbBandg3 selected. In that case choosing 12Kb enables
        /// rbdbm9 to rbdbm12 and forces channel "0". Unchecking does nothing.
        /// </summary>
        void rb12Kb_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (rb12Kb.Checked)
                {
                    if (_mHzType == "GJ")
                    {
                        if (rbBandg3.Checked)
                        {
                            rbdbm9.Enabled = true;
                            rbdbm10.Enabled = true;
                            rbdbm11.Enabled = true;
                            rbdbm12.Enabled = true;

                            if (tbChannel.Text != "0")
                                tbChannel.Text = "0";
                        }
                    }
                }
            }
            catch (Exception)
            {
                tbChannel.Text = "0";
            }
        }
        #endregion
    }
}
