/*
 * A two-pane form for choosing one binding between two devices, each shown as a tree. The owner
 * fills each pane with SetSimpleDescriptorSource or SetSimpleDescriptorDestination. The user
 * double-clicks an output cluster in the source tree and a matching input cluster in the
 * destination tree. Once both endpoint and cluster fields are filled, Binding and Unbinding raise
 * BindingUnbindingRequest with the chosen addresses. Reverse swaps the two devices. Clear empties
 * a pane and reports it through ClearedSource or ClearedDestination. The private fields hold each
 * side's node, network address and profile, and every handler reads or rewrites them.
 */
namespace ZigBeeCommissioning
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Common.EventArguments;
    using ZentaNex.Properties;

    public partial class BindingForm : Form
    {
        /// <summary>
        /// Raised with null sender and args when a pane is cleared; the Clear handlers call Invoke
        /// directly, so a subscriber must be attached before either Clear button can be clicked.
        /// </summary>
        public EventHandler ClearedSource;
        public EventHandler ClearedDestination;
        /// <summary>
        /// Profile strings kept for each side; Binding and Unbinding compare them as exact,
        /// case-sensitive strings.
        /// </summary>
        private string applicationProfileIdentifier_source;
        private string applicationProfileIdentifier_destination;
        private string nwkAddress_source;
        private string nwkAddress_destination;
        /// <summary>
        /// Passed as the destination address mode in every request this form builds.
        /// </summary>
        private const string DSTADDRIEEE = "03";
        private const string DSTADDRGRP = "01";
        
        public EventHandler BindingFormClosed;
        /// <summary>
        /// Receives a BindingUnbindingRequestEvent whose bool is true for binding and false for
        /// unbinding; it is called without a null check.
        /// </summary>
        public System.EventHandler BindingUnbindingRequest;
        private ToolTip ttHelp;
        /// <summary>
        /// These start as empty nodes, become the nodes passed in by the Set methods, and are set
        /// to null by Clear; Reverse swaps them.
        /// </summary>
        TreeNode treenode_source = new TreeNode();
        TreeNode treenode_destination = new TreeNode();

        public BindingForm()
        {
            InitializeComponent();
        }

        private void BindingForm_Load(object sender, EventArgs e)
        {
            ttHelp = new ToolTip();
            ttHelp.AutoPopDelay = 1000;
            this.Icon = Resources.JalvemexIco;
            
            // Binding, Unbinding and Reverse stay off until tbClustDestination_TextChanged sees
            // all four endpoint and cluster fields filled.
            bBinding.Enabled = false;
            bUnbinding.Enabled = false;
            bReverse.Enabled = false;

            // A descriptor set before the form loaded leaves its tree non-empty, so that pane's
            // Clear button stays enabled.
            if (treeViewSource.Nodes.Count == 0)
                bClearSource.Enabled = false;

            if (treeViewDestination.Nodes.Count == 0)
                bClearDestination.Enabled = false;

            this.DesktopLocation = new Point(800, 100);
        }
        
        
        /// <summary>
        /// Shows one device's descriptor tree in the source pane and records its address and
        /// profile for later requests and for Reverse. The node itself is added to the tree, not a
        /// copy, and old endpoint and cluster picks are cleared.
        /// </summary>
        public void SetSimpleDescriptorSource(TreeNode node, string nwkaddrsrc, string appProfId_s)
        {
            treenode_source = node;
            nwkAddress_source = nwkaddrsrc;
            applicationProfileIdentifier_source = appProfId_s;
            treeViewSource.Nodes.Clear();        
            treeViewSource.BeginUpdate();
            treeViewSource.Nodes.Add(node);
            treeViewSource.EndUpdate();
            treeViewSource.ExpandAll();
            treeViewSource.Refresh();
            // The uppercased address is what later goes into requests, while nwkAddress_source
            // keeps the text as given until Reverse rewrites it from this box.
            tbNwkAddrSource.Text = nwkaddrsrc.ToUpper();
            tbEPSource.Text = "";
            tbClustSource.Text = "";
            tbProfileSource.Text = appProfId_s;
            bClearSource.Enabled = true;
            // A new device invalidates any earlier selection, so the action buttons wait for a
            // fresh pick.
            bBinding.Enabled = false;
            bUnbinding.Enabled = false;
        }


        /// <summary>
        /// Same as the source setter, for the destination pane.
        /// </summary>
        public void SetSimpleDescriptorDestination(TreeNode node, string nwkaddrdest, string appProfId_d)
        {
            treenode_destination = node;
            nwkAddress_destination = nwkaddrdest;
            applicationProfileIdentifier_destination = appProfId_d;
            treeViewDestination.Nodes.Clear();
            treeViewDestination.BeginUpdate();
            treeViewDestination.Nodes.Add(node);
            treeViewDestination.EndUpdate();
            treeViewDestination.ExpandAll();
            treeViewDestination.Refresh();
            tbNwkAddrDestination.Text = nwkaddrdest.ToUpper();
            tbEPDestination.Text = "";
            tbClustDestination.Text = "";
            tbProfileDestination.Text = appProfId_d;
            bClearDestination.Enabled = true;
            bBinding.Enabled = false;
            bUnbinding.Enabled = false;
        }

        private void bClearSource_Click(object sender, EventArgs e)
        {
            this.treeViewSource.Nodes.Clear();
            this.tbNwkAddrSource.Text = "";
            this.tbEPSource.Text = "";
            this.tbClustSource.Text = "";
            this.tbProfileSource.Text = "";
            // The destination pick is cleared too, because it was accepted only for matching the
            // source cluster.
            this.tbEPDestination.Text = "";
            this.tbClustDestination.Text = "";
            this.applicationProfileIdentifier_source = "";
            this.nwkAddress_source = "";
            treenode_source = null;
            this.bBinding.Enabled = false;
            this.bUnbinding.Enabled = false;
            this.bReverse.Enabled = false;
            this.bClearSource.Enabled = false;

            this.ClearedSource.Invoke(null, null);
        }

        private void bClearDestination_Click(object sender, EventArgs e)
        {
            this.treeViewDestination.Nodes.Clear();
            this.tbNwkAddrDestination.Text = "";
            this.tbEPDestination.Text = "";
            this.tbClustDestination.Text = "";
            this.tbProfileDestination.Text = "";
            this.applicationProfileIdentifier_destination = "";
            this.nwkAddress_destination = "";
            treenode_destination = null;
            this.bBinding.Enabled = false;
            this.bUnbinding.Enabled = false;
            this.bReverse.Enabled = false;
            this.bClearDestination.Enabled = false;

            // With the source also empty the owner is told the source was cleared, otherwise only
            // the destination.
            if (treeViewSource.Nodes.Count == 0)
                this.ClearedSource.Invoke(null, null);
            else
                this.ClearedDestination.Invoke(null, null);

        }

        /// <summary>
        /// Only nodes whose text contains "Cluster Output" count. The endpoint is the parent's text
        /// minus its first 10 characters, and the cluster is the node text minus 16, that is
        /// "Cluster Output" (14 characters) plus two more. Remove throws if a text is shorter than
        /// that.
        /// </summary>
        private void treeViewSource_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNode node = treeViewSource.SelectedNode;

            if (node != null && node.Text.Contains("Cluster Output"))
            {
                string tmpEP = node.Parent.Text;
                tmpEP = tmpEP.Remove(0, 10);
                string tmpClust = node.Text;
                tmpClust = tmpClust.Remove(0, 16);
                tbEPSource.Text = tmpEP;
                tbClustSource.Text = tmpClust;

                // A destination pick for a different cluster no longer matches, so it is dropped
                // and the actions disabled.
                if (tmpClust != this.tbClustDestination.Text)
                {
                    tbEPDestination.Text = "";
                    tbClustDestination.Text = "";
                    bBinding.Enabled = false;
                    bUnbinding.Enabled = false;
                }
            }
        }

        private void treeViewDestination_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNode node = treeViewDestination.SelectedNode;

            // Drops 15 characters, the 13 of "Cluster Input" plus two, so both panes store the
            // cluster in the same form and can be compared as strings.
            if (node != null && node.Text.Contains("Cluster Input"))
            {
                string tmpClust = node.Text.Remove(0, 15);

                // Only an input cluster equal to the chosen source cluster is accepted; other
                // double-clicks change nothing.
                if (tmpClust == this.tbClustSource.Text)
                {
                    string tmpEP = node.Parent.Text;
                    tmpEP = tmpEP.Remove(0, 10);
                    tbEPDestination.Text = tmpEP;
                    tbClustDestination.Text = tmpClust;
                }
            }
        }

        private void bBinding_Click(object sender, EventArgs e)
        {
            // Profiles are compared before anything is sent; on a mismatch the user is warned and
            // no request is raised.
            if (this.applicationProfileIdentifier_source != this.applicationProfileIdentifier_destination)
            {
                MessageBox.Show("Devices have different profile", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            BindingUnbindingRequestEvent evnt = null;
            // The request is built from the text boxes, not the fields, so it carries the
            // uppercased addresses and the current endpoint and cluster picks.
            evnt = new BindingUnbindingRequestEvent(tbNwkAddrSource.Text, tbEPSource.Text, tbClustSource.Text,
                                                    tbNwkAddrDestination.Text, tbEPDestination.Text, DSTADDRIEEE, true);

            this.BindingUnbindingRequest(this, evnt);
        }

        private void bUnbinding_Click(object sender, EventArgs e)
        {
            if (this.applicationProfileIdentifier_source != this.applicationProfileIdentifier_destination)
            {
                MessageBox.Show("Devices have different profile", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            BindingUnbindingRequestEvent evnt = null;
            evnt = new BindingUnbindingRequestEvent(tbNwkAddrSource.Text, tbEPSource.Text, tbClustSource.Text,
                                                    tbNwkAddrDestination.Text, tbEPDestination.Text, DSTADDRIEEE, false);

            this.BindingUnbindingRequest(this, evnt);
        }

        /// <summary>
        /// Fires when a destination pick is written or cleared. It only enables buttons; clearing
        /// is handled by the code that empties the fields.
        /// </summary>
        private void tbClustDestination_TextChanged(object sender, EventArgs e)
        {
            if (this.tbEPDestination.Text != "" && this.tbClustDestination.Text != "" && this.tbEPSource.Text != "" && this.tbClustSource.Text != "")
            {
                this.bBinding.Enabled = true;
                this.bUnbinding.Enabled = true;
                this.bReverse.Enabled = true;
            }
        }

        /// <summary>
        /// Swaps source and destination. Both trees are emptied first because a TreeNode can belong
        /// to only one TreeView, and adding it to the other tree while attached would throw. Each
        /// side's cluster nodes are recoloured for their new role, green for the kind the new pane
        /// lets the user pick, then the trees, text boxes and fields are swapped.
        /// </summary>
        private void bReverse_Click(object sender, EventArgs e)
        {
            treeViewSource.Nodes.Clear();
            treeViewDestination.Nodes.Clear();
            
            TreeNode tmpSec;
            // The walk expects at least one endpoint and at least one child under each endpoint;
            // FirstNode is null otherwise and the next line throws.
            TreeNode tmp = treenode_source.FirstNode;
            TreeNode tmp2 = tmp.FirstNode;

            if (tmp2.Text.Contains("Input"))   
                tmp2.ForeColor = Color.Green;
            else
                tmp2.ForeColor = Color.Red;

            // The first child is already handled, so Count - 1 steps through NextNode reach the
            // rest; with three children this loop runs twice.
            for (int j = 0; j < tmp.Nodes.Count - 1; j++)
            {
                tmp2 = tmp2.NextNode;

                if (tmp2.Text.Contains("Input"))
                    tmp2.ForeColor = Color.Green;
                else
                    tmp2.ForeColor = Color.Red;
            }

            // Same walk for the remaining endpoints; with two endpoints this runs once.
            for (int i = 0; i < treenode_source.Nodes.Count - 1; i++)
            {
                tmp = tmp.NextNode;
                tmp2 = tmp.FirstNode;

                if (tmp2.Text.Contains("Input"))
                    tmp2.ForeColor = Color.Green;
                else
                    tmp2.ForeColor = Color.Red;

                for (int j = 0; j < tmp.Nodes.Count - 1; j++)
                {
                    tmp2 = tmp2.NextNode;

                    if (tmp2.Text.Contains("Input"))
                        tmp2.ForeColor = Color.Green;
                    else
                        tmp2.ForeColor = Color.Red;
                }
            }

            treeViewDestination.Nodes.Clear();
            treeViewDestination.BeginUpdate();
            treeViewDestination.Nodes.Add(treenode_source);
            treeViewDestination.EndUpdate();
            treeViewDestination.ExpandAll();
            treeViewDestination.Refresh();
            tbNwkAddrDestination.Text = nwkAddress_source.ToUpper();
            tbEPDestination.Text = "";
            tbClustDestination.Text = "";
            tbProfileDestination.Text = applicationProfileIdentifier_source;
            bClearDestination.Enabled = true;

            // Mirror of the walk above: the old destination becomes the source pane, where outputs
            // are the selectable clusters.
            tmp = treenode_destination.FirstNode;
            tmp2 = tmp.FirstNode;

            if (tmp2.Text.Contains("Output"))
                tmp2.ForeColor = Color.Green;
            else
                tmp2.ForeColor = Color.Red;

            for (int j = 0; j < tmp.Nodes.Count - 1; j++)
            {
                tmp2 = tmp2.NextNode;

                if (tmp2.Text.Contains("Output"))
                    tmp2.ForeColor = Color.Green;
                else
                    tmp2.ForeColor = Color.Red;
            }

            for (int i = 0; i < treenode_destination.Nodes.Count - 1; i++)
            {
                tmp = tmp.NextNode;
                tmp2 = tmp.FirstNode;

                if (tmp2.Text.Contains("Output"))
                    tmp2.ForeColor = Color.Green;
                else
                    tmp2.ForeColor = Color.Red;

                for (int j = 0; j < tmp.Nodes.Count - 1; j++)
                {
                    tmp2 = tmp2.NextNode;

                    if (tmp2.Text.Contains("Output"))
                        tmp2.ForeColor = Color.Green;
                    else
                        tmp2.ForeColor = Color.Red;
                }
            }

            treeViewSource.Nodes.Clear();
            treeViewSource.BeginUpdate();
            treeViewSource.Nodes.Add(treenode_destination);
            treeViewSource.EndUpdate();
            treeViewSource.ExpandAll();
            treeViewSource.Refresh();
            tbNwkAddrSource.Text = nwkAddress_destination.ToUpper();
            tbEPSource.Text = "";
            tbClustSource.Text = "";
            tbProfileSource.Text = applicationProfileIdentifier_destination;
            bClearSource.Enabled = true;

            // Fields are rebuilt from the swapped text boxes, so both addresses are now stored in
            // upper case.
            applicationProfileIdentifier_source = tbProfileSource.Text;
            applicationProfileIdentifier_destination = tbProfileDestination.Text;
            nwkAddress_source = tbNwkAddrSource.Text;
            nwkAddress_destination = tbNwkAddrDestination.Text;
            // The nodes are swapped last, since the loops above use the old assignments.
            tmpSec = treenode_source;
            treenode_source = treenode_destination;
            treenode_destination = tmpSec;          

            // The cleared picks leave nothing to bind; Reverse stays enabled so the swap can be
            // undone.
            bBinding.Enabled = false;
            bUnbinding.Enabled = false;
        }

        private void bReverse_MouseHover(object sender, EventArgs e)
        {
            // Shows the hint for 1000 ms on the hovered button.
            ttHelp.Show("Inverts nodes on the screen", (Button)sender, 1000);
        }
    }
}
