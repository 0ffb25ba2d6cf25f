/*
 * Shows a wait form that refuses to close until the caller sets EnableClose to true. The
 * FormClosing handler wired in InitializeComponent cancels every close request, including the
 * title-bar button, while the flag is false, so a caller must set EnableClose before calling
 * Close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Common.CommissioningWait
{
    /// <summary>
    /// Wait Form
    /// </summary>
    public partial class PleaseWait : Form
    {
        #region Control Attribute

        private bool _bClose;

        public bool EnableClose
        {
            get { return _bClose; }
            set { _bClose = value; }
        }


        #endregion

        #region Control Controls functions
        /// <summary>
        /// Control Instructor
        /// </summary>
        public PleaseWait()
        {
            InitializeComponent();
            Icon = ZentaNex.Properties.Resources.JalvemexIco;
            // Starts locked, so the form cannot be closed until EnableClose is set.
            _bClose = false;
        }

        /// <summary>
        /// Bloc closing form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PleaseWait_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_bClose)
            {
                e.Cancel = true;
            }
        }
        #endregion
    }
}
