/*
 * Shows two binding tables, source and destination, that the owning code loads through
 * SetBindingListSource and SetBindingListDestination, each with a DataTable and an address shown
 * upper-cased above the grid. Double-clicking a row header in either grid copies that row's first
 * five cells into the shared text boxes below and enables Unbind. Unbind, Refresh and Clear do no
 * network work themselves: they raise the public handler fields, so the owner must assign each
 * handler before its button can be used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common.EventArguments;

namespace ZigBeeCommissioning
{
    public partial class BindingListForm : Form
    {
        /// <summary>
        /// These are plain public delegate fields, not events, and they are invoked directly.
        /// </summary>
        public EventHandler BindingListFormClosed;
        public EventHandler UnbindingRequest;
        public EventHandler RefreshBindingListSource;
        public EventHandler RefreshBindingListDestination;
        public EventHandler ClearedSource;
        public EventHandler ClearedDestination;
        public BindingListForm()
        {
            InitializeComponent();
        }

        private void BindingListForm_Load(object sender, EventArgs e)
        {
            Icon = global::ZentaNex.Properties.Resources.JalvemexIco;
            // Unbind stays disabled until a row-header double-click has filled the five selection
            // boxes.
            bUnbind.Enabled = false;
            // Refresh is disabled while no table is bound, because it sends the address box, which
            // is empty until a Set call fills it.
            if (dGridViewSource.DataSource == null)
            {
                tbRefreshSource.Enabled = false;
            }

            if (dGridViewDestination.DataSource == null)
            {
                tbRefreshDestination.Enabled = false;
            }
            CenterToScreen();
        }


        /// <summary>
        /// Called by the owner. A null nwk_hex throws at ToUpper before anything is bound. The call
        /// enables Refresh so that a later refresh request carries this address.
        /// </summary>
        public void SetBindingListSource(DataTable datatable, string nwk_hex)
        {
            tbNwkAddrSrc.Text = nwk_hex.ToUpper();
            dGridViewSource.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dGridViewSource.DataSource = datatable;
            // Mono: an automatic column size mode throws whenever the binding adds columns, so the
            // columns are sized once here.
            dGridViewSource.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            dGridViewSource.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tbRefreshSource.Enabled = true;
        }

        public void SetBindingListDestination(DataTable datatable, string nwk_hex)
        {
            tbNwkAddrDst.Text = nwk_hex.ToUpper();           
            DataGridTableStyle dataGridTable = new DataGridTableStyle();
            dGridViewDestination.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dGridViewDestination.DataSource = datatable;
            // Mono: an automatic column size mode throws whenever the binding adds columns, so the
            // columns are sized once here.
            dGridViewDestination.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            dGridViewDestination.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tbRefreshDestination.Enabled = true;
        }

        private void dGridViewSource_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Reads the first selected row, not the row at e.RowIndex. Any exception, such as
                // no selection, fewer than five columns or a cell that is not a string (DBNull
                // included), only shows the message, and the boxes and Unbind keep their previous
                // state.
                DataGridViewRow row = dGridViewSource.SelectedRows[0];
                tbSrcAddr.Text = (string)row.Cells[0].Value;
                tbSrcEP.Text = (string)row.Cells[1].Value;
                tbDstAddr.Text = (string)row.Cells[2].Value;
                tbDstEP.Text = (string)row.Cells[3].Value;
                tbClusterId.Text = (string)row.Cells[4].Value;
                bUnbind.Enabled = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong Row Selected", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Fills the same five boxes as the source grid, so whichever grid was double-clicked last
        /// decides what Unbind sends.
        /// </summary>
        private void dGridViewDestination_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {  
            try
            {
                DataGridViewRow row = dGridViewDestination.SelectedRows[0];
                tbSrcAddr.Text = (string)row.Cells[0].Value;
                tbSrcEP.Text = (string)row.Cells[1].Value;
                tbDstAddr.Text = (string)row.Cells[2].Value;
                tbDstEP.Text = (string)row.Cells[3].Value;
                tbClusterId.Text = (string)row.Cells[4].Value;
                bUnbind.Enabled = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong Row Selected", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        private void bUnbind_Click(object sender, EventArgs e)
        {
            // Only the case where all five boxes are empty counts as no selection. If some boxes
            // are filled and others are empty, the request is still sent.
            if (tbSrcAddr.Text == "" && tbSrcEP.Text == "" && tbDstAddr.Text == "" && tbDstEP.Text == "" && tbClusterId.Text == "")
            {
                MessageBox.Show("No Row Selected", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string srcAddr = tbSrcAddr.Text;
            string dstAddr = tbDstAddr.Text;            
            // The source and destination address texts get the same StringUtilities conversion.
            // The endpoints and cluster id are passed as typed, except for the "NA" case below.
            string srcMacAddr = global::ZentaNex.StringUtilities.ByteArrayToString(global::ZentaNex.StringUtilities.ReverseByteArray(global::ZentaNex.StringUtilities.StringToByteArray(srcAddr)));
            string dstMacAddr = global::ZentaNex.StringUtilities.ByteArrayToString(global::ZentaNex.StringUtilities.ReverseByteArray(global::ZentaNex.StringUtilities.StringToByteArray(dstAddr)));
            string endPoint = tbDstEP.Text;
            endPoint = tbDstEP.Text;
            // A destination endpoint shown as "NA" is sent as "FF".
            if (endPoint == "NA")
            { endPoint = "FF"; }
            UnbindingRequestEvent args = new UnbindingRequestEvent(srcMacAddr, tbSrcEP.Text, tbClusterId.Text, dstMacAddr, endPoint);
            UnbindingRequest(this, args);
        }

        private void tbClearSource_Click(object sender, EventArgs e)
        {
            // clear the datagridview
            DataGridView dataGridView = this.dGridViewSource;
            // Both i and intI step back after each removal, so the index stays on the row that
            // slid into place. Example: with three data rows and the new-row placeholder, i starts
            // at 4. Index 0 is removed three times, leaving i at 1. Row 0 is then the placeholder,
            // which is skipped, and the loop ends.
            for (int i = dataGridView.RowCount, intI = 0; intI < i; intI++)
            {
                DataGridViewRow row = dataGridView.Rows[intI];
                if (!dataGridView.Rows[intI].IsNewRow)
                {
                    dataGridView.Rows.Remove(row);
                    dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    intI--; i--;
                }
            }
            // With the columns gone the grid shows nothing. The next SetBindingListSource call
            // binds a table again.
            dataGridView.Columns.Clear();
            dGridViewSource = dataGridView;
            dGridViewSource.Refresh();
            tbNwkAddrSrc.Text = "";
            tbRefreshSource.Enabled = false;
            // Invoked with null sender and args, so ClearedSource must be assigned and its handler
            // must not rely on either argument.
            this.ClearedSource.Invoke(null, null);
        }

        private void tbClearDestination_Click(object sender, EventArgs e)
        {
            // clear the datagridview
            DataGridView dataGridView = this.dGridViewDestination;
            for (int i = dataGridView.RowCount, intI = 0; intI < i; intI++)
            {
                DataGridViewRow row = dataGridView.Rows[intI];
                if (!dataGridView.Rows[intI].IsNewRow)
                {
                    dataGridView.Rows.Remove(row);
                    dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    intI--; i--;
                }
            }
            dataGridView.Columns.Clear();
            dGridViewDestination = dataGridView;
            dGridViewDestination.Refresh();
            tbNwkAddrDst.Text = "";
            tbRefreshDestination.Enabled = false;
            // Same rule as the source side: ClearedDestination must be assigned and receives null
            // arguments.
            this.ClearedDestination.Invoke(null, null);
        }

        private void tbRefreshSource_Click(object sender, EventArgs e)
        {
            // Sends the address currently shown, which SetBindingListSource upper-cased. The
            // destination refresh does the same with its own box.
            RefreshSourceBindingListEvent args = new RefreshSourceBindingListEvent(tbNwkAddrSrc.Text);
            RefreshBindingListSource(this, args);
        }

        private void tbRefreshDestination_Click(object sender, EventArgs e)
        {
            RefreshDestinationBindingListEvent args = new RefreshDestinationBindingListEvent(tbNwkAddrDst.Text);
            RefreshBindingListDestination(this, args);
        }

        /// <summary>
        /// Returns the selection area to its load-time state: all five boxes empty and Unbind
        /// disabled.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            tbSrcAddr.Text = "";
            tbSrcEP.Text = "";
            tbDstAddr.Text = "";
            tbDstEP.Text = "";
            tbClusterId.Text = "";
            bUnbind.Enabled = false;
        }        
    }
}
