/*
 * Builds an AT$SB command from the Status checkbox, with the acknowledgement field always 0, and
 * raises ATSBSendRequest with that text when Send is clicked.
 */
using System;
using System.Windows.Forms;
using Common.EventArguments;

namespace SOneCommissioning
{
    public partial class SendATSBToSigFox : Form
    {
        public SendATSBToSigFox()
        {
            InitializeComponent();
        }

        private void bATSBSend_Click(object sender, EventArgs e)
        {
            try
            {
                string strResult = GetValueForm();
                SendATSXToSigFoxEvent ATSBEvnt = new SendATSXToSigFoxEvent(strResult);
                // With no handler attached, this call throws and the catch below discards it, so
                // nothing is sent.
                ATSBSendRequest(this, ATSBEvnt);
            }
            catch (Exception ex)
            {
            }
        }

        private string GetValueForm()
        {
            try
            {
                string strEvent = "AT$SB=";
                string strState;
                if (cbATSBStatus.Checked)
                    strState = "1";
                else
                    strState = "0";
                string strAck = "0";

                // A checked Status gives "AT$SB=1,0"; an unchecked one gives "AT$SB=0,0".
                strEvent += strState + "," + strAck;

                return strEvent;
            }
            catch(Exception ex)
            {
                return null;
            }
        }

        public EventHandler ATSBSendRequest;
    }
}
