namespace ZigBeeCommissioning
{
    partial class BindingListForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splContTreeView = new System.Windows.Forms.SplitContainer();
            this.tbClearSource = new System.Windows.Forms.Button();
            this.tbRefreshSource = new System.Windows.Forms.Button();
            this.lbNwkAddrSrc = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dGridViewSource = new System.Windows.Forms.DataGridView();
            this.tbNwkAddrSrc = new System.Windows.Forms.TextBox();
            this.tbClearDestination = new System.Windows.Forms.Button();
            this.tbRefreshDestination = new System.Windows.Forms.Button();
            this.lbNwkAddrDst = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dGridViewDestination = new System.Windows.Forms.DataGridView();
            this.tbNwkAddrDst = new System.Windows.Forms.TextBox();
            this.bUnbind = new System.Windows.Forms.Button();
            this.tbSrcAddr = new System.Windows.Forms.TextBox();
            this.tbSrcEP = new System.Windows.Forms.TextBox();
            this.tbDstAddr = new System.Windows.Forms.TextBox();
            this.tbDstEP = new System.Windows.Forms.TextBox();
            this.tbClusterId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.bClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splContTreeView)).BeginInit();
            this.splContTreeView.Panel1.SuspendLayout();
            this.splContTreeView.Panel2.SuspendLayout();
            this.splContTreeView.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridViewSource)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridViewDestination)).BeginInit();
            this.SuspendLayout();
            // 
            // splContTreeView
            // 
            this.splContTreeView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splContTreeView.Location = new System.Drawing.Point(1, 12);
            this.splContTreeView.Name = "splContTreeView";
            // 
            // splContTreeView.Panel1
            // 
            this.splContTreeView.Panel1.BackColor = System.Drawing.Color.SkyBlue;
            this.splContTreeView.Panel1.Controls.Add(this.tbClearSource);
            this.splContTreeView.Panel1.Controls.Add(this.tbRefreshSource);
            this.splContTreeView.Panel1.Controls.Add(this.lbNwkAddrSrc);
            this.splContTreeView.Panel1.Controls.Add(this.panel1);
            this.splContTreeView.Panel1.Controls.Add(this.tbNwkAddrSrc);
            // 
            // splContTreeView.Panel2
            // 
            this.splContTreeView.Panel2.BackColor = System.Drawing.Color.SkyBlue;
            this.splContTreeView.Panel2.Controls.Add(this.tbClearDestination);
            this.splContTreeView.Panel2.Controls.Add(this.tbRefreshDestination);
            this.splContTreeView.Panel2.Controls.Add(this.lbNwkAddrDst);
            this.splContTreeView.Panel2.Controls.Add(this.panel2);
            this.splContTreeView.Panel2.Controls.Add(this.tbNwkAddrDst);
            this.splContTreeView.Size = new System.Drawing.Size(1086, 285);
            this.splContTreeView.SplitterDistance = 540;
            this.splContTreeView.TabIndex = 1;
            // 
            // tbClearSource
            // 
            this.tbClearSource.Location = new System.Drawing.Point(475, 3);
            this.tbClearSource.Name = "tbClearSource";
            this.tbClearSource.Size = new System.Drawing.Size(56, 23);
            this.tbClearSource.TabIndex = 16;
            this.tbClearSource.Text = "Clear";
            this.tbClearSource.UseVisualStyleBackColor = true;
            this.tbClearSource.Click += new System.EventHandler(this.tbClearSource_Click);
            // 
            // tbRefreshSource
            // 
            this.tbRefreshSource.Location = new System.Drawing.Point(7, 3);
            this.tbRefreshSource.Name = "tbRefreshSource";
            this.tbRefreshSource.Size = new System.Drawing.Size(56, 23);
            this.tbRefreshSource.TabIndex = 15;
            this.tbRefreshSource.Text = "Refresh";
            this.tbRefreshSource.UseVisualStyleBackColor = true;
            this.tbRefreshSource.Click += new System.EventHandler(this.tbRefreshSource_Click);
            // 
            // lbNwkAddrSrc
            // 
            this.lbNwkAddrSrc.AutoSize = true;
            this.lbNwkAddrSrc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNwkAddrSrc.Location = new System.Drawing.Point(169, 7);
            this.lbNwkAddrSrc.Name = "lbNwkAddrSrc";
            this.lbNwkAddrSrc.Size = new System.Drawing.Size(62, 13);
            this.lbNwkAddrSrc.TabIndex = 2;
            this.lbNwkAddrSrc.Text = "Nwk Addr";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.dGridViewSource);
            this.panel1.Location = new System.Drawing.Point(3, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(528, 248);
            this.panel1.TabIndex = 1;
            // 
            // dGridViewSource
            // 
            this.dGridViewSource.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGridViewSource.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGridViewSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGridViewSource.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGridViewSource.Location = new System.Drawing.Point(4, 3);
            this.dGridViewSource.Name = "dGridViewSource";
            this.dGridViewSource.ReadOnly = true;
            this.dGridViewSource.Size = new System.Drawing.Size(515, 236);
            this.dGridViewSource.TabIndex = 0;
            this.dGridViewSource.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGridViewSource_RowHeaderMouseDoubleClick);
            // 
            // tbNwkAddrSrc
            // 
            this.tbNwkAddrSrc.BackColor = System.Drawing.Color.LightGray;
            this.tbNwkAddrSrc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNwkAddrSrc.Location = new System.Drawing.Point(233, 4);
            this.tbNwkAddrSrc.Name = "tbNwkAddrSrc";
            this.tbNwkAddrSrc.ReadOnly = true;
            this.tbNwkAddrSrc.Size = new System.Drawing.Size(90, 20);
            this.tbNwkAddrSrc.TabIndex = 0;
            this.tbNwkAddrSrc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbClearDestination
            // 
            this.tbClearDestination.Location = new System.Drawing.Point(475, 3);
            this.tbClearDestination.Name = "tbClearDestination";
            this.tbClearDestination.Size = new System.Drawing.Size(56, 23);
            this.tbClearDestination.TabIndex = 16;
            this.tbClearDestination.Text = "Clear";
            this.tbClearDestination.UseVisualStyleBackColor = true;
            this.tbClearDestination.Click += new System.EventHandler(this.tbClearDestination_Click);
            // 
            // tbRefreshDestination
            // 
            this.tbRefreshDestination.Location = new System.Drawing.Point(5, 3);
            this.tbRefreshDestination.Name = "tbRefreshDestination";
            this.tbRefreshDestination.Size = new System.Drawing.Size(56, 23);
            this.tbRefreshDestination.TabIndex = 14;
            this.tbRefreshDestination.Text = "Refresh";
            this.tbRefreshDestination.UseVisualStyleBackColor = true;
            this.tbRefreshDestination.Click += new System.EventHandler(this.tbRefreshDestination_Click);
            // 
            // lbNwkAddrDst
            // 
            this.lbNwkAddrDst.AutoSize = true;
            this.lbNwkAddrDst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNwkAddrDst.Location = new System.Drawing.Point(185, 7);
            this.lbNwkAddrDst.Name = "lbNwkAddrDst";
            this.lbNwkAddrDst.Size = new System.Drawing.Size(62, 13);
            this.lbNwkAddrDst.TabIndex = 3;
            this.lbNwkAddrDst.Text = "Nwk Addr";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.dGridViewDestination);
            this.panel2.Location = new System.Drawing.Point(5, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(527, 248);
            this.panel2.TabIndex = 2;
            // 
            // dGridViewDestination
            // 
            this.dGridViewDestination.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dGridViewDestination.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridViewDestination.Location = new System.Drawing.Point(4, 3);
            this.dGridViewDestination.Name = "dGridViewDestination";
            this.dGridViewDestination.ReadOnly = true;
            this.dGridViewDestination.Size = new System.Drawing.Size(515, 236);
            this.dGridViewDestination.TabIndex = 1;
            this.dGridViewDestination.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGridViewDestination_RowHeaderMouseDoubleClick);
            // 
            // tbNwkAddrDst
            // 
            this.tbNwkAddrDst.BackColor = System.Drawing.Color.LightGray;
            this.tbNwkAddrDst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNwkAddrDst.Location = new System.Drawing.Point(249, 4);
            this.tbNwkAddrDst.Name = "tbNwkAddrDst";
            this.tbNwkAddrDst.ReadOnly = true;
            this.tbNwkAddrDst.Size = new System.Drawing.Size(84, 20);
            this.tbNwkAddrDst.TabIndex = 1;
            this.tbNwkAddrDst.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bUnbind
            // 
            this.bUnbind.Location = new System.Drawing.Point(514, 366);
            this.bUnbind.Name = "bUnbind";
            this.bUnbind.Size = new System.Drawing.Size(75, 23);
            this.bUnbind.TabIndex = 2;
            this.bUnbind.Text = "Unbind";
            this.bUnbind.UseVisualStyleBackColor = true;
            this.bUnbind.Click += new System.EventHandler(this.bUnbind_Click);
            // 
            // tbSrcAddr
            // 
            this.tbSrcAddr.Location = new System.Drawing.Point(300, 332);
            this.tbSrcAddr.Name = "tbSrcAddr";
            this.tbSrcAddr.ReadOnly = true;
            this.tbSrcAddr.Size = new System.Drawing.Size(100, 20);
            this.tbSrcAddr.TabIndex = 3;
            this.tbSrcAddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbSrcEP
            // 
            this.tbSrcEP.Location = new System.Drawing.Point(399, 332);
            this.tbSrcEP.Name = "tbSrcEP";
            this.tbSrcEP.ReadOnly = true;
            this.tbSrcEP.Size = new System.Drawing.Size(100, 20);
            this.tbSrcEP.TabIndex = 4;
            this.tbSrcEP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbDstAddr
            // 
            this.tbDstAddr.Location = new System.Drawing.Point(498, 332);
            this.tbDstAddr.Name = "tbDstAddr";
            this.tbDstAddr.ReadOnly = true;
            this.tbDstAddr.Size = new System.Drawing.Size(100, 20);
            this.tbDstAddr.TabIndex = 5;
            this.tbDstAddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbDstEP
            // 
            this.tbDstEP.Location = new System.Drawing.Point(597, 332);
            this.tbDstEP.Name = "tbDstEP";
            this.tbDstEP.ReadOnly = true;
            this.tbDstEP.Size = new System.Drawing.Size(100, 20);
            this.tbDstEP.TabIndex = 6;
            this.tbDstEP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbClusterId
            // 
            this.tbClusterId.Location = new System.Drawing.Point(696, 332);
            this.tbClusterId.Name = "tbClusterId";
            this.tbClusterId.ReadOnly = true;
            this.tbClusterId.Size = new System.Drawing.Size(100, 20);
            this.tbClusterId.TabIndex = 7;
            this.tbClusterId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(307, 317);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Src MAC Addr";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(414, 317);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Src EndPoint";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(518, 317);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Dst Addr";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(612, 317);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Dst EndPoint";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(721, 317);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Cluster Id";
            // 
            // bClear
            // 
            this.bClear.Location = new System.Drawing.Point(806, 330);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(41, 23);
            this.bClear.TabIndex = 13;
            this.bClear.Text = "Clear";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.button1_Click);
            // 
            // BindingListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1091, 397);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbClusterId);
            this.Controls.Add(this.tbDstEP);
            this.Controls.Add(this.tbDstAddr);
            this.Controls.Add(this.tbSrcEP);
            this.Controls.Add(this.tbSrcAddr);
            this.Controls.Add(this.bUnbind);
            this.Controls.Add(this.splContTreeView);
            this.Name = "BindingListForm";
            this.Text = "BindingList";
            this.Load += new System.EventHandler(this.BindingListForm_Load);
            this.splContTreeView.Panel1.ResumeLayout(false);
            this.splContTreeView.Panel1.PerformLayout();
            this.splContTreeView.Panel2.ResumeLayout(false);
            this.splContTreeView.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splContTreeView)).EndInit();
            this.splContTreeView.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridViewSource)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridViewDestination)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splContTreeView;
        private System.Windows.Forms.TextBox tbNwkAddrSrc;
        private System.Windows.Forms.TextBox tbNwkAddrDst;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button bUnbind;
        private System.Windows.Forms.DataGridView dGridViewSource;
        private System.Windows.Forms.DataGridView dGridViewDestination;
        private System.Windows.Forms.Label lbNwkAddrSrc;
        private System.Windows.Forms.Label lbNwkAddrDst;
        private System.Windows.Forms.TextBox tbSrcAddr;
        private System.Windows.Forms.TextBox tbSrcEP;
        private System.Windows.Forms.TextBox tbDstAddr;
        private System.Windows.Forms.TextBox tbDstEP;
        private System.Windows.Forms.TextBox tbClusterId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button tbRefreshDestination;
        private System.Windows.Forms.Button tbRefreshSource;
        private System.Windows.Forms.Button tbClearSource;
        private System.Windows.Forms.Button tbClearDestination;
        private System.Windows.Forms.Button bClear;
    }
}
