/*
 * Collects the parameters of a leave request and hands them to the owner through events. The owner
 * pushes addresses in with SetNwkAddr and SetMACAddr. Apply turns the two checkboxes into a
 * numeric mask, packs the destination address text, MAC text and mask into a LeaveRequestEvent,
 * raises LeaveRequest, then closes the form. Choosing the children option clears the MAC text and
 * raises DstNwkAddrChildLv so the owner can supply one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZentaNex.Properties;
using Common.EventArguments;

namespace ZentaNex.GUI.Commissioning.ZigBee
{
    public partial class LeaveForm : Form
    {
        private byte[] _macAddr = new byte[8];
       
        private byte[] _nwkAddr = new byte[2];
        /// <summary>
        /// Raised by Apply with a LeaveRequestEvent as its arguments.
        /// </summary>
        public EventHandler LeaveRequest;
        public EventHandler DstNwkAddrChildLv;

        public LeaveForm()
        {
            InitializeComponent();
        }

        private void LeaveForm_Load(object sender, EventArgs e)
        {
            Icon = Resources.JalvemexIco;
            tbMACAddr.Text = "0000000000000000";
        }

        public void SetMACAddr(byte[] macAddr)
        {
            _macAddr = macAddr;
            tbMACAddr.Text = StringUtilities.ByteArrayToString(macAddr);
            Refresh();
        }

        public void SetNwkAddr(byte[] nwkAddr)
        {
            _nwkAddr = nwkAddr;
            string nwkAddrStr = StringUtilities.ByteArrayToString(_nwkAddr);
            tbDstNwkAddr.Text = nwkAddrStr.ToUpper();
            Refresh();
        }

        private void bApply_Click(object sender, EventArgs e)
        {
            string dstNwkAddr = tbDstNwkAddr.Text;
            string macAddr = tbMACAddr.Text;
            string bitMask = "";
            UInt16 iMask = 0;

            if (cbRejoin.Checked)
            {
                iMask |= 1;
            }

            if (cbRemoveChildren.Checked)
            {
                iMask |= 2;
            }
            // Rejoin sets bit 0 and Remove Children sets bit 1, so checking both gives 1 | 2 = 3,
            // sent as the decimal string "3".
            bitMask = Convert.ToString(iMask);

            // The MAC text is empty only after the children option cleared it and no SetMACAddr
            // call has filled it since.
            if (rbDstNwkAddrChildLv.Checked && tbMACAddr.Text == "")
            {
                MessageBox.Show("Wrong MAC Address!" + "\n\n" + "Select it in the topology", "MAC Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            LeaveRequestEvent request = new LeaveRequestEvent(dstNwkAddr, macAddr, bitMask);
            LeaveRequest(this, request);
            Close();
        }

        private void rbDstNwkAddrLv_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDstNwkAddrLv.Checked)
            {
                tbMACAddr.Text = "0000000000000000";
            }
            else
            {
                tbMACAddr.Text = "";
            }
        }

        private void rbDstNwkAddrChildLv_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDstNwkAddrChildLv.Checked)
            {
                // Fires only on becoming checked, with null arguments, prompting the owner to call
                // SetMACAddr.
                DstNwkAddrChildLv(this, null);
            }
        }

    }
}
