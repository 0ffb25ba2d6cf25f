/*
 * A small window for building one pin-level I/O request aimed at a single recipient; it describes
 * the request as text and hands that text to subscribers instead of sending anything itself. The
 * constructor and loadCommand keep a character array of the incoming command, from which
 * characters 13 and 14 name the recipient. The combo box picks digital read, analog read or
 * digital write, and for writes it shows seven tri-state pin groups. Pressing Send turns the
 * current choices into a message string and raises messageSelected. Closing the form by any route
 * raises windowClosed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MeshCommissioning
{
    /// <summary>
    /// Form whose public EventHandler fields are the only way results leave it, so the owner must
    /// attach handlers to messageSelected and windowClosed to see anything.
    /// </summary>
    public class TelemetryMLWin : Form
    {
        /// <summary>
        /// Raised by bOK_Click with the form as sender and a messageCommandSelected argument that
        /// carries the composed description.
        /// </summary>
        public EventHandler messageSelected;
        /// <summary>
        /// Raised from FormClosing with both arguments null, so handlers cannot tell which form
        /// closed from the arguments alone.
        /// </summary>
        public EventHandler windowClosed;
        /// <summary>
        /// Characters of the most recent command after "COORD" is collapsed; every reader uses only
        /// indices 13 and 14, so it must hold at least 15 characters or those reads throw
        /// IndexOutOfRangeException.
        /// </summary>
        private char[] command;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.ComboBox cbIOAccess;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.RadioButton rb3on;
        private System.Windows.Forms.RadioButton rb3x;
        private System.Windows.Forms.RadioButton rb3off;
        private System.Windows.Forms.GroupBox gbOnOffX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.RadioButton rb5x;
        private System.Windows.Forms.RadioButton rb5off;
        private System.Windows.Forms.RadioButton rb5on;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.RadioButton rb6x;
        private System.Windows.Forms.RadioButton rb6off;
        private System.Windows.Forms.RadioButton rb6on;
        private System.Windows.Forms.GroupBox gb9;
        private System.Windows.Forms.RadioButton rb9x;
        private System.Windows.Forms.RadioButton rb9off;
        private System.Windows.Forms.RadioButton rb9on;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.RadioButton rb7x;
        private System.Windows.Forms.RadioButton rb7off;
        private System.Windows.Forms.RadioButton rb7on;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.RadioButton rb8x;
        private System.Windows.Forms.RadioButton rb8off;
        private System.Windows.Forms.RadioButton rb8on;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.RadioButton rb4x;
        private System.Windows.Forms.RadioButton rb4off;
        private System.Windows.Forms.RadioButton rb4on;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbRcpt;

        /// <summary>
        /// Replaces "COORD" before building the array, so the index checks later only ever need to
        /// look for two characters with code 255. The replacement shortens the string by three
        /// characters, so positions 13 and 14 are counted in the replaced string. Controls exist
        /// only after InitializeComponent, which is why the array is built first and the controls
        /// are touched only after it.
        /// </summary>
        public TelemetryMLWin(string cmd)
        {
            if (cmd.Contains("COORD"))
            {
                cmd = cmd.Replace("COORD", System.Convert.ToChar(255).ToString() + System.Convert.ToChar(255).ToString());
            }

            command = cmd.ToCharArray();

            InitializeComponent();
            this.Icon = ZentaNex.Properties.Resources.JalvemexIco;
            this.CenterToScreen();
            // All pin groups start hidden because the default mode, index 0, is a read that takes
            // no pin states.
            gbOnOffX.Visible = false;
            gb3.Visible = false;
            gb4.Visible = false;
            gb5.Visible = false;
            gb6.Visible = false;
            gb7.Visible = false;
            gb8.Visible = false;
            gb9.Visible = false;
            // Each pin starts on X, which leaves its bit out of both mask and value on a write.
            rb3x.Checked = true;
            rb4x.Checked = true;
            rb5x.Checked = true;
            rb6x.Checked = true;
            rb7x.Checked = true;
            rb8x.Checked = true;
            rb9x.Checked = true;
            // Setting the index also fires cbIOAccess_SelectedIndexChanged, which for "Read Dig."
            // hides the groups again.
            cbIOAccess.SelectedIndex = 0;

            // Convert.ToByte on a char above code 255 throws OverflowException, so recipient
            // characters must fall in that range. Two 255 characters are shown as "COORD", which
            // fits in tbRcpt, whose MaxLength is 5; any other pair is shown as typed, e.g. "A" and
            // "7" give "A7".
            if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
            {
                tbRcpt.Text = "COORD";
            }
            else
            {
                tbRcpt.Text = command[13].ToString() + command[14].ToString();
            }
        }

       

        /// <summary>
        /// Runs for the Close button, the title bar and any other close, so windowClosed is raised
        /// once per close whatever started it.
        /// </summary>
        private void TelemetryMLWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.windowClosed != null)
            {
                        this.windowClosed(null, null);
            }
        }

       

        
        /// <summary>
        /// Close triggers FormClosing, so the owner still gets windowClosed.
        /// </summary>
        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

       

        /// <summary>
        /// Builds the description for the selected mode and raises messageSelected; nothing is sent
        /// from here. The recipient part repeats the "COORD" test of the constructor in every
        /// branch.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            Common.EventArguments.messageCommandSelected eventArgs;
            string cmdMsg;
            byte u8Mask;
            byte u8Value;

            // The case strings must match the combo box items set in InitializeComponent exactly,
            // or the default branch returns without raising any event.
            switch (cbIOAccess.Text)
            {
                case "Read Dig.":
                    if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                    {
                        cmdMsg = "Digital read request to COORD";
                    }
                    else
                    {
                        cmdMsg = "Digital read request to " + command[13] + command[14];
                    }
                    break;
                case "Read An.":
                    if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                    {
                        cmdMsg = "Analog read request to COORD";
                    }
                    else
                    {
                        cmdMsg = "Analog read request to " + command[13] + command[14];
                    }
                    break;
                case "Write Dig.":
                    // Mask bit set means the pin is to be written: On or Off for pin 3 sets 0x01,
                    // pin 4 0x02, and so on to pin 9 at 0x40, so the mask is at most 127. Radio
                    // buttons inside one group box are mutually exclusive, so each pin is exactly
                    // one of On, Off or X.
                    u8Mask = 0;
                    if ((rb3on.Checked == true) || (rb3off.Checked == true))
                    {
                        u8Mask |= 0x01;
                    }

                    if ((rb4on.Checked == true) || (rb4off.Checked == true))
                    {
                        u8Mask |= 0x02;
                    }

                    if ((rb5on.Checked == true) || (rb5off.Checked == true))
                    {
                        u8Mask |= 0x04;
                    }

                    if ((rb6on.Checked == true) || (rb6off.Checked == true))
                    {
                        u8Mask |= 0x08;
                    }

                    if ((rb7on.Checked == true) || (rb7off.Checked == true))
                    {
                        u8Mask |= 0x10;
                    }

                    if ((rb8on.Checked == true) || (rb8off.Checked == true))
                    {
                        u8Mask |= 0x20;
                    }

                    if ((rb9on.Checked == true) || (rb9off.Checked == true))
                    {
                        u8Mask |= 0x40;
                    }

                    // A value bit is set only for On, and On also sets the matching mask bit, so
                    // every value bit is also a mask bit. Off leaves the bit 0 while still masked,
                    // which is how a pin is driven low.
                    u8Value = 0;
                    if (rb3on.Checked == true)
                    {
                        u8Value |= 0x01;
                    }

                    if (rb4on.Checked == true)
                    {
                        u8Value |= 0x02;
                    }

                    if (rb5on.Checked == true)
                    {
                        u8Value |= 0x04;
                    }

                    if (rb6on.Checked == true)
                    {
                        u8Value |= 0x08;
                    }

                    if (rb7on.Checked == true)
                    {
                        u8Value |= 0x10;
                    }

                    if (rb8on.Checked == true)
                    {
                        u8Value |= 0x20;
                    }

                    if (rb9on.Checked == true)
                    {
                        u8Value |= 0x40;
                    }

                    // The nine blocks below cover every pairing of one- to three-digit mask and
                    // value, so exactly one of them assigns cmdMsg. Each pads its number with
                    // zeros to three digits. Example: pin 3 On and pin 5 Off give mask 0x01|0x04 =
                    // 5 and value 1, so "mask = 005, value = 001"; pins 5 and 6 both On give 12
                    // and 12, so "mask = 012, value = 012".
                    cmdMsg = "";

                    // Both numbers are single digits, so both get two leading zeros.
                    if ((System.Convert.ToInt32(u8Mask) < 10) && (System.Convert.ToInt32(u8Value) < 10))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = 00" + u8Mask.ToString() + ", value = 00" + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = 00" + u8Mask.ToString() + ", value = 00" + u8Value.ToString() + ")";
                        }
                    }

                    if ((System.Convert.ToInt32(u8Mask) < 10) && ((System.Convert.ToInt32(u8Value) >= 10) && (System.Convert.ToInt32(u8Value) < 100)))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = 00" + u8Mask.ToString() + ", value = 0" + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = 00" + u8Mask.ToString() + ", value = 0" + u8Value.ToString() + ")";
                        }
                    }

                    if ((System.Convert.ToInt32(u8Mask) < 10) && (System.Convert.ToInt32(u8Value) >= 100))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = 00" + u8Mask.ToString() + ", value = " + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = 00" + u8Mask.ToString() + ", value = " + u8Value.ToString() + ")";
                        }
                    }

                    if (((System.Convert.ToInt32(u8Mask) >= 10) && (System.Convert.ToInt32(u8Mask) < 100)) && (System.Convert.ToInt32(u8Value) < 10))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = 0" + u8Mask.ToString() + ", value = 00" + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = 0" + u8Mask.ToString() + ", value = 00" + u8Value.ToString() + ")";
                        }
                    }

                    if (((System.Convert.ToInt32(u8Mask) >= 10) && (System.Convert.ToInt32(u8Mask) < 100)) && ((System.Convert.ToInt32(u8Value) >= 10) && (System.Convert.ToInt32(u8Value) < 100)))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = 0" + u8Mask.ToString() + ", value = 0" + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = 0" + u8Mask.ToString() + ", value = 0" + u8Value.ToString() + ")";
                        }
                    }

                    if (((System.Convert.ToInt32(u8Mask) >= 10) && (System.Convert.ToInt32(u8Mask) < 100)) && (System.Convert.ToInt32(u8Value) >= 100))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = 0" + u8Mask.ToString() + ", value = " + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = 0" + u8Mask.ToString() + ", value = " + u8Value.ToString() + ")";
                        }
                    }

                    // A mask of 100 or more needs pins 9 and 8 (0x40 + 0x20 = 96) plus at least
                    // one lower bit, so it is printed without padding.
                    if ((System.Convert.ToInt32(u8Mask) >= 100) && (System.Convert.ToInt32(u8Value) < 10))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = " + u8Mask.ToString() + ", value = 00" + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = " + u8Mask.ToString() + ", value = 00" + u8Value.ToString() + ")";
                        }
                    }

                    if ((System.Convert.ToInt32(u8Mask) >= 100) && ((System.Convert.ToInt32(u8Value) >= 10) && (System.Convert.ToInt32(u8Value) < 100)))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = " + u8Mask.ToString() + ", value = 0" + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = " + u8Mask.ToString() + ", value = 0" + u8Value.ToString() + ")";
                        }
                    }

                    // All seven pins On gives 127 for both, printed as "mask = 127, value = 127".
                    if ((System.Convert.ToInt32(u8Mask) >= 100) && (System.Convert.ToInt32(u8Value) >= 100))
                    {
                        if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
                        {
                            cmdMsg = "Digital write request to COORD (mask = " + u8Mask.ToString() + ", value = " + u8Value.ToString() + ")";
                        }
                        else
                        {
                            cmdMsg = "Digital write request to " + command[13] + command[14] + " (mask = " + u8Mask.ToString() + ", value = " + u8Value.ToString() + ")";
                        }
                    }

                    break;
                default:
                    return;
            }

            // Reached only from the three named modes, each of which has assigned cmdMsg.
            eventArgs = new Common.EventArguments.messageCommandSelected(cmdMsg);

            // With no subscriber the composed text is dropped.
            if (this.messageSelected != null)
            {
                this.messageSelected(this, eventArgs);
            }
        }

        

        /// <summary>
        /// Shows the pin groups only for "Read Dig." and "Read An." hidden, "Write Dig." visible,
        /// keeping the grid in step with what bOK_Click reads.
        /// </summary>
        private void cbIOAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbIOAccess.Text)
            {
                case "Read Dig.":
                    gbOnOffX.Visible = false;
                    gb3.Visible = false;
                    gb4.Visible = false;
                    gb5.Visible = false;
                    gb6.Visible = false;
                    gb7.Visible = false;
                    gb8.Visible = false;
                    gb9.Visible = false;
                    break;
                case "Read An.":
                    gbOnOffX.Visible = false;
                    gb3.Visible = false;
                    gb4.Visible = false;
                    gb5.Visible = false;
                    gb6.Visible = false;
                    gb7.Visible = false;
                    gb8.Visible = false;
                    gb9.Visible = false;
                    break;
                // Choosing a write resets every pin to X, so states picked before leaving write
                // mode are not carried over.
                case "Write Dig.":
                    gbOnOffX.Visible = true;
                    gb3.Visible = true;
                    gb4.Visible = true;
                    gb5.Visible = true;
                    gb6.Visible = true;
                    gb7.Visible = true;
                    gb8.Visible = true;
                    gb9.Visible = true;
                    rb3x.Checked = true;
                    rb4x.Checked = true;
                    rb5x.Checked = true;
                    rb6x.Checked = true;
                    rb7x.Checked = true;
                    rb8x.Checked = true;
                    rb9x.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Lets the owner reuse an open window for another command. It follows the same "COORD"
        /// rule and the same 15-character precondition as the constructor. Only the recipient box
        /// is refreshed; the chosen mode and pin states stay as the user left them.
        /// </summary>
        public void loadCommand(string cmd)
        {
            if (cmd.Contains("COORD"))
            {
                cmd = cmd.Replace("COORD", System.Convert.ToChar(255).ToString() + System.Convert.ToChar(255).ToString());
            }

            command = cmd.ToCharArray();

            if ((System.Convert.ToByte(command[13]) == 255) && (System.Convert.ToByte(command[14]) == 255))
            {
                tbRcpt.Text = "COORD";
            }
            else
            {
                tbRcpt.Text = command[13].ToString() + command[14].ToString();
            }
        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and wires the four handlers. The combo box is
        /// DropDownList, so its text can only be one of the three items. The group boxes captioned
        /// 3 to 9 are the pins whose radio buttons set bits 0x01 to 0x40 in bOK_Click. Layout is
        /// suspended while the controls are set up and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.bOK = new System.Windows.Forms.Button();
            this.cbIOAccess = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.bClose = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.rb3x = new System.Windows.Forms.RadioButton();
            this.rb3off = new System.Windows.Forms.RadioButton();
            this.rb3on = new System.Windows.Forms.RadioButton();
            this.gbOnOffX = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.rb5x = new System.Windows.Forms.RadioButton();
            this.rb5off = new System.Windows.Forms.RadioButton();
            this.rb5on = new System.Windows.Forms.RadioButton();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.rb6x = new System.Windows.Forms.RadioButton();
            this.rb6off = new System.Windows.Forms.RadioButton();
            this.rb6on = new System.Windows.Forms.RadioButton();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.rb9x = new System.Windows.Forms.RadioButton();
            this.rb9off = new System.Windows.Forms.RadioButton();
            this.rb9on = new System.Windows.Forms.RadioButton();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.rb7x = new System.Windows.Forms.RadioButton();
            this.rb7off = new System.Windows.Forms.RadioButton();
            this.rb7on = new System.Windows.Forms.RadioButton();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.rb8x = new System.Windows.Forms.RadioButton();
            this.rb8off = new System.Windows.Forms.RadioButton();
            this.rb8on = new System.Windows.Forms.RadioButton();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.rb4x = new System.Windows.Forms.RadioButton();
            this.rb4off = new System.Windows.Forms.RadioButton();
            this.rb4on = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.tbRcpt = new System.Windows.Forms.TextBox();
            this.gb3.SuspendLayout();
            this.gbOnOffX.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb8.SuspendLayout();
            this.gb4.SuspendLayout();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(366, 46);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(62, 24);
            this.bOK.TabIndex = 0;
            this.bOK.Text = "Send";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // cbIOAccess
            // 
            this.cbIOAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIOAccess.FormattingEnabled = true;
            this.cbIOAccess.Items.AddRange(new object[] {
            "Read Dig.",
            "Read An.",
            "Write Dig."});
            this.cbIOAccess.Location = new System.Drawing.Point(81, 43);
            this.cbIOAccess.Name = "cbIOAccess";
            this.cbIOAccess.Size = new System.Drawing.Size(80, 21);
            this.cbIOAccess.TabIndex = 35;
            this.cbIOAccess.SelectedIndexChanged += new System.EventHandler(this.cbIOAccess_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(79, 27);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 13);
            this.label17.TabIndex = 34;
            this.label17.Text = "IO Access";
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(178, 94);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(62, 24);
            this.bClose.TabIndex = 44;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.rb3x);
            this.gb3.Controls.Add(this.rb3off);
            this.gb3.Controls.Add(this.rb3on);
            this.gb3.Location = new System.Drawing.Point(195, 12);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(21, 67);
            this.gb3.TabIndex = 45;
            this.gb3.TabStop = false;
            this.gb3.Text = "3";
            // 
            // rb3x
            // 
            this.rb3x.AutoSize = true;
            this.rb3x.Location = new System.Drawing.Point(4, 49);
            this.rb3x.Name = "rb3x";
            this.rb3x.Size = new System.Drawing.Size(14, 13);
            this.rb3x.TabIndex = 47;
            this.rb3x.TabStop = true;
            this.rb3x.UseVisualStyleBackColor = true;
            // 
            // rb3off
            // 
            this.rb3off.AutoSize = true;
            this.rb3off.Location = new System.Drawing.Point(4, 32);
            this.rb3off.Name = "rb3off";
            this.rb3off.Size = new System.Drawing.Size(14, 13);
            this.rb3off.TabIndex = 47;
            this.rb3off.TabStop = true;
            this.rb3off.UseVisualStyleBackColor = true;
            // 
            // rb3on
            // 
            this.rb3on.AutoSize = true;
            this.rb3on.Location = new System.Drawing.Point(4, 15);
            this.rb3on.Name = "rb3on";
            this.rb3on.Size = new System.Drawing.Size(14, 13);
            this.rb3on.TabIndex = 46;
            this.rb3on.TabStop = true;
            this.rb3on.UseVisualStyleBackColor = true;
            // 
            // gbOnOffX
            // 
            this.gbOnOffX.Controls.Add(this.label3);
            this.gbOnOffX.Controls.Add(this.label2);
            this.gbOnOffX.Controls.Add(this.label1);
            this.gbOnOffX.Location = new System.Drawing.Point(167, 12);
            this.gbOnOffX.Name = "gbOnOffX";
            this.gbOnOffX.Size = new System.Drawing.Size(25, 67);
            this.gbOnOffX.TabIndex = 46;
            this.gbOnOffX.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "X";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Off";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "On";
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.rb5x);
            this.gb5.Controls.Add(this.rb5off);
            this.gb5.Controls.Add(this.rb5on);
            this.gb5.Location = new System.Drawing.Point(243, 12);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(21, 67);
            this.gb5.TabIndex = 47;
            this.gb5.TabStop = false;
            this.gb5.Text = "5";
            // 
            // rb5x
            // 
            this.rb5x.AutoSize = true;
            this.rb5x.Location = new System.Drawing.Point(4, 49);
            this.rb5x.Name = "rb5x";
            this.rb5x.Size = new System.Drawing.Size(14, 13);
            this.rb5x.TabIndex = 47;
            this.rb5x.TabStop = true;
            this.rb5x.UseVisualStyleBackColor = true;
            // 
            // rb5off
            // 
            this.rb5off.AutoSize = true;
            this.rb5off.Location = new System.Drawing.Point(4, 32);
            this.rb5off.Name = "rb5off";
            this.rb5off.Size = new System.Drawing.Size(14, 13);
            this.rb5off.TabIndex = 47;
            this.rb5off.TabStop = true;
            this.rb5off.UseVisualStyleBackColor = true;
            // 
            // rb5on
            // 
            this.rb5on.AutoSize = true;
            this.rb5on.Location = new System.Drawing.Point(4, 15);
            this.rb5on.Name = "rb5on";
            this.rb5on.Size = new System.Drawing.Size(14, 13);
            this.rb5on.TabIndex = 46;
            this.rb5on.TabStop = true;
            this.rb5on.UseVisualStyleBackColor = true;
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.rb6x);
            this.gb6.Controls.Add(this.rb6off);
            this.gb6.Controls.Add(this.rb6on);
            this.gb6.Location = new System.Drawing.Point(267, 12);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(21, 67);
            this.gb6.TabIndex = 48;
            this.gb6.TabStop = false;
            this.gb6.Text = "6";
            // 
            // rb6x
            // 
            this.rb6x.AutoSize = true;
            this.rb6x.Location = new System.Drawing.Point(4, 49);
            this.rb6x.Name = "rb6x";
            this.rb6x.Size = new System.Drawing.Size(14, 13);
            this.rb6x.TabIndex = 47;
            this.rb6x.TabStop = true;
            this.rb6x.UseVisualStyleBackColor = true;
            // 
            // rb6off
            // 
            this.rb6off.AutoSize = true;
            this.rb6off.Location = new System.Drawing.Point(4, 32);
            this.rb6off.Name = "rb6off";
            this.rb6off.Size = new System.Drawing.Size(14, 13);
            this.rb6off.TabIndex = 47;
            this.rb6off.TabStop = true;
            this.rb6off.UseVisualStyleBackColor = true;
            // 
            // rb6on
            // 
            this.rb6on.AutoSize = true;
            this.rb6on.Location = new System.Drawing.Point(4, 15);
            this.rb6on.Name = "rb6on";
            this.rb6on.Size = new System.Drawing.Size(14, 13);
            this.rb6on.TabIndex = 46;
            this.rb6on.TabStop = true;
            this.rb6on.UseVisualStyleBackColor = true;
            // 
            // gb9
            // 
            this.gb9.Controls.Add(this.rb9x);
            this.gb9.Controls.Add(this.rb9off);
            this.gb9.Controls.Add(this.rb9on);
            this.gb9.Location = new System.Drawing.Point(339, 12);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(21, 67);
            this.gb9.TabIndex = 48;
            this.gb9.TabStop = false;
            this.gb9.Text = "9";
            // 
            // rb9x
            // 
            this.rb9x.AutoSize = true;
            this.rb9x.Location = new System.Drawing.Point(4, 49);
            this.rb9x.Name = "rb9x";
            this.rb9x.Size = new System.Drawing.Size(14, 13);
            this.rb9x.TabIndex = 47;
            this.rb9x.TabStop = true;
            this.rb9x.UseVisualStyleBackColor = true;
            // 
            // rb9off
            // 
            this.rb9off.AutoSize = true;
            this.rb9off.Location = new System.Drawing.Point(4, 32);
            this.rb9off.Name = "rb9off";
            this.rb9off.Size = new System.Drawing.Size(14, 13);
            this.rb9off.TabIndex = 47;
            this.rb9off.TabStop = true;
            this.rb9off.UseVisualStyleBackColor = true;
            // 
            // rb9on
            // 
            this.rb9on.AutoSize = true;
            this.rb9on.Location = new System.Drawing.Point(4, 15);
            this.rb9on.Name = "rb9on";
            this.rb9on.Size = new System.Drawing.Size(14, 13);
            this.rb9on.TabIndex = 46;
            this.rb9on.TabStop = true;
            this.rb9on.UseVisualStyleBackColor = true;
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.rb7x);
            this.gb7.Controls.Add(this.rb7off);
            this.gb7.Controls.Add(this.rb7on);
            this.gb7.Location = new System.Drawing.Point(291, 12);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(21, 67);
            this.gb7.TabIndex = 48;
            this.gb7.TabStop = false;
            this.gb7.Text = "7";
            // 
            // rb7x
            // 
            this.rb7x.AutoSize = true;
            this.rb7x.Location = new System.Drawing.Point(4, 49);
            this.rb7x.Name = "rb7x";
            this.rb7x.Size = new System.Drawing.Size(14, 13);
            this.rb7x.TabIndex = 47;
            this.rb7x.TabStop = true;
            this.rb7x.UseVisualStyleBackColor = true;
            // 
            // rb7off
            // 
            this.rb7off.AutoSize = true;
            this.rb7off.Location = new System.Drawing.Point(4, 32);
            this.rb7off.Name = "rb7off";
            this.rb7off.Size = new System.Drawing.Size(14, 13);
            this.rb7off.TabIndex = 47;
            this.rb7off.TabStop = true;
            this.rb7off.UseVisualStyleBackColor = true;
            // 
            // rb7on
            // 
            this.rb7on.AutoSize = true;
            this.rb7on.Location = new System.Drawing.Point(4, 15);
            this.rb7on.Name = "rb7on";
            this.rb7on.Size = new System.Drawing.Size(14, 13);
            this.rb7on.TabIndex = 46;
            this.rb7on.TabStop = true;
            this.rb7on.UseVisualStyleBackColor = true;
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.rb8x);
            this.gb8.Controls.Add(this.rb8off);
            this.gb8.Controls.Add(this.rb8on);
            this.gb8.Location = new System.Drawing.Point(315, 12);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(21, 67);
            this.gb8.TabIndex = 48;
            this.gb8.TabStop = false;
            this.gb8.Text = "8";
            // 
            // rb8x
            // 
            this.rb8x.AutoSize = true;
            this.rb8x.Location = new System.Drawing.Point(4, 49);
            this.rb8x.Name = "rb8x";
            this.rb8x.Size = new System.Drawing.Size(14, 13);
            this.rb8x.TabIndex = 47;
            this.rb8x.TabStop = true;
            this.rb8x.UseVisualStyleBackColor = true;
            // 
            // rb8off
            // 
            this.rb8off.AutoSize = true;
            this.rb8off.Location = new System.Drawing.Point(4, 32);
            this.rb8off.Name = "rb8off";
            this.rb8off.Size = new System.Drawing.Size(14, 13);
            this.rb8off.TabIndex = 47;
            this.rb8off.TabStop = true;
            this.rb8off.UseVisualStyleBackColor = true;
            // 
            // rb8on
            // 
            this.rb8on.AutoSize = true;
            this.rb8on.Location = new System.Drawing.Point(4, 15);
            this.rb8on.Name = "rb8on";
            this.rb8on.Size = new System.Drawing.Size(14, 13);
            this.rb8on.TabIndex = 46;
            this.rb8on.TabStop = true;
            this.rb8on.UseVisualStyleBackColor = true;
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.rb4x);
            this.gb4.Controls.Add(this.rb4off);
            this.gb4.Controls.Add(this.rb4on);
            this.gb4.Location = new System.Drawing.Point(219, 12);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(21, 67);
            this.gb4.TabIndex = 48;
            this.gb4.TabStop = false;
            this.gb4.Text = "4";
            // 
            // rb4x
            // 
            this.rb4x.AutoSize = true;
            this.rb4x.Location = new System.Drawing.Point(4, 49);
            this.rb4x.Name = "rb4x";
            this.rb4x.Size = new System.Drawing.Size(14, 13);
            this.rb4x.TabIndex = 47;
            this.rb4x.TabStop = true;
            this.rb4x.UseVisualStyleBackColor = true;
            // 
            // rb4off
            // 
            this.rb4off.AutoSize = true;
            this.rb4off.Location = new System.Drawing.Point(4, 32);
            this.rb4off.Name = "rb4off";
            this.rb4off.Size = new System.Drawing.Size(14, 13);
            this.rb4off.TabIndex = 47;
            this.rb4off.TabStop = true;
            this.rb4off.UseVisualStyleBackColor = true;
            // 
            // rb4on
            // 
            this.rb4on.AutoSize = true;
            this.rb4on.Location = new System.Drawing.Point(4, 15);
            this.rb4on.Name = "rb4on";
            this.rb4on.Size = new System.Drawing.Size(14, 13);
            this.rb4on.TabIndex = 46;
            this.rb4on.TabStop = true;
            this.rb4on.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 27);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(52, 13);
            this.label16.TabIndex = 50;
            this.label16.Text = "Recipient";
            // 
            // tbRcpt
            // 
            this.tbRcpt.Location = new System.Drawing.Point(15, 43);
            this.tbRcpt.MaxLength = 5;
            this.tbRcpt.Name = "tbRcpt";
            this.tbRcpt.ReadOnly = true;
            this.tbRcpt.Size = new System.Drawing.Size(60, 20);
            this.tbRcpt.TabIndex = 49;
            // 
            // TelemetryMLWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 130);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.tbRcpt);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb8);
            this.Controls.Add(this.gb7);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.gb9);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gbOnOffX);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.cbIOAccess);
            this.Controls.Add(this.label17);
            this.Name = "TelemetryMLWin";
            this.Text = "TelemetryML";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TelemetryMLWin_FormClosing);
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gbOnOffX.ResumeLayout(false);
            this.gbOnOffX.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb9.ResumeLayout(false);
            this.gb9.PerformLayout();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
