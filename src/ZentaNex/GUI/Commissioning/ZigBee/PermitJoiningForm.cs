/*
 * Collects the parameters of a permit-joining request and hands them to a subscriber as strings:
 * the network address shown by SetNwkAddr, a permit duration picked with three radio buttons, and
 * a TC significance flag. The Time box is enabled only while the timed option is checked, and each
 * edit to it passes through TimeTextChanged, which strips non-hex characters and clears values
 * outside 01–FE. Apply builds a PermitJoiningRequestEvent, raises PermitJoiningRequest and closes
 * the form, so a handler must be attached and SetNwkAddr called before the user clicks Apply.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZentaNex.GUI.Commissioning.ZigBee
{
    public partial class PermitJoiningForm : Form
    {
        /// <summary>
        /// Raised by bApply_Click without a null check, so a handler must be attached before the
        /// form is shown.
        /// </summary>
        public EventHandler PermitJoiningRequest;
        /// <summary>
        /// Holds the array passed to SetNwkAddr; the request sends the text box contents, not this
        /// field.
        /// </summary>
        private byte[] _nwkAddr = new byte[2];

        public PermitJoiningForm()
        {
            this.InitializeComponent();
        }

        private void PermitJoiningForm_Load(object sender, EventArgs e)
        {
            this.Icon = ZentaNex.Properties.Resources.JalvemexIco;
            this.CenterToScreen();
        }

        /// <summary>
        /// This public function se the nwkAddr field with the store address
        /// </summary>
        /// <param name="nwkAddr">Nwk Address of the Module</param>
        public void SetNwkAddr(byte[] nwkAddr)
        {
            // Stores the caller's array reference and shows its hex form in upper case, which is
            // the text later sent by Apply.
            this._nwkAddr = nwkAddr;
            string tmp = ZentaNex.StringUtilities.ByteArrayToString(nwkAddr);
            this.tbNwkAddr.Text = tmp.ToUpper();
            this.Refresh();
        }

        #region Window Events
        /// <summary>
        /// When the Apply button is clicked create an Event with the parameters to send 
        /// and invokes the respective update event
        /// </summary>
        private void bApply_Click(object sender, EventArgs e)
        {
            // The address goes out as the displayed hex text, so it stays empty unless SetNwkAddr
            // ran first.
            string nwkAddr = this.tbNwkAddr.Text;
            string permitDur = "";
            string tcSignif = "";

            // The duration is encoded as hex text: "0" disallows joining, "FF" allows it, and the
            // timed option sends the typed value; rbDisAssoc starts checked, so one branch always
            // applies.
            if (this.rbDisAssoc.Checked)
                permitDur = "0";
            else if (this.rbAllAssoc.Checked)
                permitDur = "FF";
            else if (this.rbtmDurAllAssoc.Checked)
            {
                // An empty box is the only case left to catch here, because TimeTextChanged
                // already clears any out-of-range value, e.g. typing "FF" empties the box and
                // Apply then shows this warning.
                if (this.tbTime.Text == "")
                {
                    MessageBox.Show("Invalid Time: range 0x01 - 0xFE", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                permitDur = this.tbTime.Text;
            }

            // Sends "1" only when rbTCAuth is checked, otherwise "0".
            if (this.rbNoTCRelev.Checked)
                tcSignif = "0";
            else
                tcSignif = "1";

            Common.EventArguments.PermitJoiningRequestEvent request = new Common.EventArguments.PermitJoiningRequestEvent(nwkAddr, permitDur, tcSignif);
            this.PermitJoiningRequest(this, request);
            this.Close();
        }

        private void rbtmDurAllAssoc_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, so this keeps the Time
            // controls enabled only while the timed option is selected.
            if (this.rbtmDurAllAssoc.Checked)
            {
                this.lbTime.Enabled = true;
                this.tbTime.Enabled = true;
            }
            else
            {
                this.lbTime.Enabled = false;
                this.tbTime.Enabled = false;
            }
        }

        private void tbTime_TextChanged(object sender, EventArgs e)
        {
            this.TimeTextChanged((TextBox)sender); 
        }
        #endregion

        #region Text Management Methods
        private void TimeTextChanged(TextBox pBox)
        {
            // Allowed characters are upper-case hex digits; the text is upper-cased before the
            // check, so lower-case a–f are accepted.
            char[] arrayChar = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            string specialChar = "";
            bool found = false;
            int positionSpecChar = 0;

            List<char> tmpList = new List<char>(arrayChar);
            if (pBox.Text == "")
                return;

            // Check Special Character
            if (pBox.Text.Contains("à"))
            {
                specialChar = "à";
                found = true;
            }
            else if (pBox.Text.Contains("è"))
            {
                specialChar = "è";
                found = true;
            }
            else if (pBox.Text.Contains("é"))
            {
                specialChar = "é";
                found = true;
            }
            else if (pBox.Text.Contains("ì"))
            {
                specialChar = "ì";
                found = true;
            }
            else if (pBox.Text.Contains("ò"))
            {
                specialChar = "ò";
                found = true;
            }
            else if (pBox.Text.Contains("ù"))
            {
                specialChar = "ù";
                found = true;
            }
            else if (pBox.Text.Contains("ç"))
            {
                specialChar = "ç";
                found = true;
            }

            if (found)
            {
                // Removes only the first occurrence of the first matching accented character;
                // assigning Text raises TextChanged again, which runs this method on the shortened
                // text.
                positionSpecChar = pBox.Text.IndexOf(specialChar);
                pBox.Text = pBox.Text.Remove(positionSpecChar, specialChar.Length);
                MessageBox.Show("Invalid Time", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Check valid characters
            foreach (Char cChar in pBox.Text.ToUpper())
            {
                // At the first invalid character, its first occurrence is removed and the method
                // returns; the Text assignment re-enters this method, so "1G" becomes "1".
                if (tmpList.Contains(cChar))
                    continue;
                else
                {
                    // Get where is the char not valid
                    int position = pBox.Text.ToUpper().IndexOf(cChar);
                    // Remove the char
                    pBox.Text = pBox.Text.Remove(position, 1);
                    MessageBox.Show("Invalid Time", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Check Range
            if (pBox.Text != "")
            {
                // MaxLength 2 keeps the value within 00–FF, so the conversion fits a byte; "00"
                // and "FF" are rejected and cleared, while "0A" (10) is kept.
                if (Convert.ToByte(pBox.Text, 16) < 0x01 || Convert.ToByte(pBox.Text, 16) > 0xFE)
                {
                    MessageBox.Show("Invalid Time: range 1-FE", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    pBox.Text = "";
                }
            }
        }
        #endregion
    }
}
