// Stands in for the maker's sensor diagnostic commands used by the MIC control.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the GetSensorDiscoveryData diagnostic command (definition "GetSensorDiscoveryData" in diagcmds.xml).</summary>
    public class GetSensorDiscoveryDataRequest : DiagnosticRequest
    {
        public GetSensorDiscoveryDataRequest() : base("GetSensorDiscoveryData") { }
        public uint SensorId { get { return Get<uint>("SensorId"); } set { Set("SensorId", value); } }
        public byte Offset { get { return Get<byte>("Offset"); } set { Set("Offset", value); } }
        public byte Flags { get { return Get<byte>("Flags"); } set { Set("Flags", value); } }
    }

    /// <summary>Response of the GetSensorDiscoveryData diagnostic command.</summary>
    public class GetSensorDiscoveryDataResponse : DiagnosticResponse
    {
        public uint DeviceIdx { get { return Get<uint>("DeviceIdx"); } }
        public byte DiscoveryState { get { return Get<byte>("DiscoveryState"); } }
        public byte ReadingType { get { return Get<byte>("ReadingType"); } }
        public byte[] DiscoveryData { get { return Get<byte[]>("DiscoveryData"); } }
    }

    /// <summary>Request of the GetSensorValue diagnostic command (definition "GetSensorValue" in diagcmds.xml).</summary>
    public class GetSensorValueRequest : DiagnosticRequest
    {
        public GetSensorValueRequest() : base("GetSensorValue") { }
        public uint SensorId { get { return Get<uint>("SensorId"); } set { Set("SensorId", value); } }
    }

    /// <summary>Response of the GetSensorValue diagnostic command.</summary>
    public class GetSensorValueResponse : DiagnosticResponse
    {
        public byte ReadingType { get { return Get<byte>("ReadingType"); } }
        public byte ReadingFormat { get { return Get<byte>("ReadingFormat"); } }
        public uint ReadingValue { get { return Get<uint>("ReadingValue"); } }
    }

    /// <summary>Request of the GetMicJitterPerSensor diagnostic command (definition "GetMicJitterPerSensor" in diagcmds.xml).</summary>
    public class GetMicJitterPerSensorRequest : DiagnosticRequest
    {
        public GetMicJitterPerSensorRequest() : base("GetMicJitterPerSensor") { }
        public uint SensorId { get { return Get<uint>("SensorId"); } set { Set("SensorId", value); } }
    }

    /// <summary>Response of the GetMicJitterPerSensor diagnostic command.</summary>
    public class GetMicJitterPerSensorResponse : DiagnosticResponse
    {
        public float JitterValueMin { get { return Get<float>("JitterValueMin"); } }
        public float JitterValueMax { get { return Get<float>("JitterValueMax"); } }
        public float JitterValueAvg { get { return Get<float>("JitterValueAvg"); } }
    }
}
