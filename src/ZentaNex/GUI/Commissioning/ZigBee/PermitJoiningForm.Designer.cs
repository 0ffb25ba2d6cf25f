namespace ZentaNex.GUI.Commissioning.ZigBee
{
    partial class PermitJoiningForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tbNwkAddr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbPermitDuration = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbTime = new System.Windows.Forms.Label();
            this.tbTime = new System.Windows.Forms.TextBox();
            this.rbtmDurAllAssoc = new System.Windows.Forms.RadioButton();
            this.rbAllAssoc = new System.Windows.Forms.RadioButton();
            this.rbDisAssoc = new System.Windows.Forms.RadioButton();
            this.gbTCSignificance = new System.Windows.Forms.GroupBox();
            this.rbTCAuth = new System.Windows.Forms.RadioButton();
            this.rbNoTCRelev = new System.Windows.Forms.RadioButton();
            this.bApply = new System.Windows.Forms.Button();
            this.gbPermitDuration.SuspendLayout();
            this.gbTCSignificance.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbNwkAddr
            // 
            this.tbNwkAddr.Location = new System.Drawing.Point(97, 9);
            this.tbNwkAddr.MaxLength = 4;
            this.tbNwkAddr.Name = "tbNwkAddr";
            this.tbNwkAddr.ReadOnly = true;
            this.tbNwkAddr.Size = new System.Drawing.Size(60, 20);
            this.tbNwkAddr.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Nwk Address";
            // 
            // gbPermitDuration
            // 
            this.gbPermitDuration.Controls.Add(this.label2);
            this.gbPermitDuration.Controls.Add(this.lbTime);
            this.gbPermitDuration.Controls.Add(this.tbTime);
            this.gbPermitDuration.Controls.Add(this.rbtmDurAllAssoc);
            this.gbPermitDuration.Controls.Add(this.rbAllAssoc);
            this.gbPermitDuration.Controls.Add(this.rbDisAssoc);
            this.gbPermitDuration.Location = new System.Drawing.Point(12, 35);
            this.gbPermitDuration.Name = "gbPermitDuration";
            this.gbPermitDuration.Size = new System.Drawing.Size(185, 116);
            this.gbPermitDuration.TabIndex = 4;
            this.gbPermitDuration.TabStop = false;
            this.gbPermitDuration.Text = "Permit Duration";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(82, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "(Hex)";
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Enabled = false;
            this.lbTime.Location = new System.Drawing.Point(6, 87);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(30, 13);
            this.lbTime.TabIndex = 4;
            this.lbTime.Text = "Time";
            // 
            // tbTime
            // 
            this.tbTime.Enabled = false;
            this.tbTime.Location = new System.Drawing.Point(42, 84);
            this.tbTime.MaxLength = 2;
            this.tbTime.Name = "tbTime";
            this.tbTime.Size = new System.Drawing.Size(39, 20);
            this.tbTime.TabIndex = 3;
            this.tbTime.TextChanged += new System.EventHandler(this.tbTime_TextChanged);
            // 
            // rbtmDurAllAssoc
            // 
            this.rbtmDurAllAssoc.AutoSize = true;
            this.rbtmDurAllAssoc.Location = new System.Drawing.Point(9, 56);
            this.rbtmDurAllAssoc.Name = "rbtmDurAllAssoc";
            this.rbtmDurAllAssoc.Size = new System.Drawing.Size(163, 17);
            this.rbtmDurAllAssoc.TabIndex = 2;
            this.rbtmDurAllAssoc.Text = "Time during allow association";
            this.rbtmDurAllAssoc.UseVisualStyleBackColor = true;
            this.rbtmDurAllAssoc.CheckedChanged += new System.EventHandler(this.rbtmDurAllAssoc_CheckedChanged);
            // 
            // rbAllAssoc
            // 
            this.rbAllAssoc.AutoSize = true;
            this.rbAllAssoc.Location = new System.Drawing.Point(8, 36);
            this.rbAllAssoc.Name = "rbAllAssoc";
            this.rbAllAssoc.Size = new System.Drawing.Size(106, 17);
            this.rbAllAssoc.TabIndex = 1;
            this.rbAllAssoc.Text = "Allow association";
            this.rbAllAssoc.UseVisualStyleBackColor = true;
            // 
            // rbDisAssoc
            // 
            this.rbDisAssoc.AutoSize = true;
            this.rbDisAssoc.Checked = true;
            this.rbDisAssoc.Location = new System.Drawing.Point(8, 16);
            this.rbDisAssoc.Name = "rbDisAssoc";
            this.rbDisAssoc.Size = new System.Drawing.Size(120, 17);
            this.rbDisAssoc.TabIndex = 0;
            this.rbDisAssoc.TabStop = true;
            this.rbDisAssoc.Text = "Disallow association";
            this.rbDisAssoc.UseVisualStyleBackColor = true;
            // 
            // gbTCSignificance
            // 
            this.gbTCSignificance.Controls.Add(this.rbTCAuth);
            this.gbTCSignificance.Controls.Add(this.rbNoTCRelev);
            this.gbTCSignificance.Location = new System.Drawing.Point(215, 39);
            this.gbTCSignificance.Name = "gbTCSignificance";
            this.gbTCSignificance.Size = new System.Drawing.Size(161, 81);
            this.gbTCSignificance.TabIndex = 5;
            this.gbTCSignificance.TabStop = false;
            this.gbTCSignificance.Text = "TC Significance";
            // 
            // rbTCAuth
            // 
            this.rbTCAuth.AutoSize = true;
            this.rbTCAuth.Location = new System.Drawing.Point(10, 42);
            this.rbTCAuth.Name = "rbTCAuth";
            this.rbTCAuth.Size = new System.Drawing.Size(140, 17);
            this.rbTCAuth.TabIndex = 1;
            this.rbTCAuth.Text = "Affect TC authentication";
            this.rbTCAuth.UseVisualStyleBackColor = true;
            // 
            // rbNoTCRelev
            // 
            this.rbNoTCRelev.AutoSize = true;
            this.rbNoTCRelev.Checked = true;
            this.rbNoTCRelev.Location = new System.Drawing.Point(10, 19);
            this.rbNoTCRelev.Name = "rbNoTCRelev";
            this.rbNoTCRelev.Size = new System.Drawing.Size(106, 17);
            this.rbNoTCRelev.TabIndex = 0;
            this.rbNoTCRelev.TabStop = true;
            this.rbNoTCRelev.Text = "No TC relevance";
            this.rbNoTCRelev.UseVisualStyleBackColor = true;
            // 
            // bApply
            // 
            this.bApply.Location = new System.Drawing.Point(315, 7);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(61, 23);
            this.bApply.TabIndex = 6;
            this.bApply.Text = "Apply";
            this.bApply.UseVisualStyleBackColor = true;
            this.bApply.Click += new System.EventHandler(this.bApply_Click);
            // 
            // PermitJoiningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(385, 167);
            this.Controls.Add(this.bApply);
            this.Controls.Add(this.gbTCSignificance);
            this.Controls.Add(this.gbPermitDuration);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbNwkAddr);
            this.Name = "PermitJoiningForm";
            this.Text = "PermitJoining";
            this.Load += new System.EventHandler(this.PermitJoiningForm_Load);
            this.gbPermitDuration.ResumeLayout(false);
            this.gbPermitDuration.PerformLayout();
            this.gbTCSignificance.ResumeLayout(false);
            this.gbTCSignificance.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbNwkAddr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbPermitDuration;
        private System.Windows.Forms.GroupBox gbTCSignificance;
        private System.Windows.Forms.Button bApply;
        private System.Windows.Forms.TextBox tbTime;
        private System.Windows.Forms.RadioButton rbtmDurAllAssoc;
        private System.Windows.Forms.RadioButton rbAllAssoc;
        private System.Windows.Forms.RadioButton rbDisAssoc;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.RadioButton rbTCAuth;
        private System.Windows.Forms.RadioButton rbNoTCRelev;
        private System.Windows.Forms.Label label2;
    }
}
