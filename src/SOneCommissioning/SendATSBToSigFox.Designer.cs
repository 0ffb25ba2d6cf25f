namespace SOneCommissioning
{
    partial class SendATSBToSigFox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendATSBToSigFox));
            this.label1 = new System.Windows.Forms.Label();
            this.gbATSBStatus = new System.Windows.Forms.GroupBox();
            this.cbATSBStatus = new System.Windows.Forms.CheckBox();
            this.lbComma = new System.Windows.Forms.Label();
            this.gbATSBAck = new System.Windows.Forms.GroupBox();
            this.cbATSBAck = new System.Windows.Forms.CheckBox();
            this.bATSBSend = new System.Windows.Forms.Button();
            this.gbATSBStatus.SuspendLayout();
            this.gbATSBAck.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "AT$SB=";
            // 
            // gbATSBStatus
            // 
            this.gbATSBStatus.Controls.Add(this.cbATSBStatus);
            this.gbATSBStatus.Location = new System.Drawing.Point(64, 6);
            this.gbATSBStatus.Name = "gbATSBStatus";
            this.gbATSBStatus.Size = new System.Drawing.Size(81, 59);
            this.gbATSBStatus.TabIndex = 1;
            this.gbATSBStatus.TabStop = false;
            this.gbATSBStatus.Text = "Status";
            // 
            // cbATSBStatus
            // 
            this.cbATSBStatus.AutoSize = true;
            this.cbATSBStatus.Location = new System.Drawing.Point(11, 24);
            this.cbATSBStatus.Name = "cbATSBStatus";
            this.cbATSBStatus.Size = new System.Drawing.Size(59, 17);
            this.cbATSBStatus.TabIndex = 0;
            this.cbATSBStatus.Text = "On/Off";
            this.cbATSBStatus.UseVisualStyleBackColor = true;
            // 
            // lbComma
            // 
            this.lbComma.AutoSize = true;
            this.lbComma.Location = new System.Drawing.Point(152, 31);
            this.lbComma.Name = "lbComma";
            this.lbComma.Size = new System.Drawing.Size(10, 13);
            this.lbComma.TabIndex = 2;
            this.lbComma.Text = ",";
            // 
            // gbATSBAck
            // 
            this.gbATSBAck.Controls.Add(this.cbATSBAck);
            this.gbATSBAck.Enabled = false;
            this.gbATSBAck.Location = new System.Drawing.Point(170, 6);
            this.gbATSBAck.Name = "gbATSBAck";
            this.gbATSBAck.Size = new System.Drawing.Size(99, 59);
            this.gbATSBAck.TabIndex = 3;
            this.gbATSBAck.TabStop = false;
            this.gbATSBAck.Text = "Ack";
            // 
            // cbATSBAck
            // 
            this.cbATSBAck.AutoSize = true;
            this.cbATSBAck.Enabled = false;
            this.cbATSBAck.Location = new System.Drawing.Point(10, 24);
            this.cbATSBAck.Name = "cbATSBAck";
            this.cbATSBAck.Size = new System.Drawing.Size(67, 17);
            this.cbATSBAck.TabIndex = 0;
            this.cbATSBAck.Text = "Disabled";
            this.cbATSBAck.UseVisualStyleBackColor = true;
            // 
            // bATSBSend
            // 
            this.bATSBSend.Location = new System.Drawing.Point(304, 24);
            this.bATSBSend.Name = "bATSBSend";
            this.bATSBSend.Size = new System.Drawing.Size(57, 23);
            this.bATSBSend.TabIndex = 4;
            this.bATSBSend.Text = "Send";
            this.bATSBSend.UseVisualStyleBackColor = true;
            this.bATSBSend.Click += new System.EventHandler(this.bATSBSend_Click);
            // 
            // SendATSBToSigFox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(373, 77);
            this.Controls.Add(this.bATSBSend);
            this.Controls.Add(this.gbATSBAck);
            this.Controls.Add(this.lbComma);
            this.Controls.Add(this.gbATSBStatus);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SendATSBToSigFox";
            this.Text = "AT$SB";
            this.gbATSBStatus.ResumeLayout(false);
            this.gbATSBStatus.PerformLayout();
            this.gbATSBAck.ResumeLayout(false);
            this.gbATSBAck.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbATSBStatus;
        private System.Windows.Forms.Label lbComma;
        private System.Windows.Forms.GroupBox gbATSBAck;
        private System.Windows.Forms.CheckBox cbATSBStatus;
        private System.Windows.Forms.CheckBox cbATSBAck;
        private System.Windows.Forms.Button bATSBSend;
    }
}
