// Stands in for the firmware's Node Manager answers to the NM diagnostic (SMBus) commands, computed from the power model in FirmwareState.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // Per (mode, domain, policy): readings seen since the statistics started.
        private readonly Dictionary<Tuple<byte, byte, byte>, DgNmSamples> _dgDgNmSamples = new Dictionary<Tuple<byte, byte, byte>, DgNmSamples>();

        private sealed class DgNmSamples
        {
            public uint Min = uint.MaxValue, Max, Count;
            public ulong Sum;
            public DateTime Start = DateTime.Now;
        }

        /// <summary>NM commands need Node Manager on; otherwise the firmware answers "not available".</summary>
        private bool DgNmOff(SimCommand c)
        {
            if (State.NmEnabled)
                return false;
            c.Status = (byte)DiagnosticResponseStatus.CommandNotAvail;
            DgDone(c);
            return true;
        }

        /// <summary>Percent of a domain's nominal power that the active limits take away.</summary>
        private uint DgThrottlePercent(int domain)
        {
            uint nominal = NominalPower(domain), now = DomainPowerNow(domain);
            return nominal == 0 || now >= nominal ? 0 : (nominal - now) * 100 / nominal;
        }

        // Statistics selector of the host communication failure counters (sent as the mode, or with
        // mode 1 as the domain), and the status of an index past the last PSU/CPU (the NM state
        // check skips such an index).
        private const byte DgHostCommunicationStatistics = 0x1F;
        private const byte DgParameterOutOfRange = 0x85;
        // CPU die temperatures (°C): TCC (thermal control circuit, PROCHOT#) activation, critical.
        private const int DgTccActivationTemperature = 90;
        private const int DgCriticalTemperature = 100;

        [CommandHandler("NMGetStats")]
        private void DiagNmGetStats(SimCommand c)
        {
            if (DgNmOff(c)) return;
            if (c.Req("Mode") == DgHostCommunicationStatistics || c.Req("DomainID") == DgHostCommunicationStatistics)
            {
                // The simulated host always answers: no failure counted since the ME started.
                c.Set("Timestamp", DgUnixTime(DateTime.Now));
                c.Set("StatisticsPeriod", (ulong)State.MeUptime.TotalSeconds);
                DgDone(c);
                return;
            }
            var domain = c.Req("DomainID");
            if (!ValidDomain((int)domain))
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                DgDone(c);
                return;
            }
            uint current = DomainPowerNow((int)domain);
            var key = Tuple.Create((byte)c.Req("Mode"), (byte)domain, (byte)c.Req("PolicyID"));
            DgNmSamples s;
            lock (_dgLock)
            {
                if (!_dgDgNmSamples.TryGetValue(key, out s) || s.Start < State.MeBootTime)
                    _dgDgNmSamples[key] = s = new DgNmSamples { Start = State.MeBootTime };
                s.Min = Math.Min(s.Min, current);
                s.Max = Math.Max(s.Max, current);
                s.Sum += current;
                s.Count++;
            }
            c.Set("Current", current);
            c.Set("Minimum", s.Min);
            c.Set("Maximum", s.Max);
            c.Set("Average", (ulong)(s.Sum / s.Count));
            c.Set("Timestamp", DgUnixTime(DateTime.Now));
            c.Set("StatisticsPeriod", (ulong)Math.Max(0, (DateTime.Now - s.Start).TotalSeconds));
            // [3:0] domain, [4] NM enabled, [5] operational, [6] measurements ok, [7] a limit is active.
            ulong state = domain | 0x10 | 0x20 | 0x40 | (DgThrottlePercent((int)domain) > 0 ? 0x80u : 0u);
            c.Set("DomainIDPolicyState", state);
            DgDone(c);
        }

        [CommandHandler("NMGetMaxCPUPTState")]
        private void DiagNmGetMaxCpuPtState(SimCommand c)
        {
            if (DgNmOff(c)) return;
            if (c.Req("ControlKnob") == 2)
            {
                // Knob 2: the number of enabled cores (the IPMI core limit, all when none is set).
                c.Set("PState", _maxCores == 0 ? LogicalProcessors : _maxCores);
                DgDone(c);
                return;
            }
            c.Set("PState", DgPState);
            c.Set("TState", DgTState);
            DgDone(c);
        }

        /// <summary>CPU throttling (percent) that the CPU and platform limits ask for.</summary>
        private uint DgCpuThrottle
        {
            get { return Math.Max(DgThrottlePercent(FirmwareState.CpuDomain), DgThrottlePercent(FirmwareState.PlatformDomain)); }
        }

        /// <summary>P-state 0 is the fastest; a CPU limit pushes the allowed P-state down (15 = slowest).</summary>
        private uint DgPState { get { return Math.Min(15u, DgCpuThrottle * 15 / 80); } }

        /// <summary>T-states take over only past 80 % throttling.</summary>
        private uint DgTState { get { return DgCpuThrottle > 80 ? (DgCpuThrottle - 80) * 7 / 20 : 0u; } }

        [CommandHandler("NMGetPTAMState")]
        private void DiagNmGetPtamState(SimCommand c)
        {
            // Global NM policy control: on when Node Manager runs.
            c.Set("PTAMState", State.NmEnabled ? 1u : 0u);
            DgDone(c);
        }

        [CommandHandler("NMGetSelfTestResults")]
        private void DiagNmGetSelfTestResults(SimCommand c)
        {
            if (DgNmOff(c)) return;
            // IPMI self-test codes: 0x55 no error, 0x81 recovery boot loader, 0x80 PSUs not responding.
            if (State.Recovery)
            {
                c.Set("TestCode", 0x81);
                c.Set("ErrorCode", 0);
            }
            else if (State.PsuCount == 0)
            {
                c.Set("TestCode", 0x80);
                c.Set("ErrorCode", 0x01);
            }
            else
            {
                c.Set("TestCode", 0x55);
                c.Set("ErrorCode", 0);
            }
            DgDone(c);
        }

        [CommandHandler("NMGetLimitingPolicyID")]
        private void DiagNmGetLimitingPolicyId(SimCommand c)
        {
            if (DgNmOff(c)) return;
            NmSyncReset();
            var domain = (int)c.Req("Mode");
            var policy = ValidDomain(domain) ? LimitingPolicy(domain) : null;
            if (policy == null)
                c.Status = (byte)DiagnosticResponseStatus.ClientIdNotExist;
            else
                c.Set("PolicyID", policy.Id);
            DgDone(c);
        }

        [CommandHandler("NMGetTotalPowerBudget")]
        private void DiagNmGetTotalPowerBudget(SimCommand c)
        {
            if (DgNmOff(c)) return;
            NmSyncReset();
            var domain = (int)c.Req("DomainID");
            if (!ValidDomain(domain))
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                DgDone(c);
                return;
            }
            // The budget set over IPMI (Set Total Power Budget) for this domain, else its nominal power.
            ushort budget;
            if (!_nmBudgets.TryGetValue(domain, out budget) || budget == 0)
                budget = Word(NominalPower(domain));
            c.Set("TotalPowerBudget", budget);
            DgDone(c);
        }

        [CommandHandler("NMGetStatusMonitorData")]
        private void DiagNmGetStatusMonitorData(SimCommand c)
        {
            if (DgNmOff(c)) return;
            // Capabilities: [1] policy interface (Node Manager runs), [2] monitoring (power read from
            // PSUs or CPUs), [3] power limiting (CPUs to throttle).
            ulong caps = 0x02;
            if (State.PsuCount > 0 || State.CpuCount > 0) caps |= 0x04;
            if (State.CpuCount > 0) caps |= 0x08;
            c.Set("CapabilitiesData", caps);
            c.Set("LastChangeSrcValue", State.PowerLimit(FirmwareState.PlatformDomain).HasValue ? 2u : 0u);
            DgDone(c);
        }

        /// <summary>
        /// Variables of the PMBus plugin, by id (index = PSU, or word of a PSU bit map): 0 PSUs found
        /// present, 1 PSUs online, 2-5 PMBus STATUS_INPUT / IOUT / FANS / TEMPERATURE of a PSU (no
        /// warning or fault: every PSU works within its ratings), 6/8 PSUs having a sensor of a
        /// reading type, 10 discovery registered, 11 present PSUs, 12 unsupported PSUs, 13 redundant
        /// PSUs (more than one), 14 PSUs without PMBus 1.2, 15 legacy PSU flag.
        /// </summary>
        [CommandHandler("NMGetMsPmBusExtPluginData")]
        private void DiagNmGetMsPmBusExtPluginData(SimCommand c)
        {
            if (DgNmOff(c)) return;
            int id = (int)c.Req("DataID"), index = (int)c.Req("DataSubID");
            uint psus = State.PsuCount >= 32 ? uint.MaxValue : (1u << State.PsuCount) - 1;
            uint? value;
            switch (id)
            {
                case 6: case 8:
                    value = psus; break;
                case 0: case 1: case 11:
                    value = index == 0 ? psus : 0u; break;
                case 13:
                    value = index == 0 && State.PsuCount > 1 ? psus : 0u; break;
                case 12: case 14:
                    value = 0; break;
                case 10:
                    value = 1; break;
                case 2: case 3: case 4: case 5: case 15:
                    value = index < State.PsuCount ? 0u : (uint?)null; break;
                default:
                    c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                    DgDone(c);
                    return;
            }
            if (value == null)
                c.Status = DgParameterOutOfRange;
            else
                c.Set("PluginData", BitConverter.GetBytes(value.Value));
            DgDone(c);
        }

        [CommandHandler("NMGetSmartCLSTStats")]
        private void DiagNmGetSmartClstStats(SimCommand c)
        {
            if (DgNmOff(c)) return;
            if (c.Req("Mode") > 2)
            {
                c.Status = (byte)DiagnosticResponseStatus.CommandNotAvail;
                DgDone(c);
                return;
            }
            // Last event time, init time, status bits, warning count, global warning count:
            // no SMART/CLST event has happened since the ME started.
            var record = new List<byte>();
            record.AddRange(BitConverter.GetBytes(0u));
            record.AddRange(BitConverter.GetBytes(DgUnixTime(State.MeBootTime)));
            record.Add(0);
            record.AddRange(BitConverter.GetBytes((ushort)0));
            record.AddRange(BitConverter.GetBytes((ushort)0));
            c.Set("RecordData", record.ToArray());
            DgDone(c);
        }

        [CommandHandler("NMGetMsPeciPluginData")]
        private void DiagNmGetMsPeciPluginData(SimCommand c)
        {
            if (DgNmOff(c)) return;
            if ((int)c.Req("DataSubID") >= State.CpuCount)
            {
                c.Status = DgParameterOutOfRange;
                DgDone(c);
                return;
            }
            // Sensors read over PECI, by id: 0 CPU thermal status ([0] critical temperature,
            // [1] PROCHOT#, [2] TCC activation), 1 TCC activation, 2 memory throttling (a memory
            // limit below the draw).
            bool tcc = IpmiCpuTemperature >= DgTccActivationTemperature;
            switch (c.Req("DataID"))
            {
                case 0:
                    c.Set("RecentValue", (IpmiCpuTemperature >= DgCriticalTemperature ? 1u : 0u) | (tcc ? 6u : 0u));
                    break;
                case 1:
                    c.Set("RecentValue", tcc ? 1u : 0u);
                    break;
                case 2:
                    c.Set("RecentValue", DgThrottlePercent(FirmwareState.MemoryDomain) > 0 ? 1u : 0u);
                    break;
                default:
                    c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                    break;
            }
            DgDone(c);
        }

        [CommandHandler("NmPtuLaunchAbilityState")]
        private void DiagNmPtuLaunchAbilityState(SimCommand c)
        {
            if (DgNmOff(c)) return;
            NmSyncReset();
            // Opt-ins and the SPI BAR are platform settings kept in the state (default: both opted
            // in). A characterization launched by the BMC and waiting for the next boot shows as
            // "BMC Activate", otherwise PTU is at "BIOS Opt-in".
            c.Set("ManufacturerOptIn", State.StoredValue("PtuLaunchAbility", "ManufacturerOptIn", 1));
            c.Set("BiosOptIn", State.StoredValue("PtuLaunchAbility", "BiosOptIn", 1));
            c.Set("PtuState", PtuLaunchPending ? 2u : 1u);
            c.Set("MROMSPIBARAddress", State.StoredValue("PtuLaunchAbility", "MROMSPIBARAddress", 0xFE010000));
            DgDone(c);
        }

        [CommandHandler("GetPtuStatistics")]
        private void DiagGetPtuStatistics(SimCommand c)
        {
            if (DgNmOff(c)) return;
            // Characterisation bounds: maximum = all CPUs and DIMMs at full draw, minimum = the rest of the platform.
            c.Set("PlatformMaxPower", (ulong)(State.CpuCount * State.CpuWatts + State.CpuCount * State.DimmsPerCpu * State.DimmWatts + State.OtherWatts));
            c.Set("PlatformMinPower", (ulong)State.OtherWatts);
            c.Set("CpuMaxPower", (ulong)(State.CpuCount * State.CpuWatts));
            c.Set("MemoryMaxPower", (ulong)(State.CpuCount * State.DimmsPerCpu * State.DimmWatts));
            NmSyncReset();
            c.Set("LastCharacterizationTime", DgUnixTime(PtuCharacterizedAt ?? State.MeBootTime));
            DgDone(c);
        }

        [CommandHandler("GetThrottlingDetailsData")]
        private void DiagGetThrottlingDetailsData(SimCommand c)
        {
            if (DgNmOff(c)) return;
            var source = (GetThrottlingDetailsDataRequest.ThrottlingSource)c.Req("ThrottlingSourceSelection");
            int domain;
            switch (source)
            {
                case GetThrottlingDetailsDataRequest.ThrottlingSource.EntirePlatformDomain: domain = FirmwareState.PlatformDomain; break;
                case GetThrottlingDetailsDataRequest.ThrottlingSource.CpuSubsystemDomain: domain = FirmwareState.CpuDomain; break;
                case GetThrottlingDetailsDataRequest.ThrottlingSource.MemorySubsystemDomain: domain = FirmwareState.MemoryDomain; break;
                default: domain = -1; break;
            }
            if ((byte)source > (byte)GetThrottlingDetailsDataRequest.ThrottlingSource.FastNmLimiting)
            {
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
                DgDone(c);
                return;
            }
            // Only the power domains throttle here: an active limit is a throttling event that has
            // lasted since the ME started (Duration in 0.1 s).
            uint throttle = domain >= 0 ? DgThrottlePercent(domain) : 0;
            NmSyncReset();
            var policy = domain >= 0 ? LimitingPolicy(domain) : null;
            c.Set("StickyActivationBit", throttle > 0 ? 1u : 0u);
            c.Set("TimeStamp", throttle > 0 ? DgUnixTime(State.MeBootTime) : 0u);
            c.Set("MaxThrottling", throttle);
            c.Set("Source", policy != null ? policy.Id : 0u);
            c.Set("Duration", throttle > 0 ? (ulong)Math.Min(0xFFFF, State.MeUptime.TotalSeconds * 10) : 0);
            DgDone(c);
        }

        [CommandHandler("GetActivatedPoliciesMap")]
        private void DiagGetActivatedPoliciesMap(SimCommand c)
        {
            if (DgNmOff(c)) return;
            int range = (int)c.Req("PoliceRange");
            NmSyncReset();
            ulong map = 0;
            foreach (var p in _nmPolicies.Values.Where(PolicyActive))
                if (p.Id / 32 == range)
                    map |= 1UL << (p.Id % 32);
            c.Set("ActivatedPoliciesMap", map);
            DgDone(c);
        }

        [CommandHandler("GetPowerDataRead")]
        private void DiagGetPowerDataRead(SimCommand c)
        {
            // PMC XRAM: 0x980 holds the last global reset causes (HW), 0x970 the firmware causes.
            // An ME reset requested by the host shows as "ME-initiated global reset" (bit 6) caused
            // by a host SMBus message (bit 3).
            uint value = 0;
            switch ((uint)c.Req("PMCXRAMAddress"))
            {
                case 0x980: value = State.ResetCount > 0 ? 1u << 6 : 0; break;
                case 0x970: value = State.ResetCount > 0 ? 1u << 3 : 0; break;
            }
            c.Set("RegisterValue", value);
            DgDone(c);
        }
    }
}
