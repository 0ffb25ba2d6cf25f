/*
 * Collects the fields of an AF direct request as hex text and hands them to whoever subscribed to
 * AFDRequest. The owner calls SetNwkAddr to fill the read-only NWK box before the user fills in
 * the editable fields. Each editable field's TextChanged handler strips a bad character, keeps the
 * caret at the end and re-decides whether Send is enabled. Send packs the field texts and a
 * decimal tx-option string into an AFDRequestEvent, raises AFDRequest and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace ZentaNex.GUI.Commissioning.ZigBee {
    public class AFDirectRequestForm : Form {
        /// <summary>
        /// Delegate field invoked by bSend_Click with this form as sender and an AFDRequestEvent as
        /// arguments; a subscriber must be attached before Send is clicked.
        /// </summary>
        public EventHandler AFDRequest;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbNwk;
        private System.Windows.Forms.TextBox tbNwkAddr;
        private System.Windows.Forms.Label lbCluster;
        private System.Windows.Forms.Label lbEPSrc;
        private System.Windows.Forms.TextBox tbCluster;
        private System.Windows.Forms.TextBox tbEPSrc;
        private System.Windows.Forms.Label lbEPDst;
        private System.Windows.Forms.TextBox tbEPDst;
        private System.Windows.Forms.GroupBox gbTxOptions;
        private System.Windows.Forms.CheckBox ckbFrag;
        private System.Windows.Forms.CheckBox ckbAPSAck;
        private System.Windows.Forms.CheckBox ckbEncryptReq;
        private System.Windows.Forms.Label lbBroadRad;
        private System.Windows.Forms.TextBox tbBroadRad;
        private System.Windows.Forms.Label lbSize;
        private System.Windows.Forms.TextBox tbSize;
        private System.Windows.Forms.Label lbAFDU;
        private System.Windows.Forms.RichTextBox rtbAFDU;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Holds the array last passed to SetNwkAddr; the reference is stored as given, not copied.
        /// </summary>
        private byte[] _nwkAddr = new byte[2];

        public AFDirectRequestForm() {
            InitializeComponent();
        }

        private void AFDirectRequestForm_Load(object sender, EventArgs e) {
            this.Icon = Properties.Resources.JalvemexIco;

            // Send starts disabled because every editable field is empty at load; only the
            // TextChanged handlers can enable it.
            bSend.Enabled = false;
        }

        #region public functions

        /// <summary>
        /// Shows the given address in the read-only NWK box, upper-cased, after converting it to
        /// text with StringUtilities.ByteArrayToString.
        /// </summary>
        public void SetNwkAddr(byte[] nwkAddr) {
            _nwkAddr = nwkAddr;

            string nwk = StringUtilities.ByteArrayToString(nwkAddr);

            tbNwkAddr.Text = nwk.ToUpper();

            // Refresh repaints the form at once so the new address shows even when this is called
            // before the form is shown.
            this.Refresh();
        }

        #endregion

        #region Controls' events
        private void rtbAFDU_TextChanged(object sender, EventArgs e) {
            RichTextBoxChange((RichTextBox)sender);

            // Assigning Text inside RichTextBoxChange puts the caret back at the start, so this
            // moves it to the end to let typing continue in place.
            rtbAFDU.Select(rtbAFDU.Text.Length, 0);

            // The length counts hex characters, not bytes: "0A1B" shows 4.
            tbSize.Text = System.Convert.ToString(rtbAFDU.Text.Length);

            // Unlike the TextBox handlers, this check also requires a non-empty AFDU; an even
            // length is needed so the characters pair into whole bytes, e.g. "0A1" keeps Send
            // disabled.
            if (tbCluster.Text.Length == 4 && tbEPSrc.Text != "" && tbEPDst.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text != "" && rtbAFDU.Text.Length % 2 == 0) {
                bSend.Enabled = true;
            }
            else {
                bSend.Enabled = false;
            }

        }

        /// <summary>
        /// Removes at most one offending character per call and shows an error box. Assigning
        /// pBox.Text raises TextChanged again, so the handler runs once more on the shortened text
        /// and catches any further bad characters. Lower-case a to f pass because the check runs on
        /// an upper-cased copy, but the box keeps them in lower case.
        /// </summary>
        private void TextBoxChange(TextBox pBox) {
            char[] availableCharacter = new char[] { 'A', 'B', 'C', 'D', 'E', 'F',
                                                     '1', '2', '3', '4', '5', '6', '7', '8', '9', '0'};

            string characters = "";
            bool isWrongCharacter = false;
            int index = 0;


            List<char> availableCharacterList = new List<char>(availableCharacter);

            if (pBox.Text == "") {
                return;
            }
            /*indications: disable those characters not available int he display font*/
            if (pBox.Text.Contains("à")) {
                characters = "à";
                isWrongCharacter = true;
            }
            else if (pBox.Text.Contains("è")) {
                characters = "è";
                isWrongCharacter = true;
            }
            else if (pBox.Text.Contains("é")) {
                characters = "é";
                isWrongCharacter = true;
            }
            else if (pBox.Text.Contains("ì")) {
                characters = "ì";
                isWrongCharacter = true;
            }
            else if (pBox.Text.Contains("ò")) {
                characters = "ò";
                isWrongCharacter = true;
            }
            else if (pBox.Text.Contains("ù")) {
                characters = "ù";
                isWrongCharacter = true;
            }
            else if (pBox.Text.Contains("ç")) {
                characters = "ç";
                isWrongCharacter = true;
            }

            if (isWrongCharacter) {
                index = pBox.Text.IndexOf(characters); pBox.Text = pBox.Text.Remove(index, characters.Length);
                MessageBox.Show("Wrong value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            char ch;
            string textInUpper = pBox.Text.ToUpper();
            for (int i = 0; i < textInUpper.Length; i++) {
                ch = textInUpper[i];
                if (!availableCharacterList.Contains(ch)) {
                    // The index is found in an upper-cased copy, which has the same positions as
                    // the original text, so Remove deletes the right character. Example: "1g"
                    // gives 'G' at index 1 and leaves "1".
                    index = pBox.Text.ToUpper().IndexOf(ch); 
                    pBox.Text = pBox.Text.Remove(index, 1);
                    MessageBox.Show("Wrong value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Stops after the first bad character; the TextChanged raised by the
                    // assignment above handles the rest.
                    break;
                }
            }
        }


        /// <summary>
        /// Each TextBox handler runs the same steps: filter the text, move the caret to the end,
        /// then enable Send only if the cluster has exactly four characters, both endpoints and the
        /// radius are non-empty and the AFDU length is even.
        /// </summary>
        private void tbCluster_TextChanged(object sender, EventArgs e) {
            TextBoxChange((TextBox)sender);
            tbCluster.Select(tbCluster.Text.Length, 0);
            if (tbCluster.Text.Length == 4 && tbEPSrc.Text != "" && tbEPDst.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0) {
                bSend.Enabled = true;
            }
            else {
                bSend.Enabled = false;
            }

        }

        private void tbEPSrc_TextChanged(object sender, EventArgs e) {
            TextBoxChange((TextBox)sender);
            tbEPSrc.Select(tbEPSrc.Text.Length, 0);
            if (tbCluster.Text.Length == 4 && tbEPSrc.Text != "" && tbEPDst.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0) {
                bSend.Enabled = true;
            }
            else {
                bSend.Enabled = false;
            }

        }

        private void tbEPDst_TextChanged(object sender, EventArgs e) {
            TextBoxChange((TextBox)sender);
            tbEPDst.Select(tbEPDst.Text.Length, 0);
            if (tbCluster.Text.Length == 4 && tbEPSrc.Text != "" && tbEPDst.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0) {
                bSend.Enabled = true;
            }
            else {
                bSend.Enabled = false;
            }

        }

        private void tbBroadRad_TextChanged(object sender, EventArgs e) {
            TextBoxChange((TextBox)sender);
            tbBroadRad.Select(tbBroadRad.Text.Length, 0);

            // This handler requires the cluster to be four digits long, like the others.
            if (tbCluster.Text.Length == 4 && tbEPSrc.Text != "" && tbEPDst.Text != "" && tbBroadRad.Text != "" && rtbAFDU.Text.Length % 2 == 0) {
                bSend.Enabled = true;
            }
            else {
                bSend.Enabled = false;
            }

        }

        /// <summary>
        /// Same filtering as TextBoxChange, applied to the AFDU box, with "Wrong AFDU" as the
        /// message.
        /// </summary>
        private void RichTextBoxChange(RichTextBox pRichTextBox) {
            char[] availableCharacter = new char[] { 'A', 'B', 'C', 'D', 'E', 'F',
                                                     '1', '2', '3', '4', '5', '6', '7', '8', '9', '0'};

            string characters = "";
            bool isWrongCharacter = false;
            int index = 0;

            List<char> availableCharacterList = new List<char>(availableCharacter);

            if (pRichTextBox.Text == "") {
                return;
            }
            /*indications: disable those characters not available int he display font*/
            if (pRichTextBox.Text.Contains("à")) {
                characters = "à";
                isWrongCharacter = true;
            }
            else if (pRichTextBox.Text.Contains("è")) {
                characters = "è";
                isWrongCharacter = true;
            }
            else if (pRichTextBox.Text.Contains("é")) {
                characters = "é";
                isWrongCharacter = true;
            }
            else if (pRichTextBox.Text.Contains("ì")) {
                characters = "ì";
                isWrongCharacter = true;
            }
            else if (pRichTextBox.Text.Contains("ò")) {
                characters = "ò";
                isWrongCharacter = true;
            }
            else if (pRichTextBox.Text.Contains("ù")) {
                characters = "ù";
                isWrongCharacter = true;
            }
            else if (pRichTextBox.Text.Contains("ç")) {
                characters = "ç";
                isWrongCharacter = true;
            }

            if (isWrongCharacter) {
                index = pRichTextBox.Text.IndexOf(characters); pRichTextBox.Text = pRichTextBox.Text.Remove(index, characters.Length);
                MessageBox.Show("Wrong AFDU", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            char ch;
            string textInUpper = pRichTextBox.Text.ToUpper();
            for (int i = 0; i < textInUpper.Length; i++) {
                ch = textInUpper[i];
                if (!availableCharacterList.Contains(ch)) {
                    index = pRichTextBox.Text.ToUpper().IndexOf(ch); pRichTextBox.Text = pRichTextBox.Text.Remove(index, 1);
                    MessageBox.Show("Wrong AFDU", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
            }
        }

        /// <summary>
        /// Builds a bit mask from the check boxes and returns it as a decimal string, not hex.
        /// Example: Encrypt request and APS Ack checked gives 0x01 | 0x02 = 3, returned as "3";
        /// only Frag gives "4"; none gives "0".
        /// </summary>
        private string GetTxOptions() {
            string txOptions = "";
            byte options = 0x00;

            if (ckbEncryptReq.Checked) {
                options |= 0x01;
            }
            if (ckbAPSAck.Checked) {
                options |= 0x02;
            }
            if (ckbFrag.Checked) {
                options |= 0x04;
            }

            txOptions = Convert.ToString(options, 10);

            return txOptions;
        }

        private void bSend_Click(object sender, EventArgs e) {
            // All field values go out as the text typed; only the tx options are turned into a
            // number first.
            string nwk = tbNwkAddr.Text;
            string cluster = tbCluster.Text;
            string epSrc = tbEPSrc.Text;
            string epDst = tbEPDst.Text;
            string broadcastRadius = tbBroadRad.Text;
            string txOptions = GetTxOptions();

            string afdu = rtbAFDU.Text;

            // The constructor takes the destination endpoint before the source endpoint, which is
            // the opposite of the order the values are read above.
            Common.EventArguments.AFDRequestEvent AFDRequestEvent = new Common.EventArguments.AFDRequestEvent(nwk, epDst, epSrc, cluster, afdu, txOptions, broadcastRadius);
            AFDRequest(this, AFDRequestEvent);

            // The form closes only after AFDRequest returns, so subscribers can still read its
            // controls while handling the event.
            this.Close();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components is only disposed when Dispose is called from code (disposing is true) and
            // the container was created.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lbNwk = new System.Windows.Forms.Label();
            this.tbNwkAddr = new System.Windows.Forms.TextBox();
            this.lbCluster = new System.Windows.Forms.Label();
            this.lbEPSrc = new System.Windows.Forms.Label();
            this.tbCluster = new System.Windows.Forms.TextBox();
            this.tbEPSrc = new System.Windows.Forms.TextBox();
            this.lbEPDst = new System.Windows.Forms.Label();
            this.tbEPDst = new System.Windows.Forms.TextBox();
            this.gbTxOptions = new System.Windows.Forms.GroupBox();
            this.ckbFrag = new System.Windows.Forms.CheckBox();
            this.ckbAPSAck = new System.Windows.Forms.CheckBox();
            this.ckbEncryptReq = new System.Windows.Forms.CheckBox();
            this.lbBroadRad = new System.Windows.Forms.Label();
            this.tbBroadRad = new System.Windows.Forms.TextBox();
            this.lbSize = new System.Windows.Forms.Label();
            this.tbSize = new System.Windows.Forms.TextBox();
            this.lbAFDU = new System.Windows.Forms.Label();
            this.rtbAFDU = new System.Windows.Forms.RichTextBox();
            this.bSend = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gbTxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNwk
            // 
            this.lbNwk.AutoSize = true;
            this.lbNwk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNwk.Location = new System.Drawing.Point(16, 13);
            this.lbNwk.Name = "lbNwk";
            this.lbNwk.Size = new System.Drawing.Size(36, 13);
            this.lbNwk.TabIndex = 30;
            this.lbNwk.Text = "NWK";
            // 
            // tbNwkAddr
            // 
            this.tbNwkAddr.BackColor = System.Drawing.Color.LightGray;
            this.tbNwkAddr.Location = new System.Drawing.Point(54, 9);
            this.tbNwkAddr.MaxLength = 3;
            this.tbNwkAddr.Name = "tbNwkAddr";
            this.tbNwkAddr.ReadOnly = true;
            this.tbNwkAddr.Size = new System.Drawing.Size(43, 20);
            this.tbNwkAddr.TabIndex = 1;
            // 
            // lbCluster
            // 
            this.lbCluster.AutoSize = true;
            this.lbCluster.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCluster.Location = new System.Drawing.Point(138, 52);
            this.lbCluster.Name = "lbCluster";
            this.lbCluster.Size = new System.Drawing.Size(46, 13);
            this.lbCluster.TabIndex = 50;
            this.lbCluster.Text = "Cluster";
            // 
            // lbEPSrc
            // 
            this.lbEPSrc.AutoSize = true;
            this.lbEPSrc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEPSrc.Location = new System.Drawing.Point(138, 13);
            this.lbEPSrc.Name = "lbEPSrc";
            this.lbEPSrc.Size = new System.Drawing.Size(46, 13);
            this.lbEPSrc.TabIndex = 50;
            this.lbEPSrc.Text = "EP Src";
            // 
            // tbCluster
            // 
            this.tbCluster.Location = new System.Drawing.Point(186, 48);
            this.tbCluster.MaxLength = 4;
            this.tbCluster.Name = "tbCluster";
            this.tbCluster.Size = new System.Drawing.Size(43, 20);
            this.tbCluster.TabIndex = 4;
            this.tbCluster.TextChanged += new System.EventHandler(this.tbCluster_TextChanged);
            // 
            // tbEPSrc
            // 
            this.tbEPSrc.Location = new System.Drawing.Point(186, 9);
            this.tbEPSrc.MaxLength = 2;
            this.tbEPSrc.Name = "tbEPSrc";
            this.tbEPSrc.Size = new System.Drawing.Size(43, 20);
            this.tbEPSrc.TabIndex = 2;
            this.tbEPSrc.TextChanged += new System.EventHandler(this.tbEPSrc_TextChanged);
            // 
            // lbEPDst
            // 
            this.lbEPDst.AutoSize = true;
            this.lbEPDst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEPDst.Location = new System.Drawing.Point(327, 14);
            this.lbEPDst.Name = "lbEPDst";
            this.lbEPDst.Size = new System.Drawing.Size(53, 13);
            this.lbEPDst.TabIndex = 60;
            this.lbEPDst.Text = "EP Dest";
            // 
            // tbEPDst
            // 
            this.tbEPDst.Location = new System.Drawing.Point(382, 10);
            this.tbEPDst.MaxLength = 2;
            this.tbEPDst.Name = "tbEPDst";
            this.tbEPDst.Size = new System.Drawing.Size(43, 20);
            this.tbEPDst.TabIndex = 3;
            this.tbEPDst.TextChanged += new System.EventHandler(this.tbEPDst_TextChanged);
            // 
            // gbTxOptions
            // 
            this.gbTxOptions.Controls.Add(this.ckbFrag);
            this.gbTxOptions.Controls.Add(this.ckbAPSAck);
            this.gbTxOptions.Controls.Add(this.ckbEncryptReq);
            this.gbTxOptions.Location = new System.Drawing.Point(19, 43);
            this.gbTxOptions.Name = "gbTxOptions";
            this.gbTxOptions.Size = new System.Drawing.Size(111, 93);
            this.gbTxOptions.TabIndex = 6;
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
            // lbBroadRad
            // 
            this.lbBroadRad.AutoSize = true;
            this.lbBroadRad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBroadRad.Location = new System.Drawing.Point(273, 48);
            this.lbBroadRad.Name = "lbBroadRad";
            this.lbBroadRad.Size = new System.Drawing.Size(107, 13);
            this.lbBroadRad.TabIndex = 70;
            this.lbBroadRad.Text = "Broadcast Radius";
            // 
            // tbBroadRad
            // 
            this.tbBroadRad.Location = new System.Drawing.Point(382, 45);
            this.tbBroadRad.MaxLength = 2;
            this.tbBroadRad.Name = "tbBroadRad";
            this.tbBroadRad.Size = new System.Drawing.Size(43, 20);
            this.tbBroadRad.TabIndex = 5;
            this.tbBroadRad.TextChanged += new System.EventHandler(this.tbBroadRad_TextChanged);
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSize.Location = new System.Drawing.Point(319, 116);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(61, 13);
            this.lbSize.TabIndex = 80;
            this.lbSize.Text = "AFDU len";
            // 
            // tbSize
            // 
            this.tbSize.BackColor = System.Drawing.Color.LightGray;
            this.tbSize.Location = new System.Drawing.Point(382, 112);
            this.tbSize.MaxLength = 3;
            this.tbSize.Name = "tbSize";
            this.tbSize.ReadOnly = true;
            this.tbSize.Size = new System.Drawing.Size(43, 20);
            this.tbSize.TabIndex = 8;
            // 
            // lbAFDU
            // 
            this.lbAFDU.AutoSize = true;
            this.lbAFDU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAFDU.Location = new System.Drawing.Point(141, 123);
            this.lbAFDU.Name = "lbAFDU";
            this.lbAFDU.Size = new System.Drawing.Size(40, 13);
            this.lbAFDU.TabIndex = 90;
            this.lbAFDU.Text = "AFDU";
            // 
            // rtbAFDU
            // 
            this.rtbAFDU.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbAFDU.Location = new System.Drawing.Point(141, 138);
            this.rtbAFDU.MaxLength = 250;
            this.rtbAFDU.Name = "rtbAFDU";
            this.rtbAFDU.Size = new System.Drawing.Size(284, 87);
            this.rtbAFDU.TabIndex = 7;
            this.rtbAFDU.Text = "";
            this.rtbAFDU.TextChanged += new System.EventHandler(this.rtbAFDU_TextChanged);
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(76, 202);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(54, 23);
            this.bSend.TabIndex = 8;
            this.bSend.Text = "Send";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(231, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 92;
            this.label1.Text = "(Hex)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(231, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 93;
            this.label2.Text = "(Hex)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(427, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 94;
            this.label3.Text = "(Hex)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(427, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 95;
            this.label4.Text = "(Hex)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(179, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 96;
            this.label5.Text = "(Hex)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(99, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 97;
            this.label6.Text = "(Hex)";
            // 
            // AFDirectRequestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(466, 240);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bSend);
            this.Controls.Add(this.rtbAFDU);
            this.Controls.Add(this.lbAFDU);
            this.Controls.Add(this.tbSize);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.tbBroadRad);
            this.Controls.Add(this.lbBroadRad);
            this.Controls.Add(this.gbTxOptions);
            this.Controls.Add(this.tbEPDst);
            this.Controls.Add(this.lbEPDst);
            this.Controls.Add(this.tbEPSrc);
            this.Controls.Add(this.tbCluster);
            this.Controls.Add(this.lbEPSrc);
            this.Controls.Add(this.lbCluster);
            this.Controls.Add(this.tbNwkAddr);
            this.Controls.Add(this.lbNwk);
            this.Name = "AFDirectRequestForm";
            this.Text = "AF Direct Request";
            this.Load += new System.EventHandler(this.AFDirectRequestForm_Load);
            this.gbTxOptions.ResumeLayout(false);
            this.gbTxOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
