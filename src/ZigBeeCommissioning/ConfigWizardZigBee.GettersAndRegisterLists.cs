/*
 * Turns the wizard's text boxes, radio buttons, check boxes and cluster grids into the bytes or
 * byte arrays that go into ZigBee registers. It also builds the lists of ZigBeeRegister entries
 * that the form reads or writes, and reads those registers from the module over the serial link.
 * Which registers go into a list depends on the form's state: _zbmtType, _bIsPRO,
 * _bHasAdvancedFeatures, _bIsProtCKSupported, _bIsAssociated and some radio buttons. The top-level
 * list builders clear the list first, while the InitEmpty*RegisterList helpers only append, so the
 * order of calls sets the order of registers. ReadAllRegisters and ReadFrgWnAdvRegister then fill
 * AttrLen and AttrVal in place, one register per request and answer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Common.CommissioningConstants;
using Common.EventArguments;
using Common.RegistersManager;

namespace ZigBeeCommissioning
{
    /// <summary>
    /// Summary description for ConfigWIzardZigBee.
    /// </summary>
    public partial class ConfigWizardZigBee : System.Windows.Forms.Form
    {
        #region Funciones que rellenan los TB de la GUI y que no ocupan registros (no se envían/almacenan tal cual)

        /// <summary>
        /// Returns 0x00 only when rbNwkKeyDis is checked; every other state, including no button
        /// checked, gives 0x01.
        /// </summary>
        private byte GUI_GetHasPreconfNwkKey()
        {
            if (rbNwkKeyDis.Checked)
                return 0x00;

            return 0x01;
        }
        
        /// <summary>
        /// Same rule as the network-key flag: 0x00 only when rbSecurityDis is checked, otherwise
        /// 0x01.
        /// </summary>
        private byte GUI_GetSecurity()
        {
            if (rbSecurityDis.Checked)
                return 0x00;

            return 0x01;
        }

        /// <summary>
        /// Asks the shared field converter for an 8-byte value from tbTrustCenter. Unlike the join
        /// and rejoin getters, the text is not zero-padded first.
        /// </summary>
        private byte[] GUI_GetTrustCenter()
        {
            return ConvertGenericTextBoxFieldValue(tbTrustCenter, 8);
        }

        /// <summary>
        /// The version getters pass the box to ConvertGenericTextBoxString, which takes no byte
        /// count, unlike the fixed-size field converter.
        /// </summary>
        private byte[] GUI_GetApplicationVersion()
        {
            return ConvertGenericTextBoxString(tbApplVer);
        }

        private byte[] GUI_GetBootLoaderVersion()
        {
            return ConvertGenericTextBoxString(tbBlVer);
        }

        private byte[] GUI_GetStackVersion()
        {
            return ConvertGenericTextBoxString(tbStackVer);
        }

        /// <summary>
        /// Same 8-byte conversion as the trust center, applied to tbIEEEAddr.
        /// </summary>
        private byte[] GUI_GetIEEEAddress()
        {
            return ConvertGenericTextBoxFieldValue(tbIEEEAddr, 8);
        }

        /// <summary>
        /// Parsed as decimal, unlike the hex fields, and not padded. Text that is not decimal, or a
        /// value above 255, makes Convert.ToByte throw.
        /// </summary>
        private byte GUI_GetCurrentChannel()
        {
            return Convert.ToByte(tbCurrentCh.Text, 10);
        }

        /// <summary>
        /// Builds a 2-byte value. Byte 0 is the endpoint parsed as hex from tbFrWinEPAdv, and byte
        /// 1 is the window size chosen by radio button.
        /// </summary>
        private byte[] GUI_GetFrgWnSzAdv()
        {
            byte[] data = new byte[2];

            byte fwe = Convert.ToByte(tbFrWinEPAdv.Text, 16);
            // Starting at 0xFF means "Off" and "no button checked" give the same byte, so the last
            // else-if only restates the default.
            byte fws = 0xFF;

            if (rbFrWinSzAdv1.Checked)
                fws = 0x01;
                else
                if (rbFrWinSzAdv2.Checked)
                    fws = 0x02;
                    else
                    if (rbFrWinSzAdv3.Checked)
                        fws = 0x03;
                        else
                        if (rbFrWinSzAdvOff.Checked)
                            fws = 0xFF;

            data[0] = fwe;
            data[1] = fws;
            
            return data;
        }

        /// <summary>
        /// 0x00 only when rbJoinOS is checked, otherwise 0x01.
        /// </summary>
        private byte GUI_GetJoinType()
        {
            if (rbJoinOS.Checked)
                return 0x00;

            return 0x01;
        }

        /// <summary>
        /// Left-pads tb_str with '0' up to num_dig characters. For example, "1A" with 4 gives
        /// "001A", and an empty string with 2 gives "00".
        /// </summary>
        private string FormatterString(string tb_str, int num_dig)
        {
            int len = tb_str.Length;
            string ret = "";
            int cnt = 0;

            // Strings already num_dig long or longer are returned unchanged, never truncated, so
            // oversized input reaches the converters as typed.
            if (len < num_dig)
            {
                cnt = num_dig - len;
                for (int i = 0; i < cnt;i++)
                    ret += "0";
            }

            ret += tb_str;

            return ret;
        }

        /// <summary>
        /// Padding to 8 characters and then asking for 4 bytes keeps two characters per byte. This
        /// is the pattern in every padded multi-byte getter here, and in GUI_GetSmpDescr.
        /// </summary>
        private byte[] GUI_GetJPPh1()
        {
            // The padded text is written back into the box, so reading the value also changes what
            // the user sees; an empty box becomes "00000000".
            tbJPPh1.Text = FormatterString(tbJPPh1.Text, 8);
            return ConvertGenericTextBoxFieldValue(tbJPPh1, 4);
        }

        private byte[] GUI_GetJPPh2()
        {
            tbJPPh2.Text = FormatterString(tbJPPh2.Text, 8);
            return ConvertGenericTextBoxFieldValue(tbJPPh2, 4);
        }

        /// <summary>
        /// Pads to two hex digits and parses base 16. "A" becomes "0A" = 10, and an empty box
        /// becomes "00" = 0 instead of failing to parse. A value above 0xFF, such as "1FF", makes
        /// Convert.ToByte throw.
        /// </summary>
        private byte GUI_GetJRPh1()
        {
            tbJRPh1.Text = FormatterString(tbJRPh1.Text, 2);
            return Convert.ToByte(tbJRPh1.Text, 16);
        }

        /// <summary>
        /// Same two-digit pad-and-parse as GUI_GetJRPh1, written back into tbJitterPh1.
        /// </summary>
        private byte GUI_GetJittPh1()
        {
            tbJitterPh1.Text = FormatterString(tbJitterPh1.Text, 2);
            return Convert.ToByte(tbJitterPh1.Text, 16);
        }

        /// <summary>
        /// Same two-digit pad-and-parse, for tbJitterPh2.
        /// </summary>
        private byte GUI_GetJittPh2()
        {
            tbJitterPh2.Text = FormatterString(tbJitterPh2.Text, 2);
            return Convert.ToByte(tbJitterPh2.Text, 16);
        }
        
        /// <summary>
        /// Eight characters padded, four bytes requested, with the padded text left in
        /// tbSleepingTimeAdv.
        /// </summary>
        private byte[] GUI_GetSleepTimeAdv()
        {
            tbSleepingTimeAdv.Text = FormatterString(tbSleepingTimeAdv.Text, 8);
            return ConvertGenericTextBoxFieldValue(tbSleepingTimeAdv, 4);
        }

        /// <summary>
        /// Packs the first three checklist items into bits 0x01, 0x02 and 0x04. With items 0 and 2
        /// checked the result is 0x05; items after index 2 are ignored.
        /// </summary>
        private byte GUI_GetRejType()
        {
            byte data = 0x00;
            
            if (checkedListBoxRejType.GetItemCheckState(0) == CheckState.Checked) data |= 0x01;
            if (checkedListBoxRejType.GetItemCheckState(1) == CheckState.Checked) data |= 0x02;
            if (checkedListBoxRejType.GetItemCheckState(2) == CheckState.Checked) data |= 0x04;

            return data;
        }

        /// <summary>
        /// Four-byte field with the same padding rule as the other multi-byte getters.
        /// </summary>
        private byte[] GUI_GetRejInt()
        {
            tbRejInt.Text = FormatterString(tbRejInt.Text, 8);
            return ConvertGenericTextBoxFieldValue(tbRejInt, 4);
        }

        /// <summary>
        /// Same four-byte padding and conversion, for tbMxRejInt.
        /// </summary>
        private byte[] GUI_GetMaxRejInt()
        {
            tbMxRejInt.Text = FormatterString(tbMxRejInt.Text, 8);
            return ConvertGenericTextBoxFieldValue(tbMxRejInt, 4);
        }

        /// <summary>
        /// Concatenates padded header fields and cluster IDs into one text of exactly twice len
        /// characters, then converts it as a single field.
        /// </summary>
        private byte[] GUI_GetSmpDescr()
        {
            // Scratch TextBox used only because the converter takes a TextBox; it is not added to
            // any control collection here.
            TextBox tbSimpleDescriptor = new TextBox();
            byte len = 0x00;
            
            // The six header fields are padded to 2, 4, 4, 2, 2 and 2 characters, which is 16
            // characters or 8 bytes. Each padded value is also written back into its box.
            tbEPSmpDescr.Text = FormatterString(tbEPSmpDescr.Text, 2);
            tbProfID.Text = FormatterString(tbProfID.Text, 4);
            tbDevID.Text = FormatterString(tbDevID.Text, 4);
            tbDevVer.Text = FormatterString(tbDevVer.Text, 2);
            tbInClCnt.Text = FormatterString(tbInClCnt.Text, 2);
            tbOutClCnt.Text = FormatterString(tbOutClCnt.Text, 2);

            // The header order is endpoint, profile ID, device ID, device version, input count,
            // then output count, and all input clusters come before all output clusters.
            tbSimpleDescriptor.Text = tbEPSmpDescr.Text +
                     tbProfID.Text +
                     tbDevID.Text +
                     tbDevVer.Text +
                     tbInClCnt.Text +
                     tbOutClCnt.Text;
            
            // Each input-cluster cell is padded to 4 characters (2 bytes). The count fields typed
            // by the user are not checked against the grid row counts.
            for (int i = 0; i < dgInClList.Rows.Count; i++)
            {
                TextBox tb_tmp = new TextBox();
                string data = dgInClList.Rows[i].Cells[0].Value.ToString();

                tb_tmp.Text = FormatterString(data, 4);
                tbSimpleDescriptor.Text += tb_tmp.Text;
            }
            
            // Output clusters follow the same 4-character rule and are appended after every input
            // cluster.
            for (int i = 0; i < dgOutClList.Rows.Count; i++)
            {
                TextBox tb_tmp = new TextBox();
                string data = dgOutClList.Rows[i].Cells[0].Value.ToString();

                tb_tmp.Text = FormatterString(data, 4);
                tbSimpleDescriptor.Text += tb_tmp.Text;
            }

            // Byte count = 8 header bytes + 2 per cluster. For example, 2 input and 1 output
            // clusters give 8 + 4 + 2 = 14 bytes, from 16 + 8 + 4 = 28 characters.
            len = (byte)(8 + 2 * dgInClList.Rows.Count + 2 * dgOutClList.Rows.Count);

            return ConvertGenericTextBoxFieldValue(tbSimpleDescriptor, len);
        }

        /// <summary>
        /// Two-digit hex pad-and-parse, the same as GUI_GetJRPh1.
        /// </summary>
        private byte GUI_GetMaxRejRetPh1()
        {
            tbMxRejRetPh1.Text = FormatterString(tbMxRejRetPh1.Text, 2);
            return Convert.ToByte(tbMxRejRetPh1.Text, 16);
        }

        /// <summary>
        /// Two-digit hex pad-and-parse, for tbSecRejRet.
        /// </summary>
        private byte GUI_GetSecRejRet()
        {
            tbSecRejRet.Text = FormatterString(tbSecRejRet.Text, 2);
            return Convert.ToByte(tbSecRejRet.Text, 16);
        }

        /// <summary>
        /// Two-digit hex pad-and-parse, for tbRejRet.
        /// </summary>
        private byte GUI_GetRejRet()
        {
            tbRejRet.Text = FormatterString(tbRejRet.Text, 2);
            return Convert.ToByte(tbRejRet.Text, 16);
        }

        /// <summary>
        /// Check-box getters use the opposite polarity to the radio getters: checked gives 0x01,
        /// unchecked 0x00.
        /// </summary>
        private byte GUI_GetNwkMulticast()
        {
            if (cbNwkMultic.Checked)
                return 0x01;

            return 0x00;
        }

        /// <summary>
        /// Two-digit hex pad-and-parse, for tbNonMembRad.
        /// </summary>
        private byte GUI_GetNonMembRad()
        {
            tbNonMembRad.Text = FormatterString(tbNonMembRad.Text, 2);
            return Convert.ToByte(tbNonMembRad.Text, 16);
        }

        /// <summary>
        /// Two-digit hex pad-and-parse, for tbEDBindTimout.
        /// </summary>
        private byte GUI_GetEDBindTimout()
        {
            tbEDBindTimout.Text = FormatterString(tbEDBindTimout.Text, 2);
            return Convert.ToByte(tbEDBindTimout.Text, 16);
        }

        /// <summary>
        /// 0x01 when cbCmpSmpDescr is checked, otherwise 0x00.
        /// </summary>
        private byte GUI_GetCmpSmpDescr()
        {
            if (cbCmpSmpDescr.Checked)
                return 0x01;

            return 0x00;
        }

        #endregion

        #region Funciones para inicializar campos en la GUI y para los regsitros

        #region Funciones "Init Empty" ----------------------------------------

        /// <summary>
        /// Rebuilds the list as read-write, then write-only, then read-only entries, each created
        /// with only its register ID.
        /// </summary>
        private void InitEmptyRegisterList(ref List<ZigBeeRegister> pConfigurations)
        {
            ClearRegisterList(ref pConfigurations);
            InitEmptyReadWriteRegisterList(ref pConfigurations);
            InitEmptyWriteOnlyRegisterList(ref pConfigurations);
            InitEmptyReadOnlyRegisterList(ref pConfigurations);
        }

        /// <summary>
        /// Builds the same kinds of registers but with explicit lengths and values. When editing an
        /// entry, keep its length argument equal to the size of its byte array.
        /// </summary>
        private void InitDefaultValuesRegistersList(ref List<ZigBeeRegister> pConfigurations)
        {
            ClearRegisterList(ref pConfigurations);

            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ASLEEP_PERIOD, 1, new byte[]{0x01}));

            // ALLOW_AUTOMATIC_UPDATE appears at most once. It is 1 byte (0x03) here without
            // advanced features, and 4 bytes in the PRO advanced block. When advanced features are
            // on but _bIsPRO is false, it is absent.
            if (_bHasAdvancedFeatures == false)
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ALLOW_AUTOMATIC_UPDATE, 1, new byte[]{0x03}));

            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.DATARATE, 2, new byte[]{0xFF, 0xFF}));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.JOIN_PHASE_1, 8, new byte[]{0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00}));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.APPLICATION_VERSION, 1, new byte[]{0x00}));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FAST_JOIN_TYPE, 1, new byte[]{0x00}));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.SECURITY, 1, new byte[]{0x00}));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_PRECONFIGURED_NWK_KEY, 1, new byte[]{0x00}));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FAST_JOIN_PHASE_1_RETRIES, 1, new byte[]{0x01}));

            // PRO
            if(_bIsPRO == true)
            {
	            // The defaults ignore _zbmtType, so ASLEEP_PERIOD and every advanced register are
	            // added for any module type, unlike the empty lists.
	            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_CHILDS, 1, new byte[]{0x07}));
	            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.NSDU_HANDLE_TIMEOUT, 1, new byte[]{0x64}));
	
	            // MAX_ROUTERS is only added for PRO without advanced features, in the defaults,
	            // the read-write list and the apply list alike.
	            if (_bHasAdvancedFeatures == false)
	                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_ROUTERS, 1, new byte[]{0x03}));
            }
            
            // Features avanzadas de PRO
            if (_bIsPRO && _bHasAdvancedFeatures)
            {
                // Only reached when both _bIsPRO and _bHasAdvancedFeatures are true.
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_FRAGMENTATION, 1, new byte[]{0x00}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FRAG_WINDOW_SIZE, 4, new byte[]{0x00, 0x00, 0x00, 0x3C}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.REAS_LO_MAX_SIZE, 4, new byte[]{0x00, 0x00, 0x0E, 0x10}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ALLOW_AUTOMATIC_FRAG, 1, new byte[]{0x0F}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_ROUTE_DISCOVERY_CACHE, 1, new byte[]{0x0F}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MANY_TO_ONE_ROUTING, 1, new byte[]{0x1E}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_SIZE, 1, new byte[]{0x07}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_ENTRY_TIMEOUT, 4, new byte[]{0x00, 0x00, 0x00, 0x3C}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_ENTRY_STATE, 4, new byte[]{0x00, 0x00, 0x03, 0x84}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.BROADCAST_TABLE_SIZE, 1, new byte[]{0xFF}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.BROADCAST_TABLE_ENTRY_TIMEOUT, 1, new byte[]{0x01}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.PASSIVE_ACK_TIMEOUT, 1, new byte[]{0x01}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_REBROADCASTS, 1, new byte[]{0x14}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_BROADCAST_CACHE_SIZE, 1, new byte[]{0x00}));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ALLOW_AUTOMATIC_UPDATE, 4, new byte[]{0x00, 0x00, 0x00, 0x03}));
            }
            
            // The write-only keys and trust center come after the read-write defaults and default
            // to all 0xFF.
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.TRUST_CENTER, 8, new byte[]{0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF}));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.NETWORK_KEY, 16, new byte[]{0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF}));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.LINK_KEY, 24, new byte[]{0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF}));

            // The defaults add CHKS_STATUS whenever _bIsProtCKSupported is true. The read-write
            // and apply lists also require _bIsPRO.
            if (_bIsProtCKSupported == true)
            {
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.CHKS_STATUS, 1, new byte[]{0x00}));
            }
        }

        /// <summary>
        /// Appends without clearing, so callers clear the list first.
        /// </summary>
        private void InitEmptyReadWriteRegisterList(ref List<ZigBeeRegister> pConfigurations)
        {
            // Only RFD and RFD_USB modules get ASLEEP_PERIOD and ALLOW_AUTOMATIC_UPDATE here,
            // regardless of the advanced flag.
            if (_zbmtType == ZigBeeModuleType.RFD || _zbmtType == ZigBeeModuleType.RFD_USB)
            {
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ASLEEP_PERIOD));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ALLOW_AUTOMATIC_UPDATE));
            }
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.DATARATE));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.JOIN_PHASE_1));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.APPLICATION_VERSION));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FAST_JOIN_TYPE));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.SECURITY));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_PRECONFIGURED_NWK_KEY));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FAST_JOIN_PHASE_1_RETRIES));

            // PRO
            if (_bIsPRO == true)
            {
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_CHILDS));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.NSDU_HANDLE_TIMEOUT));
                if (_bHasAdvancedFeatures == false)
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_ROUTERS));
            }

            // Features avanzadas de PRO
            if (_bIsPRO && _bHasAdvancedFeatures)
            {
                // The fragmentation and route-cache group is added for RFD and FFD modules, with
                // or without USB; PAN_C types skip it.
                if (_zbmtType == ZigBeeModuleType.RFD || _zbmtType == ZigBeeModuleType.RFD_USB || _zbmtType == ZigBeeModuleType.FFD || _zbmtType == ZigBeeModuleType.FFD_USB)
                {
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_FRAGMENTATION));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FRAG_WINDOW_SIZE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.REAS_LO_MAX_SIZE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ALLOW_AUTOMATIC_FRAG));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_ROUTE_DISCOVERY_CACHE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MANY_TO_ONE_ROUTING));
                }
                // The routing-table and broadcast-table group is added only for RFD types.
                if (_zbmtType == ZigBeeModuleType.RFD || _zbmtType == ZigBeeModuleType.RFD_USB)
                {
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_SIZE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_ENTRY_TIMEOUT));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_ENTRY_STATE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.BROADCAST_TABLE_SIZE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.BROADCAST_TABLE_ENTRY_TIMEOUT));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.PASSIVE_ACK_TIMEOUT));
                }
                // MAX_REBROADCASTS is added only for PAN_C types. MAX_BROADCAST_CACHE_SIZE, just
                // below, is added for every module type once the advanced block is entered.
                if (_zbmtType == ZigBeeModuleType.PAN_C || _zbmtType == ZigBeeModuleType.PAN_C_USB)
                {
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_REBROADCASTS));
                }
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_BROADCAST_CACHE_SIZE));
            } 

            if (_bIsPRO && _bIsProtCKSupported == true)
            {
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.CHKS_STATUS));
            }
        }

        /// <summary>
        /// Appends a single MAX_ROUTERS entry and does not clear the list.
        /// </summary>
        private void InitEmptyFrgWnAdv(ref List<ZigBeeRegister> pConfigurations)
        {
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_ROUTERS));
        }

        /// <summary>
        /// Appends registers that InitiEmptyReadAll reads first. PROTOCOL_TYPE and VENDOR_ID depend
        /// on _bIsPRO, and the rest are always added.
        /// </summary>
        private void InitEmptyReadOnlyRegisterList(ref List<ZigBeeRegister> pConfigurations)
        {
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.PROTOCOL_VERSION));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAC_ADDRESS));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.CURRENT_CHANNEL));

            // PRO
            if(_bIsPRO == true)
            {
	            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.PROTOCOL_TYPE));    // Solo PRO
	            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.VENDOR_ID));        // Solo PRO
            }
            
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HARDWARE_VERSION));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.BOOT_VERS));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.COORDINATOR_MAC_ADDRESS));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.STACK_VERSION));
        }

        /// <summary>
        /// Appends only SMPL_DESC, without clearing.
        /// </summary>
        private void InitEmptySmpDescr(ref List<ZigBeeRegister> pConfigurations)
        {
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.SMPL_DESC));
        }

        /// <summary>
        /// Appends the trust center and both keys. These are absent from the read-all list but
        /// present in InitEmptyRegisterList.
        /// </summary>
        private void InitEmptyWriteOnlyRegisterList(ref List<ZigBeeRegister> pConfigurations)
        {
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.TRUST_CENTER));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.NETWORK_KEY));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.LINK_KEY));
        }

        #endregion

        #region Funciones "others" --------------------------------------------

        /// <summary>
        /// Every top-level builder calls this first, so the lists are rebuilt from scratch each
        /// time and never accumulate duplicates.
        /// </summary>
        private void ClearRegisterList(ref List<ZigBeeRegister> pConfigurations)
        {
            pConfigurations.Clear();
        }

        #endregion

        #region Funciones Init*/ReadAll/Apply ---------------------------------

        /// <summary>
        /// The order here is read-only then read-write, the reverse of InitEmptyRegisterList, so
        /// ReadAllRegisters queries identity registers first.
        /// </summary>
        private void InitiEmptyReadAll(ref List<ZigBeeRegister> pConfigurations)
        {
            ClearRegisterList(ref pConfigurations);

            InitEmptyReadOnlyRegisterList(ref pConfigurations);
            InitEmptyReadWriteRegisterList(ref pConfigurations);
            // En nrom y readAll no se incluye Trustcentar, Net. Key ni Link key, pues no son consultables 
        }
        
        /// <summary>
        /// The entries depend on current GUI selections as well as module flags, so this is rebuilt
        /// after the user changes security or key options.
        /// </summary>
        private void InitEmptyApplyAll(ref List<ZigBeeRegister> pConfigurations)
        {
            ClearRegisterList(ref pConfigurations);

            if (_zbmtType == ZigBeeModuleType.RFD || _zbmtType == ZigBeeModuleType.RFD_USB)
            {
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ASLEEP_PERIOD));

                if (_bHasAdvancedFeatures == false)
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ALLOW_AUTOMATIC_UPDATE));
            }
            // With security disabled, no security register is listed at all, including SECURITY
            // itself. NETWORK_KEY and LINK_KEY each need security enabled and their own radio
            // button.
            if (rbSecurityEn.Checked)
            {
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.SECURITY));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_PRECONFIGURED_NWK_KEY));
                if(rbNwkKeyEn.Checked)
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.NETWORK_KEY));
                if(rbLnkKeyEn.Checked)
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.LINK_KEY));
            }
            // TRUST_CENTER is listed only when _bIsAssociated is true.
            if (_bIsAssociated)
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.TRUST_CENTER));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.DATARATE));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.JOIN_PHASE_1));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.APPLICATION_VERSION));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FAST_JOIN_TYPE));
            pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FAST_JOIN_PHASE_1_RETRIES));

            // PRO
            if (_bIsPRO == true)
            {
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_CHILDS));
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.NSDU_HANDLE_TIMEOUT));
                if (_bHasAdvancedFeatures == false)
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_ROUTERS));
            }

            // Features avanzadas de PRO
            if (_bIsPRO && _bHasAdvancedFeatures)
            {
                if (_zbmtType == ZigBeeModuleType.RFD || _zbmtType == ZigBeeModuleType.RFD_USB || _zbmtType == ZigBeeModuleType.FFD || _zbmtType == ZigBeeModuleType.FFD_USB)
                {
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_FRAGMENTATION));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.FRAG_WINDOW_SIZE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.REAS_LO_MAX_SIZE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ALLOW_AUTOMATIC_FRAG));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.HAS_ROUTE_DISCOVERY_CACHE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MANY_TO_ONE_ROUTING));
                }
                // In this list an RFD module with PRO advanced features gets
                // ALLOW_AUTOMATIC_UPDATE here, because the earlier RFD block skips it when
                // advanced features are on.
                if (_zbmtType == ZigBeeModuleType.RFD || _zbmtType == ZigBeeModuleType.RFD_USB)
                {
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ALLOW_AUTOMATIC_UPDATE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_SIZE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_ENTRY_TIMEOUT));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.ROUTING_TABLE_ENTRY_STATE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.BROADCAST_TABLE_SIZE));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.BROADCAST_TABLE_ENTRY_TIMEOUT));
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.PASSIVE_ACK_TIMEOUT));
                }
                if (_zbmtType == ZigBeeModuleType.PAN_C || _zbmtType == ZigBeeModuleType.PAN_C_USB)
                {
                    pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_REBROADCASTS));
                }
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.MAX_BROADCAST_CACHE_SIZE));
            } 

            // The same CHKS_STATUS rule as the read-write list: both _bIsPRO and
            // _bIsProtCKSupported must be true.
            if (_bIsPRO && _bIsProtCKSupported == true)
            {
                pConfigurations.Add(new ZigBeeRegister((byte)RegisterList.CHKS_STATUS));
            }
        }

        // Devuelve -1 si no ha podido acceder a algún registro
        private int ReadAllRegisters(ref List<ZigBeeRegister> pConfigurations)
        {
            // Reads each register in list order and returns 0 only if every one got a matching
            // successful answer. It does not stop at the first failure, and an empty list returns
            // 0 without sending anything.
            int cnt = pConfigurations.Count;

            // One buffer is reused for every request, with only data[2] overwritten per register.
            // In both read frames the first byte equals the number of bytes after it: 2 here, 3 in
            // ReadFrgWnAdvRegister.
            byte[] data = new byte[3]{0x02, (byte)CommandsZigBee.ReadRegister, 0x00};
            int ret = 0x00;

            for (int i = 0; i < cnt; i++)
            {
                data[2] = ((ZigBeeRegister)pConfigurations[i]).Attr;
                _smSerial.SendDataZigBee(data, _bIsCKSEnabled);
                
                // Answers are taken from cwqQueue, which this method only consumes from. A null
                // result is treated as no answer.
                object received = cwqQueue.Consume(2500);
                SerialFrameReceivedZigBee rd = (SerialFrameReceivedZigBee)received;
                
                // The request is resent once. If the second wait is also null, the entry keeps its
                // old AttrLen and AttrVal, the result becomes -1, and the 200 ms pause is skipped.
                if (received == null)
                {
                    _smSerial.SendDataZigBee(data, _bIsCKSEnabled);
                    
                    received = cwqQueue.Consume(2500);
                    rd = (SerialFrameReceivedZigBee)received;

                    if (received == null)
                    {
                        ret = -1;
                        continue;
                    }
                }

                // A wrong status, attribute or command type marks the result -1, but the answer's
                // length and value are still copied into the entry. Each register costs at least
                // 200 ms, so ten answered registers take at least 2 seconds.
                if (rd.Status != (byte)Status.ZSUCCESS || rd.Attribute != ((ZigBeeRegister)pConfigurations[i]).Attr ||
                    rd.CommandType != (byte)CommandsZigBee.ReadResponse)
                    ret = -1;
                    
                ((ZigBeeRegister)pConfigurations[i]).AttrLen = rd.AttributeLength;
                ((ZigBeeRegister)pConfigurations[i]).AttrVal = rd.AttributeValue;
                // Me aseguro de que le ha dado tiempo a recibir las respuestas
                System.Threading.Thread.Sleep(200);
            }

            // -1 means at least one register went unanswered or got an unexpected reply. The list
            // may then mix fresh values and values left from before the call.
            return ret;
        }
        
        /// <summary>
        /// Works the same way as ReadAllRegisters, including the single retry and the -1 result,
        /// but with a 4-byte frame that carries an endpoint.
        /// </summary>
        private int ReadFrgWnAdvRegister(ref List<ZigBeeRegister> pConfigurations)
        {
            int cnt = pConfigurations.Count;

            // The endpoint is parsed once from tbFrWinEPAdv as hex before the loop. Text that does
            // not parse as a hex byte throws before any frame is sent.
            byte[] data = new byte[4]{0x03, (byte)CommandsZigBee.ReadRegister, 0x00, Convert.ToByte(tbFrWinEPAdv.Text, 16)};
            int ret = 0x00;

            for (int i = 0; i < cnt; i++)
            {
                data[2] = ((ZigBeeRegister)pConfigurations[i]).Attr;
                // Unlike ReadAllRegisters, _bIsCKSEnabled is not consulted; false is passed on
                // both the first send and the retry.
                _smSerial.SendDataZigBee(data, false);  // Nunca para ahora esta CKS
                
                object received = cwqQueue.Consume(2500);
                SerialFrameReceivedZigBee rd = (SerialFrameReceivedZigBee)received;
                
                if (received == null)
                {
                    _smSerial.SendDataZigBee(data, false);
                    
                    received = cwqQueue.Consume(2500);
                    rd = (SerialFrameReceivedZigBee)received;

                    if (received == null)
                    {
                        ret = -1;
                        continue;
                    }
                }

                // Mismatched answers are still copied into the entry, as in ReadAllRegisters.
                if (rd.Status != (byte)Status.ZSUCCESS || rd.Attribute != ((ZigBeeRegister)pConfigurations[i]).Attr ||
                    rd.CommandType != (byte)CommandsZigBee.ReadResponse)
                    ret = -1;
                    
                ((ZigBeeRegister)pConfigurations[i]).AttrLen = rd.AttributeLength;
                ((ZigBeeRegister)pConfigurations[i]).AttrVal = rd.AttributeValue;
                // Me aseguro de que le ha dado tiempo a recibir las respuestas
                System.Threading.Thread.Sleep(200);
            }

            // 0 when every register was answered correctly, -1 otherwise.
            return ret;
        }
        #endregion

        #endregion
    }
}
