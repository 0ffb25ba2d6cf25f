/*
 * Declares the state of a Windows Forms window for configuring a ZigBee module. That state
 * includes the designer-built labels, text boxes, check boxes, radio buttons, grids, buttons and
 * file dialogs, four public EventHandler hooks, a serial manager and a queue reference, and
 * several bool, int and enum fields. The only behaviour here is disposal, which releases the
 * designer component container and then hands off to Form's own cleanup of the window and its
 * child controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZigBeeCommissioning
{
    public partial class ConfigWizardZigBee : Form
    {
        /// <summary>
        /// Container for components that are not child controls, so Form's own cleanup does not
        /// reach them. Dispose releases it explicitly and checks it for null first because it is
        /// only set if something assigns it.
        /// </summary>
        private IContainer components;
        private Label label1;
        private TextBox tbIEEEAddr;
        private Label label2;
        private TextBox tbStackVer;
        private GroupBox gbModuleInfo;
        private Button bApply;
        private Button bReadAll;
        private Button bHardReset;
        private Button bSoftReset;
        private GroupBox gbButtons;
        private Button bSave;
        private Button bLoad;
        private OpenFileDialog openFileLoad;
        private SaveFileDialog sfdConfiguration;
        private TextBox tbBlVer;
        private Label label3;
        private GroupBox gbWOnlyAttr;
        private GroupBox gbROnlyAttr;
        private GroupBox gbCurrentCh;
        private TextBox tbCurrentCh;
        private GroupBox gbPanId;
        private TextBox tbPanId;
        private GroupBox gbNwkAddr;
        private TextBox tbNwkAddr;
        private GroupBox gbTypeOfDevice;
        private TextBox tbTypeOfDevice;
        private GroupBox gbRadioChannel;
        private GroupBox gbPowerAtten;
        private GroupBox gbRxOnWhenIdle;
        private TextBox tbApplVer;
        private Label label4;
        private GroupBox gbIsAssociated;
        private TextBox tbPowerAtten;
        private GroupBox gbLnkKeyIEEE;
        private TextBox tbLnkKeyIEEE;
        private GroupBox gbNwkKey;
        private TextBox tbNwkKey;
        private GroupBox gbTrustCenter;
        private TextBox tbTrustCenter;
        private GroupBox gbRWAttr;
        private GroupBox gbSecurity;
        private GroupBox gbUSBDeveice;
        private GroupBox gbExtPanId;
        private TextBox tbExtPanId;
        private GroupBox gbSleepingTime;
        private TextBox tbSleepingTime;
        private CheckBox cbIsAssociated;
        /// <summary>
        /// Sixteen check boxes whose names end in 11 through 26, declared out of numeric order.
        /// Field order has no effect on layout or on any iteration over the form's controls, so
        /// code that treats them as a set must name or collect them explicitly.
        /// </summary>
        private CheckBox cbRCh20;
        private CheckBox cbRCh17;
        private CheckBox cbRCh21;
        private CheckBox cbRCh15;
        private CheckBox cbRCh14;
        private CheckBox cbRCh12;
        private CheckBox cbRCh19;
        private CheckBox cbRCh18;
        private CheckBox cbRCh22;
        private CheckBox cbRCh23;
        private CheckBox cbRCh25;
        private CheckBox cbRCh16;
        private CheckBox cbRCh24;
        private CheckBox cbRCh13;
        private CheckBox cbRCh11;
        private CheckBox cbRCh26;
        private RadioButton rbNotSleeping;
        private RadioButton rbSleeping;
        private RadioButton rbUSB;
        private RadioButton rbNormal;
        private RadioButton rbSecurityEn;
        private RadioButton rbSecurityDis;
        private GroupBox gbPreconfLnkKey;
        private RadioButton rbLnkKeyEn;
        private RadioButton rbLnkKeyDis;
        private GroupBox gbPreconfNwkKey;
        private RadioButton rbNwkKeyEn;
        private RadioButton rbNwkKeyDis;
        private GroupBox gbFragInterFramDelay;
        private TextBox tbInterFrameDelay;
        private GroupBox gbFragWindowSize;
        private RadioButton rbWinSize3;
        private RadioButton rbWinSize2;
        private RadioButton rbWinSize1;
        /// <summary>
        /// These are public delegate fields rather than events, so any holder of the form can
        /// invoke or replace them, and assigning with = silently drops earlier subscribers. Each is
        /// null until something subscribes, so every invocation needs a null check.
        /// </summary>
        public EventHandler WizardClosed;
        public EventHandler ResetSent;
        public EventHandler BaudRateChanged;
        public EventHandler SerialProtocolCKSChanged;
        private Button bStartNet;
        /// <summary>
        /// Held by reference only. The Dispose below releases just the component container, so
        /// disposing this form does not end this object's lifetime.
        /// </summary>
        private Common.CommissioningSerialManager.SerialMgr _smSerial;
        private Common.CustomQueues.ProducerConsumer.Queues.ConfigWizardQueueZigBee cwqQueue;
        private CheckBox cbStbPin;
        private CheckBox cbSelChan;
        /// <summary>
        /// These flags start false and _iProtocol starts at zero until assigned. Any code that
        /// reads them before they are set sees those defaults rather than values taken from a
        /// module.
        /// </summary>
        private bool _bIsAssociated;
        private bool _bIsPRO;
        private int _iProtocol;
        /// <summary>
        /// Five speed options from 9600 to 115200. WinForms makes radio buttons mutually exclusive
        /// only among siblings in the same parent container, so where they are placed decides
        /// whether exactly one can be checked.
        /// </summary>
        private RadioButton rb9600baud;
        private RadioButton rb19200baud;
        private RadioButton rb38400baud;
        private RadioButton rb57600baud;
        private RadioButton rb115200baud;
        private GroupBox gbSerialSpeed;
        private GroupBox gbAdvancedAttr;
        /// <summary>
        /// Defaults to the enum's zero value until assigned, which is what any code reading it
        /// before then will get.
        /// </summary>
        private Common.CommissioningConstants.ZigBeeModuleType _zbmtType;
        private GroupBox gbJoinType;
        private GroupBox gbPh1;
        private Label lbJRPh1;
        private Label lbJPPh1;
        private TextBox tbJRPh1;
        private TextBox tbJPPh1;
        private RadioButton rbJoinP;
        private RadioButton rbJoinOS;
        private Label lbJitterPh1;
        private TextBox tbJitterPh1;
        private GroupBox gbPh2;
        private Label lbJitterPh2;
        private TextBox tbJitterPh2;
        private Label lbJPPh2;
        private TextBox tbJPPh2;
        private GroupBox gbRejoinType;
        private CheckedListBox checkedListBoxRejType;
        private GroupBox gbRejInt;
        private TextBox tbRejInt;
        private GroupBox gbMxRejInt;
        private TextBox tbMxRejInt;
        private GroupBox gbMxRehRetPh1;
        private TextBox tbMxRejRetPh1;
        private GroupBox gbSecRejRet;
        private TextBox tbSecRejRet;
        private GroupBox gbRejRet;
        private TextBox tbRejRet;
        private GroupBox gbFrWinSzAdv;
        private RadioButton rbFrWinSzAdv3;
        private RadioButton rbFrWinSzAdv2;
        private RadioButton rbFrWinSzAdv1;
        private Label lbEPFrWinSzAdv;
        private TextBox tbFrWinEPAdv;
        private GroupBox gbSleepingTimeAdv;
        private TextBox tbSleepingTimeAdv;
        private RadioButton rbFrWinSzAdvOff;
        private GroupBox gbNwkMultic;
        private CheckBox cbNwkMultic;
        private GroupBox gbNonMembRad;
        private TextBox tbNonMembRad;
        private GroupBox gbEDBindTimout;
        private TextBox tbEDBindTimout;
        private ToolTip ttHelp;
        private Button bReadFrgWnAdv;
        private Button bApplyFrgWnAdv;
        private GroupBox gbJoin;
        private GroupBox gbMulticast;
        private GroupBox gbRejoin;
        private GroupBox gbWinSzAdv;
        private GroupBox gbCmpSmpDescr;
        private CheckBox cbCmpSmpDescr;
        private GroupBox gbSmpDescr;
        private TextBox tbOutClCnt;
        private TextBox tbInClCnt;
        private TextBox tbDevVer;
        private TextBox tbDevID;
        private TextBox tbProfID;
        private Label lbDevVer;
        private Label lbDevID;
        private Label lbProfID;
        private Label lbInClCnt;
        private Label lbOutClCnt;
        private DataGridView dgOutClList;
        private DataGridView dgInClList;
        private Button bSmpDescrRead;
        private Button bSmpDescrApply;
        private TextBox tbEPSmpDescr;
        private Label lbEPSmpDescr;
        private DataGridViewTextBoxColumn clOutClList;
        private DataGridViewTextBoxColumn clInClList;
        private Button bSmpDescrClear;
        private Common.CommissioningInfoFromXml.RegistersInfoFromXml _rifxRanges;
        private List<Common.CommissioningRegisterInfo.RegisterInfo> _lriRegInfo; //list with all register info that can be configured 
        private GroupBox gbSerProtCKS;
        private CheckBox cbSerProtCKS;
        /// <summary>
        /// Like the flags above, these start false, so features gated on them stay off until they
        /// are explicitly set.
        /// </summary>
        private bool _bHasAdvancedFeatures;
        private bool _bIsProtCKSupported;
        private bool _bIsCKSEnabled;
        /// <summary>
        /// Standard disposal override. disposing is true when called through Dispose() and false
        /// when called from a finalizer, and only the true path may touch other managed objects
        /// such as the component container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are needed: on the finalizer path the container may already have
            // been finalized, and if it was never assigned there is nothing to release.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Runs last and unconditionally so Form can destroy the window handle and dispose its
            // child controls, even when components is null or disposing is false.
            base.Dispose(disposing);
        }
    }
}
