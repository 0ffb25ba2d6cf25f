/*
 * A WinForms dialog collects a 16-hex-digit IEEE address, an installation code in hex and a Speed
 * Id chosen by one of four radio buttons, then passes them to a subscriber as a
 * SetInstallationCodeRequestEvent. Each keystroke in either text field goes through a filter that
 * deletes a non-hex character and shows an error box. After that filter, the field's handler and
 * each radio handler recompute whether Send is enabled. Send is enabled only when the address has
 * 16 characters and the code length matches the checked Speed Id: 12, 16, 24 or 32 hex digits for
 * Ids 0 to 3. The read-only grid shows the Speed Id to size table the user chooses from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZentaNex.Properties;
using Common.EventArguments;



namespace ZigBeeCommissioning
{
    /// <summary>
    /// The Speed Id radio buttons sit beside the grid rows, about 22 pixels apart, so each row's
    /// size is shown next to its button.
    /// </summary>
    public class SetInstallationCodeTrustCent : Form
    {
        /// <summary>
        /// Holds designer components so Dispose can release them; nothing in the shown code adds
        /// any.
        /// </summary>
        private IContainer components = null;
        private GroupBox gbInstCod;
        private RadioButton rbSpeedId3;
        private RadioButton rbSpeedId2;
        private RadioButton rbSpeedId1;
        private RadioButton rbSpeedId0;
        private DataGridView dgInstalCodeSzId;
        private TextBox tbIEEEAddr;
        private GroupBox gbIEEEAddr;
        private RichTextBox rtbInstalCode;
        private GroupBox gbInstalCode;
        private Button bSend;
        private GroupBox gbCRCSettings;
        /// <summary>
        /// A disabled text box fixed at "02" that only displays the CRC setting; bSend_Click does
        /// not read it.
        /// </summary>
        private TextBox rbCRCSettings;
        private DataGridViewTextBoxColumn SpeedId;
        private DataGridViewTextBoxColumn InstalCodSzNoCRC;

        //EventHandler 
        public EventHandler SetInstallCodeTCRequest;

        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base Form
        /// free its window handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every TextChanged, CheckedChanged, Click and Load handler
        /// used below; the constructor must call it before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbInstCod = new System.Windows.Forms.GroupBox();
            this.dgInstalCodeSzId = new System.Windows.Forms.DataGridView();
            this.rbSpeedId3 = new System.Windows.Forms.RadioButton();
            this.rbSpeedId2 = new System.Windows.Forms.RadioButton();
            this.rbSpeedId1 = new System.Windows.Forms.RadioButton();
            this.rbSpeedId0 = new System.Windows.Forms.RadioButton();
            this.tbIEEEAddr = new System.Windows.Forms.TextBox();
            this.gbIEEEAddr = new System.Windows.Forms.GroupBox();
            this.rtbInstalCode = new System.Windows.Forms.RichTextBox();
            this.gbInstalCode = new System.Windows.Forms.GroupBox();
            this.bSend = new System.Windows.Forms.Button();
            this.gbCRCSettings = new System.Windows.Forms.GroupBox();
            this.rbCRCSettings = new System.Windows.Forms.TextBox();
            this.SpeedId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstalCodSzNoCRC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbInstCod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstalCodeSzId)).BeginInit();
            this.gbIEEEAddr.SuspendLayout();
            this.gbInstalCode.SuspendLayout();
            this.gbCRCSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInstCod
            // 
            this.gbInstCod.Controls.Add(this.dgInstalCodeSzId);
            this.gbInstCod.Controls.Add(this.rbSpeedId3);
            this.gbInstCod.Controls.Add(this.rbSpeedId2);
            this.gbInstCod.Controls.Add(this.rbSpeedId1);
            this.gbInstCod.Controls.Add(this.rbSpeedId0);
            this.gbInstCod.Location = new System.Drawing.Point(12, 12);
            this.gbInstCod.Name = "gbInstCod";
            this.gbInstCod.Size = new System.Drawing.Size(206, 187);
            this.gbInstCod.TabIndex = 0;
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
            // tbIEEEAddr
            // 
            this.tbIEEEAddr.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tbIEEEAddr.Location = new System.Drawing.Point(11, 29);
            this.tbIEEEAddr.MaxLength = 16;
            this.tbIEEEAddr.Name = "tbIEEEAddr";
            this.tbIEEEAddr.Size = new System.Drawing.Size(116, 20);
            this.tbIEEEAddr.TabIndex = 1;
            this.tbIEEEAddr.TextChanged += new System.EventHandler(this.tbIEEEAddr_TextChanged);
            // 
            // gbIEEEAddr
            // 
            this.gbIEEEAddr.Controls.Add(this.tbIEEEAddr);
            this.gbIEEEAddr.Location = new System.Drawing.Point(230, 12);
            this.gbIEEEAddr.Name = "gbIEEEAddr";
            this.gbIEEEAddr.Size = new System.Drawing.Size(224, 67);
            this.gbIEEEAddr.TabIndex = 9;
            this.gbIEEEAddr.TabStop = false;
            this.gbIEEEAddr.Text = "IEEE Address of Joining Device  (Hex)";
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
            // gbInstalCode
            // 
            this.gbInstalCode.Controls.Add(this.rtbInstalCode);
            this.gbInstalCode.Location = new System.Drawing.Point(230, 81);
            this.gbInstalCode.Name = "gbInstalCode";
            this.gbInstalCode.Size = new System.Drawing.Size(224, 54);
            this.gbInstalCode.TabIndex = 102;
            this.gbInstalCode.TabStop = false;
            this.gbInstalCode.Text = "Installation Code (Hex)";
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(396, 176);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(58, 23);
            this.bSend.TabIndex = 103;
            this.bSend.Text = "Send";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // gbCRCSettings
            // 
            this.gbCRCSettings.Controls.Add(this.rbCRCSettings);
            this.gbCRCSettings.Location = new System.Drawing.Point(230, 145);
            this.gbCRCSettings.Name = "gbCRCSettings";
            this.gbCRCSettings.Size = new System.Drawing.Size(113, 54);
            this.gbCRCSettings.TabIndex = 104;
            this.gbCRCSettings.TabStop = false;
            this.gbCRCSettings.Text = "CRC Settings (Hex)";
            // 
            // rbCRCSettings
            // 
            this.rbCRCSettings.Enabled = false;
            this.rbCRCSettings.Location = new System.Drawing.Point(42, 23);
            this.rbCRCSettings.MaxLength = 2;
            this.rbCRCSettings.Name = "rbCRCSettings";
            this.rbCRCSettings.Size = new System.Drawing.Size(26, 20);
            this.rbCRCSettings.TabIndex = 0;
            this.rbCRCSettings.Text = "02";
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
            // SetInstallationCodeTrustCent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(464, 208);
            this.Controls.Add(this.gbCRCSettings);
            this.Controls.Add(this.bSend);
            this.Controls.Add(this.gbInstalCode);
            this.Controls.Add(this.gbIEEEAddr);
            this.Controls.Add(this.gbInstCod);
            this.Name = "SetInstallationCodeTrustCent";
            this.Text = "Set Installation Code Trust Center";
            this.Load += new System.EventHandler(this.SeInstallationCodeTrustCent_Load);
            this.gbInstCod.ResumeLayout(false);
            this.gbInstCod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstalCodeSzId)).EndInit();
            this.gbIEEEAddr.ResumeLayout(false);
            this.gbIEEEAddr.PerformLayout();
            this.gbInstalCode.ResumeLayout(false);
            this.gbCRCSettings.ResumeLayout(false);
            this.gbCRCSettings.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// No radio button is checked after construction, so Send stays disabled until the user
        /// picks a Speed Id.
        /// </summary>
        public SetInstallationCodeTrustCent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form first loads, after the controls exist, so the grid can be filled
        /// here.
        /// </summary>
        private void SeInstallationCodeTrustCent_Load(object sender, EventArgs e)
        {
            PopulateInstalCodeSzIdTable();
            Icon = Resources.JalvemexIco;
            // Starts disabled because both text fields are empty and no Speed Id is chosen yet.
            bSend.Enabled = false;
        }

        /// <summary>
        /// The second column gives the code size in bytes, for example Speed Id 2 gives 12 bytes,
        /// which is 24 hex digits in rtbInstalCode; the length checks below use these doubled
        /// values.
        /// </summary>
        private void  PopulateInstalCodeSzIdTable()
        {            
            // Columns are Speed Id and code size in bytes without CRC. Entries past the second are
            // outside the two grid columns, so only the first two are added (Mono throws on more
            // values than columns; Windows drops them).
            string[] row1 = new string[] { "0", "6" ,"8" };
            string[] row2 = new string[] { "1", "8" ,"10"};
            string[] row3 = new string[] { "2", "12","14"};
            string[] row4 = new string[] { "3", "16","18"};


            dgInstalCodeSzId.Rows.Add(row1[0], row1[1]);
            dgInstalCodeSzId.Rows.Add(row2[0], row2[1]);
            dgInstalCodeSzId.Rows.Add(row3[0], row3[1]);
            dgInstalCodeSzId.Rows.Add(row4[0], row4[1]);
            // Hiding row headers leaves room for both 80-pixel columns inside the 159-pixel grid,
            // which has no scroll bars.
            dgInstalCodeSzId.RowHeadersVisible = false;

            dgInstalCodeSzId.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgInstalCodeSzId.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Filters a text box to hex digits in place. Because setting Text inside a TextChanged
        /// handler raises TextChanged again, each removal re-runs the whole handler on the
        /// shortened text.
        /// </summary>
        private void TextBoxChanged(TextBox pBox)
        {
              char[] charArray = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
              string strCurrChar = "";
              Boolean NotAllowedCharFound = false;
              int indexOfWrongChar = 0;


              // Lowercase a to f pass the check because each character is upper-cased before the
              // lookup, so "ab12" is kept as typed.
              List<Char> tmpList = new List<Char>(charArray);


              // Empty text returns early, so clearing a field shows no error.
              if (pBox.Text == "")
              {
                  return;
              }

              // Only the first accented letter found in this chain is removed on this pass.
              if (pBox.Text.Contains("à") == true)
              {
                  strCurrChar = "à";
                  NotAllowedCharFound = true;
              }
              else if (pBox.Text.Contains("è") == true)
              {
                  strCurrChar = "è";
                  NotAllowedCharFound = true;
              }
              else if (pBox.Text.Contains("é") == true)
              {
                  strCurrChar = "é";
                  NotAllowedCharFound = true;
              }
              else if (pBox.Text.Contains("ì") == true)
              {
                  strCurrChar = "ì";
                  NotAllowedCharFound = true;
              }
              else if (pBox.Text.Contains("ò") == true)
              {
                  strCurrChar = "ò";
                  NotAllowedCharFound = true;
              }
              else if (pBox.Text.Contains("ù") == true)
              {
                  strCurrChar = "ù";
                  NotAllowedCharFound = true;
              }
              else if (pBox.Text.Contains("ç") == true)
              {
                  strCurrChar = "ç";
                  NotAllowedCharFound = true;
              }

              // Removes one occurrence of the matched accented letter and warns the user.
              if (NotAllowedCharFound == true)
              {
                  indexOfWrongChar = pBox.Text.IndexOf(strCurrChar);
                  pBox.Text = pBox.Text.Remove(indexOfWrongChar, strCurrChar.Length);
                  MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
              }


              char c;
              int indexOfWorng;
              // Stops at the first character outside 0-9 and A-F. For example, with "12G4", 'G' is
              // found at index 2 in the upper-cased copy and removed from the original text,
              // leaving "124".
              foreach (Char currChar in pBox.Text.ToUpper())
              {
                  c = currChar;
                  if (tmpList.Contains(c) == false)
                  {
                      // Indexes in the upper-cased copy match the original text because
                      // upper-casing these characters does not change the string length.
                      indexOfWorng = pBox.Text.ToUpper().IndexOf(c);
                      pBox.Text = pBox.Text.Remove(indexOfWorng, 1);
                      MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                      break;
                  }
              }
        }

        /// <summary>
        /// Applies the same hex filter as TextBoxChanged to the installation code box, but with the
        /// message "Wrong Installation Code".
        /// </summary>
        private void RichTextBoxChange(RichTextBox pRichTextBox)
        {
              char[] charArray = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
              string strCurrChar = "";
              Boolean NotAllowedCharFound = false;
              int indexOfWrongChar = 0;


              List<Char> tmpList = new List<Char>(charArray);


              if (pRichTextBox.Text == "")
              {
                  return;
              }

              if (pRichTextBox.Text.Contains("à") == true)
              {
                  strCurrChar = "à";
                  NotAllowedCharFound = true;
              }
              else if (pRichTextBox.Text.Contains("è") == true)
              {
                  strCurrChar = "è";
                  NotAllowedCharFound = true;
              }
              else if (pRichTextBox.Text.Contains("é") == true)
              {
                  strCurrChar = "é";
                  NotAllowedCharFound = true;
              }
              else if (pRichTextBox.Text.Contains("ì") == true)
              {
                  strCurrChar = "ì";
                  NotAllowedCharFound = true;
              }
              else if (pRichTextBox.Text.Contains("ò") == true)
              {
                  strCurrChar = "ò";
                  NotAllowedCharFound = true;
              }
              else if (pRichTextBox.Text.Contains("ù") == true)
              {
                  strCurrChar = "ù";
                  NotAllowedCharFound = true;
              }
              else if (pRichTextBox.Text.Contains("ç") == true)
              {
                  strCurrChar = "ç";
                  NotAllowedCharFound = true;
              }

              if (NotAllowedCharFound == true)
              {
                  indexOfWrongChar = pRichTextBox.Text.IndexOf(strCurrChar);
                  pRichTextBox.Text = pRichTextBox.Text.Remove(indexOfWrongChar, strCurrChar.Length);
                  MessageBox.Show("Wrong Installation Code", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
              }


              char c;
              int indexOfWorng;
              foreach (Char currChar in pRichTextBox.Text.ToUpper())
              {
                  c = currChar;
                  if (tmpList.Contains(c) == false)
                  {
                      indexOfWorng = pRichTextBox.Text.ToUpper().IndexOf(c);
                      pRichTextBox.Text = pRichTextBox.Text.Remove(indexOfWorng, 1);
                      MessageBox.Show("Wrong Installation Code", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                      break;
                  }
              }
        }

        /// <summary>
        /// Filters the address, then re-applies the shared Send rule. The address must have exactly
        /// 16 characters, which is 8 bytes in hex, and the code length must match the checked Speed
        /// Id.
        /// </summary>
        private void tbIEEEAddr_TextChanged(object sender, EventArgs e)
        {
            TextBoxChanged((TextBox)sender);
            // Moves the caret to the end, because replacing Text after a removal resets the caret
            // position.
            tbIEEEAddr.Select(tbIEEEAddr.Text.Length, 0);

            // The MaxLength of 16 caps the address, so reaching 16 characters means the full
            // length has been entered.
            if (tbIEEEAddr.Text.Length == 16 )
            {
                if (rbSpeedId0.Checked == true  && rtbInstalCode.Text.Length == 12)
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
            else
            {
                bSend.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the same Send rule as the address handler, so either field can be completed first.
        /// For example, Speed Id 1 with a 16-character address and a 16-digit code enables Send.
        /// </summary>
        private void rtbInstalCode_TextChanged(object sender, EventArgs e)
        {
            RichTextBoxChange((RichTextBox)sender);
            rtbInstalCode.Select(rtbInstalCode.Text.Length, 0);

            if (tbIEEEAddr.Text.Length == 16)
            {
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
            else
            {
                bSend.Enabled = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires on both checking and unchecking. Each radio handler tests only its
        /// own button and sets Send from that test.
        /// </summary>
        private void rbSpeedId0_CheckedChanged(object sender, EventArgs e)
        {

            if (rbSpeedId0.Checked == true && rtbInstalCode.Text.Length == 12 && tbIEEEAddr.Text.Length == 16)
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

            if (rbSpeedId1.Checked == true && rtbInstalCode.Text.Length == 16 && tbIEEEAddr.Text.Length == 16   )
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

            if (rbSpeedId2.Checked == true && rtbInstalCode.Text.Length == 24 && tbIEEEAddr.Text.Length == 16)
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

            if (rbSpeedId3.Checked == true && rtbInstalCode.Text.Length == 32 && tbIEEEAddr.Text.Length == 16)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the checked Speed Id to a lowercase hex string. Id 3 gives "3". If no button is
        /// checked, the result is "4".
        /// </summary>
        private string GetInstallCodeSzId()
        {
            string retData = "";
            byte returnByte = 0;

            if(rbSpeedId0.Checked == true)
            {
                returnByte = 0;
            }
            else if (rbSpeedId1.Checked == true)
            {
                returnByte = 1;
            }
            else if (rbSpeedId2.Checked == true)
            {
                returnByte = 2;
            }
            else if (rbSpeedId3.Checked == true)
            {
                returnByte = 3;
            }
            else
            {
                returnByte = 4;
            }

            // Radix 16 formats the byte without padding, so the result is a single character for 0
            // to 4.
            retData = Convert.ToString(returnByte, 16);
            return retData;

        }

        /// <summary>
        /// Reads the fields as typed, so the hex text may contain lowercase letters. It is
        /// reachable only while the enable rule above holds.
        /// </summary>
        private void bSend_Click(object sender, EventArgs e)
        {


            string IEEEAddress = tbIEEEAddr.Text;
            string InstalCode  = rtbInstalCode.Text;
            string nInstalCodeSzId =GetInstallCodeSzId();

            // The argument order is Speed Id string, installation code, then IEEE address.
            SetInstallationCodeRequestEvent args = new SetInstallationCodeRequestEvent(nInstalCodeSzId,InstalCode,IEEEAddress);

            // Raises the request synchronously on the UI thread, and the form stays open
            // afterwards.
            SetInstallCodeTCRequest.Invoke(this, args);
        }

    }
}
