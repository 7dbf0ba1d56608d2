using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;
using Common.Communication.SMBUS;
using Common.Communication.Trace;
using BELBERIA.ComplianceTests;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region Constants
        public const string BASIC_VIEW = "Basic";
        public const string ADVANCED_VIEW = "Advanced";
        public const string UNDEFINED = "--";
        #endregion

        #region Static fields
        public static CommChannel Channel;
        public static PlatformConfig Platform;
        private static List<DiagnosticRequest> _allDiagCommands;
        private static List<HeciRequest> HeciCommands;
        private static List<IpmiRequest> IpmiCommands;
        public static List<PlatformType> platformTypeList;
        private static IgnitionDiagnostics.LogString LogStrings;
        public static List<IReport> ReportsList;
        private static PlatformConfig.TraceEventId[] SupportedTraceEventFilters;
        public static IEnumerable<MDESEventGroup> SupprotedEventGroups =
            Enum.GetValues(typeof(MDESEventGroup)).Cast<MDESEventGroup>().ToArray();
        #endregion

        #region Events
        public event ChannelStateChangedHandler InterfaceOpened;
        #endregion

        #region Platform and tab tables
        private Dictionary<Control, ControlConfig> _controlsValidForPlaformConfig = new Dictionary<Control, ControlConfig>();
        private Dictionary<TabPage, HashSet<ChannelType>> _tabValidChannels = new Dictionary<TabPage, HashSet<ChannelType>>();
        private Dictionary<TabPage, HashSet<ServerSegment>> _tabValidPlatforms = new Dictionary<TabPage, HashSet<ServerSegment>>();
        private Dictionary<TabPage, Tuple<ValidationExpresion, string>> _tabValidExpresion = new Dictionary<TabPage, Tuple<ValidationExpresion, string>>();
        private Dictionary<TabPage, ToolTip> _tabPageNaviHints = new Dictionary<TabPage, ToolTip>();
        private TabPage[] _basicViewTabs;
        private TabPage[] _advancedViewTabs;
        private List<ToolStripMenuItem> overrideOnPlatformMenuItems = new List<ToolStripMenuItem>();
        private Control previousControl;
        private bool autoGetPasssed;
        #endregion

        #region Views and helpers
        private ChartsView _chartsView;
        private IDLM _idlm;
        #endregion

        #region Compliance tests
        private ComplianceTestControler _complianceTestControler;
        private TestsRequester testsRequester;
        private Point requesterBoxLocation = new Point(0, 0);
        private int MessageShowCnt;
        private GlobalTestsStateType _lastGlobalTestsStateType;
        public string guiMessageBoxText = string.Empty;
        private List<ComplianceTestsGroupInfo> complianceTestsGroupsController = new List<ComplianceTestsGroupInfo>();
        private GroupingCheckBoxInfo allComplianceTestsController;
        private GroupingCheckBoxInfo allReportsController;
        #endregion

        #region Trace
        private Queue<TraceFrame> _traceFramesQueue = new Queue<TraceFrame>();
        private ConcurrentQueue<SMBusFrame> _traceSMBusFramesQueue = new ConcurrentQueue<SMBusFrame>();
        private Thread _traceFramesHandlerThread;
        private DateTime _traceConsoleTimeStamp;
        private TraceFrame referenceFrame;
        private StringBuilder rtfForTrace = new StringBuilder();
        private object traceTextLocker = new object();
        private object _lockXmlLogFile = new object();
        private string _xmlLogFilePath;
        private string _xmlLogFileClosingTag = string.Empty;
        private List<Control> traceControlsWithToolTip = new List<Control>();
        private RadioButton properControlForLoggerState;
        private RadioButton properControlForErrorLevel;
        private RadioButton properControlForBufferMode;
        private Dictionary<CheckBox, bool> properControlsStateForEventFilter = new Dictionary<CheckBox, bool>();
        private bool showToolTip;
        private bool _fillingSvenCatalogs;
        private bool _svenCatalogsRefill;
        #endregion

        #region Log window
        private StringBuilder logContent = new StringBuilder();
        private object logLocker = new object();
        private object locker = new object();
        private string saveLogFileName = string.Empty;
        #endregion

        #region Tab highlighting
        private bool HighlightReportsTab;
        private bool HighlightChartsTab;
        private System.Windows.Forms.Timer FeedbackTimer;
        #endregion

        #region Commands tabs
        private int _autoRefreshSleepTime;
        private ComboBoxAutoComplete DiagCmdsComboAutoComplete;
        private ComboBoxAutoComplete HeciCmdsComboAutoComplete;
        private ComboBoxAutoComplete IpmiCmdsComboAutoComplete;
        private Keys _cellModifiers;
        private DataGridViewColumn _typeColumn;
        private DataGridViewCell _typeCell;
        private DataGridViewComboBoxColumn _rawTypeColumn;
        #endregion

        #region Reports
        private IEnumerable<byte> _reportsDataForHexLog = new byte[0];
        private List<Tuple<char, DateTime>> _fastLinkClick = new List<Tuple<char, DateTime>>();
        private TimeSpan _fastLinkClickTimeout = TimeSpan.FromSeconds(1);
        private bool reportsTerminated;
        private bool refreshingReportChecks;
        #endregion

        #region Busy flags
        private bool _isReportWorking;
        private bool _isTraceWorking;
        private bool _isCTWorking;
        private bool _isAutoWorking;
        private bool _isMICWorking;
        private bool _isDiagAutoRefreshWorking;
        private bool _isIPMIAutoRefreshWorking;
        private bool _isHECIAutoRefreshWorking;
        private bool _isTraceLogLoading;
        #endregion

        #region Helpers without another home
        /// <summary>
        /// Stops (handle) or resumes (IntPtr.Zero) the drawing of a window while the trace box is
        /// rebuilt.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);

        private static void LockWindow(IntPtr handle)
        {
            try
            {
                LockWindowUpdate(handle);
            }
            catch (Exception)
            {
                // No user32 (Mono on Linux): drawing simply goes on.
            }
        }

        /// <summary>
        /// The message of the exception followed by the messages of its inner exceptions, one a line.
        /// </summary>
        private static string GetExceptionHandlingCallStack(MeDiagException e)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception ex = e; ex != null; ex = ex.InnerException)
            {
                sb.AppendLine(ex.Message);
            }
            return sb.ToString();
        }
        #endregion
    }
}
