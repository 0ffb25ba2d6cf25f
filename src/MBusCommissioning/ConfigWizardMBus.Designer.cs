using System;
using System.Windows.Forms;
using System.IO;
namespace MBusCommissioning
{
    public partial class ConfigWizardMBus : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbSerialNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFwVer = new System.Windows.Forms.TextBox();
            this.gbModuleInfo = new System.Windows.Forms.GroupBox();
            this.tbBlVer = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bApply = new System.Windows.Forms.Button();
            this.bReadAll = new System.Windows.Forms.Button();
            this.bATO = new System.Windows.Forms.Button();
            this.bATR = new System.Windows.Forms.Button();
            this.gbButtons = new System.Windows.Forms.GroupBox();
            this.bSave = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.openFileLoad = new System.Windows.Forms.OpenFileDialog();
            this.sfdConfiguration = new System.Windows.Forms.SaveFileDialog();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.rbN2o = new System.Windows.Forms.RadioButton();
            this.rbN2m = new System.Windows.Forms.RadioButton();
            this.rbN1o = new System.Windows.Forms.RadioButton();
            this.rbN1m = new System.Windows.Forms.RadioButton();
            this.rbC2o = new System.Windows.Forms.RadioButton();
            this.rbC2m = new System.Windows.Forms.RadioButton();
            this.rbC1o = new System.Windows.Forms.RadioButton();
            this.rbC1m = new System.Windows.Forms.RadioButton();
            this.rbR2o = new System.Windows.Forms.RadioButton();
            this.rbR2m = new System.Windows.Forms.RadioButton();
            this.rbT2o = new System.Windows.Forms.RadioButton();
            this.rbT2m = new System.Windows.Forms.RadioButton();
            this.rbT1o = new System.Windows.Forms.RadioButton();
            this.rbT1m = new System.Windows.Forms.RadioButton();
            this.rbS2o = new System.Windows.Forms.RadioButton();
            this.rbS2m = new System.Windows.Forms.RadioButton();
            this.rbS1o = new System.Windows.Forms.RadioButton();
            this.rbS1m = new System.Windows.Forms.RadioButton();
            this.gbSerialRxFormat = new System.Windows.Forms.GroupBox();
            this.cbRxCIField = new System.Windows.Forms.CheckBox();
            this.cbRxAField = new System.Windows.Forms.CheckBox();
            this.cbRxMField = new System.Windows.Forms.CheckBox();
            this.cbRxCField = new System.Windows.Forms.CheckBox();
            this.cbRxLength = new System.Windows.Forms.CheckBox();
            this.rbTxFormat = new System.Windows.Forms.GroupBox();
            this.cbTxRSSI = new System.Windows.Forms.CheckBox();
            this.cbTxWakeUpChar = new System.Windows.Forms.CheckBox();
            this.cbTxLQI = new System.Windows.Forms.CheckBox();
            this.cbTxCIField = new System.Windows.Forms.CheckBox();
            this.cbTxAField = new System.Windows.Forms.CheckBox();
            this.cbTxMField = new System.Windows.Forms.CheckBox();
            this.cbTxCField = new System.Windows.Forms.CheckBox();
            this.cbTxLength = new System.Windows.Forms.CheckBox();
            this.gbRxField = new System.Windows.Forms.GroupBox();
            this.gbCIField = new System.Windows.Forms.GroupBox();
            this.tbCIField = new System.Windows.Forms.TextBox();
            this.gbAFields = new System.Windows.Forms.GroupBox();
            this.tbAField5 = new System.Windows.Forms.TextBox();
            this.tbAField4 = new System.Windows.Forms.TextBox();
            this.tbAField3 = new System.Windows.Forms.TextBox();
            this.tbAField2 = new System.Windows.Forms.TextBox();
            this.tbAField1 = new System.Windows.Forms.TextBox();
            this.tbAField0 = new System.Windows.Forms.TextBox();
            this.gbMField = new System.Windows.Forms.GroupBox();
            this.tbMField1 = new System.Windows.Forms.TextBox();
            this.tbMField0 = new System.Windows.Forms.TextBox();
            this.gbCField = new System.Windows.Forms.GroupBox();
            this.tbCField = new System.Windows.Forms.TextBox();
            this.gbSerialSpeed = new System.Windows.Forms.GroupBox();
            this.rb115200baud = new System.Windows.Forms.RadioButton();
            this.rb57600baud = new System.Windows.Forms.RadioButton();
            this.rb38400baud = new System.Windows.Forms.RadioButton();
            this.rb19200baud = new System.Windows.Forms.RadioButton();
            this.rb9600baud = new System.Windows.Forms.RadioButton();
            this.rb4800baud = new System.Windows.Forms.RadioButton();
            this.rb2400baud = new System.Windows.Forms.RadioButton();
            this.rb1200baud = new System.Windows.Forms.RadioButton();
            this.gbRadioChannel = new System.Windows.Forms.GroupBox();
            this.rbCh9 = new System.Windows.Forms.RadioButton();
            this.rbCh8 = new System.Windows.Forms.RadioButton();
            this.rbCh7 = new System.Windows.Forms.RadioButton();
            this.rbCh6 = new System.Windows.Forms.RadioButton();
            this.rbCh5 = new System.Windows.Forms.RadioButton();
            this.rbCh4 = new System.Windows.Forms.RadioButton();
            this.rbCh3 = new System.Windows.Forms.RadioButton();
            this.rbCh2 = new System.Windows.Forms.RadioButton();
            this.rbCh1 = new System.Windows.Forms.RadioButton();
            this.rbCh0 = new System.Windows.Forms.RadioButton();
            this.gbPreamble = new System.Windows.Forms.GroupBox();
            this.rbLongPreamb = new System.Windows.Forms.RadioButton();
            this.rbShortPreamb = new System.Windows.Forms.RadioButton();
            this.gbRadioPower = new System.Windows.Forms.GroupBox();
            this.rb4dBm = new System.Windows.Forms.RadioButton();
            this.rb3dBm = new System.Windows.Forms.RadioButton();
            this.rb2dBm = new System.Windows.Forms.RadioButton();
            this.rb1dBm = new System.Windows.Forms.RadioButton();
            this.gbTimeOut = new System.Windows.Forms.GroupBox();
            this.tbTimeout = new System.Windows.Forms.TextBox();
            this.gbWakeupOptions = new System.Windows.Forms.GroupBox();
            this.cbTimerWakeUp = new System.Windows.Forms.CheckBox();
            this.cbSerialWakeUp = new System.Windows.Forms.CheckBox();
            this.cbEnableLowPwr = new System.Windows.Forms.CheckBox();
            this.gbWakeUpTimeout = new System.Windows.Forms.GroupBox();
            this.tbWakeupTimeout = new System.Windows.Forms.TextBox();
            this.gbSleepTime = new System.Windows.Forms.GroupBox();
            this.tbSleepTimeout = new System.Windows.Forms.TextBox();
            this.gbAdvancedFeatures = new System.Windows.Forms.GroupBox();
            this.gbTXPin = new System.Windows.Forms.GroupBox();
            this.numTXPin = new System.Windows.Forms.NumericUpDown();
            this.gbFACTimeout = new System.Windows.Forms.GroupBox();
            this.tbFACTimeout = new System.Windows.Forms.TextBox();
            this.gbFACtxD = new System.Windows.Forms.GroupBox();
            this.tbFACtxD = new System.Windows.Forms.TextBox();
            this.gbFACSlowTROMax = new System.Windows.Forms.GroupBox();
            this.tbFACSlowtROMax = new System.Windows.Forms.TextBox();
            this.gbFACSlowTROMin = new System.Windows.Forms.GroupBox();
            this.tbFACSlowtROMin = new System.Windows.Forms.TextBox();
            this.gbFACFastTROMax = new System.Windows.Forms.GroupBox();
            this.tbFACFasttROMax = new System.Windows.Forms.TextBox();
            this.gbFACFastTROMin = new System.Windows.Forms.GroupBox();
            this.tbFACFasttROMin = new System.Windows.Forms.TextBox();
            this.gbFacOpt = new System.Windows.Forms.GroupBox();
            this.cbFACOpt = new System.Windows.Forms.CheckedListBox();
            this.gbSCLBTRAPeriod = new System.Windows.Forms.GroupBox();
            this.tbSCLBTRAPeriod = new System.Windows.Forms.TextBox();
            this.gbSCLBTRAFlat = new System.Windows.Forms.GroupBox();
            this.tbSCLBTRAFlat = new System.Windows.Forms.TextBox();
            this.gbSCLBTRAMax = new System.Windows.Forms.GroupBox();
            this.tbSCLBTRAMax = new System.Windows.Forms.TextBox();
            this.gbMulticastAddress = new System.Windows.Forms.GroupBox();
            this.gbMulticastAddr = new System.Windows.Forms.GroupBox();
            this.tbMulticastAddr5 = new System.Windows.Forms.TextBox();
            this.tbMulticastAddr4 = new System.Windows.Forms.TextBox();
            this.tbMulticastAddr3 = new System.Windows.Forms.TextBox();
            this.tbMulticastAddr2 = new System.Windows.Forms.TextBox();
            this.tbMulticastAddr1 = new System.Windows.Forms.TextBox();
            this.tbMulticastAddr0 = new System.Windows.Forms.TextBox();
            this.gbMulticastManufID = new System.Windows.Forms.GroupBox();
            this.tbMulticastManID1 = new System.Windows.Forms.TextBox();
            this.tbMulticastManID0 = new System.Windows.Forms.TextBox();
            this.gbMCLBTBOMax = new System.Windows.Forms.GroupBox();
            this.tbMCLBTBOMax = new System.Windows.Forms.TextBox();
            this.gbSCLBTBOFlat = new System.Windows.Forms.GroupBox();
            this.tbSCLBTBOFlat = new System.Windows.Forms.TextBox();
            this.gbSCLBTBOPeriod = new System.Windows.Forms.GroupBox();
            this.tbSCLBTBOPeriod = new System.Windows.Forms.TextBox();
            this.gbSCLBTBOMax = new System.Windows.Forms.GroupBox();
            this.tbSCLBTBOMax = new System.Windows.Forms.TextBox();
            this.gbSCLBTDelay = new System.Windows.Forms.GroupBox();
            this.tbSCLBTDelay = new System.Windows.Forms.TextBox();
            this.gbLBTAdvOpt = new System.Windows.Forms.GroupBox();
            this.cbLBTAdvOpt = new System.Windows.Forms.CheckedListBox();
            this.gbLBThreshold = new System.Windows.Forms.GroupBox();
            this.tbLBTTsh = new System.Windows.Forms.TextBox();
            this.gbIndications = new System.Windows.Forms.GroupBox();
            this.cbIndications = new System.Windows.Forms.CheckBox();
            this.gbCurrentCh = new System.Windows.Forms.GroupBox();
            this.cbCurrCh = new System.Windows.Forms.ComboBox();
            this.gbChPlan = new System.Windows.Forms.GroupBox();
            this.cbChPlan = new System.Windows.Forms.CheckedListBox();
            this.gbRXPin = new System.Windows.Forms.GroupBox();
            this.numRXPin = new System.Windows.Forms.NumericUpDown();
            this.gbRepeater = new System.Windows.Forms.GroupBox();
            this.checkedListBoxRepeater = new System.Windows.Forms.CheckedListBox();
            this.gbRegmeter = new System.Windows.Forms.GroupBox();
            this.bremoveMeter = new System.Windows.Forms.Button();
            this.bAddMeter = new System.Windows.Forms.Button();
            this.gbMasterKey = new System.Windows.Forms.GroupBox();
            this.tbKey15 = new System.Windows.Forms.TextBox();
            this.tbKey14 = new System.Windows.Forms.TextBox();
            this.tbKey13 = new System.Windows.Forms.TextBox();
            this.tbKey12 = new System.Windows.Forms.TextBox();
            this.tbKey11 = new System.Windows.Forms.TextBox();
            this.tbKey10 = new System.Windows.Forms.TextBox();
            this.tbKey9 = new System.Windows.Forms.TextBox();
            this.tbKey8 = new System.Windows.Forms.TextBox();
            this.tbKey7 = new System.Windows.Forms.TextBox();
            this.tbKey6 = new System.Windows.Forms.TextBox();
            this.tbKey5 = new System.Windows.Forms.TextBox();
            this.tbKey4 = new System.Windows.Forms.TextBox();
            this.tbKey3 = new System.Windows.Forms.TextBox();
            this.tbKey2 = new System.Windows.Forms.TextBox();
            this.tbKey1 = new System.Windows.Forms.TextBox();
            this.tbKey0 = new System.Windows.Forms.TextBox();
            this.gbMetAddr = new System.Windows.Forms.GroupBox();
            this.gbAddr = new System.Windows.Forms.GroupBox();
            this.tbAddr5 = new System.Windows.Forms.TextBox();
            this.tbAddr4 = new System.Windows.Forms.TextBox();
            this.tbAddr3 = new System.Windows.Forms.TextBox();
            this.tbAddr2 = new System.Windows.Forms.TextBox();
            this.tbAddr1 = new System.Windows.Forms.TextBox();
            this.tbAddr0 = new System.Windows.Forms.TextBox();
            this.gbManufID = new System.Windows.Forms.GroupBox();
            this.tbManID1 = new System.Windows.Forms.TextBox();
            this.tbManID0 = new System.Windows.Forms.TextBox();
            this.gbMetOpt = new System.Windows.Forms.GroupBox();
            this.checkedListBoxMetOptions = new System.Windows.Forms.CheckedListBox();
            this.gbTxOptions = new System.Windows.Forms.GroupBox();
            this.checkedListBoxTxOptions = new System.Windows.Forms.CheckedListBox();
            this.gbRxFilter = new System.Windows.Forms.GroupBox();
            this.checkedListBoxRxFilter = new System.Windows.Forms.CheckedListBox();
            this.gbPart5 = new System.Windows.Forms.GroupBox();
            this.cb2 = new System.Windows.Forms.CheckBox();
            this.cb1 = new System.Windows.Forms.CheckBox();
            this.cb0 = new System.Windows.Forms.CheckBox();
            this.gbModuleInfo.SuspendLayout();
            this.gbButtons.SuspendLayout();
            this.gbMode.SuspendLayout();
            this.gbSerialRxFormat.SuspendLayout();
            this.rbTxFormat.SuspendLayout();
            this.gbRxField.SuspendLayout();
            this.gbCIField.SuspendLayout();
            this.gbAFields.SuspendLayout();
            this.gbMField.SuspendLayout();
            this.gbCField.SuspendLayout();
            this.gbSerialSpeed.SuspendLayout();
            this.gbRadioChannel.SuspendLayout();
            this.gbPreamble.SuspendLayout();
            this.gbRadioPower.SuspendLayout();
            this.gbTimeOut.SuspendLayout();
            this.gbWakeupOptions.SuspendLayout();
            this.gbWakeUpTimeout.SuspendLayout();
            this.gbSleepTime.SuspendLayout();
            this.gbAdvancedFeatures.SuspendLayout();
            this.gbTXPin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTXPin)).BeginInit();
            this.gbFACTimeout.SuspendLayout();
            this.gbFACtxD.SuspendLayout();
            this.gbFACSlowTROMax.SuspendLayout();
            this.gbFACSlowTROMin.SuspendLayout();
            this.gbFACFastTROMax.SuspendLayout();
            this.gbFACFastTROMin.SuspendLayout();
            this.gbFacOpt.SuspendLayout();
            this.gbSCLBTRAPeriod.SuspendLayout();
            this.gbSCLBTRAFlat.SuspendLayout();
            this.gbSCLBTRAMax.SuspendLayout();
            this.gbMulticastAddress.SuspendLayout();
            this.gbMulticastAddr.SuspendLayout();
            this.gbMulticastManufID.SuspendLayout();
            this.gbMCLBTBOMax.SuspendLayout();
            this.gbSCLBTBOFlat.SuspendLayout();
            this.gbSCLBTBOPeriod.SuspendLayout();
            this.gbSCLBTBOMax.SuspendLayout();
            this.gbSCLBTDelay.SuspendLayout();
            this.gbLBTAdvOpt.SuspendLayout();
            this.gbLBThreshold.SuspendLayout();
            this.gbIndications.SuspendLayout();
            this.gbCurrentCh.SuspendLayout();
            this.gbChPlan.SuspendLayout();
            this.gbRXPin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRXPin)).BeginInit();
            this.gbRepeater.SuspendLayout();
            this.gbRegmeter.SuspendLayout();
            this.gbMasterKey.SuspendLayout();
            this.gbMetAddr.SuspendLayout();
            this.gbAddr.SuspendLayout();
            this.gbManufID.SuspendLayout();
            this.gbMetOpt.SuspendLayout();
            this.gbTxOptions.SuspendLayout();
            this.gbRxFilter.SuspendLayout();
            this.gbPart5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Serial Number";
            // 
            // tbSerialNumber
            // 
            this.tbSerialNumber.Location = new System.Drawing.Point(103, 16);
            this.tbSerialNumber.Name = "tbSerialNumber";
            this.tbSerialNumber.ReadOnly = true;
            this.tbSerialNumber.Size = new System.Drawing.Size(152, 20);
            this.tbSerialNumber.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Firmware Version";
            // 
            // tbFwVer
            // 
            this.tbFwVer.Location = new System.Drawing.Point(117, 49);
            this.tbFwVer.Name = "tbFwVer";
            this.tbFwVer.ReadOnly = true;
            this.tbFwVer.Size = new System.Drawing.Size(138, 20);
            this.tbFwVer.TabIndex = 1;
            // 
            // gbModuleInfo
            // 
            this.gbModuleInfo.Controls.Add(this.tbBlVer);
            this.gbModuleInfo.Controls.Add(this.label3);
            this.gbModuleInfo.Controls.Add(this.tbFwVer);
            this.gbModuleInfo.Controls.Add(this.label2);
            this.gbModuleInfo.Controls.Add(this.tbSerialNumber);
            this.gbModuleInfo.Controls.Add(this.label1);
            this.gbModuleInfo.Location = new System.Drawing.Point(9, 8);
            this.gbModuleInfo.Name = "gbModuleInfo";
            this.gbModuleInfo.Size = new System.Drawing.Size(261, 120);
            this.gbModuleInfo.TabIndex = 0;
            this.gbModuleInfo.TabStop = false;
            this.gbModuleInfo.Text = "Module Informations";
            // 
            // tbBlVer
            // 
            this.tbBlVer.Location = new System.Drawing.Point(117, 80);
            this.tbBlVer.Name = "tbBlVer";
            this.tbBlVer.ReadOnly = true;
            this.tbBlVer.Size = new System.Drawing.Size(138, 20);
            this.tbBlVer.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "BootLoader Version";
            // 
            // bApply
            // 
            this.bApply.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bApply.Location = new System.Drawing.Point(6, 19);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(90, 35);
            this.bApply.TabIndex = 0;
            this.bApply.Text = "Apply Values";
            this.bApply.UseVisualStyleBackColor = false;
            this.bApply.Click += new System.EventHandler(this.bApply_Click);
            this.bApply.MouseHover += new System.EventHandler(this.bApply_MouseHover);
            // 
            // bReadAll
            // 
            this.bReadAll.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bReadAll.Location = new System.Drawing.Point(6, 60);
            this.bReadAll.Name = "bReadAll";
            this.bReadAll.Size = new System.Drawing.Size(90, 35);
            this.bReadAll.TabIndex = 1;
            this.bReadAll.Text = "Read Values";
            this.bReadAll.UseVisualStyleBackColor = false;
            this.bReadAll.Click += new System.EventHandler(this.bReadAll_Click);
            this.bReadAll.MouseHover += new System.EventHandler(this.bReadAll_MouseHover);
            // 
            // bATO
            // 
            this.bATO.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bATO.Location = new System.Drawing.Point(6, 101);
            this.bATO.Name = "bATO";
            this.bATO.Size = new System.Drawing.Size(90, 35);
            this.bATO.TabIndex = 2;
            this.bATO.Text = "Restart Module";
            this.bATO.UseVisualStyleBackColor = false;
            this.bATO.Click += new System.EventHandler(this.bATO_Click);
            this.bATO.MouseHover += new System.EventHandler(this.bATO_MouseHover);
            // 
            // bATR
            // 
            this.bATR.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bATR.Location = new System.Drawing.Point(6, 142);
            this.bATR.Name = "bATR";
            this.bATR.Size = new System.Drawing.Size(90, 35);
            this.bATR.TabIndex = 3;
            this.bATR.Text = "Default Values";
            this.bATR.UseVisualStyleBackColor = false;
            this.bATR.Click += new System.EventHandler(this.bATR_Click);
            this.bATR.MouseHover += new System.EventHandler(this.bATR_MouseHover);
            // 
            // gbButtons
            // 
            this.gbButtons.Controls.Add(this.bSave);
            this.gbButtons.Controls.Add(this.bLoad);
            this.gbButtons.Controls.Add(this.bATR);
            this.gbButtons.Controls.Add(this.bATO);
            this.gbButtons.Controls.Add(this.bReadAll);
            this.gbButtons.Controls.Add(this.bApply);
            this.gbButtons.Location = new System.Drawing.Point(932, 8);
            this.gbButtons.Name = "gbButtons";
            this.gbButtons.Size = new System.Drawing.Size(105, 272);
            this.gbButtons.TabIndex = 13;
            this.gbButtons.TabStop = false;
            this.gbButtons.Text = "Commands";
            // 
            // bSave
            // 
            this.bSave.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bSave.Location = new System.Drawing.Point(6, 224);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(90, 35);
            this.bSave.TabIndex = 5;
            this.bSave.Text = "Save To file";
            this.bSave.UseVisualStyleBackColor = false;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            this.bSave.MouseHover += new System.EventHandler(this.bSave_MouseHover);
            // 
            // bLoad
            // 
            this.bLoad.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bLoad.Location = new System.Drawing.Point(6, 183);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(90, 35);
            this.bLoad.TabIndex = 4;
            this.bLoad.Text = "Load From File";
            this.bLoad.UseVisualStyleBackColor = false;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            this.bLoad.MouseHover += new System.EventHandler(this.bLoad_MouseHover);
            // 
            // openFileLoad
            // 
            this.openFileLoad.Filter = "Text files (*.txt)|*.txt";
            this.openFileLoad.InitialDirectory = "C:\\";
            this.openFileLoad.Title = "Load M-Bus Configuration";
            // 
            // sfdConfiguration
            // 
            this.sfdConfiguration.FileName = "M-BusConfiguration.txt";
            this.sfdConfiguration.Filter = "Text files (*.txt)|*.txt";
            this.sfdConfiguration.InitialDirectory = "C:\\";
            // 
            // gbMode
            // 
            this.gbMode.Controls.Add(this.rbN2o);
            this.gbMode.Controls.Add(this.rbN2m);
            this.gbMode.Controls.Add(this.rbN1o);
            this.gbMode.Controls.Add(this.rbN1m);
            this.gbMode.Controls.Add(this.rbC2o);
            this.gbMode.Controls.Add(this.rbC2m);
            this.gbMode.Controls.Add(this.rbC1o);
            this.gbMode.Controls.Add(this.rbC1m);
            this.gbMode.Controls.Add(this.rbR2o);
            this.gbMode.Controls.Add(this.rbR2m);
            this.gbMode.Controls.Add(this.rbT2o);
            this.gbMode.Controls.Add(this.rbT2m);
            this.gbMode.Controls.Add(this.rbT1o);
            this.gbMode.Controls.Add(this.rbT1m);
            this.gbMode.Controls.Add(this.rbS2o);
            this.gbMode.Controls.Add(this.rbS2m);
            this.gbMode.Controls.Add(this.rbS1o);
            this.gbMode.Controls.Add(this.rbS1m);
            this.gbMode.Location = new System.Drawing.Point(9, 135);
            this.gbMode.Name = "gbMode";
            this.gbMode.Size = new System.Drawing.Size(261, 133);
            this.gbMode.TabIndex = 1;
            this.gbMode.TabStop = false;
            this.gbMode.Text = "M-Bus Mode";
            // 
            // rbN2o
            // 
            this.rbN2o.AutoSize = true;
            this.rbN2o.Enabled = false;
            this.rbN2o.Location = new System.Drawing.Point(174, 64);
            this.rbN2o.Name = "rbN2o";
            this.rbN2o.Size = new System.Drawing.Size(68, 17);
            this.rbN2o.TabIndex = 18;
            this.rbN2o.TabStop = true;
            this.rbN2o.Text = "N2 Other";
            this.rbN2o.UseVisualStyleBackColor = true;
            this.rbN2o.CheckedChanged += new System.EventHandler(this.rbN2o_CheckedChanged);
            // 
            // rbN2m
            // 
            this.rbN2m.AutoSize = true;
            this.rbN2m.Enabled = false;
            this.rbN2m.Location = new System.Drawing.Point(174, 49);
            this.rbN2m.Name = "rbN2m";
            this.rbN2m.Size = new System.Drawing.Size(69, 17);
            this.rbN2m.TabIndex = 17;
            this.rbN2m.TabStop = true;
            this.rbN2m.Text = "N2 Meter";
            this.rbN2m.UseVisualStyleBackColor = true;
            this.rbN2m.CheckedChanged += new System.EventHandler(this.rbN2m_CheckedChanged);
            // 
            // rbN1o
            // 
            this.rbN1o.AutoSize = true;
            this.rbN1o.Enabled = false;
            this.rbN1o.Location = new System.Drawing.Point(174, 34);
            this.rbN1o.Name = "rbN1o";
            this.rbN1o.Size = new System.Drawing.Size(68, 17);
            this.rbN1o.TabIndex = 16;
            this.rbN1o.TabStop = true;
            this.rbN1o.Text = "N1 Other";
            this.rbN1o.UseVisualStyleBackColor = true;
            this.rbN1o.CheckedChanged += new System.EventHandler(this.rbN1o_CheckedChanged);
            // 
            // rbN1m
            // 
            this.rbN1m.AutoSize = true;
            this.rbN1m.Enabled = false;
            this.rbN1m.Location = new System.Drawing.Point(174, 19);
            this.rbN1m.Name = "rbN1m";
            this.rbN1m.Size = new System.Drawing.Size(69, 17);
            this.rbN1m.TabIndex = 15;
            this.rbN1m.TabStop = true;
            this.rbN1m.Text = "N1 Meter";
            this.rbN1m.UseVisualStyleBackColor = true;
            this.rbN1m.CheckedChanged += new System.EventHandler(this.rbN1m_CheckedChanged);
            // 
            // rbC2o
            // 
            this.rbC2o.AutoSize = true;
            this.rbC2o.Location = new System.Drawing.Point(90, 109);
            this.rbC2o.Name = "rbC2o";
            this.rbC2o.Size = new System.Drawing.Size(67, 17);
            this.rbC2o.TabIndex = 14;
            this.rbC2o.TabStop = true;
            this.rbC2o.Text = "C2 Other";
            this.rbC2o.UseVisualStyleBackColor = true;
            this.rbC2o.CheckedChanged += new System.EventHandler(this.rbC2O_CheckedChanged);
            // 
            // rbC2m
            // 
            this.rbC2m.AutoSize = true;
            this.rbC2m.Location = new System.Drawing.Point(90, 94);
            this.rbC2m.Name = "rbC2m";
            this.rbC2m.Size = new System.Drawing.Size(68, 17);
            this.rbC2m.TabIndex = 13;
            this.rbC2m.TabStop = true;
            this.rbC2m.Text = "C2 Meter";
            this.rbC2m.UseVisualStyleBackColor = true;
            this.rbC2m.CheckedChanged += new System.EventHandler(this.rbC2M_CheckedChanged);
            // 
            // rbC1o
            // 
            this.rbC1o.AutoSize = true;
            this.rbC1o.Location = new System.Drawing.Point(90, 79);
            this.rbC1o.Name = "rbC1o";
            this.rbC1o.Size = new System.Drawing.Size(67, 17);
            this.rbC1o.TabIndex = 11;
            this.rbC1o.TabStop = true;
            this.rbC1o.Text = "C1 Other";
            this.rbC1o.UseVisualStyleBackColor = true;
            this.rbC1o.CheckedChanged += new System.EventHandler(this.rbC1O_CheckedChanged);
            // 
            // rbC1m
            // 
            this.rbC1m.AutoSize = true;
            this.rbC1m.Location = new System.Drawing.Point(90, 64);
            this.rbC1m.Name = "rbC1m";
            this.rbC1m.Size = new System.Drawing.Size(68, 17);
            this.rbC1m.TabIndex = 10;
            this.rbC1m.TabStop = true;
            this.rbC1m.Text = "C1 Meter";
            this.rbC1m.UseVisualStyleBackColor = true;
            this.rbC1m.CheckedChanged += new System.EventHandler(this.rbC1M_CheckedChanged);
            // 
            // rbR2o
            // 
            this.rbR2o.AutoSize = true;
            this.rbR2o.Location = new System.Drawing.Point(90, 49);
            this.rbR2o.Name = "rbR2o";
            this.rbR2o.Size = new System.Drawing.Size(68, 17);
            this.rbR2o.TabIndex = 9;
            this.rbR2o.TabStop = true;
            this.rbR2o.Text = "R2 Other";
            this.rbR2o.UseVisualStyleBackColor = true;
            this.rbR2o.CheckedChanged += new System.EventHandler(this.rbR2o_CheckedChanged);
            // 
            // rbR2m
            // 
            this.rbR2m.AutoSize = true;
            this.rbR2m.Location = new System.Drawing.Point(90, 34);
            this.rbR2m.Name = "rbR2m";
            this.rbR2m.Size = new System.Drawing.Size(69, 17);
            this.rbR2m.TabIndex = 8;
            this.rbR2m.TabStop = true;
            this.rbR2m.Text = "R2 Meter";
            this.rbR2m.UseVisualStyleBackColor = true;
            this.rbR2m.CheckedChanged += new System.EventHandler(this.rbR2m_CheckedChanged);
            // 
            // rbT2o
            // 
            this.rbT2o.AutoSize = true;
            this.rbT2o.Location = new System.Drawing.Point(90, 19);
            this.rbT2o.Name = "rbT2o";
            this.rbT2o.Size = new System.Drawing.Size(67, 17);
            this.rbT2o.TabIndex = 7;
            this.rbT2o.TabStop = true;
            this.rbT2o.Text = "T2 Other";
            this.rbT2o.UseVisualStyleBackColor = true;
            this.rbT2o.CheckedChanged += new System.EventHandler(this.rbT2o_CheckedChanged);
            // 
            // rbT2m
            // 
            this.rbT2m.AutoSize = true;
            this.rbT2m.Location = new System.Drawing.Point(6, 109);
            this.rbT2m.Name = "rbT2m";
            this.rbT2m.Size = new System.Drawing.Size(68, 17);
            this.rbT2m.TabIndex = 6;
            this.rbT2m.TabStop = true;
            this.rbT2m.Text = "T2 Meter";
            this.rbT2m.UseVisualStyleBackColor = true;
            this.rbT2m.CheckedChanged += new System.EventHandler(this.rbT2m_CheckedChanged);
            // 
            // rbT1o
            // 
            this.rbT1o.AutoSize = true;
            this.rbT1o.Location = new System.Drawing.Point(6, 94);
            this.rbT1o.Name = "rbT1o";
            this.rbT1o.Size = new System.Drawing.Size(67, 17);
            this.rbT1o.TabIndex = 5;
            this.rbT1o.TabStop = true;
            this.rbT1o.Text = "T1 Other";
            this.rbT1o.UseVisualStyleBackColor = true;
            this.rbT1o.CheckedChanged += new System.EventHandler(this.rbT1o_CheckedChanged);
            // 
            // rbT1m
            // 
            this.rbT1m.AutoSize = true;
            this.rbT1m.Location = new System.Drawing.Point(6, 79);
            this.rbT1m.Name = "rbT1m";
            this.rbT1m.Size = new System.Drawing.Size(68, 17);
            this.rbT1m.TabIndex = 4;
            this.rbT1m.TabStop = true;
            this.rbT1m.Text = "T1 Meter";
            this.rbT1m.UseVisualStyleBackColor = true;
            this.rbT1m.CheckedChanged += new System.EventHandler(this.rbT1m_CheckedChanged);
            // 
            // rbS2o
            // 
            this.rbS2o.AutoSize = true;
            this.rbS2o.Location = new System.Drawing.Point(6, 64);
            this.rbS2o.Name = "rbS2o";
            this.rbS2o.Size = new System.Drawing.Size(67, 17);
            this.rbS2o.TabIndex = 3;
            this.rbS2o.TabStop = true;
            this.rbS2o.Text = "S2 Other";
            this.rbS2o.UseVisualStyleBackColor = true;
            this.rbS2o.CheckedChanged += new System.EventHandler(this.rbS2o_CheckedChanged);
            // 
            // rbS2m
            // 
            this.rbS2m.AutoSize = true;
            this.rbS2m.Location = new System.Drawing.Point(6, 49);
            this.rbS2m.Name = "rbS2m";
            this.rbS2m.Size = new System.Drawing.Size(68, 17);
            this.rbS2m.TabIndex = 2;
            this.rbS2m.TabStop = true;
            this.rbS2m.Text = "S2 Meter";
            this.rbS2m.UseVisualStyleBackColor = true;
            this.rbS2m.CheckedChanged += new System.EventHandler(this.rbS2m_CheckedChanged);
            // 
            // rbS1o
            // 
            this.rbS1o.AutoSize = true;
            this.rbS1o.Location = new System.Drawing.Point(6, 34);
            this.rbS1o.Name = "rbS1o";
            this.rbS1o.Size = new System.Drawing.Size(67, 17);
            this.rbS1o.TabIndex = 1;
            this.rbS1o.TabStop = true;
            this.rbS1o.Text = "S1 Other";
            this.rbS1o.UseVisualStyleBackColor = true;
            this.rbS1o.CheckedChanged += new System.EventHandler(this.rbS1o_CheckedChanged);
            // 
            // rbS1m
            // 
            this.rbS1m.AutoSize = true;
            this.rbS1m.Location = new System.Drawing.Point(6, 19);
            this.rbS1m.Name = "rbS1m";
            this.rbS1m.Size = new System.Drawing.Size(68, 17);
            this.rbS1m.TabIndex = 0;
            this.rbS1m.TabStop = true;
            this.rbS1m.Text = "S1 Meter";
            this.rbS1m.UseVisualStyleBackColor = true;
            this.rbS1m.CheckedChanged += new System.EventHandler(this.rbS1m_CheckedChanged);
            // 
            // gbSerialRxFormat
            // 
            this.gbSerialRxFormat.Controls.Add(this.cbRxCIField);
            this.gbSerialRxFormat.Controls.Add(this.cbRxAField);
            this.gbSerialRxFormat.Controls.Add(this.cbRxMField);
            this.gbSerialRxFormat.Controls.Add(this.cbRxCField);
            this.gbSerialRxFormat.Controls.Add(this.cbRxLength);
            this.gbSerialRxFormat.Location = new System.Drawing.Point(279, 9);
            this.gbSerialRxFormat.Name = "gbSerialRxFormat";
            this.gbSerialRxFormat.Size = new System.Drawing.Size(104, 101);
            this.gbSerialRxFormat.TabIndex = 3;
            this.gbSerialRxFormat.TabStop = false;
            this.gbSerialRxFormat.Text = "Serial Rx Format";
            // 
            // cbRxCIField
            // 
            this.cbRxCIField.AutoSize = true;
            this.cbRxCIField.Location = new System.Drawing.Point(6, 78);
            this.cbRxCIField.Name = "cbRxCIField";
            this.cbRxCIField.Size = new System.Drawing.Size(61, 17);
            this.cbRxCIField.TabIndex = 4;
            this.cbRxCIField.Text = "CI Field";
            this.cbRxCIField.UseVisualStyleBackColor = true;
            this.cbRxCIField.CheckedChanged += new System.EventHandler(this.cbRxCIField_CheckedChanged);
            // 
            // cbRxAField
            // 
            this.cbRxAField.AutoSize = true;
            this.cbRxAField.Location = new System.Drawing.Point(6, 64);
            this.cbRxAField.Name = "cbRxAField";
            this.cbRxAField.Size = new System.Drawing.Size(58, 17);
            this.cbRxAField.TabIndex = 3;
            this.cbRxAField.Text = "A Field";
            this.cbRxAField.UseVisualStyleBackColor = true;
            this.cbRxAField.CheckedChanged += new System.EventHandler(this.cbRxAField_CheckedChanged);
            // 
            // cbRxMField
            // 
            this.cbRxMField.AutoSize = true;
            this.cbRxMField.Location = new System.Drawing.Point(6, 50);
            this.cbRxMField.Name = "cbRxMField";
            this.cbRxMField.Size = new System.Drawing.Size(60, 17);
            this.cbRxMField.TabIndex = 2;
            this.cbRxMField.Text = "M Field";
            this.cbRxMField.UseVisualStyleBackColor = true;
            this.cbRxMField.CheckedChanged += new System.EventHandler(this.cbRxMField_CheckedChanged);
            // 
            // cbRxCField
            // 
            this.cbRxCField.AutoSize = true;
            this.cbRxCField.Location = new System.Drawing.Point(6, 36);
            this.cbRxCField.Name = "cbRxCField";
            this.cbRxCField.Size = new System.Drawing.Size(58, 17);
            this.cbRxCField.TabIndex = 1;
            this.cbRxCField.Text = "C Field";
            this.cbRxCField.UseVisualStyleBackColor = true;
            this.cbRxCField.CheckedChanged += new System.EventHandler(this.cbRxCField_CheckedChanged);
            // 
            // cbRxLength
            // 
            this.cbRxLength.AutoSize = true;
            this.cbRxLength.Location = new System.Drawing.Point(6, 22);
            this.cbRxLength.Name = "cbRxLength";
            this.cbRxLength.Size = new System.Drawing.Size(59, 17);
            this.cbRxLength.TabIndex = 0;
            this.cbRxLength.Text = "Length";
            this.cbRxLength.UseVisualStyleBackColor = true;
            this.cbRxLength.CheckedChanged += new System.EventHandler(this.cbRxLength_CheckedChanged);
            // 
            // rbTxFormat
            // 
            this.rbTxFormat.Controls.Add(this.cbTxRSSI);
            this.rbTxFormat.Controls.Add(this.cbTxWakeUpChar);
            this.rbTxFormat.Controls.Add(this.cbTxLQI);
            this.rbTxFormat.Controls.Add(this.cbTxCIField);
            this.rbTxFormat.Controls.Add(this.cbTxAField);
            this.rbTxFormat.Controls.Add(this.cbTxMField);
            this.rbTxFormat.Controls.Add(this.cbTxCField);
            this.rbTxFormat.Controls.Add(this.cbTxLength);
            this.rbTxFormat.Location = new System.Drawing.Point(279, 114);
            this.rbTxFormat.Name = "rbTxFormat";
            this.rbTxFormat.Size = new System.Drawing.Size(103, 154);
            this.rbTxFormat.TabIndex = 7;
            this.rbTxFormat.TabStop = false;
            this.rbTxFormat.Text = "Serial Tx Format";
            // 
            // cbTxRSSI
            // 
            this.cbTxRSSI.AutoSize = true;
            this.cbTxRSSI.Location = new System.Drawing.Point(6, 126);
            this.cbTxRSSI.Name = "cbTxRSSI";
            this.cbTxRSSI.Size = new System.Drawing.Size(51, 17);
            this.cbTxRSSI.TabIndex = 7;
            this.cbTxRSSI.Text = "RSSI";
            this.cbTxRSSI.UseVisualStyleBackColor = true;
            // 
            // cbTxWakeUpChar
            // 
            this.cbTxWakeUpChar.AutoSize = true;
            this.cbTxWakeUpChar.Location = new System.Drawing.Point(6, 110);
            this.cbTxWakeUpChar.Name = "cbTxWakeUpChar";
            this.cbTxWakeUpChar.Size = new System.Drawing.Size(95, 17);
            this.cbTxWakeUpChar.TabIndex = 6;
            this.cbTxWakeUpChar.Text = "Wake-up Char";
            this.cbTxWakeUpChar.UseVisualStyleBackColor = true;
            // 
            // cbTxLQI
            // 
            this.cbTxLQI.AutoSize = true;
            this.cbTxLQI.Location = new System.Drawing.Point(6, 96);
            this.cbTxLQI.Name = "cbTxLQI";
            this.cbTxLQI.Size = new System.Drawing.Size(43, 17);
            this.cbTxLQI.TabIndex = 5;
            this.cbTxLQI.Text = "LQI";
            this.cbTxLQI.UseVisualStyleBackColor = true;
            // 
            // cbTxCIField
            // 
            this.cbTxCIField.AutoSize = true;
            this.cbTxCIField.Location = new System.Drawing.Point(6, 82);
            this.cbTxCIField.Name = "cbTxCIField";
            this.cbTxCIField.Size = new System.Drawing.Size(61, 17);
            this.cbTxCIField.TabIndex = 4;
            this.cbTxCIField.Text = "CI Field";
            this.cbTxCIField.UseVisualStyleBackColor = true;
            // 
            // cbTxAField
            // 
            this.cbTxAField.AutoSize = true;
            this.cbTxAField.Location = new System.Drawing.Point(6, 68);
            this.cbTxAField.Name = "cbTxAField";
            this.cbTxAField.Size = new System.Drawing.Size(58, 17);
            this.cbTxAField.TabIndex = 3;
            this.cbTxAField.Text = "A Field";
            this.cbTxAField.UseVisualStyleBackColor = true;
            // 
            // cbTxMField
            // 
            this.cbTxMField.AutoSize = true;
            this.cbTxMField.Location = new System.Drawing.Point(6, 54);
            this.cbTxMField.Name = "cbTxMField";
            this.cbTxMField.Size = new System.Drawing.Size(60, 17);
            this.cbTxMField.TabIndex = 2;
            this.cbTxMField.Text = "M Field";
            this.cbTxMField.UseVisualStyleBackColor = true;
            // 
            // cbTxCField
            // 
            this.cbTxCField.AutoSize = true;
            this.cbTxCField.Location = new System.Drawing.Point(6, 40);
            this.cbTxCField.Name = "cbTxCField";
            this.cbTxCField.Size = new System.Drawing.Size(58, 17);
            this.cbTxCField.TabIndex = 1;
            this.cbTxCField.Text = "C Field";
            this.cbTxCField.UseVisualStyleBackColor = true;
            // 
            // cbTxLength
            // 
            this.cbTxLength.AutoSize = true;
            this.cbTxLength.Location = new System.Drawing.Point(6, 26);
            this.cbTxLength.Name = "cbTxLength";
            this.cbTxLength.Size = new System.Drawing.Size(59, 17);
            this.cbTxLength.TabIndex = 0;
            this.cbTxLength.Text = "Length";
            this.cbTxLength.UseVisualStyleBackColor = true;
            // 
            // gbRxField
            // 
            this.gbRxField.Controls.Add(this.gbCIField);
            this.gbRxField.Controls.Add(this.gbAFields);
            this.gbRxField.Controls.Add(this.gbMField);
            this.gbRxField.Controls.Add(this.gbCField);
            this.gbRxField.Location = new System.Drawing.Point(389, 178);
            this.gbRxField.Name = "gbRxField";
            this.gbRxField.Size = new System.Drawing.Size(532, 90);
            this.gbRxField.TabIndex = 12;
            this.gbRxField.TabStop = false;
            this.gbRxField.Text = "MBus Fields";
            // 
            // gbCIField
            // 
            this.gbCIField.Controls.Add(this.tbCIField);
            this.gbCIField.Location = new System.Drawing.Point(462, 27);
            this.gbCIField.Name = "gbCIField";
            this.gbCIField.Size = new System.Drawing.Size(62, 46);
            this.gbCIField.TabIndex = 6;
            this.gbCIField.TabStop = false;
            this.gbCIField.Text = "CI Field";
            this.gbCIField.EnabledChanged += new System.EventHandler(this.gbCIField_EnabledChanged);
            // 
            // tbCIField
            // 
            this.tbCIField.Location = new System.Drawing.Point(5, 19);
            this.tbCIField.MaxLength = 3;
            this.tbCIField.Name = "tbCIField";
            this.tbCIField.Size = new System.Drawing.Size(40, 20);
            this.tbCIField.TabIndex = 0;
            this.tbCIField.TextChanged += new System.EventHandler(this.tbCIField_TextChanged);
            this.tbCIField.MouseHover += new System.EventHandler(this.tbCIField_MouseHover);
            // 
            // gbAFields
            // 
            this.gbAFields.Controls.Add(this.tbAField5);
            this.gbAFields.Controls.Add(this.tbAField4);
            this.gbAFields.Controls.Add(this.tbAField3);
            this.gbAFields.Controls.Add(this.tbAField2);
            this.gbAFields.Controls.Add(this.tbAField1);
            this.gbAFields.Controls.Add(this.tbAField0);
            this.gbAFields.Location = new System.Drawing.Point(173, 27);
            this.gbAFields.Name = "gbAFields";
            this.gbAFields.Size = new System.Drawing.Size(283, 46);
            this.gbAFields.TabIndex = 2;
            this.gbAFields.TabStop = false;
            this.gbAFields.Text = "A Field";
            this.gbAFields.EnabledChanged += new System.EventHandler(this.gbAFields_EnabledChanged);
            // 
            // tbAField5
            // 
            this.tbAField5.Location = new System.Drawing.Point(236, 19);
            this.tbAField5.MaxLength = 3;
            this.tbAField5.Name = "tbAField5";
            this.tbAField5.Size = new System.Drawing.Size(40, 20);
            this.tbAField5.TabIndex = 5;
            this.tbAField5.TextChanged += new System.EventHandler(this.tbAField5_TextChanged);
            this.tbAField5.MouseHover += new System.EventHandler(this.tbAField5_MouseHover);
            // 
            // tbAField4
            // 
            this.tbAField4.Location = new System.Drawing.Point(190, 19);
            this.tbAField4.MaxLength = 3;
            this.tbAField4.Name = "tbAField4";
            this.tbAField4.Size = new System.Drawing.Size(40, 20);
            this.tbAField4.TabIndex = 4;
            this.tbAField4.TextChanged += new System.EventHandler(this.tbAField4_TextChanged);
            this.tbAField4.MouseHover += new System.EventHandler(this.tbAField4_MouseHover);
            // 
            // tbAField3
            // 
            this.tbAField3.Location = new System.Drawing.Point(144, 19);
            this.tbAField3.MaxLength = 3;
            this.tbAField3.Name = "tbAField3";
            this.tbAField3.Size = new System.Drawing.Size(40, 20);
            this.tbAField3.TabIndex = 3;
            this.tbAField3.TextChanged += new System.EventHandler(this.tbAField3_TextChanged);
            this.tbAField3.MouseHover += new System.EventHandler(this.tbAField3_MouseHover);
            // 
            // tbAField2
            // 
            this.tbAField2.Location = new System.Drawing.Point(98, 19);
            this.tbAField2.MaxLength = 3;
            this.tbAField2.Name = "tbAField2";
            this.tbAField2.Size = new System.Drawing.Size(40, 20);
            this.tbAField2.TabIndex = 2;
            this.tbAField2.TextChanged += new System.EventHandler(this.tbAField2_TextChanged);
            this.tbAField2.MouseHover += new System.EventHandler(this.tbAField2_MouseHover);
            // 
            // tbAField1
            // 
            this.tbAField1.Location = new System.Drawing.Point(52, 19);
            this.tbAField1.MaxLength = 3;
            this.tbAField1.Name = "tbAField1";
            this.tbAField1.Size = new System.Drawing.Size(40, 20);
            this.tbAField1.TabIndex = 1;
            this.tbAField1.TextChanged += new System.EventHandler(this.tbAField1_TextChanged);
            this.tbAField1.MouseHover += new System.EventHandler(this.tbAField1_MouseHover);
            // 
            // tbAField0
            // 
            this.tbAField0.Location = new System.Drawing.Point(6, 19);
            this.tbAField0.MaxLength = 3;
            this.tbAField0.Name = "tbAField0";
            this.tbAField0.Size = new System.Drawing.Size(40, 20);
            this.tbAField0.TabIndex = 0;
            this.tbAField0.TextChanged += new System.EventHandler(this.tbAField0_TextChanged);
            this.tbAField0.MouseHover += new System.EventHandler(this.tbAField0_MouseHover);
            // 
            // gbMField
            // 
            this.gbMField.Controls.Add(this.tbMField1);
            this.gbMField.Controls.Add(this.tbMField0);
            this.gbMField.Location = new System.Drawing.Point(67, 27);
            this.gbMField.Name = "gbMField";
            this.gbMField.Size = new System.Drawing.Size(100, 46);
            this.gbMField.TabIndex = 1;
            this.gbMField.TabStop = false;
            this.gbMField.Text = "M Field";
            this.gbMField.EnabledChanged += new System.EventHandler(this.gbMField_EnabledChanged);
            // 
            // tbMField1
            // 
            this.tbMField1.Location = new System.Drawing.Point(52, 19);
            this.tbMField1.MaxLength = 3;
            this.tbMField1.Name = "tbMField1";
            this.tbMField1.Size = new System.Drawing.Size(40, 20);
            this.tbMField1.TabIndex = 1;
            this.tbMField1.TextChanged += new System.EventHandler(this.tbMField1_TextChanged);
            this.tbMField1.MouseHover += new System.EventHandler(this.tbMField1_MouseHover);
            // 
            // tbMField0
            // 
            this.tbMField0.Location = new System.Drawing.Point(6, 19);
            this.tbMField0.MaxLength = 3;
            this.tbMField0.Name = "tbMField0";
            this.tbMField0.Size = new System.Drawing.Size(40, 20);
            this.tbMField0.TabIndex = 0;
            this.tbMField0.TextChanged += new System.EventHandler(this.tbMField0_TextChanged);
            this.tbMField0.MouseHover += new System.EventHandler(this.tbMField0_MouseHover);
            // 
            // gbCField
            // 
            this.gbCField.Controls.Add(this.tbCField);
            this.gbCField.Location = new System.Drawing.Point(5, 27);
            this.gbCField.Name = "gbCField";
            this.gbCField.Size = new System.Drawing.Size(56, 46);
            this.gbCField.TabIndex = 0;
            this.gbCField.TabStop = false;
            this.gbCField.Text = "C Field";
            this.gbCField.EnabledChanged += new System.EventHandler(this.gbCField_EnabledChanged);
            // 
            // tbCField
            // 
            this.tbCField.Location = new System.Drawing.Point(6, 19);
            this.tbCField.MaxLength = 3;
            this.tbCField.Name = "tbCField";
            this.tbCField.Size = new System.Drawing.Size(40, 20);
            this.tbCField.TabIndex = 0;
            this.tbCField.TextChanged += new System.EventHandler(this.tbCField_TextChanged);
            this.tbCField.MouseHover += new System.EventHandler(this.tbCField_MouseHover);
            // 
            // gbSerialSpeed
            // 
            this.gbSerialSpeed.Controls.Add(this.rb115200baud);
            this.gbSerialSpeed.Controls.Add(this.rb57600baud);
            this.gbSerialSpeed.Controls.Add(this.rb38400baud);
            this.gbSerialSpeed.Controls.Add(this.rb19200baud);
            this.gbSerialSpeed.Controls.Add(this.rb9600baud);
            this.gbSerialSpeed.Controls.Add(this.rb4800baud);
            this.gbSerialSpeed.Controls.Add(this.rb2400baud);
            this.gbSerialSpeed.Controls.Add(this.rb1200baud);
            this.gbSerialSpeed.Location = new System.Drawing.Point(696, 9);
            this.gbSerialSpeed.Name = "gbSerialSpeed";
            this.gbSerialSpeed.Size = new System.Drawing.Size(98, 167);
            this.gbSerialSpeed.TabIndex = 9;
            this.gbSerialSpeed.TabStop = false;
            this.gbSerialSpeed.Text = "Serial Speed";
            // 
            // rb115200baud
            // 
            this.rb115200baud.AutoSize = true;
            this.rb115200baud.Location = new System.Drawing.Point(6, 132);
            this.rb115200baud.Name = "rb115200baud";
            this.rb115200baud.Size = new System.Drawing.Size(90, 17);
            this.rb115200baud.TabIndex = 7;
            this.rb115200baud.TabStop = true;
            this.rb115200baud.Text = "115200 bits/s";
            this.rb115200baud.UseVisualStyleBackColor = true;
            this.rb115200baud.CheckedChanged += new System.EventHandler(this.rb115200baud_CheckedChanged);
            // 
            // rb57600baud
            // 
            this.rb57600baud.AutoSize = true;
            this.rb57600baud.Location = new System.Drawing.Point(6, 117);
            this.rb57600baud.Name = "rb57600baud";
            this.rb57600baud.Size = new System.Drawing.Size(84, 17);
            this.rb57600baud.TabIndex = 6;
            this.rb57600baud.TabStop = true;
            this.rb57600baud.Text = "57600 bits/s";
            this.rb57600baud.UseVisualStyleBackColor = true;
            this.rb57600baud.CheckedChanged += new System.EventHandler(this.rb57600baud_CheckedChanged);
            // 
            // rb38400baud
            // 
            this.rb38400baud.AutoSize = true;
            this.rb38400baud.Location = new System.Drawing.Point(6, 102);
            this.rb38400baud.Name = "rb38400baud";
            this.rb38400baud.Size = new System.Drawing.Size(84, 17);
            this.rb38400baud.TabIndex = 5;
            this.rb38400baud.TabStop = true;
            this.rb38400baud.Text = "38400 bits/s";
            this.rb38400baud.UseVisualStyleBackColor = true;
            this.rb38400baud.CheckedChanged += new System.EventHandler(this.rb38400baud_CheckedChanged);
            // 
            // rb19200baud
            // 
            this.rb19200baud.AutoSize = true;
            this.rb19200baud.Location = new System.Drawing.Point(6, 87);
            this.rb19200baud.Name = "rb19200baud";
            this.rb19200baud.Size = new System.Drawing.Size(84, 17);
            this.rb19200baud.TabIndex = 4;
            this.rb19200baud.TabStop = true;
            this.rb19200baud.Text = "19200 bits/s";
            this.rb19200baud.UseVisualStyleBackColor = true;
            this.rb19200baud.CheckedChanged += new System.EventHandler(this.rb19200baud_CheckedChanged);
            // 
            // rb9600baud
            // 
            this.rb9600baud.AutoSize = true;
            this.rb9600baud.Location = new System.Drawing.Point(6, 72);
            this.rb9600baud.Name = "rb9600baud";
            this.rb9600baud.Size = new System.Drawing.Size(78, 17);
            this.rb9600baud.TabIndex = 3;
            this.rb9600baud.TabStop = true;
            this.rb9600baud.Text = "9600 bits/s";
            this.rb9600baud.UseVisualStyleBackColor = true;
            this.rb9600baud.CheckedChanged += new System.EventHandler(this.rb9600baud_CheckedChanged);
            // 
            // rb4800baud
            // 
            this.rb4800baud.AutoSize = true;
            this.rb4800baud.Location = new System.Drawing.Point(6, 57);
            this.rb4800baud.Name = "rb4800baud";
            this.rb4800baud.Size = new System.Drawing.Size(78, 17);
            this.rb4800baud.TabIndex = 2;
            this.rb4800baud.TabStop = true;
            this.rb4800baud.Text = "4800 bits/s";
            this.rb4800baud.UseVisualStyleBackColor = true;
            this.rb4800baud.CheckedChanged += new System.EventHandler(this.rb4800baud_CheckedChanged);
            // 
            // rb2400baud
            // 
            this.rb2400baud.AutoSize = true;
            this.rb2400baud.Location = new System.Drawing.Point(6, 42);
            this.rb2400baud.Name = "rb2400baud";
            this.rb2400baud.Size = new System.Drawing.Size(78, 17);
            this.rb2400baud.TabIndex = 1;
            this.rb2400baud.TabStop = true;
            this.rb2400baud.Text = "2400 bits/s";
            this.rb2400baud.UseVisualStyleBackColor = true;
            this.rb2400baud.CheckedChanged += new System.EventHandler(this.rb2400baud_CheckedChanged);
            // 
            // rb1200baud
            // 
            this.rb1200baud.AutoSize = true;
            this.rb1200baud.Location = new System.Drawing.Point(6, 27);
            this.rb1200baud.Name = "rb1200baud";
            this.rb1200baud.Size = new System.Drawing.Size(78, 17);
            this.rb1200baud.TabIndex = 0;
            this.rb1200baud.TabStop = true;
            this.rb1200baud.Text = "1200 bits/s";
            this.rb1200baud.UseVisualStyleBackColor = true;
            this.rb1200baud.CheckedChanged += new System.EventHandler(this.rb1200baud_CheckedChanged);
            // 
            // gbRadioChannel
            // 
            this.gbRadioChannel.Controls.Add(this.rbCh9);
            this.gbRadioChannel.Controls.Add(this.rbCh8);
            this.gbRadioChannel.Controls.Add(this.rbCh7);
            this.gbRadioChannel.Controls.Add(this.rbCh6);
            this.gbRadioChannel.Controls.Add(this.rbCh5);
            this.gbRadioChannel.Controls.Add(this.rbCh4);
            this.gbRadioChannel.Controls.Add(this.rbCh3);
            this.gbRadioChannel.Controls.Add(this.rbCh2);
            this.gbRadioChannel.Controls.Add(this.rbCh1);
            this.gbRadioChannel.Controls.Add(this.rbCh0);
            this.gbRadioChannel.Enabled = false;
            this.gbRadioChannel.Location = new System.Drawing.Point(389, 9);
            this.gbRadioChannel.Name = "gbRadioChannel";
            this.gbRadioChannel.Size = new System.Drawing.Size(169, 101);
            this.gbRadioChannel.TabIndex = 4;
            this.gbRadioChannel.TabStop = false;
            this.gbRadioChannel.Text = "Radio Channel";
            // 
            // rbCh9
            // 
            this.rbCh9.AutoSize = true;
            this.rbCh9.Location = new System.Drawing.Point(89, 82);
            this.rbCh9.Name = "rbCh9";
            this.rbCh9.Size = new System.Drawing.Size(31, 17);
            this.rbCh9.TabIndex = 9;
            this.rbCh9.TabStop = true;
            this.rbCh9.Text = "9";
            this.rbCh9.UseVisualStyleBackColor = true;
            // 
            // rbCh8
            // 
            this.rbCh8.AutoSize = true;
            this.rbCh8.Location = new System.Drawing.Point(11, 82);
            this.rbCh8.Name = "rbCh8";
            this.rbCh8.Size = new System.Drawing.Size(31, 17);
            this.rbCh8.TabIndex = 8;
            this.rbCh8.TabStop = true;
            this.rbCh8.Text = "8";
            this.rbCh8.UseVisualStyleBackColor = true;
            // 
            // rbCh7
            // 
            this.rbCh7.AutoSize = true;
            this.rbCh7.Location = new System.Drawing.Point(89, 64);
            this.rbCh7.Name = "rbCh7";
            this.rbCh7.Size = new System.Drawing.Size(31, 17);
            this.rbCh7.TabIndex = 7;
            this.rbCh7.TabStop = true;
            this.rbCh7.Text = "7";
            this.rbCh7.UseVisualStyleBackColor = true;
            // 
            // rbCh6
            // 
            this.rbCh6.AutoSize = true;
            this.rbCh6.Location = new System.Drawing.Point(11, 64);
            this.rbCh6.Name = "rbCh6";
            this.rbCh6.Size = new System.Drawing.Size(31, 17);
            this.rbCh6.TabIndex = 6;
            this.rbCh6.TabStop = true;
            this.rbCh6.Text = "6";
            this.rbCh6.UseVisualStyleBackColor = true;
            // 
            // rbCh5
            // 
            this.rbCh5.AutoSize = true;
            this.rbCh5.Location = new System.Drawing.Point(89, 46);
            this.rbCh5.Name = "rbCh5";
            this.rbCh5.Size = new System.Drawing.Size(31, 17);
            this.rbCh5.TabIndex = 5;
            this.rbCh5.TabStop = true;
            this.rbCh5.Text = "5";
            this.rbCh5.UseVisualStyleBackColor = true;
            // 
            // rbCh4
            // 
            this.rbCh4.AutoSize = true;
            this.rbCh4.Location = new System.Drawing.Point(11, 46);
            this.rbCh4.Name = "rbCh4";
            this.rbCh4.Size = new System.Drawing.Size(31, 17);
            this.rbCh4.TabIndex = 4;
            this.rbCh4.TabStop = true;
            this.rbCh4.Text = "4";
            this.rbCh4.UseVisualStyleBackColor = true;
            // 
            // rbCh3
            // 
            this.rbCh3.AutoSize = true;
            this.rbCh3.Location = new System.Drawing.Point(89, 28);
            this.rbCh3.Name = "rbCh3";
            this.rbCh3.Size = new System.Drawing.Size(31, 17);
            this.rbCh3.TabIndex = 3;
            this.rbCh3.TabStop = true;
            this.rbCh3.Text = "3";
            this.rbCh3.UseVisualStyleBackColor = true;
            // 
            // rbCh2
            // 
            this.rbCh2.AutoSize = true;
            this.rbCh2.Location = new System.Drawing.Point(11, 28);
            this.rbCh2.Name = "rbCh2";
            this.rbCh2.Size = new System.Drawing.Size(31, 17);
            this.rbCh2.TabIndex = 2;
            this.rbCh2.TabStop = true;
            this.rbCh2.Text = "2";
            this.rbCh2.UseVisualStyleBackColor = true;
            // 
            // rbCh1
            // 
            this.rbCh1.AutoSize = true;
            this.rbCh1.Location = new System.Drawing.Point(89, 12);
            this.rbCh1.Name = "rbCh1";
            this.rbCh1.Size = new System.Drawing.Size(31, 17);
            this.rbCh1.TabIndex = 1;
            this.rbCh1.TabStop = true;
            this.rbCh1.Text = "1";
            this.rbCh1.UseVisualStyleBackColor = true;
            // 
            // rbCh0
            // 
            this.rbCh0.AutoSize = true;
            this.rbCh0.Location = new System.Drawing.Point(11, 12);
            this.rbCh0.Name = "rbCh0";
            this.rbCh0.Size = new System.Drawing.Size(31, 17);
            this.rbCh0.TabIndex = 0;
            this.rbCh0.TabStop = true;
            this.rbCh0.Text = "0";
            this.rbCh0.UseVisualStyleBackColor = true;
            // 
            // gbPreamble
            // 
            this.gbPreamble.Controls.Add(this.rbLongPreamb);
            this.gbPreamble.Controls.Add(this.rbShortPreamb);
            this.gbPreamble.Location = new System.Drawing.Point(389, 114);
            this.gbPreamble.Name = "gbPreamble";
            this.gbPreamble.Size = new System.Drawing.Size(169, 62);
            this.gbPreamble.TabIndex = 8;
            this.gbPreamble.TabStop = false;
            this.gbPreamble.Text = "Preamble Length";
            // 
            // rbLongPreamb
            // 
            this.rbLongPreamb.AutoSize = true;
            this.rbLongPreamb.Location = new System.Drawing.Point(6, 34);
            this.rbLongPreamb.Name = "rbLongPreamb";
            this.rbLongPreamb.Size = new System.Drawing.Size(96, 17);
            this.rbLongPreamb.TabIndex = 3;
            this.rbLongPreamb.TabStop = true;
            this.rbLongPreamb.Text = "Long Preamble";
            this.rbLongPreamb.UseVisualStyleBackColor = true;
            // 
            // rbShortPreamb
            // 
            this.rbShortPreamb.AutoSize = true;
            this.rbShortPreamb.Location = new System.Drawing.Point(6, 19);
            this.rbShortPreamb.Name = "rbShortPreamb";
            this.rbShortPreamb.Size = new System.Drawing.Size(97, 17);
            this.rbShortPreamb.TabIndex = 2;
            this.rbShortPreamb.TabStop = true;
            this.rbShortPreamb.Text = "Short Preamble";
            this.rbShortPreamb.UseVisualStyleBackColor = true;
            // 
            // gbRadioPower
            // 
            this.gbRadioPower.Controls.Add(this.rb4dBm);
            this.gbRadioPower.Controls.Add(this.rb3dBm);
            this.gbRadioPower.Controls.Add(this.rb2dBm);
            this.gbRadioPower.Controls.Add(this.rb1dBm);
            this.gbRadioPower.Location = new System.Drawing.Point(567, 9);
            this.gbRadioPower.Name = "gbRadioPower";
            this.gbRadioPower.Size = new System.Drawing.Size(120, 101);
            this.gbRadioPower.TabIndex = 2;
            this.gbRadioPower.TabStop = false;
            this.gbRadioPower.Text = "Radio Output Power";
            // 
            // rb4dBm
            // 
            this.rb4dBm.AutoSize = true;
            this.rb4dBm.Location = new System.Drawing.Point(6, 75);
            this.rb4dBm.Name = "rb4dBm";
            this.rb4dBm.Size = new System.Drawing.Size(67, 17);
            this.rb4dBm.TabIndex = 3;
            this.rb4dBm.TabStop = true;
            this.rb4dBm.Text = "+14 dBm";
            this.rb4dBm.UseVisualStyleBackColor = true;
            // 
            // rb3dBm
            // 
            this.rb3dBm.AutoSize = true;
            this.rb3dBm.Location = new System.Drawing.Point(6, 57);
            this.rb3dBm.Name = "rb3dBm";
            this.rb3dBm.Size = new System.Drawing.Size(67, 17);
            this.rb3dBm.TabIndex = 2;
            this.rb3dBm.TabStop = true;
            this.rb3dBm.Text = "+10 dBm";
            this.rb3dBm.UseVisualStyleBackColor = true;
            // 
            // rb2dBm
            // 
            this.rb2dBm.AutoSize = true;
            this.rb2dBm.Location = new System.Drawing.Point(6, 38);
            this.rb2dBm.Name = "rb2dBm";
            this.rb2dBm.Size = new System.Drawing.Size(61, 17);
            this.rb2dBm.TabIndex = 1;
            this.rb2dBm.TabStop = true;
            this.rb2dBm.Text = "+5 dBm";
            this.rb2dBm.UseVisualStyleBackColor = true;
            // 
            // rb1dBm
            // 
            this.rb1dBm.AutoSize = true;
            this.rb1dBm.Location = new System.Drawing.Point(6, 19);
            this.rb1dBm.Name = "rb1dBm";
            this.rb1dBm.Size = new System.Drawing.Size(55, 17);
            this.rb1dBm.TabIndex = 0;
            this.rb1dBm.TabStop = true;
            this.rb1dBm.Text = "0 dBm";
            this.rb1dBm.UseVisualStyleBackColor = true;
            // 
            // gbTimeOut
            // 
            this.gbTimeOut.Controls.Add(this.tbTimeout);
            this.gbTimeOut.Location = new System.Drawing.Point(567, 114);
            this.gbTimeOut.Name = "gbTimeOut";
            this.gbTimeOut.Size = new System.Drawing.Size(120, 62);
            this.gbTimeOut.TabIndex = 5;
            this.gbTimeOut.TabStop = false;
            this.gbTimeOut.Text = "Serial Time-Out";
            // 
            // tbTimeout
            // 
            this.tbTimeout.Location = new System.Drawing.Point(11, 28);
            this.tbTimeout.MaxLength = 3;
            this.tbTimeout.Name = "tbTimeout";
            this.tbTimeout.Size = new System.Drawing.Size(55, 20);
            this.tbTimeout.TabIndex = 0;
            this.tbTimeout.TextChanged += new System.EventHandler(this.tbTimeout_TextChanged);
            this.tbTimeout.Leave += new System.EventHandler(this.tbTimeout_Leave);
            this.tbTimeout.MouseHover += new System.EventHandler(this.tbTimeout_MouseHover);
            // 
            // gbWakeupOptions
            // 
            this.gbWakeupOptions.Controls.Add(this.cbTimerWakeUp);
            this.gbWakeupOptions.Controls.Add(this.cbSerialWakeUp);
            this.gbWakeupOptions.Controls.Add(this.cbEnableLowPwr);
            this.gbWakeupOptions.Location = new System.Drawing.Point(803, 9);
            this.gbWakeupOptions.Name = "gbWakeupOptions";
            this.gbWakeupOptions.Size = new System.Drawing.Size(118, 72);
            this.gbWakeupOptions.TabIndex = 10;
            this.gbWakeupOptions.TabStop = false;
            this.gbWakeupOptions.Text = "Wakeup Options";
            // 
            // cbTimerWakeUp
            // 
            this.cbTimerWakeUp.AutoSize = true;
            this.cbTimerWakeUp.Enabled = false;
            this.cbTimerWakeUp.Location = new System.Drawing.Point(6, 50);
            this.cbTimerWakeUp.Name = "cbTimerWakeUp";
            this.cbTimerWakeUp.Size = new System.Drawing.Size(52, 17);
            this.cbTimerWakeUp.TabIndex = 2;
            this.cbTimerWakeUp.Text = "Timer";
            this.cbTimerWakeUp.UseVisualStyleBackColor = true;
            // 
            // cbSerialWakeUp
            // 
            this.cbSerialWakeUp.AutoSize = true;
            this.cbSerialWakeUp.Enabled = false;
            this.cbSerialWakeUp.Location = new System.Drawing.Point(6, 36);
            this.cbSerialWakeUp.Name = "cbSerialWakeUp";
            this.cbSerialWakeUp.Size = new System.Drawing.Size(52, 17);
            this.cbSerialWakeUp.TabIndex = 1;
            this.cbSerialWakeUp.Text = "Serial";
            this.cbSerialWakeUp.UseVisualStyleBackColor = true;
            // 
            // cbEnableLowPwr
            // 
            this.cbEnableLowPwr.AutoSize = true;
            this.cbEnableLowPwr.Location = new System.Drawing.Point(6, 21);
            this.cbEnableLowPwr.Name = "cbEnableLowPwr";
            this.cbEnableLowPwr.Size = new System.Drawing.Size(79, 17);
            this.cbEnableLowPwr.TabIndex = 0;
            this.cbEnableLowPwr.Text = "Low Power";
            this.cbEnableLowPwr.UseVisualStyleBackColor = true;
            this.cbEnableLowPwr.CheckedChanged += new System.EventHandler(this.cbEnableLowPwr_CheckedChanged);
            // 
            // gbWakeUpTimeout
            // 
            this.gbWakeUpTimeout.Controls.Add(this.tbWakeupTimeout);
            this.gbWakeUpTimeout.Enabled = false;
            this.gbWakeUpTimeout.Location = new System.Drawing.Point(803, 130);
            this.gbWakeUpTimeout.Name = "gbWakeUpTimeout";
            this.gbWakeUpTimeout.Size = new System.Drawing.Size(118, 46);
            this.gbWakeUpTimeout.TabIndex = 11;
            this.gbWakeUpTimeout.TabStop = false;
            this.gbWakeUpTimeout.Text = "Wakeup Time-Out";
            // 
            // tbWakeupTimeout
            // 
            this.tbWakeupTimeout.Location = new System.Drawing.Point(6, 19);
            this.tbWakeupTimeout.MaxLength = 3;
            this.tbWakeupTimeout.Name = "tbWakeupTimeout";
            this.tbWakeupTimeout.Size = new System.Drawing.Size(55, 20);
            this.tbWakeupTimeout.TabIndex = 0;
            this.tbWakeupTimeout.TextChanged += new System.EventHandler(this.tbWakeupTimeout_TextChanged);
            this.tbWakeupTimeout.MouseHover += new System.EventHandler(this.tbWakeupTimeout_MouseHover);
            // 
            // gbSleepTime
            // 
            this.gbSleepTime.Controls.Add(this.tbSleepTimeout);
            this.gbSleepTime.Enabled = false;
            this.gbSleepTime.Location = new System.Drawing.Point(803, 82);
            this.gbSleepTime.Name = "gbSleepTime";
            this.gbSleepTime.Size = new System.Drawing.Size(118, 46);
            this.gbSleepTime.TabIndex = 6;
            this.gbSleepTime.TabStop = false;
            this.gbSleepTime.Text = "Sleep Time";
            // 
            // tbSleepTimeout
            // 
            this.tbSleepTimeout.Location = new System.Drawing.Point(6, 19);
            this.tbSleepTimeout.MaxLength = 3;
            this.tbSleepTimeout.Name = "tbSleepTimeout";
            this.tbSleepTimeout.Size = new System.Drawing.Size(55, 20);
            this.tbSleepTimeout.TabIndex = 0;
            this.tbSleepTimeout.TextChanged += new System.EventHandler(this.tbSleepTimeout_TextChanged);
            this.tbSleepTimeout.MouseHover += new System.EventHandler(this.tbSleepTimeout_MouseHover);
            // 
            // gbAdvancedFeatures
            // 
            this.gbAdvancedFeatures.Controls.Add(this.gbTXPin);
            this.gbAdvancedFeatures.Controls.Add(this.gbFACTimeout);
            this.gbAdvancedFeatures.Controls.Add(this.gbFACtxD);
            this.gbAdvancedFeatures.Controls.Add(this.gbFACSlowTROMax);
            this.gbAdvancedFeatures.Controls.Add(this.gbFACSlowTROMin);
            this.gbAdvancedFeatures.Controls.Add(this.gbFACFastTROMax);
            this.gbAdvancedFeatures.Controls.Add(this.gbFACFastTROMin);
            this.gbAdvancedFeatures.Controls.Add(this.gbFacOpt);
            this.gbAdvancedFeatures.Controls.Add(this.gbSCLBTRAPeriod);
            this.gbAdvancedFeatures.Controls.Add(this.gbSCLBTRAFlat);
            this.gbAdvancedFeatures.Controls.Add(this.gbSCLBTRAMax);
            this.gbAdvancedFeatures.Controls.Add(this.gbMulticastAddress);
            this.gbAdvancedFeatures.Controls.Add(this.gbMCLBTBOMax);
            this.gbAdvancedFeatures.Controls.Add(this.gbSCLBTBOFlat);
            this.gbAdvancedFeatures.Controls.Add(this.gbSCLBTBOPeriod);
            this.gbAdvancedFeatures.Controls.Add(this.gbSCLBTBOMax);
            this.gbAdvancedFeatures.Controls.Add(this.gbSCLBTDelay);
            this.gbAdvancedFeatures.Controls.Add(this.gbLBTAdvOpt);
            this.gbAdvancedFeatures.Controls.Add(this.gbLBThreshold);
            this.gbAdvancedFeatures.Controls.Add(this.gbIndications);
            this.gbAdvancedFeatures.Controls.Add(this.gbCurrentCh);
            this.gbAdvancedFeatures.Controls.Add(this.gbChPlan);
            this.gbAdvancedFeatures.Controls.Add(this.gbRXPin);
            this.gbAdvancedFeatures.Controls.Add(this.gbRepeater);
            this.gbAdvancedFeatures.Controls.Add(this.gbRegmeter);
            this.gbAdvancedFeatures.Controls.Add(this.gbTxOptions);
            this.gbAdvancedFeatures.Controls.Add(this.gbRxFilter);
            this.gbAdvancedFeatures.Controls.Add(this.gbPart5);
            this.gbAdvancedFeatures.Location = new System.Drawing.Point(4, 273);
            this.gbAdvancedFeatures.Name = "gbAdvancedFeatures";
            this.gbAdvancedFeatures.Size = new System.Drawing.Size(917, 410);
            this.gbAdvancedFeatures.TabIndex = 14;
            this.gbAdvancedFeatures.TabStop = false;
            this.gbAdvancedFeatures.Text = "Advanced features";
            // 
            // gbTXPin
            // 
            this.gbTXPin.Controls.Add(this.numTXPin);
            this.gbTXPin.Enabled = false;
            this.gbTXPin.Location = new System.Drawing.Point(579, 63);
            this.gbTXPin.Name = "gbTXPin";
            this.gbTXPin.Size = new System.Drawing.Size(114, 44);
            this.gbTXPin.TabIndex = 33;
            this.gbTXPin.TabStop = false;
            this.gbTXPin.Text = "TX Pin";
            // 
            // numTXPin
            // 
            this.numTXPin.Location = new System.Drawing.Point(11, 16);
            this.numTXPin.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numTXPin.Name = "numTXPin";
            this.numTXPin.Size = new System.Drawing.Size(87, 20);
            this.numTXPin.TabIndex = 0;
            // 
            // gbFACTimeout
            // 
            this.gbFACTimeout.Controls.Add(this.tbFACTimeout);
            this.gbFACTimeout.Enabled = false;
            this.gbFACTimeout.Location = new System.Drawing.Point(329, 182);
            this.gbFACTimeout.Name = "gbFACTimeout";
            this.gbFACTimeout.Size = new System.Drawing.Size(86, 53);
            this.gbFACTimeout.TabIndex = 32;
            this.gbFACTimeout.TabStop = false;
            this.gbFACTimeout.Text = "FAC timeout";
            // 
            // tbFACTimeout
            // 
            this.tbFACTimeout.Location = new System.Drawing.Point(10, 20);
            this.tbFACTimeout.Name = "tbFACTimeout";
            this.tbFACTimeout.Size = new System.Drawing.Size(62, 20);
            this.tbFACTimeout.TabIndex = 0;
            this.tbFACTimeout.TextChanged += new System.EventHandler(this.tbFACTimeout_TextChanged);
            this.tbFACTimeout.Leave += new System.EventHandler(this.tbFACTimeout_Leave);
            this.tbFACTimeout.MouseHover += new System.EventHandler(this.tbFACTimeout_MouseHover);
            // 
            // gbFACtxD
            // 
            this.gbFACtxD.Controls.Add(this.tbFACtxD);
            this.gbFACtxD.Enabled = false;
            this.gbFACtxD.Location = new System.Drawing.Point(237, 182);
            this.gbFACtxD.Name = "gbFACtxD";
            this.gbFACtxD.Size = new System.Drawing.Size(86, 53);
            this.gbFACtxD.TabIndex = 31;
            this.gbFACtxD.TabStop = false;
            this.gbFACtxD.Text = "FAC txD";
            // 
            // tbFACtxD
            // 
            this.tbFACtxD.Location = new System.Drawing.Point(10, 20);
            this.tbFACtxD.Name = "tbFACtxD";
            this.tbFACtxD.Size = new System.Drawing.Size(62, 20);
            this.tbFACtxD.TabIndex = 0;
            this.tbFACtxD.TextChanged += new System.EventHandler(this.tbFACtxD_TextChanged);
            this.tbFACtxD.Leave += new System.EventHandler(this.tbFACtxD_Leave);
            this.tbFACtxD.MouseHover += new System.EventHandler(this.tbFACtxD_MouseHover);
            // 
            // gbFACSlowTROMax
            // 
            this.gbFACSlowTROMax.Controls.Add(this.tbFACSlowtROMax);
            this.gbFACSlowTROMax.Enabled = false;
            this.gbFACSlowTROMax.Location = new System.Drawing.Point(605, 182);
            this.gbFACSlowTROMax.Name = "gbFACSlowTROMax";
            this.gbFACSlowTROMax.Size = new System.Drawing.Size(86, 53);
            this.gbFACSlowTROMax.TabIndex = 30;
            this.gbFACSlowTROMax.TabStop = false;
            this.gbFACSlowTROMax.Text = "FAC slow tROmax";
            // 
            // tbFACSlowtROMax
            // 
            this.tbFACSlowtROMax.Location = new System.Drawing.Point(10, 27);
            this.tbFACSlowtROMax.Name = "tbFACSlowtROMax";
            this.tbFACSlowtROMax.Size = new System.Drawing.Size(62, 20);
            this.tbFACSlowtROMax.TabIndex = 0;
            this.tbFACSlowtROMax.TextChanged += new System.EventHandler(this.tbFACSlowtROMax_TextChanged);
            this.tbFACSlowtROMax.Leave += new System.EventHandler(this.tbFACSlowtROMax_Leave);
            this.tbFACSlowtROMax.MouseHover += new System.EventHandler(this.tbFACSlowtROMax_MouseHover);
            // 
            // gbFACSlowTROMin
            // 
            this.gbFACSlowTROMin.Controls.Add(this.tbFACSlowtROMin);
            this.gbFACSlowTROMin.Enabled = false;
            this.gbFACSlowTROMin.Location = new System.Drawing.Point(513, 182);
            this.gbFACSlowTROMin.Name = "gbFACSlowTROMin";
            this.gbFACSlowTROMin.Size = new System.Drawing.Size(86, 53);
            this.gbFACSlowTROMin.TabIndex = 29;
            this.gbFACSlowTROMin.TabStop = false;
            this.gbFACSlowTROMin.Text = "FAC slow tROmin";
            // 
            // tbFACSlowtROMin
            // 
            this.tbFACSlowtROMin.Location = new System.Drawing.Point(10, 27);
            this.tbFACSlowtROMin.Name = "tbFACSlowtROMin";
            this.tbFACSlowtROMin.Size = new System.Drawing.Size(62, 20);
            this.tbFACSlowtROMin.TabIndex = 0;
            this.tbFACSlowtROMin.TextChanged += new System.EventHandler(this.tbFACSlowtROMin_TextChanged);
            this.tbFACSlowtROMin.Leave += new System.EventHandler(this.tbFACSlowtROMin_Leave);
            this.tbFACSlowtROMin.MouseHover += new System.EventHandler(this.tbFACSlowtROMin_MouseHover);
            // 
            // gbFACFastTROMax
            // 
            this.gbFACFastTROMax.Controls.Add(this.tbFACFasttROMax);
            this.gbFACFastTROMax.Enabled = false;
            this.gbFACFastTROMax.Location = new System.Drawing.Point(421, 182);
            this.gbFACFastTROMax.Name = "gbFACFastTROMax";
            this.gbFACFastTROMax.Size = new System.Drawing.Size(86, 53);
            this.gbFACFastTROMax.TabIndex = 28;
            this.gbFACFastTROMax.TabStop = false;
            this.gbFACFastTROMax.Text = "FAC fast tROmax";
            // 
            // tbFACFasttROMax
            // 
            this.tbFACFasttROMax.Location = new System.Drawing.Point(10, 27);
            this.tbFACFasttROMax.Name = "tbFACFasttROMax";
            this.tbFACFasttROMax.Size = new System.Drawing.Size(62, 20);
            this.tbFACFasttROMax.TabIndex = 0;
            this.tbFACFasttROMax.TextChanged += new System.EventHandler(this.tbFACFasttROMax_TextChanged);
            this.tbFACFasttROMax.Leave += new System.EventHandler(this.tbFACFasttROMax_Leave);
            this.tbFACFasttROMax.MouseHover += new System.EventHandler(this.tbFACFasttROMax_MouseHover);
            // 
            // gbFACFastTROMin
            // 
            this.gbFACFastTROMin.Controls.Add(this.tbFACFasttROMin);
            this.gbFACFastTROMin.Enabled = false;
            this.gbFACFastTROMin.Location = new System.Drawing.Point(584, 117);
            this.gbFACFastTROMin.Name = "gbFACFastTROMin";
            this.gbFACFastTROMin.Size = new System.Drawing.Size(99, 53);
            this.gbFACFastTROMin.TabIndex = 27;
            this.gbFACFastTROMin.TabStop = false;
            this.gbFACFastTROMin.Text = "FAC fast tROmin";
            // 
            // tbFACFasttROMin
            // 
            this.tbFACFasttROMin.Location = new System.Drawing.Point(12, 22);
            this.tbFACFasttROMin.Name = "tbFACFasttROMin";
            this.tbFACFasttROMin.Size = new System.Drawing.Size(62, 20);
            this.tbFACFasttROMin.TabIndex = 0;
            this.tbFACFasttROMin.TextChanged += new System.EventHandler(this.tbFACFasttROMin_TextChanged);
            this.tbFACFasttROMin.Leave += new System.EventHandler(this.tbFACFasttROMin_Leave);
            this.tbFACFasttROMin.MouseHover += new System.EventHandler(this.tbFACFasttROMin_MouseHover);
            // 
            // gbFacOpt
            // 
            this.gbFacOpt.Controls.Add(this.cbFACOpt);
            this.gbFacOpt.Enabled = false;
            this.gbFacOpt.Location = new System.Drawing.Point(421, 111);
            this.gbFacOpt.Name = "gbFacOpt";
            this.gbFacOpt.Size = new System.Drawing.Size(149, 67);
            this.gbFacOpt.TabIndex = 26;
            this.gbFacOpt.TabStop = false;
            this.gbFacOpt.Text = "FAC options";
            // 
            // cbFACOpt
            // 
            this.cbFACOpt.FormattingEnabled = true;
            this.cbFACOpt.Items.AddRange(new object[] {
            "Freq access cycle",
            "Fast response delay"});
            this.cbFACOpt.Location = new System.Drawing.Point(6, 23);
            this.cbFACOpt.Name = "cbFACOpt";
            this.cbFACOpt.Size = new System.Drawing.Size(137, 34);
            this.cbFACOpt.TabIndex = 0;
            // 
            // gbSCLBTRAPeriod
            // 
            this.gbSCLBTRAPeriod.Controls.Add(this.tbSCLBTRAPeriod);
            this.gbSCLBTRAPeriod.Enabled = false;
            this.gbSCLBTRAPeriod.Location = new System.Drawing.Point(807, 340);
            this.gbSCLBTRAPeriod.Name = "gbSCLBTRAPeriod";
            this.gbSCLBTRAPeriod.Size = new System.Drawing.Size(104, 57);
            this.gbSCLBTRAPeriod.TabIndex = 25;
            this.gbSCLBTRAPeriod.TabStop = false;
            this.gbSCLBTRAPeriod.Text = "Sing Ch LBT RA period";
            // 
            // tbSCLBTRAPeriod
            // 
            this.tbSCLBTRAPeriod.Location = new System.Drawing.Point(10, 27);
            this.tbSCLBTRAPeriod.Name = "tbSCLBTRAPeriod";
            this.tbSCLBTRAPeriod.Size = new System.Drawing.Size(62, 20);
            this.tbSCLBTRAPeriod.TabIndex = 0;
            this.tbSCLBTRAPeriod.TextChanged += new System.EventHandler(this.tbSCLBTRAPeriod_TextChanged);
            this.tbSCLBTRAPeriod.Leave += new System.EventHandler(this.tbSCLBTRAPeriod_Leave);
            this.tbSCLBTRAPeriod.MouseHover += new System.EventHandler(this.tbSCLBTRAPeriod_MouseHover);
            // 
            // gbSCLBTRAFlat
            // 
            this.gbSCLBTRAFlat.Controls.Add(this.tbSCLBTRAFlat);
            this.gbSCLBTRAFlat.Enabled = false;
            this.gbSCLBTRAFlat.Location = new System.Drawing.Point(697, 340);
            this.gbSCLBTRAFlat.Name = "gbSCLBTRAFlat";
            this.gbSCLBTRAFlat.Size = new System.Drawing.Size(104, 57);
            this.gbSCLBTRAFlat.TabIndex = 22;
            this.gbSCLBTRAFlat.TabStop = false;
            this.gbSCLBTRAFlat.Text = "Sing Ch LBT RA flat";
            // 
            // tbSCLBTRAFlat
            // 
            this.tbSCLBTRAFlat.Location = new System.Drawing.Point(10, 27);
            this.tbSCLBTRAFlat.Name = "tbSCLBTRAFlat";
            this.tbSCLBTRAFlat.Size = new System.Drawing.Size(62, 20);
            this.tbSCLBTRAFlat.TabIndex = 0;
            this.tbSCLBTRAFlat.TextChanged += new System.EventHandler(this.tbSCLBTRAFlat_TextChanged);
            this.tbSCLBTRAFlat.Leave += new System.EventHandler(this.tbSCLBTRAFlat_Leave);
            this.tbSCLBTRAFlat.MouseHover += new System.EventHandler(this.tbSCLBTRAFlat_MouseHover);
            // 
            // gbSCLBTRAMax
            // 
            this.gbSCLBTRAMax.Controls.Add(this.tbSCLBTRAMax);
            this.gbSCLBTRAMax.Enabled = false;
            this.gbSCLBTRAMax.Location = new System.Drawing.Point(807, 275);
            this.gbSCLBTRAMax.Name = "gbSCLBTRAMax";
            this.gbSCLBTRAMax.Size = new System.Drawing.Size(104, 57);
            this.gbSCLBTRAMax.TabIndex = 24;
            this.gbSCLBTRAMax.TabStop = false;
            this.gbSCLBTRAMax.Text = "Sing Ch LBT RA max";
            // 
            // tbSCLBTRAMax
            // 
            this.tbSCLBTRAMax.Location = new System.Drawing.Point(10, 27);
            this.tbSCLBTRAMax.Name = "tbSCLBTRAMax";
            this.tbSCLBTRAMax.Size = new System.Drawing.Size(62, 20);
            this.tbSCLBTRAMax.TabIndex = 0;
            this.tbSCLBTRAMax.TextChanged += new System.EventHandler(this.tbSCLBTRAMax_TextChanged);
            this.tbSCLBTRAMax.Leave += new System.EventHandler(this.tbSCLBTRAMax_Leave);
            this.tbSCLBTRAMax.MouseHover += new System.EventHandler(this.tbSCLBTRAMax_MouseHover);
            // 
            // gbMulticastAddress
            // 
            this.gbMulticastAddress.BackColor = System.Drawing.Color.White;
            this.gbMulticastAddress.Controls.Add(this.gbMulticastAddr);
            this.gbMulticastAddress.Controls.Add(this.gbMulticastManufID);
            this.gbMulticastAddress.Enabled = false;
            this.gbMulticastAddress.Location = new System.Drawing.Point(9, 111);
            this.gbMulticastAddress.Name = "gbMulticastAddress";
            this.gbMulticastAddress.Size = new System.Drawing.Size(405, 67);
            this.gbMulticastAddress.TabIndex = 2;
            this.gbMulticastAddress.TabStop = false;
            this.gbMulticastAddress.Text = "Multicast Address";
            // 
            // gbMulticastAddr
            // 
            this.gbMulticastAddr.BackColor = System.Drawing.SystemColors.Menu;
            this.gbMulticastAddr.Controls.Add(this.tbMulticastAddr5);
            this.gbMulticastAddr.Controls.Add(this.tbMulticastAddr4);
            this.gbMulticastAddr.Controls.Add(this.tbMulticastAddr3);
            this.gbMulticastAddr.Controls.Add(this.tbMulticastAddr2);
            this.gbMulticastAddr.Controls.Add(this.tbMulticastAddr1);
            this.gbMulticastAddr.Controls.Add(this.tbMulticastAddr0);
            this.gbMulticastAddr.Location = new System.Drawing.Point(114, 16);
            this.gbMulticastAddr.Name = "gbMulticastAddr";
            this.gbMulticastAddr.Size = new System.Drawing.Size(283, 46);
            this.gbMulticastAddr.TabIndex = 1;
            this.gbMulticastAddr.TabStop = false;
            this.gbMulticastAddr.Text = "Address";
            // 
            // tbMulticastAddr5
            // 
            this.tbMulticastAddr5.Location = new System.Drawing.Point(236, 19);
            this.tbMulticastAddr5.MaxLength = 3;
            this.tbMulticastAddr5.Name = "tbMulticastAddr5";
            this.tbMulticastAddr5.Size = new System.Drawing.Size(40, 20);
            this.tbMulticastAddr5.TabIndex = 5;
            this.tbMulticastAddr5.TextChanged += new System.EventHandler(this.tbMulticastAddr5_TextChanged);
            this.tbMulticastAddr5.Leave += new System.EventHandler(this.tbMulticastAddr5_Leave);
            this.tbMulticastAddr5.MouseHover += new System.EventHandler(this.tbMulticastAddr5_MouseHover);
            // 
            // tbMulticastAddr4
            // 
            this.tbMulticastAddr4.Location = new System.Drawing.Point(190, 19);
            this.tbMulticastAddr4.MaxLength = 3;
            this.tbMulticastAddr4.Name = "tbMulticastAddr4";
            this.tbMulticastAddr4.Size = new System.Drawing.Size(40, 20);
            this.tbMulticastAddr4.TabIndex = 4;
            this.tbMulticastAddr4.TextChanged += new System.EventHandler(this.tbMulticastAddr4_TextChanged);
            this.tbMulticastAddr4.Leave += new System.EventHandler(this.tbMulticastAddr4_Leave);
            this.tbMulticastAddr4.MouseHover += new System.EventHandler(this.tbMulticastAddr4_MouseHover);
            // 
            // tbMulticastAddr3
            // 
            this.tbMulticastAddr3.Location = new System.Drawing.Point(144, 19);
            this.tbMulticastAddr3.MaxLength = 3;
            this.tbMulticastAddr3.Name = "tbMulticastAddr3";
            this.tbMulticastAddr3.Size = new System.Drawing.Size(40, 20);
            this.tbMulticastAddr3.TabIndex = 3;
            this.tbMulticastAddr3.TextChanged += new System.EventHandler(this.tbMulticastAddr3_TextChanged);
            this.tbMulticastAddr3.Leave += new System.EventHandler(this.tbMulticastAddr3_Leave);
            this.tbMulticastAddr3.MouseHover += new System.EventHandler(this.tbMulticastAddr3_MouseHover);
            // 
            // tbMulticastAddr2
            // 
            this.tbMulticastAddr2.Location = new System.Drawing.Point(98, 19);
            this.tbMulticastAddr2.MaxLength = 3;
            this.tbMulticastAddr2.Name = "tbMulticastAddr2";
            this.tbMulticastAddr2.Size = new System.Drawing.Size(40, 20);
            this.tbMulticastAddr2.TabIndex = 2;
            this.tbMulticastAddr2.TextChanged += new System.EventHandler(this.tbMulticastAddr2_TextChanged);
            this.tbMulticastAddr2.Leave += new System.EventHandler(this.tbMulticastAddr2_Leave);
            this.tbMulticastAddr2.MouseHover += new System.EventHandler(this.tbMulticastAddr2_MouseHover);
            // 
            // tbMulticastAddr1
            // 
            this.tbMulticastAddr1.Location = new System.Drawing.Point(52, 19);
            this.tbMulticastAddr1.MaxLength = 3;
            this.tbMulticastAddr1.Name = "tbMulticastAddr1";
            this.tbMulticastAddr1.Size = new System.Drawing.Size(40, 20);
            this.tbMulticastAddr1.TabIndex = 1;
            this.tbMulticastAddr1.TextChanged += new System.EventHandler(this.tbMulticastAddr1_TextChanged);
            this.tbMulticastAddr1.Leave += new System.EventHandler(this.tbMulticastAddr1_Leave);
            this.tbMulticastAddr1.MouseHover += new System.EventHandler(this.tbMulticastAddr1_MouseHover);
            // 
            // tbMulticastAddr0
            // 
            this.tbMulticastAddr0.Location = new System.Drawing.Point(6, 19);
            this.tbMulticastAddr0.MaxLength = 3;
            this.tbMulticastAddr0.Name = "tbMulticastAddr0";
            this.tbMulticastAddr0.Size = new System.Drawing.Size(40, 20);
            this.tbMulticastAddr0.TabIndex = 0;
            this.tbMulticastAddr0.TextChanged += new System.EventHandler(this.tbMulticastAddr0_TextChanged);
            this.tbMulticastAddr0.Leave += new System.EventHandler(this.tbMulticastAddr0_Leave);
            this.tbMulticastAddr0.MouseHover += new System.EventHandler(this.tbMulticastAddr0_MouseHover);
            // 
            // gbMulticastManufID
            // 
            this.gbMulticastManufID.BackColor = System.Drawing.SystemColors.Menu;
            this.gbMulticastManufID.Controls.Add(this.tbMulticastManID1);
            this.gbMulticastManufID.Controls.Add(this.tbMulticastManID0);
            this.gbMulticastManufID.Location = new System.Drawing.Point(6, 16);
            this.gbMulticastManufID.Name = "gbMulticastManufID";
            this.gbMulticastManufID.Size = new System.Drawing.Size(100, 46);
            this.gbMulticastManufID.TabIndex = 0;
            this.gbMulticastManufID.TabStop = false;
            this.gbMulticastManufID.Text = "Manufacturer ID";
            // 
            // tbMulticastManID1
            // 
            this.tbMulticastManID1.Location = new System.Drawing.Point(52, 19);
            this.tbMulticastManID1.MaxLength = 3;
            this.tbMulticastManID1.Name = "tbMulticastManID1";
            this.tbMulticastManID1.Size = new System.Drawing.Size(40, 20);
            this.tbMulticastManID1.TabIndex = 1;
            this.tbMulticastManID1.TextChanged += new System.EventHandler(this.tbMulticastManID1_TextChanged);
            this.tbMulticastManID1.Leave += new System.EventHandler(this.tbMulticastManID1_Leave);
            this.tbMulticastManID1.MouseHover += new System.EventHandler(this.tbMulticastManID1_MouseHover);
            // 
            // tbMulticastManID0
            // 
            this.tbMulticastManID0.Location = new System.Drawing.Point(6, 19);
            this.tbMulticastManID0.MaxLength = 3;
            this.tbMulticastManID0.Name = "tbMulticastManID0";
            this.tbMulticastManID0.Size = new System.Drawing.Size(40, 20);
            this.tbMulticastManID0.TabIndex = 0;
            this.tbMulticastManID0.TextChanged += new System.EventHandler(this.tbMulticastManID0_TextChanged);
            this.tbMulticastManID0.Leave += new System.EventHandler(this.tbMulticastManID0_Leave);
            this.tbMulticastManID0.MouseHover += new System.EventHandler(this.tbMulticastManID0_MouseHover);
            // 
            // gbMCLBTBOMax
            // 
            this.gbMCLBTBOMax.Controls.Add(this.tbMCLBTBOMax);
            this.gbMCLBTBOMax.Enabled = false;
            this.gbMCLBTBOMax.Location = new System.Drawing.Point(697, 275);
            this.gbMCLBTBOMax.Name = "gbMCLBTBOMax";
            this.gbMCLBTBOMax.Size = new System.Drawing.Size(104, 57);
            this.gbMCLBTBOMax.TabIndex = 22;
            this.gbMCLBTBOMax.TabStop = false;
            this.gbMCLBTBOMax.Text = "Multichannel LBT BO max";
            // 
            // tbMCLBTBOMax
            // 
            this.tbMCLBTBOMax.Location = new System.Drawing.Point(19, 29);
            this.tbMCLBTBOMax.Name = "tbMCLBTBOMax";
            this.tbMCLBTBOMax.Size = new System.Drawing.Size(62, 20);
            this.tbMCLBTBOMax.TabIndex = 0;
            this.tbMCLBTBOMax.TextChanged += new System.EventHandler(this.tbMCLBTBOMax_TextChanged);
            this.tbMCLBTBOMax.Leave += new System.EventHandler(this.tbMCLBTBOMax_Leave);
            this.tbMCLBTBOMax.MouseHover += new System.EventHandler(this.tbMCLBTBOMax_MouseHover);
            // 
            // gbSCLBTBOFlat
            // 
            this.gbSCLBTBOFlat.Controls.Add(this.tbSCLBTBOFlat);
            this.gbSCLBTBOFlat.Enabled = false;
            this.gbSCLBTBOFlat.Location = new System.Drawing.Point(807, 148);
            this.gbSCLBTBOFlat.Name = "gbSCLBTBOFlat";
            this.gbSCLBTBOFlat.Size = new System.Drawing.Size(104, 57);
            this.gbSCLBTBOFlat.TabIndex = 22;
            this.gbSCLBTBOFlat.TabStop = false;
            this.gbSCLBTBOFlat.Text = "Sing Ch LBT BO flat";
            // 
            // tbSCLBTBOFlat
            // 
            this.tbSCLBTBOFlat.Location = new System.Drawing.Point(10, 27);
            this.tbSCLBTBOFlat.Name = "tbSCLBTBOFlat";
            this.tbSCLBTBOFlat.Size = new System.Drawing.Size(62, 20);
            this.tbSCLBTBOFlat.TabIndex = 0;
            this.tbSCLBTBOFlat.TextChanged += new System.EventHandler(this.tbSCLBTBOFlat_TextChanged);
            this.tbSCLBTBOFlat.Leave += new System.EventHandler(this.tbSCLBTBOFlat_Leave);
            this.tbSCLBTBOFlat.MouseHover += new System.EventHandler(this.tbSCLBTBOFlat_MouseHover);
            // 
            // gbSCLBTBOPeriod
            // 
            this.gbSCLBTBOPeriod.Controls.Add(this.tbSCLBTBOPeriod);
            this.gbSCLBTBOPeriod.Enabled = false;
            this.gbSCLBTBOPeriod.Location = new System.Drawing.Point(807, 212);
            this.gbSCLBTBOPeriod.Name = "gbSCLBTBOPeriod";
            this.gbSCLBTBOPeriod.Size = new System.Drawing.Size(104, 57);
            this.gbSCLBTBOPeriod.TabIndex = 23;
            this.gbSCLBTBOPeriod.TabStop = false;
            this.gbSCLBTBOPeriod.Text = "Sing Ch LBT BO period";
            // 
            // tbSCLBTBOPeriod
            // 
            this.tbSCLBTBOPeriod.Location = new System.Drawing.Point(10, 29);
            this.tbSCLBTBOPeriod.Name = "tbSCLBTBOPeriod";
            this.tbSCLBTBOPeriod.Size = new System.Drawing.Size(62, 20);
            this.tbSCLBTBOPeriod.TabIndex = 0;
            this.tbSCLBTBOPeriod.TextChanged += new System.EventHandler(this.tbSCLBTBOPeriod_TextChanged);
            this.tbSCLBTBOPeriod.Leave += new System.EventHandler(this.tbSCLBTBOPeriod_Leave);
            this.tbSCLBTBOPeriod.MouseHover += new System.EventHandler(this.tbSCLBTBOPeriod_MouseHover);
            // 
            // gbSCLBTBOMax
            // 
            this.gbSCLBTBOMax.Controls.Add(this.tbSCLBTBOMax);
            this.gbSCLBTBOMax.Enabled = false;
            this.gbSCLBTBOMax.Location = new System.Drawing.Point(697, 148);
            this.gbSCLBTBOMax.Name = "gbSCLBTBOMax";
            this.gbSCLBTBOMax.Size = new System.Drawing.Size(104, 57);
            this.gbSCLBTBOMax.TabIndex = 21;
            this.gbSCLBTBOMax.TabStop = false;
            this.gbSCLBTBOMax.Text = "Sing Ch LBT BO max";
            // 
            // tbSCLBTBOMax
            // 
            this.tbSCLBTBOMax.Location = new System.Drawing.Point(10, 27);
            this.tbSCLBTBOMax.Name = "tbSCLBTBOMax";
            this.tbSCLBTBOMax.Size = new System.Drawing.Size(62, 20);
            this.tbSCLBTBOMax.TabIndex = 0;
            this.tbSCLBTBOMax.TextChanged += new System.EventHandler(this.tbSCLBTBOMax_TextChanged);
            this.tbSCLBTBOMax.Leave += new System.EventHandler(this.tbSCLBTBOMax_Leave);
            this.tbSCLBTBOMax.MouseHover += new System.EventHandler(this.tbSCLBTBOMax_MouseHover);
            // 
            // gbSCLBTDelay
            // 
            this.gbSCLBTDelay.Controls.Add(this.tbSCLBTDelay);
            this.gbSCLBTDelay.Enabled = false;
            this.gbSCLBTDelay.Location = new System.Drawing.Point(697, 212);
            this.gbSCLBTDelay.Name = "gbSCLBTDelay";
            this.gbSCLBTDelay.Size = new System.Drawing.Size(104, 57);
            this.gbSCLBTDelay.TabIndex = 23;
            this.gbSCLBTDelay.TabStop = false;
            this.gbSCLBTDelay.Text = "Sing Ch LBT delay";
            // 
            // tbSCLBTDelay
            // 
            this.tbSCLBTDelay.Location = new System.Drawing.Point(10, 28);
            this.tbSCLBTDelay.Name = "tbSCLBTDelay";
            this.tbSCLBTDelay.Size = new System.Drawing.Size(62, 20);
            this.tbSCLBTDelay.TabIndex = 0;
            this.tbSCLBTDelay.TextChanged += new System.EventHandler(this.tbSCLBTDelay_TextChanged);
            this.tbSCLBTDelay.Leave += new System.EventHandler(this.tbSCLBTDelay_Leave);
            this.tbSCLBTDelay.MouseHover += new System.EventHandler(this.tbSCLBTDelay_MouseHover);
            // 
            // gbLBTAdvOpt
            // 
            this.gbLBTAdvOpt.Controls.Add(this.cbLBTAdvOpt);
            this.gbLBTAdvOpt.Enabled = false;
            this.gbLBTAdvOpt.Location = new System.Drawing.Point(9, 182);
            this.gbLBTAdvOpt.Name = "gbLBTAdvOpt";
            this.gbLBTAdvOpt.Size = new System.Drawing.Size(222, 53);
            this.gbLBTAdvOpt.TabIndex = 20;
            this.gbLBTAdvOpt.TabStop = false;
            this.gbLBTAdvOpt.Text = "LBT Adv Options";
            // 
            // cbLBTAdvOpt
            // 
            this.cbLBTAdvOpt.FormattingEnabled = true;
            this.cbLBTAdvOpt.Items.AddRange(new object[] {
            "ALOHA LBT",
            "AFA LBT",
            "Override",
            "LBT reattempt",
            "Different frames between an LBT"});
            this.cbLBTAdvOpt.Location = new System.Drawing.Point(10, 17);
            this.cbLBTAdvOpt.Name = "cbLBTAdvOpt";
            this.cbLBTAdvOpt.Size = new System.Drawing.Size(202, 34);
            this.cbLBTAdvOpt.TabIndex = 0;
            this.cbLBTAdvOpt.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cbLBTAdvOpt_ItemCheck);
            // 
            // gbLBThreshold
            // 
            this.gbLBThreshold.Controls.Add(this.tbLBTTsh);
            this.gbLBThreshold.Enabled = false;
            this.gbLBThreshold.Location = new System.Drawing.Point(807, 82);
            this.gbLBThreshold.Name = "gbLBThreshold";
            this.gbLBThreshold.Size = new System.Drawing.Size(104, 57);
            this.gbLBThreshold.TabIndex = 19;
            this.gbLBThreshold.TabStop = false;
            this.gbLBThreshold.Text = "LBT Threshold";
            // 
            // tbLBTTsh
            // 
            this.tbLBTTsh.Location = new System.Drawing.Point(10, 27);
            this.tbLBTTsh.Name = "tbLBTTsh";
            this.tbLBTTsh.Size = new System.Drawing.Size(62, 20);
            this.tbLBTTsh.TabIndex = 0;
            this.tbLBTTsh.TextChanged += new System.EventHandler(this.tbLBTTsh_TextChanged);
            this.tbLBTTsh.Leave += new System.EventHandler(this.tbLBTTsh_Leave);
            this.tbLBTTsh.MouseHover += new System.EventHandler(this.tbLBTTsh_MouseHover);
            // 
            // gbIndications
            // 
            this.gbIndications.Controls.Add(this.cbIndications);
            this.gbIndications.Enabled = false;
            this.gbIndications.Location = new System.Drawing.Point(807, 17);
            this.gbIndications.Name = "gbIndications";
            this.gbIndications.Size = new System.Drawing.Size(101, 57);
            this.gbIndications.TabIndex = 18;
            this.gbIndications.TabStop = false;
            this.gbIndications.Text = "Indications";
            // 
            // cbIndications
            // 
            this.cbIndications.AutoSize = true;
            this.cbIndications.Location = new System.Drawing.Point(6, 27);
            this.cbIndications.Name = "cbIndications";
            this.cbIndications.Size = new System.Drawing.Size(59, 17);
            this.cbIndications.TabIndex = 0;
            this.cbIndications.Text = "Enable";
            this.cbIndications.UseVisualStyleBackColor = true;
            // 
            // gbCurrentCh
            // 
            this.gbCurrentCh.Controls.Add(this.cbCurrCh);
            this.gbCurrentCh.Enabled = false;
            this.gbCurrentCh.Location = new System.Drawing.Point(697, 82);
            this.gbCurrentCh.Name = "gbCurrentCh";
            this.gbCurrentCh.Size = new System.Drawing.Size(104, 57);
            this.gbCurrentCh.TabIndex = 17;
            this.gbCurrentCh.TabStop = false;
            this.gbCurrentCh.Text = "Current Channel (Read Only)";
            // 
            // cbCurrCh
            // 
            this.cbCurrCh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCurrCh.FormattingEnabled = true;
            this.cbCurrCh.Items.AddRange(new object[] {
            "1a@4800",
            "1b@4800",
            "2a@2400",
            "2b@2400",
            "3a@4800",
            "3b@4800",
            "0@19200",
            "2a@4800",
            "2b@4800"});
            this.cbCurrCh.Location = new System.Drawing.Point(10, 27);
            this.cbCurrCh.Name = "cbCurrCh";
            this.cbCurrCh.Size = new System.Drawing.Size(80, 21);
            this.cbCurrCh.TabIndex = 16;
            // 
            // gbChPlan
            // 
            this.gbChPlan.Controls.Add(this.cbChPlan);
            this.gbChPlan.Enabled = false;
            this.gbChPlan.Location = new System.Drawing.Point(697, 17);
            this.gbChPlan.Name = "gbChPlan";
            this.gbChPlan.Size = new System.Drawing.Size(106, 57);
            this.gbChPlan.TabIndex = 15;
            this.gbChPlan.TabStop = false;
            this.gbChPlan.Text = "Channel Plan";
            // 
            // cbChPlan
            // 
            this.cbChPlan.FormattingEnabled = true;
            this.cbChPlan.Items.AddRange(new object[] {
            "1a@4800",
            "1b@4800",
            "2a@2400",
            "2b@2400",
            "3a@4800",
            "3b@4800",
            "2a@4800",
            "2b@4800"});
            this.cbChPlan.Location = new System.Drawing.Point(6, 20);
            this.cbChPlan.Name = "cbChPlan";
            this.cbChPlan.Size = new System.Drawing.Size(97, 34);
            this.cbChPlan.TabIndex = 0;
            // 
            // gbRXPin
            // 
            this.gbRXPin.Controls.Add(this.numRXPin);
            this.gbRXPin.Enabled = false;
            this.gbRXPin.Location = new System.Drawing.Point(579, 17);
            this.gbRXPin.Name = "gbRXPin";
            this.gbRXPin.Size = new System.Drawing.Size(114, 44);
            this.gbRXPin.TabIndex = 5;
            this.gbRXPin.TabStop = false;
            this.gbRXPin.Text = "RX Pin";
            // 
            // numRXPin
            // 
            this.numRXPin.Location = new System.Drawing.Point(11, 16);
            this.numRXPin.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numRXPin.Name = "numRXPin";
            this.numRXPin.Size = new System.Drawing.Size(87, 20);
            this.numRXPin.TabIndex = 0;
            // 
            // gbRepeater
            // 
            this.gbRepeater.Controls.Add(this.checkedListBoxRepeater);
            this.gbRepeater.Location = new System.Drawing.Point(213, 17);
            this.gbRepeater.Name = "gbRepeater";
            this.gbRepeater.Size = new System.Drawing.Size(153, 41);
            this.gbRepeater.TabIndex = 4;
            this.gbRepeater.TabStop = false;
            this.gbRepeater.Text = "Repeater";
            // 
            // checkedListBoxRepeater
            // 
            this.checkedListBoxRepeater.FormattingEnabled = true;
            this.checkedListBoxRepeater.Items.AddRange(new object[] {
            "Enable"});
            this.checkedListBoxRepeater.Location = new System.Drawing.Point(11, 16);
            this.checkedListBoxRepeater.Name = "checkedListBoxRepeater";
            this.checkedListBoxRepeater.Size = new System.Drawing.Size(136, 19);
            this.checkedListBoxRepeater.TabIndex = 6;
            // 
            // gbRegmeter
            // 
            this.gbRegmeter.BackColor = System.Drawing.Color.SkyBlue;
            this.gbRegmeter.Controls.Add(this.bremoveMeter);
            this.gbRegmeter.Controls.Add(this.bAddMeter);
            this.gbRegmeter.Controls.Add(this.gbMasterKey);
            this.gbRegmeter.Controls.Add(this.gbMetAddr);
            this.gbRegmeter.Controls.Add(this.gbMetOpt);
            this.gbRegmeter.Location = new System.Drawing.Point(7, 242);
            this.gbRegmeter.Margin = new System.Windows.Forms.Padding(6);
            this.gbRegmeter.Name = "gbRegmeter";
            this.gbRegmeter.Size = new System.Drawing.Size(684, 157);
            this.gbRegmeter.TabIndex = 3;
            this.gbRegmeter.TabStop = false;
            this.gbRegmeter.Text = "Registered Meters";
            // 
            // bremoveMeter
            // 
            this.bremoveMeter.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bremoveMeter.Location = new System.Drawing.Point(611, 64);
            this.bremoveMeter.Name = "bremoveMeter";
            this.bremoveMeter.Size = new System.Drawing.Size(64, 35);
            this.bremoveMeter.TabIndex = 4;
            this.bremoveMeter.Text = "Remove Meter";
            this.bremoveMeter.UseVisualStyleBackColor = false;
            this.bremoveMeter.Click += new System.EventHandler(this.bRemoveMeter_Click);
            // 
            // bAddMeter
            // 
            this.bAddMeter.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bAddMeter.Location = new System.Drawing.Point(611, 20);
            this.bAddMeter.Name = "bAddMeter";
            this.bAddMeter.Size = new System.Drawing.Size(64, 35);
            this.bAddMeter.TabIndex = 3;
            this.bAddMeter.Text = "Add Meter";
            this.bAddMeter.UseVisualStyleBackColor = false;
            this.bAddMeter.Click += new System.EventHandler(this.bAddMeter_Click);
            // 
            // gbMasterKey
            // 
            this.gbMasterKey.BackColor = System.Drawing.Color.White;
            this.gbMasterKey.Controls.Add(this.tbKey15);
            this.gbMasterKey.Controls.Add(this.tbKey14);
            this.gbMasterKey.Controls.Add(this.tbKey13);
            this.gbMasterKey.Controls.Add(this.tbKey12);
            this.gbMasterKey.Controls.Add(this.tbKey11);
            this.gbMasterKey.Controls.Add(this.tbKey10);
            this.gbMasterKey.Controls.Add(this.tbKey9);
            this.gbMasterKey.Controls.Add(this.tbKey8);
            this.gbMasterKey.Controls.Add(this.tbKey7);
            this.gbMasterKey.Controls.Add(this.tbKey6);
            this.gbMasterKey.Controls.Add(this.tbKey5);
            this.gbMasterKey.Controls.Add(this.tbKey4);
            this.gbMasterKey.Controls.Add(this.tbKey3);
            this.gbMasterKey.Controls.Add(this.tbKey2);
            this.gbMasterKey.Controls.Add(this.tbKey1);
            this.gbMasterKey.Controls.Add(this.tbKey0);
            this.gbMasterKey.Location = new System.Drawing.Point(12, 104);
            this.gbMasterKey.Name = "gbMasterKey";
            this.gbMasterKey.Size = new System.Drawing.Size(642, 50);
            this.gbMasterKey.TabIndex = 2;
            this.gbMasterKey.TabStop = false;
            this.gbMasterKey.Text = "Meter Key";
            // 
            // tbKey15
            // 
            this.tbKey15.Location = new System.Drawing.Point(596, 18);
            this.tbKey15.MaxLength = 3;
            this.tbKey15.Name = "tbKey15";
            this.tbKey15.Size = new System.Drawing.Size(40, 20);
            this.tbKey15.TabIndex = 15;
            this.tbKey15.TextChanged += new System.EventHandler(this.tbKey15_TextChanged);
            this.tbKey15.MouseHover += new System.EventHandler(this.tbKey15_MouseHover);
            // 
            // tbKey14
            // 
            this.tbKey14.Location = new System.Drawing.Point(558, 18);
            this.tbKey14.MaxLength = 3;
            this.tbKey14.Name = "tbKey14";
            this.tbKey14.Size = new System.Drawing.Size(40, 20);
            this.tbKey14.TabIndex = 14;
            this.tbKey14.TextChanged += new System.EventHandler(this.tbKey14_TextChanged);
            this.tbKey14.MouseHover += new System.EventHandler(this.tbKey14_MouseHover);
            // 
            // tbKey13
            // 
            this.tbKey13.Location = new System.Drawing.Point(519, 18);
            this.tbKey13.MaxLength = 3;
            this.tbKey13.Name = "tbKey13";
            this.tbKey13.Size = new System.Drawing.Size(40, 20);
            this.tbKey13.TabIndex = 13;
            this.tbKey13.TextChanged += new System.EventHandler(this.tbKey13_TextChanged);
            this.tbKey13.MouseHover += new System.EventHandler(this.tbKey13_MouseHover);
            // 
            // tbKey12
            // 
            this.tbKey12.Location = new System.Drawing.Point(481, 18);
            this.tbKey12.MaxLength = 3;
            this.tbKey12.Name = "tbKey12";
            this.tbKey12.Size = new System.Drawing.Size(40, 20);
            this.tbKey12.TabIndex = 12;
            this.tbKey12.TextChanged += new System.EventHandler(this.tbKey12_TextChanged);
            this.tbKey12.MouseHover += new System.EventHandler(this.tbKey12_MouseHover);
            // 
            // tbKey11
            // 
            this.tbKey11.Location = new System.Drawing.Point(442, 18);
            this.tbKey11.MaxLength = 3;
            this.tbKey11.Name = "tbKey11";
            this.tbKey11.Size = new System.Drawing.Size(40, 20);
            this.tbKey11.TabIndex = 11;
            this.tbKey11.TextChanged += new System.EventHandler(this.tbKey11_TextChanged);
            this.tbKey11.MouseHover += new System.EventHandler(this.tbKey11_MouseHover);
            // 
            // tbKey10
            // 
            this.tbKey10.Location = new System.Drawing.Point(403, 18);
            this.tbKey10.MaxLength = 3;
            this.tbKey10.Name = "tbKey10";
            this.tbKey10.Size = new System.Drawing.Size(40, 20);
            this.tbKey10.TabIndex = 10;
            this.tbKey10.TextChanged += new System.EventHandler(this.tbKey10_TextChanged);
            this.tbKey10.MouseHover += new System.EventHandler(this.tbKey10_MouseHover);
            // 
            // tbKey9
            // 
            this.tbKey9.Location = new System.Drawing.Point(364, 18);
            this.tbKey9.MaxLength = 3;
            this.tbKey9.Name = "tbKey9";
            this.tbKey9.Size = new System.Drawing.Size(40, 20);
            this.tbKey9.TabIndex = 9;
            this.tbKey9.TextChanged += new System.EventHandler(this.tbKey9_TextChanged);
            this.tbKey9.MouseHover += new System.EventHandler(this.tbKey9_MouseHover);
            // 
            // tbKey8
            // 
            this.tbKey8.Location = new System.Drawing.Point(325, 18);
            this.tbKey8.MaxLength = 3;
            this.tbKey8.Name = "tbKey8";
            this.tbKey8.Size = new System.Drawing.Size(40, 20);
            this.tbKey8.TabIndex = 8;
            this.tbKey8.TextChanged += new System.EventHandler(this.tbKey8_TextChanged);
            this.tbKey8.MouseHover += new System.EventHandler(this.tbKey8_MouseHover);
            // 
            // tbKey7
            // 
            this.tbKey7.Location = new System.Drawing.Point(279, 18);
            this.tbKey7.MaxLength = 3;
            this.tbKey7.Name = "tbKey7";
            this.tbKey7.Size = new System.Drawing.Size(40, 20);
            this.tbKey7.TabIndex = 7;
            this.tbKey7.TextChanged += new System.EventHandler(this.tbKey7_TextChanged);
            this.tbKey7.MouseHover += new System.EventHandler(this.tbKey7_MouseHover);
            // 
            // tbKey6
            // 
            this.tbKey6.Location = new System.Drawing.Point(240, 18);
            this.tbKey6.MaxLength = 3;
            this.tbKey6.Name = "tbKey6";
            this.tbKey6.Size = new System.Drawing.Size(40, 20);
            this.tbKey6.TabIndex = 6;
            this.tbKey6.TextChanged += new System.EventHandler(this.tbKey6_TextChanged);
            this.tbKey6.MouseHover += new System.EventHandler(this.tbKey6_MouseHover);
            // 
            // tbKey5
            // 
            this.tbKey5.Location = new System.Drawing.Point(201, 18);
            this.tbKey5.MaxLength = 3;
            this.tbKey5.Name = "tbKey5";
            this.tbKey5.Size = new System.Drawing.Size(40, 20);
            this.tbKey5.TabIndex = 5;
            this.tbKey5.TextChanged += new System.EventHandler(this.tbKey5_TextChanged);
            this.tbKey5.MouseHover += new System.EventHandler(this.tbKey5_MouseHover);
            // 
            // tbKey4
            // 
            this.tbKey4.Location = new System.Drawing.Point(162, 18);
            this.tbKey4.MaxLength = 3;
            this.tbKey4.Name = "tbKey4";
            this.tbKey4.Size = new System.Drawing.Size(40, 20);
            this.tbKey4.TabIndex = 4;
            this.tbKey4.TextChanged += new System.EventHandler(this.tbKey4_TextChanged);
            this.tbKey4.MouseHover += new System.EventHandler(this.tbKey4_MouseHover);
            // 
            // tbKey3
            // 
            this.tbKey3.Location = new System.Drawing.Point(123, 18);
            this.tbKey3.MaxLength = 3;
            this.tbKey3.Name = "tbKey3";
            this.tbKey3.Size = new System.Drawing.Size(40, 20);
            this.tbKey3.TabIndex = 3;
            this.tbKey3.TextChanged += new System.EventHandler(this.tbKey3_TextChanged);
            this.tbKey3.MouseHover += new System.EventHandler(this.tbKey3_MouseHover);
            // 
            // tbKey2
            // 
            this.tbKey2.Location = new System.Drawing.Point(84, 18);
            this.tbKey2.MaxLength = 3;
            this.tbKey2.Name = "tbKey2";
            this.tbKey2.Size = new System.Drawing.Size(40, 20);
            this.tbKey2.TabIndex = 2;
            this.tbKey2.TextChanged += new System.EventHandler(this.tbKey2_TextChanged);
            this.tbKey2.Leave += new System.EventHandler(this.tbKey2_Leave);
            this.tbKey2.MouseHover += new System.EventHandler(this.tbKey2_MouseHover);
            // 
            // tbKey1
            // 
            this.tbKey1.Location = new System.Drawing.Point(45, 18);
            this.tbKey1.MaxLength = 3;
            this.tbKey1.Name = "tbKey1";
            this.tbKey1.Size = new System.Drawing.Size(40, 20);
            this.tbKey1.TabIndex = 1;
            this.tbKey1.TextChanged += new System.EventHandler(this.tbKey1_TextChanged);
            this.tbKey1.Leave += new System.EventHandler(this.tbKey1_Leave);
            this.tbKey1.MouseHover += new System.EventHandler(this.tbKey1_MouseHover);
            // 
            // tbKey0
            // 
            this.tbKey0.Location = new System.Drawing.Point(6, 18);
            this.tbKey0.MaxLength = 3;
            this.tbKey0.Name = "tbKey0";
            this.tbKey0.Size = new System.Drawing.Size(40, 20);
            this.tbKey0.TabIndex = 0;
            this.tbKey0.TextChanged += new System.EventHandler(this.tbKey0_TextChanged);
            this.tbKey0.Leave += new System.EventHandler(this.tbKey0_Leave);
            this.tbKey0.MouseHover += new System.EventHandler(this.tbKey0_MouseHover);
            // 
            // gbMetAddr
            // 
            this.gbMetAddr.BackColor = System.Drawing.Color.White;
            this.gbMetAddr.Controls.Add(this.gbAddr);
            this.gbMetAddr.Controls.Add(this.gbManufID);
            this.gbMetAddr.Location = new System.Drawing.Point(185, 24);
            this.gbMetAddr.Name = "gbMetAddr";
            this.gbMetAddr.Size = new System.Drawing.Size(405, 71);
            this.gbMetAddr.TabIndex = 1;
            this.gbMetAddr.TabStop = false;
            this.gbMetAddr.Text = "Meter Address";
            // 
            // gbAddr
            // 
            this.gbAddr.BackColor = System.Drawing.SystemColors.Menu;
            this.gbAddr.Controls.Add(this.tbAddr5);
            this.gbAddr.Controls.Add(this.tbAddr4);
            this.gbAddr.Controls.Add(this.tbAddr3);
            this.gbAddr.Controls.Add(this.tbAddr2);
            this.gbAddr.Controls.Add(this.tbAddr1);
            this.gbAddr.Controls.Add(this.tbAddr0);
            this.gbAddr.Location = new System.Drawing.Point(114, 15);
            this.gbAddr.Name = "gbAddr";
            this.gbAddr.Size = new System.Drawing.Size(283, 46);
            this.gbAddr.TabIndex = 1;
            this.gbAddr.TabStop = false;
            this.gbAddr.Text = "Address";
            // 
            // tbAddr5
            // 
            this.tbAddr5.Location = new System.Drawing.Point(236, 19);
            this.tbAddr5.MaxLength = 3;
            this.tbAddr5.Name = "tbAddr5";
            this.tbAddr5.Size = new System.Drawing.Size(40, 20);
            this.tbAddr5.TabIndex = 5;
            this.tbAddr5.TextChanged += new System.EventHandler(this.tbAddr5_TextChanged);
            this.tbAddr5.Leave += new System.EventHandler(this.tbAddr5_Leave);
            this.tbAddr5.MouseHover += new System.EventHandler(this.tbAddr5_MouseHover);
            // 
            // tbAddr4
            // 
            this.tbAddr4.Location = new System.Drawing.Point(190, 19);
            this.tbAddr4.MaxLength = 3;
            this.tbAddr4.Name = "tbAddr4";
            this.tbAddr4.Size = new System.Drawing.Size(40, 20);
            this.tbAddr4.TabIndex = 4;
            this.tbAddr4.TextChanged += new System.EventHandler(this.tbAddr4_TextChanged);
            this.tbAddr4.Leave += new System.EventHandler(this.tbAddr4_Leave);
            this.tbAddr4.MouseHover += new System.EventHandler(this.tbAddr4_MouseHover);
            // 
            // tbAddr3
            // 
            this.tbAddr3.Location = new System.Drawing.Point(144, 19);
            this.tbAddr3.MaxLength = 3;
            this.tbAddr3.Name = "tbAddr3";
            this.tbAddr3.Size = new System.Drawing.Size(40, 20);
            this.tbAddr3.TabIndex = 3;
            this.tbAddr3.TextChanged += new System.EventHandler(this.tbAddr3_TextChanged);
            this.tbAddr3.Leave += new System.EventHandler(this.tbAddr3_Leave);
            this.tbAddr3.MouseHover += new System.EventHandler(this.tbAddr3_MouseHover);
            // 
            // tbAddr2
            // 
            this.tbAddr2.Location = new System.Drawing.Point(98, 19);
            this.tbAddr2.MaxLength = 3;
            this.tbAddr2.Name = "tbAddr2";
            this.tbAddr2.Size = new System.Drawing.Size(40, 20);
            this.tbAddr2.TabIndex = 2;
            this.tbAddr2.TextChanged += new System.EventHandler(this.tbAddr2_TextChanged);
            this.tbAddr2.Leave += new System.EventHandler(this.tbAddr2_Leave);
            this.tbAddr2.MouseHover += new System.EventHandler(this.tbAddr2_MouseHover);
            // 
            // tbAddr1
            // 
            this.tbAddr1.Location = new System.Drawing.Point(52, 19);
            this.tbAddr1.MaxLength = 3;
            this.tbAddr1.Name = "tbAddr1";
            this.tbAddr1.Size = new System.Drawing.Size(40, 20);
            this.tbAddr1.TabIndex = 1;
            this.tbAddr1.TextChanged += new System.EventHandler(this.tbAddr1_TextChanged);
            this.tbAddr1.Leave += new System.EventHandler(this.tbAddr1_Leave);
            this.tbAddr1.MouseHover += new System.EventHandler(this.tbAddr1_MouseHover);
            // 
            // tbAddr0
            // 
            this.tbAddr0.Location = new System.Drawing.Point(6, 19);
            this.tbAddr0.MaxLength = 3;
            this.tbAddr0.Name = "tbAddr0";
            this.tbAddr0.Size = new System.Drawing.Size(40, 20);
            this.tbAddr0.TabIndex = 0;
            this.tbAddr0.TextChanged += new System.EventHandler(this.tbAddr0_TextChanged);
            this.tbAddr0.Leave += new System.EventHandler(this.tbAddr0_Leave);
            this.tbAddr0.MouseHover += new System.EventHandler(this.tbAddr0_MouseHover);
            // 
            // gbManufID
            // 
            this.gbManufID.BackColor = System.Drawing.SystemColors.Menu;
            this.gbManufID.Controls.Add(this.tbManID1);
            this.gbManufID.Controls.Add(this.tbManID0);
            this.gbManufID.Location = new System.Drawing.Point(6, 15);
            this.gbManufID.Name = "gbManufID";
            this.gbManufID.Size = new System.Drawing.Size(100, 46);
            this.gbManufID.TabIndex = 0;
            this.gbManufID.TabStop = false;
            this.gbManufID.Text = "Manufacturer ID";
            // 
            // tbManID1
            // 
            this.tbManID1.Location = new System.Drawing.Point(52, 19);
            this.tbManID1.MaxLength = 3;
            this.tbManID1.Name = "tbManID1";
            this.tbManID1.Size = new System.Drawing.Size(40, 20);
            this.tbManID1.TabIndex = 1;
            this.tbManID1.TextChanged += new System.EventHandler(this.tbManID1_TextChanged);
            this.tbManID1.Leave += new System.EventHandler(this.tbManID1_Leave);
            this.tbManID1.MouseHover += new System.EventHandler(this.tbManID1_MouseHover);
            // 
            // tbManID0
            // 
            this.tbManID0.Location = new System.Drawing.Point(6, 19);
            this.tbManID0.MaxLength = 3;
            this.tbManID0.Name = "tbManID0";
            this.tbManID0.Size = new System.Drawing.Size(40, 20);
            this.tbManID0.TabIndex = 0;
            this.tbManID0.TextChanged += new System.EventHandler(this.tbManID0_TextChanged);
            this.tbManID0.Leave += new System.EventHandler(this.tbManID0_Leave);
            this.tbManID0.MouseHover += new System.EventHandler(this.tbManID0_MouseHover);
            // 
            // gbMetOpt
            // 
            this.gbMetOpt.BackColor = System.Drawing.Color.White;
            this.gbMetOpt.Controls.Add(this.checkedListBoxMetOptions);
            this.gbMetOpt.Location = new System.Drawing.Point(12, 24);
            this.gbMetOpt.Name = "gbMetOpt";
            this.gbMetOpt.Size = new System.Drawing.Size(160, 71);
            this.gbMetOpt.TabIndex = 0;
            this.gbMetOpt.TabStop = false;
            this.gbMetOpt.Text = "Meter Options (Write Only)";
            // 
            // checkedListBoxMetOptions
            // 
            this.checkedListBoxMetOptions.FormattingEnabled = true;
            this.checkedListBoxMetOptions.Items.AddRange(new object[] {
            "Do not filter",
            "Enable encryption"});
            this.checkedListBoxMetOptions.Location = new System.Drawing.Point(4, 19);
            this.checkedListBoxMetOptions.Name = "checkedListBoxMetOptions";
            this.checkedListBoxMetOptions.Size = new System.Drawing.Size(142, 34);
            this.checkedListBoxMetOptions.TabIndex = 3;
            // 
            // gbTxOptions
            // 
            this.gbTxOptions.Controls.Add(this.checkedListBoxTxOptions);
            this.gbTxOptions.Location = new System.Drawing.Point(6, 62);
            this.gbTxOptions.Name = "gbTxOptions";
            this.gbTxOptions.Size = new System.Drawing.Size(360, 46);
            this.gbTxOptions.TabIndex = 1;
            this.gbTxOptions.TabStop = false;
            this.gbTxOptions.Text = "Tx Options";
            // 
            // checkedListBoxTxOptions
            // 
            this.checkedListBoxTxOptions.FormattingEnabled = true;
            this.checkedListBoxTxOptions.Location = new System.Drawing.Point(6, 15);
            this.checkedListBoxTxOptions.Name = "checkedListBoxTxOptions";
            this.checkedListBoxTxOptions.Size = new System.Drawing.Size(348, 19);
            this.checkedListBoxTxOptions.TabIndex = 5;
            this.checkedListBoxTxOptions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxTxOptions_ItemCheck);
            // 
            // gbRxFilter
            // 
            this.gbRxFilter.Controls.Add(this.checkedListBoxRxFilter);
            this.gbRxFilter.Location = new System.Drawing.Point(6, 17);
            this.gbRxFilter.Name = "gbRxFilter";
            this.gbRxFilter.Size = new System.Drawing.Size(186, 43);
            this.gbRxFilter.TabIndex = 0;
            this.gbRxFilter.TabStop = false;
            this.gbRxFilter.Text = "Rx Filter";
            // 
            // checkedListBoxRxFilter
            // 
            this.checkedListBoxRxFilter.FormattingEnabled = true;
            this.checkedListBoxRxFilter.Items.AddRange(new object[] {
            "Rx filter"});
            this.checkedListBoxRxFilter.Location = new System.Drawing.Point(6, 18);
            this.checkedListBoxRxFilter.Name = "checkedListBoxRxFilter";
            this.checkedListBoxRxFilter.Size = new System.Drawing.Size(167, 19);
            this.checkedListBoxRxFilter.TabIndex = 7;
            // 
            // gbPart5
            // 
            this.gbPart5.Controls.Add(this.cb2);
            this.gbPart5.Controls.Add(this.cb1);
            this.gbPart5.Controls.Add(this.cb0);
            this.gbPart5.Location = new System.Drawing.Point(375, 17);
            this.gbPart5.Name = "gbPart5";
            this.gbPart5.Size = new System.Drawing.Size(197, 91);
            this.gbPart5.TabIndex = 2;
            this.gbPart5.TabStop = false;
            this.gbPart5.Text = "Part 5";
            // 
            // cb2
            // 
            this.cb2.AutoSize = true;
            this.cb2.Location = new System.Drawing.Point(7, 48);
            this.cb2.Name = "cb2";
            this.cb2.Size = new System.Drawing.Size(188, 17);
            this.cb2.TabIndex = 2;
            this.cb2.Text = "Disable upstream frame forwarding";
            this.cb2.UseVisualStyleBackColor = true;
            // 
            // cb1
            // 
            this.cb1.AutoSize = true;
            this.cb1.Location = new System.Drawing.Point(7, 33);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(164, 17);
            this.cb1.TabIndex = 1;
            this.cb1.Text = "Enable network management";
            this.cb1.UseVisualStyleBackColor = true;
            // 
            // cb0
            // 
            this.cb0.AutoSize = true;
            this.cb0.Location = new System.Drawing.Point(7, 18);
            this.cb0.Name = "cb0";
            this.cb0.Size = new System.Drawing.Size(89, 17);
            this.cb0.TabIndex = 0;
            this.cb0.Text = "Enable part 5";
            this.cb0.UseVisualStyleBackColor = true;
            // 
            // ConfigWizardMBus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1045, 699);
            this.Controls.Add(this.gbAdvancedFeatures);
            this.Controls.Add(this.gbSleepTime);
            this.Controls.Add(this.gbWakeUpTimeout);
            this.Controls.Add(this.gbWakeupOptions);
            this.Controls.Add(this.gbRadioChannel);
            this.Controls.Add(this.gbTimeOut);
            this.Controls.Add(this.gbRadioPower);
            this.Controls.Add(this.gbPreamble);
            this.Controls.Add(this.gbSerialSpeed);
            this.Controls.Add(this.gbRxField);
            this.Controls.Add(this.rbTxFormat);
            this.Controls.Add(this.gbSerialRxFormat);
            this.Controls.Add(this.gbMode);
            this.Controls.Add(this.gbButtons);
            this.Controls.Add(this.gbModuleInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ConfigWizardMBus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "M-Bus (EN13757-4:2005/EN13757-4:2013/ EN13757-5 Mode R2) Configurations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigWizard_FormClosing);
            this.Load += new System.EventHandler(this.MainWin_Load);
            this.gbModuleInfo.ResumeLayout(false);
            this.gbModuleInfo.PerformLayout();
            this.gbButtons.ResumeLayout(false);
            this.gbMode.ResumeLayout(false);
            this.gbMode.PerformLayout();
            this.gbSerialRxFormat.ResumeLayout(false);
            this.gbSerialRxFormat.PerformLayout();
            this.rbTxFormat.ResumeLayout(false);
            this.rbTxFormat.PerformLayout();
            this.gbRxField.ResumeLayout(false);
            this.gbCIField.ResumeLayout(false);
            this.gbCIField.PerformLayout();
            this.gbAFields.ResumeLayout(false);
            this.gbAFields.PerformLayout();
            this.gbMField.ResumeLayout(false);
            this.gbMField.PerformLayout();
            this.gbCField.ResumeLayout(false);
            this.gbCField.PerformLayout();
            this.gbSerialSpeed.ResumeLayout(false);
            this.gbSerialSpeed.PerformLayout();
            this.gbRadioChannel.ResumeLayout(false);
            this.gbRadioChannel.PerformLayout();
            this.gbPreamble.ResumeLayout(false);
            this.gbPreamble.PerformLayout();
            this.gbRadioPower.ResumeLayout(false);
            this.gbRadioPower.PerformLayout();
            this.gbTimeOut.ResumeLayout(false);
            this.gbTimeOut.PerformLayout();
            this.gbWakeupOptions.ResumeLayout(false);
            this.gbWakeupOptions.PerformLayout();
            this.gbWakeUpTimeout.ResumeLayout(false);
            this.gbWakeUpTimeout.PerformLayout();
            this.gbSleepTime.ResumeLayout(false);
            this.gbSleepTime.PerformLayout();
            this.gbAdvancedFeatures.ResumeLayout(false);
            this.gbTXPin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numTXPin)).EndInit();
            this.gbFACTimeout.ResumeLayout(false);
            this.gbFACTimeout.PerformLayout();
            this.gbFACtxD.ResumeLayout(false);
            this.gbFACtxD.PerformLayout();
            this.gbFACSlowTROMax.ResumeLayout(false);
            this.gbFACSlowTROMax.PerformLayout();
            this.gbFACSlowTROMin.ResumeLayout(false);
            this.gbFACSlowTROMin.PerformLayout();
            this.gbFACFastTROMax.ResumeLayout(false);
            this.gbFACFastTROMax.PerformLayout();
            this.gbFACFastTROMin.ResumeLayout(false);
            this.gbFACFastTROMin.PerformLayout();
            this.gbFacOpt.ResumeLayout(false);
            this.gbSCLBTRAPeriod.ResumeLayout(false);
            this.gbSCLBTRAPeriod.PerformLayout();
            this.gbSCLBTRAFlat.ResumeLayout(false);
            this.gbSCLBTRAFlat.PerformLayout();
            this.gbSCLBTRAMax.ResumeLayout(false);
            this.gbSCLBTRAMax.PerformLayout();
            this.gbMulticastAddress.ResumeLayout(false);
            this.gbMulticastAddr.ResumeLayout(false);
            this.gbMulticastAddr.PerformLayout();
            this.gbMulticastManufID.ResumeLayout(false);
            this.gbMulticastManufID.PerformLayout();
            this.gbMCLBTBOMax.ResumeLayout(false);
            this.gbMCLBTBOMax.PerformLayout();
            this.gbSCLBTBOFlat.ResumeLayout(false);
            this.gbSCLBTBOFlat.PerformLayout();
            this.gbSCLBTBOPeriod.ResumeLayout(false);
            this.gbSCLBTBOPeriod.PerformLayout();
            this.gbSCLBTBOMax.ResumeLayout(false);
            this.gbSCLBTBOMax.PerformLayout();
            this.gbSCLBTDelay.ResumeLayout(false);
            this.gbSCLBTDelay.PerformLayout();
            this.gbLBTAdvOpt.ResumeLayout(false);
            this.gbLBThreshold.ResumeLayout(false);
            this.gbLBThreshold.PerformLayout();
            this.gbIndications.ResumeLayout(false);
            this.gbIndications.PerformLayout();
            this.gbCurrentCh.ResumeLayout(false);
            this.gbChPlan.ResumeLayout(false);
            this.gbRXPin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRXPin)).EndInit();
            this.gbRepeater.ResumeLayout(false);
            this.gbRegmeter.ResumeLayout(false);
            this.gbMasterKey.ResumeLayout(false);
            this.gbMasterKey.PerformLayout();
            this.gbMetAddr.ResumeLayout(false);
            this.gbAddr.ResumeLayout(false);
            this.gbAddr.PerformLayout();
            this.gbManufID.ResumeLayout(false);
            this.gbManufID.PerformLayout();
            this.gbMetOpt.ResumeLayout(false);
            this.gbTxOptions.ResumeLayout(false);
            this.gbRxFilter.ResumeLayout(false);
            this.gbPart5.ResumeLayout(false);
            this.gbPart5.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
