/*
 * Reads the wizard's check boxes, radio buttons and text boxes into decimal strings, builds the
 * ordered list of M-Bus register names to exchange, and talks to the module over the serial link.
 * Every exchange follows one pattern: a command such as "ATS<reg>?", "ATS<reg>=<val>", "AT/V",
 * "ATO" or "ATR" is sent as Windows-1252 bytes with a trailing carriage return through _smSerial,
 * and the reply is taken from cwqQueue with a 2500 ms wait that is retried once. The button
 * handlers attach smSerial_FrameReceivedWizard before such exchanges and detach it afterwards, and
 * disable the form while a PleaseWait window is up. For Apply and Save, InitEmptyRegisterList must
 * run before GUI_ReadValues, which is given that list; Read All uses InitReadEmptyRegisterList and
 * ReadAllRegisters instead. The lists depend on shared state: strVer, _strPart and the current
 * control states.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Common;

using MBusCommissioning;
using Common.RegistersManager;
using Common.CommissioningWait;
using System.Collections.Generic;
using Common.ConfigurationFileManager;


using Common.EventArguments;

namespace MBusCommissioning
{
    public partial class ConfigWizardMBus : Form
    {

        //----------------------------------------------------------
        //         GUI FOR THE LBT OPTIONS
        //----------------------------------------------------------
        private string GUI_GetLBTAdvOpt()
        {


            // Packs the five check items into one byte, item n adding 2^n: items 0 and 3 checked
            // give 1 + 8 = 9. Each item adds a different bit, so the sum equals a bitwise OR, and
            // the largest result, 31, fits in a byte.
            byte bLBTAdvOpt = 0;
            if (cbLBTAdvOpt.GetItemCheckState(0) == CheckState.Checked)
            {
                bLBTAdvOpt += 1;
            }
            if (cbLBTAdvOpt.GetItemCheckState(1) == CheckState.Checked)
            {
                bLBTAdvOpt += 2;
            }
            if (cbLBTAdvOpt.GetItemCheckState(2) == CheckState.Checked)
            {
                bLBTAdvOpt += 4;
            }
            if (cbLBTAdvOpt.GetItemCheckState(3) == CheckState.Checked)
            {
                bLBTAdvOpt += 8;
            }
            if (cbLBTAdvOpt.GetItemCheckState(4) == CheckState.Checked)
            {
                bLBTAdvOpt += 16;
            }

            // Base-10 text with no padding, so the 9 from the example becomes "9" and an empty
            // selection becomes "0".
            return Convert.ToString(bLBTAdvOpt, 10);
        }

        //----------------------------------------------------------
        //         GUI FOR LBT Single Channel Back Off Max Time
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetSingChLBTBOMax()
        {
            // This getter and the similar ones below return whatever GetGenericTextBoxField gives
            // for a single text box; no parsing or range check happens here, so the register value
            // is exactly that text.
            return GetGenericTextBoxField(tbSCLBTBOMax);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT Single Channel Back Off Flat Time
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetSingChLBTBOFlat()
        {
            return GetGenericTextBoxField(tbSCLBTBOFlat);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT Single Channel Delay Time
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetSingChLBTDelay()
        {
            return GetGenericTextBoxField(tbSCLBTDelay);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT Single Channel Back Off Period
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetSingChLBTBOPeriod()
        {
            return GetGenericTextBoxField(tbSCLBTBOPeriod);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT MultiChannelMax Back Off Time
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMultiChLBTBOMax()
        {
            return GetGenericTextBoxField(tbMCLBTBOMax);
        }
        //----------------------------------------------------------
        //         GUI FOR Multicast Address Manufacturer ID 0
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMulticManID0()
        {
            // The two multicast manufacturer ID getters and the six multicast address getters
            // below each read one text box, one per byte position, in the same way.
            return GetGenericTextBoxField(tbMulticastManID0);
        }
        //----------------------------------------------------------
        //         GUI FOR Multicast Address Manufacturer ID 1
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMulticManID1()
        {
            return GetGenericTextBoxField(tbMulticastManID1);
        }
        //----------------------------------------------------------
        //         GUI FOR Multicast Address ID0
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMulticAddrID0()
        {
            return GetGenericTextBoxField(tbMulticastAddr0);
        }
        //----------------------------------------------------------
        //         GUI FOR Multicast Address ID1
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMulticAddrID1()
        {
            return GetGenericTextBoxField(tbMulticastAddr1);
        }
        //----------------------------------------------------------
        //         GUI FOR Multicast Address ID2
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMulticAddrID2()
        {
            return GetGenericTextBoxField(tbMulticastAddr2);
        }
        //----------------------------------------------------------
        //         GUI FOR Multicast Address ID3
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMulticAddrID3()
        {
            return GetGenericTextBoxField(tbMulticastAddr3);
        }
        //----------------------------------------------------------
        //         GUI FOR Multicast Address ID4
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMulticAddrID4()
        {
            return GetGenericTextBoxField(tbMulticastAddr4);
        }
        //----------------------------------------------------------
        //         GUI FOR Multicast Address ID5
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMulticAddrID5()
        {
            return GetGenericTextBoxField(tbMulticastAddr5);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT Single Channel Receiving Max Period
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetSingChLBTRAMax()
        {
            return GetGenericTextBoxField(tbSCLBTRAMax);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT Single Channel Receiving Flat Period
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetSingChLBTRAFlat()
        {
            return GetGenericTextBoxField(tbSCLBTRAFlat);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT Single Channel Receiving Time
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetSingChLBTRAPeriod()
        {
            return GetGenericTextBoxField(tbSCLBTRAPeriod);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT FAC Options
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetFACOptions()
        {

            // Only two options exist here, so the result is 0 to 3: with just the second item
            // checked the text is "2".
            byte bFACadv = 0;
            if (cbFACOpt.GetItemCheckState(0) == CheckState.Checked)
            {
                bFACadv += 1;
            }
            if (cbFACOpt.GetItemCheckState(1) == CheckState.Checked)
            {
                bFACadv += 2;
            }

            return Convert.ToString(bFACadv, 10);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT FAC Fast tRO Min
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetFACFastTROMin()
        {
            return GetGenericTextBoxField(tbFACFasttROMin);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT FAC Fast tRO Max
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetFACFastTROMax()
        {
            return GetGenericTextBoxField(tbFACFasttROMax);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT FAC Slow tRO Min
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetFACSlowTROMin()
        {
            return GetGenericTextBoxField(tbFACSlowtROMin);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT FAC Slow tRO Max
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetFACSlowTROMax()
        {
            return GetGenericTextBoxField(tbFACSlowtROMax);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT FAC Slow tRO Tx Delay
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetFACTxD()
        {
            return GetGenericTextBoxField(tbFACtxD);
        }
        //----------------------------------------------------------
        //         GUI FOR LBT FAC Timeout
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetFACTimeout()
        {
            return GetGenericTextBoxField(tbFACTimeout);
        }

        //----------------------------------------------------------
        //         GUI FOR C field Management
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetPart5()
        {
            // cb0, cb1 and cb2 set bits 0x01, 0x02 and 0x04, so all three checked give 7 and none
            // gives "0".
            byte bP5;
            bP5 = 0;
            if (cb0.Checked == true)
            {
                bP5 += 0x01;
            }
            if (cb1.Checked == true)
            {
                bP5 += 0x02;
            }
            if (cb2.Checked == true)
            {
                bP5 += 0x04;
            }
            return Convert.ToString(bP5, 10);
        }

        //----------------------------------------------------------
        //         GUI FOR Repeater Enables
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetRepeater()
        {
            // Only the first item of checkedListBoxRepeater is read, so the result is always "0"
            // or "1"; checking any other item has no effect on the value.
            byte bRepeater;
            bRepeater = 0;
            if (checkedListBoxRepeater.GetItemCheckState(0) == CheckState.Checked)
            {
                bRepeater |= 0x01;
            }

            return Convert.ToString(bRepeater, 10);
        }

        //----------------------------------------------------------
        //         GUI FOR Manufacturer ID Byte 0
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetManID0()
        {
            // The manufacturer ID, meter address and key getters below each return one text box
            // per byte, indexed by the number in the box name.
            return GetGenericTextBoxField(tbManID0);
        }
        //----------------------------------------------------------
        //         GUI FOR Manufacturer ID Byte 1
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetManID1()
        {
            return GetGenericTextBoxField(tbManID1);
        }
        //----------------------------------------------------------
        //         GUI FOR Meter Address Byte 0
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMetAddr0()
        {
            return GetGenericTextBoxField(tbAddr0);
        }
        //----------------------------------------------------------
        //         GUI FOR Meter Address Byte 1
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMetAddr1()
        {
            return GetGenericTextBoxField(tbAddr1);
        }
        //----------------------------------------------------------
        //         GUI FOR Meter Address Byte 2
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMetAddr2()
        {
            return GetGenericTextBoxField(tbAddr2);
        }
        //----------------------------------------------------------
        //         GUI FOR Meter Address Byte 3
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMetAddr3()
        {
            return GetGenericTextBoxField(tbAddr3);
        }
        //----------------------------------------------------------
        //         GUI FOR Meter Address Byte 4
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMetAddr4()
        {
            return GetGenericTextBoxField(tbAddr4);
        }
        //----------------------------------------------------------
        //         GUI FOR Meter Address Byte 5
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetMetAddr5()
        {
            return GetGenericTextBoxField(tbAddr5);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 0
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey0()
        {
            return GetGenericTextBoxField(tbKey0);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 1
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey1()
        {
            return GetGenericTextBoxField(tbKey1);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 2
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey2()
        {
            return GetGenericTextBoxField(tbKey2);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 3
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey3()
        {
            return GetGenericTextBoxField(tbKey3);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 4
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey4()
        {
            return GetGenericTextBoxField(tbKey4);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 5
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey5()
        {
            return GetGenericTextBoxField(tbKey5);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 6
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey6()
        {
            return GetGenericTextBoxField(tbKey6);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 7
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey7()
        {
            return GetGenericTextBoxField(tbKey7);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 8
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey8()
        {
            return GetGenericTextBoxField(tbKey8);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 9
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey9()
        {
            return GetGenericTextBoxField(tbKey9);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 10
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey10()
        {
            return GetGenericTextBoxField(tbKey10);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 11
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey11()
        {
            return GetGenericTextBoxField(tbKey11);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 12
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey12()
        {
            return GetGenericTextBoxField(tbKey12);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 13
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey13()
        {
            return GetGenericTextBoxField(tbKey13);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 14
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey14()
        {
            return GetGenericTextBoxField(tbKey14);
        }
        //----------------------------------------------------------
        //         GUI FOR Encryption Key Byte 15
        //         Returns String of value
        //----------------------------------------------------------
        private string GUI_GetKey15()
        {
            return GetGenericTextBoxField(tbKey15);
        }

        /// <summary>
        /// Rebuilds the list of registers that Apply writes and Save stores, each with an empty
        /// value. Which registers appear depends on the current check boxes, radio buttons, strVer
        /// and _strPart, so the list must be built at click time. The order of entries is the order
        /// in which ApplyAllRegisters writes them, which matters because writing "430" changes the
        /// host baud rate for every register after it.
        /// </summary>
        private void InitEmptyRegisterList(ref List<MBusRegister> pConfigurations)
        {
            // Clearing first means calling this on a list that already holds entries does not
            // produce duplicates.
            pConfigurations.Clear();
            pConfigurations.Add(new MBusRegister("400", ""));
            pConfigurations.Add(new MBusRegister("401", ""));
            pConfigurations.Add(new MBusRegister("402", ""));

            // "410" is left out entirely while cbRxCField is checked, so it is neither written to
            // the module nor saved to a file.
            if (cbRxCField.Checked == false)
            {
                pConfigurations.Add(new MBusRegister("410", ""));
            }

            pConfigurations.Add(new MBusRegister("411", ""));
            pConfigurations.Add(new MBusRegister("412", ""));
            pConfigurations.Add(new MBusRegister("413", ""));
            pConfigurations.Add(new MBusRegister("414", ""));
            pConfigurations.Add(new MBusRegister("415", ""));
            pConfigurations.Add(new MBusRegister("416", ""));
            pConfigurations.Add(new MBusRegister("417", ""));
            pConfigurations.Add(new MBusRegister("418", ""));

            // Likewise "419" is only included while cbRxCIField is unchecked.
            if (cbRxCIField.Checked == false)
            {
                pConfigurations.Add(new MBusRegister("419", ""));
            }

            // "420" is included when any one of these six radio buttons is selected; with any
            // other mode it is skipped.
            if (rbR2m.Checked == true || rbR2o.Checked == true ||
                rbN1m.Checked == true || rbN1o.Checked == true ||
                rbN2m.Checked == true || rbN2o.Checked == true)
            {
                pConfigurations.Add(new MBusRegister("420", ""));
            }

            // Reads the second character of strVer[0]; this needs strVer[0] to hold at least two
            // characters, otherwise the indexing throws. "421" is skipped when that character is
            // 'I' or 'L'.
            if (strVer[0][1] != 'I' && strVer[0][1] != 'L')
            {
                pConfigurations.Add(new MBusRegister("421", ""));
            }

            pConfigurations.Add(new MBusRegister("422", ""));

            pConfigurations.Add(new MBusRegister("430", ""));
            pConfigurations.Add(new MBusRegister("431", ""));

            pConfigurations.Add(new MBusRegister("440", ""));

            // "441" needs the low-power box checked, and "442" additionally needs the version
            // character not to be 'I' or 'L'.
            if (cbEnableLowPwr.Checked == true)
            {
                pConfigurations.Add(new MBusRegister("441", ""));

                if (strVer[0][1] != 'I' && strVer[0][1] != 'L')
                {
                    pConfigurations.Add(new MBusRegister("442", ""));
                }
            }

            // Exact, case-sensitive string comparison against two part names; any other text in
            // _strPart, even with different spacing, skips "452" to "454".
            if (_strPart == "EN13757-4 + EN13757-5 Mode R2" || _strPart == "EN 13757-4:2013")
            {
                pConfigurations.Add(new MBusRegister("452", ""));
                pConfigurations.Add(new MBusRegister("453", ""));

                if (strVer[0][1] != 'I' && strVer[0][1] != 'L')
                {
                    pConfigurations.Add(new MBusRegister("454", ""));
                }
            }

            // Independent of the block above in the code, but since it requires the second part
            // name too, these registers are only added when "452" and "453" are also present.
            // Unlike the read list, "424" is not part of this set.
            if (strVer[0][1] == 'L' && _strPart == "EN 13757-4:2013")
            {
                pConfigurations.Add(new MBusRegister("403", ""));
                pConfigurations.Add(new MBusRegister("423", "")); // RMode1
                pConfigurations.Add(new MBusRegister("490", ""));
                pConfigurations.Add(new MBusRegister("500", ""));
                pConfigurations.Add(new MBusRegister("501", ""));
                pConfigurations.Add(new MBusRegister("502", ""));
                pConfigurations.Add(new MBusRegister("503", ""));
                pConfigurations.Add(new MBusRegister("504", ""));
                pConfigurations.Add(new MBusRegister("506", ""));
                pConfigurations.Add(new MBusRegister("508", ""));
                pConfigurations.Add(new MBusRegister("510", ""));
                pConfigurations.Add(new MBusRegister("511", ""));
                pConfigurations.Add(new MBusRegister("512", ""));
                pConfigurations.Add(new MBusRegister("513", ""));
                pConfigurations.Add(new MBusRegister("514", ""));
                pConfigurations.Add(new MBusRegister("515", ""));
                pConfigurations.Add(new MBusRegister("516", ""));
                pConfigurations.Add(new MBusRegister("517", ""));
                pConfigurations.Add(new MBusRegister("520", ""));
                pConfigurations.Add(new MBusRegister("521", ""));
                pConfigurations.Add(new MBusRegister("522", ""));
                pConfigurations.Add(new MBusRegister("530", ""));
                pConfigurations.Add(new MBusRegister("531", ""));
                pConfigurations.Add(new MBusRegister("533", ""));
                pConfigurations.Add(new MBusRegister("535", ""));
                pConfigurations.Add(new MBusRegister("537", ""));
                pConfigurations.Add(new MBusRegister("539", ""));
                pConfigurations.Add(new MBusRegister("540", ""));
            }


        }

        /// <summary>
        /// Builds the list Read All queries; unlike InitEmptyRegisterList it ignores the check
        /// boxes and radio buttons, so "410", "419", "420" and "441" are always requested. Only
        /// strVer and _strPart change the set.
        /// </summary>
        private void InitReadEmptyRegisterList(ref List<MBusRegister> pConfigurations)
        {
            pConfigurations.Clear();
            pConfigurations.Add(new MBusRegister("400", ""));
            pConfigurations.Add(new MBusRegister("401", ""));
            pConfigurations.Add(new MBusRegister("402", ""));
            pConfigurations.Add(new MBusRegister("410", ""));
            pConfigurations.Add(new MBusRegister("411", ""));
            pConfigurations.Add(new MBusRegister("412", ""));
            pConfigurations.Add(new MBusRegister("413", ""));
            pConfigurations.Add(new MBusRegister("414", ""));
            pConfigurations.Add(new MBusRegister("415", ""));
            pConfigurations.Add(new MBusRegister("416", ""));
            pConfigurations.Add(new MBusRegister("417", ""));
            pConfigurations.Add(new MBusRegister("418", ""));
            pConfigurations.Add(new MBusRegister("419", ""));
            pConfigurations.Add(new MBusRegister("420", ""));
            // Same version-character test as in the write list, here for "421" and, below, "442".
            if (strVer[0][1] != 'I' && strVer[0][1] != 'L')
            {
                pConfigurations.Add(new MBusRegister("421", ""));
            }
            pConfigurations.Add(new MBusRegister("422", ""));
            pConfigurations.Add(new MBusRegister("430", ""));
            pConfigurations.Add(new MBusRegister("431", ""));
            pConfigurations.Add(new MBusRegister("440", ""));
            pConfigurations.Add(new MBusRegister("441", ""));
            if (strVer[0][1] != 'I' && strVer[0][1] != 'L')
            {
                pConfigurations.Add(new MBusRegister("442", ""));
            }

            // Same exact part-name comparison as in the write list.
            if (_strPart == "EN13757-4 + EN13757-5 Mode R2" || _strPart == "EN 13757-4:2013")
            {
                pConfigurations.Add(new MBusRegister("452", ""));
                pConfigurations.Add(new MBusRegister("453", ""));
                if (strVer[0][1] != 'I' && strVer[0][1] != 'L')
                {
                    pConfigurations.Add(new MBusRegister("454", ""));
                }
                // Nested inside the part check, so this block runs only when the part is the 2013
                // name and the version character is 'L'; it requests "424" as well as the
                // registers written by Apply.
                if (strVer[0][1] == 'L' && _strPart == "EN 13757-4:2013")
                {
                    pConfigurations.Add(new MBusRegister("403", ""));
                    pConfigurations.Add(new MBusRegister("423", "")); // RMode1
                    pConfigurations.Add(new MBusRegister("424", "")); // RMode2
                    pConfigurations.Add(new MBusRegister("490", ""));
                    pConfigurations.Add(new MBusRegister("500", ""));
                    pConfigurations.Add(new MBusRegister("501", ""));
                    pConfigurations.Add(new MBusRegister("502", ""));
                    pConfigurations.Add(new MBusRegister("503", ""));
                    pConfigurations.Add(new MBusRegister("504", ""));
                    pConfigurations.Add(new MBusRegister("506", ""));
                    pConfigurations.Add(new MBusRegister("508", ""));
                    pConfigurations.Add(new MBusRegister("510", ""));
                    pConfigurations.Add(new MBusRegister("511", ""));
                    pConfigurations.Add(new MBusRegister("512", ""));
                    pConfigurations.Add(new MBusRegister("513", ""));
                    pConfigurations.Add(new MBusRegister("514", ""));
                    pConfigurations.Add(new MBusRegister("515", ""));
                    pConfigurations.Add(new MBusRegister("516", ""));
                    pConfigurations.Add(new MBusRegister("517", ""));
                    pConfigurations.Add(new MBusRegister("520", ""));
                    pConfigurations.Add(new MBusRegister("521", ""));
                    pConfigurations.Add(new MBusRegister("522", ""));
                    pConfigurations.Add(new MBusRegister("530", ""));
                    pConfigurations.Add(new MBusRegister("531", ""));
                    pConfigurations.Add(new MBusRegister("533", ""));
                    pConfigurations.Add(new MBusRegister("535", ""));
                    pConfigurations.Add(new MBusRegister("537", ""));
                    pConfigurations.Add(new MBusRegister("539", ""));
                    pConfigurations.Add(new MBusRegister("540", ""));
                }
            }
        }

        /// <summary>
        /// Extracts a register's value from a reply frame. It returns "ERROR" when the frame
        /// contains "ERROR" or does not contain the register name followed by '='. Otherwise the
        /// value is the text from the first '=' in the frame up to the first carriage return:
        /// "412=5\r" gives "5". If no '\r' is present, IndexOf returns -1, the computed length is
        /// negative and Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private string FindValueInFrame(String pFrame, String pRegister)
        {
            string sValOnly = "ERROR";
            if (pFrame.Contains("ERROR"))
            {
                return sValOnly;
            }
            if (pFrame.Contains(pRegister + "="))
            {
                int tempPos = pFrame.IndexOf('=');
                int pos = pFrame.IndexOf('\r');
                sValOnly = pFrame.Substring(tempPos + 1, pos - tempPos - 1);
            }
            return sValOnly;
        }

        /// <summary>
        /// Queries each register in list order with "ATS&lt;reg&gt;?" and stores the parsed reply
        /// in its Val. It returns -1 at the first missing or ERROR reply; entries before that point
        /// keep their new values and the rest keep what they had, which is empty for a freshly
        /// built list. It returns 0 once every entry has been read.
        /// </summary>
        private int ReadAllRegisters(ref List<MBusRegister> pConfigurations)
        {
            int five = pConfigurations.Count;

            String inputData = "";
            String _stData = "";
            String _finalData = "";
            byte[] tmp2;
            for (int i = 0; i < five; i += 1)
            {


                // For register "412" the bytes sent are "ATS412?" followed by a carriage return.
                inputData = "ATS" + pConfigurations[i].Reg + "?\r";
                // Windows-1252 encodes each character of this ASCII command as one byte.
                tmp2 = System.Text.Encoding.GetEncoding(1252).GetBytes(inputData);
                _smSerial.SendData(tmp2);

                // Waits up to 2500 ms for a reply; a null result is treated as no reply.
                _stData = (string)cwqQueue.Consume(2500);

                // The second wait does not resend the command, so a register can take up to 5
                // seconds before the whole read is abandoned.
                if (_stData == null)
                {
                    _stData = (string)cwqQueue.Consume(2500);
                    if (_stData == null)
                    {
                        return -1;
                    }
                }

                // The value is parsed before the error check, but when the frame holds "ERROR" the
                // method returns below before storing it, so that entry's Val is left unchanged.
                _finalData = FindValueInFrame(_stData, pConfigurations[i].Reg);
                if (_stData.Contains("ERROR"))
                {
                    return -1;
                }

                pConfigurations[i].Val = _finalData;
            }

            return 0;
        }

        /// <summary>
        /// Sends "AT/V" and splits the reply into two strings: index 0 is the text before the
        /// marker and index 1 is the text from the marker on. Every failure path, including an
        /// exception while sending or parsing, yields "ERROR" in both slots, so callers always
        /// receive a two-element array.
        /// </summary>
        string[] GetVersion()
        {
            String inputData = "";
            String _stData = "";
            byte[] tmp2;
            String[] sRetArray = new String[2];

            try
            {
                // The reply is consumed the same way as in ReadAllRegisters, with one extra wait
                // and no resend.
                inputData = "AT/V\r";
                tmp2 = System.Text.Encoding.GetEncoding(1252).GetBytes(inputData);
                _smSerial.SendData(tmp2);

                _stData = (string)cwqQueue.Consume(2500);
                if (_stData == null)
                {
                    _stData = (string)cwqQueue.Consume(2500);
                    if (_stData == null)
                    {
                        sRetArray[0] = "ERROR";
                        sRetArray[1] = "ERROR";
                        return sRetArray;
                    }
                }

                if (_stData.Contains("ERROR"))
                {
                    sRetArray[0] = "ERROR";
                    sRetArray[1] = "ERROR";
                    return sRetArray;
                }

                // The marker is the first 'G' found from index 3 on, or if the reply has no 'G'
                // anywhere, the first 'D' from index 3 on. A reply with no 'G' or 'D' at all is
                // reported as an error.
                int num = 0;
                if (_stData.Contains("G"))
                {
                    num = _stData.IndexOf("G", 3);
                }
                else if (_stData.Contains("D"))
                {
                    num = _stData.IndexOf("D", 3);
                }
                else
                {
                    sRetArray[0] = "ERROR";
                    sRetArray[1] = "ERROR";
                    return sRetArray;
                }

                // Worked example with the reply "1.2.3 G4.5\r": num is 6, index 1 becomes "G4.5"
                // after trimming the carriage return, and index 0 is Substring(0, 5) = "1.2.3",
                // which drops the character just before the marker. If the only 'G' lies before
                // index 3, num is -1, Substring throws and the catch returns the error pair.
                sRetArray[1] = _stData.Substring(num);
                // Trim('\r') removes carriage returns only at the ends; any other characters, such
                // as a line feed, stay.
                sRetArray[1] = sRetArray[1].Trim('\r');
                sRetArray[0] = _stData.Substring(0, num - 1);
            }
            catch (Exception)
            {
                sRetArray[0] = "ERROR";
                sRetArray[1] = "ERROR";
            }
            return sRetArray;
        }

        /// <summary>
        /// Sends "ATS192?" and returns the whole reply with carriage returns trimmed from its ends,
        /// or "ERROR". FindValueInFrame is not applied, so any "192=" prefix in the reply stays in
        /// the result. There is no try/catch here, so an exception from sending propagates to the
        /// caller.
        /// </summary>
        string GetMAC()
        {
            String inputData = "";
            String _stData = "";
            byte[] tmp2;

            inputData = "ATS192?\r";
            tmp2 = System.Text.Encoding.GetEncoding(1252).GetBytes(inputData);
            _smSerial.SendData(tmp2);

            _stData = (string)cwqQueue.Consume(2500);
            if (_stData == null)
            {
                _stData = (string)cwqQueue.Consume(2500);
                if (_stData == null)
                {
                    return "ERROR";
                }
            }

            if (_stData.Contains("ERROR"))
            {
                return "ERROR";
            }

            return _stData.Trim('\r');
        }

        /// <summary>
        /// Writes each register in list order with "ATS&lt;reg&gt;=&lt;val&gt;" and stops with -1
        /// at the first timeout or rejected reply; registers written before that point stay written
        /// on the module. It returns 0 once every entry was accepted.
        /// </summary>
        private int ApplyAllRegisters(List<MBusRegister> pConfigurations)
        {
            int five = pConfigurations.Count;

            String inputData = "";
            String _stData = "";
            byte[] tmp2;

            for (int i = 0; i < five; i += 1)
            {
                // For register "430" with value "4" the bytes sent are "ATS430=4" followed by a
                // carriage return.
                inputData = "ATS" + pConfigurations[i].Reg + "=" + pConfigurations[i].Val + "\r";
                tmp2 = System.Text.Encoding.GetEncoding(1252).GetBytes(inputData);
                _smSerial.SendData(tmp2);

                _stData = (string)cwqQueue.Consume(2500);
                if (_stData == null)
                {
                    _stData = (string)cwqQueue.Consume(2500);
                    if (_stData == null)
                    {
                        return -1;
                    }
                }



                // A reply counts as success only when it contains "OK" and does not contain
                // "ERROR"; an empty or unrelated frame fails the whole apply.
                if (_stData.Contains("ERROR") || !_stData.Contains("OK"))
                {
                    return -1;
                }

                // Register "430" sets the module's serial speed. The host port is switched only
                // after the module has confirmed the write, so that confirmation is read at the
                // old speed and every later register is sent at the new one.
                if (pConfigurations[i].Reg == "430")
                {

                    int baud;
                    int readtimeout;

                    // Value codes "1" to "8" map to 1200 to 115200 baud. The read timeout halves
                    // as the speed doubles up to 19200 baud (800, 400, 200, 100, 50 ms) and then
                    // stays at 50 ms. Any other text, including an empty value, falls back to
                    // 19200 baud and 50 ms.
                    switch (pConfigurations[i].Val)
                    {
                        case "1":
                            baud = 1200;
                            readtimeout = 800;
                            break;
                        case "2":
                            baud = 2400;
                            readtimeout = 400;
                            break;
                        case "3":
                            baud = 4800;
                            readtimeout = 200;
                            break;
                        case "4":
                            baud = 9600;
                            readtimeout = 100;
                            break;
                        case "5":
                            baud = 19200;
                            readtimeout = 50;
                            break;
                        case "6":
                            baud = 38400;
                            readtimeout = 50;
                            break;
                        case "7":
                            baud = 57600;
                            readtimeout = 50;
                            break;
                        case "8":
                            baud = 115200;
                            readtimeout = 50;
                            break;
                        default:
                            baud = 19200;
                            readtimeout = 50;
                            break;
                    }
                    _smSerial.ChangeBauderate(baud);
                    _smSerial.ChangeReadTimeout(readtimeout);
                    // Subscribers are told the new speed through SerialBaudChanged; the event is
                    // only raised when at least one handler is attached.
                    if (BaudRateChanged != null)
                    {
                        SerialBaudChanged sE = new SerialBaudChanged(baud);
                        BaudRateChanged(this, sE);
                    }

                    // A one-second pause follows the speed change before the next register is
                    // sent; it runs on the calling thread, which for the button handlers is the UI
                    // thread.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            return 0;
        }

        //**************************************************
        //************************ GUI I/O *****************
        //**************************************************
        private void bApply_Click(object sender, EventArgs e)
        {
            // Validation runs first, so a form with empty fields sends nothing to the module.
            if (TextBoxEmpy() == true)
            {
                MessageBox.Show("Please, fill all fields", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            PleaseWait pleaseWait = new PleaseWait();
            List<MBusRegister> lSConfigurations = new List<MBusRegister>();
            // The list is built from the current control states before GUI_ReadValues receives it,
            // so the set of registers written matches what the form shows.
            InitEmptyRegisterList(ref lSConfigurations);

            // The form stays disabled for the whole blocking exchange and is enabled again at the
            // end on both the success and the error path.
            Enabled = false;

            pleaseWait.Show();
            // One-second pause on the UI thread after the wait window is shown and before any
            // serial traffic.
            System.Threading.Thread.Sleep(1000);

            // The wizard frame handler is attached only for the duration of the write;
            // ApplyAllRegisters waits on cwqQueue for each reply while it is attached.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            GUI_ReadValues(ref lSConfigurations);
            int errApply = ApplyAllRegisters(lSConfigurations);

            // EnableClose is set just before Close in every handler here that shows PleaseWait.
            pleaseWait.EnableClose = true;
            pleaseWait.Close();

            // Removing a newly created delegate works because delegate removal matches by target
            // object and method, not by instance.
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            // -1 covers both a timeout and a rejected register; registers written before the
            // failure are not rolled back.
            if (errApply == -1)
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Registers setting completed", "Success",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Activate brings focus back to the wizard after the message box closes.
            Enabled = true;
            Activate();
        }
        //**************************************************
        //**************************************************
        private void bReadAll_Click(object sender, EventArgs e)
        {
            // Unlike Apply, Read All does no field validation, because it overwrites the form with
            // values read from the module.
            PleaseWait pleaseWait = new PleaseWait();

            Enabled = false;

            pleaseWait.Show();
            System.Threading.Thread.Sleep(1000);

            List<MBusRegister> lSConfigurations = new List<MBusRegister>();
            // Uses the read list, which asks for the registers Apply may skip, whatever the
            // current check box states are.
            InitReadEmptyRegisterList(ref lSConfigurations);

            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);

            // The register list is passed by reference and filled in place with the values read.
            int retVal = ReadAllRegisters(ref lSConfigurations);

            pleaseWait.EnableClose = true;
            pleaseWait.Close();

            // The wizard handler is detached in each branch but at different points: on failure
            // right away, on success only after the version and serial-number queries, which still
            // need the replies.
            if (retVal == -1)
            {
                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure the partly read list is handed to LoadDefaultValues, and the result,
                // not the module's values, is shown in the form.
                LoadDefaultValues(ref lSConfigurations);
                GUI_LoadValues(lSConfigurations);
            }
            else
            {
                MessageBox.Show("Refresh Values Terminated", "Success",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                GUI_LoadValues(lSConfigurations);

                // Version and serial number are only queried after a successful register read; if
                // either query fails, the text "ERROR" ends up in the text boxes.
                String[] retStrArray = GetVersion();
                tbFwVer.Text = retStrArray[0];
                tbBlVer.Text = retStrArray[1];
                tbSerialNumber.Text = GetMAC();

                _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);
            }
            Enabled = true;
            Activate();
        }
        //**************************************************
        //**************************************************
        private int SendGenericCommand(String pCommand)
        {
            String inputData = "";
            String _stData = "";
            byte[] tmp2;

            inputData = pCommand + "\r";
            tmp2 = System.Text.Encoding.GetEncoding(1252).GetBytes(inputData);
            _smSerial.SendData(tmp2);

            _stData = (string)cwqQueue.Consume(2500);
            if (_stData == null)
            {
                _stData = (string)cwqQueue.Consume(2500);
                if (_stData == null)
                {
                    return -1;
                }
            }

            if (_stData.Contains("ERROR") || !_stData.Contains("OK"))
            {
                return -1;
            }

            return 0;
        }
        //**************************************************
        //**************************************************
        private void bATO_Click(object sender, EventArgs e)
        {
            // The handler is attached only around this single command.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            int retVal = SendGenericCommand("ATO");
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            if (retVal == -1)
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("ATO Command Sent", "Success",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // ATO_Command_Sent is raised with null event data on both the success and the failure
            // path, and the wizard then closes either way.
            if(ATO_Command_Sent != null)
            {
                ATO_Command_Sent(this, null);
            }
            Close();
        }
        //**************************************************
        //**************************************************
        private void bATR_Click(object sender, EventArgs e)
        {
            // The handler is attached only around this single command, as for ATO.
            _smSerial.FrameReceivedWizard += new EventHandler(smSerial_FrameReceivedWizard);
            int retVal = SendGenericCommand("ATR");
            _smSerial.FrameReceivedWizard -= new EventHandler(smSerial_FrameReceivedWizard);

            if (retVal == -1)
            {
                MessageBox.Show("Unexpected Error on M-Bus communication", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("ATR Command Sent", "Success",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After an accepted "ATR" the host port is set to 19200 baud and listeners are
                // notified. Unlike the "430" path, the read timeout is not changed here, and on
                // failure the speed stays as it was.
                _smSerial.ChangeBauderate(19200);
                if (BaudRateChanged != null)
                {
                    SerialBaudChanged sE = new SerialBaudChanged(19200);
                    BaudRateChanged(this, sE);
                }

                // One-second pause on the UI thread after the speed change.
                System.Threading.Thread.Sleep(1000);
            }
            // Unlike ATO, this handler leaves the wizard open.
            Activate();

        }
        //**************************************************
        //**************************************************
        private void bLoad_Click(object sender, EventArgs e)
        {
            // Loads a configuration file into the form only; nothing is sent to the module.
            PleaseWait pleaseWait = new PleaseWait();
            string _path = "";
            List<MBusRegister> lSConfigurations = new List<MBusRegister>();

            // FileName is cleared before the dialog opens, so a cancelled dialog leaves it empty
            // and the handler returns without reusing an earlier path.
            openFileLoad.FileName = "";
            openFileLoad.ShowDialog();

            if (openFileLoad.FileName == "")
            {
                return;
            }
            _path = openFileLoad.FileName;

            MBusConfigurationFileReader fileReader = new MBusConfigurationFileReader(_path);

            Enabled = false;
            pleaseWait.Show();
            // ReadConfigurations fills the list in place; -1 means the file was rejected, and then
            // the form is left unchanged.
            int retVal = fileReader.ReadConfigurations(ref lSConfigurations);
            pleaseWait.EnableClose = true;
            pleaseWait.Close();

            if (retVal == -1)
            {
                MessageBox.Show("Bad Configuration file", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Configuration Loaded", "Success",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                GUI_LoadValues(lSConfigurations);
            }
            Enabled = true;
            Activate();
        }
        //**************************************************
        //**************************************************
        private void bSave_Click(object sender, EventArgs e)
        {
            // Same validation as Apply, so only a fully filled form can be saved.
            if (TextBoxEmpy() == true)
            {
                MessageBox.Show("Please, fill all fields", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            PleaseWait pleaseWait = new PleaseWait();
            List<MBusRegister> lSConfigurations = new List<MBusRegister>();
            string _path = "";



            // As in Load, an empty FileName after the dialog means cancel; the handler returns
            // before the form is disabled.
            sfdConfiguration.FileName = "";
            sfdConfiguration.ShowDialog();
            if (sfdConfiguration.FileName == "")
            {
                return;
            }
            _path = sfdConfiguration.FileName;


            MBusConfigurationFileWriter fileWriter = new MBusConfigurationFileWriter(_path);

            Enabled = false;
            pleaseWait.Show();

            // Built exactly as for Apply, so a saved file holds the same register set, in the same
            // order, that Apply would write.
            InitEmptyRegisterList(ref lSConfigurations);
            GUI_ReadValues(ref lSConfigurations);

            // -1 from the writer is reported as an error; any other value counts as saved.
            int nRetVal = fileWriter.WriteConfigurations(lSConfigurations);
            pleaseWait.EnableClose = true;
            pleaseWait.Close();

            if (nRetVal == -1)
                MessageBox.Show("Configuration Saving", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Configuration Saved", "Success",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

            Enabled = true;
            Activate();
        }

        /// <summary>
        /// Shows the hint next to the given button for 1000 ms.
        /// </summary>
        private void GenericButton_MouseHover(Button pButton, string pMessage)
        {
            ttHelp.Show(pMessage, pButton, 1000);
        }

        /*----------------------------------------------------------------*/
        /*             GUI FOR THE HINTS                                  */
        /*----------------------------------------------------------------*/
        private void bApply_MouseHover(object sender, EventArgs e)
        {
            // The sender is cast to Button, so this handler only works when it is wired to a
            // Button; on any other control the cast throws InvalidCastException.
            GenericButton_MouseHover((Button)sender, "Applies the current configuration to the module connected to the serial port");
        }
        private void bReadAll_MouseHover(object sender, EventArgs e)
        {
            // Same tooltip pattern, with the text for the Read All button.
            GenericButton_MouseHover((Button)sender, "Reads all configuration registers from the module connected to the serial port");
        }
        private void bATO_MouseHover(object sender, EventArgs e)
        {
            // Same tooltip pattern, with the text for the ATO button.
            GenericButton_MouseHover((Button)sender, "Sends software reboot command");
        }
    }
}
