namespace ZentaNex.GUI.Commissioning.ZigBee
{
    partial class LeaveForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bApply;
        private System.Windows.Forms.GroupBox gbBitMask;
        private System.Windows.Forms.Label lbMACAddr;
        private System.Windows.Forms.TextBox tbMACAddr;
        private System.Windows.Forms.CheckBox cbRemoveChildren;
        private System.Windows.Forms.CheckBox cbRejoin;
        private System.Windows.Forms.TextBox tbDstNwkAddr;
        private System.Windows.Forms.Label lbDstNwkAddr;
        private System.Windows.Forms.GroupBox gbInfo;
        private System.Windows.Forms.RadioButton rbDstNwkAddrChildLv;
        private System.Windows.Forms.RadioButton rbDstNwkAddrLv;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.bApply = new System.Windows.Forms.Button();
            this.gbBitMask = new System.Windows.Forms.GroupBox();
            this.cbRemoveChildren = new System.Windows.Forms.CheckBox();
            this.cbRejoin = new System.Windows.Forms.CheckBox();
            this.lbMACAddr = new System.Windows.Forms.Label();
            this.tbMACAddr = new System.Windows.Forms.TextBox();
            this.tbDstNwkAddr = new System.Windows.Forms.TextBox();
            this.lbDstNwkAddr = new System.Windows.Forms.Label();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.rbDstNwkAddrChildLv = new System.Windows.Forms.RadioButton();
            this.rbDstNwkAddrLv = new System.Windows.Forms.RadioButton();
            this.gbBitMask.SuspendLayout();
            this.gbInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // bApply
            // 
            this.bApply.Location = new System.Drawing.Point(286, 4);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(61, 23);
            this.bApply.TabIndex = 2;
            this.bApply.Text = "Apply";
            this.bApply.UseVisualStyleBackColor = true;
            this.bApply.Click += new System.EventHandler(this.bApply_Click);
            // 
            // gbBitMask
            // 
            this.gbBitMask.Controls.Add(this.cbRemoveChildren);
            this.gbBitMask.Controls.Add(this.cbRejoin);
            this.gbBitMask.Location = new System.Drawing.Point(12, 64);
            this.gbBitMask.Name = "gbBitMask";
            this.gbBitMask.Size = new System.Drawing.Size(123, 71);
            this.gbBitMask.TabIndex = 3;
            this.gbBitMask.TabStop = false;
            this.gbBitMask.Text = "BitMask";
            // 
            // cbRemoveChildren
            // 
            this.cbRemoveChildren.AutoSize = true;
            this.cbRemoveChildren.Location = new System.Drawing.Point(10, 43);
            this.cbRemoveChildren.Name = "cbRemoveChildren";
            this.cbRemoveChildren.Size = new System.Drawing.Size(107, 17);
            this.cbRemoveChildren.TabIndex = 1;
            this.cbRemoveChildren.Text = "Remove Children";
            this.cbRemoveChildren.UseVisualStyleBackColor = true;
            // 
            // cbRejoin
            // 
            this.cbRejoin.AutoSize = true;
            this.cbRejoin.Location = new System.Drawing.Point(10, 18);
            this.cbRejoin.Name = "cbRejoin";
            this.cbRejoin.Size = new System.Drawing.Size(56, 17);
            this.cbRejoin.TabIndex = 0;
            this.cbRejoin.Text = "Rejoin";
            this.cbRejoin.UseVisualStyleBackColor = true;
            // 
            // lbMACAddr
            // 
            this.lbMACAddr.AutoSize = true;
            this.lbMACAddr.Enabled = false;
            this.lbMACAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMACAddr.Location = new System.Drawing.Point(12, 41);
            this.lbMACAddr.Name = "lbMACAddr";
            this.lbMACAddr.Size = new System.Drawing.Size(82, 13);
            this.lbMACAddr.TabIndex = 4;
            this.lbMACAddr.Text = "MAC Address";
            this.lbMACAddr.Visible = false;
            // 
            // tbMACAddr
            // 
            this.tbMACAddr.Enabled = false;
            this.tbMACAddr.Location = new System.Drawing.Point(107, 38);
            this.tbMACAddr.MaxLength = 16;
            this.tbMACAddr.Name = "tbMACAddr";
            this.tbMACAddr.ReadOnly = true;
            this.tbMACAddr.Size = new System.Drawing.Size(130, 20);
            this.tbMACAddr.TabIndex = 5;
            this.tbMACAddr.Visible = false;
            // 
            // tbDstNwkAddr
            // 
            this.tbDstNwkAddr.Location = new System.Drawing.Point(109, 6);
            this.tbDstNwkAddr.MaxLength = 4;
            this.tbDstNwkAddr.Name = "tbDstNwkAddr";
            this.tbDstNwkAddr.ReadOnly = true;
            this.tbDstNwkAddr.Size = new System.Drawing.Size(44, 20);
            this.tbDstNwkAddr.TabIndex = 6;
            // 
            // lbDstNwkAddr
            // 
            this.lbDstNwkAddr.AutoSize = true;
            this.lbDstNwkAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDstNwkAddr.Location = new System.Drawing.Point(11, 9);
            this.lbDstNwkAddr.Name = "lbDstNwkAddr";
            this.lbDstNwkAddr.Size = new System.Drawing.Size(92, 13);
            this.lbDstNwkAddr.TabIndex = 7;
            this.lbDstNwkAddr.Text = "Dest Nwk Addr";
            // 
            // gbInfo
            // 
            this.gbInfo.Controls.Add(this.rbDstNwkAddrChildLv);
            this.gbInfo.Controls.Add(this.rbDstNwkAddrLv);
            this.gbInfo.Enabled = false;
            this.gbInfo.Location = new System.Drawing.Point(147, 64);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(200, 71);
            this.gbInfo.TabIndex = 8;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = "Info";
            this.gbInfo.Visible = false;
            // 
            // rbDstNwkAddrChildLv
            // 
            this.rbDstNwkAddrChildLv.AutoSize = true;
            this.rbDstNwkAddrChildLv.Location = new System.Drawing.Point(6, 43);
            this.rbDstNwkAddrChildLv.Name = "rbDstNwkAddrChildLv";
            this.rbDstNwkAddrChildLv.Size = new System.Drawing.Size(165, 17);
            this.rbDstNwkAddrChildLv.TabIndex = 1;
            this.rbDstNwkAddrChildLv.Text = "Leve -> DstNwkAddr Children";
            this.rbDstNwkAddrChildLv.UseVisualStyleBackColor = true;
            this.rbDstNwkAddrChildLv.CheckedChanged += new System.EventHandler(this.rbDstNwkAddrChildLv_CheckedChanged);
            // 
            // rbDstNwkAddrLv
            // 
            this.rbDstNwkAddrLv.AutoSize = true;
            this.rbDstNwkAddrLv.Checked = true;
            this.rbDstNwkAddrLv.Location = new System.Drawing.Point(6, 17);
            this.rbDstNwkAddrLv.Name = "rbDstNwkAddrLv";
            this.rbDstNwkAddrLv.Size = new System.Drawing.Size(130, 17);
            this.rbDstNwkAddrLv.TabIndex = 0;
            this.rbDstNwkAddrLv.TabStop = true;
            this.rbDstNwkAddrLv.Text = "Leave -> DstNwkAddr";
            this.rbDstNwkAddrLv.UseVisualStyleBackColor = true;
            this.rbDstNwkAddrLv.CheckedChanged += new System.EventHandler(this.rbDstNwkAddrLv_CheckedChanged);
            // 
            // LeaveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(354, 147);
            this.Controls.Add(this.gbInfo);
            this.Controls.Add(this.lbDstNwkAddr);
            this.Controls.Add(this.tbDstNwkAddr);
            this.Controls.Add(this.tbMACAddr);
            this.Controls.Add(this.lbMACAddr);
            this.Controls.Add(this.gbBitMask);
            this.Controls.Add(this.bApply);
            this.Name = "LeaveForm";
            this.Text = "Leave";
            this.Load += new System.EventHandler(this.LeaveForm_Load);
            this.gbBitMask.ResumeLayout(false);
            this.gbBitMask.PerformLayout();
            this.gbInfo.ResumeLayout(false);
            this.gbInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
