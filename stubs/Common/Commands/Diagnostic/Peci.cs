// Stands in for the maker's PECI diagnostic commands (raw and aggregated PECI, PECI driver statistics).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the SendRAWPECI diagnostic command (definition "SendRAWPECI" in diagcmds.xml).</summary>
    public class SendRAWPECIRequest : DiagnosticRequest
    {
        public SendRAWPECIRequest() : base("SendRAWPECI") { }
        public byte CpuID { get { return Get<byte>("CpuID"); } set { Set("CpuID", value); } }
        public byte Interface { get { return Get<byte>("Interface"); } set { Set("Interface", value); } }
        public byte WriteLength { get { return Get<byte>("WriteLength"); } set { Set("WriteLength", value); } }
        public byte ReadLength { get { return Get<byte>("ReadLength"); } set { Set("ReadLength", value); } }
        public byte[] FrameData { get { return Get<byte[]>("FrameData"); } set { Set("FrameData", value); } }
    }

    /// <summary>Response of the SendRAWPECI diagnostic command.</summary>
    public class SendRAWPECIResponse : DiagnosticResponse
    {
        public byte[] FrameData { get { return Get<byte[]>("FrameData"); } }
    }

    /// <summary>Request of the AggregatedRawPECI diagnostic command (definition "AggregatedRawPECI" in diagcmds.xml).</summary>
    public class AggregatedRawPECIRequest : DiagnosticRequest
    {
        public AggregatedRawPECIRequest() : base("AggregatedRawPECI") { }

        /// <summary>One request carrying every payload: CommandsCount, then per payload
        /// [cpuAddr, ifce, writeLen, readLen] followed by writeLen bytes of data.</summary>
        public AggregatedRawPECIRequest(List<PECIProxyPayload> payloads) : this()
        {
            var record = new List<byte>();
            foreach (var p in payloads)
            {
                record.Add((byte)p.cpuAddr);
                record.Add((byte)p.ifce);
                record.Add((byte)p.writeLen);
                record.Add((byte)p.readLen);
                var data = p.data ?? new byte[0];
                for (int i = 0; i < p.writeLen; i++)
                    record.Add(i < data.Length ? data[i] : (byte)0);
            }
            CommandsCount = (byte)payloads.Count;
            RecordData = record.ToArray();
        }
        public byte CommandsCount { get { return Get<byte>("CommandsCount"); } set { Set("CommandsCount", value); } }
        public byte[] RecordData { get { return Get<byte[]>("RecordData"); } set { Set("RecordData", value); } }
    }

    /// <summary>Response of the AggregatedRawPECI diagnostic command.</summary>
    public class AggregatedRawPECIResponse : DiagnosticResponse
    {
        public byte CommandsCount { get { return Get<byte>("CommandsCount"); } }
        public byte[] PECIResponse { get { return Get<byte[]>("PECIResponse"); } }
    }

    /// <summary>Request of the GetPECIStatistics diagnostic command (definition "GetPECIStatistics" in diagcmds.xml).</summary>
    public class GetPECIStatisticsRequest : DiagnosticRequest
    {
        public GetPECIStatisticsRequest() : base("GetPECIStatistics") { }
        public byte CpuID { get { return Get<byte>("CpuID"); } set { Set("CpuID", value); } }
    }

    /// <summary>Response of the GetPECIStatistics diagnostic command.</summary>
    public class GetPECIStatisticsResponse : DiagnosticResponse
    {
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
    }

    /// <summary>Request of the GetPECIExtStatistics diagnostic command (definition "GetPECIExtStatistics" in diagcmds.xml).</summary>
    public class GetPECIExtStatisticsRequest : DiagnosticRequest
    {
        public GetPECIExtStatisticsRequest() : base("GetPECIExtStatistics") { }
        public byte CpuID { get { return Get<byte>("CpuID"); } set { Set("CpuID", value); } }
    }

    /// <summary>Response of the GetPECIExtStatistics diagnostic command.</summary>
    public class GetPECIExtStatisticsResponse : DiagnosticResponse
    {
        public uint NbOfStartTrans { get { return Get<uint>("NbOfStartTrans"); } }
        public uint NbOfTransWithResponse { get { return Get<uint>("NbOfTransWithResponse"); } }
        public uint NbOfSuccessfulRetries { get { return Get<uint>("NbOfSuccessfulRetries"); } }
        public uint NbOfUnsuccessfulTrans { get { return Get<uint>("NbOfUnsuccessfulTrans"); } }
        public uint NbOfStartTransWithHwWorkaround { get { return Get<uint>("NbOfStartTransWithHwWorkaround"); } }
        public uint NbOfWriteFcsErrors { get { return Get<uint>("NbOfWriteFcsErrors"); } }
        public uint NbOfReadFcsErrors { get { return Get<uint>("NbOfReadFcsErrors"); } }
        public uint NbOfLostArbitrations { get { return Get<uint>("NbOfLostArbitrations"); } }
    }

    /// <summary>Request of the GetPECIStatisticsConfig diagnostic command (definition "GetPECIStatisticsConfig" in diagcmds.xml).</summary>
    public class GetPECIStatisticsConfigRequest : DiagnosticRequest
    {
        public GetPECIStatisticsConfigRequest() : base("GetPECIStatisticsConfig") { }
        public byte CpuID { get { return Get<byte>("CpuID"); } set { Set("CpuID", value); } }
    }

    /// <summary>Response of the GetPECIStatisticsConfig diagnostic command.</summary>
    public class GetPECIStatisticsConfigResponse : DiagnosticResponse
    {
        public byte StatisticsEnabled { get { return Get<byte>("StatisticsEnabled"); } }
    }

    /// <summary>Request of the GetPeciInbandStatistics diagnostic command (definition "GetPeciInbandStatistics" in diagcmds.xml).</summary>
    public class GetPeciInbandStatistics : DiagnosticRequest
    {
        public GetPeciInbandStatistics() : base("GetPeciInbandStatistics") { }
    }

    /// <summary>Response of the GetPeciInbandStatistics diagnostic command.</summary>
    public class GetPeciInbandStatisticsResponse : DiagnosticResponse
    {
        public uint TimePeriod { get { return Get<uint>("TimePeriod"); } }
        public uint RequestCounter { get { return Get<uint>("RequestCounter"); } }
    }

    /// <summary>Request of the GetPeciSuppressionStatistics diagnostic command (definition "GetPeciSuppressionStatistics" in diagcmds.xml).</summary>
    public class GetPeciSuppressionStatistics : DiagnosticRequest
    {
        public GetPeciSuppressionStatistics() : base("GetPeciSuppressionStatistics") { }
    }

    /// <summary>Response of the GetPeciSuppressionStatistics diagnostic command.</summary>
    public class GetPeciSuppressionStatisticsResponse : DiagnosticResponse
    {
        public byte SuppressionTriggered { get { return Get<byte>("SuppressionTriggered"); } }
        public uint TimesTriggered { get { return Get<uint>("TimesTriggered"); } }
        public uint LastTriggeredTimestamp { get { return Get<uint>("LastTriggeredTimestamp"); } }
    }
}
