/*
 * Collects one binding source and one destination, and asks the owner to bind or unbind them. The
 * source comes from a node tree passed to SetSimpleDescriptorSource, and the user picks an output
 * cluster in it by double-clicking. The destination is either an IEEE address plus endpoint or a
 * group address, and the destination boxes are filtered to hex characters by Generic_TextChange.
 * The TextChanged and CheckedChanged handlers share the job of switching the Binding and Unbinding
 * buttons on and off. The click handlers raise BindingUnbindingRequest directly, so a handler must
 * be attached before either button can be used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

using Common.EventArguments;

namespace ZigBeeCommissioning
{
    public partial class BindingSingleForm : Form
    {
        /// <summary>
        /// Destination address mode codes sent in the request: "03" goes with an IEEE address plus
        /// endpoint, "01" with a group address.
        /// </summary>
        private const String DSTADDRIEEE = "03";
        private const String DSTADDRGRP = "01";

        public BindingSingleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with both action buttons off; the designer checks rbIEEEAddr, so the group
        /// address box normally starts disabled.
        /// </summary>
        private void BindingSingleForm_Load(object sender, EventArgs e)
        {
            this.Icon = ZentaNex.Properties.Resources.JalvemexIco;

            bBinding.Enabled = false;
            bUnbinding.Enabled = false;

            if(rbIEEEAddr.Checked == true)
            {
                tbGrpAddr.Enabled = false;
            }
            else if(rbGrpAddr.Checked == true)
            {
                tbGrpAddr.Enabled = true;
            }
            if (treeViewSource.Nodes.Count == 0)
            {
                bClearSource.Enabled = false;
            }

            this.DesktopLocation = new System.Drawing.Point(800, 100);
        }

        public EventHandler BindingSingleFormClosed = null;
        public EventHandler BindingUnbindingRequest = null;

        /// <summary>
        /// Kept alongside tbProfileSource and blanked again by bClearSource_Click.
        /// </summary>
        private String applicationProfileIdentifier_source;
        /// <summary>
        /// Replaces the tree with the single given node and clears the endpoint and cluster boxes,
        /// so the user must double-click an output cluster again before the buttons can come back
        /// on.
        /// </summary>
        public void SetSimpleDescriptorSource(TreeNode node, String nwkaddrsrc, String appProfId_s)
        {
            this.applicationProfileIdentifier_source = appProfId_s;
            treeViewSource.Nodes.Clear();
            treeViewSource.BeginUpdate();
            treeViewSource.Nodes.Add(node);
            treeViewSource.EndUpdate();
            treeViewSource.ExpandAll();
            treeViewSource.Refresh();

            tbNwkAddrSource.Text = nwkaddrsrc.ToUpper();
            tbEPSource.Text = "";
            tbClustSource.Text = "";
            tbProfileSource.Text = appProfId_s;

            bBinding.Enabled = false;
            bUnbinding.Enabled = false;

            bClearSource.Enabled = true;
        }

        /// <summary>
        /// Also blanks the destination boxes; each of their TextChanged handlers then sees empty
        /// text and leaves the buttons disabled.
        /// </summary>
        private void bClearSource_Click(object sender, EventArgs e)
        {
            /* reset GUI elements to set destination parameters */
            treeViewSource.Nodes.Clear();
            tbNwkAddrSource.Text = "";
            tbEPSource.Text = "";
            tbClustSource.Text = "";
            tbProfileSource.Text = "";
            tbEPDestination.Text = "";
            tbClustDestination.Text = "";

            applicationProfileIdentifier_source = "";

            bBinding.Enabled = false;
            bUnbinding.Enabled = false;

            tbDstMACAddr.Text = "";
            tbDstEP.Text = "";
            tbGrpAddr.Text = "";

            bClearSource.Enabled = false;
        }

        /// <summary>
        /// Needs the node to have a parent, a node text of at least 16 characters and a parent text
        /// of at least 10. A node text of "Cluster Output: 0006" loses its first 16 characters and
        /// leaves "0006".
        /// </summary>
        private void treeViewSource_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNode t = treeViewSource.SelectedNode;
            if (t != null)
            {
                if (t.Text.Contains("Cluster Output"))
                {
                    String f_ep = t.Parent.Text;
                    f_ep = f_ep.Remove(0, 10);

                    String f_clustinp = t.Text;
                    f_clustinp = f_clustinp.Remove(0, 16);

                    // Endpoint is set before cluster because setting the cluster fires
                    // tbClustSource_TextChanged, which needs the endpoint box already filled.
                    tbEPSource.Text = f_ep;
                    tbClustSource.Text = f_clustinp;
                }
            }

        }

        /// <summary>
        /// Group mode always sends endpoint "FF". The destination text is parsed to bytes, reversed
        /// and turned back into text, so the address goes out in reversed byte order.
        /// </summary>
        private void bBinding_Click(object sender, EventArgs e)
        {
            /* invoke Binding Command*/
            BindingUnbindingSingleRequestEvent eventargs = null;

            String dstaddr = "";
            String dstaddrleForm = "";
            String dstendpoint = "";
            String dstaddrmode = "";

            if (rbIEEEAddr.Checked == true)
            {
                dstaddrmode = BindingSingleForm.DSTADDRIEEE;
                dstaddr = tbDstMACAddr.Text;
                dstendpoint = tbDstEP.Text;
            }
            else if (rbGrpAddr.Checked == true)
            {
                dstaddrmode = BindingSingleForm.DSTADDRGRP;
                dstaddr = tbGrpAddr.Text;
                dstendpoint = "FF";
            }

            byte[] arr_dstee = ZentaNex.StringUtilities.StringToByteArray(dstaddr);
            byte[] arr_dsteerev = ZentaNex.StringUtilities.ReverseByteArray(arr_dstee);
            dstaddrleForm = ZentaNex.StringUtilities.ByteArrayToString(arr_dsteerev);

            // The final true marks a bind request; bUnbinding_Click sends the same fields with
            // false.
            eventargs = new BindingUnbindingSingleRequestEvent(tbNwkAddrSource.Text, tbEPSource.Text, tbClustSource.Text, dstaddrleForm, dstendpoint, dstaddrmode, true);
            this.BindingUnbindingRequest(this, eventargs);
        }

        /// <summary>
        /// Builds the destination exactly as bBinding_Click does.
        /// </summary>
        private void bUnbinding_Click(object sender, EventArgs e)
        {
            /* invoke Unbinding */
            BindingUnbindingSingleRequestEvent eventargs = null;

            String dstaddr = "";
            String dstaddrleForm = "";
            String dstendpoint = "";
            String dstaddrmode = "";

            if (rbIEEEAddr.Checked == true)
            {
                dstaddrmode = BindingSingleForm.DSTADDRIEEE;
                dstaddr = tbDstMACAddr.Text;
                dstendpoint = tbDstEP.Text;
            }
            else if (rbGrpAddr.Checked == true)
            {
                dstaddrmode = BindingSingleForm.DSTADDRGRP;
                dstaddr = tbGrpAddr.Text;
                dstendpoint = "FF";
            }

            byte[] arr_dstee = ZentaNex.StringUtilities.StringToByteArray(dstaddr);
            byte[] arr_dsteerev = ZentaNex.StringUtilities.ReverseByteArray(arr_dstee);
            dstaddrleForm = ZentaNex.StringUtilities.ByteArrayToString(arr_dsteerev);

            eventargs = new BindingUnbindingSingleRequestEvent(tbNwkAddrSource.Text, tbEPSource.Text, tbClustSource.Text, dstaddrleForm, dstendpoint, dstaddrmode, false);
            this.BindingUnbindingRequest(this, eventargs);
        }

        /*Management to handle the Radio Button used to check Destination Address Mode*/
        private void rbIEEEAddr_CheckedChanged(object sender, EventArgs e)
        {
            // The two radio buttons sit in different group boxes, so WinForms does not uncheck one
            // when the other is checked; each handler clears the other by hand.
            if (rbIEEEAddr.Checked == true)
            {
                /* enable IEEE Addr text Box */
                tbDstMACAddr.Enabled = true;
                tbDstEP.Enabled = true;

                /* switch off Group Addr */
                rbGrpAddr.Checked = false;
                tbGrpAddr.Enabled = false;

                // Clearing the text fires tbGrpAddr_TextChanged, which turns the buttons off
                // because group mode is no longer checked; the check below may turn them back on.
                tbGrpAddr.Text = "";

                if (tbNwkAddrSource.Text != "" && tbEPSource.Text != "" && tbClustSource.Text != "" && tbDstMACAddr.Text != "" && tbDstEP.Text != "")
                {
                    bBinding.Enabled = true;
                    bUnbinding.Enabled = true;
                }

            }
        }

        private void rbGrpAddr_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGrpAddr.Checked == true)
            {
                // Unchecking rbIEEEAddr fires its handler, which does nothing while unchecked.
                rbIEEEAddr.Checked = false;
                /*enable Group Addr */
                tbGrpAddr.Enabled = true;

                tbDstMACAddr.Enabled = false;
                tbDstEP.Enabled = false;

                // Clearing these fires their handlers, which turn the buttons off because IEEE
                // mode is off; the group text check below may turn them back on.
                tbDstMACAddr.Text = "";
                tbDstEP.Text = "";

                if (tbGrpAddr.Text != "")
                {
                    bBinding.Enabled = true;
                    bUnbinding.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs when a double-click fills the cluster. It can only turn the buttons on, once the
        /// destination is complete: 16 MAC characters plus an endpoint, or 4 group characters.
        /// </summary>
        private void tbClustSource_TextChanged(object sender, EventArgs e)
        {
            if (tbNwkAddrSource.Text != "" && tbEPSource.Text != "" && tbClustSource.Text != "")
            {
                if (rbIEEEAddr.Checked == true)
                {
                    if (tbDstMACAddr.Text.Length == 16 && tbDstEP.Text != "")
                    {
                        bBinding.Enabled = true;
                        bUnbinding.Enabled = true;
                    }
                }
                else if (rbGrpAddr.Checked == true)
                {
                    if (tbGrpAddr.Text.Length == 4)
                    {
                        bBinding.Enabled = true;
                        bUnbinding.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Filters the text first, so the length test sees only hex characters. Four characters is
        /// the designer's MaxLength for this box.
        /// </summary>
        private void tbGrpAddr_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            Generic_TextChange(sender, e);

            if (rbGrpAddr.Checked == true && tb.Text.Length == 4 && tbNwkAddrSource.Text != "" && tbEPSource.Text != "" && tbClustSource.Text != "")
            {
                bBinding.Enabled = true;
                bUnbinding.Enabled = true;
            }
            else
            {
                bBinding.Enabled = false;
                bUnbinding.Enabled = false;
            }
        }

        /// <summary>
        /// Returns at once on empty text. If one of the listed accented characters is present, its
        /// first occurrence is removed and a message is shown. The text is then scanned in upper
        /// case, and the first character outside 0-9 and A-F is removed before returning. Each
        /// assignment to tb.Text raises TextChanged again, so the remaining text is checked by a
        /// nested call. Lower-case a-f pass the check and are left in lower case.
        /// </summary>
        private void Generic_TextChange(Object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;

            char[] charSet = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
            String acc = "";
            int index;
            char character;
            bool foundaccentedCharacter = false;
            List<char> chset = new List<char>(charSet);

            if (tb.Text == "")
            {
                return;
            }

            /* need to check also =  input for accented character */
            if (tb.Text.Contains("à") == true)
            {
                acc = "à";
                foundaccentedCharacter = true;
            }
            else if (tb.Text.Contains("è") == true)
            {
                acc = "è";
                foundaccentedCharacter = true;
            }
            else if (tb.Text.Contains("é") == true)
            {
                acc = "é";
                foundaccentedCharacter = true;
            }
            else if (tb.Text.Contains("ì") == true)
            {
                acc = "ì";
                foundaccentedCharacter = true;
            }
            else if (tb.Text.Contains("ò") == true)
            {
                acc = "ò";
                foundaccentedCharacter = true;
            }
            else if (tb.Text.Contains("ù") == true)
            {
                acc = "ù";
                foundaccentedCharacter = true;
            }
            else if (tb.Text.Contains("ç") == true)
            {
                acc = "ç";
                foundaccentedCharacter = true;
            }

            if (foundaccentedCharacter == true)
            {
                index = tb.Text.IndexOf(acc);
                tb.Text = tb.Text.Remove(index, acc.Length);
                MessageBox.Show("Invalid Group Addr", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            foreach (var c in tb.Text.ToUpper())
            {
                character = c;
                if (!chset.Contains(character))
                {
                    // Upper-casing keeps positions, so this index is valid in the original text;
                    // "1G" removes index 1 and leaves "1".
                    index = tb.Text.ToUpper().IndexOf(character);
                    tb.Text = tb.Text.Remove(index, 1);
                    MessageBox.Show("Character Invalid", "Error ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Returns because the loop was walking the text as it stood before the
                    // removal; the nested TextChanged call has already checked what remains.
                    return;
                }
            }
        }

        /// <summary>
        /// Sixteen hex characters make eight bytes. Any failed condition turns both buttons off.
        /// </summary>
        private void tbDstMACAddr_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            Generic_TextChange(sender, e);

            if (rbIEEEAddr.Checked == true && tb.Text.Length == 16 && tbNwkAddrSource.Text != "" && tbEPSource.Text != "" && tbClustSource.Text != "" && tbDstEP.Text != "")
            {
                bBinding.Enabled = true;
                bUnbinding.Enabled = true;
            }
            else
            {
                bBinding.Enabled = false;
                bUnbinding.Enabled = false;
            }
        }

        /// <summary>
        /// Any non-empty endpoint is accepted, up to the designer's MaxLength of 2, but the MAC
        /// address must be exactly 16 characters long.
        /// </summary>
        private void tbDstEP_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            Generic_TextChange(sender, e);

            if (rbIEEEAddr.Checked == true && tb.Text.Length > 0 && tbNwkAddrSource.Text != "" && tbEPSource.Text != "" && tbClustSource.Text != "" && tbDstMACAddr.Text.Length == 16)
            {
                bBinding.Enabled = true;
                bUnbinding.Enabled = true;
            }
            else
            {
                bBinding.Enabled = false;
                bUnbinding.Enabled = false;
            }
        }
    }
}
