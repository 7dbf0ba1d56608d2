// Stand-in for Common's typed Intel Node Manager OEM IPMI commands (netfn 2Eh): policies, statistics, capabilities, budgets, P/T-states, PSU configuration.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;

namespace Common.Communication.IPMI
{
    public class EnableDisableNodeManagerPolicyControlRequest : IpmiRequest
    {
        public EnableDisableNodeManagerPolicyControlRequest() : base("EnableDisableNodeManagerPolicyControl") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte PolicyEnabledDisabled { get { return Get<byte>("PolicyEnabledDisabled"); } set { Set("PolicyEnabledDisabled", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
    }

    public class EnableDisableNodeManagerPolicyControlResponse : IpmiResponse
    {
    }

    public class SetNodeManagerPolicyRequest : IpmiRequest
    {
        public SetNodeManagerPolicyRequest() : base("SetNodeManagerPolicy") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
        public byte PolicyTypeAndTriggerType { get { return Get<byte>("PolicyTypeAndTriggerType"); } set { Set("PolicyTypeAndTriggerType", value); } }
        public byte PolicyExceptionActions { get { return Get<byte>("PolicyExceptionActions"); } set { Set("PolicyExceptionActions", value); } }
        public ushort PolicyTargetLimit { get { return Get<ushort>("PolicyTargetLimit"); } set { Set("PolicyTargetLimit", value); } }
        public uint CorrectionTimeLimit { get { return Get<uint>("CorrectionTimeLimit"); } set { Set("CorrectionTimeLimit", value); } }
        public ushort PolicyTriggerLimit { get { return Get<ushort>("PolicyTriggerLimit"); } set { Set("PolicyTriggerLimit", value); } }
        public ushort StatisticsReportingPeriod { get { return Get<ushort>("StatisticsReportingPeriod"); } set { Set("StatisticsReportingPeriod", value); } }

        /// <summary>Domain ID, bits 3:0 of the DomainID byte (bit 4 is PolicyEnabled).</summary>
        public byte DomainID { get { return (byte)(Get<byte>("DomainID") & 0x0F); } set { SetBits("DomainID", 0x0F, value); } }
        public NodeManagerDomain Domain { get { return (NodeManagerDomain)DomainID; } set { DomainID = (byte)value; } }
        /// <summary>Bit 4 of the DomainID byte.</summary>
        public bool PolicyEnabled { get { return (Get<byte>("DomainID") & 0x10) != 0; } set { SetBits("DomainID", 0x10, value ? 0x10 : 0); } }
        /// <summary>Bits 3:0 of PolicyTypeAndTriggerType.</summary>
        public PolicyTriggerType PolicyTriggerType { get { return (PolicyTriggerType)(PolicyTypeAndTriggerType & 0x0F); } set { SetBits("PolicyTypeAndTriggerType", 0x0F, Convert.ToInt32(value)); } }
        /// <summary>Bit 4 of PolicyTypeAndTriggerType: 1 adds or changes the policy, 0 removes it.</summary>
        public byte PolicyConfigurationAction { get { return (byte)((PolicyTypeAndTriggerType >> 4) & 1); } set { SetBits("PolicyTypeAndTriggerType", 0x10, (value & 1) << 4); } }
        /// <summary>Bits 6:5 of PolicyTypeAndTriggerType.</summary>
        public PolicyAggressiveCPUPowerCorrectionMode AggressiveCPUPowerCorrection { get { return (PolicyAggressiveCPUPowerCorrectionMode)((PolicyTypeAndTriggerType >> 5) & 3); } set { SetBits("PolicyTypeAndTriggerType", 0x60, (Convert.ToInt32(value) & 3) << 5); } }
        /// <summary>Bit 7 of PolicyTypeAndTriggerType.</summary>
        public PolicyStorageOption PolicyStorageOption { get { return (PolicyStorageOption)((PolicyTypeAndTriggerType >> 7) & 1); } set { SetBits("PolicyTypeAndTriggerType", 0x80, (Convert.ToInt32(value) & 1) << 7); } }

        private void SetBits(string field, int mask, int bits)
        {
            Set(field, (byte)((Get<byte>(field) & ~mask) | (bits & mask)));
        }
    }

    public class SetNodeManagerPolicyResponse : IpmiResponse
    {
    }

    public class GetNodeManagerPolicyRequest : IpmiRequest
    {
        public GetNodeManagerPolicyRequest() : base("GetNodeManagerPolicy") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
    }

    public class GetNodeManagerPolicyResponse : IpmiResponse
    {
        public int ManufacturerID { get { return Get<int>("ManufacturerID"); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } }
        public byte PolicyTypeAndTriggerType { get { return Get<byte>("PolicyTypeAndTriggerType"); } }
        public byte PolicyExceptionActions { get { return Get<byte>("PolicyExceptionActions"); } }
        public ushort PowerLimit { get { return Get<ushort>("PowerLimit"); } }
        public uint CorrectionTimeLimit { get { return Get<uint>("CorrectionTimeLimit"); } }
        public ushort PolicyTriggerLimit { get { return Get<ushort>("PolicyTriggerLimit"); } }
        public ushort StatisticsReportingPeriod { get { return Get<ushort>("StatisticsReportingPeriod"); } }

        /// <summary>Bit 4 of DomainID.</summary>
        public bool PolicyEnabled { get { return (DomainID & 0x10) != 0; } }
        /// <summary>Bit 5 of DomainID.</summary>
        public bool PerDomainPolicyControlEnabled { get { return (DomainID & 0x20) != 0; } }
        /// <summary>Bit 6 of DomainID.</summary>
        public bool GlobalPolicyControlEnabled { get { return (DomainID & 0x40) != 0; } }
        /// <summary>Bits 6:5 of PolicyTypeAndTriggerType.</summary>
        public PolicyAggressiveCPUPowerCorrectionMode AggressiveCPUPowerCorrection { get { return (PolicyAggressiveCPUPowerCorrectionMode)((PolicyTypeAndTriggerType >> 5) & 3); } }
        /// <summary>Bit 7 of PolicyTypeAndTriggerType.</summary>
        public PolicyStorageOption PolicyStorageOption { get { return (PolicyStorageOption)((PolicyTypeAndTriggerType >> 7) & 1); } }
    }

    public class SetNMPolicyAlertThresholdsRequest : IpmiRequest
    {
        public SetNMPolicyAlertThresholdsRequest() : base("SetNMPolicyAlertThresholds") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
        public byte NrOfThresholds { get { return Get<byte>("NrOfThresholds"); } set { Set("NrOfThresholds", value); } }
        public byte[] ThresholdArray { get { return Get<byte[]>("ThresholdArray"); } set { Set("ThresholdArray", value); } }
    }

    public class SetNMPolicyAlertThresholdsResponse : IpmiResponse
    {
    }

    public class GetNMPolicyAlertThresholdsRequest : IpmiRequest
    {
        public GetNMPolicyAlertThresholdsRequest() : base("GetNMPolicyAlertThresholds") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
    }

    public class GetNMPolicyAlertThresholdsResponse : IpmiResponse
    {
        public byte NrOfThresholds { get { return Get<byte>("NrOfThresholds"); } }
        public byte[] ThresholdArray { get { return Get<byte[]>("ThresholdArray"); } }
    }

    public class SetNMPolicySuspendPeriodsRequest : IpmiRequest
    {
        public SetNMPolicySuspendPeriodsRequest() : base("SetNMPolicySuspendPeriods") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
        public byte NrOfPeriods { get { return Get<byte>("NrOfPeriods"); } set { Set("NrOfPeriods", value); } }
        public byte[] PeriodsArray { get { return Get<byte[]>("PeriodsArray"); } set { Set("PeriodsArray", value); } }
    }

    public class SetNMPolicySuspendPeriodsResponse : IpmiResponse
    {
    }

    public class GetNMPolicySuspendPeriodsRequest : IpmiRequest
    {
        public GetNMPolicySuspendPeriodsRequest() : base("GetNMPolicySuspendPeriods") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
    }

    public class GetNMPolicySuspendPeriodsResponse : IpmiResponse
    {
        public byte NrOfPeriods { get { return Get<byte>("NrOfPeriods"); } }
        public byte[] PeriodsArray { get { return Get<byte[]>("PeriodsArray"); } }
    }

    public class ResetNodeManagerStatisticRequest : IpmiRequest
    {
        public ResetNodeManagerStatisticRequest() : base("ResetNodeManagerStatistic") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte Mode { get { return Get<byte>("Mode"); } set { Set("Mode", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
    }

    public class ResetNodeManagerStatisticResponse : IpmiResponse
    {
    }

    public class GetNodeManagerStatisticsRequest : IpmiRequest
    {
        public GetNodeManagerStatisticsRequest() : base("GetNodeManagerStatistics") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte Mode { get { return Get<byte>("Mode"); } set { Set("Mode", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte PolicyID { get { return Get<byte>("PolicyID"); } set { Set("PolicyID", value); } }
    }

    public class GetNodeManagerStatisticsResponse : IpmiResponse
    {
        public int ManufacturerID { get { return Get<int>("ManufacturerID"); } }
        public uint CurrentValue { get { return Get<uint>("CurrentValue"); } }
        public uint MinimumValue { get { return Get<uint>("MinimumValue"); } }
        public uint MaximumValue { get { return Get<uint>("MaximumValue"); } }
        public uint AverageValue { get { return Get<uint>("AverageValue"); } }
        public uint Timestamp { get { return Get<uint>("Timestamp"); } }
        public byte DomainIDAndPolicyState { get { return Get<byte>("DomainIDAndPolicyState"); } }
    }

    public class GetNodeManagerCapabilitiesRequest : IpmiRequest
    {
        public GetNodeManagerCapabilitiesRequest() : base("GetNodeManagerCapabilities") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public PolicyType PolicyType { get { return Get<PolicyType>("PolicyType"); } set { Set("PolicyType", value); } }
    }

    public class GetNodeManagerCapabilitiesResponse : IpmiResponse
    {
        public ushort MaxPowerThermalTime { get { return Get<ushort>("MaxPowerThermalTime"); } }
        public ushort MinPowerThermalTime { get { return Get<ushort>("MinPowerThermalTime"); } }
        public uint MinCorrectionTime { get { return Get<uint>("MinCorrectionTime"); } }
        public uint MaxCorrectionTime { get { return Get<uint>("MaxCorrectionTime"); } }
    }

    public class SetNodeManagerPowerDrawRangeRequest : IpmiRequest
    {
        public SetNodeManagerPowerDrawRangeRequest() : base("SetNodeManagerPowerDrawRange") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public ushort MinimumPowerDraw { get { return Get<ushort>("MinimumPowerDraw"); } set { Set("MinimumPowerDraw", value); } }
        public ushort MaximumPowerdraw { get { return Get<ushort>("MaximumPowerdraw"); } set { Set("MaximumPowerdraw", value); } }
    }

    public class SetNodeManagerPowerDrawRangeResponse : IpmiResponse
    {
    }

    public class SetTotalPowerBudgetRequest : IpmiRequest
    {
        public SetTotalPowerBudgetRequest() : base("SetTotalPowerBudget") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public ushort TargetPowerBudget { get { return Get<ushort>("TargetPowerBudget"); } set { Set("TargetPowerBudget", value); } }
    }

    public class SetTotalPowerBudgetResponse : IpmiResponse
    {
    }

    public class GetTotalPowerBudgetRequest : IpmiRequest
    {
        public GetTotalPowerBudgetRequest() : base("GetTotalPowerBudget") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
    }

    public class GetTotalPowerBudgetResponse : IpmiResponse
    {
        public uint TargetPowerBudget { get { return Get<uint>("TargetPowerBudget"); } }
    }

    public class SetMaxAllowePTStatesRequest : IpmiRequest
    {
        public SetMaxAllowePTStatesRequest() : base("SetMaxAllowePTStates") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte ControlKnob { get { return Get<byte>("ControlKnob"); } set { Set("ControlKnob", value); } }
        public byte PState { get { return Get<byte>("PState"); } set { Set("PState", value); } }
        public byte TState { get { return Get<byte>("TState"); } set { Set("TState", value); } }
        public byte Cores { get { return Get<byte>("Cores"); } set { Set("Cores", value); } }
    }

    public class SetMaxAllowePTStatesResponse : IpmiResponse
    {
    }

    public class GetMaxAllowePTStatesRequest : IpmiRequest
    {
        public GetMaxAllowePTStatesRequest() : base("GetMaxAllowePTStates") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
        public byte ControlKnob { get { return Get<byte>("ControlKnob"); } set { Set("ControlKnob", value); } }
    }

    public class GetMaxAllowePTStatesResponse : IpmiResponse
    {
        public byte PState { get { return Get<byte>("PState"); } }
        public byte TState { get { return Get<byte>("TState"); } }
        public byte Cores { get { return Get<byte>("Cores"); } }
        public byte KnobSequenceNr { get { return Get<byte>("KnobSequenceNr"); } }
    }

    public class GetNumberPTStatesRequest : IpmiRequest
    {
        public GetNumberPTStatesRequest() : base("GetNumberPTStates") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
    }

    public class GetNumberPTStatesResponse : IpmiResponse
    {
        public byte PStates { get { return Get<byte>("PStates"); } }
        public byte TStates { get { return Get<byte>("TStates"); } }
        public byte NumberOfLogicalProcessors { get { return Get<byte>("NumberOfLogicalProcessors"); } }
    }

    public class SetPSUConfigurationRequest : IpmiRequest
    {
        public SetPSUConfigurationRequest() : base("SetPSUConfiguration") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public NodeManagerDomain Domain { get { return Get<NodeManagerDomain>("Domain"); } set { Set("Domain", value); } }
        public IEnumerable<byte> PMBUSPSUAddresses { get { return Get<IEnumerable<byte>>("PMBUSPSUAddresses"); } set { Set("PMBUSPSUAddresses", value == null ? new byte[0] : value.ToArray()); } }
    }

    public class SetPSUConfigurationResponse : IpmiResponse
    {
    }

    public class GetPSUConfigurationRequest : IpmiRequest
    {
        public GetPSUConfigurationRequest() : base("GetPSUConfiguration") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public NodeManagerDomain Domain { get { return Get<NodeManagerDomain>("Domain"); } set { Set("Domain", value); } }
    }

    public class GetPSUConfigurationResponse : IpmiResponse
    {
        public IEnumerable<byte> PMBUSPSUAddresses { get { return Get<IEnumerable<byte>>("PMBUSPSUAddresses"); } }
    }

    public class ForceMERecoveryRequest : IpmiRequest
    {
        public ForceMERecoveryRequest() : base("ForceMERecovery") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte Command { get { return Get<byte>("Command"); } set { Set("Command", value); } }
    }

    public class ForceMERecoveryResponse : IpmiResponse
    {
    }

    public class GetLimitingPolicyIDRequest : IpmiRequest
    {
        public GetLimitingPolicyIDRequest() : base("GetLimitingPolicyID") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
    }

    public class GetLimitingPolicyIDResponse : IpmiResponse
    {
        public byte PolicyID { get { return Get<byte>("PolicyID"); } }
    }
}
