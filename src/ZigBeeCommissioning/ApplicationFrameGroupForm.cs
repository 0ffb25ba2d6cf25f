/*
 * Collects a group address, source endpoint, cluster ID, broadcast radius, transmit-option
 * checkboxes and a hex payload, then raises ApplFrameGroupRequest with those values when Send is
 * clicked. Each input's TextChanged handler first strips an invalid character through a shared
 * validator, then moves the caret to the end. It then re-checks the one condition that enables
 * Send. Send starts disabled on Load. All values are passed on as the typed strings; only the
 * transmit options are computed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZentaNex.Properties;

namespace ZigBeeCommissioning
{
    public class ApplicationFrameGroupForm : Form
    {
        /// <summary>
        /// Invoked directly from bSend_Click_1 with the form as sender and an
        /// ApplicationFrameGroupRequestEvent as arguments. A handler must be attached before Send
        /// is clicked.
        /// </summary>
        public EventHandler ApplFrameGroupRequest;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.lbHexSrcEP = new System.Windows.Forms.Label();
            this.lbHexGrpAddr = new System.Windows.Forms.Label();
            this.bSend = new System.Windows.Forms.Button();
            this.lbSize = new System.Windows.Forms.Label();
            this.lbHexBrRad = new System.Windows.Forms.Label();
            this.tbBroadRad = new System.Windows.Forms.TextBox();
            this.lbBroadRad = new System.Windows.Forms.Label();
            this.gbTxOptions = new System.Windows.Forms.GroupBox();
            this.ckbFrag = new System.Windows.Forms.CheckBox();
            this.ckbAPSAck = new System.Windows.Forms.CheckBox();
            this.ckbEncryptReq = new System.Windows.Forms.CheckBox();
            this.rtbAFDU = new System.Windows.Forms.RichTextBox();
            this.lbAFDU = new System.Windows.Forms.Label();
            this.lbGrpAddr = new System.Windows.Forms.Label();
            this.tbSize = new System.Windows.Forms.TextBox();
            this.tbGrpAddr = new System.Windows.Forms.TextBox();
            this.tbSrcEP = new System.Windows.Forms.TextBox();
            this.lbSrcEP = new System.Windows.Forms.Label();
            this.lbHexClusterID = new System.Windows.Forms.Label();
            this.lbClusterID = new System.Windows.Forms.Label();
            this.tbClusterID = new System.Windows.Forms.TextBox();
            this.gbTxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbHexSrcEP
            // 
            this.lbHexSrcEP.AutoSize = true;
            this.lbHexSrcEP.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexSrcEP.Location = new System.Drawing.Point(293, 42);
            this.lbHexSrcEP.Name = "lbHexSrcEP";
            this.lbHexSrcEP.Size = new System.Drawing.Size(31, 13);
            this.lbHexSrcEP.TabIndex = 117;
            this.lbHexSrcEP.Text = "(Hex)";
            // 
            // lbHexGrpAddr
            // 
            this.lbHexGrpAddr.AutoSize = true;
            this.lbHexGrpAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexGrpAddr.Location = new System.Drawing.Point(293, 16);
            this.lbHexGrpAddr.Name = "lbHexGrpAddr";
            this.lbHexGrpAddr.Size = new System.Drawing.Size(31, 13);
            this.lbHexGrpAddr.TabIndex = 116;
            this.lbHexGrpAddr.Text = "(Hex)";
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(246, 237);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(45, 23);
            this.bSend.TabIndex = 7;
            this.bSend.Text = "Send";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click_1);
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSize.Location = new System.Drawing.Point(52, 240);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(65, 13);
            this.lbSize.TabIndex = 114;
            this.lbSize.Text = "AFDU Len";
            // 
            // lbHexBrRad
            // 
            this.lbHexBrRad.AutoSize = true;
            this.lbHexBrRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexBrRad.Location = new System.Drawing.Point(293, 91);
            this.lbHexBrRad.Name = "lbHexBrRad";
            this.lbHexBrRad.Size = new System.Drawing.Size(31, 13);
            this.lbHexBrRad.TabIndex = 113;
            this.lbHexBrRad.Text = "(Hex)";
            // 
            // tbBroadRad
            // 
            this.tbBroadRad.Location = new System.Drawing.Point(248, 87);
            this.tbBroadRad.MaxLength = 2;
            this.tbBroadRad.Name = "tbBroadRad";
            this.tbBroadRad.Size = new System.Drawing.Size(43, 20);
            this.tbBroadRad.TabIndex = 4;
            this.tbBroadRad.TextChanged += new System.EventHandler(this.tbBroadRad_TextChanged);
            // 
            // lbBroadRad
            // 
            this.lbBroadRad.AutoSize = true;
            this.lbBroadRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBroadRad.Location = new System.Drawing.Point(139, 90);
            this.lbBroadRad.Name = "lbBroadRad";
            this.lbBroadRad.Size = new System.Drawing.Size(107, 13);
            this.lbBroadRad.TabIndex = 112;
            this.lbBroadRad.Text = "Broadcast Radius";
            // 
            // gbTxOptions
            // 
            this.gbTxOptions.Controls.Add(this.ckbFrag);
            this.gbTxOptions.Controls.Add(this.ckbAPSAck);
            this.gbTxOptions.Controls.Add(this.ckbEncryptReq);
            this.gbTxOptions.Location = new System.Drawing.Point(14, 9);
            this.gbTxOptions.Name = "gbTxOptions";
            this.gbTxOptions.Size = new System.Drawing.Size(111, 93);
            this.gbTxOptions.TabIndex = 5;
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
            // rtbAFDU
            // 
            this.rtbAFDU.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbAFDU.Location = new System.Drawing.Point(7, 139);
            this.rtbAFDU.MaxLength = 250;
            this.rtbAFDU.Name = "rtbAFDU";
            this.rtbAFDU.Size = new System.Drawing.Size(284, 87);
            this.rtbAFDU.TabIndex = 6;
            this.rtbAFDU.Text = "";
            this.rtbAFDU.TextChanged += new System.EventHandler(this.rtbAFDU_TextChanged);
            // 
            // lbAFDU
            // 
            this.lbAFDU.AutoSize = true;
            this.lbAFDU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAFDU.Location = new System.Drawing.Point(11, 124);
            this.lbAFDU.Name = "lbAFDU";
            this.lbAFDU.Size = new System.Drawing.Size(40, 13);
            this.lbAFDU.TabIndex = 110;
            this.lbAFDU.Text = "AFDU";
            // 
            // lbGrpAddr
            // 
            this.lbGrpAddr.AutoSize = true;
            this.lbGrpAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGrpAddr.Location = new System.Drawing.Point(155, 16);
            this.lbGrpAddr.Name = "lbGrpAddr";
            this.lbGrpAddr.Size = new System.Drawing.Size(90, 13);
            this.lbGrpAddr.TabIndex = 109;
            this.lbGrpAddr.Text = "Group Address";
            // 
            // tbSize
            // 
            this.tbSize.Location = new System.Drawing.Point(7, 236);
            this.tbSize.MaxLength = 3;
            this.tbSize.Name = "tbSize";
            this.tbSize.ReadOnly = true;
            this.tbSize.Size = new System.Drawing.Size(43, 20);
            this.tbSize.TabIndex = 115;
            // 
            // tbGrpAddr
            // 
            this.tbGrpAddr.Location = new System.Drawing.Point(248, 12);
            this.tbGrpAddr.MaxLength = 4;
            this.tbGrpAddr.Name = "tbGrpAddr";
            this.tbGrpAddr.Size = new System.Drawing.Size(43, 20);
            this.tbGrpAddr.TabIndex = 1;
            this.tbGrpAddr.TextChanged += new System.EventHandler(this.tbGrpAddr_TextChanged);
            // 
            // tbSrcEP
            // 
            this.tbSrcEP.Location = new System.Drawing.Point(248, 38);
            this.tbSrcEP.MaxLength = 2;
            this.tbSrcEP.Name = "tbSrcEP";
            this.tbSrcEP.Size = new System.Drawing.Size(43, 20);
            this.tbSrcEP.TabIndex = 2;
            this.tbSrcEP.TextChanged += new System.EventHandler(this.tbSrcEP_TextChanged);
            // 
            // lbSrcEP
            // 
            this.lbSrcEP.AutoSize = true;
            this.lbSrcEP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSrcEP.Location = new System.Drawing.Point(165, 42);
            this.lbSrcEP.Name = "lbSrcEP";
            this.lbSrcEP.Size = new System.Drawing.Size(81, 13);
            this.lbSrcEP.TabIndex = 103;
            this.lbSrcEP.Text = "Src EndPoint";
            // 
            // lbHexClusterID
            // 
            this.lbHexClusterID.AutoSize = true;
            this.lbHexClusterID.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexClusterID.Location = new System.Drawing.Point(293, 65);
            this.lbHexClusterID.Name = "lbHexClusterID";
            this.lbHexClusterID.Size = new System.Drawing.Size(31, 13);
            this.lbHexClusterID.TabIndex = 120;
            this.lbHexClusterID.Text = "(Hex)";
            // 
            // lbClusterID
            // 
            this.lbClusterID.AutoSize = true;
            this.lbClusterID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbClusterID.Location = new System.Drawing.Point(183, 65);
            this.lbClusterID.Name = "lbClusterID";
            this.lbClusterID.Size = new System.Drawing.Size(63, 13);
            this.lbClusterID.TabIndex = 119;
            this.lbClusterID.Text = "Cluster ID";
            // 
            // tbClusterID
            // 
            this.tbClusterID.Location = new System.Drawing.Point(248, 61);
            this.tbClusterID.MaxLength = 4;
            this.tbClusterID.Name = "tbClusterID";
            this.tbClusterID.Size = new System.Drawing.Size(43, 20);
            this.tbClusterID.TabIndex = 3;
            this.tbClusterID.TextChanged += new System.EventHandler(this.tbClusterID_TextChanged);
            // 
            // ApplicationFrameGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(336, 273);
            this.Controls.Add(this.lbHexClusterID);
            this.Controls.Add(this.lbClusterID);
            this.Controls.Add(this.tbClusterID);
            this.Controls.Add(this.lbHexSrcEP);
            this.Controls.Add(this.lbHexGrpAddr);
            this.Controls.Add(this.bSend);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.lbHexBrRad);
            this.Controls.Add(this.tbBroadRad);
            this.Controls.Add(this.lbBroadRad);
            this.Controls.Add(this.gbTxOptions);
            this.Controls.Add(this.rtbAFDU);
            this.Controls.Add(this.lbAFDU);
            this.Controls.Add(this.lbGrpAddr);
            this.Controls.Add(this.tbSize);
            this.Controls.Add(this.tbGrpAddr);
            this.Controls.Add(this.tbSrcEP);
            this.Controls.Add(this.lbSrcEP);
            this.Name = "ApplicationFrameGroupForm";
            this.Text = "Application Frame Group";
            this.Load += new System.EventHandler(this.ApplicationFrameGroupForm_Load);
            this.gbTxOptions.ResumeLayout(false);
            this.gbTxOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbHexSrcEP;
        private System.Windows.Forms.Label lbHexGrpAddr;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.Label lbSize;
        private System.Windows.Forms.Label lbHexBrRad;
        private System.Windows.Forms.TextBox tbBroadRad;
        private System.Windows.Forms.Label lbBroadRad;
        private System.Windows.Forms.GroupBox gbTxOptions;
        private System.Windows.Forms.CheckBox ckbFrag;
        private System.Windows.Forms.CheckBox ckbAPSAck;
        private System.Windows.Forms.CheckBox ckbEncryptReq;
        private System.Windows.Forms.RichTextBox rtbAFDU;
        private System.Windows.Forms.Label lbAFDU;
        private System.Windows.Forms.Label lbGrpAddr;
        /// <summary>
        /// Read-only; rtbAFDU_TextChanged fills it. The MaxLength values below (4 for group address
        /// and cluster ID, 2 for endpoint and radius) cap what the enabling check later measures.
        /// </summary>
        private System.Windows.Forms.TextBox tbSize;
        private System.Windows.Forms.TextBox tbGrpAddr;
        private System.Windows.Forms.TextBox tbSrcEP;
        private System.Windows.Forms.Label lbSrcEP;
        private System.Windows.Forms.Label lbHexClusterID;
        private System.Windows.Forms.Label lbClusterID;
        private System.Windows.Forms.TextBox tbClusterID;

        public ApplicationFrameGroupForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Every field starts empty, so the enabling condition cannot hold yet and Send starts
        /// disabled.
        /// </summary>
        private void ApplicationFrameGroupForm_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.JalvemexIco;
            this.bSend.Enabled = false;
        }

        /// <summary>
        /// Allows only hex digits, comparing case-insensitively through an upper-cased copy, so
        /// lower-case a–f stay as typed. At most one listed accented character and then at most one
        /// other invalid character are removed per call, each with a message. Assigning Text raises
        /// TextChanged again, so the handler re-enters and keeps removing characters one per pass
        /// until the text is clean. Example: "1G2" loses the G and becomes "12".
        /// </summary>
        private void TextBoxChanged(TextBox pBox)
        {
            char[] ValidCaracters = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            string wrongCaracter = "";
            bool special = false;
            int WrongPosition = 0;

            List<char> list = new List<char>(ValidCaracters);

            // Empty text has nothing to check, so clearing a box shows no error.
            if (pBox.Text == "")
                return;

            //gestione caratteri speciali
            if (pBox.Text.Contains("à"))           
            {
                wrongCaracter = "à";
                special = true;
            }
            else if (pBox.Text.Contains("è"))
            {
                wrongCaracter = "è";
                special = true;
            }
            else if (pBox.Text.Contains("é"))
            {
                wrongCaracter = "é";
                special = true;
            }
            else if (pBox.Text.Contains("ì"))
            {
                wrongCaracter = "ì";
                special = true;
            }
            else if (pBox.Text.Contains("ò"))
            {
                wrongCaracter = "ò";
                special = true;
            }
            else if (pBox.Text.Contains("ù"))
            {
                wrongCaracter = "ù";
                special = true;
            }
            else if (pBox.Text.Contains("ç"))
            {
                wrongCaracter = "ç";
                special = true;
            }

            // Only the first occurrence of the first matched accent, in the order checked above,
            // is removed here; any others go on later passes.
            if (special)
            {
                WrongPosition = pBox.Text.IndexOf(wrongCaracter);
                pBox.Text = pBox.Text.Remove(WrongPosition, wrongCaracter.Length);
                MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            //gestione carattere normale
            string str = pBox.Text.ToUpper();
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];

                //controllo della validità del carattere
                if (list.Contains(c) == false)
                {
                    // Every character before i passed the check, so the first occurrence of c in
                    // the upper-cased text is at i itself.
                    WrongPosition = pBox.Text.ToUpper().IndexOf(c);
                    pBox.Text = pBox.Text.Remove(WrongPosition, 1);

                    MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Stops after one removal; the re-raised TextChanged handles what remains.
                    break;

                }
            }
        }

        private void tbGrpAddr_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            TextBoxChanged(box);

            // Replacing Text moves the caret, so it is put back at the end for continued typing.
            tbGrpAddr.Select(tbGrpAddr.Text.Length, 0);

            // Shared rule, repeated in every handler so editing any field re-evaluates it.
            // Example: "1234", "0006", "01", "0" with payload "0A0" gives length 3, which is odd,
            // so Send stays disabled until one more digit is typed.
            if (tbGrpAddr.Text.Length == 4 && tbClusterID.Text.Length == 4 && tbSrcEP.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0)
                bSend.Enabled = true;
            else
                bSend.Enabled = false;
        }

        private void tbSrcEP_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            TextBoxChanged(box);

            // Same caret restore and enabling rule as the group address handler.
            tbSrcEP.Select(tbSrcEP.Text.Length, 0);

            if (tbGrpAddr.Text.Length == 4 && tbClusterID.Text.Length == 4 && tbSrcEP.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0)
                bSend.Enabled = true;
            else
                bSend.Enabled = false;
        }

        private void tbClusterID_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            TextBoxChanged(box);

            // Same caret restore and enabling rule as the group address handler.
            tbClusterID.Select(tbClusterID.Text.Length, 0);

            if (tbGrpAddr.Text.Length == 4 && tbClusterID.Text.Length == 4 && tbSrcEP.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0)
                bSend.Enabled = true;
            else
                bSend.Enabled = false;
        }


        private void tbBroadRad_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            TextBoxChanged(box);

            // Same caret restore and enabling rule as the group address handler.
            tbBroadRad.Select(tbBroadRad.Text.Length, 0);

            if (tbGrpAddr.Text.Length == 4 && tbClusterID.Text.Length == 4 && tbSrcEP.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0)
                bSend.Enabled = true;
            else
                bSend.Enabled = false;
        }

        /// <summary>
        /// Validation runs first so the length shown and checked is that of the cleaned text.
        /// </summary>
        private void rtbAFDU_TextChanged(object sender, EventArgs e)
        {
            RichTextBox textbox = (RichTextBox)sender;
            RichTextBoxChange(textbox);
            rtbAFDU.Select(rtbAFDU.Text.Length, 0);

            //aggiorna Byte length
            tbSize.Text = Convert.ToString(rtbAFDU.Text.Length);

            if (tbGrpAddr.Text.Length == 4 && tbClusterID.Text.Length == 4 && tbSrcEP.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0)
                bSend.Enabled = true;
            else
                bSend.Enabled = false;
        }

        /// <summary>
        /// Same one-removal-per-pass hex filter as TextBoxChanged, applied to the payload box with
        /// a "Wrong AFDU" message. The box's MaxLength of 250 bounds the input.
        /// </summary>
        private void RichTextBoxChange(RichTextBox pRichTextBox)
        {
            char[] ValidCaracters = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            string wrongCaracter = "";
            bool special = false;
            int WrongPosition = 0;
            List<char> list = new List<char>(ValidCaracters);

            if (pRichTextBox.Text == "")
                return;

            //gestione caratteri speciali
            if (pRichTextBox.Text.Contains("à"))
            {
                wrongCaracter = "à";
                special = true;
            }
            else if (pRichTextBox.Text.Contains("è"))
            {
                wrongCaracter = "è";
                special = true;
            }
            else if (pRichTextBox.Text.Contains("é"))
            {
                wrongCaracter = "é";
                special = true;
            }
            else if (pRichTextBox.Text.Contains("ì"))
            {
                wrongCaracter = "ì";
                special = true;
            }
            else if (pRichTextBox.Text.Contains("ò"))
            {
                wrongCaracter = "ò";
                special = true;
            }
            else if (pRichTextBox.Text.Contains("ù"))
            {
                wrongCaracter = "ù";
                special = true;
            }
            else if (pRichTextBox.Text.Contains("ç"))
            {
                wrongCaracter = "ç";
                special = true;
            }

            if (special)
            {
                WrongPosition = pRichTextBox.Text.IndexOf(wrongCaracter);
                pRichTextBox.Text = pRichTextBox.Text.Remove(WrongPosition, wrongCaracter.Length);

                MessageBox.Show("Wrong AFDU", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            string str = pRichTextBox.Text.ToUpper();
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];

                //controllo della validità del carattere
                if (list.Contains(c) == false)
                {
                    WrongPosition = pRichTextBox.Text.ToUpper().IndexOf(c);
                    pRichTextBox.Text = pRichTextBox.Text.Remove(WrongPosition, 1);

                    MessageBox.Show("Wrong AFDU", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;

                }
            }
        }

        /// <summary>
        /// Builds a bit mask: encrypt 0x01, APS ack 0x02, fragmentation 0x04. The result is
        /// returned as a decimal string. Example: APS Ack plus Frag gives 0x06, returned as "6"; no
        /// boxes checked gives "0".
        /// </summary>
        private string GetTxOptions()
        {
            string str = "";
            byte strByte = 0x00;
            if (ckbEncryptReq.Checked)
                strByte |= 0x01;

            if (ckbAPSAck.Checked)
                strByte |= 0x02;

            if (ckbFrag.Checked)
                strByte |= 0x04;

            str = Convert.ToString(strByte, 10);

            return str;
        }

        /// <summary>
        /// Reached only while the enabling rule holds, so group address and cluster ID have four
        /// hex characters and the payload has an even length. Endpoint and radius may still be one
        /// or two characters.
        /// </summary>
        private void bSend_Click_1(object sender, EventArgs e)
        {
            {
                string GrpAdd = tbGrpAddr.Text;
                string ClusterID = tbClusterID.Text;
                string SrcEndPoint = tbSrcEP.Text;
                string broadRad = tbBroadRad.Text;
                string TxOptions = GetTxOptions();
                string Data = rtbAFDU.Text;

                // The constructor takes group address, endpoint, cluster ID, data, options and
                // radius in that order, which differs from the order the values are read above.
                Common.EventArguments.ApplicationFrameGroupRequestEvent eventArgs = new Common.EventArguments.ApplicationFrameGroupRequestEvent(
                    GrpAdd, SrcEndPoint, ClusterID, Data, TxOptions, broadRad);

                // Subscribers run synchronously on the UI thread before the click handler returns.
                ApplFrameGroupRequest(this, eventArgs);
            }
        }
    }
}
