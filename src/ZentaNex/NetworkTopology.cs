/*
 * Lets the user build a network of modules, with one root labelled "Other" from the text boxes
 * plus one meter per grid row, save it to or load it from XML, and monitor it against a capture
 * file. bCreateTopology_Click and bLoadTopology_Click both end with myNet holding the network and
 * treeView1 redrawn from it. Save and monitoring refuse to run while the tree is empty, so one of
 * those two must succeed first. Monitoring builds per-meter arrays from myNet, then a timer tied
 * to the form repeatedly runs the external program at exepath over capture_file, sets each meter's
 * status in myNet and redraws the tree. While monitoring is on, editing, loading, saving and
 * closing are blocked.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZentaNex.SOURCE;
using ZentaNex.SOURCE.CommonCommissioning;
using System.Diagnostics;

namespace ZentaNex
{

	/// <summary>
	/// Summary description for NetworkTopology.
	/// </summary>
	public class NetworkTopology : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tracks whether the side panel with the grid is shown; bSliding_Click toggles it together
		/// with the window width.
		/// </summary>
		private bool isOpen;	
		private System.Windows.Forms.TreeView treeView1;
		/// <summary>
		/// The network currently drawn in the tree. bCreateTopology_Click and bLoadTopology_Click
		/// replace it, and save, monitoring and every redraw read it. It stays null until one of
		/// those succeeds, which is why other handlers first check that the tree has nodes.
		/// </summary>
		private netWMbus myNet;
		private System.Windows.Forms.Button bLoadTopology;
		private System.Windows.Forms.Button bSaveTopology;
		private System.Windows.Forms.Button bData;
		private System.Windows.Forms.Button bSliding;
		/// <summary>
		/// Shared by all tree builders. Each builder fills a fresh menu and fresh items here before
		/// attaching them to a node, because a ToolStripItem belongs to only one ToolStrip at a
		/// time and reusing an instance would move it out of the previous node's menu.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip menu;
		private System.Windows.Forms.ToolStripMenuItem divider0;
		private System.Windows.Forms.ToolStripMenuItem menuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuItem3;
		private System.Windows.Forms.ToolStripMenuItem menuItem4;
		private System.Windows.Forms.ToolStripMenuItem menuItem5;
		private System.Windows.Forms.GroupBox gbTopologyForm;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Button bDeleteRow;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.Button bCreateTopology;
		/// <summary>
		/// Path of the capture file that each monitoring tick passes to AppFilter after -r.
		/// </summary>
		private string capture_file;
		/// <summary>
		/// Path of the external program that AppFilter starts.
		/// </summary>
		private string exepath;
		private System.Windows.Forms.DataGridViewTextBoxColumn M_B0_dgw1;
		private System.Windows.Forms.DataGridViewTextBoxColumn M_B1_dgw1;
		private System.Windows.Forms.DataGridViewTextBoxColumn A_B0_dgw1;
		private System.Windows.Forms.DataGridViewTextBoxColumn A_B1_dgw1;
		private System.Windows.Forms.DataGridViewTextBoxColumn A_B2_dgw1;
		private System.Windows.Forms.DataGridViewTextBoxColumn A_B3_dgw1;
		private System.Windows.Forms.DataGridViewTextBoxColumn A_B4_dgw1;
		private System.Windows.Forms.DataGridViewTextBoxColumn A_B5_dgw1;
		private System.Windows.Forms.Button bClose;
		private System.Windows.Forms.TextBox tbM_B1_Other;
		private System.Windows.Forms.TextBox tbA_B0_Other;
		private System.Windows.Forms.TextBox tbM_B0_Other;
		private System.Windows.Forms.Label lM_B0_Other;
		private System.Windows.Forms.Label lA_B0_Other;
		private System.Windows.Forms.Label lM_B1_Other;
		private System.Windows.Forms.Label lOther;
		private System.Windows.Forms.TextBox tbA_B5_Other;
		private System.Windows.Forms.TextBox tbA_B1_Other;
		private System.Windows.Forms.TextBox tbA_B4_Other;
		private System.Windows.Forms.TextBox tbA_B2_Other;
		private System.Windows.Forms.TextBox tbA_B3_Other;
		private System.Windows.Forms.Label lA_B2_Other;
		private System.Windows.Forms.Label lA_B5_Other;
		private System.Windows.Forms.Label lA_B4_Other;
		private System.Windows.Forms.Label lA_B1_Other;
		private System.Windows.Forms.Label lA_B3_Other;
		private System.Windows.Forms.DataGridViewTextBoxColumn Transmission_Interval_dgw1;
		/// <summary>
		/// Root node of the tree while refreshTreeview rebuilds it; TreeviewStarting_NetDiscovered
		/// sets it and every meter node is added under it.
		/// </summary>
		private TreeNode atreenode;
		/// <summary>
		/// One entry per child of myNet, in the same order, built when monitoring starts; on each
		/// tick an entry's get_time decides whether that meter is checked.
		/// </summary>
		private dataStructure[] dataStructureArray;
		/// <summary>
		/// Transmission intervals in seconds, with 0 raised to 1, then sorted ascending. After
		/// sorting, the indexes no longer match the meters and only element 0, the shortest
		/// interval, is used, both as the timer period and as the step added to interval on each
		/// tick.
		/// </summary>
		private int[] sleepingTimes;
		/// <summary>
		/// For each meter, the highest frame number already seen in the capture, so each query only
		/// counts newer frames; every entry starts at 0.
		/// </summary>
		private int[] lastframes;
		/// <summary>
		/// Seconds of monitoring so far, kept as a sum of sleepingTimes[0] per tick and reset to 0
		/// on each start.
		/// </summary>
		private int interval;	// tempo atual
		/// <summary>
		/// Also read by bSliding_Click and NetworkTopology_FormClosing.
		/// </summary>
		private bool monitoringOn;	// true when the monitoring process is on
		/// <summary>
		/// Created anew on each start; with SynchronizingObject set to the form, Elapsed runs on
		/// the UI thread.
		/// </summary>
		private System.Timers.Timer timer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// capture_file_ and exepath_ are only stored here and are not used until the first
		/// monitoring tick.
		/// </summary>
		public NetworkTopology(string capture_file_, string exepath_)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Created after InitializeComponent and used only by bSliding_MouseHover.
			ttHelp = new System.Windows.Forms.ToolTip();

			this.CenterToScreen();
			this.Icon = Properties.Resources.JalvemexIco;
			// The panel starts hidden and disabled to match isOpen = false and the narrow client
			// size set by the designer; bSliding_Click keeps these three in step.
			gbTopologyForm.Enabled = false;
			gbTopologyForm.Visible = false;
			isOpen = false;
			capture_file = capture_file_;
			exepath = exepath_;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only when called through Dispose() and not from a
			// finalizer; the base form then releases its controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
			this.bSaveTopology = new System.Windows.Forms.Button();
			this.bData = new System.Windows.Forms.Button();
			this.bSliding = new System.Windows.Forms.Button();
			this.gbTopologyForm = new System.Windows.Forms.GroupBox();
			this.lA_B2_Other = new System.Windows.Forms.Label();
			this.lA_B5_Other = new System.Windows.Forms.Label();
			this.lA_B4_Other = new System.Windows.Forms.Label();
			this.lA_B1_Other = new System.Windows.Forms.Label();
			this.lA_B3_Other = new System.Windows.Forms.Label();
			this.tbA_B5_Other = new System.Windows.Forms.TextBox();
			this.tbA_B1_Other = new System.Windows.Forms.TextBox();
			this.tbA_B4_Other = new System.Windows.Forms.TextBox();
			this.tbA_B2_Other = new System.Windows.Forms.TextBox();
			this.tbA_B3_Other = new System.Windows.Forms.TextBox();
			this.lOther = new System.Windows.Forms.Label();
			this.lA_B0_Other = new System.Windows.Forms.Label();
			this.lM_B1_Other = new System.Windows.Forms.Label();
			this.lM_B0_Other = new System.Windows.Forms.Label();
			this.tbM_B1_Other = new System.Windows.Forms.TextBox();
			this.tbA_B0_Other = new System.Windows.Forms.TextBox();
			this.tbM_B0_Other = new System.Windows.Forms.TextBox();
			this.bCreateTopology = new System.Windows.Forms.Button();
			this.bDeleteRow = new System.Windows.Forms.Button();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.M_B0_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.M_B1_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.A_B0_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.A_B1_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.A_B2_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.A_B3_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.A_B4_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.A_B5_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Transmission_Interval_dgw1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bClose = new System.Windows.Forms.Button();
			this.gbTopologyForm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Location = new System.Drawing.Point(42, 32);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(245, 482);
			this.treeView1.TabIndex = 0;
			// 
			// bLoadTopology
			// 
			this.bLoadTopology.Location = new System.Drawing.Point(267, 520);
			this.bLoadTopology.Name = "bLoadTopology";
			this.bLoadTopology.Size = new System.Drawing.Size(48, 24);
			this.bLoadTopology.TabIndex = 2;
			this.bLoadTopology.Text = "Load";
			this.bLoadTopology.UseVisualStyleBackColor = true;
			this.bLoadTopology.Click += new System.EventHandler(this.bLoadTopology_Click);
			// 
			// bSaveTopology
			// 
			this.bSaveTopology.Location = new System.Drawing.Point(13, 520);
			this.bSaveTopology.Name = "bSaveTopology";
			this.bSaveTopology.Size = new System.Drawing.Size(48, 24);
			this.bSaveTopology.TabIndex = 3;
			this.bSaveTopology.Text = "Save";
			this.bSaveTopology.UseVisualStyleBackColor = true;
			this.bSaveTopology.Click += new System.EventHandler(this.bSaveTopology_Click);
			// 
			// bData
			// 
			this.bData.Location = new System.Drawing.Point(119, 520);
			this.bData.Name = "bData";
			this.bData.Size = new System.Drawing.Size(90, 24);
			this.bData.TabIndex = 1;
			this.bData.Text = "Start Monitoring";
			this.bData.UseVisualStyleBackColor = true;
			this.bData.Click += new System.EventHandler(this.bData_Click);
			// 
			// bSliding
			// 
			this.bSliding.Location = new System.Drawing.Point(312, 240);
			this.bSliding.Name = "bSliding";
			this.bSliding.Size = new System.Drawing.Size(14, 24);
			this.bSliding.TabIndex = 4;
			this.bSliding.Text = ">";
			this.bSliding.UseVisualStyleBackColor = true;
			this.bSliding.Click += new System.EventHandler(this.bSliding_Click);
			this.bSliding.MouseHover += new System.EventHandler(this.bSliding_MouseHover);
			// 
			// gbTopologyForm
			// 
			this.gbTopologyForm.Controls.Add(this.lA_B2_Other);
			this.gbTopologyForm.Controls.Add(this.lA_B5_Other);
			this.gbTopologyForm.Controls.Add(this.lA_B4_Other);
			this.gbTopologyForm.Controls.Add(this.lA_B1_Other);
			this.gbTopologyForm.Controls.Add(this.lA_B3_Other);
			this.gbTopologyForm.Controls.Add(this.tbA_B5_Other);
			this.gbTopologyForm.Controls.Add(this.tbA_B1_Other);
			this.gbTopologyForm.Controls.Add(this.tbA_B4_Other);
			this.gbTopologyForm.Controls.Add(this.tbA_B2_Other);
			this.gbTopologyForm.Controls.Add(this.tbA_B3_Other);
			this.gbTopologyForm.Controls.Add(this.lOther);
			this.gbTopologyForm.Controls.Add(this.lA_B0_Other);
			this.gbTopologyForm.Controls.Add(this.lM_B1_Other);
			this.gbTopologyForm.Controls.Add(this.lM_B0_Other);
			this.gbTopologyForm.Controls.Add(this.tbM_B1_Other);
			this.gbTopologyForm.Controls.Add(this.tbA_B0_Other);
			this.gbTopologyForm.Controls.Add(this.tbM_B0_Other);
			this.gbTopologyForm.Controls.Add(this.bCreateTopology);
			this.gbTopologyForm.Controls.Add(this.bDeleteRow);
			this.gbTopologyForm.Controls.Add(this.dataGridView1);
			this.gbTopologyForm.Location = new System.Drawing.Point(332, 32);
			this.gbTopologyForm.Name = "gbTopologyForm";
			this.gbTopologyForm.Size = new System.Drawing.Size(504, 482);
			this.gbTopologyForm.TabIndex = 100;
			this.gbTopologyForm.TabStop = false;
			// 
			// lA_B2_Other
			// 
			this.lA_B2_Other.AutoSize = true;
			this.lA_B2_Other.Location = new System.Drawing.Point(248, 16);
			this.lA_B2_Other.Name = "lA_B2_Other";
			this.lA_B2_Other.Size = new System.Drawing.Size(33, 13);
			this.lA_B2_Other.TabIndex = 21;
			this.lA_B2_Other.Text = "A_B2";
			// 
			// lA_B5_Other
			// 
			this.lA_B5_Other.AutoSize = true;
			this.lA_B5_Other.Location = new System.Drawing.Point(367, 16);
			this.lA_B5_Other.Name = "lA_B5_Other";
			this.lA_B5_Other.Size = new System.Drawing.Size(33, 13);
			this.lA_B5_Other.TabIndex = 20;
			this.lA_B5_Other.Text = "A_B5";
			// 
			// lA_B4_Other
			// 
			this.lA_B4_Other.AutoSize = true;
			this.lA_B4_Other.Location = new System.Drawing.Point(328, 16);
			this.lA_B4_Other.Name = "lA_B4_Other";
			this.lA_B4_Other.Size = new System.Drawing.Size(33, 13);
			this.lA_B4_Other.TabIndex = 19;
			this.lA_B4_Other.Text = "A_B4";
			// 
			// lA_B1_Other
			// 
			this.lA_B1_Other.AutoSize = true;
			this.lA_B1_Other.Location = new System.Drawing.Point(209, 16);
			this.lA_B1_Other.Name = "lA_B1_Other";
			this.lA_B1_Other.Size = new System.Drawing.Size(33, 13);
			this.lA_B1_Other.TabIndex = 18;
			this.lA_B1_Other.Text = "A_B1";
			// 
			// lA_B3_Other
			// 
			this.lA_B3_Other.AutoSize = true;
			this.lA_B3_Other.Location = new System.Drawing.Point(288, 16);
			this.lA_B3_Other.Name = "lA_B3_Other";
			this.lA_B3_Other.Size = new System.Drawing.Size(33, 13);
			this.lA_B3_Other.TabIndex = 13;
			this.lA_B3_Other.Text = "A_B3";
			// 
			// tbA_B5_Other
			// 
			this.tbA_B5_Other.Location = new System.Drawing.Point(366, 32);
			this.tbA_B5_Other.Name = "tbA_B5_Other";
			this.tbA_B5_Other.Size = new System.Drawing.Size(35, 20);
			this.tbA_B5_Other.TabIndex = 15;
			this.tbA_B5_Other.MaxLength = 3;
			// 
			// tbA_B1_Other
			// 
			this.tbA_B1_Other.Location = new System.Drawing.Point(207, 32);
			this.tbA_B1_Other.Name = "tbA_B1_Other";
			this.tbA_B1_Other.Size = new System.Drawing.Size(35, 20);
			this.tbA_B1_Other.TabIndex = 11;
			this.tbA_B1_Other.MaxLength = 3;
			// 
			// tbA_B4_Other
			// 
			this.tbA_B4_Other.Location = new System.Drawing.Point(327, 32);
			this.tbA_B4_Other.Name = "tbA_B4_Other";
			this.tbA_B4_Other.Size = new System.Drawing.Size(35, 20);
			this.tbA_B4_Other.TabIndex = 14;
			this.tbA_B4_Other.MaxLength = 3;
			// 
			// tbA_B2_Other
			// 
			this.tbA_B2_Other.Location = new System.Drawing.Point(247, 32);
			this.tbA_B2_Other.Name = "tbA_B2_Other";
			this.tbA_B2_Other.Size = new System.Drawing.Size(35, 20);
			this.tbA_B2_Other.TabIndex = 11;
			this.tbA_B2_Other.MaxLength = 3;
			// 
			// tbA_B3_Other
			// 
			this.tbA_B3_Other.Location = new System.Drawing.Point(287, 32);
			this.tbA_B3_Other.Name = "tbA_B3_Other";
			this.tbA_B3_Other.Size = new System.Drawing.Size(35, 20);
			this.tbA_B3_Other.TabIndex = 12;
			this.tbA_B3_Other.MaxLength = 3;
			// 
			// lOther
			// 
			this.lOther.AutoSize = true;
			this.lOther.Location = new System.Drawing.Point(46, 35);
			this.lOther.Name = "lOther";
			this.lOther.Size = new System.Drawing.Size(33, 13);
			this.lOther.TabIndex = 10;
			this.lOther.Text = "Other";
			// 
			// lA_B0_Other
			// 
			this.lA_B0_Other.AutoSize = true;
			this.lA_B0_Other.Location = new System.Drawing.Point(168, 16);
			this.lA_B0_Other.Name = "lA_B0_Other";
			this.lA_B0_Other.Size = new System.Drawing.Size(33, 13);
			this.lA_B0_Other.TabIndex = 9;
			this.lA_B0_Other.Text = "A_B0";
			// 
			// lM_B1_Other
			// 
			this.lM_B1_Other.AutoSize = true;
			this.lM_B1_Other.Location = new System.Drawing.Point(127, 16);
			this.lM_B1_Other.Name = "lM_B1_Other";
			this.lM_B1_Other.Size = new System.Drawing.Size(35, 13);
			this.lM_B1_Other.TabIndex = 8;
			this.lM_B1_Other.Text = "M_B1";
			// 
			// lM_B0_Other
			// 
			this.lM_B0_Other.AutoSize = true;
			this.lM_B0_Other.Location = new System.Drawing.Point(87, 16);
			this.lM_B0_Other.Name = "lM_B0_Other";
			this.lM_B0_Other.Size = new System.Drawing.Size(35, 13);
			this.lM_B0_Other.TabIndex = 7;
			this.lM_B0_Other.Text = "M_B0";
			// 
			// tbM_B1_Other
			// 
			this.tbM_B1_Other.Location = new System.Drawing.Point(127, 32);
			this.tbM_B1_Other.Name = "tbM_B1_Other";
			this.tbM_B1_Other.Size = new System.Drawing.Size(35, 20);
			this.tbM_B1_Other.TabIndex = 9;
			this.tbM_B1_Other.MaxLength = 3;
			// 
			// tbA_B0_Other
			// 
			this.tbA_B0_Other.Location = new System.Drawing.Point(167, 32);
			this.tbA_B0_Other.Name = "tbA_B0_Other";
			this.tbA_B0_Other.Size = new System.Drawing.Size(35, 20);
			this.tbA_B0_Other.TabIndex = 10;
			this.tbA_B0_Other.MaxLength = 3;
			// 
			// tbM_B0_Other
			// 
			this.tbM_B0_Other.Location = new System.Drawing.Point(87, 32);
			this.tbM_B0_Other.Name = "tbM_B0_Other";
			this.tbM_B0_Other.Size = new System.Drawing.Size(35, 20);
			this.tbM_B0_Other.TabIndex = 8;
			this.tbM_B0_Other.MaxLength = 3;
			// 
			// bCreateTopology
			// 
			this.bCreateTopology.Location = new System.Drawing.Point(272, 442);
			this.bCreateTopology.Name = "bCreateTopology";
			this.bCreateTopology.Size = new System.Drawing.Size(97, 23);
			this.bCreateTopology.TabIndex = 7;
			this.bCreateTopology.Text = "Create Topology";
			this.bCreateTopology.UseVisualStyleBackColor = true;
			this.bCreateTopology.Click += new System.EventHandler(this.bCreateTopology_Click);
			// 
			// bDeleteRow
			// 
			this.bDeleteRow.Location = new System.Drawing.Point(96, 442);
			this.bDeleteRow.Name = "bDeleteRow";
			this.bDeleteRow.Size = new System.Drawing.Size(97, 23);
			this.bDeleteRow.TabIndex = 6;
			this.bDeleteRow.Text = "Delete Row";
			this.bDeleteRow.UseVisualStyleBackColor = true;
			this.bDeleteRow.Click += new System.EventHandler(this.bDeleteRow_Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.M_B0_dgw1,
            this.M_B1_dgw1,
            this.A_B0_dgw1,
            this.A_B1_dgw1,
            this.A_B2_dgw1,
            this.A_B3_dgw1,
            this.A_B4_dgw1,
            this.A_B5_dgw1,
            this.Transmission_Interval_dgw1});
            this.dataGridView1.Location = new System.Drawing.Point(25, 70);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersWidth = 60;
			this.dataGridView1.Size = new System.Drawing.Size(452, 357);
			this.dataGridView1.TabIndex = 5;
			this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
			// 
			// M_B0_dgw1
			// 
			this.M_B0_dgw1.HeaderText = "M_B0";
            this.M_B0_dgw1.Name = "M_B0_dgw1";
			this.M_B0_dgw1.Width = 40;
            this.M_B0_dgw1.MaxInputLength = 3;
            // 
            // M_B1_dgw1
            // 
            this.M_B1_dgw1.HeaderText = "M_B1";
			this.M_B1_dgw1.Name = "M_B1_dgw1";
			this.M_B1_dgw1.Width = 40;
            this.M_B1_dgw1.MaxInputLength = 3;
            // 
            // A_B0_dgw1
            // 
            this.A_B0_dgw1.HeaderText = "A_B0";
			this.A_B0_dgw1.Name = "A_B0_dgw1";
			this.A_B0_dgw1.Width = 40;
            this.A_B0_dgw1.MaxInputLength = 3;
            // 
            // A_B1_dgw1
            // 
            this.A_B1_dgw1.HeaderText = "A_B1";
			this.A_B1_dgw1.Name = "A_B1_dgw1";
			this.A_B1_dgw1.Width = 40;
            this.A_B1_dgw1.MaxInputLength = 3;
            // 
            // A_B2_dgw1
            // 
            this.A_B2_dgw1.HeaderText = "A_B2";
			this.A_B2_dgw1.Name = "A_B2_dgw1";
			this.A_B2_dgw1.Width = 40;
            this.A_B2_dgw1.MaxInputLength = 3;
            // 
            // A_B3_dgw1
            // 
            this.A_B3_dgw1.HeaderText = "A_B3";
			this.A_B3_dgw1.Name = "A_B3_dgw1";
			this.A_B3_dgw1.Width = 40;
            this.A_B3_dgw1.MaxInputLength = 3;
            // 
            // A_B4_dgw1
            // 
            this.A_B4_dgw1.HeaderText = "A_B4";
			this.A_B4_dgw1.Name = "A_B4_dgw1";
			this.A_B4_dgw1.Width = 40;
            this.A_B4_dgw1.MaxInputLength = 3;
            // 
            // A_B5_dgw1
            // 
            this.A_B5_dgw1.HeaderText = "A_B5";
			this.A_B5_dgw1.Name = "A_B5_dgw1";
			this.A_B5_dgw1.Width = 40;
            this.A_B5_dgw1.MaxInputLength = 3;
            // 
            // Transmission_Interval_dgw1
            // 
            this.Transmission_Interval_dgw1.HeaderText = "Transmission Interval [s]";
            this.Transmission_Interval_dgw1.Name = "Transmission_Interval_dgw1";
            this.Transmission_Interval_dgw1.Width = 70;
            this.Transmission_Interval_dgw1.MaxInputLength = 9;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(134, 562);
			this.bClose.Name = "bClose";
			this.bClose.Size = new System.Drawing.Size(54, 24);
			this.bClose.TabIndex = 101;
			this.bClose.Text = "Close";
			this.bClose.UseVisualStyleBackColor = true;
			this.bClose.Click += new System.EventHandler(this.bClose_Click);
			// 
			// NetworkTopology
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(327, 598);
			this.Controls.Add(this.bClose);
			this.Controls.Add(this.gbTopologyForm);
			this.Controls.Add(this.bSliding);
			this.Controls.Add(this.bData);
			this.Controls.Add(this.bSaveTopology);
			this.Controls.Add(this.bLoadTopology);
			this.Controls.Add(this.treeView1);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NetworkTopology_FormClosing);
			this.Name = "NetworkTopology";
			this.Text = "Network Topology";
			this.gbTopologyForm.ResumeLayout(false);
			this.gbTopologyForm.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// Open and close the larger form - Topology form
		private void bSliding_Click(object sender, System.EventArgs e)
		{
			// Opening widens the client area from 327 to 883 pixels to reveal the panel at x =
			// 332; closing restores 327, which clips it off again.
			if (!isOpen)
			{
				this.ClientSize = new System.Drawing.Size(883, 598);
				// While monitoring runs, the panel is shown but stays disabled, so the grid cannot
				// be edited under a running monitor; bData_Click re-enables it on stop.
				if (monitoringOn == false)
				{
					// monitoring is off
					gbTopologyForm.Enabled = true;
					gbTopologyForm.Visible = true;
				}
				else
				{
					// monitoring is on
					gbTopologyForm.Enabled = false;
					gbTopologyForm.Visible = true;
				}
				isOpen = true;
				bSliding.Text = "<";
			}
			else
			{
				this.ClientSize = new System.Drawing.Size(327, 598);
				gbTopologyForm.Enabled = false;
				gbTopologyForm.Visible = false;
				isOpen = false;
				bSliding.Text = ">";
			}  		
		}
		private System.Windows.Forms.ToolTip ttHelp;
		private void bSliding_MouseHover(object sender, System.EventArgs e)
		{
			// The tooltip is shown again on every hover over the button.
			ttHelp.Show("Create topology", this.bSliding);
		}

		// Deletes only one selected row in the topology grid
		private void bDeleteRow_Click(object sender, System.EventArgs e)
		{
			// Exactly one selected row is removed; with none or several selected the user is
			// warned and nothing changes.
			if (dataGridView1.SelectedRows.Count > 0)
			{
				if (dataGridView1.SelectedRows.Count == 1)
				{
					// the last row in the grid is an empty new row.					
					if (dataGridView1.SelectedRows[0].Index != dataGridView1.RowCount - 1)
					{
						// Choosing the trailing new row is ignored without a message, because that
						// row cannot be removed.
						this.dataGridView1.Rows.RemoveAt(dataGridView1.SelectedRows[0].Index);
						// Row headers hold 1-based positions, and removal shifts later rows up, so
						// all headers are rewritten. For example, removing row 2 of 4 makes the
						// old third row show 2.
						foreach(DataGridViewRow r in this.dataGridView1.Rows)
						{
							if (!r.IsNewRow)
							{
								r.HeaderCell.Value = (r.Index + 1).ToString();
							}
						}
					}
				}
				else
				{
					MessageBox.Show("You can not select more than one row.", "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				MessageBox.Show("You must select a row!", "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Validates one grid cell and returns its integer, or -1 after showing a message; -1 can
		/// mark failure because every accepted value is zero or more. Columns 0 and 1 are M_B0 and
		/// M_B1, columns 2 to 7 are A_B0 to A_B5 (the message uses columnIndex - 2, so column 4
		/// reports A_B2), and column 8 is the transmission interval; rowIndex is shown 1-based as
		/// the module number.
		/// </summary>
		private int analyzeCellValue(DataGridViewCell cel, int rowIndex, int columnIndex)
		{
			int value;

			switch(columnIndex)
			{						
				case 0:
				case 1:
				{
					try
					{
						// An empty cell can hold either null or an empty string, so both count as
						// missing.
						if ((cel.Value==null)||(cel.Value.ToString()==""))
						{
							MessageBox.Show("Please, fill all fields in module number " + (rowIndex+1), "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							value = -1;
						}
						else if (Convert.ToInt32(cel.Value.ToString(), 10)>255 || Convert.ToInt32(cel.Value.ToString(), 10)<0)
						{
							// Convert.ToInt32 with base 10 throws on text such as "12a" or on
							// values beyond Int32, and the catch below gives the same message;
							// "300" parses and reaches this branch as out of range.
							MessageBox.Show("Invalid value in module number " + (rowIndex+1) + ", field M_B" + columnIndex + " - Only decimal values between 0 and 255", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							value = -1;
						}
						else
						{
							value = Convert.ToInt32(cel.Value.ToString(), 10);
						}
					}
					catch
					{
						MessageBox.Show("Invalid value in module number " + (rowIndex+1) + ", field M_B" + columnIndex + " - Only decimal values between 0 and 255", "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						value = -1;
					}
					break;
				}
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				{
					try
					{
						if ((cel.Value==null)||(cel.Value.ToString()==""))
						{
							MessageBox.Show("Please, fill all fields in module number " + (rowIndex+1), "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							value = -1;
						}
						else if (Convert.ToInt32(cel.Value.ToString(), 10)>255 || Convert.ToInt32(cel.Value.ToString(), 10)<0)
						{
							MessageBox.Show("Invalid value in module number " + (rowIndex+1) + ", field A_B" + (columnIndex-2) + " - Only decimal values between 0 and 255", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							value = -1;
						}
						else
						{
							value = Convert.ToInt32(cel.Value.ToString(), 10);
						}
					}
					catch
					{
						MessageBox.Show("Invalid value in module number " + (rowIndex+1) + ", field A_B" + (columnIndex-2) + " - Only decimal values between 0 and 255", "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						value = -1;
					}
					break;
				}
				case 8:
				{
					try
					{
						if ((cel.Value==null)||(cel.Value.ToString()==""))
						{
							MessageBox.Show("Please, fill all fields in module number " + (rowIndex+1), "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							value = -1;
						}
						else if (Convert.ToInt32(cel.Value.ToString(), 10)<0)
						{
							// Only the lower bound is checked for the interval; MaxInputLength 9
							// on the column keeps entries below 1,000,000,000, inside Int32 range.
							MessageBox.Show("Invalid value in module number " + (rowIndex+1) + ", field Transmission Interval - Only decimal non-negative values", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							value = -1;
						}
						else
						{
							value = Convert.ToInt32(cel.Value.ToString(), 10);
						}
					}
					catch
					{
						MessageBox.Show("Invalid value in module number " + (rowIndex+1) + ", field Transmission Interval - Only decimal non-negative values", "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						value = -1;
					}
					break;
				}
				default: 
				{
					// can't get here
					return -1;
				}
			}
			return value;
		}

		/// <summary>
		/// Applies the same checks as the M and A cases of analyzeCellValue to the root "Other"
		/// text boxes, which have no interval field; columnIndex uses the grid numbering, so 2 to 7
		/// map to A_B0 to A_B5.
		/// </summary>
		private int analyzeOtherValues(string value, int columnIndex)
		{
			int val;

			switch(columnIndex)
			{						
				case 0:
				case 1:
				{					
					try
					{
						// TextBox.Text is never null, so only the empty string needs checking
						// here.
						if (value == "")
						{							
							MessageBox.Show("Please, fill all fields in Other module", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							val = -1;
						}
						else if (Convert.ToInt32(value, 10)>255 || Convert.ToInt32(value, 10)<0)
						{
							MessageBox.Show("Invalid value in Other module, field M_B" + columnIndex + " - Only decimal values between 0 and 255", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							val = -1;
						}
						else
						{
							val = Convert.ToInt32(value, 10);
						}
					}
					catch
					{
						MessageBox.Show("Invalid value in Other module, field M_B" + columnIndex + " - Only decimal values between 0 and 255", "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						val = -1;
					}
					break;
				}
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				{
					try
					{
						if (value == "")
						{							
							MessageBox.Show("Please, fill all fields in Other module", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							val = -1;
						}
						else if (Convert.ToInt32(value, 10)>255 || Convert.ToInt32(value, 10)<0)
						{
							MessageBox.Show("Invalid value in Other module, field A_B" + (columnIndex-2) + " - Only decimal values between 0 and 255", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							val = -1;
						}
						else
						{
							val = Convert.ToInt32(value, 10);
						}
					}
					catch
					{
						MessageBox.Show("Invalid value in Other module, field A_B" + (columnIndex-2) + " - Only decimal values between 0 and 255", "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						val = -1;
					}
					break;
				}
				default: 
				{
					// can't get here
					return -1;
				}
			}
			return val;
		}

		/// <summary>
		/// Builds myNet from the root text boxes plus every grid row except the new row, then
		/// redraws the tree. An invalid root field returns before myNet is touched. A failure in
		/// the grid clears the tree after myNet has already been replaced, and save and monitoring
		/// then refuse because the tree is empty.
		/// </summary>
		private void bCreateTopology_Click(object sender, System.EventArgs e)
		{
			// topology not introduced manually - SAVE/LOAD FILE
			if (dataGridView1.RowCount==1)
			{
				// if they are both empty -->> error
				if ((tbM_B0_Other.Text=="")&&(tbM_B1_Other.Text=="")&&(tbA_B0_Other.Text=="")&&(tbA_B1_Other.Text=="")&&(tbA_B2_Other.Text=="")
					&&(tbA_B3_Other.Text=="")&&(tbA_B4_Other.Text=="")&&(tbA_B5_Other.Text==""))
				{
					// RowCount includes the new row, so 1 means no meter rows; this message fires
					// only when the root boxes are also all blank, while a partly filled root
					// falls through to the per-field checks below.
					MessageBox.Show("Please, fill all fields", "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			
			int[] M = new int[2];
			int[] A = new int[6];
			string Transmission_Interval = "";

			// Root fields are checked in order and the first failure stops the method after its
			// own message, so the user sees one error at a time.
			M[0] = analyzeOtherValues(tbM_B0_Other.Text, 0);
			if (M[0]==-1)
			{
				treeView1.Nodes.Clear();
				return;
			}

			M[1] = analyzeOtherValues(tbM_B1_Other.Text, 1);
			if (M[1]==-1)
			{
				treeView1.Nodes.Clear();
				return;
			}

			A[0] = analyzeOtherValues(tbA_B0_Other.Text, 2);
			if (A[0]==-1)
			{
				treeView1.Nodes.Clear();
				return;
			}

			A[1] = analyzeOtherValues(tbA_B1_Other.Text, 3);
			if (A[1]==-1)
			{
				treeView1.Nodes.Clear();
				return;
			}

			A[2] = analyzeOtherValues(tbA_B2_Other.Text, 4);
			if (A[2]==-1)
			{
				treeView1.Nodes.Clear();
				return;
			}

			A[3] = analyzeOtherValues(tbA_B3_Other.Text, 5);
			if (A[3]==-1)
			{
				treeView1.Nodes.Clear();
				return;
			}

			A[4] = analyzeOtherValues(tbA_B4_Other.Text, 6);
			if (A[4]==-1)
			{
				treeView1.Nodes.Clear();
				return;
			}

			A[5] = analyzeOtherValues(tbA_B5_Other.Text, 7);
			if (A[5]==-1)
			{
				treeView1.Nodes.Clear();
				return;
			}

			// The root gets interval "-" and type "Other"; its children come only from
			// addDescendant below.
			myNet = new netWMbus(M, A, "-", true, "Other");

			// analyze each cell in the datagridview
			DataGridViewCell cell;

			// add to the network the nodes present in the grid...
			TreeNode mytreenode = new TreeNode();

			menu = new ContextMenuStrip();
			divider0  = new ToolStripMenuItem();
			menuItem1 = new ToolStripMenuItem();
			menuItem2 = new ToolStripMenuItem();
			menuItem3 = new ToolStripMenuItem();
			menuItem4 = new ToolStripMenuItem();
			menuItem5 = new ToolStripMenuItem();
			divider0.Text = "------  NODE INFORMATION  ------";
			divider0.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			divider0.BackColor = System.Drawing.Color.LightBlue;
			menuItem1.Text = "M = " + myNet.get().getMForTreeview();
			menuItem1.BackColor = System.Drawing.Color.LightBlue;
			menuItem2.Text = "A = " + myNet.get().getAForTreeview();
			menuItem2.BackColor = System.Drawing.Color.LightBlue;
			menuItem3.Text = "Transmission Interval = " + myNet.get().transmissionInterval;
			menuItem3.BackColor = System.Drawing.Color.LightBlue;
			menuItem4.Text = "Turned On = " + myNet.get().turnedOn;
			menuItem4.BackColor = System.Drawing.Color.LightBlue;
			menuItem5.Text = "Module Type = " + myNet.get().moduleType;
			menuItem5.BackColor = System.Drawing.Color.LightBlue;
			menu.Items.AddRange(new System.Windows.Forms.ToolStripMenuItem[] 
			{this.divider0, this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4, this.menuItem5});

			// BeginUpdate suspends repainting while nodes are added; every early return below
			// calls EndUpdate first so the tree is not left frozen.
			treeView1.Nodes.Clear();	
			treeView1.BeginUpdate();
			mytreenode = treeView1.Nodes.Add("M = " + myNet.get().getMForTreeview() + "  -  A = " + myNet.get().getAForTreeview());
			mytreenode.BackColor = System.Drawing.Color.LightPink;
			mytreenode.ContextMenuStrip = menu;        
		
			// Rows.Count - 1 skips the trailing new row.
			for (int i=0; i<dataGridView1.Rows.Count-1; i++)
			{
				// Fresh arrays are allocated for each row, so no two meters are given the same
				// array instances.
				M = new int[2];
				A = new int[6];
				Transmission_Interval = "";

				for (int j=0; j<dataGridView1.ColumnCount; j++)
				{
					switch (j)
					{
						// Analyze M 
						case 0:
						case 1:
						{
							cell = dataGridView1.Rows[i].Cells[j];
							M[j] = analyzeCellValue(cell, i, j);
							if (M[j]==-1)
							{
								treeView1.Nodes.Clear();
								treeView1.EndUpdate();
								return;
							}
							break;
						}
						// Analyze A
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						{
							cell = dataGridView1.Rows[i].Cells[j];
							A[j-2] = analyzeCellValue(cell, i, j);
							if (A[j-2]==-1)
							{
								treeView1.Nodes.Clear();
								treeView1.EndUpdate();
								return;
							}
							break;
						}	
						// Analyze Transmission Interval
						case 8:
						{
							cell = dataGridView1.Rows[i].Cells[j];
							// The interval is kept as the decimal string of the parsed value, so
							// "007" is stored as "7", and "-1" is the failure mark tested next.
							Transmission_Interval = analyzeCellValue(cell, i, j).ToString();
							if (Transmission_Interval=="-1")
							{
								treeView1.Nodes.Clear();
								treeView1.EndUpdate();
								return;
							}
							break;
						}
					}
				}
				// The row is compared only with children already added, not with the root, on both
				// M values and all six A values. A match on all eight aborts the whole build, even
				// when the two rows have different intervals.
				bool exists = false;
				for (int k=0; k<myNet.get().children.Count; k++)
				{
					if ((myNet.get().children[k].M[0] == M[0]) && (myNet.get().children[k].M[1] == M[1]) && 
						(myNet.get().children[k].A[0] == A[0]) && (myNet.get().children[k].A[1] == A[1]) && 
						(myNet.get().children[k].A[2] == A[2]) && (myNet.get().children[k].A[3] == A[3])  && 
						(myNet.get().children[k].A[4] == A[4]) && (myNet.get().children[k].A[5] == A[5]))

					{
						exists = true;
						break;
					}
					else
					{
						exists = false;
					}
				}
				if (!exists)
					myNet.addDescendant(M, A, Transmission_Interval, false, "Meter");
				else
				{
					MessageBox.Show("Two or more modules have the same M and A fields", "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					treeView1.Nodes.Clear();
					treeView1.EndUpdate();
					return;
				}
			}// exit for

			// Children are drawn in the order myNet holds them, green when turnedOn is true and
			// red otherwise, each with its own freshly built menu.
			foreach (nodeWMbus n in myNet.get().children)
			{
				menu = new ContextMenuStrip();
				divider0  = new ToolStripMenuItem();
				menuItem1 = new ToolStripMenuItem();
				menuItem2 = new ToolStripMenuItem();
				menuItem3 = new ToolStripMenuItem();
				menuItem4 = new ToolStripMenuItem();
				menuItem5 = new ToolStripMenuItem();
				divider0.Text = "------  NODE INFORMATION  ------";
				divider0.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
				divider0.BackColor = System.Drawing.Color.LightBlue;
				menuItem1.Text = "M = " + n.getMForTreeview();
				menuItem1.BackColor = System.Drawing.Color.LightBlue;
				menuItem2.Text = "A = " + n.getAForTreeview();
				menuItem2.BackColor = System.Drawing.Color.LightBlue;
				menuItem3.Text = "Transmission Interval = " + n.transmissionInterval;
				menuItem3.BackColor = System.Drawing.Color.LightBlue;
				menuItem4.Text = "Turned On = " + n.turnedOn.ToString();
				menuItem4.BackColor = System.Drawing.Color.LightBlue;
				menuItem5.Text = "Module Type = " + n.moduleType;
				menuItem5.BackColor = System.Drawing.Color.LightBlue;
				menu.Items.AddRange(new System.Windows.Forms.ToolStripMenuItem[] 
				{this.divider0, this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4, this.menuItem5});

				TreeNode daTreeNode = new TreeNode();
				daTreeNode = mytreenode.Nodes.Add("M = " + n.getMForTreeview() + "  -  A = " + n.getAForTreeview());
				
				if (n.turnedOn==true)
				{
					daTreeNode.BackColor = System.Drawing.Color.LightGreen;
				}
				else
				{
					daTreeNode.BackColor = System.Drawing.Color.Red;
				}
				daTreeNode.ContextMenuStrip = menu;
			}
			treeView1.EndUpdate();
			// ExpandAll runs after EndUpdate so the root opens to show every meter.
			treeView1.ExpandAll();
		}
		
		private void bClose_Click(object sender, System.EventArgs e)
		{
			// NetworkTopology_FormClosing cancels the close while monitoring is on, though this
			// button is disabled during monitoring anyway.
			this.Close();
		}

		private delegate void StartTreeview_NetDiscovered(TreeView aTreeview);
		/// <summary>
		/// Clears the given tree and adds the pink root from myNet with the menu the field holds at
		/// the call, leaving the tree in BeginUpdate state for TreeviewAdding and
		/// TreeviewFinishing. Off the UI thread it re-runs itself through Invoke and ignores any
		/// exception Invoke throws.
		/// </summary>
		private void TreeviewStarting_NetDiscovered(TreeView aTreeview)
		{
			if (aTreeview.InvokeRequired)
			{
				StartTreeview_NetDiscovered myDelegate = new StartTreeview_NetDiscovered(TreeviewStarting_NetDiscovered);
				try
				{
					this.Invoke(myDelegate, new Object[] {aTreeview});
				}
				catch
				{
				}
			}
			else
			{
				aTreeview.Nodes.Clear();
				aTreeview.BeginUpdate();
				atreenode = aTreeview.Nodes.Add("M = " + myNet.get().getMForTreeview() + "  -  A = " + myNet.get().getAForTreeview());
				atreenode.BackColor = System.Drawing.Color.LightPink;
				atreenode.ContextMenuStrip = menu; 
			}
		}

		private delegate void FinishTreeview(TreeView aTreeview);
		/// <summary>
		/// Ends the update begun by TreeviewStarting_NetDiscovered and expands the tree,
		/// marshalling through Invoke like the other two helpers.
		/// </summary>
		private void TreeviewFinishing(TreeView aTreeview)
		{
			if( aTreeview.InvokeRequired )
			{
				FinishTreeview myDelegate = new FinishTreeview(TreeviewFinishing);
				try
				{
					this.Invoke( myDelegate,new Object[] { aTreeview } );
				}
				catch
				{
				}
			}
			else
			{
				aTreeview.EndUpdate();
				aTreeview.ExpandAll();
			}
		}

		private delegate void AddTreeview(TreeNode treeNodeParent, nodeWMbus treeNodeWMbusParent, TreeView aTreeview);
		/// <summary>
		/// Adds one child under treeNodeParent showing treeNodeWMbusParent's M and A, coloured by
		/// its turnedOn flag. It attaches whatever menu the field holds at the call, so the caller
		/// must build that node's menu first.
		/// </summary>
		private void TreeviewAdding(TreeNode treeNodeParent, nodeWMbus treeNodeWMbusParent, TreeView aTreeview)
		{
			if( aTreeview.InvokeRequired )
			{
				// Upon the addition of a new node... 
				AddTreeview myDelegate = new AddTreeview(TreeviewAdding);
				try
				{
					this.Invoke( myDelegate,new Object[] { treeNodeParent, treeNodeWMbusParent, aTreeview } );
				}
				catch
				{
				}
			}
			else
			{
				TreeNode node = new TreeNode();
					
				node = treeNodeParent.Nodes.Add("M = " + treeNodeWMbusParent.getMForTreeview() + "  -  A = " + treeNodeWMbusParent.getAForTreeview());

				if (treeNodeWMbusParent.turnedOn == true)
				{
					node.BackColor = System.Drawing.Color.LightGreen;
				}
				else
				{
					node.BackColor = System.Drawing.Color.Red;
				}
				node.ContextMenuStrip = menu; 
			}
		}

		/// <summary>
		/// Redraws the whole tree from myNet after each monitoring tick. The order is: build the
		/// root menu, start (clear and add root), then for each child build its menu and add its
		/// node, then finish. The order matters because each helper reads the shared menu and
		/// atreenode fields as they are at that moment.
		/// </summary>
		private void refreshTreeview()
		{
			// Replaced by TreeviewStarting_NetDiscovered a few lines below.
			atreenode = new System.Windows.Forms.TreeNode();
			menu = new System.Windows.Forms.ContextMenuStrip();
			divider0 = new ToolStripMenuItem();
			menuItem1 = new ToolStripMenuItem();
			menuItem2 = new ToolStripMenuItem();
			menuItem3 = new ToolStripMenuItem();
			menuItem4 = new ToolStripMenuItem();
			menuItem5 = new ToolStripMenuItem();
			divider0.Text = "------  NODE INFORMATION  ------";
			divider0.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			divider0.BackColor = System.Drawing.Color.LightBlue;
			menuItem1.Text = "M = " + myNet.get().getMForTreeview();
			menuItem1.BackColor = System.Drawing.Color.LightBlue;
			menuItem2.Text = "A = " + myNet.get().getAForTreeview();
			menuItem2.BackColor = System.Drawing.Color.LightBlue;
			menuItem3.Text = "Transmission Interval = " + myNet.get().transmissionInterval;
			menuItem3.BackColor = System.Drawing.Color.LightBlue;
			menuItem4.Text = "Turned On = " + myNet.get().turnedOn;
			menuItem4.BackColor = System.Drawing.Color.LightBlue;
			menuItem5.Text = "Module Type = " + myNet.get().moduleType;
			menuItem5.BackColor = System.Drawing.Color.LightBlue;
			menu.Items.AddRange(new System.Windows.Forms.ToolStripMenuItem[] 
			{this.divider0, this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4, this.menuItem5});

			TreeviewStarting_NetDiscovered(treeView1);

			foreach (nodeWMbus n in myNet.get().children)
			{
				menu = new ContextMenuStrip();
				divider0  = new ToolStripMenuItem();
				menuItem1 = new ToolStripMenuItem();
				menuItem2 = new ToolStripMenuItem();
				menuItem3 = new ToolStripMenuItem();
				menuItem4 = new ToolStripMenuItem();
				menuItem5 = new ToolStripMenuItem();
				divider0.Text = "------  NODE INFORMATION  ------";
				divider0.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
				divider0.BackColor = System.Drawing.Color.LightBlue;
				menuItem1.Text = "M = " + n.getMForTreeview();
				menuItem1.BackColor = System.Drawing.Color.LightBlue;
				menuItem2.Text = "A = " + n.getAForTreeview();
				menuItem2.BackColor = System.Drawing.Color.LightBlue;
				menuItem3.Text = "Transmission Interval = " + n.transmissionInterval;
				menuItem3.BackColor = System.Drawing.Color.LightBlue;
				menuItem4.Text = "Turned On = " + n.turnedOn.ToString();
				menuItem4.BackColor = System.Drawing.Color.LightBlue;
				menuItem5.Text = "Module Type = " + n.moduleType;
				menuItem5.BackColor = System.Drawing.Color.LightBlue;
				menu.Items.AddRange(new System.Windows.Forms.ToolStripMenuItem[] 
				{this.divider0, this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4, this.menuItem5});

				TreeviewAdding(atreenode, n, treeView1);
			}
			TreeviewFinishing(treeView1);
		}


		private void bSaveTopology_Click(object sender, System.EventArgs e)
		{
			// The dialog only picks a path; the topology itself is handed from myNet to
			// saveTopologyOnFile_WMbus together with the file name and folder.
			SaveFileDialog SaveTopology = new SaveFileDialog();
			//Filter data to generate descriptions, following file classification
			SaveTopology.Filter = "xml files (*.xml)|*.xml";

			SaveTopology.FilterIndex = 2;
			SaveTopology.RestoreDirectory = true;
			SaveTopology.Title = "Save the Network Topology in a .xml formatted file";

			try
			{
				// A non-empty tree means create or load has succeeded, so myNet is set.
				if (treeView1.Nodes.Count != 0)
				{
					if(SaveTopology.ShowDialog() == DialogResult.OK)
					{ 
						FileInfo Finfo = new FileInfo(SaveTopology.FileName);

						string direct = Finfo.DirectoryName;
						//Data are stored in a string
						string name = Finfo.Name;

						saveTopologyOnFile_WMbus mySave = new saveTopologyOnFile_WMbus(myNet, name, direct);
					}
				}
				else
				{
					MessageBox.Show("WARNING: no topology on screen", "Warning",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch
			{
				// Any exception from the dialog or from the save is reported with this single
				// warning.
				MessageBox.Show("WARNING: it's not possible to save the topology", "Warning",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Loads a topology file into myNet and copies it into the root text boxes and grid through
		/// goToGrid, so it can be edited and recreated. It then redraws the tree the same way
		/// bCreateTopology_Click does.
		/// </summary>
		private void bLoadTopology_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog LoadTopology = new OpenFileDialog();
			//Filter data to generate descriptions, following file classification
			LoadTopology.Filter = "xml files (*.xml)|*.xml";
			LoadTopology.FilterIndex = 2;
			LoadTopology.RestoreDirectory = true;
			LoadTopology.Title = "Load the Network Topology from a .xml formatted file";

			try
			{
				if(LoadTopology.ShowDialog() == DialogResult.OK)
				{ 
					FileInfo Finfo = new FileInfo(LoadTopology.FileName);

					string direct = Finfo.DirectoryName;
					//Data are stored in a string
					string name = Finfo.Name;

					loadTopologyFromFile_WMbus myload = new loadTopologyFromFile_WMbus(name, direct);
					myload.readFileXml(myload.getPath());
					// myNet is assigned last, so a failure while reading leaves the previous
					// network and tree unchanged.
					myNet = myload.getGenealogicTree();
				}
				else
				{
					// Cancelling the dialog changes nothing.
					return;
				}
			}
			catch
			{
				MessageBox.Show("WARNING: invalid topology file", "Warning",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Go to grid
			goToGrid(myNet);

			TreeNode mytreenode = new TreeNode();
			menu = new ContextMenuStrip();
			divider0  = new ToolStripMenuItem();
			menuItem1 = new ToolStripMenuItem();
			menuItem2 = new ToolStripMenuItem();
			menuItem3 = new ToolStripMenuItem();
			menuItem4 = new ToolStripMenuItem();
			menuItem5 = new ToolStripMenuItem();
			divider0.Text = "------  NODE INFORMATION  ------";
			divider0.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			divider0.BackColor = System.Drawing.Color.LightBlue;
			menuItem1.Text = "M = " + myNet.get().getMForTreeview();
			menuItem1.BackColor = System.Drawing.Color.LightBlue;
			menuItem2.Text = "A = " + myNet.get().getAForTreeview();
			menuItem2.BackColor = System.Drawing.Color.LightBlue;
			menuItem3.Text = "Transmission Interval = " + myNet.get().transmissionInterval;
			menuItem3.BackColor = System.Drawing.Color.LightBlue;
			menuItem4.Text = "Turned On = " + myNet.get().turnedOn.ToString();
			menuItem4.BackColor = System.Drawing.Color.LightBlue;
			menuItem5.Text = "Module Type = " + myNet.get().moduleType;
			menuItem5.BackColor = System.Drawing.Color.LightBlue;
			menu.Items.AddRange(new System.Windows.Forms.ToolStripMenuItem[] 
			{this.divider0, this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4, this.menuItem5});

			treeView1.Nodes.Clear();	
			treeView1.BeginUpdate();
			mytreenode = treeView1.Nodes.Add("M = " + myNet.get().getMForTreeview() + "  -  A = " + myNet.get().getAForTreeview());
			mytreenode.BackColor = System.Drawing.Color.LightPink;
			mytreenode.ContextMenuStrip = menu;        

			foreach (nodeWMbus n in myNet.get().children)
			{
				menu = new ContextMenuStrip();
				divider0  = new ToolStripMenuItem();
				menuItem1 = new ToolStripMenuItem();
				menuItem2 = new ToolStripMenuItem();
				menuItem3 = new ToolStripMenuItem();
				menuItem4 = new ToolStripMenuItem();
				menuItem5 = new ToolStripMenuItem();
				divider0.Text = "------  NODE INFORMATION  ------";
				divider0.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
				divider0.BackColor = System.Drawing.Color.LightBlue;
				menuItem1.Text = "M = " + n.getMForTreeview();
				menuItem1.BackColor = System.Drawing.Color.LightBlue;
				menuItem2.Text = "A = " + n.getAForTreeview();
				menuItem2.BackColor = System.Drawing.Color.LightBlue;
				menuItem3.Text = "Transmission Interval = " + n.transmissionInterval;
				menuItem3.BackColor = System.Drawing.Color.LightBlue;
				menuItem4.Text = "Turned On = " + n.turnedOn.ToString();
				menuItem4.BackColor = System.Drawing.Color.LightBlue;
				menuItem5.Text = "Module Type = " + n.moduleType;
				menuItem5.BackColor = System.Drawing.Color.LightBlue;
				menu.Items.AddRange(new System.Windows.Forms.ToolStripMenuItem[] 
				{this.divider0, this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4, this.menuItem5});

				TreeNode daTreeNode = new TreeNode();
				daTreeNode = mytreenode.Nodes.Add("M = " + n.getMForTreeview() + "  -  A = " + n.getAForTreeview());
				
				if (n.turnedOn==true)
				{
					daTreeNode.BackColor = System.Drawing.Color.LightGreen;
				}
				else
				{
					daTreeNode.BackColor = System.Drawing.Color.Red;
				}
				daTreeNode.ContextMenuStrip = menu;
			}
			treeView1.EndUpdate();
			treeView1.ExpandAll();
		}

		/// <summary>
		/// Root values go to the text boxes and each child becomes one grid row in children order.
		/// Rows.Clear keeps the new row, so each Rows.Add(1) inserts ahead of it at index i. For
		/// example, with 3 children rows 0 to 2 are filled and row 3 stays the new row.
		/// </summary>
		private void goToGrid(netWMbus net)
		{
			// Root node
			this.tbM_B0_Other.Text = net.get().M[0].ToString();
			this.tbM_B1_Other.Text = net.get().M[1].ToString();
			this.tbA_B0_Other.Text = net.get().A[0].ToString();
			this.tbA_B1_Other.Text = net.get().A[1].ToString();
			this.tbA_B2_Other.Text = net.get().A[2].ToString();
			this.tbA_B3_Other.Text = net.get().A[3].ToString();
			this.tbA_B4_Other.Text = net.get().A[4].ToString();
			this.tbA_B5_Other.Text = net.get().A[5].ToString();
			// remove all rows in the grid
			this.dataGridView1.Rows.Clear();
			for (int i=0; i<net.get().children.Count; i++)
			{
				// new row
				this.dataGridView1.Rows.Add(1);
				this.dataGridView1.Rows[i].Cells[0].Value = net.get().children[i].M[0].ToString();
				this.dataGridView1.Rows[i].Cells[1].Value = net.get().children[i].M[1].ToString();
				this.dataGridView1.Rows[i].Cells[2].Value = net.get().children[i].A[0].ToString();
				this.dataGridView1.Rows[i].Cells[3].Value = net.get().children[i].A[1].ToString();
				this.dataGridView1.Rows[i].Cells[4].Value = net.get().children[i].A[2].ToString();
				this.dataGridView1.Rows[i].Cells[5].Value = net.get().children[i].A[3].ToString();
				this.dataGridView1.Rows[i].Cells[6].Value = net.get().children[i].A[4].ToString();
				this.dataGridView1.Rows[i].Cells[7].Value = net.get().children[i].A[5].ToString();
				// The interval string is copied as stored, without parsing.
				this.dataGridView1.Rows[i].Cells[8].Value = net.get().children[i].transmissionInterval;
			}
		}

		// Update the Row Headers all the time the user adds a row in the grid
		private void dataGridView1_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			// RowsAdded fires both for rows the user types and for goToGrid's Rows.Add, so headers
			// always show 1-based positions; the new row is skipped and shows no number.
			foreach(DataGridViewRow r in this.dataGridView1.Rows)
			{
				if (!r.IsNewRow)
				{
					r.HeaderCell.Value = (r.Index + 1).ToString();
				}
			}
		}

		// Start or Stop Monitoring of the Network
		private void bData_Click(object sender, System.EventArgs e)
		{
			// Start requires a drawn tree and at least one meter; only children are monitored,
			// never the root.
			if (monitoringOn == false)
			{
				if (treeView1.Nodes.Count != 0)
				{			
					if (myNet.get().children.Count == 0)
					{
						MessageBox.Show("WARNING: no meters in the topology", "Warning",
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					monitoringOn = true;
					bData.Text = "Stop Monitoring";
					// actions are disabled
					bSaveTopology.Enabled = false;
					bLoadTopology.Enabled = false;
					bClose.Enabled = false;
					// Disabling save, load, close and the panel keeps myNet from being replaced
					// while the arrays below index its children.
					gbTopologyForm.Enabled = false;

					// create the arrays for the monitoring process
					dataStructureArray = new dataStructure[myNet.get().children.Count];
					sleepingTimes = new int[myNet.get().children.Count];
					lastframes = new int[myNet.get().children.Count];

					interval = 0;

					for (int i=0; i<myNet.get().children.Count; i++)
					{
						// Each stored interval string is parsed with base 10, once for the meter's
						// dataStructure and once for sleepingTimes.
						dataStructureArray[i] = new dataStructure(myNet.get().children[i], Convert.ToInt32(myNet.get().children[i].transmissionInterval, 10));
						sleepingTimes[i] = Convert.ToInt32(myNet.get().children[i].transmissionInterval, 10);
						// A transmission interval = 0 s,
						// It is necessary to avoid overwhelm of the machine
						if (sleepingTimes[i] == 0)
							sleepingTimes[i] = 1;
						lastframes[i] = 0;
					}

					// Ordering the sleepingTimes array
					Array.Sort(sleepingTimes);

					timer = new System.Timers.Timer();
					
					timer.SynchronizingObject = this;
					// to start the monitoring, the program must
					// start to analyze the wmbus networks with a minimum timespan
					timer.AutoReset = true;
					// Example: intervals 10, 0 and 30 become [10, 1, 30], sorted to [1, 10, 30],
					// so the timer fires every 1000 ms and interval grows by 1 each tick.
					timer.Interval = sleepingTimes[0] * 1000;
					timer.Elapsed+=new System.Timers.ElapsedEventHandler(timer_Elapsed);
					timer.Start();
				}
				else
				{
					MessageBox.Show("WARNING: no topology on screen", "Warning",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				// Removing a new delegate instance works because delegate removal matches on
				// target and method; the next start creates a fresh timer.
				timer.Elapsed -= new System.Timers.ElapsedEventHandler(timer_Elapsed);
				timer.Stop();
				monitoringOn = false;
				bData.Text = "Start Monitoring";
				// actions are enabled
				bSaveTopology.Enabled = true;
				bLoadTopology.Enabled = true;
				bClose.Enabled = true;
				gbTopologyForm.Enabled = true;
			}
		}

		/// <summary>
		/// Each tick advances interval, queries every meter whose get_time has been reached for
		/// frames newer than lastframes[i], and sets its status in myNet. It then redraws the tree.
		/// </summary>
		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			interval = interval + sleepingTimes[0];

			string wFilter;
			string wOutput; //saída da Captura - CADA COMUNICAÇÃO
			for (int i=0; i<dataStructureArray.Length; i++)
			{
				wFilter = "";
				wOutput = "";
				if (interval>=dataStructureArray[i].get_time())
				{
					// increment_time is called as soon as the meter is due, before its query runs.
					dataStructureArray[i].increment_time();

					// wMbus
					byte[] bMA = new byte[6];
					for (int a=0; a<6; a++)
					{
						// Convert.ToByte throws for values outside 0 to 255; the grid checks keep
						// meters created in this form inside that range.
						bMA[a] = Convert.ToByte(dataStructureArray[i].get_node().A[a]);
					}

					byte[] bMM = new byte[2];
					for (int m=0; m<2; m++)
					{
						bMM[m] = Convert.ToByte(dataStructureArray[i].get_node().M[m]);
					}

					string wMA= BitConverter.ToString(bMA);
					string wMM= BitConverter.ToString(bMM);
					// BitConverter.ToString gives uppercase hex pairs joined by dashes, so M = {1,
					// 42} becomes "01-2A" and then "01:2A", giving a filter such as
					// wmbus.M==01:2A&&wmbus.A==...
					wMA = wMA.Replace("-",":");
					wMM = wMM.Replace("-",":");

					wFilter = "wmbus.M==" + wMM+"&&wmbus.A==" + wMA;

					// The arguments pass the capture file after -r, then after -R the filter plus
					// frame.number > lastframes[i], and ask for the frame.number field of each
					// match, one per line.
					wOutput = AppFilter("-r \""+capture_file+ "\" -R \" (" + wFilter + ")&&frame.number> " + lastframes[i] + "\" -Tfields -e frame.number");

					if (wOutput != null && wOutput != "")
					{
						//retrieve the last frame number
						int wNlinhas = wOutput.Split('\n').Length;
						string[] wLinha = new string[wNlinhas];
						wLinha = wOutput.Split('\n');
						// When the output ends with a line break, Split('\n') leaves an empty last
						// element and the last number sits at Length - 2. For example,
						// "12\r\n15\r\n" splits to "12\r", "15\r", "" and yields 15 after trimming
						// \r.
						wLinha[wLinha.Length-2] = wLinha[wLinha.Length-2].TrimEnd('\r');
						lastframes[i] = int.Parse(wLinha[wLinha.Length-2]);

						// Any matching frame marks the meter on; no match in this period marks it
						// off.
						myNet.changeStatus(dataStructureArray[i].get_node().M, dataStructureArray[i].get_node().A, true);
					}
					else
					{
						myNet.changeStatus(dataStructureArray[i].get_node().M, dataStructureArray[i].get_node().A, false);
					}
				}
			}
			// The tree is redrawn on every tick, even when no meter was due.
			refreshTreeview();
		}

		/// <summary>
		/// Runs exepath with the given arguments, no window and redirected output, and returns all
		/// of standard output. ReadToEnd returns only when the program closes its output, so the
		/// caller waits for the program.
		/// </summary>
		private string AppFilter(string filter)
		{
			Process PS = new Process();
			PS.StartInfo.FileName = exepath;
			PS.StartInfo.Arguments = filter;
			PS.StartInfo.UseShellExecute = false;
			PS.StartInfo.RedirectStandardOutput = true;
			PS.StartInfo.CreateNoWindow = true;
			PS.Start();
			String Output = PS.StandardOutput.ReadToEnd();
			return Output;
		}

		private void NetworkTopology_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing is refused while monitoring, so monitoring must first be stopped through
			// bData_Click.
			if (monitoringOn)
			{
				// CANCEL FORM CLOSE
				e.Cancel = true;
			}
		}
	}
}
