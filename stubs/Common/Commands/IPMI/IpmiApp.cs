// Stand-in for Common's typed IPMI App, Sensor and Storage commands of the management firmware (Get Device ID, Cold Reset, Get Sensor Reading, Get SEL Time).
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;

namespace Common.Communication.IPMI
{
    public class GetDeviceIdRequest : IpmiRequest
    {
        public GetDeviceIdRequest() : base("GetDeviceId") { }
    }

    public class GetDeviceIdResponse : IpmiResponse
    {
        public byte FirmwareRevision1 { get { return Get<byte>("FirmwareRevision1"); } }
        public byte ImageFlags { get { return Get<byte>("ImageFlags"); } }
    }

    public class ColdResetRequest : IpmiRequest
    {
        public ColdResetRequest() : base("ColdReset") { }
    }

    public class ColdResetResponse : IpmiResponse
    {
    }

    public class GetSensorReadingRequest : IpmiRequest
    {
        public GetSensorReadingRequest() : base("GetSensorReading") { }

        public uint SensorNumber { get { return Get<uint>("SensorNumber"); } set { Set("SensorNumber", value); } }
    }

    public class GetSensorReadingsResponse : IpmiResponse
    {
        public byte SensorReading { get { return Get<byte>("SensorReading"); } }
        public byte Settings { get { return Get<byte>("Settings"); } }
        public byte Byte1 { get { return Get<byte>("Byte1"); } }
    }

    public class GetSELTimeRequest : IpmiRequest
    {
        public GetSELTimeRequest() : base("GetSELTime") { }
    }

    public class GetSELTimeResponse : IpmiResponse
    {
        public uint Timestamp { get { return Get<uint>("Timestamp"); } }
    }
}
