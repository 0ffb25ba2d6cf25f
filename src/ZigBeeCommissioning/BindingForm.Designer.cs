namespace ZigBeeCommissioning
{
    partial class BindingForm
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
            this.splContTreeView = new System.Windows.Forms.SplitContainer();
            this.lbProfileSource = new System.Windows.Forms.Label();
            this.lbNwkAddrSource = new System.Windows.Forms.Label();
            this.tbProfileSource = new System.Windows.Forms.TextBox();
            this.tbNwkAddrSource = new System.Windows.Forms.TextBox();
            this.lbClustSource = new System.Windows.Forms.Label();
            this.lbEPSource = new System.Windows.Forms.Label();
            this.bClearSource = new System.Windows.Forms.Button();
            this.tbClustSource = new System.Windows.Forms.TextBox();
            this.tbEPSource = new System.Windows.Forms.TextBox();
            this.treeViewSource = new System.Windows.Forms.TreeView();
            this.tbSource = new System.Windows.Forms.TextBox();
            this.lbProfileDestination = new System.Windows.Forms.Label();
            this.lbNwkAddrDestination = new System.Windows.Forms.Label();
            this.tbProfileDestination = new System.Windows.Forms.TextBox();
            this.tbNwkAddrDestination = new System.Windows.Forms.TextBox();
            this.bClearDestination = new System.Windows.Forms.Button();
            this.lbClustDestination = new System.Windows.Forms.Label();
            this.lbEPDestination = new System.Windows.Forms.Label();
            this.tbClustDestination = new System.Windows.Forms.TextBox();
            this.tbEPDestination = new System.Windows.Forms.TextBox();
            this.treeViewDestination = new System.Windows.Forms.TreeView();
            this.tbDestibation = new System.Windows.Forms.TextBox();
            this.bBinding = new System.Windows.Forms.Button();
            this.bUnbinding = new System.Windows.Forms.Button();
            this.bReverse = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splContTreeView)).BeginInit();
            this.splContTreeView.Panel1.SuspendLayout();
            this.splContTreeView.Panel2.SuspendLayout();
            this.splContTreeView.SuspendLayout();
            this.SuspendLayout();
            // 
            // splContTreeView
            // 
            this.splContTreeView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splContTreeView.Location = new System.Drawing.Point(4, 2);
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
            this.splContTreeView.Panel1.Controls.Add(this.bClearSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbClustSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbEPSource);
            this.splContTreeView.Panel1.Controls.Add(this.treeViewSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbSource);
            // 
            // splContTreeView.Panel2
            // 
            this.splContTreeView.Panel2.BackColor = System.Drawing.Color.SkyBlue;
            this.splContTreeView.Panel2.Controls.Add(this.lbProfileDestination);
            this.splContTreeView.Panel2.Controls.Add(this.lbNwkAddrDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbProfileDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbNwkAddrDestination);
            this.splContTreeView.Panel2.Controls.Add(this.bClearDestination);
            this.splContTreeView.Panel2.Controls.Add(this.lbClustDestination);
            this.splContTreeView.Panel2.Controls.Add(this.lbEPDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbClustDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbEPDestination);
            this.splContTreeView.Panel2.Controls.Add(this.treeViewDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbDestibation);
            this.splContTreeView.Size = new System.Drawing.Size(603, 477);
            this.splContTreeView.SplitterDistance = 298;
            this.splContTreeView.TabIndex = 0;
            // 
            // lbProfileSource
            // 
            this.lbProfileSource.AutoSize = true;
            this.lbProfileSource.Location = new System.Drawing.Point(20, 430);
            this.lbProfileSource.Name = "lbProfileSource";
            this.lbProfileSource.Size = new System.Drawing.Size(36, 13);
            this.lbProfileSource.TabIndex = 9;
            this.lbProfileSource.Text = "Profile";
            // 
            // lbNwkAddrSource
            // 
            this.lbNwkAddrSource.AutoSize = true;
            this.lbNwkAddrSource.Location = new System.Drawing.Point(88, 430);
            this.lbNwkAddrSource.Name = "lbNwkAddrSource";
            this.lbNwkAddrSource.Size = new System.Drawing.Size(54, 13);
            this.lbNwkAddrSource.TabIndex = 7;
            this.lbNwkAddrSource.Text = "Nwk Addr";
            // 
            // tbProfileSource
            // 
            this.tbProfileSource.Location = new System.Drawing.Point(4, 445);
            this.tbProfileSource.Name = "tbProfileSource";
            this.tbProfileSource.ReadOnly = true;
            this.tbProfileSource.Size = new System.Drawing.Size(68, 20);
            this.tbProfileSource.TabIndex = 8;
            this.tbProfileSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbNwkAddrSource
            // 
            this.tbNwkAddrSource.Location = new System.Drawing.Point(80, 445);
            this.tbNwkAddrSource.Name = "tbNwkAddrSource";
            this.tbNwkAddrSource.ReadOnly = true;
            this.tbNwkAddrSource.Size = new System.Drawing.Size(68, 20);
            this.tbNwkAddrSource.TabIndex = 6;
            this.tbNwkAddrSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbClustSource
            // 
            this.lbClustSource.AutoSize = true;
            this.lbClustSource.Location = new System.Drawing.Point(230, 430);
            this.lbClustSource.Name = "lbClustSource";
            this.lbClustSource.Size = new System.Drawing.Size(39, 13);
            this.lbClustSource.TabIndex = 5;
            this.lbClustSource.Text = "Cluster";
            // 
            // lbEPSource
            // 
            this.lbEPSource.AutoSize = true;
            this.lbEPSource.Location = new System.Drawing.Point(156, 429);
            this.lbEPSource.Name = "lbEPSource";
            this.lbEPSource.Size = new System.Drawing.Size(50, 13);
            this.lbEPSource.TabIndex = 4;
            this.lbEPSource.Text = "EndPoint";
            // 
            // bClearSource
            // 
            this.bClearSource.Location = new System.Drawing.Point(239, 0);
            this.bClearSource.Name = "bClearSource";
            this.bClearSource.Size = new System.Drawing.Size(48, 20);
            this.bClearSource.TabIndex = 1;
            this.bClearSource.Text = "Clear";
            this.bClearSource.UseVisualStyleBackColor = true;
            this.bClearSource.Click += new System.EventHandler(this.bClearSource_Click);
            // 
            // tbClustSource
            // 
            this.tbClustSource.Location = new System.Drawing.Point(216, 445);
            this.tbClustSource.Name = "tbClustSource";
            this.tbClustSource.ReadOnly = true;
            this.tbClustSource.Size = new System.Drawing.Size(68, 20);
            this.tbClustSource.TabIndex = 3;
            this.tbClustSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbEPSource
            // 
            this.tbEPSource.Location = new System.Drawing.Point(148, 445);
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
            this.treeViewSource.Size = new System.Drawing.Size(282, 393);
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
            this.tbSource.Size = new System.Drawing.Size(297, 20);
            this.tbSource.TabIndex = 0;
            this.tbSource.Text = "SOURCE";
            this.tbSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbProfileDestination
            // 
            this.lbProfileDestination.AutoSize = true;
            this.lbProfileDestination.Location = new System.Drawing.Point(22, 430);
            this.lbProfileDestination.Name = "lbProfileDestination";
            this.lbProfileDestination.Size = new System.Drawing.Size(36, 13);
            this.lbProfileDestination.TabIndex = 9;
            this.lbProfileDestination.Text = "Profile";
            // 
            // lbNwkAddrDestination
            // 
            this.lbNwkAddrDestination.AutoSize = true;
            this.lbNwkAddrDestination.Location = new System.Drawing.Point(92, 429);
            this.lbNwkAddrDestination.Name = "lbNwkAddrDestination";
            this.lbNwkAddrDestination.Size = new System.Drawing.Size(54, 13);
            this.lbNwkAddrDestination.TabIndex = 9;
            this.lbNwkAddrDestination.Text = "Nwk Addr";
            // 
            // tbProfileDestination
            // 
            this.tbProfileDestination.Location = new System.Drawing.Point(6, 445);
            this.tbProfileDestination.Name = "tbProfileDestination";
            this.tbProfileDestination.ReadOnly = true;
            this.tbProfileDestination.Size = new System.Drawing.Size(68, 20);
            this.tbProfileDestination.TabIndex = 8;
            this.tbProfileDestination.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbNwkAddrDestination
            // 
            this.tbNwkAddrDestination.Location = new System.Drawing.Point(83, 445);
            this.tbNwkAddrDestination.Name = "tbNwkAddrDestination";
            this.tbNwkAddrDestination.ReadOnly = true;
            this.tbNwkAddrDestination.Size = new System.Drawing.Size(68, 20);
            this.tbNwkAddrDestination.TabIndex = 8;
            this.tbNwkAddrDestination.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bClearDestination
            // 
            this.bClearDestination.Location = new System.Drawing.Point(238, 0);
            this.bClearDestination.Name = "bClearDestination";
            this.bClearDestination.Size = new System.Drawing.Size(48, 20);
            this.bClearDestination.TabIndex = 3;
            this.bClearDestination.Text = "Clear";
            this.bClearDestination.UseVisualStyleBackColor = true;
            this.bClearDestination.Click += new System.EventHandler(this.bClearDestination_Click);
            // 
            // lbClustDestination
            // 
            this.lbClustDestination.AutoSize = true;
            this.lbClustDestination.Location = new System.Drawing.Point(232, 429);
            this.lbClustDestination.Name = "lbClustDestination";
            this.lbClustDestination.Size = new System.Drawing.Size(39, 13);
            this.lbClustDestination.TabIndex = 7;
            this.lbClustDestination.Text = "Cluster";
            // 
            // lbEPDestination
            // 
            this.lbEPDestination.AutoSize = true;
            this.lbEPDestination.Location = new System.Drawing.Point(162, 429);
            this.lbEPDestination.Name = "lbEPDestination";
            this.lbEPDestination.Size = new System.Drawing.Size(50, 13);
            this.lbEPDestination.TabIndex = 6;
            this.lbEPDestination.Text = "EndPoint";
            // 
            // tbClustDestination
            // 
            this.tbClustDestination.Location = new System.Drawing.Point(219, 445);
            this.tbClustDestination.Name = "tbClustDestination";
            this.tbClustDestination.ReadOnly = true;
            this.tbClustDestination.Size = new System.Drawing.Size(68, 20);
            this.tbClustDestination.TabIndex = 5;
            this.tbClustDestination.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbClustDestination.TextChanged += new System.EventHandler(this.tbClustDestination_TextChanged);
            // 
            // tbEPDestination
            // 
            this.tbEPDestination.Location = new System.Drawing.Point(151, 445);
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
            this.treeViewDestination.Size = new System.Drawing.Size(282, 393);
            this.treeViewDestination.TabIndex = 2;
            this.treeViewDestination.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewDestination_MouseDoubleClick);
            // 
            // tbDestibation
            // 
            this.tbDestibation.BackColor = System.Drawing.Color.LightGray;
            this.tbDestibation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDestibation.Location = new System.Drawing.Point(3, 1);
            this.tbDestibation.Name = "tbDestibation";
            this.tbDestibation.ReadOnly = true;
            this.tbDestibation.Size = new System.Drawing.Size(299, 20);
            this.tbDestibation.TabIndex = 1;
            this.tbDestibation.Text = "DESTINATION";
            this.tbDestibation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bBinding
            // 
            this.bBinding.Location = new System.Drawing.Point(271, 485);
            this.bBinding.Name = "bBinding";
            this.bBinding.Size = new System.Drawing.Size(63, 23);
            this.bBinding.TabIndex = 2;
            this.bBinding.Text = "Binding";
            this.bBinding.UseVisualStyleBackColor = true;
            this.bBinding.Click += new System.EventHandler(this.bBinding_Click);
            // 
            // bUnbinding
            // 
            this.bUnbinding.Location = new System.Drawing.Point(271, 514);
            this.bUnbinding.Name = "bUnbinding";
            this.bUnbinding.Size = new System.Drawing.Size(63, 23);
            this.bUnbinding.TabIndex = 4;
            this.bUnbinding.Text = "Unbinding";
            this.bUnbinding.UseVisualStyleBackColor = true;
            this.bUnbinding.Click += new System.EventHandler(this.bUnbinding_Click);
            // 
            // bReverse
            // 
            this.bReverse.Location = new System.Drawing.Point(271, 543);
            this.bReverse.Name = "bReverse";
            this.bReverse.Size = new System.Drawing.Size(63, 23);
            this.bReverse.TabIndex = 5;
            this.bReverse.Text = "Reverse";
            this.bReverse.UseVisualStyleBackColor = true;
            this.bReverse.Click += new System.EventHandler(this.bReverse_Click);
            this.bReverse.MouseHover += new System.EventHandler(this.bReverse_MouseHover);
            // 
            // BindingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(611, 575);
            this.Controls.Add(this.bReverse);
            this.Controls.Add(this.bUnbinding);
            this.Controls.Add(this.bBinding);
            this.Controls.Add(this.splContTreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "BindingForm";
            this.Text = "Binding/Unbinding";
            this.Load += new System.EventHandler(this.BindingForm_Load);
            this.splContTreeView.Panel1.ResumeLayout(false);
            this.splContTreeView.Panel1.PerformLayout();
            this.splContTreeView.Panel2.ResumeLayout(false);
            this.splContTreeView.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splContTreeView)).EndInit();
            this.splContTreeView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splContTreeView;
        private System.Windows.Forms.TextBox tbSource;
        private System.Windows.Forms.TextBox tbDestibation;
        private System.Windows.Forms.TreeView treeViewSource;
        private System.Windows.Forms.TreeView treeViewDestination;
        private System.Windows.Forms.TextBox tbEPSource;
        private System.Windows.Forms.Label lbClustSource;
        private System.Windows.Forms.Label lbEPSource;
        private System.Windows.Forms.TextBox tbClustSource;
        private System.Windows.Forms.Label lbClustDestination;
        private System.Windows.Forms.Label lbEPDestination;
        private System.Windows.Forms.TextBox tbClustDestination;
        private System.Windows.Forms.TextBox tbEPDestination;
        private System.Windows.Forms.Button bClearSource;
        private System.Windows.Forms.Button bBinding;
        private System.Windows.Forms.Button bClearDestination;
        private System.Windows.Forms.Label lbNwkAddrSource;
        private System.Windows.Forms.TextBox tbNwkAddrSource;
        private System.Windows.Forms.Label lbNwkAddrDestination;
        private System.Windows.Forms.TextBox tbNwkAddrDestination;
        private System.Windows.Forms.Button bUnbinding;
        private System.Windows.Forms.Label lbProfileSource;
        private System.Windows.Forms.TextBox tbProfileSource;
        private System.Windows.Forms.Label lbProfileDestination;
        private System.Windows.Forms.TextBox tbProfileDestination;
        private System.Windows.Forms.Button bReverse;
    }
}
