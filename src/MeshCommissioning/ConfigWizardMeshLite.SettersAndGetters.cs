/*
 * Moves configuration values between decimal strings and the wizard's controls for a mesh radio
 * module. The GUI_Set methods check each value against a fixed bound or against the minimum,
 * maximum and default that _rifxRanges gives for a register number. They then update controls, or
 * show an error box and often fall back to the register default. The GUI_Get methods read the
 * controls back into decimal strings, so each Set/Get pair must agree on codes and bit positions.
 * The CheckedChanged handlers enable, disable and prefill controls for the chosen module role, and
 * several methods branch on whether _strPlatfVer is "DV".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Dynamic;
using System.Resources;

namespace MeshCommissioning
{
    public partial class ConfigWizardMeshLite : Form
    {
        #region GUI Feedbacks

        /// <summary>
        /// Writes one byte of the network period, which tbPeriod holds as a single decimal number
        /// made of three bytes. This method owns bits 8 to 15 and leaves the other two bytes as
        /// they were. Convert.ToInt32 throws FormatException if pVal is not a decimal number.
        /// </summary>
        private void GUI_SetNetPeriod(string pVal)
        {
            // Values above 255 do not fit in one byte, so they are refused with no change to
            // tbPeriod.
            if (Convert.ToInt32(pVal, 10) > 255)
            {
                MessageBox.Show("Value out of Range", "Network Period", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // With nothing yet in the box there is no composite to merge into, so pVal becomes
                // the whole number as it is, without the register range check below.
                if (tbPeriod.Text == "") tbPeriod.Text = pVal;
                else
                {
                    // Registers 320, 321 and 322 hold the low, middle and high byte limits of the
                    // period. They are combined below in that byte order.
                    int[] minVal = new int[3] { _rifxRanges.FindMinimumFromRegister(320), _rifxRanges.FindMinimumFromRegister(321), _rifxRanges.FindMinimumFromRegister(322) };
                    int[] maxVal = new int[3] { _rifxRanges.FindMaximumFromRegister(320), _rifxRanges.FindMaximumFromRegister(321), _rifxRanges.FindMaximumFromRegister(322) };
                    int[] defVal = new int[3] { _rifxRanges.FindDefaultFromRegister(320), _rifxRanges.FindDefaultFromRegister(321), _rifxRanges.FindDefaultFromRegister(322) };

                    // Example: tbPeriod "65793" (0x010101) with pVal "2". Clearing bits 8 to 15
                    // gives 0x010001, and OR-ing 2 << 8 gives 0x010201, which is 66049.
                    UInt32 value = Convert.ToUInt32(tbPeriod.Text, 10);
                    value = value & 0xffff00ff;
                    // The shift binds tighter than the OR, so pVal is moved into the middle byte
                    // before it is merged.
                    value = value | Convert.ToUInt32(pVal, 10) << 8;

                    UInt32 minRange = 0;
                    UInt32 maxRange = 0;
                    UInt32 defRange = 0;

                    // Packs the three per-register byte limits into 24-bit numbers, so the range
                    // test compares the whole period. For example, maxima 255, 255, 255 give
                    // 0xFFFFFF (16777215), and minima 1, 0, 0 give 1.
                    for (int i = 0; i < 3; i++)
                    {
                        minRange |= (UInt32)(minVal[i] << (8 * i));
                        maxRange |= (UInt32)(maxVal[i] << (8 * i));
                        defRange |= (UInt32)(defVal[i] << (8 * i));
                    }                
          
                    // The test is on the combined value, so one byte may fall outside its own
                    // register limits as long as the whole period stays inside the packed range.
                    if (value >= minRange && value <= maxRange)
                    {
                        tbPeriod.Text = Convert.ToString(value, 10);
                    }
                    else
                    {
                        MessageBox.Show("Value out of Range", "Network Period", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // On failure the whole period is reset to the packed defaults, not only
                        // the byte that was written.
                        tbPeriod.Text = Convert.ToString(defRange, 10);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge as GUI_SetNetPeriod but for the high byte, bits 16 to 23, which
        /// GUI_GetNetPeriodMsb reads back. The same registers 320 to 322 supply the packed range
        /// and default.
        /// </summary>
        private void GUI_SetNetPeriodMsb(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) > 255)
            {
                MessageBox.Show("Value out of Range", "Network Period MSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // An empty box again takes pVal as the whole number, so the value lands in the low
                // byte rather than bits 16 to 23.
                if (tbPeriod.Text == "") tbPeriod.Text = pVal;
                else
                {
                    int[] minVal = new int[3] { _rifxRanges.FindMinimumFromRegister(320), _rifxRanges.FindMinimumFromRegister(321), _rifxRanges.FindMinimumFromRegister(322) };
                    int[] maxVal = new int[3] { _rifxRanges.FindMaximumFromRegister(320), _rifxRanges.FindMaximumFromRegister(321), _rifxRanges.FindMaximumFromRegister(322) };
                    int[] defVal = new int[3] { _rifxRanges.FindDefaultFromRegister(320), _rifxRanges.FindDefaultFromRegister(321), _rifxRanges.FindDefaultFromRegister(322) };

                    UInt32 value = Convert.ToUInt32(tbPeriod.Text, 10);
                    // Clears only the high byte, so the low and middle bytes set earlier survive.
                    // Example: 0x010201 becomes 0x000201, and pVal "3" then gives 0x030201.
                    value = value & 0xff00ffff;
                    value = value | Convert.ToUInt32(pVal, 10) << 16;

                    UInt32 minRange = 0;
                    UInt32 maxRange = 0;
                    UInt32 defRange = 0;

                    for (int i = 0; i < 3; i++)
                    {
                        minRange |= (UInt32)(minVal[i] << (8 * i));
                        maxRange |= (UInt32)(maxVal[i] << (8 * i));
                        defRange |= (UInt32)(defVal[i] << (8 * i));
                    }

                    if (value >= minRange && value <= maxRange)
                    {
                        tbPeriod.Text = Convert.ToString(value, 10);
                    }
                    else
                    {
                        MessageBox.Show("Value out of Range", "Network Period MSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbPeriod.Text = Convert.ToString(defRange, 10);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the super frame duration only inside the inclusive bounds of register 324.
        /// Otherwise it shows an error and puts that register's default in tbFrame, so the box
        /// never keeps a rejected value.
        /// </summary>
        private void GUI_SetSuperFramDuration(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(324) && Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(324))
                tbFrame.Text = pVal;
            else
            {
                MessageBox.Show("Value out of Range", "Super Frame Duration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbFrame.Text = _rifxRanges.FindDefaultFromRegister(324).ToString();
            }
        }

        /// <summary>
        /// Selects the low power radio button for the mode code. Code "1" is refused while the end
        /// point role is selected, which matches rbEndPoint_CheckedChanged disabling rbLpChild. Any
        /// code other than "0" to "2" only shows an error and leaves the selection unchanged.
        /// </summary>
        private void GUI_SetLowPower(string pVal)
        {
            switch (pVal)
            {
                case "0": //BROADCAST_DISABLED
                    rbLpDis.Checked = true;
                    break;
                case "1":   //BROADCAST_PTP
                    if (!rbEndPoint.Checked) rbLpChild.Checked = true;
                    else MessageBox.Show("Value out of Range", "Low Power Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case "2":               //BROADCAST_GLOBAL
                    // Setting Checked raises CheckedChanged, so the wake-up box state follows
                    // through rbLpTotal_CheckedChanged where that handler is attached.
                    rbLpTotal.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Low Power Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Range check against register 341, with the same fall back to the register default as the
        /// super frame duration.
        /// </summary>
        private void GUI_SetPeriodicWakeUp(string pVal)
        {
            if (Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(341) && Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(341))
                tbWakeUp.Text = pVal;
            else
            {
                MessageBox.Show("Value out of Range", "Periodic Wake Up", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbWakeUp.Text = _rifxRanges.FindDefaultFromRegister(341).ToString();
            }
        }

        /// <summary>
        /// Codes "0" to "3" match those GUI_GetAutoTelemetry returns. Unknown codes leave the
        /// current selection as it is.
        /// </summary>
        private void GUI_SetAutoTelemetry(string pVal)
        {
            switch (pVal)
            {
                case "0": //INCOMING_TEL_DISABLED
                    rbTelDis.Checked = true;
                    break;
                case "1":   //INCOMING_TEL_DIGITAL
                    rbTelDig.Checked = true;
                    break;
                case "2":   //INCOMING_TEL_ANALOGUE 
                    rbAnalog.Checked = true;
                    break;
                case "3":               //INCOMING_TEL_DIGITAL_AND_ANALOGUE
                    rbDigAnalog.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Automatic Telemetry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Only "0" and "1" are valid. Any other string, including "00" or " 1", is reported as out
        /// of range because the match is on exact text.
        /// </summary>
        private void GUI_SetIRQSourceInfo(string pVal)
        {
            switch (pVal)
            {
                case "0": //IRQ_SOURCE_INFO_DISABLED
                    cbIRQSourceInfo.Checked = false;
                    break;
                case "1":   //IRQ_SOURCE_INFO_ENABLED
                    cbIRQSourceInfo.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "IRQ Source Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Decodes a GPIO direction mask in which a set bit means input and a clear bit means
        /// output. The pin to bit mapping must stay identical to GUI_GetInputOutput.
        /// </summary>
        private void GUI_SetInputOutput(string pVal)
        {
            // On the "DV" platform pins 1 to 6 sit on bits 2 to 7 (0x04 to 0x80), and bits 0 and 1
            // are ignored. Example: "12" (0x0C) makes pins 1 and 2 inputs and pins 3 to 6 outputs.
            if (_strPlatfVer == "DV")
            {
                if (Convert.ToInt32(pVal, 10) > 255) MessageBox.Show("Value out of Range", "GPIO input/output", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    byte io = Convert.ToByte(pVal, 10);

                    if ((io & 0x04) != 0x00) rbTinyIn1.Checked = true;
                    else rbTinyOut1.Checked = true;

                    if ((io & 0x08) != 0x00) rbTinyIn2.Checked = true;
                    else rbTinyOut2.Checked = true;

                    if ((io & 0x10) != 0x00) rbTinyIn3.Checked = true;
                    else rbTinyOut3.Checked = true;

                    if ((io & 0x20) != 0x00) rbTinyIn4.Checked = true;
                    else rbTinyOut4.Checked = true;

                    if ((io & 0x40) != 0x00) rbTinyIn5.Checked = true;
                    else rbTinyOut5.Checked = true;

                    if ((io & 0x80) != 0x00) rbTinyIn6.Checked = true;
                    else rbTinyOut6.Checked = true;
                }
            }
            else
            {
                // On the other platform pins 3 to 9 sit on bits 0 to 6, so 127 is the largest mask
                // with meaning.
                if (Convert.ToInt32(pVal, 10) > 127) MessageBox.Show("Value out of Range", "GPIO input/output", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    byte io = Convert.ToByte(pVal, 10);

                    if ((io & 0x01) != 0x00) rbNE50In3.Checked = true;
                    else rbNE50Out3.Checked = true;

                    if ((io & 0x02) != 0x00) rbNE50In4.Checked = true;
                    else rbNE50Out4.Checked = true;

                    if ((io & 0x04) != 0x00) rbNE50In5.Checked = true;
                    else rbNE50Out5.Checked = true;

                    if ((io & 0x08) != 0x00) rbNE50In6.Checked = true;
                    else rbNE50Out6.Checked = true;

                    if ((io & 0x10) != 0x00) rbNE50In7.Checked = true;
                    else rbNE50Out7.Checked = true;

                    if ((io & 0x20) != 0x00) rbNE50In8.Checked = true;
                    else rbNE50Out8.Checked = true;

                    if ((io & 0x40) != 0x00) rbNE50In9.Checked = true;
                    else rbNE50Out9.Checked = true;
                }
            }
        }

        /// <summary>
        /// Decodes the interrupt enable mask. Each IRQ checkbox uses the same bit as its pin in the
        /// input/output mask, so one bit position describes one pin in both registers.
        /// </summary>
        private void GUI_SetIRQ(string pVal)
        {
            // The byte is parsed before any range check, so a value that does not fit a byte
            // throws OverflowException here rather than reaching the message box.
            byte io = Convert.ToByte(pVal, 10);

            if (_strPlatfVer == "DV")
            {
                if (Convert.ToInt32(pVal, 10) > 255) MessageBox.Show("Value out of Range", "GPIO IRQ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    // On "DV" only pins 2, 5 and 6 have IRQ boxes, at 0x08, 0x40 and 0x80. Other
                    // set bits are ignored.
                    if ((io & 0x08) != 0x00) cbTinyIRQ2.Checked = true;
                    else cbTinyIRQ2.Checked = false;

                    if ((io & 0x40) != 0x00) cbTinyIRQ5.Checked = true;
                    else cbTinyIRQ5.Checked = false;

                    if ((io & 0x80) != 0x00) cbTinyIRQ6.Checked = true;
                    else cbTinyIRQ6.Checked = false;
                }
            }
            else
            {
                // The other platform has no range test. Bits 0 to 5 map to IRQ boxes 3 to 8, and
                // bits 6 and 7 are ignored.
                if ((io & 0x01) != 0x00) cbNE50IRQ3.Checked = true;
                else cbNE50IRQ3.Checked = false;

                if ((io & 0x02) != 0x00) cbNE50IRQ4.Checked = true;
                else cbNE50IRQ4.Checked = false;

                if ((io & 0x04) != 0x00) cbNE50IRQ5.Checked = true;
                else cbNE50IRQ5.Checked = false;

                if ((io & 0x08) != 0x00) cbNE50IRQ6.Checked = true;
                else cbNE50IRQ6.Checked = false;

                if ((io & 0x10) != 0x00) cbNE50IRQ7.Checked = true;
                else cbNE50IRQ7.Checked = false;

                if ((io & 0x20) != 0x00) cbNE50IRQ8.Checked = true;
                else cbNE50IRQ8.Checked = false;
            }
        }

        #endregion

        #region mainWindowFunctions

        /// <summary>
        /// Configures the form for the end point role. Timing, payload and acknowledge groups are
        /// disabled, association and parent IDs are enabled, and the client ID is preset to 48 in
        /// both bytes.
        /// </summary>
        private void rbEndPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEndPoint.Checked)
            {
                gbTiming.Enabled = false;
                gbPayload.Enabled = false;
                gbAck.Enabled = false;
                gbAssocation.Enabled = true;
                tbParentLsb.Enabled = true;
                tbParentMsb.Enabled = true;


                tbClientLsb.Text = "48";
                // Each ID byte box has a companion box that shows the character whose code equals
                // the byte value. Convert.ToByte throws if the text is not 0 to 255.
                if (tbClientLsb.Text != "") { byte a = Convert.ToByte(tbClientLsb.Text); char b = Convert.ToChar(a); tbASCIICliIdLSB.Text = Convert.ToString(b); }
                tbClientMsb.Text = "48";
                if (tbClientMsb.Text != "") { byte a = Convert.ToByte(tbClientMsb.Text); char b = Convert.ToChar(a); tbASCIICliIdMSB.Text = Convert.ToString(b); }


                tbClientLsb.Enabled = true;
                tbClientMsb.Enabled = true;

                // The wake-up period is editable only for an end point with total low power, the
                // same rule rbLpTotal_CheckedChanged keeps from its side.
                if (rbLpTotal.Checked) tbWakeUp.Enabled = true;
                else tbWakeUp.Enabled = false;
                // End points cannot use the per-child low power mode, which GUI_SetLowPower also
                // refuses for this role.
                rbLpChild.Enabled = false;
                gbMeasDataMessRSSI.Enabled = true;
            }
            else
            {
                // Leaving the end point role locks the wake-up box and resets it to "1", so a
                // later GUI_GetPeriodicWakeUp never returns an end point value for another role.
                tbWakeUp.Enabled = false;
                tbWakeUp.Text = "1";
                rbLpChild.Enabled = true;
            }
        }

        /// <summary>
        /// Configures the form for the router role. Timing stays enabled but base time and network
        /// period are locked, the router position becomes editable, and the client ID is preset to
        /// 48 in both bytes, as for an end point.
        /// </summary>
        private void rbRouter_CheckedChanged(object sender, EventArgs e)
        {

            if (rbRouter.Checked)
            {
                gbPayload.Enabled = false;
                gbAck.Enabled = false;
                gbTiming.Enabled = true;
                gbBaseTime.Enabled = false;
                gbAssocation.Enabled = true;
                tbPeriod.Enabled = false;
                tbFrame.Enabled = true;
                tbPosition.Enabled = true;
                tbParentLsb.Enabled = true;
                tbParentMsb.Enabled = true;
                tbClientLsb.Text = "48";
                if (tbClientLsb.Text != "") { byte a = Convert.ToByte(tbClientLsb.Text); char b = Convert.ToChar(a); tbASCIICliIdLSB.Text = Convert.ToString(b); }
                tbClientMsb.Text = "48";
                if (tbClientMsb.Text != "") { byte a = Convert.ToByte(tbClientMsb.Text); char b = Convert.ToChar(a); tbASCIICliIdMSB.Text = Convert.ToString(b); }

                tbClientLsb.Enabled = true;
                tbClientMsb.Enabled = true;
                gbMeasDataMessRSSI.Enabled = true;
            }
        }

        /// <summary>
        /// Configures the form for the coordinator role, which has no parent or association. Parent
        /// and client IDs are forced to 255 in both bytes and locked, and the base time is set to
        /// 125 ms.
        /// </summary>
        private void rbCoord_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCoord.Checked)
            {
                gbAssocation.Enabled = false;
                gbTiming.Enabled = true;
                tbPeriod.Enabled = true;
                tbFrame.Enabled = true;
                tbPosition.Enabled = false;
                gbPayload.Enabled = true;
                gbAck.Enabled = true;
                gbBaseTime.Enabled = true;
                tbParentLsb.Text = "255";
                if (tbParentLsb.Text != "") { byte a = Convert.ToByte(tbParentLsb.Text); char b = Convert.ToChar(a); tbASCIIParIdLSB.Text = Convert.ToString(b); }
                tbParentMsb.Text = "255";
                if (tbParentMsb.Text != "") { byte a = Convert.ToByte(tbParentMsb.Text); char b = Convert.ToChar(a); tbASCIIParIdMSB.Text = Convert.ToString(b); }


                tbParentLsb.Enabled = false;
                tbParentMsb.Enabled = false;
                tbClientLsb.Text = "255";
                if (tbClientLsb.Text != "") { byte a = Convert.ToByte(tbClientLsb.Text); char b = Convert.ToChar(a); tbASCIICliIdLSB.Text = Convert.ToString(b); }
                tbClientMsb.Text = "255";
                if (tbClientMsb.Text != "") { byte a = Convert.ToByte(tbClientMsb.Text); char b = Convert.ToChar(a); tbASCIICliIdMSB.Text = Convert.ToString(b); }

                tbClientLsb.Enabled = false;
                tbClientMsb.Enabled = false;
                rb125ms.Checked = true;

                // RSSI in measurement messages is unchecked as well as disabled, so
                // GUI_GetMeasDataMessRSSI returns "0" for a coordinator.
                gbMeasDataMessRSSI.Enabled = false;
                cbMeasDataMessRSSI.Checked = false;
            }
        }

        /// <summary>
        /// The timeout box is used only when the timeout protocol is selected.
        /// GUI_GetSerialProtocol ignores it for stuffing.
        /// </summary>
        private void rbStuff_CheckedChanged(object sender, EventArgs e)
        {
            if (rbStuff.Checked)
            {
                tbTimeout.Enabled = false;
            }
        }

        private void rbTimeout_CheckedChanged(object sender, EventArgs e)
        {

            if (rbTimeout.Checked)
            {
                tbTimeout.Enabled = true;
            }
        }

        /// <summary>
        /// Enables the wake-up period only when total low power and the end point role are both
        /// selected.
        /// </summary>
        private void rbLpTotal_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLpTotal.Checked)
            {
                if (rbEndPoint.Checked) tbWakeUp.Enabled = true;
                else tbWakeUp.Enabled = false;
            }
            else
            {
                // Clearing total low power resets the wake-up period to "1" as well as locking it.
                tbWakeUp.Enabled = false;
                tbWakeUp.Text = "1";
            }
        }

        /// <summary>
        /// An input pin may raise an interrupt, so its IRQ box becomes available.
        /// </summary>
        private void rbIn2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyIn2.Checked)
            {
                cbTinyIRQ2.Enabled = true;
            }
        }

        /// <summary>
        /// An output pin cannot have an interrupt. The box is unchecked as well as disabled so
        /// GUI_GetIRQ does not report an IRQ bit for an output.
        /// </summary>
        private void rbOut2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyOut2.Checked)
            {
                cbTinyIRQ2.Enabled = false;
                cbTinyIRQ2.Checked = false;
            }
        }

        /// <summary>
        /// Same input rule as rbIn2_CheckedChanged, for pin 5.
        /// </summary>
        private void rbIn5_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyIn5.Checked)
            {
                cbTinyIRQ5.Enabled = true;
            }
        }

        /// <summary>
        /// Same output rule as rbOut2_CheckedChanged, for pin 5, keeping bit 0x40 clear in the IRQ
        /// mask.
        /// </summary>
        private void rbOut5_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyOut5.Checked)
            {
                cbTinyIRQ5.Enabled = false;
                cbTinyIRQ5.Checked = false;
            }
        }

        /// <summary>
        /// Same input rule, for pin 6.
        /// </summary>
        private void rbIn6_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyIn6.Checked)
            {
                cbTinyIRQ6.Enabled = true;
            }
        }

        /// <summary>
        /// Same output rule, for pin 6, keeping bit 0x80 clear in the IRQ mask.
        /// </summary>
        private void rbOut6_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyOut6.Checked)
            {
                cbTinyIRQ6.Enabled = false;
                cbTinyIRQ6.Checked = false;
            }
        }

        #endregion

        #region GUI_GET_FUNCTIONS

        /// <summary>
        /// Returns "3" whenever none of the first three buttons is checked, so the digital and
        /// analogue mode is also the fallback.
        /// </summary>
        private string GUI_GetAutoTelemetry()
        {
            if (rbTelDis.Checked) return "0";
            else if (rbTelDig.Checked) return "1";
            else if (rbAnalog.Checked) return "2";
            else return "3";
        }

        private string GUI_GetIRQSourceInfo()
        {
            if (cbIRQSourceInfo.Checked) return "1";
            else return "0";
        }

        /// <summary>
        /// Builds the IRQ mask with the same bit layout that GUI_SetIRQ decodes, returned as a
        /// decimal string. Example: on "DV" with IRQ2 and IRQ6 checked, 0x08 | 0x80 = 136 gives
        /// "136".
        /// </summary>
        private string GUI_GetIRQ()
        {
            byte io = 0;
            if (_strPlatfVer == "DV")
            {
                if (cbTinyIRQ2.Checked) io |= 0x08;
                if (cbTinyIRQ5.Checked) io |= 0x40;
                if (cbTinyIRQ6.Checked) io |= 0x80;
            }
            else
            {
                if (cbNE50IRQ3.Checked) io |= 0x01;
                if (cbNE50IRQ4.Checked) io |= 0x02;
                if (cbNE50IRQ5.Checked) io |= 0x04;
                if (cbNE50IRQ6.Checked) io |= 0x08;
                if (cbNE50IRQ7.Checked) io |= 0x10;
                if (cbNE50IRQ8.Checked) io |= 0x20;
            }
            return Convert.ToString(io, 10);
        }

        /// <summary>
        /// Builds the direction mask that GUI_SetInputOutput decodes, with a set bit for each input
        /// pin. Example: non-"DV" with pins 3 and 5 as inputs gives 0x01 | 0x04 = "5".
        /// </summary>
        private string GUI_GetInputOutput()
        {
            byte io = 0;
            if (_strPlatfVer == "DV")
            {
                if (rbTinyIn1.Checked) io |= 0x04;
                if (rbTinyIn2.Checked) io |= 0x08;
                if (rbTinyIn3.Checked) io |= 0x10;
                if (rbTinyIn4.Checked) io |= 0x20;
                if (rbTinyIn5.Checked) io |= 0x40;
                if (rbTinyIn6.Checked) io |= 0x80;
            }
            else
            {
                if (rbNE50In3.Checked) io |= 0x01;
                if (rbNE50In4.Checked) io |= 0x02;
                if (rbNE50In5.Checked) io |= 0x04;
                if (rbNE50In6.Checked) io |= 0x08;
                if (rbNE50In7.Checked) io |= 0x10;
                if (rbNE50In8.Checked) io |= 0x20;
                if (rbNE50In9.Checked) io |= 0x40;
            }
            
            return Convert.ToString(io, 10);
        }

        private string GUI_GetPeriodicWakeUp()
        {
            return tbWakeUp.Text;
        }

        /// <summary>
        /// Codes match GUI_SetLowPower. With neither of the first two buttons checked the result is
        /// "2".
        /// </summary>
        private string GUI_GetLowPower()
        {
            if (rbLpDis.Checked) return "0";
            else if (rbLpChild.Checked) return "1";
            else return "2";
        }

        private string GUI_GetFlowControl()
        {
            if (rbHalf.Checked) return "0";
            else return "1";
        }

        private string GUI_GetAcknowledge()
        {
            if (rbAckDis.Checked) return "0";
            else return "1";
        }

        private string GUI_GetPayload()
        {
            if (rb18frames.Checked) return "0";
            else if (rb12frames.Checked) return "1";
            else return "2";
        }

        private string GUI_GetRouterPosition()
        {
            return tbPosition.Text;
        }



        private string GUI_GetSuperFramDuration()
        {
            return tbFrame.Text;
        }

        /// <summary>
        /// Base time codes start at 3: 63 ms is "3" up to 500 ms as "6", and any other selection
        /// yields "7".
        /// </summary>
        private string GUI_GetBaseTime()
        {
            if (rb63ms.Checked) return "3";
            if (rb125ms.Checked) return "4";
            if (rb250ms.Checked) return "5";
            if (rb500ms.Checked) return "6";
            return "7";
        }

        /// <summary>
        /// Takes bits 16 to 23 of the packed period. Example: 66049 (0x010201) &gt;&gt; 16 gives 1,
        /// returned as "1".
        /// </summary>
        private string GUI_GetNetPeriodMsb()
        {
            int state_period = Convert.ToInt32(tbPeriod.Text, 10);
            byte msb_8bit = (byte)(state_period >> 16);
            return Convert.ToString(msb_8bit, 10);
        }

        /// <summary>
        /// Takes bits 8 to 15. The byte cast keeps only the low 8 bits of the shifted value.
        /// Example: 66049 &gt;&gt; 8 = 258, and (byte)258 = 2.
        /// </summary>
        private string GUI_GetNetPeriod()
        {
            int state_period = Convert.ToInt32(tbPeriod.Text, 10);
            byte csb_8bit = (byte)(state_period >> 8);
            return Convert.ToString(csb_8bit, 10);
        }

        /// <summary>
        /// The byte cast alone keeps bits 0 to 7. Example: 66049 gives 1.
        /// </summary>
        private string GUI_GetNetPeriodLsb()
        {
            int state_period = Convert.ToInt32(tbPeriod.Text, 10);
            byte lsb_8bit = (byte)state_period;
            return Convert.ToString(lsb_8bit, 10);
        }

        private string GUI_GetDefRecipientMsb()
        {
            return tbRecipientMsb.Text;
        }

        private string GUI_GetMeasDataMessRSSI()
        {
            if (cbMeasDataMessRSSI.Checked)
                return "1";
            else
                return "0";
        }

        private string GUI_GetSerialPortStatus()
        {
            if (cbSerPortStatus.Checked)
                return "1";
            else
                return "0";
        }
        private String GUI_GetDefRecipientLsb()
        {
            return tbRecipientLsb.Text;
        }

        private String GUI_GetParentIdMsb()
        {
            return tbParentMsb.Text;
        }

        private String GUI_GetParentIdLsb()
        {
            return tbParentLsb.Text;
        }

        private String GUI_GetClientIdMsb()
        {
            return tbClientMsb.Text;
        }

        private String GUI_GetClientIdLsb()
        {
            return tbClientLsb.Text;
        }

        private String GUI_GetNetworkID()
        {
            return tbNetwork.Text;
        }

        /// <summary>
        /// Role codes "0" end point, "1" router and "2" coordinator are the same strings
        /// InitEmptyRegisterList switches on.
        /// </summary>
        private String GUI_GetModuleType()
        {
            if (rbEndPoint.Checked) return "0";
            else if (rbRouter.Checked) return "1";
            else return "2";
        }

        /// <summary>
        /// Maps the selected frequency text to a channel index. The 865 to 869 MHz entries use 0 to
        /// 22, and the 433 to 434 MHz entries reuse 0 to 7. Text matching no entry returns "0". An
        /// item must be selected, since the Items indexer throws for SelectedIndex -1.
        /// </summary>
        private String GUI_GetRadioBand()
        {
            if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "868.300 MHz") return "0";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "869.000 MHz") return "1";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "869.525 MHz") return "2";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "865.600 MHz") return "3";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "865.800 MHz") return "4";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.000 MHz") return "5";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.200 MHz") return "6";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.400 MHz") return "7";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.600 MHz") return "8";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.800 MHz") return "9";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "867.000 MHz") return "10";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "867.200 MHz") return "11";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "867.400 MHz") return "12";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "865.100 MHz") return "13";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "865.300 MHz") return "14";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "865.500 MHz") return "15";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "865.700 MHz") return "16";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "865.900 MHz") return "17";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.100 MHz") return "18";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.300 MHz") return "19";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.500 MHz") return "20";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.700 MHz") return "21";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "866.900 MHz") return "22";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "433.200 MHz") return "0";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "433.400 MHz") return "1";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "433.600 MHz") return "2";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "433.800 MHz") return "3";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "434.000 MHz") return "4";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "434.200 MHz") return "5";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "434.400 MHz") return "6";
            else if (cbRadioBand.Items[cbRadioBand.SelectedIndex].ToString() == "434.600 MHz") return "7";
            else return "0";
        }

        private String GUI_GetAssocRefrTime()
        {
            if (rbNormAssRefrStrat.Checked) return "0";
            else return "1";
        }

        private String GUI_GetRSSI()
        {
            if (rbWorst.Checked) return "0";
            else if (rbBad.Checked) return "1";
            else if (rbGood.Checked) return "2";
            else return "3";
        }

        private String GUI_GetFailedBeacon()
        {
            return tbBeacFail.Text;
        }

        private String GUI_GetCriteria()
        {
            if (rbDeep.Checked) return "0";
            else return "1";
        }

        /// <summary>
        /// The mapping is inverted: a checked over-the-air box gives "0" and an unchecked one gives
        /// "1".
        /// </summary>
        private String GUI_GetOTAConfig()
        {
            if (cbOTAConfig.Checked) return "0";
            else return "1";
        }

        private String GUI_GetMode()
        {
            if (rbAuto.Checked) return "0";
            else return "1";
        }

        /// <summary>
        /// Serial protocol shares one value: "255" selects byte stuffing, and any other value is
        /// the timeout taken from tbTimeout.
        /// </summary>
        private String GUI_GetSerialProtocol()
        {
            if (rbStuff.Checked) return "255";
            else return tbTimeout.Text;
        }

        /// <summary>
        /// Returns the power level as the combo box index, using a different list per platform. Any
        /// index past the list, including -1 for no selection, gives the top code, "2" on "DV" and
        /// "7" otherwise.
        /// </summary>
        private String GUI_GetRadioPower()
        {
            if (_strPlatfVer == "DV")
            {
                if (cbRadioPwTinyL.SelectedIndex == 0) return "0";
                else if (cbRadioPwTinyL.SelectedIndex == 1) return "1";
                else return "2";
            }
            else if (_strPlatfVer != "DV")
            {
                if (cbRadioPwNEX0.SelectedIndex == 0) return "0";
                else if (cbRadioPwNEX0.SelectedIndex == 1) return "1";
                else if (cbRadioPwNEX0.SelectedIndex == 2) return "2";
                else if (cbRadioPwNEX0.SelectedIndex == 3) return "3";
                else if (cbRadioPwNEX0.SelectedIndex == 4) return "4";
                else if (cbRadioPwNEX0.SelectedIndex == 5) return "5";
                else if (cbRadioPwNEX0.SelectedIndex == 6) return "6";
                else return "7";
            }
            return null;
        }

        #endregion

        #region Init

        /// <summary>
        /// Fills pConfigurations with the empty register list for the role code from GetModuleType.
        /// A code other than "0", "1" or "2" leaves the list untouched.
        /// </summary>
        void InitEmptyRegisterList(ref List<Common.RegistersManager.MeshRegister> pConfigurations)
        {
            switch (GetModuleType())
            {
                case "0":
                    InitEmptyEndPointRegisterList(ref pConfigurations);
                    break;
                case "1":
                    InitEmptyRouterRegisterList(ref pConfigurations);
                    break;
                case "2":
                    InitEmptyCoordRegisterList(ref pConfigurations);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
