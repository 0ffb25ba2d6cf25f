/*
 * Moves settings between the wizard's controls and decimal strings, one value per method. Setters
 * take a decimal string and either range-check it or decode its bits. A valid value goes into a
 * text box, check box, list item, radio button or numeric control; a rejected one shows an error
 * box and, for text fields, writes a fixed fallback. Getters read the same controls back, packing
 * check boxes into a byte bitmask and turning radio-button choices into positional codes. Several
 * setter/getter pairs use the same encoding, so a value read back matches what was set.
 * GUI_SetSerialTimeOut checks its lower bound against whichever baud button is currently checked,
 * so GUI_SetSerialSpeed has to run first for that check to see the new speed.
 */
using System;
using System.Windows.Forms;

namespace MBusCommissioning
{
    public partial class ConfigWizardMBus : Form
    {
        #region GUI_FUNCTIONS
        /// <summary>
        /// Splits one packed byte into two 3-bit pin numbers: bits 0–2 go to the RX control and
        /// bits 4–6 to the TX control. Bits 3 and 7 are ignored. Example: "83" (0x53) gives RX 3
        /// and TX 5, which is what GUI_GetRxTxPin builds from those two values.
        /// </summary>
        private void GUI_SetTxRxPin(string pVal)
        {
            // Convert.ToByte throws on text that is not a whole number from 0 to 255, so a bad
            // value fails here before either control is changed.
            byte lBitmask = Convert.ToByte(pVal);
            // Masking with 7 always yields 0–7 and each value has its own branch, so the RX
            // control is always assigned exactly the masked value.
            if (((lBitmask) & 7) == 0)
                numRXPin.Value = 0;
            else if (((lBitmask) & 7) == 1)
                numRXPin.Value = 1;
            else if (((lBitmask) & 7) == 2)
                numRXPin.Value = 2;
            else if (((lBitmask) & 7) == 3)
                numRXPin.Value = 3;
            else if (((lBitmask) & 7) == 4)
                numRXPin.Value = 4;
            else if (((lBitmask) & 7) == 5)
                numRXPin.Value = 5;
            else if (((lBitmask) & 7) == 6)
                numRXPin.Value = 6;
            else if (((lBitmask) & 7) == 7)
                numRXPin.Value = 7;

            // Shifting right by 4 before masking reads the upper nibble's low three bits, so the
            // TX pin is taken from bits 4–6 only.
            if (((lBitmask >> 4) & 7) == 0)
                numTXPin.Value = 0;
            else if (((lBitmask >> 4) & 7) == 1)
                numTXPin.Value = 1;
            else if (((lBitmask >> 4) & 7) == 2)
                numTXPin.Value = 2;
            else if (((lBitmask >> 4) & 7) == 3)
                numTXPin.Value = 3;
            else if (((lBitmask >> 4) & 7) == 4)
                numTXPin.Value = 4;
            else if (((lBitmask >> 4) & 7) == 5)
                numTXPin.Value = 5;
            else if (((lBitmask >> 4) & 7) == 6)
                numTXPin.Value = 6;
            else if (((lBitmask >> 4) & 7) == 7)
                numTXPin.Value = 7;
        }

        /// <summary>
        /// Bit n of the byte sets the checked state of item n of the channel-plan list, for bits
        /// 0–7. Bits that are clear uncheck their item, so the list ends up matching the byte
        /// exactly rather than being merged with earlier state. GUI_GetChannelPlan packs the same
        /// bits back into a byte.
        /// </summary>
        private void GUI_SetChannelPlan(string pVal)
        {
            // Text outside 0–255, or text that is not numeric, throws here before any item
            // changes.
            byte lBitmask = Convert.ToByte(pVal);
            // SetItemChecked throws if the list has fewer than eight items, since every index from
            // 0 to 7 is written.
            if ((lBitmask & 1) != 0)
                cbChPlan.SetItemChecked(0, true);
            else
                cbChPlan.SetItemChecked(0, false);
            if ((lBitmask & 2) != 0)
                cbChPlan.SetItemChecked(1, true);
            else
                cbChPlan.SetItemChecked(1, false);
            if ((lBitmask & 4) != 0)
                cbChPlan.SetItemChecked(2, true);
            else
                cbChPlan.SetItemChecked(2, false);
            if ((lBitmask & 8) != 0)
                cbChPlan.SetItemChecked(3, true);
            else
                cbChPlan.SetItemChecked(3, false);
            if ((lBitmask & 16) != 0)
                cbChPlan.SetItemChecked(4, true);
            else
                cbChPlan.SetItemChecked(4, false);
            if ((lBitmask & 32) != 0)
                cbChPlan.SetItemChecked(5, true);
            else
                cbChPlan.SetItemChecked(5, false);
            if ((lBitmask & 64) != 0)
                cbChPlan.SetItemChecked(6, true);
            else
                cbChPlan.SetItemChecked(6, false);
            if ((lBitmask & 128) != 0)
                cbChPlan.SetItemChecked(7, true);
            else
                cbChPlan.SetItemChecked(7, false);
        }

        /// <summary>
        /// Selects the current-channel combo entry whose index equals the digit. The match is on
        /// exact text, so "08" or " 1" is rejected even though it parses to a valid number.
        /// </summary>
        private void GUI_SetCurrentChannel(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    cbCurrCh.SelectedIndex = 0;
                    break;
                case "1":
                    cbCurrCh.SelectedIndex = 1;
                    break;
                case "2":
                    cbCurrCh.SelectedIndex = 2;
                    break;
                case "3":
                    cbCurrCh.SelectedIndex = 3;
                    break;
                case "4":
                    cbCurrCh.SelectedIndex = 4;
                    break;
                case "5":
                    cbCurrCh.SelectedIndex = 5;
                    break;
                case "6":
                    cbCurrCh.SelectedIndex = 6;
                    break;
                case "7":
                    cbCurrCh.SelectedIndex = 7;
                    break;
                case "8":
                    cbCurrCh.SelectedIndex = 8;
                    break;
                // Anything other than "0"–"8" leaves the current selection untouched and only
                // shows the error box.
                default:
                    MessageBox.Show("Value out of Range", "Current Channel", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Only the exact string "0" clears the box; any other text, including "" or "00", sets it.
        /// GUI_GetIndications returns "1" or "0", so its output round-trips.
        /// </summary>
        private void GUI_SetIndications(string pVal)
        {
            if (pVal == "0")
                cbIndications.Checked = false;
            else
                cbIndications.Checked = true;
        }
        /// <summary>
        /// This shows the pattern that most numeric setters below follow: parse as base-10, accept
        /// an inclusive range, and otherwise show an error box and write a fixed fallback. An
        /// accepted value is stored as the original text, not the parsed number, so "075" passes
        /// (75 is within 50–110) and stays "075" in the box.
        /// </summary>
        private void GUI_SetLBTThreshold(string pVal)
        {
            // Convert.ToInt32 throws on non-numeric text, and it does so before the message box,
            // so such input never reaches the fallback branch.
            if (Convert.ToInt32(pVal, 10) > 110 || Convert.ToInt32(pVal, 10) < 50)
            {
                MessageBox.Show("Value out of Range", "LBT Threshold", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                // The fallback is written after the message box closes, because MessageBox.Show
                // blocks until the user dismisses it.
                tbLBTTsh.Text = "99";
            }
            else
                tbLBTTsh.Text = pVal;
        }

        /// <summary>
        /// Bits 0–4 map to items 0–4 of the option list, each set or cleared. Bits 5–7 of the byte
        /// are read but not used.
        /// </summary>
        private void GUI_SetLBTAdvOpt(string pVal)
        {
            byte lBitmask = Convert.ToByte(pVal);
            if ((lBitmask & 1) != 0)
                cbLBTAdvOpt.SetItemChecked(0, true);
            else
                cbLBTAdvOpt.SetItemChecked(0, false);
            if ((lBitmask & 2) != 0)
                cbLBTAdvOpt.SetItemChecked(1, true);
            else
                cbLBTAdvOpt.SetItemChecked(1, false);
            if ((lBitmask & 4) != 0)
                cbLBTAdvOpt.SetItemChecked(2, true);
            else
                cbLBTAdvOpt.SetItemChecked(2, false);
            if ((lBitmask & 8) != 0)
                cbLBTAdvOpt.SetItemChecked(3, true);
            else
                cbLBTAdvOpt.SetItemChecked(3, false);
            if ((lBitmask & 16) != 0)
                cbLBTAdvOpt.SetItemChecked(4, true);
            else
                cbLBTAdvOpt.SetItemChecked(4, false);
        }

        /// <summary>
        /// Accepts 3–8 inclusive. For example, "2" or "9" shows an error and the box receives "5".
        /// </summary>
        private void GUI_SetSingChLBTBOMax(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 8 || Convert.ToInt32(pVal, 10) < 3)
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT BO Max", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbSCLBTBOMax.Text = "5";
            }
            else
                tbSCLBTBOMax.Text = pVal;
        }

        private void GUI_SetSingChLBTBOFlat(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 8 || Convert.ToInt32(pVal, 10) < 1)
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT BO Flat", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbSCLBTBOFlat.Text = "3";
            }
            else
                tbSCLBTBOFlat.Text = pVal;
        }

        /// <summary>
        /// Accepts 250–1000 inclusive; anything else falls back to "750".
        /// </summary>
        private void GUI_SetSingChLBTDelay(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 1000 || Convert.ToInt32(pVal, 10) < 250)
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT Delay", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbSCLBTDelay.Text = "750";
            }
            else
                tbSCLBTDelay.Text = pVal;
        }

        /// <summary>
        /// Accepts 0–65535, the span of an unsigned 16-bit value. Negative or larger numbers fall
        /// back to "20".
        /// </summary>
        private void GUI_SetSingChLBTBOPeriod(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 65535 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT BO Period", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbSCLBTBOPeriod.Text = "20";
            }
            else
                tbSCLBTBOPeriod.Text = pVal;
        }

        /// <summary>
        /// Accepts 1–6 inclusive.
        /// </summary>
        private void GUI_SetMultiChLBTBOMax(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 6 || Convert.ToInt32(pVal, 10) < 1)
            {
                MessageBox.Show("Value out of Range", "Multi Channel LBT BO Max", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMCLBTBOMax.Text = "20";
            }
            else
                tbMCLBTBOMax.Text = pVal;
        }

        /// <summary>
        /// This and the multicast setters that follow all accept 0–255, one byte each, and fall
        /// back to "0". Each writes its own text box and uses its own error caption.
        /// </summary>
        private void GUI_SetMulticManID0(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Multicast Address Manufactured ID0", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMulticastManID0.Text = "0";
            }
            else
                tbMulticastManID0.Text = pVal;
        }

        private void GUI_SetMulticManID1(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID1", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMulticastManID1.Text = "0";
            }
            else
                tbMulticastManID1.Text = pVal;
        }

        private void GUI_SetMulticAddrID0(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID0", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMulticastAddr0.Text = "0";
            }
            else
                tbMulticastAddr0.Text = pVal;
        }

        private void GUI_SetMulticAddrID1(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID1", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMulticastAddr1.Text = "0";
            }
            else
                tbMulticastAddr1.Text = pVal;
        }
        private void GUI_SetMulticAddrID2(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID2", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMulticastAddr2.Text = "0";
            }
            else
                tbMulticastAddr2.Text = pVal;
        }

        private void GUI_SetMulticAddrID3(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID3", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMulticastAddr3.Text = "0";
            }
            else
                tbMulticastAddr3.Text = pVal;
        }

        private void GUI_SetMulticAddrID4(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID4", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMulticastAddr4.Text = "0";
            }
            else
                tbMulticastAddr4.Text = pVal;
        }

        private void GUI_SetMulticAddrID5(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Multicast Address ID5", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbMulticastAddr5.Text = "0";
            }
            else
                tbMulticastAddr5.Text = pVal;
        }

        /// <summary>
        /// Accepts 3–10 inclusive and falls back to "3".
        /// </summary>
        private void GUI_SetSingChLBTRAMax(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 10 || Convert.ToInt32(pVal, 10) < 3)
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT RA Max", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbSCLBTRAMax.Text = "3";
            }
            else
                tbSCLBTRAMax.Text = pVal;
        }

        /// <summary>
        /// Uses the same 3–10 range and "3" fallback as the RA Max setter above, but writes a
        /// different box.
        /// </summary>
        private void GUI_SetSingChLBTRAFlat(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 10 || Convert.ToInt32(pVal, 10) < 3)
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT RA Flat", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbSCLBTRAFlat.Text = "3";
            }
            else
                tbSCLBTRAFlat.Text = pVal;
        }

        /// <summary>
        /// Accepts a single byte value, 0–255, and falls back to "16".
        /// </summary>
        private void GUI_SetSingChLBTRAPeriod(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "Single Channel LBT RA Period", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbSCLBTRAPeriod.Text = "16";
            }
            else
                tbSCLBTRAPeriod.Text = pVal;
        }

        /// <summary>
        /// Only bits 0 and 1 are used, mapping to the two items of the option list. All higher bits
        /// are ignored.
        /// </summary>
        private void GUI_SetFACOptions(string pVal)
        {
            byte lBitmask = Convert.ToByte(pVal);
            if ((lBitmask & 1) != 0)
                cbFACOpt.SetItemChecked(0, true);
            else
                cbFACOpt.SetItemChecked(0, false);
            if ((lBitmask & 2) != 0)
                cbFACOpt.SetItemChecked(1, true);
            else
                cbFACOpt.SetItemChecked(1, false);
        }

        /// <summary>
        /// The fast min and max setters share the range 0–1000 but have different fallbacks, "100"
        /// and "101". Neither checks the min against the max.
        /// </summary>
        private void GUI_SetFACFastTROMin(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 1000 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "FAC Fast tROmin", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbFACFasttROMin.Text = "100";
            }
            else
                tbFACFasttROMin.Text = pVal;
        }

        private void GUI_SetFACFastTROMax(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 1000 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "FAC Fast tROmax", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbFACFasttROMax.Text = "101";
            }
            else
                tbFACFasttROMax.Text = pVal;
        }

        /// <summary>
        /// The slow min and max setters accept 0–4000, with fallbacks "1100" and "1101".
        /// </summary>
        private void GUI_SetFACSlowTROMin(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 4000 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "FAC Slow tROmin", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbFACSlowtROMin.Text = "1100";
            }
            else
                tbFACSlowtROMin.Text = pVal;
        }

        private void GUI_SetFACSlowTROMax(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 4000 || Convert.ToInt32(pVal, 10) < 0)
            {
                MessageBox.Show("Value out of Range", "FAC Slow tROmax", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbFACSlowtROMax.Text = "1101";
            }
            else
                tbFACSlowtROMax.Text = pVal;
        }

        /// <summary>
        /// Accepts 1–15 inclusive and falls back to "5".
        /// </summary>
        private void GUI_SetFACTxD(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 15 || Convert.ToInt32(pVal, 10) < 1)
            {
                MessageBox.Show("Value out of Range", "FAC Slow tROmax", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbFACtxD.Text = "5";
            }
            else
                tbFACtxD.Text = pVal;
        }

        /// <summary>
        /// Accepts 20–255, so values below 20 are rejected even though they fit in a byte. The
        /// fallback is "30".
        /// </summary>
        private void GUI_SetFACTimeout(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255 || Convert.ToInt32(pVal, 10) < 20)
            {
                MessageBox.Show("Value out of Range", "FAC Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbFACTimeout.Text = "30";
            }
            else
                tbFACTimeout.Text = pVal;
        }

        /// <summary>
        /// Codes "0"–"2" check the first three power buttons. Code "3" is accepted only while the
        /// fourth button is visible; otherwise it is treated like any other out-of-range code.
        /// Checking one radio button clears the others in the same container, so no explicit
        /// unchecking is needed.
        /// </summary>
        private void GUI_SetRadioOutputPower(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    rb1dBm.Checked = true;
                    break;
                case "1":
                    rb2dBm.Checked = true;
                    break;
                case "2":
                    rb3dBm.Checked = true;
                    break;
                case "3":
                    // When the fourth power option is hidden, this branch leaves the current
                    // selection as it was and only reports the error.
                    if (rb4dBm.Visible == false)
                    {
                        MessageBox.Show("Value out of Range", "Radio Output Power", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else
                        rb4dBm.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Radio Output Power", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Maps codes "1"–"8" to the baud buttons in ascending order of speed; GUI_GetSerialSpeed
        /// uses the same numbering. There is no code "0".
        /// </summary>
        private void GUI_SetSerialSpeed(string pVal)
        {
            switch (pVal)
            {
                case "1":
                    rb1200baud.Checked = true;
                    break;
                case "2":
                    rb2400baud.Checked = true;
                    break;
                case "3":
                    rb4800baud.Checked = true;
                    break;
                case "4":
                    rb9600baud.Checked = true;
                    break;
                case "5":
                    rb19200baud.Checked = true;
                    break;
                case "6":
                    rb38400baud.Checked = true;
                    break;
                case "7":
                    rb57600baud.Checked = true;
                    break;
                case "8":
                    rb115200baud.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Serial Speed", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Validates in two stages. First the value must be within 2–100. Then the three slowest
        /// baud rates raise the lower bound to 17, 9 or 5, and 9600 raises it to 3, judged by
        /// whichever baud button is checked right now.
        /// </summary>
        private void GUI_SetSerialTimeOut(string pVal)
        {
            // This general range check runs first, so a value such as "1" always falls back to "5"
            // whatever the baud rate.
            if (Convert.ToInt32(pVal, 10) > 100 || Convert.ToInt32(pVal, 10) < 2)
            {
                MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                tbTimeout.Text = "5";
            }
            else if ((rb1200baud.Checked == true && Convert.ToInt32(pVal, 10) < 17) ||
                     (rb2400baud.Checked == true && Convert.ToInt32(pVal, 10) < 9) ||
                     (rb4800baud.Checked == true && Convert.ToInt32(pVal, 10) < 5) ||
                     (rb9600baud.Checked == true && Convert.ToInt32(pVal, 10) < 3))
            {
                // Example: at 2400 baud, "7" passes 2–100 but is below 9, so the box gets "9". At
                // 9600 baud, "2" is below 3 and reaches the final else, so the box gets "5".
                MessageBox.Show("Value out of Range", "Serial Timeout", MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                // The 4800 and 9600 cases both fall through to the final else and share "5". That
                // value meets both of their minimums (5 and 3).
                if (rb1200baud.Checked == true)
                    tbTimeout.Text = "17";
                else if (rb2400baud.Checked == true)
                    tbTimeout.Text = "9";
                else
                    tbTimeout.Text = "5";
            }
            else
                tbTimeout.Text = pVal;
        }

        /// <summary>
        /// Bit 0 drives the low-power box, bit 1 the serial wake-up box and bit 2 the timer wake-up
        /// box. Higher bits are ignored. GUI_GetWakeUpOptions packs the same three bits.
        /// </summary>
        private void GUI_SetWakeUpOptions(string pVal)
        {
            byte lBitmask = Convert.ToByte(pVal);
            if ((lBitmask & 1) != 0)
                cbEnableLowPwr.Checked = true;
            else
                cbEnableLowPwr.Checked = false;

            if ((lBitmask & 2) != 0)
                cbSerialWakeUp.Checked = true;
            else
                cbSerialWakeUp.Checked = false;

            if ((lBitmask & 4) != 0)
                cbTimerWakeUp.Checked = true;
            else
                cbTimerWakeUp.Checked = false;
        }

        /// <summary>
        /// Unlike the setters above, this has no range check of its own; the text, box and caption
        /// are passed to SetGenericTextBoxField.
        /// </summary>
        private void GUI_SetWakeUpTimeOut(string pVal)
        {
            SetGenericTextBoxField(tbWakeupTimeout, pVal, "Wake Up Time Out");
        }

        private void GUI_SetSleepTime(string pVal)
        {
            SetGenericTextBoxField(tbSleepTimeout, pVal, "Sleep Time");
        }

        /// <summary>
        /// Returns the raw box text without validation, so getters built on it can return empty or
        /// non-numeric strings.
        /// </summary>
        private string GetGenericTextBoxField(TextBox pBox)
        {
            return pBox.Text;
        }

        /// <summary>
        /// Tests the mode buttons in a fixed order and returns the position of the first one
        /// checked, from "0" to "16". If none of those seventeen is checked, including when no
        /// button is checked at all, the result is "17".
        /// </summary>
        private string GUI_GetMode()
        {
            if (rbS1m.Checked == true)
                return "0";
            if (rbS1o.Checked == true)
                return "1";
            if (rbS2m.Checked == true)
                return "2";
            if (rbS2o.Checked == true)
                return "3";
            if (rbT1m.Checked == true)
                return "4";
            if (rbT1o.Checked == true)
                return "5";
            if (rbT2m.Checked == true)
                return "6";
            if (rbT2o.Checked == true)
                return "7";
            if (rbR2m.Checked == true)
                return "8";
            if (rbR2o.Checked == true)
                return "9";
            if (rbC1m.Checked == true)
                return "10";
            if (rbC1o.Checked == true)
                return "11";
            if (rbC2m.Checked == true)
                return "12";
            if (rbC2o.Checked == true)
                return "13";
            if (rbN1m.Checked == true)
                return "14";
            if (rbN1o.Checked == true)
                return "15";
            if (rbN2m.Checked == true)
                return "16";
            return "17";
        }

        /// <summary>
        /// Packs five check boxes into bits 0–4, in the same field order as the TX format below.
        /// Example: length and CI boxes checked gives 1 | 16 = 17, returned as "17".
        /// </summary>
        private string GUI_GetRxFormat()
        {
            byte lBitmask = 0;
            if (cbRxLength.Checked == true)
                lBitmask |= 1;
            if (cbRxCField.Checked == true)
                lBitmask |= 2;
            if (cbRxMField.Checked == true)
                lBitmask |= 4;
            if (cbRxAField.Checked == true)
                lBitmask |= 8;
            if (cbRxCIField.Checked == true)
                lBitmask |= 16;

            // The byte is formatted as plain base-10 text, the same form the setters parse back.
            return Convert.ToString(lBitmask, 10);
        }

        /// <summary>
        /// Uses the first five bits in the same order as the RX format, plus bits 5–7 for three
        /// extra TX-only flags, so the whole byte is in use.
        /// </summary>
        private string GUI_GetTxFormat()
        {
            byte lBitmask = 0;
            if (cbTxLength.Checked == true)
                lBitmask |= 1;
            if (cbTxCField.Checked == true)
                lBitmask |= 2;
            if (cbTxMField.Checked == true)
                lBitmask |= 4;
            if (cbTxAField.Checked == true)
                lBitmask |= 8;
            if (cbTxCIField.Checked == true)
                lBitmask |= 16;
            if (cbTxLQI.Checked == true)
                lBitmask |= 32;
            if (cbTxWakeUpChar.Checked == true)
                lBitmask |= 64;
            if (cbTxRSSI.Checked == true)
                lBitmask |= 128;

            return Convert.ToString(lBitmask, 10);
        }

        /// <summary>
        /// The C, M, A and CI getters below return box text exactly as typed, with no range or
        /// format check in this method.
        /// </summary>
        private string GUI_GetCField()
        {
            return GetGenericTextBoxField(tbCField);
        }

        private string GUI_GetMField0()
        {
            return GetGenericTextBoxField(tbMField0);
        }

        private string GUI_GetMField1()
        {
            return GetGenericTextBoxField(tbMField1);
        }

        private string GUI_GetAField0()
        {
            return GetGenericTextBoxField(tbAField0);
        }

        private string GUI_GetAField1()
        {
            return GetGenericTextBoxField(tbAField1);
        }

        private string GUI_GetAField2()
        {
            return GetGenericTextBoxField(tbAField2);
        }

        private string GUI_GetAField3()
        {
            return GetGenericTextBoxField(tbAField3);
        }

        private string GUI_GetAField4()
        {
            return GetGenericTextBoxField(tbAField4);
        }

        private string GUI_GetAField5()
        {
            return GetGenericTextBoxField(tbAField5);
        }

        private string GUI_GetCIField()
        {
            return GetGenericTextBoxField(tbCIField);
        }

        /// <summary>
        /// Returns the index of the first checked channel button, "0"–"8". When none of those nine
        /// is checked, the result is "9".
        /// </summary>
        private string GUI_GetRadioChannel()
        {
            if (rbCh0.Checked == true)
                return "0";
            if (rbCh1.Checked == true)
                return "1";
            if (rbCh2.Checked == true)
                return "2";
            if (rbCh3.Checked == true)
                return "3";
            if (rbCh4.Checked == true)
                return "4";
            if (rbCh5.Checked == true)
                return "5";
            if (rbCh6.Checked == true)
                return "6";
            if (rbCh7.Checked == true)
                return "7";
            if (rbCh8.Checked == true)
                return "8";
            return "9";
        }

        /// <summary>
        /// A binary choice: "0" only when the short preamble button is checked, otherwise "1".
        /// </summary>
        private string GUI_GetPreambleLength()
        {
            if (rbShortPreamb.Checked == true)
                return "0";
            return "1";
        }

        /// <summary>
        /// Returns "3" whenever none of the first three power buttons is checked. It does not look
        /// at whether the fourth button is visible.
        /// </summary>
        private string GUI_GetRadioOutputPower()
        {
            if (rb1dBm.Checked == true)
                return "0";
            if (rb2dBm.Checked == true)
                return "1";
            if (rb3dBm.Checked == true)
                return "2";
            return "3";
        }

        /// <summary>
        /// Uses the same 1–8 numbering as GUI_SetSerialSpeed. Code "8" also covers the case where
        /// none of the first seven buttons is checked.
        /// </summary>
        private string GUI_GetSerialSpeed()
        {
            if (rb1200baud.Checked == true)
                return "1";
            if (rb2400baud.Checked == true)
                return "2";
            if (rb4800baud.Checked == true)
                return "3";
            if (rb9600baud.Checked == true)
                return "4";
            if (rb19200baud.Checked == true)
                return "5";
            if (rb38400baud.Checked == true)
                return "6";
            if (rb57600baud.Checked == true)
                return "7";
            return "8";
        }

        private string GUI_GetSerialTimeOut()
        {
            return GetGenericTextBoxField(tbTimeout);
        }

        /// <summary>
        /// Inverse of GUI_SetWakeUpOptions. For example, low power plus timer wake-up gives 1 | 4 =
        /// "5".
        /// </summary>
        private string GUI_GetWakeUpOptions()
        {
            byte lBitmask = 0;
            if (cbEnableLowPwr.Checked == true)
                lBitmask |= 1;
            if (cbSerialWakeUp.Checked == true)
                lBitmask |= 2;
            if (cbTimerWakeUp.Checked == true)
                lBitmask |= 4;

            return Convert.ToString(lBitmask, 10);
        }

        private string GUI_GetWakeUpTimeOut()
        {
            return GetGenericTextBoxField(tbWakeupTimeout);
        }

        private string GUI_GetSleepTime()
        {
            return GetGenericTextBoxField(tbSleepTimeout);
        }

        /// <summary>
        /// Item 0 is read unconditionally, so the filter list must contain at least one item or
        /// GetItemCheckState throws. Items 1 and 2 are checked only when the list has that many
        /// entries, so a shorter list just leaves those bits clear.
        /// </summary>
        private string GUI_GetRxFilter()
        {
            byte lBitmask = 0;
            if (checkedListBoxRxFilter.GetItemCheckState(0) == CheckState.Checked)
                lBitmask |= 1;

            // The count check lets the same method work with list lengths of one, two or three
            // items.
            if (checkedListBoxRxFilter.Items.Count > 1 &&
                checkedListBoxRxFilter.GetItemCheckState(1) == CheckState.Checked)
                lBitmask |= 2;

            if (checkedListBoxRxFilter.Items.Count > 2 &&
                checkedListBoxRxFilter.GetItemCheckState(2) == CheckState.Checked)
                lBitmask |= 4;

            return Convert.ToString(lBitmask, 10);
        }

        /// <summary>
        /// Each bit is gated by the exact text in _strPart, so the same checked item can count or
        /// not depending on that string. If _strPart matches neither string compared here, the
        /// result is "0" no matter what is checked.
        /// </summary>
        private string GUI_GetTxOptions()
        {
            byte lBitmask = 0;

            // Bit 0 is only possible under the Mode R2 string, and bit 1 under either string; bits
            // 2–6 require the 2013 string.
            if (_strPart == "EN13757-4 + EN13757-5 Mode R2" &&
                checkedListBoxTxOptions.GetItemCheckState(0) == CheckState.Checked)
                lBitmask |= 1;
            if ((_strPart == "EN13757-4 + EN13757-5 Mode R2" || _strPart == "EN 13757-4:2013") &&
                checkedListBoxTxOptions.GetItemCheckState(1) == CheckState.Checked)
                lBitmask |= 2;
            // Bit 2 also needs one of the eight C or N mode buttons. Example: with the 2013
            // string, C1m selected and items 2 and 3 checked, the result is 4 | 8 = "12". With T1m
            // selected instead, item 2 is ignored and the result is "8".
            if (_strPart == "EN 13757-4:2013" && (rbC1m.Checked || rbC1o.Checked || rbC2m.Checked || rbC2o.Checked ||
                                           rbN1m.Checked || rbN1o.Checked || rbN2m.Checked || rbN2o.Checked) &&
                checkedListBoxTxOptions.GetItemCheckState(2) == CheckState.Checked)
                lBitmask |= 4;
            if (_strPart == "EN 13757-4:2013" && checkedListBoxTxOptions.GetItemCheckState(3) == CheckState.Checked)
                lBitmask |= 8;
            if (_strPart == "EN 13757-4:2013" && checkedListBoxTxOptions.GetItemCheckState(4) == CheckState.Checked)
                lBitmask |= 16;
            if (_strPart == "EN 13757-4:2013" && checkedListBoxTxOptions.GetItemCheckState(5) == CheckState.Checked)
                lBitmask |= 32;
            if (_strPart == "EN 13757-4:2013" && checkedListBoxTxOptions.GetItemCheckState(6) == CheckState.Checked)
                lBitmask |= 64;
            return Convert.ToString(lBitmask, 10);
        }

        /// <summary>
        /// Builds the byte that GUI_SetTxRxPin splits: RX in the low nibble and TX shifted into the
        /// high nibble. Example: RX 3 and TX 5 give 3 | 80 = "83".
        /// </summary>
        private string GUI_GetRxTxPin()
        {
            byte lBitmask = 0;
            byte lTemp = 0;
            byte lPin = 0;

            // The cast from decimal to byte throws if the control's value is outside 0–255.
            lTemp = (byte)numRXPin.Value;
            lBitmask |= lTemp;

            lPin = (byte)numTXPin.Value;
            // The shift is assigned back into a byte, so any TX bits above bit 3 are dropped. A TX
            // value of 0–15 fits the high nibble intact.
            lPin <<= 4;
            lBitmask |= lPin;
            return Convert.ToString(lBitmask, 10);
        }

        /// <summary>
        /// Inverse of GUI_SetChannelPlan: item n checked sets bit n. It reads indexes 0–7
        /// unconditionally, so the list needs eight items.
        /// </summary>
        private string GUI_GetChannelPlan()
        {
            byte lBitmask = 0;
            if (cbChPlan.GetItemCheckState(0) == CheckState.Checked)
                lBitmask |= 1;
            if (cbChPlan.GetItemCheckState(1) == CheckState.Checked)
                lBitmask |= 2;
            if (cbChPlan.GetItemCheckState(2) == CheckState.Checked)
                lBitmask |= 4;
            if (cbChPlan.GetItemCheckState(3) == CheckState.Checked)
                lBitmask |= 8;
            if (cbChPlan.GetItemCheckState(4) == CheckState.Checked)
                lBitmask |= 16;
            if (cbChPlan.GetItemCheckState(5) == CheckState.Checked)
                lBitmask |= 32;
            if (cbChPlan.GetItemCheckState(6) == CheckState.Checked)
                lBitmask |= 64;
            if (cbChPlan.GetItemCheckState(7) == CheckState.Checked)
                lBitmask |= 128;

            return Convert.ToString(lBitmask, 10);
        }

        /// <summary>
        /// Returns the selected index as text for indexes 0–7. Any other index, including 8 and -1
        /// (no selection), returns "8".
        /// </summary>
        private string GUI_GetCurrentChannel()
        {
            if (cbCurrCh.SelectedIndex == 0)
                return "0";
            if (cbCurrCh.SelectedIndex == 1)
                return "1";
            if (cbCurrCh.SelectedIndex == 2)
                return "2";
            if (cbCurrCh.SelectedIndex == 3)
                return "3";
            if (cbCurrCh.SelectedIndex == 4)
                return "4";
            if (cbCurrCh.SelectedIndex == 5)
                return "5";
            if (cbCurrCh.SelectedIndex == 6)
                return "6";
            if (cbCurrCh.SelectedIndex == 7)
                return "7";
            return "8";
        }

        /// <summary>
        /// Produces only "1" or "0", both of which GUI_SetIndications maps back to the same check
        /// state.
        /// </summary>
        private string GUI_GetIndications()
        {
            if (cbIndications.Checked == true)
                return "1";
            return "0";
        }

        /// <summary>
        /// Returns the box text unchecked, so a threshold typed in by hand is not held to the
        /// 50–110 range that GUI_SetLBTThreshold applies.
        /// </summary>
        private string GUI_GetLBTThreshold()
        {
            return GetGenericTextBoxField(tbLBTTsh);
        }

        #endregion
    }
}
