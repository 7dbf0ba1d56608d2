// Stands in for the firmware's general diagnostic answers: code coverage, ICC and GPIO registers, Boot Guard status, UMA, page faults, IDLM PID and telemetry hub formulas.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // Cost of one page fault (µs): code paged in from UMA, or from NVM (flash).
        private const uint DgUmaFaultMicroseconds = 20, DgNvmFaultMicroseconds = 150;
        // Telemetry hub formula statuses (ReportsData.FormulaStatus): OK, not configured.
        private const byte DgFormulaOk = 0, DgFormulaNotConfigured = 1;

        // ICC registers (endpoint id, offset) and GPIO pads (group, pad) written by the host.
        private readonly Dictionary<Tuple<byte, ushort>, uint> _dgIccRegisters = new Dictionary<Tuple<byte, ushort>, uint>();
        private readonly Dictionary<Tuple<byte, byte>, byte[]> _dgGpioPads = new Dictionary<Tuple<byte, byte>, byte[]>();
        // OEM token being received part by part.
        private readonly List<byte> _dgOemToken = new List<byte>();
        private int _dgOemTokenNextPart;
        private static readonly string[] DgGpioFields = { "Group", "PadNum", "PadMode", "PadResetConfig", "Direction", "PadValue", "Ownership" };

        // ------------------------------------------------------------------ coverage

        /// <summary>
        /// The next coverage record after (Unit, Subprogram) with the requested condition; past the
        /// last one the status is End_Of_Data. ClearCoverageData != 0 empties the records.
        /// </summary>
        [CommandHandler("GetCoverageData")]
        private void DiagGetCoverageData(SimCommand c)
        {
            if (c.Req("ClearCoverageData") != 0)
            {
                State.ClearCoverage();
                return;
            }
            int unit = (int)c.Req("Unit"), statement = (int)c.Req("Subprogram");
            byte condition = (byte)c.Req("Condition");
            var next = State.Coverage.FirstOrDefault(r => r.Item3 == condition && (r.Item1 > unit || (r.Item1 == unit && r.Item2 > statement)));
            if (next == null)
            {
                c.Status = (byte)DiagnosticResponseStatus.Status_Get_DataCoverage_End_Of_Data;
                return;
            }
            c.Set("Unit", (ulong)next.Item1);
            c.Set("Statement", (ulong)next.Item2);
            c.Set("Condition", next.Item3);
        }

        /// <summary>Statements executed and branches taken (true) that GetCoverageData can report.</summary>
        [CommandHandler("CheckCoverageNumber")]
        private void DiagCheckCoverageNumber(SimCommand c)
        {
            c.Set("StatementNumber", (ulong)State.Coverage.Count(r => r.Item3 == DgCoverageStatement));
            c.Set("BranchNumber", (ulong)State.Coverage.Count(r => r.Item3 == DgCoverageTrue));
        }

        // ------------------------------------------------------------------ ICC

        [CommandHandler("GetICCRegister")]
        private void DiagGetIccRegister(SimCommand c)
        {
            var key = Tuple.Create((byte)c.Req("Id"), (ushort)c.Req("Offset"));
            uint value;
            if (!_dgIccRegisters.TryGetValue(key, out value))
                value = State.IccRegisterAtBoot(key.Item1, key.Item2);
            c.Set("RegisterValue", value);
            DgDone(c);
        }

        [CommandHandler("SetICCRegister")]
        private void DiagSetIccRegister(SimCommand c)
        {
            _dgIccRegisters[Tuple.Create((byte)c.Req("Id"), (ushort)c.Req("Offset"))] = (uint)c.Req("RegisterValue");
            DgDone(c);
        }

        // ------------------------------------------------------------------ GPIO

        /// <summary>A pad's configuration; its level is the pin state the MGPIO model holds.</summary>
        [CommandHandler("GetGpioData")]
        private void DiagGetGpioData(SimCommand c)
        {
            var key = Tuple.Create((byte)c.Req("Group"), (byte)c.Req("PadNum"));
            byte[] pad;
            if (!_dgGpioPads.TryGetValue(key, out pad))
                pad = new byte[] { key.Item1, key.Item2, 0, 0, 0, 0, 0 };
            byte level;
            if (_mgpio.TryGetValue(key, out level))
                pad[5] = level;
            for (int i = 0; i < DgGpioFields.Length; i++)
                c.Set(DgGpioFields[i], pad[i]);
            DgDone(c);
        }

        /// <summary>Configures a pad and drives its level (PROCHOT# is group 2 pad 14h, as MGPIO).</summary>
        [CommandHandler("SetGpioData")]
        private void DiagSetGpioData(SimCommand c)
        {
            var pad = DgGpioFields.Select(f => (byte)c.Req(f)).ToArray();
            var key = Tuple.Create(pad[0], pad[1]);
            _dgGpioPads[key] = pad;
            _mgpio[key] = pad[5];
            DgDone(c);
        }

        // ------------------------------------------------------------------ OEM token

        /// <summary>
        /// Takes the OEM token part by part (numbered from 0, in order); the part flagged last completes
        /// it and the firmware keeps the whole token. A part out of order is refused.
        /// </summary>
        [CommandHandler("SetOemToken")]
        private void DiagSetOemToken(SimCommand c)
        {
            int part = (int)c.Req("PartNumber");
            if (part == 0)
            {
                _dgOemToken.Clear();
                _dgOemTokenNextPart = 0;
            }
            if (part != _dgOemTokenNextPart)
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidContext;
                DgDone(c);
                return;
            }
            _dgOemToken.AddRange(c.ReqBytes("TokenData"));
            _dgOemTokenNextPart++;
            if (c.Req("LastPart") != 0)
            {
                State.Store("OemToken", "TokenData", _dgOemToken.ToArray());
                State.Store("OemToken", "Length", (ulong)_dgOemToken.Count, 4);
                _dgOemTokenNextPart = 0;
            }
            DgDone(c);
        }

        // ------------------------------------------------------------------ status

        /// <summary>Boot Guard status (FWSTS4-6): a platform with Boot Guard runs the verified boot profile.</summary>
        [CommandHandler("GetFwstsData")]
        private void DiagGetFwstsData(SimCommand c)
        {
            bool btg = IpmiHasFeature(Common.Communication.FWFeatures.BTG) || IpmiHasFeature(Common.Communication.FWFeatures.IeBootGuard);
            ulong on = btg ? 1UL : 0UL;
            c.Set("BtGDisabled", btg ? 0UL : 1UL);
            c.Set("EnforcementLogicStarted", 0);
            c.Set("BtGError", 0);
            c.Set("AcmActive", on);
            c.Set("AcmDone", on);
            c.Set("BtGAcmBootPolicy", on);
            c.Set("ProtectBiosEnvironmentPolicy", on);
            c.Set("ErrorEnforcementPolicy", btg ? 3UL : 0UL);
            c.Set("MeasuredBootPolicy", 0);
            c.Set("VerifiedBootPolicy", on);
            DgDone(c);
        }

        /// <summary>UMA (host memory lent to the firmware): valid once the firmware runs normally.</summary>
        [CommandHandler("GetUmaState")]
        private void DiagGetUmaState(SimCommand c)
        {
            bool valid = !State.Recovery;
            c.Set("SizeValid", valid ? 1UL : 0UL);
            c.Set("Size", valid ? State.StoredValue("UmaState", "Size", 32) : 0);
            DgDone(c);
        }

        /// <summary>
        /// Page faults since the ME started: every request the firmware answered paged its handler in
        /// from UMA (rates per second, processing times in µs); the NVM paths stay idle.
        /// </summary>
        [CommandHandler("GetPFStatistics")]
        private void DiagGetPfStatistics(SimCommand c)
        {
            DgSyncReset();
            double seconds = Math.Max(1, State.MeUptime.TotalSeconds);
            uint faults = (uint)_dgRequests.Values.Sum(v => (long)v);
            uint perSecondMax = _dgRequestsPerSecond.Count == 0 ? 0 : _dgRequestsPerSecond.Values.Max();
            uint perSecondMin = _dgRequestsPerSecond.Count < (long)seconds ? 0 : _dgRequestsPerSecond.Values.Min();
            uint measured = (uint)Math.Min(uint.MaxValue, seconds * 1000000);
            c.Set("SyncUmaRateAverage", (ulong)Math.Round(faults / seconds));
            c.Set("SyncUmaRateMinimum", perSecondMin);
            c.Set("SyncUmaRateMaximum", perSecondMax);
            c.Set("SyncUmaProcessingTimeAvg", faults > 0 ? DgUmaFaultMicroseconds : 0);
            c.Set("SyncUmaProcessingTimeMin", faults > 0 ? DgUmaFaultMicroseconds : 0);
            c.Set("SyncUmaProcessingTimeMax", faults > 0 ? DgUmaFaultMicroseconds : 0);
            c.Set("MeasurementTime", measured);
            c.Set("CpuIdleTime", measured - Math.Min(measured, faults * DgUmaFaultMicroseconds));
            DgDone(c);
        }

        /// <summary>Chipset device id and unique chipset id (PID), derived from the firmware's identity.</summary>
        [CommandHandler("IDLMGetPid")]
        private void DiagIdlmGetPid(SimCommand c)
        {
            string identity = string.Format("{0}/{1}.{2}.{3}.{4}", State.ServerSegment.ToString(), State.Major, State.Minor, State.Hotfix, State.Build);
            c.Set("DeviceId", 0xA1C0 | (DgFnv(State.ServerSegment.ToString()) & 0x3F));
            for (int i = 0; i < 4; i++)
                c.Set("Umchid" + i, DgFnv(identity + "/" + i));
            DgDone(c);
        }

        /// <summary>
        /// Telemetry hub formulas: formula 0 (S3C power) runs with Node Manager, one more per CPU
        /// (CPU power); the others are not configured.
        /// </summary>
        [CommandHandler("GetTelemetryHubStatus")]
        private void DiagGetTelemetryHubStatus(SimCommand c)
        {
            uint index = (uint)c.Req("ParameterSubId");
            if (index > GetTelemetryHubStatus.MaxIndex)
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
            else if (index == 0 && !State.NmEnabled)
                c.Status = (byte)DiagnosticResponseStatus.TH_STATS_S3C_FORMULA_NOT_ENABLED;
            else
                c.Set("StatusOfTheFormula", index <= State.CpuCount ? DgFormulaOk : DgFormulaNotConfigured);
            DgDone(c);
        }
    }
}
