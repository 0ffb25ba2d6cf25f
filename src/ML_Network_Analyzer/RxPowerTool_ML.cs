/*
 * Shows traffic from a mesh-network sniffer in a list view, read either from a serial port or from
 * an already open socket, as chosen by the constructor. Start creates a SerialSnifferMgr or
 * SocketSnifferMgr, subscribes to its beacon or frame event according to the Frame type choice,
 * and starts its reader. Those event handlers may run off the UI thread, so every list and control
 * change goes through the Invoke-based helpers. In beacon view each module gets one row, keyed by
 * its two CLIENTID bytes, whose counters or running average are updated per beacon. After Stop,
 * the filter group or a double-click handler passes the collected rows to Analyzer, which reads
 * them and the filter choices back through the IFromGUI properties.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace ML_Network_Analyzer
{
    /// <summary>
    /// Active TOOL
    /// </summary>
    public partial class RxPowerTool_ML : Form, IFromGUI
    {
        /// <summary>
        /// Port name handed to other classes through IFromGUI.ComPort; null when the form was built
        /// with a socket.
        /// </summary>
        private String strComPort;
        /// <summary>
        /// Serial reader, created anew by each Start in serial mode and set back to null by Stop
        /// and ErrorOnSerial; FormClosing checks it for null to know whether one is still held.
        /// </summary>
        private SerialSnifferMgr smDev;
        /// <summary>
        /// Result slot of ModuleExists: the row index of the matching module, or -1.
        /// AddBeaconInList reads it right after the call, so the two steps must stay paired.
        /// </summary>
        private int iListElementPosition;
        private ToolTip ttInfos;
        /// <summary>
        /// Mirrors rbBeacon.Checked and is exposed as IFromGUI.OnlyBeacon.
        /// </summary>
        private bool bOnlyBeacon;
        /// <summary>
        /// Selects the RSSI layout: 0 gives four per-level counter columns, 1 a single averaged
        /// RSSI column, and any other value an averaged Abs dBm column.
        /// </summary>
        private int iRssiDbm;
        private SocketSnifferMgr sckDev;
        /// <summary>
        /// A non-null socket is what selects the socket path in Start, Stop and the error check;
        /// otherwise the serial path is used.
        /// </summary>
        private Socket socket;

        /// <summary>
        /// Serial-mode constructor: stores the port name and leaves socket null, so every later
        /// branch picks SerialSnifferMgr.
        /// </summary>
        public RxPowerTool_ML(int PowerIndexType, string ComPort)
        {
            iRssiDbm = PowerIndexType;
            strComPort = ComPort;
            socket = null;
            InitializeComponent();
        }
        /// <summary>
        /// Socket-mode constructor; the socket is passed as is to each SocketSnifferMgr that Start
        /// creates.
        /// </summary>
        public RxPowerTool_ML(int PowerIndexType, Socket sck)
        {
            iRssiDbm = PowerIndexType;
            socket = sck;
            strComPort = null;
            InitializeComponent();
        }

        private void RxPowerTool_ML_Load(object sender, EventArgs e)
        {
            ttInfos = new ToolTip();
            // Builds the beacon columns for the chosen RSSI layout before any row exists.
            if(iRssiDbm == 0)
                SetListViewRSSI4_Beacon();
            else if (iRssiDbm == 1)
                SetListViewRSSI256_Beacon(true);
            else
                SetListViewRSSI256_Beacon(false);

            // The designer leaves both view buttons unchecked, so this fires
            // rbBeacon_CheckedChanged, which sets bOnlyBeacon; without it neither view would be
            // selected and Start would take the all-frames branch.
            rbBeacon.Checked = true;
        }

        private delegate void VerifyModuleExists(ListView pLv, BeaconInfo biFrame);
        /// <summary>
        /// Finds the row whose first two cells, parsed as bytes, equal CLIENTID[0] and CLIENTID[1],
        /// and stores its index in iListElementPosition instead of returning it; a beacon with
        /// CLIENTID {5, 12} matches a row showing 5 and 12.
        /// </summary>
        private void ModuleExists(ListView pLv, BeaconInfo beac)
        {
            if (pLv.InvokeRequired)
            {
                // When called from the reader's thread, the method re-runs itself on the UI
                // thread; Invoke blocks until the search finishes, so the caller can then read the
                // stored index. Any exception from Invoke is discarded.
                VerifyModuleExists D = new VerifyModuleExists(this.ModuleExists);
                try
                {
                    this.Invoke(D, new object[] { pLv, beac});
                }
                catch (Exception) { }
            }
            else
            {
                Byte[] pBeacon = beac.CLIENTID;
                Byte[] pList = new Byte[2];
                int i = 0;

                foreach (ListViewItem l in pLv.Items)
                {
                    // Convert.ToByte throws on text outside 0 to 255, so this relies on rows built
                    // by AddBeaconInList.
                    pList[0] = Convert.ToByte(l.SubItems[0].Text);
                    pList[1] = Convert.ToByte(l.SubItems[1].Text);

                    if (pList[0] == pBeacon[0] && pList[1] == pBeacon[1])
                    {
                        iListElementPosition = i;
                        return;
                    }
                    i++;
                }
                // Reached only when no row matched, including when the list is empty.
                iListElementPosition = -1; //Not Found
            }
        }

        private delegate void AddItemToList(ListViewItem pItem, ListView pLv);
        private void AddItem(ListViewItem pItem, ListView pLv)
        {
            if (pLv.InvokeRequired)
            {
                // Same Invoke pattern: the call is repeated on the UI thread when needed.
                AddItemToList D = new AddItemToList(this.AddItem);
                try
                {
                    this.Invoke(D, new object[] { pItem, pLv });
                }
                catch (Exception) { }
            }
            else
            {
                pLv.Items.Add(pItem);                   // aggiunge l'elemento alla lista
                pLv.EnsureVisible(pLv.Items.Count - 1); // scrolla in modo da visualizzare l'ultimo inserimento
            }
        }

        private delegate void EnableControl(Control pCtr, bool pEnable);
        /// <summary>
        /// Enables or disables any control from any thread; the error handlers and button handlers
        /// route control state through here.
        /// </summary>
        private void EnableGenericControl(Control pCtrl, bool pEnable)
        {
            if (pCtrl.InvokeRequired)
            {
                EnableControl D = new EnableControl(this.EnableGenericControl);
                try
                {
                    this.Invoke(D, new object[] { pCtrl, pEnable });
                }
                catch (Exception) { }
            }
            else
            {
                pCtrl.Enabled = pEnable;
            }
        }

        private delegate void UpdateItemOfList(int bPosition, BeaconInfo biFrame, ListView pLv);
        /// <summary>
        /// Folds one more beacon into an existing row. The cell indices follow the column layouts
        /// of SetListViewRSSI4_Beacon and SetListViewRSSI256_Beacon and must change with them.
        /// </summary>
        private void UpdateItem(int bPosition, BeaconInfo biFrame, ListView pLv)
        {
            if (pLv.InvokeRequired)
            {
                UpdateItemOfList D = new UpdateItemOfList(this.UpdateItem);
                try
                {
                    this.Invoke(D, new object[] { bPosition, biFrame, pLv });
                }
                catch (Exception) { }
            }
            else
            {
                if (iRssiDbm == 0)
                {
                    // Layout 0: cells 5 to 8 count beacons at RSSI 0 to 3 and cell 9 holds the
                    // total, so an RSSI of 2 increments cells 7 and 9. AddBeaconInList has already
                    // dropped any RSSI above 3.
                    pLv.Items[bPosition].SubItems[5 + biFrame.RSSI].Text = (Convert.ToInt32(pLv.Items[bPosition].SubItems[5 + biFrame.RSSI].Text) + 1).ToString();
                    pLv.Items[bPosition].SubItems[9].Text = (Convert.ToInt32(pLv.Items[bPosition].SubItems[9].Text) + 1).ToString();
                }
                else
                {
                    // Other layouts keep a running integer mean in cell 5 and the count in cell 6:
                    // a mean of 40 over 3 beacons plus a new 44 gives (40*3+44)/4 = 41, and the
                    // count becomes 4. Integer division drops the remainder at each step.
                    pLv.Items[bPosition].SubItems[5].Text = ((Convert.ToInt32(pLv.Items[bPosition].SubItems[5].Text) * 
                                                            Convert.ToInt32(pLv.Items[bPosition].SubItems[6].Text) + 
                                                            (biFrame.RSSI)) / 
                                                            (Convert.ToInt32(pLv.Items[bPosition].SubItems[6].Text) + 1)).ToString();
                    // The count is raised only after the mean, because the mean needs the old
                    // count.
                    pLv.Items[bPosition].SubItems[6].Text = (Convert.ToInt32(pLv.Items[bPosition].SubItems[6].Text) + 1).ToString();
                }
                // Capacities, deep and router position are overwritten with the latest beacon's
                // values, not accumulated.
                pLv.Items[bPosition].SubItems[2].Text = biFrame.CAPACITIES.ToString();
                pLv.Items[bPosition].SubItems[3].Text = biFrame.DEEP.ToString();
                pLv.Items[bPosition].SubItems[4].Text = biFrame.ROUTERSPOSITION.ToString();
            }
        }

        private delegate void EraseAllList(ListView pLv);
        private void EraseAllItems(ListView pLv)
        {
            if (pLv.InvokeRequired)
            {
                EraseAllList D = new EraseAllList(this.EraseAllItems);
                try
                {
                    this.Invoke(D, new object[] { pLv });
                }
                catch (Exception) { }
            }
            else
            {
                pLv.Items.Clear();
            }
        }

        /// <summary>
        /// Handler for ReceivedBeacon; the EventArgs is cast to BeaconInfo, so the reader must
        /// raise the event with that type.
        /// </summary>
        private void AddBeaconInList(object sender, EventArgs e)
        {
            BeaconInfo beaconInfos = (BeaconInfo)e;
            // Layout 0 has only four RSSI buckets, so a larger value means the sniffer does not
            // match the layout chosen at construction. Reading is stopped and the beacon dropped,
            // while Stop stays enabled for the user to reset the form.
            if ((iRssiDbm == 0) && (beaconInfos.RSSI > 3))
            {
                MessageBox.Show("Error chosing sniffer type, please push Stop Button!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (socket != null)
                    sckDev.StopThreadRead();
                else
                    smDev.StopThreadRead();
                return;
            }
            // ModuleExists and the read of its field run back to back on this thread; position is
            // -1 for a module not yet listed.
            ModuleExists(lvBeacon, beaconInfos);
            int position = iListElementPosition;
            if (position != -1)
            {
                UpdateItem(position, beaconInfos, lvBeacon);
            }
            else
            {
                // New module: cells are added in the order of the beacon columns, with every RSSI
                // cell at 0 and the total at 1 for this first beacon.
                ListViewItem lvi = new ListViewItem();
                lvi.Text = beaconInfos.CLIENTID[0].ToString();
                lvi.SubItems.Add(beaconInfos.CLIENTID[1].ToString());
                lvi.SubItems.Add(beaconInfos.CAPACITIES.ToString());
                lvi.SubItems.Add(beaconInfos.DEEP.ToString());
                lvi.SubItems.Add(beaconInfos.ROUTERSPOSITION.ToString());
                lvi.SubItems.Add("0");//ADD RSSI ZERO
                if (iRssiDbm == 0)
                {
                    lvi.SubItems.Add("0");//ADD RSSI ONE
                    lvi.SubItems.Add("0");//ADD RSSI TWO
                    lvi.SubItems.Add("0");//ADD RSSI THREE
                }
                lvi.SubItems.Add("1");//ADD TOTALBEACON
                if (iRssiDbm == 0)
                {
                    // Layout 0 counts this beacon in its bucket; for example, RSSI 3 turns cell 8
                    // from 0 to 1.
                    lvi.SubItems[5 + beaconInfos.RSSI].Text =(Convert.ToByte(lvi.SubItems[5 + beaconInfos.RSSI].Text) + 1).ToString();
                }
                else
                {
                    // Other layouts start the mean at this beacon's value; the count in cell 6 is
                    // already 1.
                    lvi.SubItems[5].Text = beaconInfos.RSSI.ToString();
                }
                AddItem(lvi, lvBeacon);
            }
        }

        /// <summary>
        /// Handler for ReceivedFrame in the all-frames view: each accepted frame gets its own row
        /// with two ID cells, a type label and the raw RSSI, with no merging by module.
        /// </summary>
        private void AddFrameInList(object sender, EventArgs e)
        {
            FrameInfo frameInfos = (FrameInfo)e;
            ListViewItem lvi = new ListViewItem();
            lvi.Text = frameInfos.CLIENTID[0].ToString();
            lvi.SubItems.Add(frameInfos.CLIENTID[1].ToString());
            // Known frame types map to labels, and types from 0xC8 up are labelled MULTIPACKET;
            // any other type returns before a row is added.
            switch (frameInfos.TYPE)
            {
                case 0x64:
                    lvi.SubItems.Add("BEACON");
                    break;
                case 0x65:
                    lvi.SubItems.Add("DATA");
                    break;
                case 0x66:
                    lvi.SubItems.Add("ASSO");
                    break;
                case 0x68:
                    lvi.SubItems.Add("I/O Order");
                    break;
                case 0x69:
                    lvi.SubItems.Add("I/O Response");
                    break;
                case 0x6A:
                    lvi.SubItems.Add("PING");
                    break;
                case 0x6B:
                    lvi.SubItems.Add("PONG");
                    break;
                case 0x6D:
                    lvi.SubItems.Add("HAYES CMD");
                    break;
                case 0x6E:
                    lvi.SubItems.Add("HAYES RESP");
                    break;
                case 0x70:
                    lvi.SubItems.Add("ACK");
                    break;
                default:
                    if (frameInfos.TYPE >= 0xC8)
                        lvi.SubItems.Add("MULTIPACKET");
                    else
                        return;
                    break;
            }

            lvi.SubItems.Add(frameInfos.RSSI.ToString());
            AddItem(lvi, lvBeacon);
        }

        /// <summary>
        /// Raised by the serial reader: restores the idle button state, stops and detaches the
        /// reader, and drops the reference so the next Start builds a fresh one.
        /// </summary>
        private void ErrorOnSerial(object sender, EventArgs e)
        {
            MessageBox.Show("Error Opening Serial port!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            EnableGenericControl(bStop, false);
            EnableGenericControl(bStart, true);
            EnableGenericControl(gbFilter, false);
            EnableGenericControl(bClear, false);
            smDev.StopThreadRead();
            smDev.ReceivedBeacon -= AddBeaconInList;
            smDev.SerialError -= ErrorOnSerial;
            smDev = null;
        }

        /// <summary>
        /// Socket counterpart of ErrorOnSerial, without a message box; sckDev is not cleared here,
        /// and each Start replaces it.
        /// </summary>
        private void ErrorOnSocket(object sender, EventArgs e)
        {
            EnableGenericControl(bStop, false);
            EnableGenericControl(bStart, true);
            EnableGenericControl(gbFilter, false);
            EnableGenericControl(bClear, false);
            sckDev.StopThreadRead();
            sckDev.ReceivedBeacon -= AddBeaconInList;
            sckDev.SocketError -= ErrorOnSocket;
        }

        /// <summary>
        /// Disables Start, the filter, Clear and the view choice for the whole run so the column
        /// layout cannot change while rows arrive, then builds a new reader for the transport fixed
        /// at construction.
        /// </summary>
        private void bStart_Click(object sender, EventArgs e)
        {
            EnableGenericControl(bStart, false);
            EnableGenericControl(bStop, true);
            EnableGenericControl(gbFilter, false);
            EnableGenericControl(bClear, false);
            EnableGenericControl(gbView, false);
            if (socket != null)
                sckDev = new SocketSnifferMgr(this, socket);
            else
                smDev = new SerialSnifferMgr(this);
            // The view choice decides which event is subscribed: beacons feed AddBeaconInList, all
            // frames feed AddFrameInList. Handlers are attached before StartThreadRead, so events
            // raised as soon as reading starts reach them.
            if (rbBeacon.Checked)
            {
                if (socket != null)
                {
                    sckDev.ReceivedBeacon += AddBeaconInList;
                    sckDev.SocketError += ErrorOnSocket;
                    sckDev.StartThreadRead();
                }
                else
                {
                    smDev.ReceivedBeacon += AddBeaconInList;
                    smDev.SerialError += ErrorOnSerial;
                    smDev.StartThreadRead();
                }
            }
            else
            {
                if (socket != null)
                {
                    sckDev.ReceivedFrame += AddFrameInList;
                    sckDev.SocketError += ErrorOnSocket;
                    sckDev.StartThreadRead();
                }
                else
                {
                    smDev.ReceivedFrame += AddFrameInList;
                    smDev.SerialError += ErrorOnSerial;
                    smDev.StartThreadRead();
                }
            }
        }

        /// <summary>
        /// Stops the reader and detaches its handlers, then sets the controls according to whether
        /// anything was captured.
        /// </summary>
        private void bStop_Click(object sender, EventArgs e)
        {
            if (socket != null)
            {
                    sckDev.StopThreadRead();
                    sckDev.ReceivedBeacon -= AddBeaconInList;
                    sckDev.SocketError -= ErrorOnSocket;
            }
            else
            {
                smDev.StopThreadRead();
                smDev.ReceivedBeacon -= AddBeaconInList;
                smDev.SerialError -= ErrorOnSerial;
                smDev = null;
            }
            EnableGenericControl(bStop, false);
            // With rows present, Start stays disabled until Clear, so a new run never mixes into
            // old rows. Beacon view unlocks the filter group; all-frames view attaches the
            // double-click handler instead.
            if (lvBeacon.Items.Count > 0)
            {
                EnableGenericControl(bStart, false);
                if (rbBeacon.Checked)
                    EnableGenericControl(gbFilter, true);
                else
                {
                    MessageBox.Show("Double click on module in order to calculate its RSSI", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Because Start stays disabled until Clear, and Clear detaches this handler,
                    // it is attached once per captured run.
                    lvBeacon.MouseDoubleClick += lvBeacon_MouseDoubleClick;
                }
                
                EnableGenericControl(bClear, true);
                EnableGenericControl(gbView, false);
            }
            else
            {
                // An empty capture returns straight to the idle state with the view choice
                // unlocked.
                EnableGenericControl(bStart, true);
                EnableGenericControl(gbFilter, false);
                EnableGenericControl(bClear, false);
                EnableGenericControl(gbView, true);
            }
        }


        private delegate void UpdateComboBox(ComboBox pCb);

        private void lvBeacon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Takes the two ID cells of the selected row and asks Analyzer.MuduleAvarage for that
            // module's value, passing the form itself.
            if (lvBeacon.SelectedIndices.Count > 0)
            {
                string _id1 = lvBeacon.Items[lvBeacon.SelectedIndices[0]].SubItems[0].Text;
                string _id2 = lvBeacon.Items[lvBeacon.SelectedIndices[0]].SubItems[1].Text;
                int _icr = Analyzer.MuduleAvarage(this, _id1, _id2);
                // Layout 2 shows the value as negative dBm by prefixing a minus sign, so 57 shows
                // as -57dBm; the other layouts show it unchanged as RSSI.
                if (iRssiDbm == 2)
                    MessageBox.Show("The average Power of module " +
                         _id1 + "," + _id2 + " is: " + "-" + _icr.ToString() + "dBm"
                         , "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("The average RSSI of module " +
                         _id1 + "," + _id2 + " is: " + _icr.ToString()
                         , "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns to idle: empties the rows, re-enables Start and the view choice, and detaches
        /// the double-click handler when the all-frames view was in use, which is where bStop_Click
        /// attached it.
        /// </summary>
        private void bClear_Click(object sender, EventArgs e)
        {
            EraseAllItems(lvBeacon);
            EnableGenericControl(bStart, true);
            EnableGenericControl(bStop, false);
            EnableGenericControl(gbFilter, false);
            EnableGenericControl(bClear, false);
            if (!rbBeacon.Checked)
                lvBeacon.MouseDoubleClick -= lvBeacon_MouseDoubleClick;
            EnableGenericControl(gbView, true);
        }

        private void bFilter_Click(object sender, EventArgs e)
        {
            // FindBestResult reads rows and filter flags through IFromGUI; the first two bytes of
            // its result are shown in decimal, so {3, 17} displays as 3,17.
            byte[] idx = Analyzer.FindBestResult(this);
            tbResult.Text = Convert.ToString(idx[0], 10) + ',' + Convert.ToString(idx[1], 10);
        }

        private void cbRSSI_CheckedChanged(object sender, EventArgs e)
        {
            // Apply Filter stays enabled while at least one of RSSI, capacities and deep is
            // checked; each of the three handlers applies the same rule.
            if (cbRSSI.Checked)
                bFilter.Enabled = true;
            else if (!cbDeep.Checked && !cbCapac.Checked)
                bFilter.Enabled = false;
        }

        private void cbCapac_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCapac.Checked)
                bFilter.Enabled = true;
            else if (!cbRSSI.Checked && !cbDeep.Checked)
                bFilter.Enabled = false;
        }

        private void cbDeep_CheckedChanged(object sender, EventArgs e)
        {
            // The High/Deep choice matters only while deep filtering is on, so its group follows
            // the check box.
            gbDeep.Enabled = cbDeep.Checked;
            if (cbDeep.Checked)
                bFilter.Enabled = true;
            else if (!cbRSSI.Checked && !cbCapac.Checked)
                bFilter.Enabled = false;
        }

        /// <summary>
        /// Stops and detaches whichever reader is still referenced before the form closes.
        /// </summary>
        private void RxPowerTool_ML_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sckDev != null)
            {
                sckDev.StopThreadRead();
                sckDev.ReceivedBeacon -= AddBeaconInList;
                sckDev.SocketError -= ErrorOnSocket;
            }
            if (smDev != null)
            {
                smDev.StopThreadRead();
                smDev.ReceivedBeacon -= AddBeaconInList;
                smDev.SerialError -= ErrorOnSerial;
            }
        }

        ///////// TOOL TIP MGR
        private void GenericMouseHover(Control pCtrl, String pInfo)
        {
            ttInfos.Show(pInfo, pCtrl);
        }

        private void rbTiny_MouseHover(object sender, EventArgs e)
        {
            GenericMouseHover((Control)sender, "This is the RSSI returned by TinyPro sniffer");
        }

        private void rbXe50_MouseHover(object sender, EventArgs e)
        {
            GenericMouseHover((Control)sender, "This is the RSSI returned by XE-50 sniffer");
        }

        private void bStart_MouseHover(object sender, EventArgs e)
        {
            GenericMouseHover((Control)sender, "Start the acquisition");
        }

        private void bStop_MouseHover(object sender, EventArgs e)
        {
            GenericMouseHover((Control)sender, "Stop the acquisition");
        }

        private void bClear_MouseHover(object sender, EventArgs e)
        {
            GenericMouseHover((Control)sender, "Clear the beacon list");
        }

        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked button rebuilds the columns; its uncheck event is ignored
            // here.
            if (rbAll.Checked)
            {
                SetListViewAllFrames();
            }
        }

        private void SetListViewRSSI4_Beacon()
        {
            //ID MSB ID LSB CAPACITIES DEEP RPOSITION RSSI 0 RSSI 1 RSSI 2 RSSI 3 TOT. BEACONs
            lvBeacon.Columns.Clear();
            // Column order defines the cell indices used by AddBeaconInList and UpdateItem: 0 and
            // 1 are the IDs, 2 to 4 capacities, deep and router position, 5 to 8 the RSSI counts,
            // and 9 the total.
            lvBeacon.Columns.Add("LSB", 40, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("MSB", 40, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("Capacities", 70, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("Deep", 50, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("Router Position", 90, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("RSSI 0", 60, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("RSSI 1", 60, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("RSSI 2", 60, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("RSSI 3", 60, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("Total Beacon", 100, HorizontalAlignment.Center);

            lvBeacon.FullRowSelect = false;
        }

        private void SetListViewRSSI256_Beacon(bool IsRssi)
        {
            //ID MSB ID LSB CAPACITIES DEEP RPOSITION RSSI TOT. BEACONs
            lvBeacon.Columns.Clear();
            // The same first five columns, then one RSSI or Abs dBm column at index 5 and the
            // total at 6; IsRssi changes only the header.
            lvBeacon.Columns.Add("LSB", 40, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("MSB", 40, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("Capacities", 70, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("Deep", 50, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("Router Position", 90, HorizontalAlignment.Center);
            if (IsRssi)
                lvBeacon.Columns.Add("RSSI", 60, HorizontalAlignment.Center);
            else
                lvBeacon.Columns.Add("Abs dBm", 60, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("Total Beacon", 100, HorizontalAlignment.Center);

            lvBeacon.FullRowSelect = false;
        }

        private void SetListViewAllFrames()
        {
            //ID MSB ID LSB TYPE RSSI
            lvBeacon.Columns.Clear();
            // Matches the four cells AddFrameInList adds.
            lvBeacon.Columns.Add("LSB", 40, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("MSB", 40, HorizontalAlignment.Center);
            lvBeacon.Columns.Add("TYPE", 150, HorizontalAlignment.Center);
            if(iRssiDbm == 2)
                lvBeacon.Columns.Add("Abs dBm", 70, HorizontalAlignment.Center);
            else
                lvBeacon.Columns.Add("RSSI", 70, HorizontalAlignment.Center);

            // Full-row selection lets a click anywhere on a row select it, which the double-click
            // handler reads through SelectedIndices.
            lvBeacon.FullRowSelect = true;
        }

        private void rbBeacon_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both check and uncheck, so bOnlyBeacon follows the button either way;
            // columns are rebuilt only when the beacon view is chosen.
            if (rbBeacon.Checked)
            {
                if (iRssiDbm == 0)
                    SetListViewRSSI4_Beacon();
                else if (iRssiDbm == 1)
                    SetListViewRSSI256_Beacon(true);
                else
                    SetListViewRSSI256_Beacon(false);
            }
            bOnlyBeacon = rbBeacon.Checked;
        }

        #region Proprieta particulari
        // Proprieta utilizzate dalle classi di sistema
        string IFromGUI.ComPort
        {
            // Null in socket mode.
            get { return strComPort; }
        }
        bool IFromGUI.OnlyBeacon
        {
            get { return bOnlyBeacon; }
        }
        ListView.ListViewItemCollection IFromGUI.Items
        {
            // Exposes the list view's own item collection, so Analyzer reads the rows as they
            // currently are.
            get { return lvBeacon.Items; }
        }
        int IFromGUI.RssiDbm
        {
            get { return iRssiDbm; }
        }
        bool IFromGUI.FilterRSSI
        {
            get { return cbRSSI.Checked; }
        }
        bool IFromGUI.FilterCapacity
        {
            get { return cbCapac.Checked; }
        }
        bool IFromGUI.FilterDeep
        {
            get { return cbDeep.Checked; }
        }
        bool IFromGUI.Deep
        {
            // True selects Deep and false selects High, the other button in the same group.
            get { return rbDeep.Checked; }
        }
        #endregion
    }
}
