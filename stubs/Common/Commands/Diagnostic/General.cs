// Stands in for the maker's identity, status and health diagnostic commands (version, ME config, images, resets, BtG, UMA, page faults, IDLM, telemetry hub).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the GetVersion diagnostic command (definition "GetVersion" in diagcmds.xml).</summary>
    public class GetVersionRequest : DiagnosticRequest
    {
        public GetVersionRequest() : base("GetVersion") { }
        public byte Major { get { return Get<byte>("Major"); } set { Set("Major", value); } }
        public byte Minor { get { return Get<byte>("Minor"); } set { Set("Minor", value); } }
    }

    /// <summary>Response of the GetVersion diagnostic command.</summary>
    public class GetVersionResponse : DiagnosticResponse
    {
        public byte Major { get { return Get<byte>("Major"); } }
        public byte Minor { get { return Get<byte>("Minor"); } }
        public byte Hotfix { get { return Get<byte>("Hotfix"); } }
        public ushort Build { get { return Get<ushort>("Build"); } }
        public uint FWStatus { get { return Get<uint>("FWStatus"); } }
        public uint FWStatusExt { get { return Get<uint>("FWStatusExt"); } }
        public long Uptime { get { return Get<long>("Uptime"); } }
        public byte OprState { get { return Get<byte>("OprState"); } }
        public bool FdvStatus { get { return Get<bool>("FdvStatus"); } }

        /// <summary>Low word of FWSTS1 (the register's state and error-code bits).</summary>
        public ushort FWStatusLow { get { return (ushort)(FWStatus & 0xFFFF); } }
        /// <summary>Current state: bits 3:0 of FWSTS1.</summary>
        public IgnitionDiagnostics.Fwsts1CurrentStateType FWState { get { return (IgnitionDiagnostics.Fwsts1CurrentStateType)(FWStatus & 0xF); } }
    }

    /// <summary>Request of the GetSMBusAddress diagnostic command (definition "GetSMBusAddress" in diagcmds.xml).</summary>
    public class GetSMBusAddressRequest : DiagnosticRequest
    {
        public GetSMBusAddressRequest() : base("GetSMBusAddress") { }
    }

    /// <summary>Response of the GetSMBusAddress diagnostic command.</summary>
    public class GetSMBusAddressResponse : DiagnosticResponse
    {
        public byte SMBusAddress { get { return Get<byte>("SMBusAddress"); } }
    }

    /// <summary>Request of the GetMEConfig diagnostic command (definition "GetMEConfig" in diagcmds.xml).</summary>
    public class GetMEConfigRequest : DiagnosticRequest
    {
        public GetMEConfigRequest() : base("GetMEConfig") { }
    }

    /// <summary>Response of the GetMEConfig diagnostic command.</summary>
    public class GetMEConfigResponse : DiagnosticResponse
    {
        public HWConfiguration HWConfig { get { return Get<HWConfiguration>("HWConfig"); } }
        public SWConfiguration SWConfig { get { return Get<SWConfiguration>("SWConfig"); } }
        public ServerSegment ServerSegment { get { return Get<ServerSegment>("ServerSegment"); } }

        public PlatformType PlatformType { get { return new PlatformType(ServerSegment); } }
    }

    /// <summary>Request of the GetMEFeatures diagnostic command (definition "GetMEFeatures" in diagcmds.xml).</summary>
    public class GetMEFeaturesRequest : DiagnosticRequest
    {
        public GetMEFeaturesRequest() : base("GetMEFeatures") { }
    }

    /// <summary>Response of the GetMEFeatures diagnostic command.</summary>
    public class GetMEFeaturesResponse : DiagnosticResponse
    {
        public uint Features { get { return Get<uint>("Features"); } }
    }

    /// <summary>Request of the GetCurrentImage diagnostic command (definition "GetCurrentImage" in diagcmds.xml).</summary>
    public class GetCurrentImageRequest : DiagnosticRequest
    {
        public GetCurrentImageRequest() : base("GetCurrentImage") { }
    }

    /// <summary>Response of the GetCurrentImage diagnostic command.</summary>
    public class GetCurrentImageResponse : DiagnosticResponse
    {
        public byte ImageNumber { get { return Get<byte>("ImageNumber"); } }
    }

    /// <summary>Request of the GetImageVersion diagnostic command (definition "GetImageVersion" in diagcmds.xml).</summary>
    public class GetImageVersionRequest : DiagnosticRequest
    {
        public GetImageVersionRequest() : base("GetImageVersion") { }
        public byte Image { get { return Get<byte>("Image"); } set { Set("Image", value); } }
    }

    /// <summary>Response of the GetImageVersion diagnostic command.</summary>
    public class GetImageVersionResponse : DiagnosticResponse
    {
        public byte Major { get { return Get<byte>("Major"); } }
        public byte Minor { get { return Get<byte>("Minor"); } }
        public byte Hotfix { get { return Get<byte>("Hotfix"); } }
        public ushort Build { get { return Get<ushort>("Build"); } }
        public ServerSegment ServerSegment { get { return Get<ServerSegment>("ServerSegment"); } }

        public string VersionString { get { return string.Format("{0}.{1}.{2}.{3}", Major, Minor, Hotfix, Build); } }
    }

    /// <summary>Request of the ForceMEReset diagnostic command (definition "ForceMEReset" in diagcmds.xml).</summary>
    public class ForceMEResetRequest : DiagnosticRequest
    {
        public ForceMEResetRequest() : base("ForceMEReset") { }
    }

    /// <summary>Response of the ForceMEReset diagnostic command.</summary>
    public class ForceMEResetResponse : DiagnosticResponse
    {
    }

    /// <summary>Request of the GetFwstsData diagnostic command (definition "GetFwstsData" in diagcmds.xml).</summary>
    public class GetFwstsData : DiagnosticRequest
    {
        public GetFwstsData() : base("GetFwstsData") { }
    }

    /// <summary>Response of the GetFwstsData diagnostic command.</summary>
    public class GetFwstsDataResponse : DiagnosticResponse
    {
        public bool BtGDisabled { get { return Get<bool>("BtGDisabled"); } }
        public bool EnforcementLogicStarted { get { return Get<bool>("EnforcementLogicStarted"); } }
        public byte BtGError { get { return Get<byte>("BtGError"); } }
        public bool AcmActive { get { return Get<bool>("AcmActive"); } }
        public bool AcmDone { get { return Get<bool>("AcmDone"); } }
        public bool BtGAcmBootPolicy { get { return Get<bool>("BtGAcmBootPolicy"); } }
        public bool ProtectBiosEnvironmentPolicy { get { return Get<bool>("ProtectBiosEnvironmentPolicy"); } }
        public byte ErrorEnforcementPolicy { get { return Get<byte>("ErrorEnforcementPolicy"); } }
        public bool MeasuredBootPolicy { get { return Get<bool>("MeasuredBootPolicy"); } }
        public bool VerifiedBootPolicy { get { return Get<bool>("VerifiedBootPolicy"); } }
    }

    /// <summary>Request of the GetUmaState diagnostic command (definition "GetUmaState" in diagcmds.xml).</summary>
    public class GetUmaState : DiagnosticRequest
    {
        public GetUmaState() : base("GetUmaState") { }
    }

    /// <summary>Response of the GetUmaState diagnostic command.</summary>
    public class GetUmaStateResponse : DiagnosticResponse
    {
        public byte SizeValid { get { return Get<byte>("SizeValid"); } }
        public uint Size { get { return Get<uint>("Size"); } }
    }

    /// <summary>Request of the GetPFStatistics diagnostic command (definition "GetPFStatistics" in diagcmds.xml).</summary>
    public class GetPFStatisticsRequest : DiagnosticRequest
    {
        public GetPFStatisticsRequest() : base("GetPFStatistics") { }
    }

    /// <summary>Response of the GetPFStatistics diagnostic command.</summary>
    public class GetPFStatisticsResponse : DiagnosticResponse
    {
        public uint SyncNvmRateAverage { get { return Get<uint>("SyncNvmRateAverage"); } }
        public uint SyncNvmRateMinimum { get { return Get<uint>("SyncNvmRateMinimum"); } }
        public uint SyncNvmRateMaximum { get { return Get<uint>("SyncNvmRateMaximum"); } }
        public uint SyncNvmProcessingTimeAvg { get { return Get<uint>("SyncNvmProcessingTimeAvg"); } }
        public uint SyncNvmProcessingTimeMin { get { return Get<uint>("SyncNvmProcessingTimeMin"); } }
        public uint SyncNvmProcessingTimeMax { get { return Get<uint>("SyncNvmProcessingTimeMax"); } }
        public uint SyncUmaRateAverage { get { return Get<uint>("SyncUmaRateAverage"); } }
        public uint SyncUmaRateMinimum { get { return Get<uint>("SyncUmaRateMinimum"); } }
        public uint SyncUmaRateMaximum { get { return Get<uint>("SyncUmaRateMaximum"); } }
        public uint SyncUmaProcessingTimeAvg { get { return Get<uint>("SyncUmaProcessingTimeAvg"); } }
        public uint SyncUmaProcessingTimeMin { get { return Get<uint>("SyncUmaProcessingTimeMin"); } }
        public uint SyncUmaProcessingTimeMax { get { return Get<uint>("SyncUmaProcessingTimeMax"); } }
        public uint AsyncNvmRateAverage { get { return Get<uint>("AsyncNvmRateAverage"); } }
        public uint AsyncNvmRateMinimum { get { return Get<uint>("AsyncNvmRateMinimum"); } }
        public uint AsyncNvmRateMaximum { get { return Get<uint>("AsyncNvmRateMaximum"); } }
        public uint AsyncNvmProcessingTimeAvg { get { return Get<uint>("AsyncNvmProcessingTimeAvg"); } }
        public uint AsyncNvmProcessingTimeMin { get { return Get<uint>("AsyncNvmProcessingTimeMin"); } }
        public uint AsyncNvmProcessingTimeMax { get { return Get<uint>("AsyncNvmProcessingTimeMax"); } }
        public uint MeasurementTime { get { return Get<uint>("MeasurementTime"); } }
        public uint CpuIdleTime { get { return Get<uint>("CpuIdleTime"); } }
    }

    /// <summary>Request of the IDLMGetPid diagnostic command (definition "IDLMGetPid" in diagcmds.xml).</summary>
    public class IDLMGetPidRequest : DiagnosticRequest
    {
        public IDLMGetPidRequest() : base("IDLMGetPid") { }
    }

    /// <summary>Response of the IDLMGetPid diagnostic command.</summary>
    public class IDLMGetPidResponse : DiagnosticResponse
    {
        public ushort DeviceId { get { return Get<ushort>("DeviceId"); } }
        public uint Umchid0 { get { return Get<uint>("Umchid0"); } }
        public uint Umchid1 { get { return Get<uint>("Umchid1"); } }
        public uint Umchid2 { get { return Get<uint>("Umchid2"); } }
        public uint Umchid3 { get { return Get<uint>("Umchid3"); } }
    }

    /// <summary>Request of the GetTelemetryHubStatus diagnostic command (definition "GetTelemetryHubStatus" in diagcmds.xml).</summary>
    public class GetTelemetryHubStatus : DiagnosticRequest
    {
        public GetTelemetryHubStatus() : base("GetTelemetryHubStatus") { }

        /// <summary>Highest formula index (ParameterSubId) the telemetry hub reports on.</summary>
        public const uint MaxIndex = 7;
        public uint ParameterSubId { get { return Get<uint>("ParameterSubId"); } set { Set("ParameterSubId", value); } }
    }

    /// <summary>Response of the GetTelemetryHubStatus diagnostic command.</summary>
    public class GetTelemetryHubStatusResponse : DiagnosticResponse
    {
        public GetTelemetryHubStatusResponse() { }
        public byte StatusOfTheFormula { get { return Get<byte>("StatusOfTheFormula"); } }
        public byte TokenIndex { get { return Get<byte>("TokenIndex"); } }

        /// <summary>Reads a reply's fields from its payload (data of another response frame).</summary>
        public GetTelemetryHubStatusResponse(CommandDefinition definition, IEnumerable<byte> data) : this() { LoadData(data.ToArray()); }
    }

    /// <summary>Request of the SetOemToken diagnostic command (definition "SetOemToken" in diagcmds.xml).</summary>
    public class SetOemTokenRequest : DiagnosticRequest
    {
        public SetOemTokenRequest() : base("SetOemToken") { }
        public byte PartNumber { get { return Get<byte>("PartNumber"); } set { Set("PartNumber", value); } }
        public byte LastPart { get { return Get<byte>("LastPart"); } set { Set("LastPart", value); } }
        public byte[] TokenData { get { return Get<byte[]>("TokenData"); } set { Set("TokenData", value); } }
    }

    /// <summary>Response of the SetOemToken diagnostic command.</summary>
    public class SetOemTokenResponse : DiagnosticResponse
    {
    }
}
