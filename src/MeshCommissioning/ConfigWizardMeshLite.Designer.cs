using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace MeshCommissioning
{
    public partial class ConfigWizardMeshLite : Form
    {
        #region Components Def

        //*********************Tiny Lite platform********************************
        private void InitializeComponent()
        {
            this.lbSerialNum = new System.Windows.Forms.Label();
            this.tbSerialNumber = new System.Windows.Forms.TextBox();
            this.lbFwVer = new System.Windows.Forms.Label();
            this.tbFwVer = new System.Windows.Forms.TextBox();
            this.gbModuleInfo = new System.Windows.Forms.GroupBox();
            this.tbBtlVer = new System.Windows.Forms.TextBox();
            this.lbBootlVer = new System.Windows.Forms.Label();
            this.rbCoord = new System.Windows.Forms.RadioButton();
            this.rbRouter = new System.Windows.Forms.RadioButton();
            this.rbEndPoint = new System.Windows.Forms.RadioButton();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.rbManual = new System.Windows.Forms.RadioButton();
            this.rbAuto = new System.Windows.Forms.RadioButton();
            this.gbCriteria = new System.Windows.Forms.GroupBox();
            this.rbHigh = new System.Windows.Forms.RadioButton();
            this.rbDeep = new System.Windows.Forms.RadioButton();
            this.gbRSSI = new System.Windows.Forms.GroupBox();
            this.rbBest = new System.Windows.Forms.RadioButton();
            this.rbGood = new System.Windows.Forms.RadioButton();
            this.rbBad = new System.Windows.Forms.RadioButton();
            this.rbWorst = new System.Windows.Forms.RadioButton();
            this.tbBeacFail = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbAssocation = new System.Windows.Forms.GroupBox();
            this.gbOTAConfig = new System.Windows.Forms.GroupBox();
            this.cbOTAConfig = new System.Windows.Forms.CheckBox();
            this.rbStuff = new System.Windows.Forms.RadioButton();
            this.rbTimeout = new System.Windows.Forms.RadioButton();
            this.tbTimeout = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.gbSerial = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbRecipientLsb = new System.Windows.Forms.TextBox();
            this.tbRecipientMsb = new System.Windows.Forms.TextBox();
            this.tbParentMsb = new System.Windows.Forms.TextBox();
            this.tbParentLsb = new System.Windows.Forms.TextBox();
            this.tbClientMsb = new System.Windows.Forms.TextBox();
            this.tbClientLsb = new System.Windows.Forms.TextBox();
            this.tbNetwork = new System.Windows.Forms.TextBox();
            this.gbNet = new System.Windows.Forms.GroupBox();
            this.tbASCIIDefRecIdMSB = new System.Windows.Forms.TextBox();
            this.tbASCIIDefRecIdLSB = new System.Windows.Forms.TextBox();
            this.tbASCIIParIdMSB = new System.Windows.Forms.TextBox();
            this.tbASCIIParIdLSB = new System.Windows.Forms.TextBox();
            this.lbNwkId = new System.Windows.Forms.Label();
            this.lbCharMSB = new System.Windows.Forms.Label();
            this.lbCharLASB = new System.Windows.Forms.Label();
            this.tbASCIICliIdMSB = new System.Windows.Forms.TextBox();
            this.tbASCIICliIdLSB = new System.Windows.Forms.TextBox();
            this.rbLpDis = new System.Windows.Forms.RadioButton();
            this.rbLpChild = new System.Windows.Forms.RadioButton();
            this.tbWakeUp = new System.Windows.Forms.TextBox();
            this.rbLpTotal = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.gpLowPower = new System.Windows.Forms.GroupBox();
            this.tbPeriod = new System.Windows.Forms.TextBox();
            this.tbFrame = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPosition = new System.Windows.Forms.TextBox();
            this.gbBaseTime = new System.Windows.Forms.GroupBox();
            this.rb1000ms = new System.Windows.Forms.RadioButton();
            this.rb500ms = new System.Windows.Forms.RadioButton();
            this.rb250ms = new System.Windows.Forms.RadioButton();
            this.rb125ms = new System.Windows.Forms.RadioButton();
            this.rb63ms = new System.Windows.Forms.RadioButton();
            this.gbTiming = new System.Windows.Forms.GroupBox();
            this.gbAutoTel = new System.Windows.Forms.GroupBox();
            this.rbDigAnalog = new System.Windows.Forms.RadioButton();
            this.rbAnalog = new System.Windows.Forms.RadioButton();
            this.rbTelDig = new System.Windows.Forms.RadioButton();
            this.rbTelDis = new System.Windows.Forms.RadioButton();
            this.gbTinyIO1 = new System.Windows.Forms.GroupBox();
            this.cbTinyIRQ1 = new System.Windows.Forms.CheckBox();
            this.rbTinyOut1 = new System.Windows.Forms.RadioButton();
            this.rbTinyIn1 = new System.Windows.Forms.RadioButton();
            this.gbTinyIO2 = new System.Windows.Forms.GroupBox();
            this.cbTinyIRQ2 = new System.Windows.Forms.CheckBox();
            this.rbTinyOut2 = new System.Windows.Forms.RadioButton();
            this.rbTinyIn2 = new System.Windows.Forms.RadioButton();
            this.gbTinyIO5 = new System.Windows.Forms.GroupBox();
            this.cbTinyIRQ5 = new System.Windows.Forms.CheckBox();
            this.rbTinyOut5 = new System.Windows.Forms.RadioButton();
            this.rbTinyIn5 = new System.Windows.Forms.RadioButton();
            this.gbTinyIO4 = new System.Windows.Forms.GroupBox();
            this.cbTinyIRQ4 = new System.Windows.Forms.CheckBox();
            this.rbTinyOut4 = new System.Windows.Forms.RadioButton();
            this.rbTinyIn4 = new System.Windows.Forms.RadioButton();
            this.gbTinyIO3 = new System.Windows.Forms.GroupBox();
            this.cbTinyIRQ3 = new System.Windows.Forms.CheckBox();
            this.rbTinyOut3 = new System.Windows.Forms.RadioButton();
            this.rbTinyIn3 = new System.Windows.Forms.RadioButton();
            this.gbTinyIO6 = new System.Windows.Forms.GroupBox();
            this.cbTinyIRQ6 = new System.Windows.Forms.CheckBox();
            this.rbTinyOut6 = new System.Windows.Forms.RadioButton();
            this.rbTinyIn6 = new System.Windows.Forms.RadioButton();
            this.gbTelemetry = new System.Windows.Forms.GroupBox();

            this.gbIONE50 = new System.Windows.Forms.GroupBox();
            this.gbMeasDataMessRSSI = new System.Windows.Forms.GroupBox();
            this.cbMeasDataMessRSSI = new System.Windows.Forms.CheckBox();
            this.gbNE50IO9 = new System.Windows.Forms.GroupBox();
            this.cbNE50IRQ9 = new System.Windows.Forms.CheckBox();
            this.rbNE50Out9 = new System.Windows.Forms.RadioButton();
            this.rbNE50In9 = new System.Windows.Forms.RadioButton();
            this.gbNE50IO8 = new System.Windows.Forms.GroupBox();
            this.cbNE50IRQ8 = new System.Windows.Forms.CheckBox();
            this.rbNE50Out8 = new System.Windows.Forms.RadioButton();
            this.rbNE50In8 = new System.Windows.Forms.RadioButton();
            this.gbNE50IO6 = new System.Windows.Forms.GroupBox();
            this.cbNE50IRQ6 = new System.Windows.Forms.CheckBox();
            this.rbNE50Out6 = new System.Windows.Forms.RadioButton();
            this.rbNE50In6 = new System.Windows.Forms.RadioButton();
            this.gbNE50IO5 = new System.Windows.Forms.GroupBox();
            this.cbNE50IRQ5 = new System.Windows.Forms.CheckBox();
            this.rbNE50Out5 = new System.Windows.Forms.RadioButton();
            this.rbNE50In5 = new System.Windows.Forms.RadioButton();
            this.gbNE50IO4 = new System.Windows.Forms.GroupBox();
            this.cbNE50IRQ4 = new System.Windows.Forms.CheckBox();
            this.rbNE50Out4 = new System.Windows.Forms.RadioButton();
            this.rbNE50In4 = new System.Windows.Forms.RadioButton();
            this.gbNE50IO3 = new System.Windows.Forms.GroupBox();
            this.cbNE50IRQ3 = new System.Windows.Forms.CheckBox();
            this.rbNE50Out3 = new System.Windows.Forms.RadioButton();
            this.rbNE50In3 = new System.Windows.Forms.RadioButton();
            this.gbIOTiny = new System.Windows.Forms.GroupBox();
            this.rb18frames = new System.Windows.Forms.RadioButton();
            this.rb12frames = new System.Windows.Forms.RadioButton();
            this.rb6frames = new System.Windows.Forms.RadioButton();
            this.gbPayload = new System.Windows.Forms.GroupBox();
            this.rbAckEn = new System.Windows.Forms.RadioButton();
            this.rbAckDis = new System.Windows.Forms.RadioButton();
            this.gbAck = new System.Windows.Forms.GroupBox();
            this.rbHalf = new System.Windows.Forms.RadioButton();
            this.rbFull = new System.Windows.Forms.RadioButton();
            this.gbFlowControl = new System.Windows.Forms.GroupBox();
            this.bApply = new System.Windows.Forms.Button();
            this.bReadAll = new System.Windows.Forms.Button();
            this.bATO = new System.Windows.Forms.Button();
            this.bATR = new System.Windows.Forms.Button();
            this.bATF = new System.Windows.Forms.Button();
            this.gbButtons = new System.Windows.Forms.GroupBox();
            this.bSave = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.openFileLoad = new System.Windows.Forms.OpenFileDialog();
            this.sfdConfiguration = new System.Windows.Forms.SaveFileDialog();
            this.gbRadioBand = new System.Windows.Forms.GroupBox();
            this.cbRadioBand = new System.Windows.Forms.ComboBox();
            this.gbRadio2 = new System.Windows.Forms.GroupBox();
            this.lbPlatfNE50 = new System.Windows.Forms.Label();
            this.lbPlatfTinyL = new System.Windows.Forms.Label();
            this.cbRadioPwNEX0 = new System.Windows.Forms.ComboBox();
            this.cbRadioPwTinyL = new System.Windows.Forms.ComboBox();
            this.gbAssocRefreshTime = new System.Windows.Forms.GroupBox();
            this.rbNormAssRefrStrat = new System.Windows.Forms.RadioButton();
            this.rbFastAssRefrStrat = new System.Windows.Forms.RadioButton();
            this.gbIRQSourceInf = new System.Windows.Forms.GroupBox();
            this.cbIRQSourceInfo = new System.Windows.Forms.CheckBox();
            this.gbNE50IO7 = new System.Windows.Forms.GroupBox();
            this.cbNE50IRQ7 = new System.Windows.Forms.CheckBox();
            this.rbNE50Out7 = new System.Windows.Forms.RadioButton();
            this.rbNE50In7 = new System.Windows.Forms.RadioButton();

            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbSerPortStatus = new System.Windows.Forms.CheckBox();
            this.gbSerialSettings = new System.Windows.Forms.GroupBox();
            this.gbModuleInfo.SuspendLayout();
            this.gbType.SuspendLayout();
            this.gbMode.SuspendLayout();
            this.gbCriteria.SuspendLayout();
            this.gbRSSI.SuspendLayout();
            this.gbAssocation.SuspendLayout();
            this.gbOTAConfig.SuspendLayout();
            this.gbSerial.SuspendLayout();
            this.gbNet.SuspendLayout();
            this.gpLowPower.SuspendLayout();
            this.gbBaseTime.SuspendLayout();
            this.gbTiming.SuspendLayout();
            this.gbAutoTel.SuspendLayout();
            this.gbTinyIO1.SuspendLayout();
            this.gbTinyIO2.SuspendLayout();
            this.gbTinyIO5.SuspendLayout();
            this.gbTinyIO4.SuspendLayout();
            this.gbTinyIO3.SuspendLayout();
            this.gbTinyIO6.SuspendLayout();
            this.gbTelemetry.SuspendLayout();
            this.gbIRQSourceInf.SuspendLayout();
            this.gbIONE50.SuspendLayout();
            this.gbNE50IO7.SuspendLayout();
            this.gbNE50IO9.SuspendLayout();
            this.gbNE50IO8.SuspendLayout();
            this.gbNE50IO6.SuspendLayout();
            this.gbNE50IO5.SuspendLayout();
            this.gbNE50IO4.SuspendLayout();
            this.gbNE50IO3.SuspendLayout();
            this.gbIOTiny.SuspendLayout();
            this.gbPayload.SuspendLayout();
            this.gbAck.SuspendLayout();
            this.gbFlowControl.SuspendLayout();
            this.gbButtons.SuspendLayout();
            this.gbRadioBand.SuspendLayout();
            this.gbRadio2.SuspendLayout();
            this.gbAssocRefreshTime.SuspendLayout();
            this.gbMeasDataMessRSSI.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbSerialSettings.SuspendLayout();
            this.SuspendLayout();

            //******************Module information****************************************
            //lbSerialNum
            // 
            this.lbSerialNum.AutoSize = true;
            this.lbSerialNum.Location = new System.Drawing.Point(6, 19);
            this.lbSerialNum.Name = "lbSerialNum";
            this.lbSerialNum.Size = new System.Drawing.Size(73, 13);
            this.lbSerialNum.TabIndex = 2;
            this.lbSerialNum.Text = "Serial Number";
            // 
            // tbSerialNumber
            // 
            this.tbSerialNumber.Location = new System.Drawing.Point(85, 16);
            this.tbSerialNumber.Name = "tbSerialNumber";
            this.tbSerialNumber.ReadOnly = true;
            this.tbSerialNumber.Size = new System.Drawing.Size(152, 20);
            this.tbSerialNumber.TabIndex = 0;
            // 
            // lbFwVer
            // 
            this.lbFwVer.AutoSize = true;
            this.lbFwVer.Location = new System.Drawing.Point(6, 52);
            this.lbFwVer.Name = "lbFwVer";
            this.lbFwVer.Size = new System.Drawing.Size(87, 13);
            this.lbFwVer.TabIndex = 3;
            this.lbFwVer.Text = "Firmware Version";
            // 
            // tbFwVer
            // 
            this.tbFwVer.Location = new System.Drawing.Point(99, 49);
            this.tbFwVer.Name = "tbFwVer";
            this.tbFwVer.ReadOnly = true;
            this.tbFwVer.Size = new System.Drawing.Size(138, 20);
            this.tbFwVer.TabIndex = 1;
            // 
            // gbModuleInfo
            // 
            this.gbModuleInfo.Controls.Add(this.tbBtlVer);
            this.gbModuleInfo.Controls.Add(this.lbBootlVer);
            this.gbModuleInfo.Controls.Add(this.tbFwVer);
            this.gbModuleInfo.Controls.Add(this.lbFwVer);
            this.gbModuleInfo.Controls.Add(this.tbSerialNumber);
            this.gbModuleInfo.Controls.Add(this.lbSerialNum);
            this.gbModuleInfo.Location = new System.Drawing.Point(12, 12);
            this.gbModuleInfo.Name = "gbModuleInfo";
            this.gbModuleInfo.Size = new System.Drawing.Size(245, 115);
            this.gbModuleInfo.TabIndex = 0;
            this.gbModuleInfo.TabStop = false;
            this.gbModuleInfo.Text = "Module Informations";
            // 
            // tbBtlVer
            // 
            this.tbBtlVer.Location = new System.Drawing.Point(99, 83);
            this.tbBtlVer.Name = "tbBtlVer";
            this.tbBtlVer.ReadOnly = true;
            this.tbBtlVer.Size = new System.Drawing.Size(138, 20);
            this.tbBtlVer.TabIndex = 5;
            // 
            // lbBootlVer
            // 
            this.lbBootlVer.AutoSize = true;
            this.lbBootlVer.Location = new System.Drawing.Point(5, 86);
            this.lbBootlVer.Name = "lbBootlVer";
            this.lbBootlVer.Size = new System.Drawing.Size(96, 13);
            this.lbBootlVer.TabIndex = 4;
            this.lbBootlVer.Text = "Bootloader Version";
            // 
            // rbCoord
            // 
            this.rbCoord.AutoSize = true;
            this.rbCoord.Location = new System.Drawing.Point(6, 16);
            this.rbCoord.Name = "rbCoord";
            this.rbCoord.Size = new System.Drawing.Size(79, 17);
            this.rbCoord.TabIndex = 0;
            this.rbCoord.TabStop = true;
            this.rbCoord.Text = "Coordinator";
            this.rbCoord.UseVisualStyleBackColor = true;
            this.rbCoord.CheckedChanged += new System.EventHandler(this.rbCoord_CheckedChanged);
            // 
            // rbRouter
            // 
            this.rbRouter.AutoSize = true;
            this.rbRouter.Location = new System.Drawing.Point(6, 38);
            this.rbRouter.Name = "rbRouter";
            this.rbRouter.Size = new System.Drawing.Size(57, 17);
            this.rbRouter.TabIndex = 1;
            this.rbRouter.TabStop = true;
            this.rbRouter.Text = "Router";
            this.rbRouter.UseVisualStyleBackColor = true;
            this.rbRouter.CheckedChanged += new System.EventHandler(this.rbRouter_CheckedChanged);
            // 
            // rbEndPoint
            // 
            this.rbEndPoint.AutoSize = true;
            this.rbEndPoint.Location = new System.Drawing.Point(6, 59);
            this.rbEndPoint.Name = "rbEndPoint";
            this.rbEndPoint.Size = new System.Drawing.Size(71, 17);
            this.rbEndPoint.TabIndex = 2;
            this.rbEndPoint.TabStop = true;
            this.rbEndPoint.Text = "End Point";
            this.rbEndPoint.UseVisualStyleBackColor = true;
            this.rbEndPoint.CheckedChanged += new System.EventHandler(this.rbEndPoint_CheckedChanged);
            // 
            // gbType
            // 
            this.gbType.Controls.Add(this.rbEndPoint);
            this.gbType.Controls.Add(this.rbRouter);
            this.gbType.Controls.Add(this.rbCoord);
            this.gbType.Location = new System.Drawing.Point(12, 390);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(120, 81);
            this.gbType.TabIndex = 1;
            this.gbType.TabStop = false;
            this.gbType.Text = "Module Type";
            // 
            // gbMode
            // 
            this.gbMode.Controls.Add(this.rbManual);
            this.gbMode.Controls.Add(this.rbAuto);
            this.gbMode.Location = new System.Drawing.Point(5, 20);
            this.gbMode.Name = "gbMode";
            this.gbMode.Size = new System.Drawing.Size(74, 71);
            this.gbMode.TabIndex = 0;
            this.gbMode.TabStop = false;
            this.gbMode.Text = "Mode";
            // 
            // rbManual
            // 
            this.rbManual.AutoSize = true;
            this.rbManual.Location = new System.Drawing.Point(7, 42);
            this.rbManual.Name = "rbManual";
            this.rbManual.Size = new System.Drawing.Size(60, 17);
            this.rbManual.TabIndex = 1;
            this.rbManual.TabStop = true;
            this.rbManual.Text = "Manual";
            this.rbManual.UseVisualStyleBackColor = true;
            // 
            // rbAuto
            // 
            this.rbAuto.AutoSize = true;
            this.rbAuto.Location = new System.Drawing.Point(7, 19);
            this.rbAuto.Name = "rbAuto";
            this.rbAuto.Size = new System.Drawing.Size(47, 17);
            this.rbAuto.TabIndex = 0;
            this.rbAuto.TabStop = true;
            this.rbAuto.Text = "Auto";
            this.rbAuto.UseVisualStyleBackColor = true;
            // 
            // gbCriteria
            // 
            this.gbCriteria.Controls.Add(this.rbHigh);
            this.gbCriteria.Controls.Add(this.rbDeep);
            this.gbCriteria.Location = new System.Drawing.Point(84, 20);
            this.gbCriteria.Name = "gbCriteria";
            this.gbCriteria.Size = new System.Drawing.Size(74, 71);
            this.gbCriteria.TabIndex = 1;
            this.gbCriteria.TabStop = false;
            this.gbCriteria.Text = "Criteria";
            // 
            // rbHigh
            // 
            this.rbHigh.AutoSize = true;
            this.rbHigh.Location = new System.Drawing.Point(6, 42);
            this.rbHigh.Name = "rbHigh";
            this.rbHigh.Size = new System.Drawing.Size(47, 17);
            this.rbHigh.TabIndex = 1;
            this.rbHigh.TabStop = true;
            this.rbHigh.Text = "High";
            this.rbHigh.UseVisualStyleBackColor = true;
            // 
            // rbDeep
            // 
            this.rbDeep.AutoSize = true;
            this.rbDeep.Location = new System.Drawing.Point(7, 19);
            this.rbDeep.Name = "rbDeep";
            this.rbDeep.Size = new System.Drawing.Size(51, 17);
            this.rbDeep.TabIndex = 0;
            this.rbDeep.TabStop = true;
            this.rbDeep.Text = "Deep";
            this.rbDeep.UseVisualStyleBackColor = true;
            // 
            // gbRSSI
            // 
            this.gbRSSI.Controls.Add(this.rbBest);
            this.gbRSSI.Controls.Add(this.rbGood);
            this.gbRSSI.Controls.Add(this.rbBad);
            this.gbRSSI.Controls.Add(this.rbWorst);
            this.gbRSSI.Location = new System.Drawing.Point(6, 97);
            this.gbRSSI.Name = "gbRSSI";
            this.gbRSSI.Size = new System.Drawing.Size(74, 116);
            this.gbRSSI.TabIndex = 2;
            this.gbRSSI.TabStop = false;
            this.gbRSSI.Text = "RSSI";
            // 
            // rbBest
            // 
            this.rbBest.AutoSize = true;
            this.rbBest.Location = new System.Drawing.Point(6, 88);
            this.rbBest.Name = "rbBest";
            this.rbBest.Size = new System.Drawing.Size(46, 17);
            this.rbBest.TabIndex = 3;
            this.rbBest.TabStop = true;
            this.rbBest.Text = "Best";
            this.rbBest.UseVisualStyleBackColor = true;
            // 
            // rbGood
            // 
            this.rbGood.AutoSize = true;
            this.rbGood.Location = new System.Drawing.Point(7, 65);
            this.rbGood.Name = "rbGood";
            this.rbGood.Size = new System.Drawing.Size(51, 17);
            this.rbGood.TabIndex = 2;
            this.rbGood.TabStop = true;
            this.rbGood.Text = "Good";
            this.rbGood.UseVisualStyleBackColor = true;
            // 
            // rbBad
            // 
            this.rbBad.AutoSize = true;
            this.rbBad.Location = new System.Drawing.Point(6, 42);
            this.rbBad.Name = "rbBad";
            this.rbBad.Size = new System.Drawing.Size(44, 17);
            this.rbBad.TabIndex = 1;
            this.rbBad.TabStop = true;
            this.rbBad.Text = "Bad";
            this.rbBad.UseVisualStyleBackColor = true;
            // 
            // rbWorst
            // 
            this.rbWorst.AutoSize = true;
            this.rbWorst.Location = new System.Drawing.Point(7, 19);
            this.rbWorst.Name = "rbWorst";
            this.rbWorst.Size = new System.Drawing.Size(53, 17);
            this.rbWorst.TabIndex = 0;
            this.rbWorst.TabStop = true;
            this.rbWorst.Text = "Worst";
            this.rbWorst.UseVisualStyleBackColor = true;
            // 
            // tbBeacFail
            // 
            this.tbBeacFail.Location = new System.Drawing.Point(6, 241);
            this.tbBeacFail.Name = "tbBeacFail";
            this.tbBeacFail.Size = new System.Drawing.Size(131, 20);
            this.tbBeacFail.TabIndex = 3;
            this.tbBeacFail.EnabledChanged += new System.EventHandler(this.tbBeacFail_EnabledChanged);
            this.tbBeacFail.TextChanged += new System.EventHandler(this.tbBeacFail_TextChanged);
            this.tbBeacFail.Leave += new System.EventHandler(this.tbBeacFail_Leave);
            this.tbBeacFail.MouseHover += new System.EventHandler(this.tbBeacFail_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 225);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(159, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Number of failed beacon (0-255)";
            // 
            // gbAssocation
            // 
            this.gbAssocation.Controls.Add(this.gbOTAConfig);
            this.gbAssocation.Controls.Add(this.label3);
            this.gbAssocation.Controls.Add(this.gbAssocRefreshTime);
            this.gbAssocation.Controls.Add(this.tbBeacFail);
            this.gbAssocation.Controls.Add(this.gbRSSI);
            this.gbAssocation.Controls.Add(this.gbCriteria);
            this.gbAssocation.Controls.Add(this.gbMode);
            this.gbAssocation.Location = new System.Drawing.Point(497, 12);
            this.gbAssocation.Name = "gbAssocation";
            this.gbAssocation.Size = new System.Drawing.Size(170, 395);
            this.gbAssocation.TabIndex = 4;
            this.gbAssocation.TabStop = false;
            this.gbAssocation.Text = "Association setting";
            // 
            // gbOTAConfig
            // 
            this.gbOTAConfig.Controls.Add(this.cbOTAConfig);
            this.gbOTAConfig.Enabled = false;
            this.gbOTAConfig.Location = new System.Drawing.Point(5, 268);
            this.gbOTAConfig.Name = "gbOTAConfig";
            this.gbOTAConfig.Size = new System.Drawing.Size(133, 49);
            this.gbOTAConfig.TabIndex = 5;
            this.gbOTAConfig.TabStop = false;
            this.gbOTAConfig.Text = "Disable OTA Config";
            // 
            // cbOTAConfig
            // 
            this.cbOTAConfig.AutoSize = true;
            this.cbOTAConfig.Location = new System.Drawing.Point(7, 21);
            this.cbOTAConfig.Name = "cbOTAConfig";
            this.cbOTAConfig.Size = new System.Drawing.Size(111, 17);
            this.cbOTAConfig.TabIndex = 0;
            this.cbOTAConfig.Text = "Enabled/Disabled";
            this.cbOTAConfig.UseVisualStyleBackColor = true;
            // 
            // rbStuff
            // 
            this.rbStuff.AutoSize = true;
            this.rbStuff.Location = new System.Drawing.Point(6, 19);
            this.rbStuff.Name = "rbStuff";
            this.rbStuff.Size = new System.Drawing.Size(102, 17);
            this.rbStuff.TabIndex = 0;
            this.rbStuff.TabStop = true;
            this.rbStuff.Text = "Stuffing protocol";
            this.rbStuff.UseVisualStyleBackColor = true;
            this.rbStuff.CheckedChanged += new System.EventHandler(this.rbStuff_CheckedChanged);
            // 
            // rbTimeout
            // 
            this.rbTimeout.AutoSize = true;
            this.rbTimeout.Location = new System.Drawing.Point(6, 41);
            this.rbTimeout.Name = "rbTimeout";
            this.rbTimeout.Size = new System.Drawing.Size(92, 17);
            this.rbTimeout.TabIndex = 1;
            this.rbTimeout.TabStop = true;
            this.rbTimeout.Text = "Serial Timeout";
            this.rbTimeout.UseVisualStyleBackColor = true;
            this.rbTimeout.CheckedChanged += new System.EventHandler(this.rbTimeout_CheckedChanged);
            // 
            // tbTimeout
            // 
            this.tbTimeout.Enabled = false;
            this.tbTimeout.Location = new System.Drawing.Point(6, 65);
            this.tbTimeout.MaxLength = 3;
            this.tbTimeout.Name = "tbTimeout";
            this.tbTimeout.Size = new System.Drawing.Size(46, 20);
            this.tbTimeout.TabIndex = 2;
            this.tbTimeout.EnabledChanged += new System.EventHandler(this.tbTimeout_EnabledChanged);
            this.tbTimeout.TextChanged += new System.EventHandler(this.tbTimeout_TextChanged);
            this.tbTimeout.Leave += new System.EventHandler(this.tbTimeout_Leave);
            this.tbTimeout.MouseHover += new System.EventHandler(this.tbTimeout_MouseHover);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(52, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "ms";
            // 
            // gbSerial
            // 
            this.gbSerial.Controls.Add(this.label14);
            this.gbSerial.Controls.Add(this.tbTimeout);
            this.gbSerial.Controls.Add(this.rbTimeout);
            this.gbSerial.Controls.Add(this.rbStuff);
            this.gbSerial.Location = new System.Drawing.Point(6, 20);
            this.gbSerial.Name = "gbSerial";
            this.gbSerial.Size = new System.Drawing.Size(113, 90);
            this.gbSerial.TabIndex = 2;
            this.gbSerial.TabStop = false;
            this.gbSerial.Text = "Serial Protocol";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(107, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "LSB";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(177, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "MSB";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Client Id";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Parent Id";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 82);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Default Recipient";
            // 
            // tbRecipientLsb
            // 
            this.tbRecipientLsb.Location = new System.Drawing.Point(103, 79);
            this.tbRecipientLsb.MaxLength = 3;
            this.tbRecipientLsb.Name = "tbRecipientLsb";
            this.tbRecipientLsb.Size = new System.Drawing.Size(36, 20);
            this.tbRecipientLsb.TabIndex = 4;
            this.tbRecipientLsb.EnabledChanged += new System.EventHandler(this.tbRecipientLsb_EnabledChanged);
            this.tbRecipientLsb.TextChanged += new System.EventHandler(this.tbRecipientLsb_TextChanged);
            this.tbRecipientLsb.Leave += new System.EventHandler(this.tbRecipientLsb_Leave);
            this.tbRecipientLsb.MouseHover += new System.EventHandler(this.tbRecipientLsb_MouseHover);
            // 
            // tbRecipientMsb
            // 
            this.tbRecipientMsb.Location = new System.Drawing.Point(175, 79);
            this.tbRecipientMsb.MaxLength = 3;
            this.tbRecipientMsb.Name = "tbRecipientMsb";
            this.tbRecipientMsb.Size = new System.Drawing.Size(36, 20);
            this.tbRecipientMsb.TabIndex = 5;
            this.tbRecipientMsb.EnabledChanged += new System.EventHandler(this.tbRecipientMsb_EnabledChanged);
            this.tbRecipientMsb.TextChanged += new System.EventHandler(this.tbRecipientMsb_TextChanged);
            this.tbRecipientMsb.Leave += new System.EventHandler(this.tbRecipientMsb_Leave);
            this.tbRecipientMsb.MouseHover += new System.EventHandler(this.tbRecipientMsb_MouseHover);
            // 
            // tbParentMsb
            // 
            this.tbParentMsb.Location = new System.Drawing.Point(175, 57);
            this.tbParentMsb.MaxLength = 3;
            this.tbParentMsb.Name = "tbParentMsb";
            this.tbParentMsb.Size = new System.Drawing.Size(36, 20);
            this.tbParentMsb.TabIndex = 3;
            this.tbParentMsb.EnabledChanged += new System.EventHandler(this.tbParentMsb_EnabledChanged);
            this.tbParentMsb.TextChanged += new System.EventHandler(this.tbParentMsb_TextChanged);
            this.tbParentMsb.Leave += new System.EventHandler(this.tbParentMsb_Leave);
            this.tbParentMsb.MouseHover += new System.EventHandler(this.tbParentMsb_MouseHover);
            // 
            // tbParentLsb
            // 
            this.tbParentLsb.Location = new System.Drawing.Point(103, 57);
            this.tbParentLsb.MaxLength = 3;
            this.tbParentLsb.Name = "tbParentLsb";
            this.tbParentLsb.Size = new System.Drawing.Size(36, 20);
            this.tbParentLsb.TabIndex = 2;
            this.tbParentLsb.EnabledChanged += new System.EventHandler(this.tbParentLsb_EnabledChanged);
            this.tbParentLsb.TextChanged += new System.EventHandler(this.tbParentLsb_TextChanged);
            this.tbParentLsb.Leave += new System.EventHandler(this.tbParentLsb_Leave);
            this.tbParentLsb.MouseHover += new System.EventHandler(this.tbParentLsb_MouseHover);
            // 
            // tbClientMsb
            // 
            this.tbClientMsb.Location = new System.Drawing.Point(175, 35);
            this.tbClientMsb.MaxLength = 3;
            this.tbClientMsb.Name = "tbClientMsb";
            this.tbClientMsb.Size = new System.Drawing.Size(36, 20);
            this.tbClientMsb.TabIndex = 1;
            this.tbClientMsb.EnabledChanged += new System.EventHandler(this.tbClientMsb_EnabledChanged);
            this.tbClientMsb.TextChanged += new System.EventHandler(this.tbClientMsb_TextChanged);
            this.tbClientMsb.Leave += new System.EventHandler(this.tbClientMsb_Leave);
            this.tbClientMsb.MouseHover += new System.EventHandler(this.tbClientMsb_MouseHover);
            // 
            // tbClientLsb
            // 
            this.tbClientLsb.Location = new System.Drawing.Point(103, 35);
            this.tbClientLsb.MaxLength = 3;
            this.tbClientLsb.Name = "tbClientLsb";
            this.tbClientLsb.Size = new System.Drawing.Size(36, 20);
            this.tbClientLsb.TabIndex = 0;
            this.tbClientLsb.EnabledChanged += new System.EventHandler(this.tbClientLsb_EnabledChanged);
            this.tbClientLsb.TextChanged += new System.EventHandler(this.tbClientLsb_TextChanged);
            this.tbClientLsb.Leave += new System.EventHandler(this.tbClientLsb_Leave);
            this.tbClientLsb.MouseHover += new System.EventHandler(this.tbClientLsb_MouseHover);
            // 
            // tbNetwork
            // 
            this.tbNetwork.Location = new System.Drawing.Point(103, 102);
            this.tbNetwork.MaxLength = 3;
            this.tbNetwork.Name = "tbNetwork";
            this.tbNetwork.Size = new System.Drawing.Size(36, 20);
            this.tbNetwork.TabIndex = 6;
            this.tbNetwork.EnabledChanged += new System.EventHandler(this.tbNetwork_EnabledChanged);
            this.tbNetwork.TextChanged += new System.EventHandler(this.tbNetwork_TextChanged);
            this.tbNetwork.Leave += new System.EventHandler(this.tbNetwork_Leave);
            this.tbNetwork.MouseHover += new System.EventHandler(this.tbNetwork_MouseHover);
            // 
            // gbNet
            // 
            this.gbNet.Controls.Add(this.tbASCIIDefRecIdMSB);
            this.gbNet.Controls.Add(this.tbASCIIDefRecIdLSB);
            this.gbNet.Controls.Add(this.tbASCIIParIdMSB);
            this.gbNet.Controls.Add(this.tbASCIIParIdLSB);
            this.gbNet.Controls.Add(this.lbNwkId);
            this.gbNet.Controls.Add(this.tbNetwork);
            this.gbNet.Controls.Add(this.lbCharMSB);
            this.gbNet.Controls.Add(this.lbCharLASB);
            this.gbNet.Controls.Add(this.tbASCIICliIdMSB);
            this.gbNet.Controls.Add(this.tbASCIICliIdLSB);
            this.gbNet.Controls.Add(this.tbClientLsb);
            this.gbNet.Controls.Add(this.tbClientMsb);
            this.gbNet.Controls.Add(this.tbParentLsb);
            this.gbNet.Controls.Add(this.tbParentMsb);
            this.gbNet.Controls.Add(this.tbRecipientMsb);
            this.gbNet.Controls.Add(this.tbRecipientLsb);
            this.gbNet.Controls.Add(this.label9);
            this.gbNet.Controls.Add(this.label8);
            this.gbNet.Controls.Add(this.label7);
            this.gbNet.Controls.Add(this.label5);
            this.gbNet.Controls.Add(this.label4);
            this.gbNet.Location = new System.Drawing.Point(12, 254);
            this.gbNet.Name = "gbNet";
            this.gbNet.Size = new System.Drawing.Size(246, 133);
            this.gbNet.TabIndex = 3;
            this.gbNet.TabStop = false;
            this.gbNet.Text = "Network Settings (Dec)";
            // 
            // tbASCIIDefRecIdMSB
            // 
            this.tbASCIIDefRecIdMSB.Location = new System.Drawing.Point(213, 79);
            this.tbASCIIDefRecIdMSB.Name = "tbASCIIDefRecIdMSB";
            this.tbASCIIDefRecIdMSB.ReadOnly = true;
            this.tbASCIIDefRecIdMSB.Size = new System.Drawing.Size(28, 20);
            this.tbASCIIDefRecIdMSB.TabIndex = 28;
            // 
            // tbASCIIDefRecIdLSB
            // 
            this.tbASCIIDefRecIdLSB.Location = new System.Drawing.Point(141, 79);
            this.tbASCIIDefRecIdLSB.Name = "tbASCIIDefRecIdLSB";
            this.tbASCIIDefRecIdLSB.ReadOnly = true;
            this.tbASCIIDefRecIdLSB.Size = new System.Drawing.Size(28, 20);
            this.tbASCIIDefRecIdLSB.TabIndex = 27;
            // 
            // tbASCIIParIdMSB
            // 
            this.tbASCIIParIdMSB.Location = new System.Drawing.Point(213, 57);
            this.tbASCIIParIdMSB.Name = "tbASCIIParIdMSB";
            this.tbASCIIParIdMSB.ReadOnly = true;
            this.tbASCIIParIdMSB.Size = new System.Drawing.Size(28, 20);
            this.tbASCIIParIdMSB.TabIndex = 26;
            // 
            // tbASCIIParIdLSB
            // 
            this.tbASCIIParIdLSB.Location = new System.Drawing.Point(141, 57);
            this.tbASCIIParIdLSB.Name = "tbASCIIParIdLSB";
            this.tbASCIIParIdLSB.ReadOnly = true;
            this.tbASCIIParIdLSB.Size = new System.Drawing.Size(28, 20);
            this.tbASCIIParIdLSB.TabIndex = 25;
            // 
            // lbNwkId
            // 
            this.lbNwkId.AutoSize = true;
            this.lbNwkId.Location = new System.Drawing.Point(7, 104);
            this.lbNwkId.Name = "lbNwkId";
            this.lbNwkId.Size = new System.Drawing.Size(59, 13);
            this.lbNwkId.TabIndex = 24;
            this.lbNwkId.Text = "Network Id";
            // 
            // lbCharMSB
            // 
            this.lbCharMSB.AutoSize = true;
            this.lbCharMSB.Location = new System.Drawing.Point(209, 19);
            this.lbCharMSB.Name = "lbCharMSB";
            this.lbCharMSB.Size = new System.Drawing.Size(34, 13);
            this.lbCharMSB.TabIndex = 23;
            this.lbCharMSB.Text = "ASCII";
            // 
            // lbCharLASB
            // 
            this.lbCharLASB.AutoSize = true;
            this.lbCharLASB.Location = new System.Drawing.Point(137, 19);
            this.lbCharLASB.Name = "lbCharLASB";
            this.lbCharLASB.Size = new System.Drawing.Size(34, 13);
            this.lbCharLASB.TabIndex = 21;
            this.lbCharLASB.Text = "ASCII";
            // 
            // tbASCIICliIdMSB
            // 
            this.tbASCIICliIdMSB.Location = new System.Drawing.Point(213, 35);
            this.tbASCIICliIdMSB.Name = "tbASCIICliIdMSB";
            this.tbASCIICliIdMSB.ReadOnly = true;
            this.tbASCIICliIdMSB.Size = new System.Drawing.Size(28, 20);
            this.tbASCIICliIdMSB.TabIndex = 22;
            // 
            // tbASCIICliIdLSB
            // 
            this.tbASCIICliIdLSB.Location = new System.Drawing.Point(141, 35);
            this.tbASCIICliIdLSB.Name = "tbASCIICliIdLSB";
            this.tbASCIICliIdLSB.ReadOnly = true;
            this.tbASCIICliIdLSB.Size = new System.Drawing.Size(28, 20);
            this.tbASCIICliIdLSB.TabIndex = 7;
            // 
            // rbLpDis
            // 
            this.rbLpDis.AutoSize = true;
            this.rbLpDis.Location = new System.Drawing.Point(6, 19);
            this.rbLpDis.Name = "rbLpDis";
            this.rbLpDis.Size = new System.Drawing.Size(60, 17);
            this.rbLpDis.TabIndex = 0;
            this.rbLpDis.TabStop = true;
            this.rbLpDis.Text = "Disable";
            this.rbLpDis.UseVisualStyleBackColor = true;
            // 
            // rbLpChild
            // 
            this.rbLpChild.AutoSize = true;
            this.rbLpChild.Location = new System.Drawing.Point(6, 42);
            this.rbLpChild.Name = "rbLpChild";
            this.rbLpChild.Size = new System.Drawing.Size(87, 17);
            this.rbLpChild.TabIndex = 1;
            this.rbLpChild.TabStop = true;
            this.rbLpChild.Text = "Children Side";
            this.rbLpChild.UseVisualStyleBackColor = true;
            // 
            // tbWakeUp
            // 
            this.tbWakeUp.Enabled = false;
            this.tbWakeUp.Location = new System.Drawing.Point(174, 62);
            this.tbWakeUp.MaxLength = 3;
            this.tbWakeUp.Name = "tbWakeUp";
            this.tbWakeUp.Size = new System.Drawing.Size(46, 20);
            this.tbWakeUp.TabIndex = 3;
            this.tbWakeUp.EnabledChanged += new System.EventHandler(this.tbWakeUp_EnabledChanged);
            this.tbWakeUp.TextChanged += new System.EventHandler(this.tbWakeUp_TextChanged);
            this.tbWakeUp.Leave += new System.EventHandler(this.tbWakeUp_Leave);
            this.tbWakeUp.MouseHover += new System.EventHandler(this.tbWakeUp_MouseHover);
            // 
            // rbLpTotal
            // 
            this.rbLpTotal.AutoSize = true;
            this.rbLpTotal.Location = new System.Drawing.Point(6, 65);
            this.rbLpTotal.Name = "rbLpTotal";
            this.rbLpTotal.Size = new System.Drawing.Size(49, 17);
            this.rbLpTotal.TabIndex = 2;
            this.rbLpTotal.TabStop = true;
            this.rbLpTotal.Text = "Total";
            this.rbLpTotal.UseVisualStyleBackColor = true;
            this.rbLpTotal.CheckedChanged += new System.EventHandler(this.rbLpTotal_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(79, 66);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Periodic Wake up";
            // 
            // gpLowPower
            // 
            this.gpLowPower.Controls.Add(this.label10);
            this.gpLowPower.Controls.Add(this.rbLpTotal);
            this.gpLowPower.Controls.Add(this.tbWakeUp);
            this.gpLowPower.Controls.Add(this.rbLpChild);
            this.gpLowPower.Controls.Add(this.rbLpDis);
            this.gpLowPower.Location = new System.Drawing.Point(263, 98);
            this.gpLowPower.Name = "gpLowPower";
            this.gpLowPower.Size = new System.Drawing.Size(226, 90);
            this.gpLowPower.TabIndex = 7;
            this.gpLowPower.TabStop = false;
            this.gpLowPower.Text = "Low Power";
            // 
            // tbPeriod
            // 
            this.tbPeriod.Location = new System.Drawing.Point(115, 15);
            this.tbPeriod.MaxLength = 5;
            this.tbPeriod.Name = "tbPeriod";
            this.tbPeriod.Size = new System.Drawing.Size(100, 20);
            this.tbPeriod.TabIndex = 0;
            this.tbPeriod.EnabledChanged += new System.EventHandler(this.tbPeriod_EnabledChanged);
            this.tbPeriod.TextChanged += new System.EventHandler(this.tbPeriod_TextChanged);
            this.tbPeriod.Leave += new System.EventHandler(this.tbPeriod_Leave);
            this.tbPeriod.MouseHover += new System.EventHandler(this.tbPeriod_MouseHover);
            // 
            // tbFrame
            // 
            this.tbFrame.Location = new System.Drawing.Point(168, 41);
            this.tbFrame.MaxLength = 3;
            this.tbFrame.Name = "tbFrame";
            this.tbFrame.Size = new System.Drawing.Size(46, 20);
            this.tbFrame.TabIndex = 1;
            this.tbFrame.EnabledChanged += new System.EventHandler(this.tbFrame_EnabledChanged);
            this.tbFrame.TextChanged += new System.EventHandler(this.tbFrame_TextChanged);
            this.tbFrame.Leave += new System.EventHandler(this.tbFrame_Leave);
            this.tbFrame.MouseHover += new System.EventHandler(this.tbFrame_MouseHover);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "Net Period (ms)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 44);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(141, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Super frame duration (1-255)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(115, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Router Position (0-255)";
            // 
            // tbPosition
            // 
            this.tbPosition.Location = new System.Drawing.Point(169, 67);
            this.tbPosition.MaxLength = 3;
            this.tbPosition.Name = "tbPosition";
            this.tbPosition.Size = new System.Drawing.Size(46, 20);
            this.tbPosition.TabIndex = 2;
            this.tbPosition.EnabledChanged += new System.EventHandler(this.tbPosition_EnabledChanged);
            this.tbPosition.TextChanged += new System.EventHandler(this.tbPosition_TextChanged);
            this.tbPosition.Leave += new System.EventHandler(this.tbPosition_Leave);
            this.tbPosition.MouseHover += new System.EventHandler(this.tbPosition_MouseHover);
            // 
            // gbBaseTime
            // 
            this.gbBaseTime.Controls.Add(this.rb1000ms);
            this.gbBaseTime.Controls.Add(this.rb500ms);
            this.gbBaseTime.Controls.Add(this.rb250ms);
            this.gbBaseTime.Controls.Add(this.rb125ms);
            this.gbBaseTime.Controls.Add(this.rb63ms);
            this.gbBaseTime.Location = new System.Drawing.Point(14, 96);
            this.gbBaseTime.Name = "gbBaseTime";
            this.gbBaseTime.Size = new System.Drawing.Size(96, 135);
            this.gbBaseTime.TabIndex = 3;
            this.gbBaseTime.TabStop = false;
            this.gbBaseTime.Text = "Base Time";
            // 
            // rb1000ms
            // 
            this.rb1000ms.AutoSize = true;
            this.rb1000ms.Location = new System.Drawing.Point(5, 107);
            this.rb1000ms.Name = "rb1000ms";
            this.rb1000ms.Size = new System.Drawing.Size(65, 17);
            this.rb1000ms.TabIndex = 4;
            this.rb1000ms.TabStop = true;
            this.rb1000ms.Text = "1000 ms";
            this.rb1000ms.UseVisualStyleBackColor = true;
            // 
            // rb500ms
            // 
            this.rb500ms.AutoSize = true;
            this.rb500ms.Location = new System.Drawing.Point(6, 84);
            this.rb500ms.Name = "rb500ms";
            this.rb500ms.Size = new System.Drawing.Size(59, 17);
            this.rb500ms.TabIndex = 3;
            this.rb500ms.TabStop = true;
            this.rb500ms.Text = "500 ms";
            this.rb500ms.UseVisualStyleBackColor = true;
            // 
            // rb250ms
            // 
            this.rb250ms.AutoSize = true;
            this.rb250ms.Location = new System.Drawing.Point(6, 61);
            this.rb250ms.Name = "rb250ms";
            this.rb250ms.Size = new System.Drawing.Size(59, 17);
            this.rb250ms.TabIndex = 2;
            this.rb250ms.TabStop = true;
            this.rb250ms.Text = "250 ms";
            this.rb250ms.UseVisualStyleBackColor = true;
            // 
            // rb125ms
            // 
            this.rb125ms.AutoSize = true;
            this.rb125ms.Location = new System.Drawing.Point(6, 38);
            this.rb125ms.Name = "rb125ms";
            this.rb125ms.Size = new System.Drawing.Size(59, 17);
            this.rb125ms.TabIndex = 1;
            this.rb125ms.TabStop = true;
            this.rb125ms.Text = "125 ms";
            this.rb125ms.UseVisualStyleBackColor = true;
            // 
            // rb63ms
            // 
            this.rb63ms.AutoSize = true;
            this.rb63ms.Location = new System.Drawing.Point(6, 15);
            this.rb63ms.Name = "rb63ms";
            this.rb63ms.Size = new System.Drawing.Size(53, 17);
            this.rb63ms.TabIndex = 0;
            this.rb63ms.TabStop = true;
            this.rb63ms.Text = "63 ms";
            this.rb63ms.UseVisualStyleBackColor = true;
            // 
            // gbTiming
            // 
            this.gbTiming.Controls.Add(this.gbBaseTime);
            this.gbTiming.Controls.Add(this.tbPosition);
            this.gbTiming.Controls.Add(this.label13);
            this.gbTiming.Controls.Add(this.label12);
            this.gbTiming.Controls.Add(this.label11);
            this.gbTiming.Controls.Add(this.tbFrame);
            this.gbTiming.Controls.Add(this.tbPeriod);
            this.gbTiming.Location = new System.Drawing.Point(263, 279);
            this.gbTiming.Name = "gbTiming";
            this.gbTiming.Size = new System.Drawing.Size(226, 243);
            this.gbTiming.TabIndex = 10;
            this.gbTiming.TabStop = false;
            this.gbTiming.Text = "Time setting";
            // 
            // gbAutoTel
            // 
            this.gbAutoTel.Controls.Add(this.rbDigAnalog);
            this.gbAutoTel.Controls.Add(this.rbAnalog);
            this.gbAutoTel.Controls.Add(this.rbTelDig);
            this.gbAutoTel.Controls.Add(this.rbTelDis);
            this.gbAutoTel.Location = new System.Drawing.Point(8, 14);
            this.gbAutoTel.Name = "gbAutoTel";
            this.gbAutoTel.Size = new System.Drawing.Size(358, 47);
            this.gbAutoTel.TabIndex = 0;
            this.gbAutoTel.TabStop = false;
            this.gbAutoTel.Text = "Automatic Telemetry";
            // 
            // rbDigAnalog
            // 
            this.rbDigAnalog.AutoSize = true;
            this.rbDigAnalog.Location = new System.Drawing.Point(243, 19);
            this.rbDigAnalog.Name = "rbDigAnalog";
            this.rbDigAnalog.Size = new System.Drawing.Size(111, 17);
            this.rbDigAnalog.TabIndex = 3;
            this.rbDigAnalog.TabStop = true;
            this.rbDigAnalog.Text = "Digital and Analog";
            this.rbDigAnalog.UseVisualStyleBackColor = true;
            // 
            // rbAnalog
            // 
            this.rbAnalog.AutoSize = true;
            this.rbAnalog.Location = new System.Drawing.Point(155, 19);
            this.rbAnalog.Name = "rbAnalog";
            this.rbAnalog.Size = new System.Drawing.Size(82, 17);
            this.rbAnalog.TabIndex = 2;
            this.rbAnalog.TabStop = true;
            this.rbAnalog.Text = "Analog Only";
            this.rbAnalog.UseVisualStyleBackColor = true;
            // 
            // rbTelDig
            // 
            this.rbTelDig.AutoSize = true;
            this.rbTelDig.Location = new System.Drawing.Point(72, 19);
            this.rbTelDig.Name = "rbTelDig";
            this.rbTelDig.Size = new System.Drawing.Size(78, 17);
            this.rbTelDig.TabIndex = 1;
            this.rbTelDig.TabStop = true;
            this.rbTelDig.Text = "Digital Only";
            this.rbTelDig.UseVisualStyleBackColor = true;
            // 
            // rbTelDis
            // 
            this.rbTelDis.AutoSize = true;
            this.rbTelDis.Location = new System.Drawing.Point(8, 19);
            this.rbTelDis.Name = "rbTelDis";
            this.rbTelDis.Size = new System.Drawing.Size(60, 17);
            this.rbTelDis.TabIndex = 0;
            this.rbTelDis.TabStop = true;
            this.rbTelDis.Text = "Disable";
            this.rbTelDis.UseVisualStyleBackColor = true;
            // 
            // gbTinyIO1
            // 
            this.gbTinyIO1.Controls.Add(this.cbTinyIRQ1);
            this.gbTinyIO1.Controls.Add(this.rbTinyOut1);
            this.gbTinyIO1.Controls.Add(this.rbTinyIn1);
            this.gbTinyIO1.Location = new System.Drawing.Point(5, 19);
            this.gbTinyIO1.Name = "gbTinyIO1";
            this.gbTinyIO1.Size = new System.Drawing.Size(144, 48);
            this.gbTinyIO1.TabIndex = 1;
            this.gbTinyIO1.TabStop = false;
            this.gbTinyIO1.Text = "I/O1";
            // 
            // cbTinyIRQ1
            // 
            this.cbTinyIRQ1.AutoSize = true;
            this.cbTinyIRQ1.Enabled = false;
            this.cbTinyIRQ1.Location = new System.Drawing.Point(94, 20);
            this.cbTinyIRQ1.Name = "cbTinyIRQ1";
            this.cbTinyIRQ1.Size = new System.Drawing.Size(45, 17);
            this.cbTinyIRQ1.TabIndex = 2;
            this.cbTinyIRQ1.Text = "IRQ";
            this.cbTinyIRQ1.UseVisualStyleBackColor = true;
            // 
            // rbTinyOut1
            // 
            this.rbTinyOut1.AutoSize = true;
            this.rbTinyOut1.Location = new System.Drawing.Point(46, 19);
            this.rbTinyOut1.Name = "rbTinyOut1";
            this.rbTinyOut1.Size = new System.Drawing.Size(42, 17);
            this.rbTinyOut1.TabIndex = 1;
            this.rbTinyOut1.TabStop = true;
            this.rbTinyOut1.Text = "Out";
            this.rbTinyOut1.UseVisualStyleBackColor = true;
            this.rbTinyOut1.CheckedChanged += new System.EventHandler(this.rbOut1_CheckedChanged);
            // 
            // rbTinyIn1
            // 
            this.rbTinyIn1.AutoSize = true;
            this.rbTinyIn1.Location = new System.Drawing.Point(6, 19);
            this.rbTinyIn1.Name = "rbTinyIn1";
            this.rbTinyIn1.Size = new System.Drawing.Size(34, 17);
            this.rbTinyIn1.TabIndex = 0;
            this.rbTinyIn1.TabStop = true;
            this.rbTinyIn1.Text = "In";
            this.rbTinyIn1.UseVisualStyleBackColor = true;
            this.rbTinyIn1.CheckedChanged += new System.EventHandler(this.rbIn1_CheckedChanged);
            // 
            // gbTinyIO2
            // 
            this.gbTinyIO2.Controls.Add(this.cbTinyIRQ2);
            this.gbTinyIO2.Controls.Add(this.rbTinyOut2);
            this.gbTinyIO2.Controls.Add(this.rbTinyIn2);
            this.gbTinyIO2.Location = new System.Drawing.Point(4, 71);
            this.gbTinyIO2.Name = "gbTinyIO2";
            this.gbTinyIO2.Size = new System.Drawing.Size(144, 48);
            this.gbTinyIO2.TabIndex = 2;
            this.gbTinyIO2.TabStop = false;
            this.gbTinyIO2.Text = "I/O2";
            // 
            // cbTinyIRQ2
            // 
            this.cbTinyIRQ2.AutoSize = true;
            this.cbTinyIRQ2.Location = new System.Drawing.Point(94, 20);
            this.cbTinyIRQ2.Name = "cbTinyIRQ2";
            this.cbTinyIRQ2.Size = new System.Drawing.Size(45, 17);
            this.cbTinyIRQ2.TabIndex = 2;
            this.cbTinyIRQ2.Text = "IRQ";
            this.cbTinyIRQ2.UseVisualStyleBackColor = true;
            // 
            // rbTinyOut2
            // 
            this.rbTinyOut2.AutoSize = true;
            this.rbTinyOut2.Location = new System.Drawing.Point(46, 19);
            this.rbTinyOut2.Name = "rbTinyOut2";
            this.rbTinyOut2.Size = new System.Drawing.Size(42, 17);
            this.rbTinyOut2.TabIndex = 1;
            this.rbTinyOut2.TabStop = true;
            this.rbTinyOut2.Text = "Out";
            this.rbTinyOut2.UseVisualStyleBackColor = true;
            this.rbTinyOut2.CheckedChanged += new System.EventHandler(this.rbOut2_CheckedChanged);
            // 
            // rbTinyIn2
            // 
            this.rbTinyIn2.AutoSize = true;
            this.rbTinyIn2.Location = new System.Drawing.Point(6, 19);
            this.rbTinyIn2.Name = "rbTinyIn2";
            this.rbTinyIn2.Size = new System.Drawing.Size(34, 17);
            this.rbTinyIn2.TabIndex = 0;
            this.rbTinyIn2.TabStop = true;
            this.rbTinyIn2.Text = "In";
            this.rbTinyIn2.UseVisualStyleBackColor = true;
            this.rbTinyIn2.CheckedChanged += new System.EventHandler(this.rbIn2_CheckedChanged);
            // 
            // gbTinyIO5
            // 
            this.gbTinyIO5.Controls.Add(this.cbTinyIRQ5);
            this.gbTinyIO5.Controls.Add(this.rbTinyOut5);
            this.gbTinyIO5.Controls.Add(this.rbTinyIn5);
            this.gbTinyIO5.Location = new System.Drawing.Point(156, 70);
            this.gbTinyIO5.Name = "gbTinyIO5";
            this.gbTinyIO5.Size = new System.Drawing.Size(144, 48);
            this.gbTinyIO5.TabIndex = 5;
            this.gbTinyIO5.TabStop = false;
            this.gbTinyIO5.Text = "I/O5";
            // 
            // cbTinyIRQ5
            // 
            this.cbTinyIRQ5.AutoSize = true;
            this.cbTinyIRQ5.Location = new System.Drawing.Point(94, 20);
            this.cbTinyIRQ5.Name = "cbTinyIRQ5";
            this.cbTinyIRQ5.Size = new System.Drawing.Size(45, 17);
            this.cbTinyIRQ5.TabIndex = 2;
            this.cbTinyIRQ5.Text = "IRQ";
            this.cbTinyIRQ5.UseVisualStyleBackColor = true;
            // 
            // rbTinyOut5
            // 
            this.rbTinyOut5.AutoSize = true;
            this.rbTinyOut5.Location = new System.Drawing.Point(46, 19);
            this.rbTinyOut5.Name = "rbTinyOut5";
            this.rbTinyOut5.Size = new System.Drawing.Size(42, 17);
            this.rbTinyOut5.TabIndex = 1;
            this.rbTinyOut5.TabStop = true;
            this.rbTinyOut5.Text = "Out";
            this.rbTinyOut5.UseVisualStyleBackColor = true;
            this.rbTinyOut5.CheckedChanged += new System.EventHandler(this.rbOut5_CheckedChanged);
            // 
            // rbTinyIn5
            // 
            this.rbTinyIn5.AutoSize = true;
            this.rbTinyIn5.Location = new System.Drawing.Point(6, 19);
            this.rbTinyIn5.Name = "rbTinyIn5";
            this.rbTinyIn5.Size = new System.Drawing.Size(34, 17);
            this.rbTinyIn5.TabIndex = 0;
            this.rbTinyIn5.TabStop = true;
            this.rbTinyIn5.Text = "In";
            this.rbTinyIn5.UseVisualStyleBackColor = true;
            this.rbTinyIn5.CheckedChanged += new System.EventHandler(this.rbIn5_CheckedChanged);
            // 
            // gbTinyIO4
            // 
            this.gbTinyIO4.Controls.Add(this.cbTinyIRQ4);
            this.gbTinyIO4.Controls.Add(this.rbTinyOut4);
            this.gbTinyIO4.Controls.Add(this.rbTinyIn4);
            this.gbTinyIO4.Location = new System.Drawing.Point(156, 19);
            this.gbTinyIO4.Name = "gbTinyIO4";
            this.gbTinyIO4.Size = new System.Drawing.Size(144, 48);
            this.gbTinyIO4.TabIndex = 4;
            this.gbTinyIO4.TabStop = false;
            this.gbTinyIO4.Text = "I/O4";
            // 
            // cbTinyIRQ4
            // 
            this.cbTinyIRQ4.AutoSize = true;
            this.cbTinyIRQ4.Enabled = false;
            this.cbTinyIRQ4.Location = new System.Drawing.Point(94, 20);
            this.cbTinyIRQ4.Name = "cbTinyIRQ4";
            this.cbTinyIRQ4.Size = new System.Drawing.Size(45, 17);
            this.cbTinyIRQ4.TabIndex = 2;
            this.cbTinyIRQ4.Text = "IRQ";
            this.cbTinyIRQ4.UseVisualStyleBackColor = true;
            // 
            // rbTinyOut4
            // 
            this.rbTinyOut4.AutoSize = true;
            this.rbTinyOut4.Location = new System.Drawing.Point(46, 19);
            this.rbTinyOut4.Name = "rbTinyOut4";
            this.rbTinyOut4.Size = new System.Drawing.Size(42, 17);
            this.rbTinyOut4.TabIndex = 1;
            this.rbTinyOut4.TabStop = true;
            this.rbTinyOut4.Text = "Out";
            this.rbTinyOut4.UseVisualStyleBackColor = true;
            this.rbTinyOut4.CheckedChanged += new System.EventHandler(this.rbOut4_CheckedChanged);
            // 
            // rbTinyIn4
            // 
            this.rbTinyIn4.AutoSize = true;
            this.rbTinyIn4.Location = new System.Drawing.Point(6, 19);
            this.rbTinyIn4.Name = "rbTinyIn4";
            this.rbTinyIn4.Size = new System.Drawing.Size(34, 17);
            this.rbTinyIn4.TabIndex = 0;
            this.rbTinyIn4.TabStop = true;
            this.rbTinyIn4.Text = "In";
            this.rbTinyIn4.UseVisualStyleBackColor = true;
            this.rbTinyIn4.CheckedChanged += new System.EventHandler(this.rbIn4_CheckedChanged);
            // 
            // gbTinyIO3
            // 
            this.gbTinyIO3.Controls.Add(this.cbTinyIRQ3);
            this.gbTinyIO3.Controls.Add(this.rbTinyOut3);
            this.gbTinyIO3.Controls.Add(this.rbTinyIn3);
            this.gbTinyIO3.Location = new System.Drawing.Point(5, 124);
            this.gbTinyIO3.Name = "gbTinyIO3";
            this.gbTinyIO3.Size = new System.Drawing.Size(144, 48);
            this.gbTinyIO3.TabIndex = 3;
            this.gbTinyIO3.TabStop = false;
            this.gbTinyIO3.Text = "I/O3";
            // 
            // cbTinyIRQ3
            // 
            this.cbTinyIRQ3.AutoSize = true;
            this.cbTinyIRQ3.Enabled = false;
            this.cbTinyIRQ3.Location = new System.Drawing.Point(94, 20);
            this.cbTinyIRQ3.Name = "cbTinyIRQ3";
            this.cbTinyIRQ3.Size = new System.Drawing.Size(45, 17);
            this.cbTinyIRQ3.TabIndex = 2;
            this.cbTinyIRQ3.Text = "IRQ";
            this.cbTinyIRQ3.UseVisualStyleBackColor = true;
            // 
            // rbTinyOut3
            // 
            this.rbTinyOut3.AutoSize = true;
            this.rbTinyOut3.Location = new System.Drawing.Point(46, 19);
            this.rbTinyOut3.Name = "rbTinyOut3";
            this.rbTinyOut3.Size = new System.Drawing.Size(42, 17);
            this.rbTinyOut3.TabIndex = 1;
            this.rbTinyOut3.TabStop = true;
            this.rbTinyOut3.Text = "Out";
            this.rbTinyOut3.UseVisualStyleBackColor = true;
            this.rbTinyOut3.CheckedChanged += new System.EventHandler(this.rbOut3_CheckedChanged);
            // 
            // rbTinyIn3
            // 
            this.rbTinyIn3.AutoSize = true;
            this.rbTinyIn3.Location = new System.Drawing.Point(6, 19);
            this.rbTinyIn3.Name = "rbTinyIn3";
            this.rbTinyIn3.Size = new System.Drawing.Size(34, 17);
            this.rbTinyIn3.TabIndex = 0;
            this.rbTinyIn3.TabStop = true;
            this.rbTinyIn3.Text = "In";
            this.rbTinyIn3.UseVisualStyleBackColor = true;
            this.rbTinyIn3.CheckedChanged += new System.EventHandler(this.rbIn3_CheckedChanged);
            // 
            // gbTinyIO6
            // 
            this.gbTinyIO6.Controls.Add(this.cbTinyIRQ6);
            this.gbTinyIO6.Controls.Add(this.rbTinyOut6);
            this.gbTinyIO6.Controls.Add(this.rbTinyIn6);
            this.gbTinyIO6.Location = new System.Drawing.Point(156, 123);
            this.gbTinyIO6.Name = "gbTinyIO6";
            this.gbTinyIO6.Size = new System.Drawing.Size(144, 48);
            this.gbTinyIO6.TabIndex = 6;
            this.gbTinyIO6.TabStop = false;
            this.gbTinyIO6.Text = "I/O6";
            // 
            // cbTinyIRQ6
            // 
            this.cbTinyIRQ6.AutoSize = true;
            this.cbTinyIRQ6.Location = new System.Drawing.Point(94, 20);
            this.cbTinyIRQ6.Name = "cbTinyIRQ6";
            this.cbTinyIRQ6.Size = new System.Drawing.Size(45, 17);
            this.cbTinyIRQ6.TabIndex = 2;
            this.cbTinyIRQ6.Text = "IRQ";
            this.cbTinyIRQ6.UseVisualStyleBackColor = true;
            // 
            // rbTinyOut6
            // 
            this.rbTinyOut6.AutoSize = true;
            this.rbTinyOut6.Location = new System.Drawing.Point(46, 19);
            this.rbTinyOut6.Name = "rbTinyOut6";
            this.rbTinyOut6.Size = new System.Drawing.Size(42, 17);
            this.rbTinyOut6.TabIndex = 1;
            this.rbTinyOut6.TabStop = true;
            this.rbTinyOut6.Text = "Out";
            this.rbTinyOut6.UseVisualStyleBackColor = true;
            this.rbTinyOut6.CheckedChanged += new System.EventHandler(this.rbOut6_CheckedChanged);
            // 
            // rbTinyIn6
            // 
            this.rbTinyIn6.AutoSize = true;
            this.rbTinyIn6.Location = new System.Drawing.Point(6, 19);
            this.rbTinyIn6.Name = "rbTinyIn6";
            this.rbTinyIn6.Size = new System.Drawing.Size(34, 17);
            this.rbTinyIn6.TabIndex = 0;
            this.rbTinyIn6.TabStop = true;
            this.rbTinyIn6.Text = "In";
            this.rbTinyIn6.UseVisualStyleBackColor = true;
            this.rbTinyIn6.CheckedChanged += new System.EventHandler(this.rbIn6_CheckedChanged);
            // 
            // gbTelemetry
            // 
            this.gbTelemetry.Controls.Add(this.gbIRQSourceInf);
            this.gbTelemetry.Controls.Add(this.gbIONE50);
            this.gbTelemetry.Controls.Add(this.gbIOTiny);
            this.gbTelemetry.Controls.Add(this.gbAutoTel);
            this.gbTelemetry.Location = new System.Drawing.Point(10, 534);
            this.gbTelemetry.Name = "gbTelemetry";
            this.gbTelemetry.Size = new System.Drawing.Size(655, 303);
            this.gbTelemetry.TabIndex = 11;
            this.gbTelemetry.TabStop = false;
            this.gbTelemetry.Text = "Telemetry";
            // 
            // gbIRQSourceInf
            // 
            this.gbIRQSourceInf.Controls.Add(this.cbIRQSourceInfo);
            this.gbIRQSourceInf.Enabled = false;
            this.gbIRQSourceInf.Location = new System.Drawing.Point(377, 14);
            this.gbIRQSourceInf.Name = "gbIRQSourceInf";
            this.gbIRQSourceInf.Size = new System.Drawing.Size(118, 47);
            this.gbIRQSourceInf.TabIndex = 11;
            this.gbIRQSourceInf.TabStop = false;
            this.gbIRQSourceInf.Text = "IRQ Source Info";
            // 
            // cbIRQSourceInfo
            // 
            this.cbIRQSourceInfo.AutoSize = true;
            this.cbIRQSourceInfo.Location = new System.Drawing.Point(10, 24);
            this.cbIRQSourceInfo.Name = "cbIRQSourceInfo";
            this.cbIRQSourceInfo.Size = new System.Drawing.Size(99, 17);
            this.cbIRQSourceInfo.TabIndex = 0;
            this.cbIRQSourceInfo.Text = "Enable/Disable";
            this.cbIRQSourceInfo.UseVisualStyleBackColor = true;
            // 
            // gbIONE50
            // 
            this.gbIONE50.Controls.Add(this.gbNE50IO7);
            this.gbIONE50.Controls.Add(this.gbMeasDataMessRSSI);
            this.gbIONE50.Controls.Add(this.gbNE50IO9);
            this.gbIONE50.Controls.Add(this.gbNE50IO8);
            this.gbIONE50.Controls.Add(this.gbNE50IO6);
            this.gbIONE50.Controls.Add(this.gbNE50IO5);
            this.gbIONE50.Controls.Add(this.gbNE50IO4);
            this.gbIONE50.Controls.Add(this.gbNE50IO3);
            this.gbIONE50.Location = new System.Drawing.Point(325, 67);
            this.gbIONE50.Name = "gbIONE50";
            this.gbIONE50.Size = new System.Drawing.Size(317, 232);
            this.gbIONE50.TabIndex = 10;
            this.gbIONE50.TabStop = false;
            this.gbIONE50.Text = "NEx0";
            // 
            // gbMeasDataMessRSSI
            // 
            this.gbMeasDataMessRSSI.Controls.Add(this.cbMeasDataMessRSSI);
            this.gbMeasDataMessRSSI.Location = new System.Drawing.Point(156, 174);
            this.gbMeasDataMessRSSI.Name = "gbMeasDataMessRSSI";
            this.gbMeasDataMessRSSI.Size = new System.Drawing.Size(144, 48);
            this.gbMeasDataMessRSSI.TabIndex = 22;
            this.gbMeasDataMessRSSI.TabStop = false;
            this.gbMeasDataMessRSSI.Text = "Meas Data mess RSSI";
            // 
            // cbMeasDataMessRSSI
            // 
            this.cbMeasDataMessRSSI.AutoSize = true;
            this.cbMeasDataMessRSSI.Location = new System.Drawing.Point(11, 21);
            this.cbMeasDataMessRSSI.Name = "cbMeasDataMessRSSI";
            this.cbMeasDataMessRSSI.Size = new System.Drawing.Size(99, 17);
            this.cbMeasDataMessRSSI.TabIndex = 0;
            this.cbMeasDataMessRSSI.Text = "Enable/Disable";
            this.cbMeasDataMessRSSI.UseVisualStyleBackColor = true;
            // 
            // gbNE50IO9
            // 
            this.gbNE50IO9.Controls.Add(this.cbNE50IRQ9);
            this.gbNE50IO9.Controls.Add(this.rbNE50Out9);
            this.gbNE50IO9.Controls.Add(this.rbNE50In9);
            this.gbNE50IO9.Location = new System.Drawing.Point(6, 174);
            this.gbNE50IO9.Name = "gbNE50IO9";
            this.gbNE50IO9.Size = new System.Drawing.Size(144, 48);
            this.gbNE50IO9.TabIndex = 7;
            this.gbNE50IO9.TabStop = false;
            this.gbNE50IO9.Text = "I/O9";
            // 
            // cbNE50IRQ9
            // 
            this.cbNE50IRQ9.AutoSize = true;
            this.cbNE50IRQ9.Enabled = false;
            this.cbNE50IRQ9.Location = new System.Drawing.Point(94, 20);
            this.cbNE50IRQ9.Name = "cbNE50IRQ9";
            this.cbNE50IRQ9.Size = new System.Drawing.Size(45, 17);
            this.cbNE50IRQ9.TabIndex = 2;
            this.cbNE50IRQ9.Text = "IRQ";
            this.cbNE50IRQ9.UseVisualStyleBackColor = true;
            // 
            // rbNE50Out9
            // 
            this.rbNE50Out9.AutoSize = true;
            this.rbNE50Out9.Location = new System.Drawing.Point(46, 19);
            this.rbNE50Out9.Name = "rbNE50Out9";
            this.rbNE50Out9.Size = new System.Drawing.Size(42, 17);
            this.rbNE50Out9.TabIndex = 1;
            this.rbNE50Out9.TabStop = true;
            this.rbNE50Out9.Text = "Out";
            this.rbNE50Out9.UseVisualStyleBackColor = true;
            // 
            // rbNE50In9
            // 
            this.rbNE50In9.AutoSize = true;
            this.rbNE50In9.Location = new System.Drawing.Point(6, 19);
            this.rbNE50In9.Name = "rbNE50In9";
            this.rbNE50In9.Size = new System.Drawing.Size(34, 17);
            this.rbNE50In9.TabIndex = 0;
            this.rbNE50In9.TabStop = true;
            this.rbNE50In9.Text = "In";
            this.rbNE50In9.UseVisualStyleBackColor = true;
            // 
            // gbNE50IO8
            // 
            this.gbNE50IO8.Controls.Add(this.cbNE50IRQ8);
            this.gbNE50IO8.Controls.Add(this.rbNE50Out8);
            this.gbNE50IO8.Controls.Add(this.rbNE50In8);
            this.gbNE50IO8.Location = new System.Drawing.Point(156, 124);
            this.gbNE50IO8.Name = "gbNE50IO8";
            this.gbNE50IO8.Size = new System.Drawing.Size(144, 48);
            this.gbNE50IO8.TabIndex = 6;
            this.gbNE50IO8.TabStop = false;
            this.gbNE50IO8.Text = "I/O8_AD_DA";
            // 
            // cbNE50IRQ8
            // 
            this.cbNE50IRQ8.AutoSize = true;
            this.cbNE50IRQ8.Enabled = false;
            this.cbNE50IRQ8.Location = new System.Drawing.Point(94, 20);
            this.cbNE50IRQ8.Name = "cbNE50IRQ8";
            this.cbNE50IRQ8.Size = new System.Drawing.Size(45, 17);
            this.cbNE50IRQ8.TabIndex = 2;
            this.cbNE50IRQ8.Text = "IRQ";
            this.cbNE50IRQ8.UseVisualStyleBackColor = true;
            // 
            // rbNE50Out8
            // 
            this.rbNE50Out8.AutoSize = true;
            this.rbNE50Out8.Location = new System.Drawing.Point(46, 19);
            this.rbNE50Out8.Name = "rbNE50Out8";
            this.rbNE50Out8.Size = new System.Drawing.Size(42, 17);
            this.rbNE50Out8.TabIndex = 1;
            this.rbNE50Out8.TabStop = true;
            this.rbNE50Out8.Text = "Out";
            this.rbNE50Out8.UseVisualStyleBackColor = true;
            // 
            // rbNE50In8
            // 
            this.rbNE50In8.AutoSize = true;
            this.rbNE50In8.Location = new System.Drawing.Point(6, 19);
            this.rbNE50In8.Name = "rbNE50In8";
            this.rbNE50In8.Size = new System.Drawing.Size(34, 17);
            this.rbNE50In8.TabIndex = 0;
            this.rbNE50In8.TabStop = true;
            this.rbNE50In8.Text = "In";
            this.rbNE50In8.UseVisualStyleBackColor = true;
            this.rbNE50In8.CheckedChanged += new System.EventHandler(this.rbNE50In8_CheckedChanged);
            // 
            // gbNE50IO6
            // 
            this.gbNE50IO6.Controls.Add(this.cbNE50IRQ6);
            this.gbNE50IO6.Controls.Add(this.rbNE50Out6);
            this.gbNE50IO6.Controls.Add(this.rbNE50In6);
            this.gbNE50IO6.Location = new System.Drawing.Point(155, 19);
            this.gbNE50IO6.Name = "gbNE50IO6";
            this.gbNE50IO6.Size = new System.Drawing.Size(144, 48);
            this.gbNE50IO6.TabIndex = 5;
            this.gbNE50IO6.TabStop = false;
            this.gbNE50IO6.Text = "I/O6_A";
            // 
            // cbNE50IRQ6
            // 
            this.cbNE50IRQ6.AutoSize = true;
            this.cbNE50IRQ6.Enabled = false;
            this.cbNE50IRQ6.Location = new System.Drawing.Point(94, 20);
            this.cbNE50IRQ6.Name = "cbNE50IRQ6";
            this.cbNE50IRQ6.Size = new System.Drawing.Size(45, 17);
            this.cbNE50IRQ6.TabIndex = 2;
            this.cbNE50IRQ6.Text = "IRQ";
            this.cbNE50IRQ6.UseVisualStyleBackColor = true;
            // 
            // rbNE50Out6
            // 
            this.rbNE50Out6.AutoSize = true;
            this.rbNE50Out6.Location = new System.Drawing.Point(46, 19);
            this.rbNE50Out6.Name = "rbNE50Out6";
            this.rbNE50Out6.Size = new System.Drawing.Size(42, 17);
            this.rbNE50Out6.TabIndex = 1;
            this.rbNE50Out6.TabStop = true;
            this.rbNE50Out6.Text = "Out";
            this.rbNE50Out6.UseVisualStyleBackColor = true;
            // 
            // rbNE50In6
            // 
            this.rbNE50In6.AutoSize = true;
            this.rbNE50In6.Location = new System.Drawing.Point(6, 19);
            this.rbNE50In6.Name = "rbNE50In6";
            this.rbNE50In6.Size = new System.Drawing.Size(34, 17);
            this.rbNE50In6.TabIndex = 0;
            this.rbNE50In6.TabStop = true;
            this.rbNE50In6.Text = "In";
            this.rbNE50In6.UseVisualStyleBackColor = true;
            this.rbNE50In6.CheckedChanged += new System.EventHandler(this.rbNE50In6_CheckedChanged);
            // 
            // gbNE50IO5
            // 
            this.gbNE50IO5.Controls.Add(this.cbNE50IRQ5);
            this.gbNE50IO5.Controls.Add(this.rbNE50Out5);
            this.gbNE50IO5.Controls.Add(this.rbNE50In5);
            this.gbNE50IO5.Location = new System.Drawing.Point(6, 124);
            this.gbNE50IO5.Name = "gbNE50IO5";
            this.gbNE50IO5.Size = new System.Drawing.Size(144, 48);
            this.gbNE50IO5.TabIndex = 4;
            this.gbNE50IO5.TabStop = false;
            this.gbNE50IO5.Text = "I/O5_A";
            // 
            // cbNE50IRQ5
            // 
            this.cbNE50IRQ5.AutoSize = true;
            this.cbNE50IRQ5.Enabled = false;
            this.cbNE50IRQ5.Location = new System.Drawing.Point(94, 20);
            this.cbNE50IRQ5.Name = "cbNE50IRQ5";
            this.cbNE50IRQ5.Size = new System.Drawing.Size(45, 17);
            this.cbNE50IRQ5.TabIndex = 2;
            this.cbNE50IRQ5.Text = "IRQ";
            this.cbNE50IRQ5.UseVisualStyleBackColor = true;
            // 
            // rbNE50Out5
            // 
            this.rbNE50Out5.AutoSize = true;
            this.rbNE50Out5.Location = new System.Drawing.Point(46, 19);
            this.rbNE50Out5.Name = "rbNE50Out5";
            this.rbNE50Out5.Size = new System.Drawing.Size(42, 17);
            this.rbNE50Out5.TabIndex = 1;
            this.rbNE50Out5.TabStop = true;
            this.rbNE50Out5.Text = "Out";
            this.rbNE50Out5.UseVisualStyleBackColor = true;
            // 
            // rbNE50In5
            // 
            this.rbNE50In5.AutoSize = true;
            this.rbNE50In5.Location = new System.Drawing.Point(6, 19);
            this.rbNE50In5.Name = "rbNE50In5";
            this.rbNE50In5.Size = new System.Drawing.Size(34, 17);
            this.rbNE50In5.TabIndex = 0;
            this.rbNE50In5.TabStop = true;
            this.rbNE50In5.Text = "In";
            this.rbNE50In5.UseVisualStyleBackColor = true;
            this.rbNE50In5.CheckedChanged += new System.EventHandler(this.rbNE50In5_CheckedChanged);
            // 
            // gbNE50IO4
            // 
            this.gbNE50IO4.Controls.Add(this.cbNE50IRQ4);
            this.gbNE50IO4.Controls.Add(this.rbNE50Out4);
            this.gbNE50IO4.Controls.Add(this.rbNE50In4);
            this.gbNE50IO4.Location = new System.Drawing.Point(6, 73);
            this.gbNE50IO4.Name = "gbNE50IO4";
            this.gbNE50IO4.Size = new System.Drawing.Size(144, 48);
            this.gbNE50IO4.TabIndex = 3;
            this.gbNE50IO4.TabStop = false;
            this.gbNE50IO4.Text = "I/O4_A";
            // 
            // cbNE50IRQ4
            // 
            this.cbNE50IRQ4.AutoSize = true;
            this.cbNE50IRQ4.Enabled = false;
            this.cbNE50IRQ4.Location = new System.Drawing.Point(94, 20);
            this.cbNE50IRQ4.Name = "cbNE50IRQ4";
            this.cbNE50IRQ4.Size = new System.Drawing.Size(45, 17);
            this.cbNE50IRQ4.TabIndex = 2;
            this.cbNE50IRQ4.Text = "IRQ";
            this.cbNE50IRQ4.UseVisualStyleBackColor = true;
            // 
            // rbNE50Out4
            // 
            this.rbNE50Out4.AutoSize = true;
            this.rbNE50Out4.Location = new System.Drawing.Point(46, 19);
            this.rbNE50Out4.Name = "rbNE50Out4";
            this.rbNE50Out4.Size = new System.Drawing.Size(42, 17);
            this.rbNE50Out4.TabIndex = 1;
            this.rbNE50Out4.TabStop = true;
            this.rbNE50Out4.Text = "Out";
            this.rbNE50Out4.UseVisualStyleBackColor = true;
            // 
            // rbNE50In4
            // 
            this.rbNE50In4.AutoSize = true;
            this.rbNE50In4.Location = new System.Drawing.Point(6, 19);
            this.rbNE50In4.Name = "rbNE50In4";
            this.rbNE50In4.Size = new System.Drawing.Size(34, 17);
            this.rbNE50In4.TabIndex = 0;
            this.rbNE50In4.TabStop = true;
            this.rbNE50In4.Text = "In";
            this.rbNE50In4.UseVisualStyleBackColor = true;
            this.rbNE50In4.CheckedChanged += new System.EventHandler(this.rbNE50In4_CheckedChanged);
            // 
            // gbNE50IO3
            // 
            this.gbNE50IO3.Controls.Add(this.cbNE50IRQ3);
            this.gbNE50IO3.Controls.Add(this.rbNE50Out3);
            this.gbNE50IO3.Controls.Add(this.rbNE50In3);
            this.gbNE50IO3.Location = new System.Drawing.Point(6, 19);
            this.gbNE50IO3.Name = "gbNE50IO3";
            this.gbNE50IO3.Size = new System.Drawing.Size(144, 48);
            this.gbNE50IO3.TabIndex = 2;
            this.gbNE50IO3.TabStop = false;
            this.gbNE50IO3.Text = "I/O3_A";
            // 
            // cbNE50IRQ3
            // 
            this.cbNE50IRQ3.AutoSize = true;
            this.cbNE50IRQ3.Enabled = false;
            this.cbNE50IRQ3.Location = new System.Drawing.Point(94, 20);
            this.cbNE50IRQ3.Name = "cbNE50IRQ3";
            this.cbNE50IRQ3.Size = new System.Drawing.Size(45, 17);
            this.cbNE50IRQ3.TabIndex = 2;
            this.cbNE50IRQ3.Text = "IRQ";
            this.cbNE50IRQ3.UseVisualStyleBackColor = true;
            // 
            // rbNE50Out3
            // 
            this.rbNE50Out3.AutoSize = true;
            this.rbNE50Out3.Location = new System.Drawing.Point(46, 19);
            this.rbNE50Out3.Name = "rbNE50Out3";
            this.rbNE50Out3.Size = new System.Drawing.Size(42, 17);
            this.rbNE50Out3.TabIndex = 1;
            this.rbNE50Out3.TabStop = true;
            this.rbNE50Out3.Text = "Out";
            this.rbNE50Out3.UseVisualStyleBackColor = true;
            // 
            // rbNE50In3
            // 
            this.rbNE50In3.AutoSize = true;
            this.rbNE50In3.Location = new System.Drawing.Point(6, 19);
            this.rbNE50In3.Name = "rbNE50In3";
            this.rbNE50In3.Size = new System.Drawing.Size(34, 17);
            this.rbNE50In3.TabIndex = 0;
            this.rbNE50In3.TabStop = true;
            this.rbNE50In3.Text = "In";
            this.rbNE50In3.UseVisualStyleBackColor = true;
            this.rbNE50In3.CheckedChanged += new System.EventHandler(this.rbNE50In3_CheckedChanged);
            // 
            // gbIOTiny
            // 
            this.gbIOTiny.Controls.Add(this.gbTinyIO1);
            this.gbIOTiny.Controls.Add(this.gbTinyIO2);
            this.gbIOTiny.Controls.Add(this.gbTinyIO3);
            this.gbIOTiny.Controls.Add(this.gbTinyIO6);
            this.gbIOTiny.Controls.Add(this.gbTinyIO4);
            this.gbIOTiny.Controls.Add(this.gbTinyIO5);
            this.gbIOTiny.Location = new System.Drawing.Point(10, 67);
            this.gbIOTiny.Name = "gbIOTiny";
            this.gbIOTiny.Size = new System.Drawing.Size(309, 184);
            this.gbIOTiny.TabIndex = 9;
            this.gbIOTiny.TabStop = false;
            this.gbIOTiny.Text = "Tiny";
            // 
            // rb18frames
            // 
            this.rb18frames.AutoSize = true;
            this.rb18frames.Location = new System.Drawing.Point(6, 16);
            this.rb18frames.Name = "rb18frames";
            this.rb18frames.Size = new System.Drawing.Size(90, 17);
            this.rb18frames.TabIndex = 0;
            this.rb18frames.TabStop = true;
            this.rb18frames.Text = "18 X 14 bytes";
            this.rb18frames.UseVisualStyleBackColor = true;
            // 
            // rb12frames
            // 
            this.rb12frames.AutoSize = true;
            this.rb12frames.Location = new System.Drawing.Point(6, 38);
            this.rb12frames.Name = "rb12frames";
            this.rb12frames.Size = new System.Drawing.Size(90, 17);
            this.rb12frames.TabIndex = 1;
            this.rb12frames.TabStop = true;
            this.rb12frames.Text = "12 X 46 bytes";
            this.rb12frames.UseVisualStyleBackColor = true;
            // 
            // rb6frames
            // 
            this.rb6frames.AutoSize = true;
            this.rb6frames.Location = new System.Drawing.Point(6, 59);
            this.rb6frames.Name = "rb6frames";
            this.rb6frames.Size = new System.Drawing.Size(90, 17);
            this.rb6frames.TabIndex = 2;
            this.rb6frames.TabStop = true;
            this.rb6frames.Text = "6 X 110 bytes";
            this.rb6frames.UseVisualStyleBackColor = true;
            // 
            // gbPayload
            // 
            this.gbPayload.Controls.Add(this.rb6frames);
            this.gbPayload.Controls.Add(this.rb12frames);
            this.gbPayload.Controls.Add(this.rb18frames);
            this.gbPayload.Location = new System.Drawing.Point(145, 390);
            this.gbPayload.Name = "gbPayload";
            this.gbPayload.Size = new System.Drawing.Size(111, 81);
            this.gbPayload.TabIndex = 6;
            this.gbPayload.TabStop = false;
            this.gbPayload.Text = "Payload";
            // 
            // rbAckEn
            // 
            this.rbAckEn.AutoSize = true;
            this.rbAckEn.Location = new System.Drawing.Point(7, 19);
            this.rbAckEn.Name = "rbAckEn";
            this.rbAckEn.Size = new System.Drawing.Size(58, 17);
            this.rbAckEn.TabIndex = 0;
            this.rbAckEn.TabStop = true;
            this.rbAckEn.Text = "Enable";
            this.rbAckEn.UseVisualStyleBackColor = true;
            // 
            // rbAckDis
            // 
            this.rbAckDis.AutoSize = true;
            this.rbAckDis.Location = new System.Drawing.Point(6, 42);
            this.rbAckDis.Name = "rbAckDis";
            this.rbAckDis.Size = new System.Drawing.Size(60, 17);
            this.rbAckDis.TabIndex = 1;
            this.rbAckDis.TabStop = true;
            this.rbAckDis.Text = "Disable";
            this.rbAckDis.UseVisualStyleBackColor = true;
            // 
            // gbAck
            // 
            this.gbAck.Controls.Add(this.rbAckDis);
            this.gbAck.Controls.Add(this.rbAckEn);
            this.gbAck.Location = new System.Drawing.Point(379, 198);
            this.gbAck.Name = "gbAck";
            this.gbAck.Size = new System.Drawing.Size(110, 70);
            this.gbAck.TabIndex = 9;
            this.gbAck.TabStop = false;
            this.gbAck.Text = "Acknowledge";
            // 
            // rbHalf
            // 
            this.rbHalf.AutoSize = true;
            this.rbHalf.Location = new System.Drawing.Point(7, 19);
            this.rbHalf.Name = "rbHalf";
            this.rbHalf.Size = new System.Drawing.Size(74, 17);
            this.rbHalf.TabIndex = 0;
            this.rbHalf.TabStop = true;
            this.rbHalf.Text = "Half buffer";
            this.rbHalf.UseVisualStyleBackColor = true;
            // 
            // rbFull
            // 
            this.rbFull.AutoSize = true;
            this.rbFull.Location = new System.Drawing.Point(6, 42);
            this.rbFull.Name = "rbFull";
            this.rbFull.Size = new System.Drawing.Size(71, 17);
            this.rbFull.TabIndex = 1;
            this.rbFull.TabStop = true;
            this.rbFull.Text = "Full buffer";
            this.rbFull.UseVisualStyleBackColor = true;
            // 
            // gbFlowControl
            // 
            this.gbFlowControl.Controls.Add(this.rbFull);
            this.gbFlowControl.Controls.Add(this.rbHalf);
            this.gbFlowControl.Location = new System.Drawing.Point(263, 198);
            this.gbFlowControl.Name = "gbFlowControl";
            this.gbFlowControl.Size = new System.Drawing.Size(110, 70);
            this.gbFlowControl.TabIndex = 8;
            this.gbFlowControl.TabStop = false;
            this.gbFlowControl.Text = "Flow control";
            // 
            // bApply
            // 
            this.bApply.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bApply.Location = new System.Drawing.Point(6, 19);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(112, 35);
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
            this.bReadAll.Size = new System.Drawing.Size(112, 35);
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
            this.bATO.Size = new System.Drawing.Size(112, 35);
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
            this.bATR.Size = new System.Drawing.Size(112, 35);
            this.bATR.TabIndex = 3;
            this.bATR.Text = "Default Values";
            this.bATR.UseVisualStyleBackColor = false;
            this.bATR.Click += new System.EventHandler(this.bATR_Click);
            this.bATR.MouseHover += new System.EventHandler(this.bATR_MouseHover);
            // 
            // bATF
            // 
            this.bATF.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bATF.Location = new System.Drawing.Point(6, 183);
            this.bATF.Name = "bATF";
            this.bATF.Size = new System.Drawing.Size(112, 35);
            this.bATF.TabIndex = 4;
            this.bATF.Text = "Factory Values";
            this.bATF.UseVisualStyleBackColor = false;
            this.bATF.Click += new System.EventHandler(this.bATF_Click);
            this.bATF.MouseHover += new System.EventHandler(this.bATF_MouseHover);
            // 
            // gbButtons
            // 
            this.gbButtons.Controls.Add(this.bSave);
            this.gbButtons.Controls.Add(this.bLoad);
            this.gbButtons.Controls.Add(this.bATF);
            this.gbButtons.Controls.Add(this.bATR);
            this.gbButtons.Controls.Add(this.bATO);
            this.gbButtons.Controls.Add(this.bReadAll);
            this.gbButtons.Controls.Add(this.bApply);
            this.gbButtons.Location = new System.Drawing.Point(681, 12);
            this.gbButtons.Name = "gbButtons";
            this.gbButtons.Size = new System.Drawing.Size(126, 311);
            this.gbButtons.TabIndex = 16;
            this.gbButtons.TabStop = false;
            this.gbButtons.Text = "Commands";
            // 
            // bSave
            // 
            this.bSave.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bSave.Location = new System.Drawing.Point(6, 265);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(112, 35);
            this.bSave.TabIndex = 6;
            this.bSave.Text = "Save To file";
            this.bSave.UseVisualStyleBackColor = false;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            this.bSave.MouseHover += new System.EventHandler(this.bSave_MouseHover);
            // 
            // bLoad
            // 
            this.bLoad.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bLoad.Location = new System.Drawing.Point(6, 224);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(112, 35);
            this.bLoad.TabIndex = 5;
            this.bLoad.Text = "Load From File";
            this.bLoad.UseVisualStyleBackColor = false;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            this.bLoad.MouseHover += new System.EventHandler(this.bLoad_MouseHover);
            // 
            // openFileLoad
            // 
            this.openFileLoad.Filter = "Text files (*.txt)|*.txt";
            this.openFileLoad.InitialDirectory = "C:\\";
            this.openFileLoad.Title = "Load Mesh Configuration";
            // 
            // sfdConfiguration
            // 
            this.sfdConfiguration.FileName = "MeshConfiguration.txt";
            this.sfdConfiguration.Filter = "Text files (*.txt)|*.txt";
            this.sfdConfiguration.InitialDirectory = "C:\\";
            // 
            // gbRadioBand
            // 
            this.gbRadioBand.Controls.Add(this.cbRadioBand);
            this.gbRadioBand.Location = new System.Drawing.Point(10, 477);
            this.gbRadioBand.Name = "gbRadioBand";
            this.gbRadioBand.Size = new System.Drawing.Size(136, 51);
            this.gbRadioBand.TabIndex = 19;
            this.gbRadioBand.TabStop = false;
            this.gbRadioBand.Text = "Radio Band";
            // 
            // cbRadioBand
            // 
            this.cbRadioBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRadioBand.FormattingEnabled = true;
            this.cbRadioBand.Items.AddRange(new object[] {
            "868.300 MHz",
            "869.000 MHz",
            "869.525 MHz"});
            this.cbRadioBand.Location = new System.Drawing.Point(6, 19);
            this.cbRadioBand.Name = "cbRadioBand";
            this.cbRadioBand.Size = new System.Drawing.Size(121, 21);
            this.cbRadioBand.TabIndex = 0;
            // 
            // gbRadio2
            // 
            this.gbRadio2.Controls.Add(this.lbPlatfNE50);
            this.gbRadio2.Controls.Add(this.lbPlatfTinyL);
            this.gbRadio2.Controls.Add(this.cbRadioPwNEX0);
            this.gbRadio2.Controls.Add(this.cbRadioPwTinyL);
            this.gbRadio2.Location = new System.Drawing.Point(263, 12);
            this.gbRadio2.Name = "gbRadio2";
            this.gbRadio2.Size = new System.Drawing.Size(226, 80);
            this.gbRadio2.TabIndex = 20;
            this.gbRadio2.TabStop = false;
            this.gbRadio2.Text = "Radio Output Power";
            // 
            // lbPlatfNE50
            // 
            this.lbPlatfNE50.AutoSize = true;
            this.lbPlatfNE50.Location = new System.Drawing.Point(7, 52);
            this.lbPlatfNE50.Name = "lbPlatfNE50";
            this.lbPlatfNE50.Size = new System.Drawing.Size(33, 13);
            this.lbPlatfNE50.TabIndex = 3;
            this.lbPlatfNE50.Text = "NEx0";
            // 
            // lbPlatfTinyL
            // 
            this.lbPlatfTinyL.AutoSize = true;
            this.lbPlatfTinyL.Location = new System.Drawing.Point(7, 21);
            this.lbPlatfTinyL.Name = "lbPlatfTinyL";
            this.lbPlatfTinyL.Size = new System.Drawing.Size(44, 13);
            this.lbPlatfTinyL.TabIndex = 2;
            this.lbPlatfTinyL.Text = "TinyLite";
            // 
            // cbRadioPwNEX0
            // 
            this.cbRadioPwNEX0.FormattingEnabled = true;
            this.cbRadioPwNEX0.Items.AddRange(new object[] {
            "-8dBm/0.16mW",
            "-5dBm/0.32mW",
            "-2dBm//0.64mW",
            "+1dBm/1.25mW",
            "+4dBm/2.5mW",
            "+7dBm/5mW",
            "+10dBm/10mW",
            "+14dBm/25mW"});
            this.cbRadioPwNEX0.Location = new System.Drawing.Point(72, 49);
            this.cbRadioPwNEX0.Name = "cbRadioPwNEX0";
            this.cbRadioPwNEX0.Size = new System.Drawing.Size(139, 21);
            this.cbRadioPwNEX0.TabIndex = 1;
            // 
            // cbRadioPwTinyL
            // 
            this.cbRadioPwTinyL.FormattingEnabled = true;
            this.cbRadioPwTinyL.Items.AddRange(new object[] {
            "25mW",
            "100mW",
            "500mW"});
            this.cbRadioPwTinyL.Location = new System.Drawing.Point(71, 19);
            this.cbRadioPwTinyL.Name = "cbRadioPwTinyL";
            this.cbRadioPwTinyL.Size = new System.Drawing.Size(139, 21);
            this.cbRadioPwTinyL.TabIndex = 0;
            // 
            // gbAssocRefreshTime
            // 
            this.gbAssocRefreshTime.Controls.Add(this.rbFastAssRefrStrat);
            this.gbAssocRefreshTime.Controls.Add(this.rbNormAssRefrStrat);
            this.gbAssocRefreshTime.Location = new System.Drawing.Point(5, 320);
            this.gbAssocRefreshTime.Name = "gbAssocRefreshTime";
            this.gbAssocRefreshTime.Size = new System.Drawing.Size(133, 69);
            this.gbAssocRefreshTime.TabIndex = 21;
            this.gbAssocRefreshTime.TabStop = false;
            this.gbAssocRefreshTime.Text = "Assoc Refresh Time";
            // 
            // rbNormAssRefrStrat
            // 
            this.rbNormAssRefrStrat.AutoSize = true;
            this.rbNormAssRefrStrat.Location = new System.Drawing.Point(8, 18);
            this.rbNormAssRefrStrat.Name = "rbNormAssRefrStrat";
            this.rbNormAssRefrStrat.Size = new System.Drawing.Size(118, 17);
            this.rbNormAssRefrStrat.TabIndex = 0;
            this.rbNormAssRefrStrat.TabStop = true;
            this.rbNormAssRefrStrat.Text = "Norm Ass Refr Strat";
            this.rbNormAssRefrStrat.UseVisualStyleBackColor = true;
            // 
            // rbFastAssRefrStrat
            // 
            this.rbFastAssRefrStrat.AutoSize = true;
            this.rbFastAssRefrStrat.Location = new System.Drawing.Point(8, 42);
            this.rbFastAssRefrStrat.Name = "rbFastAssRefrStrat";
            this.rbFastAssRefrStrat.Size = new System.Drawing.Size(113, 17);
            this.rbFastAssRefrStrat.TabIndex = 1;
            this.rbFastAssRefrStrat.TabStop = true;
            this.rbFastAssRefrStrat.Text = "Fast Ass Refr Strat";
            this.rbFastAssRefrStrat.UseVisualStyleBackColor = true;
            // 
            // gbNE50IO7
            // 
            this.gbNE50IO7.Controls.Add(this.cbNE50IRQ7);
            this.gbNE50IO7.Controls.Add(this.rbNE50Out7);
            this.gbNE50IO7.Controls.Add(this.rbNE50In7);
            this.gbNE50IO7.Location = new System.Drawing.Point(156, 73);
            this.gbNE50IO7.Name = "gbNE50IO7";
            this.gbNE50IO7.Size = new System.Drawing.Size(144, 48);
            this.gbNE50IO7.TabIndex = 8;
            this.gbNE50IO7.TabStop = false;
            this.gbNE50IO7.Text = "I/O7_AD_DA";
            // 
            // cbNE50IRQ7
            // 
            this.cbNE50IRQ7.AutoSize = true;
            this.cbNE50IRQ7.Enabled = false;
            this.cbNE50IRQ7.Location = new System.Drawing.Point(94, 20);
            this.cbNE50IRQ7.Name = "cbNE50IRQ7";
            this.cbNE50IRQ7.Size = new System.Drawing.Size(45, 17);
            this.cbNE50IRQ7.TabIndex = 2;
            this.cbNE50IRQ7.Text = "IRQ";
            this.cbNE50IRQ7.UseVisualStyleBackColor = true;
            // 
            // rbNE50Out7
            // 
            this.rbNE50Out7.AutoSize = true;
            this.rbNE50Out7.Location = new System.Drawing.Point(46, 19);
            this.rbNE50Out7.Name = "rbNE50Out7";
            this.rbNE50Out7.Size = new System.Drawing.Size(42, 17);
            this.rbNE50Out7.TabIndex = 1;
            this.rbNE50Out7.TabStop = true;
            this.rbNE50Out7.Text = "Out";
            this.rbNE50Out7.UseVisualStyleBackColor = true;
            // 
            // rbNE50In7
            // 
            this.rbNE50In7.AutoSize = true;
            this.rbNE50In7.Location = new System.Drawing.Point(6, 19);
            this.rbNE50In7.Name = "rbNE50In7";
            this.rbNE50In7.Size = new System.Drawing.Size(34, 17);
            this.rbNE50In7.TabIndex = 0;
            this.rbNE50In7.TabStop = true;
            this.rbNE50In7.Text = "In";
            this.rbNE50In7.UseVisualStyleBackColor = true;
            this.rbNE50In7.CheckedChanged += new System.EventHandler(this.rbNE50In7_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbSerPortStatus);
            this.groupBox1.Location = new System.Drawing.Point(129, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(108, 54);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Serial port status";
            // 
            // cbSerPortStatus
            // 
            this.cbSerPortStatus.AutoSize = true;
            this.cbSerPortStatus.Location = new System.Drawing.Point(6, 20);
            this.cbSerPortStatus.Name = "cbSerPortStatus";
            this.cbSerPortStatus.Size = new System.Drawing.Size(99, 17);
            this.cbSerPortStatus.TabIndex = 0;
            this.cbSerPortStatus.Text = "Enable/Disable";
            this.cbSerPortStatus.UseVisualStyleBackColor = true;
            this.cbSerPortStatus.CheckedChanged += new System.EventHandler(this.cbSerPortStatus_CheckedChanged);
            // 
            // gbSerialSettings
            // 
            this.gbSerialSettings.Controls.Add(this.groupBox1);
            this.gbSerialSettings.Controls.Add(this.gbSerial);
            this.gbSerialSettings.Location = new System.Drawing.Point(12, 132);
            this.gbSerialSettings.Name = "gbSerialSettings";
            this.gbSerialSettings.Size = new System.Drawing.Size(245, 118);
            this.gbSerialSettings.TabIndex = 24;
            this.gbSerialSettings.TabStop = false;
            this.gbSerialSettings.Text = "Serial Settings";
            // 
            // ConfigWizardMeshLite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(818, 845);
            this.Controls.Add(this.gbSerialSettings);
            this.Controls.Add(this.gbRadio2);
            this.Controls.Add(this.gbRadioBand);
            this.Controls.Add(this.gbTelemetry);
            this.Controls.Add(this.gbButtons);
            this.Controls.Add(this.gbFlowControl);
            this.Controls.Add(this.gbAck);
            this.Controls.Add(this.gbPayload);
            this.Controls.Add(this.gbTiming);
            this.Controls.Add(this.gpLowPower);
            this.Controls.Add(this.gbNet);
            this.Controls.Add(this.gbAssocation);
            this.Controls.Add(this.gbType);
            this.Controls.Add(this.gbModuleInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ConfigWizardMeshLite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mesh Configurations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigWizard_FormClosing);
            this.Load += new System.EventHandler(this.MainWin_Load);
            this.gbModuleInfo.ResumeLayout(false);
            this.gbModuleInfo.PerformLayout();
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            this.gbMode.ResumeLayout(false);
            this.gbMode.PerformLayout();
            this.gbCriteria.ResumeLayout(false);
            this.gbCriteria.PerformLayout();
            this.gbRSSI.ResumeLayout(false);
            this.gbRSSI.PerformLayout();
            this.gbAssocation.ResumeLayout(false);
            this.gbAssocation.PerformLayout();
            this.gbOTAConfig.ResumeLayout(false);
            this.gbOTAConfig.PerformLayout();
            this.gbSerial.ResumeLayout(false);
            this.gbSerial.PerformLayout();
            this.gbNet.ResumeLayout(false);
            this.gbNet.PerformLayout();
            this.gpLowPower.ResumeLayout(false);
            this.gpLowPower.PerformLayout();
            this.gbBaseTime.ResumeLayout(false);
            this.gbBaseTime.PerformLayout();
            this.gbTiming.ResumeLayout(false);
            this.gbTiming.PerformLayout();
            this.gbAutoTel.ResumeLayout(false);
            this.gbAutoTel.PerformLayout();
            this.gbTinyIO1.ResumeLayout(false);
            this.gbTinyIO1.PerformLayout();
            this.gbTinyIO2.ResumeLayout(false);
            this.gbTinyIO2.PerformLayout();
            this.gbTinyIO5.ResumeLayout(false);
            this.gbTinyIO5.PerformLayout();
            this.gbTinyIO4.ResumeLayout(false);
            this.gbTinyIO4.PerformLayout();
            this.gbTinyIO3.ResumeLayout(false);
            this.gbTinyIO3.PerformLayout();
            this.gbTinyIO6.ResumeLayout(false);
            this.gbTinyIO6.PerformLayout();
            this.gbTelemetry.ResumeLayout(false);
            this.gbIRQSourceInf.ResumeLayout(false);
            this.gbIRQSourceInf.PerformLayout();
            this.gbIONE50.ResumeLayout(false);
            this.gbNE50IO7.ResumeLayout(false);
            this.gbNE50IO7.PerformLayout();
            this.gbNE50IO9.ResumeLayout(false);
            this.gbNE50IO9.PerformLayout();
            this.gbNE50IO8.ResumeLayout(false);
            this.gbNE50IO8.PerformLayout();
            this.gbNE50IO6.ResumeLayout(false);
            this.gbNE50IO6.PerformLayout();
            this.gbNE50IO5.ResumeLayout(false);
            this.gbNE50IO5.PerformLayout();
            this.gbNE50IO4.ResumeLayout(false);
            this.gbNE50IO4.PerformLayout();
            this.gbNE50IO3.ResumeLayout(false);
            this.gbNE50IO3.PerformLayout();
            this.gbIOTiny.ResumeLayout(false);
            this.gbPayload.ResumeLayout(false);
            this.gbPayload.PerformLayout();
            this.gbAck.ResumeLayout(false);
            this.gbAck.PerformLayout();
            this.gbFlowControl.ResumeLayout(false);
            this.gbFlowControl.PerformLayout();
            this.gbButtons.ResumeLayout(false);
            this.gbRadioBand.ResumeLayout(false);
            this.gbRadio2.ResumeLayout(false);
            this.gbRadio2.PerformLayout();
            this.gbAssocRefreshTime.ResumeLayout(false);
            this.gbAssocRefreshTime.PerformLayout();
            this.gbMeasDataMessRSSI.ResumeLayout(false);
            this.gbMeasDataMessRSSI.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbSerialSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // Tiny Lite
        private System.Windows.Forms.Label lbSerialNum;
        /// <summary>
        /// Read-only. The module information boxes are display only.
        /// </summary>
        private System.Windows.Forms.TextBox tbSerialNumber;
        private System.Windows.Forms.Label lbFwVer;
        private System.Windows.Forms.TextBox tbFwVer;
        private System.Windows.Forms.GroupBox gbModuleInfo;
        private System.Windows.Forms.TextBox tbBtlVer;
        private System.Windows.Forms.Label lbBootlVer;
        private System.Windows.Forms.RadioButton rbCoord;
        private System.Windows.Forms.RadioButton rbRouter;
        private System.Windows.Forms.RadioButton rbEndPoint;
        private System.Windows.Forms.GroupBox gbType;
        private System.Windows.Forms.GroupBox gbMode;
        private System.Windows.Forms.RadioButton rbManual;
        private System.Windows.Forms.RadioButton rbAuto;
        private System.Windows.Forms.GroupBox gbCriteria;
        private System.Windows.Forms.RadioButton rbHigh;
        private System.Windows.Forms.RadioButton rbDeep;
        private System.Windows.Forms.GroupBox gbRSSI;
        private System.Windows.Forms.RadioButton rbBest;
        private System.Windows.Forms.RadioButton rbGood;
        private System.Windows.Forms.RadioButton rbBad;
        private System.Windows.Forms.RadioButton rbWorst;
        /// <summary>
        /// Has no MaxLength, unlike the other numeric boxes, so the 0-255 range in label3 is left
        /// to its TextChanged and Leave handlers.
        /// </summary>
        private System.Windows.Forms.TextBox tbBeacFail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbAssocation;
        private System.Windows.Forms.RadioButton rbStuff;
        private System.Windows.Forms.RadioButton rbTimeout;
        /// <summary>
        /// Starts disabled, with a MaxLength of 3, so it accepts at most 999 (label14 shows the
        /// unit as ms). It has its own EnabledChanged, TextChanged, Leave and MouseHover handlers,
        /// and rbTimeout has a CheckedChanged handler.
        /// </summary>
        private System.Windows.Forms.TextBox tbTimeout;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox gbSerial;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// All six address boxes and tbNetwork take decimal text ("Network Settings (Dec)") of up
        /// to three digits. Each byte box sits beside a read-only ASCII box in the same row.
        /// </summary>
        private System.Windows.Forms.TextBox tbRecipientLsb;
        private System.Windows.Forms.TextBox tbRecipientMsb;
        private System.Windows.Forms.TextBox tbParentMsb;
        private System.Windows.Forms.TextBox tbParentLsb;
        private System.Windows.Forms.TextBox tbClientMsb;
        private System.Windows.Forms.TextBox tbClientLsb;
        private System.Windows.Forms.TextBox tbNetwork;
        private System.Windows.Forms.GroupBox gbNet;
        private System.Windows.Forms.RadioButton rbLpDis;
        private System.Windows.Forms.RadioButton rbLpChild;
        /// <summary>
        /// Starts disabled and is limited to three characters. rbLpTotal is the only low-power
        /// radio with a CheckedChanged handler.
        /// </summary>
        private System.Windows.Forms.TextBox tbWakeUp;
        private System.Windows.Forms.RadioButton rbLpTotal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox gpLowPower;
        /// <summary>
        /// MaxLength is 5, the only numeric box wider than three digits.
        /// </summary>
        private System.Windows.Forms.TextBox tbPeriod;
        /// <summary>
        /// label12 gives the range as 1-255, while tbPosition's label allows 0-255.
        /// </summary>
        private System.Windows.Forms.TextBox tbFrame;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbPosition;
        private System.Windows.Forms.GroupBox gbBaseTime;
        private System.Windows.Forms.RadioButton rb1000ms;
        private System.Windows.Forms.RadioButton rb500ms;
        private System.Windows.Forms.RadioButton rb250ms;
        private System.Windows.Forms.RadioButton rb125ms;
        private System.Windows.Forms.RadioButton rb63ms;
        private System.Windows.Forms.GroupBox gbTiming;
        private System.Windows.Forms.GroupBox gbAutoTel;
        private System.Windows.Forms.RadioButton rbDigAnalog;
        private System.Windows.Forms.RadioButton rbAnalog;
        private System.Windows.Forms.RadioButton rbTelDig;
        private System.Windows.Forms.RadioButton rbTelDis;
        private System.Windows.Forms.GroupBox gbTinyIO1;
        /// <summary>
        /// IRQ boxes 1, 3 and 4 start disabled, and 2, 5 and 6 start enabled. Every Tiny In and Out
        /// radio has a CheckedChanged handler.
        /// </summary>
        private System.Windows.Forms.CheckBox cbTinyIRQ1;
        private System.Windows.Forms.RadioButton rbTinyOut1;
        private System.Windows.Forms.RadioButton rbTinyIn1;
        private System.Windows.Forms.GroupBox gbTinyIO2;
        private System.Windows.Forms.CheckBox cbTinyIRQ2;
        private System.Windows.Forms.RadioButton rbTinyOut2;
        private System.Windows.Forms.RadioButton rbTinyIn2;
        private System.Windows.Forms.GroupBox gbTinyIO5;
        private System.Windows.Forms.CheckBox cbTinyIRQ5;
        private System.Windows.Forms.RadioButton rbTinyOut5;
        private System.Windows.Forms.RadioButton rbTinyIn5;
        private System.Windows.Forms.GroupBox gbTinyIO4;
        private System.Windows.Forms.CheckBox cbTinyIRQ4;
        private System.Windows.Forms.RadioButton rbTinyOut4;
        private System.Windows.Forms.RadioButton rbTinyIn4;
        private System.Windows.Forms.GroupBox gbTinyIO3;
        private System.Windows.Forms.CheckBox cbTinyIRQ3;
        private System.Windows.Forms.RadioButton rbTinyOut3;
        private System.Windows.Forms.RadioButton rbTinyIn3;
        private System.Windows.Forms.GroupBox gbTinyIO6;
        private System.Windows.Forms.CheckBox cbTinyIRQ6;
        private System.Windows.Forms.RadioButton rbTinyOut6;
        private System.Windows.Forms.RadioButton rbTinyIn6;
        /// <summary>
        /// Holds the I/O groups for both the Tiny and the NEx0 platforms at once, next to the
        /// shared automatic telemetry choice.
        /// </summary>
        private System.Windows.Forms.GroupBox gbTelemetry;
        private System.Windows.Forms.GroupBox gbIRQSourceInf;
        private System.Windows.Forms.CheckBox cbIRQSourceInfo;
        private System.Windows.Forms.GroupBox gbIONE50;
        private System.Windows.Forms.GroupBox gbNE50IO7;
        /// <summary>
        /// Every NEx0 IRQ box starts disabled. Only In3 to In8 have CheckedChanged handlers, so
        /// I/O9 has none and no Out radio does either.
        /// </summary>
        private System.Windows.Forms.CheckBox cbNE50IRQ7;
        private System.Windows.Forms.RadioButton rbNE50Out7;
        private System.Windows.Forms.RadioButton rbNE50In7;
        private System.Windows.Forms.GroupBox gbNE50IO9;
        private System.Windows.Forms.CheckBox cbNE50IRQ9;
        private System.Windows.Forms.RadioButton rbNE50Out9;
        private System.Windows.Forms.RadioButton rbNE50In9;
        private System.Windows.Forms.GroupBox gbNE50IO8;
        private System.Windows.Forms.CheckBox cbNE50IRQ8;
        private System.Windows.Forms.RadioButton rbNE50Out8;
        private System.Windows.Forms.RadioButton rbNE50In8;
        private System.Windows.Forms.GroupBox gbNE50IO6;
        private System.Windows.Forms.CheckBox cbNE50IRQ6;
        private System.Windows.Forms.RadioButton rbNE50Out6;
        private System.Windows.Forms.RadioButton rbNE50In6;
        private System.Windows.Forms.GroupBox gbNE50IO5;
        private System.Windows.Forms.CheckBox cbNE50IRQ5;
        private System.Windows.Forms.RadioButton rbNE50Out5;
        private System.Windows.Forms.RadioButton rbNE50In5;
        private System.Windows.Forms.GroupBox gbNE50IO4;
        private System.Windows.Forms.CheckBox cbNE50IRQ4;
        private System.Windows.Forms.RadioButton rbNE50Out4;
        private System.Windows.Forms.RadioButton rbNE50In4;
        private System.Windows.Forms.GroupBox gbNE50IO3;
        private System.Windows.Forms.CheckBox cbNE50IRQ3;
        private System.Windows.Forms.RadioButton rbNE50Out3;
        private System.Windows.Forms.RadioButton rbNE50In3;
        private System.Windows.Forms.GroupBox gbIOTiny;
        private System.Windows.Forms.RadioButton rb18frames;
        private System.Windows.Forms.RadioButton rb12frames;
        private System.Windows.Forms.RadioButton rb6frames;
        private System.Windows.Forms.GroupBox gbPayload;
        private System.Windows.Forms.RadioButton rbAckEn;
        private System.Windows.Forms.RadioButton rbAckDis;
        private System.Windows.Forms.GroupBox gbAck;
        private System.Windows.Forms.RadioButton rbHalf;
        private System.Windows.Forms.RadioButton rbFull;
        private System.Windows.Forms.GroupBox gbFlowControl;
        private System.Windows.Forms.Button bApply;
        private System.Windows.Forms.Button bReadAll;
        private System.Windows.Forms.Button bATO;
        private System.Windows.Forms.Button bATR;
        private System.Windows.Forms.Button bATF;
        private System.Windows.Forms.GroupBox gbButtons;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bLoad;
        /// <summary>
        /// Both file dialogs filter for *.txt and start in C:\. The save dialog suggests
        /// MeshConfiguration.txt.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileLoad;
        private System.Windows.Forms.SaveFileDialog sfdConfiguration;
        private System.Windows.Forms.GroupBox gbRadioBand;
        /// <summary>
        /// This is a DropDownList, so the only possible selections are the three listed
        /// frequencies.
        /// </summary>
        private System.Windows.Forms.ComboBox cbRadioBand;
        private System.Windows.Forms.GroupBox gbRadio2;
        /// <summary>
        /// Unlike cbRadioBand, neither power combo is a DropDownList, so Text can hold typed input
        /// that matches none of the items. This one lists eight levels, index 0 to 7.
        /// </summary>
        private System.Windows.Forms.ComboBox cbRadioPwNEX0;
        private System.Windows.Forms.ComboBox cbRadioPwTinyL;
        private System.Windows.Forms.Label lbPlatfNE50;
        private System.Windows.Forms.Label lbPlatfTinyL;
        private System.Windows.Forms.CheckBox cbOTAConfig;
        /// <summary>
        /// Starts disabled, like gbIRQSourceInf, so its checkbox cannot be changed until something
        /// enables the group.
        /// </summary>
        private System.Windows.Forms.GroupBox gbOTAConfig;
        private System.Windows.Forms.Label lbCharMSB;
        private System.Windows.Forms.Label lbCharLASB;
        private System.Windows.Forms.Label lbNwkId;
        /// <summary>
        /// The ASCII boxes are read-only and have no handlers in this layout, so they are display
        /// only.
        /// </summary>
        private System.Windows.Forms.TextBox tbASCIICliIdMSB;
        private System.Windows.Forms.TextBox tbASCIICliIdLSB;
        private System.Windows.Forms.GroupBox gbAssocRefreshTime;
        private System.Windows.Forms.RadioButton rbFastAssRefrStrat;
        private System.Windows.Forms.RadioButton rbNormAssRefrStrat;
        private System.Windows.Forms.TextBox tbASCIIDefRecIdMSB;
        private System.Windows.Forms.TextBox tbASCIIDefRecIdLSB;
        private System.Windows.Forms.TextBox tbASCIIParIdMSB;
        private System.Windows.Forms.TextBox tbASCIIParIdLSB;
        private System.Windows.Forms.GroupBox gbMeasDataMessRSSI;
        private System.Windows.Forms.CheckBox cbMeasDataMessRSSI;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Has a CheckedChanged handler, and it sits in the serial settings group beside the
        /// protocol choice.
        /// </summary>
        private System.Windows.Forms.CheckBox cbSerPortStatus;
        private System.Windows.Forms.GroupBox gbSerialSettings;
        #endregion
    }
}
