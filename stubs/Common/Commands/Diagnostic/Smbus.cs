// Stands in for the maker's SMBus/SMT, MCTP and HECI-statistics diagnostic commands.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the GetSMTStatisticsPerInterface diagnostic command (definition "GetSMTStatisticsPerInterface" in diagcmds.xml).</summary>
    public class GetSMTStatisticsPerInterfaceRequest : DiagnosticRequest
    {
        public GetSMTStatisticsPerInterfaceRequest() : base("GetSMTStatisticsPerInterface") { }
        public byte InterfaceIndex { get { return Get<byte>("InterfaceIndex"); } set { Set("InterfaceIndex", value); } }
        public byte MasterSlave { get { return Get<byte>("MasterSlave"); } set { Set("MasterSlave", value); } }
    }

    /// <summary>The SMT driver statistics both the per-interface and the per-device command answer with.</summary>
    public abstract class SmtStatisticsResponse : DiagnosticResponse, IGetStatisticsResponse
    {
        public uint DrvStatState { get { return Get<uint>("DrvStatState"); } }
        public uint SendTime { get { return Get<uint>("SendTime"); } }
        public uint RcvdTime { get { return Get<uint>("RcvdTime"); } }
        public uint DataSendPhys { get { return Get<uint>("DataSendPhys"); } }
        public uint DataRcvdPhys { get { return Get<uint>("DataRcvdPhys"); } }
        public uint DataSend { get { return Get<uint>("DataSend"); } }
        public uint DataRcvd { get { return Get<uint>("DataRcvd"); } }
        public uint NbOfRepeats { get { return Get<uint>("NbOfRepeats"); } }
        public uint NbOfChecksumError { get { return Get<uint>("NbOfChecksumError"); } }
        public uint NbOfLackOfResp { get { return Get<uint>("NbOfLackOfResp"); } }
        public uint NbOfTimeouts { get { return Get<uint>("NbOfTimeouts"); } }
        public uint NbOfBusErrors { get { return Get<uint>("NbOfBusErrors"); } }
        public uint NbOfFailedTrans { get { return Get<uint>("NbOfFailedTrans"); } }
        public uint NbOfSystemFails { get { return Get<uint>("NbOfSystemFails"); } }
        public uint MaxTransTime { get { return Get<uint>("MaxTransTime"); } }
    }

    /// <summary>Response of the GetSMTStatisticsPerInterface diagnostic command.</summary>
    public class GetSMTStatisticsPerInterfaceResponse : SmtStatisticsResponse { }

    /// <summary>Request of the GetSMTStatisticsPerDevice diagnostic command (definition "GetSMTStatisticsPerDevice" in diagcmds.xml).</summary>
    public class GetSMTStatisticsPerDeviceRequest : DiagnosticRequest
    {
        public GetSMTStatisticsPerDeviceRequest() : base("GetSMTStatisticsPerDevice") { }
        public uint LogicalAddress { get { return Get<uint>("LogicalAddress"); } set { Set("LogicalAddress", value); } }
        public byte TransportChannel { get { return Get<byte>("TransportChannel"); } set { Set("TransportChannel", value); } }
    }

    /// <summary>Response of the GetSMTStatisticsPerDevice diagnostic command.</summary>
    public class GetSMTStatisticsPerDeviceResponse : SmtStatisticsResponse { }

    /// <summary>Request of the GetDeviceInventory diagnostic command (definition "GetDeviceInventory" in diagcmds.xml).</summary>
    public class GetDeviceInventoryRequest : DiagnosticRequest
    {
        public GetDeviceInventoryRequest() : base("GetDeviceInventory") { }
    }

    /// <summary>Response of the GetDeviceInventory diagnostic command.</summary>
    public class GetDeviceInventoryResponse : DiagnosticResponse
    {
        public byte NumberOfDevices { get { return Get<byte>("NumberOfDevices"); } }
        public uint InterfaceIdx { get { return Get<uint>("InterfaceIdx"); } }
        public byte TransportChannel { get { return Get<byte>("TransportChannel"); } }
        public byte[] DeviceData { get { return Get<byte[]>("DeviceData"); } }
    }

    /// <summary>Request of the GetMCTPStats diagnostic command (definition "GetMCTPStats" in diagcmds.xml).</summary>
    public class GetMCTPStatsRequest : DiagnosticRequest
    {
        public GetMCTPStatsRequest() : base("GetMCTPStats") { }
        public byte MctpPortNumber { get { return Get<byte>("MctpPortNumber"); } set { Set("MctpPortNumber", value); } }
        public byte CmdTypesToBeReported { get { return Get<byte>("CmdTypesToBeReported"); } set { Set("CmdTypesToBeReported", value); } }
    }

    /// <summary>Response of the GetMCTPStats diagnostic command.</summary>
    public class GetMCTPStatsResponse : DiagnosticResponse
    {
        public uint PacketsReceived { get { return Get<uint>("PacketsReceived"); } }
        public uint PacketsSent { get { return Get<uint>("PacketsSent"); } }
        public uint MessagesReceived { get { return Get<uint>("MessagesReceived"); } }
        public uint MessagesSent { get { return Get<uint>("MessagesSent"); } }
        public uint ReceiveErrors { get { return Get<uint>("ReceiveErrors"); } }
        public uint DroppedPackets { get { return Get<uint>("DroppedPackets"); } }
    }

    /// <summary>Request of the GetHECIStatistics diagnostic command (definition "GetHECIStatistics" in diagcmds.xml).</summary>
    public class GetHECIStatisticsRequest : DiagnosticRequest
    {
        public GetHECIStatisticsRequest() : base("GetHECIStatistics") { }
        public HeciDeviceIdx DeviceIdx { get { return Get<HeciDeviceIdx>("DeviceIdx"); } set { Set("DeviceIdx", value); } }
    }

    /// <summary>Response of the GetHECIStatistics diagnostic command.</summary>
    public class GetHECIStatisticsResponse : DiagnosticResponse
    {
        public uint NumberOfDrvMsg { get { return Get<uint>("NumberOfDrvMsg"); } }
        public uint NumberOfUnrecognizedMsg { get { return Get<uint>("NumberOfUnrecognizedMsg"); } }
        public uint BufferOverflow { get { return Get<uint>("BufferOverflow"); } }
        public uint Me2HostMsg { get { return Get<uint>("Me2HostMsg"); } }
        public uint BadHeaderCnt { get { return Get<uint>("BadHeaderCnt"); } }
        public byte LinkStatus { get { return Get<byte>("LinkStatus"); } }
        public uint LastBadHeader { get { return Get<uint>("LastBadHeader"); } }
        public uint HostCtrlStatusReg { get { return Get<uint>("HostCtrlStatusReg"); } }
        public uint MeCtrlStatusReg { get { return Get<uint>("MeCtrlStatusReg"); } }
        public byte[] HostToMeLastThreeHeciHdr { get { return Get<byte[]>("HostToMeLastThreeHeciHdr"); } }
        public byte[] MeToHostLastThreeHeciHdr { get { return Get<byte[]>("MeToHostLastThreeHeciHdr"); } }
        public byte[] HostToMeMessage { get { return Get<byte[]>("HostToMeMessage"); } }

        /// <summary>Length byte of the reply frame: command, sequence and status bytes plus the payload.</summary>
        public int Length { get { return Data.Length; } }
        public string HostToMeLastThreeHeciHdrString { get { return Dwords(HostToMeLastThreeHeciHdr); } }
        public string MeToHostLastThreeHeciHdrString { get { return Dwords(MeToHostLastThreeHeciHdr); } }
        public string HostToMeMessageString { get { return string.Join(" ", (HostToMeMessage ?? new byte[0]).Select(b => b.ToString("X2"))); } }

        private static string Dwords(byte[] data)
        {
            var words = new List<string>();
            for (int i = 0; data != null && i + 4 <= data.Length; i += 4)
                words.Add("0x" + BitConverter.ToUInt32(data, i).ToString("X8"));
            return string.Join(" ", words);
        }
    }

    /// <summary>Request of the GetHeciCircularBuffer diagnostic command (definition "GetHeciCircularBuffer" in diagcmds.xml).</summary>
    public class GetHeciCircularBufferRequest : DiagnosticRequest
    {
        public GetHeciCircularBufferRequest() : base("GetHeciCircularBuffer") { }
        public byte Device { get { return Get<byte>("Device"); } set { Set("Device", value); } }
        public byte Function { get { return Get<byte>("Function"); } set { Set("Function", value); } }
        public byte Offset { get { return Get<byte>("Offset"); } set { Set("Offset", value); } }
    }

    /// <summary>Response of the GetHeciCircularBuffer diagnostic command.</summary>
    public class GetHeciCircularBufferResponse : DiagnosticResponse
    {
        public byte DwordsLeft { get { return Get<byte>("DwordsLeft"); } }
        public uint Data0 { get { return Get<uint>("Data0"); } }
        public uint Data1 { get { return Get<uint>("Data1"); } }
        public uint Data2 { get { return Get<uint>("Data2"); } }
        public uint Data3 { get { return Get<uint>("Data3"); } }

        /// <summary>Number of dwords (Data0..Data3) the reply carries.</summary>
        public int dwordsCount { get { return Math.Min(4, Math.Max(0, (ResponsePayload.Length - 1) / 4)); } }
    }
}
