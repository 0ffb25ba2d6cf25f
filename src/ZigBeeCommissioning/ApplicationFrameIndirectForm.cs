/*
 * Collects the fields of an indirect application frame request as hexadecimal text and hands them
 * to whatever handler is assigned to the public ApplFrameIndirectRequest delegate. Every edit of
 * the source endpoint, cluster ID, broadcast radius or AFDU box first strips characters that are
 * not hex digits. It then moves the caret to the end and re-evaluates whether Send may be enabled.
 * Send starts disabled on Load, so a request can only go out after a text change has found the
 * fields acceptable. On click, the raw strings and a decimal Tx options value are packed into an
 * ApplicationFrameIndRequestEvent and passed on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZentaNex.Properties;
using Common.EventArguments;
using ZentaNex;

namespace ZigBeeCommissioning
{
    public partial class ApplicationFrameIndirectForm : Form
    {
        public ApplicationFrameIndirectForm()
        {
            InitializeComponent();
        }

        private void ApplicationFrameIndirectForm_Load(object sender, EventArgs e)
        {
            Icon = Resources.JalvemexIco;
            // Nothing has been typed yet, so the Send rule cannot hold; the TextChanged handlers
            // re-enable the button once the fields qualify.
            bSend.Enabled = false;
        }
        /// <summary>
        /// Removes at most one accented character and one non-hex character per call, showing an
        /// error for each. Assigning Text raises TextChanged again, so the calling handler re-runs
        /// on the shortened text and later bad characters are stripped by those nested calls.
        /// </summary>
        private void TextBoxChanged(TextBox pBox)
        {
            char[] charArray = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            string lChar = "";
            bool lCharFound = false;
            int lCharIndex = 0;

            List<char> LegalChar = new List<char>(charArray);

            // An empty box passes the filter; each caller's Send rule decides whether emptiness is
            // acceptable.
            if (pBox.Text == "")
            {
                return;
            }

            // Only the first letter in this list that is present is handled, and only its first
            // occurrence is removed.
            if (pBox.Text.Contains("à"))
            {
                lChar = "à";
                lCharFound = true;
            }
            else if (pBox.Text.Contains("è"))
            {
                lChar = "è";
                lCharFound = true;
            }
            else if (pBox.Text.Contains("é"))
            {
                lChar = "é";
                lCharFound = true;
            }
            else if (pBox.Text.Contains("ì"))
            {
                lChar = "ì";
                lCharFound = true;
            }
            else if (pBox.Text.Contains("ò"))
            {
                lChar = "ò";
                lCharFound = true;
            }
            else if (pBox.Text.Contains("ù"))
            {
                lChar = "ù";
                lCharFound = true;
            }
            else if (pBox.Text.Contains("ç"))
            {
                lChar = "ç";
                lCharFound = true;
            }
            else
            {
                lCharFound = false;
            }

            if (lCharFound)
            {
                lCharIndex = pBox.Text.IndexOf(lChar);
                pBox.Text = pBox.Text.Remove(lCharIndex, lChar.Length);
                MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            int value;
            char b;
            // The check runs on an uppercased copy, so lowercase a to f pass and stay lowercase in
            // the box. Example: "1g" becomes "1G", 'G' is not legal, its index 1 is found in the
            // uppercased text, and position 1 is removed, leaving "1".
            String str = pBox.Text.ToUpper();
            for (int i = 0; i < str.Length; i++)
            {
                b = str[i];
                if (!LegalChar.Contains(b))
                {
                    value = pBox.Text.ToUpper().IndexOf(b);
                    pBox.Text = pBox.Text.Remove(value, 1);
                    MessageBox.Show("Invalid value", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Stops after one removal because the indices of str no longer match the
                    // edited text.
                    break;
                }
            }
        }

        private void tbSrcEP_TextChanged(object sender, EventArgs e)
        {
            TextBoxChanged((TextBox)sender); // check only alphanum/nothing illegal
            // A removal reassigns Text; selecting a zero-length range at the end places the caret
            // after the last character so typing continues there.
            tbSrcEP.Select(tbSrcEP.Text.Length, 0);

            // Send needs a four-character cluster ID, a non-empty endpoint and radius, and an even
            // AFDU length because each byte takes two hex digits; an empty AFDU has length 0 and
            // counts as even here.
            if (tbClusterID.Text.Length == 4 &&
                tbSrcEP.Text != "" &&
                tbBroadRad.Text != "" &&
                rtbAFDU.Text.Length % 2 == 0)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }

        private void tbClusterID_TextChanged(object sender, EventArgs e)
        {
            // Same filter, caret move and Send rule as the endpoint box, so an edit in any field
            // re-evaluates the button.
            TextBoxChanged((TextBox)sender); // check only alphanum/nothing illegal
            tbClusterID.Select(tbClusterID.Text.Length, 0);

            if (tbClusterID.Text.Length == 4 &&
                tbSrcEP.Text != "" &&
                tbBroadRad.Text != "" &&
                rtbAFDU.Text.Length % 2 == 0)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }

        }

        private void tbBroadRad_TextChanged(object sender, EventArgs e)
        {
            // Same filter, caret move and Send rule as the endpoint box.
            TextBoxChanged((TextBox)sender); // check only alphanum/nothing illegal
            tbBroadRad.Select(tbBroadRad.Text.Length, 0);

            if (tbClusterID.Text.Length == 4 &&
                tbSrcEP.Text != "" &&
                tbBroadRad.Text != "" &&
                rtbAFDU.Text.Length % 2 == 0)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }
        private void rtbAFDU_TextChanged(object sender, EventArgs e)
        {
            RichTextBoxChange((RichTextBox)sender);  // check only alphanum/nothing illegal
            rtbAFDU.Select(rtbAFDU.Text.Length, 0);
            // Shows the AFDU length in characters, not bytes: "0A1B" shows 4.
            tbSize.Text = Convert.ToString(rtbAFDU.Text.Length);

            // Unlike the other three handlers, this one also requires a non-empty AFDU.
            if (tbClusterID.Text.Length == 4 &&
                tbSrcEP.Text != "" &&
                tbBroadRad.Text != "" &&
                rtbAFDU.Text != "" &&
                rtbAFDU.Text.Length % 2 == 0)
            {
                bSend.Enabled = true;
            }
            else
            {
                bSend.Enabled = false;
            }
        }
        /// <summary>
        /// Same filtering as TextBoxChanged, applied to the AFDU box with a different error text;
        /// its nested TextChanged calls reach rtbAFDU_TextChanged, which also refreshes the length
        /// box.
        /// </summary>
        private void RichTextBoxChange(RichTextBox pRichTextBox)
        {
            char[] charArray = { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            string lChar = "";
            bool lCharFound = false;
            int lCharIndex = 0;

            List<char> LegalChar = new List<char>(charArray);

            if (pRichTextBox.Text == "")
            {
                return;
            }

            if (pRichTextBox.Text.Contains("à"))
            {
                lChar = "à";
                lCharFound = true;
            }
            else if (pRichTextBox.Text.Contains("è"))
            {
                lChar = "è";
                lCharFound = true;
            }
            else if (pRichTextBox.Text.Contains("é"))
            {
                lChar = "é";
                lCharFound = true;
            }
            else if (pRichTextBox.Text.Contains("ì"))
            {
                lChar = "ì";
                lCharFound = true;
            }
            else if (pRichTextBox.Text.Contains("ò"))
            {
                lChar = "ò";
                lCharFound = true;
            }
            else if (pRichTextBox.Text.Contains("ù"))
            {
                lChar = "ù";
                lCharFound = true;
            }
            else if (pRichTextBox.Text.Contains("ç"))
            {
                lChar = "ç";
                lCharFound = true;
            }
            else
            {
                lCharFound = false;
            }

            if (lCharFound)
            {
                lCharIndex = pRichTextBox.Text.IndexOf(lChar);
                pRichTextBox.Text = pRichTextBox.Text.Remove(lCharIndex, lChar.Length);
                MessageBox.Show("Wrong AFDU", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            int value;
            char b;
            String str = pRichTextBox.Text.ToUpper();
            for (int i = 0; i < str.Length; i++)
            {
                b = str[i];
                if (!LegalChar.Contains(b))
                {
                    value = pRichTextBox.Text.ToUpper().IndexOf(b);
                    pRichTextBox.Text = pRichTextBox.Text.Remove(value, 1);
                    MessageBox.Show("Wrong AFDU", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
            }
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            // The fields are passed as the hex text the user typed; no conversion happens here.
            string lClusterID = tbClusterID.Text;
            string lSrcEP = tbSrcEP.Text;
            string lBroadRad = tbBroadRad.Text;
            string lTxOptions = GetTxOptions();
            string lRichTxtAFDU = rtbAFDU.Text;

            ApplicationFrameIndRequestEvent lFrameIndirectRequest = new ApplicationFrameIndRequestEvent(lSrcEP, lClusterID, lRichTxtAFDU, lTxOptions, lBroadRad);
            // The argument order is source endpoint, cluster ID, AFDU, Tx options, broadcast
            // radius.
            ApplFrameIndirectRequest.Invoke(this, lFrameIndirectRequest); // pass the frame to be sent to the Main Form

        }

        /// <summary>
        /// Combines the three check boxes into one bit field: encrypt is bit 0, APS ack is bit 1
        /// and fragmentation is bit 2.
        /// </summary>
        private string GetTxOptions()
        {
            String lTxOpt = "";
            byte lByteOpt = 0;

            // Security Enable (Encrypt request)
            if (ckbEncryptReq.Checked) lByteOpt |= 0x01;

            // Enable Ack (Aps Ack option)    
            if (ckbAPSAck.Checked) lByteOpt |= 0x02;

            // Fragment (Frag option)
            if (ckbFrag.Checked) lByteOpt |= 0x04;

            // Formatted in base 10, so the string ranges from "0" to "7". Example: encrypt plus
            // APS ack gives 0x01 | 0x02 = 3 and returns "3".
            lTxOpt = Convert.ToString(lByteOpt, 10);
            return lTxOpt;
        }
    }
}
