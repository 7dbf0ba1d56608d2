// Stands in for the maker's small data types around the diagnostic commands (SMT devices, PECI payloads, statistics views, HW register entries).
namespace Common.Communication.Diagnostic
{
    /// <summary>One SMT (SMBus target) device of the device inventory.</summary>
    public struct SmtDevice
    {
        public uint logicalAddress;
        public byte transportChannel;
    }

    /// <summary>One hardware register entry of the project's hwregisters.xml.</summary>
    public struct HwRegister
    {
        public string name;
        public string group;
        public ulong address;
        public byte regLength;
        public byte command;
        public string helpText;
        public string[] channels;
    }

    /// <summary>One PECI command of an aggregated raw PECI request.</summary>
    public class PECIProxyPayload
    {
        public int cpuAddr { get; set; }
        public int ifce { get; set; }
        public int writeLen { get; set; }
        public int readLen { get; set; }
        public byte[] data { get; set; }
    }

    /// <summary>SMART/CLST statistics decoded from NMGetSmartCLSTStats' record data.</summary>
    public class PsuOptimStatisticsResp
    {
        public uint LastEventTimestamp { get; set; }
        public uint InitTimestamp { get; set; }
        public byte Status { get; set; }
        public ushort WarningCnt { get; set; }
        public ushort GlobalWarningCnt { get; set; }
    }

    /// <summary>Driver statistics common to the SMT per-interface and per-device responses.</summary>
    public interface IGetStatisticsResponse
    {
        uint SendTime { get; }
        uint RcvdTime { get; }
        uint DataSendPhys { get; }
        uint DataRcvdPhys { get; }
        uint DataSend { get; }
        uint DataRcvd { get; }
        uint NbOfRepeats { get; }
        uint NbOfChecksumError { get; }
        uint NbOfLackOfResp { get; }
        uint NbOfTimeouts { get; }
        uint NbOfBusErrors { get; }
        uint NbOfFailedTrans { get; }
        uint NbOfSystemFails { get; }
        uint MaxTransTime { get; }
    }

    /// <summary>GetMCTPStats reply read as MCTP stack (infrastructure) statistics.</summary>
    public class GetMCTPStackResponse : GetMCTPStatsResponse { }

    /// <summary>GetMCTPStats reply read as MCTP proxy statistics.</summary>
    public class GetMCTPProxyResponse : GetMCTPStatsResponse { }
}
