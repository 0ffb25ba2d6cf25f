//              Inclusioni

using System;

using System.Windows.Forms;

namespace SOneCommissioning
{
    /// <summary>
    /// Class Configuration Wizard.
    /// <para>Classe Configuration Wizard.</para>
    /// </summary>
    public partial class ConfigWizardSOne : System.Windows.Forms.Form
    {
        #region Set GUI Utilities
        /// <summary>
        /// Sets the Serial Speed Value.
        /// <para>Imposta il valore della velocità seriale.</para> 
        /// </summary>
        /// <param name="pVal">
        /// input value.
        /// </param>
        private void GUI_SetSerialSpeed(string pVal)
        {

            // Each code 0 to 8 selects one serial speed, from 300 bits/s up to 115200 bits/s.
            // GUI_GetSerialSpeed turns a selection back into the same code, so the two tables must
            // be kept in step.
            switch (pVal)
            {
                case "0":
                    {
                        // FindString matches the start of an item's text and returns -1 when
                        // nothing matches. Setting SelectedIndex to -1 leaves the combo box with
                        // no selection.
                        int i = cbSerialSpeed.FindString("300 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }
                case "1":
                    {
                        int i = cbSerialSpeed.FindString("1200 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }
                case "2":
                    {
                        int i = cbSerialSpeed.FindString("2400 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }
                case "3":
                    {
                        int i = cbSerialSpeed.FindString("4800 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }
                case "4":
                    {
                        int i = cbSerialSpeed.FindString("9600 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }
                case "5":
                    {
                        int i = cbSerialSpeed.FindString("19200 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }
                case "6":
                    {
                        int i = cbSerialSpeed.FindString("38400 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }
                case "7":
                    {
                        int i = cbSerialSpeed.FindString("57600 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }
                case "8":
                    {
                        int i = cbSerialSpeed.FindString("115200 bits/s");
                        cbSerialSpeed.SelectedIndex = i;
                        break;
                    }

                // Any other text leaves the current selection as it is and only shows the error
                // box.
                default:
                    MessageBox.Show("Value out of Range", "Serial Speed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }
        /// <summary>
        /// Sets the Serial Timeout Value.
        /// <para>Imposta il valore del Timeout seriale.</para> 
        /// </summary>
        /// <param name="pVal">
        /// input value.
        /// </param>
        private void GUI_SetSerialTimeOut(string pVal)
        {
            // The lowest allowed timeout depends on the serial speed code already held in
            // _serialSpeed, so that speed has to be set before this is called. Codes 5 to 8 allow
            // 2 to 100, code 4 allows 3 to 100, code 3 allows 5 to 100, and code 2 allows 9 to
            // 100.
            if ((_serialSpeed == "5") || (_serialSpeed == "6") || (_serialSpeed == "7") || (_serialSpeed == "8"))
            {
                // Convert.ToByte throws on text that is not a number and on values above 255, so
                // those never reach the range check.
                if ((Convert.ToByte(pVal) < 2) || (Convert.ToByte(pVal) > 100))
                {
                    MessageBox.Show("Value out of Range", "Serial Link Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (_serialSpeed == "4")
            {
                if ((Convert.ToByte(pVal) < 3) || (Convert.ToByte(pVal) > 100))
                {
                    MessageBox.Show("Value out of Range", "Serial Link Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (_serialSpeed == "3")
            {
                if ((Convert.ToByte(pVal) < 5) || (Convert.ToByte(pVal) > 100))
                {
                    MessageBox.Show("Value out of Range", "Serial Link Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (_serialSpeed == "2")
            {
                if ((Convert.ToByte(pVal) < 9) || (Convert.ToByte(pVal) > 100))
                {
                    MessageBox.Show("Value out of Range", "Serial Link Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                if ((Convert.ToByte(pVal) < 17) || (Convert.ToByte(pVal) > 100))
                {
                    MessageBox.Show("Value out of Range", "Serial Link Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // The text box is only written once the value has passed the check for the current
            // speed. A rejected value leaves the old text in place.
            tbTimeout.Text = pVal;
        }

        /// <summary>
        /// Sets the Number of Retries Value.
        /// <para>Imposta il valore dei Numero di Tentativi.</para> 
        /// </summary>
        /// <param name="pVal">
        /// input value.
        /// </param>
        private void GUI_SetNumberOfRetries(string pVal)
        {
            // The number of retries must be 0 to 255. Text that is not a decimal number makes
            // Convert.ToInt32 throw before this check runs.
            if (Convert.ToInt32(pVal, 10) > 255 || (Convert.ToInt32(pVal, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Number Of Retries", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            tbNumbRetries.Text = pVal;
        }

        /// <summary>
        /// Sets the Serial Synchronization Mode Value.
        /// <para>Imposta il valore della Modalit'a sincronizzazione seriale.</para> 
        /// </summary>
        /// <param name="pVal">
        /// input value.
        /// </param>
        private void GUI_SetSyncrMode(string pVal)
        {
            // Code 0 selects client mode and code 1 selects synchronizer mode, matching
            // GUI_GetSyncrMode.
            switch (pVal)
            {
                case "0":
                    rbClient.Checked = true;
                    break;

                case "1":
                    rbSyncronizer.Checked = true;
                    break;

                default:
                    MessageBox.Show("Value out of Range", "Synchronization Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Sets the Radio Carrier Length Value.
        /// <para>Imposta il valore della lunghezza portante.</para> 
        /// </summary>
        /// <param name="pVal">
        /// input value.
        /// </param>
        private void GUI_SetRadioCarrierLength(string pVal)
        {
            // The carrier length must be 4 to 65535. A rejected value leaves the text box
            // unchanged.
            if (Convert.ToInt32(pVal, 10) > 65535 || (Convert.ToInt32(pVal, 10) < 4))
            {
                MessageBox.Show("Value out of Range", "Radio Carrier length", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            tbRadioCarrierLn.Text = pVal;
        }

        /// <summary>
        /// Sets the Sync Word configuration Value.
        /// <para>Imposta il valore della Configurazione parola di Sync.</para> 
        /// </summary>
        /// <param name="pVal">
        /// input value.
        /// </param>
        private void GUI_SetSyncwordConf(string pVal)
        {
            // The value is a bit mask. Bit 0x01 drives the first list item and bit 0x10 drives the
            // second, and all other bits are ignored. For example, 17 (0x11) checks both items and
            // 16 checks only the second.
            byte Val = Convert.ToByte(pVal);

            if ((Val & 0x01) != 0)
                cbListSynwConf.SetItemChecked(0, true);
            else
                cbListSynwConf.SetItemChecked(0, false);

            if ((Val & 0x10) != 0)
                cbListSynwConf.SetItemChecked(1, true);
            else
                cbListSynwConf.SetItemChecked(1, false);
        }

        /// <summary>
        /// Sets the Radio Whitening Character Value.
        /// <para>Imposta il valore della Configurazione parola di Whitening.</para> 
        /// </summary>
        /// <param name="pVal">
        /// input value.
        /// </param>
        private void GUI_SetRadioWhiteningCharacter(string pVal)
        {
            // The whitening character must fit in one byte, 0 to 255.
            if (Convert.ToInt32(pVal, 10) > 255 || (Convert.ToInt32(pVal, 10) < 0))
            {
                MessageBox.Show("Value out of Range", "Radio Whitening Character", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            tbRadioWhitCar.Text = pVal;
        }
        #endregion Set GUI

        #region Get GUI Utilities

        /// <summary>
        /// Returns the raw text of the box without any checking, so the range checks in the setters
        /// are the only validation these getters rely on.
        /// </summary>
        private string GetGenericTextBoxField(TextBox pBox)
        {
            return (pBox.Text);
        }
        /// <summary>
        /// Gets the Channel value.
        /// <para>Ottiene il valore del campo Canale.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetChannel()
        {
            return (GetGenericTextBoxField(tbChannel));
        }

        /// <summary>
        /// The 915 channel comes from the numeric control rather than the channel text box, and its
        /// decimal value is returned as text.
        /// </summary>
        private string GUI_GetChannel_915()
        {
            return numChannelTable.Value.ToString();
        }
        

        /// <summary>
        /// Gets the Radio Baud Rate value.
        /// <para>Ottiene il valore del campo Radio BaudRate.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetRadioBaudRate()
        {
            // The codes are 0 to 6 in the order tested here. They do not follow the order of the
            // rates, because 1.2 and 2.4 kbit/s come last as 5 and 6.
            if (rb48Kb.Checked)
                return ("0");
            if (rb96Kb.Checked)
                return ("1");
            if (rb192Kb.Checked)
                return ("2");
            if (rb384Kb.Checked)
                return ("3");
            if (rb1152and576Kb.Checked)
                return ("4");
            if (rb12Kb.Checked)
                return ("5");
            if (rb24Kb.Checked)
                return ("6");   

            // When no button is checked the result is 3, the same code as rb384Kb.
            return ("3");
        }
        /// <summary>
        /// Gets the Output Power value.
        /// <para>Ottiene il valore del campo Potenza Uscita.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetOutputPower()
        {
            // Each code equals the dBm figure in the control's name. There is no button for 13,
            // and 23 is returned when none of the listed buttons is checked.
            if (rbdbm0.Checked)
                return ("0");
            if (rbdbm1.Checked)
                return ("1");
            if (rbdbm2.Checked)
                return ("2");
            if (rbdbm3.Checked)
                return ("3");
            if (rbdbm4.Checked)
                return ("4");
            if (rbdbm5.Checked)
                return ("5");
            if (rbdbm6.Checked)
                return ("6");
            if (rbdbm7.Checked)
                return ("7");
            if (rbdbm8.Checked)
                return ("8");
            if (rbdbm9.Checked)
                return ("9");
            if (rbdbm10.Checked)
                return ("10");
            if (rbdbm11.Checked)
                return ("11");
            if (rbdbm12.Checked)
                return ("12");
            if (rbdbm14.Checked)
                return ("14");
            if (rbdbm15.Checked)
                return ("15");
            if (rbdbm16.Checked)
                return ("16");
            if (rbdbm17.Checked)
                return ("17");
            if (rbdbm18.Checked)
                return ("18");
            if (rbdbm19.Checked)
                return ("19");
            if (rbdbm20.Checked)
                return ("20");

            return ("23");
        }

        /// <summary>
        /// Gets the CarrierLength value.
        /// <para>Ottiene il valore del campo Lunghezza Portante.</para>
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetRadioCarrierLength()
        {
            return (GetGenericTextBoxField(tbRadioCarrierLn));
        }

        /// <summary>
        /// Gets the SyncWord Configuration value.
        /// <para>Ottiene il valore del campo Configurazione Sync Word.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetSyncwordConf()
        {
            // Builds the same mask that GUI_SetSyncwordConf reads: the first item gives 0x01 and
            // the second gives 0x10. Both checked gives "17".
            byte syncConf = 0x00;
            if (cbListSynwConf.GetItemCheckState(0) == CheckState.Checked)
                syncConf = (byte)((syncConf) | 0x01);

            if (cbListSynwConf.GetItemCheckState(1) == CheckState.Checked)
                syncConf = (byte)((syncConf) | 0x10);

            return Convert.ToString(syncConf, 10);
        }

        /// <summary>
        /// Gets the Frequency Subband value.
        /// <para>Ottiene il valore del campo SubBanda Frequenza.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetFrequencySubBand()
        {
            // The sub-band codes are not consecutive (0, 1, 2, 6, 8, 10, 11, and 12 when nothing
            // listed is checked), so a new band needs the module's own code and not the next
            // number.
            if (rbBandg1f.Checked)
                return ("0");
            if (rbBandAUS.Checked)
                return ("1");
            if (rbBandg2.Checked)
                return ("2");
            if (rbBandg3.Checked)
                return ("6");
            if (rbBandg4.Checked)
                return ("8");
            if (rbBandg.Checked)
                return ("10");
            if (rbBand915.Checked)
                return ("11");

            return ("12");
        }

        /// <summary>
        /// Gets the Radio Whitening Character value.
        /// <para>Ottiene il valore del campo Radio Whitening Character.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetRadioWhiteningCharacter()
        {
            return (GetGenericTextBoxField(tbRadioWhitCar));
        }

        /// <summary>
        /// Gets the Function Mode value.
        /// <para>Ottiene il valore del campo Modalit'a di Funzione.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetFunctionMode()
        {
            // Only the modes 1, 9, 10 and 11 are selectable here. Anything else falls through to
            // 23.
            if (rbTransp.Checked)
                return ("1");
            if (rbAddresSecTel.Checked)
                return ("9");
            if (rbSmReapCoord.Checked)
                return ("10");
            if (rbSmReapNode.Checked)
                return ("11");

            return ("23");
        }
        #endregion Get GUI

        #region UART

        /// <summary>
        /// Gets the Parity value.
        /// <para>Ottiene il valore del campo Parit'a.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetParity()
        {
            // The parity codes start at 1. Any state other than None or Even, including no button
            // checked, gives 3.
            if (rbParityNone.Checked)
                return ("1");
            if (rbParityEven.Checked)
                return ("2");
            else
                return ("3");
        }

        /// <summary>
        /// Gets the Number of Data Bits value.
        /// <para>Ottiene il valore del campo Numero D'ati Bits.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetNDataBits()
        {
            // Eight data bits is returned both for rbNDatBits8 and when neither button is checked.
            if (rbNDatBits7.Checked)
                return ("7");
            if (rbNDatBits8.Checked)
                return ("8");

            return ("8");
        }

        /// <summary>
        /// Gets the Number of Stop Bits value.
        /// <para>Ottiene il valore del campo Numero STop Bits.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetNumberOfStopBits()
        {
            // Anything other than one stop bit, including no button checked, is sent as 2.
            if (rb1bit.Checked)
                return ("1");
            return ("2");
        }
        #endregion UART

        #region Chanel Access Management
        /// <summary>
        /// Gets the LBT value.
        /// <para>Ottiene il valore del campo LBT.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetLBT()
        {
            // Code 3 covers the remaining LBT choice and also the case where no button is checked.
            if (rbLBTOFF.Checked)
                return ("0");
            if (rbOnHS.Checked)
                return ("1");
            if (rbOnMS.Checked)
                return ("2");
            return ("3");
        }

        /// <summary>
        /// Gets the RWT value.
        /// <para>Ottiene il valore del campo RWT.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetRandomWaitingTime()
        {
            // This is an on/off flag: 0 only when rbRWTOff is checked, otherwise 1.
            if (rbRWTOff.Checked)
                return ("0");
            return ("1");
        }

        /// <summary>
        /// Gets the Hayes Timeout value.
        /// <para>Ottiene il valore del campo Tempo Trasmissioni Hayes.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetHayesOTA()
        {
            // The text is returned as typed, with no range check here.
            return (tbHayesOTA.Text);
        }
        #endregion Chanel Access Management

        #region Low Power Managment
        /// <summary>
        /// Gets the Low power Type.
        /// <para>Ottiene il valore del Tipo di Low Power.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetTypeOfLowPower()
        {
            // Each of the first three items adds one bit: 0x01, 0x02 and 0x04. For example, items
            // 0 and 2 checked gives "5".
            byte PwType = 0x00;
            //Type selection byte
            if (cklbTypeLowPw.GetItemCheckState(0) == CheckState.Checked)
                PwType |= 0x01;
            if (cklbTypeLowPw.GetItemCheckState(1) == CheckState.Checked)
                PwType |= 0x02;
            if ((cklbTypeLowPw.GetItemCheckState(2) == CheckState.Checked))
                PwType |= 0x04;

            // Items 3 and 4 (0x08 and 0x10) are read only when the list holds exactly five
            // entries. Any other count skips them, which also avoids reading indexes that are not
            // there. With all five checked the result is 31.
            if (cklbTypeLowPw.Items.Count == 5)
            {
                if (cklbTypeLowPw.GetItemCheckState(3) == CheckState.Checked)
                    PwType |= 0x08;
                if (cklbTypeLowPw.GetItemCheckState(4) == CheckState.Checked)
                    PwType |= 0x10;
            }

            // The mask is returned as a decimal string, not hex.
            return Convert.ToString(PwType, 10);
        }

        /// <summary>
        /// Gets the Cyclic Wake Up Period.
        /// <para>Ottiene il valore del campo Periodo Cylic Wake Up.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetCyclicWakeupPeriod()
        {
            return (GetGenericTextBoxField(tbcycwakuperiod));
        }

        /// <summary>
        /// Gets the Cyclic Wake Up Rx Duration.
        /// <para>Ottiene il valore del campo Durata Rx Cyclic Wake Up.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetCyclicWakeupRxDuration()
        {
            return (GetGenericTextBoxField(tbcycwakuprxdur));
        }

        /// <summary>
        /// Gets the Cyclic Wake Up Rx Timeout.
        /// <para>Ottiene il valore del campo Timeout Rx Cyclic Wake Up.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetCyclicWakeupRxTimeout()
        {
            return (GetGenericTextBoxField(tbcycwakeuprxtimeout));
        }
        #endregion Low Power management

        #region Network Management
        /// <summary>
        /// Gets the Network Id.
        /// <para>Ottiene il valore del campo Identific. Network.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetNetworkId()
        {
            return (GetGenericTextBoxField(tbNwkId));
        }

        /// <summary>
        /// Gets the Client Number.
        /// <para>Ottiene il valore del campo Client Number.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetClientNumber()
        {
            return (GetGenericTextBoxField(tbClientNumber));
        }

        /// <summary>
        /// Gets the Network Options.
        /// <para>Ottiene il valore del campo Opz. di Network.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetNetworkOptions()
        {
            //Network Option Bits
            byte commNwOpts= 0x00;
            // Each check box sets one bit, from 0x01 (cbN) up to 0x80 (cbRSSI), so the whole byte
            // is used. For example, cbN plus cbAES gives 0x09, which is returned as "9". All eight
            // checked gives "255".
            if(cbN.Checked)
                commNwOpts |= 0x01;
            if(cbCR.Checked)
                commNwOpts |= 0x02;
            if(cbNH.Checked)
                commNwOpts |= 0x04;
            if(cbAES.Checked)
                commNwOpts |= 0x08;
            if(cbRet.Checked)
                commNwOpts |= 0x10;
            if(cb2B.Checked)
                commNwOpts |= 0x20;
            if(cbACK.Checked)
                commNwOpts |= 0x40; 
            if(cbRSSI.Checked)
                commNwOpts |= 0x80; 

            return Convert.ToString(commNwOpts, 10);
        }

        /// <summary>
        /// Gets the Default Address.
        /// <para>Ottiene il valore del Default Address.</para>
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetDefaultAddress()
        {
            return (GetGenericTextBoxField(tbDefaultAddress));
        }

        /// <summary>
        /// Gets the Default Telemetry address.
        /// <para>Ottiene il valore del Default Telemetry address.</para>
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetDefaultTelemetryAddr()
        {
            return (GetGenericTextBoxField(tbdefteladdr));
        }

        #endregion Network Management

        #region Remote Control and Telemetry
        /// <summary>
        /// Gets the Telemetry value.
        /// <para>Ottiene il valore del campo Telemetria.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetTelemetry()
        {
            // The codes are 0 for disabled, 1 for server and 2 for client. Any other state gives
            // 3.
            if (rbIOCopydis.Checked)
                return ("0");
            if (rbIOCpyServ.Checked)
                return ("1");
            if (rbIOCpyClient.Checked)
                return ("2");
            return ("3");
        }

        /// <summary>
        /// Gets the IO1 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO1.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO1Config()
        {
            // The code is chosen by comparing the displayed item text, so renaming an item in the
            // combo box changes the code it sends. Unmatched text falls back to 0, the same as
            // "Status dedicated". A SelectedIndex of -1 makes the Items lookup throw.
            if (cbio1conf.Items[cbio1conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio1conf.Items[cbio1conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio1conf.Items[cbio1conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio1conf.Items[cbio1conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio1conf.Items[cbio1conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio1conf.Items[cbio1conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio1conf.Items[cbio1conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");

            return ("0");
        }

        /// <summary>
        /// Gets the IO2 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO2.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO2Config()
        {
            // The mapping is the same as for IO1: codes 0 to 6 by item text, with 0 when nothing
            // matches.
            if (cbio2conf.Items[cbio2conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio2conf.Items[cbio2conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio2conf.Items[cbio2conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio2conf.Items[cbio2conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio2conf.Items[cbio2conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio2conf.Items[cbio2conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio2conf.Items[cbio2conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");

            return ("0");
        }

        /// <summary>
        /// Gets the IO3 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO3.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO3Config()
        {
            // IO3 also accepts "Analog Input" as code 7, on top of the codes 0 to 6 shared by all
            // lines.
            if (cbio3conf.Items[cbio3conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio3conf.Items[cbio3conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio3conf.Items[cbio3conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio3conf.Items[cbio3conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio3conf.Items[cbio3conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio3conf.Items[cbio3conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio3conf.Items[cbio3conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");
            if (cbio3conf.Items[cbio3conf.SelectedIndex].ToString() == "Analog Input")
                return ("7");

            return ("0");
        }

        /// <summary>
        /// Gets the IO4 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO4.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO4Config()
        {
            // Like IO3, IO4 maps "Analog Input" to 7.
            if (cbio4conf.Items[cbio4conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio4conf.Items[cbio4conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio4conf.Items[cbio4conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio4conf.Items[cbio4conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio4conf.Items[cbio4conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio4conf.Items[cbio4conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio4conf.Items[cbio4conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");
            if (cbio4conf.Items[cbio4conf.SelectedIndex].ToString() == "Analog Input")
                return ("7");



            return ("0");
        }

        /// <summary>
        /// Gets the IO5 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO5.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO5Config()
        {
            // Like IO3, IO5 maps "Analog Input" to 7.
            if (cbio5conf.Items[cbio5conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio5conf.Items[cbio5conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio5conf.Items[cbio5conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio5conf.Items[cbio5conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio5conf.Items[cbio5conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio5conf.Items[cbio5conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio5conf.Items[cbio5conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");
            if (cbio5conf.Items[cbio5conf.SelectedIndex].ToString() == "Analog Input")
                return ("7");

            return ("0");
        }
        /// <summary>
        /// Gets the IO6 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO6.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO6Config()
        {
            // Like IO3, IO6 maps "Analog Input" to 7.
            if (cbio6conf.Items[cbio6conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio6conf.Items[cbio6conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio6conf.Items[cbio6conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio6conf.Items[cbio6conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio6conf.Items[cbio6conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio6conf.Items[cbio6conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio6conf.Items[cbio6conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");
            if (cbio6conf.Items[cbio6conf.SelectedIndex].ToString() == "Analog Input")
                return ("7");

            return ("0");
        }

        /// <summary>
        /// Gets the IO7 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO7.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO7Config()
        {
            // IO7 has no analog code, so "Analog Input" text would fall back to 0.
            if (cbio7conf.Items[cbio7conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio7conf.Items[cbio7conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio7conf.Items[cbio7conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio7conf.Items[cbio7conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio7conf.Items[cbio7conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio7conf.Items[cbio7conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio7conf.Items[cbio7conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");

            return ("0");
        }

        /// <summary>
        /// Gets the IO8 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO8.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO8Config()
        {
            // IO8 has no analog code, so only codes 0 to 6 are produced.
            if (cbio8conf.Items[cbio8conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio8conf.Items[cbio8conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio8conf.Items[cbio8conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio8conf.Items[cbio8conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio8conf.Items[cbio8conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio8conf.Items[cbio8conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio8conf.Items[cbio8conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");

            return ("0");
        }

        /// <summary>
        /// Gets the IO9 Configuration.
        /// <para>Ottiene il valore del campo Configurazione IO9.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetIO9Config()
        {
            // IO9 has no analog code, so only codes 0 to 6 are produced.
            if (cbio9conf.Items[cbio9conf.SelectedIndex].ToString() == "Status dedicated")
                return ("0");
            if (cbio9conf.Items[cbio9conf.SelectedIndex].ToString() == "Dig Outp GND Pw up")
                return ("1");
            if (cbio9conf.Items[cbio9conf.SelectedIndex].ToString() == "Dig Outp VCC Pw up")
                return ("2");
            if (cbio9conf.Items[cbio9conf.SelectedIndex].ToString() == "Digital Input")
                return ("3");
            if (cbio9conf.Items[cbio9conf.SelectedIndex].ToString() == "Rising edge detector inp")
                return ("4");
            if (cbio9conf.Items[cbio9conf.SelectedIndex].ToString() == "Falling edge detector inp")
                return ("5");
            if (cbio9conf.Items[cbio9conf.SelectedIndex].ToString() == "Both edges detector inp")
                return ("6");

            return ("0");
        }
        #endregion Remote Control and Telemetry

        #region AES management
        private string GUI_GetAESKeyRead()
        {
            // The code is inverted against the check box: checked sends 0 and unchecked sends 1.
            if (cbAESKRead.Checked)
                return ("0");
            return ("1");
        }

        /// <summary>
        /// The key text is returned exactly as entered, with no length or format check in this
        /// method.
        /// </summary>
        private string GUI_GetAESKey()
        {
            return (GetGenericTextBoxField(tbAESKey));
        }
        #endregion

        #region Repeater mode
        private string GUI_GetSmRepNodeBranchID()
        {
            byte Val = 0x00;

            // Convert.ToByte throws on empty or non-numeric text and on values above 255.
            byte temp1 = Convert.ToByte(tbSubBranch.Text);
            byte temp2 = Convert.ToByte(tbMainBranch.Text);
            // The sub branch fills the low four bits and the main branch the high four. For
            // example, main 3 and sub 5 gives 0x35, returned as "53". Only 0 to 15 fits each half.
            // A main value of 16 or more loses its upper bits in the byte cast, and a sub value
            // above 15 overlaps the main half.
            Val = (byte)((temp1) | (temp2 << 4));
            return (Convert.ToString(Val, 10));
        }

        private string GUI_GetSmRepNodeNID()
        {
            // All node IDs are read from row 0 of the grid, one per column, in this order: N, N-2,
            // N-1, N+1, N+2. A cell with a null Value throws here.
            return dgSmRepNodeNIDs.Rows[0].Cells[0].Value.ToString();
        }
        private string GUI_GetSmRepNodeNMeno2ID()
        {

            return dgSmRepNodeNIDs.Rows[0].Cells[1].Value.ToString();
        }
        private string GUI_GetSmRepNodeNMeno1ID()
        {

            return dgSmRepNodeNIDs.Rows[0].Cells[2].Value.ToString();
        }
        private string GUI_GetSmRepNodeNPiu1ID()
        {
            return dgSmRepNodeNIDs.Rows[0].Cells[3].Value.ToString();
        }
        private string GUI_GetSmRepNodeNPiu2ID()
        {

            return dgSmRepNodeNIDs.Rows[0].Cells[4].Value.ToString();
        }



        /// <summary>
        /// The child N+1 IDs for branches 0 to 15 come from columns 0 to 15 of row 0, so the grid
        /// needs at least 16 columns.
        /// </summary>
        private string GUI_GetSmRepCoordChNPiu1IDBr0()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[0].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr1()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[1].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr2()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[2].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr3()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[3].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr4()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[4].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr5()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[5].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr6()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[6].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr7()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[7].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr8()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[8].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr9()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[9].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr10()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[10].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr11()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[11].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr12()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[12].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr13()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[13].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr14()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[14].Value.ToString();
        }
        private string GUI_GetSmRepCoordChNPiu1IDBr15()
        {
            return dgSmRepCoordChildNPiu1IDs.Rows[0].Cells[15].Value.ToString();
        }


        /// <summary>
        /// The node N+2 IDs for branches 0 to 15 also come from columns 0 to 15 of row 0 in their
        /// own grid.
        /// </summary>
        private string GUI_GetSmRepCoordNodeNPiu2IDBr0()
        {

            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[0].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr1()
        {

            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[1].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr2()
        {

            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[2].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr3()
        {

            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[3].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr4()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[4].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr5()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[5].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr6()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[6].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr7()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[7].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr8()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[8].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr9()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[9].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr10()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[10].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr11()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[11].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr12()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[12].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr13()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[13].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr14()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[14].Value.ToString();
        }
        private string GUI_GetSmRepCoordNodeNPiu2IDBr15()
        {
            return dgSmRepCoordNodeNPiu2IDs.Rows[0].Cells[15].Value.ToString();
        }

        #endregion Repeater mode

        #region S_ONE

       
        /// <summary>
        /// Gets the Serial LInk Timeout Value.
        /// <para>Ottiene il valore del campo Timeout Link Seriale.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetSerialLinkTimeOut()
        {
            // The timeout text has already been range-checked against the serial speed by
            // GUI_SetSerialTimeOut when it was set through that method.
            return (GetGenericTextBoxField(tbTimeout));
        }

        /// <summary>
        /// Gets the number of Retries Value.
        /// <para>Ottiene il valore del campo Numero di Tentativi.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetNumberOfRetries()
        {
            return (GetGenericTextBoxField(tbNumbRetries));
        }


        /// <summary>
        /// Gets the Serial Synchronization Mode Value.
        /// <para>Ottiene il valore del campo ModalitÃ  Sincro Seriale.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetSyncrMode()
        {
            // This is the inverse of GUI_SetSyncrMode: client gives 0, and anything else gives 1.
            if (rbClient.Checked)
                return ("0");

            return ("1");
        }
        
        /// <summary>
        /// Gets the Flow Control Mode Value.
        /// <para>Ottiene il valore del campo ModalitÃ  Controllo di Flusso.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetFlowControl()
        {
            // The codes are 0 for hardware and 1 for software. Any other state, including no
            // button checked, gives 2.
            if (rbFlCtrHw.Checked)
                return ("0");

            if (rbFlCtrSw.Checked)
                return ("1");
            
            return ("2");
        }
        

        /// <summary>
        /// Gets the Baud Rate Value.
        /// <para>Ottiene il valore del campo Velocità Seriale.</para> 
        /// </summary>
        /// <returns>
        /// Field value.
        /// </returns>
        private string GUI_GetSerialSpeed()
        {
            // This is the inverse of GUI_SetSerialSpeed: each item text maps back to its code 0 to
            // 8.
            if (cbSerialSpeed.SelectedItem == "300 bits/s")
                return ("0");
            if (cbSerialSpeed.SelectedItem == "1200 bits/s")
                return ("1");
            if (cbSerialSpeed.SelectedItem == "2400 bits/s")
                return ("2");
            if (cbSerialSpeed.SelectedItem == "4800 bits/s")
                return ("3");
            if (cbSerialSpeed.SelectedItem == "9600 bits/s")
                return ("4");
            if(cbSerialSpeed.SelectedItem =="19200 bits/s")
                return ("5");
            if(cbSerialSpeed.SelectedItem =="38400 bits/s")
                return ("6");
            if (cbSerialSpeed.SelectedItem == "57600 bits/s")
                return ("7");
            // Anything not matched above, including no selection, is sent as 8, the code for
            // 115200 bits/s.
            return ("8");
        }

        #endregion S-ONE
    }
}
