namespace ZigBeeCommissioning
{
    partial class ApplicationFrameIndirectForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbSrcEP = new System.Windows.Forms.Label();
            this.tbSrcEP = new System.Windows.Forms.TextBox();
            this.tbClusterID = new System.Windows.Forms.TextBox();
            this.tbSize = new System.Windows.Forms.TextBox();
            this.lbClusterID = new System.Windows.Forms.Label();
            this.lbAFDU = new System.Windows.Forms.Label();
            this.rtbAFDU = new System.Windows.Forms.RichTextBox();
            this.gbTxOptions = new System.Windows.Forms.GroupBox();
            this.ckbFrag = new System.Windows.Forms.CheckBox();
            this.ckbAPSAck = new System.Windows.Forms.CheckBox();
            this.ckbEncryptReq = new System.Windows.Forms.CheckBox();
            this.lbHexBrRad = new System.Windows.Forms.Label();
            this.tbBroadRad = new System.Windows.Forms.TextBox();
            this.lbBroadRad = new System.Windows.Forms.Label();
            this.lbSize = new System.Windows.Forms.Label();
            this.bSend = new System.Windows.Forms.Button();
            this.lbHexClusterID = new System.Windows.Forms.Label();
            this.lbHexSrcEP = new System.Windows.Forms.Label();
            this.gbTxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbSrcEP
            // 
            this.lbSrcEP.AutoSize = true;
            this.lbSrcEP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSrcEP.Location = new System.Drawing.Point(162, 16);
            this.lbSrcEP.Name = "lbSrcEP";
            this.lbSrcEP.Size = new System.Drawing.Size(81, 13);
            this.lbSrcEP.TabIndex = 0;
            this.lbSrcEP.Text = "Src EndPoint";
            // 
            // tbSrcEP
            // 
            this.tbSrcEP.Location = new System.Drawing.Point(246, 12);
            this.tbSrcEP.MaxLength = 2;
            this.tbSrcEP.Name = "tbSrcEP";
            this.tbSrcEP.Size = new System.Drawing.Size(43, 20);
            this.tbSrcEP.TabIndex = 1;
            this.tbSrcEP.TextChanged += new System.EventHandler(this.tbSrcEP_TextChanged);
            // 
            // tbClusterID
            // 
            this.tbClusterID.Location = new System.Drawing.Point(246, 58);
            this.tbClusterID.MaxLength = 4;
            this.tbClusterID.Name = "tbClusterID";
            this.tbClusterID.Size = new System.Drawing.Size(43, 20);
            this.tbClusterID.TabIndex = 2;
            this.tbClusterID.TextChanged += new System.EventHandler(this.tbClusterID_TextChanged);
            // 
            // tbSize
            // 
            this.tbSize.Location = new System.Drawing.Point(5, 243);
            this.tbSize.MaxLength = 3;
            this.tbSize.Name = "tbSize";
            this.tbSize.ReadOnly = true;
            this.tbSize.Size = new System.Drawing.Size(43, 20);
            this.tbSize.TabIndex = 100;
            // 
            // lbClusterID
            // 
            this.lbClusterID.AutoSize = true;
            this.lbClusterID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbClusterID.Location = new System.Drawing.Point(180, 62);
            this.lbClusterID.Name = "lbClusterID";
            this.lbClusterID.Size = new System.Drawing.Size(63, 13);
            this.lbClusterID.TabIndex = 5;
            this.lbClusterID.Text = "Cluster ID";
            // 
            // lbAFDU
            // 
            this.lbAFDU.AutoSize = true;
            this.lbAFDU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAFDU.Location = new System.Drawing.Point(9, 131);
            this.lbAFDU.Name = "lbAFDU";
            this.lbAFDU.Size = new System.Drawing.Size(40, 13);
            this.lbAFDU.TabIndex = 6;
            this.lbAFDU.Text = "AFDU";
            // 
            // rtbAFDU
            // 
            this.rtbAFDU.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbAFDU.Location = new System.Drawing.Point(5, 146);
            this.rtbAFDU.MaxLength = 250;
            this.rtbAFDU.Name = "rtbAFDU";
            this.rtbAFDU.Size = new System.Drawing.Size(284, 87);
            this.rtbAFDU.TabIndex = 5;
            this.rtbAFDU.Text = "";
            this.rtbAFDU.TextChanged += new System.EventHandler(this.rtbAFDU_TextChanged);
            // 
            // gbTxOptions
            // 
            this.gbTxOptions.Controls.Add(this.ckbFrag);
            this.gbTxOptions.Controls.Add(this.ckbAPSAck);
            this.gbTxOptions.Controls.Add(this.ckbEncryptReq);
            this.gbTxOptions.Location = new System.Drawing.Point(12, 12);
            this.gbTxOptions.Name = "gbTxOptions";
            this.gbTxOptions.Size = new System.Drawing.Size(111, 93);
            this.gbTxOptions.TabIndex = 4;
            this.gbTxOptions.TabStop = false;
            this.gbTxOptions.Text = "Tx Options";
            // 
            // ckbFrag
            // 
            this.ckbFrag.AutoSize = true;
            this.ckbFrag.Location = new System.Drawing.Point(6, 69);
            this.ckbFrag.Name = "ckbFrag";
            this.ckbFrag.Size = new System.Drawing.Size(47, 17);
            this.ckbFrag.TabIndex = 2;
            this.ckbFrag.Text = "Frag";
            this.ckbFrag.UseVisualStyleBackColor = true;
            // 
            // ckbAPSAck
            // 
            this.ckbAPSAck.AutoSize = true;
            this.ckbAPSAck.Location = new System.Drawing.Point(6, 46);
            this.ckbAPSAck.Name = "ckbAPSAck";
            this.ckbAPSAck.Size = new System.Drawing.Size(69, 17);
            this.ckbAPSAck.TabIndex = 1;
            this.ckbAPSAck.Text = "APS Ack";
            this.ckbAPSAck.UseVisualStyleBackColor = true;
            // 
            // ckbEncryptReq
            // 
            this.ckbEncryptReq.AutoSize = true;
            this.ckbEncryptReq.Location = new System.Drawing.Point(6, 23);
            this.ckbEncryptReq.Name = "ckbEncryptReq";
            this.ckbEncryptReq.Size = new System.Drawing.Size(100, 17);
            this.ckbEncryptReq.TabIndex = 0;
            this.ckbEncryptReq.Text = "Encrypt request";
            this.ckbEncryptReq.UseVisualStyleBackColor = true;
            // 
            // lbHexBrRad
            // 
            this.lbHexBrRad.AutoSize = true;
            this.lbHexBrRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexBrRad.Location = new System.Drawing.Point(291, 106);
            this.lbHexBrRad.Name = "lbHexBrRad";
            this.lbHexBrRad.Size = new System.Drawing.Size(31, 13);
            this.lbHexBrRad.TabIndex = 98;
            this.lbHexBrRad.Text = "(Hex)";
            // 
            // tbBroadRad
            // 
            this.tbBroadRad.Location = new System.Drawing.Point(246, 102);
            this.tbBroadRad.MaxLength = 2;
            this.tbBroadRad.Name = "tbBroadRad";
            this.tbBroadRad.Size = new System.Drawing.Size(43, 20);
            this.tbBroadRad.TabIndex = 3;
            this.tbBroadRad.TextChanged += new System.EventHandler(this.tbBroadRad_TextChanged);
            // 
            // lbBroadRad
            // 
            this.lbBroadRad.AutoSize = true;
            this.lbBroadRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBroadRad.Location = new System.Drawing.Point(137, 105);
            this.lbBroadRad.Name = "lbBroadRad";
            this.lbBroadRad.Size = new System.Drawing.Size(107, 13);
            this.lbBroadRad.TabIndex = 97;
            this.lbBroadRad.Text = "Broadcast Radius";
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSize.Location = new System.Drawing.Point(50, 247);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(65, 13);
            this.lbSize.TabIndex = 99;
            this.lbSize.Text = "AFDU Len";
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(244, 244);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(45, 23);
            this.bSend.TabIndex = 6;
            this.bSend.Text = "Send";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // lbHexClusterID
            // 
            this.lbHexClusterID.AutoSize = true;
            this.lbHexClusterID.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexClusterID.Location = new System.Drawing.Point(291, 62);
            this.lbHexClusterID.Name = "lbHexClusterID";
            this.lbHexClusterID.Size = new System.Drawing.Size(31, 13);
            this.lbHexClusterID.TabIndex = 101;
            this.lbHexClusterID.Text = "(Hex)";
            // 
            // lbHexSrcEP
            // 
            this.lbHexSrcEP.AutoSize = true;
            this.lbHexSrcEP.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexSrcEP.Location = new System.Drawing.Point(291, 16);
            this.lbHexSrcEP.Name = "lbHexSrcEP";
            this.lbHexSrcEP.Size = new System.Drawing.Size(31, 13);
            this.lbHexSrcEP.TabIndex = 102;
            this.lbHexSrcEP.Text = "(Hex)";
            // 
            // ApplicationFrameIndirectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(334, 283);
            this.Controls.Add(this.lbHexSrcEP);
            this.Controls.Add(this.lbHexClusterID);
            this.Controls.Add(this.bSend);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.lbHexBrRad);
            this.Controls.Add(this.tbBroadRad);
            this.Controls.Add(this.lbBroadRad);
            this.Controls.Add(this.gbTxOptions);
            this.Controls.Add(this.rtbAFDU);
            this.Controls.Add(this.lbAFDU);
            this.Controls.Add(this.lbClusterID);
            this.Controls.Add(this.tbSize);
            this.Controls.Add(this.tbClusterID);
            this.Controls.Add(this.tbSrcEP);
            this.Controls.Add(this.lbSrcEP);
            this.Name = "ApplicationFrameIndirectForm";
            this.Text = "ApplicationFrameIndirectForm";
            this.Load += new System.EventHandler(this.ApplicationFrameIndirectForm_Load);
            this.gbTxOptions.ResumeLayout(false);
            this.gbTxOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbSrcEP;
        private System.Windows.Forms.TextBox tbSrcEP;
        private System.Windows.Forms.TextBox tbClusterID;
        private System.Windows.Forms.TextBox tbSize;
        private System.Windows.Forms.Label lbClusterID;
        private System.Windows.Forms.Label lbAFDU;
        private System.Windows.Forms.RichTextBox rtbAFDU;
        private System.Windows.Forms.GroupBox gbTxOptions;
        private System.Windows.Forms.CheckBox ckbFrag;
        private System.Windows.Forms.CheckBox ckbAPSAck;
        private System.Windows.Forms.CheckBox ckbEncryptReq;
        private System.Windows.Forms.Label lbHexBrRad;
        private System.Windows.Forms.TextBox tbBroadRad;
        private System.Windows.Forms.Label lbBroadRad;
        private System.Windows.Forms.Label lbSize;
        public System.EventHandler ApplFrameIndirectRequest;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.Label lbHexClusterID;
        private System.Windows.Forms.Label lbHexSrcEP;

    }
}
