// Stand-in for Common's typed Node Manager power characterization (PTU) IPMI commands.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;

namespace Common.Communication.IPMI
{
    public class NMPowerCharacterizationLaunchRequest : IpmiRequest
    {
        public NMPowerCharacterizationLaunchRequest() : base("NMPowerCharacterizationLaunch") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte CommandRequestType { get { return Get<byte>("CommandRequestType"); } set { Set("CommandRequestType", value); } }
    }

    public class NMPowerCharacterizationLaunchResponse : IpmiResponse
    {
    }

    public class GetNMPowerCharacterizationRangeRequest : IpmiRequest
    {
        public GetNMPowerCharacterizationRangeRequest() : base("GetNMPowerCharacterizationRange") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
        public byte DomainID { get { return Get<byte>("DomainID"); } set { Set("DomainID", value); } }
    }

    public class GetNMPowerCharacterizationRangeResponse : IpmiResponse
    {
        public int ManufacturerID { get { return Get<int>("ManufacturerID"); } }
        public uint NMCTimeStamp { get { return Get<uint>("NMCTimeStamp"); } }
        public uint MaxPowerDraw { get { return Get<uint>("MaxPowerDraw"); } }
        public uint MinPowerDraw { get { return Get<uint>("MinPowerDraw"); } }
        public uint EffPowerDraw { get { return Get<uint>("EffPowerDraw"); } }

        /// <summary>NMCTimeStamp (seconds since 1970-01-01 UTC) as a date.</summary>
        public DateTime TimeStamp { get { return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(NMCTimeStamp); } }
    }
}
