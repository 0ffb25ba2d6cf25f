/*
 * Builds the default register list for a mesh module and loads register values, given as decimal
 * strings, into the wizard's form controls. LoadDefaultValues refills a list of MeshRegister
 * number/value pairs supplied by the caller. The platform code in _strPlatfVer and the firmware
 * version in strVersion decide which registers it includes. Each GUI_Set method takes one register
 * value and does one of two things: it maps a fixed code to a radio button, check box or combo box
 * item, or it checks the number against the minimum and maximum that _rifxRanges gives for that
 * register. Rejected values raise an error box; most numeric fields then fall back to the
 * _rifxRanges default, while coded fields keep their previous state.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Common.RegistersManager;

namespace MeshCommissioning
{
    public partial class ConfigWizardMeshLite : Form
    {
        #region Functions

        /// <summary>
        /// Clears pConfigurations, then appends register number/value pairs in ascending register
        /// order. Some entries depend on state. Register 202 is added only for DV, GC, GD and GJ,
        /// with a value per platform group. Registers 307, 309, 317 and 318 are added only for GC,
        /// GD and GJ. Registers 303 and 348 are added only when the firmware version is above 3.15.
        /// Any other platform code gets none of the platform-dependent entries.
        /// </summary>
        private void LoadDefaultValues(ref List<MeshRegister> pConfigurations)
        {
            // The list is only ever grown with Add, so without this clear a second call would
            // append a second copy of every register.
            pConfigurations.Clear();
            if (_strPlatfVer == "DV")
            {
                pConfigurations.Add(new MeshRegister("202", "2"));
            }
            else if (_strPlatfVer == "GC" || _strPlatfVer == "GD")
            {
                pConfigurations.Add(new MeshRegister("202", "6"));
            }
            else if (_strPlatfVer == "GJ")
            {
                pConfigurations.Add(new MeshRegister("202", "1"));
            }

            // Serial protocol
            pConfigurations.Add(new MeshRegister("214", "5"));

            pConfigurations.Add(new MeshRegister("300", "0"));

            pConfigurations.Add(new MeshRegister("301", "0"));

            // Parse the two version numbers of the firmware
            string strMajor;
            string strMinor;
            int iMajor;
            int iMinor;

            // strVersion is read as two 2-digit fields at offsets 0 and 3, so it needs at least 5
            // characters with digits in those places. For example, "03.16" gives iMajor 3 and
            // iMinor 16. A shorter string makes Substring throw, and non-digits make
            // Convert.ToInt32 throw FormatException.
            strMajor = strVersion.Substring(0,2);
            strMinor = strVersion.Substring(3,2);
            // The parse happens after 202, 214, 300 and 301 are already added, so a bad version
            // string throws while the list holds only those first entries.
            iMajor = System.Convert.ToInt32(strMajor);
            iMinor = System.Convert.ToInt32(strMinor);

            // Register only present from version 3.16 on
            if (iMajor > 3 || (iMajor == 3 && iMinor > 15))
            {
                // The test accepts any major above 3, or major 3 with a minor of 16 or more. For
                // example, "03.15" leaves 303 out, while "03.16" and "04.00" add it. The same test
                // guards 348 at the end.
                pConfigurations.Add(new MeshRegister("303", "0"));
            }

            // Failed beacons
            pConfigurations.Add(new MeshRegister("304", "2"));

            pConfigurations.Add(new MeshRegister("305", "0"));

            pConfigurations.Add(new MeshRegister("306", "0"));

            if (_strPlatfVer == "GC" || _strPlatfVer == "GD" || _strPlatfVer == "GJ")
            {
                // DV and any unrecognised platform code get neither 307 nor 309, nor 317 and 318
                // below.
                pConfigurations.Add(new MeshRegister("307", "2"));

                pConfigurations.Add(new MeshRegister("309", "0"));
            }

            // Network Id
            pConfigurations.Add(new MeshRegister("310", "48"));

            // Client Id LSB
            pConfigurations.Add(new MeshRegister("311", "48"));

            // Client Id MSB
            pConfigurations.Add(new MeshRegister("312", "48"));

            // Parent Id LSB
            pConfigurations.Add(new MeshRegister("313", "255"));

            // Parent Id MSB
            pConfigurations.Add(new MeshRegister("314", "255"));

            // Default Recipient LSB
            pConfigurations.Add(new MeshRegister("315", "48"));

            // Default Recipient MSB
            pConfigurations.Add(new MeshRegister("316", "48"));

            if (_strPlatfVer == "GC" || _strPlatfVer == "GD" || _strPlatfVer == "GJ")
            {
                // These two use the same GC, GD and GJ test as 307 and 309 above.
                pConfigurations.Add(new MeshRegister("317", "0"));

                pConfigurations.Add(new MeshRegister("318", "0"));
            }

            // Network period
            pConfigurations.Add(new MeshRegister("320", "136"));
            // Registers 320, 321 and 322 are the low, middle and high bytes of one period, the
            // same order GUI_SetNetPeriodLsb uses when packing them. Packed that way, 136, 19 and
            // 0 give 136 + 19*256 = 5000.
            pConfigurations.Add(new MeshRegister("321", "19"));
            pConfigurations.Add(new MeshRegister("322", "0"));

            pConfigurations.Add(new MeshRegister("323", "4"));

            pConfigurations.Add(new MeshRegister("324", "1"));

            // Router position
            pConfigurations.Add(new MeshRegister("325", "0"));

            pConfigurations.Add(new MeshRegister("330", "0"));

            pConfigurations.Add(new MeshRegister("332", "1"));

            pConfigurations.Add(new MeshRegister("333", "0"));

            pConfigurations.Add(new MeshRegister("340", "0"));

            pConfigurations.Add(new MeshRegister("341", "1"));

            pConfigurations.Add(new MeshRegister("345", "0"));

            pConfigurations.Add(new MeshRegister("346", "0"));

            pConfigurations.Add(new MeshRegister("347", "0"));

            // Register only present from version 3.16 on
            if (iMajor > 3 || (iMajor == 3 && iMinor > 15))
            {
                // This entry is appended last, so the list stays in ascending register order
                // whether or not the version test passes.
                pConfigurations.Add(new MeshRegister("348", "0"));
            }
        }

        /// <summary>
        /// Codes 0, 1 and 2 check the end point, router and coordinator buttons. Which of these is
        /// checked later decides whether GUI_SetClientIdLsb and GUI_SetClientIdMsb refuse 255, so
        /// this setter needs to run before those two.
        /// </summary>
        private void GUI_SetModuleType(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    this.rbEndPoint.Checked = true;
                    break;
                case "1":
                    this.rbRouter.Checked = true;
                    break;
                case "2":
                    this.rbCoord.Checked = true;
                    break;
                default:
                    // For any other code no button is changed, so the module type checked before
                    // stays checked.
                    MessageBox.Show("Value out of Range", "Module Type", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// The register value is used directly as the combo box index, so the items in cbRadioBand
        /// must be in register code order. With bOldRadioBand set, only codes 0 to 2 are accepted
        /// on every platform. Otherwise the range depends on the platform: 0 to 12 on GC, 0 to 7 on
        /// GD and 0 to 22 on GJ.
        /// </summary>
        private void GUI_SetRadioBand(string pVal)
        {
            // This flag is tested before the platform, so with it set even a GJ module rejects
            // "3".
            if (bOldRadioBand == true)
            {
                switch (pVal)
                {
                    case "0":
                        this.cbRadioBand.SelectedIndex = 0;
                        break;
                    case "1":
                        this.cbRadioBand.SelectedIndex = 1;
                        break;
                    case "2":
                        this.cbRadioBand.SelectedIndex = 2;
                        break;
                    default:
                        MessageBox.Show("Value out of Range", "Radio Band", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                if (_strPlatfVer == "GC")
                {
                    // Codes are matched as exact strings, so "05" or " 5" fall to the default
                    // branch even though they would parse to an accepted number.
                    switch (pVal)
                    {
                        case "0":
                            this.cbRadioBand.SelectedIndex = 0;
                            break;
                        case "1":
                            this.cbRadioBand.SelectedIndex = 1;
                            break;
                        case "2":
                            this.cbRadioBand.SelectedIndex = 2;
                            break;
                        case "3":
                            this.cbRadioBand.SelectedIndex = 3;
                            break;
                        case "4":
                            this.cbRadioBand.SelectedIndex = 4;
                            break;
                        case "5":
                            this.cbRadioBand.SelectedIndex = 5;
                            break;
                        case "6":
                            this.cbRadioBand.SelectedIndex = 6;
                            break;
                        case "7":
                            this.cbRadioBand.SelectedIndex = 7;
                            break;
                        case "8":
                            this.cbRadioBand.SelectedIndex = 8;
                            break;
                        case "9":
                            this.cbRadioBand.SelectedIndex = 9;
                            break;
                        case "10":
                            this.cbRadioBand.SelectedIndex = 10;
                            break;
                        case "11":
                            this.cbRadioBand.SelectedIndex = 11;
                            break;
                        case "12":
                            this.cbRadioBand.SelectedIndex = 12;
                            break;
                        default:
                            MessageBox.Show("Value out of Range", "Radio Band", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                else if (_strPlatfVer == "GD")
                {
                    switch (pVal)
                    {
                        case "0":
                            this.cbRadioBand.SelectedIndex = 0;
                            break;
                        case "1":
                            this.cbRadioBand.SelectedIndex = 1;
                            break;
                        case "2":
                            this.cbRadioBand.SelectedIndex = 2;
                            break;
                        case "3":
                            this.cbRadioBand.SelectedIndex = 3;
                            break;
                        case "4":
                            this.cbRadioBand.SelectedIndex = 4;
                            break;
                        case "5":
                            this.cbRadioBand.SelectedIndex = 5;
                            break;
                        case "6":
                            this.cbRadioBand.SelectedIndex = 6;
                            break;
                        case "7":
                            this.cbRadioBand.SelectedIndex = 7;
                            break;
                        default:
                            MessageBox.Show("Value out of Range", "Radio Band", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                else if (_strPlatfVer == "GJ")
                {
                    switch (pVal)
                    {
                        case "0":
                            this.cbRadioBand.SelectedIndex = 0;
                            break;
                        case "1":
                            this.cbRadioBand.SelectedIndex = 1;
                            break;
                        case "2":
                            this.cbRadioBand.SelectedIndex = 2;
                            break;
                        case "3":
                            this.cbRadioBand.SelectedIndex = 3;
                            break;
                        case "4":
                            this.cbRadioBand.SelectedIndex = 4;
                            break;
                        case "5":
                            this.cbRadioBand.SelectedIndex = 5;
                            break;
                        case "6":
                            this.cbRadioBand.SelectedIndex = 6;
                            break;
                        case "7":
                            this.cbRadioBand.SelectedIndex = 7;
                            break;
                        case "8":
                            this.cbRadioBand.SelectedIndex = 8;
                            break;
                        case "9":
                            this.cbRadioBand.SelectedIndex = 9;
                            break;
                        case "10":
                            this.cbRadioBand.SelectedIndex = 10;
                            break;
                        case "11":
                            this.cbRadioBand.SelectedIndex = 11;
                            break;
                        case "12":
                            this.cbRadioBand.SelectedIndex = 12;
                            break;
                        case "13":
                            this.cbRadioBand.SelectedIndex = 13;
                            break;
                        case "14":
                            this.cbRadioBand.SelectedIndex = 14;
                            break;
                        case "15":
                            this.cbRadioBand.SelectedIndex = 15;
                            break;
                        case "16":
                            this.cbRadioBand.SelectedIndex = 16;
                            break;
                        case "17":
                            this.cbRadioBand.SelectedIndex = 17;
                            break;
                        case "18":
                            this.cbRadioBand.SelectedIndex = 18;
                            break;
                        case "19":
                            this.cbRadioBand.SelectedIndex = 19;
                            break;
                        case "20":
                            this.cbRadioBand.SelectedIndex = 20;
                            break;
                        case "21":
                            this.cbRadioBand.SelectedIndex = 21;
                            break;
                        case "22":
                            this.cbRadioBand.SelectedIndex = 22;
                            break;
                        default:
                            MessageBox.Show("Value out of Range", "Radio Band", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                else
                {
                    // With bOldRadioBand false, DV or any platform other than GC, GD and GJ has no
                    // band list, so every value ends up in this error box.
                    MessageBox.Show("Error", "Radio Band", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Code 0 checks the normal strategy button and 1 the fast one; any other code only raises
        /// the error box and changes neither button.
        /// </summary>
        private void GUI_SetAssRefrTime(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    this.rbNormAssRefrStrat.Checked = true;
                    break;
                case "1":
                    this.rbFastAssRefrStrat.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Association refresh time", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// The value 255 is tested first, as a string, and checks rbStuff without touching
        /// tbTimeout. Any other value is parsed in base 10 and compared inclusively with register
        /// 214's range from _rifxRanges. If it is in range, timeout mode is selected and the number
        /// is shown. If not, timeout mode is still selected, but with the register default.
        /// Non-numeric text makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private void GUI_SetSerialProtocol(string pVal)
        {
            if (pVal == "255")
            {
                rbStuff.Checked = true;
            }
            else if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(214)) &&
                     (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(214)))
            {
                rbTimeout.Checked = true;
                tbTimeout.Text = pVal;
            }
            else
            {
                MessageBox.Show("Value out of Range", "Serial Protocol", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Reassigning pVal only changes the local copy; the caller's string is unaffected.
                pVal = _rifxRanges.FindDefaultFromRegister(214).ToString();
                rbTimeout.Checked = true;
                tbTimeout.Text = pVal;
            }
        }

        /// <summary>
        /// DV uses cbRadioPwTinyL with three codes. GJ and every other platform share
        /// cbRadioPwNEX0, with six codes on GJ and eight elsewhere. Items are located by their
        /// label text, not by position, so each label must match one of these strings as a whole.
        /// FindStringExact returns -1 when nothing matches, and setting SelectedIndex to -1 clears
        /// the selection instead of throwing.
        /// </summary>
        private void GUI_SetRadioPower(string pVal)
        {
            if (_strPlatfVer == "DV")
            {
                switch (pVal)
                {
                    case "0":
                        this.cbRadioPwTinyL.SelectedIndex = cbRadioPwTinyL.FindStringExact("25mW");
                        break;
                    case "1":
                        this.cbRadioPwTinyL.SelectedIndex = cbRadioPwTinyL.FindStringExact("100mW");
                        break;
                    case "2":
                        this.cbRadioPwTinyL.SelectedIndex = cbRadioPwTinyL.FindStringExact("500mW");
                        break;
                    default:
                        MessageBox.Show("Value out of Range", "Radio Power", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else if (_strPlatfVer == "GJ")
            {
                switch (pVal)
                {
                    case "0":
                        // On GJ, codes 0, 1 and 2 name the same labels that codes 5, 6 and 7 name
                        // in the last branch. The same combo box item therefore stands for
                        // different register codes depending on the platform.
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+7dBm/5mW");
                        break;
                    case "1":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+10dBm/10mW");
                        break;
                    case "2":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+14dBm/25mW");
                        break;
                    case "3":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+20dBm/100mW");
                        break;
                    case "4":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+24dBm/250mW");
                        break;
                    case "5":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+27dBm/500mW");
                        break;
                    default:
                        MessageBox.Show("Value out of Range", "Radio Power", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                // This branch serves GC, GD and any unrecognised platform code alike.
                switch (pVal)
                {
                    case "0":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("-8dBm/0.16mW");
                        break;
                    case "1":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("-5dBm/0.32mW");
                        break;
                    case "2":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("-2dBm//0.64mW");
                        break;
                    case "3":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+1dBm/1.25mW");
                        break;
                    case "4":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+4dBm/2.5mW");
                        break;
                    case "5":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+7dBm/5mW");
                        break;
                    case "6":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+10dBm/10mW");
                        break;
                    case "7":
                        this.cbRadioPwNEX0.SelectedIndex = cbRadioPwNEX0.FindStringExact("+14dBm/25mW");
                        break;
                    default:
                        MessageBox.Show("Value out of Range", "Radio Power", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
        }

        /// <summary>
        /// Codes 0, 1 and 2 select 18, 12 and 6 frames, so a larger code means fewer frames.
        /// </summary>
        private void GUI_SetPayload(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    this.rb18frames.Checked = true;
                    break;
                case "1":
                    this.rb12frames.Checked = true;
                    break;
                case "2":
                    this.rb6frames.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Payload", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Code 0 checks rbHalf and 1 checks rbFull; other codes leave both buttons as they were.
        /// </summary>
        private void GUI_SetFlowControl(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    this.rbHalf.Checked = true;
                    break;
                case "1":
                    this.rbFull.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "FlowControl", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Code 0 checks the disable button and 1 the enable button; anything else only shows the
        /// error.
        /// </summary>
        private void GUI_SetAcknowledge(string pVal)
        {
           switch (pVal)
            {
                case "0":
                    this.rbAckDis.Checked = true;
                    break;
                case "1":
                    this.rbAckEn.Checked = true;
                    break;
                default:
                     MessageBox.Show("Value out of Range", "Acknowledge", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Code 0 selects automatic and 1 manual; other codes leave the selection as it was.
        /// </summary>
        private void GUI_SetMode(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    this.rbAuto.Checked = true;
                    break;
                case "1":
                    this.rbManual.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Code 0 checks rbDeep and 1 checks rbHigh; any other code changes neither button.
        /// </summary>
        private void GUI_SetCriteria(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    this.rbDeep.Checked = true;
                    break;
                case "1":
                    this.rbHigh.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Criteria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// This mapping runs the opposite way from the other check boxes here: code 0 checks
        /// cbOTAConfig and 1 clears it. Writing the box back as a register value needs the same
        /// inversion.
        /// </summary>
        private void GUI_SetOTAConfig(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    cbOTAConfig.Checked = true;
                    break;
                case "1":
                    cbOTAConfig.Checked = false;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "OTA Config", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// The value is parsed in base 10, once for each bound, and compared inclusively with
        /// register 304's minimum and maximum. Out of range, the text box gets the _rifxRanges
        /// default for 304.
        /// </summary>
        private void GUI_SetFailedBeacon(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(304)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(304)))
            {
                tbBeacFail.Text = pVal;
            }
            else
            {
                MessageBox.Show("Value out of Range", "Failed Beacon", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbBeacFail.Text = _rifxRanges.FindDefaultFromRegister(304).ToString();
            }
        }

        /// <summary>
        /// Codes 0 to 3 check the buttons in order from worst to best.
        /// </summary>
        private void GUI_SetRSSI(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    this.rbWorst.Checked = true;
                    break;
                case "1":
                    this.rbBad.Checked = true;
                    break;
                case "2":
                    this.rbGood.Checked = true;
                    break;
                case "3":
                    this.rbBest.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "RSSI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Only codes 3 to 7 are valid; 0, 1 and 2 fall to the error box. Each step up in code
        /// checks the next button, from rb63ms to rb1000ms.
        /// </summary>
        private void GUI_SetBaseTime(string pVal)
        {
            switch (pVal)
            {
                case "3":
                    this.rb63ms.Checked = true;
                    break;
                case "4":
                    this.rb125ms.Checked = true;
                    break;
                case "5":
                    this.rb250ms.Checked = true;
                    break;
                case "6":
                    this.rb500ms.Checked = true;
                    break;
                case "7":
                    this.rb1000ms.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Base Time", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Same pattern as the failed beacon setter, but bounded by register 325 and written to
        /// tbPosition.
        /// </summary>
        private void GUI_SetRouterPosition(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(325)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(325)))
            {
                tbPosition.Text = pVal;
            }
            else
            {
                MessageBox.Show("Value out of Range", "Router Position", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbPosition.Text = _rifxRanges.FindDefaultFromRegister(325).ToString();
            }
        }

        /// <summary>
        /// Same pattern again, bounded by register 310 and written to tbNetwork.
        /// </summary>
        private void GUI_SetNetworkID(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(310)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(310)))
            {
                tbNetwork.Text = pVal;
            }
            else
            {
                MessageBox.Show("Value out of Range", "Network Id", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbNetwork.Text = _rifxRanges.FindDefaultFromRegister(310).ToString();
            }
        }

        /// <summary>
        /// After the register 311 range check comes a second rule: 255 is refused while the router
        /// or end point button is checked. So 255 survives only when the coordinator is checked, or
        /// when no type is checked. Both rejection paths write the 311 default from _rifxRanges.
        /// </summary>
        private void GUI_SetClientIdLsb(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(311)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(311)))
            {
                // This reads the buttons as they are at call time, so GUI_SetModuleType must
                // already have applied the loaded module type for the test to be meaningful.
                if (  (rbRouter.Checked || rbEndPoint.Checked) && (System.Convert.ToInt32(pVal, 10) == 255)
                    )

                {
                    MessageBox.Show("Value out of Range", "Client Id LSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbClientLsb.Text = _rifxRanges.FindDefaultFromRegister(311).ToString();
                    
                }
                else
                {
                    tbClientLsb.Text = pVal;
                }
            }
            else
            {
                MessageBox.Show("Value out of Range", "Client Id LSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbClientLsb.Text = _rifxRanges.FindDefaultFromRegister(311).ToString();
            }
            // Whatever ended up in tbClientLsb, accepted value or default, is also shown in
            // tbASCIICliIdLSB as the single character with that code. For example, "65" shows "A".
            // Convert.ToByte accepts only 0 to 255.
            if (tbClientLsb.Text != "")
            {
                var bVal = System.Convert.ToByte(tbClientLsb.Text);
                var cVal = System.Convert.ToChar(bVal);
                tbASCIICliIdLSB.Text = System.Convert.ToString(cVal);
            }
        }

        /// <summary>
        /// Same rules as GUI_SetClientIdLsb but for register 312: first the range check, then 255
        /// is refused for router and end point. The result is mirrored as one character in
        /// tbASCIICliIdMSB.
        /// </summary>
        private void GUI_SetClientIdMsb(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(312)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(312)))
            {
                if ((rbRouter.Checked || rbEndPoint.Checked) && (System.Convert.ToInt32(pVal, 10) == 255))
                {
                    MessageBox.Show("Value out of Range", "Client Id MSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbClientMsb.Text = _rifxRanges.FindDefaultFromRegister(312).ToString();
                }
                else
                {
                    tbClientMsb.Text = pVal;
                }
            }
            else
            {
                MessageBox.Show("Value out of Range", "Client Id MSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbClientMsb.Text = _rifxRanges.FindDefaultFromRegister(312).ToString();
               
            }
            if (tbClientMsb.Text != "")
            {
                var bVal = System.Convert.ToByte(tbClientMsb.Text);
                var cVal = System.Convert.ToChar(bVal);
                tbASCIICliIdMSB.Text = System.Convert.ToString(cVal);
            }
        }

        /// <summary>
        /// Parent Id bytes have no module-type rule, so 255 is kept whenever register 313's range
        /// allows it. The result is mirrored as a character in tbASCIIParIdLSB.
        /// </summary>
        private void GUI_SetParentIdLsb(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(313)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(313)))
            {
                tbParentLsb.Text = pVal;
            }
            else
            {
                MessageBox.Show("Value out of Range", "Parent Id LSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbParentLsb.Text = _rifxRanges.FindDefaultFromRegister(313).ToString();
            }
            if (tbParentLsb.Text != "")
            {
                var bVal = System.Convert.ToByte(tbParentLsb.Text);
                var cVal = System.Convert.ToChar(bVal);
                tbASCIIParIdLSB.Text = System.Convert.ToString(cVal);
            }
        }

        /// <summary>
        /// Same as the LSB setter, using register 314 and tbASCIIParIdMSB.
        /// </summary>
        private void GUI_SetParentIdMsb(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(314)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(314)))
            {
                tbParentMsb.Text = pVal;
            }
            else
            {
                MessageBox.Show("Value out of Range", "Parent Id MSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbParentMsb.Text = _rifxRanges.FindDefaultFromRegister(314).ToString();
            }
            if (tbParentMsb.Text != "")
            {
                var bVal = System.Convert.ToByte(tbParentMsb.Text);
                var cVal = System.Convert.ToChar(bVal);
                tbASCIIParIdMSB.Text = System.Convert.ToString(cVal);
            }
        }

        /// <summary>
        /// Range check against register 315, then the text is mirrored as a character in
        /// tbASCIIDefRecIdLSB; module type plays no part.
        /// </summary>
        private void GUI_SetDefRecipientLsb(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(315)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(315)))
            {
                tbRecipientLsb.Text = pVal;
            }
            else
            {
                MessageBox.Show("Value out of Range", "Default Recipient LSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbRecipientLsb.Text = _rifxRanges.FindDefaultFromRegister(315).ToString();
            }

            if (tbRecipientLsb.Text != "")
            {
                var bVal = System.Convert.ToByte(tbRecipientLsb.Text);
                var cVal = System.Convert.ToChar(bVal);
                tbASCIIDefRecIdLSB.Text = System.Convert.ToString(cVal);
            }
        }

        /// <summary>
        /// Same as the LSB setter, using register 316 and tbASCIIDefRecIdMSB.
        /// </summary>
        private void GUI_SetDefRecipientMsb(string pVal)
        {
            if ((System.Convert.ToInt32(pVal, 10) >= _rifxRanges.FindMinimumFromRegister(316)) &&
                (System.Convert.ToInt32(pVal, 10) <= _rifxRanges.FindMaximumFromRegister(316)))
            {
                tbRecipientMsb.Text = pVal;
            }
            else
            {
                MessageBox.Show("Value out of Range", "Default Recipient MSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbRecipientMsb.Text = _rifxRanges.FindDefaultFromRegister(316).ToString();
            }
            if (tbRecipientMsb.Text != "")
            {
                var bVal = System.Convert.ToByte(tbRecipientMsb.Text);
                var cVal = System.Convert.ToChar(bVal);
                tbASCIIDefRecIdMSB.Text = System.Convert.ToString(cVal);
            }
        }

        /// <summary>
        /// Code 0 clears the box and 1 checks it, the reverse of GUI_SetOTAConfig.
        /// </summary>
        private void GUI_SetMeasDataMessRSSI(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    cbMeasDataMessRSSI.Checked = false;
                    break;
                case "1":
                    cbMeasDataMessRSSI.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Measure Data messages RSSI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Code 0 clears cbSerPortStatus and 1 checks it; any other code leaves its state
        /// unchanged.
        /// </summary>
        private void GUI_SetSerialPortStatus(string pVal)
        {
            switch (pVal)
            {
                case "0":
                    cbSerPortStatus.Checked = false;
                    break;
                case "1":
                    cbSerPortStatus.Checked = true;
                    break;
                default:
                    MessageBox.Show("Value out of Range", "Serial port status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Replaces only the low byte of the period already shown in tbPeriod. Registers 320, 321
        /// and 322 are treated as bytes 0, 1 and 2 of one 24-bit number, so the range check applies
        /// to the whole period rather than to this byte alone.
        /// </summary>
        private void GUI_SetNetPeriodLsb(string pVal)
        {
            if (System.Convert.ToInt32(pVal, 10) <= 0xFF)
            {
                // An empty box means there is no period to merge with, so pVal becomes the whole
                // text without the period range check.
                if (tbPeriod.Text == "")
                {
                    tbPeriod.Text = pVal;
                }
                else
                {
                    // Network period aux parameters
                    int[] aux =
                    {
                        _rifxRanges.FindMinimumFromRegister(320),
                        _rifxRanges.FindMinimumFromRegister(321),
                        _rifxRanges.FindMinimumFromRegister(322)
                    };

                    // aux, aux2 and aux3 hold the minimum, maximum and default of the three byte
                    // registers, lowest byte first, and are combined in the loop below.
                    int[] aux2 =
                    {
                        _rifxRanges.FindMaximumFromRegister(320),
                        _rifxRanges.FindMaximumFromRegister(321),
                        _rifxRanges.FindMaximumFromRegister(322)
                    };

                    int[] aux3 =
                    {
                        _rifxRanges.FindDefaultFromRegister(320),
                        _rifxRanges.FindDefaultFromRegister(321),
                        _rifxRanges.FindDefaultFromRegister(322)
                    };

                    // Calculates new value of the network period
                    var a = System.Convert.ToUInt32(tbPeriod.Text, 10);
                    // Masking keeps bits 8 and above of the current period and clears the low byte
                    // before the new byte is ORed in. For example, with tbPeriod "5000" (0x1388)
                    // and pVal "16", 5000 & 0xFFFFFF00 is 4864, and OR 16 gives 4880.
                    a &= 0xFFFFFF00;
                    a |= (System.Convert.ToUInt32(pVal, 10));

                    // Calculates new value of network period min
                    uint c1 = 0;

                    // Calculates new value of the maximum network period
                    uint c2 = 0;

                    // Calculates new value of default network period
                    uint c3 = 0;

                    // Each per-register value is shifted into its byte position, with j = 0
                    // (register 320) as the low byte. This makes the bounds and the default full
                    // periods that can be compared with a. For example, maxima of 255, 255 and 0
                    // pack to 65535.
                    for (int j = 0; j < 3; ++j)
                    {
                        c1 |= (uint) (aux[j] << (8*j));
                        c2 |= (uint) (aux2[j] << (8*j));
                        c3 |= (uint) (aux3[j] << (8*j));
                    }

                    // If it is in range
                    if ((a >= c1) && (a <= c2))
                    {
                        // The bounds are inclusive and compared as unsigned integers.
                        tbPeriod.Text = System.Convert.ToString(a, 10);
                    }
                        // Not in range
                    else
                    {
                        MessageBox.Show("Value out of Range", "Network Period LSB", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        // On failure the whole period falls back to the packed default, not just
                        // its low byte.
                        tbPeriod.Text = System.Convert.ToString(c3, 10);
                    }
                }
            }
            else
            {
                // This branch rejects values that do not fit in one byte, and tbPeriod keeps its
                // previous text.
                MessageBox.Show("Value out of Range", "Network Period LSB", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
