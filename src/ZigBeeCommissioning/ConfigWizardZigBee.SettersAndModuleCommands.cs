using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Common.CommissioningConstants;
using Common.CommissioningRegisterInfo;
using Common.EventArguments;
using Common.RegistersManager;

namespace ZigBeeCommissioning
{
    public partial class ConfigWizardZigBee : Form
    {
        #region Funciones GUI_Set* / GUI_Get* de los registros

        private void GUI_SetCurrentChannel(byte pLen, byte[] pVal)
        {
            // The channel (11 to 26) is shown in decimal, as GUI_GetCurrentChannel reads it.
            tbCurrentCh.Text = Convert.ToString(pVal[0], 10);
        }

        /// <summary>
        /// The sixteen channel boxes in channel order. The wire mask is big-endian with bit n
        /// standing for channel 11 + n.
        /// </summary>
        private CheckBox[] RadioChannelBoxes()
        {
            return new CheckBox[] { cbRCh11, cbRCh12, cbRCh13, cbRCh14, cbRCh15, cbRCh16, cbRCh17, cbRCh18,
                                    cbRCh19, cbRCh20, cbRCh21, cbRCh22, cbRCh23, cbRCh24, cbRCh25, cbRCh26 };
        }

        /// <summary>
        /// pVal is the mask as GUI_LoadValues builds it, first wire byte low: channels 11 to 18
        /// are bits 8 to 15, channels 19 to 26 bits 0 to 7.
        /// </summary>
        private void GUI_SetRadioChannel(ushort pVal)
        {
            CheckBox[] boxes = RadioChannelBoxes();

            // cbSelChan_CheckedChanged would overwrite every channel, so it is detached meanwhile.
            cbSelChan.CheckedChanged -= new EventHandler(cbSelChan_CheckedChanged);
            for (int i = 0; i < boxes.Length; i++)
            {
                int bit = (i < 8) ? i + 8 : i - 8;
                boxes[i].Checked = ((pVal >> bit) & 0x01) == 0x01;
            }
            cbSelChan.Checked = (pVal == 0xFFFF);
            cbSelChan.CheckedChanged += new EventHandler(cbSelChan_CheckedChanged);
        }

        /// <summary>
        /// Returns the mask in wire order, most significant byte first: FF FF for all channels,
        /// 00 10 for channel 15 alone.
        /// </summary>
        private byte[] GUI_GetRadioChannel()
        {
            CheckBox[] boxes = RadioChannelBoxes();
            int mask = 0;

            for (int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i].Checked)
                    mask |= (1 << i);
            }

            return new byte[] { (byte)(mask >> 8), (byte)mask };
        }

        private void GUI_SetOutputPowerAttenuation(byte pLen, byte[] pVal)
        {
            SetGenericTextBoxField(tbPowerAtten, Convert.ToString(pVal[0], 10), "Output Power Attenuation");
        }

        private byte GUI_GetOutputPowerAttenuation()
        {
            return Convert.ToByte(tbPowerAtten.Text, 10);
        }

        private void GUI_SetStackVersion(byte[] pVal)
        {
            tbStackVer.Text = Encoding.GetEncoding(1252).GetString(pVal);
        }

        private void GUI_SetBootLoaderVersion(byte[] pVal)
        {
            tbBlVer.Text = Encoding.GetEncoding(1252).GetString(pVal);
        }

        private void GUI_SetApplicationVersion(byte[] pVal)
        {
            tbApplVer.Text = Encoding.GetEncoding(1252).GetString(pVal);
        }

        /// <summary>
        /// The device type also decides which group boxes the load code enables, so it is kept in
        /// _zbmtType as well as shown.
        /// </summary>
        private void GUI_SetTypeOfDevice(byte pVal)
        {
            _zbmtType = (ZigBeeModuleType)pVal;
            tbTypeOfDevice.Text = _zbmtType.ToString();
        }

        private byte GUI_GetTypeOfDevice()
        {
            return (byte)_zbmtType;
        }

        private void GUI_SetIsAssociated(byte pVal)
        {
            _bIsAssociated = (pVal == 0x01);
            cbIsAssociated.Checked = _bIsAssociated;
        }

        private byte GUI_GetIsAssociated()
        {
            if (cbIsAssociated.Checked)
                return 0x01;

            return 0x00;
        }

        private void GUI_SetSerProtCKS(byte pVal)
        {
            cbSerProtCKS.Checked = (pVal == 0x01);
        }

        private byte GUI_GetSerProtCKS()
        {
            if (cbSerProtCKS.Checked)
                return 0x01;

            return 0x00;
        }

        /// <summary>
        /// Serial speed codes; the code fixes only the default 0x07 = 115200 and five rates:
        /// 3 = 9600, 4 = 19200, 5 = 38400, 6 = 57600, 7 = 115200. Any other value (0 when the
        /// attribute is missing) leaves the buttons as they are.
        /// </summary>
        private void GUI_SetSerialSpeed(byte pVal)
        {
            switch (pVal)
            {
                case 0x03: rb9600baud.Checked = true; break;
                case 0x04: rb19200baud.Checked = true; break;
                case 0x05: rb38400baud.Checked = true; break;
                case 0x06: rb57600baud.Checked = true; break;
                case 0x07: rb115200baud.Checked = true; break;
                default: break;
            }
        }

        private byte GUI_GetSerialSpeed()
        {
            if (rb9600baud.Checked) return 0x03;
            if (rb19200baud.Checked) return 0x04;
            if (rb38400baud.Checked) return 0x05;
            if (rb57600baud.Checked) return 0x06;

            return 0x07;
        }

        /// <summary>
        /// Baud rate of a serial speed code (see GUI_SetSerialSpeed).
        /// </summary>
        private int SerialSpeedToBaud(byte pVal)
        {
            switch (pVal)
            {
                case 0x03: return 9600;
                case 0x04: return 19200;
                case 0x05: return 38400;
                case 0x06: return 57600;
                default: return 115200;
            }
        }

        private void GUI_SetJoinType(byte pVal)
        {
            if (pVal == 0x00)
                rbJoinOS.Checked = true;
            else
                rbJoinP.Checked = true;
        }

        private void GUI_SetJnPerPh1(byte pLen, byte[] pVal)
        {
            tbJPPh1.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetJnPerPh2(byte pLen, byte[] pVal)
        {
            tbJPPh2.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetJnRetPh1(byte pLen, byte[] pVal)
        {
            tbJRPh1.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetJittPh1(byte pLen, byte[] pVal)
        {
            tbJitterPh1.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetJittPh2(byte pLen, byte[] pVal)
        {
            tbJitterPh2.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetCmpSmpDescr(byte pVal)
        {
            cbCmpSmpDescr.Checked = (pVal == 0x01);
        }

        /// <summary>
        /// Inverse of GUI_GetSmpDescr: endpoint, profile (2), device (2), version, input count,
        /// output count, then the input and the output clusters, 2 bytes each.
        /// </summary>
        private void GUI_SetSmpDescr(byte pLen, byte[] pVal)
        {
            tbEPSmpDescr.Text = ConvertByteBufferToString(1, new byte[] { pVal[0] }, 16);
            tbProfID.Text = ConvertByteBufferToString(2, new byte[] { pVal[1], pVal[2] }, 16);
            tbDevID.Text = ConvertByteBufferToString(2, new byte[] { pVal[3], pVal[4] }, 16);
            tbDevVer.Text = ConvertByteBufferToString(1, new byte[] { pVal[5] }, 16);
            tbInClCnt.Text = ConvertByteBufferToString(1, new byte[] { pVal[6] }, 16);
            tbOutClCnt.Text = ConvertByteBufferToString(1, new byte[] { pVal[7] }, 16);

            dgInClList.Rows.Clear();
            dgOutClList.Rows.Clear();

            int idx = 8;
            for (int i = 0; i < pVal[6]; i++, idx += 2)
                dgInClList.Rows.Add(ConvertByteBufferToString(2, new byte[] { pVal[idx], pVal[idx + 1] }, 16));

            for (int i = 0; i < pVal[7]; i++, idx += 2)
                dgOutClList.Rows.Add(ConvertByteBufferToString(2, new byte[] { pVal[idx], pVal[idx + 1] }, 16));
        }

        private void GUI_SetPanId(byte pLen, byte[] pVal)
        {
            tbPanId.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private byte[] GUI_GetPanId()
        {
            return ConvertGenericTextBoxFieldValue(tbPanId, 2);
        }

        private byte GUI_GetRxOnWhenIdel()
        {
            if (rbNotSleeping.Checked)
                return 0x01;

            return 0x00;
        }

        /// <summary>
        /// 0xFF means the stand-by pin drives the sleep: the pin box is checked and the text is
        /// left alone.
        /// </summary>
        private void GUI_SetSleepTime(byte pVal)
        {
            if (pVal == 0xFF)
            {
                cbStbPin.Checked = true;
                return;
            }

            cbStbPin.Checked = false;
            SetGenericTextBoxField(tbSleepingTime, Convert.ToString(pVal, 10), "Sleeping Time");
        }

        private byte GUI_GetSleepTime()
        {
            if (cbStbPin.Checked)
                return 0xFF;

            return Convert.ToByte(tbSleepingTime.Text, 10);
        }

        private void GUI_SetSleepTimeAdv(byte pLen, byte[] pVal)
        {
            tbSleepingTimeAdv.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        /// <summary>
        /// Inverse of GUI_GetRejType. Checks are set before unchecks, so the rule of
        /// checkedListBoxRejType_ItemCheck (secure or unsecure stays set) sees the final state.
        /// </summary>
        private void GUI_SetRejType(byte pVal)
        {
            for (int i = 0; i < 3; i++)
                if ((pVal & (1 << i)) != 0)
                    checkedListBoxRejType.SetItemChecked(i, true);

            for (int i = 0; i < 3; i++)
                if ((pVal & (1 << i)) == 0)
                    checkedListBoxRejType.SetItemChecked(i, false);
        }

        private void GUI_SetRejInt(byte pLen, byte[] pVal)
        {
            tbRejInt.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetMaxRejInt(byte pLen, byte[] pVal)
        {
            tbMxRejInt.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetMaxRejRetPh1(byte pLen, byte[] pVal)
        {
            tbMxRejRetPh1.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetSecRejRet(byte pLen, byte[] pVal)
        {
            tbSecRejRet.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetRejRet(byte pLen, byte[] pVal)
        {
            tbRejRet.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        /// <summary>
        /// The address is shown in wire order (least significant byte first), as
        /// GUI_GetIEEEAddress reads it back.
        /// </summary>
        private void GUI_SetIEEEAddress(byte pLen, byte[] pVal)
        {
            tbIEEEAddr.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetNetworkAddress(byte pLen, byte[] pVal)
        {
            tbNwkAddr.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private byte[] GUI_GetNetworkAddress()
        {
            return ConvertGenericTextBoxFieldValue(tbNwkAddr, 2);
        }

        private void GUI_SetUSBDevice(byte pVal)
        {
            if (pVal == 0x01)
                rbUSB.Checked = true;
            else
                rbNormal.Checked = true;
        }

        private byte GUI_GetUSBDevice()
        {
            if (rbUSB.Checked)
                return 0x01;

            return 0x00;
        }

        private void GUI_SetSecurity(byte pVal)
        {
            if (pVal == 0x01)
                rbSecurityEn.Checked = true;
            else
                rbSecurityDis.Checked = true;
        }

        private void GUI_SetNetworkKey(byte pLen, byte[] pVal)
        {
            tbNwkKey.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private byte[] GUI_GetNetworkKey()
        {
            return ConvertGenericTextBoxFieldValue(tbNwkKey, 16);
        }

        /// <summary>
        /// The link key box holds the key (16 bytes) followed by the IEEE address (8 bytes).
        /// </summary>
        private void GUI_SetLinkKey(byte pLen, byte[] pVal)
        {
            tbLnkKeyIEEE.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private byte[] GUI_GetLinkKey()
        {
            return ConvertGenericTextBoxFieldValue(tbLnkKeyIEEE, 24);
        }

        private void GUI_SetExtendedPanId(byte pLen, byte[] pVal)
        {
            tbExtPanId.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private byte[] GUI_GetExtendedPanId()
        {
            return ConvertGenericTextBoxFieldValue(tbExtPanId, 8);
        }

        private void GUI_SetTrustCenter(byte pLen, byte[] pVal)
        {
            tbTrustCenter.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        private void GUI_SetHasPreconfNwkKey(byte pVal)
        {
            if (pVal == 0x01)
                rbNwkKeyEn.Checked = true;
            else
                rbNwkKeyDis.Checked = true;
        }

        private void GUI_SetHasPreconfLinkKey(byte pVal)
        {
            if (pVal == 0x01)
                rbLnkKeyEn.Checked = true;
            else
                rbLnkKeyDis.Checked = true;
        }

        /// <summary>
        /// Disabled gives 0x00. Any other state gives 0x01.
        /// </summary>
        private byte GUI_GetHasPreconfLinkKey()
        {
            if (rbLnkKeyDis.Checked)
                return 0x00;

            return 0x01;
        }

        private void GUI_SetInterFrameDelay(byte pVal)
        {
            SetGenericTextBoxField(tbInterFrameDelay, Convert.ToString(pVal, 10), "Fragmentation Inter Frame Delay");
        }

        private byte GUI_GetInterFrameDelay()
        {
            return Convert.ToByte(tbInterFrameDelay.Text, 10);
        }

        private void GUI_SetWindowSize(byte pVal)
        {
            switch (pVal)
            {
                case 0x01: rbWinSize1.Checked = true; break;
                case 0x02: rbWinSize2.Checked = true; break;
                case 0x03: rbWinSize3.Checked = true; break;
                default:
                    MessageBox.Show("Value out of Range", "Fragmentation Window Size", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        private byte GUI_GetWindowSize()
        {
            if (rbWinSize1.Checked) return 0x01;
            if (rbWinSize2.Checked) return 0x02;

            return 0x03;
        }

        /// <summary>
        /// Inverse of GUI_GetFrgWnSzAdv: endpoint, then the size 1, 2, 3 or 0xFF (off).
        /// </summary>
        private void GUI_SetFragWnSzAdv(byte pLen, byte[] pVal)
        {
            tbFrWinEPAdv.Text = ConvertByteBufferToString(1, pVal, 16);

            switch (pVal[1])
            {
                case 0x01: rbFrWinSzAdv1.Checked = true; break;
                case 0x02: rbFrWinSzAdv2.Checked = true; break;
                case 0x03: rbFrWinSzAdv3.Checked = true; break;
                case 0xFF: rbFrWinSzAdvOff.Checked = true; break;
                default:
                    MessageBox.Show("Value out of Range", "Fragmentation Window Size", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        private void GUI_SetEDBindTimout(byte pLen, byte[] pVal)
        {
            tbEDBindTimout.Text = ConvertByteBufferToString(pLen, pVal, 16);
        }

        #endregion

        #region Funciones de ayuda

        /// <summary>
        /// Hex text to pNumBytes bytes in text order, left-padded with zeros: "1A" with 2 gives
        /// 00 1A. A pair that is not hex gives 0x00, so empty or bad text never throws.
        /// </summary>
        private byte[] ConvertGenericTextBoxFieldValue(TextBox pBox, int pNumBytes)
        {
            byte[] data = new byte[pNumBytes];
            string st = FormatterString(pBox.Text, 2 * pNumBytes);

            for (int i = 0; i < pNumBytes; i++)
            {
                try
                {
                    data[i] = Convert.ToByte(st.Substring(2 * i, 2), 16);
                }
                catch (Exception)
                {
                    data[i] = 0x00;
                }
            }

            return data;
        }

        private byte[] ConvertGenericTextBoxString(TextBox pBox)
        {
            return Encoding.GetEncoding(1252).GetBytes(pBox.Text);
        }

        /// <summary>
        /// Keeps only the hex digits of the box (a paste may bring others).
        /// </summary>
        private void GenericTextChanged(TextBox pBox)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in pBox.Text)
            {
                if (Uri.IsHexDigit(c))
                    sb.Append(c);
            }

            if (sb.Length != pBox.Text.Length)
            {
                pBox.Text = sb.ToString();
                pBox.Select(pBox.Text.Length, 0);
            }
        }

        /// <summary>
        /// Suppresses every key but hex digits and the editing keys (as cbHex_KeyDown of the
        /// main window); Ctrl+C, Ctrl+V and Ctrl+X pass.
        /// </summary>
        private void GenericKeyDown(KeyEventArgs e)
        {
            Keys[] allowed_chr = {Keys.A,Keys.B,Keys.C,Keys.D,Keys.E,Keys.F,
                                    Keys.D0,Keys.D1,Keys.D2,Keys.D3,Keys.D4,Keys.D5,Keys.D6,Keys.D7,Keys.D8,Keys.D9,
                                    Keys.NumPad0,Keys.NumPad1,Keys.NumPad2,Keys.NumPad3,Keys.NumPad4,Keys.NumPad5,Keys.NumPad6,Keys.NumPad7,Keys.NumPad8,Keys.NumPad9,
                                    Keys.Back,Keys.Delete,Keys.Left,Keys.Right,Keys.Up,Keys.Down,Keys.Home,Keys.End,Keys.Tab,
                                    Keys.ShiftKey,Keys.ControlKey};
            List<Keys> lista = new List<Keys>(allowed_chr);

            if (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.V || e.KeyCode == Keys.X))
                return;

            // Shifted digits are symbols, not digits.
            if (!lista.Contains(e.KeyCode) || (e.Shift && e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Leave-time range check of the hex boxes of the advanced attributes. A value outside
        /// the register's range is replaced by the range default, zero-padded to MaxLength digits.
        /// </summary>
        private void GenericTextBox_Leave_Adv(TextBox pTb, int pRegister, string pTbName)
        {
            int min = _rifxRanges.FindMinimumFromRegister(pRegister);
            int max = _rifxRanges.FindMaximumFromRegister(pRegister);
            int default_val = _rifxRanges.FindDefaultFromRegister(pRegister);

            if (pTb.Text == "")
            {
                return;
            }

            if ((min == -1) || (max == -1) || (default_val == -1))
            {
                MessageBox.Show("No control value", pTbName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            long num;
            try
            {
                num = Convert.ToInt64(pTb.Text, 16);
            }
            catch (Exception)
            {
                return;
            }

            if ((num < min) || (num > max))
            {
                MessageBox.Show("Value out of Range", pTbName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                pTb.Text = FormatterString(Convert.ToString(default_val, 16).ToUpper(), pTb.MaxLength);
            }
        }

        private void GeneralTextBox_MouseHoverAdv(TextBox pBox, int pRegister)
        {
            string text = "";
            int start = _rifxRanges.FindMinimumFromRegister(pRegister);
            int ender = _rifxRanges.FindMaximumFromRegister(pRegister);

            if ((start == -1) || (ender == -1))
            {
                text = "No Range values available";
            }
            else
            {
                text = "Insert a value from 0x" + start.ToString("X") + " to 0x" + ender.ToString("X");
            }

            ttHelp.Show(text, pBox, 1000);
        }

        /// <summary>
        /// TextChanged of the decimal boxes (one byte): anything but 0 to 255 puts the range
        /// default back, or pDefault when the range has none.
        /// </summary>
        private void GenericTextBox_TextChanged(TextBox pBox, int pRegister, string pDefault)
        {
            if (pBox.Text != "")
            {
                int default_val = _rifxRanges.FindDefaultFromRegister(pRegister);

                try
                {
                    Convert.ToByte(pBox.Text, 10);
                }
                catch (FormatException)
                {
                    MessageBox.Show("Invalid character - Only numbers", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    pBox.Text = (default_val == -1) ? pDefault : default_val.ToString();
                }
                catch (OverflowException)
                {
                    MessageBox.Show("Value Overflow", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    pBox.Text = (default_val == -1) ? pDefault : default_val.ToString();
                }
            }
        }

        /// <summary>
        /// Leave-time range check of the decimal boxes; a value out of range is replaced by the
        /// range default.
        /// </summary>
        private void GenericTextBox_Leave(TextBox pTb, int pRegister, string pTbName)
        {
            int min = _rifxRanges.FindMinimumFromRegister(pRegister);
            int max = _rifxRanges.FindMaximumFromRegister(pRegister);
            int default_val = _rifxRanges.FindDefaultFromRegister(pRegister);

            if (pTb.Text == "")
            {
                return;
            }

            if ((min == -1) || (max == -1) || (default_val == -1))
            {
                MessageBox.Show("No control value", pTbName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int num = Convert.ToInt32(pTb.Text, 10);

            if ((num < min) || (num > max))
            {
                MessageBox.Show("Value out of Range", pTbName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                pTb.Text = default_val.ToString();
            }
        }

        private void GeneralTextBox_MouseHover(TextBox pBox, int pRegister)
        {
            string text = "";
            int start = _rifxRanges.FindMinimumFromRegister(pRegister);
            int ender = _rifxRanges.FindMaximumFromRegister(pRegister);

            if ((start == -1) || (ender == -1))
            {
                text = "No Range values available";
            }
            else
            {
                text = "Insert a value from " + start.ToString() + " to " + ender.ToString();
            }

            ttHelp.Show(text, pBox, 1000);
        }

        private void GenericButton_MouseHover(Button pButton, string pMessage)
        {
            ttHelp.Show(pMessage, pButton, 1000);
        }

        /// <summary>
        /// Range information used when the range file is missing or bad. The code fixes only the
        /// defaults (InitDefaultValuesRegistersList); the limits are plain ones that hold them:
        /// a byte for the one-byte registers, 0 to 0x7FFFFFFF for the four-byte ones, endpoints
        /// 0x00 to 0xF0. The registers are those the range checks and the *_Adv handlers ask for.
        /// </summary>
        private void SetDefaultValues()
        {
            int[,] values =
            {
                // register, min, max, default
                { 0x02, 0, 0xFF, 0x01 },        // output power attenuation
                { 0x56, 0, 0xFF, 0x03 },        // sleeping time
                { 0xC9, 0, 0xFF, 0x64 },        // fragmentation inter-frame delay
                { 0x11, 0, 0x7FFFFFFF, 0x3C },  // join period phase 1
                { 0x12, 0, 0x7FFFFFFF, 0xE10 }, // join period phase 2
                { 0x13, 0, 0xFF, 0x0F },        // join retries phase 1
                { 0x14, 0, 0xFF, 0x0F },        // jitter phase 1
                { 0x15, 0, 0xFF, 0x1E },        // jitter phase 2
                { 0x58, 0, 0x7FFFFFFF, 0x3C },  // rejoin interval
                { 0x59, 0, 0x7FFFFFFF, 0x384 }, // maximum rejoin interval
                { 0x5A, 0, 0xFF, 0xFF },        // maximum rejoin retries phase 1
                { 0x5B, 0, 0xFF, 0x01 },        // secondary rejoin retries
                { 0x5C, 0, 0xFF, 0x01 },        // rejoin retries
                { 0xC6, 0, 0xFF, 0x00 },        // non member radius (no default in the code)
                { 0xCD, 0, 0xF0, 0x01 },        // fragmentation window endpoint
                { 0xD0, 0, 0xFF, 0x14 }         // end device bind timeout
            };

            _lriRegInfo = new List<RegisterInfo>();

            for (int i = 0; i < values.GetLength(0); i++)
            {
                RegisterInfo riInfo = new RegisterInfo();
                riInfo.Register = values[i, 0];
                riInfo.MinValue = values[i, 1];
                riInfo.MaxValue = values[i, 2];
                riInfo.DefValue = values[i, 3];
                _lriRegInfo.Add(riInfo);
            }

            _rifxRanges.SetInfo(ref _lriRegInfo);
        }

        #endregion

        #region Funciones de comunicacion con el modulo

        /// <summary>
        /// Only producer of the wizard queue: the frame goes in as received, and the readers
        /// cast it back to SerialFrameReceivedZigBee.
        /// </summary>
        private void smSerial_FrameReceivedWizard(object sender, EventArgs e)
        {
            cwqQueue.Produce((SerialFrameReceivedZigBee)e);
        }

        /// <summary>
        /// Reads attribute 0x04 and returns its text, or null when the module gives no good
        /// answer within two waits of 2500 ms.
        /// </summary>
        private string GetStackVersion()
        {
            byte[] vals = new byte[3] { 0x02, (byte)CommandsZigBee.ReadRegister, 0x04 };

            _smSerial.SendDataZigBee(vals, _bIsCKSEnabled);

            SerialFrameReceivedZigBee args = (SerialFrameReceivedZigBee)cwqQueue.Consume(2500);
            if (args == null)
            {
                args = (SerialFrameReceivedZigBee)cwqQueue.Consume(2500);

                if (args == null)
                    return null;
            }

            if (args.CommandType != (byte)CommandsZigBee.ReadResponse || args.Attribute != 0x04 ||
                args.Status != (byte)Status.ZSUCCESS || args.AttributeValue == null)
                return null;

            return Encoding.GetEncoding(1252).GetString(args.AttributeValue);
        }

        /// <summary>
        /// Writes one register and waits for its 0x13 reply (one resend after 2500 ms). Returns
        /// the reply, or null when none came.
        /// </summary>
        private SerialFrameReceivedZigBee WriteRegister(ZigBeeRegister pReg)
        {
            byte len = (byte)pReg.AttrVal.Length;
            byte[] data = new byte[4 + len];

            data[0] = (byte)(3 + len);
            data[1] = (byte)CommandsZigBee.WriteRegister;
            data[2] = pReg.Attr;
            data[3] = len;
            Buffer.BlockCopy(pReg.AttrVal, 0, data, 4, len);

            _smSerial.SendDataZigBee(data, _bIsCKSEnabled);

            SerialFrameReceivedZigBee rd = (SerialFrameReceivedZigBee)cwqQueue.Consume(2500);
            if (rd == null)
            {
                _smSerial.SendDataZigBee(data, _bIsCKSEnabled);
                rd = (SerialFrameReceivedZigBee)cwqQueue.Consume(2500);
            }

            return rd;
        }

        /// <summary>
        /// Writes every register of the list that has a value; -1 at the first one the module
        /// does not confirm, else 0. A new serial speed switches the port (and tells the main
        /// window); a new checksum mode is used from the next frame on.
        /// </summary>
        private int ApplyAllRegisters(List<ZigBeeRegister> pConfigurations)
        {
            for (int i = 0; i < pConfigurations.Count; i++)
            {
                ZigBeeRegister reg = pConfigurations[i];

                if (reg.AttrVal == null)
                    continue;

                SerialFrameReceivedZigBee rd = WriteRegister(reg);

                if (rd == null || rd.CommandType != (byte)CommandsZigBee.WriteResponse ||
                    rd.Status != (byte)Status.ZSUCCESS || rd.Attribute != reg.Attr)
                    return -1;

                if (reg.Attr == (byte)RegisterList.MAX_CHILDS)
                {
                    int baud = SerialSpeedToBaud(reg.AttrVal[0]);

                    _smSerial.ChangeBauderate(baud);
                    if (BaudRateChanged != null)
                    {
                        BaudRateChanged(this, new SerialBaudChanged(baud));
                    }

                    // The module needs time to switch its own line speed.
                    System.Threading.Thread.Sleep(1000);
                }

                if (reg.Attr == (byte)RegisterList.CHKS_STATUS && (reg.AttrVal[0] == 0x01) != _bIsCKSEnabled)
                {
                    _bIsCKSEnabled = (reg.AttrVal[0] == 0x01);
                    if (SerialProtocolCKSChanged != null)
                    {
                        SerialProtocolCKSChanged(this, new SerialProtocolCKS(_bIsCKSEnabled));
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Writes the simple descriptor; 0, or the status of the reply (0x85 ZDP_TIMEOUT when
        /// none came: the code fixes no value for that case).
        /// </summary>
        private int ApplySimpleDescrReg(List<ZigBeeRegister> pConfigurations)
        {
            for (int i = 0; i < pConfigurations.Count; i++)
            {
                SerialFrameReceivedZigBee rd = WriteRegister(pConfigurations[i]);

                if (rd == null)
                    return 0x85;

                if (rd.Status != (byte)Status.ZSUCCESS)
                    return rd.Status;
            }

            return 0;
        }

        /// <summary>
        /// Reads the simple descriptor of the endpoint in tbEPSmpDescr into the list; 0, or the
        /// status of the reply (0x85 ZDP_TIMEOUT when none came).
        /// </summary>
        private int ReadSimpleDecriptor(ref List<ZigBeeRegister> pConfigurations)
        {
            byte[] data = new byte[4] { 0x03, (byte)CommandsZigBee.ReadRegister, 0x00, Convert.ToByte(tbEPSmpDescr.Text, 16) };

            for (int i = 0; i < pConfigurations.Count; i++)
            {
                data[2] = pConfigurations[i].Attr;
                _smSerial.SendDataZigBee(data, _bIsCKSEnabled);

                SerialFrameReceivedZigBee rd = (SerialFrameReceivedZigBee)cwqQueue.Consume(2500);
                if (rd == null)
                {
                    _smSerial.SendDataZigBee(data, _bIsCKSEnabled);
                    rd = (SerialFrameReceivedZigBee)cwqQueue.Consume(2500);

                    if (rd == null)
                        return 0x85;
                }

                if (rd.Status != (byte)Status.ZSUCCESS)
                    return rd.Status;

                if (rd.CommandType != (byte)CommandsZigBee.ReadResponse || rd.Attribute != pConfigurations[i].Attr ||
                    rd.AttributeValue == null)
                    return 0x85;

                pConfigurations[i].AttrLen = rd.AttributeLength;
                pConfigurations[i].AttrVal = rd.AttributeValue;
            }

            return 0;
        }

        #endregion
    }
}
