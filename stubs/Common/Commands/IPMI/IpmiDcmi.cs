// Stand-in for Common's typed DCMI IPMI commands (netfn 2Ch): power reading and power limit.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;

namespace Common.Communication.IPMI
{
    public class GetPowerReadingRequest : IpmiRequest
    {
        public GetPowerReadingRequest() : base("GetPowerReading") { }

        public byte GroupExtensionIdentification { get { return Get<byte>("GroupExtensionIdentification"); } set { Set("GroupExtensionIdentification", value); } }
        public byte Mode { get { return Get<byte>("Mode"); } set { Set("Mode", value); } }
        public byte RollingAverageTimePeriods { get { return Get<byte>("RollingAverageTimePeriods"); } set { Set("RollingAverageTimePeriods", value); } }
        public byte Reserved { get { return Get<byte>("Reserved"); } set { Set("Reserved", value); } }
    }

    public class GetPowerReadingResponse : IpmiResponse
    {
        public uint CurrentPower { get { return Get<uint>("CurrentPower"); } }
        public uint MinimumPower { get { return Get<uint>("MinimumPower"); } }
        public uint MaximumPower { get { return Get<uint>("MaximumPower"); } }
        public uint AveragePower { get { return Get<uint>("AveragePower"); } }
        public uint IPMISpecificationBasedTimeStamp { get { return Get<uint>("IPMISpecificationBasedTimeStamp"); } }
    }

    public class SetDCMIPowerLimitRequest : IpmiRequest
    {
        public SetDCMIPowerLimitRequest() : base("SetDCMIPowerLimit") { }

        public byte GroupExtensionIdentification { get { return Get<byte>("GroupExtensionIdentification"); } set { Set("GroupExtensionIdentification", value); } }
        public byte ExceptionActions { get { return Get<byte>("ExceptionActions"); } set { Set("ExceptionActions", value); } }
        public ushort PowerLimitRequest { get { return Get<ushort>("PowerLimitRequest"); } set { Set("PowerLimitRequest", value); } }
        public uint CorrectionTimeLimit { get { return Get<uint>("CorrectionTimeLimit"); } set { Set("CorrectionTimeLimit", value); } }
        public ushort ManagmentApplicationStatisticsSamplingPeriod { get { return Get<ushort>("ManagmentApplicationStatisticsSamplingPeriod"); } set { Set("ManagmentApplicationStatisticsSamplingPeriod", value); } }
    }

    public class SetDCMIPowerLimitResponse : IpmiResponse
    {
    }
}
