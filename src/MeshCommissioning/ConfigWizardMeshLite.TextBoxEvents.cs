/*
 * Handles the wizard's network-parameter text boxes and I/O option controls, and builds the
 * default register table those boxes are checked against. Most boxes pass a decimal register
 * number to shared Generic/General helpers on text change, enable change, leave and hover. Each of
 * those numbers equals a hex register key in SetDefaultValues, for example 304 is 0x130 and 341 is
 * 0x155. The network period spans three byte registers, 0x140 to 0x142, so its handlers rebuild
 * 24-bit values from three lookups on _rifxRanges. The radio-button handlers keep each IRQ
 * checkbox enabled only while its pin is an input.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using Common;
using Common.CommissioningInfoFromXml;
using Common.CommissioningRegisterInfo;

namespace MeshCommissioning
{
    public partial class ConfigWizardMeshLite:Form
    {
        private void tbBeacFail_EnabledChanged(object sender, EventArgs e)
        {
            // The "2" string equals the DefValue stored for register 0x130 in SetDefaultValues.
            GenericTextBox_EnabledChanged((TextBox)sender, 304, "2");
        }

        private void tbBeacFail_Leave(object sender, EventArgs e)
        {
            // The label string is passed to the shared leave handler along with register 304.
            GenericTextBox_Leave((TextBox)sender, 304, "Number of failed Beacon");
        }

        private void tbBeacFail_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 304);
        }

        private void tbNetwork_TextChanged(object sender, EventArgs e)
        {
            // 310 is register 0x136, and "48" matches its DefValue in SetDefaultValues.
            GenericTextBox_TextChanged((TextBox)sender, 310, "48");
        }

        private void tbNetwork_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 310, "48");
        }

        private void tbNetwork_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave((TextBox)sender, 310, "Network Id");
        }

        private void tbNetwork_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 310);
        }

        private void tbClientLsb_TextChanged(object sender, EventArgs e)
        {
            GenericTextBox_TextChanged((TextBox)sender, 311, "48");
        }

        private void tbClientLsb_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 311, "48");
        }

        private void tbClientLsb_Leave(object sender, EventArgs e)
        {
            // The shared range check runs first, so the mirroring below reads whatever text that
            // check leaves in the box.
            GenericTextBox_Leave((TextBox)sender, 311, "Client Id LSB");
            if (tbClientLsb.Text != "")
            {
                // Convert.ToByte accepts only 0 to 255, which matches the 0 to 255 range stored
                // for register 0x137.
                var bllowByte = Convert.ToByte(tbClientLsb.Text);
                // The byte is shown as the character with that code, so 48 mirrors to "0" and 65
                // to "A".
                var cllowByte = Convert.ToChar(bllowByte);
                tbASCIICliIdLSB.Text = Convert.ToString(cllowByte);
            }
        }

        private void tbClientLsb_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 311);
        }

        private void tbClientMsb_TextChanged(object sender, EventArgs e)
        {
            GenericTextBox_TextChanged((TextBox)sender, 312, "48");
        }

        private void tbClientMsb_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 312, "48");
        }

        private void tbClientMsb_Leave(object sender, EventArgs e)
        {
            // Same pattern as the LSB box: run the shared check for register 312 (0x138), then
            // mirror the byte as a character.
            GenericTextBox_Leave((TextBox)sender, 312, "Client Id MSB");
            if (tbClientMsb.Text != "")
            {
                var bhighByte = Convert.ToByte(tbClientMsb.Text);
                var chighByte = Convert.ToChar(bhighByte);
                tbASCIICliIdMSB.Text = Convert.ToString(chighByte);
            }
        }

        private void tbClientMsb_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 312);
        }

        private void tbParentLsb_TextChanged(object sender, EventArgs e)
        {
            // 313 is register 0x139, and the parent boxes pass "255" to the shared helpers rather
            // than the table's 48.
            GenericTextBox_TextChanged((TextBox)sender, 313, "255");
        }

        private void tbParentLsb_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 313, "255");
        }

        private void tbParentLsb_Leave(object sender, EventArgs e)
        {
            // After the shared check, the parent LSB value is mirrored as a character into its
            // ASCII box.
            GenericTextBox_Leave((TextBox)sender, 313, "Parent Id LSB");
            if (tbParentLsb.Text != "")
            {
                var bllowByte = Convert.ToByte(tbParentLsb.Text);
                var cllowByte = Convert.ToChar(bllowByte);
                tbASCIIParIdLSB.Text = Convert.ToString(cllowByte);
            }
        }

        private void tbParentLsb_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 313);
        }

        private void tbParentMsb_TextChanged(object sender, EventArgs e)
        {
            GenericTextBox_TextChanged((TextBox)sender, 314, "255");
        }

        private void tbParentMsb_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 314, "255");
        }

        private void tbParentMsb_Leave(object sender, EventArgs e)
        {
            // Register 314 (0x13A) gets the same check and character mirror as the parent LSB box.
            GenericTextBox_Leave((TextBox)sender, 314, "Parent Id MSB");
            if (tbParentMsb.Text != "")
            {
                var bhighByte = Convert.ToByte(tbParentMsb.Text);
                var chighByte = Convert.ToChar(bhighByte);
                tbASCIIParIdMSB.Text = Convert.ToString(chighByte);
            }
        }

        private void tbParentMsb_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 314);
        }

        private void tbRecipientLsb_TextChanged(object sender, EventArgs e)
        {
            GenericTextBox_TextChanged((TextBox)sender, 315, "48");
        }

        private void tbRecipientLsb_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 315, "48");
        }

        private void tbRecipientLsb_Leave(object sender, EventArgs e)
        {
            // Registers 315 and 316 (0x13B and 0x13C) hold the default recipient id bytes,
            // mirrored like the client and parent ids.
            GenericTextBox_Leave((TextBox)sender, 315, "Default Recipient Id LSB");
            if (tbRecipientLsb.Text != "")
            {
                var bllowByte = Convert.ToByte(tbRecipientLsb.Text);
                var cllowByte = Convert.ToChar(bllowByte);
                tbASCIIDefRecIdLSB.Text = Convert.ToString(cllowByte);
            }
        }

        private void tbRecipientLsb_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 315);
        }

        private void tbRecipientMsb_TextChanged(object sender, EventArgs e)
        {
            GenericTextBox_TextChanged((TextBox)sender, 316, "48");
        }

        private void tbRecipientMsb_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 316, "48");
        }

        private void tbRecipientMsb_Leave(object sender, EventArgs e)
        {
            // The recipient MSB box repeats the LSB pattern: shared check first, then the byte is
            // mirrored as a character.
            GenericTextBox_Leave((TextBox)sender, 316, "Default Recipient Id MSB");
            if (tbRecipientMsb.Text != "")
            {
                var bhighByte = Convert.ToByte(tbRecipientMsb.Text);
                var chighByte = Convert.ToChar(bhighByte);
                tbASCIIDefRecIdMSB.Text = Convert.ToString(chighByte);
            }
        }

        private void tbRecipientMsb_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 316);
        }

        /// <summary>
        /// Validates the period text on each change without a range check. Text that is not a
        /// 16-bit unsigned decimal is replaced at once by the default period.
        /// </summary>
        private void tbPeriod_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box is allowed here; empty text is left for TextBoxEmpy to catch later.
            if (tbPeriod.Text != "")
            {
                int[] adefMs = new int[3];
                // The period's default is spread over registers 0x140 (low byte), 0x141 and 0x142
                // (high byte).
                for (int i = 0; i < 3; i++)
                {
                    adefMs[i] = _rifxRanges.FindDefaultFromRegister(0x140 + i);
                }

                try
                {
                    // The parse result is thrown away; the call only detects non-digit text
                    // (FormatException) or values above 65535 (OverflowException).
                    Convert.ToUInt16(tbPeriod.Text, 10);
                }
                catch (FormatException)
                {
                    MessageBox.Show("Invalid character - Only numbers", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // If any of the three defaults is missing (-1), the fixed "5000" is used. This
                    // equals the table default: 0x88 + (19 << 8) = 136 + 4864 = 5000.
                    if (adefMs[0] == -1 || adefMs[1] == -1 || adefMs[2] == -1)
                    {
                        // Assigning Text raises TextChanged again, but the new text is a valid
                        // number, so the handler does not loop.
                        tbPeriod.Text = "5000";
                    }
                    else
                    {
                        // Bytes are combined little-endian, and each mask keeps only the shifted
                        // byte. With defaults 0x88, 19, 0 this gives 5000.
                        int period = adefMs[0] | ((adefMs[1] << 8) & 0xFF00) | ((adefMs[2] << 16) & 0xFF0000);
                        tbPeriod.Text = period.ToString();
                    }
                }
                catch (OverflowException)
                {
                    // Reached for values above 65535, such as "70000". The default is restored the
                    // same way as for bad characters.
                    MessageBox.Show("Value Overflow", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    if (adefMs[0] == -1 || adefMs[1] == -1 || adefMs[2] == -1)
                    {
                        tbPeriod.Text = "5000";
                    }
                    else
                    {
                        int period = adefMs[0] | ((adefMs[1] << 8) & 0xFF00) | ((adefMs[2] << 16) & 0xFF0000);
                        tbPeriod.Text = period.ToString();
                    }
                }
            }
        }

        private void tbPeriod_EnabledChanged(object sender, EventArgs e)
        {
            if (_rifxRanges == null) return; // see GenericTextBox_EnabledChanged (Mono)
            // A disabled box cannot be edited, so an empty disabled period is filled with the
            // default to keep TextBoxEmpy from reporting it.
            if (!tbPeriod.Enabled && tbPeriod.Text == "")
            {
                int[] adefMs = new int[3];
                for (int i = 0; i < 3; i++)
                {
                    adefMs[i] = _rifxRanges.FindDefaultFromRegister(0x140 + i);
                }
                if (adefMs[0] == -1 || adefMs[1] == -1 || adefMs[2] == -1)
                {
                    tbPeriod.Text = "5000";
                }
                else
                {
                    int period = adefMs[0] | ((adefMs[1] << 8) & 0xFF00) | ((adefMs[2] << 16) & 0xFF0000);
                    tbPeriod.Text = period.ToString();
                }
            }
        }

        /// <summary>
        /// Range-checks the period when focus leaves the box, using the min and max rebuilt from
        /// the three registers.
        /// </summary>
        private void tbPeriod_Leave(object sender, EventArgs e)
        {
            int[] aminMs = new int[3];
            int[] amaxMs = new int[3];
            int[] adefMs = new int[3];
            TextBox tbSender = (TextBox)sender;

            // An empty box is left as it is; no range check or default is applied.
            if (tbSender.Text == "")
            {
                return;
            }

            for (int i = 0; i < 3; i++)
            {
                aminMs[i] = _rifxRanges.FindMinimumFromRegister(0x140 + i);
                amaxMs[i] = _rifxRanges.FindMaximumFromRegister(0x140 + i);
                adefMs[i] = _rifxRanges.FindDefaultFromRegister(0x140 + i);
                // Any missing min, max or default stops the check with a notice, and the text is
                // left unchanged.
                if (aminMs[i] == -1 || amaxMs[i] == -1 || adefMs[i] == -1)
                {
                    MessageBox.Show("No control value", "Network Period", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // TextChanged has already replaced text that does not parse as a 16-bit unsigned
            // number, so this Int32 parse sees digits only.
            int value = Convert.ToInt32(tbSender.Text, 10);
            int defPeriod = adefMs[0] | ((adefMs[1] << 8) & 0xFF00) | ((adefMs[2] << 16) & 0xFF0000);
            // With the table values, min = 0x01 | 0 | 0 = 1 and max = 0xE8 | (253 << 8) = 232 +
            // 64768 = 65000.
            int minPeriod = aminMs[0] | ((aminMs[1] << 8) & 0xFF00) | ((aminMs[2] << 16) & 0xFF0000);
            int maxPeriod = amaxMs[0] | ((amaxMs[1] << 8) & 0xFF00) | ((amaxMs[2] << 16) & 0xFF0000);

            // Bounds are inclusive: 1 and 65000 pass, while 0 or 65001 is replaced by the default
            // period.
            if (value < minPeriod || value > maxPeriod)
            {
                MessageBox.Show("Value out of Range", "Network Period", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tbSender.Text = defPeriod.ToString();
            }
        }

        /// <summary>
        /// Shows the allowed period range as a tooltip for one second, built from the same
        /// three-register min and max as the leave check.
        /// </summary>
        private void tbPeriod_MouseHover(object sender, EventArgs e)
        {
            string strHelp = "";
            int[] aminMs = new int[3];
            int[] amaxMs = new int[3];

            for (int i = 0; i < 3; i++)
            {
                aminMs[i] = _rifxRanges.FindMinimumFromRegister(0x140 + i);
                amaxMs[i] = _rifxRanges.FindMaximumFromRegister(0x140 + i);
            }

            // Defaults are not needed for the hint, so only the six min and max lookups are tested
            // for -1.
            if (aminMs[0] == -1 || amaxMs[0] == -1 ||
                aminMs[1] == -1 || amaxMs[1] == -1 ||
                aminMs[2] == -1 || amaxMs[2] == -1)
            {
                strHelp = "No Range values available";
            }
            else
            {
                int minPeriod = aminMs[0] | ((aminMs[1] << 8) & 0xFF00) | ((aminMs[2] << 16) & 0xFF0000);
                int maxPeriod = amaxMs[0] | ((amaxMs[1] << 8) & 0xFF00) | ((amaxMs[2] << 16) & 0xFF0000);
                strHelp = "Insert a value from " + minPeriod.ToString() + " to " + maxPeriod.ToString();
            }

            ttHelp.Show(strHelp, (TextBox)sender, 1000);
        }

        private void tbFrame_TextChanged(object sender, EventArgs e)
        {
            // 324 is register 0x144, whose table range starts at 1 and whose DefValue is 1.
            GenericTextBox_TextChanged((TextBox)sender, 324, "1");
        }

        private void tbFrame_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 324, "1");
        }

        private void tbFrame_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave((TextBox)sender, 324, "Super Frame Duration");
        }

        private void tbFrame_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 324);
        }

        private void tbPosition_TextChanged(object sender, EventArgs e)
        {
            // 325 is register 0x145, with default 0 and range 0 to 255 in SetDefaultValues.
            GenericTextBox_TextChanged((TextBox)sender, 325, "0");
        }

        private void tbPosition_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 325, "0");
        }

        private void tbPosition_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave((TextBox)sender, 325, "Router Position");
        }

        private void tbPosition_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 325);
        }

        private void tbWakeUp_TextChanged(object sender, EventArgs e)
        {
            // 341 is register 0x155, with default 1 and range 1 to 255.
            GenericTextBox_TextChanged((TextBox)sender, 341, "1");
        }

        private void tbWakeUp_EnabledChanged(object sender, EventArgs e)
        {
            GenericTextBox_EnabledChanged((TextBox)sender, 341, "1");
        }

        private void tbWakeUp_Leave(object sender, EventArgs e)
        {
            GenericTextBox_Leave((TextBox)sender, 341, "Periodic Wake Up");
        }

        private void tbWakeUp_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, 341);
        }

        /// <summary>
        /// Returns true when any of the thirteen parameter boxes is empty, and false only when all
        /// of them have text.
        /// </summary>
        private bool TextBoxEmpy()
        {
            if (tbBeacFail.Text == "" ||
                tbPeriod.Text == "" ||
                tbPosition.Text == "" ||
                tbFrame.Text == "" ||
                tbTimeout.Text == "" ||
                tbNetwork.Text == "" ||
                tbRecipientMsb.Text == "" ||
                tbRecipientLsb.Text == "" ||
                tbParentMsb.Text == "" ||
                tbParentLsb.Text == "" ||
                tbClientMsb.Text == "" ||
                tbClientLsb.Text == "" ||
                tbWakeUp.Text == "")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the fifteen built-in register entries with default, min and max. If _rifxRanges
        /// exists, it hands them over so its Find*FromRegister lookups have values.
        /// </summary>
        private void SetDefaultValues()
        {
            RegisterInfo[] ariInfo = new RegisterInfo[0xF];
            for (int i = 0; i < 0xF; i++)
            {
                ariInfo[i] = new RegisterInfo();
            }

            // A fresh list is made on each call, so repeated calls replace the entries rather than
            // adding duplicates.
            _lriRegInfo = new List<RegisterInfo>();

            ariInfo[0].Register = 0x00D6;
            ariInfo[0].DefValue = 5;
            ariInfo[0].MinValue = 2;
            ariInfo[0].MaxValue = 100;

            ariInfo[1].Register = 0x0130;
            ariInfo[1].DefValue = 2;
            ariInfo[1].MinValue = 0;
            ariInfo[1].MaxValue = 255;

            ariInfo[2].Register = 0x0136;
            ariInfo[2].DefValue = 48;
            ariInfo[2].MinValue = 0;
            ariInfo[2].MaxValue = 255;

            ariInfo[3].Register = 0x0137;
            ariInfo[3].DefValue = 48;
            ariInfo[3].MinValue = 0;
            ariInfo[3].MaxValue = 255;

            ariInfo[4].Register = 0x0138;
            ariInfo[4].DefValue = 48;
            ariInfo[4].MinValue = 0;
            ariInfo[4].MaxValue = 255;

            ariInfo[5].Register = 0x0139;
            ariInfo[5].DefValue = 48;
            ariInfo[5].MinValue = 0;
            ariInfo[5].MaxValue = 255;

            ariInfo[6].Register = 0x013A;
            ariInfo[6].DefValue = 48;
            ariInfo[6].MinValue = 0;
            ariInfo[6].MaxValue = 255;

            ariInfo[7].Register = 0x013B;
            ariInfo[7].DefValue = 48;
            ariInfo[7].MinValue = 0;
            ariInfo[7].MaxValue = 255;

            ariInfo[8].Register = 0x013C;
            ariInfo[8].DefValue = 48;
            ariInfo[8].MinValue = 0;
            ariInfo[8].MaxValue = 255;

            // Registers 0x140 to 0x142 are the three bytes of the period, low byte first; their
            // defaults combine to 5000.
            ariInfo[9].Register = 0x0140;
            ariInfo[9].DefValue = 0x88;
            ariInfo[9].MinValue = 0x01;
            ariInfo[9].MaxValue = 0xE8;

            ariInfo[10].Register = 0x0141;
            ariInfo[10].DefValue = 19;
            ariInfo[10].MinValue = 0;
            ariInfo[10].MaxValue = 253;

            // A min and max of 0 pins the high period byte to 0, so the combined period stays
            // within 16 bits.
            ariInfo[11].Register = 0x0142;
            ariInfo[11].DefValue = 0;
            ariInfo[11].MinValue = 0;
            ariInfo[11].MaxValue = 0;

            ariInfo[12].Register = 0x0144;
            ariInfo[12].DefValue = 1;
            ariInfo[12].MinValue = 1;
            ariInfo[12].MaxValue = 0xFF;

            ariInfo[13].Register = 0x0145;
            ariInfo[13].DefValue = 0;
            ariInfo[13].MinValue = 0;
            ariInfo[13].MaxValue = 255;

            ariInfo[14].Register = 0x0155;
            ariInfo[14].DefValue = 1;
            ariInfo[14].MinValue = 1;
            ariInfo[14].MaxValue = 255;

            // List order follows the array order, which is ascending by register.
            for (int j = 0; j < 0xF; j++)
            {
                _lriRegInfo.Add(ariInfo[j]);
            }

            // With no _rifxRanges yet, only _lriRegInfo is filled; the table is not pushed
            // anywhere.
            if (_rifxRanges != null)
            {
                // Passed by ref, so SetInfo receives the field itself and can change which list
                // _lriRegInfo refers to.
                _rifxRanges.SetInfo(ref _lriRegInfo);
            }
        }

        private void rbIn1_CheckedChanged(object sender, EventArgs e)
        {
            // Only on platform "GC" does selecting input 1 enable its IRQ checkbox. On other
            // platforms the checkbox stays as it was.
            if (_strPlatfVer == "GC")
            {
                // The Checked test is needed because CheckedChanged also fires when the button is
                // cleared.
                if (rbTinyIn1.Checked)
                {
                    cbTinyIRQ1.Enabled = true;
                }
            }
        }

        private void rbIn3_CheckedChanged(object sender, EventArgs e)
        {
            if (_strPlatfVer == "GC")
            {
                if (rbTinyIn3.Checked)
                {
                    cbTinyIRQ3.Enabled = true;
                }
            }
        }

        private void rbIn4_CheckedChanged(object sender, EventArgs e)
        {
            if (_strPlatfVer == "GC")
            {
                if (rbTinyIn4.Checked)
                {
                    cbTinyIRQ4.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Selecting output 1 disables and clears its IRQ option on every platform, so an output
        /// never keeps an IRQ selected.
        /// </summary>
        private void rbOut1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyOut1.Checked)
            {
                cbTinyIRQ1.Enabled = false;
                // Clearing Checked as well as disabling keeps a hidden selection from surviving
                // while the box is disabled.
                cbTinyIRQ1.Checked = false;
            }
        }

        private void rbOut3_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyOut3.Checked)
            {
                cbTinyIRQ3.Enabled = false;
                cbTinyIRQ3.Checked = false;
            }
        }

        private void rbOut4_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTinyOut4.Checked)
            {
                cbTinyIRQ4.Enabled = false;
                cbTinyIRQ4.Checked = false;
            }
        }

        /// <summary>
        /// This handler also fires when input 3 is cleared, and then it unchecks and disables the
        /// IRQ box. The option is only usable while the pin is an input.
        /// </summary>
        private void rbNE50In3_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNE50In3.Checked)
            {
                cbNE50IRQ3.Enabled = true;
            }
            else
            {
                // Unchecking before disabling leaves no IRQ selected on a pin that is not an
                // input.
                cbNE50IRQ3.Checked = false;
                cbNE50IRQ3.Enabled = false;
            }
        }

        /// <summary>
        /// Same enable and clear rule as input 3, applied to input 4 and its IRQ checkbox.
        /// </summary>
        private void rbNE50In4_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNE50In4.Checked)
            {
                cbNE50IRQ4.Enabled = true;
            }
            else
            {
                cbNE50IRQ4.Checked = false;
                cbNE50IRQ4.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule for input 5: the IRQ box is enabled only while input is selected.
        /// </summary>
        private void rbNE50In5_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNE50In5.Checked)
            {
                cbNE50IRQ5.Enabled = true;
            }
            else
            {
                cbNE50IRQ5.Checked = false;
                cbNE50IRQ5.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule for input 6 and its IRQ checkbox.
        /// </summary>
        private void rbNE50In6_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNE50In6.Checked)
            {
                cbNE50IRQ6.Enabled = true;
            }
            else
            {
                cbNE50IRQ6.Checked = false;
                cbNE50IRQ6.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule for input 7 and its IRQ checkbox.
        /// </summary>
        private void rbNE50In7_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNE50In7.Checked)
            {
                cbNE50IRQ7.Enabled = true;
            }
            else
            {
                cbNE50IRQ7.Checked = false;
                cbNE50IRQ7.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule for input 8 and its IRQ checkbox.
        /// </summary>
        private void rbNE50In8_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNE50In8.Checked)
            {
                cbNE50IRQ8.Enabled = true;
            }
            else
            {
                cbNE50IRQ8.Checked = false;
                cbNE50IRQ8.Enabled = false;
            }
        }

        /// <summary>
        /// When the serial-port status option is on, I/O 9 is forced to output and its group is
        /// locked.
        /// </summary>
        private void cbSerPortStatus_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSerPortStatus.Checked)
            {
                gbNE50IO9.Enabled = false;
                // Output is selected whenever the option is on; unchecking it unlocks the group
                // but keeps the output selection.
                rbNE50Out9.Checked = true;
            }
            else
            {
                gbNE50IO9.Enabled = true;
            }
        }
        /// <summary>
        /// Disposes the designer's component container when disposing from code, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
