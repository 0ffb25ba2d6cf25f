/*
 * Event handlers for the S-One configuration wizard form that keep related controls consistent.
 * The radio button handlers enable or disable rate and power choices and reset tbChannel to "0"
 * when _mHzType is "GJ". bATX_Click sends "ATX" only to a "GP" module whose version starts with
 * "S03", reports the result, raises ATO_Command_Sent and closes the form. The tbHayesOTA handlers
 * delegate to shared textbox helpers with "255" and the bounds 0 and 255. cklbTypeLowPw enforces
 * dependencies between list items: item 2 needs item 0 or 1, items 3 and 4 need item 2, and
 * clearing a parent clears its children.
 */
using System;
using System.Windows.Forms;

namespace SOneCommissioning
{
    public partial class ConfigWizardSOne : Form
    {
        #region Methods 

        // Private Methods 
        private void rb24Kb_CheckedChanged(object sender, EventArgs e)
        {
            // Any exception raised inside this block leaves tbChannel at "0".
            try
            {
                // The rbdbm9 to rbdbm12 choices are enabled only when all three conditions hold.
                // Otherwise nothing changes.
                if (rb24Kb.Checked && (_mHzType == "GJ") && (rbBandg3.Checked))
                {
                    rbdbm9.Enabled = true;
                    rbdbm10.Enabled = true;
                    rbdbm11.Enabled = true;
                    rbdbm12.Enabled = true;
                    // tbChannel.Text is written only when it differs from "0".
                    if (tbChannel.Text != "0")
                    {
                        tbChannel.Text = "0";
                    }
                }
            }
            catch (Exception)
            {
                tbChannel.Text = "0";
            }                
        }

        /// <summary>
        /// For "GJ", rb384Kb is the only rate allowed on this band. If rb1152and576Kb, rb12Kb or
        /// rb24Kb was selected, the selection moves to rb384Kb before those three are cleared and
        /// disabled. In every other case only rb1152and576Kb is enabled again.
        /// </summary>
        private void rbBand866_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBand866.Checked && (_mHzType == "GJ"))
            {
                if (rb1152and576Kb.Checked || rb12Kb.Checked || rb24Kb.Checked)
                {
                    // rb384Kb is enabled before it is checked so it can hold the selection that
                    // the other rate buttons give up.
                    rb384Kb.Enabled = true;
                    rb384Kb.Checked = true;
                }
                rb1152and576Kb.Checked = false;
                rb1152and576Kb.Enabled = false;
                rb12Kb.Checked = false;
                rb12Kb.Enabled = false;
                rb24Kb.Checked = false;
                rb24Kb.Enabled = false;
                EnableTbChannel(true);
                tbChannel.Text = "0";
                rb12Kb.Enabled = false;
                rb12Kb.Checked = false;
                rb24Kb.Enabled = false;
                rb24Kb.Checked = false;
            }
            else
            {
                rb1152and576Kb.Enabled = true;
            }
        }
        private void bATX_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button) sender, "Sends software reboot ATX command");
        }

        private void bATX_Click(object sender, EventArgs e)
        {
            // Subscribe to the FrameReceivedWizard event.
            _smSerial.FrameReceivedWizard += smSerial_FrameReceivedWizard;

            // Send command to the S-One Module depending on the software version
            int result=0;
            string command_sent;
            // Only the first three characters of tmpVersion[1] are read, so that entry must have
            // at least three characters. For example, a version starting "S03" sends the command,
            // while one starting "S02" takes the else branch.
            if ((_mHzType == "GP") && (tmpVersion[1][0] == 'S') && (tmpVersion[1][1] == '0') && (tmpVersion[1][2] == '3'))
            {
                result = SendGenericCommand("ATX");
                command_sent = "ATX";
            }
            else
            {
                // With no matching module the handler unsubscribes and returns. No message is
                // shown, no event is raised and the form stays open.
                _smSerial.FrameReceivedWizard -= smSerial_FrameReceivedWizard;
                return;
            }
            
            // Unsubscribe from the FrameReceivedWizard event.
            _smSerial.FrameReceivedWizard -= smSerial_FrameReceivedWizard;

            // Only -1 from SendGenericCommand counts as a failure. Any other result is reported as
            // success.
            if (result == -1)   // UngracefulError
            {
                MessageBox.Show("Unexpected Error on S-One communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(command_sent + " Command Sent", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // ATO_Command_Sent is raised with null event data after both outcomes, and then the
            // form closes.
            if (ATO_Command_Sent != null)
            {
                ATO_Command_Sent(this, null);
            }

            this.Close();
        }

        private void tbHayesOTA_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, "255");
        }

        /// <summary>
        /// Validation on leaving the box is done by GenericTextBox_Leave, which gets "255" and the
        /// bounds 0 and 255.
        /// </summary>
        private void tbHayesOTA_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave((TextBox)sender, "255", 0, 255, true);
        }

        private void tbHayesOTA_TextChanged(object sender, EventArgs e)
        {
            GenericTextBox_TextChanged((TextBox)sender, "255", true);
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes. e.NewValue holds the pending state, so
        /// setting it vetoes the change, while GetItemCheckState still returns the current state of
        /// the other items. The SetItemChecked calls below run this handler again for the items
        /// they change.
        /// </summary>
        private void cklbTypeLowPw_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            //use low-power & use low-power on join -> use low-power
            if (e.Index == 0 && e.NewValue == CheckState.Unchecked && cklbTypeLowPw.GetItemCheckState(1) == CheckState.Unchecked)
            {
                cklbTypeLowPw.SetItemChecked(2, false);

                // Items 3 and 4 are touched only when the list has five items, which keeps their
                // indexes in range.
                if (cklbTypeLowPw.Items.Count == 5)
                {
                    cklbTypeLowPw.SetItemChecked(3, false);
                    cklbTypeLowPw.SetItemChecked(4, false);
                }
            }

            //use low-power on join -> use low-power
            if (e.Index == 1 && e.NewValue == CheckState.Unchecked && cklbTypeLowPw.GetItemCheckState(0) == CheckState.Unchecked)
            {
                cklbTypeLowPw.SetItemChecked(2, false);

                if (cklbTypeLowPw.Items.Count == 5)
                {
                    cklbTypeLowPw.SetItemChecked(3, false);
                    cklbTypeLowPw.SetItemChecked(4, false);
                }
            }

            //use low-power -> type_low-power
            if (e.Index == 2 && e.NewValue == CheckState.Checked && cklbTypeLowPw.GetItemCheckState(0) == CheckState.Unchecked && cklbTypeLowPw.GetItemCheckState(1) == CheckState.Unchecked)
            {
                MessageBox.Show("Configuration of Type Low-Power not allowed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The check is refused. Because e.NewValue is now Unchecked, the block for item 2
                // below also runs and clears items 3 and 4 in a five-item list.
                e.NewValue = CheckState.Unchecked;
            }

            //type_low-power -> scanner
            if (e.Index == 2 && e.NewValue == CheckState.Unchecked && cklbTypeLowPw.Items.Count == 5)
            {       
                // Clearing item 2 also clears items 3 and 4, so neither is left checked without
                // item 2.
                cklbTypeLowPw.SetItemChecked(3, false);
                cklbTypeLowPw.SetItemChecked(4, false);
            }

            //scanner -> type_low-power
            if (e.Index == 3 && e.NewValue == CheckState.Checked && cklbTypeLowPw.GetItemCheckState(2) == CheckState.Unchecked)
            {
                MessageBox.Show("Configuration of Type Low-Power not allowed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Item 3 cannot be checked while item 2 is unchecked.
                e.NewValue = CheckState.Unchecked;
            }

            //pulses mode -> type_low-power
            if (e.Index == 4 && e.NewValue == CheckState.Checked && cklbTypeLowPw.GetItemCheckState(2) == CheckState.Unchecked)
            {
                MessageBox.Show("Configuration of Type Low-Power not allowed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Item 4 follows the same rule as item 3.
                e.NewValue = CheckState.Unchecked;
            }
        }

        #endregion Methods 
    }
}
