/*
 * Keeps the latest firmware diagnostic responses and exposes them as typed properties. Each
 * refresh method sends one request on Channel and hands the response to Load, which caches it by
 * command code (event filters also by group) and, for version responses, resets the uptime and
 * last-reset time. Getters read that cache and fall back to 0 or a default when nothing was
 * loaded; forced values for platform type, features and SW configuration take precedence over it.
 * Setters send a request and, with VerifySetValues on, refresh and compare. SetMEUptime advances
 * the uptime from frame timestamps under a lock it shares with Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.Trace;
using Common.Susram;

namespace BELBERIA
{
    public class PlatformConfig
    {
        /// <summary>
        /// One trace event filter the window offers: its group, its bit in the group's filter mask
        /// and the name shown.
        /// </summary>
        public class TraceEventId
        {
            public TraceEventGroup Group { get; set; }
            public TraceEventFilter Filter { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Starts as a default instance whose DiagCommands and HwDictionary are null until
        /// ResetConfig supplies them.
        /// </summary>
        private static PlatformConfig _configInstance = new PlatformConfig();

        /// <summary>
        /// The configuration in use; ResetConfig replaces it.
        /// </summary>
        public static PlatformConfig ConfigInstance { get { return _configInstance; } }

        /// <summary>
        /// Drops everything cached and forced: a new configuration becomes ConfigInstance. The
        /// outgoing-frames log switch is kept.
        /// </summary>
        public static PlatformConfig ResetConfig(IEnumerable<DiagnosticRequest> diagCommands, CommChannel channel, Dictionary<HWConfiguration, bool> hwDictionary)
        {
            var config = new PlatformConfig
            {
                DiagCommands = diagCommands,
                HwDictionary = hwDictionary,
                LogOutgoingFrames = _configInstance.LogOutgoingFrames
            };
            // Channel stores into MeDiag.Channel, so this call changes the channel before the new
            // instance becomes ConfigInstance.
            config.Channel = channel;
            _configInstance = config;
            return config;
        }

        /// <summary>
        /// Guards _uptime and _lastMeReset, which Load and SetMEUptime both write. Monitor locks
        /// are reentrant, so SetMEUptime can call GetVersionRefresh while holding it and Load
        /// re-enters it on the same thread.
        /// </summary>
        private readonly Object _lockObject = new object();
        /// <summary>
        /// Holds only the latest successful diagnostic response per command code; each Load of the
        /// same code overwrites the entry.
        /// </summary>
        private readonly Dictionary<DiagnosticCode, DiagnosticResponse> _responses = new Dictionary<DiagnosticCode, DiagnosticResponse>();
        /// <summary>
        /// Per-group filter responses; _responses keeps just the last group read under
        /// GetEventFilter, so group values must come from here.
        /// </summary>
        private readonly Dictionary<TraceEventGroup, DiagnosticResponse> _eventFilterResponses = new Dictionary<TraceEventGroup, DiagnosticResponse>();

        private TimeSpan _uptime = TimeSpan.Zero;
        private DateTime _lastMeReset = DateTime.MinValue;
        /// <summary>
        /// Timestamp of the last frame seen by SetMEUptime; zero means none has been recorded since
        /// the last sync or reset.
        /// </summary>
        private TimeSpan _previousFrameUptime = TimeSpan.Zero;
        public bool MeOn { get; set; }
        public bool VerifySetValues { get; set; }
        public bool TimerAliveState { get; set; }
        public bool LogOutgoingFrames { get; set; }

        /// <summary>
        /// The hardware configuration bits assumed while no ME configuration has been read.
        /// </summary>
        public Dictionary<HWConfiguration, bool> HwDictionary { get; set; }
        
        /// <summary>
        /// Frame time SetMEUptime must exceed before it tries to sync the uptime; each failed sync
        /// pushes it back by ME_UPTIME_SYNC_WAIT.
        /// </summary>
        private TimeSpan _nextSyncTime;
        private readonly TimeSpan ME_UPTIME_SYNC_WAIT = TimeSpan.FromSeconds(5);

        // Forced
        private PlatformType _forcedPlatformType;
        /// <summary>
        /// For the three forced values, null means no override is in effect.
        /// </summary>
        private FWFeatures? _forcedFWFeatures;
        private SWConfiguration? _forcedSW;

        /// <summary>
        /// Platform is evaluated from response and current settings.
        /// </summary>
        public PlatformConfig()
        {
            // The first uptime sync is tried only after frames report more than 5 seconds.
            _nextSyncTime = ME_UPTIME_SYNC_WAIT;
            VerifySetValues = false;
            MeOn = false;
        }

        /// <summary>
        /// The channel the requests go through: the one shared with the main window.
        /// </summary>
        public CommChannel Channel { get { return MeDiag.Channel; } set { MeDiag.Channel = value; } }
        public IEnumerable<DiagnosticRequest> DiagCommands { get; set; }

        public PlatformType PlatformType
        {
            get
            {
                // A forced value beats any cached response, and only ForcePlatformType or the
                // setter change it: it holds across refreshes until the override is taken off.
                if (_forcedPlatformType != null)
                    return (PlatformType)_forcedPlatformType;

                // The image version's server segment is preferred over the ME configuration
                // response, since ImageVersionRefresh is what GetMEConfig uses outside the normal
                // state.
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetImageVersion, out r))
                    return Utils.ServerSegmentToPlatformType(((GetImageVersionResponse)r).ServerSegment);
                if (_responses.TryGetValue(DiagnosticCode.GetMEConfig, out r))
                    return ((GetMEConfigResponse)r).PlatformType;

                // With nothing forced or loaded the platform is PlatformType(0).
                return new PlatformType(0);
            }
            set
            {
                _forcedPlatformType = value;
            }
        }

        public int SusramSize
        {
            get
            {
                // The same size is used for every platform; only the PlatformType passed to the
                // parser varies.
                return 2048;
            }
        }

        public ISusramParser GetSusram(ICommChannel channel)
        {
            // The parser takes PlatformType as it is now, so a ForcePlatformType or refresh
            // beforehand changes how the image is parsed.
            var susram = new SusramParser(PlatformType, SusramSize);
            susram.GetSusram(channel);

            return susram;
        }

        public ISusramParser LoadSusram(byte[] susramData)
        {
            // Same parser setup as GetSusram, but the bytes come from the caller instead of the
            // channel.
            var susram = new SusramParser(PlatformType, SusramSize);
            susram.LoadSusram(susramData);

            return susram;
        }

        /// <summary>
        /// Parses a syserror dump: the same layout as a SUSRAM image.
        /// </summary>
        public ISusramParser LoadSyserror(byte[] syserrorData)
        {
            return LoadSusram(syserrorData);
        }

        public HWConfiguration HW
        {
            get
            {
                // A loaded ME configuration wins; HwDictionary is only the fallback.
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetMEConfig, out r))
                    return ((GetMEConfigResponse)r).HWConfig;

                var hwValues = HwDictionary ?? new Dictionary<HWConfiguration, bool>();

                var config = (HWConfiguration)0;

                // Keys whose value is true are ORed together through byte, keeping the low eight
                // bits of each. Example: A=0x01 true, B=0x04 true, C=0x02 false gives 0x05.
                foreach (var hw in hwValues)
                {
                    if (hw.Value)
                        config = (HWConfiguration)((byte)config | (byte)hw.Key);
                }

                return config;
            }
        }

        public SWConfiguration SW
        {
            get
            {
                // A forced value wins even over a loaded ME configuration, until ForceSW(false) or
                // MEConfigurationRefresh clears it.
                if (_forcedSW != null)
                    return (SWConfiguration)_forcedSW;

                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetMEConfig, out r))
                    return ((GetMEConfigResponse)r).SWConfig;

                return 0;
            }
            set
            {
                _forcedSW = value;
            }
        }

        public bool NMEnabled
        {
            get
            {
                // Once the feature bits are known they tell whether the node manager runs.
                // Without them it is read from the SW configuration.
                if (FWFeatures != 0)
                    return FWFeatures.HasFlag(FWFeatures.NM);
                return SW.HasFlag(SWConfiguration.NetworkManagerOn);
            }
        }

        public byte SMBusAddress
        {
            get
            {
                // 0 until SMBusAddressRefresh has loaded a response, which LoggerWorkMode treats
                // as the proxy bit being clear.
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetSMBusAddress, out r))
                    return ((GetSMBusAddressResponse)r).SMBusAddress;

                return 0;
            }
        }

        public UInt32 FWStatus
        {
            get
            {
                // FWStatus, FWStatusLow and FWState all read the same cached version response, so
                // one GetVersionRefresh updates all three.
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetVersion, out r))
                    return ((GetVersionResponse)r).FWStatus;

                return 0;
            }
        }

        public UInt16 FWStatusLow
        {
            get
            {
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetVersion, out r))
                    return ((GetVersionResponse)r).FWStatusLow;

                return 0;
            }
        }
        
        internal IgnitionDiagnostics.Fwsts1CurrentStateType FWState
        {
            get
            {
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetVersion, out r))
                    return ((GetVersionResponse)r).FWState;

                return 0;
            }
        }

        // ME Uptime
        public TimeSpan MEUptime
        {
            // Set only inside Load and SetMEUptime, both under _lockObject.
            get { return _uptime; }
            private set { _uptime = value; }
        }

        public DateTime MELastReset { get { return _lastMeReset; } }
        
        public LoggerMode LoggerWorkMode
        {
            get
            {
                DiagnosticResponse r;
                // Without a version response the mode is Disabled. Bit 1 of FWStatus set means
                // Agent; otherwise bit 7 of the SMBus address picks SMBusWithProxy. Example:
                // FWStatus 0x00, address 0x88 gives SMBusWithProxy; address 0x08 gives Disabled.
                if (_responses.TryGetValue(DiagnosticCode.GetVersion, out r))
                {
                    if ((FWStatus & 0x2) == 0)
                    {
                        if ((SMBusAddress & 0x80) != 0)
                            return LoggerMode.SMBusWithProxy;
                        else
                            return LoggerMode.Disabled;
                    }
                    else
                    {
                        return LoggerMode.Agent;
                    }
                }

                return LoggerMode.Disabled;
            }
        }

        public bool IsLoggerOn
        {
            get
            {
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetLoggerState, out r))
                    return ((GetLoggerStateResponse)r).IsLoggerOn;

                return false;
            }
            set
            {
                // The request is the first DiagCommands entry with the matching command code;
                // First throws InvalidOperationException when there is none.
                var onOff = value ? DiagnosticCode.TurnLoggerOn : DiagnosticCode.TurnLoggerOff;
                var req = DiagCommands.First(r => r.CommandCode == (int)onOff);

                // Send frame
                Channel.SendRequest(req);

                if (VerifySetValues)
                {
                    // The refresh runs before the comparison, so the getter reads the firmware's
                    // new answer rather than the old cache.
                    LoggerStateRefresh();
                    if (IsLoggerOn != value)
                        throw new MeDiagException("Logger state did not changed.");
                }
            }
        }

        public ERROR_FILTER ErrorFilter
        {
            get
            {
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetErrorFilter, out r))
                    return ((GetErrorFilterResponse)r).ErrorFilter;

                return 0;
            }
            set
            {
                // Create request
                var req = new SetErrorFilterRequest
                {
                    ErrorFilter = value
                };

                // Send frame
                Channel.SendRequest(req);

                if (VerifySetValues)
                {
                    ErrorFilterRefresh();
                    if (ErrorFilter != value)
                        throw new MeDiagException("Error filter state did not changed.");
                }
            }
        }

        public BufferMode BufferMode
        {
            get
            {
                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetBufferMode, out r))
                    return ((GetBufferModeResponse)r).BufferMode;

                return 0;
            }
            set
            {
                // Create request
                var req = new SetBufferModeRequest
                {
                    BufferMode = value
                };

                // Send frame
                Channel.SendRequest(req);

                if (VerifySetValues)
                {
                    BufferModeRefresh();
                    if (BufferMode != value)
                        throw new MeDiagException("Buffer mode did not changed.");
                }
            }
        }

        public FWFeatures FWFeatures
        {
            get
            {
                // A forced value is returned unmasked, while loaded features are cut to the low 13
                // bits by 0x1FFF.
                if (_forcedFWFeatures != null)
                    return (FWFeatures)_forcedFWFeatures;

                DiagnosticResponse r;
                if (_responses.TryGetValue(DiagnosticCode.GetMEFeatures, out r))
                    return (FWFeatures)(((GetMEFeaturesResponse)r).Features & 0x1FFF);

                return 0;
            }
            set
            {
                _forcedFWFeatures = value;
            }
        }

        // Event filters
        /// <summary>
        /// The cached filter mask of a group, 0 when it has not been read.
        /// </summary>
        public UInt32 GetEventFilter(TraceEventGroup group)
        {
            DiagnosticResponse r;
            // A cached entry that is not a GetEventFilterResponse raises NullReferenceException
            // instead of returning 0.
            if (_eventFilterResponses.TryGetValue(group, out r))
            {
                var resp = r as GetEventFilterResponse;
                if (resp == null)
                    throw new NullReferenceException();

                return resp.Filter;
            }

            return 0;
        }

        public IDictionary<TraceEventGroup, UInt32> GetEventFilters(IEnumerable<TraceEventGroup> groups, bool refresh = true)
        {
            var filters = new Dictionary<TraceEventGroup, UInt32>();
            foreach (var group in groups)
            {
                // With refresh set, one request goes out per group before the cache is read. With
                // refresh cleared, groups never loaded read as 0.
                if (refresh)
                    EventFilterRefresh(group);

                // Add throws ArgumentException if groups names the same group twice.
                filters.Add(group, GetEventFilter(group));
            }

            return filters;
        }

        /// <summary>
        /// Turns one filter of a group on or off. The group's other filters are sent as last read,
        /// and the mask is read back so the next change starts from the firmware's value.
        /// </summary>
        public void SetEventFilter(TraceEventGroup group, TraceEventFilter filter, bool set)
        {
            // Starts from the cached mask, which is 0 if the group was never read, so reading the
            // group first keeps its other filters. Example: cached 0x05, filter 0x02, set gives
            // 0x07; clearing filter 0x04 instead gives 0x01.
            var mask = GetEventFilter(group);
            mask = set ? mask | (UInt32)filter : mask & ~(UInt32)filter;

            // Create request
            var req = new SetEventFilterRequest
            {
                Group = group,
                Filter = mask
            };

            // Send frame
            Channel.SendRequest(req);

            // Unlike the other setters, the read-back happens even when VerifySetValues is off, so
            // the cache always follows the change.
            EventFilterRefresh(group);
            if (VerifySetValues)
            {
                if (GetEventFilter(group) != mask)
                    throw new MeDiagException(string.Format("Event filter for group {0} did not changed.", group));
            }
        }

        public void EventFilterRefresh(TraceEventGroup group)
        {
            var req = new GetEventFilterRequest
            {
                EventGroup = group
            };

            // Send frame
            var resp = Channel.SendRequest(req) as GetEventFilterResponse;

            Load(resp);
        }

        public void FWFeaturesRefresh()
        {
            var req = new GetMEFeaturesRequest();
            var resp = Channel.SendRequest(req) as DiagnosticResponse;
            Load(resp);

            // Cleared only after Load succeeds, so a failed refresh leaves any forced features in
            // place.
            _forcedFWFeatures = null;
        }

        public void BufferModeRefresh()
        {
            var req = new GetBufferModeRequest();
            var resp = Channel.SendRequest(req) as DiagnosticResponse;
            Load(resp);
        }

        public void ErrorFilterRefresh()
        {
            var req = new GetErrorFilterRequest();
            var resp = Channel.SendRequest(req) as DiagnosticResponse;
            Load(resp);
        }

        public void LoggerStateRefresh()
        {
            var req = new GetLoggerStateRequest();
            var resp = Channel.SendRequest(req) as DiagnosticResponse;
            Load(resp);
        }

        public void LoggerWorkModeRefresh()
        {
            // LoggerWorkMode needs both the version and the SMBus address responses.
            GetVersionRefresh();
            SMBusAddressRefresh();
        }

        public void GetVersionRefresh()
        {
            var req = new GetVersionRequest { Major = 0, Minor = 0 };
            var resp = Channel.SendRequest(req) as DiagnosticResponse;
            // A non-OK status clears MeOn before Load throws MeDiagException, so callers catch the
            // exception with MeOn already false.
            MeOn = resp.Status.Equals(DiagnosticResponseStatus.OK) ? true : false;
            Load(resp);
        }

        public void SMBusAddressRefresh()
        {
            var req = new GetSMBusAddressRequest();
            var resp = Channel.SendRequest(req) as DiagnosticResponse;
            Load(resp);
        }

        public void MEConfigurationRefresh()
        {
            var req = new GetMEConfigRequest();
            var resp = Channel.SendRequest(req) as GetMEConfigResponse;
            Load(resp);

            // The SW override is dropped only after a successful load, so fresh firmware values
            // show through again.
            _forcedSW = null;
        }

        public void ImageVersionRefresh()
        {
            // Get current image info
            DiagnosticRequest req = new GetCurrentImageRequest();
            // Only ImageNumber is taken from this reply; it is never loaded into the cache.
            var resp = Channel.SendRequest(req) as GetCurrentImageResponse;

            // A null reply from the first request throws NullReferenceException here before the
            // second request is sent.
            req = new GetImageVersionRequest { Image = resp.ImageNumber };
            var resp2 = Channel.SendRequest(req) as GetImageVersionResponse;
            Load(resp2);
        }

        public FwBasicInfo GetBasicInfo()
        {
            DiagnosticRequest req = new GetVersionRequest { Major = 0, Minor = 0 };
            // None of the three replies is passed to Load, so this call leaves the cache, MeOn and
            // the uptime untouched.
            var resp = Channel.SendRequest(req) as GetVersionResponse;

            // Get current image info
            req = new GetCurrentImageRequest();
            var resp1 = Channel.SendRequest(req) as GetCurrentImageResponse;

            req = new GetImageVersionRequest { Image = resp1.ImageNumber };
            var resp2 = Channel.SendRequest(req) as GetImageVersionResponse;

            // Bits 4, 5, 9, 10 and 11 are tested directly. Example: FWStatus 0x00000210 has bits 4
            // and 9 set, so manufactureMode and initState are true and the other three are false.
            uint FWStatus = resp.FWStatus;

            return new FwBasicInfo
                {
                    currentState = Frame.FWSTS1_CURSTATE(FWStatus),
                    operationalState = Frame.FWSTS1_OPSTATE(FWStatus),
                    operationalMode = Frame.FWSTS1_OPMODE(FWStatus),
                    errorCode = Frame.FWSTS1_ERRCODE(FWStatus),
                    manufactureMode = (FWStatus & (1 << 4)) != 0,
                    FPTState = (FWStatus & (1 << 5)) != 0,
                    initState = (FWStatus & (1 << 9)) != 0,
                    bupLoadState = (FWStatus & (1 << 10)) != 0,
                    updateState = (FWStatus & (1 << 11)) != 0,
                    versionFormatted = resp2.VersionString,
                    statusStrHex = "0x"+resp.FWStatus.ToString("X8"),
                    statusExtStrHex = "0x"+resp.FWStatusExt.ToString("X8"),
                };
        }

        public IgnitionDiagnostics.Fwsts1CurrentStateType GetFWState()
        {
            IgnitionDiagnostics.Fwsts1CurrentStateType state;

            // HECI and agent channels report the state without a diagnostic request. Every other
            // channel type costs a version round trip, which through Load also updates MeOn and
            // the uptime.
            if ((Channel.Type == ChannelType.Heci) ||
                (Channel.Type == ChannelType.HeciAgent))
            {
                if (Channel.Type == ChannelType.HeciAgent)
                {
                    // Need to get state from agent
                    var chAgent = Channel as AgentClient;
                    // A HeciAgent channel that is not an AgentClient raises
                    // NullReferenceException.
                    if (chAgent == null)
                        throw new NullReferenceException();

                    state = chAgent.GetFWState();
                }
                else
                {
                    // Get FW State from CSme library
                    state = Common.Communication.Heci.GetFWStateFromDll();
                }
            }
            else
            {
                GetVersionRefresh();

                state = FWState;
            }

            return state;
        }

        public void ForcePlatformType(bool enabled, ServerSegment serverSegment = default(ServerSegment))
        {
            // Disabling drops the override, so PlatformType goes back to the cached responses.
            if (enabled)
                _forcedPlatformType = new PlatformType(serverSegment);
            else
                _forcedPlatformType = null;
        }

        public void ForceFWFeatures(bool enabled, FWFeatures fwFeatures = (FWFeatures)0x1FFF)
        {
            // The default forces the 13 feature bits that loaded features are masked to.
            if (enabled)
                _forcedFWFeatures = fwFeatures;
            else
                _forcedFWFeatures = null;
        }

        public void ForceSW(bool enabled, SWConfiguration swConfiguration = (SWConfiguration)0xFFFF)
        {
            if (enabled)
                _forcedSW = swConfiguration;
            else
                _forcedSW = null;
        }

        internal MeConfigType GetMEConfig(bool refreshMEConfig = true, bool refreshFWFeatures = true)
        {
            // Get ME configuration: HW, SW, Platform, ME features
            if (refreshMEConfig)
            {
                // On a non-HECI channel this is one GetVersion round trip, and the feature check
                // further down can send a second one.
                if (GetFWState() == IgnitionDiagnostics.Fwsts1CurrentStateType.IGNINT_FWSTS1_CURSTATE_NORMAL)
                {
                    MEConfigurationRefresh();
                }
                else
                {
                    ImageVersionRefresh();

                    // Force SW configuration to none, bcs of we don't support override of configuration
                    ForceSW(true, 0);
                }
            }

            // Features are queried only over an open channel in the normal state. Otherwise they
            // are forced to zero, so stale or partial values are not shown. A forced platform
            // keeps the features forced with it until the override is taken off.
            refreshFWFeatures = refreshFWFeatures && _forcedPlatformType == null;
            if (refreshFWFeatures && Channel != null && Channel.IsOpen &&
                GetFWState() == IgnitionDiagnostics.Fwsts1CurrentStateType.IGNINT_FWSTS1_CURSTATE_NORMAL)
            {
                FWFeaturesRefresh();
            }
            else if (refreshFWFeatures)
            {
                ForceFWFeatures(true, 0);
            }

            // HW is cut to a byte and SW to 16 bits, so any higher bits do not reach MeConfigType.
            var meConfig = new MeConfigType
            {
                HardwareConfig = (byte)HW,
                SoftwareConfig = (ushort)SW,
                PlatformType = PlatformType,
                Features = FWFeatures
            };
            return meConfig;
        }

        public DiagnosticResponseStatus MEReset()
        {
            var req = new ForceMEResetRequest();
            // The reply is not loaded; only its status is returned, and a null reply throws
            // NullReferenceException.
            var resp = Channel.SendRequest(req) as DiagnosticResponse;

            return resp.Status;
        }

        public void SetMEUptime(uint mdesTimeStamp)
        {
            // One timestamp unit is 100 ticks, which is 10 microseconds. Example: 500000 units
            // gives 50,000,000 ticks, which is 5 seconds.
            var timeFromFrame = new TimeSpan((long)mdesTimeStamp * 100);

            lock (_lockObject)
            {
                // Until an uptime is known, frames only trigger a sync: once a frame passes
                // _nextSyncTime, GetVersionRefresh sets the uptime through Load and this frame
                // becomes the reference. If the firmware reports zero uptime, the next frame past
                // 5 seconds syncs again.
                if (MEUptime == TimeSpan.Zero)
                {
                    if (timeFromFrame > _nextSyncTime)
                    {
                        try
                        {
                            GetVersionRefresh();
                            _previousFrameUptime = timeFromFrame;
                            _nextSyncTime = ME_UPTIME_SYNC_WAIT;
                        }
                        catch (MeDiagException)
                        {
                            MEUptime = TimeSpan.Zero;
                            _nextSyncTime = _nextSyncTime + ME_UPTIME_SYNC_WAIT;
                        }
                    }
                    return;
                }

                    // Handle ME reset
                if (_previousFrameUptime != TimeSpan.Zero)
                {
                    if (timeFromFrame > _previousFrameUptime)
                    {
                        // Example: previous 10 s, current 12 s adds 2 s.
                        MEUptime += timeFromFrame - _previousFrameUptime;
                    }
                    else if (timeFromFrame + TimeSpan.FromSeconds(1) < _previousFrameUptime)
                    {
                        MEUptime = TimeSpan.Zero;
                        _previousFrameUptime = TimeSpan.Zero;
                        _nextSyncTime = ME_UPTIME_SYNC_WAIT;
                    }
                }
                _previousFrameUptime = timeFromFrame;

            }
        }
        
        public bool Load(DiagnosticResponse resp, bool throwEx = true)
        {
            // Check NULL
            if (resp == null)
            {
                if (throwEx)
                    throw new NullReferenceException();
                else
                    return false;
            }

            // The exception is built up front so the default branch and a failed status check
            // report the same message.
            var ex = new MeDiagException(string.Format("Cannot retrive information from frame: {0}. Response status: {1}.", resp.Name, resp.Status));
            // Check status and frame type
            if (resp.Status == DiagnosticResponseStatus.OK &&
                resp.Type == FrameType.Diag)
            {
                var code = (DiagnosticCode)resp.CommandCode;
                // The response is cached before the switch, so a code that reaches default is
                // stored even though Load then throws or returns false.
                _responses[code] = resp;
                switch (code)
                {
                    case DiagnosticCode.GetVersion:
                        var r = resp as GetVersionResponse;
                        if(r == null)
                            throw new NullReferenceException();

                        lock (_lockObject)
                        {
                            // The firmware uptime is in seconds, and one second is 10,000,000
                            // ticks. Example: 90 gives 90 seconds, with the last reset 90 seconds
                            // before now.
                            _uptime = new TimeSpan(r.Uptime * 10000000);
                            _lastMeReset = DateTime.Now.AddSeconds(-(long)r.Uptime);
                        }
                        break;

                    case DiagnosticCode.GetEventFilter:
                        var erm = resp as GetEventFilterResponse;
                        if (erm == null)
                            throw new NullReferenceException();

                        // Keyed by the group in the reply, not by the request, so the reply
                        // decides which cache entry is updated.
                        _eventFilterResponses[erm.Group] = resp;
                        break;

                    // Handle these responses
                    case DiagnosticCode.GetLoggerState:
                    case DiagnosticCode.GetErrorFilter:
                    case DiagnosticCode.GetBufferMode:
                    case DiagnosticCode.GetSMBusAddress:
                    case DiagnosticCode.GetMEConfig:
                    case DiagnosticCode.GetImageVersion:
                    case DiagnosticCode.GetMEFeatures:
                        break;

                    default:
                        if (throwEx)
                            throw ex;
                        else
                            return false;
                }

                        
                return true;
            }

            // Throw exception
            if (throwEx)
                throw ex;

            return false;
        }
    }
}
