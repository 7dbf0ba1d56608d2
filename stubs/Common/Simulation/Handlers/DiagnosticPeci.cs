// Stands in for the firmware's PECI proxy and PECI driver statistics: raw/aggregated PECI commands answered by simulated CPUs, counters that grow with PECI traffic.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // PECI client addresses start at 30h (CPU 0); bit 6 of the address selects the in-band path.
        // The CPUs themselves (their answers to PECI commands) are the IPMI PECI proxy's model.
        private const int PeciFirstAddress = 0x30;
        private const int PeciInbandFlag = 0x40;

        /// <summary>CPU index of a PECI client address, or -1 when no such CPU is present.</summary>
        private int DgPeciCpu(int address)
        {
            int cpu = (address & ~PeciInbandFlag) - PeciFirstAddress;
            return cpu >= 0 && cpu < State.CpuCount ? cpu : -1;
        }

        /// <summary>Runs one PECI command on a CPU: its read data, readLength bytes (completion code first where PECI has one).</summary>
        private byte[] DgPeciTransaction(int cpu, bool inband, byte[] write, int readLength)
        {
            var answer = IpmiPeciCommand(cpu, write, readLength);
            DgCountPeci(cpu, inband, write.Length, readLength, true);
            return answer.Concat(new byte[Math.Max(0, readLength)]).Take(Math.Max(0, readLength)).ToArray();
        }

        private void DgCountPeci(int cpu, bool inband, int writeLength, int readLength, bool ok)
        {
            DgSyncReset();
            DgPeciCounters n;
            if (!_dgPeci.TryGetValue(cpu, out n))
                _dgPeci[cpu] = n = new DgPeciCounters();
            n.Transactions++;
            n.BytesSent += (uint)writeLength;
            n.BytesReceived += (uint)readLength;
            // On the wire: address, write length, read length, data and FCS bytes out; data and FCS back.
            n.BitsSent += (uint)(3 + writeLength + 1) * 8;
            n.BitsReceived += (uint)(readLength + 1) * 8;
            if (!ok) n.Failed++;
            if (inband) _dgPeciInband++;
        }

        /// <summary>PECI counters of one CPU (or all with cpu &lt; 0): host commands plus Node Manager's GetTemp polling.</summary>
        private DgPeciCounters DgPeciTotals(int cpu)
        {
            DgSyncReset();
            var total = new DgPeciCounters();
            for (int i = 0; i < State.CpuCount; i++)
            {
                if (cpu >= 0 && i != cpu) continue;
                uint polls = DgNmPolls;
                total.Transactions += polls;
                total.BytesSent += polls;
                total.BytesReceived += polls * 2;
                total.BitsSent += polls * 5 * 8;
                total.BitsReceived += polls * 3 * 8;
                DgPeciCounters n;
                if (_dgPeci.TryGetValue(i, out n))
                {
                    total.Transactions += n.Transactions;
                    total.BytesSent += n.BytesSent;
                    total.BytesReceived += n.BytesReceived;
                    total.BitsSent += n.BitsSent;
                    total.BitsReceived += n.BitsReceived;
                    total.Failed += n.Failed;
                }
            }
            return total;
        }

        [CommandHandler("SendRAWPECI")]
        private void DiagSendRawPeci(SimCommand c)
        {
            int address = (int)c.Req("CpuID");
            int cpu = DgPeciCpu(address);
            if (cpu < 0)
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                DgDone(c);
                return;
            }
            var write = c.ReqBytes("FrameData").Take((int)c.Req("WriteLength")).ToArray();
            bool inband = (address & PeciInbandFlag) != 0 || c.Req("Interface") != 0;
            c.Set("FrameData", DgPeciTransaction(cpu, inband, write, (int)c.Req("ReadLength")));
            DgDone(c);
        }

        [CommandHandler("AggregatedRawPECI")]
        private void DiagAggregatedRawPeci(SimCommand c)
        {
            // Request record: per command [cpuAddr, ifce, writeLen, readLen] + data.
            // Reply: the number of commands answered, then each command's read data.
            var record = c.ReqBytes("RecordData");
            int count = (int)c.Req("CommandsCount");
            var reply = new List<byte>();
            int answered = 0, pos = 0;
            for (int i = 0; i < count && pos + 4 <= record.Length; i++)
            {
                int address = record[pos], iface = record[pos + 1], writeLength = record[pos + 2], readLength = record[pos + 3];
                var write = record.Skip(pos + 4).Take(writeLength).ToArray();
                pos += 4 + writeLength;
                int cpu = DgPeciCpu(address);
                if (cpu < 0)
                    break;
                reply.AddRange(DgPeciTransaction(cpu, (address & PeciInbandFlag) != 0 || (iface & 0x20) != 0, write, readLength));
                answered++;
            }
            if (answered == 0)
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
            else if (answered < count)
                c.Status = (byte)DiagnosticResponseStatus.INCOMPLETE;
            c.Set("CommandsCount", (ulong)answered);
            c.Set("PECIResponse", reply.ToArray());
            DgDone(c);
        }

        /// <summary>CpuID of the statistics commands: 0 = all CPUs, n = CPU n-1; null when there is no such CPU.</summary>
        private int? DgStatisticsCpu(SimCommand c)
        {
            int id = (int)c.Req("CpuID");
            if (id == 0) return -1;
            return id <= State.CpuCount ? id - 1 : (int?)null;
        }

        /// <summary>Totals of the CPU a statistics command names; null once a CPU there is not has been refused.</summary>
        private DgPeciCounters DgStatisticsTotals(SimCommand c)
        {
            var cpu = DgStatisticsCpu(c);
            if (cpu != null)
                return DgPeciTotals(cpu.Value);
            c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
            DgDone(c);
            return null;
        }

        [CommandHandler("GetPECIStatistics")]
        private void DiagGetPeciStatistics(SimCommand c)
        {
            var n = DgStatisticsTotals(c);
            if (n == null)
                return;
            c.Set("DataSendPhys", n.BitsSent);
            c.Set("DataRcvdPhys", n.BitsReceived);
            c.Set("DataSend", n.BytesSent);
            c.Set("DataRcvd", n.BytesReceived);
            c.Set("NbOfFailedTrans", n.Failed);
            DgDone(c);
        }

        [CommandHandler("GetPECIExtStatistics")]
        private void DiagGetPeciExtStatistics(SimCommand c)
        {
            var n = DgStatisticsTotals(c);
            if (n == null)
                return;
            c.Set("NbOfStartTrans", n.Transactions);
            c.Set("NbOfTransWithResponse", n.Transactions);
            c.Set("NbOfUnsuccessfulTrans", n.Failed);
            DgDone(c);
        }

        [CommandHandler("GetPECIStatisticsConfig")]
        private void DiagGetPeciStatisticsConfig(SimCommand c)
        {
            // Statistics are kept for every CPU present (and for the total, CpuID 0).
            c.Set("StatisticsEnabled", DgStatisticsCpu(c) != null ? 1u : 0u);
            DgDone(c);
        }

        [CommandHandler("GetPeciInbandStatistics")]
        private void DiagGetPeciInbandStatistics(SimCommand c)
        {
            DgSyncReset();
            c.Set("TimePeriod", (ulong)Math.Min(uint.MaxValue, State.MeUptime.TotalMilliseconds));
            c.Set("RequestCounter", _dgPeciInband);
            DgDone(c);
        }

        [CommandHandler("GetPeciSuppressionStatistics")]
        private void DiagGetPeciSuppressionStatistics(SimCommand c)
        {
            // PECI suppression triggers only under a CPU thermal event, which the model never has.
            c.Set("SuppressionTriggered", IpmiCpuTemperature >= IpmiCpuTjMax ? 1u : 0u);
            DgDone(c);
        }
    }
}
