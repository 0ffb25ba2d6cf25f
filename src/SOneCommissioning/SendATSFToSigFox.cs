/*
 * Builds an "AT$SF=<frame>,0" command from the hexadecimal frame typed into the rich text box and
 * hands it to subscribers of ATSFSendRequest inside a SendATSXToSigFoxEvent. On each text change,
 * RichTextBoxChange strips a rejected character and shows an error. After that, the Send button is
 * enabled only while the box holds text. The acknowledgement option stays disabled, and the ack
 * value is always "0".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Common.EventArguments;

namespace SOneCommissioning
{
    /// <summary>
    /// Form for sending AT$SF= to device
    /// </summary>
    public partial class SendATSFToSigFox : Form
    {
        #region Control Controls events

        /// <summary>
        /// A plain delegate field, not an event, so any holder of the form can assign or invoke it
        /// directly.
        /// </summary>
        public EventHandler ATSFSendRequest;
        #endregion

        #region Control Controls functions

        public SendATSFToSigFox()
        {
            InitializeComponent();
        }
        private void bATSFSend_Click(object sender, EventArgs e)
        {
            try
            {

                string tmpATSFCommand = GetValueForm();

                Common.EventArguments.SendATSXToSigFoxEvent myEvent;
                myEvent = new SendATSXToSigFoxEvent(tmpATSFCommand);
                // If nothing is attached, this call throws, and the empty catch swallows the
                // exception, so the click does nothing.
                this.ATSFSendRequest(this, myEvent);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Concatenates the box text with a fixed ack of "0": for example, "1A2B" becomes
        /// "AT$SF=1A2B,0". The box's MaxLength is 24.
        /// </summary>
        private string GetValueForm()
        {
            try
            {
                string atsfcommand = "AT$SF=";
                string frame = rctbxATSF.Text;
                string ack = "0";

                atsfcommand = atsfcommand + frame + "," + ack;
                return atsfcommand;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void rctbxATSF_TextChanged(object sender, EventArgs e)
        {
            try
            {
                RichTextBoxChange((RichTextBox)sender);
                // The button starts disabled from the designer and is enabled only once the
                // filtered text is non-empty.
                if (rctbxATSF.Text != string.Empty)
                {
                    bATSFSend.Enabled = true;
                }
                else 
                {
                    bATSFSend.Enabled = false;
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region Control Controls Utilities Function

        /// <summary>
        /// Check pRichTextBox text and remove the characters that are not hexadecimal digits
        /// </summary>
        /// <param name="pRichTextBox">pRichTextBox</param>

        private void RichTextBoxChange(RichTextBox pRichTextBox)
        {
            try
            {
                // Only uppercase hexadecimal digits are listed, but the text is uppercased before
                // the check. Lowercase a to f therefore pass and are kept as typed.
                char[] claCharTab = new char[] 
                     {
			 'A','B','C','D','E','F',
                         '1','2','3','4','5','6','7','8','9','0'
		     };
                string wStrChar = "";
                bool bfind = false;
                int SelectionStart = 0;
                List<char> tabToStr = new List<char>(claCharTab);

                // Empty text needs no filtering; this also covers the state after the last
                // character is deleted.
                if (pRichTextBox.Text == "") return;

                // Only the first accented letter found in this order is handled, and only its
                // first occurrence is removed.
                if (pRichTextBox.Text.Contains('à'))
                {
                    wStrChar = "à";
                    bfind = true;
                }
                else if (pRichTextBox.Text.Contains('è'))
                {
                    wStrChar = "è";
                    bfind = true;
                }
                else if (pRichTextBox.Text.Contains('é'))
                {
                    wStrChar = "é";
                    bfind = true;
                }
                else if (pRichTextBox.Text.Contains('ì'))
                {
                    wStrChar = "ì";
                    bfind = true;
                }
                else if (pRichTextBox.Text.Contains('ò'))
                {
                    wStrChar = "ò";
                    bfind = true;
                }
                else if (pRichTextBox.Text.Contains('ù'))
                {
                    wStrChar = "ù";
                    bfind = true;
                }
                else if (pRichTextBox.Text.Contains('ç'))
                {
                    wStrChar = "ç";
                    bfind = true;
                }
                if (bfind)
                {
                    SelectionStart = pRichTextBox.Text.IndexOf(wStrChar);
                    // Assigning Text raises TextChanged again, so the handler re-enters and
                    // filters the shortened text before this call continues.
                    pRichTextBox.Text = pRichTextBox.Text.Remove(SelectionStart, wStrChar.Length);
                    MessageBox.Show("Wrong Frame", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                char wchChar;
                int iCharIndx;
                string wStr = pRichTextBox.Text.ToUpper();


                for (int i = 0; i < wStr.Length; i++)
                {
                    wchChar = wStr[i];


                    if (tabToStr.Contains(wchChar) != true)
                    {
                        // The index is looked up in the uppercased text, so it also locates a
                        // lowercase offender. Only that first occurrence is removed, and the
                        // method returns; any later bad character is removed when the Text
                        // assignment re-raises TextChanged.
                        iCharIndx = (pRichTextBox.Text.ToUpper().IndexOf(wchChar));
                        pRichTextBox.Text = pRichTextBox.Text.Remove(iCharIndx, 1);
                        MessageBox.Show("Wrong Frame", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
