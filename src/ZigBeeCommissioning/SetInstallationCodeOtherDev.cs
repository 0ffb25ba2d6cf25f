/*
 * A Windows Forms dialog where the user picks one of four speed ids from radio buttons, types a
 * hex installation code, and presses Send to raise SetInstallCodeOthDevRequest. On load, a
 * read-only grid is filled with each speed id and its code size in bytes, and Send starts
 * disabled. Every edit of the code box runs a filter that strips characters other than hex digits
 * and reports them. Send is then enabled only when the text length is exactly twice the byte size
 * of the checked speed id, and each radio handler repeats that check. Send packs the speed id as a
 * hex digit and the raw text into a SetInstallationCodeRequestEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZentaNex.Properties;
using Common.EventArguments;

namespace ZigBeeCommissioning
{
    public class SetInstallationCodeOtherDev : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.GroupBox gbInstalCode;
        /// <summary>
        /// MaxLength 32 caps the code at 32 characters, the longest length any speed id accepts.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbInstalCode;
        private System.Windows.Forms.GroupBox gbInstCod;
        private System.Windows.Forms.DataGridView dgInstalCodeSzId;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpeedId;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstalCodSzNoCRC;
        private System.Windows.Forms.RadioButton rbSpeedId3;
        private System.Windows.Forms.RadioButton rbSpeedId2;
        private System.Windows.Forms.RadioButton rbSpeedId1;
        private System.Windows.Forms.RadioButton rbSpeedId0;
        private System.Windows.Forms.GroupBox gbCRCSettings;
        /// <summary>
        /// Despite the rb prefix this is a TextBox; it is disabled and preset to 02, so its value
        /// is display-only.
        /// </summary>
        private System.Windows.Forms.TextBox rbCRCSettings;

        /// <summary>
        /// Raised by bSend_Click with a SetInstallationCodeRequestEvent carrying the speed id digit
        /// and the code text; as a public delegate field, handlers are assigned or combined on it
        /// directly.
        /// </summary>
        public EventHandler SetInstallCodeOthDevRequest;

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so here it stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four radio buttons have no text and are stacked 22 pixels apart beside the grid; the
        /// grid is read-only with scroll bars turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.bSend = new System.Windows.Forms.Button();
            this.gbInstalCode = new System.Windows.Forms.GroupBox();
            this.rtbInstalCode = new System.Windows.Forms.RichTextBox();
            this.gbInstCod = new System.Windows.Forms.GroupBox();
            this.dgInstalCodeSzId = new System.Windows.Forms.DataGridView();
            this.SpeedId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstalCodSzNoCRC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rbSpeedId3 = new System.Windows.Forms.RadioButton();
            this.rbSpeedId2 = new System.Windows.Forms.RadioButton();
            this.rbSpeedId1 = new System.Windows.Forms.RadioButton();
            this.rbSpeedId0 = new System.Windows.Forms.RadioButton();
            this.gbCRCSettings = new System.Windows.Forms.GroupBox();
            this.rbCRCSettings = new System.Windows.Forms.TextBox();
            this.gbInstalCode.SuspendLayout();
            this.gbInstCod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstalCodeSzId)).BeginInit();
            this.gbCRCSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(396, 169);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(58, 23);
            this.bSend.TabIndex = 106;
            this.bSend.Text = "Send";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // gbInstalCode
            // 
            this.gbInstalCode.Controls.Add(this.rtbInstalCode);
            this.gbInstalCode.Location = new System.Drawing.Point(230, 5);
            this.gbInstalCode.Name = "gbInstalCode";
            this.gbInstalCode.Size = new System.Drawing.Size(224, 54);
            this.gbInstalCode.TabIndex = 105;
            this.gbInstalCode.TabStop = false;
            this.gbInstalCode.Text = "Installation Code (Hex)";
            // 
            // rtbInstalCode
            // 
            this.rtbInstalCode.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbInstalCode.Location = new System.Drawing.Point(6, 19);
            this.rtbInstalCode.MaxLength = 32;
            this.rtbInstalCode.Name = "rtbInstalCode";
            this.rtbInstalCode.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.rtbInstalCode.Size = new System.Drawing.Size(206, 24);
            this.rtbInstalCode.TabIndex = 97;
            this.rtbInstalCode.Text = "";
            this.rtbInstalCode.TextChanged += new System.EventHandler(this.rtbInstalCode_TextChanged);
            // 
            // gbInstCod
            // 
            this.gbInstCod.Controls.Add(this.dgInstalCodeSzId);
            this.gbInstCod.Controls.Add(this.rbSpeedId3);
            this.gbInstCod.Controls.Add(this.rbSpeedId2);
            this.gbInstCod.Controls.Add(this.rbSpeedId1);
            this.gbInstCod.Controls.Add(this.rbSpeedId0);
            this.gbInstCod.Location = new System.Drawing.Point(5, 5);
            this.gbInstCod.Name = "gbInstCod";
            this.gbInstCod.Size = new System.Drawing.Size(206, 187);
            this.gbInstCod.TabIndex = 104;
            this.gbInstCod.TabStop = false;
            this.gbInstCod.Text = "Installation code";
            // 
            // dgInstalCodeSzId
            // 
            this.dgInstalCodeSzId.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgInstalCodeSzId.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SpeedId,
            this.InstalCodSzNoCRC});
            this.dgInstalCodeSzId.Location = new System.Drawing.Point(35, 24);
            this.dgInstalCodeSzId.Name = "dgInstalCodeSzId";
            this.dgInstalCodeSzId.ReadOnly = true;
            this.dgInstalCodeSzId.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgInstalCodeSzId.Size = new System.Drawing.Size(159, 150);
            this.dgInstalCodeSzId.TabIndex = 4;
            // 
            // SpeedId
            // 
            this.SpeedId.HeaderText = "Speed Id";
            this.SpeedId.MaxInputLength = 1;
            this.SpeedId.Name = "SpeedId";
            this.SpeedId.ReadOnly = true;
            this.SpeedId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SpeedId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpeedId.Width = 80;
            // 
            // InstalCodSzNoCRC
            // 
            this.InstalCodSzNoCRC.HeaderText = "Installatiion Code Size without CRC (Hex)";
            this.InstalCodSzNoCRC.MaxInputLength = 2;
            this.InstalCodSzNoCRC.Name = "InstalCodSzNoCRC";
            this.InstalCodSzNoCRC.ReadOnly = true;
            this.InstalCodSzNoCRC.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.InstalCodSzNoCRC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.InstalCodSzNoCRC.Width = 80;
            // 
            // rbSpeedId3
            // 
            this.rbSpeedId3.AutoSize = true;
            this.rbSpeedId3.Location = new System.Drawing.Point(16, 156);
            this.rbSpeedId3.Name = "rbSpeedId3";
            this.rbSpeedId3.Size = new System.Drawing.Size(14, 13);
            this.rbSpeedId3.TabIndex = 3;
            this.rbSpeedId3.TabStop = true;
            this.rbSpeedId3.UseVisualStyleBackColor = true;
            this.rbSpeedId3.CheckedChanged += new System.EventHandler(this.rbSpeedId3_CheckedChanged);
            // 
            // rbSpeedId2
            // 
            this.rbSpeedId2.AutoSize = true;
            this.rbSpeedId2.Location = new System.Drawing.Point(16, 134);
            this.rbSpeedId2.Name = "rbSpeedId2";
            this.rbSpeedId2.Size = new System.Drawing.Size(14, 13);
            this.rbSpeedId2.TabIndex = 2;
            this.rbSpeedId2.TabStop = true;
            this.rbSpeedId2.UseVisualStyleBackColor = true;
            this.rbSpeedId2.CheckedChanged += new System.EventHandler(this.rbSpeedId2_CheckedChanged);
            // 
            // rbSpeedId1
            // 
            this.rbSpeedId1.AutoSize = true;
            this.rbSpeedId1.Location = new System.Drawing.Point(16, 112);
            this.rbSpeedId1.Name = "rbSpeedId1";
            this.rbSpeedId1.Size = new System.Drawing.Size(14, 13);
            this.rbSpeedId1.TabIndex = 1;
            this.rbSpeedId1.TabStop = true;
            this.rbSpeedId1.UseVisualStyleBackColor = true;
            this.rbSpeedId1.CheckedChanged += new System.EventHandler(this.rbSpeedId1_CheckedChanged);
            // 
            // rbSpeedId0
            // 
            this.rbSpeedId0.AutoSize = true;
            this.rbSpeedId0.Location = new System.Drawing.Point(16, 90);
            this.rbSpeedId0.Name = "rbSpeedId0";
            this.rbSpeedId0.Size = new System.Drawing.Size(14, 13);
            this.rbSpeedId0.TabIndex = 0;
            this.rbSpeedId0.TabStop = true;
            this.rbSpeedId0.UseVisualStyleBackColor = true;
            this.rbSpeedId0.CheckedChanged += new System.EventHandler(this.rbSpeedId0_CheckedChanged);
            // 
            // gbCRCSettings
            // 
            this.gbCRCSettings.Controls.Add(this.rbCRCSettings);
            this.gbCRCSettings.Location = new System.Drawing.Point(230, 76);
            this.gbCRCSettings.Name = "gbCRCSettings";
            this.gbCRCSettings.Size = new System.Drawing.Size(113, 54);
            this.gbCRCSettings.TabIndex = 107;
            this.gbCRCSettings.TabStop = false;
            this.gbCRCSettings.Text = "CRC Settings (Hex)";
            // 
            // rbCRCSettings
            // 
            this.rbCRCSettings.Enabled = false;
            this.rbCRCSettings.Location = new System.Drawing.Point(43, 22);
            this.rbCRCSettings.MaxLength = 2;
            this.rbCRCSettings.Name = "rbCRCSettings";
            this.rbCRCSettings.Size = new System.Drawing.Size(26, 20);
            this.rbCRCSettings.TabIndex = 0;
            this.rbCRCSettings.Text = "02";
            // 
            // SetInstallationCodeOtherDev
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(471, 197);
            this.Controls.Add(this.gbCRCSettings);
            this.Controls.Add(this.bSend);
            this.Controls.Add(this.gbInstalCode);
            this.Controls.Add(this.gbInstCod);
            this.Name = "SetInstallationCodeOtherDev";
            this.Text = "Set Installation Code Other Devices";
            this.Load += new System.EventHandler(this.SetInstallationCodeOtherDev_Load);
            this.gbInstalCode.ResumeLayout(false);
            this.gbInstCod.ResumeLayout(false);
            this.gbInstCod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstalCodeSzId)).EndInit();
            this.gbCRCSettings.ResumeLayout(false);
            this.gbCRCSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        public SetInstallationCodeOtherDev()
        {
            InitializeComponent();
        }

        private void SetInstallationCodeOtherDev_Load(object sender, EventArgs e)
        {
            PopulateInstalCodeSzIdTable();
            this.Icon = Resources.JalvemexIco;
            // Nothing is checked and the box is empty at this point; only the TextChanged and
            // CheckedChanged handlers turn Send on.
            bSend.Enabled = false;
        }

        private void PopulateInstalCodeSzIdTable()
        {
            // The first two values fill the Speed Id and size columns. The size is in bytes,
            // without CRC. Only those two are added (Mono throws on more values than columns;
            // Windows drops them).
            string[] SpeedId0 = { "0", "6", "8" };
            string[] SpeedId1 = { "1", "8", "10" };
            string[] SpeedId2 = { "2", "12", "14" };
            string[] SpeedId3 = { "3", "16", "18" };
            DataGridViewRowCollection CurrRows = dgInstalCodeSzId.Rows;
            // Each row gets only the id and the size; for example, speed id 2 shows 12 bytes,
            // which rtbInstalCode_TextChanged expects as 24 hex characters.
            CurrRows.Add(SpeedId0[0], SpeedId0[1]);
            CurrRows.Add(SpeedId1[0], SpeedId1[1]);
            CurrRows.Add(SpeedId2[0], SpeedId2[1]);
            CurrRows.Add(SpeedId3[0], SpeedId3[1]);
            // Hides the row header column so only the two data columns show.
            dgInstalCodeSzId.RowHeadersVisible = false;
            dgInstalCodeSzId.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgInstalCodeSzId.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Works the same way as RichTextBoxChange but on a plain TextBox, differing only in the
        /// message text.
        /// </summary>
        private void TextBoxChanged(TextBox pBox)
        {
            char[] charValid = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            String forbbidenStr = "";
            Boolean foundforbbiden = false;
            int index = 0;

            List<char> lstValidKeys = new List<char>(charValid);

            if (pBox.Text == "")
            {
                return;
            }

            if (pBox.Text.Contains("à"))
            {
                forbbidenStr = "à";
                foundforbbiden = true;
            }
            else if (pBox.Text.Contains("è"))
            {
                forbbidenStr = "è";
                foundforbbiden = true;
            }
            else if (pBox.Text.Contains("é"))
            {
                forbbidenStr = "é";
                foundforbbiden = true;
            }
            else if (pBox.Text.Contains("ì"))
            {
                forbbidenStr = "ì";
                foundforbbiden = true;
            }
            else if (pBox.Text.Contains("ò"))
            {
                forbbidenStr = "ò";
                foundforbbiden = true;
            }
            else if (pBox.Text.Contains("ù"))
            {
                forbbidenStr = "ù";
                foundforbbiden = true;
            }
            else if (pBox.Text.Contains("ç"))
            {
                forbbidenStr = "ç";
                foundforbbiden = true;
            }

            if (foundforbbiden)
            {
                index = pBox.Text.IndexOf(forbbidenStr);
                pBox.Text = pBox.Text.Remove(index, forbbidenStr.Length);
                MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            string value = pBox.Text.ToUpper();
            for (int i = 0; i < value.Length; i++)
            {
                char charAux = value[i];
                if (lstValidKeys.Contains(charAux) == false)
                {
                    index = pBox.Text.ToUpper().IndexOf(charAux);
                    pBox.Text = pBox.Text.Remove(index, 1);
                    MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes at most one bad character per call. It first removes the first occurrence of the
        /// first accented letter found in the fixed list, otherwise the first character whose
        /// uppercase form is not 0-9 or A-F. Lowercase hex passes because the test runs on an
        /// uppercased copy, and the box keeps its case. Each removal assigns Text, which raises
        /// TextChanged again, so rtbInstalCode_TextChanged re-enters and any further bad characters
        /// are removed one per pass, each with its own message box.
        /// </summary>
        private void RichTextBoxChange(RichTextBox pRichTextBox)
        {
            char[] charValid = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            String forbbidenStr = "";
            Boolean foundforbbiden = false;
            int index = 0;

            List<char> lstValidKeys = new List<char>(charValid);

            // Empty text returns early, so clearing the box shows no message.
            if (pRichTextBox.Text == "")
            {
                return;
            }

            if (pRichTextBox.Text.Contains("à"))
            {
                forbbidenStr = "à";
                foundforbbiden = true;
            }
            else if (pRichTextBox.Text.Contains("è"))
            {
                forbbidenStr = "è";
                foundforbbiden = true;
            }
            else if (pRichTextBox.Text.Contains("é"))
            {
                forbbidenStr = "é";
                foundforbbiden = true;
            }
            else if (pRichTextBox.Text.Contains("ì"))
            {
                forbbidenStr = "ì";
                foundforbbiden = true;
            }
            else if (pRichTextBox.Text.Contains("ò"))
            {
                forbbidenStr = "ò";
                foundforbbiden = true;
            }
            else if (pRichTextBox.Text.Contains("ù"))
            {
                forbbidenStr = "ù";
                foundforbbiden = true;
            }
            else if (pRichTextBox.Text.Contains("ç"))
            {
                forbbidenStr = "ç";
                foundforbbiden = true;
            }

            if (foundforbbiden)
            {
                index = pRichTextBox.Text.IndexOf(forbbidenStr);
                pRichTextBox.Text = pRichTextBox.Text.Remove(index, forbbidenStr.Length);
                MessageBox.Show("Wrong Installation Code", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            string value = pRichTextBox.Text.ToUpper();
            for (int i = 0; i < value.Length; i++)
            {
                char charAux = value[i];
                if (lstValidKeys.Contains(charAux) == false)
                {
                    // Example: "1g2x" uppercases to "1G2X"; 'g' passes as 'G', 'X' is the first
                    // invalid character at index 3, and removing it from the original leaves
                    // "1g2".
                    index = pRichTextBox.Text.ToUpper().IndexOf(charAux);
                    pRichTextBox.Text = pRichTextBox.Text.Remove(index, 1);
                    MessageBox.Show("Wrong Installation Code", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Stops after one removal because Text has changed and the scanned copy is
                    // stale; the re-entered handler scans the new text.
                    break;
                }
            }
        }

        private void rtbInstalCode_TextChanged(object sender, EventArgs e)
        {
            RichTextBox pCtl = (RichTextBox)sender;
            RichTextBoxChange(pCtl);
            // Replacing Text in the filter can move the caret, so it is put back at the end and
            // typing continues after the last character.
            rtbInstalCode.Select(rtbInstalCode.Text.Length, 0);
            // Length counts hex characters, two per byte: 12, 16, 24 and 32 match the grid's 6, 8,
            // 12 and 16 bytes for speed ids 0 to 3. Only an exact match enables Send; for example,
            // speed id 1 with 15 characters keeps it disabled.
            if (rbSpeedId0.Checked == true && rtbInstalCode.Text.Length == 12)
            {
                bSend.Enabled = true;
            }
            else if (rbSpeedId1.Checked == true && rtbInstalCode.Text.Length == 16)
            {
                bSend.Enabled = true;
            }
            else if (rbSpeedId2.Checked == true && rtbInstalCode.Text.Length == 24)
            {
                bSend.Enabled = true;
            }
            else if (rbSpeedId3.Checked == true && rtbInstalCode.Text.Length == 32)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }

        /// <summary>
        /// Runs whenever this button's checked state changes, using the same 12-character rule as
        /// rtbInstalCode_TextChanged; when the button is unchecked, Send is always left disabled.
        /// </summary>
        private void rbSpeedId0_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSpeedId0.Checked == true && rtbInstalCode.Text.Length == 12)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }

        private void rbSpeedId1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSpeedId1.Checked == true && rtbInstalCode.Text.Length == 16)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }

        private void rbSpeedId2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSpeedId2.Checked == true && rtbInstalCode.Text.Length == 24)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }

        private void rbSpeedId3_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSpeedId3.Checked == true && rtbInstalCode.Text.Length == 32)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the checked radio to 0-3 and formats it with Convert.ToString(byte, 16), giving a
        /// single digit such as "2"; with none checked it yields "4".
        /// </summary>
        private string GetInstallCodeSzId()
        { 
            string SzId = "";
            Byte speedId = 0;

            if (rbSpeedId0.Checked == true)
            {
                speedId = 0;
            }
            else if (rbSpeedId1.Checked == true)
            {
                speedId = 1;
            }
            else if (rbSpeedId2.Checked == true)
            {
                speedId = 2;
            }
            else if (rbSpeedId3.Checked == true)
            {
                speedId = 3;
            }
            else
            {
                speedId = 4;
            }

            SzId = Convert.ToString(speedId, 16);

            return SzId;            
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            // The code is passed as typed, possibly lowercase, since the filter accepts lowercase
            // hex and never uppercases the box.
            string instCode = rtbInstalCode.Text;
            string instCodeSzId = GetInstallCodeSzId();

            SetInstallationCodeRequestEvent InstCodEv = new SetInstallationCodeRequestEvent(instCodeSzId, instCode, null);

            // Raised with this form as the sender; the request's outcome is left to the
            // subscriber.
            SetInstallCodeOthDevRequest(this, InstCodEv);
        }
    }
}
