using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZigBeeCommissioning
{
    /// <summary>
    /// Dialog to abort the network discovery.
    /// </summary>
    public class AbortForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bAbort;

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

        #region Windows Forms Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.bAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bAbort
            // 
            this.bAbort.Location = new System.Drawing.Point(59, 31);
            this.bAbort.Name = "bAbort";
            this.bAbort.Size = new System.Drawing.Size(75, 23);
            this.bAbort.TabIndex = 0;
            this.bAbort.Text = "OK";
            this.bAbort.UseVisualStyleBackColor = true;
            this.bAbort.Click += new System.EventHandler(this.bAbort_Click);
            // 
            // AbortForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(193, 82);
            this.Controls.Add(this.bAbort);
            this.Name = "AbortForm";
            this.Text = "Abort Discovery";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AbortForm()
        {
            // Any failure below is swallowed. The dialog still opens, but without the later
            // settings.
            try
            {
                //
                // The InitializeComponent() call is required for Windows Forms designer support.
                //
                InitializeComponent();
                this.Icon = ZentaNex.Properties.Resources.JalvemexIco;
                // This targets the form that is active while the dialog is being built, not this
                // dialog. With no active form it throws, and CenterToScreen is skipped.
                Form.ActiveForm.KeyPreview = true;
                this.CenterToScreen();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// The click only sets static members of NetDiscWin. It does not close this dialog.
        /// </summary>
        private void bAbort_Click(object sender, EventArgs e)
        {

            // Signal the network discovery thread to exit
            NetDiscWin.event2_signal();

            // Signal the network discovery thread the process was aborted
            NetDiscWin.is_aborted = true;

        }

    }
}
