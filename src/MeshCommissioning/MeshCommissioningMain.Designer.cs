namespace MeshCommissioning
{
    partial class MeshCommissioningMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbRawCommand = new System.Windows.Forms.GroupBox();
            this.gbTypeCmd = new System.Windows.Forms.GroupBox();
            this.rbASCII = new System.Windows.Forms.RadioButton();
            this.rbHex = new System.Windows.Forms.RadioButton();
            this.gbHex = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbHex = new System.Windows.Forms.ComboBox();
            this.gbAscii = new System.Windows.Forms.GroupBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.rb4x = new System.Windows.Forms.RadioButton();
            this.rb4off = new System.Windows.Forms.RadioButton();
            this.rb4on = new System.Windows.Forms.RadioButton();
            this.cbIOAccess = new System.Windows.Forms.ComboBox();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.rb8x = new System.Windows.Forms.RadioButton();
            this.rb8off = new System.Windows.Forms.RadioButton();
            this.rb8on = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.rb7x = new System.Windows.Forms.RadioButton();
            this.rb7off = new System.Windows.Forms.RadioButton();
            this.rb7on = new System.Windows.Forms.RadioButton();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.cbData = new System.Windows.Forms.ComboBox();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.rb9x = new System.Windows.Forms.RadioButton();
            this.rb9off = new System.Windows.Forms.RadioButton();
            this.rb9on = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.rb6x = new System.Windows.Forms.RadioButton();
            this.rb6off = new System.Windows.Forms.RadioButton();
            this.rb6on = new System.Windows.Forms.RadioButton();
            this.cbRcpt = new System.Windows.Forms.ComboBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.rb5x = new System.Windows.Forms.RadioButton();
            this.rb5off = new System.Windows.Forms.RadioButton();
            this.rb5on = new System.Windows.Forms.RadioButton();
            this.gbOnOffX = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.rb3x = new System.Windows.Forms.RadioButton();
            this.rb3off = new System.Windows.Forms.RadioButton();
            this.rb3on = new System.Windows.Forms.RadioButton();
            this.bStartDiscovery = new System.Windows.Forms.Button();
            this.rtbDisplay = new System.Windows.Forms.RichTextBox();
            this.bSend = new System.Windows.Forms.Button();
            this.gbSerial = new System.Windows.Forms.GroupBox();
            this.cbFlowControl = new System.Windows.Forms.CheckBox();
            this.cbCOM = new System.Windows.Forms.ComboBox();
            this.rbNewProtocol = new System.Windows.Forms.RadioButton();
            this.rbOldProtocol = new System.Windows.Forms.RadioButton();
            this.bConnect = new System.Windows.Forms.Button();
            this.bConfigWizard = new System.Windows.Forms.Button();
            this.bClear = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.gbRawCommand.SuspendLayout();
            this.gbTypeCmd.SuspendLayout();
            this.gbHex.SuspendLayout();
            this.gbAscii.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb8.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gbOnOffX.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gbSerial.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRawCommand
            // 
            this.gbRawCommand.Controls.Add(this.gbTypeCmd);
            this.gbRawCommand.Controls.Add(this.gbHex);
            this.gbRawCommand.Controls.Add(this.gbAscii);
            this.gbRawCommand.Controls.Add(this.bStartDiscovery);
            this.gbRawCommand.Controls.Add(this.rtbDisplay);
            this.gbRawCommand.Controls.Add(this.bSend);
            this.gbRawCommand.Location = new System.Drawing.Point(12, 104);
            this.gbRawCommand.Name = "gbRawCommand";
            this.gbRawCommand.Size = new System.Drawing.Size(453, 400);
            this.gbRawCommand.TabIndex = 18;
            this.gbRawCommand.TabStop = false;
            this.gbRawCommand.Text = "Free command";
            this.gbRawCommand.EnabledChanged += new System.EventHandler(this.gbRawCommand_EnabledChanged);
            // 
            // gbTypeCmd
            // 
            this.gbTypeCmd.BackColor = System.Drawing.Color.White;
            this.gbTypeCmd.Controls.Add(this.rbASCII);
            this.gbTypeCmd.Controls.Add(this.rbHex);
            this.gbTypeCmd.Location = new System.Drawing.Point(6, 195);
            this.gbTypeCmd.Name = "gbTypeCmd";
            this.gbTypeCmd.Size = new System.Drawing.Size(171, 34);
            this.gbTypeCmd.TabIndex = 13;
            this.gbTypeCmd.TabStop = false;
            this.gbTypeCmd.Text = "Command Type";
            // 
            // rbASCII
            // 
            this.rbASCII.AutoSize = true;
            this.rbASCII.Location = new System.Drawing.Point(6, 11);
            this.rbASCII.Name = "rbASCII";
            this.rbASCII.Size = new System.Drawing.Size(52, 17);
            this.rbASCII.TabIndex = 8;
            this.rbASCII.TabStop = true;
            this.rbASCII.Text = "ASCII";
            this.rbASCII.UseVisualStyleBackColor = true;
            this.rbASCII.CheckedChanged += new System.EventHandler(this.rbASCII_CheckedChanged);
            // 
            // rbHex
            // 
            this.rbHex.AutoSize = true;
            this.rbHex.Location = new System.Drawing.Point(83, 11);
            this.rbHex.Name = "rbHex";
            this.rbHex.Size = new System.Drawing.Size(86, 17);
            this.rbHex.TabIndex = 9;
            this.rbHex.TabStop = true;
            this.rbHex.Text = "Hexadecimal";
            this.rbHex.UseVisualStyleBackColor = true;
            this.rbHex.CheckedChanged += new System.EventHandler(this.rbHex_CheckedChanged);
            // 
            // gbHex
            // 
            this.gbHex.BackColor = System.Drawing.Color.SkyBlue;
            this.gbHex.Controls.Add(this.label2);
            this.gbHex.Controls.Add(this.cbHex);
            this.gbHex.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.gbHex.Location = new System.Drawing.Point(6, 19);
            this.gbHex.Name = "gbHex";
            this.gbHex.Size = new System.Drawing.Size(439, 66);
            this.gbHex.TabIndex = 12;
            this.gbHex.TabStop = false;
            this.gbHex.Text = "HEX command";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Raw Data";
            // 
            // cbHex
            // 
            this.cbHex.Location = new System.Drawing.Point(7, 32);
            this.cbHex.Name = "cbHex";
            this.cbHex.Size = new System.Drawing.Size(413, 21);
            this.cbHex.TabIndex = 2;
            this.cbHex.TextChanged += new System.EventHandler(this.cbHex_TextChanged);
            this.cbHex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbHex_KeyDown);
            this.cbHex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbHex_KeyPress);
            this.cbHex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbHex_KeyUp);
            this.cbHex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbHex_MouseDown);
            // 
            // gbAscii
            // 
            this.gbAscii.BackColor = System.Drawing.Color.SkyBlue;
            this.gbAscii.Controls.Add(this.gb4);
            this.gbAscii.Controls.Add(this.cbIOAccess);
            this.gbAscii.Controls.Add(this.gb8);
            this.gbAscii.Controls.Add(this.label15);
            this.gbAscii.Controls.Add(this.gb7);
            this.gbAscii.Controls.Add(this.cbType);
            this.gbAscii.Controls.Add(this.cbData);
            this.gbAscii.Controls.Add(this.gb9);
            this.gbAscii.Controls.Add(this.label16);
            this.gbAscii.Controls.Add(this.gb6);
            this.gbAscii.Controls.Add(this.cbRcpt);
            this.gbAscii.Controls.Add(this.gb5);
            this.gbAscii.Controls.Add(this.gbOnOffX);
            this.gbAscii.Controls.Add(this.label5);
            this.gbAscii.Controls.Add(this.gb3);
            this.gbAscii.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.gbAscii.Location = new System.Drawing.Point(6, 91);
            this.gbAscii.Name = "gbAscii";
            this.gbAscii.Size = new System.Drawing.Size(439, 91);
            this.gbAscii.TabIndex = 11;
            this.gbAscii.TabStop = false;
            this.gbAscii.Text = "ASCII command";
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.rb4x);
            this.gb4.Controls.Add(this.rb4off);
            this.gb4.Controls.Add(this.rb4on);
            this.gb4.Location = new System.Drawing.Point(286, 12);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(21, 67);
            this.gb4.TabIndex = 55;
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
            // cbIOAccess
            // 
            this.cbIOAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIOAccess.FormattingEnabled = true;
            this.cbIOAccess.Items.AddRange(new object[] {
            "Read Dig.",
            "Read An.",
            "Write Dig."});
            this.cbIOAccess.Location = new System.Drawing.Point(148, 39);
            this.cbIOAccess.Name = "cbIOAccess";
            this.cbIOAccess.Size = new System.Drawing.Size(80, 21);
            this.cbIOAccess.TabIndex = 14;
            this.cbIOAccess.SelectedIndexChanged += new System.EventHandler(this.cbIOAccess_SelectedIndexChanged);
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.rb8x);
            this.gb8.Controls.Add(this.rb8off);
            this.gb8.Controls.Add(this.rb8on);
            this.gb8.Location = new System.Drawing.Point(382, 12);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(21, 67);
            this.gb8.TabIndex = 57;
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
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 23);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(31, 13);
            this.label15.TabIndex = 5;
            this.label15.Text = "Type";
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.rb7x);
            this.gb7.Controls.Add(this.rb7off);
            this.gb7.Controls.Add(this.rb7on);
            this.gb7.Location = new System.Drawing.Point(358, 12);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(21, 67);
            this.gb7.TabIndex = 56;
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
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "DATA",
            "HAYES",
            "IO",
            "PING"});
            this.cbType.Location = new System.Drawing.Point(9, 39);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(60, 21);
            this.cbType.TabIndex = 0;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // cbData
            // 
            this.cbData.Location = new System.Drawing.Point(148, 39);
            this.cbData.MaxLength = 660;
            this.cbData.Name = "cbData";
            this.cbData.Size = new System.Drawing.Size(259, 21);
            this.cbData.TabIndex = 2;
            this.cbData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbData_KeyUp);
            // 
            // gb9
            // 
            this.gb9.Controls.Add(this.rb9x);
            this.gb9.Controls.Add(this.rb9off);
            this.gb9.Controls.Add(this.rb9on);
            this.gb9.Location = new System.Drawing.Point(406, 12);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(21, 67);
            this.gb9.TabIndex = 59;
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
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(79, 23);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(52, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "Recipient";
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.rb6x);
            this.gb6.Controls.Add(this.rb6off);
            this.gb6.Controls.Add(this.rb6on);
            this.gb6.Location = new System.Drawing.Point(334, 12);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(21, 67);
            this.gb6.TabIndex = 58;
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
            // cbRcpt
            // 
            this.cbRcpt.Location = new System.Drawing.Point(75, 39);
            this.cbRcpt.MaxLength = 5;
            this.cbRcpt.Name = "cbRcpt";
            this.cbRcpt.Size = new System.Drawing.Size(67, 21);
            this.cbRcpt.TabIndex = 1;
            this.cbRcpt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbRcpt_KeyUp);
            this.cbRcpt.MouseHover += new System.EventHandler(this.cbRcpt_MouseHover);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.rb5x);
            this.gb5.Controls.Add(this.rb5off);
            this.gb5.Controls.Add(this.rb5on);
            this.gb5.Location = new System.Drawing.Point(310, 12);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(21, 67);
            this.gb5.TabIndex = 54;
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
            // gbOnOffX
            // 
            this.gbOnOffX.Controls.Add(this.label3);
            this.gbOnOffX.Controls.Add(this.label1);
            this.gbOnOffX.Controls.Add(this.label4);
            this.gbOnOffX.Location = new System.Drawing.Point(234, 12);
            this.gbOnOffX.Name = "gbOnOffX";
            this.gbOnOffX.Size = new System.Drawing.Size(25, 67);
            this.gbOnOffX.TabIndex = 53;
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Off";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "On";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(146, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 50;
            this.label5.Text = "IO Access";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.rb3x);
            this.gb3.Controls.Add(this.rb3off);
            this.gb3.Controls.Add(this.rb3on);
            this.gb3.Location = new System.Drawing.Point(262, 12);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(21, 67);
            this.gb3.TabIndex = 52;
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
            // bStartDiscovery
            // 
            this.bStartDiscovery.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bStartDiscovery.Location = new System.Drawing.Point(215, 194);
            this.bStartDiscovery.Name = "bStartDiscovery";
            this.bStartDiscovery.Size = new System.Drawing.Size(112, 35);
            this.bStartDiscovery.TabIndex = 21;
            this.bStartDiscovery.Text = "Network Discovery";
            this.bStartDiscovery.UseVisualStyleBackColor = false;
            this.bStartDiscovery.Click += new System.EventHandler(this.bStartDiscovery_Click);
            // 
            // rtbDisplay
            // 
            this.rtbDisplay.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.rtbDisplay.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDisplay.ForeColor = System.Drawing.Color.White;
            this.rtbDisplay.Location = new System.Drawing.Point(6, 236);
            this.rtbDisplay.Name = "rtbDisplay";
            this.rtbDisplay.ReadOnly = true;
            this.rtbDisplay.Size = new System.Drawing.Size(439, 156);
            this.rtbDisplay.TabIndex = 4;
            this.rtbDisplay.Text = "";
            this.rtbDisplay.TextChanged += new System.EventHandler(this.rtbDisplay_TextChanged);
            // 
            // bSend
            // 
            this.bSend.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bSend.Location = new System.Drawing.Point(333, 194);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(112, 35);
            this.bSend.TabIndex = 3;
            this.bSend.Text = "Send Command";
            this.bSend.UseVisualStyleBackColor = false;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // gbSerial
            // 
            this.gbSerial.BackColor = System.Drawing.Color.White;
            this.gbSerial.Controls.Add(this.cbFlowControl);
            this.gbSerial.Controls.Add(this.cbCOM);
            this.gbSerial.Controls.Add(this.rbNewProtocol);
            this.gbSerial.Controls.Add(this.rbOldProtocol);
            this.gbSerial.Location = new System.Drawing.Point(12, 12);
            this.gbSerial.Name = "gbSerial";
            this.gbSerial.Size = new System.Drawing.Size(259, 86);
            this.gbSerial.TabIndex = 10;
            this.gbSerial.TabStop = false;
            this.gbSerial.Text = "Serial Protocol";
            // 
            // cbFlowControl
            // 
            this.cbFlowControl.AutoSize = true;
            this.cbFlowControl.Location = new System.Drawing.Point(131, 52);
            this.cbFlowControl.Name = "cbFlowControl";
            this.cbFlowControl.Size = new System.Drawing.Size(120, 17);
            this.cbFlowControl.TabIndex = 11;
            this.cbFlowControl.Text = "Enable Flow Control";
            this.cbFlowControl.UseVisualStyleBackColor = true;
            // 
            // cbCOM
            // 
            this.cbCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOM.FormattingEnabled = true;
            this.cbCOM.Location = new System.Drawing.Point(131, 18);
            this.cbCOM.Name = "cbCOM";
            this.cbCOM.Size = new System.Drawing.Size(80, 21);
            this.cbCOM.Sorted = true;
            this.cbCOM.TabIndex = 10;
            // 
            // rbNewProtocol
            // 
            this.rbNewProtocol.AutoSize = true;
            this.rbNewProtocol.Location = new System.Drawing.Point(8, 48);
            this.rbNewProtocol.Name = "rbNewProtocol";
            this.rbNewProtocol.Size = new System.Drawing.Size(102, 17);
            this.rbNewProtocol.TabIndex = 8;
            this.rbNewProtocol.TabStop = true;
            this.rbNewProtocol.Text = "Stuffing protocol";
            this.rbNewProtocol.UseVisualStyleBackColor = true;
            this.rbNewProtocol.CheckedChanged += new System.EventHandler(this.rbNewProtocol_CheckedChanged);
            // 
            // rbOldProtocol
            // 
            this.rbOldProtocol.AutoSize = true;
            this.rbOldProtocol.Location = new System.Drawing.Point(8, 21);
            this.rbOldProtocol.Name = "rbOldProtocol";
            this.rbOldProtocol.Size = new System.Drawing.Size(104, 17);
            this.rbOldProtocol.TabIndex = 9;
            this.rbOldProtocol.TabStop = true;
            this.rbOldProtocol.Text = "Timeout protocol";
            this.rbOldProtocol.UseVisualStyleBackColor = true;
            // 
            // bConnect
            // 
            this.bConnect.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bConnect.Location = new System.Drawing.Point(353, 63);
            this.bConnect.Name = "bConnect";
            this.bConnect.Size = new System.Drawing.Size(112, 35);
            this.bConnect.TabIndex = 12;
            this.bConnect.Text = "Connect";
            this.bConnect.UseVisualStyleBackColor = false;
            this.bConnect.Click += new System.EventHandler(this.bConnect_Click);
            // 
            // bConfigWizard
            // 
            this.bConfigWizard.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bConfigWizard.Location = new System.Drawing.Point(353, 22);
            this.bConfigWizard.Name = "bConfigWizard";
            this.bConfigWizard.Size = new System.Drawing.Size(112, 35);
            this.bConfigWizard.TabIndex = 19;
            this.bConfigWizard.Text = "Configuration Wizard";
            this.bConfigWizard.UseVisualStyleBackColor = false;
            this.bConfigWizard.Click += new System.EventHandler(this.bConfigWizard_Click);
            // 
            // bClear
            // 
            this.bClear.Location = new System.Drawing.Point(12, 522);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(75, 23);
            this.bClear.TabIndex = 22;
            this.bClear.Text = "Clear Log";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // bLoad
            // 
            this.bLoad.Location = new System.Drawing.Point(210, 522);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(75, 23);
            this.bLoad.TabIndex = 23;
            this.bLoad.Text = "Load Log";
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // bSave
            // 
            this.bSave.Location = new System.Drawing.Point(391, 522);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(75, 23);
            this.bSave.TabIndex = 24;
            this.bSave.Text = "Save Log";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // MeshCommissioningMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(478, 553);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.bConfigWizard);
            this.Controls.Add(this.bConnect);
            this.Controls.Add(this.gbRawCommand);
            this.Controls.Add(this.gbSerial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MeshCommissioningMain";
            this.Text = "Mesh Management";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWin_FormClosing);
            this.Load += new System.EventHandler(this.MainWin_Load);
            this.gbRawCommand.ResumeLayout(false);
            this.gbTypeCmd.ResumeLayout(false);
            this.gbTypeCmd.PerformLayout();
            this.gbHex.ResumeLayout(false);
            this.gbHex.PerformLayout();
            this.gbAscii.ResumeLayout(false);
            this.gbAscii.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb9.ResumeLayout(false);
            this.gb9.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gbOnOffX.ResumeLayout(false);
            this.gbOnOffX.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gbSerial.ResumeLayout(false);
            this.gbSerial.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbRawCommand;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RichTextBox rtbDisplay;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.ComboBox cbData;
        private System.Windows.Forms.ComboBox cbRcpt;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.GroupBox gbSerial;
        private System.Windows.Forms.RadioButton rbNewProtocol;
        private System.Windows.Forms.RadioButton rbOldProtocol;
        private System.Windows.Forms.GroupBox gbHex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbHex;
        private System.Windows.Forms.GroupBox gbAscii;
        private System.Windows.Forms.GroupBox gbTypeCmd;
        private System.Windows.Forms.RadioButton rbASCII;
        private System.Windows.Forms.RadioButton rbHex;
        private System.Windows.Forms.CheckBox cbFlowControl;
        private System.Windows.Forms.ComboBox cbCOM;
        private System.Windows.Forms.Button bConnect;
        private System.Windows.Forms.Button bConfigWizard;
        private System.Windows.Forms.Button bStartDiscovery;
        private System.Windows.Forms.ComboBox cbIOAccess;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.RadioButton rb4x;
        private System.Windows.Forms.RadioButton rb4off;
        private System.Windows.Forms.RadioButton rb4on;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.RadioButton rb8x;
        private System.Windows.Forms.RadioButton rb8off;
        private System.Windows.Forms.RadioButton rb8on;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.RadioButton rb7x;
        private System.Windows.Forms.RadioButton rb7off;
        private System.Windows.Forms.RadioButton rb7on;
        private System.Windows.Forms.GroupBox gb9;
        private System.Windows.Forms.RadioButton rb9x;
        private System.Windows.Forms.RadioButton rb9off;
        private System.Windows.Forms.RadioButton rb9on;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.RadioButton rb6x;
        private System.Windows.Forms.RadioButton rb6off;
        private System.Windows.Forms.RadioButton rb6on;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.RadioButton rb5x;
        private System.Windows.Forms.RadioButton rb5off;
        private System.Windows.Forms.RadioButton rb5on;
        private System.Windows.Forms.GroupBox gbOnOffX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.RadioButton rb3x;
        private System.Windows.Forms.RadioButton rb3off;
        private System.Windows.Forms.RadioButton rb3on;
        private System.Windows.Forms.Button bClear;
        private System.Windows.Forms.Button bLoad;
        private System.Windows.Forms.Button bSave;
    }
}
