/*
 * Event handlers for the wizard's tab pages that keep the form's inputs consistent. Two ItemCheck
 * handlers refuse conflicting check-box combinations by rewriting e.NewValue before the list
 * commits it. The LBT handler also clears dependent items, and each of those changes runs the same
 * handler again. Radio-button handlers for the C and N modes turn the preamble and radio-channel
 * group boxes on or off. Numeric text boxes use up to three handlers: MouseHover passes the
 * allowed range to GeneralTextBox_MouseHover, TextChanged passes a default to
 * GeneralTextBox_TextChanged, and Leave parses the text and, when it is out of range, shows an
 * error and writes that default back.
 */
using System;
using System.Windows.Forms;


namespace MBusCommissioning
{
    public partial class ConfigWizardMBus : Form
    {
        #region Events used during tab pages

        /// <summary>
        /// Check that the checkedListBoxTxOptions doesn't have conflicting options
        /// checked at the same time
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args with item checked state and index</param>
        private void checkedListBoxTxOptions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
           // ItemCheck is raised before the item's state changes, so the value left in e.NewValue
           // decides the state the list keeps; setting it to Unchecked refuses the click.
           int ind = e.Index;

            // Item 0 cannot be checked when _strPart equals the 2013 edition string; for any other
            // _strPart value this rule does not apply.
            if (e.NewValue == CheckState.Checked && ind == 0 && _strPart == "EN 13757-4:2013")
            {
                // MessageBox.Show blocks until the user dismisses it. The refusal on the next line
                // still takes effect, because the list reads e.NewValue after this handler
                // returns.
                MessageBox.Show("Bit Reserved", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.NewValue = CheckState.Unchecked;
            }

            // Item 2 is refused while any S, T or R mode button is selected. The ten buttons
            // listed cover S1, S2, T1, T2 and R2, each in its m and o form. The C and N mode
            // buttons are not in the list, so with one of them selected item 2 can be checked.
            if (e.NewValue == CheckState.Checked && ind == 2)
            {
                if (rbS1m.Checked || rbS1o.Checked || rbS2m.Checked || rbS2o.Checked || rbT1m.Checked || rbT1o.Checked || rbT2m.Checked || rbT2o.Checked || rbR2m.Checked || rbR2o.Checked)
                {
                   MessageBox.Show("Enable frame format B not allowed with Mode selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   e.NewValue = CheckState.Unchecked;
                }
            }
                         
        }

        /// <summary>
        /// Selecting any of the four C mode buttons disables gbPreamble. This handler and its three
        /// siblings only ever disable the group, and they do nothing when their button becomes
        /// unchecked.
        /// </summary>
        private void rbC1M_CheckedChanged(object sender, EventArgs e)
        {
            if (rbC1m.Checked)
            {
                gbPreamble.Enabled = false;
            }
        }

        private void rbC1O_CheckedChanged(object sender, EventArgs e)
        {
            if (rbC1o.Checked)
            {
                gbPreamble.Enabled = false;
            }
        }

        private void rbC2M_CheckedChanged(object sender, EventArgs e)
        {
            if (rbC2m.Checked)
            {
                gbPreamble.Enabled = false;
            }
        }

        private void rbC2O_CheckedChanged(object sender, EventArgs e)
        {
            if (rbC2o.Checked)
            {
                gbPreamble.Enabled = false;
            }
        }

        /// <summary>
        /// Each of the four N mode handlers sets gbRadioChannel.Enabled to its own button's Checked
        /// value. The group is enabled when an N button becomes checked, and disabled when an N
        /// button loses its check, for example when the user moves from N1m to an S mode.
        /// </summary>
        private void rbN1m_CheckedChanged(object sender, EventArgs e)
        {
            if (rbN1m.Checked)
            {
                gbRadioChannel.Enabled = true;
            }
            else
            {
                gbRadioChannel.Enabled = false;
            }
        }

        private void rbN1o_CheckedChanged(object sender, EventArgs e)
        {
            if (rbN1o.Checked)
            {
                gbRadioChannel.Enabled = true;
            }
            else
            {
                gbRadioChannel.Enabled = false;
            }
        }

        private void rbN2m_CheckedChanged(object sender, EventArgs e)
        {
            if (rbN2m.Checked)
            {
                gbRadioChannel.Enabled = true;
            }
            else
            {
                gbRadioChannel.Enabled = false;
            }
        }

        private void rbN2o_CheckedChanged(object sender, EventArgs e)
        {
            
            if (rbN2o.Checked)
            {
                gbRadioChannel.Enabled = true;
            }
            else
            {
                gbRadioChannel.Enabled = false;
            }
        }

        /// <summary>
        /// TextBox LBT Threshold
        /// 
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbLBTTsh_MouseHover(object sender, EventArgs e)
        {
            // The hint range matches the bounds that tbLBTTsh_Leave enforces, 50 to 110 inclusive.
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 50 and 110");
        }


        private void tbLBTTsh_TextChanged(object sender, EventArgs e)
        {
            // The default passed here, 99, is the same value tbLBTTsh_Leave writes back after a
            // range error. The TextChanged and Leave pairs below follow this pattern, each with
            // its own default.
            GeneralTextBox_TextChanged(((TextBox)sender), "99");

        }

        /// <summary>
        /// Validation runs when focus leaves the box, not on each keystroke, so an out-of-range
        /// value stays in the box until the user moves on.
        /// </summary>
        private void tbLBTTsh_Leave(object sender, EventArgs e)
        {
            // An empty box is accepted as it is and gets no default; only non-empty text is
            // parsed.
            if (tbLBTTsh.Text == "")
                return;

            // Convert.ToInt32 with base 10 throws for text that is not an integer, so this
            // comparison is reached only when the text parses. Example: 120 is above 110, so the
            // error box appears and the text becomes 99; 50 and 110 themselves pass.
            if ((Convert.ToInt32(tbLBTTsh.Text, 10) > 110) || (Convert.ToInt32(tbLBTTsh.Text, 10) < 50))
            {
                MessageBox.Show("Value out of Range", "LBT Threshold", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Assigning Text raises TextChanged, so the reset value also passes through
                // GeneralTextBox_TextChanged.
                tbLBTTsh.Text = "99";
            }
        }

        /// <summary>
        /// Check that the LBT advanced options don't have conflicting options
        /// checked at the same time
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args with item checked state and index</param>
        private void cbLBTAdvOpt_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Rules enforced on the LBT advanced options: item 2 needs item 0 or item 1, and items
            // 0 and 1 cannot both be checked. Item 3 needs item 0, and item 4 needs item 3.
            // Calling SetItemChecked inside this handler raises ItemCheck again for the target
            // item, so one uncheck can cascade through several items.
            int ind = e.Index;

            if (ind == 0)
            {
                // Cast to int, CheckState.Unchecked is 0, so this branch handles item 0 being
                // cleared.
                if ((int)e.NewValue == 0)
                {
                    // Item 3 depends on item 0, so it is cleared with it. That nested call reaches
                    // the ind == 3 branch below with NewValue Unchecked and clears item 4 as well.
                    // Example: with items 0, 2, 3 and 4 checked, unchecking item 0 clears 3, then
                    // 4, and then 2, because item 1 is also unchecked.
                    cbLBTAdvOpt.SetItemChecked(3, false);

                    // Item 2 stays checked only if item 1 is still checked. Item 0's own stored
                    // state has not changed yet at this point, which is why its new value comes
                    // from e.NewValue and not from the list.
                    if ((int)(cbLBTAdvOpt.GetItemCheckState(1)) == 0)
                        cbLBTAdvOpt.SetItemChecked(2, false);

                }
                else
                    if (e.NewValue == CheckState.Checked && cbLBTAdvOpt.GetItemCheckState(1) == CheckState.Checked)
                    {
                        // Checking item 0 while item 1 is already checked is refused, which keeps
                        // items 0 and 1 from both being checked.
                        MessageBox.Show("Not allowed! Please check AFA LBT", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.NewValue = CheckState.Unchecked;
                    }
            }

            if (ind == 1)
            {
                // Clearing item 1 also clears item 2 when item 0 is unchecked, since item 2 needs
                // one of the two. Items 3 and 4 are left alone because they depend only on item 0.
                if ((int)e.NewValue == 0)
                {
                    if ((int)(cbLBTAdvOpt.GetItemCheckState(0)) == 0)
                        cbLBTAdvOpt.SetItemChecked(2, false);
                }
                else
                    if (e.NewValue == CheckState.Checked && (cbLBTAdvOpt.GetItemCheckState(0) == CheckState.Checked))
                    {
                        // This is the item 0 rule in reverse: item 1 cannot be checked while item
                        // 0 is checked.
                        MessageBox.Show("Not allowed! Please check ALOHA LBT", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.NewValue = CheckState.Unchecked;
                    }
            }

            if (ind == 2)
            {
                // Item 2 may be checked only when item 0 or item 1 is checked; unchecking item 2
                // is never refused here.
                if (e.NewValue == CheckState.Checked && (int)(cbLBTAdvOpt.GetItemCheckState(0)) == 0 && (int)(cbLBTAdvOpt.GetItemCheckState(1)) == 0)
                {
                    MessageBox.Show("Not allowed! Please check ALOHA LBT and AFA LBT", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.NewValue = CheckState.Unchecked;
                }
            }

            if (ind == 3)
            {
                // Checking item 3 is refused unless item 0 is checked. When item 3 is unchecked,
                // whether directly or through the item 0 cascade above, item 4 is cleared with it.
                if (e.NewValue == CheckState.Checked && (int)(cbLBTAdvOpt.GetItemCheckState(0)) == 0)
                {
                    MessageBox.Show("Not allowed! Please check ALOHA LBT", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.NewValue = CheckState.Unchecked;
                }
                else
                    if ((int)e.NewValue == 0)
                        cbLBTAdvOpt.SetItemChecked(4, false);
            }

            // Item 4 can be checked only while item 3 is checked.
            if (ind == 4 && e.NewValue == CheckState.Checked && (int)(cbLBTAdvOpt.GetItemCheckState(3)) == 0)
            {
                MessageBox.Show("Not allowed! Please check LBT reattempt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.NewValue = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// TextBox Contentions LBT Backoff Max
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbSCLBTBOMax_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 3 and 8");
        }

        private void tbSCLBTBOMax_Leave(object sender, EventArgs e)
        {
            if (tbSCLBTBOMax.Text == "")
                return;

            // The bounds are 3 to 8 inclusive. For example, 9 is rejected and replaced with 5, the
            // same default passed to GeneralTextBox_TextChanged.
            if ((Convert.ToInt32(tbSCLBTBOMax.Text, 10) > 8) || (Convert.ToInt32(tbSCLBTBOMax.Text, 10) < 3))
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT BO Max", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbSCLBTBOMax.Text = "5";
            }
        }


        private void tbSCLBTBOMax_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "5");
        }

        /// <summary>
        /// TextBox Contentions LBT Backoff Flat
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbSCLBTBOFlat_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 1 and 8");
        }

        private void tbSCLBTBOFlat_Leave(object sender, EventArgs e)
        {
            if (tbSCLBTBOFlat.Text == "")
                return;

            // The range is 1 to 8 inclusive with a default of 3; for example, 0 fails the lower
            // bound and the box becomes 3.
            if ((Convert.ToInt32(tbSCLBTBOFlat.Text, 10) > 8) || (Convert.ToInt32(tbSCLBTBOFlat.Text, 10) < 1))
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT BO Flat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbSCLBTBOFlat.Text = "3";
            }

        }

        private void tbSCLBTBOFlat_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "3");
        }

        /// <summary>
        /// TextBox Contentions LBT Time Delay
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbSCLBTDelay_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 250 and 1000");
        }

        private void tbSCLBTDelay_Leave(object sender, EventArgs e)
        {
            if (tbSCLBTDelay.Text == "")
                return;

            // The range is 250 to 1000 inclusive; a value such as 200 or 1200 is reset to 750.
            if ((Convert.ToInt32(tbSCLBTDelay.Text, 10) > 1000) || (Convert.ToInt32(tbSCLBTDelay.Text, 10) < 250))
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT Delay", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbSCLBTDelay.Text = "750";
            }
        }

        private void tbSCLBTDelay_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "750");
        }

        /// <summary>
        /// TextBox Basic LBT Time Period
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbSCLBTBOPeriod_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 65535");
        }

        private void tbSCLBTBOPeriod_Leave(object sender, EventArgs e)
        {
            if (tbSCLBTBOPeriod.Text == "")
                return;

            // The upper bound 65535 is the largest unsigned 16-bit value; an entry such as 70000
            // exceeds it and is reset to 20.
            if ((Convert.ToInt32(tbSCLBTBOPeriod.Text, 10) > 65535) || (Convert.ToInt32(tbSCLBTBOPeriod.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT BO Period", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbSCLBTBOPeriod.Text = "20";
                
            }
        }


        private void tbSCLBTBOPeriod_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "20");
        }

        private void tbMCLBTBOMax_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 1 and 6");
        }

        private void tbMCLBTBOMax_Leave(object sender, EventArgs e)
        {
            if (tbMCLBTBOMax.Text == "")
                return;

            // The range is 1 to 6 inclusive; the default written back here, 6, is also the upper
            // bound.
            if ((Convert.ToInt32(tbMCLBTBOMax.Text, 10) > 6) || (Convert.ToInt32(tbMCLBTBOMax.Text, 10) < 1))
            {
                MessageBox.Show("Value out of Range", "Multi Channel LBT BO Max", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMCLBTBOMax.Text = "6";
                
            }
        }


        private void tbMCLBTBOMax_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "6");

        }

        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbMulticastManID0_TextChanged(object sender, EventArgs e)
        {
            // The default 0 matches the value tbMulticastManID0_Leave restores after a range
            // error.
            GeneralTextBox_TextChanged(((TextBox)sender), "0");
        }

        private void tbMulticastManID0_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbMulticastManID0_Leave(object sender, EventArgs e)
        {
            if (tbMulticastManID0.Text == "")
                return;

            // The multicast and meter ID, address and key boxes all share the byte range 0 to 255.
            // They differ only in the caption of the error box and in the default restored.
            if ((Convert.ToInt32(tbMulticastManID0.Text, 10) > 255) || (Convert.ToInt32(tbMulticastManID0.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Multicast Address Manufactured ID0", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMulticastManID0.Text = "0";               
            }
        }

        private void tbMulticastManID1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbMulticastManID1_Leave(object sender, EventArgs e)
        {
            if (tbMulticastManID1.Text == "")
                return;

            if ((Convert.ToInt32(tbMulticastManID1.Text, 10) > 255) || (Convert.ToInt32(tbMulticastManID1.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Multicast Address Manufactured ID1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unlike the other ID and address boxes, which fall back to 0, this one restores
                // 128, matching the default given to its TextChanged handler.
                tbMulticastManID1.Text = "128";
            }

        }


        private void tbMulticastManID1_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "128");
        }

        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbMulticastAddr0_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbMulticastAddr0_Leave(object sender, EventArgs e)
        {
            if (tbMulticastAddr0.Text == "")
                return;

            if ((Convert.ToInt32(tbMulticastAddr0.Text, 10) > 255) || (Convert.ToInt32(tbMulticastAddr0.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID0", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMulticastAddr0.Text = "0";
            }
        }
        private void tbMulticastAddr0_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "0");
        }

        private void tbMulticastAddr1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbMulticastAddr1_Leave(object sender, EventArgs e)
        {
            if (tbMulticastAddr1.Text == "")
                return;

            if ((Convert.ToInt32(tbMulticastAddr1.Text, 10) > 255) || (Convert.ToInt32(tbMulticastAddr1.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMulticastAddr1.Text = "0";
            }
        }
        private void tbMulticastAddr1_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "0");
        }

        private void tbMulticastAddr2_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbMulticastAddr2_Leave(object sender, EventArgs e)
        {
            if (tbMulticastAddr2.Text == "")
                return;

            if ((Convert.ToInt32(tbMulticastAddr2.Text, 10) > 255) || (Convert.ToInt32(tbMulticastAddr2.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMulticastAddr2.Text = "0";
            }
        }
        private void tbMulticastAddr2_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "0");
        }

        private void tbMulticastAddr3_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbMulticastAddr3_Leave(object sender, EventArgs e)
        {
            if (tbMulticastAddr3.Text == "")
                return;

            if ((Convert.ToInt32(tbMulticastAddr3.Text, 10) > 255) || (Convert.ToInt32(tbMulticastAddr3.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID3", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMulticastAddr3.Text = "0";
            }
        }

        private void tbMulticastAddr3_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "0");
        }

        private void tbMulticastAddr4_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbMulticastAddr4_Leave(object sender, EventArgs e)
        {
            if (tbMulticastAddr4.Text == "")
                return;

            if ((Convert.ToInt32(tbMulticastAddr4.Text, 10) > 255) || (Convert.ToInt32(tbMulticastAddr4.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMulticastAddr4.Text = "0";
            }
        }

        private void tbMulticastAddr4_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "0");
        }

        private void tbMulticastAddr5_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbMulticastAddr5_Leave(object sender, EventArgs e)
        {
            if (tbMulticastAddr5.Text == "")
                return;

            if ((Convert.ToInt32(tbMulticastAddr5.Text, 10) > 255) || (Convert.ToInt32(tbMulticastAddr5.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID5", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbMulticastAddr5.Text = "0";
            }
        }

        private void tbMulticastAddr5_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged(((TextBox)sender), "0");
        }

        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbManID0_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbManID0_Leave(object sender, EventArgs e)
        {
            if (tbManID0.Text == "")
                return;

            // Meter manufacturer ID bytes use the same 0 to 255 check as the multicast fields and
            // restore 0 on error.
            if ((Convert.ToInt32(tbManID0.Text, 10) > 255) || (Convert.ToInt32(tbManID0.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Manufacturer ID0", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbManID0.Text = "0";
            }
        }

        private void tbManID1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbManID1_Leave(object sender, EventArgs e)
        {
            if (tbManID1.Text == "")
                return;

            if ((Convert.ToInt32(tbManID1.Text, 10) > 255) || (Convert.ToInt32(tbManID1.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Manufacturer ID1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbManID1.Text = "0";
            }
        }

        private void tbAddr0_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbAddr0_Leave(object sender, EventArgs e)
        {
            // A blank address byte is skipped here, so it stays empty rather than becoming 0.
            if (tbAddr0.Text == "")
                return;

            if ((Convert.ToInt32(tbAddr0.Text, 10) > 255) || (Convert.ToInt32(tbAddr0.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Address ID0", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAddr0.Text = "0";
            }
        }

        private void tbAddr1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbAddr1_Leave(object sender, EventArgs e)
        {
            if (tbAddr1.Text == "")
                return;

            if ((Convert.ToInt32(tbAddr1.Text, 10) > 255) || (Convert.ToInt32(tbAddr1.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Address ID1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAddr1.Text = "0";
            }
        }

        private void tbAddr2_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbAddr2_Leave(object sender, EventArgs e)
        {
            if (tbAddr2.Text == "")
                return;

            if ((Convert.ToInt32(tbAddr2.Text, 10) > 255) || (Convert.ToInt32(tbAddr2.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Address ID2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAddr2.Text = "0";
            }
        }

        private void tbAddr3_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbAddr3_Leave(object sender, EventArgs e)
        {
            if (tbAddr3.Text == "")
                return;

            if ((Convert.ToInt32(tbAddr3.Text, 10) > 255) || (Convert.ToInt32(tbAddr3.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Address ID3", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAddr3.Text = "0";
            }
        }

        private void tbAddr4_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }


        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbAddr4_Leave(object sender, EventArgs e)
        {
            if (tbAddr4.Text == "")
                return;

            if ((Convert.ToInt32(tbAddr4.Text, 10) > 255) || (Convert.ToInt32(tbAddr4.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Address ID4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAddr4.Text = "0";
            }
        }

        private void tbAddr5_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbAddr5_Leave(object sender, EventArgs e)
        {
            if (tbAddr5.Text == "")
                return;

            if ((Convert.ToInt32(tbAddr5.Text, 10) > 255) || (Convert.ToInt32(tbAddr5.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Address ID5", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAddr5.Text = "0";
            }
        }

        /// <summary>
        /// The sixteen key byte boxes share one hint text, and each covers one byte, 0 to 255.
        /// </summary>
        private void tbKey0_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey2_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey3_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey4_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey5_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey6_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey7_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey8_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey9_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey10_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey11_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey12_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey13_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey14_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        private void tbKey15_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 0 and 255");
        }

        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbKey0_Leave(object sender, EventArgs e)
        {
            if (tbKey0.Text == "")
                return;

            // Key bytes are checked one box at a time as focus leaves; 256 is rejected and the
            // byte is reset to 0.
            if ((Convert.ToInt32(tbKey0.Text, 10) > 255) || (Convert.ToInt32(tbKey0.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Key 0", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbKey0.Text = "0";
            }
        }

        private void tbKey1_Leave(object sender, EventArgs e)
        {
            if (tbKey1.Text == "")
                return;

            if ((Convert.ToInt32(tbKey1.Text, 10) > 255) || (Convert.ToInt32(tbKey1.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Key 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbKey1.Text = "0";
            }
        }

        private void tbKey2_Leave(object sender, EventArgs e)
        {
            if (tbKey2.Text == "")
                return;

            if ((Convert.ToInt32(tbKey2.Text, 10) > 255) || (Convert.ToInt32(tbKey2.Text, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Meter Key 2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbKey2.Text = "0";
            }
        }
        /// <summary>
        /// Textbox
        /// </summary>
        /// <param name="sender">Object caller Event</param>
        /// <param name="e">event Args</param>
        private void tbSCLBTRAMax_TextChanged(object sender, EventArgs e)
        {
          // The default is 3, which is also the lower bound of the 3 to 10 range that
          // tbSCLBTRAMax_Leave enforces.
          GeneralTextBox_TextChanged(((TextBox)sender), "3");
        }

        private void tbSCLBTRAMax_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 3 and 10");
        }

        private void tbSCLBTRAMax_Leave(object sender, EventArgs e)
        {
            if (tbSCLBTRAMax.Text == "")
                return;

            // Example: 11 exceeds 10 and 2 falls below 3, so both are replaced with 3.
            if ((Convert.ToInt32(tbSCLBTRAMax.Text, 10) > 10) || (Convert.ToInt32(tbSCLBTRAMax.Text, 10) < 3))
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT RA Max", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbSCLBTRAMax.Text = "3";
            }
        }

        private void tbSCLBTRAFlat_TextChanged(object sender, EventArgs e)
        {
            // This uses the same default 3 as the RA Max box, and its hover hint gives the same 3
            // to 10 range.
            GeneralTextBox_TextChanged(((TextBox)sender), "3");
        }

        private void tbSCLBTRAFlat_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover(((TextBox)sender), "Insert a value between 3 and 10");
        }


        #endregion


    }
}
