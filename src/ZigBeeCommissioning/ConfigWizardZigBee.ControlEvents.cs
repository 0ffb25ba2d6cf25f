/*
 * Event handlers for a form that edits ZigBee module registers over a serial link and through
 * configuration files. Most text boxes pass their events to shared helpers (GenericTextChanged,
 * GenericKeyDown, and the Leave and hover helpers) together with a register number and a label.
 * Every button that talks to the module follows the same sequence: disable the form, show a
 * PleaseWait window, sleep one second, attach smSerial_FrameReceivedWizard, build a register list
 * with an InitEmpty method, read or apply it, close the wait window, detach the handler, report
 * the result, and re-enable and activate the form. Reset and Start Network instead send raw frames
 * and read replies from cwqQueue with a 2500 ms timeout. The CheckedChanged and EnabledChanged
 * handlers chain group boxes, so an inner group is enabled only when its outer group is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common.CommissioningWait;
using System.Threading;

using Common.CommissioningSerialManager;
using Common.ConfigurationFileManager;
using Common.RegistersManager;

namespace ZigBeeCommissioning
{
    public partial class ConfigWizardZigBee : Form
    {
        /// <summary>
        /// Passes the trust-center box to GenericTextChanged, the shared text-change helper that
        /// most hex boxes in this form use.
        /// </summary>
        private void tbTrustCenter_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        /// <summary>
        /// Master box for the sixteen channel boxes cbRCh11 to cbRCh26. Checking it checks all
        /// sixteen, and unchecking it clears all sixteen, so any per-channel choices are
        /// overwritten every time the master toggles.
        /// </summary>
        private void cbSelChan_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSelChan.Checked)
            {
                cbRCh11.Checked = true;
                cbRCh12.Checked = true;
                cbRCh13.Checked = true;
                cbRCh14.Checked = true;
                cbRCh15.Checked = true;
                cbRCh16.Checked = true;
                cbRCh17.Checked = true;
                cbRCh18.Checked = true;
                cbRCh19.Checked = true;
                cbRCh20.Checked = true;
                cbRCh21.Checked = true;
                cbRCh22.Checked = true;
                cbRCh23.Checked = true;
                cbRCh24.Checked = true;
                cbRCh25.Checked = true;
                cbRCh26.Checked = true;
            }
            else
            
            {
                cbRCh11.Checked = false;
                cbRCh12.Checked = false;
                cbRCh13.Checked = false;
                cbRCh14.Checked = false;
                cbRCh15.Checked = false;
                cbRCh16.Checked = false;
                cbRCh17.Checked = false;
                cbRCh18.Checked = false;
                cbRCh19.Checked = false;
                cbRCh20.Checked = false;
                cbRCh21.Checked = false;
                cbRCh22.Checked = false;
                cbRCh23.Checked = false;
                cbRCh24.Checked = false;
                cbRCh25.Checked = false;
                cbRCh26.Checked = false;
            }
        }

        /// <summary>
        /// Each advanced field below has four handlers: TextChanged and KeyDown go to the generic
        /// helpers, and Leave and MouseHover both receive the same register number.
        /// </summary>
        private void tbJPPh1_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        /// <summary>
        /// Passes register number 17 and a display label to GenericTextBox_Leave_Adv. The hover
        /// handler below uses the same 17, so the two numbers must change together if this box is
        /// moved to another register.
        /// </summary>
        private void tbJPPh1_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 17, "Join Period Ph 1");
        }

        /// <summary>
        /// The register number here must match the one passed in the Leave handler above.
        /// </summary>
        private void tbJPPh1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 17);
        }

        private void tbJPPh1_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        private void tbJPPh2_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 18 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbJPPh2_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 18, "Join Period Ph 2");
        }

        private void tbJPPh2_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 18);
        }

        private void tbJPPh2_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbJRPh1_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 19 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbJRPh1_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 19, "Join Retries Ph 1");
        }

        private void tbJRPh1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 19);
        }

        private void tbJRPh1_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbJitterPh1_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 20 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbJitterPh1_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 20, "Jitter Ph 1");
        }

        private void tbJitterPh1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 20);
        }

        private void tbJitterPh1_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbJitterPh2_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 21 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbJitterPh2_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 21, "Jitter Ph 2");
        }

        private void tbJitterPh2_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 21);
        }

        private void tbJitterPh2_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        /// <summary>
        /// ItemCheck fires before the check state changes. At this point GetItemCheckState still
        /// returns the other item's current state, and e.NewValue holds the pending state of this
        /// item. Setting e.NewValue back to Checked cancels the uncheck. Only items 1 and 2 are
        /// linked. Example: item 2 is unchecked and the user unchecks item 1; the message appears
        /// and item 1 stays checked. Item 0 and any other items are never constrained.
        /// </summary>
        private void checkedListBoxRejType_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int curItemIndex = e.Index;

            if (curItemIndex == 1 && e.NewValue != CheckState.Checked && checkedListBoxRejType.GetItemCheckState(2) == CheckState.Unchecked)
            {
                MessageBox.Show("Secure and Unsecure can not be set to 0 at the same time!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.NewValue = CheckState.Checked;
            }
            // This mirrors the test above with the indices swapped, so whichever of the two items
            // would become the second unchecked one is forced back to checked.
            if (curItemIndex == 2 && e.NewValue != CheckState.Checked && checkedListBoxRejType.GetItemCheckState(1) == CheckState.Unchecked)
            {
                MessageBox.Show("Secure and Unsecure can not be set to 0 at the same time!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.NewValue = CheckState.Checked;
            }
        }

        private void tbRejInt_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 88 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbRejInt_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 88, "Rejoin Interval");
        }

        private void tbRejInt_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 88);
        }

        private void tbRejInt_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbMxRejInt_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 89 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbMxRejInt_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 89, "Max Rejoin Interval");
        }

        private void tbMxRejInt_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 89);
        }

        private void tbMxRejInt_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbMxRehRetPh1_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 90 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbMxRehRetPh1_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 90, "Max Rejoin Retries Ph 1");
        }

        private void tbMxRehRetPh1_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 90);
        }

        private void tbMxRehRetPh1_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbSecRejRet_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 91 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbSecRejRet_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 91, "Secure Rejoin Retries");
        }

        private void tbSecRejRet_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 91);
        }

        private void tbSecRejRet_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbRejRet_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 92 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbRejRet_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 92, "Rejoin Retries");
        }

        private void tbRejRet_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 92);
        }

        private void tbRejRet_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbSleepingTimeAdv_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// 86 is written in decimal here; it is the same value as the 0x56 that tbSleepingTime
        /// passes to the non-advanced helpers further down.
        /// </summary>
        private void tbSleepingTimeAdv_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 86, "Sleeping Time");
        }

        private void tbSleepingTimeAdv_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 86);
        }

        private void tbSleepingTimeAdv_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbEPFrWinSzAdv_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 205 is shared by this Leave handler and the MouseMove handler below.
        /// </summary>
        private void tbEPFrWinSzAdv_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 205, "Fragmentation Window EP");
        }

        /// <summary>
        /// This box shows its tip from MouseMove rather than MouseHover, so the helper runs on
        /// every pointer movement over the box instead of once per hover.
        /// </summary>
        private void tbEPFrWinSzAdv_MouseMove(object sender, MouseEventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 205);
        }

        private void tbEPFrWinSzAdv_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbNonMembRad_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 198 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbNonMembRad_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 198, "Non Member Radius");
        }

        private void tbNonMembRad_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 198);
        }

        private void tbNonMembRad_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbEDBindTimout_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Register 208 is shared by this Leave handler and the hover handler below.
        /// </summary>
        private void tbEDBindTimout_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave_Adv((TextBox)sender, 208, "End Device Binding Timeout");
        }

        private void tbEDBindTimout_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHoverAdv(((TextBox)sender), 208);
        }

        private void tbEDBindTimout_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        /// <summary>
        /// Applies only the registers that InitEmptyFrgWnAdv places in the list, filled from the
        /// GUI. An empty endpoint box stops the handler before the form is disabled, so nothing is
        /// sent.
        /// </summary>
        private void bApplyFrgWnAdv_Click(object sender, EventArgs e)
        {
            if (tbFrWinEPAdv.Text == "")
            {
                MessageBox.Show("Please, fill End Point value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            PleaseWait pWait = new PleaseWait();
            List<ZigBeeRegister> listOfReg = new List<ZigBeeRegister>();
            InitEmptyFrgWnAdv(ref listOfReg);

            // The one-second sleep and the register calls run on the UI thread. The form stays
            // disabled until the end of the handler, so the user cannot start a second operation
            // while frames are in flight.
            this.Enabled = false;
            pWait.Show();
            Thread.Sleep(1000);

            // The handler is attached before any register traffic so that replies reach it.
            // Removing a new delegate built from the same method and instance detaches this one,
            // because delegates compare equal by target and method.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            GUI_ReadValues(ref listOfReg);
            int ret = ApplyAllRegisters(listOfReg);
            // As elsewhere in this file, EnableClose is set to true just before Close is called on
            // the wait window.
            pWait.EnableClose = true;
            pWait.Close();
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
            // Only -1 counts as failure; any other return value is reported as success.
            if (ret == -1)
                MessageBox.Show("Fragmentation Window\rCheck parameters Values!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else MessageBox.Show("Setting Fragmentation Window", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// Reads the fragmentation-window registers into a fresh list. The fields are loaded only
        /// on success, and only after the user dismisses the success message. The serial handler is
        /// detached in both branches.
        /// </summary>
        private void bReadFrgWnAdv_Click(object sender, EventArgs e)
        {
            PleaseWait pWait = new PleaseWait();
            this.Enabled = false;
            pWait.Show();
            Thread.Sleep(1000);
            List<ZigBeeRegister> listOfReg = new List<ZigBeeRegister>();
            InitEmptyFrgWnAdv(ref listOfReg);
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            int ret = ReadFrgWnAdvRegister(ref listOfReg);
            pWait.EnableClose = true;
            pWait.Close();
            if (ret == -1)
            {
                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                MessageBox.Show("Setting Fragmentation Window\rCheck parameter value!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                MessageBox.Show("Read Fragmentation Window", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                GUI_LoadValues(listOfReg);
                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
            }
            this.Enabled = true;
            this.Activate();
        }

        private void tbInClCnt_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        private void tbInClCnt_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        /// <summary>
        /// The local variable hides the field of the same name, so from here on it refers to the
        /// sender. Both counts are parsed as hex, and their sum may not exceed 18 (0x12). The out
        /// count is parsed before the grid is cleared, so bad text in the out box throws before
        /// anything changes. Example: in "0A" and out "09" give 10 + 9 = 19, which is over 18, so
        /// the message appears and the box is reset to "00" with the grid left empty.
        /// </summary>
        private void tbInClCnt_Leave(object sender, EventArgs e)
        {
            try
            {
                TextBox tbInClCnt = (TextBox)sender;

                int iCount = 0, iOutCount = 0;

                if (tbOutClCnt.Text != "")
                    iOutCount = Convert.ToInt32(tbOutClCnt.Text, 16);

                dgInClList.Rows.Clear();
                if (tbInClCnt.Text == "")
                    return;
                iCount = Convert.ToInt32(tbInClCnt.Text, 16);
                if (iCount > 0 && (iCount + iOutCount) <= 18)
                    dgInClList.Rows.Add(iCount);
                else if ((iCount + iOutCount) > 18)
                {
                    MessageBox.Show("(In Cluster Count + Out Cluster Count) out of range (0x0-0x12)!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tbInClCnt.Text = "00";
                }
            }
            catch (Exception) { }
        }

        private void tbOutClCnt_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Mirrors tbInClCnt_Leave for the out list: the other count is parsed first, then the grid
        /// is cleared and rebuilt with one row per cluster, or the box is reset to "00" when the
        /// sum exceeds 18.
        /// </summary>
        private void tbOutClCnt_Leave(object sender, EventArgs e)
        {
            try
            {
                TextBox tbOutClCnt = (TextBox)sender;

                int iCount = 0, iInCount = 0;

                if (tbInClCnt.Text != "")
                    iInCount = Convert.ToInt32(tbInClCnt.Text, 16);

                dgOutClList.Rows.Clear();
                if (tbOutClCnt.Text == "")
                    return;
                iCount = Convert.ToInt32(tbOutClCnt.Text, 16);
                if (iCount > 0 && (iInCount + iCount) <= 18)
                    dgOutClList.Rows.Add(iCount);
                else if ((iInCount + iCount) > 18)
                {
                    MessageBox.Show("(Out Cluster Count + In Cluster Count) out of range (0x0-0x12)!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tbOutClCnt.Text = "00";
                }
            }
            catch (Exception) { }
        }

        private void tbOutClCnt_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        /// <summary>
        /// RowIndex is -1 for header cells, so only real rows are validated.
        /// </summary>
        private void dgInClList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int curindex = e.RowIndex;
            if (curindex >= 0)
                GenericCellValueChanged(dgInClList.Rows[curindex]);
        }

        /// <summary>
        /// Accepts only hex digits in the first cell, checked against an upper-cased copy. The cell
        /// itself keeps the user's case, so "1a" passes and stays "1a". At the first bad character
        /// (for example "1G") the cell is blanked and the message is chosen by whether the grid's
        /// name contains "In". Blanking the cell raises CellValueChanged again, and that second
        /// call returns at the empty-string test.
        /// </summary>
        private void GenericCellValueChanged(DataGridViewRow pRow)
        {
            try
            {
                char[] digits = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };

                List<char> digitList = new List<char>(digits);

                // Empty cells are accepted here; bSmpDescrApply_Click rejects empty rows later.
                if (pRow.Cells[0].Value == null)
                    return;

                if (pRow.Cells[0].Value.ToString() == "")
                    return;

                string s = pRow.Cells[0].Value.ToString().ToUpper();
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    if (!digitList.Contains(c))
                    {
                        pRow.Cells[0].Value = "";

                        if ((pRow.DataGridView.Name.Contains("In")))
                            MessageBox.Show("In Cluster List invalid value", "Simple Descriptor ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("Out Cluster List invalid value", "Simple Descriptor ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
            catch (Exception) { }
        }

        private void dgOutClList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int curindex = e.RowIndex;
            if (curindex >= 0)
                GenericCellValueChanged(dgOutClList.Rows[curindex]);
        }

        private void tbEPSmpDescr_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Allows endpoint values from 0x00 to 0xF0. Note that the helper takes the maximum before
        /// the minimum.
        /// </summary>
        private void tbEPSmpDescr_Leave(object sender, EventArgs e)
        {
            GenericTextBoxLeave((TextBox)sender, 0xF0, 0x00);
        }

        /// <summary>
        /// Parses the text as hex and, when it falls outside [iMin, iMax], replaces it with as many
        /// zeros as MaxLength allows. Example: with MaxLength 2, range 0x00 to 0xF0 and text "F5",
        /// 0xF5 is 245, which is above 240, so the box becomes "00". Text that is not hex throws,
        /// the exception is swallowed, and the text stays as typed. Each += raises TextChanged
        /// once.
        /// </summary>
        private void GenericTextBoxLeave(TextBox pTb, int iMax, int iMin)
        {
            try
            {
                if (pTb.Text == "")
                    return;
                int curVal;
                curVal = Convert.ToInt32(pTb.Text, 16);
                if ((curVal < iMin) || (curVal > iMax))
                {
                    MessageBox.Show("Value out of Range", "EP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    pTb.Text = "";
                    for (int i = 0; i < pTb.MaxLength; i++)
                        pTb.Text += "0";
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The tip text is fixed here; ttHelp shows it for 1000 ms.
        /// </summary>
        private void tbEPSmpDescr_MouseHover(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string tSug = "Insert a value from 0x00 to 0xF0 ";
            ttHelp.Show(tSug, tb, 1000);
        }

        private void tbEPSmpDescr_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbProfID_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        private void tbProfID_Leave(object sender, EventArgs e)
        {
            // The full 16-bit range is allowed, the same limits as for Device ID.
            GenericTextBoxLeave((TextBox)sender, 0xFFFF, 0x0000);
        }

        private void tbProfID_MouseHover(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string tSug = "Insert a value from 0x0000 to 0xFFFF ";
            ttHelp.Show(tSug, tb, 1000);
        }

        private void tbProfID_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbDevID_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        private void tbDevID_Leave(object sender, EventArgs e)
        {
            GenericTextBoxLeave((TextBox)sender, 0xFFFF, 0x0000);
        }

        private void tbDevID_MouseHover(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string tSug = "Insert a value from 0x0000 to 0xFFFF ";
            ttHelp.Show(tSug, tb, 1000);
        }

        private void tbDevID_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbDevVer_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        private void tbDevVer_Leave(object sender, EventArgs e)
        {
            GenericTextBoxLeave((TextBox)sender, 0xFFFF, 0x0000);
        }

        private void tbDevVer_MouseHover(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string tSug = "Insert a value from 0x00 to 0xFF ";
            ttHelp.Show(tSug, tb, 1000);
        }

        private void tbDevVer_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        /// <summary>
        /// Before sending, all six boxes must be non-empty. When a count is above zero, every row
        /// of the matching grid must have a value in its first cell; a null cell stops the apply
        /// with a message.
        /// </summary>
        private void bSmpDescrApply_Click(object sender, EventArgs e)
        {

            if (tbEPSmpDescr.Text == "" || tbProfID.Text == "" || tbDevID.Text == "" ||
                tbDevVer.Text == "" || tbInClCnt.Text == "" || tbOutClCnt.Text == "")
            {
                MessageBox.Show("Field Empty!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The counts are parsed as hex, matching how the Leave handlers built the grids.
            int iInNumber = Convert.ToInt32(tbInClCnt.Text, 16);
            if (iInNumber > 0)
            {
                foreach (DataGridViewRow row in dgInClList.Rows)
                    if (row.Cells[0].Value == null || row.Cells[0].Value == (object)"")
                    {
                        MessageBox.Show("Some In Cluster List Empty!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
            }

            int iOutNumber = Convert.ToInt32(tbOutClCnt.Text, 16);
            if (iOutNumber > 0)
            {
                foreach (DataGridViewRow row in dgOutClList.Rows)
                    if (row.Cells[0].Value == null || row.Cells[0].Value == (object)"")
                    {
                        MessageBox.Show("Some Out Cluster List Empty!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
            }

            PleaseWait pWait = new PleaseWait();
            List<ZigBeeRegister> listOfReg = new List<ZigBeeRegister>();
            // InitEmptySmpDescr chooses which registers go into the list, and GUI_ReadValues then
            // fills them from the fields.
            InitEmptySmpDescr(ref listOfReg);

            this.Enabled = false;
            pWait.Show();
            Thread.Sleep(1000);

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            GUI_ReadValues(ref listOfReg);
            int ret = ApplySimpleDescrReg(listOfReg);
            pWait.EnableClose = true;
            pWait.Close();
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            // Unlike the register applies, success here means exactly 0. Any other value is shown
            // through MappingZDPError; for example 0x82 shows "ZDP_INVALID_EP", and -1 shows
            // "UNDEFINED".
            if (ret != 0)
                MessageBox.Show("Setting Simple Descriptor:\r" + "\r Error = " + MappingZDPError(ret), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else MessageBox.Show("Setting Simple Descriptor: " + "\r\rSuccess", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// Only the endpoint is needed to read. A nonzero result shows the mapped error and then
        /// resets every descriptor field and grid.
        /// </summary>
        private void bSmpDescrRead_Click(object sender, EventArgs e)
        {
            if (tbEPSmpDescr.Text == "")
            {
                MessageBox.Show("Please, fill EP field!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            PleaseWait pWait = new PleaseWait();

            this.Enabled = false;
            pWait.Show();
            Thread.Sleep(1000);
            List<ZigBeeRegister> listOfReg = new List<ZigBeeRegister>();
            InitEmptySmpDescr(ref listOfReg);
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            int ret = ReadSimpleDecriptor(ref listOfReg);
            pWait.EnableClose = true;
            pWait.Close();
            if (ret != 0)
            {
                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                MessageBox.Show("Reading Simple Descriptor:\r" + "\rError = " + MappingZDPError(ret), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ResetSimplDescrFields();
            }
            else
            {
                MessageBox.Show("Read Simple Descriptor:" + "\r\rSuccess", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                GUI_LoadValues(listOfReg);
                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
            }
            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// Maps 0x80 to 0x8F, except 0x87, to names; 0x87 and every value outside that span give
        /// "UNDEFINED".
        /// </summary>
        private string MappingZDPError(int err)
        {
            int iMap = err;
            string cMap = "UNDEFINED";
            switch (iMap)
            {
                case 0x80: cMap = "ZDP_INV_REQUESTTYPE"; break;
                case 0x81: cMap = "ZDP_DEVICE_NOT_FOUND"; break;
                case 0x82: cMap = "ZDP_INVALID_EP"; break;
                case 0x83: cMap = "ZDP_NOT_ACTIVE"; break;
                case 0x84: cMap = "ZDP_NOT_SUPPORTED"; break;
                case 0x85: cMap = "ZDP_TIMEOUT"; break;
                case 0x86: cMap = "ZDP_NO_MATCH"; break;
                case 0x88: cMap = "ZDP_NO_ENTRY"; break;
                case 0x89: cMap = "ZDP_NO_DESCRIPTOR"; break;
                case 0x8A: cMap = "ZDP_INSUFFICIENT_SPACE"; break;
                case 0x8B: cMap = "ZDP_NOT_PERMITTED"; break;
                case 0x8C: cMap = "ZDP_TABLE_FULL"; break;
                case 0x8D: cMap = "ZDP_NO_BOUND_DEVICE"; break;
                case 0x8E: cMap = "ZDP_NO_SHORT_ADDRESS"; break;
                case 0x8F: cMap = "ZDP_NO_ACK"; break;
                default: cMap = "UNDEFINED"; break;
            }
            return cMap;
        }

        /// <summary>
        /// Each box gets a zero string of its hex width, and each assignment raises TextChanged.
        /// Setting the counts to "00" does not run their Leave handlers, so both grids are cleared
        /// explicitly.
        /// </summary>
        private void ResetSimplDescrFields()
        {
            tbEPSmpDescr.Text = "00";
            tbProfID.Text = "0000";
            tbDevID.Text = "0000";
            tbDevVer.Text = "00";
            tbInClCnt.Text = "00";
            tbOutClCnt.Text = "00";
            dgInClList.Rows.Clear();
            dgOutClList.Rows.Clear();
        }

        private void bSmpDescrClear_Click(object sender, EventArgs e)
        {
            ResetSimplDescrFields();
        }

        private void bSmpDescrClear_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Clear the Simple Descriptor fields in the GUI");
        }

        private void bSmpDescrApply_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Apply the Simple Descriptor");
        }

        private void bSmpDescrRead_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Read the Simple Descriptor");
        }

        /// <summary>
        /// Uses the same ApplyAllRegisters as the fragmentation apply; only the list that
        /// InitEmptyApplyAll builds decides which registers are written.
        /// </summary>
        private void bApply_Click(object sender, EventArgs e)
        {
            PleaseWait pWait = new PleaseWait();
            List<ZigBeeRegister> listOfReg = new List<ZigBeeRegister>();
            InitEmptyApplyAll(ref listOfReg);

            this.Enabled = false;
            pWait.Show();
            Thread.Sleep(1000);

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            GUI_ReadValues(ref listOfReg);
            int ret = ApplyAllRegisters(listOfReg);
            pWait.EnableClose = true;
            pWait.Close();
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            if (ret == -1)
                MessageBox.Show("Unexpected Error on ZigBee communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Registers setting completed", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.Enabled = true;
            this.Activate();
        }

        private void bApply_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Applies the current configuration to the module connected to the serial port");
        }

        private void bReadAll_Click(object sender, EventArgs e)
        {
            // InitiEmptyReadAll sets which registers are requested, and ReadAllRegisters fills the
            // same list by reference.
            PleaseWait pWait = new PleaseWait();
            this.Enabled = false;
            pWait.Show();
            Thread.Sleep(1000);
            List<ZigBeeRegister> listOfReg = new List<ZigBeeRegister>();
            InitiEmptyReadAll(ref listOfReg);
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            // ReadAllRegisters returns -1 when some register did not answer. The values are
            // shown only when all did.
            int ret = ReadAllRegisters(ref listOfReg);
            pWait.EnableClose = true;
            pWait.Close();
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
            if (ret == -1)
            {
                MessageBox.Show("Unexpected Error on ZigBee communication", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Refresh Values Terminated", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                GUI_LoadValues(listOfReg);
            }
            this.Enabled = true;
            this.Activate();
        }

        private void bReadAll_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Reads the configuration of the module connected to the serial port");
        }

        /// <summary>
        /// FileName is cleared before ShowDialog, so a cancelled dialog leaves it empty and the
        /// method returns; the dialog result itself is not checked. The saved list comes from
        /// InitEmptyRegisterList, not from the Apply or Read lists.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            sfdConfiguration.FileName = "";
            sfdConfiguration.ShowDialog();

            if (sfdConfiguration.FileName == "")
            {
                return;
            }

            List<ZigBeeRegister> listOfReg = new List<ZigBeeRegister>();
            InitEmptyRegisterList(ref listOfReg);

            // Values are read from the GUI after the dialog, so the file holds what the fields
            // hold at this point.
            GUI_ReadValues(ref listOfReg);
            ZigBeeConfigurationFileWriter writer = new ZigBeeConfigurationFileWriter(sfdConfiguration.FileName);
            // A return of -1 from WriteConfigurations is the only failure reported.
            if (writer.WriteConfigurations(listOfReg) == -1)
                MessageBox.Show("Configuration Saving", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Configuration Saved", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Activate();
        }

        private void bSave_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Saves the configuration shown into a file");
        }

        /// <summary>
        /// Uses the same empty-FileName test to detect a cancelled dialog. A readable file only
        /// updates the fields; nothing is sent to the serial port here.
        /// </summary>
        private void bLoad_Click(object sender, EventArgs e)
        {
            List<ZigBeeRegister> listOfReg = new List<ZigBeeRegister>();

            openFileLoad.FileName = "";
            openFileLoad.ShowDialog();

            if (openFileLoad.FileName == "")
            {
                return;
            }

            ZigBeeConfigurationFileReader reader = new ZigBeeConfigurationFileReader(openFileLoad.FileName);

            // ReadConfigurations fills listOfReg by reference; on -1 the fields are left
            // unchanged.
            if (reader.ReadConfigurations(ref listOfReg) == -1)
            {
                MessageBox.Show("Bad Configuration file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Configuration Loaded", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                GUI_LoadValues(listOfReg);
            }
            this.Activate();
        }

        private void bLoad_MouseHover(object sender, EventArgs e)
        {
            GenericButton_MouseHover((Button)sender, "Loads a configuration file into the fields (Apply Values writes it)");
        }

        /// <summary>
        /// Sends the reset, shows the module's answer, tells the main window (which drops the
        /// link) and closes. The code fixes no reset code: command 0x10 with parameter 0x00 for
        /// the soft reset and 0x01 for the hard one (factory values), answered by 0x11 and a
        /// status.
        /// </summary>
        private void SendReset(byte pType, string pName)
        {
            // pType is the only variable byte; the frame is passed to SendDataZigBee together with
            // the _bIsCKSEnabled flag.
            byte[] vals = new byte[3] { 0x02, 0x10, pType };

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            _smSerial.SendDataZigBee(vals, _bIsCKSEnabled);
            // The consumed object is cast to the ZigBee frame arguments, and a null result is
            // treated as no reply within 2500 ms.
            Common.EventArguments.SerialFrameReceivedZigBee args = (Common.EventArguments.SerialFrameReceivedZigBee)cwqQueue.Consume(2500);
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            // The message box also lets the main window show the frames before it stops its
            // console thread.
            if (args == null || args.CommandType != 0x11 || args.Status != (byte)Status.ZSUCCESS)
                MessageBox.Show("The module does not respond", pName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(pName + " Command Sent", pName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // ResetSent is raised and the form closes whatever the outcome, including when the
            // module did not answer.
            ResetSent(this, EventArgs.Empty);
            this.Close();
        }

        /// <summary>
        /// Both reset buttons end in SendReset, so either one closes the wizard.
        /// </summary>
        private void bSoftReset_Click(object sender, EventArgs e)
        {
            SendReset(0x00, "Soft Reset");
        }

        private void bHardReset_Click(object sender, EventArgs e)
        {
            SendReset(0x01, "Hard Reset");
        }

        /// <summary>
        /// Asks the module to start (or join) the network and shows the status of the reply.
        /// The code fixes no command: 0x16 without parameters, answered by 0x17 with a status.
        /// </summary>
        private void bStartNet_Click(object sender, EventArgs e)
        {
            // Unlike SendReset, this handler does not close the form.
            byte[] vals = new byte[2] { 0x01, 0x16 };

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            _smSerial.SendDataZigBee(vals, _bIsCKSEnabled);

            // A null first result triggers one more wait, so the handler can block the UI for up
            // to about five seconds. A frame that does arrive but is not 0x17 is not retried; it
            // is reported together with its status byte.
            Common.EventArguments.SerialFrameReceivedZigBee args = (Common.EventArguments.SerialFrameReceivedZigBee)cwqQueue.Consume(2500);
            if (args == null)
                args = (Common.EventArguments.SerialFrameReceivedZigBee)cwqQueue.Consume(2500);
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            // Three outcomes: no frame at all, a frame with the wrong command or a non-success
            // status (shown as two hex digits), or success.
            if (args == null)
                MessageBox.Show("The module does not respond", "Start Network", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (args.CommandType != 0x17 || args.Status != (byte)Status.ZSUCCESS)
                MessageBox.Show("Start Network\rError = 0x" + args.Status.ToString("X2"), "Start Network", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Network started", "Start Network", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.Activate();
        }

        /// <summary>
        /// The link key, network key, extended PAN ID and trust-center boxes get only the generic
        /// text and key helpers, with no Leave range check in this file.
        /// </summary>
        private void tbLnkKeyIEEE_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbLnkKeyIEEE_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        private void tbNwkKey_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbNwkKey_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        private void tbExtPanId_TextChanged(object sender, EventArgs e)
        {
            GenericTextChanged((TextBox)sender);
        }

        private void tbExtPanId_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        private void tbTrustCenter_KeyDown(object sender, KeyEventArgs e)
        {
            GenericKeyDown(e);
        }

        /// <summary>
        /// Passes register 0x02 and the string "1" to GenericTextBox_TextChanged. The Leave and
        /// hover handlers below use the same register number.
        /// </summary>
        private void tbPowerAtten_TextChanged(object sender, EventArgs e)
        {
            GenericTextBox_TextChanged((TextBox)sender, 0x02, "1");
        }

        private void tbPowerAtten_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave((TextBox)sender, 0x02, "Output Power Attenuation");
        }

        private void tbPowerAtten_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 0x02);
        }

        private void tbInterFrameDelay_TextChanged(object sender, EventArgs e)
        {
            // Register 0xC9 with the string "100"; the Leave and hover handlers below use the same
            // register.
            GenericTextBox_TextChanged((TextBox)sender, 0xC9, "100");
        }

        private void tbInterFrameDelay_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave((TextBox)sender, 0xC9, "Fragmentation Inter Frame Delay");
        }

        private void tbInterFrameDelay_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 0xC9);
        }

        private void tbSleepingTime_TextChanged(object sender, EventArgs e)
        {
            // Register 0x56 with the string "3"; the Leave and hover handlers below use the same
            // register.
            GenericTextBox_TextChanged((TextBox)sender, 0x56, "3");
        }

        private void tbSleepingTime_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave((TextBox)sender, 0x56, "Sleeping Time");
        }

        private void tbSleepingTime_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 0x56);
        }

        private void cbIsAssociated_CheckedChanged(object sender, EventArgs e)
        {
            // The trust center can be written only to an associated module.
            gbTrustCenter.Enabled = cbIsAssociated.Checked;
        }

        private void cbStbPin_CheckedChanged(object sender, EventArgs e)
        {
            // With the stand-by pin the sleeping time is not used (it is sent as 0xFF).
            tbSleepingTime.Enabled = !cbStbPin.Checked;
        }

        /// <summary>
        /// Both security radios set the groups from rbSecurityEn.Checked, so whichever radio fires,
        /// the result matches the current selection. Changing the groups' Enabled property raises
        /// their EnabledChanged handlers below, which then recompute the inner key boxes.
        /// </summary>
        private void rbSecurityEn_CheckedChanged(object sender, EventArgs e)
        {
            gbPreconfNwkKey.Enabled = rbSecurityEn.Checked;
            gbPreconfLnkKey.Enabled = rbSecurityEn.Checked;
        }

        private void rbSecurityDis_CheckedChanged(object sender, EventArgs e)
        {
            gbPreconfNwkKey.Enabled = rbSecurityEn.Checked;
            gbPreconfLnkKey.Enabled = rbSecurityEn.Checked;
        }

        /// <summary>
        /// The inner box is enabled only when its outer group is enabled and the matching radio is
        /// on. Example: security enabled with the link key radio off leaves gbLnkKeyIEEE disabled.
        /// The same formula appears in all three link-key handlers, so they agree whichever event
        /// fires.
        /// </summary>
        private void gbPreconfLnkKey_EnabledChanged(object sender, EventArgs e)
        {
            gbLnkKeyIEEE.Enabled = gbPreconfLnkKey.Enabled && rbLnkKeyEn.Checked;
        }

        private void rbLnkKeyEn_CheckedChanged(object sender, EventArgs e)
        {
            gbLnkKeyIEEE.Enabled = gbPreconfLnkKey.Enabled && rbLnkKeyEn.Checked;
        }

        private void rbLnkKeyDis_CheckedChanged(object sender, EventArgs e)
        {
            gbLnkKeyIEEE.Enabled = gbPreconfLnkKey.Enabled && rbLnkKeyEn.Checked;
        }

        /// <summary>
        /// The same rule as for the link key: gbNwkKey needs both an enabled outer group and
        /// rbNwkKeyEn checked. The formula is repeated in all three network-key handlers.
        /// </summary>
        private void gbPreconfNwkKey_EnabledChanged(object sender, EventArgs e)
        {
            gbNwkKey.Enabled = gbPreconfNwkKey.Enabled && rbNwkKeyEn.Checked;
        }

        private void rbNwkKeyEn_CheckedChanged(object sender, EventArgs e)
        {
            gbNwkKey.Enabled = gbPreconfNwkKey.Enabled && rbNwkKeyEn.Checked;
        }

        private void rbNwkKeyDis_CheckedChanged(object sender, EventArgs e)
        {
            gbNwkKey.Enabled = gbPreconfNwkKey.Enabled && rbNwkKeyEn.Checked;
        }
    }
}
