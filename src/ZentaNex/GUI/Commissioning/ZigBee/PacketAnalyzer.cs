/*
 * Runs tshark over a ZigBee capture and shows per-link traffic statistics beside the network
 * topology read from an XML file. The buttons force the order capture file, then topology file,
 * then tshark and analysis. bSelectandStart_Click builds the tree and, by the selected radio
 * button, fills either the MAC grid or the Network grid. The MAC grid shows per 16-bit pair counts
 * with mean and population deviation of RSSI and LQI. The Network grid shows routes, packet, data
 * and command counts, and retransmissions. Fixed 100-slot arrays indexed by pair slot are shared
 * between bSelectandStart_Click and AggiornaCella, and clicking a Network row recolors the tree
 * along that route.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Common.CustomQueues;
using Common.CustomQueues.ProducerConsumer.Queues;
using ZentaNex.SOURCE.CommonCommissioning;
using ZentaNex.GUI.Commissioning.ZigBee;

using ZigBeeCommissioning;
using System.Drawing;
using ZentaNex.Properties;

namespace ZentaNex.GUI.Commissioning.ZigBee
{
    public class PacketAnalyzer : Form
    {
        /// <summary>
        /// Raised from the FormClosing handler with null EventArgs; it is invoked without a null
        /// check, so the owner must attach a handler before the form closes.
        /// </summary>
        public EventHandler PacketAnalyzerClosed;

        private SerialMgr _smSerial;
        private ContextMenuStrip menu;
        private ContextMenuStrip menu2;
        private TreeNode treeNode = new TreeNode();
        /// <summary>
        /// Holds the root node of the most recently built topology tree.
        /// </summary>
        private TreeNode treeNode2 = new TreeNode();
        private TreeNode prova = new TreeNode();
        /// <summary>
        /// Reassigned to each child node as a traversal adds it, then passed on as the parent for
        /// that child's own children.
        /// </summary>
        private TreeNode prova2 = new TreeNode();
        /// <summary>
        /// menu3 is the root node's context menu and menu4 the one made last for a child; each
        /// traversal builds fresh menus instead of reusing these.
        /// </summary>
        private ContextMenuStrip menu3;
        private ContextMenuStrip menu4;
        private GenealogicTree netDiscovered;
        /// <summary>
        /// Topology parsed from the XML at each start and again on refresh; a route click reuses
        /// the last parsed tree.
        /// </summary>
        private GenealogicTree netFromFile;
        private ConfigWizardQueueZigBee discQueue;
        /// <summary>
        /// Full path of the chosen tshark executable; appFilter starts it, so it must be set before
        /// any filter runs.
        /// </summary>
        private string exepath;
        /// <summary>
        /// Capture file path, set when a .pcap is chosen and passed to tshark with -r in every
        /// filter.
        /// </summary>
        private string filepath;
        private string xmldirectory;
        private string xmlname;
        private string channel;
        /// <summary>
        /// PAN ID as hex digits without a 0x prefix, stored by setPanId and spliced after 0x in
        /// every read filter.
        /// </summary>
        private string pan;
        /// <summary>
        /// Pair keys "src-dst" in first-seen order; the same index selects that pair's entries in
        /// numberPKT, RSSI, LQI, dataTMP and commandTMP, so these arrays share the length 100.
        /// </summary>
        private string[] addressTMP = new string[100];
        /// <summary>
        /// Pairs with repeated route hops, in the order first registered, with their repeat counts
        /// at the same index of nretxTMP.
        /// </summary>
        private string[] addrretxTMP = new string[100];
        private int[] numberPKT = new int[100];
        private int[] nretxTMP = new int[100];
        /// <summary>
        /// table backs the MAC grid and table2 the Network grid; their columns are created once,
        /// and bLoadPcapFile_Click clears only their rows.
        /// </summary>
        private DataTable table = new DataTable();
        private DataTable table2 = new DataTable();
       
        private DataColumn c0;
        private DataColumn c1;
        private DataColumn c2;
        private DataColumn c3;
        private DataColumn c4;
        private DataColumn c5;
        private DataColumn c6;
        /// <summary>
        /// Pending rows for table, filled field by field before being added.
        /// </summary>
        private DataRow r0;
        private DataRow r1;
        
        /// <summary>
        /// Collects every distinct element parsed in either mode; it is not reset between runs.
        /// </summary>
        private Queue aQueue_stat = new Queue();
        private DataColumn c20;
        private DataColumn c21;
        private DataColumn c22;
        private DataColumn c23;
        private DataColumn c24;
        /// <summary>
        /// Pending row for table2, handled like r0.
        /// </summary>
        private DataRow r20;
        
		/// <summary>
		/// Column index of the last header click on dataGridView2; 10000 and 1000 match no column,
		/// so the next click on any column sorts descending.
		/// </summary>
		private int col = 10000;
        /// <summary>
        /// Per-slot counts of data and command frames for the Network grid.
        /// </summary>
        private int[] dataTMP = new int[100];
        private int[] commandTMP = new int[100];
	    /// <summary>
	    /// Per-slot RSSI and LQI sums in MAC mode, overwritten with the means once all frames are
	    /// counted.
	    /// </summary>
	    private double[] RSSI=new double[100];
        private double[] LQI=new double[100];
       
        /// <summary>
        /// Builds the designer controls and centers the window; listBox1 and the grid columns are
        /// created later, on the first run.
        /// </summary>
        public PacketAnalyzer()
        {
            this.Icon = Resources.JalvemexIco;
            InitializeComponent();
            CenterToScreen();
        }

        
        /// <summary>
        /// Third step of the workflow: picks tshark, parses the topology chosen earlier, draws it
        /// as a tree and analyzes the capture in filepath in the selected mode. It ends by
        /// re-enabling only the capture button, so a new run again needs capture, topology and
        /// tshark in that order.
        /// </summary>
        private void bSelectandStart_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Exe files (tshark.exe)|tshark.exe";
            fd.FilterIndex = 2;
            fd.RestoreDirectory = true;
            fd.Title = "Load Tshark and start the packet analyzer";
            // Per-run accumulators are cleared here; the table rows were already cleared when the
            // capture was chosen.
            Array.Clear(numberPKT, 0, numberPKT.Length);
            Array.Clear(addressTMP, 0, addressTMP.Length);
            Array.Clear(commandTMP, 0, commandTMP.Length);
            Array.Clear(dataTMP, 0, dataTMP.Length);
            Array.Clear(addrretxTMP, 0, addrretxTMP.Length);
            Array.Clear(nretxTMP, 0, nretxTMP.Length);
            Array.Clear(RSSI, 0, RSSI.Length);
            Array.Clear(LQI, 0, LQI.Length);

            // Next free slot in addrretxTMP, advanced when a pair with a repeated hop is first
            // registered.
            int l1 = 0;       

            if (listBox1 != null)
            {
                listBox1.Items.Clear();
            }

            FileInfo NewFile;

            try
            {
                // Cancelling returns with the buttons unchanged; any exception while reading the
                // XML lands in the catch, which re-enables all three buttons so the user can start
                // over.
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    NewFile = new FileInfo(fd.FileName);
                    exepath = NewFile.DirectoryName + "\\" + NewFile.Name;
                    XmlReadFromFile xr = new XmlReadFromFile(xmlname, xmldirectory);
                    xr.readFileXml(xr.getPath());
                    netFromFile = xr.getGenealogicTree();

                    bLoadTopology.Enabled = false;
                    bLoadPcapFile.Enabled = true;
                    bSelectandStart.Enabled = false;
                }
                else
                {
                    return;
                }
            }
            catch
            {
                MessageBox.Show("WARNING: invalid topology file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bLoadTopology.Enabled = true;
                bLoadPcapFile.Enabled = true;
                bSelectandStart.Enabled = true;
                return;
            }
            
            // The two hyphen-separated parts of the topology PAN ID are joined, so "1A-2B" becomes
            // "1A2B" and the filter reads wpan.dst_pan==0x1A2B. This local pan hides the field,
            // which only setPanId updates.
            string panstring = netFromFile.get_panIdString();
            string[] json1 = new string[2];
            json1 = panstring.Split('-');
            string pan = (string)(json1[0] + json1[1]);
            setPanId(pan);
            Console.WriteLine(filepath);
            // Without a -T option tshark prints one summary line per matching frame, so a count of
            // zero means no frame in the capture is addressed to this PAN; the run still continues
            // after the warning.
            if ((countLinesInString(appFilter("-r \"" + filepath + "\" -R \"wpan.dst_pan==0x" + pan + "\"")) == 0))
            {
                MessageBox.Show("PAN-ID is not correct!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
                       

            // The tree is rebuilt from scratch: the root is pink and its descendants are colored
            // by device type in ChildrenVisit2.
            TreeNodeZigBee firstNode = netFromFile.get();

            menu3 = new ContextMenuStrip();

            ToolStripMenuItem netaddress = new ToolStripMenuItem();
            netaddress.Text = "Network address: " + firstNode.getNetAddressString();
            ToolStripMenuItem typeofdevice = new ToolStripMenuItem();
            typeofdevice.Text = "Type of device: " + firstNode.getType();
            ToolStripMenuItem macaddress = new ToolStripMenuItem();
            macaddress.Text = "MAC address: " + firstNode.getMACAddressString();
            ToolStripMenuItem rdc = new ToolStripMenuItem();
            rdc.Text = "Receiver on when idle: " + firstNode.getROWI();
            ToolStripMenuItem panId = new ToolStripMenuItem();
            panId.Text = "Pan ID: " + netFromFile.get_panIdString();
            menu3.Items.AddRange(new ToolStripMenuItem[] {netaddress,typeofdevice,macaddress,rdc,panId});

            treeView1.Nodes.Clear();
            treeView1.BeginUpdate();
            treeNode2 = treeView1.Nodes.Add(firstNode.getNetAddressString());
            treeNode2.BackColor = Color.LightPink;

            if (firstNode == null) return;
            treeNode2.ContextMenuStrip = menu3;

            Queue inspectionQueue = new Queue();
            // ChildrenVisit2 expects exactly the root's address in the queue; it dequeues that
            // entry to find the node whose children it adds.
            inspectionQueue.Enqueue(new QueueElement(firstNode.getNetAddress()));

            ChildrenVisit2(firstNode, treeNode2, inspectionQueue);
             
            treeView1.EndUpdate();
            treeView1.ExpandAll();

            Queue inspectionQueue2 = new Queue();
            inspectionQueue2.Enqueue(new QueueElement(firstNode.getNetAddress()));
            
            
            // MAC mode: each distinct frame line is grouped by its 16-bit MAC source and
            // destination.
            if (radioButton1.Checked)
            {
                // Grid columns appear only after the first DataSource binding, so table is set up
                // once; a second setup would add column names table already has, which
                // DataColumnCollection rejects.
                if (dataGridView1.ColumnCount == 0)
                {
                    SetUpDataGridView();
                }

                dataGridView2.Hide();
                table.Rows.Add();
                dataGridView1.Show();
                
                if (listBox1 != null)
                {
                    listBox1.Hide();
                }

                // One tab-separated line per frame: MAC source, MAC destination, RSSI and
                // correlation (LQI); the last field keeps the line's carriage return, which is cut
                // off before parsing.
                string filter = "-r \"" + filepath + "\" -R \"wpan.dst_pan==0x" + getPanId() + "\" -Tfields -e wpan.src_addr16 -e wpan.dst_addr16 -e wpan.rssi -e wpan.correlation";
                string linee = appFilter(filter);
                progressBar1.Value = 3;
                progressBar1.Refresh();
                // Only newline-terminated lines are counted, so the empty piece Split yields after
                // the final newline is not visited.
                int lines = countLinesInString(linee);
                
                string[] linee_splitted = new string[lines];
                linee_splitted = linee.Split('\n');

                string[] elem = new string[4];
                Queue datiora = new Queue();
                string[] a = new string[2];
                for (int lg = 0; lg < lines; lg++)
                {
                    elem = linee_splitted[lg].Split('\t');
                    // Keeps the RSSI text before any carriage return.
                    a = elem[2].Split('\r');
                    elem[2] = a[0];
                    
                    QueueElementSniffing3 o = new QueueElementSniffing3(elem);

                    // Lines with an empty source field are skipped, as are elements that
                    // Queue.Contains finds equal, by QueueElementSniffing3's Equals, to one
                    // already queued.
                    if (elem[0] != "" && (!datiora.Contains(o)))
                    {
                        datiora.Enqueue(o);
                        aQueue_stat.Enqueue(o);
                    }
                }

                
                QueueElementSniffing3 [] fileData = new QueueElementSniffing3[datiora.Count];
                // Snapshot of the distinct elements taken before the queue is drained, reused for
                // the deviation pass below.
                datiora.CopyTo(fileData, 0);

                int Ndata = datiora.Count;
                bool trovato = false;
                int q1 = 0;
                int q = 0;
                while (datiora.Count > 0)
                {
                    // Inside the loop Ndata is at least 1; with 200 elements and 150 still queued
                    // the bar shows (200 - 150) * 100 / 200 = 25.
                    progressBar1.Value = (Ndata - datiora.Count) * 100/Ndata;
                    progressBar1.Refresh();

                    QueueElementSniffing3 point = (QueueElementSniffing3)datiora.Dequeue();
                    string[] indd = point.getAddress();

                    // Scans all 100 slots for the key "src-dst"; empty slots are null and do not
                    // equal a key. Elements A-B, C-D, A-B leave slot 0 = A-B with count 2 and slot
                    // 1 = C-D with count 1.
                    for (int g = 0; g < 100; g++)
                    {
                        if (addressTMP[g] == indd[0] + "-" + indd[1])
                        {
                            trovato = true;
                            q = g;
                        }
                    }

                    if (trovato)
                    {
                        numberPKT[q]++;
                        RSSI[q] = Convert.ToDouble(indd[2]) + RSSI[q];
                        indd[3] = indd[3].Substring(0, indd[3].Length - 1);
                        LQI[q] = Convert.ToDouble(indd[3]) + LQI[q]; 
                    }
                    else
                    {

                        // A new pair takes slot q1, the next unused one, so at most 100 distinct
                        // pairs fit.
                        addressTMP[q1] = indd[0] + "-" + indd[1];
                        numberPKT[q1]++;
                        RSSI[q1] = Convert.ToDouble(indd[2])+ RSSI[q1];
                        indd[3] = indd[3].Substring(0, indd[3].Length - 1);
                        LQI[q1] = Convert.ToDouble(indd[3])+ LQI[q1];
                        q1++;
                    }
                    trovato = false;
                }

                //medie dei dati raggruppati
                for (int i = 0; i < addressTMP.Length; i++)
                {
                    // Means are taken only for filled slots; RSSI values -60 and -70 sum to -130
                    // and give -65.
                    if (addressTMP[i] != null)
                    { 
                    RSSI[i] = RSSI[i] / numberPKT[i];
                    LQI[i] = LQI[i] / numberPKT[i];
                    }                    
                }
                          
                //calcolo della deviazione standard                
                double[] rssiTMP = new double[100];
                double[] lqiTMP = new double[100];
                // Second pass over the distinct elements adds each one's squared distance from its
                // slot mean, building the numerators for the deviations below.
                for (int u = 0; u < fileData.Length; u++)
                {
                    string[] ina = new string[4];
                    ina = fileData[u].getAddress();
                    for (int i = 0; i < addressTMP.Length; i++)
                    {
                        if (addressTMP[i] == ina[0] + "-" + ina[1])
                        {
                            rssiTMP[i] += (Convert.ToDouble(ina[2])-RSSI[i]) * (Convert.ToDouble(ina[2])-RSSI[i]);
                            lqiTMP[i] += (Convert.ToDouble(ina[3])-LQI[i]) * (Convert.ToDouble(ina[3])-LQI[i]);
                        }
                    }
                }

                for (int i = 0; i < addressTMP.Length; i++)
                {
                    if (addressTMP[i] != null)
                    {
                        // A 0xffff destination is shown as broadcast: "0x1234-0xffff" keeps its
                        // first 7 characters, "0x1234-", and becomes "0x1234-Broadcast".
                        if (addressTMP[i].Contains("0xffff"))
                        {
                            r0[c0] = addressTMP[i].Substring(0, 7) + "Broadcast";
                        }
                        else
                        {
                            r0[c0] = addressTMP[i];
                        }

                        r0[c1] = numberPKT[i];
                        r0[c2] = Math.Round(RSSI[i], 4);
                        // Square root of the sum of squared deviations divided by the count.
                        // For -60 and -70 around -65 this is sqrt((25 + 25) / 2) = 5, the population
                        // standard deviation.
                        r0[c3] = Math.Round(Math.Sqrt(rssiTMP[i] / numberPKT[i]), 4);
                        r0[c4] = Math.Round(LQI[i], 4);
                        r0[c5] = Math.Round(Math.Sqrt(lqiTMP[i] / numberPKT[i]), 4);
                        // A DataRow already in a table cannot be added again, so r0 is replaced by
                        // a fresh NewRow after each add.
                        table.Rows.Add(r0);
                        r0 = table.NewRow();
                    }
                }

                dataGridView1.Show();
                // Binding makes the grid generate its columns, which the ColumnCount check above
                // relies on at the next run.
                dataGridView1.DataSource = table;

                dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Ascending); //sort dei dati

                dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                if (listBox1 != null)
                {
                    listBox1.Hide();
                }
            
            }    
            else if (radioButton2.Checked)
            {
                progressBar1.Value = 1;
                progressBar1.Refresh();
                bRefreshColor.Show();

                if (listBox1 != null)
                {
                    listBox1.Show();
                }
                else
                {
                    // InitializeComponent does not create listBox1, so the first Network run
                    // builds it here and later runs show it again.
                    listBox1 = new ListBox();
                    this.Controls.Add(listBox1);
                    this.listBox1.FormattingEnabled = true;
                    this.listBox1.Location = new System.Drawing.Point(846, 454);
                    this.listBox1.Name = "listBox1";
                    this.listBox1.Size = new System.Drawing.Size(218, 95);
                    this.listBox1.TabIndex = 13;
                }
                dataGridView1.Hide();

                if (dataGridView2.ColumnCount == 0)
                {
                    SetUpDataGridView2();
                }

                // Adds a row whose columns are all DBNull.
                table2.Rows.Add();
                
                // PER DTA E CMD PACKETS
                string filter = "-r \"" + filepath + "\" -R \"wpan.dst_pan==0x" + getPanId() + "\" -Tfields -e zbee.nwk.src -e zbee.nwk.dst -e zbee.nwk.seqno -e zbee.nwk.frame_type";
                string linee = appFilter(filter);
                progressBar1.Value = 3;
                progressBar1.Refresh();
                int lines = countLinesInString(linee);

                string[] linee_splitted = new string[lines];
                linee_splitted = linee.Split('\n');

                string[] elem = new string[4];
                Queue datiora = new Queue();
                string[] a = new string[2];
                for (int lg = 0; lg < lines; lg++)
                {


                    elem = linee_splitted[lg].Split('\t');
                    a = elem[2].Split('\r');
                    elem[2] = a[0];


                    QueueElementSniffing3 o = new QueueElementSniffing3(elem);


                    if (elem[0] != "" && (!datiora.Contains(o)))
                    {
                        datiora.Enqueue(o);
                        aQueue_stat.Enqueue(o);
                    }
                }
                progressBar1.Value = 6;
                progressBar1.Refresh();

                // PER ROUTE

                filter = "-r \"" + filepath + "\" -R \"wpan.dst_pan==0x" + getPanId() + "\" -Tfields -e zbee.nwk.src -e zbee.nwk.dst -e wpan.src_addr16 -e wpan.dst_addr16 -e zbee.nwk.frame_type -e zbee.nwk.seqno";
                string linee2 = appFilter(filter);
                progressBar1.Value = 8;
                progressBar1.Refresh();
                int lines2 = countLinesInString(linee2);

                string[] linee_splitted2 = new string[lines2];
                linee_splitted2 = linee2.Split('\n');

                string[] elem2 = new string[6];
                Queue datiaodv = new Queue();
                string[] b = new string[2];
                for (int j = 0; j < lines2; j++)
                {

                    elem2 = linee_splitted2[j].Split('\t');
                    // The sequence number is last here, so its carriage return is stripped before
                    // the element is built and compared.
                    b = elem2[5].Split('\r');
                    elem2[5] = b[0];

                    QueueElementSniffing6 p = new QueueElementSniffing6(elem2);

                    if (elem2[0] != "" && (!datiaodv.Contains(p)))
                    {
                        datiaodv.Enqueue(p);
                    }                   

                }
                progressBar1.Value = 10;
                progressBar1.Refresh();

                QueueElementSniffing3 [] fileData = new QueueElementSniffing3[datiora.Count];
                datiora.CopyTo(fileData, 0);

                QueueElementSniffing6 [] fileData2 = new QueueElementSniffing6[datiaodv.Count];
                datiaodv.CopyTo(fileData2, 0);

                // route gets one entry per distinct element in processing order, so each row can
                // be compared with the routes already seen.
                int sizee = datiora.Count;

                string[] route = new string[sizee];
                //array di contenimento della route, la creo perchè è un array di stringhe e non di caratteri,quindi posso ciclare tante volte come la advertising external route
                int oo = 0;

                int Ndata = datiora.Count;
                bool trovato = false;
                int q1 = 0;
                int q = 0;
                while (datiora.Count > 0)
                {
                    progressBar1.Value = (Ndata - datiora.Count) * 100/Ndata;
                    progressBar1.Refresh();

                    QueueElementSniffing3 point = (QueueElementSniffing3)datiora.Dequeue();
                    string[] indd = point.getAddress();

                    for (int g = 0; g < 100; g++)
                    {
                        if (addressTMP[g] == indd[0] + "-" + indd[1])
                        {
                            trovato = true;
                            q = g;
                        }
                    }

                    // Unlike MAC mode, a new pair starts with count 0 and only later sightings
                    // increment it; AggiornaCella adds the missing 1 when it writes the grid.
                    if (trovato)
                    {
                        numberPKT[q]++;
                    }
                    else
                    {
                        addressTMP[q1] = indd[0] + "-" + indd[1];
                        q1++;
                         
                    }
                    trovato = false;


                    
                    // Destinations 0xfff8 through 0xffff are all labeled broadcast; those rows get
                    // the label in place of a route and zero counts.
                    if (indd[1] == "0xffff" || indd[1] == "0xfffe" || indd[1] == "0xfffd" || indd[1] == "0xfffc" || indd[1] == "0xfffb" || indd[1] == "0xfffa" || indd[1] == "0xfff9" || indd[1] == "0xfff8")
                    {
                        r20[c20] = indd[0] + "-Broadcast";
                        r20[c21] = indd[0] + "-Broadcast";
                        route[oo] = indd[0] + "-Broadcast";
                        r20[c22] = 0;
                        r20[c23] = 0;
                        r20[c24] = 0;

                    }
                    else
                    {
                        r20[c20] = indd[0] + "-" + indd[1];
                        r20[c21] = "";
                        // Collects every MAC hop of this network frame as "macsrc-macdst**". A
                        // frame from 0x0001 to 0x0003 relayed by 0x0002 yields
                        // "0x0001-0x0002**0x0002-0x0003**", 15 characters per hop, which
                        // dataGridView2_CellClick relies on. A hop already in the route counts as
                        // a retransmission for the pair.
                        for (int m = 0; m < datiaodv.Count; m++)
                        {
                            if (fileData2[m].getAddress()[0] == indd[0] && fileData2[m].getAddress()[1] == indd[1] && fileData2[m].getAddress()[5] == indd[2])
                            {
                                if (!r20[c21].ToString().Contains(fileData2[m].getAddress()[2].ToString() + "-" + fileData2[m].getAddress()[3].ToString()))
                                {
                                    r20[c21] = r20[c21] + fileData2[m].getAddress()[2].ToString() + "-" + fileData2[m].getAddress()[3].ToString() + "**";

                                }
                                else
                                {
                                    // The first repeated hop of a pair only registers the pair at
                                    // index l1; each later repeat increments nretxTMP for every
                                    // slot holding that key.
                                    bool trovatoaddr = false;
                                    for (int j = 0; j < addrretxTMP.Length; j++)
                                    {
                                        if (addrretxTMP[j] == indd[0] + "-" + indd[1])
                                        {
                                            nretxTMP[j]++;
                                            trovatoaddr = true;
                                        }
                                    }
                                    if (!trovatoaddr)
                                    {
                                        addrretxTMP[l1] = indd[0] + "-" + indd[1];
                                        l1++;
                                    }
                                   
                                }
                            }
                        }

                        route[oo] = r20[c21].ToString();

                        r20[c22] = 0;

                        // Classifies the frame for its pair's slot by the first six characters of
                        // the frame type: "0x0000" counts as data and "0x0001" as command. indd[3]
                        // is overwritten with the cut text.
                        for (int j = 0; j < dataTMP.Length; j++) 
                        {
                            if (addressTMP[j] != null)                         
                             {
                                 if (indd[0] + "-" + indd[1] == addressTMP[j])
                                 {                              
                                     StringBuilder filterrssi = new StringBuilder();
                                     filterrssi.Append(indd[3].Substring(0, 6));
                                     indd[3] = filterrssi.ToString();   
                                     if (indd[3] == "0x0000")
                                     {
                                         dataTMP[j]++;
                                     }
                                     if (indd[3] == "0x0001")
                                     {
                                         commandTMP[j]++;
                                     }
                                 }
                             }
                        }

                        // The data and command counts are written into the grid by AggiornaCella
                        // after binding.
                        r20[c23] = 0;                        
                        r20[c24] = 0;
                    }
                    // route[oo] already holds this row's route and later entries are still null,
                    // so ripetuti is at least 1; a row is added only the first time its route text
                    // appears, so later rows with the same text, an empty route included, are
                    // dropped.
                    int ripetuti = 0; 
                    for (int yy = 0; yy < sizee; yy++)
                    {
                        if (route[yy] == r20[c21].ToString())
                        {
                            ripetuti++;
                        }
                    }
                    if (ripetuti <= 1)
                    { 
                        table2.Rows.Add(r20);                        
                        // When a row is dropped, r20 is not renewed and the next element
                        // overwrites its fields.
                        r20 = table2.NewRow();  
                    }
                    oo++;
                }
                progressBar1.Value = 100;
                // Sorting the bound view keeps the grid's row order when rows are removed below
                // (under Mono the grid's Sort alone reorders only its own rows).
                table2.DefaultView.Sort = "[" + c20.ColumnName + "] ASC";
                dataGridView2.DataSource = table2;
                dataGridView2.Sort(dataGridView2.Columns[0], ListSortDirection.Ascending); //sort dei dati
                dataGridView2.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                
                // Must run after binding and sorting, because it works on the grid's rows rather
                // than on table2.
                AggiornaCella();
                
            }
            
            // Only the capture button is re-enabled; loading the topology and starting follow it
            // again in sequence.
            bLoadPcapFile.Enabled = true;
            progressBar1.Value = 0;
            progressBar1.Refresh();
            
        }

        /// <summary>
        /// Post-processes the Network grid. It relabels and merges broadcast slots, writes per-pair
        /// counts into the bound rows and removes broadcast rows. It then lists retransmissions in
        /// listBox1 and drops rows whose route lacks an endpoint when another row for the same pair
        /// has a complete one. Rows are addressed by grid index, so removals are gathered first and
        /// applied afterwards in ascending order.
        /// </summary>
        private void AggiornaCella() { 
          // Aggiorna Broadcast
            
            for (int ho = 0; ho < 100; ho++)
            {
                // Any destination from 0xfff8 to 0xffff in a slot key becomes "Broadcast" after
                // the first 7 characters, so "0x1234-0xfffa" gives "0x1234-Broadcast".
                if (addressTMP[ho] != null)
                {
                    if (addressTMP[ho].Contains("0xffff") || addressTMP[ho].Contains("0xfffe") || addressTMP[ho].Contains("0xfffd") || addressTMP[ho].Contains("0xfffc") || addressTMP[ho].Contains("0xfffb") || addressTMP[ho].Contains("0xfffa") || addressTMP[ho].Contains("0xfff9") || addressTMP[ho].Contains("0xfff8"))
                    {
                        StringBuilder addrTMP = new StringBuilder();
                        addrTMP.Append(addressTMP[ho].Substring(0, 7));
                        addrTMP.Append("Broadcast");                        
                        addressTMP[ho] = addrTMP.ToString();
                    }                                                           
                }
            }

            // Aggiorna Campi della Routing Table (riempiuti in tutti i casi)            

            for (int i = 0; i < 100; i++)
            {
                if (addressTMP[i] != null)
                {
                    if (addressTMP[i].Contains("Broadcast"))
                    {
                        // tmp is the 6-character source, such as "0x1234"; later broadcast slots
                        // containing it become "cancelled" and their counts are added to slot i,
                        // leaving one broadcast slot per source.
                        string tmp = addressTMP[i].Substring(0, 6);
                        for (int j = i + 1; j < 100; j++)
                        {
                            if (addressTMP[i] != null && addressTMP[j] != null && addressTMP[j].Contains(tmp) && addressTMP[j].Contains("Broadcast"))
                            {
                                addressTMP[j] = "cancelled";
                                numberPKT[i] = numberPKT[i] + numberPKT[j];
                            }

                        }
                    }
                }
            }

               
            // Aggiorna Broadcast     
            
            int count = dataGridView2.RowCount - 1;
            int[] toremove = new int[100];
            int countremove = 0;
           
            for (int i = 1; i < count; i++) 
            {
                if (dataGridView2.Rows[i].Cells[0].Value.ToString() != null)
                {
                    string addressTMP_db = dataGridView2.Rows[i].Cells[0].Value.ToString();
                    // Broadcast rows are only recorded here and deleted after the loop, so indices
                    // stay valid while the counts are written.
                    if (addressTMP_db.Contains("Broadcast"))
                    {
                        toremove[countremove] = i;
                        countremove++;
                    }
                    else
                    {
                        for (int j = 0; j < addressTMP.Length; j++)
                        {

                            if (dataGridView2.Rows[i].Cells[0].Value.ToString() == addressTMP[j])
                            {

                                // A pair's first sighting created its slot without counting, so 1
                                // is added back: three distinct frames for a pair give 0 + 1 + 1 =
                                // 2 and show 3.
                                dataGridView2.Rows[i].Cells[2].Value = (numberPKT[j] + 1);
                                dataGridView2.UpdateCellValue(2, i);

                                dataGridView2.Rows[i].Cells[3].Value = dataTMP[j];
                                dataGridView2.UpdateCellValue(3, i);

                                dataGridView2.Rows[i].Cells[4].Value = commandTMP[j];
                                dataGridView2.UpdateCellValue(4, i);
                            }

                        }
                    }
                }
            }


            int countremoveaddr = 0;
            // Unused entries of toremove are 0, and row 0 is not gathered because the loop starts
            // at 1, so only positive values mark rows to delete.
            for (int i = 0; i < toremove.Length; i++)
            {
                if (toremove[i] > 0)
                {
                    // Indices were gathered in ascending order, and every removal shifts later
                    // rows up by one. Each index is therefore lowered by the number of removals
                    // already made: rows 3 and 5 are removed as 3, then 4.
                    // The bound row itself (Mono's RemoveAt drops a grid row but not the data row).
                    ((DataRowView)dataGridView2.Rows[toremove[i] - countremoveaddr].DataBoundItem).Delete();
                    countremoveaddr++;
                }
            }

            dataGridView2.Update();
                        
            // One line "src-dst --> n" per pair in addrretxTMP; listBox1 was cleared at the start
            // of the run.
            listBox1.Items.Add("HOP --> Num Retransmission:");
            for (int i = 0; i < addrretxTMP.Length; i++)
            {
                if (addrretxTMP[i] != null)
                {
                    listBox1.Items.Add(addrretxTMP[i] + " --> " + nretxTMP[i]);
                }
            }

            //Aggiorna Colonna routing table 
            Array.Clear(toremove, 0, toremove.Length);

            int countrm = 0;
            for (int i = 1; i < dataGridView2.RowCount - 1; i++)
            {
                if (dataGridView2.Rows[i].Cells[0].Value.ToString() != null)
                {
                    StringBuilder tmp = new StringBuilder();
                    tmp.Append(dataGridView2.Rows[i].Cells[0].Value.ToString());
                    // A key longer than 12 characters has a 6-character source at 0 and a
                    // 6-character destination at 7, so "0x0001-0x0003" gives "0x0001" and
                    // "0x0003".
                    if ((tmp.ToString() != null) && (tmp.ToString().Length > 12))
                    {
                        string is1 = tmp.ToString().Substring(0, 6);

                        string is2 = tmp.ToString().Substring(7, 6);

                        // A row whose route lacks either endpoint is removed when another row with
                        // the same key has a route containing both; row i fails that test itself,
                        // so it cannot match itself, and a row without a complete sibling stays.
                        if (!dataGridView2.Rows[i].Cells[1].Value.ToString().Contains(is1) || !dataGridView2.Rows[i].Cells[1].Value.ToString().Contains(is2))
                        {
                            for (int j = 0; j < dataGridView2.RowCount - 1; j++)
                            {
                                if (dataGridView2.Rows[i].Cells[0].Value.ToString() == dataGridView2.Rows[j].Cells[0].Value.ToString() && dataGridView2.Rows[j].Cells[1].Value.ToString().Contains(is1) && dataGridView2.Rows[j].Cells[1].Value.ToString().Contains(is2))
                                {
                                    toremove[countrm] = i;
                                    countrm++;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Same index shifting as the earlier removal.
            countremoveaddr = 0;
            for (int i = 0; i < toremove.Length; i++)
            {
                if (toremove[i] > 0)
                {
                    ((DataRowView)dataGridView2.Rows[toremove[i] - countremoveaddr].DataBoundItem).Delete();
                    countremoveaddr++;
                }
            }

            dataGridView2.Show();
        }

        private void bStatistic_Click(object sender, EventArgs e)
        {
            
        }

       public void setPanId(string pan)
       {
           this.pan = pan;
       }

       /// <summary>
       /// Null until the first start has read the topology.
       /// </summary>
       public string getPanId()
       {
           return pan;
       }

       /// <summary>
       /// Runs tshark synchronously with the given arguments and returns all it wrote to standard
       /// output, also echoing it to the console. ReadToEnd blocks until tshark closes that output,
       /// so the UI thread waits for each call. Standard error is not redirected, so errors add no
       /// lines to the result.
       /// </summary>
       private string appFilter(string filter)
       {
           Process p = new Process();
           p.StartInfo.FileName = exepath;
           p.StartInfo.Arguments = (filter);
           p.StartInfo.UseShellExecute = false;
           p.StartInfo.RedirectStandardOutput = true;
           p.StartInfo.CreateNoWindow = true;
           p.Start();
           string output = p.StandardOutput.ReadToEnd();
           Console.Write(output);
           return output;
       }
            
       /// <summary>
       /// Builds tshark arguments for one directed MAC link. Each address goes through
       /// BitConverter.ToString and its first two bytes are joined: {0x12, 0x34} gives "12-34",
       /// then "1234", used as 0x1234. NUM_TRANSMISSION yields summary lines for counting, RSSI and
       /// LQI one field value per frame, and any other type a message text instead of arguments.
       /// </summary>
       private string createFilter(byte[] source, byte[] destination, string epath, string fpath, string typeoffilter)
       {
           string srcaddr = BitConverter.ToString(source);
           string[] json = new string[2];
           json = srcaddr.Split('-');
           string src = (string)(json[0] + json[1]);

           string destn = BitConverter.ToString(destination);
           string[] json2 = new string[2];
           json2 = destn.Split('-');
           string dest = (string)(json2[0] + json2[1]);

           switch (typeoffilter)
           {
               case "NUM_TRANSMISSION":
                   string str = ("-r \"" + fpath + "\" -R \"wpan.src_addr16==0x" + src + " and wpan.dst_addr16==0x" + dest + " and wpan.dst_pan==0x"+ getPanId() + "\"");
                   Console.WriteLine(str);
                   return str;
               case "RSSI":
                   return ("-r \"" + fpath + "\" -R \"wpan.src_addr16==0x" + src + " and wpan.dst_addr16==0x" + dest + " and wpan.dst_pan==0x"+ getPanId() + "\" -Tfields -e wpan.rssi");
               case "LQI":
                   return ("-r \"" + fpath + "\" -R \"wpan.src_addr16==0x" + src + " and wpan.dst_addr16==0x" + dest + " and wpan.dst_pan==0x"+ getPanId() + "\" -Tfields -e wpan.correlation");
               default:
                   return ("no option selected!");
           }
       }

       /// <summary>
       /// Counts '\n' characters: "a\nb\n" gives 2, "a\nb" gives 1 because a last line without a
       /// newline is not counted, and "" gives 0.
       /// </summary>
       public int countLinesInString(string s)
       {
           int lines = 0, position = 0;

           while ((position = s.IndexOf('\n', position)) != -1)
           {
               lines++;
               position++;
           }
           return lines;
       }

       /// <summary>
       /// Turns tshark output with one integer per line into its mean and population standard
       /// deviation as strings. Only newline-terminated lines are read, and Convert.ToInt32 accepts
       /// the trailing carriage return as white space. For -50 and -54 the mean is -52 and the
       /// deviation sqrt((4 + 4) / 2) = 2; with no lines both results are "0".
       /// </summary>
       public string[] Statistics(string s)
       {
           int lines = countLinesInString(s);
           
           if (lines != 0)
           {
           string[] linee_pkt = new string[lines];
           linee_pkt = s.Split('\n');
           int[] num_linee = new int[lines];
           int i = 0;


           for (i = 0; i < lines; i++)
           {
               // Leading minus signs are stripped and the parsed value negated, so "-50" gives
               // -50.
               if (linee_pkt[i].Contains("-"))
               {
                   linee_pkt[i] = linee_pkt[i].TrimStart('-');
                   num_linee[i] = Convert.ToInt32(linee_pkt[i]);
                   num_linee[i]=-num_linee[i];
               }
               else
               {
                   num_linee[i] = Convert.ToInt32(linee_pkt[i]);
               }
           }

           double sommaRSSI = 0;
           for (i = 0; i < lines; i++)
           {
               sommaRSSI = sommaRSSI + num_linee[i];
           }
           sommaRSSI = sommaRSSI / lines;

           double sommadevstd = 0;
           for (i = 0; i < lines; i++)
           {
               sommadevstd = sommadevstd + (num_linee[i] - sommaRSSI) * (num_linee[i] - sommaRSSI);
           }
           sommadevstd = sommadevstd / lines;

           
           string[] stringa_stat = new string[2];
           stringa_stat[0] = Convert.ToString(sommaRSSI);
           
           stringa_stat[1] = Convert.ToString(Math.Sqrt(sommadevstd));
           return (stringa_stat);
           }
           else
           {
               string[] stringa_stat = new string[2];
               stringa_stat[0] = "0";
               stringa_stat[1]= "0";
               return (stringa_stat);
           }
       }

       /// <summary>
       /// Reads only the first line, which must be exactly "0x0000" or "0x0001" followed by a
       /// carriage return to be recognized; empty output gives "-".
       /// </summary>
       public string FrameType(string s)
       {
           int lines = countLinesInString(s);

           if (lines != 0)
           {
               string[] linee = new string[lines];

               linee = s.Split('\n');

               if (linee[0] == "0x0000\r")
               {
                   return ("Data");
               }
               else if (linee[0] == "0x0001\r")
               {
                   return ("Command");
               }
               else
               {
                   return ("not detected");
               }
               
           }
           else
           {
               return ("-");
           }

       }

       /// <summary>
       /// Flattens tab-separated lines into one string by dropping newlines and tabs and turning
       /// each carriage return into " - ". "0x0001\t0x0002\r\n0x0002\t0x0003\r\n" becomes
       /// "0x00010x0002 - 0x00020x0003 - ", and output without a newline gives "-".
       /// </summary>
       public string Route(string s)
       {
           int lines = countLinesInString(s);

           if (lines != 0)
           {

               string[] linee = new string[lines];

               linee = s.Split('\n');

               string a = string.Concat(linee);

               string[] line = new string[lines + 1];

               line = a.Split('\t');

               a = string.Concat(line);
               a = a.Replace("\r", " - ");

               return(a);
           }
           else
           {
               return ("-");
           }          
       }


       /// <summary>
       /// Adds the children of the node whose address heads inspectionQueue under node, coloring
       /// each by device type and attaching its context menu. Each child is enqueued and visited at
       /// once by the recursive call, which dequeues that same entry. Started with a single entry,
       /// the queue holds at most one address and returns empty, giving a depth-first copy of the
       /// topology. findNode searches from nodeZB each time, so every queued address must exist in
       /// the tree.
       /// </summary>
       private void ChildrenVisit2(TreeNodeZigBee nodeZB, TreeNode node, Queue inspectionQueue)
       {
           
           do
           {
               QueueElement elem = (QueueElement)inspectionQueue.Dequeue();
               byte[] ancestor = elem.getAddress();
               TreeNodeZigBee anc = findNode(ancestor, nodeZB);

               int lg = anc.children.Count;

               foreach (TreeNodeZigBee son in anc.children)
               {
                   prova2 = node.Nodes.Add(son.getNetAddressString());
                   switch (son.getType())
                   {
                       case "NOT DETECTED":
                           prova2.BackColor = Color.Red;
                           break;
                       case "Router":
                           prova2.BackColor = Color.LightBlue;
                           break;
                       case "End Device":
                           // End devices whose receiver-on-when-idle text is "0" are drawn darker
                           // than the others.
                           if (son.getROWI() == "0")
                               prova2.BackColor = Color.LightSlateGray;
                           else
                               prova2.BackColor = Color.LightGray;
                           break;
                       case "Unknown":
                           prova2.BackColor = Color.Yellow;
                           break;
                       default:
                           break;
                   }
                   
                   menu4 = new ContextMenuStrip();

                   ToolStripMenuItem netaddress = new ToolStripMenuItem();
                   netaddress.Text = "Network address: " + son.getNetAddressString();
                   ToolStripMenuItem typeofdevice = new ToolStripMenuItem();
                   typeofdevice.Text = "Type of device: " + son.getType();
                   ToolStripMenuItem macaddress = new ToolStripMenuItem();
                   macaddress.Text = "MAC address: " + son.getMACAddressString();
                   ToolStripMenuItem rdc = new ToolStripMenuItem();
                   rdc.Text = "Receiver on when idle: " + son.getROWI();
                   ToolStripMenuItem fatherna = new ToolStripMenuItem();
                   fatherna.Text = "Father network address: " + son.getFatherAddressString();
                   menu4.Items.AddRange(new ToolStripMenuItem[] { netaddress, typeofdevice, macaddress, rdc, fatherna});

                   prova2.ContextMenuStrip = menu4;

                   inspectionQueue.Enqueue(new QueueElement(son.getNetAddress()));
                   ChildrenVisit2(nodeZB, prova2, inspectionQueue);
               }
           
           }
           while (inspectionQueue.Count != 0);
        }
                     


       //VISITA USATA SOLO PER STATISTCHE SU CANALE (RSSI e LQI)
       private void ChildrenVisit_sniffing(TreeNodeZigBee nodeZB, Queue inspectionQueue)
       {
           
           // Walks the topology like ChildrenVisit2 and, for every parent-child link, runs tshark
           // six times: RSSI, LQI and frame count in each direction. Each direction becomes one
           // row of table, parent to child in r0 and child to parent in r1, so SetUpDataGridView
           // must already have created the columns and pending rows.
           string[] statisticheSource2Dest = new string[2];
           string[] statisticheDest2Source = new string[2];
           // Only indices 3 to 6 and 10 to 13 are used, holding the two directions' means and
           // deviations.
           string[] row = new string[14];
                     
           do
           {
               
               QueueElement elem = (QueueElement)inspectionQueue.Dequeue();
               byte[] ancestor = elem.getAddress();
               TreeNodeZigBee anc = findNode(ancestor, nodeZB);

               foreach (TreeNodeZigBee son in anc.children)
               {                   
                   statisticheSource2Dest= Statistics(appFilter(createFilter(anc.getNetAddress(), son.getNetAddress(), exepath, filepath, "RSSI")));
                   row[3] = statisticheSource2Dest[0];
                   row[4] = statisticheSource2Dest[1];

                   statisticheDest2Source= Statistics(appFilter(createFilter(son.getNetAddress(), anc.getNetAddress(), exepath, filepath, "RSSI")));
                   row[10] = statisticheDest2Source[0];
                   row[11] = statisticheDest2Source[1];

                   statisticheSource2Dest = Statistics(appFilter(createFilter(anc.getNetAddress(), son.getNetAddress(), exepath, filepath, "LQI")));
                   row[5] = statisticheSource2Dest[0];
                   row[6] = statisticheSource2Dest[1];

                   statisticheDest2Source = Statistics(appFilter(createFilter(son.getNetAddress(), anc.getNetAddress(), exepath, filepath, "LQI")));
                   row[12] = statisticheDest2Source[0];
                   row[13] = statisticheDest2Source[1];

                   double RSSI_ST2D = Math.Round(Convert.ToDouble(row[3]), 4);
                   double RSSIdev_ST2D = Math.Round(Convert.ToDouble(row[4]), 4);
                   double LQI_ST2D = Math.Round(Convert.ToDouble(row[5]), 4);
                   double LQIdev_ST2D = Math.Round(Convert.ToDouble(row[6]), 4);
                   double RSSI_D2ST = Math.Round(Convert.ToDouble(row[10]), 4);
                   double RSSIdev_D2ST = Math.Round(Convert.ToDouble(row[11]), 4);
                   double LQI_D2ST = Math.Round(Convert.ToDouble(row[12]), 4);
                   double LQIdev_D2ST = Math.Round(Convert.ToDouble(row[13]), 4);

                   r0[c0] = "node " + anc.getNetAddressString() + " - node " + son.getNetAddressString();
                   // Frame count for this direction, from the one-line-per-frame summary output.
                   r0[c1] = countLinesInString(appFilter(createFilter(anc.getNetAddress(), son.getNetAddress(), exepath, filepath, "NUM_TRANSMISSION")));
                   r0[c2] = RSSI_ST2D;
                   r0[c3] = RSSIdev_ST2D;
                   r0[c4] = LQI_ST2D;
                   r0[c5] = LQIdev_ST2D;

                   r1[c0] = "node " + son.getNetAddressString() + " - node " + anc.getNetAddressString();
                   r1[c1] = countLinesInString(appFilter(createFilter(son.getNetAddress(), anc.getNetAddress(), exepath, filepath, "NUM_TRANSMISSION")));
                   r1[c2] = RSSI_D2ST;
                   r1[c3] = RSSIdev_D2ST;
                   r1[c4] = LQI_D2ST;
                   r1[c5] = LQIdev_D2ST;

                   table.Rows.Add(r0);
                   table.Rows.Add(r1);
                   
                   r0 = table.NewRow();                   
                   r1 = table.NewRow();
                                       
                   inspectionQueue.Enqueue(new QueueElement(son.getNetAddress()));
                   ChildrenVisit_sniffing(nodeZB, inspectionQueue);
               }

           }
           while (inspectionQueue.Count != 0);

           // Runs at the end of every recursive call as well as the outer one.
           dataGridView1.DataSource = table.DefaultView;

       }

       
       /// <summary>
       /// Depth-first search for the node whose first two address bytes match ancestorAddress. The
       /// current node is tested before its children, the children are tried in order, and the
       /// first hit is returned; null when nothing matches.
       /// </summary>
       private TreeNodeZigBee findNode(byte[] ancestorAddress, TreeNodeZigBee current)
       {
           if (current.netAddress[0] == ancestorAddress[0] && current.netAddress[1] == ancestorAddress[1])
           {
               return current;
           }
           int j = 0;
           bool result = true;
           TreeNodeZigBee tn=null;
           // result turns false at the first match, which ends the loop.
           while (result && j < current.children.Count)
           {
               tn = findNode(ancestorAddress, (TreeNodeZigBee)((current.children)[j]));

               if (tn != null)
                   result = false;

               j++;
           }
           return tn;
       }

       /// <summary>
       /// Styles the MAC grid, docks it to fill the form and adds the six columns of table, then
       /// creates the pending rows r0 and r1 once those columns exist.
       /// </summary>
       private void SetUpDataGridView()
       {
           this.Controls.Add(dataGridView1);
           dataGridView1.SendToBack();     // as .NET does with a child added again; Mono keeps it in front

           DataGridViewCellStyle columnHeaderStyle = dataGridView1.ColumnHeadersDefaultCellStyle;
           columnHeaderStyle.BackColor = Color.Navy;
           columnHeaderStyle.ForeColor = Color.White;
           columnHeaderStyle.Font = new Font(dataGridView1.Font,FontStyle.Bold);

           dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;

           dataGridView1.Name = "dataGridView1";
           dataGridView1.Location = new Point(100,100);
           dataGridView1.Size = new Size(10, 10);
           dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
           dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
           dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
           dataGridView1.GridColor = SystemColors.ActiveBorder;
           dataGridView1.RowHeadersVisible = false;
           dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
           dataGridView1.MultiSelect = false;
           dataGridView1.BackgroundColor = Color.Silver;
           // Docking to fill overrides the location and size set above.
           dataGridView1.Dock = DockStyle.Fill;

           //Aggiunge le colonne della datagridView      
          
           c0 = table.Columns.Add("Source - Dest", Type.GetType("System.String"));
           c1 = table.Columns.Add("Num. msg", Type.GetType("System.Int32"));          
           c2 = table.Columns.Add("Sniffer RSSI(mean)", Type.GetType("System.Double"));
           c3 = table.Columns.Add("Sniffer RSSI(dev)", Type.GetType("System.Double"));
           c4 = table.Columns.Add("Sniffer LQI(mean)", Type.GetType("System.Double"));
           c5 = table.Columns.Add("Sniffer LQI(dev)", Type.GetType("System.Double"));
           
           
           //CREO UNA NUOVA RIGA
           r0 = table.NewRow();                     
           r1 = table.NewRow();

           dataGridView1.ReadOnly = true;
       }

       /// <summary>
       /// Same setup for the Network grid: table2 gets columns for pair, route, packet, data and
       /// command counts, and r20 is created after them.
       /// </summary>
       private void SetUpDataGridView2()
       {
           this.Controls.Add(dataGridView2);
           dataGridView2.SendToBack();     // as .NET does with a child added again; Mono keeps it in front

           DataGridViewCellStyle columnHeaderStyle = dataGridView2.ColumnHeadersDefaultCellStyle;
           columnHeaderStyle.BackColor = Color.Navy;
           columnHeaderStyle.ForeColor = Color.White;
           columnHeaderStyle.Font = new Font(dataGridView2.Font, FontStyle.Bold);

           dataGridView2.EditMode = DataGridViewEditMode.EditOnEnter;

           dataGridView2.Name = "dataGridView2";
           dataGridView2.Location = new Point(100, 100);
           dataGridView2.Size = new Size(10, 10);
           dataGridView2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
           dataGridView2.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
           dataGridView2.CellBorderStyle = DataGridViewCellBorderStyle.Single;
           dataGridView2.GridColor = SystemColors.ActiveBorder;
           dataGridView2.RowHeadersVisible = false;
           dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
           dataGridView2.MultiSelect = false;
           dataGridView2.BackgroundColor = Color.Silver;
           dataGridView2.Dock = DockStyle.Fill;

          
           c20 = table2.Columns.Add("Source - Dest", Type.GetType("System.String"));
           c21 = table2.Columns.Add("Route", Type.GetType("System.String"));
           c22 = table2.Columns.Add("n° Packets", Type.GetType("System.Int32"));
           c23 = table2.Columns.Add("Data Packets", Type.GetType("System.Int32"));
           c24 = table2.Columns.Add("Command Packets", Type.GetType("System.Int32"));
                              
           r20 = table2.NewRow();

           dataGridView2.ReadOnly = true;

       }

        private void bClosePacketAnalyzerWin_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PacketAnalyzer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A header click sorts by that column with alternating direction. A row click parses the
        /// pair and the route from the row and rebuilds the tree with source, destination and relay
        /// hops highlighted.
        /// </summary>
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex < 0 )
            {         
                ListSortDirection col_num = ListSortDirection.Ascending;
                // A new column sorts descending and is remembered; clicking it again sorts
                // ascending and resets col to 1000, so a third click is descending again.
                if (col == e.ColumnIndex) 
                {
                    col_num = ListSortDirection.Ascending;
                    col = 1000;
                }
                else
                {
                    col_num = ListSortDirection.Descending;
                    col = e.ColumnIndex;
                }
                  dataGridView2.Sort(dataGridView2.Columns[e.ColumnIndex], col_num);

            }
            else
            {                 
            DataGridViewCell cell = dataGridView2.Rows[e.RowIndex].Cells[0];

            if (cell.Value == null)
            {
                return;
            }

            string t = cell.Value.ToString();

            // The added blank row holds DBNull, whose text is empty, so clicking it does nothing.
            if (t == "")
            {
                return;
            }
 
            //calcolo del source
            StringBuilder soun = new StringBuilder();           
            // For "0x0001-0x0003", characters 2 to 5 give "0001", turned into "00-01"; the
            // destination at 9 to 12 becomes "00-03". For "0x0001-Broadcast" those are "oadc",
            // left without a hyphen and later upper-cased to "OADC".
            soun.Append(t.Substring(2, 4));
            soun.Insert(2, "-");
            string sour = soun.ToString();
            sour=sour.ToUpper();
 
            //calcolo della destinazione
            StringBuilder desti = new StringBuilder();
            desti.Append(t.Substring(9, 4));
            if (desti.ToString() != "oadc") { desti.Insert(2, "-"); }
            string dest = desti.ToString();


            DataGridViewCell cell2 = dataGridView2.Rows[e.RowIndex].Cells[1];
           
            string strada = cell2.Value.ToString();
           
            StringBuilder b = new StringBuilder();

            string[] hops = new string[10];
            int z = 0;
            // Each hop is 15 characters, such as "0x0001-0x0002**", so offset 9 of every hop holds
            // the four digits of its MAC destination. Those other than the final destination are
            // kept as relays, with room for ten. "0x0001-0x0002**0x0002-0x0003**" with destination
            // "00-03" yields only "00-02".
            for (int i = 9; i < strada.Length; i = i + 15)
            {
                b.Remove(0, b.Length);
                b.Append(strada.Substring(i, 4));
                b.Insert(2, "-");
                if (b.ToString() != dest) { hops[z] = b.ToString(); hops[z] = hops[z].ToUpper(); z++; }
            }

            // Upper-cased only after the hop comparison, which compares both in their original
            // case.
            dest = dest.ToUpper();
            
           
            //COLORI NODI
            TreeNodeZigBee firstNode = netFromFile.get();

            menu3 = new ContextMenuStrip();

            ToolStripMenuItem netaddress = new ToolStripMenuItem();
            netaddress.Text = "Network address: " + firstNode.getNetAddressString();
            ToolStripMenuItem typeofdevice = new ToolStripMenuItem();
            typeofdevice.Text = "Type of device: " + firstNode.getType();
            ToolStripMenuItem macaddress = new ToolStripMenuItem();
            macaddress.Text = "MAC address: " + firstNode.getMACAddressString();
            ToolStripMenuItem rdc = new ToolStripMenuItem();
            rdc.Text = "Receiver on when idle: " + firstNode.getROWI();
            ToolStripMenuItem panId = new ToolStripMenuItem();
            panId.Text = "Pan ID: " + netFromFile.get_panIdString();
            menu3.Items.AddRange(new ToolStripMenuItem[] { netaddress, typeofdevice, macaddress, rdc,panId });

            // The tree is rebuilt without device-type colors; a color applies only where
            // getNetAddressString yields the same upper-case hyphenated text.
            treeView1.Nodes.Clear();
            treeView1.BeginUpdate();
            treeNode2 = treeView1.Nodes.Add(firstNode.getNetAddressString());
            // Checks run in the order source, destination, broadcast, relay, so a later match
            // overrides an earlier color; with "OADC" every node except the source is marked as a
            // destination.
            if (firstNode.getNetAddressString() == sour)
            {
                treeNode2.BackColor = Color.LimeGreen;
            }
            if (firstNode.getNetAddressString() == dest)
            {
               treeNode2.BackColor = Color.Fuchsia;
            }
            if (dest == "OADC" && firstNode.getNetAddressString() != sour)
            {
                treeNode2.BackColor = Color.Fuchsia;
            }
            for (int i = 0; i < hops.Length; i++)
            {
                if (firstNode.getNetAddressString() == hops[i])
                {
                    treeNode2.BackColor = Color.Coral;
                }
            }


            if (firstNode == null) return;
            treeNode2.ContextMenuStrip = menu3;


            Queue inspectionQueue = new Queue();
            inspectionQueue.Enqueue(new QueueElement(firstNode.getNetAddress()));

            //AGGIORNA COLORI
            ChildrenVisitRoute(firstNode, treeNode2, inspectionQueue,sour,dest,hops);

            treeView1.EndUpdate();
            treeView1.ExpandAll();
            }
        }

        /// <summary>
        /// Same depth-first walk as ChildrenVisit2, applying the route colors from
        /// dataGridView2_CellClick instead of device-type colors; hops needs at least ten entries
        /// because all ten are read.
        /// </summary>
        private void ChildrenVisitRoute(TreeNodeZigBee nodeZB, TreeNode node, Queue inspectionQueue,string source, string dest, string[] hops)
        {

            do
            {
                QueueElement elem = (QueueElement)inspectionQueue.Dequeue();
                byte[] ancestor = elem.getAddress();
                TreeNodeZigBee anc = findNode(ancestor, nodeZB);

                int lg = anc.children.Count;

                foreach (TreeNodeZigBee son in anc.children)
                {
                    prova2 = node.Nodes.Add(son.getNetAddressString());

                    //COLORI NODI
                    if (son.getNetAddressString() == source)
                    {
                        prova2.BackColor = Color.LimeGreen;
                    }
                    if (son.getNetAddressString() == dest)
                    {
                        prova2.BackColor = Color.Fuchsia;
                    }
                    if (dest == "OADC" && son.getNetAddressString() != source)
                    {
                        prova2.BackColor = Color.Fuchsia;
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        if (son.getNetAddressString() == hops[i])
                        {
                            prova2.BackColor = Color.Coral;
                        }
                    }

                    menu4 = new ContextMenuStrip();

                    ToolStripMenuItem netaddress = new ToolStripMenuItem();
                    netaddress.Text = "Network address: " + son.getNetAddressString();
                    ToolStripMenuItem typeofdevice = new ToolStripMenuItem();
                    typeofdevice.Text = "Type of device: " + son.getType();
                    ToolStripMenuItem macaddress = new ToolStripMenuItem();
                    macaddress.Text = "MAC address: " + son.getMACAddressString();
                    ToolStripMenuItem rdc = new ToolStripMenuItem();
                    rdc.Text = "Receiver on when idle: " + son.getROWI();
                    ToolStripMenuItem fatherna = new ToolStripMenuItem();
                    fatherna.Text = "Father network address: " + son.getFatherAddressString();
                    menu4.Items.AddRange(new ToolStripMenuItem[] { netaddress, typeofdevice, macaddress, rdc, fatherna });

                    prova2.ContextMenuStrip = menu4;

                    inspectionQueue.Enqueue(new QueueElement(son.getNetAddress()));
                    ChildrenVisitRoute(nodeZB, prova2, inspectionQueue, source, dest, hops);
                }

            }
            while (inspectionQueue.Count != 0);
        }

        /// <summary>
        /// First step: requires a mode, clears earlier results from both tables, stores the chosen
        /// capture path and enables topology loading. The radio buttons are read again when the run
        /// starts, so the mode can still change.
        /// </summary>
        private void bLoadPcapFile_Click(object sender, EventArgs e)
        {
            if ((!radioButton1.Checked) && (!radioButton2.Checked))
            {
                MessageBox.Show("Please select MAC or Network!", "Time", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Hidden until a Network run shows it again.
            bRefreshColor.Hide();

            table.Clear();
            table2.Clear();

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "pcap files (*.pcap)|*.pcap";
            fd.FilterIndex = 2;
            fd.RestoreDirectory = true;
            fd.Title = "Load the .pcap file";
            FileInfo NewFile;

                if (fd.ShowDialog() == DialogResult.OK)
                {
                    NewFile = new FileInfo(fd.FileName);

                    filepath = NewFile.DirectoryName + "\\" + NewFile.Name;

                    bLoadPcapFile.Enabled = false;
                    bLoadTopology.Enabled = true;
                }
        }

        /// <summary>
        /// Second step: only records where the XML is; it is parsed in bSelectandStart_Click, so a
        /// bad file is reported there.
        /// </summary>
        private void bLoadTopology_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "xml files (*.xml)|*.xml";
            fd.FilterIndex = 2;
            fd.RestoreDirectory = true;
            fd.Title = "Load the topology";
            FileInfo NewFile;

            try
            {
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    NewFile = new FileInfo(fd.FileName);

                    xmldirectory = NewFile.DirectoryName;

                    xmlname = NewFile.Name;
                    bLoadTopology.Enabled = false;
                    bSelectandStart.Enabled = true;
                }
                else
                {
                    return;
                }
            }
            catch
            {
                MessageBox.Show("WARNING: invalid topology file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            }

        private void packetAnalyzer_FormClosing(object sender, FormClosingEventArgs e)
        {
            PacketAnalyzerClosed.Invoke(this, null);
        }

        private void bReset_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Re-reads the topology XML and redraws the tree with device-type colors, replacing any
        /// route highlighting from a row click; does nothing until a topology file has been chosen.
        /// </summary>
        private void bRefreshColor_Click(object sender, EventArgs e)
        {

            if (xmlname != null && xmldirectory != null)
            {
                XmlReadFromFile xr = new XmlReadFromFile(xmlname, xmldirectory);
                xr.readFileXml(xr.getPath());
                netFromFile = xr.getGenealogicTree();
                TreeNodeZigBee firstNode = netFromFile.get();


                //COLORI NODI
                menu3 = new ContextMenuStrip();

                ToolStripMenuItem netaddress = new ToolStripMenuItem();
                netaddress.Text = "Network address: " + firstNode.getNetAddressString();
                ToolStripMenuItem typeofdevice = new ToolStripMenuItem();
                typeofdevice.Text = "Type of device: " + firstNode.getType();
                ToolStripMenuItem macaddress = new ToolStripMenuItem();
                macaddress.Text = "MAC address: " + firstNode.getMACAddressString();
                ToolStripMenuItem rdc = new ToolStripMenuItem();
                rdc.Text = "Receiver on when idle: " + firstNode.getROWI();
                ToolStripMenuItem panId = new ToolStripMenuItem();
                panId.Text = "Pan ID: " + netFromFile.get_panIdString();
                menu3.Items.AddRange(new ToolStripMenuItem[] { netaddress, typeofdevice, macaddress, rdc,panId});


                treeView1.Nodes.Clear();
                treeView1.BeginUpdate();
                treeNode2 = treeView1.Nodes.Add(firstNode.getNetAddressString());
                treeNode2.BackColor = Color.LightPink;

                if (firstNode == null) { return; }
                treeNode2.ContextMenuStrip = menu3;

                Queue inspectionQueue = new Queue();
                inspectionQueue.Enqueue(new QueueElement(firstNode.getNetAddress()));

                ChildrenVisit2(firstNode, treeNode2, inspectionQueue);
                treeView1.EndUpdate();
                treeView1.ExpandAll();
               
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.bLoadTopology = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.bClosePacketAnalyzerWin = new System.Windows.Forms.Button();
            this.bLoadPcapFile = new System.Windows.Forms.Button();
            this.bSelectandStart = new System.Windows.Forms.Button();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();       
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.bRefreshColor = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(788, 28);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(344, 343);
            this.treeView1.TabIndex = 0;
            // 
            // bLoadTopology
            // 
            this.bLoadTopology.Enabled = false;
            this.bLoadTopology.Location = new System.Drawing.Point(914, 377);
            this.bLoadTopology.Name = "bLoadTopology";
            this.bLoadTopology.Size = new System.Drawing.Size(99, 23);
            this.bLoadTopology.TabIndex = 1;
            this.bLoadTopology.Text = "Load Topology";
            this.bLoadTopology.UseVisualStyleBackColor = true;
            this.bLoadTopology.Click += new System.EventHandler(this.bLoadTopology_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(1000, 1000);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(150, 150);
            this.dataGridView1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(894, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Network Topology";
            // 
            // bClosePacketAnalyzerWin
            // 
            this.bClosePacketAnalyzerWin.Location = new System.Drawing.Point(935, 643);
            this.bClosePacketAnalyzerWin.Name = "bClosePacketAnalyzerWin";
            this.bClosePacketAnalyzerWin.Size = new System.Drawing.Size(75, 23);
            this.bClosePacketAnalyzerWin.TabIndex = 4;
            this.bClosePacketAnalyzerWin.Text = "Close";
            this.bClosePacketAnalyzerWin.UseVisualStyleBackColor = true;
            this.bClosePacketAnalyzerWin.Click += new System.EventHandler(this.bClosePacketAnalyzerWin_Click);
            // 
            // bLoadPcapFile
            // 
            this.bLoadPcapFile.Location = new System.Drawing.Point(788, 377);
            this.bLoadPcapFile.Name = "bLoadPcapFile";
            this.bLoadPcapFile.Size = new System.Drawing.Size(99, 23);
            this.bLoadPcapFile.TabIndex = 5;
            this.bLoadPcapFile.Text = "Load .pcap file";
            this.bLoadPcapFile.UseVisualStyleBackColor = true;
            this.bLoadPcapFile.Click += new System.EventHandler(this.bLoadPcapFile_Click);
            // 
            // bSelectandStart
            // 
            this.bSelectandStart.Enabled = false;
            this.bSelectandStart.Location = new System.Drawing.Point(1033, 377);
            this.bSelectandStart.Name = "bSelectandStart";
            this.bSelectandStart.Size = new System.Drawing.Size(99, 23);
            this.bSelectandStart.TabIndex = 6;
            this.bSelectandStart.Text = "Select and Start";
            this.bSelectandStart.UseVisualStyleBackColor = true;
            this.bSelectandStart.Click += new System.EventHandler(this.bSelectandStart_Click);
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(1000, 1300);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(515, 150);
            this.dataGridView2.TabIndex = 7;
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(1064, 406);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(65, 17);
            this.radioButton2.TabIndex = 15;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Network";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(794, 406);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(48, 17);
            this.radioButton1.TabIndex = 14;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "MAC";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(788, 602);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(344, 23);
            this.progressBar1.TabIndex = 16;
            // 
            // bRefreshColor
            // 
            this.bRefreshColor.Location = new System.Drawing.Point(788, 2);
            this.bRefreshColor.Name = "bRefreshColor";
            this.bRefreshColor.Size = new System.Drawing.Size(99, 23);
            this.bRefreshColor.TabIndex = 17;
            this.bRefreshColor.Text = "RefreshColor";
            this.bRefreshColor.UseVisualStyleBackColor = true;
            this.bRefreshColor.Click += new System.EventHandler(this.bRefreshColor_Click);
            // 
            // PacketAnalyzer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.ClientSize = new System.Drawing.Size(1156, 678);
            this.Controls.Add(this.bRefreshColor);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.bSelectandStart);
            this.Controls.Add(this.bLoadPcapFile);
            this.Controls.Add(this.bClosePacketAnalyzerWin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.bLoadTopology);
            this.Controls.Add(this.treeView1);
            this.Name = "PacketAnalyzer";
            this.Text = "Packet Analyzer Tool";
            this.Load += new System.EventHandler(this.PacketAnalyzer_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.packetAnalyzer_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private TreeView treeView1;
      
        private Button bLoadTopology;
        /// <summary>
        /// The designer places it below the visible client area until SetUpDataGridView docks it.
        /// </summary>
        private DataGridView dataGridView1;

        private Label label1;
        private Button bClosePacketAnalyzerWin;
        private Button bLoadPcapFile;
        private Button bSelectandStart; 
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        /// <summary>
        /// Not created by InitializeComponent; the first Network run creates it, which is why
        /// earlier uses check for null.
        /// </summary>
        private ListBox listBox1;
        private Button bStatistics;
        private DataGridView dataGridView2;
        private ProgressBar progressBar1;
        private Button bRefreshColor;       
    }
}
