/*
 * A Windows Forms window that shows alarm text, colors the Clear Alarm button as an alarm light,
 * and opens a log file whose path is set from outside. Other code replaces the text with
 * string2Renew, sets the color with lightSignal and sets the path with string2InitRenew. Calls
 * from other threads are moved onto the UI thread through Invoke. Clear Alarm resets the text to a
 * header, turns the button green and raises clearTopolChange. Open shows the whole log file's text
 * in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ZentaNex.Properties;

namespace ZentaNex.GUI.Commissioning
{
    /// <summary>
    /// Window that shows the current topology-change alarm text and the path of the alarm log file.
    /// </summary>
    public class SnifferWindowsAlarmMonitor : Form
    {
        /// <summary>
        /// Each delegate matches the signature of the method it re-enters through Invoke,
        /// LogClearing or lightSignal.
        /// </summary>
        private delegate void ClearLog(String text);
        private delegate void LightSignal(bool empty);

        /// <summary>
        /// Subscribers hear about a user clearing the alarm only through this field, after the
        /// window has already been reset.
        /// </summary>
        public EventHandler clearTopolChange;

        private IContainer components = null;
        private RichTextBox richTextBox_ChangesLog;
        private Button bClear;
        private TextBox tbPathLog;
        private Button bOpenLog;
        private OpenFileDialog openLogDialog;
        private Label lbPathLog;

        public SnifferWindowsAlarmMonitor()
        {
            InitializeComponent();
            this.Icon = Resources.JalvemexIco;
        }

        #region Log Writing
        /// <summary>
        /// Replaces the whole window content with the text; it does not append.
        /// </summary>
        public void string2Renew(string text)
        {
            LogClearing(text);
        }

        /// <summary>
        /// The alarm light: the Clear Alarm button turns green when nothing was found (empty),
        /// red otherwise.
        /// </summary>
        public void lightSignal(bool empty)
        {
            if (this.bClear.InvokeRequired)
            {
                try
                {
                    // The call runs this same method again on the UI thread, where InvokeRequired
                    // is false and the color is set. An exception from Invoke is dropped, so the
                    // color stays as it was.
                    this.Invoke(new LightSignal(lightSignal), new object[] { empty });
                }
                catch { }
            }
            else
                bClear.BackColor = empty ? Color.LimeGreen : Color.Red;
        }
        #endregion

        #region Button Click Event Handlers
        private void bClear_Click(object sender, EventArgs e)
        {
            richTextBox_ChangesLog.Clear();
            // The header is written before clearTopolChange is raised, with the button as sender.
            richTextBox_ChangesLog.AppendText("Change Topology - Alarm:\n\r");
            // The click runs on the UI thread, so the button turns LimeGreen at once.
            lightSignal(true);
            clearTopolChange(sender, e);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Log Clean
        /// <summary>
        /// Off the UI thread this re-enters itself through Invoke; an exception from that call is
        /// dropped and the text is not shown.
        /// </summary>
        private void LogClearing(String text)
        {
            if (this.richTextBox_ChangesLog.InvokeRequired)
            {
                ClearLog clearlog = new ClearLog(LogClearing);
                try
                {
                    this.Invoke(clearlog, new object[] { text });
                }
                catch { }
            }
            else
            {
                richTextBox_ChangesLog.Clear();
                richTextBox_ChangesLog.AppendText(text);
                // AppendText leaves the caret at the end, so scrolling to it keeps the end of the
                // new text in view.
                richTextBox_ChangesLog.ScrollToCaret();
            }
        }
        #endregion

        #region Open Log
        /// <summary>
        /// The path box is read-only, so this is the only way the Open button gets a path.
        /// </summary>
        public void string2InitRenew(string pathlog)
        {
            tbPathLog.Text = pathlog;
        }

        private void bOpenLog_Click(object sender, EventArgs e)
        {
            string fullpath = tbPathLog.Text.ToString();

            // The dialog is never shown here; its FileName only carries the path to the reader
            // below.
            openLogDialog.FileName = @fullpath;

            // Any failure, including an empty or missing path, shows the same "not yet available"
            // warning.
            try
            {
                StreamReader reader = new StreamReader(openLogDialog.FileName);

                // The whole file is read into memory and shown as one message, however long it is.
                MessageBox.Show(reader.ReadToEnd(), "Log", MessageBoxButtons.OK, MessageBoxIcon.Information);

                reader.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Log not yet available", "Change Topology Alarms Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Form Layout
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The log box and the path box are both read-only, so their text changes only through the
        /// public methods above.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox_ChangesLog = new RichTextBox();
            this.bClear = new Button();
            this.tbPathLog = new TextBox();
            this.bOpenLog = new Button();
            this.openLogDialog = new OpenFileDialog();
            this.lbPathLog = new Label();
            this.SuspendLayout();
            // 
            // richTextBox_ChangesLog
            // 
            this.richTextBox_ChangesLog.BackColor = SystemColors.MenuText;
            this.richTextBox_ChangesLog.Font = new Font("Cambria", 12F);
            this.richTextBox_ChangesLog.ForeColor = SystemColors.Menu;
            this.richTextBox_ChangesLog.Location = new Point(2, 45);
            this.richTextBox_ChangesLog.Name = "richTextBox_ChangesLog";
            this.richTextBox_ChangesLog.ReadOnly = true;
            this.richTextBox_ChangesLog.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            this.richTextBox_ChangesLog.Size = new Size(641, 608);
            this.richTextBox_ChangesLog.TabIndex = 0;
            this.richTextBox_ChangesLog.Text = "";
            this.richTextBox_ChangesLog.WordWrap = false;
            // 
            // bClear
            // 
            this.bClear.BackColor = SystemColors.ButtonFace;
            this.bClear.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bClear.Location = new Point(290, 659);
            this.bClear.Name = "bClear";
            this.bClear.Size = new Size(77, 45);
            this.bClear.TabIndex = 1;
            this.bClear.Text = "Clear\nAlarm";
            this.bClear.UseVisualStyleBackColor = false;
            this.bClear.Click += new EventHandler(this.bClear_Click);
            // 
            // tbPathLog
            // 
            this.tbPathLog.BackColor = Color.White;
            this.tbPathLog.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbPathLog.Location = new Point(35, 12);
            this.tbPathLog.Name = "tbPathLog";
            this.tbPathLog.ReadOnly = true;
            this.tbPathLog.Size = new Size(559, 20);
            this.tbPathLog.TabIndex = 2;
            // 
            // bOpenLog
            // 
            this.bOpenLog.Location = new Point(600, 10);
            this.bOpenLog.Name = "bOpenLog";
            this.bOpenLog.Size = new Size(43, 23);
            this.bOpenLog.TabIndex = 3;
            this.bOpenLog.Text = "Open";
            this.bOpenLog.UseVisualStyleBackColor = true;
            this.bOpenLog.Click += new EventHandler(this.bOpenLog_Click);
            // 
            // openLogDialog
            // 
            this.openLogDialog.FileName = "openFileDialog1";
            // 
            // lbPathLog
            // 
            this.lbPathLog.AutoSize = true;
            this.lbPathLog.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbPathLog.Location = new Point(5, 15);
            this.lbPathLog.Name = "lbPathLog";
            this.lbPathLog.Size = new Size(25, 13);
            this.lbPathLog.TabIndex = 4;
            this.lbPathLog.Text = "Log";
            // 
            // ChangesTopologyLog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(650, 707);
            this.Controls.Add(this.lbPathLog);
            this.Controls.Add(this.bOpenLog);
            this.Controls.Add(this.tbPathLog);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.richTextBox_ChangesLog);
            this.Name = "ChangesTopologyLog";
            this.Text = "Topology Changes Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
