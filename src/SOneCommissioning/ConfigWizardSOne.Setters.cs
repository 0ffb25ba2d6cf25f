/*
 * Copies configuration values, each passed in as text, into the controls of the commissioning
 * wizard form. Enumerated settings go through a switch on the exact text and check one radio
 * button or pick one combo box entry. Numeric settings pass a range test before the text is
 * written to a text box, and bit masks are split across checkboxes or checklist items. Most
 * rejected values show an error box and leave the control as it was, while text that
 * System.Convert cannot parse raises an exception to the caller instead. GUI_SetRadioBaudRate
 * reads _mHzType and GUI_SetTypeOfLowPower reads the item count of cklbTypeLowPw, so both must be
 * set up before those methods run.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace SOneCommissioning
{
	public partial class ConfigWizardSOne : System.Windows.Forms.Form
	{
        /// <summary>
        /// Maps the device's radio speed code to a radio button. Codes 0 and 2 are rejected when
        /// _mHzType is "GD", so only 1 and 3 to 6 are accepted for that type. The existing
        /// selection is left unchanged whenever a message is shown.
        /// </summary>
        private void GUI_SetRadioBaudRate(string pVal)
        {
            // The case labels match the whole string exactly, so "01", " 1" or "1 " fall to the
            // default branch. A null pVal also reaches default because it matches no label. The
            // same holds for every switch-based setter below.
            switch (pVal)
            {
                case "0":
                    {
                        // _mHzType is read at the moment of the call, so it must already hold the
                        // device type. Any other value, null included, lets code 0 select rb48Kb.
                        if (_mHzType == "GD")
                        {
                            MessageBox.Show("Value out of Range", "Radio Baud rate", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                           // Assigning Checked raises the button's CheckedChanged event when the
                           // value actually changes, so any handler wired to it runs inside this
                           // call, before the method returns.
                           rb48Kb.Checked = true;
                        }
                    }
                    break;
                case "1":
                    {
                        // Codes 1 and 3 to 6 do not consult _mHzType and are accepted for every
                        // device type.
                        rb96Kb.Checked = true;
                    }
                    break;
                case "2":
                    {
                        // Code 2 follows the same _mHzType rule as code 0, so with "GD" neither
                        // rb48Kb nor rb192Kb can be chosen from device data.
                        if (_mHzType == "GD")
                        {
                            MessageBox.Show("Value out of Range", "Radio Baud rate", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            rb192Kb.Checked = true;
                        }
                    }
                    break;
                case "3":
                    {
                        rb384Kb.Checked = true;
                    }
                    break;
                case "4":
                    {
                        // Code 4 selects one button that stands for both speeds in its name.
                        rb1152and576Kb.Checked = true;
                    }
                    break;
                case "5":
                    {
                        rb12Kb.Checked = true;
                    }
                    break;
                case "6":
                    {
                        rb24Kb.Checked = true;
                    }
                    break;
                default:
                    {
                        // Reached for codes 7 and above, for negative codes, and for empty or
                        // non-numeric text.
                        MessageBox.Show("Value out of Range", "Radio Baud rate", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Power codes 13, 21 and 22 have no matching button and fall into the out-of-range
        /// message. The accepted codes are 0 to 12, 14 to 20, and 23.
        /// </summary>
        private void GUI_SetOutputPower(string pVal)
        {
            // The button name carries the same number as the code, so code "7" checks rbdbm7. No
            // arithmetic is done, and each accepted code needs its own case label.
            switch (pVal)
            {
                case "0":
                    {
                        // Nothing here unchecks the previously selected power button, so clearing
                        // it depends on the radio buttons sharing one container.
                        rbdbm0.Checked = true;
                    }
                    break;
                case "1":
                    {
                        rbdbm1.Checked = true;
                    }
                    break;
                case "2":
                    {
                        rbdbm2.Checked = true;
                    }
                    break;
                case "3":
                    {
                        rbdbm3.Checked = true;
                    }
                    break;
                case "4":
                    {
                        rbdbm4.Checked = true;
                    }
                    break;
                case "5":
                    {
                        rbdbm5.Checked = true;
                    }
                    break;
                case "6":
                    {
                        rbdbm6.Checked = true;
                    }
                    break;
                case "7":
                    {
                        rbdbm7.Checked = true;
                    }
                    break;
                case "8":
                    {
                        rbdbm8.Checked = true;
                    }
                    break;
                case "9":
                    {
                        rbdbm9.Checked = true;
                    }
                    break;
                case "10":
                    {
                        rbdbm10.Checked = true;
                    }
                    break;
                case "11":
                    {
                        rbdbm11.Checked = true;
                    }
                    break;
                case "12":
                    {
                        rbdbm12.Checked = true;
                    }
                    break;
                // With no label for 13, "13" goes to the default branch, and the next accepted
                // code after 12 is 14.
                case "14":
                    {
                        rbdbm14.Checked = true;
                    }
                    break;
                case "15":
                    {
                        rbdbm15.Checked = true;
                    }
                    break;
                case "16":
                    {
                        rbdbm16.Checked = true;
                    }
                    break;
                case "17":
                    {
                        rbdbm17.Checked = true;
                    }
                    break;
                case "18":
                    {
                        rbdbm18.Checked = true;
                    }
                    break;
                case "19":
                    {
                        rbdbm19.Checked = true;
                    }
                    break;
                case "20":
                    {
                        rbdbm20.Checked = true;
                    }
                    break;
                // Code 23 is the highest label, so 24 and above also reach the default branch.
                case "23":
                    {
                        rbdbm23.Checked = true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "Output Power", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sub band codes are sparse. Only 0, 1, 2, 6, 8, 10, 11 and 12 are accepted.
        /// </summary>
        private void GUI_SetFrequencySubBand(string pVal)
        {
            // The band buttons are named differently from the codes, so the mapping must be read
            // case by case: 0 rbBandg1f, 1 rbBandAUS, 2 rbBandg2, 6 rbBandg3, 8 rbBandg4, 10
            // rbBandg, 11 rbBand915 and 12 rbBand866.
            switch (pVal)
            {
                case "0":
                    {
                        rbBandg1f.Checked = true;
                    }
                    break;
                case "1":
                    {
                        rbBandAUS.Checked = true;
                    }
                    break;
                case "2":
                    {
                        rbBandg2.Checked = true;
                    }
                    break;
                case "6":
                    {
                        rbBandg3.Checked = true;
                    }
                    break;
                case "8":
                    {
                        // If rbBandg4_CheckedChanged is also attached to the button's
                        // CheckedChanged event, it runs twice when the button was previously
                        // unchecked: once from this assignment and once from the direct call. Its
                        // work must therefore give the same result when repeated.
                        rbBandg4.Checked = true;
                        // The CheckedChanged handler is called directly as well as setting
                        // Checked. If the button was already checked, setting Checked raises no
                        // event, and the handler must still run. The null event arguments mean the
                        // handler must not read them.
                        rbBandg4_CheckedChanged(rbBandg4, null);
                    }
                    break;
                case "10":
                    {
                        // As with code 8, rbBandg_CheckedChanged can run twice here when the
                        // button changes state, once through the event and once through the direct
                        // call.
                        rbBandg.Checked = true;
                        // Called directly for the same reason as band code 8, so the handler runs
                        // even when the button is already checked.
                        rbBandg_CheckedChanged(rbBandg, null);
                    }
                    break;
                case "11":
                    {
                        // Codes 11 and 12 only set Checked, so any handler on these buttons reacts
                        // only when the state actually changes, unlike codes 8 and 10.
                        rbBand915.Checked = true;
                    }
                    break;
                case "12":
                    {
                        rbBand866.Checked = true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "Frequency Sub Band", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Parity codes start at 1, and 0 counts as out of range.
        /// </summary>
        private void GUI_SetParity(string pVal)
        {
            // Codes 1, 2 and 3 select none, even and odd parity in that order, and 4 or above
            // reaches the default message.
            switch (pVal)
            {
                case "1":
                    {
                        rbParityNone.Checked = true;
                    }
                    break;
                case "2":
                    {
                        rbParityEven.Checked = true;
                    }
                    break;
                case "3":
                    {
                        rbParityOdd.Checked = true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "Parity", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Only the literal strings "7" and "8" are accepted. The value is the data bit count
        /// itself rather than an index, so "0" or "9" shows the error.
        /// </summary>
        private void GUI_SetNDataBits(string pVal)
        {
            switch (pVal)
            {
                case "7":
                    {
                        rbNDatBits7.Checked = true;
                    }
                    break;
                case "8":
                    {
                        rbNDatBits8.Checked = true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "N. Data Bits", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// As with the data bits, the code is the count itself: "1" checks rb1bit and "2" checks
        /// rb2bit. No other count has an option, so for example "0" or "3" gives the error.
        /// </summary>
        private void GUI_SetNumberOfStopBits(string pVal)
        {
            switch (pVal)
            {
                case "1":
                    {
                        rb1bit.Checked = true;
                    }
                    break;
                case "2":
                    {
                        rb2bit.Checked = true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "Number Of Stop Bits", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Flow control code 0 is hardware, 1 is software and 2 is none.
        /// </summary>
        private void GUI_SetFlowControl(string pVal)
        {
            // Flow control codes start at 0, unlike parity, which starts at 1, so "3" is already
            // out of range here.
            switch (pVal)
            {
                case "0":
                    {
                        rbFlCtrHw.Checked = true;
                    }
                    break;
                case "1":
                    {
                        rbFlCtrSw.Checked=true;
                    }
                    break;
                case "2":
                    {
                        rbFlCtrNone.Checked=true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "Flow Control", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// LBT code 0 means off, and 1 to 3 pick the three On options.
        /// </summary>
        private void GUI_SetLBT(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        rbLBTOFF.Checked = true;
                    }
                    break;
                case "1":
                    {
                        // Codes 1, 2 and 3 check rbOnHS, rbOnMS and rbOnLS in that order.
                        rbOnHS.Checked=true;
                    }
                    break;
                case "2":
                    {
                        rbOnMS.Checked=true;
                    }
                    break;
                case "3":
                    {
                        rbOnLS.Checked=true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "LBT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// This field has two states: "0" checks rbRWTOff and "1" checks rbRWTOn. Any other text,
        /// such as "2" or "on", shows the error and leaves both buttons as they were.
        /// </summary>
        private void GUI_SetRandomWaitingTime(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        rbRWTOff.Checked = true;
                    }
                    break;
                case "1":
                    {
                        rbRWTOn.Checked = true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "Random Waiting Time", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws on text that is empty or not numeric, before the range test. A
        /// null string converts to 0 and passes. Accepted range is 0 to 255.
        /// </summary>
        private void GUI_SetHayesOTA(string pVal)
        {
            // Convert.ToInt32 with base 10 accepts a leading minus sign, so "-1" becomes -1 and
            // fails the lower bound with a message, while text beyond the Int32 range throws
            // OverflowException. The first conversion throws before the second is reached, so an
            // exception leaves the text box untouched.
            if ((Convert.ToInt32(pVal,10) > 255) || (Convert.ToInt32(pVal, 10) < 0))
            {
                MessageBox.Show("Value out of Range","Hayes over the air", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The original text is stored, not the parsed number, so "007" passes the check as
                // 7 but appears in the box as "007".
                tbHayesOTA.Text = pVal;
            }
        }
        
        /// <summary>
        /// Low-power mask from the device, bit 0 to checklist item 0, bit 1 to item 1, bit 2 to
        /// item 2, and bits 3 and 4 to items 3 and 4 when the list has five items.
        /// System.Convert.ToByte throws on text that is not a number from 0 to 255, so an
        /// out-of-range value raises an exception here rather than showing a message box.
        /// </summary>
        private void GUI_SetTypeOfLowPower(string pVal)
        {
            // Convert.ToByte turns a null string into 0. That clears items 0 to 2 and, when the
            // list has five items, items 3 and 4 as well.
            byte TabCheckValues = System.Convert.ToByte(pVal);
            
            // Bits 0 and 1 are independent of each other: 0x01 checks only item 0, 0x02 only item
            // 1, and 0x03 both.
            if ((TabCheckValues & 0x01) != 0)
            {
                cklbTypeLowPw.SetItemChecked(0, true);
            }
            else
            {
                // The item is cleared as well as set, so it reflects the new value even when an
                // earlier call had checked it.
                cklbTypeLowPw.SetItemChecked(0, false);
            }

            if ((TabCheckValues & 0x02) != 0)
            {
                cklbTypeLowPw.SetItemChecked(1, true);
            }
            else
            {
                cklbTypeLowPw.SetItemChecked(1, false);
            }

            // When bit 2 is clear, item 2 is cleared and the method goes on to items 3 and 4.
            // Because both of those require bit 2, they end up cleared too.
            if ((TabCheckValues & 0x04) == 0)
            {
                cklbTypeLowPw.SetItemChecked(2, false);
            }
            else
            {
                // Bit 2 alone, with neither bit 0 nor bit 1, is treated as invalid. The first
                // three items are cleared and the method returns early, so items 3 and 4 keep
                // whatever state they had before. For example, 4 (0x04) is rejected, while 5
                // (0x05) checks items 0 and 2.
                if (((TabCheckValues & 0x04) != 0) && ((TabCheckValues & 0x01) == 0) && ((TabCheckValues & 0x02) == 0))
                {
                    // This message reads "Wrong Value" instead of the out-of-range text used by
                    // the other setters, so the user sees a different wording for this field.
                    MessageBox.Show("Wrong Value", "Type of Low Power", MessageBoxButtons.OK,MessageBoxIcon.Error);
                    cklbTypeLowPw.SetItemChecked(0, false);
                    cklbTypeLowPw.SetItemChecked(1, false);
                    cklbTypeLowPw.SetItemChecked(2, false);
                    // The early return skips the five-item block, so bits 3 and 4 of a rejected
                    // value are never looked at.
                    return;
                }
                else
                {
                    // Reached when bit 2 is set together with bit 0 or bit 1. For example, 0x06
                    // checks items 1 and 2.
                    cklbTypeLowPw.SetItemChecked(2, true);
                }
            }

            // Items 3 and 4 exist only when the list has been filled with five entries. With fewer
            // entries, bits 3 and 4 are ignored, and this guard stops SetItemChecked from being
            // called with an index that is out of range.
            if (cklbTypeLowPw.Items.Count == 5)
            {
                // Item 3 needs bit 2 as well as bit 3. For example, 0x09 leaves item 3 unchecked,
                // while 0x0D (bits 0, 2 and 3) checks it.
                if (((TabCheckValues & 0x08) != 0) && ((TabCheckValues & 0x04) != 0))
                {
                    // For example, 0x1F (31) checks all five items, while 0x18 (24) has bit 2
                    // clear and leaves every item unchecked.
                    cklbTypeLowPw.SetItemChecked(3, true);
                }
                else
                {
                    cklbTypeLowPw.SetItemChecked(3, false);
                }

                // Item 4 follows the same rule as item 3. Bit 4 counts only when bit 2 is also
                // set, so 0x15 checks items 0, 2 and 4.
                if (((TabCheckValues & 0x10) != 0) && ((TabCheckValues & 0x04) != 0))
                {
                    // Bits 5 to 7 play no part in any item, so 0xE5 and 0x05 give the same check
                    // marks.
                    cklbTypeLowPw.SetItemChecked(4, true);
                }
                else
                {
                    cklbTypeLowPw.SetItemChecked(4, false);
                }
            }
        }

        /// <summary>
        /// Accepted period is 100 to 65535, and anything lower is rejected the same as a value that
        /// is too large.
        /// </summary>
        private void GUI_SetCyclicWakeupPeriod(string pVal)
        {
            // Both bounds are inclusive. For example, "99" shows the message, "100" and "65535"
            // are written to the box, and "65536" shows the message.
            if ((Convert.ToInt32(pVal, 10) > 65535) || (Convert.ToInt32(pVal, 10) < 100))
            {
                MessageBox.Show("Value out of Range", "Cyclic Wakeup Period", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // As in the other numeric setters, the text box gets pVal unchanged, so a value
                // with leading zeros keeps them.
                tbcycwakuperiod.Text = pVal;
            }
        }

        /// <summary>
        /// Accepted duration is 1 to 255, and 0 is rejected.
        /// </summary>
        private void GUI_SetCyclicWakeupRxDuration(string pVal)
        {
            // For example, "0" and "256" give the message, while "1" and "255" are accepted.
            if ((Convert.ToInt32(pVal, 10) > 255) || (Convert.ToInt32(pVal, 10) < 1))
            {
                MessageBox.Show("Value out of Range", "Cyclic Wakeup Rx Duration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                tbcycwakuprxdur.Text = pVal;
            }
        }

        /// <summary>
        /// Accepted timeout is 10 to 65535.
        /// </summary>
        private void GUI_SetCyclicWakeupRxTimeout(string pVal)
        {
            // The lower bound of 10 is checked in the same expression as the upper one, so "9" and
            // "65536" both lead to the same message, with no hint of which bound failed.
            if ((Convert.ToInt32(pVal, 10) > 65535) || (Convert.ToInt32(pVal, 10) < 10))
            {
                MessageBox.Show("Value out of Range", "Cyclic Wakeup Rx Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                tbcycwakeuprxtimeout.Text = pVal;
            }
        }

        /// <summary>
        /// Accepted network id is 0 to 65535, which is the full unsigned 16-bit range.
        /// </summary>
        private void GUI_SetNetworkId(string pVal)
        {
            // For example, "65535" is accepted and "65536" is not. "-1" parses and then fails the
            // lower bound.
            if ((Convert.ToInt32(pVal, 10) > 65535) || (Convert.ToInt32(pVal, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Network Id", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                tbNwkId.Text = pVal;
            }
        }

        /// <summary>
        /// Client number starts at 1, so 0 is rejected, unlike network id and the addresses.
        /// </summary>
        private void GUI_SetClientId(string pVal)
        {
            if ((Convert.ToInt32(pVal, 10) > 65535) || (Convert.ToInt32(pVal, 10) < 1))
            {
                MessageBox.Show("Value out of Range", "Client Number", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // An accepted value replaces whatever the user had typed in tbClientNumber, and a
                // rejected value keeps it.
                tbClientNumber.Text = pVal;
            }
        }

        /// <summary>
        /// Each of the eight bits drives one checkbox, from bit 0 for cbN to bit 7 for cbRSSI.
        /// Every box is set or cleared, so no earlier state survives. For example, 0x48 checks only
        /// cbAES and cbACK. ToByte throws outside 0..255.
        /// </summary>
        private void GUI_SetNetworkOptions(string pVal)
        {
            // Convert.ToByte maps a null string to 0, which clears all eight boxes. Anything
            // outside 0..255 throws before any box is touched, so an exception leaves every box as
            // it was.
            byte TabCheckValues = System.Convert.ToByte(pVal);

            // Each assignment to Checked raises CheckedChanged only when the state changes. The
            // boxes are updated one by one from bit 0 upward, so a handler on one box can see the
            // later boxes still holding their old state.
            if ((TabCheckValues & 0x01) != 0)
            {
                cbN.Checked = true;
            }
            else
            {
                cbN.Checked = false;
            }

            // Bit 1 (0x02) drives cbCR, so a value of 3 checks both cbN and cbCR.
            if ((TabCheckValues & 0x02) != 0)
            {
                cbCR.Checked = true;
            }
            else
            {
                cbCR.Checked = false;
            }

            if ((TabCheckValues & 0x04) != 0)
            {
                cbNH.Checked = true;
            }
            else
            {
                cbNH.Checked = false;
            }

            if ((TabCheckValues & 0x08) != 0)
            {
                cbAES.Checked = true;
            }
            else
            {
                cbAES.Checked = false;
            }

            if ((TabCheckValues & 0x10) != 0)
            {
                cbRet.Checked = true;
            }
            else
            {
                cbRet.Checked = false;
            }

            // For example, 0x30 (48) sets bits 4 and 5, which checks cbRet and cb2B and clears the
            // other six boxes.
            if ((TabCheckValues & 0x20) != 0)
            {
                cb2B.Checked = true;
            }
            else
            {
                cb2B.Checked = false;
            }

            if ((TabCheckValues & 0x40) != 0)
            {
                cbACK.Checked = true;
            }
            else
            {
                cbACK.Checked = false;
            }

            // For example, 200 (0xC8) is 128 + 64 + 8, so it checks cbRSSI, cbACK and cbAES and
            // clears the other five.
            if ((TabCheckValues & 0x80) != 0)
            {
                cbRSSI.Checked = true;
            }
            else
            {
                cbRSSI.Checked = false;
            }
        }

        /// <summary>
        /// Accepts 0 to 65535.
        /// </summary>
        private void GUI_SetDefaultAddress(string pVal)
        {
            // The range matches GUI_SetNetworkId. "-1" parses and fails the lower bound, while
            // text too large for Int32 throws instead of showing a message.
            if ((Convert.ToInt32(pVal, 10) > 65535) || (Convert.ToInt32(pVal, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Default Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                tbDefaultAddress.Text = pVal;
            }
        }

        /// <summary>
        /// Accepts 0 to 65535.
        /// </summary>
        private void GUI_SetDefaultTelemetryAddr(string pVal)
        {
            // This uses the same check as GUI_SetDefaultAddress, but the message caption is
            // "Default I/O Destination", which is the name the user sees for the tbdefteladdr
            // value.
            if ((Convert.ToInt32(pVal, 10) > 65535) || (Convert.ToInt32(pVal, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Default I/O Destination", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                tbdefteladdr.Text = pVal;
            }
        }

        /// <summary>
        /// Code 0 disables I/O copy, 1 selects server, 2 selects client, and 3 selects the
        /// telemetry client.
        /// </summary>
        private void GUI_SetTelemetry(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        rbIOCopydis.Checked = true;
                    }
                    break;
                case "1":
                    {
                        rbIOCpyServ.Checked = true;
                    }
                    break;
                case "2":
                    {
                        rbIOCpyClient.Checked = true;
                    }
                    break;
                case "3":
                    {
                        rbTelemClient.Checked = true;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// The code is used directly as the combo box index, so the list must hold at least 7
        /// entries. I/O 1, 2, 7, 8 and 9 accept 0 to 6.
        /// </summary>
        private void GUI_SetIO1Config(string pVal)
        {
            // Assigning SelectedIndex raises SelectedIndexChanged when the index changes. An index
            // at or beyond the combo box's item count throws ArgumentOutOfRangeException instead
            // of showing a message.
            switch (pVal)
            {
                case "0":
                    {
                        // Each case assigns the index equal to the code, so "4" selects the fifth
                        // entry. The switch acts only as a whitelist of 0 to 6.
                        cbio1conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio1conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio1conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio1conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio1conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio1conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio1conf.SelectedIndex = 6;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O1 Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same mapping and range as I/O 1 but writes to cbio2conf. Its caption "I/O2
        /// Config" tells the two messages apart.
        /// </summary>
        private void GUI_SetIO2Config(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        cbio2conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio2conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio2conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio2conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio2conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio2conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio2conf.SelectedIndex = 6;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O2 Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// I/O 3 to 6 accept one more code, 7, so their combo boxes need 8 entries.
        /// </summary>
        private void GUI_SetIO3Config(string pVal)
        {
            // Code 7 needs an eighth entry in cbio3conf. Without it, "7" throws
            // ArgumentOutOfRangeException from the SelectedIndex setter instead of showing the
            // message.
            switch (pVal)
            {
                case "0":
                    {
                        cbio3conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio3conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio3conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio3conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio3conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio3conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio3conf.SelectedIndex = 6;
                    }
                    break;
                case "7":
                    {
                        cbio3conf.SelectedIndex = 7;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O3 Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Accepts the same code set as I/O 3, 0 to 7, and writes to cbio4conf.
        /// </summary>
        private void GUI_SetIO4Config(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        cbio4conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio4conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio4conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio4conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio4conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio4conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio4conf.SelectedIndex = 6;
                    }
                    break;
                case "7":
                    {
                        cbio4conf.SelectedIndex = 7;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O4 Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Accepts the same code set as I/O 3, 0 to 7, and writes to cbio5conf.
        /// </summary>
        private void GUI_SetIO5Config(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        cbio5conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio5conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio5conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio5conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio5conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio5conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio5conf.SelectedIndex = 6;
                    }
                    break;
                case "7":
                    {
                        cbio5conf.SelectedIndex = 7;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O5 Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Accepts the same code set as I/O 3, 0 to 7, and writes to cbio6conf.
        /// </summary>
        private void GUI_SetIO6Config(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        cbio6conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio6conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio6conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio6conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio6conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio6conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio6conf.SelectedIndex = 6;
                    }
                    break;
                case "7":
                    {
                        // Code 7 selects the eighth entry of cbio6conf, the highest index any I/O
                        // setter uses.
                        cbio6conf.SelectedIndex = 7;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O6 Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// This goes back to the shorter set of 0 to 6, so "7" is out of range for I/O 7 even
        /// though it is accepted for I/O 3 to 6.
        /// </summary>
        private void GUI_SetIO7Config(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        cbio7conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio7conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio7conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio7conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio7conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio7conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio7conf.SelectedIndex = 6;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O7 Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same 0 to 6 range as I/O 7 and writes to cbio8conf.
        /// </summary>
        private void GUI_SetIO8Config(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        cbio8conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio8conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio8conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio8conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio8conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio8conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio8conf.SelectedIndex = 6;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "I/O8 Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Unlike the other I/O fields, an unknown code here shows no message and leaves the
        /// selection unchanged.
        /// </summary>
        private void GUI_SetIO9Config(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    {
                        // Code 0 selects the first entry of cbio9conf. The list must hold seven
                        // entries for code 6 to work without an exception.
                        cbio9conf.SelectedIndex = 0;
                    }
                    break;
                case "1":
                    {
                        cbio9conf.SelectedIndex = 1;
                    }
                    break;
                case "2":
                    {
                        cbio9conf.SelectedIndex = 2;
                    }
                    break;
                case "3":
                    {
                        cbio9conf.SelectedIndex = 3;
                    }
                    break;
                case "4":
                    {
                        cbio9conf.SelectedIndex = 4;
                    }
                    break;
                case "5":
                    {
                        cbio9conf.SelectedIndex = 5;
                    }
                    break;
                case "6":
                    {
                        cbio9conf.SelectedIndex = 6;
                    }
                    break;
                default:
                    {
                    }
                    break;
            }
        }
				
        /// <summary>
        /// The sense is inverted: code 0 checks the box and code 1 clears it.
        /// </summary>
        private void GUI_SetAESKRead(string pVal)
        {
            // Any text other than "0" or "1", such as "2" or "true", shows the error and leaves
            // the box as it was.
            switch (pVal)
            {
                case "0":
                    {
                        // Here "0" checks the box, the opposite of a two-state field such as
                        // random waiting time, where "0" selects off.
                        cbAESKRead.Checked = true;
                    }
                    break;
                case "1":
                    {
                        cbAESKRead.Checked = false;
                    }
                    break;
                default:
                    {
                        MessageBox.Show("Value out of Range", "AES Key Read", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// The key text is copied without any length or format check.
        /// </summary>
        private void GUI_SetAESKey(string pVal)
        {
            // Whatever the text is, it replaces the box contents, and unlike the other setters no
            // error box can appear.
            tbAESKey.Text = pVal;
        }

        /// <summary>
        /// One byte holds two 4-bit fields. The low nibble is the sub branch and the high nibble is
        /// the main branch, each shown as a number from 0 to 15. For example, 0xA3 (163) gives sub
        /// branch 3 and main branch 10.
        /// </summary>
        private void GUI_SetSmRepNodeBranchID(string pVal)
        {
            // System.Convert.ToByte throws for text outside 0..255 or text that is not numeric, so
            // no out-of-range message is shown for this field.
            byte TabCheckValues = System.Convert.ToByte(pVal);
            // Both fields start at zero and only gain the weights of the bits that are set, so a
            // value of 0 shows "0" in both boxes.
            byte lSubBranch = 0x00;
            byte lMainBranch = 0x00;

            // The four low bits are added one at a time, which gives the same result as
            // TabCheckValues & 0x0F.
            if ((TabCheckValues & 0x01) != 0)
            {
                // The sum never exceeds 0x0F (15), so the byte cast cannot wrap.
                lSubBranch = (byte)(lSubBranch + 0x01);
            }
            // For example, 0x0A (10) has only bits 1 and 3 set, so lSubBranch becomes 2 + 8 = 10.
            if ((TabCheckValues & 0x02) != 0)
            {
                lSubBranch = (byte)(lSubBranch + 0x02);
            }
            if ((TabCheckValues & 0x04) != 0)
            {
                lSubBranch = (byte)(lSubBranch + 0x04);
            }
            if ((TabCheckValues & 0x08) != 0)
            {
                lSubBranch = (byte)(lSubBranch + 0x08);
            }
            // Each high bit is added at a weight four places lower. This moves 0x10..0x80 down to
            // 0x01..0x08 and gives the same result as TabCheckValues >> 4.
            if ((TabCheckValues & 0x10) != 0)
            {
                // As with the low nibble, the sum stays at or below 15, so the cast loses nothing.
                // For example, 0xF0 (240) gives main branch 15 and sub branch 0.
                lMainBranch = (byte)(lMainBranch + 0x01);
            }
            if ((TabCheckValues & 0x20) != 0)
            {
                lMainBranch = (byte)(lMainBranch + 0x02);
            }
            // For example, 0x60 (96) has bits 5 and 6 set, which add 2 and 4, so lMainBranch is 6.
            if ((TabCheckValues & 0x40) != 0)
            {
                lMainBranch = (byte)(lMainBranch + 0x04);
            }
            if ((TabCheckValues & 0x80) != 0)
            {
                lMainBranch = (byte)(lMainBranch + 0x08);
            }
            // Convert.ToString of a byte gives decimal digits, so 0x0B shows as "11", not "B".
            tbSubBranch.Text = Convert.ToString(lSubBranch);
            // For example, 92 (0x5C) writes "12" to tbSubBranch and "5" to tbMainBranch.
            tbMainBranch.Text = Convert.ToString(lMainBranch);
        }

        /// <summary>
        /// The conversion result is not used. Its only effect is that the call throws before the
        /// grid is written when the text is not a byte from 0 to 255. The raw text goes into column
        /// 0 of row 0.
        /// </summary>
        private void GUI_SetSmRepNodeNID(string pVal)
        {
            // Convert.ToByte parses with number rules that allow surrounding white space and a
            // leading plus sign. Text such as " 5" therefore passes and is stored in the cell with
            // its spaces.
            byte TabCheckValues = System.Convert.ToByte(pVal);
            // The DataGridView indexer takes the column first and the row second, so this is
            // column 0 of row 0. The grid must already have a row, or the indexer throws.
            dgSmRepNodeNIDs[0, 0].Value = pVal;
        }

        /// <summary>
        /// Column 1 of the same grid row. The byte conversion works only as a range check that
        /// throws.
        /// </summary>
        private void GUI_SetSmRepNodeNMeno2ID(string pVal)
        {
            // The five NID setters fill one row from column 0 to 4 in the order N, NMeno2, NMeno1,
            // NPiu1, NPiu2. The two Meno columns therefore run from 2 down to 1, while the Piu
            // columns run up from 1 to 2.
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepNodeNIDs[1, 0].Value = pVal;
        }

        /// <summary>
        /// Column 2 of the same grid row. The byte conversion works only as a range check that
        /// throws.
        /// </summary>
        private void GUI_SetSmRepNodeNMeno1ID(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            // A null pVal converts to 0 without throwing, so the cell is then set to null.
            dgSmRepNodeNIDs[2, 0].Value = pVal;
        }

        /// <summary>
        /// Column 3 of the same grid row. The byte conversion works only as a range check that
        /// throws.
        /// </summary>
        private void GUI_SetSmRepNodeNPiu1ID(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            // As in the rest of this row, the cell holds the text that was passed in, not the
            // converted byte.
            dgSmRepNodeNIDs[3, 0].Value = pVal;
        }

        /// <summary>
        /// Column 4 of the same grid row. The byte conversion works only as a range check that
        /// throws.
        /// </summary>
        private void GUI_SetSmRepNodeNPiu2ID(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            // Column 4 is the last one this row uses, so the grid needs at least five columns.
            dgSmRepNodeNIDs[4, 0].Value = pVal;
        }

        /// <summary>
        /// The branch number in the name is the grid column, from Br0 in column 0 to Br15 in column
        /// 15, all in row 0. The grid must have at least 16 columns. The byte conversion only
        /// throws on invalid text, and the original string is what gets stored.
        /// </summary>
        private void GUI_SetSmRepCoordChNPiu1IDBr0(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[0, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr1(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[1, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr2(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[2, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr3(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[3, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr4(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[4, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr5(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[5, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr6(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[6, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr7(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[7, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr8(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[8, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr9(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[9, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr10(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            // Branches 10 to 15 use two-digit indexes but follow the same rule, so branch 10 lands
            // in the eleventh column.
            dgSmRepCoordChildNPiu1IDs[10, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr11(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[11, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr12(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[12, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr13(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[13, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr14(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[14, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordChNPiu1IDBr15(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordChildNPiu1IDs[15,0].Value = pVal;
        }

        /// <summary>
        /// Same layout as the child grid. Branch n goes to column n of row 0, 16 columns in all,
        /// and text outside 0..255 throws before the cell is written.
        /// </summary>
        private void GUI_SetSmRepCoordNodeNPiu2IDBr0(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            // This grid is separate from dgSmRepCoordChildNPiu1IDs, so the two sets of branch
            // values do not overwrite each other even though they use the same column numbers.
            dgSmRepCoordNodeNPiu2IDs[0, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr1(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[1, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr2(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[2, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr3(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[3, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr4(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[4, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr5(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[5, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr6(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[6, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr7(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[7, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr8(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[8, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr9(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[9, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr10(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[10, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr11(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[11, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr12(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[12, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr13(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[13, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr14(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[14, 0].Value = pVal;
        }

        private void GUI_SetSmRepCoordNodeNPiu2IDBr15(string pVal)
        {
            byte TabCheckValues = System.Convert.ToByte(pVal);
            dgSmRepCoordNodeNPiu2IDs[15, 0].Value = pVal;
        }

	}
}
