namespace SOneCommissioning
{
    partial class SendATSFToSigFox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendATSFToSigFox));
            this.lbATSF = new System.Windows.Forms.Label();
            this.rctbxATSF = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LBsfcOMMA = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbATSFAck = new System.Windows.Forms.CheckBox();
            this.bATSFSend = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbATSF
            // 
            this.lbATSF.AutoSize = true;
            this.lbATSF.Location = new System.Drawing.Point(12, 27);
            this.lbATSF.Name = "lbATSF";
            this.lbATSF.Size = new System.Drawing.Size(46, 13);
            this.lbATSF.TabIndex = 0;
            this.lbATSF.Text = "AT$SF=";
            // 
            // rctbxATSF
            // 
            this.rctbxATSF.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rctbxATSF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rctbxATSF.Location = new System.Drawing.Point(60, 21);
            this.rctbxATSF.MaxLength = 24;
            this.rctbxATSF.Name = "rctbxATSF";
            this.rctbxATSF.Size = new System.Drawing.Size(98, 36);
            this.rctbxATSF.TabIndex = 1;
            this.rctbxATSF.Text = "";
            this.rctbxATSF.TextChanged += new System.EventHandler(this.rctbxATSF_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(90, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Frame";
            // 
            // LBsfcOMMA
            // 
            this.LBsfcOMMA.AutoSize = true;
            this.LBsfcOMMA.Location = new System.Drawing.Point(165, 27);
            this.LBsfcOMMA.Name = "LBsfcOMMA";
            this.LBsfcOMMA.Size = new System.Drawing.Size(10, 13);
            this.LBsfcOMMA.TabIndex = 3;
            this.LBsfcOMMA.Text = ",";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbATSFAck);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(183, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(99, 51);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ack";
            // 
            // cbATSFAck
            // 
            this.cbATSFAck.AutoSize = true;
            this.cbATSFAck.Enabled = false;
            this.cbATSFAck.Location = new System.Drawing.Point(11, 18);
            this.cbATSFAck.Name = "cbATSFAck";
            this.cbATSFAck.Size = new System.Drawing.Size(67, 17);
            this.cbATSFAck.TabIndex = 0;
            this.cbATSFAck.Text = "Disabled";
            this.cbATSFAck.UseVisualStyleBackColor = true;
            // 
            // bATSFSend
            // 
            this.bATSFSend.Enabled = false;
            this.bATSFSend.Location = new System.Drawing.Point(308, 23);
            this.bATSFSend.Name = "bATSFSend";
            this.bATSFSend.Size = new System.Drawing.Size(57, 23);
            this.bATSFSend.TabIndex = 5;
            this.bATSFSend.Text = "Send";
            this.bATSFSend.UseVisualStyleBackColor = true;
            this.bATSFSend.Click += new System.EventHandler(this.bATSFSend_Click);
            // 
            // SendATSFToSigFox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(381, 74);
            this.Controls.Add(this.bATSFSend);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.LBsfcOMMA);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rctbxATSF);
            this.Controls.Add(this.lbATSF);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SendATSFToSigFox";
            this.Text = "AT$SF";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbATSF;
        private System.Windows.Forms.RichTextBox rctbxATSF;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LBsfcOMMA;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbATSFAck;
        private System.Windows.Forms.Button bATSFSend;
    }
}
