/*
 * A Windows Forms dialog shows the client id and the new parent id from two command strings, and
 * on Send it joins both commands into one and raises it through messageSelected. In incoming
 * commands the text "COORD" is replaced with two characters of code 255, so each id always fills
 * two fixed positions. On Send those pairs are turned back into "COORD". Send starts disabled
 * until enable_disable_button turns it on, and closing the form raises windowClosed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.EventArguments;
using ZentaNex.Properties;

namespace MeshCommissioning
{
    public class MoveMLWin : Form
    {

        public EventHandler messageSelected;
        public EventHandler windowClosed;

        char[] command_ClientId;
        char[] command_NEWParentId;

        private IContainer components;
        private Label label16;
        private TextBox tbClientId;
        private Button bOK;
        private Button bClose;
        private Label label1;
        private TextBox tbNEWParentId;


        public MoveMLWin(string cmd)
        {
            if (cmd.Contains("COORD"))
            {
                // After this replacement the string must have at least seven characters, or
                // reading index 6 below throws; for example, with "COORD" at index 5 both index 5
                // and index 6 become char 255.
                cmd = cmd.Replace("COORD", Convert.ToChar(255).ToString() + Convert.ToChar(255).ToString());
            }

                command_ClientId = cmd.ToCharArray();
            
            InitializeComponent();

            bOK.Enabled = false;

            this.Icon = Resources.JalvemexIco;

            this.CenterToScreen();

            // Convert.ToByte throws OverflowException for any character above 255.
            if ((Convert.ToByte(command_ClientId[5]) == 255) &&
                (Convert.ToByte(command_ClientId[6]) == 255))
            {
                tbClientId.Text = "COORD";
            }
            else
            {
                tbClientId.Text = command_ClientId[5] + "" + command_ClientId[6];
            }



        }


        private void MoveMLWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Listeners get a null sender and null arguments.
            if (windowClosed != null)
                windowClosed(null, null);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bOK_Click(object sender, EventArgs e)
        {

            // The client part comes first and the parent part is appended unchanged; every 255
            // pair in either part is turned back into "COORD".
            string command = new string(command_ClientId) + new string(command_NEWParentId);

            if (command.Contains("" + Convert.ToChar(255) + Convert.ToChar(255)))
            {
                command = command.Replace("" + Convert.ToChar(255) + Convert.ToChar(255), "COORD");
            }

            messageCommandSelected evt = new messageCommandSelected(command);
            if (messageSelected != null)
                messageSelected(this, evt);
        }

        public void loadCommand_ClientId(string cmd)
        {

            if (cmd.Contains("COORD"))
            {
                cmd = cmd.Replace("COORD", Convert.ToChar(255).ToString() + Convert.ToChar(255).ToString());
            }

            command_ClientId = cmd.ToCharArray();

            if ((Convert.ToByte(command_ClientId[5]) == 255) &&
                (Convert.ToByte(command_ClientId[6]) == 255))
            {
                tbClientId.Text = "COORD";
            }
            else
            {
                tbClientId.Text = command_ClientId[5] + "" + command_ClientId[6];
            }


        }

        public void loadCommand_NEWParentId(string cmd)
        {
            if (cmd.Contains("COORD"))
            {
                cmd = cmd.Replace("COORD", Convert.ToChar(255).ToString() + Convert.ToChar(255).ToString());
            }

                command_NEWParentId = cmd.ToCharArray();

                // The parent command keeps its id at indexes 15 and 16, so it needs at least
                // seventeen characters after the replacement.
                if ((Convert.ToByte(command_NEWParentId[15]) == 255) &&
                    (Convert.ToByte(command_NEWParentId[16]) == 255))
                {
                    tbNEWParentId.Text = "COORD";
                }
                else
                {
                    tbNEWParentId.Text = command_NEWParentId[15] + "" + command_NEWParentId[16];
                }


            
        }

        public void enable_disable_button(bool status)
        {
            // This is the only call that enables Send after construction.
            bOK.Enabled = status;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both id boxes are read-only, so the ids come only from the constructor and the two load
        /// methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.label16 = new Label();
            this.tbClientId = new TextBox();
            this.bOK = new Button();
            this.bClose = new Button();
            this.label1 = new Label();
            this.tbNEWParentId = new TextBox();
            this.SuspendLayout();
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(12, 28);
            this.label16.Name = "label16";
            this.label16.Size = new Size(45, 13);
            this.label16.TabIndex = 54;
            this.label16.Text = "Client Id";
            // 
            // tbClientId
            // 
            this.tbClientId.Location = new Point(15, 44);
            this.tbClientId.MaxLength = 5;
            this.tbClientId.Name = "tbClientId";
            this.tbClientId.ReadOnly = true;
            this.tbClientId.Size = new Size(76, 20);
            this.tbClientId.TabIndex = 53;
            // 
            // bOK
            // 
            this.bOK.Location = new Point(205, 40);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(56, 27);
            this.bOK.TabIndex = 51;
            this.bOK.Text = "Send";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            // 
            // bClose
            // 
            this.bClose.Location = new Point(123, 88);
            this.bClose.Name = "bClose";
            this.bClose.Size = new Size(56, 27);
            this.bClose.TabIndex = 52;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new EventHandler(this.bClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(100, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "NEW Parent Id";
            // 
            // tbNEWParentId
            // 
            this.tbNEWParentId.Location = new Point(103, 44);
            this.tbNEWParentId.MaxLength = 5;
            this.tbNEWParentId.Name = "tbNEWParentId";
            this.tbNEWParentId.ReadOnly = true;
            this.tbNEWParentId.Size = new Size(76, 20);
            this.tbNEWParentId.TabIndex = 55;
            // 
            // MoveMLWin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(287, 128);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbNEWParentId);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.tbClientId);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bClose);
            this.Name = "MoveMLWin";
            this.Text = "MoveML";
            this.FormClosing += new FormClosingEventHandler(this.MoveMLWin_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
