/*
 * Collects a message type, a one-byte hex sequence number and a hex payload in a dialog, checks
 * them as they are typed and, on Send, packs them into a byte frame handed to whoever subscribes
 * to PayloadSendRequest. Both text handlers strip non-hex characters through RichTextBoxChange or
 * TextBoxChange. They then apply the same rule for enabling Send: a sequence number is required,
 * and except for KEEP the payload must be non-empty with an even number of hex digits. The type
 * combo box resets the payload box and its length limit. bSend_Click calls GetValueForm, which
 * reads the controls and the byte count shown in tbSize to build the frame.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Common.EventArguments;

namespace SOneCommissioning
{
    public class SendPayloadToSigFox : Form
    {
        #region Events
        /// <summary>
        /// A plain delegate field rather than an event, so callers assign or combine handlers
        /// directly. bSend_Click invokes it with a SendPayloadToSigFoxEvent that wraps the frame
        /// bytes.
        /// </summary>
        public EventHandler PayloadSendRequest;

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label lbType;
        private System.Windows.Forms.Label lbSeqNumb;
        /// <summary>
        /// Holds the sequence number as at most two hex digits; it starts as "FF", and GetValueForm
        /// parses it with base 16.
        /// </summary>
        private System.Windows.Forms.TextBox tbSeqNumb;
        private System.Windows.Forms.RichTextBox rtbPayload;
        private System.Windows.Forms.Label lbPayload;
        /// <summary>
        /// Read-only; shows the payload byte count computed in rtbPayload_TextChanged, and
        /// GetValueForm parses it back as a decimal byte for the LEN field.
        /// </summary>
        private System.Windows.Forms.TextBox tbSize;
        private System.Windows.Forms.Label lbSize;
        private System.Windows.Forms.Button bSend;

        #region Constructor

        public SendPayloadToSigFox()
        {
            InitializeComponent();
        }

        #endregion

        #region Events Handler

        /// <summary>
        /// Setting SelectedIndex to 0 (DATA) raises cbType_SelectedIndexChanged, which clears the
        /// payload and sets its 510-character limit before the user types.
        /// </summary>
        private void SendPayloadToSigFox_Load(object sender, EventArgs e)
        {
            // Disable button
            bSend.Enabled = false;

            // Select item
            cbType.SelectedIndex = 0;
        }

        /// <summary>
        /// Each payload edit is cleaned first, the size is refreshed, and then Send is enabled or
        /// disabled. Any exception, such as a parse failure, is swallowed and leaves the controls
        /// as they are.
        /// </summary>
        private void rtbPayload_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // check text message 
                RichTextBoxChange((RichTextBox)sender);

                // puts the cursorat ehte end
                rtbPayload.Select(rtbPayload.Text.Length, 0);

                // update size length payload
                tbSize.Text = System.Convert.ToString((rtbPayload.Text.Length / 2) + (rtbPayload.Text.Length % 2));

                // Activate button
                if (tbSeqNumb.Text != "")
                {
                    if (cbType.Text == "KEEP")
                    {
                        bSend.Enabled = true;
                    }
                    else if ((rtbPayload.Enabled) && (rtbPayload.Text.Length % 2 == 0) && (rtbPayload.Text != ""))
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


                // BIT allows only one byte, and its value must be 0 or 1. Clearing the text
                // re-raises this handler with empty text, which skips the check.
                if (cbType.Text == "BIT")
                {
                    if (rtbPayload.Text != "")
                    {
                        // Convert.ToByte with base 16 reads the hex text, so with at most two
                        // characters only "0", "1", "00" and "01" pass.
                        Byte Value = System.Convert.ToByte(rtbPayload.Text.ToString(), 16);

                        if ((Value != 0x00) && (Value != 0x01))
                        {
                            MessageBox.Show("Error Payload: please insert 00 or 01!\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            rtbPayload.Text = "";
                            bSend.Enabled = false;
                            return;
                        }
                    }
                }

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Setting Text inside this method raises rtbPayload_TextChanged again, so the handler runs
        /// nested on the shortened text. Each pass removes one bad character, and the passes repeat
        /// until none is left.
        /// </summary>
        private void RichTextBoxChange(RichTextBox pRichTextBox)
        {
            try
            {
                // Element to verify
                char[] caracter = new char[16] { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };

                string originalCar = "";
                bool Found = false;
                int Cursor = 0;

                // transfor in list
                List<char> caracterList = new List<char>(caracter);

                // Empty text is valid and leaves the box untouched.
                if (pRichTextBox.Text == "")
                {
                    return;
                }

                // if contains accent remove them
                if (pRichTextBox.Text.Contains("à"))
                {
                    originalCar = "à";
                    Found = true;
                }
                else if (pRichTextBox.Text.Contains("è"))
                {
                    originalCar = "è";
                    Found = true;
                }
                else if (pRichTextBox.Text.Contains("é"))
                {
                    originalCar = "é";
                    Found = true;
                }
                else if (pRichTextBox.Text.Contains("ì"))
                {
                    originalCar = "ì";
                    Found = true;
                }
                else if (pRichTextBox.Text.Contains("ò"))
                {
                    originalCar = "ò";
                    Found = true;
                }
                else if (pRichTextBox.Text.Contains("ù"))
                {
                    originalCar = "ù";
                    Found = true;
                }
                else if (pRichTextBox.Text.Contains("ç"))
                {
                    originalCar = "ç";
                    Found = true;
                }
                // Only the first occurrence of the first accented letter matched in the chain
                // above is removed here. Any others are caught by the nested TextChanged passes or
                // by the loop below.
                if (Found)
                {
                    Cursor = pRichTextBox.Text.IndexOf(originalCar);
                    pRichTextBox.Text = pRichTextBox.Text.Remove(Cursor, originalCar.Length);
                    MessageBox.Show("Wrong Paylod", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Evaluate string
                char Car;
                int Cursor2;
                // Comparing the upper-cased text lets lower-case a–f pass while the typed case is
                // kept; Convert.ToByte with base 16 accepts both.
                string Stri = pRichTextBox.Text.ToUpper();
                for (int i = 0; i < Stri.Length; i++)
                {
                    Car = Stri[i];
                    if (!caracterList.Contains(Car))
                    {
                        // IndexOf finds the first occurrence of the bad character, which is also
                        // the one at i, since every earlier character is valid.
                        Cursor2 = pRichTextBox.Text.ToUpper().IndexOf(Car);
                        pRichTextBox.Text = pRichTextBox.Text.Remove(Cursor2, 1);
                        MessageBox.Show("Wrong Payload", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// The indices follow the order of the items added in InitializeComponent: 0 DATA, 1 BIT, 2
        /// KEEP. Clearing the payload text raises rtbPayload_TextChanged, which recomputes the size
        /// and the Send state.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbType.SelectedIndex == 0) // data
                {
                    // payload
                    rtbPayload.Enabled = true;
                    rtbPayload.Text = "";
                    // 510 hex digits make 255 bytes, the most that the one-byte LEN field in
                    // GetValueForm can hold.
                    rtbPayload.MaxLength = 510; // 255 byte

                }
                else if (cbType.SelectedIndex == 1) // bit
                {
                    // payload
                    rtbPayload.Enabled = true;
                    rtbPayload.Text = "";
                    rtbPayload.MaxLength = 2; //  byte


                }
                else if (cbType.SelectedIndex == 2) // keep
                {
                    // payload
                    rtbPayload.Enabled = false;
                    rtbPayload.Text = "";
                    rtbPayload.MaxLength = 0; // no need

                    // Activate button
                    if (cbType.Text == "KEEP")
                    {
                        // KEEP is enabled here directly because the payload box is emptied and
                        // disabled, so its TextChanged handler cannot be counted on to do it.
                        if (tbSeqNumb.Text != "")
                        {
                            bSend.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// This applies the same Send rule as rtbPayload_TextChanged, so editing either box gives
        /// the same result.
        /// </summary>
        private void tbSeqNumb_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // check text value
                TextBoxChange((TextBox)sender);

                // puts the cursor at the end after deactivation
                tbSeqNumb.Select(tbSeqNumb.Text.Length, 0);

                // activate bt
                if (tbSeqNumb.Text != "")
                {
                    if (cbType.Text == "KEEP")
                    {
                        bSend.Enabled = true;
                    }
                    else if ((rtbPayload.Enabled) && (rtbPayload.Text.Length % 2 == 0) && (rtbPayload.Text != ""))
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
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// This works like RichTextBoxChange but for a TextBox. Each removal re-raises
        /// tbSeqNumb_TextChanged, so the check repeats until only hex digits remain.
        /// </summary>
        private void TextBoxChange(TextBox pBox)
        {
            try
            {
                // Element to verify
                char[] caracter = new char[16] { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };

                string originalCar = "";
                bool Found = false;
                int Cursor = 0;

                // transfor in list
                List<char> caracterList = new List<char>(caracter);

                if (pBox.Text == "")
                {
                    return;
                }

                // if contains accent remove them
                if (pBox.Text.Contains("à"))
                {
                    originalCar = "à";
                    Found = true;
                }
                else if (pBox.Text.Contains("è"))
                {
                    originalCar = "è";
                    Found = true;
                }
                else if (pBox.Text.Contains("é"))
                {
                    originalCar = "é";
                    Found = true;
                }
                else if (pBox.Text.Contains("ì"))
                {
                    originalCar = "ì";
                    Found = true;
                }
                else if (pBox.Text.Contains("ò"))
                {
                    originalCar = "ò";
                    Found = true;
                }
                else if (pBox.Text.Contains("ù"))
                {
                    originalCar = "ù";
                    Found = true;
                }
                else if (pBox.Text.Contains("ç"))
                {
                    originalCar = "ç";
                    Found = true;
                }
                if (Found)
                {
                    Cursor = pBox.Text.IndexOf(originalCar);
                    pBox.Text = pBox.Text.Remove(Cursor, originalCar.Length);
                    MessageBox.Show("Wrong value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Evaluate string
                char Car;
                int Cursor2;
                string Stri = pBox.Text.ToUpper();
                for (int i = 0; i < Stri.Length; i++)
                {
                    Car = Stri[i];
                    if (!caracterList.Contains(Car))
                    {
                        Cursor2 = pBox.Text.ToUpper().IndexOf(Car);
                        pBox.Text = pBox.Text.Remove(Cursor2, 1);
                        MessageBox.Show("Wrong value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// GetValueForm returns null for an unknown type or on any exception, and that null is
        /// wrapped as it is. If no handler is attached, invoking the field throws, the catch
        /// swallows the error, and nothing is sent.
        /// </summary>
        private void bSend_Click(object sender, EventArgs e)
        {

            try
            {

                // event
                byte[] Information = this.GetValueForm();

                // fire an event payload left
                SendPayloadToSigFoxEvent event200 = new SendPayloadToSigFoxEvent(Information);

                // Invoke Load
                this.PayloadSendRequest(this, event200);
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each pair of hex digits becomes one byte, so "ABCD" gives {0xAB, 0xCD}. If the input has
        /// odd length, contains non-hex characters or is null, the exception is caught and an empty
        /// array is returned; "" also returns an empty array, because the loop never runs.
        /// </summary>
        public static byte[] StringToByteArray(String hex)
        {

            try
            {

                int NumberChars = hex.Length;
                byte[] bytes = new byte[NumberChars / 2];
                for (int i = 0; i < NumberChars; i += 2)
                    bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
                return bytes;
            }
            catch (Exception)
            {
                byte[] Vuoto = new byte[0];
                return Vuoto;
            }
        }

        /// <summary>
        /// Example with DATA, sequence "0A" and payload "1234": LEN is 2, TYPE is 1, and the sum is
        /// 2 + 1 + 10 + 0x12 + 0x34 = 83. On a little-endian machine this gives the frame A5 02 01
        /// 0A 12 34 53 00 5A.
        /// </summary>
        private byte[] GetValueForm()
        {
            try
            {
                // Type
                string Type = cbType.Items[cbType.SelectedIndex].ToString();
                // Sequence Number
                string SequenceNumb = tbSeqNumb.Text;
                // payload
                string Payload = rtbPayload.Text;

                // msg value
                byte MessageType = 0xA5;
                byte MessageLenght = 0x00;
                byte MessaggeTypeNumb;

                // verify the Type 
                switch (Type)
                {
                    case "DATA":
                        MessaggeTypeNumb = 0x01;
                        break;
                    case "KEEP":
                        MessaggeTypeNumb = 0x02;
                        break;
                    case "BIT":
                        MessaggeTypeNumb = 0x03;
                        break;
                    default:
                        // Unreachable for the three items listed, but any other item text makes
                        // the caller receive null.
                        return null;
                }

                // method
                if (Type != "KEEP")
                {
                    MessageLenght = System.Convert.ToByte(tbSize.Text);
                }
                //payload
                byte[] Payld;
                Payld = new byte[MessageLenght];
                // This result replaces the array allocated above. Because Send needs an even digit
                // count, its length equals the byte count in tbSize.
                Payld = StringToByteArray(rtbPayload.Text);

                // seq number
                byte SeqNumber = System.Convert.ToByte(SequenceNumb, 16);

                // length count all
                UInt16 calculateLenght = 0x00;

                // type message
                calculateLenght = (UInt16)(MessageLenght + MessaggeTypeNumb + SeqNumber);

                // add payload
                for (int i = 0; i < MessageLenght; i++)
                {
                    calculateLenght = (UInt16)(calculateLenght + Payld[i]);
                }

                byte[] LenghtTotal = new byte[2];
                // BitConverter.GetBytes uses the machine's byte order, so on little-endian
                // hardware index 0 holds the low byte of the sum.
                LenghtTotal = BitConverter.GetBytes(calculateLenght);

                // TAIL
                byte Obfuscate = 0x5A;

                // Layout: [A5][LEN][TYPE][SEQ][payload × LEN][sum byte 0][sum byte 1][5A]. The
                // fixed fields take 7 bytes, and LEN adds the rest.
                byte[] MessageTotal = new byte[7 + MessageLenght];
                MessageTotal[0] = MessageType;     //A5               
                MessageTotal[1] = MessageLenght;   //LEN
                MessageTotal[2] = MessaggeTypeNumb; // TYPE
                MessageTotal[3] = SeqNumber;       // Seq Num
                for (int i = 0; i < MessageLenght; i++)   // Payload
                {
                    MessageTotal[4 + i] = Payld[i];
                }

                // Length
                MessageTotal[4 + MessageLenght] = LenghtTotal[0];
                MessageTotal[5 + MessageLenght] = LenghtTotal[1];

                // The constant 0x5A closes every frame.
                MessageTotal[6 + MessageLenght] = Obfuscate;       //5A

                return MessageTotal;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each handler is attached after its control's initial Text is set, so the "FF" default
        /// does not trigger validation. The item order of cbType fixes the index checks in
        /// cbType_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendPayloadToSigFox));
            this.cbType = new System.Windows.Forms.ComboBox();
            this.lbType = new System.Windows.Forms.Label();
            this.lbSeqNumb = new System.Windows.Forms.Label();
            this.tbSeqNumb = new System.Windows.Forms.TextBox();
            this.rtbPayload = new System.Windows.Forms.RichTextBox();
            this.lbPayload = new System.Windows.Forms.Label();
            this.tbSize = new System.Windows.Forms.TextBox();
            this.lbSize = new System.Windows.Forms.Label();
            this.bSend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "DATA",
            "BIT",
            "KEEP"});
            this.cbType.Location = new System.Drawing.Point(51, 11);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(121, 21);
            this.cbType.TabIndex = 0;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // lbType
            // 
            this.lbType.AutoSize = true;
            this.lbType.Location = new System.Drawing.Point(14, 14);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(31, 13);
            this.lbType.TabIndex = 1;
            this.lbType.Text = "Type";
            // 
            // lbSeqNumb
            // 
            this.lbSeqNumb.AutoSize = true;
            this.lbSeqNumb.Location = new System.Drawing.Point(188, 14);
            this.lbSeqNumb.Name = "lbSeqNumb";
            this.lbSeqNumb.Size = new System.Drawing.Size(118, 13);
            this.lbSeqNumb.TabIndex = 2;
            this.lbSeqNumb.Text = "Sequnce Number (Hex)";
            // 
            // tbSeqNumb
            // 
            this.tbSeqNumb.Location = new System.Drawing.Point(312, 11);
            this.tbSeqNumb.MaxLength = 2;
            this.tbSeqNumb.Name = "tbSeqNumb";
            this.tbSeqNumb.Size = new System.Drawing.Size(31, 20);
            this.tbSeqNumb.TabIndex = 3;
            this.tbSeqNumb.Text = "FF";
            this.tbSeqNumb.TextChanged += new System.EventHandler(this.tbSeqNumb_TextChanged);
            // 
            // rtbPayload
            // 
            this.rtbPayload.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbPayload.Location = new System.Drawing.Point(10, 66);
            this.rtbPayload.MaxLength = 510;
            this.rtbPayload.Name = "rtbPayload";
            this.rtbPayload.Size = new System.Drawing.Size(415, 168);
            this.rtbPayload.TabIndex = 8;
            this.rtbPayload.Text = "";
            this.rtbPayload.TextChanged += new System.EventHandler(this.rtbPayload_TextChanged);
            // 
            // lbPayload
            // 
            this.lbPayload.AutoSize = true;
            this.lbPayload.Location = new System.Drawing.Point(10, 51);
            this.lbPayload.Name = "lbPayload";
            this.lbPayload.Size = new System.Drawing.Size(73, 13);
            this.lbPayload.TabIndex = 9;
            this.lbPayload.Text = "Payload (Hex)";
            // 
            // tbSize
            // 
            this.tbSize.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tbSize.Location = new System.Drawing.Point(382, 46);
            this.tbSize.MaxLength = 3;
            this.tbSize.Name = "tbSize";
            this.tbSize.ReadOnly = true;
            this.tbSize.Size = new System.Drawing.Size(40, 20);
            this.tbSize.TabIndex = 81;
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSize.Location = new System.Drawing.Point(307, 51);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(73, 13);
            this.lbSize.TabIndex = 82;
            this.lbSize.Text = "Payload len";
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(367, 10);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(58, 23);
            this.bSend.TabIndex = 83;
            this.bSend.Text = "Send";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // SendPayloadToSigFox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(434, 246);
            this.Controls.Add(this.bSend);
            this.Controls.Add(this.tbSize);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.lbPayload);
            this.Controls.Add(this.rtbPayload);
            this.Controls.Add(this.tbSeqNumb);
            this.Controls.Add(this.lbSeqNumb);
            this.Controls.Add(this.lbType);
            this.Controls.Add(this.cbType);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SendPayloadToSigFox";
            this.Text = "Send Payload To SigFox";
            this.Load += new System.EventHandler(this.SendPayloadToSigFox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
