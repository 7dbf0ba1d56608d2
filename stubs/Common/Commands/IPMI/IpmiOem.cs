// Stand-in for Common's typed Node Manager OEM IPMI commands for CUPS, PTAS, MGPIO, PTT and Boot Guard.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;

namespace Common.Communication.IPMI
{
    public class GetCUPSCapabilitiesRequest : IpmiRequest
    {
        public GetCUPSCapabilitiesRequest() : base("GetCUPSCapabilities") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
    }

    public class GetCUPSCapabilitiesResponse : IpmiResponse
    {
        public byte CUPSCapabilities { get { return Get<byte>("CUPSCapabilities"); } }
    }

    public class GetCUPSDataRequest : IpmiRequest
    {
        public GetCUPSDataRequest() : base("GetCUPSData") { }

        public byte ParameterSelector { get { return Get<byte>("ParameterSelector"); } set { Set("ParameterSelector", value); } }
    }

    public class GetCUPSDataResponse : IpmiResponse
    {
        /// <summary>The whole payload: manufacturer ID followed by the parameter data.</summary>
        public byte[] ResponseData { get { return Data; } }
    }

    public class GetCUPSConfigurationRequest : IpmiRequest
    {
        public GetCUPSConfigurationRequest() : base("GetCUPSConfiguration") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
    }

    public class GetCUPSConfigurationResponse : IpmiResponse
    {
        public bool EnabledStatus { get { return Get<bool>("EnabledStatus"); } }
    }

    public class GetCoolingCoeffiecientRequest : IpmiRequest
    {
        public GetCoolingCoeffiecientRequest() : base("GetCoolingCoeffiecient") { }

        public byte CoefficientID { get { return Get<byte>("CoefficientID"); } set { Set("CoefficientID", value); } }
    }

    public class GetCoolingCoeffiecientResponse : IpmiResponse
    {
        public int ManufacturerID { get { return Get<int>("ManufacturerID"); } }
        public uint? CoefficientValue { get { return Get<uint>("CoefficientValue"); } }
    }

    public class SetCoolingCoeffiecientRequest : IpmiRequest
    {
        public SetCoolingCoeffiecientRequest() : base("SetCoolingCoeffiecient") { }

        public byte CoefficientID { get { return Get<byte>("CoefficientID"); } set { Set("CoefficientID", value); } }
        public uint CoolingCoefficient { get { return Get<uint>("CoolingCoefficient"); } set { Set("CoolingCoefficient", value); } }
    }

    public class SetCoolingCoeffiecientResponse : IpmiResponse
    {
        public int ManufacturerID { get { return Get<int>("ManufacturerID"); } }
    }

    public class PlatformAltitudeLevelRequest : IpmiRequest
    {
        public PlatformAltitudeLevelRequest() : base("PlatformAltitudeLevel") { }

        public ActionEnum Action { get { return Get<ActionEnum>("Action"); } set { Set("Action", value); } }
        public ushort AltitudeLevel { get { return Get<ushort>("AltitudeLevel"); } set { Set("AltitudeLevel", value); } }

        public enum ActionEnum : byte { Get = 0, Set = 1 }
    }

    public class PlatformAltitudeLevelResponse : IpmiResponse
    {
        public int ManufacturerID { get { return Get<int>("ManufacturerID"); } }
        public uint? ResolvedAltitudeLevel { get { return Get<uint>("ResolvedAltitudeLevel"); } }
    }

    public class SetMgpioRequest : IpmiRequest
    {
        public SetMgpioRequest() : base("SetMgpio") { }

        public byte MgpioGroup { get { return Get<byte>("MgpioGroup"); } set { Set("MgpioGroup", value); } }
        public byte MgpioNo { get { return Get<byte>("MgpioNo"); } set { Set("MgpioNo", value); } }
        public byte MgpioState { get { return Get<byte>("MgpioState"); } set { Set("MgpioState", value); } }
    }

    public class SetMgpioResponse : IpmiResponse
    {
    }

    public class GetPttCapabilities : IpmiRequest
    {
        public GetPttCapabilities() : base("GetPttCapabilities") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
    }

    public class GetPttCapabilitiesResponse : IpmiResponse
    {
        public byte PttSupport { get { return Get<byte>("PttSupport"); } }
    }

    public class GetPttVersion : IpmiRequest
    {
        public GetPttVersion() : base("GetPttVersion") { }

        public int IntelManufacturerID { get { return Get<int>("IntelManufacturerID"); } set { Set("IntelManufacturerID", value); } }
    }

    public class GetPttVersionResponse : IpmiResponse
    {
        public byte PttVersion { get { return Get<byte>("PttVersion"); } }
    }

    public class GetBtgHealth : IpmiRequest
    {
        public GetBtgHealth() : base("GetBtgHealth") { }
    }

    public class GetBtgHealthResponse : IpmiResponse
    {
        public byte BtgDisabled { get { return Get<byte>("BtgDisabled"); } }
        public byte BiosEnvironmentPolicy { get { return Get<byte>("BiosEnvironmentPolicy"); } }
        public byte ForceBtgAcmBootPolicy { get { return Get<byte>("ForceBtgAcmBootPolicy"); } }
        public byte ErrorEnforcementPolicy { get { return Get<byte>("ErrorEnforcementPolicy"); } }
        public byte MeasuredBootPolicy { get { return Get<byte>("MeasuredBootPolicy"); } }
        public byte VerifiedBootPolicy { get { return Get<byte>("VerifiedBootPolicy"); } }
    }
}
