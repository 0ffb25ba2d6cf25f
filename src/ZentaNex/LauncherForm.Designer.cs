namespace ZentaNex
{
    partial class LauncherForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbTechnology;
        private System.Windows.Forms.ComboBox cbTechnology;
        private System.Windows.Forms.GroupBox gbConnection;
        private System.Windows.Forms.RadioButton rbLocal;
        private System.Windows.Forms.RadioButton rbRemote;
        private System.Windows.Forms.Label lbHost;
        private System.Windows.Forms.TextBox tbHost;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Button bCommissioning;
        private System.Windows.Forms.Button bSniffer;
        private System.Windows.Forms.Button bFlashing;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbTechnology = new System.Windows.Forms.Label();
            this.cbTechnology = new System.Windows.Forms.ComboBox();
            this.gbConnection = new System.Windows.Forms.GroupBox();
            this.rbLocal = new System.Windows.Forms.RadioButton();
            this.rbRemote = new System.Windows.Forms.RadioButton();
            this.lbHost = new System.Windows.Forms.Label();
            this.tbHost = new System.Windows.Forms.TextBox();
            this.lbPort = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.bCommissioning = new System.Windows.Forms.Button();
            this.bSniffer = new System.Windows.Forms.Button();
            this.bFlashing = new System.Windows.Forms.Button();
            this.gbConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTechnology
            // 
            this.lbTechnology.AutoSize = true;
            this.lbTechnology.Location = new System.Drawing.Point(12, 15);
            this.lbTechnology.Name = "lbTechnology";
            this.lbTechnology.Text = "Technology";
            // 
            // cbTechnology
            // 
            this.cbTechnology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTechnology.Items.AddRange(new object[] { "ZigBee", "MeshLite", "WM-Bus", "S-One" });
            this.cbTechnology.Location = new System.Drawing.Point(90, 12);
            this.cbTechnology.Name = "cbTechnology";
            this.cbTechnology.Size = new System.Drawing.Size(200, 21);
            // 
            // gbConnection
            // 
            this.gbConnection.Controls.Add(this.rbLocal);
            this.gbConnection.Controls.Add(this.rbRemote);
            this.gbConnection.Controls.Add(this.lbHost);
            this.gbConnection.Controls.Add(this.tbHost);
            this.gbConnection.Controls.Add(this.lbPort);
            this.gbConnection.Controls.Add(this.tbPort);
            this.gbConnection.Location = new System.Drawing.Point(12, 45);
            this.gbConnection.Name = "gbConnection";
            this.gbConnection.Size = new System.Drawing.Size(338, 100);
            this.gbConnection.Text = "Connection";
            // 
            // rbLocal
            // 
            this.rbLocal.Checked = true;
            this.rbLocal.Location = new System.Drawing.Point(10, 20);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.Size = new System.Drawing.Size(140, 20);
            this.rbLocal.Text = "Local (serial port)";
            // 
            // rbRemote
            // 
            this.rbRemote.Location = new System.Drawing.Point(160, 20);
            this.rbRemote.Name = "rbRemote";
            this.rbRemote.Size = new System.Drawing.Size(120, 20);
            this.rbRemote.Text = "Remote (TCP)";
            this.rbRemote.CheckedChanged += new System.EventHandler(this.rbRemote_CheckedChanged);
            // 
            // lbHost
            // 
            this.lbHost.AutoSize = true;
            this.lbHost.Location = new System.Drawing.Point(10, 50);
            this.lbHost.Name = "lbHost";
            this.lbHost.Text = "Host";
            // 
            // tbHost
            // 
            this.tbHost.Enabled = false;
            this.tbHost.Location = new System.Drawing.Point(50, 47);
            this.tbHost.Name = "tbHost";
            this.tbHost.Size = new System.Drawing.Size(120, 20);
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(180, 50);
            this.lbPort.Name = "lbPort";
            this.lbPort.Text = "Port";
            // 
            // tbPort
            // 
            this.tbPort.Enabled = false;
            this.tbPort.Location = new System.Drawing.Point(210, 47);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(55, 20);
            // 
            // bCommissioning
            // 
            this.bCommissioning.Location = new System.Drawing.Point(12, 155);
            this.bCommissioning.Name = "bCommissioning";
            this.bCommissioning.Size = new System.Drawing.Size(110, 25);
            this.bCommissioning.Text = "Commissioning";
            this.bCommissioning.Click += new System.EventHandler(this.bCommissioning_Click);
            // 
            // bSniffer
            // 
            this.bSniffer.Location = new System.Drawing.Point(126, 155);
            this.bSniffer.Name = "bSniffer";
            this.bSniffer.Size = new System.Drawing.Size(110, 25);
            this.bSniffer.Text = "Sniffer";
            this.bSniffer.Click += new System.EventHandler(this.bSniffer_Click);
            // 
            // bFlashing
            // 
            this.bFlashing.Location = new System.Drawing.Point(240, 155);
            this.bFlashing.Name = "bFlashing";
            this.bFlashing.Size = new System.Drawing.Size(110, 25);
            this.bFlashing.Text = "Flashing";
            this.bFlashing.Click += new System.EventHandler(this.bFlashing_Click);
            // 
            // LauncherForm
            // 
            this.ClientSize = new System.Drawing.Size(362, 192);
            this.Controls.Add(this.lbTechnology);
            this.Controls.Add(this.cbTechnology);
            this.Controls.Add(this.gbConnection);
            this.Controls.Add(this.bCommissioning);
            this.Controls.Add(this.bSniffer);
            this.Controls.Add(this.bFlashing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "LauncherForm";
            this.Text = "ZentaNex";
            this.gbConnection.ResumeLayout(false);
            this.gbConnection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
