namespace ZigBeeCommissioning
{
    partial class BindingSingleForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbDstAddrMode = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbDstEP = new System.Windows.Forms.TextBox();
            this.lbDstEP = new System.Windows.Forms.Label();
            this.lbDstMACAddr = new System.Windows.Forms.Label();
            this.tbDstMACAddr = new System.Windows.Forms.TextBox();
            this.rbIEEEAddr = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbGrpAddr = new System.Windows.Forms.TextBox();
            this.rbGrpAddr = new System.Windows.Forms.RadioButton();
            this.lbGrpAddr = new System.Windows.Forms.Label();
            this.bBinding = new System.Windows.Forms.Button();
            this.bUnbinding = new System.Windows.Forms.Button();
            this.splContTreeView = new System.Windows.Forms.SplitContainer();
            this.lbProfileSource = new System.Windows.Forms.Label();
            this.lbNwkAddrSource = new System.Windows.Forms.Label();
            this.tbProfileSource = new System.Windows.Forms.TextBox();
            this.tbNwkAddrSource = new System.Windows.Forms.TextBox();
            this.lbClustSource = new System.Windows.Forms.Label();
            this.lbEPSource = new System.Windows.Forms.Label();
            this.tbClustSource = new System.Windows.Forms.TextBox();
            this.tbEPSource = new System.Windows.Forms.TextBox();
            this.treeViewSource = new System.Windows.Forms.TreeView();
            this.tbSource = new System.Windows.Forms.TextBox();
            this.lbNwkAddrDestination = new System.Windows.Forms.Label();
            this.tbNwkAddrDestination = new System.Windows.Forms.TextBox();
            this.bClearDestination = new System.Windows.Forms.Button();
            this.lbClustDestination = new System.Windows.Forms.Label();
            this.lbEPDestination = new System.Windows.Forms.Label();
            this.tbClustDestination = new System.Windows.Forms.TextBox();
            this.tbEPDestination = new System.Windows.Forms.TextBox();
            this.treeViewDestination = new System.Windows.Forms.TreeView();
            this.tbDestibation = new System.Windows.Forms.TextBox();
            this.bClearSource = new System.Windows.Forms.Button();
            this.gbDstAddrMode.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splContTreeView)).BeginInit();
            this.splContTreeView.Panel1.SuspendLayout();
            this.splContTreeView.Panel2.SuspendLayout();
            this.splContTreeView.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDstAddrMode
            // 
            this.gbDstAddrMode.Controls.Add(this.groupBox2);
            this.gbDstAddrMode.Controls.Add(this.groupBox1);
            this.gbDstAddrMode.Location = new System.Drawing.Point(12, 492);
            this.gbDstAddrMode.Name = "gbDstAddrMode";
            this.gbDstAddrMode.Size = new System.Drawing.Size(377, 129);
            this.gbDstAddrMode.TabIndex = 8;
            this.gbDstAddrMode.TabStop = false;
            this.gbDstAddrMode.Text = "Destination Addr Mode";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbDstEP);
            this.groupBox2.Controls.Add(this.lbDstEP);
            this.groupBox2.Controls.Add(this.lbDstMACAddr);
            this.groupBox2.Controls.Add(this.tbDstMACAddr);
            this.groupBox2.Controls.Add(this.rbIEEEAddr);
            this.groupBox2.Location = new System.Drawing.Point(5, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(366, 43);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IEEE Addr";
            // 
            // tbDstEP
            // 
            this.tbDstEP.Location = new System.Drawing.Point(315, 18);
            this.tbDstEP.MaxLength = 2;
            this.tbDstEP.Name = "tbDstEP";
            this.tbDstEP.Size = new System.Drawing.Size(40, 20);
            this.tbDstEP.TabIndex = 9;
            this.tbDstEP.TextChanged += new System.EventHandler(this.tbDstEP_TextChanged);
            // 
            // lbDstEP
            // 
            this.lbDstEP.AutoSize = true;
            this.lbDstEP.Location = new System.Drawing.Point(272, 21);
            this.lbDstEP.Name = "lbDstEP";
            this.lbDstEP.Size = new System.Drawing.Size(40, 13);
            this.lbDstEP.TabIndex = 8;
            this.lbDstEP.Text = "Dst EP";
            // 
            // lbDstMACAddr
            // 
            this.lbDstMACAddr.AutoSize = true;
            this.lbDstMACAddr.Location = new System.Drawing.Point(94, 21);
            this.lbDstMACAddr.Name = "lbDstMACAddr";
            this.lbDstMACAddr.Size = new System.Drawing.Size(55, 13);
            this.lbDstMACAddr.TabIndex = 7;
            this.lbDstMACAddr.Text = "MAC Addr";
            // 
            // tbDstMACAddr
            // 
            this.tbDstMACAddr.Location = new System.Drawing.Point(155, 18);
            this.tbDstMACAddr.MaxLength = 16;
            this.tbDstMACAddr.Name = "tbDstMACAddr";
            this.tbDstMACAddr.Size = new System.Drawing.Size(103, 20);
            this.tbDstMACAddr.TabIndex = 6;
            this.tbDstMACAddr.TextChanged += new System.EventHandler(this.tbDstMACAddr_TextChanged);
            // 
            // rbIEEEAddr
            // 
            this.rbIEEEAddr.AutoSize = true;
            this.rbIEEEAddr.Checked = true;
            this.rbIEEEAddr.Location = new System.Drawing.Point(12, 19);
            this.rbIEEEAddr.Name = "rbIEEEAddr";
            this.rbIEEEAddr.Size = new System.Drawing.Size(74, 17);
            this.rbIEEEAddr.TabIndex = 5;
            this.rbIEEEAddr.TabStop = true;
            this.rbIEEEAddr.Text = "IEEE Addr";
            this.rbIEEEAddr.UseVisualStyleBackColor = true;
            this.rbIEEEAddr.CheckedChanged += new System.EventHandler(this.rbIEEEAddr_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbGrpAddr);
            this.groupBox1.Controls.Add(this.rbGrpAddr);
            this.groupBox1.Controls.Add(this.lbGrpAddr);
            this.groupBox1.Location = new System.Drawing.Point(5, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(281, 49);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Group Addr";
            // 
            // tbGrpAddr
            // 
            this.tbGrpAddr.Location = new System.Drawing.Point(227, 18);
            this.tbGrpAddr.MaxLength = 4;
            this.tbGrpAddr.Name = "tbGrpAddr";
            this.tbGrpAddr.Size = new System.Drawing.Size(48, 20);
            this.tbGrpAddr.TabIndex = 7;
            this.tbGrpAddr.TextChanged += new System.EventHandler(this.tbGrpAddr_TextChanged);
            // 
            // rbGrpAddr
            // 
            this.rbGrpAddr.AutoSize = true;
            this.rbGrpAddr.Location = new System.Drawing.Point(6, 19);
            this.rbGrpAddr.Name = "rbGrpAddr";
            this.rbGrpAddr.Size = new System.Drawing.Size(79, 17);
            this.rbGrpAddr.TabIndex = 6;
            this.rbGrpAddr.Text = "Group Addr";
            this.rbGrpAddr.UseVisualStyleBackColor = true;
            this.rbGrpAddr.CheckedChanged += new System.EventHandler(this.rbGrpAddr_CheckedChanged);
            // 
            // lbGrpAddr
            // 
            this.lbGrpAddr.AutoSize = true;
            this.lbGrpAddr.Location = new System.Drawing.Point(117, 21);
            this.lbGrpAddr.Name = "lbGrpAddr";
            this.lbGrpAddr.Size = new System.Drawing.Size(89, 13);
            this.lbGrpAddr.TabIndex = 8;
            this.lbGrpAddr.Text = "Group Addr (Hex)";
            // 
            // bBinding
            // 
            this.bBinding.Location = new System.Drawing.Point(12, 627);
            this.bBinding.Name = "bBinding";
            this.bBinding.Size = new System.Drawing.Size(63, 23);
            this.bBinding.TabIndex = 9;
            this.bBinding.Text = "Binding";
            this.bBinding.UseVisualStyleBackColor = true;
            this.bBinding.Click += new System.EventHandler(this.bBinding_Click);
            // 
            // bUnbinding
            // 
            this.bUnbinding.Location = new System.Drawing.Point(326, 627);
            this.bUnbinding.Name = "bUnbinding";
            this.bUnbinding.Size = new System.Drawing.Size(63, 23);
            this.bUnbinding.TabIndex = 10;
            this.bUnbinding.Text = "Unbinding";
            this.bUnbinding.UseVisualStyleBackColor = true;
            this.bUnbinding.Click += new System.EventHandler(this.bUnbinding_Click);
            // 
            // splContTreeView
            // 
            this.splContTreeView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splContTreeView.Location = new System.Drawing.Point(12, 9);
            this.splContTreeView.Name = "splContTreeView";
            // 
            // splContTreeView.Panel1
            // 
            this.splContTreeView.Panel1.BackColor = System.Drawing.Color.SkyBlue;
            this.splContTreeView.Panel1.Controls.Add(this.lbProfileSource);
            this.splContTreeView.Panel1.Controls.Add(this.lbNwkAddrSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbProfileSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbNwkAddrSource);
            this.splContTreeView.Panel1.Controls.Add(this.lbClustSource);
            this.splContTreeView.Panel1.Controls.Add(this.lbEPSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbClustSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbEPSource);
            this.splContTreeView.Panel1.Controls.Add(this.treeViewSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbSource);
            // 
            // splContTreeView.Panel2
            // 
            this.splContTreeView.Panel2.BackColor = System.Drawing.Color.SkyBlue;
            this.splContTreeView.Panel2.Controls.Add(this.lbNwkAddrDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbNwkAddrDestination);
            this.splContTreeView.Panel2.Controls.Add(this.bClearDestination);
            this.splContTreeView.Panel2.Controls.Add(this.lbClustDestination);
            this.splContTreeView.Panel2.Controls.Add(this.lbEPDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbClustDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbEPDestination);
            this.splContTreeView.Panel2.Controls.Add(this.treeViewDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbDestibation);
            this.splContTreeView.Panel2Collapsed = true;
            this.splContTreeView.Size = new System.Drawing.Size(377, 477);
            this.splContTreeView.SplitterDistance = 299;
            this.splContTreeView.TabIndex = 11;
            // 
            // lbProfileSource
            // 
            this.lbProfileSource.AutoSize = true;
            this.lbProfileSource.Location = new System.Drawing.Point(62, 430);
            this.lbProfileSource.Name = "lbProfileSource";
            this.lbProfileSource.Size = new System.Drawing.Size(36, 13);
            this.lbProfileSource.TabIndex = 13;
            this.lbProfileSource.Text = "Profile";
            // 
            // lbNwkAddrSource
            // 
            this.lbNwkAddrSource.AutoSize = true;
            this.lbNwkAddrSource.Location = new System.Drawing.Point(128, 430);
            this.lbNwkAddrSource.Name = "lbNwkAddrSource";
            this.lbNwkAddrSource.Size = new System.Drawing.Size(54, 13);
            this.lbNwkAddrSource.TabIndex = 7;
            this.lbNwkAddrSource.Text = "Nwk Addr";
            // 
            // tbProfileSource
            // 
            this.tbProfileSource.Location = new System.Drawing.Point(46, 445);
            this.tbProfileSource.Name = "tbProfileSource";
            this.tbProfileSource.ReadOnly = true;
            this.tbProfileSource.Size = new System.Drawing.Size(68, 20);
            this.tbProfileSource.TabIndex = 12;
            this.tbProfileSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbNwkAddrSource
            // 
            this.tbNwkAddrSource.Location = new System.Drawing.Point(120, 445);
            this.tbNwkAddrSource.Name = "tbNwkAddrSource";
            this.tbNwkAddrSource.ReadOnly = true;
            this.tbNwkAddrSource.Size = new System.Drawing.Size(68, 20);
            this.tbNwkAddrSource.TabIndex = 6;
            this.tbNwkAddrSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbClustSource
            // 
            this.lbClustSource.AutoSize = true;
            this.lbClustSource.Location = new System.Drawing.Point(270, 430);
            this.lbClustSource.Name = "lbClustSource";
            this.lbClustSource.Size = new System.Drawing.Size(39, 13);
            this.lbClustSource.TabIndex = 5;
            this.lbClustSource.Text = "Cluster";
            // 
            // lbEPSource
            // 
            this.lbEPSource.AutoSize = true;
            this.lbEPSource.Location = new System.Drawing.Point(196, 429);
            this.lbEPSource.Name = "lbEPSource";
            this.lbEPSource.Size = new System.Drawing.Size(50, 13);
            this.lbEPSource.TabIndex = 4;
            this.lbEPSource.Text = "EndPoint";
            // 
            // tbClustSource
            // 
            this.tbClustSource.Location = new System.Drawing.Point(256, 445);
            this.tbClustSource.Name = "tbClustSource";
            this.tbClustSource.ReadOnly = true;
            this.tbClustSource.Size = new System.Drawing.Size(68, 20);
            this.tbClustSource.TabIndex = 3;
            this.tbClustSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbClustSource.TextChanged += new System.EventHandler(this.tbClustSource_TextChanged);
            // 
            // tbEPSource
            // 
            this.tbEPSource.Location = new System.Drawing.Point(188, 445);
            this.tbEPSource.Name = "tbEPSource";
            this.tbEPSource.ReadOnly = true;
            this.tbEPSource.Size = new System.Drawing.Size(68, 20);
            this.tbEPSource.TabIndex = 2;
            this.tbEPSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeViewSource
            // 
            this.treeViewSource.Location = new System.Drawing.Point(3, 27);
            this.treeViewSource.Name = "treeViewSource";
            this.treeViewSource.Size = new System.Drawing.Size(366, 393);
            this.treeViewSource.TabIndex = 1;
            this.treeViewSource.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewSource_MouseDoubleClick);
            // 
            // tbSource
            // 
            this.tbSource.BackColor = System.Drawing.Color.LightGray;
            this.tbSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSource.Location = new System.Drawing.Point(1, 1);
            this.tbSource.Name = "tbSource";
            this.tbSource.ReadOnly = true;
            this.tbSource.Size = new System.Drawing.Size(368, 20);
            this.tbSource.TabIndex = 0;
            this.tbSource.Text = "NODE";
            this.tbSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbNwkAddrDestination
            // 
            this.lbNwkAddrDestination.AutoSize = true;
            this.lbNwkAddrDestination.Location = new System.Drawing.Point(69, 430);
            this.lbNwkAddrDestination.Name = "lbNwkAddrDestination";
            this.lbNwkAddrDestination.Size = new System.Drawing.Size(54, 13);
            this.lbNwkAddrDestination.TabIndex = 9;
            this.lbNwkAddrDestination.Text = "Nwk Addr";
            // 
            // tbNwkAddrDestination
            // 
            this.tbNwkAddrDestination.Location = new System.Drawing.Point(60, 446);
            this.tbNwkAddrDestination.Name = "tbNwkAddrDestination";
            this.tbNwkAddrDestination.ReadOnly = true;
            this.tbNwkAddrDestination.Size = new System.Drawing.Size(68, 20);
            this.tbNwkAddrDestination.TabIndex = 8;
            this.tbNwkAddrDestination.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bClearDestination
            // 
            this.bClearDestination.Location = new System.Drawing.Point(254, 1);
            this.bClearDestination.Name = "bClearDestination";
            this.bClearDestination.Size = new System.Drawing.Size(48, 20);
            this.bClearDestination.TabIndex = 3;
            this.bClearDestination.Text = "Clear";
            this.bClearDestination.UseVisualStyleBackColor = true;
            // 
            // lbClustDestination
            // 
            this.lbClustDestination.AutoSize = true;
            this.lbClustDestination.Location = new System.Drawing.Point(209, 430);
            this.lbClustDestination.Name = "lbClustDestination";
            this.lbClustDestination.Size = new System.Drawing.Size(39, 13);
            this.lbClustDestination.TabIndex = 7;
            this.lbClustDestination.Text = "Cluster";
            // 
            // lbEPDestination
            // 
            this.lbEPDestination.AutoSize = true;
            this.lbEPDestination.Location = new System.Drawing.Point(139, 430);
            this.lbEPDestination.Name = "lbEPDestination";
            this.lbEPDestination.Size = new System.Drawing.Size(50, 13);
            this.lbEPDestination.TabIndex = 6;
            this.lbEPDestination.Text = "EndPoint";
            // 
            // tbClustDestination
            // 
            this.tbClustDestination.Location = new System.Drawing.Point(196, 446);
            this.tbClustDestination.Name = "tbClustDestination";
            this.tbClustDestination.ReadOnly = true;
            this.tbClustDestination.Size = new System.Drawing.Size(68, 20);
            this.tbClustDestination.TabIndex = 5;
            this.tbClustDestination.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbEPDestination
            // 
            this.tbEPDestination.Location = new System.Drawing.Point(128, 446);
            this.tbEPDestination.Name = "tbEPDestination";
            this.tbEPDestination.ReadOnly = true;
            this.tbEPDestination.Size = new System.Drawing.Size(68, 20);
            this.tbEPDestination.TabIndex = 4;
            this.tbEPDestination.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeViewDestination
            // 
            this.treeViewDestination.Location = new System.Drawing.Point(5, 27);
            this.treeViewDestination.Name = "treeViewDestination";
            this.treeViewDestination.Size = new System.Drawing.Size(297, 393);
            this.treeViewDestination.TabIndex = 2;
            // 
            // tbDestibation
            // 
            this.tbDestibation.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.tbDestibation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDestibation.Location = new System.Drawing.Point(3, 1);
            this.tbDestibation.Name = "tbDestibation";
            this.tbDestibation.ReadOnly = true;
            this.tbDestibation.Size = new System.Drawing.Size(299, 20);
            this.tbDestibation.TabIndex = 1;
            this.tbDestibation.Text = "DESTINATION";
            this.tbDestibation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bClearSource
            // 
            this.bClearSource.Location = new System.Drawing.Point(178, 628);
            this.bClearSource.Name = "bClearSource";
            this.bClearSource.Size = new System.Drawing.Size(48, 23);
            this.bClearSource.TabIndex = 1;
            this.bClearSource.Text = "Clear";
            this.bClearSource.UseVisualStyleBackColor = true;
            this.bClearSource.Click += new System.EventHandler(this.bClearSource_Click);
            // 
            // BindingSingleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(401, 658);
            this.Controls.Add(this.splContTreeView);
            this.Controls.Add(this.bUnbinding);
            this.Controls.Add(this.bBinding);
            this.Controls.Add(this.gbDstAddrMode);
            this.Controls.Add(this.bClearSource);
            this.Name = "BindingSingleForm";
            this.Text = "Binding/Unbinding Single or Group";
            this.Load += new System.EventHandler(this.BindingSingleForm_Load);
            this.gbDstAddrMode.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splContTreeView.Panel1.ResumeLayout(false);
            this.splContTreeView.Panel1.PerformLayout();
            this.splContTreeView.Panel2.ResumeLayout(false);
            this.splContTreeView.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splContTreeView)).EndInit();
            this.splContTreeView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbDstAddrMode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbGrpAddr;
        private System.Windows.Forms.RadioButton rbGrpAddr;
        private System.Windows.Forms.Label lbGrpAddr;
        private System.Windows.Forms.RadioButton rbIEEEAddr;
        private System.Windows.Forms.Button bBinding;
        private System.Windows.Forms.Button bUnbinding;
        private System.Windows.Forms.SplitContainer splContTreeView;
        private System.Windows.Forms.Label lbNwkAddrSource;
        private System.Windows.Forms.TextBox tbNwkAddrSource;
        private System.Windows.Forms.Label lbClustSource;
        private System.Windows.Forms.Label lbEPSource;
        private System.Windows.Forms.Button bClearSource;
        private System.Windows.Forms.TextBox tbClustSource;
        private System.Windows.Forms.TextBox tbEPSource;
        private System.Windows.Forms.TreeView treeViewSource;
        private System.Windows.Forms.TextBox tbSource;
        private System.Windows.Forms.Label lbNwkAddrDestination;
        private System.Windows.Forms.TextBox tbNwkAddrDestination;
        private System.Windows.Forms.Button bClearDestination;
        private System.Windows.Forms.Label lbClustDestination;
        private System.Windows.Forms.Label lbEPDestination;
        private System.Windows.Forms.TextBox tbClustDestination;
        private System.Windows.Forms.TextBox tbEPDestination;
        private System.Windows.Forms.TreeView treeViewDestination;
        private System.Windows.Forms.TextBox tbDestibation;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbDstMACAddr;
        private System.Windows.Forms.TextBox tbDstMACAddr;
        private System.Windows.Forms.TextBox tbDstEP;
        private System.Windows.Forms.Label lbDstEP;
        private System.Windows.Forms.Label lbProfileSource;
        private System.Windows.Forms.TextBox tbProfileSource;
    }
}
