namespace ML_Network_Analyzer
{
    partial class RxPowerTool_ML
    {
        /// <summary>
        /// Variabile di progettazione richiesta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RxPowerTool_ML));
            this.lvBeacon = new System.Windows.Forms.ListView();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbResult = new System.Windows.Forms.TextBox();
            this.bFilter = new System.Windows.Forms.Button();
            this.gbDeep = new System.Windows.Forms.GroupBox();
            this.rbDeep = new System.Windows.Forms.RadioButton();
            this.rbHigh = new System.Windows.Forms.RadioButton();
            this.cbDeep = new System.Windows.Forms.CheckBox();
            this.cbCapac = new System.Windows.Forms.CheckBox();
            this.cbRSSI = new System.Windows.Forms.CheckBox();
            this.bStart = new System.Windows.Forms.Button();
            this.bStop = new System.Windows.Forms.Button();
            this.bClear = new System.Windows.Forms.Button();
            this.gbButtons = new System.Windows.Forms.GroupBox();
            this.gbView = new System.Windows.Forms.GroupBox();
            this.rbBeacon = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.gbFilter.SuspendLayout();
            this.gbDeep.SuspendLayout();
            this.gbButtons.SuspendLayout();
            this.gbView.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvBeacon
            // 
            this.lvBeacon.AllowColumnReorder = true;
            this.lvBeacon.GridLines = true;
            this.lvBeacon.HideSelection = false;
            this.lvBeacon.Location = new System.Drawing.Point(12, 12);
            this.lvBeacon.MultiSelect = false;
            this.lvBeacon.Name = "lvBeacon";
            this.lvBeacon.Size = new System.Drawing.Size(640, 454);
            this.lvBeacon.TabIndex = 1;
            this.lvBeacon.UseCompatibleStateImageBehavior = false;
            this.lvBeacon.View = System.Windows.Forms.View.Details;
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.tbResult);
            this.gbFilter.Controls.Add(this.bFilter);
            this.gbFilter.Controls.Add(this.gbDeep);
            this.gbFilter.Controls.Add(this.cbDeep);
            this.gbFilter.Controls.Add(this.cbCapac);
            this.gbFilter.Controls.Add(this.cbRSSI);
            this.gbFilter.Enabled = false;
            this.gbFilter.Location = new System.Drawing.Point(12, 482);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(302, 88);
            this.gbFilter.TabIndex = 4;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "Filter";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(171, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Result";
            // 
            // tbResult
            // 
            this.tbResult.Location = new System.Drawing.Point(174, 26);
            this.tbResult.Name = "tbResult";
            this.tbResult.ReadOnly = true;
            this.tbResult.Size = new System.Drawing.Size(123, 20);
            this.tbResult.TabIndex = 5;
            // 
            // bFilter
            // 
            this.bFilter.Enabled = false;
            this.bFilter.Location = new System.Drawing.Point(174, 59);
            this.bFilter.Name = "bFilter";
            this.bFilter.Size = new System.Drawing.Size(75, 23);
            this.bFilter.TabIndex = 4;
            this.bFilter.Text = "Apply Filter";
            this.bFilter.UseVisualStyleBackColor = true;
            this.bFilter.Click += new System.EventHandler(this.bFilter_Click);
            // 
            // gbDeep
            // 
            this.gbDeep.Controls.Add(this.rbDeep);
            this.gbDeep.Controls.Add(this.rbHigh);
            this.gbDeep.Enabled = false;
            this.gbDeep.Location = new System.Drawing.Point(87, 10);
            this.gbDeep.Name = "gbDeep";
            this.gbDeep.Size = new System.Drawing.Size(81, 72);
            this.gbDeep.TabIndex = 3;
            this.gbDeep.TabStop = false;
            this.gbDeep.Text = "Deep";
            // 
            // rbDeep
            // 
            this.rbDeep.AutoSize = true;
            this.rbDeep.Checked = true;
            this.rbDeep.Location = new System.Drawing.Point(6, 40);
            this.rbDeep.Name = "rbDeep";
            this.rbDeep.Size = new System.Drawing.Size(51, 17);
            this.rbDeep.TabIndex = 1;
            this.rbDeep.TabStop = true;
            this.rbDeep.Text = "Deep";
            this.rbDeep.UseVisualStyleBackColor = true;
            // 
            // rbHigh
            // 
            this.rbHigh.AutoSize = true;
            this.rbHigh.Location = new System.Drawing.Point(6, 17);
            this.rbHigh.Name = "rbHigh";
            this.rbHigh.Size = new System.Drawing.Size(47, 17);
            this.rbHigh.TabIndex = 0;
            this.rbHigh.TabStop = true;
            this.rbHigh.Text = "High";
            this.rbHigh.UseVisualStyleBackColor = true;
            // 
            // cbDeep
            // 
            this.cbDeep.AutoSize = true;
            this.cbDeep.Location = new System.Drawing.Point(6, 65);
            this.cbDeep.Name = "cbDeep";
            this.cbDeep.Size = new System.Drawing.Size(52, 17);
            this.cbDeep.TabIndex = 2;
            this.cbDeep.Text = "Deep";
            this.cbDeep.UseVisualStyleBackColor = true;
            this.cbDeep.CheckedChanged += new System.EventHandler(this.cbDeep_CheckedChanged);
            // 
            // cbCapac
            // 
            this.cbCapac.AutoSize = true;
            this.cbCapac.Location = new System.Drawing.Point(6, 42);
            this.cbCapac.Name = "cbCapac";
            this.cbCapac.Size = new System.Drawing.Size(75, 17);
            this.cbCapac.TabIndex = 1;
            this.cbCapac.Text = "Capacities";
            this.cbCapac.UseVisualStyleBackColor = true;
            this.cbCapac.CheckedChanged += new System.EventHandler(this.cbCapac_CheckedChanged);
            // 
            // cbRSSI
            // 
            this.cbRSSI.AutoSize = true;
            this.cbRSSI.Location = new System.Drawing.Point(6, 19);
            this.cbRSSI.Name = "cbRSSI";
            this.cbRSSI.Size = new System.Drawing.Size(51, 17);
            this.cbRSSI.TabIndex = 0;
            this.cbRSSI.Text = "RSSI";
            this.cbRSSI.UseVisualStyleBackColor = true;
            this.cbRSSI.CheckedChanged += new System.EventHandler(this.cbRSSI_CheckedChanged);
            // 
            // bStart
            // 
            this.bStart.Location = new System.Drawing.Point(6, 15);
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(102, 28);
            this.bStart.TabIndex = 5;
            this.bStart.Text = "Start";
            this.bStart.UseVisualStyleBackColor = true;
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            this.bStart.MouseHover += new System.EventHandler(this.bStart_MouseHover);
            // 
            // bStop
            // 
            this.bStop.Enabled = false;
            this.bStop.Location = new System.Drawing.Point(6, 53);
            this.bStop.Name = "bStop";
            this.bStop.Size = new System.Drawing.Size(102, 28);
            this.bStop.TabIndex = 6;
            this.bStop.Text = "Stop";
            this.bStop.UseVisualStyleBackColor = true;
            this.bStop.Click += new System.EventHandler(this.bStop_Click);
            this.bStop.MouseHover += new System.EventHandler(this.bStop_MouseHover);
            // 
            // bClear
            // 
            this.bClear.Enabled = false;
            this.bClear.Location = new System.Drawing.Point(114, 53);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(102, 28);
            this.bClear.TabIndex = 8;
            this.bClear.Text = "Clear List";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            this.bClear.MouseHover += new System.EventHandler(this.bClear_MouseHover);
            // 
            // gbButtons
            // 
            this.gbButtons.Controls.Add(this.bClear);
            this.gbButtons.Controls.Add(this.bStop);
            this.gbButtons.Controls.Add(this.bStart);
            this.gbButtons.Location = new System.Drawing.Point(423, 482);
            this.gbButtons.Name = "gbButtons";
            this.gbButtons.Size = new System.Drawing.Size(229, 88);
            this.gbButtons.TabIndex = 10;
            this.gbButtons.TabStop = false;
            // 
            // gbView
            // 
            this.gbView.Controls.Add(this.rbBeacon);
            this.gbView.Controls.Add(this.rbAll);
            this.gbView.Location = new System.Drawing.Point(320, 482);
            this.gbView.Name = "gbView";
            this.gbView.Size = new System.Drawing.Size(86, 88);
            this.gbView.TabIndex = 11;
            this.gbView.TabStop = false;
            this.gbView.Text = "Frame type";
            // 
            // rbBeacon
            // 
            this.rbBeacon.AutoSize = true;
            this.rbBeacon.Location = new System.Drawing.Point(6, 42);
            this.rbBeacon.Name = "rbBeacon";
            this.rbBeacon.Size = new System.Drawing.Size(67, 17);
            this.rbBeacon.TabIndex = 1;
            this.rbBeacon.Text = "Beacons";
            this.rbBeacon.UseVisualStyleBackColor = true;
            this.rbBeacon.CheckedChanged += new System.EventHandler(this.rbBeacon_CheckedChanged);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(6, 14);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(70, 17);
            this.rbAll.TabIndex = 0;
            this.rbAll.Text = "All frames";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // RxPowerTool_ML
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 589);
            this.Controls.Add(this.gbView);
            this.Controls.Add(this.gbButtons);
            this.Controls.Add(this.gbFilter);
            this.Controls.Add(this.lvBeacon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RxPowerTool_ML";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Network Mesh Analyzer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RxPowerTool_ML_FormClosing);
            this.Load += new System.EventHandler(this.RxPowerTool_ML_Load);
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            this.gbDeep.ResumeLayout(false);
            this.gbDeep.PerformLayout();
            this.gbButtons.ResumeLayout(false);
            this.gbView.ResumeLayout(false);
            this.gbView.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ListView lvBeacon;
        private System.Windows.Forms.GroupBox gbFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbResult;
        private System.Windows.Forms.Button bFilter;
        private System.Windows.Forms.GroupBox gbDeep;
        private System.Windows.Forms.RadioButton rbDeep;
        private System.Windows.Forms.RadioButton rbHigh;
        private System.Windows.Forms.CheckBox cbDeep;
        private System.Windows.Forms.CheckBox cbCapac;
        private System.Windows.Forms.CheckBox cbRSSI;
        private System.Windows.Forms.Button bStart;
        private System.Windows.Forms.Button bStop;
        private System.Windows.Forms.Button bClear;
        private System.Windows.Forms.GroupBox gbButtons;
        private System.Windows.Forms.GroupBox gbView;
        private System.Windows.Forms.RadioButton rbBeacon;
        private System.Windows.Forms.RadioButton rbAll;
    }
}
