// Stands in for the maker's Node Manager diagnostic commands sent over SMBus (statistics, P/T-states, PTAM, PTU, throttling, plugin data, PMC XRAM).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the NMGetStats diagnostic command (definition "NMGetStats" in diagcmds.xml).</summary>
    public class NMGetStatsRequest : DiagnosticRequest
    {
        public NMGetStatsRequest() : base("NMGetStats") { }
        public byte Mode { get { return Get<byte>("Mode"); } set { Set("Mode", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
    }

    /// <summary>Response of the NMGetStats diagnostic command.</summary>
    public class NMGetStatsResponse : DiagnosticResponse
    {
        public ushort Current { get { return Get<ushort>("Current"); } }
        public ushort Minimum { get { return Get<ushort>("Minimum"); } }
        public ushort Maximum { get { return Get<ushort>("Maximum"); } }
        public ushort Average { get { return Get<ushort>("Average"); } }
        public uint Timestamp { get { return Get<uint>("Timestamp"); } }
        public uint StatisticsPeriod { get { return Get<uint>("StatisticsPeriod"); } }
        public byte DomainIDPolicyState { get { return Get<byte>("DomainIDPolicyState"); } }
    }

    /// <summary>Request of the NMGetMaxCPUPTState diagnostic command (definition "NMGetMaxCPUPTState" in diagcmds.xml).</summary>
    public class NMGetMaxCPUPTStateRequest : DiagnosticRequest
    {
        public NMGetMaxCPUPTStateRequest() : base("NMGetMaxCPUPTState") { }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte ControlKnob { get { return Get<byte>("ControlKnob"); } set { Set("ControlKnob", value); } }
    }

    /// <summary>Response of the NMGetMaxCPUPTState diagnostic command.</summary>
    public class NMGetMaxCPUPTStateResponse : DiagnosticResponse
    {
        public byte PState { get { return Get<byte>("PState"); } }
        public byte TState { get { return Get<byte>("TState"); } }
    }

    /// <summary>Request of the NMGetPTAMState diagnostic command (definition "NMGetPTAMState" in diagcmds.xml).</summary>
    public class NMGetPTAMStateRequest : DiagnosticRequest
    {
        public NMGetPTAMStateRequest() : base("NMGetPTAMState") { }
    }

    /// <summary>Response of the NMGetPTAMState diagnostic command.</summary>
    public class NMGetPTAMStateResponse : DiagnosticResponse
    {
        public byte PTAMState { get { return Get<byte>("PTAMState"); } }
    }

    /// <summary>Request of the NMGetSelfTestResults diagnostic command (definition "NMGetSelfTestResults" in diagcmds.xml).</summary>
    public class NMGetSelfTestResultsRequest : DiagnosticRequest
    {
        public NMGetSelfTestResultsRequest() : base("NMGetSelfTestResults") { }
    }

    /// <summary>Response of the NMGetSelfTestResults diagnostic command.</summary>
    public class NMGetSelfTestResultsResponse : DiagnosticResponse
    {
        public byte TestCode { get { return Get<byte>("TestCode"); } }
        public byte ErrorCode { get { return Get<byte>("ErrorCode"); } }
    }

    /// <summary>Request of the NMGetLimitingPolicyID diagnostic command (definition "NMGetLimitingPolicyID" in diagcmds.xml).</summary>
    public class NMGetLimitingPolicyIDRequest : DiagnosticRequest
    {
        public NMGetLimitingPolicyIDRequest() : base("NMGetLimitingPolicyID") { }
        public byte Mode { get { return Get<byte>("Mode"); } set { Set("Mode", value); } }
    }

    /// <summary>Response of the NMGetLimitingPolicyID diagnostic command.</summary>
    public class NMGetLimitingPolicyIDResponse : DiagnosticResponse
    {
        public byte PolicyID { get { return Get<byte>("PolicyID"); } }
    }

    /// <summary>Request of the NMGetTotalPowerBudget diagnostic command (definition "NMGetTotalPowerBudget" in diagcmds.xml).</summary>
    public class NMGetTotalPowerBudgetRequest : DiagnosticRequest
    {
        public NMGetTotalPowerBudgetRequest() : base("NMGetTotalPowerBudget") { }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
    }

    /// <summary>Response of the NMGetTotalPowerBudget diagnostic command.</summary>
    public class NMGetTotalPowerBudgetResponse : DiagnosticResponse
    {
        public ushort TotalPowerBudget { get { return Get<ushort>("TotalPowerBudget"); } }
    }

    /// <summary>Request of the NMGetStatusMonitorData diagnostic command (definition "NMGetStatusMonitorData" in diagcmds.xml).</summary>
    public class NMGetStatusMonitorDataRequest : DiagnosticRequest
    {
        public NMGetStatusMonitorDataRequest() : base("NMGetStatusMonitorData") { }
        public byte DataID { get { return Get<byte>("DataID"); } set { Set("DataID", value); } }
        public byte DataSubID { get { return Get<byte>("DataSubID"); } set { Set("DataSubID", value); } }
    }

    /// <summary>Response of the NMGetStatusMonitorData diagnostic command.</summary>
    public class NMGetStatusMonitorDataResponse : DiagnosticResponse
    {
        public ushort CapabilitiesData { get { return Get<ushort>("CapabilitiesData"); } }
        public byte LastChangeSrcValue { get { return Get<byte>("LastChangeSrcValue"); } }
    }

    /// <summary>Request of the NMGetMsPmBusExtPluginData diagnostic command (definition "NMGetMsPmBusExtPluginData" in diagcmds.xml).</summary>
    public class NMGetMSPmBusExtPluginDataRequest : DiagnosticRequest
    {
        public NMGetMSPmBusExtPluginDataRequest() : base("NMGetMsPmBusExtPluginData") { }
        public byte DataID { get { return Get<byte>("DataID"); } set { Set("DataID", value); } }
        public byte DataSubID { get { return Get<byte>("DataSubID"); } set { Set("DataSubID", value); } }
    }

    /// <summary>Response of the NMGetMsPmBusExtPluginData diagnostic command.</summary>
    public class NMGetMsPmBusExtPluginDataResponse : DiagnosticResponse
    {
        public byte[] PluginData { get { return Get<byte[]>("PluginData"); } }
    }

    /// <summary>Request of the NMGetSmartCLSTStats diagnostic command (definition "NMGetSmartCLSTStats" in diagcmds.xml).</summary>
    public class NMGetSmartCLSTStatsRequest : DiagnosticRequest
    {
        public NMGetSmartCLSTStatsRequest() : base("NMGetSmartCLSTStats") { }
        public byte Mode { get { return Get<byte>("Mode"); } set { Set("Mode", value); } }
    }

    /// <summary>Response of the NMGetSmartCLSTStats diagnostic command.</summary>
    public class NMGetSmartCLSTStatsResponse : DiagnosticResponse
    {
        public byte[] RecordData { get { return Get<byte[]>("RecordData"); } }
    }

    /// <summary>Request of the NMGetMsPeciPluginData diagnostic command (definition "NMGetMsPeciPluginData" in diagcmds.xml).</summary>
    public class NMGetMsPeciPluginDataRequest : DiagnosticRequest
    {
        public NMGetMsPeciPluginDataRequest() : base("NMGetMsPeciPluginData") { }
        public byte DataID { get { return Get<byte>("DataID"); } set { Set("DataID", value); } }
        public byte DataSubID { get { return Get<byte>("DataSubID"); } set { Set("DataSubID", value); } }
    }

    /// <summary>Response of the NMGetMsPeciPluginData diagnostic command.</summary>
    public class NMGetMsPeciPluginDataResponse : DiagnosticResponse
    {
        public byte RecentValue { get { return Get<byte>("RecentValue"); } }
    }

    /// <summary>Request of the NMGetPbcData diagnostic command (definition "NMGetPbcData" in diagcmds.xml).</summary>
    public class NMGetPbcDataRequest : DiagnosticRequest
    {
        public NMGetPbcDataRequest() : base("NMGetPbcData") { }
        public byte DataID { get { return Get<byte>("DataID"); } set { Set("DataID", value); } }
        public byte DataSubID { get { return Get<byte>("DataSubID"); } set { Set("DataSubID", value); } }
    }

    /// <summary>Response of the NMGetPbcData diagnostic command.</summary>
    public class NMGetPbcDataResponse : DiagnosticResponse
    {
        public uint CapabilitiesData { get { return Get<uint>("CapabilitiesData"); } }
    }

    /// <summary>Request of the NMGetPscData diagnostic command (definition "NMGetPscData" in diagcmds.xml).</summary>
    public class NMGetPscDataRequest : DiagnosticRequest
    {
        public NMGetPscDataRequest() : base("NMGetPscData") { }
        public byte DataID { get { return Get<byte>("DataID"); } set { Set("DataID", value); } }
        public byte DataSubID { get { return Get<byte>("DataSubID"); } set { Set("DataSubID", value); } }
    }

    /// <summary>Response of the NMGetPscData diagnostic command.</summary>
    public class NMGetPscDataResponse : DiagnosticResponse
    {
        public uint CapabilitiesData { get { return Get<uint>("CapabilitiesData"); } }

        /// <summary>The PSC data word (the same field as CapabilitiesData).</summary>
        public uint PscData { get { return CapabilitiesData; } }
    }

    /// <summary>Request of the NMGetPsuOptimData diagnostic command (definition "NMGetPsuOptimData" in diagcmds.xml).</summary>
    public class NMGetPsuOptimDataRequest : DiagnosticRequest
    {
        public NMGetPsuOptimDataRequest() : base("NMGetPsuOptimData") { }
        public byte DataID { get { return Get<byte>("DataID"); } set { Set("DataID", value); } }
        public byte DataSubID { get { return Get<byte>("DataSubID"); } set { Set("DataSubID", value); } }
    }

    /// <summary>Response of the NMGetPsuOptimData diagnostic command.</summary>
    public class NMGetPsuOptimDataResponse : DiagnosticResponse
    {
        public ulong CapabilitiesData { get { return Get<ulong>("CapabilitiesData"); } }
    }

    /// <summary>Request of the NMGetPtamData diagnostic command (definition "NMGetPtamData" in diagcmds.xml).</summary>
    public class NMGetPtamDataRequest : DiagnosticRequest
    {
        public NMGetPtamDataRequest() : base("NMGetPtamData") { }
        public byte DataID { get { return Get<byte>("DataID"); } set { Set("DataID", value); } }
        public byte DataSubID { get { return Get<byte>("DataSubID"); } set { Set("DataSubID", value); } }
    }

    /// <summary>Response of the NMGetPtamData diagnostic command.</summary>
    public class NMGetPtamDataResponse : DiagnosticResponse
    {
        public ulong CapabilitiesData { get { return Get<ulong>("CapabilitiesData"); } }
    }

    /// <summary>Request of the NmPtuLaunchAbilityState diagnostic command (definition "NmPtuLaunchAbilityState" in diagcmds.xml).</summary>
    public class NmPtuLaunchAbilityStateRequest : DiagnosticRequest
    {
        public NmPtuLaunchAbilityStateRequest() : base("NmPtuLaunchAbilityState") { }
    }

    /// <summary>Response of the NmPtuLaunchAbilityState diagnostic command.</summary>
    public class NmPtuLaunchAbilityStateResponse : DiagnosticResponse
    {
        public byte PtuState { get { return Get<byte>("PtuState"); } }
        public byte ManufacturerOptIn { get { return Get<byte>("ManufacturerOptIn"); } }
        public byte BiosOptIn { get { return Get<byte>("BiosOptIn"); } }
        public uint MROMSPIBARAddress { get { return Get<uint>("MROMSPIBARAddress"); } }
    }

    /// <summary>Request of the GetPtuStatistics diagnostic command (definition "GetPtuStatistics" in diagcmds.xml).</summary>
    public class GetPtuStatisticsRequest : DiagnosticRequest
    {
        public GetPtuStatisticsRequest() : base("GetPtuStatistics") { }
    }

    /// <summary>Response of the GetPtuStatistics diagnostic command.</summary>
    public class GetPtuStatisticsResponse : DiagnosticResponse
    {
        public uint PlatformMaxPower { get { return Get<uint>("PlatformMaxPower"); } }
        public uint PlatformMinPower { get { return Get<uint>("PlatformMinPower"); } }
        public uint CpuMaxPower { get { return Get<uint>("CpuMaxPower"); } }
        public uint MemoryMaxPower { get { return Get<uint>("MemoryMaxPower"); } }
        public uint LastCharacterizationTime { get { return Get<uint>("LastCharacterizationTime"); } }
    }

    /// <summary>Request of the GetThrottlingDetailsData diagnostic command (definition "GetThrottlingDetailsData" in diagcmds.xml).</summary>
    public class GetThrottlingDetailsDataRequest : DiagnosticRequest
    {
        public GetThrottlingDetailsDataRequest() : base("GetThrottlingDetailsData") { }

        /// <summary>Throttling sources; the value is sent as ThrottlingSourceSelection.</summary>
        public enum ThrottlingSource : byte
        {
            EntirePlatformDomain = 0,
            CpuSubsystemDomain = 1,
            MemorySubsystemDomain = 2,
            HwProtectionDomain = 3,
            HighPowerIOSubsystemDomain = 4,
            SmartAndClst = 5,
            FailureAction = 6,
            FastNmLimiting = 7,
        }
        public byte ThrottlingSourceSelection { get { return Get<byte>("ThrottlingSourceSelection"); } set { Set("ThrottlingSourceSelection", value); } }
        public byte Flags { get { return Get<byte>("Flags"); } set { Set("Flags", value); } }
    }

    /// <summary>Response of the GetThrottlingDetailsData diagnostic command.</summary>
    public class GetThrottlingDetailsDataResponse : DiagnosticResponse
    {
        public bool StickyActivationBit { get { return Get<bool>("StickyActivationBit"); } }
        public uint TimeStamp { get { return Get<uint>("TimeStamp"); } }
        public byte MaxThrottling { get { return Get<byte>("MaxThrottling"); } }
        public byte Source { get { return Get<byte>("Source"); } }
        public ushort Duration { get { return Get<ushort>("Duration"); } }
    }

    /// <summary>Request of the GetActivatedPoliciesMap diagnostic command (definition "GetActivatedPoliciesMap" in diagcmds.xml).</summary>
    public class GetActivatedPolciesMapRequest : DiagnosticRequest
    {
        public GetActivatedPolciesMapRequest() : base("GetActivatedPoliciesMap") { }

        /// <summary>Policy ID ranges of 32 policies each; range r covers IDs 32*r .. 32*r+31.</summary>
        public enum PoliciesRanges : byte
        {
            Policies0To31 = 0,
            Policies32To63 = 1,
            Policies64To95 = 2,
            Policies96To127 = 3,
            Policies128To159 = 4,
            Policies160To191 = 5,
            Policies192To223 = 6,
            Policies224To255 = 7,
        }
        public GetActivatedPolciesMapRequest.PoliciesRanges PoliceRange { get { return Get<GetActivatedPolciesMapRequest.PoliciesRanges>("PoliceRange"); } set { Set("PoliceRange", value); } }
    }

    /// <summary>Response of the GetActivatedPoliciesMap diagnostic command.</summary>
    public class GetActivatedPoliciesMapResponse : DiagnosticResponse
    {
        public uint ActivatedPoliciesMap { get { return Get<uint>("ActivatedPoliciesMap"); } }
    }

    /// <summary>Request of the FmmGetStatistics diagnostic command (definition "FmmGetStatistics" in diagcmds.xml).</summary>
    public class FmmGetStatistics : DiagnosticRequest
    {
        public FmmGetStatistics() : base("FmmGetStatistics") { }
    }

    /// <summary>Response of the FmmGetStatistics diagnostic command.</summary>
    public class FmmGetStatisticsResponse : DiagnosticResponse
    {
    }

    /// <summary>Request of the GetPowerDataRead diagnostic command (definition "GetPowerDataRead" in diagcmds.xml).</summary>
    public class GetPowerDataReadRequest : DiagnosticRequest
    {
        public GetPowerDataReadRequest() : base("GetPowerDataRead") { }
        public ushort PMCXRAMAddress { get { return Get<ushort>("PMCXRAMAddress"); } set { Set("PMCXRAMAddress", value); } }
    }

    /// <summary>Response of the GetPowerDataRead diagnostic command.</summary>
    public class GetPowerDataReadResponse : DiagnosticResponse
    {
        public uint RegisterValue { get { return Get<uint>("RegisterValue"); } }
    }
}
