/*
 * Moves configuration register values between a list of SOneRegister entries, keyed by
 * register-number strings, and the wizard's form controls. GUI_ReadValues walks the list and fills
 * each entry's value from the matching control getter. LoadDefaultValues rebuilds the list from
 * scratch with per-type defaults, in an order the read path can consume directly. Both methods,
 * like the channel and function-mode checks, branch on the shared _mHzType string and on
 * characters of tmpVersion[1], so those fields must be set before any of them runs. CheckOnChannel
 * and SetGenericTextBoxField validate input and report failures through a message box, and the
 * setters push single values back into controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.RegistersManager;
namespace SOneCommissioning
{
    public partial class ConfigWizardSOne : Form
    {
        /// <summary>
        /// Fills the Val of every entry from the form, in list order, and returns 0 when every
        /// entry was handled. It returns -1 at the first register number it has no case for, or
        /// when the output power conflicts with the sub-band. Entries earlier in the list keep the
        /// values already written, so a failed call leaves the list partly updated. Entries are
        /// changed in place, and the list is never resized or reordered.
        /// </summary>
        private int GUI_ReadValues(ref List<SOneRegister> pConfigurations)
        {
            int nElements = pConfigurations.Count;
            // Holds the sub-band value read for register 206 so the later 202 check can use it. It
            // starts at "0", so if 202 comes before 206 in the list, or 206 is absent, the power
            // check compares against "0" and never rejects. The list built by LoadDefaultValues
            // puts 206 first.
            string lLocal = "0";

            for (int i = 0; i < nElements; i++)
            {
                // Register keys are compared as exact strings, so a key such as "0206" or " 206"
                // falls to the default branch and aborts the whole read.
                switch (pConfigurations[i].Reg)
                {
                    case "206":
                        pConfigurations[i].Val = GUI_GetFrequencySubBand();
                        // Taken from the value just stored, so the power check sees exactly what
                        // was written into this list rather than a second read of the control.
                        lLocal = pConfigurations[i].Val;
                        break;
                    case "201":
                        pConfigurations[i].Val = GUI_GetRadioBaudRate();
                        break;
                    case "200":
                        // Picks between the two channel getters with the same test
                        // LoadDefaultValues uses to swap 204 and 245 for 224: the _915 getter is
                        // used only when _mHzType is "GO" and tmpVersion[1][2] is '1'. For any
                        // other type the || short-circuits, so tmpVersion is indexed here only for
                        // "GO".
                        if (_mHzType != "GO" || tmpVersion[1][2] != '1')
                            pConfigurations[i].Val = GUI_GetChannel();
                        else
                            pConfigurations[i].Val = GUI_GetChannel_915();
                        break;
                    case "202":
                        // Output power is read into a local first so it can be checked against the
                        // sub-band before anything is stored. For example, sub-band "8" with power
                        // "6" or "7" shows the range message and returns -1 with this entry
                        // unchanged, while sub-band "8" with power "5", or sub-band "0" with power
                        // "7", passes and is stored.
                        string tmp = GUI_GetOutputPower();
                        if (lLocal == "8" && (tmp == "6" || tmp == "7"))
                        {
                            MessageBox.Show("Value out of Range", "Radio Output Power", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return -1;
                        }
                        else
                            pConfigurations[i].Val = tmp;
                        break;
                    case "204":
                        pConfigurations[i].Val = GUI_GetRadioCarrierLength();
                        break;
                    case "207":
                        pConfigurations[i].Val = GUI_GetSyncwordConf();
                        break;
                    case "209":
                        pConfigurations[i].Val = GUI_GetRadioWhiteningCharacter();
                        break;
                    case "210":
                        pConfigurations[i].Val = GUI_GetSerialSpeed();
                        break;
                    case "211":
                        pConfigurations[i].Val = GUI_GetNDataBits();
                        break;
                    case "212":
                        pConfigurations[i].Val = GUI_GetParity();
                        break;
                    case "213":
                        pConfigurations[i].Val = GUI_GetNumberOfStopBits();
                        break;
                    case "214":
                        pConfigurations[i].Val = GUI_GetSerialLinkTimeOut();
                        break;
                    case "216":
                        pConfigurations[i].Val = GUI_GetFlowControl();
                        break;
                    case "220":
                        pConfigurations[i].Val = GUI_GetFunctionMode();
                        break;
                    case "223":
                        pConfigurations[i].Val = GUI_GetNumberOfRetries();
                        break;
                    case "224":
                        pConfigurations[i].Val = GUI_GetSyncrMode();
                        break;
                    case "226":
                        pConfigurations[i].Val = GUI_GetLBT();
                        break;
                    case "227":
                        pConfigurations[i].Val = GUI_GetRandomWaitingTime();
                        break;
                    case "228":
                        pConfigurations[i].Val = GUI_GetHayesOTA();
                        break;
                    case "240":
                        pConfigurations[i].Val = GUI_GetTypeOfLowPower();
                        break;
                    case "243":
                        pConfigurations[i].Val = GUI_GetCyclicWakeupPeriod();
                        break;
                    case "245":
                        pConfigurations[i].Val = GUI_GetCyclicWakeupRxDuration();
                        break;
                    case "247":
                        pConfigurations[i].Val = GUI_GetCyclicWakeupRxTimeout();
                        break;
                    case "250":
                        pConfigurations[i].Val = GUI_GetNetworkId();
                        break;
                    case "252":
                        pConfigurations[i].Val = GUI_GetClientNumber();
                        break;
                    case "255":
                        pConfigurations[i].Val = GUI_GetNetworkOptions();
                        break;
                    case "256":
                        pConfigurations[i].Val = GUI_GetDefaultAddress();
                        break;
                    case "258":
                        pConfigurations[i].Val = GUI_GetDefaultTelemetryAddr();
                        break;
                    case "260":
                        pConfigurations[i].Val = GUI_GetTelemetry();
                        break;
                    case "261":
                        pConfigurations[i].Val = GUI_GetIO1Config();
                        break;
                    case "262":
                        pConfigurations[i].Val = GUI_GetIO2Config();
                        break;
                    case "263":
                        pConfigurations[i].Val = GUI_GetIO3Config();
                        break;
                    case "264":
                        pConfigurations[i].Val = GUI_GetIO4Config();
                        break;
                    case "265":
                        pConfigurations[i].Val = GUI_GetIO5Config();
                        break;
                    case "266":
                        pConfigurations[i].Val = GUI_GetIO6Config();
                        break;
                    case "267":
                        pConfigurations[i].Val = GUI_GetIO7Config();
                        break;
                    case "268":
                        pConfigurations[i].Val = GUI_GetIO8Config();
                        break;
                    case "269":
                        pConfigurations[i].Val = GUI_GetIO9Config();
                        break;
                    case "296":
                        pConfigurations[i].Val = GUI_GetAESKeyRead();
                        break;
                    case "280":
                        // Register 280 is refreshed only when the AES box is ticked. Otherwise the
                        // entry keeps the value it had on entry and the loop carries on, so this
                        // case never fails the call.
                        if (cbAES.Checked)
                            pConfigurations[i].Val = GUI_GetAESKey();
                        break;
                    // Registers 270 to 275 and 300 to 331 each map to their own getter.
                    // LoadDefaultValues adds them only for "GJ" with version character '0' or '2',
                    // so default lists for other types never reach these cases.
                    case "270":
                        pConfigurations[i].Val = GUI_GetSmRepNodeBranchID();
                        break;
                    case "271":
                        pConfigurations[i].Val = GUI_GetSmRepNodeNID();
                        break;
                    case "272":
                        pConfigurations[i].Val = GUI_GetSmRepNodeNMeno2ID();
                        break;
                    case "273":
                        pConfigurations[i].Val = GUI_GetSmRepNodeNMeno1ID();
                        break;
                    case "274":
                        pConfigurations[i].Val = GUI_GetSmRepNodeNPiu1ID();
                        break;
                    case "275":
                        pConfigurations[i].Val = GUI_GetSmRepNodeNPiu2ID();
                        break;
                    case "300":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr0();
                        break;
                    case "301":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr1();
                        break;
                    case "302":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr2();
                        break;
                    case "303":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr3();
                        break;
                    case "304":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr4();
                        break;
                    case "305":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr5();
                        break;
                    case "306":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr6();
                        break;
                    case "307":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr7();
                        break;
                    case "308":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr8();
                        break;
                    case "309":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr9();
                        break;
                    case "310":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr10();
                        break;
                    case "311":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr11();
                        break;
                    case "312":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr12();
                        break;
                    case "313":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr13();
                        break;
                    case "314":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr14();
                        break;
                    case "315":
                        pConfigurations[i].Val = GUI_GetSmRepCoordChNPiu1IDBr15();
                        break;
                    case "316":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr0();
                        break;
                    case "317":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr1();
                        break;
                    case "318":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr2();
                        break;
                    case "319":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr3();
                        break;
                    case "320":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr4();
                        break;
                    case "321":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr5();
                        break;
                    case "322":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr6();
                        break;
                    case "323":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr7();
                        break;
                    case "324":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr8();
                        break;
                    case "325":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr9();
                        break;
                    case "326":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr10();
                        break;
                    case "327":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr11();
                        break;
                    case "328":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr12();
                        break;
                    case "329":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr13();
                        break;
                    case "330":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr14();
                        break;
                    case "331":
                        pConfigurations[i].Val = GUI_GetSmRepCoordNodeNPiu2IDBr15();
                        break;
                    default:
                        // Any register without a case stops the loop at once with -1, so callers
                        // must pass only the keys listed above. An empty list skips the loop and
                        // returns 0.
                        return -1;
                }
            }
            // Reached only when every entry matched a case and the power check passed.
            return 0;
        }
        /// <summary>
        /// Replaces the list contents with the default register set for the current _mHzType and
        /// tmpVersion, adding 206 before 202 as GUI_ReadValues needs. The caller keeps the same
        /// list object, cleared and refilled, and the set of registers varies by type. Every call
        /// also sets bIsDefault to true.
        /// </summary>
        private void LoadDefaultValues(ref List<SOneRegister> pConfigurations)
        {

            // Clearing first means repeated calls never leave duplicates, or registers left over
            // from a previous type, in the list.
            pConfigurations.Clear();

            // For "GJ" the sub-band default depends on tmpVersion[1][2]: '0' or '2' gives "6" and
            // any other character gives "0". Every other type gets "0". Whenever this character is
            // read, tmpVersion[1] must hold at least three characters, or indexing throws.
            if (_mHzType == "GJ")
            {
                if (tmpVersion[1][2] == '0' || tmpVersion[1][2] == '2')
                    pConfigurations.Add(new SOneRegister("206", "6")); // default G GuardBand
                else
                    pConfigurations.Add(new SOneRegister("206", "0")); // default B
            }
            else
                pConfigurations.Add(new SOneRegister("206", "0")); // default B

            pConfigurations.Add(new SOneRegister("201", "3")); // default 48 kbps

            // Power default by type: "GC", or "GP" whose tmpVersion[1] starts with 'S','0','3',
            // gets "7"; "GD" gets "5"; "GJ" and "GO" get "12". Any other type, including "GP" with
            // a different version string, gets no 202 entry, so GUI_ReadValues reads no power
            // value for it.
            if (_mHzType == "GC" || (_mHzType == "GP" && tmpVersion[1][0] == 'S' && tmpVersion[1][1] == '0' && tmpVersion[1][2] == '3'))
                pConfigurations.Add(new SOneRegister("202", "7")); // default 15mW
            else if (_mHzType == "GD")
                pConfigurations.Add(new SOneRegister("202", "5")); // default 3mW
            else if (_mHzType == "GJ" || _mHzType == "GO")
                pConfigurations.Add(new SOneRegister("202", "12")); // default siginal improve

            // Register 200 is added for every type. GUI_ReadValues later chooses which channel
            // getter fills it.
            pConfigurations.Add(new SOneRegister("200", "0")); // default 0

            // Registers 204 and 245 are left out, and 224 is added instead, exactly when _mHzType
            // is "GO" and tmpVersion[1][2] is '1'. The three guards are complementary, so each
            // list holds either 204 and 245 or 224, never both.
            if (_mHzType != "GO" || tmpVersion[1][2] != '1')
                pConfigurations.Add(new SOneRegister("204", "8")); // default long carrier

            pConfigurations.Add(new SOneRegister("207", "0")); // default 30449

            pConfigurations.Add(new SOneRegister("209", "0")); // default non-whitening

            pConfigurations.Add(new SOneRegister("210", "5")); // default 38400

            pConfigurations.Add(new SOneRegister("211", "8")); // default 8 bits

            pConfigurations.Add(new SOneRegister("212", "1")); // default even

            pConfigurations.Add(new SOneRegister("213", "1")); // default 2

            pConfigurations.Add(new SOneRegister("214", "5")); // default 5

            pConfigurations.Add(new SOneRegister("216", "2")); // default fow control disable

            pConfigurations.Add(new SOneRegister("220", "1")); // default network mode

            pConfigurations.Add(new SOneRegister("223", "2")); // default 2 retries

            // Same test as the 204 and 245 guards, inverted, so 224 appears only in lists that
            // lack those two.
            if (_mHzType == "GO" && tmpVersion[1][2] == '1')
                pConfigurations.Add(new SOneRegister("224", "0")); // default normal syncope

            pConfigurations.Add(new SOneRegister("226", "0")); // default non-lbt

            pConfigurations.Add(new SOneRegister("227", "0")); // default 0 random waiting time

            pConfigurations.Add(new SOneRegister("228", "255")); // default hayes OTA on

            pConfigurations.Add(new SOneRegister("240", "0")); // default deep sleep

            pConfigurations.Add(new SOneRegister("243", "1000")); // default 1000 ms

            // Omitted under the same condition as 204 above.
            if (_mHzType != "GO" || tmpVersion[1][2] != '1')
                pConfigurations.Add(new SOneRegister("245", "10")); // default 10 ms

            pConfigurations.Add(new SOneRegister("247", "100")); // default 100 ms

            pConfigurations.Add(new SOneRegister("250", "0")); // default network ID

            pConfigurations.Add(new SOneRegister("252", "1")); // default Access Point

            pConfigurations.Add(new SOneRegister("255", "1")); // default promiscuous

            pConfigurations.Add(new SOneRegister("256", "0")); // default local address

            // The telemetry and I/O registers 258 to 269 are skipped only for "GJ" with
            // tmpVersion[1][2] equal to '2'. Every other combination gets all eleven, each with
            // value "0".
            if (_mHzType != "GJ" || tmpVersion[1][2] != '2') // vedi AT-1136
            {
                pConfigurations.Add(new SOneRegister("258", "0")); // default remote telemetry address

                pConfigurations.Add(new SOneRegister("260", "0")); // default telemetry disable

                pConfigurations.Add(new SOneRegister("261", "0")); // default io1 disable

                pConfigurations.Add(new SOneRegister("262", "0")); // default io2 disable

                pConfigurations.Add(new SOneRegister("263", "0")); // default io3 disable

                pConfigurations.Add(new SOneRegister("264", "0")); // default io4 disable

                pConfigurations.Add(new SOneRegister("265", "0")); // default io5 disable

                pConfigurations.Add(new SOneRegister("266", "0")); // default io6 disable

                pConfigurations.Add(new SOneRegister("267", "0")); // default io7 disable

                pConfigurations.Add(new SOneRegister("268", "0")); // default io8 disable

                pConfigurations.Add(new SOneRegister("269", "0")); // default io9 disable
                
            }

            // Register 296 is added for every type. Register 280, which GUI_ReadValues handles, is
            // never part of the default list.
            pConfigurations.Add(new SOneRegister("296", "0")); // default access AES key default

            // default smart repeater enabled
            bIsDefault = true;
            // Adds 6 node registers (270 to 275) and 32 channel registers (300 to 331) only for
            // "GJ" with tmpVersion[1][2] of '0' or '2', the same test that picks the "6" sub-band
            // default above. Register 271 defaults to "1", 273 to "255", and all the others to
            // "0".
            if (_mHzType == "GJ")
            {
                if (tmpVersion[1][2] == '0' || tmpVersion[1][2] == '2')
                {
                    pConfigurations.Add(new SOneRegister("270", "0")); // default smart repeater branch ID
                    pConfigurations.Add(new SOneRegister("271", "1")); // default smart repeater N ID
                    pConfigurations.Add(new SOneRegister("272", "0")); // default smart repeater N-1 ID
                    pConfigurations.Add(new SOneRegister("273", "255")); // default smart repeater N-2 ID
                    pConfigurations.Add(new SOneRegister("274", "0")); // default smart repeater N+1
                    pConfigurations.Add(new SOneRegister("275", "0")); // default smart repeater N+2

                    pConfigurations.Add(new SOneRegister("300", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("301", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("302", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("303", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("304", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("305", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("306", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("307", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("308", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("309", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("310", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("311", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("312", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("313", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("314", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("315", "0")); // default smart repeater channel N+1
                    pConfigurations.Add(new SOneRegister("316", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("317", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("318", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("319", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("320", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("321", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("322", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("323", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("324", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("325", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("326", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("327", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("328", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("329", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("330", "0")); // default smart repeater N+2 N+1
                    pConfigurations.Add(new SOneRegister("331", "0")); // default smart repeater N+2 N+1
                }
            }
        }

        /// <summary>
        /// Copies pVal into pBox only when its base-10 value is at most 65535. Larger values show a
        /// range message titled with pField and leave the box unchanged; for example "70000" is
        /// rejected while "65535" is written. Text that is not a base-10 integer makes
        /// Convert.ToInt32 throw before any message is shown.
        /// </summary>
        private void SetGenericTextBoxField(TextBox pBox, string pVal, string pField)
        {
            if (Convert.ToInt32(pVal, 10) > 65535)
            {
                MessageBox.Show("Value out of Range", pField, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            pBox.Text = pVal; 
        }


        /// <summary>
        /// Selects the function-mode radio button for a value of the kind GUI_ReadValues stores
        /// under register 220. "1" and "9" are accepted for every type. "10" and "11" are accepted
        /// only for "GJ", or for "GP" whose tmpVersion[1] begins 'S','0','3', and "23" only for
        /// that "GP" case. Any other value, or a value not allowed for the type, shows a range
        /// message and leaves the current selection as it is.
        /// </summary>
        private void GUI_SetFunctionMode(string pVal)
        {
            switch (pVal)
            {

                case "1":
                    rbTransp.Checked = true;
                    break;
                case "9":
                    rbAddresSecTel.Checked = true;
                    break;
                case "10":
                    if (_mHzType == "GJ" || (_mHzType == "GP" && tmpVersion[1][0] == 'S' && tmpVersion[1][1] == '0' &&
                        tmpVersion[1][2] == '3'))
                    {
                        rbSmReapCoord.Checked = true;
                    }
                    else
                    {
                        MessageBox.Show("Value out of Range", "Function Mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                case "11":
                    if (_mHzType == "GJ" || (_mHzType == "GP" && tmpVersion[1][0] == 'S' && tmpVersion[1][1] == '0' &&
                        tmpVersion[1][2] == '3'))
                    {
                        rbSmReapNode.Checked = true;
                    }
                    else
                    {
                        MessageBox.Show("Value out of Range", "Function Mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                case "23":
                    // Unlike "10" and "11", "GJ" alone does not qualify here; only the "GP"
                    // version test does.
                    if(_mHzType=="GP" && tmpVersion[1][0] == 'S' && tmpVersion[1][1] == '0' && tmpVersion[1][2] == '3')
                    {
                        rbSigFox.Checked = true;
                    }
                    else
                    {
                        MessageBox.Show("Value out of Range", "Function Mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Function Mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
            }
        }

        /// <summary>
        /// Checks a channel string against the limit for the current type, band button and
        /// data-rate button. It shows a message and returns -1 when the channel is out of range,
        /// and returns 0 otherwise. Limits are inclusive and start at 0, and bands are tested
        /// before rates, so the first checked band button in this order decides. A combination with
        /// no branch below leaves the result at 0. val must be a base-10 integer string, or
        /// Convert.ToInt32 throws.
        /// </summary>
        private int CheckOnChannel(string val)
        {
            int res = 0;
            // This branch, taken for "GC" and for "GP" with tmpVersion[1] starting 'S','0','3',
            // holds the widest table. For example, band b with rb192Kb allows 0 to 19, so "19"
            // returns 0 and "20" returns -1. Band b with rb384Kb allows 0 to 9.
            if (_mHzType == "GC" || (_mHzType == "GP" && tmpVersion[1][0] == 'S' && tmpVersion[1][1] == '0' &&
                        tmpVersion[1][2] == '3')) // GC (SOne - Gigas)
            {
                if (rbBandg.Checked) // b
                {
                    if (rb48Kb.Checked || rb96Kb.Checked)
                    {
                        if (!(Convert.ToInt32(val, 10) <= 59 && Convert.ToInt32(val, 10) >= 0))
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb192Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 19 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb384Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 9 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }

                    }
                    else if (rb1152and576Kb.Checked)
                    {
                        // In band b, rb1152and576Kb is refused whatever the channel, with a "Value
                        // Not Available" message instead of the range message.
                        MessageBox.Show("Value Not Available", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        res = -1;
                    }
                }
                else if (rbBandg1f.Checked) // 1f
                {
                    // In the 1f band each step up in rate narrows the range: 0 to 11 for rb48Kb
                    // and rb96Kb, then 0 to 5, then 0 to 2. rb1152and576Kb allows only channel 0.
                    if (rb48Kb.Checked || rb96Kb.Checked)
                    {
                        if (!(Convert.ToInt32(val, 10) <= 11 && Convert.ToInt32(val, 10) >= 0))
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb192Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 5 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb384Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 2 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }

                    }
                    else if (rb1152and576Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) != 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                }
                else if (rbBandg2.Checked)
                {
                    // rbBandg2 follows the same pattern with tighter limits: 0 to 9, then 0 to 4,
                    // then 0 to 1, and only channel 0 at rb1152and576Kb.
                    if (rb48Kb.Checked || rb96Kb.Checked)
                    {
                        if (!(Convert.ToInt32(val, 10) <= 9 && Convert.ToInt32(val, 10) >= 0))
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb192Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 4 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb384Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 1 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }

                    }
                    else if (rb1152and576Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) != 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                }
                else if (rbBandg3.Checked)
                {
                    // rbBandg3 accepts only channel 0 at the four lower rates and refuses
                    // rb1152and576Kb outright.
                    if (rb48Kb.Checked || rb96Kb.Checked || rb192Kb.Checked || rb384Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) != 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb1152and576Kb.Checked)
                    {
                        MessageBox.Show("Value Not Available", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        res = -1;
                    }
                }
                else if (rbBandg4.Checked)
                {
                    // rbBandg4 allows 0 to 5, then 0 to 2, then 0 to 1, and refuses rb1152and576Kb
                    // whatever the channel.
                    if (rb48Kb.Checked || rb96Kb.Checked)
                    {
                        if (!(Convert.ToInt32(val, 10) <= 5 && Convert.ToInt32(val, 10) >= 0))
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb192Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 2 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }
                    }
                    else if (rb384Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 1 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            res = -1;
                        }

                    }
                    else if (rb1152and576Kb.Checked)
                    {
                        MessageBox.Show("Value Not Available", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        res = -1;
                    }
                }
            }
            else if (_mHzType == "GD") // GD (SOne-Compact 950MHz)
            {
                // "GD" checks only the rate, with no band test. rb96Kb or rb384Kb allows 0 to 7
                // and rb1152and576Kb allows 0 to 3; other rate buttons leave the result at 0.
                if (rb96Kb.Checked || rb384Kb.Checked)
                {
                    if (Convert.ToInt32(val, 10) > 7 || Convert.ToInt32(val, 10) < 0)
                    {
                        MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        res = -1;
                    }
                }
                else if (rb1152and576Kb.Checked)
                {
                    if (Convert.ToInt32(val, 10) > 3 || Convert.ToInt32(val, 10) < 0)
                    {
                        MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        res = -1;
                    }
                }
            }
            else if (_mHzType == "GJ") // SOne-Compact 868 MHz & 915 MHz
            {
                // For "GJ", rbBandg3 allows 0 to 10 at rb48Kb and only 0 at the other rates, while
                // rbBand866 allows 0 to 9 at the four lower rates. The combined band-and-rate test
                // comes first so that rb48Kb in rbBandg3 never falls into the channel-0-only
                // branch.
                if (rbBandg3.Checked && rb48Kb.Checked)
                {
                    if (Convert.ToInt32(val, 10) > 10 || Convert.ToInt32(val, 10) < 0)
                    {
                        MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        res = -1;
                    }
                }
                else if (rbBandg3.Checked)
                {
                    if (rb96Kb.Checked || rb192Kb.Checked || rb384Kb.Checked || rb1152and576Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) != 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                            res = -1;
                        }
                    }
                }
                else if(rbBand866.Checked)
                {
                    if (rb48Kb.Checked || rb96Kb.Checked || rb192Kb.Checked || rb384Kb.Checked)
                    {
                        if (Convert.ToInt32(val, 10) > 9 || Convert.ToInt32(val, 10) < 0)
                        {
                            MessageBox.Show("Value out of Range", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                            res = -1;
                        }
                    }
                }
            }
            else
            {
                // Any other _mHzType, including "GO" and "GP" without the 'S','0','3' version, is
                // reported as a platform error and rejected.
                MessageBox.Show("Error Platform", "Channel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                res = -1;
            }
            return res;
        }

        /// <summary>
        /// Writes pVal into the text box as is; no range check happens here.
        /// </summary>
        private void GUI_SetChannel(string pVal) 
        {
            tbChannel.Text = pVal;
        }

        /// <summary>
        /// Parses pVal as a base-10 integer before assigning it to numChannelTable.Value, so
        /// non-numeric text throws in Convert.ToInt32. The matching getter, GUI_GetChannel_915, is
        /// what GUI_ReadValues uses for register 200 when _mHzType is "GO" and tmpVersion[1][2] is
        /// '1'.
        /// </summary>
        private void GUI_SetChannel_915(string pVal)
        {
            numChannelTable.Value = Convert.ToInt32(pVal, 10);
        }
    }
}
