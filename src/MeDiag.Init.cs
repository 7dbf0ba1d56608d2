using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BELBERIA.Properties;
using Common;
using Common.Communication;
using Common.Communication.HECI;
using Common.Communication.IPMI;
using Common.Communication.Trace;
using Common.Susram;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region Construction

        /// <summary>
        /// Creates the window: the designer parts, then the tables and run-time controls that the
        /// rest of the class reads (view tab lists, tab availability, navigation hints, control
        /// gating, trace filters, compliance groups, override menu, charts view).
        /// </summary>
        public MeDiag()
        {
            InitializeComponent();

            // The frame grids are written through Rows[0]; each holds exactly one row.
            foreach (DataGridView grid in new DataGridView[] { myReqData, myRespData, DG_HeciCmds_REQ, DG_HeciCmds_RES, DG_IpmiCmds_REQ, DG_IpmiCmds_RES })
            {
                if (grid.Rows.Count == 0)
                    grid.Rows.Add();
            }
            myReqData.Rows[0].Cells[0].Value = UNDEFINED;

            // Values written to the firmware by the logger radio buttons.
            radioButtonNoErr.Tag = ERROR_FILTER.NONE;
            radioButtonLowErr.Tag = (ERROR_FILTER)1;
            radioButtonHighErr.Tag = (ERROR_FILTER)2;
            radioButtonCritErr.Tag = (ERROR_FILTER)3;
            radioButtonBufferedMode.Tag = BufferMode.BUFFER_LOG_GROUPS;
            radioButtonBlockingMode.Tag = BufferMode.Blocking;

            // Tab sets of the two views; the designer order is the advanced one.
            _advancedViewTabs = tabConSMB.TabPages.Cast<TabPage>().ToArray();
            _basicViewTabs = new TabPage[] { tabPgCtrl, tabReports, tabPgCmpTests };

            // Interfaces each tab needs; a tab not listed works over every interface.
            _tabValidChannels[tabHECI] = new HashSet<ChannelType> { ChannelType.HECI, ChannelType.AGENT };
            _tabValidChannels[tabIPMI] = new HashSet<ChannelType> { ChannelType.RMCPP, ChannelType.IPMB, ChannelType.IPMI_EC };
            _tabValidChannels[tabPgCtrl] = new HashSet<ChannelType> { ChannelType.SMBUS, ChannelType.HECI, ChannelType.RMCPP, ChannelType.IPMB, ChannelType.AGENT };

            // Alt+<number> hints, one per main tab.
            foreach (TabPage page in _advancedViewTabs)
            {
                _tabPageNaviHints[page] = new ToolTip(components) { Active = true, ShowAlways = true };
            }

            // Trace event-filter check boxes, one per supported filter.
            foreach (PlatformConfig.TraceEventId eventId in SupportedTraceEventFilters)
            {
                CheckBox checkBox = new CheckBox
                {
                    Name = "checkBoxEventFilter" + eventId.Name.Replace(" ", string.Empty),
                    Text = eventId.Name,
                    Tag = eventId,
                    AutoSize = true
                };
                checkBox.CheckedChanged += checkBoxEventFilter_CheckedChanged;
                flowLayoutPanelEventFilter.Controls.Add(checkBox);
            }

            // Controls enabled by interface and platform (report check boxes without a report
            // class stay out, so PrepareControls hides them).
            ChannelType allInterfaces = ChannelType.SMBUS | ChannelType.HECI | ChannelType.RMCPP | ChannelType.IPMB | ChannelType.AGENT | ChannelType.IPMI_EC;
            ChannelType traceInterfaces = ChannelType.SMBUS | ChannelType.HECI | ChannelType.RMCPP | ChannelType.IPMB | ChannelType.AGENT;
            foreach (var item in ReportsMappingCollection)
            {
                if (ReportsList.Any(r => r.Id == item.Key))
                    ControlsValidForPlaformConfig[item.Value] = new ControlConfig(item.Value) { Channel = allInterfaces };
            }
            foreach (CheckBox checkBox in flowLayoutPanelEventFilter.Controls.OfType<CheckBox>())
            {
                ControlsValidForPlaformConfig[checkBox] = new ControlConfig(checkBox) { Channel = traceInterfaces };
            }

            // Compliance test groups and the two "select all" boxes.
            complianceTestsGroupsController = new List<ComplianceTestsGroupInfo>
            {
                new ComplianceTestsGroupInfo(TestsGroup.BIOS_MESSAGES, checkBoxTstGrpBIOSMessages),
                new ComplianceTestsGroupInfo(TestsGroup.FW_STATUS, checkBoxTstGrpFwStatus),
                new ComplianceTestsGroupInfo(TestsGroup.PTU, checkBoxTstGrpPTUGroup),
                new ComplianceTestsGroupInfo(TestsGroup.PTAS, checkBoxTstGrpPTASGroup),
                new ComplianceTestsGroupInfo(TestsGroup.MIC, checkBoxTstGrpMICRBGroup),
                new ComplianceTestsGroupInfo(TestsGroup.PWR_STATES, checkBoxTstGrpPwrStates),
                new ComplianceTestsGroupInfo(TestsGroup.CUPS, CUPS),
                new ComplianceTestsGroupInfo(TestsGroup.NMCRB, checkBoxTstGrpNMCRBGroup),
                new ComplianceTestsGroupInfo(TestsGroup.RMESDC, checkBoxTstGrpRMSDCGroup),
                new ComplianceTestsGroupInfo(TestsGroup.PECI, checkBoxTstGrpPECIGroup),
                new ComplianceTestsGroupInfo(TestsGroup.BS, checkBoxTstGrpBSGroup),
                new ComplianceTestsGroupInfo(TestsGroup.NM, checkBoxTstGrpNMGroup),
                new ComplianceTestsGroupInfo(TestsGroup.MCTP, checkBoxTstGrpMCTPGroup),
                new ComplianceTestsGroupInfo(TestsGroup.SIEN, checkBoxTstGrpSiEnGroup),
                new ComplianceTestsGroupInfo(TestsGroup.NM_OPTIONAL, checkBoxNMOptional),
                new ComplianceTestsGroupInfo(TestsGroup.SMART_CLST, checkBoxTstGrpSmartClst),
                new ComplianceTestsGroupInfo(TestsGroup.PTT, checkBoxTstGrpPTTGroup),
                new ComplianceTestsGroupInfo(TestsGroup.BOOT_GUARD, checkBoxTstGrpBtGGroup),
                new ComplianceTestsGroupInfo(TestsGroup.FDV, checkBoxTstGrpFDVGroup),
            };
            allComplianceTestsController = new GroupingCheckBoxInfo(AllTests_checkBox);
            allReportsController = new GroupingCheckBoxInfo(checkInfoSelectAll);

            _complianceTestControler = new ComplianceTestControler(this);
            _complianceTestControler.RegisterProcessMessageCallback(crossThreadGuiUpdateCallback);
            // No interface yet: the same configuration ComplianceTestsDisable sets.
            _complianceTestControler.MeConfiguration = new MeConfigType { PlatformType = new PlatformType(ServerSegment.Unknown), HardwareConfig = 0, Features = 0 };
            testsRequester = new TestsRequester();

            // "Override All Features to ON": the current platform, then one item per platform.
            currentAllFeaturesToolStripMenuItem.Click += OverrideOnPlatformMenuItem_Click;
            currentAllFeaturesToolStripMenuItem.Click += OverrideFwFeaturesMenuItem_Click;
            overrideOnPlatformMenuItems.Add(currentAllFeaturesToolStripMenuItem);
            foreach (PlatformType platformType in platformTypeList)
            {
                // One item per platform: not the "no platform" and "all platforms" values, and not
                // a second spelling of a segment already listed.
                if (string.IsNullOrEmpty(platformType.Name) || platformType.ServerSegment == ServerSegment.None ||
                    platformType.ServerSegment == ServerSegment.All || overrideOnPlatformMenuItems.Any(i => i.Text == platformType.Name))
                    continue;
                PlatformType forced = platformType;
                ToolStripMenuItem item = new ToolStripMenuItem(platformType.Name);
                item.Click += OverrideOnPlatformMenuItem_Click;
                item.Click += (s, ev) => OverrideFwFeatures(((ToolStripMenuItem)s).Checked, forced);
                overrideOnPlatformMenuItems.Add(item);
            }

            // Views living in their own tabs.
            _chartsView = new ChartsView(this, tabConSMB) { Dock = DockStyle.Fill };
            tabPageCharts.Controls.Add(_chartsView);
            tabPageNMDebug.Controls.Add(new NmDebugModuleHelpers.NmDebugView(this) { Dock = DockStyle.Fill });
            tabPageTLB.Controls.Add(new TLB.TlbView { Dock = DockStyle.Fill });
            tabVolumetric.Controls.Add(new VolumetricAirflow.AirflowCalculator { Dock = DockStyle.Fill });
            _idlm = new IDLM();

            ChannelStateChanged += MeDiag_ChannelStateChanged;
            InterfaceOpened += MeDiag_ChannelStateChanged;
        }

        /// <summary>
        /// Loads the command definitions and fills the command tabs, the test list and the report
        /// choices, restores what MeDiag_FormClosed saved, selects the view and starts the log
        /// window timer.
        /// </summary>
        private void MeDiag_Load(object sender, EventArgs e)
        {
            try
            {
                InitializeDiagnostic();
                InitializeIpmi();
                InitializeHeci();
                MDES.InitializeMDES();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, "Loading command definitions");
            }

            try
            {
                CreateCommandGroupButtons();
                SetupCommandsSearchBox();
                RefreshCommandButtons();
                RefreshCommandsGroup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, "Command groups");
            }

            try
            {
                Create_TestsListView();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, "Compliance tests");
            }

            // Values saved when the window was last closed.
            Settings settings = Settings.Default;
            textPwrLoadApp.Text = settings.CPUloadAppPath;
            textMemoryPwrLoadApp.Text = settings.MemLoadAppPath;
            textPowrReadApp.Text = settings.powerReadAppPath;
            textHPIOLoadApp.Text = settings.HPIOloadAppPath;
            textTpmApp.Text = settings.TPMAppPath;
            textTestTimeout.Text = settings.BootTestTimeout.ToString(CultureInfo.InvariantCulture);
            textTestMICexpectedCards.Text = settings.TestMICExpectedCards.ToString(CultureInfo.InvariantCulture);
            textTestMICAddressBMC.Text = settings.TestMICAddressBMC.ToString("X2");
            checkBoxShowLog.Checked = settings.ComplianceTestsShowLog;
            checkBoxGenerateLog.Checked = settings.ComplianceTestsGenerateReport;
            if (!string.IsNullOrEmpty(settings.SusramXmlPath))
                SusramParser.SusramXmlPath = settings.SusramXmlPath;
            if (!string.IsNullOrEmpty(settings.SusramConfigRemoteDirectory))
                XmlContentParser.XmlRemoteDirectory = settings.SusramConfigRemoteDirectory;
            if (!string.IsNullOrEmpty(settings.SusramDllRemoteDirectory))
                XmlContentParser.DllRemoteDirectory = settings.SusramDllRemoteDirectory;
            // The charted commands MeDiag_FormClosed saved; they are looked up among the command
            // definitions loaded above.
            _chartsView.LoadSettings();

            autoConnectToolStripMenuItem.Checked = settings.Autoconnect;
            autoGetToolStripMenuItem.Checked = settings.Autoget;
            autoFetchReportToolStripMenuItem.Checked = settings.AutoFetch;
            logOutgoingFramesToolStripMenuItem.Checked = settings.LogOutgoingFrames;
            comboInfoFreq.SelectedIndex = 0;

            // The saved view and its last tab.
            if (settings.gView.Equals(BASIC_VIEW))
            {
                tabConSMB.TabPages.Clear();
                tabConSMB.TabPages.AddRange(_basicViewTabs);
                if (0 <= settings.gLastTabBasic && settings.gLastTabBasic < tabConSMB.TabCount)
                    tabConSMB.SelectedIndex = settings.gLastTabBasic;
                if (Platform != null) Platform.LogOutgoingFrames = false;
            }
            else if (0 <= settings.gLastTabAdvanced && settings.gLastTabAdvanced < tabConSMB.TabCount)
            {
                tabConSMB.SelectedIndex = settings.gLastTabAdvanced;
            }

            PrepareControls();
            ReportsChecksRefresh(ReportsId.NONE);
            OnTabPageChanged();

            logTimer.Interval = 100;
            logTimer.Start();
        }

        /// <summary>
        /// The HECI module and IPMI group radio buttons (Tag = module or group code as a byte);
        /// the first of each is checked, which fills its command list.
        /// </summary>
        private void CreateCommandGroupButtons()
        {
            flowLayoutPanelHeciGroup.Controls.Clear();
            foreach (var module in HeciFrame.Modules)
            {
                RadioButton radioButton = new RadioButton
                {
                    Name = string.Format("radioButtonHeciGroup{0}", module.Value.Module),
                    Tag = (byte)module.Value.Module,
                    Text = module.Value.Name,
                    AutoSize = true
                };
                radioButton.CheckedChanged += radioButtonHeciGroup_CheckedChanged;
                flowLayoutPanelHeciGroup.Controls.Add(radioButton);
            }

            flowLayoutPanelRmcppGroups.Controls.Clear();
            foreach (var group in IpmiFrame.Groups)
            {
                RadioButton radioButton = new RadioButton
                {
                    Name = string.Format("radioButtonRmcppGroup{0}", group.Value.Group),
                    Tag = (byte)group.Value.Group,
                    Text = group.Value.Name,
                    AutoSize = true
                };
                radioButton.CheckedChanged += radioButtonRmcppGroup_CheckedChanged;
                flowLayoutPanelRmcppGroups.Controls.Add(radioButton);
            }

            RadioButton first = flowLayoutPanelHeciGroup.Controls.OfType<RadioButton>().FirstOrDefault();
            if (first != null) first.Checked = true;
            first = flowLayoutPanelRmcppGroups.Controls.OfType<RadioButton>().FirstOrDefault();
            if (first != null) first.Checked = true;
        }
        #endregion
    }
}
