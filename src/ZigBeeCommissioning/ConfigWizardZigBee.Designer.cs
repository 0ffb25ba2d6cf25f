namespace ZigBeeCommissioning
{
    partial class ConfigWizardZigBee
    {

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbIEEEAddr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbStackVer = new System.Windows.Forms.TextBox();
            this.gbModuleInfo = new System.Windows.Forms.GroupBox();
            this.tbApplVer = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbBlVer = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bApply = new System.Windows.Forms.Button();
            this.bReadAll = new System.Windows.Forms.Button();
            this.bHardReset = new System.Windows.Forms.Button();
            this.bSoftReset = new System.Windows.Forms.Button();
            this.gbButtons = new System.Windows.Forms.GroupBox();
            this.bStartNet = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.openFileLoad = new System.Windows.Forms.OpenFileDialog();
            this.sfdConfiguration = new System.Windows.Forms.SaveFileDialog();
            this.gbWOnlyAttr = new System.Windows.Forms.GroupBox();
            this.gbLnkKeyIEEE = new System.Windows.Forms.GroupBox();
            this.tbLnkKeyIEEE = new System.Windows.Forms.TextBox();
            this.gbNwkKey = new System.Windows.Forms.GroupBox();
            this.tbNwkKey = new System.Windows.Forms.TextBox();
            this.gbTrustCenter = new System.Windows.Forms.GroupBox();
            this.tbTrustCenter = new System.Windows.Forms.TextBox();
            this.gbROnlyAttr = new System.Windows.Forms.GroupBox();
            this.gbIsAssociated = new System.Windows.Forms.GroupBox();
            this.cbIsAssociated = new System.Windows.Forms.CheckBox();
            this.gbTypeOfDevice = new System.Windows.Forms.GroupBox();
            this.tbTypeOfDevice = new System.Windows.Forms.TextBox();
            this.gbPanId = new System.Windows.Forms.GroupBox();
            this.tbPanId = new System.Windows.Forms.TextBox();
            this.gbNwkAddr = new System.Windows.Forms.GroupBox();
            this.tbNwkAddr = new System.Windows.Forms.TextBox();
            this.gbCurrentCh = new System.Windows.Forms.GroupBox();
            this.tbCurrentCh = new System.Windows.Forms.TextBox();
            this.gbRadioChannel = new System.Windows.Forms.GroupBox();
            this.cbSelChan = new System.Windows.Forms.CheckBox();
            this.cbRCh26 = new System.Windows.Forms.CheckBox();
            this.cbRCh20 = new System.Windows.Forms.CheckBox();
            this.cbRCh17 = new System.Windows.Forms.CheckBox();
            this.cbRCh21 = new System.Windows.Forms.CheckBox();
            this.cbRCh15 = new System.Windows.Forms.CheckBox();
            this.cbRCh14 = new System.Windows.Forms.CheckBox();
            this.cbRCh12 = new System.Windows.Forms.CheckBox();
            this.cbRCh19 = new System.Windows.Forms.CheckBox();
            this.cbRCh18 = new System.Windows.Forms.CheckBox();
            this.cbRCh22 = new System.Windows.Forms.CheckBox();
            this.cbRCh23 = new System.Windows.Forms.CheckBox();
            this.cbRCh25 = new System.Windows.Forms.CheckBox();
            this.cbRCh16 = new System.Windows.Forms.CheckBox();
            this.cbRCh24 = new System.Windows.Forms.CheckBox();
            this.cbRCh13 = new System.Windows.Forms.CheckBox();
            this.cbRCh11 = new System.Windows.Forms.CheckBox();
            this.gbPowerAtten = new System.Windows.Forms.GroupBox();
            this.tbPowerAtten = new System.Windows.Forms.TextBox();
            this.gbRxOnWhenIdle = new System.Windows.Forms.GroupBox();
            this.rbNotSleeping = new System.Windows.Forms.RadioButton();
            this.rbSleeping = new System.Windows.Forms.RadioButton();
            this.gbRWAttr = new System.Windows.Forms.GroupBox();
            this.gbFragInterFramDelay = new System.Windows.Forms.GroupBox();
            this.tbInterFrameDelay = new System.Windows.Forms.TextBox();
            this.gbSerialSpeed = new System.Windows.Forms.GroupBox();
            this.rb115200baud = new System.Windows.Forms.RadioButton();
            this.rb57600baud = new System.Windows.Forms.RadioButton();
            this.rb38400baud = new System.Windows.Forms.RadioButton();
            this.rb19200baud = new System.Windows.Forms.RadioButton();
            this.rb9600baud = new System.Windows.Forms.RadioButton();
            this.gbExtPanId = new System.Windows.Forms.GroupBox();
            this.tbExtPanId = new System.Windows.Forms.TextBox();
            this.gbFragWindowSize = new System.Windows.Forms.GroupBox();
            this.rbWinSize3 = new System.Windows.Forms.RadioButton();
            this.rbWinSize2 = new System.Windows.Forms.RadioButton();
            this.rbWinSize1 = new System.Windows.Forms.RadioButton();
            this.gbSleepingTime = new System.Windows.Forms.GroupBox();
            this.cbStbPin = new System.Windows.Forms.CheckBox();
            this.tbSleepingTime = new System.Windows.Forms.TextBox();
            this.gbSecurity = new System.Windows.Forms.GroupBox();
            this.rbSecurityEn = new System.Windows.Forms.RadioButton();
            this.rbSecurityDis = new System.Windows.Forms.RadioButton();
            this.gbPreconfLnkKey = new System.Windows.Forms.GroupBox();
            this.rbLnkKeyEn = new System.Windows.Forms.RadioButton();
            this.rbLnkKeyDis = new System.Windows.Forms.RadioButton();
            this.gbPreconfNwkKey = new System.Windows.Forms.GroupBox();
            this.rbNwkKeyEn = new System.Windows.Forms.RadioButton();
            this.rbNwkKeyDis = new System.Windows.Forms.RadioButton();
            this.gbUSBDeveice = new System.Windows.Forms.GroupBox();
            this.rbUSB = new System.Windows.Forms.RadioButton();
            this.rbNormal = new System.Windows.Forms.RadioButton();
            this.gbAdvancedAttr = new System.Windows.Forms.GroupBox();
            this.gbSmpDescr = new System.Windows.Forms.GroupBox();
            this.bSmpDescrClear = new System.Windows.Forms.Button();
            this.lbEPSmpDescr = new System.Windows.Forms.Label();
            this.tbEPSmpDescr = new System.Windows.Forms.TextBox();
            this.bSmpDescrRead = new System.Windows.Forms.Button();
            this.dgOutClList = new System.Windows.Forms.DataGridView();
            this.clOutClList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgInClList = new System.Windows.Forms.DataGridView();
            this.clInClList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bSmpDescrApply = new System.Windows.Forms.Button();
            this.lbOutClCnt = new System.Windows.Forms.Label();
            this.lbInClCnt = new System.Windows.Forms.Label();
            this.lbDevVer = new System.Windows.Forms.Label();
            this.lbDevID = new System.Windows.Forms.Label();
            this.lbProfID = new System.Windows.Forms.Label();
            this.tbOutClCnt = new System.Windows.Forms.TextBox();
            this.tbInClCnt = new System.Windows.Forms.TextBox();
            this.tbDevVer = new System.Windows.Forms.TextBox();
            this.tbDevID = new System.Windows.Forms.TextBox();
            this.tbProfID = new System.Windows.Forms.TextBox();
            this.gbCmpSmpDescr = new System.Windows.Forms.GroupBox();
            this.cbCmpSmpDescr = new System.Windows.Forms.CheckBox();
            this.gbSleepingTimeAdv = new System.Windows.Forms.GroupBox();
            this.tbSleepingTimeAdv = new System.Windows.Forms.TextBox();
            this.gbMulticast = new System.Windows.Forms.GroupBox();
            this.gbNwkMultic = new System.Windows.Forms.GroupBox();
            this.cbNwkMultic = new System.Windows.Forms.CheckBox();
            this.gbNonMembRad = new System.Windows.Forms.GroupBox();
            this.tbNonMembRad = new System.Windows.Forms.TextBox();
            this.gbRejoin = new System.Windows.Forms.GroupBox();
            this.gbRejoinType = new System.Windows.Forms.GroupBox();
            this.checkedListBoxRejType = new System.Windows.Forms.CheckedListBox();
            this.gbRejInt = new System.Windows.Forms.GroupBox();
            this.tbRejInt = new System.Windows.Forms.TextBox();
            this.gbMxRejInt = new System.Windows.Forms.GroupBox();
            this.tbMxRejInt = new System.Windows.Forms.TextBox();
            this.gbMxRehRetPh1 = new System.Windows.Forms.GroupBox();
            this.tbMxRejRetPh1 = new System.Windows.Forms.TextBox();
            this.gbRejRet = new System.Windows.Forms.GroupBox();
            this.tbRejRet = new System.Windows.Forms.TextBox();
            this.gbSecRejRet = new System.Windows.Forms.GroupBox();
            this.tbSecRejRet = new System.Windows.Forms.TextBox();
            this.gbEDBindTimout = new System.Windows.Forms.GroupBox();
            this.tbEDBindTimout = new System.Windows.Forms.TextBox();
            this.gbJoin = new System.Windows.Forms.GroupBox();
            this.gbJoinType = new System.Windows.Forms.GroupBox();
            this.rbJoinP = new System.Windows.Forms.RadioButton();
            this.rbJoinOS = new System.Windows.Forms.RadioButton();
            this.gbPh1 = new System.Windows.Forms.GroupBox();
            this.lbJitterPh1 = new System.Windows.Forms.Label();
            this.tbJitterPh1 = new System.Windows.Forms.TextBox();
            this.lbJRPh1 = new System.Windows.Forms.Label();
            this.lbJPPh1 = new System.Windows.Forms.Label();
            this.tbJRPh1 = new System.Windows.Forms.TextBox();
            this.tbJPPh1 = new System.Windows.Forms.TextBox();
            this.gbPh2 = new System.Windows.Forms.GroupBox();
            this.lbJitterPh2 = new System.Windows.Forms.Label();
            this.tbJitterPh2 = new System.Windows.Forms.TextBox();
            this.lbJPPh2 = new System.Windows.Forms.Label();
            this.tbJPPh2 = new System.Windows.Forms.TextBox();
            this.gbFrWinSzAdv = new System.Windows.Forms.GroupBox();
            this.gbWinSzAdv = new System.Windows.Forms.GroupBox();
            this.rbFrWinSzAdv1 = new System.Windows.Forms.RadioButton();
            this.rbFrWinSzAdv2 = new System.Windows.Forms.RadioButton();
            this.rbFrWinSzAdvOff = new System.Windows.Forms.RadioButton();
            this.rbFrWinSzAdv3 = new System.Windows.Forms.RadioButton();
            this.bApplyFrgWnAdv = new System.Windows.Forms.Button();
            this.bReadFrgWnAdv = new System.Windows.Forms.Button();
            this.lbEPFrWinSzAdv = new System.Windows.Forms.Label();
            this.tbFrWinEPAdv = new System.Windows.Forms.TextBox();
            this.gbSerProtCKS = new System.Windows.Forms.GroupBox();
            this.cbSerProtCKS = new System.Windows.Forms.CheckBox();
            this.gbModuleInfo.SuspendLayout();
            this.gbButtons.SuspendLayout();
            this.gbWOnlyAttr.SuspendLayout();
            this.gbLnkKeyIEEE.SuspendLayout();
            this.gbNwkKey.SuspendLayout();
            this.gbTrustCenter.SuspendLayout();
            this.gbROnlyAttr.SuspendLayout();
            this.gbIsAssociated.SuspendLayout();
            this.gbTypeOfDevice.SuspendLayout();
            this.gbPanId.SuspendLayout();
            this.gbNwkAddr.SuspendLayout();
            this.gbCurrentCh.SuspendLayout();
            this.gbRadioChannel.SuspendLayout();
            this.gbPowerAtten.SuspendLayout();
            this.gbRxOnWhenIdle.SuspendLayout();
            this.gbRWAttr.SuspendLayout();
            this.gbFragInterFramDelay.SuspendLayout();
            this.gbSerialSpeed.SuspendLayout();
            this.gbExtPanId.SuspendLayout();
            this.gbFragWindowSize.SuspendLayout();
            this.gbSleepingTime.SuspendLayout();
            this.gbSecurity.SuspendLayout();
            this.gbPreconfLnkKey.SuspendLayout();
            this.gbPreconfNwkKey.SuspendLayout();
            this.gbUSBDeveice.SuspendLayout();
            this.gbAdvancedAttr.SuspendLayout();
            this.gbSmpDescr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOutClList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgInClList)).BeginInit();
            this.gbCmpSmpDescr.SuspendLayout();
            this.gbSleepingTimeAdv.SuspendLayout();
            this.gbMulticast.SuspendLayout();
            this.gbNwkMultic.SuspendLayout();
            this.gbNonMembRad.SuspendLayout();
            this.gbRejoin.SuspendLayout();
            this.gbRejoinType.SuspendLayout();
            this.gbRejInt.SuspendLayout();
            this.gbMxRejInt.SuspendLayout();
            this.gbMxRehRetPh1.SuspendLayout();
            this.gbRejRet.SuspendLayout();
            this.gbSecRejRet.SuspendLayout();
            this.gbEDBindTimout.SuspendLayout();
            this.gbJoin.SuspendLayout();
            this.gbJoinType.SuspendLayout();
            this.gbPh1.SuspendLayout();
            this.gbPh2.SuspendLayout();
            this.gbFrWinSzAdv.SuspendLayout();
            this.gbWinSzAdv.SuspendLayout();
            this.gbSerProtCKS.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "IEEE Address";
            // 
            // tbIEEEAddr
            // 
            this.tbIEEEAddr.Location = new System.Drawing.Point(103, 16);
            this.tbIEEEAddr.Name = "tbIEEEAddr";
            this.tbIEEEAddr.ReadOnly = true;
            this.tbIEEEAddr.Size = new System.Drawing.Size(152, 20);
            this.tbIEEEAddr.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Stack Version ";
            // 
            // tbStackVer
            // 
            this.tbStackVer.Location = new System.Drawing.Point(117, 49);
            this.tbStackVer.Name = "tbStackVer";
            this.tbStackVer.ReadOnly = true;
            this.tbStackVer.Size = new System.Drawing.Size(138, 20);
            this.tbStackVer.TabIndex = 1;
            // 
            // gbModuleInfo
            // 
            this.gbModuleInfo.Controls.Add(this.tbApplVer);
            this.gbModuleInfo.Controls.Add(this.label4);
            this.gbModuleInfo.Controls.Add(this.tbBlVer);
            this.gbModuleInfo.Controls.Add(this.label3);
            this.gbModuleInfo.Controls.Add(this.tbStackVer);
            this.gbModuleInfo.Controls.Add(this.label2);
            this.gbModuleInfo.Controls.Add(this.tbIEEEAddr);
            this.gbModuleInfo.Controls.Add(this.label1);
            this.gbModuleInfo.Location = new System.Drawing.Point(8, 13);
            this.gbModuleInfo.Name = "gbModuleInfo";
            this.gbModuleInfo.Size = new System.Drawing.Size(269, 136);
            this.gbModuleInfo.TabIndex = 0;
            this.gbModuleInfo.TabStop = false;
            this.gbModuleInfo.Text = "Module Informations(Read Only)";
            // 
            // tbApplVer
            // 
            this.tbApplVer.Location = new System.Drawing.Point(117, 110);
            this.tbApplVer.Name = "tbApplVer";
            this.tbApplVer.ReadOnly = true;
            this.tbApplVer.Size = new System.Drawing.Size(138, 20);
            this.tbApplVer.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Application Version";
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
            this.label3.Size = new System.Drawing.Size(103, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = " BootLoader Version";
            // 
            // bApply
            // 
            this.bApply.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bApply.Location = new System.Drawing.Point(6, 19);
            this.bApply.Name = "bApply";
            this.bApply.Size = new System.Drawing.Size(100, 35);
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
            this.bReadAll.Size = new System.Drawing.Size(100, 35);
            this.bReadAll.TabIndex = 1;
            this.bReadAll.Text = "Read Values";
            this.bReadAll.UseVisualStyleBackColor = false;
            this.bReadAll.Click += new System.EventHandler(this.bReadAll_Click);
            this.bReadAll.MouseHover += new System.EventHandler(this.bReadAll_MouseHover);
            // 
            // bHardReset
            // 
            this.bHardReset.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bHardReset.Location = new System.Drawing.Point(6, 101);
            this.bHardReset.Name = "bHardReset";
            this.bHardReset.Size = new System.Drawing.Size(100, 35);
            this.bHardReset.TabIndex = 2;
            this.bHardReset.Text = "Hard Reset";
            this.bHardReset.UseVisualStyleBackColor = false;
            this.bHardReset.Click += new System.EventHandler(this.bHardReset_Click);
            // 
            // bSoftReset
            // 
            this.bSoftReset.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bSoftReset.Location = new System.Drawing.Point(6, 142);
            this.bSoftReset.Name = "bSoftReset";
            this.bSoftReset.Size = new System.Drawing.Size(100, 35);
            this.bSoftReset.TabIndex = 3;
            this.bSoftReset.Text = "Soft Reset";
            this.bSoftReset.UseVisualStyleBackColor = false;
            this.bSoftReset.Click += new System.EventHandler(this.bSoftReset_Click);
            // 
            // gbButtons
            // 
            this.gbButtons.Controls.Add(this.bStartNet);
            this.gbButtons.Controls.Add(this.bSave);
            this.gbButtons.Controls.Add(this.bLoad);
            this.gbButtons.Controls.Add(this.bSoftReset);
            this.gbButtons.Controls.Add(this.bHardReset);
            this.gbButtons.Controls.Add(this.bReadAll);
            this.gbButtons.Controls.Add(this.bApply);
            this.gbButtons.Location = new System.Drawing.Point(705, 20);
            this.gbButtons.Name = "gbButtons";
            this.gbButtons.Size = new System.Drawing.Size(109, 309);
            this.gbButtons.TabIndex = 16;
            this.gbButtons.TabStop = false;
            this.gbButtons.Text = "Commands";
            // 
            // bStartNet
            // 
            this.bStartNet.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bStartNet.Location = new System.Drawing.Point(6, 183);
            this.bStartNet.Name = "bStartNet";
            this.bStartNet.Size = new System.Drawing.Size(100, 35);
            this.bStartNet.TabIndex = 4;
            this.bStartNet.Text = "Start Network";
            this.bStartNet.UseVisualStyleBackColor = false;
            this.bStartNet.Click += new System.EventHandler(this.bStartNet_Click);
            // 
            // bSave
            // 
            this.bSave.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.bSave.Location = new System.Drawing.Point(6, 265);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(100, 35);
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
            this.bLoad.Size = new System.Drawing.Size(100, 35);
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
            this.openFileLoad.Title = "Load ZigBee Configuration";
            // 
            // sfdConfiguration
            // 
            this.sfdConfiguration.FileName = "ZigBeeConfiguration.txt";
            this.sfdConfiguration.Filter = "Text files (*.txt)|*.txt";
            this.sfdConfiguration.InitialDirectory = "C:\\";
            // 
            // gbWOnlyAttr
            // 
            this.gbWOnlyAttr.Controls.Add(this.gbLnkKeyIEEE);
            this.gbWOnlyAttr.Controls.Add(this.gbNwkKey);
            this.gbWOnlyAttr.Controls.Add(this.gbTrustCenter);
            this.gbWOnlyAttr.Location = new System.Drawing.Point(8, 333);
            this.gbWOnlyAttr.Name = "gbWOnlyAttr";
            this.gbWOnlyAttr.Size = new System.Drawing.Size(273, 128);
            this.gbWOnlyAttr.TabIndex = 2;
            this.gbWOnlyAttr.TabStop = false;
            this.gbWOnlyAttr.Text = "Write Only Attributes";
            // 
            // gbLnkKeyIEEE
            // 
            this.gbLnkKeyIEEE.Controls.Add(this.tbLnkKeyIEEE);
            this.gbLnkKeyIEEE.Location = new System.Drawing.Point(6, 71);
            this.gbLnkKeyIEEE.Name = "gbLnkKeyIEEE";
            this.gbLnkKeyIEEE.Size = new System.Drawing.Size(253, 46);
            this.gbLnkKeyIEEE.TabIndex = 1;
            this.gbLnkKeyIEEE.TabStop = false;
            this.gbLnkKeyIEEE.Text = "Lnk Key(16) + IEEE Addr(8) (Hex)";
            // 
            // tbLnkKeyIEEE
            // 
            this.tbLnkKeyIEEE.Location = new System.Drawing.Point(6, 14);
            this.tbLnkKeyIEEE.MaxLength = 48;
            this.tbLnkKeyIEEE.Name = "tbLnkKeyIEEE";
            this.tbLnkKeyIEEE.Size = new System.Drawing.Size(240, 20);
            this.tbLnkKeyIEEE.TabIndex = 0;
            this.tbLnkKeyIEEE.TextChanged += new System.EventHandler(this.tbLnkKeyIEEE_TextChanged);
            this.tbLnkKeyIEEE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLnkKeyIEEE_KeyDown);
            // 
            // gbNwkKey
            // 
            this.gbNwkKey.Controls.Add(this.tbNwkKey);
            this.gbNwkKey.Location = new System.Drawing.Point(6, 17);
            this.gbNwkKey.Name = "gbNwkKey";
            this.gbNwkKey.Size = new System.Drawing.Size(124, 46);
            this.gbNwkKey.TabIndex = 0;
            this.gbNwkKey.TabStop = false;
            this.gbNwkKey.Text = "Nwk Key (Hex)";
            // 
            // tbNwkKey
            // 
            this.tbNwkKey.Location = new System.Drawing.Point(6, 14);
            this.tbNwkKey.MaxLength = 32;
            this.tbNwkKey.Name = "tbNwkKey";
            this.tbNwkKey.Size = new System.Drawing.Size(112, 20);
            this.tbNwkKey.TabIndex = 0;
            this.tbNwkKey.TextChanged += new System.EventHandler(this.tbNwkKey_TextChanged);
            this.tbNwkKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbNwkKey_KeyDown);
            // 
            // gbTrustCenter
            // 
            this.gbTrustCenter.Controls.Add(this.tbTrustCenter);
            this.gbTrustCenter.Enabled = false;
            this.gbTrustCenter.Location = new System.Drawing.Point(141, 17);
            this.gbTrustCenter.Name = "gbTrustCenter";
            this.gbTrustCenter.Size = new System.Drawing.Size(124, 46);
            this.gbTrustCenter.TabIndex = 2;
            this.gbTrustCenter.TabStop = false;
            this.gbTrustCenter.Text = "Trust Center (Hex)";
            // 
            // tbTrustCenter
            // 
            this.tbTrustCenter.Location = new System.Drawing.Point(6, 14);
            this.tbTrustCenter.MaxLength = 16;
            this.tbTrustCenter.Name = "tbTrustCenter";
            this.tbTrustCenter.Size = new System.Drawing.Size(112, 20);
            this.tbTrustCenter.TabIndex = 0;
            this.tbTrustCenter.TextChanged += new System.EventHandler(this.tbTrustCenter_TextChanged);
            this.tbTrustCenter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTrustCenter_KeyDown);
            // 
            // gbROnlyAttr
            // 
            this.gbROnlyAttr.Controls.Add(this.gbIsAssociated);
            this.gbROnlyAttr.Controls.Add(this.gbTypeOfDevice);
            this.gbROnlyAttr.Controls.Add(this.gbPanId);
            this.gbROnlyAttr.Controls.Add(this.gbNwkAddr);
            this.gbROnlyAttr.Controls.Add(this.gbCurrentCh);
            this.gbROnlyAttr.Location = new System.Drawing.Point(8, 155);
            this.gbROnlyAttr.Name = "gbROnlyAttr";
            this.gbROnlyAttr.Size = new System.Drawing.Size(273, 174);
            this.gbROnlyAttr.TabIndex = 1;
            this.gbROnlyAttr.TabStop = false;
            this.gbROnlyAttr.Text = "Read Only Attributes";
            // 
            // gbIsAssociated
            // 
            this.gbIsAssociated.Controls.Add(this.cbIsAssociated);
            this.gbIsAssociated.Location = new System.Drawing.Point(6, 121);
            this.gbIsAssociated.Name = "gbIsAssociated";
            this.gbIsAssociated.Size = new System.Drawing.Size(124, 46);
            this.gbIsAssociated.TabIndex = 3;
            this.gbIsAssociated.TabStop = false;
            this.gbIsAssociated.Text = "Is Associated";
            // 
            // cbIsAssociated
            // 
            this.cbIsAssociated.AutoSize = true;
            this.cbIsAssociated.Enabled = false;
            this.cbIsAssociated.Location = new System.Drawing.Point(6, 19);
            this.cbIsAssociated.Name = "cbIsAssociated";
            this.cbIsAssociated.Size = new System.Drawing.Size(89, 17);
            this.cbIsAssociated.TabIndex = 0;
            this.cbIsAssociated.Text = "Is Associated";
            this.cbIsAssociated.UseVisualStyleBackColor = true;
            this.cbIsAssociated.CheckedChanged += new System.EventHandler(this.cbIsAssociated_CheckedChanged);
            // 
            // gbTypeOfDevice
            // 
            this.gbTypeOfDevice.Controls.Add(this.tbTypeOfDevice);
            this.gbTypeOfDevice.Location = new System.Drawing.Point(136, 68);
            this.gbTypeOfDevice.Name = "gbTypeOfDevice";
            this.gbTypeOfDevice.Size = new System.Drawing.Size(124, 46);
            this.gbTypeOfDevice.TabIndex = 4;
            this.gbTypeOfDevice.TabStop = false;
            this.gbTypeOfDevice.Text = "Type of Device";
            // 
            // tbTypeOfDevice
            // 
            this.tbTypeOfDevice.Location = new System.Drawing.Point(6, 19);
            this.tbTypeOfDevice.MaxLength = 10;
            this.tbTypeOfDevice.Name = "tbTypeOfDevice";
            this.tbTypeOfDevice.ReadOnly = true;
            this.tbTypeOfDevice.Size = new System.Drawing.Size(112, 20);
            this.tbTypeOfDevice.TabIndex = 0;
            // 
            // gbPanId
            // 
            this.gbPanId.Controls.Add(this.tbPanId);
            this.gbPanId.Location = new System.Drawing.Point(136, 17);
            this.gbPanId.Name = "gbPanId";
            this.gbPanId.Size = new System.Drawing.Size(124, 46);
            this.gbPanId.TabIndex = 1;
            this.gbPanId.TabStop = false;
            this.gbPanId.Text = "PAN ID (Hex)";
            // 
            // tbPanId
            // 
            this.tbPanId.Location = new System.Drawing.Point(6, 17);
            this.tbPanId.MaxLength = 3;
            this.tbPanId.Name = "tbPanId";
            this.tbPanId.ReadOnly = true;
            this.tbPanId.Size = new System.Drawing.Size(112, 20);
            this.tbPanId.TabIndex = 0;
            // 
            // gbNwkAddr
            // 
            this.gbNwkAddr.Controls.Add(this.tbNwkAddr);
            this.gbNwkAddr.Location = new System.Drawing.Point(6, 68);
            this.gbNwkAddr.Name = "gbNwkAddr";
            this.gbNwkAddr.Size = new System.Drawing.Size(124, 46);
            this.gbNwkAddr.TabIndex = 2;
            this.gbNwkAddr.TabStop = false;
            this.gbNwkAddr.Text = "Nwk address (Hex)";
            // 
            // tbNwkAddr
            // 
            this.tbNwkAddr.Location = new System.Drawing.Point(6, 17);
            this.tbNwkAddr.MaxLength = 3;
            this.tbNwkAddr.Name = "tbNwkAddr";
            this.tbNwkAddr.ReadOnly = true;
            this.tbNwkAddr.Size = new System.Drawing.Size(112, 20);
            this.tbNwkAddr.TabIndex = 0;
            // 
            // gbCurrentCh
            // 
            this.gbCurrentCh.Controls.Add(this.tbCurrentCh);
            this.gbCurrentCh.Location = new System.Drawing.Point(6, 17);
            this.gbCurrentCh.Name = "gbCurrentCh";
            this.gbCurrentCh.Size = new System.Drawing.Size(124, 46);
            this.gbCurrentCh.TabIndex = 0;
            this.gbCurrentCh.TabStop = false;
            this.gbCurrentCh.Text = "Current Channel";
            // 
            // tbCurrentCh
            // 
            this.tbCurrentCh.Location = new System.Drawing.Point(6, 18);
            this.tbCurrentCh.MaxLength = 2;
            this.tbCurrentCh.Name = "tbCurrentCh";
            this.tbCurrentCh.ReadOnly = true;
            this.tbCurrentCh.Size = new System.Drawing.Size(112, 20);
            this.tbCurrentCh.TabIndex = 0;
            // 
            // gbRadioChannel
            // 
            this.gbRadioChannel.Controls.Add(this.cbSelChan);
            this.gbRadioChannel.Controls.Add(this.cbRCh26);
            this.gbRadioChannel.Controls.Add(this.cbRCh20);
            this.gbRadioChannel.Controls.Add(this.cbRCh17);
            this.gbRadioChannel.Controls.Add(this.cbRCh21);
            this.gbRadioChannel.Controls.Add(this.cbRCh15);
            this.gbRadioChannel.Controls.Add(this.cbRCh14);
            this.gbRadioChannel.Controls.Add(this.cbRCh12);
            this.gbRadioChannel.Controls.Add(this.cbRCh19);
            this.gbRadioChannel.Controls.Add(this.cbRCh18);
            this.gbRadioChannel.Controls.Add(this.cbRCh22);
            this.gbRadioChannel.Controls.Add(this.cbRCh23);
            this.gbRadioChannel.Controls.Add(this.cbRCh25);
            this.gbRadioChannel.Controls.Add(this.cbRCh16);
            this.gbRadioChannel.Controls.Add(this.cbRCh24);
            this.gbRadioChannel.Controls.Add(this.cbRCh13);
            this.gbRadioChannel.Controls.Add(this.cbRCh11);
            this.gbRadioChannel.Location = new System.Drawing.Point(137, 16);
            this.gbRadioChannel.Name = "gbRadioChannel";
            this.gbRadioChannel.Size = new System.Drawing.Size(125, 409);
            this.gbRadioChannel.TabIndex = 5;
            this.gbRadioChannel.TabStop = false;
            this.gbRadioChannel.Text = "Radio Channel";
            // 
            // cbSelChan
            // 
            this.cbSelChan.AutoSize = true;
            this.cbSelChan.Checked = true;
            this.cbSelChan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSelChan.Location = new System.Drawing.Point(6, 384);
            this.cbSelChan.Name = "cbSelChan";
            this.cbSelChan.Size = new System.Drawing.Size(117, 17);
            this.cbSelChan.TabIndex = 16;
            this.cbSelChan.Text = "Select/Deselect All";
            this.cbSelChan.UseVisualStyleBackColor = true;
            this.cbSelChan.CheckedChanged += new System.EventHandler(this.cbSelChan_CheckedChanged);
            // 
            // cbRCh26
            // 
            this.cbRCh26.AutoSize = true;
            this.cbRCh26.Location = new System.Drawing.Point(6, 361);
            this.cbRCh26.Name = "cbRCh26";
            this.cbRCh26.Size = new System.Drawing.Size(80, 17);
            this.cbRCh26.TabIndex = 15;
            this.cbRCh26.Text = "Channel 26";
            this.cbRCh26.UseVisualStyleBackColor = true;
            // 
            // cbRCh20
            // 
            this.cbRCh20.AutoSize = true;
            this.cbRCh20.Location = new System.Drawing.Point(6, 223);
            this.cbRCh20.Name = "cbRCh20";
            this.cbRCh20.Size = new System.Drawing.Size(80, 17);
            this.cbRCh20.TabIndex = 9;
            this.cbRCh20.Text = "Channel 20";
            this.cbRCh20.UseVisualStyleBackColor = true;
            // 
            // cbRCh17
            // 
            this.cbRCh17.AutoSize = true;
            this.cbRCh17.Location = new System.Drawing.Point(6, 154);
            this.cbRCh17.Name = "cbRCh17";
            this.cbRCh17.Size = new System.Drawing.Size(80, 17);
            this.cbRCh17.TabIndex = 6;
            this.cbRCh17.Text = "Channel 17";
            this.cbRCh17.UseVisualStyleBackColor = true;
            // 
            // cbRCh21
            // 
            this.cbRCh21.AutoSize = true;
            this.cbRCh21.Location = new System.Drawing.Point(6, 246);
            this.cbRCh21.Name = "cbRCh21";
            this.cbRCh21.Size = new System.Drawing.Size(80, 17);
            this.cbRCh21.TabIndex = 10;
            this.cbRCh21.Text = "Channel 21";
            this.cbRCh21.UseVisualStyleBackColor = true;
            // 
            // cbRCh15
            // 
            this.cbRCh15.AutoSize = true;
            this.cbRCh15.Location = new System.Drawing.Point(6, 108);
            this.cbRCh15.Name = "cbRCh15";
            this.cbRCh15.Size = new System.Drawing.Size(80, 17);
            this.cbRCh15.TabIndex = 4;
            this.cbRCh15.Text = "Channel 15";
            this.cbRCh15.UseVisualStyleBackColor = true;
            // 
            // cbRCh14
            // 
            this.cbRCh14.AutoSize = true;
            this.cbRCh14.Location = new System.Drawing.Point(6, 85);
            this.cbRCh14.Name = "cbRCh14";
            this.cbRCh14.Size = new System.Drawing.Size(80, 17);
            this.cbRCh14.TabIndex = 3;
            this.cbRCh14.Text = "Channel 14";
            this.cbRCh14.UseVisualStyleBackColor = true;
            // 
            // cbRCh12
            // 
            this.cbRCh12.AutoSize = true;
            this.cbRCh12.Location = new System.Drawing.Point(6, 39);
            this.cbRCh12.Name = "cbRCh12";
            this.cbRCh12.Size = new System.Drawing.Size(80, 17);
            this.cbRCh12.TabIndex = 1;
            this.cbRCh12.Text = "Channel 12";
            this.cbRCh12.UseVisualStyleBackColor = true;
            // 
            // cbRCh19
            // 
            this.cbRCh19.AutoSize = true;
            this.cbRCh19.Location = new System.Drawing.Point(6, 200);
            this.cbRCh19.Name = "cbRCh19";
            this.cbRCh19.Size = new System.Drawing.Size(80, 17);
            this.cbRCh19.TabIndex = 8;
            this.cbRCh19.Text = "Channel 19";
            this.cbRCh19.UseVisualStyleBackColor = true;
            // 
            // cbRCh18
            // 
            this.cbRCh18.AutoSize = true;
            this.cbRCh18.Location = new System.Drawing.Point(6, 177);
            this.cbRCh18.Name = "cbRCh18";
            this.cbRCh18.Size = new System.Drawing.Size(80, 17);
            this.cbRCh18.TabIndex = 7;
            this.cbRCh18.Text = "Channel 18";
            this.cbRCh18.UseVisualStyleBackColor = true;
            // 
            // cbRCh22
            // 
            this.cbRCh22.AutoSize = true;
            this.cbRCh22.Location = new System.Drawing.Point(6, 269);
            this.cbRCh22.Name = "cbRCh22";
            this.cbRCh22.Size = new System.Drawing.Size(80, 17);
            this.cbRCh22.TabIndex = 11;
            this.cbRCh22.Text = "Channel 22";
            this.cbRCh22.UseVisualStyleBackColor = true;
            // 
            // cbRCh23
            // 
            this.cbRCh23.AutoSize = true;
            this.cbRCh23.Location = new System.Drawing.Point(6, 292);
            this.cbRCh23.Name = "cbRCh23";
            this.cbRCh23.Size = new System.Drawing.Size(80, 17);
            this.cbRCh23.TabIndex = 12;
            this.cbRCh23.Text = "Channel 23";
            this.cbRCh23.UseVisualStyleBackColor = true;
            // 
            // cbRCh25
            // 
            this.cbRCh25.AutoSize = true;
            this.cbRCh25.Location = new System.Drawing.Point(6, 338);
            this.cbRCh25.Name = "cbRCh25";
            this.cbRCh25.Size = new System.Drawing.Size(80, 17);
            this.cbRCh25.TabIndex = 14;
            this.cbRCh25.Text = "Channel 25";
            this.cbRCh25.UseVisualStyleBackColor = true;
            // 
            // cbRCh16
            // 
            this.cbRCh16.AutoSize = true;
            this.cbRCh16.Location = new System.Drawing.Point(6, 131);
            this.cbRCh16.Name = "cbRCh16";
            this.cbRCh16.Size = new System.Drawing.Size(80, 17);
            this.cbRCh16.TabIndex = 5;
            this.cbRCh16.Text = "Channel 16";
            this.cbRCh16.UseVisualStyleBackColor = true;
            // 
            // cbRCh24
            // 
            this.cbRCh24.AutoSize = true;
            this.cbRCh24.Location = new System.Drawing.Point(6, 315);
            this.cbRCh24.Name = "cbRCh24";
            this.cbRCh24.Size = new System.Drawing.Size(80, 17);
            this.cbRCh24.TabIndex = 13;
            this.cbRCh24.Text = "Channel 24";
            this.cbRCh24.UseVisualStyleBackColor = true;
            // 
            // cbRCh13
            // 
            this.cbRCh13.AutoSize = true;
            this.cbRCh13.Location = new System.Drawing.Point(6, 62);
            this.cbRCh13.Name = "cbRCh13";
            this.cbRCh13.Size = new System.Drawing.Size(80, 17);
            this.cbRCh13.TabIndex = 2;
            this.cbRCh13.Text = "Channel 13";
            this.cbRCh13.UseVisualStyleBackColor = true;
            // 
            // cbRCh11
            // 
            this.cbRCh11.AutoSize = true;
            this.cbRCh11.Location = new System.Drawing.Point(6, 16);
            this.cbRCh11.Name = "cbRCh11";
            this.cbRCh11.Size = new System.Drawing.Size(80, 17);
            this.cbRCh11.TabIndex = 0;
            this.cbRCh11.Text = "Channel 11";
            this.cbRCh11.UseVisualStyleBackColor = true;
            // 
            // gbPowerAtten
            // 
            this.gbPowerAtten.Controls.Add(this.tbPowerAtten);
            this.gbPowerAtten.Location = new System.Drawing.Point(6, 364);
            this.gbPowerAtten.Name = "gbPowerAtten";
            this.gbPowerAtten.Size = new System.Drawing.Size(125, 61);
            this.gbPowerAtten.TabIndex = 3;
            this.gbPowerAtten.TabStop = false;
            this.gbPowerAtten.Text = "Output Power Attenuation";
            // 
            // tbPowerAtten
            // 
            this.tbPowerAtten.Location = new System.Drawing.Point(6, 32);
            this.tbPowerAtten.MaxLength = 3;
            this.tbPowerAtten.Name = "tbPowerAtten";
            this.tbPowerAtten.Size = new System.Drawing.Size(112, 20);
            this.tbPowerAtten.TabIndex = 0;
            this.tbPowerAtten.TextChanged += new System.EventHandler(this.tbPowerAtten_TextChanged);
            this.tbPowerAtten.Leave += new System.EventHandler(this.tbPowerAtten_Leave);
            this.tbPowerAtten.MouseHover += new System.EventHandler(this.tbPowerAtten_MouseHover);
            // 
            // gbRxOnWhenIdle
            // 
            this.gbRxOnWhenIdle.Controls.Add(this.rbNotSleeping);
            this.gbRxOnWhenIdle.Controls.Add(this.rbSleeping);
            this.gbRxOnWhenIdle.Location = new System.Drawing.Point(6, 94);
            this.gbRxOnWhenIdle.Name = "gbRxOnWhenIdle";
            this.gbRxOnWhenIdle.Size = new System.Drawing.Size(125, 70);
            this.gbRxOnWhenIdle.TabIndex = 1;
            this.gbRxOnWhenIdle.TabStop = false;
            this.gbRxOnWhenIdle.Text = "Rx On When Idle";
            // 
            // rbNotSleeping
            // 
            this.rbNotSleeping.AutoSize = true;
            this.rbNotSleeping.Location = new System.Drawing.Point(6, 42);
            this.rbNotSleeping.Name = "rbNotSleeping";
            this.rbNotSleeping.Size = new System.Drawing.Size(86, 17);
            this.rbNotSleeping.TabIndex = 1;
            this.rbNotSleeping.TabStop = true;
            this.rbNotSleeping.Text = "Not Sleeping";
            this.rbNotSleeping.UseVisualStyleBackColor = true;
            // 
            // rbSleeping
            // 
            this.rbSleeping.AutoSize = true;
            this.rbSleeping.Location = new System.Drawing.Point(6, 19);
            this.rbSleeping.Name = "rbSleeping";
            this.rbSleeping.Size = new System.Drawing.Size(66, 17);
            this.rbSleeping.TabIndex = 0;
            this.rbSleeping.TabStop = true;
            this.rbSleeping.Text = "Sleeping";
            this.rbSleeping.UseVisualStyleBackColor = true;
            // 
            // gbRWAttr
            // 
            this.gbRWAttr.Controls.Add(this.gbSerProtCKS);
            this.gbRWAttr.Controls.Add(this.gbFragInterFramDelay);
            this.gbRWAttr.Controls.Add(this.gbSerialSpeed);
            this.gbRWAttr.Controls.Add(this.gbExtPanId);
            this.gbRWAttr.Controls.Add(this.gbFragWindowSize);
            this.gbRWAttr.Controls.Add(this.gbSleepingTime);
            this.gbRWAttr.Controls.Add(this.gbSecurity);
            this.gbRWAttr.Controls.Add(this.gbRadioChannel);
            this.gbRWAttr.Controls.Add(this.gbUSBDeveice);
            this.gbRWAttr.Controls.Add(this.gbPowerAtten);
            this.gbRWAttr.Controls.Add(this.gbRxOnWhenIdle);
            this.gbRWAttr.Location = new System.Drawing.Point(287, 13);
            this.gbRWAttr.Name = "gbRWAttr";
            this.gbRWAttr.Size = new System.Drawing.Size(412, 449);
            this.gbRWAttr.TabIndex = 3;
            this.gbRWAttr.TabStop = false;
            this.gbRWAttr.Text = "Read/Write Attributes";
            // 
            // gbFragInterFramDelay
            // 
            this.gbFragInterFramDelay.Controls.Add(this.tbInterFrameDelay);
            this.gbFragInterFramDelay.Location = new System.Drawing.Point(268, 72);
            this.gbFragInterFramDelay.Name = "gbFragInterFramDelay";
            this.gbFragInterFramDelay.Size = new System.Drawing.Size(125, 44);
            this.gbFragInterFramDelay.TabIndex = 8;
            this.gbFragInterFramDelay.TabStop = false;
            this.gbFragInterFramDelay.Text = "Frgm Inter Frm Delay";
            // 
            // tbInterFrameDelay
            // 
            this.tbInterFrameDelay.Location = new System.Drawing.Point(11, 19);
            this.tbInterFrameDelay.MaxLength = 3;
            this.tbInterFrameDelay.Name = "tbInterFrameDelay";
            this.tbInterFrameDelay.Size = new System.Drawing.Size(55, 20);
            this.tbInterFrameDelay.TabIndex = 0;
            this.tbInterFrameDelay.TextChanged += new System.EventHandler(this.tbInterFrameDelay_TextChanged);
            this.tbInterFrameDelay.Leave += new System.EventHandler(this.tbInterFrameDelay_Leave);
            this.tbInterFrameDelay.MouseHover += new System.EventHandler(this.tbInterFrameDelay_MouseHover);
            // 
            // gbSerialSpeed
            // 
            this.gbSerialSpeed.Controls.Add(this.rb115200baud);
            this.gbSerialSpeed.Controls.Add(this.rb57600baud);
            this.gbSerialSpeed.Controls.Add(this.rb38400baud);
            this.gbSerialSpeed.Controls.Add(this.rb19200baud);
            this.gbSerialSpeed.Controls.Add(this.rb9600baud);
            this.gbSerialSpeed.Location = new System.Drawing.Point(6, 223);
            this.gbSerialSpeed.Name = "gbSerialSpeed";
            this.gbSerialSpeed.Size = new System.Drawing.Size(125, 136);
            this.gbSerialSpeed.TabIndex = 17;
            this.gbSerialSpeed.TabStop = false;
            this.gbSerialSpeed.Text = "Serial Speed";
            // 
            // rb115200baud
            // 
            this.rb115200baud.AutoSize = true;
            this.rb115200baud.Location = new System.Drawing.Point(6, 108);
            this.rb115200baud.Name = "rb115200baud";
            this.rb115200baud.Size = new System.Drawing.Size(90, 17);
            this.rb115200baud.TabIndex = 7;
            this.rb115200baud.TabStop = true;
            this.rb115200baud.Text = "115200 bits/s";
            this.rb115200baud.UseVisualStyleBackColor = true;
            // 
            // rb57600baud
            // 
            this.rb57600baud.AutoSize = true;
            this.rb57600baud.Location = new System.Drawing.Point(6, 85);
            this.rb57600baud.Name = "rb57600baud";
            this.rb57600baud.Size = new System.Drawing.Size(84, 17);
            this.rb57600baud.TabIndex = 6;
            this.rb57600baud.TabStop = true;
            this.rb57600baud.Text = "57600 bits/s";
            this.rb57600baud.UseVisualStyleBackColor = true;
            // 
            // rb38400baud
            // 
            this.rb38400baud.AutoSize = true;
            this.rb38400baud.Location = new System.Drawing.Point(6, 62);
            this.rb38400baud.Name = "rb38400baud";
            this.rb38400baud.Size = new System.Drawing.Size(84, 17);
            this.rb38400baud.TabIndex = 5;
            this.rb38400baud.TabStop = true;
            this.rb38400baud.Text = "38400 bits/s";
            this.rb38400baud.UseVisualStyleBackColor = true;
            // 
            // rb19200baud
            // 
            this.rb19200baud.AutoSize = true;
            this.rb19200baud.Location = new System.Drawing.Point(6, 39);
            this.rb19200baud.Name = "rb19200baud";
            this.rb19200baud.Size = new System.Drawing.Size(84, 17);
            this.rb19200baud.TabIndex = 4;
            this.rb19200baud.TabStop = true;
            this.rb19200baud.Text = "19200 bits/s";
            this.rb19200baud.UseVisualStyleBackColor = true;
            // 
            // rb9600baud
            // 
            this.rb9600baud.AutoSize = true;
            this.rb9600baud.Location = new System.Drawing.Point(6, 16);
            this.rb9600baud.Name = "rb9600baud";
            this.rb9600baud.Size = new System.Drawing.Size(78, 17);
            this.rb9600baud.TabIndex = 3;
            this.rb9600baud.TabStop = true;
            this.rb9600baud.Text = "9600 bits/s";
            this.rb9600baud.UseVisualStyleBackColor = true;
            // 
            // gbExtPanId
            // 
            this.gbExtPanId.Controls.Add(this.tbExtPanId);
            this.gbExtPanId.Location = new System.Drawing.Point(268, 334);
            this.gbExtPanId.Name = "gbExtPanId";
            this.gbExtPanId.Size = new System.Drawing.Size(133, 49);
            this.gbExtPanId.TabIndex = 6;
            this.gbExtPanId.TabStop = false;
            this.gbExtPanId.Text = "Extended PAN ID (Hex)";
            // 
            // tbExtPanId
            // 
            this.tbExtPanId.Location = new System.Drawing.Point(8, 21);
            this.tbExtPanId.MaxLength = 16;
            this.tbExtPanId.Name = "tbExtPanId";
            this.tbExtPanId.Size = new System.Drawing.Size(113, 20);
            this.tbExtPanId.TabIndex = 0;
            this.tbExtPanId.TextChanged += new System.EventHandler(this.tbExtPanId_TextChanged);
            this.tbExtPanId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbExtPanId_KeyDown);
            // 
            // gbFragWindowSize
            // 
            this.gbFragWindowSize.Controls.Add(this.rbWinSize3);
            this.gbFragWindowSize.Controls.Add(this.rbWinSize2);
            this.gbFragWindowSize.Controls.Add(this.rbWinSize1);
            this.gbFragWindowSize.Location = new System.Drawing.Point(268, 16);
            this.gbFragWindowSize.Name = "gbFragWindowSize";
            this.gbFragWindowSize.Size = new System.Drawing.Size(125, 49);
            this.gbFragWindowSize.TabIndex = 7;
            this.gbFragWindowSize.TabStop = false;
            this.gbFragWindowSize.Text = "Frgm Wd Sz";
            // 
            // rbWinSize3
            // 
            this.rbWinSize3.AutoSize = true;
            this.rbWinSize3.Location = new System.Drawing.Point(83, 22);
            this.rbWinSize3.Name = "rbWinSize3";
            this.rbWinSize3.Size = new System.Drawing.Size(31, 17);
            this.rbWinSize3.TabIndex = 2;
            this.rbWinSize3.TabStop = true;
            this.rbWinSize3.Text = "3";
            this.rbWinSize3.UseVisualStyleBackColor = true;
            // 
            // rbWinSize2
            // 
            this.rbWinSize2.AutoSize = true;
            this.rbWinSize2.Location = new System.Drawing.Point(46, 21);
            this.rbWinSize2.Name = "rbWinSize2";
            this.rbWinSize2.Size = new System.Drawing.Size(31, 17);
            this.rbWinSize2.TabIndex = 1;
            this.rbWinSize2.TabStop = true;
            this.rbWinSize2.Text = "2";
            this.rbWinSize2.UseVisualStyleBackColor = true;
            // 
            // rbWinSize1
            // 
            this.rbWinSize1.AutoSize = true;
            this.rbWinSize1.Location = new System.Drawing.Point(8, 21);
            this.rbWinSize1.Name = "rbWinSize1";
            this.rbWinSize1.Size = new System.Drawing.Size(31, 17);
            this.rbWinSize1.TabIndex = 0;
            this.rbWinSize1.TabStop = true;
            this.rbWinSize1.Text = "1";
            this.rbWinSize1.UseVisualStyleBackColor = true;
            // 
            // gbSleepingTime
            // 
            this.gbSleepingTime.Controls.Add(this.cbStbPin);
            this.gbSleepingTime.Controls.Add(this.tbSleepingTime);
            this.gbSleepingTime.Location = new System.Drawing.Point(6, 16);
            this.gbSleepingTime.Name = "gbSleepingTime";
            this.gbSleepingTime.Size = new System.Drawing.Size(125, 69);
            this.gbSleepingTime.TabIndex = 0;
            this.gbSleepingTime.TabStop = false;
            this.gbSleepingTime.Text = "Sleeping Time";
            // 
            // cbStbPin
            // 
            this.cbStbPin.AutoSize = true;
            this.cbStbPin.Location = new System.Drawing.Point(11, 46);
            this.cbStbPin.Name = "cbStbPin";
            this.cbStbPin.Size = new System.Drawing.Size(103, 17);
            this.cbStbPin.TabIndex = 1;
            this.cbStbPin.Text = "StdBy pin action";
            this.cbStbPin.UseVisualStyleBackColor = true;
            this.cbStbPin.CheckedChanged += new System.EventHandler(this.cbStbPin_CheckedChanged);
            // 
            // tbSleepingTime
            // 
            this.tbSleepingTime.Location = new System.Drawing.Point(11, 20);
            this.tbSleepingTime.MaxLength = 3;
            this.tbSleepingTime.Name = "tbSleepingTime";
            this.tbSleepingTime.Size = new System.Drawing.Size(55, 20);
            this.tbSleepingTime.TabIndex = 0;
            this.tbSleepingTime.TextChanged += new System.EventHandler(this.tbSleepingTime_TextChanged);
            this.tbSleepingTime.Leave += new System.EventHandler(this.tbSleepingTime_Leave);
            this.tbSleepingTime.MouseHover += new System.EventHandler(this.tbSleepingTime_MouseHover);
            // 
            // gbSecurity
            // 
            this.gbSecurity.Controls.Add(this.rbSecurityEn);
            this.gbSecurity.Controls.Add(this.rbSecurityDis);
            this.gbSecurity.Controls.Add(this.gbPreconfLnkKey);
            this.gbSecurity.Controls.Add(this.gbPreconfNwkKey);
            this.gbSecurity.Location = new System.Drawing.Point(268, 124);
            this.gbSecurity.Name = "gbSecurity";
            this.gbSecurity.Size = new System.Drawing.Size(138, 201);
            this.gbSecurity.TabIndex = 4;
            this.gbSecurity.TabStop = false;
            this.gbSecurity.Text = "Use Security";
            // 
            // rbSecurityEn
            // 
            this.rbSecurityEn.AutoSize = true;
            this.rbSecurityEn.Location = new System.Drawing.Point(72, 19);
            this.rbSecurityEn.Name = "rbSecurityEn";
            this.rbSecurityEn.Size = new System.Drawing.Size(58, 17);
            this.rbSecurityEn.TabIndex = 1;
            this.rbSecurityEn.TabStop = true;
            this.rbSecurityEn.Text = "Enable";
            this.rbSecurityEn.UseVisualStyleBackColor = true;
            this.rbSecurityEn.CheckedChanged += new System.EventHandler(this.rbSecurityEn_CheckedChanged);
            // 
            // rbSecurityDis
            // 
            this.rbSecurityDis.AutoSize = true;
            this.rbSecurityDis.Location = new System.Drawing.Point(10, 19);
            this.rbSecurityDis.Name = "rbSecurityDis";
            this.rbSecurityDis.Size = new System.Drawing.Size(60, 17);
            this.rbSecurityDis.TabIndex = 0;
            this.rbSecurityDis.TabStop = true;
            this.rbSecurityDis.Text = "Disable";
            this.rbSecurityDis.UseVisualStyleBackColor = true;
            this.rbSecurityDis.CheckedChanged += new System.EventHandler(this.rbSecurityDis_CheckedChanged);
            // 
            // gbPreconfLnkKey
            // 
            this.gbPreconfLnkKey.Controls.Add(this.rbLnkKeyEn);
            this.gbPreconfLnkKey.Controls.Add(this.rbLnkKeyDis);
            this.gbPreconfLnkKey.Location = new System.Drawing.Point(12, 124);
            this.gbPreconfLnkKey.Name = "gbPreconfLnkKey";
            this.gbPreconfLnkKey.Size = new System.Drawing.Size(113, 68);
            this.gbPreconfLnkKey.TabIndex = 3;
            this.gbPreconfLnkKey.TabStop = false;
            this.gbPreconfLnkKey.Text = "HasPrecTCLinKey";
            this.gbPreconfLnkKey.EnabledChanged += new System.EventHandler(this.gbPreconfLnkKey_EnabledChanged);
            // 
            // rbLnkKeyEn
            // 
            this.rbLnkKeyEn.AutoSize = true;
            this.rbLnkKeyEn.Location = new System.Drawing.Point(6, 42);
            this.rbLnkKeyEn.Name = "rbLnkKeyEn";
            this.rbLnkKeyEn.Size = new System.Drawing.Size(58, 17);
            this.rbLnkKeyEn.TabIndex = 1;
            this.rbLnkKeyEn.TabStop = true;
            this.rbLnkKeyEn.Text = "Enable";
            this.rbLnkKeyEn.UseVisualStyleBackColor = true;
            this.rbLnkKeyEn.CheckedChanged += new System.EventHandler(this.rbLnkKeyEn_CheckedChanged);
            // 
            // rbLnkKeyDis
            // 
            this.rbLnkKeyDis.AutoSize = true;
            this.rbLnkKeyDis.Location = new System.Drawing.Point(6, 19);
            this.rbLnkKeyDis.Name = "rbLnkKeyDis";
            this.rbLnkKeyDis.Size = new System.Drawing.Size(60, 17);
            this.rbLnkKeyDis.TabIndex = 0;
            this.rbLnkKeyDis.TabStop = true;
            this.rbLnkKeyDis.Text = "Disable";
            this.rbLnkKeyDis.UseVisualStyleBackColor = true;
            this.rbLnkKeyDis.CheckedChanged += new System.EventHandler(this.rbLnkKeyDis_CheckedChanged);
            // 
            // gbPreconfNwkKey
            // 
            this.gbPreconfNwkKey.Controls.Add(this.rbNwkKeyEn);
            this.gbPreconfNwkKey.Controls.Add(this.rbNwkKeyDis);
            this.gbPreconfNwkKey.Location = new System.Drawing.Point(12, 46);
            this.gbPreconfNwkKey.Name = "gbPreconfNwkKey";
            this.gbPreconfNwkKey.Size = new System.Drawing.Size(113, 68);
            this.gbPreconfNwkKey.TabIndex = 2;
            this.gbPreconfNwkKey.TabStop = false;
            this.gbPreconfNwkKey.Text = "HasPrecNwkKey";
            this.gbPreconfNwkKey.EnabledChanged += new System.EventHandler(this.gbPreconfNwkKey_EnabledChanged);
            // 
            // rbNwkKeyEn
            // 
            this.rbNwkKeyEn.AutoSize = true;
            this.rbNwkKeyEn.Location = new System.Drawing.Point(6, 42);
            this.rbNwkKeyEn.Name = "rbNwkKeyEn";
            this.rbNwkKeyEn.Size = new System.Drawing.Size(58, 17);
            this.rbNwkKeyEn.TabIndex = 1;
            this.rbNwkKeyEn.TabStop = true;
            this.rbNwkKeyEn.Text = "Enable";
            this.rbNwkKeyEn.UseVisualStyleBackColor = true;
            this.rbNwkKeyEn.CheckedChanged += new System.EventHandler(this.rbNwkKeyEn_CheckedChanged);
            // 
            // rbNwkKeyDis
            // 
            this.rbNwkKeyDis.AutoSize = true;
            this.rbNwkKeyDis.Location = new System.Drawing.Point(6, 19);
            this.rbNwkKeyDis.Name = "rbNwkKeyDis";
            this.rbNwkKeyDis.Size = new System.Drawing.Size(60, 17);
            this.rbNwkKeyDis.TabIndex = 0;
            this.rbNwkKeyDis.TabStop = true;
            this.rbNwkKeyDis.Text = "Disable";
            this.rbNwkKeyDis.UseVisualStyleBackColor = true;
            this.rbNwkKeyDis.CheckedChanged += new System.EventHandler(this.rbNwkKeyDis_CheckedChanged);
            // 
            // gbUSBDeveice
            // 
            this.gbUSBDeveice.Controls.Add(this.rbUSB);
            this.gbUSBDeveice.Controls.Add(this.rbNormal);
            this.gbUSBDeveice.Location = new System.Drawing.Point(6, 172);
            this.gbUSBDeveice.Name = "gbUSBDeveice";
            this.gbUSBDeveice.Size = new System.Drawing.Size(125, 42);
            this.gbUSBDeveice.TabIndex = 2;
            this.gbUSBDeveice.TabStop = false;
            this.gbUSBDeveice.Text = "USB Device";
            // 
            // rbUSB
            // 
            this.rbUSB.AutoSize = true;
            this.rbUSB.Location = new System.Drawing.Point(72, 19);
            this.rbUSB.Name = "rbUSB";
            this.rbUSB.Size = new System.Drawing.Size(47, 17);
            this.rbUSB.TabIndex = 1;
            this.rbUSB.TabStop = true;
            this.rbUSB.Text = "USB";
            this.rbUSB.UseVisualStyleBackColor = true;
            // 
            // rbNormal
            // 
            this.rbNormal.AutoSize = true;
            this.rbNormal.Location = new System.Drawing.Point(6, 19);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.Size = new System.Drawing.Size(58, 17);
            this.rbNormal.TabIndex = 0;
            this.rbNormal.TabStop = true;
            this.rbNormal.Text = "Normal";
            this.rbNormal.UseVisualStyleBackColor = true;
            // 
            // gbAdvancedAttr
            // 
            this.gbAdvancedAttr.BackColor = System.Drawing.Color.White;
            this.gbAdvancedAttr.Controls.Add(this.gbSmpDescr);
            this.gbAdvancedAttr.Controls.Add(this.gbCmpSmpDescr);
            this.gbAdvancedAttr.Controls.Add(this.gbSleepingTimeAdv);
            this.gbAdvancedAttr.Controls.Add(this.gbMulticast);
            this.gbAdvancedAttr.Controls.Add(this.gbRejoin);
            this.gbAdvancedAttr.Controls.Add(this.gbEDBindTimout);
            this.gbAdvancedAttr.Controls.Add(this.gbJoin);
            this.gbAdvancedAttr.Controls.Add(this.gbFrWinSzAdv);
            this.gbAdvancedAttr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbAdvancedAttr.Location = new System.Drawing.Point(8, 472);
            this.gbAdvancedAttr.Name = "gbAdvancedAttr";
            this.gbAdvancedAttr.Size = new System.Drawing.Size(806, 337);
            this.gbAdvancedAttr.TabIndex = 4;
            this.gbAdvancedAttr.TabStop = false;
            this.gbAdvancedAttr.Text = "Advanced Settings";
            // 
            // gbSmpDescr
            // 
            this.gbSmpDescr.BackColor = System.Drawing.Color.SkyBlue;
            this.gbSmpDescr.Controls.Add(this.bSmpDescrClear);
            this.gbSmpDescr.Controls.Add(this.lbEPSmpDescr);
            this.gbSmpDescr.Controls.Add(this.tbEPSmpDescr);
            this.gbSmpDescr.Controls.Add(this.bSmpDescrRead);
            this.gbSmpDescr.Controls.Add(this.dgOutClList);
            this.gbSmpDescr.Controls.Add(this.dgInClList);
            this.gbSmpDescr.Controls.Add(this.bSmpDescrApply);
            this.gbSmpDescr.Controls.Add(this.lbOutClCnt);
            this.gbSmpDescr.Controls.Add(this.lbInClCnt);
            this.gbSmpDescr.Controls.Add(this.lbDevVer);
            this.gbSmpDescr.Controls.Add(this.lbDevID);
            this.gbSmpDescr.Controls.Add(this.lbProfID);
            this.gbSmpDescr.Controls.Add(this.tbOutClCnt);
            this.gbSmpDescr.Controls.Add(this.tbInClCnt);
            this.gbSmpDescr.Controls.Add(this.tbDevVer);
            this.gbSmpDescr.Controls.Add(this.tbDevID);
            this.gbSmpDescr.Controls.Add(this.tbProfID);
            this.gbSmpDescr.Location = new System.Drawing.Point(587, 20);
            this.gbSmpDescr.Name = "gbSmpDescr";
            this.gbSmpDescr.Size = new System.Drawing.Size(213, 310);
            this.gbSmpDescr.TabIndex = 7;
            this.gbSmpDescr.TabStop = false;
            this.gbSmpDescr.Text = "Simple Descriptor (Hex)";
            // 
            // bSmpDescrClear
            // 
            this.bSmpDescrClear.Location = new System.Drawing.Point(135, 58);
            this.bSmpDescrClear.Name = "bSmpDescrClear";
            this.bSmpDescrClear.Size = new System.Drawing.Size(50, 23);
            this.bSmpDescrClear.TabIndex = 9;
            this.bSmpDescrClear.Text = "Clear";
            this.bSmpDescrClear.UseVisualStyleBackColor = true;
            this.bSmpDescrClear.Click += new System.EventHandler(this.bSmpDescrClear_Click);
            this.bSmpDescrClear.MouseHover += new System.EventHandler(this.bSmpDescrClear_MouseHover);
            // 
            // lbEPSmpDescr
            // 
            this.lbEPSmpDescr.AutoSize = true;
            this.lbEPSmpDescr.Location = new System.Drawing.Point(20, 21);
            this.lbEPSmpDescr.Name = "lbEPSmpDescr";
            this.lbEPSmpDescr.Size = new System.Drawing.Size(21, 13);
            this.lbEPSmpDescr.TabIndex = 15;
            this.lbEPSmpDescr.Text = "EP";
            // 
            // tbEPSmpDescr
            // 
            this.tbEPSmpDescr.Location = new System.Drawing.Point(13, 37);
            this.tbEPSmpDescr.MaxLength = 2;
            this.tbEPSmpDescr.Name = "tbEPSmpDescr";
            this.tbEPSmpDescr.Size = new System.Drawing.Size(37, 20);
            this.tbEPSmpDescr.TabIndex = 0;
            this.tbEPSmpDescr.Text = "00";
            this.tbEPSmpDescr.TextChanged += new System.EventHandler(this.tbEPSmpDescr_TextChanged);
            this.tbEPSmpDescr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEPSmpDescr_KeyDown);
            this.tbEPSmpDescr.Leave += new System.EventHandler(this.tbEPSmpDescr_Leave);
            this.tbEPSmpDescr.MouseHover += new System.EventHandler(this.tbEPSmpDescr_MouseHover);
            // 
            // bSmpDescrRead
            // 
            this.bSmpDescrRead.Location = new System.Drawing.Point(135, 84);
            this.bSmpDescrRead.Name = "bSmpDescrRead";
            this.bSmpDescrRead.Size = new System.Drawing.Size(50, 23);
            this.bSmpDescrRead.TabIndex = 10;
            this.bSmpDescrRead.Text = "Read";
            this.bSmpDescrRead.UseVisualStyleBackColor = true;
            this.bSmpDescrRead.Click += new System.EventHandler(this.bSmpDescrRead_Click);
            this.bSmpDescrRead.MouseHover += new System.EventHandler(this.bSmpDescrRead_MouseHover);
            // 
            // dgOutClList
            // 
            this.dgOutClList.AllowUserToAddRows = false;
            this.dgOutClList.AllowUserToDeleteRows = false;
            this.dgOutClList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgOutClList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clOutClList});
            this.dgOutClList.Location = new System.Drawing.Point(113, 156);
            this.dgOutClList.Name = "dgOutClList";
            this.dgOutClList.RowHeadersVisible = false;
            this.dgOutClList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgOutClList.Size = new System.Drawing.Size(93, 148);
            this.dgOutClList.TabIndex = 7;
            this.dgOutClList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgOutClList_CellValueChanged);
            // 
            // clOutClList
            // 
            this.clOutClList.HeaderText = "Out Clust List";
            this.clOutClList.MaxInputLength = 4;
            this.clOutClList.Name = "clOutClList";
            this.clOutClList.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clOutClList.ToolTipText = "Out Cluster List";
            // 
            // dgInClList
            // 
            this.dgInClList.AllowUserToAddRows = false;
            this.dgInClList.AllowUserToDeleteRows = false;
            this.dgInClList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgInClList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clInClList});
            this.dgInClList.Location = new System.Drawing.Point(8, 156);
            this.dgInClList.Name = "dgInClList";
            this.dgInClList.RowHeadersVisible = false;
            this.dgInClList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgInClList.Size = new System.Drawing.Size(93, 148);
            this.dgInClList.TabIndex = 6;
            this.dgInClList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgInClList_CellValueChanged);
            // 
            // clInClList
            // 
            this.clInClList.HeaderText = "In Clust List";
            this.clInClList.MaxInputLength = 4;
            this.clInClList.Name = "clInClList";
            this.clInClList.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clInClList.ToolTipText = "In Cluster List";
            // 
            // bSmpDescrApply
            // 
            this.bSmpDescrApply.Location = new System.Drawing.Point(135, 32);
            this.bSmpDescrApply.Name = "bSmpDescrApply";
            this.bSmpDescrApply.Size = new System.Drawing.Size(50, 23);
            this.bSmpDescrApply.TabIndex = 8;
            this.bSmpDescrApply.Text = "Apply";
            this.bSmpDescrApply.UseVisualStyleBackColor = true;
            this.bSmpDescrApply.Click += new System.EventHandler(this.bSmpDescrApply_Click);
            this.bSmpDescrApply.MouseHover += new System.EventHandler(this.bSmpDescrApply_MouseHover);
            // 
            // lbOutClCnt
            // 
            this.lbOutClCnt.AutoSize = true;
            this.lbOutClCnt.Location = new System.Drawing.Point(123, 117);
            this.lbOutClCnt.Name = "lbOutClCnt";
            this.lbOutClCnt.Size = new System.Drawing.Size(81, 13);
            this.lbOutClCnt.TabIndex = 9;
            this.lbOutClCnt.Text = "Out Clust Count";
            // 
            // lbInClCnt
            // 
            this.lbInClCnt.AutoSize = true;
            this.lbInClCnt.Location = new System.Drawing.Point(18, 117);
            this.lbInClCnt.Name = "lbInClCnt";
            this.lbInClCnt.Size = new System.Drawing.Size(73, 13);
            this.lbInClCnt.TabIndex = 8;
            this.lbInClCnt.Text = "In Clust Count";
            // 
            // lbDevVer
            // 
            this.lbDevVer.AutoSize = true;
            this.lbDevVer.Location = new System.Drawing.Point(54, 63);
            this.lbDevVer.Name = "lbDevVer";
            this.lbDevVer.Size = new System.Drawing.Size(46, 13);
            this.lbDevVer.TabIndex = 7;
            this.lbDevVer.Text = "Dev Ver";
            // 
            // lbDevID
            // 
            this.lbDevID.AutoSize = true;
            this.lbDevID.Location = new System.Drawing.Point(10, 63);
            this.lbDevID.Name = "lbDevID";
            this.lbDevID.Size = new System.Drawing.Size(41, 13);
            this.lbDevID.TabIndex = 6;
            this.lbDevID.Text = "Dev ID";
            // 
            // lbProfID
            // 
            this.lbProfID.AutoSize = true;
            this.lbProfID.Location = new System.Drawing.Point(53, 21);
            this.lbProfID.Name = "lbProfID";
            this.lbProfID.Size = new System.Drawing.Size(40, 13);
            this.lbProfID.TabIndex = 5;
            this.lbProfID.Text = "Prof ID";
            // 
            // tbOutClCnt
            // 
            this.tbOutClCnt.Location = new System.Drawing.Point(142, 133);
            this.tbOutClCnt.MaxLength = 2;
            this.tbOutClCnt.Name = "tbOutClCnt";
            this.tbOutClCnt.Size = new System.Drawing.Size(37, 20);
            this.tbOutClCnt.TabIndex = 5;
            this.tbOutClCnt.Text = "00";
            this.tbOutClCnt.TextChanged += new System.EventHandler(this.tbOutClCnt_TextChanged);
            this.tbOutClCnt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbOutClCnt_KeyDown);
            this.tbOutClCnt.Leave += new System.EventHandler(this.tbOutClCnt_Leave);
            // 
            // tbInClCnt
            // 
            this.tbInClCnt.Location = new System.Drawing.Point(37, 133);
            this.tbInClCnt.MaxLength = 2;
            this.tbInClCnt.Name = "tbInClCnt";
            this.tbInClCnt.Size = new System.Drawing.Size(37, 20);
            this.tbInClCnt.TabIndex = 4;
            this.tbInClCnt.Text = "00";
            this.tbInClCnt.TextChanged += new System.EventHandler(this.tbInClCnt_TextChanged);
            this.tbInClCnt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbInClCnt_KeyDown);
            this.tbInClCnt.Leave += new System.EventHandler(this.tbInClCnt_Leave);
            // 
            // tbDevVer
            // 
            this.tbDevVer.Location = new System.Drawing.Point(56, 79);
            this.tbDevVer.MaxLength = 2;
            this.tbDevVer.Name = "tbDevVer";
            this.tbDevVer.Size = new System.Drawing.Size(37, 20);
            this.tbDevVer.TabIndex = 3;
            this.tbDevVer.Text = "00";
            this.tbDevVer.TextChanged += new System.EventHandler(this.tbDevVer_TextChanged);
            this.tbDevVer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDevVer_KeyDown);
            this.tbDevVer.Leave += new System.EventHandler(this.tbDevVer_Leave);
            this.tbDevVer.MouseHover += new System.EventHandler(this.tbDevVer_MouseHover);
            // 
            // tbDevID
            // 
            this.tbDevID.Location = new System.Drawing.Point(13, 79);
            this.tbDevID.MaxLength = 4;
            this.tbDevID.Name = "tbDevID";
            this.tbDevID.Size = new System.Drawing.Size(37, 20);
            this.tbDevID.TabIndex = 2;
            this.tbDevID.Text = "0000";
            this.tbDevID.TextChanged += new System.EventHandler(this.tbDevID_TextChanged);
            this.tbDevID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDevID_KeyDown);
            this.tbDevID.Leave += new System.EventHandler(this.tbDevID_Leave);
            this.tbDevID.MouseHover += new System.EventHandler(this.tbDevID_MouseHover);
            // 
            // tbProfID
            // 
            this.tbProfID.Location = new System.Drawing.Point(56, 37);
            this.tbProfID.MaxLength = 4;
            this.tbProfID.Name = "tbProfID";
            this.tbProfID.Size = new System.Drawing.Size(37, 20);
            this.tbProfID.TabIndex = 1;
            this.tbProfID.Text = "0000";
            this.tbProfID.TextChanged += new System.EventHandler(this.tbProfID_TextChanged);
            this.tbProfID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbProfID_KeyDown);
            this.tbProfID.Leave += new System.EventHandler(this.tbProfID_Leave);
            this.tbProfID.MouseHover += new System.EventHandler(this.tbProfID_MouseHover);
            // 
            // gbCmpSmpDescr
            // 
            this.gbCmpSmpDescr.BackColor = System.Drawing.Color.White;
            this.gbCmpSmpDescr.Controls.Add(this.cbCmpSmpDescr);
            this.gbCmpSmpDescr.Location = new System.Drawing.Point(475, 237);
            this.gbCmpSmpDescr.Name = "gbCmpSmpDescr";
            this.gbCmpSmpDescr.Size = new System.Drawing.Size(104, 45);
            this.gbCmpSmpDescr.TabIndex = 6;
            this.gbCmpSmpDescr.TabStop = false;
            this.gbCmpSmpDescr.Text = "Comp Smp Descr";
            // 
            // cbCmpSmpDescr
            // 
            this.cbCmpSmpDescr.AutoSize = true;
            this.cbCmpSmpDescr.Location = new System.Drawing.Point(11, 19);
            this.cbCmpSmpDescr.Name = "cbCmpSmpDescr";
            this.cbCmpSmpDescr.Size = new System.Drawing.Size(65, 17);
            this.cbCmpSmpDescr.TabIndex = 0;
            this.cbCmpSmpDescr.Text = "Enabled";
            this.cbCmpSmpDescr.UseVisualStyleBackColor = true;
            // 
            // gbSleepingTimeAdv
            // 
            this.gbSleepingTimeAdv.BackColor = System.Drawing.Color.White;
            this.gbSleepingTimeAdv.Controls.Add(this.tbSleepingTimeAdv);
            this.gbSleepingTimeAdv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbSleepingTimeAdv.Location = new System.Drawing.Point(153, 194);
            this.gbSleepingTimeAdv.Name = "gbSleepingTimeAdv";
            this.gbSleepingTimeAdv.Size = new System.Drawing.Size(127, 59);
            this.gbSleepingTimeAdv.TabIndex = 2;
            this.gbSleepingTimeAdv.TabStop = false;
            this.gbSleepingTimeAdv.Text = "Sleeping Time (Hex)";
            // 
            // tbSleepingTimeAdv
            // 
            this.tbSleepingTimeAdv.Location = new System.Drawing.Point(6, 24);
            this.tbSleepingTimeAdv.MaxLength = 8;
            this.tbSleepingTimeAdv.Name = "tbSleepingTimeAdv";
            this.tbSleepingTimeAdv.Size = new System.Drawing.Size(73, 20);
            this.tbSleepingTimeAdv.TabIndex = 0;
            this.tbSleepingTimeAdv.TextChanged += new System.EventHandler(this.tbSleepingTimeAdv_TextChanged);
            this.tbSleepingTimeAdv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSleepingTimeAdv_KeyDown);
            this.tbSleepingTimeAdv.Leave += new System.EventHandler(this.tbSleepingTimeAdv_Leave);
            this.tbSleepingTimeAdv.MouseHover += new System.EventHandler(this.tbSleepingTimeAdv_MouseHover);
            // 
            // gbMulticast
            // 
            this.gbMulticast.BackColor = System.Drawing.Color.Gray;
            this.gbMulticast.Controls.Add(this.gbNwkMultic);
            this.gbMulticast.Controls.Add(this.gbNonMembRad);
            this.gbMulticast.Enabled = false;
            this.gbMulticast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbMulticast.Location = new System.Drawing.Point(4, 192);
            this.gbMulticast.Name = "gbMulticast";
            this.gbMulticast.Size = new System.Drawing.Size(143, 123);
            this.gbMulticast.TabIndex = 1;
            this.gbMulticast.TabStop = false;
            // 
            // gbNwkMultic
            // 
            this.gbNwkMultic.Controls.Add(this.cbNwkMultic);
            this.gbNwkMultic.Location = new System.Drawing.Point(7, 17);
            this.gbNwkMultic.Name = "gbNwkMultic";
            this.gbNwkMultic.Size = new System.Drawing.Size(123, 44);
            this.gbNwkMultic.TabIndex = 0;
            this.gbNwkMultic.TabStop = false;
            this.gbNwkMultic.Text = "Nwk Multicast";
            this.gbNwkMultic.Visible = false;
            // 
            // cbNwkMultic
            // 
            this.cbNwkMultic.AutoSize = true;
            this.cbNwkMultic.Location = new System.Drawing.Point(14, 17);
            this.cbNwkMultic.Name = "cbNwkMultic";
            this.cbNwkMultic.Size = new System.Drawing.Size(65, 17);
            this.cbNwkMultic.TabIndex = 0;
            this.cbNwkMultic.Text = "Enabled";
            this.cbNwkMultic.UseVisualStyleBackColor = true;
            // 
            // gbNonMembRad
            // 
            this.gbNonMembRad.Controls.Add(this.tbNonMembRad);
            this.gbNonMembRad.Location = new System.Drawing.Point(3, 67);
            this.gbNonMembRad.Name = "gbNonMembRad";
            this.gbNonMembRad.Size = new System.Drawing.Size(127, 44);
            this.gbNonMembRad.TabIndex = 1;
            this.gbNonMembRad.TabStop = false;
            this.gbNonMembRad.Text = "Non Memb Rad (Hex)";
            this.gbNonMembRad.Visible = false;
            // 
            // tbNonMembRad
            // 
            this.tbNonMembRad.Location = new System.Drawing.Point(11, 17);
            this.tbNonMembRad.MaxLength = 2;
            this.tbNonMembRad.Name = "tbNonMembRad";
            this.tbNonMembRad.Size = new System.Drawing.Size(72, 20);
            this.tbNonMembRad.TabIndex = 0;
            this.tbNonMembRad.TextChanged += new System.EventHandler(this.tbNonMembRad_TextChanged);
            this.tbNonMembRad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbNonMembRad_KeyDown);
            this.tbNonMembRad.Leave += new System.EventHandler(this.tbNonMembRad_Leave);
            this.tbNonMembRad.MouseHover += new System.EventHandler(this.tbNonMembRad_MouseHover);
            // 
            // gbRejoin
            // 
            this.gbRejoin.BackColor = System.Drawing.Color.White;
            this.gbRejoin.Controls.Add(this.gbRejoinType);
            this.gbRejoin.Controls.Add(this.gbRejInt);
            this.gbRejoin.Controls.Add(this.gbMxRejInt);
            this.gbRejoin.Controls.Add(this.gbMxRehRetPh1);
            this.gbRejoin.Controls.Add(this.gbRejRet);
            this.gbRejoin.Controls.Add(this.gbSecRejRet);
            this.gbRejoin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbRejoin.Location = new System.Drawing.Point(289, 20);
            this.gbRejoin.Name = "gbRejoin";
            this.gbRejoin.Size = new System.Drawing.Size(290, 208);
            this.gbRejoin.TabIndex = 4;
            this.gbRejoin.TabStop = false;
            this.gbRejoin.Text = "Rejoin Parameters";
            // 
            // gbRejoinType
            // 
            this.gbRejoinType.Controls.Add(this.checkedListBoxRejType);
            this.gbRejoinType.Location = new System.Drawing.Point(7, 19);
            this.gbRejoinType.Name = "gbRejoinType";
            this.gbRejoinType.Size = new System.Drawing.Size(125, 81);
            this.gbRejoinType.TabIndex = 0;
            this.gbRejoinType.TabStop = false;
            this.gbRejoinType.Text = "Rejoin Type";
            // 
            // checkedListBoxRejType
            // 
            this.checkedListBoxRejType.FormattingEnabled = true;
            this.checkedListBoxRejType.Items.AddRange(new object[] {
            "Periodic Rejoin",
            "Unsecure Rejoin",
            "Secure Rejoin"});
            this.checkedListBoxRejType.Location = new System.Drawing.Point(7, 21);
            this.checkedListBoxRejType.Name = "checkedListBoxRejType";
            this.checkedListBoxRejType.Size = new System.Drawing.Size(111, 49);
            this.checkedListBoxRejType.TabIndex = 0;
            this.checkedListBoxRejType.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxRejType_ItemCheck);
            // 
            // gbRejInt
            // 
            this.gbRejInt.Controls.Add(this.tbRejInt);
            this.gbRejInt.Location = new System.Drawing.Point(7, 104);
            this.gbRejInt.Name = "gbRejInt";
            this.gbRejInt.Size = new System.Drawing.Size(127, 43);
            this.gbRejInt.TabIndex = 1;
            this.gbRejInt.TabStop = false;
            this.gbRejInt.Text = "Rejoin Interval (Hex)";
            // 
            // tbRejInt
            // 
            this.tbRejInt.Location = new System.Drawing.Point(11, 17);
            this.tbRejInt.MaxLength = 8;
            this.tbRejInt.Name = "tbRejInt";
            this.tbRejInt.Size = new System.Drawing.Size(73, 20);
            this.tbRejInt.TabIndex = 0;
            this.tbRejInt.TextChanged += new System.EventHandler(this.tbRejInt_TextChanged);
            this.tbRejInt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbRejInt_KeyDown);
            this.tbRejInt.Leave += new System.EventHandler(this.tbRejInt_Leave);
            this.tbRejInt.MouseHover += new System.EventHandler(this.tbRejInt_MouseHover);
            // 
            // gbMxRejInt
            // 
            this.gbMxRejInt.Controls.Add(this.tbMxRejInt);
            this.gbMxRejInt.Location = new System.Drawing.Point(7, 153);
            this.gbMxRejInt.Name = "gbMxRejInt";
            this.gbMxRejInt.Size = new System.Drawing.Size(127, 43);
            this.gbMxRejInt.TabIndex = 2;
            this.gbMxRejInt.TabStop = false;
            this.gbMxRejInt.Text = "Max Rejoin Int (Hex)";
            // 
            // tbMxRejInt
            // 
            this.tbMxRejInt.Location = new System.Drawing.Point(10, 17);
            this.tbMxRejInt.MaxLength = 8;
            this.tbMxRejInt.Name = "tbMxRejInt";
            this.tbMxRejInt.Size = new System.Drawing.Size(73, 20);
            this.tbMxRejInt.TabIndex = 0;
            this.tbMxRejInt.TextChanged += new System.EventHandler(this.tbMxRejInt_TextChanged);
            this.tbMxRejInt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMxRejInt_KeyDown);
            this.tbMxRejInt.Leave += new System.EventHandler(this.tbMxRejInt_Leave);
            this.tbMxRejInt.MouseHover += new System.EventHandler(this.tbMxRejInt_MouseHover);
            // 
            // gbMxRehRetPh1
            // 
            this.gbMxRehRetPh1.Controls.Add(this.tbMxRejRetPh1);
            this.gbMxRehRetPh1.Location = new System.Drawing.Point(143, 36);
            this.gbMxRehRetPh1.Name = "gbMxRehRetPh1";
            this.gbMxRehRetPh1.Size = new System.Drawing.Size(136, 43);
            this.gbMxRehRetPh1.TabIndex = 3;
            this.gbMxRehRetPh1.TabStop = false;
            this.gbMxRehRetPh1.Text = "Max Rej Retr Ph 1 (Hex)";
            // 
            // tbMxRejRetPh1
            // 
            this.tbMxRejRetPh1.Location = new System.Drawing.Point(9, 17);
            this.tbMxRejRetPh1.MaxLength = 2;
            this.tbMxRejRetPh1.Name = "tbMxRejRetPh1";
            this.tbMxRejRetPh1.Size = new System.Drawing.Size(73, 20);
            this.tbMxRejRetPh1.TabIndex = 0;
            this.tbMxRejRetPh1.TextChanged += new System.EventHandler(this.tbMxRehRetPh1_TextChanged);
            this.tbMxRejRetPh1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMxRehRetPh1_KeyDown);
            this.tbMxRejRetPh1.Leave += new System.EventHandler(this.tbMxRehRetPh1_Leave);
            this.tbMxRejRetPh1.MouseHover += new System.EventHandler(this.tbMxRehRetPh1_MouseHover);
            // 
            // gbRejRet
            // 
            this.gbRejRet.Controls.Add(this.tbRejRet);
            this.gbRejRet.Location = new System.Drawing.Point(143, 153);
            this.gbRejRet.Name = "gbRejRet";
            this.gbRejRet.Size = new System.Drawing.Size(136, 43);
            this.gbRejRet.TabIndex = 5;
            this.gbRejRet.TabStop = false;
            this.gbRejRet.Text = "Rejoin Retries (Hex)";
            // 
            // tbRejRet
            // 
            this.tbRejRet.Location = new System.Drawing.Point(10, 17);
            this.tbRejRet.MaxLength = 2;
            this.tbRejRet.Name = "tbRejRet";
            this.tbRejRet.Size = new System.Drawing.Size(73, 20);
            this.tbRejRet.TabIndex = 0;
            this.tbRejRet.TextChanged += new System.EventHandler(this.tbRejRet_TextChanged);
            this.tbRejRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbRejRet_KeyDown);
            this.tbRejRet.Leave += new System.EventHandler(this.tbRejRet_Leave);
            this.tbRejRet.MouseHover += new System.EventHandler(this.tbRejRet_MouseHover);
            // 
            // gbSecRejRet
            // 
            this.gbSecRejRet.Controls.Add(this.tbSecRejRet);
            this.gbSecRejRet.Location = new System.Drawing.Point(143, 104);
            this.gbSecRejRet.Name = "gbSecRejRet";
            this.gbSecRejRet.Size = new System.Drawing.Size(136, 43);
            this.gbSecRejRet.TabIndex = 4;
            this.gbSecRejRet.TabStop = false;
            this.gbSecRejRet.Text = "Sec Rejoin Retr (Hex)";
            // 
            // tbSecRejRet
            // 
            this.tbSecRejRet.Location = new System.Drawing.Point(10, 17);
            this.tbSecRejRet.MaxLength = 2;
            this.tbSecRejRet.Name = "tbSecRejRet";
            this.tbSecRejRet.Size = new System.Drawing.Size(73, 20);
            this.tbSecRejRet.TabIndex = 0;
            this.tbSecRejRet.TextChanged += new System.EventHandler(this.tbSecRejRet_TextChanged);
            this.tbSecRejRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSecRejRet_KeyDown);
            this.tbSecRejRet.Leave += new System.EventHandler(this.tbSecRejRet_Leave);
            this.tbSecRejRet.MouseHover += new System.EventHandler(this.tbSecRejRet_MouseHover);
            // 
            // gbEDBindTimout
            // 
            this.gbEDBindTimout.BackColor = System.Drawing.Color.White;
            this.gbEDBindTimout.Controls.Add(this.tbEDBindTimout);
            this.gbEDBindTimout.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbEDBindTimout.Location = new System.Drawing.Point(153, 270);
            this.gbEDBindTimout.Name = "gbEDBindTimout";
            this.gbEDBindTimout.Size = new System.Drawing.Size(127, 43);
            this.gbEDBindTimout.TabIndex = 3;
            this.gbEDBindTimout.TabStop = false;
            this.gbEDBindTimout.Text = "ED Bind Tmout (Hex)";
            // 
            // tbEDBindTimout
            // 
            this.tbEDBindTimout.Location = new System.Drawing.Point(8, 17);
            this.tbEDBindTimout.MaxLength = 2;
            this.tbEDBindTimout.Name = "tbEDBindTimout";
            this.tbEDBindTimout.Size = new System.Drawing.Size(73, 20);
            this.tbEDBindTimout.TabIndex = 0;
            this.tbEDBindTimout.TextChanged += new System.EventHandler(this.tbEDBindTimout_TextChanged);
            this.tbEDBindTimout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEDBindTimout_KeyDown);
            this.tbEDBindTimout.Leave += new System.EventHandler(this.tbEDBindTimout_Leave);
            this.tbEDBindTimout.MouseHover += new System.EventHandler(this.tbEDBindTimout_MouseHover);
            // 
            // gbJoin
            // 
            this.gbJoin.BackColor = System.Drawing.Color.White;
            this.gbJoin.Controls.Add(this.gbJoinType);
            this.gbJoin.Controls.Add(this.gbPh1);
            this.gbJoin.Controls.Add(this.gbPh2);
            this.gbJoin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbJoin.Location = new System.Drawing.Point(6, 20);
            this.gbJoin.Name = "gbJoin";
            this.gbJoin.Size = new System.Drawing.Size(274, 159);
            this.gbJoin.TabIndex = 0;
            this.gbJoin.TabStop = false;
            this.gbJoin.Text = "Join Parameters";
            // 
            // gbJoinType
            // 
            this.gbJoinType.BackColor = System.Drawing.Color.White;
            this.gbJoinType.Controls.Add(this.rbJoinP);
            this.gbJoinType.Controls.Add(this.rbJoinOS);
            this.gbJoinType.Location = new System.Drawing.Point(8, 19);
            this.gbJoinType.Name = "gbJoinType";
            this.gbJoinType.Size = new System.Drawing.Size(90, 83);
            this.gbJoinType.TabIndex = 0;
            this.gbJoinType.TabStop = false;
            this.gbJoinType.Text = "Join Type";
            // 
            // rbJoinP
            // 
            this.rbJoinP.AutoSize = true;
            this.rbJoinP.Location = new System.Drawing.Point(6, 52);
            this.rbJoinP.Name = "rbJoinP";
            this.rbJoinP.Size = new System.Drawing.Size(63, 17);
            this.rbJoinP.TabIndex = 1;
            this.rbJoinP.TabStop = true;
            this.rbJoinP.Text = "Periodic";
            this.rbJoinP.UseVisualStyleBackColor = true;
            // 
            // rbJoinOS
            // 
            this.rbJoinOS.AutoSize = true;
            this.rbJoinOS.Location = new System.Drawing.Point(6, 24);
            this.rbJoinOS.Name = "rbJoinOS";
            this.rbJoinOS.Size = new System.Drawing.Size(70, 17);
            this.rbJoinOS.TabIndex = 0;
            this.rbJoinOS.TabStop = true;
            this.rbJoinOS.Text = "One Shot";
            this.rbJoinOS.UseVisualStyleBackColor = true;
            // 
            // gbPh1
            // 
            this.gbPh1.BackColor = System.Drawing.Color.White;
            this.gbPh1.Controls.Add(this.lbJitterPh1);
            this.gbPh1.Controls.Add(this.tbJitterPh1);
            this.gbPh1.Controls.Add(this.lbJRPh1);
            this.gbPh1.Controls.Add(this.lbJPPh1);
            this.gbPh1.Controls.Add(this.tbJRPh1);
            this.gbPh1.Controls.Add(this.tbJPPh1);
            this.gbPh1.Location = new System.Drawing.Point(108, 13);
            this.gbPh1.Name = "gbPh1";
            this.gbPh1.Size = new System.Drawing.Size(156, 89);
            this.gbPh1.TabIndex = 1;
            this.gbPh1.TabStop = false;
            this.gbPh1.Text = "Phase 1 (Hex)";
            // 
            // lbJitterPh1
            // 
            this.lbJitterPh1.AutoSize = true;
            this.lbJitterPh1.Location = new System.Drawing.Point(6, 68);
            this.lbJitterPh1.Name = "lbJitterPh1";
            this.lbJitterPh1.Size = new System.Drawing.Size(29, 13);
            this.lbJitterPh1.TabIndex = 5;
            this.lbJitterPh1.Text = "Jitter";
            // 
            // tbJitterPh1
            // 
            this.tbJitterPh1.Location = new System.Drawing.Point(71, 65);
            this.tbJitterPh1.MaxLength = 2;
            this.tbJitterPh1.Name = "tbJitterPh1";
            this.tbJitterPh1.Size = new System.Drawing.Size(73, 20);
            this.tbJitterPh1.TabIndex = 4;
            this.tbJitterPh1.TextChanged += new System.EventHandler(this.tbJitterPh1_TextChanged);
            this.tbJitterPh1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbJitterPh1_KeyDown);
            this.tbJitterPh1.Leave += new System.EventHandler(this.tbJitterPh1_Leave);
            this.tbJitterPh1.MouseHover += new System.EventHandler(this.tbJitterPh1_MouseHover);
            // 
            // lbJRPh1
            // 
            this.lbJRPh1.AutoSize = true;
            this.lbJRPh1.Location = new System.Drawing.Point(6, 42);
            this.lbJRPh1.Name = "lbJRPh1";
            this.lbJRPh1.Size = new System.Drawing.Size(62, 13);
            this.lbJRPh1.TabIndex = 3;
            this.lbJRPh1.Text = "Join Retries";
            // 
            // lbJPPh1
            // 
            this.lbJPPh1.AutoSize = true;
            this.lbJPPh1.Location = new System.Drawing.Point(6, 19);
            this.lbJPPh1.Name = "lbJPPh1";
            this.lbJPPh1.Size = new System.Drawing.Size(59, 13);
            this.lbJPPh1.TabIndex = 2;
            this.lbJPPh1.Text = "Join Period";
            // 
            // tbJRPh1
            // 
            this.tbJRPh1.Location = new System.Drawing.Point(71, 39);
            this.tbJRPh1.MaxLength = 2;
            this.tbJRPh1.Name = "tbJRPh1";
            this.tbJRPh1.Size = new System.Drawing.Size(73, 20);
            this.tbJRPh1.TabIndex = 1;
            this.tbJRPh1.TextChanged += new System.EventHandler(this.tbJRPh1_TextChanged);
            this.tbJRPh1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbJRPh1_KeyDown);
            this.tbJRPh1.Leave += new System.EventHandler(this.tbJRPh1_Leave);
            this.tbJRPh1.MouseHover += new System.EventHandler(this.tbJRPh1_MouseHover);
            // 
            // tbJPPh1
            // 
            this.tbJPPh1.Location = new System.Drawing.Point(71, 16);
            this.tbJPPh1.MaxLength = 8;
            this.tbJPPh1.Name = "tbJPPh1";
            this.tbJPPh1.Size = new System.Drawing.Size(73, 20);
            this.tbJPPh1.TabIndex = 0;
            this.tbJPPh1.TextChanged += new System.EventHandler(this.tbJPPh1_TextChanged);
            this.tbJPPh1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbJPPh1_KeyDown);
            this.tbJPPh1.Leave += new System.EventHandler(this.tbJPPh1_Leave);
            this.tbJPPh1.MouseHover += new System.EventHandler(this.tbJPPh1_MouseHover);
            // 
            // gbPh2
            // 
            this.gbPh2.BackColor = System.Drawing.Color.White;
            this.gbPh2.Controls.Add(this.lbJitterPh2);
            this.gbPh2.Controls.Add(this.tbJitterPh2);
            this.gbPh2.Controls.Add(this.lbJPPh2);
            this.gbPh2.Controls.Add(this.tbJPPh2);
            this.gbPh2.Location = new System.Drawing.Point(8, 108);
            this.gbPh2.Name = "gbPh2";
            this.gbPh2.Size = new System.Drawing.Size(259, 40);
            this.gbPh2.TabIndex = 2;
            this.gbPh2.TabStop = false;
            this.gbPh2.Text = "Phase 2 (Hex)";
            // 
            // lbJitterPh2
            // 
            this.lbJitterPh2.AutoSize = true;
            this.lbJitterPh2.Location = new System.Drawing.Point(148, 19);
            this.lbJitterPh2.Name = "lbJitterPh2";
            this.lbJitterPh2.Size = new System.Drawing.Size(29, 13);
            this.lbJitterPh2.TabIndex = 5;
            this.lbJitterPh2.Text = "Jitter";
            // 
            // tbJitterPh2
            // 
            this.tbJitterPh2.Location = new System.Drawing.Point(179, 15);
            this.tbJitterPh2.MaxLength = 2;
            this.tbJitterPh2.Name = "tbJitterPh2";
            this.tbJitterPh2.Size = new System.Drawing.Size(73, 20);
            this.tbJitterPh2.TabIndex = 4;
            this.tbJitterPh2.TextChanged += new System.EventHandler(this.tbJitterPh2_TextChanged);
            this.tbJitterPh2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbJitterPh2_KeyDown);
            this.tbJitterPh2.Leave += new System.EventHandler(this.tbJitterPh2_Leave);
            this.tbJitterPh2.MouseHover += new System.EventHandler(this.tbJitterPh2_MouseHover);
            // 
            // lbJPPh2
            // 
            this.lbJPPh2.AutoSize = true;
            this.lbJPPh2.Location = new System.Drawing.Point(6, 19);
            this.lbJPPh2.Name = "lbJPPh2";
            this.lbJPPh2.Size = new System.Drawing.Size(59, 13);
            this.lbJPPh2.TabIndex = 2;
            this.lbJPPh2.Text = "Join Period";
            // 
            // tbJPPh2
            // 
            this.tbJPPh2.Location = new System.Drawing.Point(67, 15);
            this.tbJPPh2.MaxLength = 8;
            this.tbJPPh2.Name = "tbJPPh2";
            this.tbJPPh2.Size = new System.Drawing.Size(73, 20);
            this.tbJPPh2.TabIndex = 0;
            this.tbJPPh2.TextChanged += new System.EventHandler(this.tbJPPh2_TextChanged);
            this.tbJPPh2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbJPPh2_KeyDown);
            this.tbJPPh2.Leave += new System.EventHandler(this.tbJPPh2_Leave);
            this.tbJPPh2.MouseHover += new System.EventHandler(this.tbJPPh2_MouseHover);
            // 
            // gbFrWinSzAdv
            // 
            this.gbFrWinSzAdv.BackColor = System.Drawing.Color.SkyBlue;
            this.gbFrWinSzAdv.Controls.Add(this.gbWinSzAdv);
            this.gbFrWinSzAdv.Controls.Add(this.bApplyFrgWnAdv);
            this.gbFrWinSzAdv.Controls.Add(this.bReadFrgWnAdv);
            this.gbFrWinSzAdv.Controls.Add(this.lbEPFrWinSzAdv);
            this.gbFrWinSzAdv.Controls.Add(this.tbFrWinEPAdv);
            this.gbFrWinSzAdv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbFrWinSzAdv.Location = new System.Drawing.Point(289, 236);
            this.gbFrWinSzAdv.Name = "gbFrWinSzAdv";
            this.gbFrWinSzAdv.Size = new System.Drawing.Size(178, 94);
            this.gbFrWinSzAdv.TabIndex = 5;
            this.gbFrWinSzAdv.TabStop = false;
            this.gbFrWinSzAdv.Text = "Fragmentation Wind";
            // 
            // gbWinSzAdv
            // 
            this.gbWinSzAdv.Controls.Add(this.rbFrWinSzAdv1);
            this.gbWinSzAdv.Controls.Add(this.rbFrWinSzAdv2);
            this.gbWinSzAdv.Controls.Add(this.rbFrWinSzAdvOff);
            this.gbWinSzAdv.Controls.Add(this.rbFrWinSzAdv3);
            this.gbWinSzAdv.Location = new System.Drawing.Point(13, 37);
            this.gbWinSzAdv.Name = "gbWinSzAdv";
            this.gbWinSzAdv.Size = new System.Drawing.Size(80, 51);
            this.gbWinSzAdv.TabIndex = 1;
            this.gbWinSzAdv.TabStop = false;
            this.gbWinSzAdv.Text = "Wind Sz";
            // 
            // rbFrWinSzAdv1
            // 
            this.rbFrWinSzAdv1.AutoSize = true;
            this.rbFrWinSzAdv1.Location = new System.Drawing.Point(6, 14);
            this.rbFrWinSzAdv1.Name = "rbFrWinSzAdv1";
            this.rbFrWinSzAdv1.Size = new System.Drawing.Size(31, 17);
            this.rbFrWinSzAdv1.TabIndex = 0;
            this.rbFrWinSzAdv1.TabStop = true;
            this.rbFrWinSzAdv1.Text = "1";
            this.rbFrWinSzAdv1.UseVisualStyleBackColor = true;
            // 
            // rbFrWinSzAdv2
            // 
            this.rbFrWinSzAdv2.AutoSize = true;
            this.rbFrWinSzAdv2.Location = new System.Drawing.Point(40, 15);
            this.rbFrWinSzAdv2.Name = "rbFrWinSzAdv2";
            this.rbFrWinSzAdv2.Size = new System.Drawing.Size(31, 17);
            this.rbFrWinSzAdv2.TabIndex = 1;
            this.rbFrWinSzAdv2.TabStop = true;
            this.rbFrWinSzAdv2.Text = "2";
            this.rbFrWinSzAdv2.UseVisualStyleBackColor = true;
            // 
            // rbFrWinSzAdvOff
            // 
            this.rbFrWinSzAdvOff.AutoSize = true;
            this.rbFrWinSzAdvOff.Location = new System.Drawing.Point(40, 30);
            this.rbFrWinSzAdvOff.Name = "rbFrWinSzAdvOff";
            this.rbFrWinSzAdvOff.Size = new System.Drawing.Size(37, 17);
            this.rbFrWinSzAdvOff.TabIndex = 5;
            this.rbFrWinSzAdvOff.TabStop = true;
            this.rbFrWinSzAdvOff.Text = "FF";
            this.rbFrWinSzAdvOff.UseVisualStyleBackColor = true;
            // 
            // rbFrWinSzAdv3
            // 
            this.rbFrWinSzAdv3.AutoSize = true;
            this.rbFrWinSzAdv3.Checked = true;
            this.rbFrWinSzAdv3.Location = new System.Drawing.Point(5, 30);
            this.rbFrWinSzAdv3.Name = "rbFrWinSzAdv3";
            this.rbFrWinSzAdv3.Size = new System.Drawing.Size(31, 17);
            this.rbFrWinSzAdv3.TabIndex = 2;
            this.rbFrWinSzAdv3.TabStop = true;
            this.rbFrWinSzAdv3.Text = "3";
            this.rbFrWinSzAdv3.UseVisualStyleBackColor = true;
            // 
            // bApplyFrgWnAdv
            // 
            this.bApplyFrgWnAdv.Location = new System.Drawing.Point(113, 25);
            this.bApplyFrgWnAdv.Name = "bApplyFrgWnAdv";
            this.bApplyFrgWnAdv.Size = new System.Drawing.Size(57, 23);
            this.bApplyFrgWnAdv.TabIndex = 2;
            this.bApplyFrgWnAdv.Text = "Apply";
            this.bApplyFrgWnAdv.UseVisualStyleBackColor = true;
            this.bApplyFrgWnAdv.Click += new System.EventHandler(this.bApplyFrgWnAdv_Click);
            // 
            // bReadFrgWnAdv
            // 
            this.bReadFrgWnAdv.Location = new System.Drawing.Point(113, 56);
            this.bReadFrgWnAdv.Name = "bReadFrgWnAdv";
            this.bReadFrgWnAdv.Size = new System.Drawing.Size(57, 23);
            this.bReadFrgWnAdv.TabIndex = 3;
            this.bReadFrgWnAdv.Text = "Read";
            this.bReadFrgWnAdv.UseVisualStyleBackColor = true;
            this.bReadFrgWnAdv.Click += new System.EventHandler(this.bReadFrgWnAdv_Click);
            // 
            // lbEPFrWinSzAdv
            // 
            this.lbEPFrWinSzAdv.AutoSize = true;
            this.lbEPFrWinSzAdv.Location = new System.Drawing.Point(11, 20);
            this.lbEPFrWinSzAdv.Name = "lbEPFrWinSzAdv";
            this.lbEPFrWinSzAdv.Size = new System.Drawing.Size(49, 13);
            this.lbEPFrWinSzAdv.TabIndex = 4;
            this.lbEPFrWinSzAdv.Text = "EP (Hex)";
            // 
            // tbFrWinEPAdv
            // 
            this.tbFrWinEPAdv.Location = new System.Drawing.Point(68, 17);
            this.tbFrWinEPAdv.MaxLength = 2;
            this.tbFrWinEPAdv.Name = "tbFrWinEPAdv";
            this.tbFrWinEPAdv.Size = new System.Drawing.Size(35, 20);
            this.tbFrWinEPAdv.TabIndex = 0;
            this.tbFrWinEPAdv.Text = "01";
            this.tbFrWinEPAdv.TextChanged += new System.EventHandler(this.tbEPFrWinSzAdv_TextChanged);
            this.tbFrWinEPAdv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEPFrWinSzAdv_KeyDown);
            this.tbFrWinEPAdv.Leave += new System.EventHandler(this.tbEPFrWinSzAdv_Leave);
            this.tbFrWinEPAdv.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tbEPFrWinSzAdv_MouseMove);
            // 
            // gbSerProtCKS
            // 
            this.gbSerProtCKS.Controls.Add(this.cbSerProtCKS);
            this.gbSerProtCKS.Enabled = false;
            this.gbSerProtCKS.Location = new System.Drawing.Point(268, 393);
            this.gbSerProtCKS.Name = "gbSerProtCKS";
            this.gbSerProtCKS.Size = new System.Drawing.Size(133, 49);
            this.gbSerProtCKS.TabIndex = 18;
            this.gbSerProtCKS.TabStop = false;
            this.gbSerProtCKS.Text = "Serial Protocol CKS";
            // 
            // cbSerProtCKS
            // 
            this.cbSerProtCKS.AutoSize = true;
            this.cbSerProtCKS.Location = new System.Drawing.Point(14, 19);
            this.cbSerProtCKS.Name = "cbSerProtCKS";
            this.cbSerProtCKS.Size = new System.Drawing.Size(65, 17);
            this.cbSerProtCKS.TabIndex = 0;
            this.cbSerProtCKS.Text = "Enabled";
            this.cbSerProtCKS.UseVisualStyleBackColor = true;
            // 
            // ConfigWizardZigBee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(821, 821);
            this.Controls.Add(this.gbAdvancedAttr);
            this.Controls.Add(this.gbRWAttr);
            this.Controls.Add(this.gbROnlyAttr);
            this.Controls.Add(this.gbWOnlyAttr);
            this.Controls.Add(this.gbButtons);
            this.Controls.Add(this.gbModuleInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ConfigWizardZigBee";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZigBee Configurations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigWizard_FormClosing);
            this.Load += new System.EventHandler(this.ConfigWizardZigBee_Load);
            this.gbModuleInfo.ResumeLayout(false);
            this.gbModuleInfo.PerformLayout();
            this.gbButtons.ResumeLayout(false);
            this.gbWOnlyAttr.ResumeLayout(false);
            this.gbLnkKeyIEEE.ResumeLayout(false);
            this.gbLnkKeyIEEE.PerformLayout();
            this.gbNwkKey.ResumeLayout(false);
            this.gbNwkKey.PerformLayout();
            this.gbTrustCenter.ResumeLayout(false);
            this.gbTrustCenter.PerformLayout();
            this.gbROnlyAttr.ResumeLayout(false);
            this.gbIsAssociated.ResumeLayout(false);
            this.gbIsAssociated.PerformLayout();
            this.gbTypeOfDevice.ResumeLayout(false);
            this.gbTypeOfDevice.PerformLayout();
            this.gbPanId.ResumeLayout(false);
            this.gbPanId.PerformLayout();
            this.gbNwkAddr.ResumeLayout(false);
            this.gbNwkAddr.PerformLayout();
            this.gbCurrentCh.ResumeLayout(false);
            this.gbCurrentCh.PerformLayout();
            this.gbRadioChannel.ResumeLayout(false);
            this.gbRadioChannel.PerformLayout();
            this.gbPowerAtten.ResumeLayout(false);
            this.gbPowerAtten.PerformLayout();
            this.gbRxOnWhenIdle.ResumeLayout(false);
            this.gbRxOnWhenIdle.PerformLayout();
            this.gbRWAttr.ResumeLayout(false);
            this.gbFragInterFramDelay.ResumeLayout(false);
            this.gbFragInterFramDelay.PerformLayout();
            this.gbSerialSpeed.ResumeLayout(false);
            this.gbSerialSpeed.PerformLayout();
            this.gbExtPanId.ResumeLayout(false);
            this.gbExtPanId.PerformLayout();
            this.gbFragWindowSize.ResumeLayout(false);
            this.gbFragWindowSize.PerformLayout();
            this.gbSleepingTime.ResumeLayout(false);
            this.gbSleepingTime.PerformLayout();
            this.gbSecurity.ResumeLayout(false);
            this.gbSecurity.PerformLayout();
            this.gbPreconfLnkKey.ResumeLayout(false);
            this.gbPreconfLnkKey.PerformLayout();
            this.gbPreconfNwkKey.ResumeLayout(false);
            this.gbPreconfNwkKey.PerformLayout();
            this.gbUSBDeveice.ResumeLayout(false);
            this.gbUSBDeveice.PerformLayout();
            this.gbAdvancedAttr.ResumeLayout(false);
            this.gbSmpDescr.ResumeLayout(false);
            this.gbSmpDescr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOutClList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgInClList)).EndInit();
            this.gbCmpSmpDescr.ResumeLayout(false);
            this.gbCmpSmpDescr.PerformLayout();
            this.gbSleepingTimeAdv.ResumeLayout(false);
            this.gbSleepingTimeAdv.PerformLayout();
            this.gbMulticast.ResumeLayout(false);
            this.gbNwkMultic.ResumeLayout(false);
            this.gbNwkMultic.PerformLayout();
            this.gbNonMembRad.ResumeLayout(false);
            this.gbNonMembRad.PerformLayout();
            this.gbRejoin.ResumeLayout(false);
            this.gbRejoinType.ResumeLayout(false);
            this.gbRejInt.ResumeLayout(false);
            this.gbRejInt.PerformLayout();
            this.gbMxRejInt.ResumeLayout(false);
            this.gbMxRejInt.PerformLayout();
            this.gbMxRehRetPh1.ResumeLayout(false);
            this.gbMxRehRetPh1.PerformLayout();
            this.gbRejRet.ResumeLayout(false);
            this.gbRejRet.PerformLayout();
            this.gbSecRejRet.ResumeLayout(false);
            this.gbSecRejRet.PerformLayout();
            this.gbEDBindTimout.ResumeLayout(false);
            this.gbEDBindTimout.PerformLayout();
            this.gbJoin.ResumeLayout(false);
            this.gbJoinType.ResumeLayout(false);
            this.gbJoinType.PerformLayout();
            this.gbPh1.ResumeLayout(false);
            this.gbPh1.PerformLayout();
            this.gbPh2.ResumeLayout(false);
            this.gbPh2.PerformLayout();
            this.gbFrWinSzAdv.ResumeLayout(false);
            this.gbFrWinSzAdv.PerformLayout();
            this.gbWinSzAdv.ResumeLayout(false);
            this.gbWinSzAdv.PerformLayout();
            this.gbSerProtCKS.ResumeLayout(false);
            this.gbSerProtCKS.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
