/*
 * Builds the form's static shared state once and offers static wrappers for diagnostic requests
 * sent over SMBus. The static constructor resets the shared Channel and the command lists, fills
 * the PlatformConfig singleton from application settings, puts the Libs folder first on PATH, and
 * creates the trace filters, platform types, log strings and report objects. Each SMBusCommand_
 * method builds a typed request, sends it through the static Channel, turns the response status
 * into an int result and copies fields into its ref or out parameters. The wrappers use Channel
 * directly, so it must be assigned a live channel before any of them runs. Each one catches only
 * CommChannelException and returns -1 for it; any other exception reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;           // for marshaling
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;
using Common.Communication.SMBUS;
using IgnitionDiagnostics;
using Common.Communication.Trace;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region Static members      ====================================================
        /// <summary>
        /// Runs once, before the first use of any static member or the first MeDiag instance. The
        /// order of its steps matters: _allDiagCommands is created before DiagCommands is read,
        /// because LINQ's Where throws ArgumentNullException at once on a null source.
        /// </summary>
        static MeDiag()
        {
            // Starts as null, so a wrapper called before Channel is assigned would dereference
            // null in SendRequest.
            Channel = null;
            _allDiagCommands = new List<DiagnosticRequest>();
            HeciCommands = new List<HeciRequest>();
            IpmiCommands = new List<IpmiRequest>();
            // Platform is the shared PlatformConfig singleton, so the assignments below are seen
            // by any other code that reads ConfigInstance.
            Platform = PlatformConfig.ConfigInstance;
            // Both flags are read from user settings only here, so a settings change made later
            // leaves this dictionary as it is until it is rebuilt.
            Platform.HwDictionary = new Dictionary<HWConfiguration, bool>
            {
                { HWConfiguration.RecoveryJmp, Properties.Settings.Default.RecoveryJmp_En },
                { HWConfiguration.AlwaysOn, Properties.Settings.Default.AlwaysOn_En }
            };
            // Passes the current value of Channel, which at this point is the null set above.
            Platform.Channel = Channel;
            // DiagCommands is a deferred LINQ query over the _allDiagCommands list, so requests
            // added to that list later still show up whenever Platform enumerates it.
            Platform.DiagCommands = DiagCommands;
            // Copied once from settings, like the hardware flags above.
            Platform.LogOutgoingFrames = Properties.Settings.Default.LogOutgoingFrames;

            // Application.StartupPath is the folder of the executable, so Libs is looked for
            // beside it.
            string libsPath = Application.StartupPath + "/Libs/";
            // Only this process's PATH changes. Putting Libs first makes native libraries loaded
            // later by name be found there ahead of any other PATH entry.
            Environment.SetEnvironmentVariable("PATH", libsPath + ";" + Environment.GetEnvironmentVariable("PATH"));

            // Ten filters, all in the CSME group. Name is the display text, which differs from the
            // enum name in two cases, "Fw Status" and "Load Manager".
            SupportedTraceEventFilters = new PlatformConfig.TraceEventId[] {
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.Others, Name = "Others" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.Debug, Name = "Debug" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.Maestro, Name = "Maestro" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.Heci, Name = "Heci" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.BUP, Name = "BUP" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.FwStatus, Name = "Fw Status" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.LoadManager, Name = "Load Manager" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.HM, Name = "HM" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.HCI, Name = "HCI" },
                new PlatformConfig.TraceEventId { Group = TraceEventGroup.CSME, Filter = TraceEventFilter.IPC, Name = "IPC" },
            };

            // Enum.GetValues returns the values sorted by their underlying value, so
            // platformTypeList keeps that order with one PlatformType per ServerSegment value.
            Array segments = Enum.GetValues(typeof(ServerSegment));
            // The capacity is set to the exact count, so the list never grows while it is filled.
            platformTypeList = new List<PlatformType>(segments.Length);
            foreach (object segment in segments)
            {
                platformTypeList.Add(new PlatformType((ServerSegment)segment));
            }

            // A single LogString is shared by all instances through the logString property. The
            // report list after it creates each of its sixteen report objects once, for the life
            // of the process.
            LogStrings = new IgnitionDiagnostics.LogString();

            /// List of reports in the system
            ReportsList = new List<IReport> {
                new Reports.OemCapture(),
                new Reports.SusramDirect(),
                new Reports.SusramParse(),
                new Reports.MeFwHealthCheck(),
                new Reports.NMStateCheck(),
                new Reports.SmtDriverStatistics(),
                new Reports.HeciStatistics(),
                new Reports.NMStateCheckExt(),
                new Reports.IccSettingsReport(),
                new BELBERIA.Reports.PeciStatistics(),
                new BELBERIA.Reports.MctpStatistics (),
                new BELBERIA.Reports.FpfStatistics(),
                new BELBERIA.Reports.OemToken(),
                new Reports.MeConfigBasicPartition(),
                new Reports.CoverageDataReport(),
                new Reports.ClearCoverageDataReport()
            };
        }

        /// <summary>
        /// Exposes the backing list as read-only IEnumerable, but a caller that casts it back to
        /// List can still change it.
        /// </summary>
        public static IEnumerable<Common.Communication.Diagnostic.DiagnosticRequest> AllDiagCommands { get { return _allDiagCommands; } }
        /// <summary>
        /// The query is built anew on each get and runs again on each enumeration, so it reflects
        /// the current contents of _allDiagCommands.
        /// </summary>
        public static IEnumerable<Common.Communication.Diagnostic.DiagnosticRequest> DiagCommands
        {
            get
            {
                // Keeps only requests whose Type is FrameType.Diag, in list order, and drops any
                // other frame type.
                return from r in AllDiagCommands
                       where r.Type == FrameType.Diag
                       select r;
            }
        }
        #endregion

        #region Platform - General ==============================================================
        /// <summary>
        /// Instance access to the static LogStrings, so every form shares one object.
        /// </summary>
        private IgnitionDiagnostics.LogString logString { get { return LogStrings; } }
        #endregion
        #region GUI - UI control helper methods and properties ===================================
        /// <summary>
        /// SystemColors.WindowText follows the current Windows color scheme, so the value is read
        /// on each get and is not a fixed color.
        /// </summary>
        public static System.Drawing.Color RichTextBoxDefaultTextColor { get { return System.Drawing.SystemColors.WindowText; } }
        /// <summary>
        /// Plain wrapper over the _controlsValidForPlaformConfig field; the setter replaces the
        /// whole dictionary.
        /// </summary>
        private Dictionary<Control, ControlConfig> ControlsValidForPlaformConfig { get { return _controlsValidForPlaformConfig; } set { _controlsValidForPlaformConfig = value; } }

        /// <summary>
        /// Shows the Fw LED and the first status label only when the new channel is of type Aps,
        /// and hides them for any other type.
        /// </summary>
        private void MeDiag_ChannelStateChanged(object sender, ChannelStateChangedEventArgs e)
        {
            // A null channel in the event args leaves both controls as they were.
            if (e.Channel != null)
            {
                FwLed.Visible = e.Channel.Type == ChannelType.Aps;
                toolStripStatusLabel1.Visible = e.Channel.Type == ChannelType.Aps;
            }
        }
        #endregion
        #region Diagnostic - Smbus Commands public static methods ===============================================

        /// <summary>
        /// Requests ME FW for PID's validity and change response code in a Diagnostic response
        /// </summary>
        public static int SMBusCommand_IDLMGetPid(out IDLMGetPidResponse idlmPid)
        {
            // Stays 0 unless the response is missing or its status is not Success.
            int retval = 0;
            
            DiagnosticRequest request = new IDLMGetPidRequest();

            // Set before the try so the out parameter is null when SendRequest throws
            // CommChannelException.
            idlmPid = null;

            try
            {
                // The `as` cast gives null if the channel returns a response of another type, and
                // the check below turns that into -1.
                idlmPid = Channel.SendRequest<IDLMGetPidRequest>(request as IDLMGetPidRequest) as IDLMGetPidResponse;

                // On a non-Success status idlmPid still holds the response, so the caller can read
                // its Status even though -1 is returned.
                if (idlmPid == null
                    || idlmPid.Status != DiagnosticResponseStatus.Success)
                    retval = -1;
            }
            catch (CommChannelException)
            {
                return -1;
            }
            return retval;
        }

        /// <summary>
        /// Gets the PTAM State
        /// </summary>
        /// <param name="getPtamState">Returns the PTAM State byte</param>
        /// <returns>error code (0 - OK, -1 - failure, -2 - wrong command response code)</returns>
        public static int SMBusCommand_GetPtamState(ref byte getPtamState)
        {
            int retval = 0;
            DiagnosticRequest request = new NMGetPTAMStateRequest();

            try
            {
                // A null result, from no response or from the `as` cast, is reported as -1 before
                // the status is read.
                NMGetPTAMStateResponse diagPacket = Channel.SendRequest<NMGetPTAMStateRequest>(request as NMGetPTAMStateRequest) as NMGetPTAMStateResponse;

                if (diagPacket == null)
                    retval = -1;
                else
                {
                    // WrongCommandResServCode maps to -2, Success to 0, and any other status to
                    // -1. getPtamState is written only on Success.
                    switch (diagPacket.Status)
                    {
                        case DiagnosticResponseStatus.WrongCommandResServCode:
                            retval = -2;
                            break;

                        case DiagnosticResponseStatus.Success:
                            getPtamState = diagPacket.PTAMState;
                            break;

                        default:
                            retval = -1;
                            break;
                    }
                }
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return retval;
        }

        /// <summary>
        /// Get the Max P state and T state
        /// </summary>
        /// <param name="domainId">Domain Id : 0x00 or 0x01</param>
        /// <param name="controlKnob">Control Knob:None = 0x0, ThermalXMeasurment = 0x01, AVG_PS_0_5_Channels_OutPwr = 0x2, AVQ_PS_5_10Channels_OutPwr = 0x03 or SingleScalar = 0x04</param>
        /// <param name="res1">Max P State</param>
        /// <param name="res2">Max T State</param>
        /// <returns>error code (0 - OK, -1 - failure, -2 - wrong command response code)</returns>
        public static int SMBusCommand_GetMaxPTState(byte domainId, byte controlKnob, ref byte res1, ref byte res2)
        {
            // DomainID and ControlKnob are passed through as given, with no range check here.
            DiagnosticRequest request = new NMGetMaxCPUPTStateRequest()
                {
                    DomainID = domainId,
                    ControlKnob = controlKnob
                };
            try
            {
                NMGetMaxCPUPTStateResponse diagPacket = Channel.SendRequest<NMGetMaxCPUPTStateRequest>(request as NMGetMaxCPUPTStateRequest) as NMGetMaxCPUPTStateResponse;

                // On Success res1 gets PState and res2 gets TState. On any other status both ref
                // values keep what the caller passed in.
                switch (diagPacket.Status)
                {
                    case DiagnosticResponseStatus.WrongCommandResServCode:
                        return -2;
                    case DiagnosticResponseStatus.Success:
                        res1 = diagPacket.PState;
                        res2 = diagPacket.TState;
                        break;
                    default:
                        return -1;
                }
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Reads PMC internal XRAM area
        /// </summary>
        public static int SMBusCommand_ReadPMCXRAM(ushort address, ref UInt32 value)
        {
            // The 16-bit address is placed in the request unchanged. The 32-bit register value
            // comes back in RegisterValue.
            DiagnosticRequest request = new GetPowerDataReadRequest()
                {
                    PMCXRAMAddress = address
                };

            //----- Send the request!
            try
            {
                GetPowerDataReadResponse diagPacket = Channel.SendRequest<GetPowerDataReadRequest>(request as GetPowerDataReadRequest) as GetPowerDataReadResponse;

                //------ process the response !!
                var status = diagPacket.Status;
                // Any status other than Success returns -1 and leaves value unchanged.
                if (status != DiagnosticResponseStatus.Success)
                    return -1;

                value = diagPacket.RegisterValue;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get Self Test Results for the Node Manager FW
        /// </summary>
        public static int SMBusCommand_GetSelfTestResults(ref byte errorCode, ref byte errorExt)
        {
            // Returns -3 when node manager support is off in the platform config, and sends no
            // request.
            if (!PlatformConfig.ConfigInstance.NMEnabled)
                return -3;


            DiagnosticRequest request = new NMGetSelfTestResultsRequest();
            
            try
            {
                NMGetSelfTestResultsResponse diagPacket = Channel.SendRequest<NMGetSelfTestResultsRequest>(request as NMGetSelfTestResultsRequest) as NMGetSelfTestResultsResponse;

                //------ process the response !!
                var status = diagPacket.Status;
                // CommandNotAvail gives -2, which lets callers tell an unsupported command apart
                // from other failures (-1).
                if (status == DiagnosticResponseStatus.CommandNotAvail)
                    return -2;

                if (status != DiagnosticResponseStatus.Success)
                    return -1;

                //------ Access the diagPacket data !
                errorCode = diagPacket.TestCode;
                // errorCode receives the response's TestCode and errorExt its ErrorCode, and both
                // are set only on Success.
                errorExt = diagPacket.ErrorCode;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get Limiting Policy Id for Dynamically Enable Multi-Policies (since Firmware 4.0)
        /// </summary>
        public static int SMBusCommand_GetLimitingPolicyId(byte domainId, ref byte policyId)
        {
            // The domainId argument is sent in the request's Mode field.
            DiagnosticRequest request = new NMGetLimitingPolicyIDRequest()
                {
                    Mode = domainId
                };
            try
            {
                NMGetLimitingPolicyIDResponse diagPacket = Channel.SendRequest<NMGetLimitingPolicyIDRequest>(request as NMGetLimitingPolicyIDRequest) as NMGetLimitingPolicyIDResponse;

                // FeatureDisabledN3 and ClientIdNotExist both give -2, Success gives 0 and sets
                // policyId, and every other status gives -1.
                switch (diagPacket.Status)
                {
                    case DiagnosticResponseStatus.FeatureDisabledN3:
                    case DiagnosticResponseStatus.ClientIdNotExist:
                        return -2;
                    case DiagnosticResponseStatus.Success:
                        policyId = diagPacket.PolicyID;
                        break;
                    default:
                        return -1;
                }
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get Total Power Budget Requested
        /// </summary>
        /// <param name="domainId">Choose 0 for Default index</param>
        public static int SMBusCommand_GetTotalPowerBudget(byte domainId, ref ushort power)
        {
            // The domain index is passed through as given; per the parameter note, 0 selects the
            // default index.
            DiagnosticRequest request = new NMGetTotalPowerBudgetRequest()
                {
                    DomainID = domainId
                };
            try
            {
                NMGetTotalPowerBudgetResponse diagPacket = Channel.SendRequest<NMGetTotalPowerBudgetRequest>(request as NMGetTotalPowerBudgetRequest) as NMGetTotalPowerBudgetResponse;

                // ErrorUnsupported and WrongCommandResServCode give -2, CommandNotAvail gives -3,
                // Success gives 0 and fills power, and any other status gives -1.
                switch (diagPacket.Status)
                {
                    case DiagnosticResponseStatus.ErrorUnsupported:
                    case DiagnosticResponseStatus.WrongCommandResServCode:
                        return -2;
                    case DiagnosticResponseStatus.CommandNotAvail:
                        return -3;
                    case DiagnosticResponseStatus.Success:
                        power = diagPacket.TotalPowerBudget;
                        break;
                    default:
                        return -1;
                }
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get "status monitor data" according to 1.0 SPS 4.0 Interface Specification
        /// </summary>
        public static int SMBusCommand_GetNMStatusMonitor(byte dataId, byte dataSubId, ref ushort capabilitiesData, ref byte lastChangeSrcValue)
        {
            // DataID and DataSubID select which monitor record the firmware returns.
            DiagnosticRequest request = new NMGetStatusMonitorDataRequest()
                {
                    DataID = dataId,
                    DataSubID = dataSubId
                };

            try
            {
                NMGetStatusMonitorDataResponse diagPacket = Channel.SendRequest<NMGetStatusMonitorDataRequest>(request as NMGetStatusMonitorDataRequest) as NMGetStatusMonitorDataResponse;
                var status = diagPacket.Status;
                // On failure the status is returned cast to byte, so it is a positive number from
                // 1 to 255. It can never clash with 0 (success) or -1 (channel exception), as long
                // as Success itself is not 0.
                if (status != DiagnosticResponseStatus.Success)
                    return (byte)status;

                // Both outputs are written only on Success.
                capabilitiesData = diagPacket.CapabilitiesData;
                lastChangeSrcValue = diagPacket.LastChangeSrcValue;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get "MS PMBus Ext Plugin Data" according to 1.5 NM FW
        /// </summary>
        public static int SMBusCommand_GetMsPmbusExtPluginData(byte dataId, byte dataSubId, ref byte[] result)
        {
            // Same data and subdata selector pattern as the other NM data requests in this region.
            DiagnosticRequest request = new NMGetMSPmBusExtPluginDataRequest()
            {
                DataID = dataId,
                DataSubID = dataSubId
            };

            try
            {
                NMGetMsPmBusExtPluginDataResponse diagPacket = Channel.SendRequest<NMGetMSPmBusExtPluginDataRequest>(request as NMGetMSPmBusExtPluginDataRequest) as NMGetMsPmBusExtPluginDataResponse;
                var status = diagPacket.Status;
                // As in the other data getters, a non-Success status comes back as a positive byte
                // value, not as a negative code.
                if (status != DiagnosticResponseStatus.Success)
                    return (byte)status;
                // The payload length decides how much is copied into the caller's buffer.
                var buff = diagPacket.ResponsePayload;
                var len = buff.Length;
                // The buffer is only ever grown, never shrunk. With a 16-byte buffer and a 10-byte
                // payload, bytes 0 to 9 are overwritten and bytes 10 to 15 keep their old
                // contents. With a 20-byte payload the array is first grown to 20 and then fully
                // overwritten. The caller must pass a non-null array because result.Length is read
                // first.
                if (len > result.Length)
                    Array.Resize(ref result, len);
                Array.Copy(buff, result, len);
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// Get "Smart CLST Statistics"
        /// </summary>
        public static int SMBusCommand_GetSMARTCLSTStats(byte mode, ref PsuOptimStatisticsResp result)
        {
            // Mode is passed through unchanged and selects which statistics the firmware reports.
            DiagnosticRequest request = new NMGetSmartCLSTStatsRequest()
            {
                Mode = mode
            };

            try
            {
                NMGetSmartCLSTStatsResponse diagPacket = Channel.SendRequest<NMGetSmartCLSTStatsRequest>(request as NMGetSmartCLSTStatsRequest) as NMGetSmartCLSTStatsResponse;
                // CommandNotAvail gives -2. ErrorUnsupported and any other non-Success status give
                // -1.
                switch (diagPacket.Status)
                {
                    case DiagnosticResponseStatus.CommandNotAvail:
                        return -2;
                    case DiagnosticResponseStatus.ErrorUnsupported:
                        return -1;
                    case DiagnosticResponseStatus.Success:
                        // RecordData is read as a fixed layout in BitConverter's byte order: bytes
                        // 0 to 3 the last event timestamp, 4 to 7 the init timestamp, 8 the status
                        // byte, 9 to 10 the warning count, 11 to 12 the global warning count. At
                        // least 13 bytes are needed, or BitConverter throws ArgumentException,
                        // which is not caught here.
                        var data = diagPacket.RecordData;
                        result.LastEventTimestamp = BitConverter.ToUInt32(data, 0);
                        result.InitTimestamp = BitConverter.ToUInt32(data, 4);
                        result.Status = data[8];
						result.WarningCnt = BitConverter.ToUInt16(data, 9);
                        result.GlobalWarningCnt = BitConverter.ToUInt16(data, 11);
                        break;
                    default:
                        return -1;
                }
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// Get "MS PECI Plugin Data" according to 1.5 NM FW
        /// </summary>
        public static int SMBusCommand_GetMsPeciPluginData(byte dataId, byte dataSubId, ref byte[] result)
        {
            // The same selector pair as the other plugin data requests.
            DiagnosticRequest request = new NMGetMsPeciPluginDataRequest()
            {
                DataID = dataId,
                DataSubID = dataSubId
            };

            try
            {
                NMGetMsPeciPluginDataResponse diagPacket = Channel.SendRequest<NMGetMsPeciPluginDataRequest>(request as NMGetMsPeciPluginDataRequest) as NMGetMsPeciPluginDataResponse;
                var status = diagPacket.Status;
                // A non-Success status is returned as its positive byte value.
                if (status != DiagnosticResponseStatus.Success)
                    return (byte)status;

                // Only the first element is written, with the single RecentValue byte, so the
                // caller must supply an array of at least one element.
                result[0] = diagPacket.RecentValue;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get "PBC Data" according to 1.0 SPS 4.0 Interface Specification
        /// </summary>
        public static int SMBusCommand_GetPbcData(byte dataId, byte dataSubId, ref uint capabilitiesData)
        {
            // Returns the 32-bit CapabilitiesData for the chosen data and subdata pair.
            DiagnosticRequest request = new NMGetPbcDataRequest()
                {
                    DataID = dataId,
                    DataSubID = dataSubId
                };

            try
            {
                NMGetPbcDataResponse diagPacket = Channel.SendRequest<NMGetPbcDataRequest>(request as NMGetPbcDataRequest) as NMGetPbcDataResponse;
                var status = diagPacket.Status;
                // A non-Success status is returned as its positive byte value, and
                // capabilitiesData stays unchanged.
                if (status != DiagnosticResponseStatus.Success)
                    return (byte)status;

                capabilitiesData = diagPacket.CapabilitiesData;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get "PSC Data" according to 1.0 SPS 4.0 Interface Specification
        /// </summary>
        public static int SMBusCommand_GetPscData(byte dataId, byte dataSubId, ref uint capabilitiesData)
        {
            // Same shape as the PBC getter, but it sends the PSC request type.
            DiagnosticRequest request = new NMGetPscDataRequest()
                {
                    DataID = dataId,
                    DataSubID = dataSubId
                };

            try
            {
                NMGetPscDataResponse diagPacket = Channel.SendRequest<NMGetPscDataRequest>(request as NMGetPscDataRequest) as NMGetPscDataResponse;
                var status = diagPacket.Status;
                // A non-Success status is returned as its positive byte value, and
                // capabilitiesData stays unchanged.
                if (status != DiagnosticResponseStatus.Success)
                    return (byte)status;

                capabilitiesData = diagPacket.CapabilitiesData;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get "Psu Optim Data" according to 1.5 NM FW
        /// </summary>
        public static int SMBusCommand_GetPsuOptimData(byte dataId, byte dataSubId, ref ulong capabilitiesData)
        {
            // Unlike the PBC and PSC getters, this one returns a 64-bit CapabilitiesData.
            DiagnosticRequest request = new NMGetPsuOptimDataRequest()
            {
                DataID = dataId,
                DataSubID = dataSubId
            };

            try
            {
                NMGetPsuOptimDataResponse diagPacket = Channel.SendRequest<NMGetPsuOptimDataRequest>(request as NMGetPsuOptimDataRequest) as NMGetPsuOptimDataResponse;
                var status = diagPacket.Status;
                // A non-Success status is returned as its positive byte value.
                if (status != DiagnosticResponseStatus.Success)
                    return (byte)status;

                capabilitiesData = diagPacket.CapabilitiesData;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get "PTAM Data" according to 1.5 NM FW
        /// </summary>
        public static int SMBusCommand_GetPtamData(byte dataId, byte dataSubId, ref ulong capabilitiesData)
        {
            // Also returns a 64-bit CapabilitiesData, selected by the data and subdata pair.
            DiagnosticRequest request = new NMGetPtamDataRequest()
            {
                DataID = dataId,
                DataSubID = dataSubId
            };

            try
            {
                NMGetPtamDataResponse diagPacket = Channel.SendRequest<NMGetPtamDataRequest>(request as NMGetPtamDataRequest) as NMGetPtamDataResponse;
                var status = diagPacket.Status;
                // A non-Success status is returned as its positive byte value.
                if (status != DiagnosticResponseStatus.Success)
                    return (byte)status;

                capabilitiesData = diagPacket.CapabilitiesData;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get "Statistics for Power Related Readings" according to 1.0 SPS 4.0 Interface Specification
        /// </summary>
        public static int SMBusCommand_GetNMStats(byte mode, byte domain, byte policy,
            ref ushort current, ref ushort minimum, ref ushort maximum, ref ushort average,
            ref UInt32 timestamp, ref UInt32 period, ref byte state)
        {
            // Mode, DomainID and PolicyID together pick which statistics record is read.
            DiagnosticRequest request = new NMGetStatsRequest()
                {
                    Mode = mode,
                    DomainID = domain,
                    PolicyID = policy
                };

            try
            {
                NMGetStatsResponse diagPacket = Channel.SendRequest<NMGetStatsRequest>(request as NMGetStatsRequest) as NMGetStatsResponse;
                var status = diagPacket.Status;
                // Each negative code stands for one status: -2 WrongCommandResServCode, -3
                // NoDataAvailable, -4 AccessDeniedN3, and -1 any other non-Success status. Only
                // Success falls through to fill the outputs.
                switch (status)
                {
                    case DiagnosticResponseStatus.WrongCommandResServCode:
                        return -2;

                    case DiagnosticResponseStatus.NoDataAvailable:
                        return -3;

                    case DiagnosticResponseStatus.AccessDeniedN3:
                        return -4;

                    case DiagnosticResponseStatus.Success:
                        break;

                    default:
                        return -1;
                }
                //------ process the response !!
                current = diagPacket.Current;
                minimum = diagPacket.Minimum;
                maximum = diagPacket.Maximum;
                average = diagPacket.Average;
                timestamp = diagPacket.Timestamp;
                period = diagPacket.StatisticsPeriod;
                // state receives the response's DomainIDPolicyState byte.
                state = diagPacket.DomainIDPolicyState;
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Get SMT Device Interface Statistics
        /// </summary>
        public static int SMBusCommand_GetSMTStatisticsPerInterface(byte interfaceIndex, byte masterSlave, out GetSMTStatisticsPerInterfaceResponse resp)
        {
            // Stays 0, and every failure path returns -1 directly.
            int retval = 0;

            // InterfaceIndex and MasterSlave are passed as given to choose the interface and its
            // role.
            GetSMTStatisticsPerInterfaceRequest request = new GetSMTStatisticsPerInterfaceRequest()
                {
                    InterfaceIndex = interfaceIndex,
                    MasterSlave = masterSlave
                };

            try
            {
                resp = Channel.SendRequest<GetSMTStatisticsPerInterfaceRequest>(request) as GetSMTStatisticsPerInterfaceResponse;

                // On a non-Success status resp still holds the response, and it becomes null only
                // when the channel throws.
                if (resp.Status != DiagnosticResponseStatus.Success)
                    return -1;
            }
            catch (CommChannelException)
            {
                resp = null;
                return -1;
            }
            return retval;
        }

        /// <summary>
        /// Get SMT Device Statistics
        /// </summary>
        public static int SMBusCommand_GetSMTStatisticsPerDevice(uint logicalAddress, byte transportChannel, out GetSMTStatisticsPerDeviceResponse stats)
        {
            int retval = 0;

            // A device is chosen by its 32-bit logical address together with its transport channel
            // byte.
            GetSMTStatisticsPerDeviceRequest request = new GetSMTStatisticsPerDeviceRequest()
                {
                    LogicalAddress = logicalAddress,
                    TransportChannel = transportChannel
                };

            try
            {
                stats = Channel.SendRequest<GetSMTStatisticsPerDeviceRequest>(request) as GetSMTStatisticsPerDeviceResponse;

                // On a non-Success status stats still holds the response, so the caller can read
                // its Status.
                if (stats.Status != DiagnosticResponseStatus.Success)
                    return -1;
            }
            catch (CommChannelException)
            {
                stats = null;
                return -1;
            }
            return retval;
        }

        /// <summary>
        /// Get SMT Device Inventory for all devices
        /// </summary>
        public static int SMBusCommand_GetDeviceInventory(ref SmtDevice[] devices)
        {
            int retval = 0;
            int numOfDevices = 0;

            GetDeviceInventoryRequest request = new GetDeviceInventoryRequest();

            try
            {
                GetDeviceInventoryResponse response = Channel.SendRequest<GetDeviceInventoryRequest>(request) as GetDeviceInventoryResponse;

                // FeatureDisabledN3 is reported as -2, separately from other failures (-1).
                if (response.Status == DiagnosticResponseStatus.FeatureDisabledN3)
                    return -2;

                if (response.Status != DiagnosticResponseStatus.Success)
                    return -1;

                // The device count comes from the response header, not from the length of
                // DeviceData.
                numOfDevices = response.NumberOfDevices;

                // The array is sized to NumberOfDevices, so a count of zero leaves it empty and
                // nothing more is written.
                Array.Resize(ref devices, numOfDevices);
                if (numOfDevices == 0)
                    return retval;
                byte[] devData = response.DeviceData;
                // The first device's address and channel come from the response header fields, not
                // from DeviceData.
                devices[0].logicalAddress = response.InterfaceIdx;
                devices[0].transportChannel = response.TransportChannel;

                // Each further device takes a 5-byte record from DeviceData: a 4-byte address in
                // BitConverter order followed by one channel byte. With 3 devices, devices[1]
                // reads bytes 0 to 4 and devices[2] reads bytes 5 to 9, so DeviceData must hold 5
                // × (count − 1) bytes.
                for (int i = 0; i < numOfDevices - 1; i++)
                {
                    devices[i + 1].logicalAddress = BitConverter.ToUInt32(devData, 5 * i);
                    devices[i + 1].transportChannel = devData[5 * i + 4];
                }
            }
            catch (CommChannelException)
            {
                return -1;
            }

            return retval;
        }

        /// <summary>
        /// Get PECI Driver Statistics
        /// </summary>
        public static int SMBusCommand_GetPECIStatistics(byte cpuId, out GetPECIStatisticsResponse stats)
        {
            int retval = 0;

            // The CPU is chosen by the CpuID byte, which is passed through unchanged.
            GetPECIStatisticsRequest request = new GetPECIStatisticsRequest()
                {
                    CpuID = cpuId
                };

            try
            {
                stats = Channel.SendRequest<GetPECIStatisticsRequest>(request) as GetPECIStatisticsResponse;

                // On a non-Success status stats still holds the response, and it becomes null only
                // when the channel throws.
                if (stats.Status != DiagnosticResponseStatus.Success)
                    return -1;
            }
            catch (CommChannelException)
            {
                stats = null;
                return -1;
            }
            return retval;
        }

        /// <summary>
        /// Get PECI Wire Extended Statistics
        /// </summary>
        public static int SMBusCommand_GetPECIWireExtendedStatistics(byte cpuId, out GetPECIExtStatisticsResponse stats)
        {
            int retval = 0;

            // Same CPU selector as the basic PECI statistics, with the extended response type.
            GetPECIExtStatisticsRequest request = new GetPECIExtStatisticsRequest()
            {
                CpuID = cpuId
            };

            try
            {
                stats = Channel.SendRequest<GetPECIExtStatisticsRequest>(request) as GetPECIExtStatisticsResponse;

                // On a non-Success status stats still holds the response, and it becomes null only
                // when the channel throws.
                if (stats.Status != DiagnosticResponseStatus.Success)
                    return -1;
            }
            catch (CommChannelException)
            {
                stats = null;
                return -1;
            }
            return retval;
        }

        /// <summary>
        /// Get PECI Driver Statistics State - Enabled/Disabled
        /// </summary>
        public static int SMBusCommand_GetPECIStatisticsConf(byte cpuId, ref byte state)
        {
            int retval = 0;

            // Asks whether statistics collection is on for the given CPU.
            GetPECIStatisticsConfigRequest request = new GetPECIStatisticsConfigRequest()
                {
                    CpuID = cpuId
                };

            try
            {
                GetPECIStatisticsConfigResponse stats = Channel.SendRequest<GetPECIStatisticsConfigRequest>(request) as GetPECIStatisticsConfigResponse;

                if (stats.Status != DiagnosticResponseStatus.Success)
                    return -1;

                // state receives the StatisticsEnabled byte only on Success, and is left unchanged
                // otherwise.
                state = stats.StatisticsEnabled;
            }
            catch (CommChannelException)
            {
                return -1;
            }
            return retval;
        }

        /// <summary>
        /// Get MCTP Driver Statistics
        /// </summary>
        public static int SMBusCommand_GetMCTPStatistic(byte mctpPort, byte cmdType, out GetMCTPStatsResponse stats)
        {

            // The port number and the command-type selector are passed through as given.
            GetMCTPStatsRequest request = new GetMCTPStatsRequest()
            {
                MctpPortNumber = mctpPort,
                CmdTypesToBeReported = cmdType
            };

            try
            {
                stats = Channel.SendRequest<GetMCTPStatsRequest>(request) as GetMCTPStatsResponse;

                // Unlike the other statistics getters, a non-Success status is returned as its
                // positive byte value, and stats still holds the response.
                if (stats.Status != DiagnosticResponseStatus.Success)
                    return (byte)stats.Status;
            }
            catch (CommChannelException)
            {
                stats = null;
                return -1;
            }
            return 0;
        }

        #endregion
    }
}
