/*
 * Hex input flows from the two text boxes to the event: each TextChanged strips non-hex
 * characters, keeps the caret at the end and re-checks both lengths, so Send is enabled only while
 * both boxes are full. Load starts with Send disabled. Send passes the box text as typed, with no
 * parsing, plus whether Add is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZentaNex.Properties;

namespace ZigBeeCommissioning
{
    /// <summary>
    /// Dialog that collects a group address and an endpoint as hex text and raises
    /// AddRemGrpRequest when Send is clicked, asking to add the endpoint to the group or to
    /// remove it from the group. It stays open after a send.
    /// </summary>
    public class AddRemoveGroupForm : Form
    {
        /// <summary>
        /// Raised by Send with an AddRemGrpRequestEvent whose fields are the raw text of the boxes.
        /// </summary>
        public EventHandler AddRemGrpRequest;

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
            this.lbGrpAddr = new System.Windows.Forms.Label();
            this.tbGrpAddr = new System.Windows.Forms.TextBox();
            this.lbHexGrpAddr = new System.Windows.Forms.Label();
            this.lbEP = new System.Windows.Forms.Label();
            this.tbEP = new System.Windows.Forms.TextBox();
            this.lbHexEP = new System.Windows.Forms.Label();
            this.gbAction = new System.Windows.Forms.GroupBox();
            this.rbAdd = new System.Windows.Forms.RadioButton();
            this.rbRemove = new System.Windows.Forms.RadioButton();
            this.bSend = new System.Windows.Forms.Button();
            this.gbAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbGrpAddr
            // 
            this.lbGrpAddr.AutoSize = true;
            this.lbGrpAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGrpAddr.Location = new System.Drawing.Point(12, 16);
            this.lbGrpAddr.Name = "lbGrpAddr";
            this.lbGrpAddr.Size = new System.Drawing.Size(90, 13);
            this.lbGrpAddr.TabIndex = 101;
            this.lbGrpAddr.Text = "Group Address";
            // 
            // tbGrpAddr
            // 
            this.tbGrpAddr.Location = new System.Drawing.Point(112, 12);
            this.tbGrpAddr.MaxLength = 4;
            this.tbGrpAddr.Name = "tbGrpAddr";
            this.tbGrpAddr.Size = new System.Drawing.Size(43, 20);
            this.tbGrpAddr.TabIndex = 1;
            this.tbGrpAddr.TextChanged += new System.EventHandler(this.tbGrpAddr_TextChanged);
            // 
            // lbHexGrpAddr
            // 
            this.lbHexGrpAddr.AutoSize = true;
            this.lbHexGrpAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexGrpAddr.Location = new System.Drawing.Point(157, 16);
            this.lbHexGrpAddr.Name = "lbHexGrpAddr";
            this.lbHexGrpAddr.Size = new System.Drawing.Size(31, 13);
            this.lbHexGrpAddr.TabIndex = 102;
            this.lbHexGrpAddr.Text = "(Hex)";
            // 
            // lbEP
            // 
            this.lbEP.AutoSize = true;
            this.lbEP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEP.Location = new System.Drawing.Point(42, 42);
            this.lbEP.Name = "lbEP";
            this.lbEP.Size = new System.Drawing.Size(60, 13);
            this.lbEP.TabIndex = 103;
            this.lbEP.Text = "EndPoint";
            // 
            // tbEP
            // 
            this.tbEP.Location = new System.Drawing.Point(112, 38);
            this.tbEP.MaxLength = 2;
            this.tbEP.Name = "tbEP";
            this.tbEP.Size = new System.Drawing.Size(43, 20);
            this.tbEP.TabIndex = 2;
            this.tbEP.TextChanged += new System.EventHandler(this.tbEP_TextChanged);
            // 
            // lbHexEP
            // 
            this.lbHexEP.AutoSize = true;
            this.lbHexEP.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexEP.Location = new System.Drawing.Point(157, 42);
            this.lbHexEP.Name = "lbHexEP";
            this.lbHexEP.Size = new System.Drawing.Size(31, 13);
            this.lbHexEP.TabIndex = 104;
            this.lbHexEP.Text = "(Hex)";
            // 
            // gbAction
            // 
            this.gbAction.Controls.Add(this.rbAdd);
            this.gbAction.Controls.Add(this.rbRemove);
            this.gbAction.Location = new System.Drawing.Point(14, 68);
            this.gbAction.Name = "gbAction";
            this.gbAction.Size = new System.Drawing.Size(174, 45);
            this.gbAction.TabIndex = 3;
            this.gbAction.TabStop = false;
            this.gbAction.Text = "Action";
            // 
            // rbAdd
            // 
            this.rbAdd.AutoSize = true;
            this.rbAdd.Checked = true;
            this.rbAdd.Location = new System.Drawing.Point(6, 19);
            this.rbAdd.Name = "rbAdd";
            this.rbAdd.Size = new System.Drawing.Size(44, 17);
            this.rbAdd.TabIndex = 0;
            this.rbAdd.TabStop = true;
            this.rbAdd.Text = "Add";
            this.rbAdd.UseVisualStyleBackColor = true;
            // 
            // rbRemove
            // 
            this.rbRemove.AutoSize = true;
            this.rbRemove.Location = new System.Drawing.Point(86, 19);
            this.rbRemove.Name = "rbRemove";
            this.rbRemove.Size = new System.Drawing.Size(65, 17);
            this.rbRemove.TabIndex = 1;
            this.rbRemove.Text = "Remove";
            this.rbRemove.UseVisualStyleBackColor = true;
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(143, 123);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(45, 23);
            this.bSend.TabIndex = 4;
            this.bSend.Text = "Send";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // AddRemoveGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(204, 158);
            this.Controls.Add(this.lbGrpAddr);
            this.Controls.Add(this.tbGrpAddr);
            this.Controls.Add(this.lbHexGrpAddr);
            this.Controls.Add(this.lbEP);
            this.Controls.Add(this.tbEP);
            this.Controls.Add(this.lbHexEP);
            this.Controls.Add(this.gbAction);
            this.Controls.Add(this.bSend);
            this.Name = "AddRemoveGroupForm";
            this.Text = "Add/Remove Group";
            this.Load += new System.EventHandler(this.AddRemoveGroupForm_Load);
            this.gbAction.ResumeLayout(false);
            this.gbAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbGrpAddr;
        private System.Windows.Forms.TextBox tbGrpAddr;
        private System.Windows.Forms.Label lbHexGrpAddr;
        private System.Windows.Forms.Label lbEP;
        private System.Windows.Forms.TextBox tbEP;
        private System.Windows.Forms.Label lbHexEP;
        private System.Windows.Forms.GroupBox gbAction;
        private System.Windows.Forms.RadioButton rbAdd;
        private System.Windows.Forms.RadioButton rbRemove;
        private System.Windows.Forms.Button bSend;

        public AddRemoveGroupForm()
        {
            this.InitializeComponent();
        }

        private void AddRemoveGroupForm_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.JalvemexIco;
            this.CenterToScreen();
            // Send stays disabled until the group address has 4 hex digits and the endpoint 2.
            this.bSend.Enabled = false;
        }

        /// <summary>
        /// Removes the first character that is not a hex digit. Assigning pBox.Text raises
        /// TextChanged again, which strips the rest.
        /// </summary>
        private void TextBoxChanged(TextBox pBox)
        {
            char[] ValidCaracters = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            List<char> list = new List<char>(ValidCaracters);

            // Lower-case a to f pass because the test runs on an upper-cased copy; the box keeps
            // the case as typed, and Send passes it on unchanged.
            string str = pBox.Text.ToUpper();
            for (int i = 0; i < str.Length; i++)
            {
                if (list.Contains(str[i]) == false)
                {
                    pBox.Text = pBox.Text.Remove(i, 1);
                    // One message appears per removed character: pasting "1x2y" removes x, the
                    // nested TextChanged then removes y, leaving "12" after two messages.
                    MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
                }
            }
        }

        private void tbGrpAddr_TextChanged(object sender, EventArgs e)
        {
            TextBoxChanged((TextBox)sender);
            // Reassigning Text moves the caret away from the end, so it is put back at the end and
            // typing continues after the last digit.
            tbGrpAddr.Select(tbGrpAddr.Text.Length, 0);
            // Both boxes are checked in each handler because either one can complete the pair.
            // MaxLength caps them at 4 and 2, so equality means full: "12A" with "01" keeps Send
            // disabled.
            bSend.Enabled = (tbGrpAddr.Text.Length == 4 && tbEP.Text.Length == 2);
        }

        private void tbEP_TextChanged(object sender, EventArgs e)
        {
            TextBoxChanged((TextBox)sender);
            tbEP.Select(tbEP.Text.Length, 0);
            bSend.Enabled = (tbGrpAddr.Text.Length == 4 && tbEP.Text.Length == 2);
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            // rbAdd.Checked is true for add and false for remove. The text is left for the
            // receiver to parse as hex.
            Common.EventArguments.AddRemGrpRequestEvent eventArgs = new Common.EventArguments.AddRemGrpRequestEvent(
                tbGrpAddr.Text, tbEP.Text, rbAdd.Checked);

            AddRemGrpRequest(this, eventArgs);
        }
    }
}
