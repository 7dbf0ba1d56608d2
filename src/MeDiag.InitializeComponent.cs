/*
 * Builds the diagnostics window's menus, status bar and IPMI request grid, then passes the
 * remaining setup to five follow-on methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BELBERIA.Properties;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region Designer Logic

        /// <summary>
        /// Every control is created and its layout suspended here before the part methods run, so
        /// those methods can set properties without repeated relayout.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.filesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDebugInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCurrentInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveInfLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateComplianceTestsReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fWConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getPlatformTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAllFeaturesONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentAllFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.hECIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPMIRMCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPMIBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agentTCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ipmiOverEcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smbusSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.meiSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rmcppSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPMBAardvarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agentTCPSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.autoConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoGetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoFetchReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logOutgoingFramesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshUserCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.susramParserConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SMI_Menu_View = new System.Windows.Forms.ToolStripMenuItem();
            this.SMI_Menu_View_Basic = new System.Windows.Forms.ToolStripMenuItem();
            this.SMI_Menu_View_Advanced = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.platformInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripMeDiagProgresBar = new System.Windows.Forms.ToolStripProgressBar();
            this.stripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.FwLed = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.DG_IpmiCmds_REQ = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn51 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn52 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn56 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DG_HeciCmds_REQ = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myReqData = new System.Windows.Forms.DataGridView();
            this.Addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Len = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Comm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SeqNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bytes3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GuiTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip_TabAvailability = new System.Windows.Forms.ToolTip(this.components);
            this.BW_DiagAutoRefresh = new System.ComponentModel.BackgroundWorker();
            this.BW_Reports = new System.ComponentModel.BackgroundWorker();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabConSMB = new System.Windows.Forms.TabControl();
            this.tabPgCtrl = new System.Windows.Forms.TabPage();
            this.traceCtrlsBottomPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.captureButton = new System.Windows.Forms.Button();
            this.Stop = new System.Windows.Forms.Button();
            this.Clear = new System.Windows.Forms.Button();
            this.exportTracesBtn = new System.Windows.Forms.Button();
            this.importTracesBtn = new System.Windows.Forms.Button();
            this.comboBoxSvenCatalogFile = new System.Windows.Forms.ComboBox();
            this.buttonApplyMEReset = new System.Windows.Forms.Button();
            this.groupBufferMode = new System.Windows.Forms.GroupBox();
            this.radioButtonBufferedMode = new System.Windows.Forms.RadioButton();
            this.radioButtonBlockingMode = new System.Windows.Forms.RadioButton();
            this.BT_CtrlGetLoggerConfig = new System.Windows.Forms.Button();
            this.groupLoggerState = new System.Windows.Forms.GroupBox();
            this.radioButtonLoggerStateOff = new System.Windows.Forms.RadioButton();
            this.radioButtonLoggerStateOn = new System.Windows.Forms.RadioButton();
            this.groupEventFilter = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelEventFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.groupErrorFilter = new System.Windows.Forms.GroupBox();
            this.radioButtonNoErr = new System.Windows.Forms.RadioButton();
            this.radioButtonLowErr = new System.Windows.Forms.RadioButton();
            this.radioButtonHighErr = new System.Windows.Forms.RadioButton();
            this.radioButtonCritErr = new System.Windows.Forms.RadioButton();
            this.tabPgCtrl_txtLog = new System.Windows.Forms.RichTextBox();
            this.tabPgDiag = new System.Windows.Forms.TabPage();
            this.tabCommunication = new System.Windows.Forms.TabControl();
            this.tabDiagnostics = new System.Windows.Forms.TabPage();
            this.diagButtonAddToOemCapture = new System.Windows.Forms.Button();
            this.RawDiagCmdCheckBox = new System.Windows.Forms.CheckBox();
            this.diagButtonAddToChart = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.DiagnosticsUpDownAutoRefresh = new System.Windows.Forms.NumericUpDown();
            this.DiagnosticsCheckBoxAutoRefresh = new System.Windows.Forms.CheckBox();
            this.groupREQ = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.dataBytes = new System.Windows.Forms.DataGridView();
            this.Field = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bytes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SMBusCmd = new System.Windows.Forms.ComboBox();
            this.groupBoxCommandGroup = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelDiagGroup = new System.Windows.Forms.FlowLayoutPanel();
            this.label30 = new System.Windows.Forms.Label();
            this.BT_Test = new System.Windows.Forms.Button();
            this.groupRES = new System.Windows.Forms.GroupBox();
            this.RespDataBytes = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.SeqNrReq = new System.Windows.Forms.TextBox();
            this.myRespData = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabHECI = new System.Windows.Forms.TabPage();
            this.heciButtonAddToOemCapture = new System.Windows.Forms.Button();
            this.heciButtonAddToChart = new System.Windows.Forms.Button();
            this.BTN_HeciCmds_RUN = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.HeciCheckBoxAutoRefresh = new System.Windows.Forms.CheckBox();
            this.DG_HeciCmds_RES = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeciUpDownAutoRefresh = new System.Windows.Forms.NumericUpDown();
            this.GB_HeciCmds_RES = new System.Windows.Forms.GroupBox();
            this.DG_HeciCmds_CMDRES = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BTN_HeciCmds_BIOSSIM = new System.Windows.Forms.Button();
            this.LB_HeciCmds_RES = new System.Windows.Forms.Label();
            this.GB_HeciCmds_CMD = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DG_HeciCmds_CMDREQ = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COMB_HeciCmds = new System.Windows.Forms.ComboBox();
            this.LB_HeciCmds_REQ = new System.Windows.Forms.Label();
            this.GB_HeciCmds_MOD = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelHeciGroup = new System.Windows.Forms.FlowLayoutPanel();
            this.tabIPMI = new System.Windows.Forms.TabPage();
            this.ipmiButtonAddToOemCapture = new System.Windows.Forms.Button();
            this.ipmiButtonAddToChart = new System.Windows.Forms.Button();
            this.RawIPMIcheckBox = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.IpmiUpDownAutoRefresh = new System.Windows.Forms.NumericUpDown();
            this.IpmiCheckBoxAutoRefresh = new System.Windows.Forms.CheckBox();
            this.DG_IpmiCmds_RES = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn46 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn50 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GB_IpmiCmds_RES = new System.Windows.Forms.GroupBox();
            this.DG_IpmiCmds_CMDRES = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GB_IpmiCmds_GRP = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelRmcppGroups = new System.Windows.Forms.FlowLayoutPanel();
            this.LB_IpmiCmds_RES = new System.Windows.Forms.Label();
            this.GB_IpmiCmds_CMD = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.DG_IpmiCmds_CMDREQ = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn57 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn58 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn59 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COMB_IpmiCmds = new System.Windows.Forms.ComboBox();
            this.LB_IpmiCmds_REQ = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.BTN_IpmiCmds_RUN = new System.Windows.Forms.Button();
            this.LAB_IpmiCmds_SEQNR = new System.Windows.Forms.Label();
            this.tabPgCmpTests = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBoxCmdLines = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelCPUPowerLoadAppCmd = new System.Windows.Forms.Label();
            this.textPwrLoadApp = new System.Windows.Forms.TextBox();
            this.labelMemoryPowerLoadAppCmd = new System.Windows.Forms.Label();
            this.textMemoryPwrLoadApp = new System.Windows.Forms.TextBox();
            this.lablePwrReadAppCmd = new System.Windows.Forms.Label();
            this.textPowrReadApp = new System.Windows.Forms.TextBox();
            this.labelTestTimeout = new System.Windows.Forms.Label();
            this.textTestTimeout = new System.Windows.Forms.TextBox();
            this.labelTestMICexpectedCards = new System.Windows.Forms.Label();
            this.textTestMICexpectedCards = new System.Windows.Forms.TextBox();
            this.labelTestMICAddressBMC = new System.Windows.Forms.Label();
            this.textTestMICAddressBMC = new System.Windows.Forms.TextBox();
            this.labelHPIO = new System.Windows.Forms.Label();
            this.textHPIOLoadApp = new System.Windows.Forms.TextBox();
            this.labelCpuPowerLoadAppHigh = new System.Windows.Forms.Label();
            this.textCpuPowerLoadAppHigh = new System.Windows.Forms.TextBox();
            this.labelCpuPowerLoadAppMedium = new System.Windows.Forms.Label();
            this.textCpuPowerLoadAppMedium = new System.Windows.Forms.TextBox();
            this.labelCpuPowerLoadAppLow = new System.Windows.Forms.Label();
            this.textCpuPowerLoadAppLow = new System.Windows.Forms.TextBox();
            this.labelTpmApp = new System.Windows.Forms.Label();
            this.textTpmApp = new System.Windows.Forms.TextBox();
            this.groupBoxExtendedLog = new System.Windows.Forms.GroupBox();
            this.checkBoxGenerateLog = new System.Windows.Forms.CheckBox();
            this.checkBoxShowLog = new System.Windows.Forms.CheckBox();
            this.groupBoxFeatures = new System.Windows.Forms.GroupBox();
            this.labelFeatures = new System.Windows.Forms.Label();
            this.groupBoxTestsGroups = new System.Windows.Forms.GroupBox();
            this.complianceTestGroupTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxTstGrpBIOSMessages = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpFwStatus = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpPTUGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpPTASGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpMICRBGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpPwrStates = new System.Windows.Forms.CheckBox();
            this.CUPS = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpNMCRBGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpRMSDCGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpPECIGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpBSGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpNMGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpMCTPGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpSiEnGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxNMOptional = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpSmartClst = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpPTTGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpBtGGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxTstGrpFDVGroup = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.groupBoxPmStates = new System.Windows.Forms.GroupBox();
            this.checkBoxAlwaysOn = new System.Windows.Forms.CheckBox();
            this.checkBoxS0S1only = new System.Windows.Forms.CheckBox();
            this.BT_CmpTestsBreak = new System.Windows.Forms.Button();
            this.BT_CmpTests = new System.Windows.Forms.Button();
            this.AllTests_checkBox = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.Tests_listView = new System.Windows.Forms.ListView();
            this.Run = new System.Windows.Forms.ColumnHeader();
            this.Nr = new System.Windows.Forms.ColumnHeader();
            this.TestName = new System.Windows.Forms.ColumnHeader();
            this.Desc = new System.Windows.Forms.ColumnHeader();
            this.TestType = new System.Windows.Forms.ColumnHeader();
            this.Progress = new System.Windows.Forms.ColumnHeader();
            this.TestStatus = new System.Windows.Forms.ColumnHeader();
            this.Results_listView = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.Name2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.Results2 = new System.Windows.Forms.ColumnHeader();
            this.Progress2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.tabIDLM = new System.Windows.Forms.TabPage();
            this.groupBoxIDLMInfo = new System.Windows.Forms.GroupBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonIDLMDisplay = new System.Windows.Forms.Button();
            this.listViewIDLMDump = new System.Windows.Forms.ListView();
            this.columnHeaderPidList = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUmchid0 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUmchid1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUmchid2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUmchid3 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxIDLMPlatformInfo = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxIDLMCustomerInfo = new System.Windows.Forms.GroupBox();
            this.labelIDLMContactEmail = new System.Windows.Forms.Label();
            this.textBoxIDLMContactEmail = new System.Windows.Forms.TextBox();
            this.labelIDLMContactName = new System.Windows.Forms.Label();
            this.textBoxIDLMContactName = new System.Windows.Forms.TextBox();
            this.labelIDLMCompanyName = new System.Windows.Forms.Label();
            this.textBoxIDLMCompanyName = new System.Windows.Forms.TextBox();
            this.groupIDLMChipsetInfo = new System.Windows.Forms.GroupBox();
            this.buttonExportPlatformInfo = new System.Windows.Forms.Button();
            this.labelIDLMPID3 = new System.Windows.Forms.Label();
            this.textBoxIDLMPID3 = new System.Windows.Forms.TextBox();
            this.labelIDLMPID2 = new System.Windows.Forms.Label();
            this.textBoxIDLMPID2 = new System.Windows.Forms.TextBox();
            this.labelIDLMPID1 = new System.Windows.Forms.Label();
            this.textBoxIDLMPID1 = new System.Windows.Forms.TextBox();
            this.labelIDLMPID0 = new System.Windows.Forms.Label();
            this.textBoxIDLMPID0 = new System.Windows.Forms.TextBox();
            this.textBoxIDLMChipsetDeviceID = new System.Windows.Forms.TextBox();
            this.labelIDLMChipsetDeviceID = new System.Windows.Forms.Label();
            this.labelIDLMChipsetVendorID = new System.Windows.Forms.Label();
            this.textBoxIDLMChipsetVendorID = new System.Windows.Forms.TextBox();
            this.buttonIDLMGetPlatformInfo = new System.Windows.Forms.Button();
            this.tabReports = new System.Windows.Forms.TabPage();
            this.buttonInfoSave = new System.Windows.Forms.Button();
            this.buttonInfoSaveHex = new System.Windows.Forms.Button();
            this.buttonInfoOpen = new System.Windows.Forms.Button();
            this.groupBoxFilters = new System.Windows.Forms.GroupBox();
            this.infoFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.checkInfoICCSettings = new System.Windows.Forms.CheckBox();
            this.checkInfoMEHealthCheck = new System.Windows.Forms.CheckBox();
            this.checkInfoNMStateCheck = new System.Windows.Forms.CheckBox();
            this.checkInfoNMStateCheckExt = new System.Windows.Forms.CheckBox();
            this.checkInfoCrushDump = new System.Windows.Forms.CheckBox();
            this.checkInfoSusramDirect = new System.Windows.Forms.CheckBox();
            this.checkInfoSusramMemory = new System.Windows.Forms.CheckBox();
            this.panelSusramParse = new System.Windows.Forms.Panel();
            this.textBoxSusramParse = new System.Windows.Forms.TextBox();
            this.toolTipSusramParse = new System.Windows.Forms.ToolTip(this.components);
            this.checkInfoSusramParse = new System.Windows.Forms.CheckBox();
            this.getCoverageCheckBox = new System.Windows.Forms.CheckBox();
            this.clearCoverageCheckBox = new System.Windows.Forms.CheckBox();
            this.checkInfoMEconfBasic = new System.Windows.Forms.CheckBox();
            this.checkInfoMEconfPresets = new System.Windows.Forms.CheckBox();
            this.checkInfoSysInfo = new System.Windows.Forms.CheckBox();
            this.panelOemCapture = new System.Windows.Forms.Panel();
            this.textBoxOemCapture = new System.Windows.Forms.TextBox();
            this.checkInfoOemCapture = new System.Windows.Forms.CheckBox();
            this.checkInfoSMTDriverStatistics = new System.Windows.Forms.CheckBox();
            this.checkInfoPeciStatistics = new System.Windows.Forms.CheckBox();
            this.checkInfoHeciStatistics = new System.Windows.Forms.CheckBox();
            this.checkInfoMctpStatistics = new System.Windows.Forms.CheckBox();
            this.panelOemToken = new System.Windows.Forms.Panel();
            this.textBoxOemToken = new System.Windows.Forms.TextBox();
            this.checkInfoOemToken = new System.Windows.Forms.CheckBox();
            this.checkInfoSelectAll = new System.Windows.Forms.CheckBox();
            this.buttonInfoClear = new System.Windows.Forms.Button();
            this.textBoxReports = new System.Windows.Forms.RichTextBox();
            this.toolStripParse = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripParseDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.rtfReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SusramParsingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.susramToolStripSelectPath = new System.Windows.Forms.ToolStripMenuItem();
            this.groupInfoCtrl = new System.Windows.Forms.GroupBox();
            this.checkInfoAutoClear = new System.Windows.Forms.CheckBox();
            this.labelInfoAutoRun = new System.Windows.Forms.Label();
            this.comboInfoFreq = new System.Windows.Forms.ComboBox();
            this.buttonInfoControl = new System.Windows.Forms.Button();
            this.tabVolumetric = new System.Windows.Forms.TabPage();
            this.tabPageTLB = new System.Windows.Forms.TabPage();
            this.tabPageCharts = new System.Windows.Forms.TabPage();
            this.tabPageNMDebug = new System.Windows.Forms.TabPage();
            this.txtRes = new System.Windows.Forms.TextBox();
            this.susramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crashDumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipErrorLevel = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipFwConfiguration = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripFwType = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButtonFwType = new System.Windows.Forms.ToolStripDropDownButton();
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.toolStripContainerFwType = new System.Windows.Forms.ToolStripContainer();
            this.toolStripContainerInterfaceStatus = new System.Windows.Forms.ToolStripContainer();
            this.toolStripInterface = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButtonInterface = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolTipEnablableControls = new System.Windows.Forms.ToolTip(this.components);
            this.complianceTestsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.BW_IPMIAutoRefresh = new System.ComponentModel.BackgroundWorker();
            this.BW_HECIAutoRefresh = new System.ComponentModel.BackgroundWorker();
            this.logTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTipOemCapture = new System.Windows.Forms.ToolTip(this.components);
            this.svenCatalogToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.BW_LoadTrace = new System.ComponentModel.BackgroundWorker();
            this.checkFpfStatistics = new System.Windows.Forms.CheckBox();
            this.toolTipOemToken = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_IpmiCmds_REQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_HeciCmds_REQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myReqData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabConSMB.SuspendLayout();
            this.tabPgCtrl.SuspendLayout();
            this.traceCtrlsBottomPanel.SuspendLayout();
            this.groupBufferMode.SuspendLayout();
            this.groupLoggerState.SuspendLayout();
            this.groupEventFilter.SuspendLayout();
            this.groupErrorFilter.SuspendLayout();
            this.tabPgDiag.SuspendLayout();
            this.tabCommunication.SuspendLayout();
            this.tabDiagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiagnosticsUpDownAutoRefresh)).BeginInit();
            this.groupREQ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataBytes)).BeginInit();
            this.groupBoxCommandGroup.SuspendLayout();
            this.groupRES.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RespDataBytes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myRespData)).BeginInit();
            this.tabHECI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_HeciCmds_RES)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeciUpDownAutoRefresh)).BeginInit();
            this.GB_HeciCmds_RES.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_HeciCmds_CMDRES)).BeginInit();
            this.GB_HeciCmds_CMD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_HeciCmds_CMDREQ)).BeginInit();
            this.GB_HeciCmds_MOD.SuspendLayout();
            this.tabIPMI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IpmiUpDownAutoRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_IpmiCmds_RES)).BeginInit();
            this.GB_IpmiCmds_RES.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_IpmiCmds_CMDRES)).BeginInit();
            this.GB_IpmiCmds_GRP.SuspendLayout();
            this.GB_IpmiCmds_CMD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_IpmiCmds_CMDREQ)).BeginInit();
            this.tabPgCmpTests.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBoxCmdLines.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBoxExtendedLog.SuspendLayout();
            this.groupBoxFeatures.SuspendLayout();
            this.groupBoxTestsGroups.SuspendLayout();
            this.complianceTestGroupTableLayout.SuspendLayout();
            this.groupBoxPmStates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabIDLM.SuspendLayout();
            this.groupBoxIDLMInfo.SuspendLayout();
            this.groupBoxIDLMPlatformInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxIDLMCustomerInfo.SuspendLayout();
            this.groupIDLMChipsetInfo.SuspendLayout();
            this.tabReports.SuspendLayout();
            this.groupBoxFilters.SuspendLayout();
            this.infoFlowLayoutPanel.SuspendLayout();
            this.panelSusramParse.SuspendLayout();
            this.panelOemCapture.SuspendLayout();
            this.panelOemToken.SuspendLayout();
            this.toolStripParse.ContentPanel.SuspendLayout();
            this.toolStripParse.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupInfoCtrl.SuspendLayout();
            this.toolStripFwType.SuspendLayout();
            this.toolStripContainerFwType.ContentPanel.SuspendLayout();
            this.toolStripContainerFwType.SuspendLayout();
            this.toolStripContainerInterfaceStatus.ContentPanel.SuspendLayout();
            this.toolStripContainerInterfaceStatus.SuspendLayout();
            this.toolStripInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filesToolStripMenuItem,
            this.interfaceToolStripMenuItem,
            this.configToolStripMenuItem,
            this.SMI_Menu_View,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(295, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // filesToolStripMenuItem
            // 
            this.filesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.fWConfigurationToolStripMenuItem,
            this.quitToolStripMenuItem});
            this.filesToolStripMenuItem.Name = "filesToolStripMenuItem";
            this.filesToolStripMenuItem.Size = new System.Drawing.Size(42, 20);
            this.filesToolStripMenuItem.Text = "&Files";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveDebugInformationToolStripMenuItem,
            this.saveCurrentInformationToolStripMenuItem,
            this.saveLogToolStripMenuItem,
            this.saveInfLogToolStripMenuItem,
            this.generateComplianceTestsReportToolStripMenuItem});
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.saveToolStripMenuItem.Text = "Save";
            // 
            // saveDebugInformationToolStripMenuItem
            // 
            this.saveDebugInformationToolStripMenuItem.Name = "saveDebugInformationToolStripMenuItem";
            this.saveDebugInformationToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.saveDebugInformationToolStripMenuItem.Text = "Gather Debug Information...";
            this.saveDebugInformationToolStripMenuItem.ToolTipText = "Run all available reports and save their results to zip file.\r\nAdditionally saves" +
                " operational log. ";
            this.saveDebugInformationToolStripMenuItem.Click += new System.EventHandler(this.saveDebugInformationToolStripMenuItem_Click);
            // 
            // saveCurrentInformationToolStripMenuItem
            // 
            this.saveCurrentInformationToolStripMenuItem.Name = "saveCurrentInformationToolStripMenuItem";
            this.saveCurrentInformationToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.saveCurrentInformationToolStripMenuItem.Text = "Save Current Information...";
            this.saveCurrentInformationToolStripMenuItem.ToolTipText = "Get logs from Reports, Trace Console and Operational log and save them to zip fil" +
                "e.";
            this.saveCurrentInformationToolStripMenuItem.Click += new System.EventHandler(this.saveCurrentInformationToolStripMenuItem_Click);
            // 
            // saveLogToolStripMenuItem
            // 
            this.saveLogToolStripMenuItem.Name = "saveLogToolStripMenuItem";
            this.saveLogToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.saveLogToolStripMenuItem.Text = "&Save Trace Log";
            this.saveLogToolStripMenuItem.ToolTipText = "Saves the trace log to a file. The file is created in the same directory as BELBERIA" +
                "";
            this.saveLogToolStripMenuItem.Click += new System.EventHandler(this.saveLogToolStripMenuItem_Click);
            // 
            // saveInfLogToolStripMenuItem
            // 
            this.saveInfLogToolStripMenuItem.Name = "saveInfLogToolStripMenuItem";
            this.saveInfLogToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.saveInfLogToolStripMenuItem.Text = "Save &Information Log";
            this.saveInfLogToolStripMenuItem.ToolTipText = "Saves reports from Information tab to a file. The file is created in the same dir" +
                "ectory as BELBERIA";
            this.saveInfLogToolStripMenuItem.Click += new System.EventHandler(this.saveInfLogToolStripMenuItem_Click);
            // 
            // generateComplianceTestsReportToolStripMenuItem
            // 
            this.generateComplianceTestsReportToolStripMenuItem.Enabled = false;
            this.generateComplianceTestsReportToolStripMenuItem.Name = "generateComplianceTestsReportToolStripMenuItem";
            this.generateComplianceTestsReportToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.generateComplianceTestsReportToolStripMenuItem.Text = "Generate Compliance Tests Report";
            this.generateComplianceTestsReportToolStripMenuItem.Click += new System.EventHandler(this.generateComplianceTestsReportToolStripMenuItem_Click);
            // 
            // fWConfigurationToolStripMenuItem
            // 
            this.fWConfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getPlatformTypeToolStripMenuItem,
            this.setAllFeaturesONToolStripMenuItem});
            this.fWConfigurationToolStripMenuItem.Name = "fWConfigurationToolStripMenuItem";
            this.fWConfigurationToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.fWConfigurationToolStripMenuItem.Text = "FW Configuration";
            this.fWConfigurationToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fillOverridePlatformToolStripMenuItems);
            // 
            // getPlatformTypeToolStripMenuItem
            // 
            this.getPlatformTypeToolStripMenuItem.Name = "getPlatformTypeToolStripMenuItem";
            this.getPlatformTypeToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.getPlatformTypeToolStripMenuItem.Text = "Get FW Configuration";
            this.getPlatformTypeToolStripMenuItem.Click += new System.EventHandler(this.getPlatformTypeToolStripMenuItem_Click);
            // 
            // setAllFeaturesONToolStripMenuItem
            // 
            this.setAllFeaturesONToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currentAllFeaturesToolStripMenuItem});
            this.setAllFeaturesONToolStripMenuItem.Name = "setAllFeaturesONToolStripMenuItem";
            this.setAllFeaturesONToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.setAllFeaturesONToolStripMenuItem.Text = "Override All Features to ON";
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.quitToolStripMenuItem.Text = "&Exit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // interfaceToolStripMenuItem
            // 
            this.interfaceToolStripMenuItem.Checked = true;
            this.interfaceToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.interfaceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.hECIToolStripMenuItem,
            this.iPMIRMCPToolStripMenuItem,
            this.iPMIBToolStripMenuItem,
            this.agentTCPToolStripMenuItem,
            this.ipmiOverEcToolStripMenuItem});
            this.interfaceToolStripMenuItem.Name = "interfaceToolStripMenuItem";
            this.interfaceToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.interfaceToolStripMenuItem.Text = "&Interface";
            this.interfaceToolStripMenuItem.DropDownOpening += new System.EventHandler(this.interfaceToolStripMenuItem_DropDownOpening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItem1.Text = "SMBus &Aardvark";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.interfaceToolStripMenuItem_Click);
            // 
            // hECIToolStripMenuItem
            // 
            this.hECIToolStripMenuItem.Name = "hECIToolStripMenuItem";
            this.hECIToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.hECIToolStripMenuItem.Text = "&MEI (HECI)";
            this.hECIToolStripMenuItem.Click += new System.EventHandler(this.interfaceToolStripMenuItem_Click);
            // 
            // iPMIRMCPToolStripMenuItem
            // 
            this.iPMIRMCPToolStripMenuItem.Name = "iPMIRMCPToolStripMenuItem";
            this.iPMIRMCPToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.iPMIRMCPToolStripMenuItem.Text = "&IPMI (RMCP+)";
            this.iPMIRMCPToolStripMenuItem.Click += new System.EventHandler(this.interfaceToolStripMenuItem_Click);
            // 
            // iPMIBToolStripMenuItem
            // 
            this.iPMIBToolStripMenuItem.Name = "iPMIBToolStripMenuItem";
            this.iPMIBToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.iPMIBToolStripMenuItem.Text = "I&PMB (Aardvark)";
            this.iPMIBToolStripMenuItem.Click += new System.EventHandler(this.interfaceToolStripMenuItem_Click);
            // 
            // agentTCPToolStripMenuItem
            // 
            this.agentTCPToolStripMenuItem.Name = "agentTCPToolStripMenuItem";
            this.agentTCPToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.agentTCPToolStripMenuItem.Text = "A&gent (TCP)";
            this.agentTCPToolStripMenuItem.Click += new System.EventHandler(this.interfaceToolStripMenuItem_Click);
            // 
            // ipmiOverEcToolStripMenuItem
            // 
            this.ipmiOverEcToolStripMenuItem.Name = "ipmiOverEcToolStripMenuItem";
            this.ipmiOverEcToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.ipmiOverEcToolStripMenuItem.Text = "IPMI over EC (PMX)";
            this.ipmiOverEcToolStripMenuItem.Click += new System.EventHandler(this.interfaceToolStripMenuItem_Click);
            // 
            // configToolStripMenuItem
            // 
            this.configToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smbusSettingsToolStripMenuItem,
            this.meiSettingsToolStripMenuItem,
            this.rmcppSettingsToolStripMenuItem,
            this.iPMBAardvarkToolStripMenuItem,
            this.agentTCPSettingsToolStripMenuItem,
            this.toolStripSeparator1,
            this.autoConnectToolStripMenuItem,
            this.autoGetToolStripMenuItem,
            this.autoFetchReportToolStripMenuItem,
            this.logOutgoingFramesToolStripMenuItem,
            this.refreshUserCommandsToolStripMenuItem,
            this.toolStripSeparator2,
            this.susramParserConfigurationToolStripMenuItem});
            this.configToolStripMenuItem.Name = "configToolStripMenuItem";
            this.configToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.configToolStripMenuItem.Text = "&Configuration";
            this.configToolStripMenuItem.DropDownOpening += new System.EventHandler(this.configToolStripMenuItem_DropDownOpening);
            // 
            // smbusSettingsToolStripMenuItem
            // 
            this.smbusSettingsToolStripMenuItem.Name = "smbusSettingsToolStripMenuItem";
            this.smbusSettingsToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.smbusSettingsToolStripMenuItem.Text = "SMBus &Aardvark";
            this.smbusSettingsToolStripMenuItem.Click += new System.EventHandler(this.smbusSettingsToolStripMenuItem_Click);
            // 
            // meiSettingsToolStripMenuItem
            // 
            this.meiSettingsToolStripMenuItem.Name = "meiSettingsToolStripMenuItem";
            this.meiSettingsToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.meiSettingsToolStripMenuItem.Text = "&MEI (HECI)";
            this.meiSettingsToolStripMenuItem.Click += new System.EventHandler(this.meiSettingsToolStripMenuItem_Click);
            // 
            // rmcppSettingsToolStripMenuItem
            // 
            this.rmcppSettingsToolStripMenuItem.Name = "rmcppSettingsToolStripMenuItem";
            this.rmcppSettingsToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.rmcppSettingsToolStripMenuItem.Text = "&IPMI (RMCP+)";
            this.rmcppSettingsToolStripMenuItem.Click += new System.EventHandler(this.rmcppSettingsToolStripMenuItem_Click);
            // 
            // iPMBAardvarkToolStripMenuItem
            // 
            this.iPMBAardvarkToolStripMenuItem.Name = "iPMBAardvarkToolStripMenuItem";
            this.iPMBAardvarkToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.iPMBAardvarkToolStripMenuItem.Text = "I&PMB (Aardvark)";
            this.iPMBAardvarkToolStripMenuItem.Click += new System.EventHandler(this.iPMBAardvarkToolStripMenuItem_Click);
            // 
            // agentTCPSettingsToolStripMenuItem
            // 
            this.agentTCPSettingsToolStripMenuItem.Name = "agentTCPSettingsToolStripMenuItem";
            this.agentTCPSettingsToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.agentTCPSettingsToolStripMenuItem.Text = "A&gent (TCP)";
            this.agentTCPSettingsToolStripMenuItem.Click += new System.EventHandler(this.agentTCPSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(220, 6);
            // 
            // autoConnectToolStripMenuItem
            // 
            this.autoConnectToolStripMenuItem.Name = "autoConnectToolStripMenuItem";
            this.autoConnectToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.autoConnectToolStripMenuItem.Text = "Auto Connect";
            this.autoConnectToolStripMenuItem.Click += new System.EventHandler(this.autoConnectToolStripMenuItem_Click);
            // 
            // autoGetToolStripMenuItem
            // 
            this.autoGetToolStripMenuItem.Name = "autoGetToolStripMenuItem";
            this.autoGetToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.autoGetToolStripMenuItem.Text = "Auto Get FW Configuration";
            this.autoGetToolStripMenuItem.Click += new System.EventHandler(this.autoGetToolStripMenuItem_Click);
            // 
            // autoFetchReportToolStripMenuItem
            // 
            this.autoFetchReportToolStripMenuItem.Name = "autoFetchReportToolStripMenuItem";
            this.autoFetchReportToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.autoFetchReportToolStripMenuItem.Text = "Auto Fetch Report";
            this.autoFetchReportToolStripMenuItem.Click += new System.EventHandler(this.autoFetchReportToolStripMenuItem_Click);
            // 
            // logOutgoingFramesToolStripMenuItem
            // 
            this.logOutgoingFramesToolStripMenuItem.Name = "logOutgoingFramesToolStripMenuItem";
            this.logOutgoingFramesToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.logOutgoingFramesToolStripMenuItem.Text = "Log Outgoing Frames";
            this.logOutgoingFramesToolStripMenuItem.Click += new System.EventHandler(this.logOutgoingFramesToolStripMenuItem_Click);
            // 
            // refreshUserCommandsToolStripMenuItem
            // 
            this.refreshUserCommandsToolStripMenuItem.Name = "refreshUserCommandsToolStripMenuItem";
            this.refreshUserCommandsToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.refreshUserCommandsToolStripMenuItem.Text = "Refresh User Commands";
            this.refreshUserCommandsToolStripMenuItem.Click += new System.EventHandler(this.refreshUserCommandsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(220, 6);
            // 
            // susramParserConfigurationToolStripMenuItem
            // 
            this.susramParserConfigurationToolStripMenuItem.Name = "susramParserConfigurationToolStripMenuItem";
            this.susramParserConfigurationToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.susramParserConfigurationToolStripMenuItem.Text = "Susram parser configuration";
            this.susramParserConfigurationToolStripMenuItem.Click += new System.EventHandler(this.susramParserConfigurationToolStripMenuItem_Click);
            // 
            // SMI_Menu_View
            // 
            this.SMI_Menu_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SMI_Menu_View_Basic,
            this.SMI_Menu_View_Advanced});
            this.SMI_Menu_View.Name = "SMI_Menu_View";
            this.SMI_Menu_View.Size = new System.Drawing.Size(44, 20);
            this.SMI_Menu_View.Text = "&View";
            this.SMI_Menu_View.DropDownOpening += new System.EventHandler(this.SMI_Menu_View_DropDownOpening);
            // 
            // SMI_Menu_View_Basic
            // 
            this.SMI_Menu_View_Basic.Name = "SMI_Menu_View_Basic";
            this.SMI_Menu_View_Basic.Size = new System.Drawing.Size(127, 22);
            this.SMI_Menu_View_Basic.Text = "&Basic";
            this.SMI_Menu_View_Basic.Click += new System.EventHandler(this.SMI_Menu_View_Basic_Click);
            // 
            // SMI_Menu_View_Advanced
            // 
            this.SMI_Menu_View_Advanced.Name = "SMI_Menu_View_Advanced";
            this.SMI_Menu_View_Advanced.Size = new System.Drawing.Size(127, 22);
            this.SMI_Menu_View_Advanced.Text = "&Advanced";
            this.SMI_Menu_View_Advanced.Click += new System.EventHandler(this.SMI_Menu_View_Advanced_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.platformInformationToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // platformInformationToolStripMenuItem
            // 
            this.platformInformationToolStripMenuItem.Name = "platformInformationToolStripMenuItem";
            this.platformInformationToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.platformInformationToolStripMenuItem.Text = "PlatformType Information";
            this.platformInformationToolStripMenuItem.Click += new System.EventHandler(this.platformInformationToolStripMenuItem_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMeDiagProgresBar,
            this.stripStatusLabel1,
            this.stripStatusLabel2,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel1,
            this.FwLed});
            this.statusStrip1.Location = new System.Drawing.Point(0, 821);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 13, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1033, 24);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripMeDiagProgresBar
            // 
            this.toolStripMeDiagProgresBar.MarqueeAnimationSpeed = 0;
            this.toolStripMeDiagProgresBar.Name = "toolStripMeDiagProgresBar";
            this.toolStripMeDiagProgresBar.Size = new System.Drawing.Size(100, 18);
            this.toolStripMeDiagProgresBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // stripStatusLabel1
            // 
            this.stripStatusLabel1.AutoSize = false;
            this.stripStatusLabel1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.stripStatusLabel1.Name = "stripStatusLabel1";
            this.stripStatusLabel1.Size = new System.Drawing.Size(140, 19);
            // 
            // stripStatusLabel2
            // 
            this.stripStatusLabel2.AutoSize = false;
            this.stripStatusLabel2.Margin = new System.Windows.Forms.Padding(10, 3, 10, 2);
            this.stripStatusLabel2.Name = "stripStatusLabel2";
            this.stripStatusLabel2.Size = new System.Drawing.Size(140, 19);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(617, 19);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(74, 19);
            this.toolStripStatusLabel1.Text = "FW Status";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabel1.Visible = false;
            // 
            // FwLed
            // 
            this.FwLed.AutoSize = false;
            this.FwLed.BackColor = System.Drawing.Color.DarkGray;
            this.FwLed.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.FwLed.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.FwLed.Margin = new System.Windows.Forms.Padding(0, 3, 10, 2);
            this.FwLed.Name = "FwLed";
            this.FwLed.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.FwLed.Size = new System.Drawing.Size(20, 19);
            this.FwLed.Visible = false;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 300;
            this.toolTip1.ReshowDelay = 100;
            // 
            // DG_IpmiCmds_REQ
            // 
            this.DG_IpmiCmds_REQ.AllowUserToAddRows = false;
            this.DG_IpmiCmds_REQ.AllowUserToDeleteRows = false;
            this.DG_IpmiCmds_REQ.AllowUserToResizeRows = false;
            this.DG_IpmiCmds_REQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DG_IpmiCmds_REQ.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DG_IpmiCmds_REQ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_IpmiCmds_REQ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn51,
            this.dataGridViewTextBoxColumn52,
            this.dataGridViewTextBoxColumn56});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_IpmiCmds_REQ.DefaultCellStyle = dataGridViewCellStyle2;
            this.DG_IpmiCmds_REQ.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DG_IpmiCmds_REQ.Location = new System.Drawing.Point(12, 229);
            this.DG_IpmiCmds_REQ.Margin = new System.Windows.Forms.Padding(1);
            this.DG_IpmiCmds_REQ.MultiSelect = false;
            this.DG_IpmiCmds_REQ.Name = "DG_IpmiCmds_REQ";
            this.DG_IpmiCmds_REQ.ReadOnly = true;
            this.DG_IpmiCmds_REQ.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DG_IpmiCmds_REQ.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DG_IpmiCmds_REQ.RowHeadersVisible = false;
            this.DG_IpmiCmds_REQ.RowHeadersWidth = 21;
            this.DG_IpmiCmds_REQ.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DG_IpmiCmds_REQ.RowTemplate.Height = 24;
            this.DG_IpmiCmds_REQ.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.DG_IpmiCmds_REQ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DG_IpmiCmds_REQ.Size = new System.Drawing.Size(923, 47);
            this.DG_IpmiCmds_REQ.TabIndex = 60;
            this.toolTip1.SetToolTip(this.DG_IpmiCmds_REQ, "Data Bytes Format:\r\nDiag(0x06): FF FF FF FF ...\r\nString(0x01): abc ...\r\nUnsigned(0" +
        "x04): 12345;\r\nSigned(");
            this.DG_IpmiCmds_REQ.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.RawFrame_DG_REQ_EditingControlShowing);
            // 
            // dataGridViewTextBoxColumn51
            // 
            this.dataGridViewTextBoxColumn51.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.NullValue = null;
            this.dataGridViewTextBoxColumn51.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn51.FillWeight = 30F;
            this.dataGridViewTextBoxColumn51.HeaderText = "NetFn/LUN";
            this.dataGridViewTextBoxColumn51.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn51.Name = "dataGridViewTextBoxColumn51";
            this.dataGridViewTextBoxColumn51.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn52
            // 
            this.dataGridViewTextBoxColumn52.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.NullValue = null;
            this.dataGridViewTextBoxColumn52.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn52.FillWeight = 30F;
            this.dataGridViewTextBoxColumn52.HeaderText = "Cmd";
            this.dataGridViewTextBoxColumn52.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn52.Name = "dataGridViewTextBoxColumn52";
            this.dataGridViewTextBoxColumn52.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn56
            // 
            this.dataGridViewTextBoxColumn56.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn56.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn56.HeaderText = "Data Bytes; format: LSB ... xx xx ... MSB";
            this.dataGridViewTextBoxColumn56.MaxInputLength = 160;
            this.dataGridViewTextBoxColumn56.Name = "dataGridViewTextBoxColumn56";
            this.dataGridViewTextBoxColumn56.ReadOnly = true;
            // 
            // DG_HeciCmds_REQ
            // 
            this.DG_HeciCmds_REQ.AllowUserToAddRows = false;
            this.DG_HeciCmds_REQ.AllowUserToDeleteRows = false;
            this.DG_HeciCmds_REQ.AllowUserToResizeRows = false;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
        }
        #endregion
    }
}
