/*
 * Moves M-Bus register settings between a list of MBusRegister entries (a Reg code string and a
 * Val string) and the wizard's controls. LoadDefaultValues rebuilds the list with defaults. Which
 * registers it adds and their values depend on _strPart and the second character of strVer[0].
 * GUI_ReadValues then walks that list and fills each Val from the GUI getter chosen by its Reg.
 * The GUI_Set* methods go the other way: they decode a value string into radio buttons,
 * checkboxes, checked-list items or text boxes, and byte values are split into bit flags.
 * GUI_SetTxOptions reads the mode radio buttons, so GUI_SetMode must run before it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.RegistersManager;

namespace MBusCommissioning
{
    public partial class ConfigWizardMBus : Form
    {
        //Record inserted values into the List<MBusRegister>
        private void GUI_ReadValues(ref List<MBusRegister> pConfigurations)
        {
            // The count is cached once in j. The loop only reassigns Val and never adds or removes
            // entries, so j stays valid. Entries are handled in list order, so only registers that
            // LoadDefaultValues put in the list get read.
            for (int i = 0,
                     j = pConfigurations.Count;
                     i < j;
                     i++)
            {
                // Reg is matched as an exact string, and each case overwrites Val with its
                // getter's result. Example: the entry ("410", "68") gets Val replaced by whatever
                // GUI_GetCField returns. The original "68" is discarded.
                switch(pConfigurations[i].Reg)
                {
                    case "400":
                        pConfigurations[i].Val = GUI_GetMode();
                        break;
                    case "401":
                        pConfigurations[i].Val = GUI_GetRxFormat();
                        break;
                    case "402":
                        pConfigurations[i].Val = GUI_GetTxFormat();
                        break;
                    case "410":
                        pConfigurations[i].Val = GUI_GetCField();
                        break;
                    case "411":
                        pConfigurations[i].Val = GUI_GetMField0();
                        break;
                    case "412":
                        pConfigurations[i].Val = GUI_GetMField1();
                        break;
                    case "413":
                        pConfigurations[i].Val = GUI_GetAField0();
                        break;
                    case "414":
                        pConfigurations[i].Val = GUI_GetAField1();
                        break;
                    case "415":
                        pConfigurations[i].Val = GUI_GetAField2();
                        break;
                    case "416":
                        pConfigurations[i].Val = GUI_GetAField3();
                        break;
                    case "417":
                        pConfigurations[i].Val = GUI_GetAField4();
                        break;
                    case "418":
                        pConfigurations[i].Val = GUI_GetAField5();
                        break;
                    case "419":
                        pConfigurations[i].Val = GUI_GetCIField();
                        break;
                    case "420":
                        pConfigurations[i].Val = GUI_GetRadioChannel();
                        break;
                    case "421":
                        pConfigurations[i].Val = GUI_GetPreambleLength();
                        break;
                    case "422":
                        pConfigurations[i].Val = GUI_GetRadioOutputPower();
                        break;
                    case "430":
                        pConfigurations[i].Val = GUI_GetSerialSpeed();
                        break;
                    case "431":
                        pConfigurations[i].Val = GUI_GetSerialTimeOut();
                        break;
                    case "440":
                        pConfigurations[i].Val = GUI_GetWakeUpOptions();
                        break;
                    case "441":
                        pConfigurations[i].Val = GUI_GetWakeUpTimeOut();
                        break;
                    case "442":
                        pConfigurations[i].Val = GUI_GetSleepTime();
                        break;
                    case "452":
                        pConfigurations[i].Val = GUI_GetRxFilter();
                        break;
                    case "453":
                        pConfigurations[i].Val = GUI_GetTxOptions();
                        break;
                    case "454":
                        // Register 454 carries two meanings depending on the part. For the R2 part
                        // it comes from the Part 5 checkboxes; for the 2013 part it comes from the
                        // repeater list. For any other _strPart, Val is left as it was.
                        // LoadDefaultValues adds 454 only for these two parts.
                        if(_strPart == "EN13757-4 + EN13757-5 Mode R2")
                        {
                            pConfigurations[i].Val = GUI_GetPart5();
                        }
                        else if(_strPart == "EN 13757-4:2013")
                        {
                            pConfigurations[i].Val = GUI_GetRepeater();
                        }
                        break;
                    // Register 403 and the codes from 423 upward are added by LoadDefaultValues
                    // only when the part is "EN 13757-4:2013" and strVer[0][1] is 'L'. For other
                    // devices these cases are never reached.
                    case "403":
                        pConfigurations[i].Val = GUI_GetRxTxPin();
                        break;
                    case "423":
                        pConfigurations[i].Val = GUI_GetChannelPlan();
                        break;
                    case "424":
                        pConfigurations[i].Val = GUI_GetCurrentChannel();
                        break;
                    case "490":
                        pConfigurations[i].Val = GUI_GetIndications();
                        break;
                    case "500":
                        pConfigurations[i].Val = GUI_GetLBTThreshold();
                        break;
                    case "501":
                        pConfigurations[i].Val = GUI_GetLBTAdvOpt();
                        break;
                    case "502":
                        pConfigurations[i].Val = GUI_GetSingChLBTBOMax();
                        break;
                    case "503":
                        pConfigurations[i].Val = GUI_GetSingChLBTBOFlat();
                        break;
                    case "504":
                        pConfigurations[i].Val = GUI_GetSingChLBTDelay();
                        break;
                    case "506":
                        pConfigurations[i].Val = GUI_GetSingChLBTBOPeriod();
                        break;
                    case "508":
                        pConfigurations[i].Val = GUI_GetMultiChLBTBOMax();
                        break;
                    case "510":
                        pConfigurations[i].Val = GUI_GetMulticManID0();
                        break;
                    case "511":
                        pConfigurations[i].Val = GUI_GetMulticManID1();
                        break;
                    case "512":
                        pConfigurations[i].Val = GUI_GetMulticAddrID0();
                        break;
                    case "513":
                        pConfigurations[i].Val = GUI_GetMulticAddrID1();
                        break;
                    case "514":
                        pConfigurations[i].Val = GUI_GetMulticAddrID2();
                        break;
                    case "515":
                        pConfigurations[i].Val = GUI_GetMulticAddrID3();
                        break;
                    case "516":
                        pConfigurations[i].Val = GUI_GetMulticAddrID4();
                        break;
                    case "517":
                        pConfigurations[i].Val = GUI_GetMulticAddrID5();
                        break;
                    case "520":
                        pConfigurations[i].Val = GUI_GetSingChLBTRAMax();
                        break;
                    case "521":
                        pConfigurations[i].Val = GUI_GetSingChLBTRAFlat();
                        break;
                    case "522":
                        pConfigurations[i].Val = GUI_GetSingChLBTRAPeriod();
                        break;
                    case "530":
                        pConfigurations[i].Val = GUI_GetFACOptions();
                        break;
                    case "531":
                        pConfigurations[i].Val = GUI_GetFACFastTROMin();
                        break;
                    case "533":
                        pConfigurations[i].Val = GUI_GetFACFastTROMax();
                        break;
                    case "535":
                        pConfigurations[i].Val = GUI_GetFACSlowTROMin();
                        break;
                    case "537":
                        pConfigurations[i].Val = GUI_GetFACSlowTROMax();
                        break;
                    case "539":
                        pConfigurations[i].Val = GUI_GetFACTxD();
                        break;
                    case "540":
                        pConfigurations[i].Val = GUI_GetFACTimeout();
                        break;
                    // This return exits the whole method, not just the switch. Entries after an
                    // unrecognised code are never read and keep their previous Val. Example: for
                    // the list [400, 999, 401], 400 is read, the loop stops at 999, and 401 is
                    // unchanged.
                    default:
                        return;
                }
            }
        }

        //Loading configurations to list
        private void LoadDefaultValues(ref List<MBusRegister> pConfigurations)
        {
            // The list is emptied first, so repeated calls never leave old or duplicate entries.
            // Every register below is re-added with its default Val.
            pConfigurations.Clear();

            //Add Set Mode Configuration
            if(_strPart == "EN 13757-4:2013" && (strVer[0][1] == 'I' || strVer[0][1] == 'L'))
            {
                pConfigurations.Add(new MBusRegister("400", "14"));
            }
            else
            {
                pConfigurations.Add(new MBusRegister("400", "0"));
            }

            //Add Rx format
            pConfigurations.Add(new MBusRegister("401", "0"));

            //Add Tx format
            pConfigurations.Add(new MBusRegister("402", "0"));

            //Add C Field
            pConfigurations.Add(new MBusRegister("410", "68"));

            //Add Manufacturer ID #0
            pConfigurations.Add(new MBusRegister("411", "174"));

            //Add Manufacturer ID #1
            pConfigurations.Add(new MBusRegister("412", "12"));

            //Add Address #0
            pConfigurations.Add(new MBusRegister("413", "120"));

            //Add Address #1
            pConfigurations.Add(new MBusRegister("414", "86"));

            //Add Address #2
            pConfigurations.Add(new MBusRegister("415", "52"));

            //Add Address #3
            pConfigurations.Add(new MBusRegister("416", "18"));

            //Add Address #4
            pConfigurations.Add(new MBusRegister("417", "1"));

            //Add Address #5
            pConfigurations.Add(new MBusRegister("418", "7"));

            //Add CI Field
            pConfigurations.Add(new MBusRegister("419", "120"));

            //Add Radio Channel
            pConfigurations.Add(new MBusRegister("420", "0"));

            //Add Preamble Length
            pConfigurations.Add(new MBusRegister("421", "0"));

            //Tx Radio Power
            if(_strPart == "EN 13757-4:2013" && strVer[0][1] == 'L')
            {
                // The 'L' device on the 2013 part defaults Tx power to 2; every other combination
                // defaults to 3.
                pConfigurations.Add(new MBusRegister("422", "2"));
            }
            else
            {
                pConfigurations.Add(new MBusRegister("422", "3"));
            }

            //Add Serial Speed
            pConfigurations.Add(new MBusRegister("430", "5"));
            // Register 431 is added under the same heading as 430, and both default to 5.
            // GUI_ReadValues fills 431 from GUI_GetSerialTimeOut.
            pConfigurations.Add(new MBusRegister("431", "5"));

            //Add Wake-Up Options
            pConfigurations.Add(new MBusRegister("440", "0"));
            // Registers 441 and 442 share the wake-up heading with 440. GUI_ReadValues reads them
            // from the wake-up time-out and sleep time getters.
            pConfigurations.Add(new MBusRegister("441", "0"));
            pConfigurations.Add(new MBusRegister("442", "1"));

            //Add Rx Filter, Tx Options, Part 5 / Repeater Option
            if(_strPart == "EN13757-4 + EN13757-5 Mode R2" || _strPart == "EN 13757-4:2013")
            {
                // Registers 452 to 454 exist only for the R2 part and the 2013 part. For any other
                // part the list lacks them, so their GUI_ReadValues cases never run.
                pConfigurations.Add(new MBusRegister("452", "0"));
                pConfigurations.Add(new MBusRegister("453", "0"));
                pConfigurations.Add(new MBusRegister("454", "0"));
            }

            //Add LoRa Configs
            if(_strPart == "EN 13757-4:2013" && strVer[0][1] == 'L')
            {
                // This block uses the same condition as the 'L' Tx power default. Several defaults
                // here exceed 255, for example 750 for 504 and 1100 for 535. Such values would be
                // rejected by SetGenericTextBoxField and would overflow Convert.ToByte if passed
                // to either.
                pConfigurations.Add(new MBusRegister("403", "0"));
                pConfigurations.Add(new MBusRegister("423", "0"));
                pConfigurations.Add(new MBusRegister("490", "0"));
                pConfigurations.Add(new MBusRegister("500", "99"));
                pConfigurations.Add(new MBusRegister("501", "0"));
                pConfigurations.Add(new MBusRegister("502", "5"));
                pConfigurations.Add(new MBusRegister("503", "3"));
                pConfigurations.Add(new MBusRegister("504", "750"));
                pConfigurations.Add(new MBusRegister("506", "20"));
                pConfigurations.Add(new MBusRegister("508", "6"));
                pConfigurations.Add(new MBusRegister("510", "0"));
                pConfigurations.Add(new MBusRegister("511", "128"));
                pConfigurations.Add(new MBusRegister("512", "0"));
                pConfigurations.Add(new MBusRegister("513", "0"));
                pConfigurations.Add(new MBusRegister("514", "0"));
                pConfigurations.Add(new MBusRegister("515", "0"));
                pConfigurations.Add(new MBusRegister("516", "0"));
                pConfigurations.Add(new MBusRegister("517", "0"));
                pConfigurations.Add(new MBusRegister("520", "3"));
                pConfigurations.Add(new MBusRegister("521", "3"));
                pConfigurations.Add(new MBusRegister("522", "16"));
                pConfigurations.Add(new MBusRegister("530", "0"));
                pConfigurations.Add(new MBusRegister("531", "100"));
                pConfigurations.Add(new MBusRegister("533", "101"));
                pConfigurations.Add(new MBusRegister("535", "1100"));
                pConfigurations.Add(new MBusRegister("537", "1101"));
                pConfigurations.Add(new MBusRegister("539", "5"));
                pConfigurations.Add(new MBusRegister("540", "30"));
            }
        }

        //Read Values, Transform to Byte, and Check Values
        private void SetGenericTextBoxField(TextBox pBox, string pVal, string pField)
        {
            try
            {
                // The string is parsed as base 10. Example: "68" passes and is written to the box.
                // "300" is above 255, so the box keeps its old text.
                if(Convert.ToInt32(pVal, 10) > 255)
                {
                    // pField is used as the message box caption, so the user sees which field was
                    // out of range. The text box is not changed.
                    MessageBox.Show("Value out of Range", pField, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    pBox.Text = pVal;
                }
            }
            catch(Exception)
            {
                // Non-numeric text (FormatException) or a number beyond Int32 range
                // (OverflowException) ends up here. The box is left unchanged and only a protocol
                // warning is shown.
                MessageBox.Show("Attention: Check the MBus Protocol!", pField, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Configure Mode
        private void GUI_SetMode(string pVal)
        {
            // pVal must be an exact decimal string; "07" or " 7" fall to the default branch. Every
            // case gates on strVer[0][1]: modes 0 to 13 need 'C', and 14 to 17 need 'I' or 'L'. A
            // rejected mode leaves the current radio selection and gbPreamble as they were.
            switch(pVal)
            {
                case "0":
                    if(strVer[0][1] == 'C')
                    {
                        rbS1m.Checked = true;
                        // Only modes 0 to 3 enable the preamble group. Every other accepted mode
                        // disables it, although GUI_SetPreambleLength still sets its radio
                        // buttons.
                        gbPreamble.Enabled = true;
                    }
                    else
                    {
                        // Only the message is shown. No radio button changes, so the previously
                        // selected mode stays checked.
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "1":
                    if(strVer[0][1] == 'C')
                    {
                        rbS1o.Checked = true;
                        gbPreamble.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "2":
                    if(strVer[0][1] == 'C')
                    {
                        rbS2m.Checked = true;
                        gbPreamble.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "3":
                    if(strVer[0][1] == 'C')
                    {
                        rbS2o.Checked = true;
                        gbPreamble.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "4":
                    if(strVer[0][1] == 'C')
                    {
                        // From mode 4 on, the preamble group is disabled when the mode is
                        // accepted.
                        rbT1m.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "5":
                    if(strVer[0][1] == 'C')
                    {
                        rbT1o.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "6":
                    if(strVer[0][1] == 'C')
                    {
                        rbT2m.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "7":
                    if(strVer[0][1] == 'C')
                    {
                        rbT2o.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "8":
                    if(strVer[0][1] == 'C')
                    {
                        rbR2m.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "9":
                    if(strVer[0][1] == 'C')
                    {
                        rbR2o.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "10":
                    if(strVer[0][1] == 'C')
                    {
                        rbC1m.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "11":
                    if(strVer[0][1] == 'C')
                    {
                        rbC1o.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "12":
                    if(strVer[0][1] == 'C')
                    {
                        rbC2m.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "13":
                    if(strVer[0][1] == 'C')
                    {
                        rbC2o.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "14":
                    // The N modes 14 to 17 are the only ones allowed for 'I' and 'L' devices. This
                    // matches the default of "14" chosen in LoadDefaultValues.
                    if(strVer[0][1] == 'I' || strVer[0][1] == 'L')
                    {
                        rbN1m.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "15":
                    if(strVer[0][1] == 'I' || strVer[0][1] == 'L')
                    {
                        rbN1o.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "16":
                    if(strVer[0][1] == 'I' || strVer[0][1] == 'L')
                    {
                        rbN2m.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "17":
                    if(strVer[0][1] == 'I' || strVer[0][1] == 'L')
                    {
                        rbN2o.Checked = true;
                        gbPreamble.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("Mode Not Allowed", "M-Bus Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                default:
                    // Any value outside "0" to "17", such as "18", lands here. The caption differs
                    // from the "M-Bus Mode" caption used for disallowed modes.
                    MessageBox.Show("Value out of Range", "Mode Type", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        //Configure Rx Format
        private void GUI_SetRxFormat(string pVal)
        {
            // There is no try here: a value above 255 or non-numeric text throws to the caller.
            // Example: "9" is 0x09, which sets bit 0 and bit 3, so Length and A are checked and C,
            // M and CI are cleared.
            byte lVal = Convert.ToByte(pVal);

            //Length
            if((lVal & 0x01) != 0)
            {
                cbRxLength.Checked = true;
            }
            else
            {
                cbRxLength.Checked = false;
            }

            //C
            if((lVal & 0x02) != 0)
            {
                cbRxCField.Checked = true;
            }
            else
            {
                cbRxCField.Checked = false;
            }

            //M
            if((lVal & 0x04) != 0)
            {
                cbRxMField.Checked = true;
            }
            else
            {
                cbRxMField.Checked = false;
            }

            //A
            if((lVal & 0x08) != 0)
            {
                cbRxAField.Checked = true;
            }
            else
            {
                cbRxAField.Checked = false;
            }

            //CI
            if((lVal & 0x10) != 0)
            {
                // Only bits 0 to 4 are decoded. Bits 5 to 7 of the byte are ignored for Rx.
                cbRxCIField.Checked = true;
            }
            else
            {
                cbRxCIField.Checked = false;
            }
        }

        //Configure Part 5 Options
        private void GUI_SetPart5(string pVal)
        {
            try
            {
                // The parse comes before any assignment, so a failed parse leaves all three
                // checkboxes as they were and only shows the warning.
                byte lVal = Convert.ToByte(pVal);

                //IEC 16422-3
                if((lVal & 0x01) != 0)
                {
                    // Bit 0 drives cb0, bit 1 drives cb1 and bit 2 drives cb2. Higher bits are
                    // ignored. Example: "5" checks cb0 and cb2 and clears cb1.
                    cb0.Checked = true;
                }
                else
                {
                    cb0.Checked = false;
                }

                //Max Power Transmitted
                if((lVal & 0x02) != 0)
                {
                    cb1.Checked = true;
                }
                else
                {
                    cb1.Checked = false;
                }

                //MBus Channel Use
                if((lVal & 0x04) != 0)
                {
                    cb2.Checked = true;
                }
                else
                {
                    cb2.Checked = false;
                }
            }
            catch(Exception)
            {
                MessageBox.Show("Attention: Check the MBus Protocol!", "Part 5", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Configure Repeater
        private void GUI_SetRepeater(string pVal)
        {
            try
            {
                // Only bit 0 is used. Any other bits, such as in "6", leave item 0 unchecked.
                byte lVal = Convert.ToByte(pVal);

                //Repeater supported
                if((lVal & 0x01) != 0)
                {
                    // checkedListBoxRepeater must contain at least one item. Otherwise
                    // SetItemChecked throws, and that exception is caught and shown as the
                    // protocol warning.
                    checkedListBoxRepeater.SetItemChecked(0, true);
                }
                else
                {
                    checkedListBoxRepeater.SetItemChecked(0, false);
                }
            }
            catch(Exception)
            {
                MessageBox.Show("Attention: Check the MBus Protocol!", "Repeater", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Configure Tx Format
        private void GUI_SetTxFormat(string pVal)
        {
            // There is no try, so bad input throws to the caller. All eight bits are decoded.
            // Example: "129" is 0x81, which checks Length and RSSI and clears the other six boxes.
            byte lVal = Convert.ToByte(pVal);

            //Length
            if((lVal & 0x01) != 0)
            {
                cbTxLength.Checked = true;
            }
            else
            {
                cbTxLength.Checked = false;
            }

            //C
            if((lVal & 0x02) != 0)
            {
                cbTxCField.Checked = true;
            }
            else
            {
                cbTxCField.Checked = false;
            }

            //M
            if((lVal & 0x04) != 0)
            {
                cbTxMField.Checked = true;
            }
            else
            {
                cbTxMField.Checked = false;
            }

            //A
            if((lVal & 0x08) != 0)
            {
                cbTxAField.Checked = true;
            }
            else
            {
                cbTxAField.Checked = false;
            }

            //CI
            if((lVal & 0x10) != 0)
            {
                cbTxCIField.Checked = true;
            }
            else
            {
                cbTxCIField.Checked = false;
            }

            //LQI
            if((lVal & 0x20) != 0)
            {
                cbTxLQI.Checked = true;
            }
            else
            {
                cbTxLQI.Checked = false;
            }

            //Wake-Up
            if((lVal & 0x40) != 0)
            {
                cbTxWakeUpChar.Checked = true;
            }
            else
            {
                cbTxWakeUpChar.Checked = false;
            }

            //RSSI
            if((lVal & 0x80) != 0)
            {
                // 0x80 is the top bit of the byte, so RSSI is set only by values 128 to 255.
                cbTxRSSI.Checked = true;
            }
            else
            {
                cbTxRSSI.Checked = false;
            }
        }

        //Configure C
        private void GUI_SetCField(string pVal)
        {
            // Each wrapper below passes its own text box and message caption to
            // SetGenericTextBoxField, so all of them share the same 0 to 255 decimal check and
            // error handling.
            SetGenericTextBoxField(tbCField, pVal, "C Field");
        }

        //Configure Manufacturer ID #0
        private void GUI_SetMField0(string pVal)
        {
            SetGenericTextBoxField(tbMField0, pVal, "M Field 0");
        }

        //Configure Manufacturer ID #1
        private void GUI_SetMField1(string pVal)
        {
            SetGenericTextBoxField(tbMField1, pVal, "M Field 1");
        }

        //Configure Address #0
        private void GUI_SetAField0(string pVal)
        {
            SetGenericTextBoxField(tbAField0, pVal, "A Field 0");
        }

        //Configure Address #1
        private void GUI_SetAField1(string pVal)
        {
            SetGenericTextBoxField(tbAField1, pVal, "A Field 1");
        }

        //Configure Address #2
        private void GUI_SetAField2(string pVal)
        {
            SetGenericTextBoxField(tbAField2, pVal, "A Field 2");
        }

        //Configure Address #3
        private void GUI_SetAField3(string pVal)
        {
            SetGenericTextBoxField(tbAField3, pVal, "A Field 3");
        }

        //Configure Address #4
        private void GUI_SetAField4(string pVal)
        {
            SetGenericTextBoxField(tbAField4, pVal, "A Field 4");
        }

        //Configure Address #5
        private void GUI_SetAField5(string pVal)
        {
            SetGenericTextBoxField(tbAField5, pVal, "A Field 5");
        }

        //Configure CI
        private void GUI_SetCIField(string pVal)
        {
            SetGenericTextBoxField(tbCIField, pVal, "CI Field");
        }

        //Configure Manufacturer ID #0
        private void GUI_SetManIDField0(string pVal)
        {
            // These Manufact ID and Address wrappers write to tbManID* and tbAddr*, which are
            // different boxes from the tbMField* and tbAField* boxes filled above.
            SetGenericTextBoxField(tbManID0, pVal, "Manufact ID Field 0");
        }

        //Configure Manufacturer ID #1
        private void GUI_SetManIDField1(string pVal)
        {
            SetGenericTextBoxField(tbManID1, pVal, "Manufact ID Field 1");
        }

        //Configure Address #0
        private void GUI_SetAddress0(string pVal)
        {
            SetGenericTextBoxField(tbAddr0, pVal, "Address Field 0");
        }

        //Configure Address #1
        private void GUI_SetAddress1(string pVal)
        {
            SetGenericTextBoxField(tbAddr1, pVal, "Address Field 1");
        }

        //Configure Address #2
        private void GUI_SetAddress2(string pVal)
        {
            SetGenericTextBoxField(tbAddr2, pVal, "Address Field 2");
        }

        //Configure Address #3
        private void GUI_SetAddress3(string pVal)
        {
            SetGenericTextBoxField(tbAddr3, pVal, "Address Field 3");
        }

        //Configure Address #4
        private void GUI_SetAddress4(string pVal)
        {
            SetGenericTextBoxField(tbAddr4, pVal, "Address Field 4");
        }

        //Configure Address #5
        private void GUI_SetAddress5(string pVal)
        {
            SetGenericTextBoxField(tbAddr5, pVal, "Address Field 5");
        }

        //Configure Key #0
        private void GUI_SetKey0(string pVal)
        {
            // Each of the sixteen key wrappers fills one key text box with a single value checked
            // to be at most 255.
            SetGenericTextBoxField(tbKey0, pVal, "Key Field 0");
        }

        //Configure Key #1
        private void GUI_SetKey1(string pVal)
        {
            SetGenericTextBoxField(tbKey1, pVal, "Key Field 1");
        }

        //Configure Key #2
        private void GUI_SetKey2(string pVal)
        {
            SetGenericTextBoxField(tbKey2, pVal, "Key Field 2");
        }

        //Configure Key #3
        private void GUI_SetKey3(string pVal)
        {
            SetGenericTextBoxField(tbKey3, pVal, "Key Field 3");
        }

        //Configure Key #4
        private void GUI_SetKey4(string pVal)
        {
            SetGenericTextBoxField(tbKey4, pVal, "Key Field 4");
        }

        //Configure Key #5
        private void GUI_SetKey5(string pVal)
        {
            SetGenericTextBoxField(tbKey5, pVal, "Key Field 5");
        }

        //Configure Key #6
        private void GUI_SetKey6(string pVal)
        {
            SetGenericTextBoxField(tbKey6, pVal, "Key Field 6");
        }

        //Configure Key #7
        private void GUI_SetKey7(string pVal)
        {
            SetGenericTextBoxField(tbKey7, pVal, "Key Field 7");
        }

        //Configure Key #8
        private void GUI_SetKey8(string pVal)
        {
            SetGenericTextBoxField(tbKey8, pVal, "Key Field 8");
        }

        //Configure Key #9
        private void GUI_SetKey9(string pVal)
        {
            SetGenericTextBoxField(tbKey9, pVal, "Key Field 9");
        }

        //Configure Key #10
        private void GUI_SetKey10(string pVal)
        {
            SetGenericTextBoxField(tbKey10, pVal, "Key Field 10");
        }

        //Configure Key #11
        private void GUI_SetKey11(string pVal)
        {
            SetGenericTextBoxField(tbKey11, pVal, "Key Field 11");
        }

        //Configure Key #12
        private void GUI_SetKey12(string pVal)
        {
            SetGenericTextBoxField(tbKey12, pVal, "Key Field 12");
        }

        //Configure Key #13
        private void GUI_SetKey13(string pVal)
        {
            SetGenericTextBoxField(tbKey13, pVal, "Key Field 13");
        }

        //Configure Key #14
        private void GUI_SetKey14(string pVal)
        {
            SetGenericTextBoxField(tbKey14, pVal, "Key Field 14");
        }

        //Configure Key #15
        private void GUI_SetKey15(string pVal)
        {
            SetGenericTextBoxField(tbKey15, pVal, "Key Field 15");
        }

        //Configure Radio Channel
        private void GUI_SetRadioChannel(string pVal)
        {
            // Channels are matched as exact strings "0" to "9". Anything else, for example "10" or
            // "05", shows the message and keeps the current channel selection.
            switch(pVal)
            {
                case "0":
                    rbCh0.Checked = true;
                    break;
                case "1":
                    rbCh1.Checked = true;
                    break;
                case "2":
                    rbCh2.Checked = true;
                    break;
                case "3":
                    rbCh3.Checked = true;
                    break;
                case "4":
                    rbCh4.Checked = true;
                    break;
                case "5":
                    rbCh5.Checked = true;
                    break;
                case "6":
                    rbCh6.Checked = true;
                    break;
                case "7":
                    rbCh7.Checked = true;
                    break;
                case "8":
                    rbCh8.Checked = true;
                    break;
                case "9":
                    rbCh9.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Radio Channel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        //Configure Preamble Length
        private void GUI_SetPreambleLength(string pVal)
        {
            // Only "0" (short) and "1" (long) are accepted. This runs regardless of whether
            // GUI_SetMode has disabled gbPreamble.
            switch(pVal)
            {
                case "0":
                    rbShortPreamb.Checked = true;
                    break;
                case "1":
                    rbLongPreamb.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Preamble Length", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }


        //Configure Rx Filter
        private void GUI_SetRxFilter(string pVal)
        {
            // There is no try, so a bad value throws to the caller. Bit 0 always maps to item 0,
            // so the list must have at least one item.
            byte lVal = Convert.ToByte(pVal);

            //Accept Transmitted Telegrams
            if((lVal & 0x01) != 0)
            {
                checkedListBoxRxFilter.SetItemChecked(0, true);
            }
            else
            {
                checkedListBoxRxFilter.SetItemChecked(0, false);
            }

            // These count checks let the list hold one, two or three items without SetItemChecked
            // throwing. When an item is missing, its bit is simply ignored.
            if(checkedListBoxRxFilter.Items.Count > 1)
            {
                //Accept Repeater Command
                if((lVal & 0x02) != 0)
                {
                    checkedListBoxRxFilter.SetItemChecked(1, true);
                }
                else
                {
                    checkedListBoxRxFilter.SetItemChecked(1, false);
                }
            }

            // Example: "6" with three items leaves item 0 unchecked and checks items 1 and 2. With
            // one item, only item 0 is updated, to unchecked.
            if(checkedListBoxRxFilter.Items.Count > 2)
            {
                //Accept Mode Switch Command
                if((lVal & 0x04) != 0)
                {
                    checkedListBoxRxFilter.SetItemChecked(2, true);
                }
                else
                {
                    checkedListBoxRxFilter.SetItemChecked(2, false);
                }
            }
        }

        //Configure TxOptions
        private void GUI_SetTxOptions(string pVal)
        {
            // There is no try, so a bad value throws to the caller. Which bits are applied depends
            // on _strPart.
            byte lVal = Convert.ToByte(pVal);

            // Bit 0 is honoured only for the R2 part. For every other part, item 0 is forced
            // unchecked whatever the bit says.
            if(_strPart == "EN13757-4 + EN13757-5 Mode R2")
            {
                //Asynchronous Multi-Telegram Mode
                if((lVal & 0x01) != 0)
                {
                    checkedListBoxTxOptions.SetItemChecked(0, true);
                }
                else
                {
                    checkedListBoxTxOptions.SetItemChecked(0, false);
                }
            }
            else
            {
                checkedListBoxTxOptions.SetItemChecked(0, false);
            }

            // Bit 1 applies to both parts. For any other part, items 1 and up are not touched
            // here.
            if(_strPart == "EN13757-4 + EN13757-5 Mode R2" || _strPart == "EN 13757-4:2013")
            {
                //Timestamp
                if((lVal & 0x02) != 0)
                {
                    checkedListBoxTxOptions.SetItemChecked(1, true);
                }
                else
                {
                    checkedListBoxTxOptions.SetItemChecked(1, false);
                }
            }

            // Bit 2 is accepted only when a C or N mode radio button is checked. This reads the
            // current radio state, so GUI_SetMode must already have applied the loaded mode.
            // Example: "6" with rbT1m checked checks item 1, then shows the message and clears
            // item 2.
            if(_strPart == "EN 13757-4:2013")
            {
                //Extended Transmit Mode
                if((lVal & 0x04) != 0)
                {
                    if(rbC1m.Checked || rbC1o.Checked || rbC2m.Checked || rbC2o.Checked || rbN1m.Checked || rbN1o.Checked || rbN2m.Checked || rbN2o.Checked)
                    {
                        checkedListBoxTxOptions.SetItemChecked(2, true);
                    }
                    else
                    {
                        // The message is shown, then item 2 is cleared, so the list never keeps
                        // this option for a mode that does not allow it.
                        MessageBox.Show("Not loaded Tx Options not allowed with Mode", "Tx Options", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        checkedListBoxTxOptions.SetItemChecked(2, false);
                    }
                }
                else
                {
                    checkedListBoxTxOptions.SetItemChecked(2, false);
                }
            }

            // For the 2013 part, items 3 to 6 are written unconditionally, so the list needs at
            // least seven items or SetItemChecked throws. Bit 7 is ignored.
            if(_strPart == "EN 13757-4:2013")
            {
                //Application Error Flag
                if((lVal & 0x08) != 0)
                {
                    checkedListBoxTxOptions.SetItemChecked(3, true);
                }
                else
                {
                    checkedListBoxTxOptions.SetItemChecked(3, false);
                }

                //Power Low Flag
                if((lVal & 0x10) != 0)
                {
                    checkedListBoxTxOptions.SetItemChecked(4, true);
                }
                else
                {
                    checkedListBoxTxOptions.SetItemChecked(4, false);
                }

                //Permanent Error Flag
                if((lVal & 0x20) != 0)
                {
                    checkedListBoxTxOptions.SetItemChecked(5, true);
                }
                else
                {
                    checkedListBoxTxOptions.SetItemChecked(5, false);
                }

                //Manufacturer Specific Flag
                if((lVal & 0x40) != 0)
                {
                    // Example: "72" is 0x48, which sets bits 3 and 6. Items 3 and 6 are checked
                    // and items 4 and 5 are cleared.
                    checkedListBoxTxOptions.SetItemChecked(6, true);
                }
                else
                {
                    checkedListBoxTxOptions.SetItemChecked(6, false);
                }
            }
        }
    }
}
