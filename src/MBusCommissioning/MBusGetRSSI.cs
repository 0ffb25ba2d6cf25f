/*
 * A Windows Forms dialog that reads a six-field destination address as hex text, raises
 * GetRSSIRequest with those fields and shows the reply handed back through ResponseRSSI. Each
 * address box's TextChanged handler first checks its text as a hex byte, replacing bad input with
 * "FF", then enables the button only while all six boxes hold text. The caller subscribes to
 * GetRSSIRequest and later passes the result to ResponseRSSI, which may arrive on another thread
 * and is marshalled onto the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.EventArguments;
using ZentaNex.Properties;


namespace MBusCommissioning
{
    public class MBusGetRSSI : Form
    {
        /// <summary>
        /// Lets SetTextBoxRSSI call itself again through Control.Invoke with the same arguments.
        /// </summary>
        private delegate void SetTextRSSI(string pText, TextBox pTb);

        private IContainer components = null;
        private Label lbDestAddr;
        private Label lbRSSI;
        private TextBox tbRSSI;
        private Button bGetRSSI;
        private GroupBox gbAddr;
        private TextBox tbAddrField5;
        private TextBox tbAddrField4;
        private TextBox tbAddrField3;
        private TextBox tbAddrField2;
        private TextBox tbAddrField1;
        private TextBox tbAddrField0;
        private Label lbAddrHex;
        private Label lbRSSIHex;
        private Label lb0xAddr;
        private Label lb0xRSSI;

        /// <summary>
        /// Raised by the button with an MBusGetRSSIEvent holding the six field strings exactly as
        /// typed, not parsed to bytes.
        /// </summary>
        public EventHandler GetRSSIRequest;

        public MBusGetRSSI()
        {
            InitializeComponent();
        }
        private void MBusGetRSSI_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.JalvemexIco;

            // All six boxes start empty, so the button stays off until each TextChanged handler
            // sees every field filled.
            bGetRSSI.Enabled = false;
        }


        #region Control Inputs

        private void SetTextBoxRSSI(string pText, TextBox pTb)
        {
            // Off the UI thread, the call re-enters itself through Invoke; that second pass takes
            // the else branch. If Invoke throws, the exception is swallowed and the value is not
            // shown.
            if (pTb.InvokeRequired)
            {
                SetTextRSSI stc = new SetTextRSSI(SetTextBoxRSSI);
                try
                {
                    this.Invoke(stc, new object[] { pText, pTb });
                }
                catch { }
            }
            else
            {
                pTb.Text = pText;
            }
        }

        public void ResponseRSSI(string value)
        {
            SetTextBoxRSSI(value, tbRSSI);
        }

        /// <summary>
        /// Empty text passes, so a box can be cleared. "1A" parses, while "G1" throws
        /// FormatException and the box is reset to pDefault. That reset raises TextChanged again,
        /// and the second pass accepts "FF".
        /// </summary>
        private void GeneralTextBox_TextChanged(TextBox pBox, string pDefault)
        {
            if (pBox.Text == "") return;

            try
            {
                Convert.ToByte(pBox.Text, 16);
            }
            catch (FormatException)
            {
                MessageBox.Show("Invalid character - Only Hex Numbers", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                pBox.Text = pDefault;
            }
            catch (OverflowException)
            {
                MessageBox.Show("Value Overflow", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                pBox.Text = pDefault;
            }
        }

        private void tbAddrField0_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "FF");
            // Runs after validation, so a box just reset to "FF" counts as filled; clearing any
            // one box turns the button off.
            if (!AddressFildesEmpty())
                bGetRSSI.Enabled = true;
            else
                bGetRSSI.Enabled = false;
        }

        /// <summary>
        /// Checks only for empty text, not for valid hex, since the TextChanged handlers have
        /// already replaced invalid entries.
        /// </summary>
        private bool AddressFildesEmpty()
        {
            if (   tbAddrField0.Text == ""
                || tbAddrField1.Text == ""
                || tbAddrField2.Text == ""
                || tbAddrField3.Text == ""
                || tbAddrField4.Text == ""
                || tbAddrField5.Text == "")
            {
                return true;
            }
            return false;
        }

        private void tbAddrField1_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "FF");
            if (!AddressFildesEmpty())
                bGetRSSI.Enabled = true;
            else
                bGetRSSI.Enabled = false;
        }

        private void tbAddrField2_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "FF");
            if (!AddressFildesEmpty())
                bGetRSSI.Enabled = true;
            else
                bGetRSSI.Enabled = false;
        }

        private void tbAddrField3_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "FF");
            if (!AddressFildesEmpty())
                bGetRSSI.Enabled = true;
            else
                bGetRSSI.Enabled = false;
        }

        private void tbAddrField4_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "FF");
            if (!AddressFildesEmpty())
                bGetRSSI.Enabled = true;
            else
                bGetRSSI.Enabled = false;
        }

        private void tbAddrField5_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "FF");
            if (!AddressFildesEmpty())
                bGetRSSI.Enabled = true;
            else
                bGetRSSI.Enabled = false;
        }
        #endregion


        #region Button Event Handlers
        private void bGetRSSI_Click(object sender, EventArgs e)
        {
            string pAddrField0, pAddrField1, pAddrField2, pAddrField3, pAddrField4, pAddrField5;

            // Values are not padded, so a single digit such as "a" is passed on as "a", not "0A".
            pAddrField0 = tbAddrField0.Text; pAddrField1 = tbAddrField1.Text; pAddrField2 = tbAddrField2.Text;
            pAddrField3 = tbAddrField3.Text; pAddrField4 = tbAddrField4.Text; pAddrField5 = tbAddrField5.Text;

            MBusGetRSSIEvent eArgs = new MBusGetRSSIEvent(pAddrField0, pAddrField1, pAddrField2,
                                                          pAddrField3, pAddrField4, pAddrField5);
            GetRSSIRequest(this, eArgs);
        }
        #endregion


        #region Form Layout
        protected override void Dispose(bool disposing)
        {
            // Frees designer components only on an explicit dispose; the base class disposes the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. MaxLength 2 keeps each address box to two characters, at most one hex
        /// byte, and tbRSSI is read-only so only ResponseRSSI fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbDestAddr = new Label();
            this.lbRSSI = new Label();
            this.tbRSSI = new TextBox();
            this.bGetRSSI = new Button();
            this.gbAddr = new GroupBox();
            this.tbAddrField5 = new TextBox();
            this.tbAddrField4 = new TextBox();
            this.tbAddrField3 = new TextBox();
            this.tbAddrField2 = new TextBox();
            this.tbAddrField1 = new TextBox();
            this.tbAddrField0 = new TextBox();
            this.lbAddrHex = new Label();
            this.lbRSSIHex = new Label();
            this.lb0xAddr = new Label();
            this.lb0xRSSI = new Label();
            this.gbAddr.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbDestAddr
            // 
            this.lbDestAddr.AutoSize = true;
            this.lbDestAddr.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbDestAddr.Location = new Point(8, 31);
            this.lbDestAddr.Name = "lbDestAddr";
            this.lbDestAddr.Size = new Size(82, 13);
            this.lbDestAddr.TabIndex = 0;
            this.lbDestAddr.Text = "Dest Address";
            // 
            // lbRSSI
            // 
            this.lbRSSI.AutoSize = true;
            this.lbRSSI.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbRSSI.Location = new Point(12, 81);
            this.lbRSSI.Name = "lbRSSI";
            this.lbRSSI.Size = new Size(36, 13);
            this.lbRSSI.TabIndex = 2;
            this.lbRSSI.Text = "RSSI";
            // 
            // tbRSSI
            // 
            this.tbRSSI.Location = new Point(114, 78);
            this.tbRSSI.Name = "tbRSSI";
            this.tbRSSI.ReadOnly = true;
            this.tbRSSI.Size = new Size(100, 20);
            this.tbRSSI.TabIndex = 3;
            // 
            // bGetRSSI
            // 
            this.bGetRSSI.Location = new Point(363, 75);
            this.bGetRSSI.Name = "bGetRSSI";
            this.bGetRSSI.Size = new Size(62, 23);
            this.bGetRSSI.TabIndex = 4;
            this.bGetRSSI.Text = "Get RSSI";
            this.bGetRSSI.UseVisualStyleBackColor = true;
            this.bGetRSSI.Click += new EventHandler(this.bGetRSSI_Click);
            // 
            // gbAddr
            // 
            this.gbAddr.Controls.Add(this.tbAddrField5);
            this.gbAddr.Controls.Add(this.tbAddrField4);
            this.gbAddr.Controls.Add(this.tbAddrField3);
            this.gbAddr.Controls.Add(this.tbAddrField2);
            this.gbAddr.Controls.Add(this.tbAddrField1);
            this.gbAddr.Controls.Add(this.tbAddrField0);
            this.gbAddr.Location = new Point(114, 12);
            this.gbAddr.Name = "gbAddr";
            this.gbAddr.Size = new Size(283, 46);
            this.gbAddr.TabIndex = 6;
            this.gbAddr.TabStop = false;
            this.gbAddr.Text = "Address Fields [0,1,2,3,4,5]";
            // 
            // tbAddrField5
            // 
            this.tbAddrField5.Location = new Point(236, 19);
            this.tbAddrField5.MaxLength = 2;
            this.tbAddrField5.Name = "tbAddrField5";
            this.tbAddrField5.Size = new Size(40, 20);
            this.tbAddrField5.TabIndex = 5;
            this.tbAddrField5.TextChanged += new EventHandler(this.tbAddrField5_TextChanged);
            // 
            // tbAddrField4
            // 
            this.tbAddrField4.Location = new Point(190, 19);
            this.tbAddrField4.MaxLength = 2;
            this.tbAddrField4.Name = "tbAddrField4";
            this.tbAddrField4.Size = new Size(40, 20);
            this.tbAddrField4.TabIndex = 4;
            this.tbAddrField4.TextChanged += new EventHandler(this.tbAddrField4_TextChanged);
            // 
            // tbAddrField3
            // 
            this.tbAddrField3.Location = new Point(144, 19);
            this.tbAddrField3.MaxLength = 2;
            this.tbAddrField3.Name = "tbAddrField3";
            this.tbAddrField3.Size = new Size(40, 20);
            this.tbAddrField3.TabIndex = 3;
            this.tbAddrField3.TextChanged += new EventHandler(this.tbAddrField3_TextChanged);
            // 
            // tbAddrField2
            // 
            this.tbAddrField2.Location = new Point(98, 19);
            this.tbAddrField2.MaxLength = 2;
            this.tbAddrField2.Name = "tbAddrField2";
            this.tbAddrField2.Size = new Size(40, 20);
            this.tbAddrField2.TabIndex = 2;
            this.tbAddrField2.TextChanged += new EventHandler(this.tbAddrField2_TextChanged);
            // 
            // tbAddrField1
            // 
            this.tbAddrField1.Location = new Point(52, 19);
            this.tbAddrField1.MaxLength = 2;
            this.tbAddrField1.Name = "tbAddrField1";
            this.tbAddrField1.Size = new Size(40, 20);
            this.tbAddrField1.TabIndex = 1;
            this.tbAddrField1.TextChanged += new EventHandler(this.tbAddrField1_TextChanged);
            // 
            // tbAddrField0
            // 
            this.tbAddrField0.Location = new Point(6, 19);
            this.tbAddrField0.MaxLength = 2;
            this.tbAddrField0.Name = "tbAddrField0";
            this.tbAddrField0.Size = new Size(40, 20);
            this.tbAddrField0.TabIndex = 0;
            this.tbAddrField0.TextChanged += new EventHandler(this.tbAddrField0_TextChanged);
            // 
            // lbAddrHex
            // 
            this.lbAddrHex.AutoSize = true;
            this.lbAddrHex.Location = new Point(400, 34);
            this.lbAddrHex.Name = "lbAddrHex";
            this.lbAddrHex.Size = new Size(32, 13);
            this.lbAddrHex.TabIndex = 7;
            this.lbAddrHex.Text = "(Hex)";
            // 
            // lbRSSIHex
            // 
            this.lbRSSIHex.AutoSize = true;
            this.lbRSSIHex.Location = new Point(216, 80);
            this.lbRSSIHex.Name = "lbRSSIHex";
            this.lbRSSIHex.Size = new Size(32, 13);
            this.lbRSSIHex.TabIndex = 8;
            this.lbRSSIHex.Text = "(Hex)";
            // 
            // lb0xAddr
            // 
            this.lb0xAddr.AutoSize = true;
            this.lb0xAddr.Location = new Point(93, 34);
            this.lb0xAddr.Name = "lb0xAddr";
            this.lb0xAddr.Size = new Size(18, 13);
            this.lb0xAddr.TabIndex = 9;
            this.lb0xAddr.Text = "0x";
            // 
            // lb0xRSSI
            // 
            this.lb0xRSSI.AutoSize = true;
            this.lb0xRSSI.Location = new Point(93, 81);
            this.lb0xRSSI.Name = "lb0xRSSI";
            this.lb0xRSSI.Size = new Size(18, 13);
            this.lb0xRSSI.TabIndex = 10;
            this.lb0xRSSI.Text = "0x";
            // 
            // MBusGetRSSI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(443, 106);
            this.Controls.Add(this.lb0xRSSI);
            this.Controls.Add(this.lb0xAddr);
            this.Controls.Add(this.lbRSSIHex);
            this.Controls.Add(this.lbAddrHex);
            this.Controls.Add(this.gbAddr);
            this.Controls.Add(this.bGetRSSI);
            this.Controls.Add(this.tbRSSI);
            this.Controls.Add(this.lbRSSI);
            this.Controls.Add(this.lbDestAddr);
            this.Name = "MBusGetRSSI";
            this.Text = "Get RSSI";
            this.Load += new EventHandler(this.MBusGetRSSI_Load);
            this.gbAddr.ResumeLayout(false);
            this.gbAddr.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
