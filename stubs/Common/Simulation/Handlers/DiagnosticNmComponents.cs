// Stands in for the firmware variables of the Node Manager components (PBC, PSC, PSU optimisation, PTAM) that the NM diagnostic data commands read, computed from the power, CPU and PSU model.
using System;
using System.Linq;
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // Item counts of the component arrays: [DomainId] every NM domain (platform, CPU, memory,
        // HW protection, HPIO), [DomainIdx] the domains the budget control drives (platform, CPU,
        // memory); the others as named. CPU and PSU arrays end at the CPUs / PSUs present.
        private const int DgNmDomains = 5;
        private const int DgNmControlledDomains = 3;
        private const int DgNmActionTypes = 3;
        private const int DgNmRequesters = 2;
        private const int DgNmProchotDomains = 2;
        private const int DgNmLimitingTypes = 2;
        private const int DgNmTriggerTypes = 7;
        private const int DgNmIpmbPhases = 2;
        private const int DgNmHostInterfaces = 9;
        private const int DgPsuSlots = 8;
        private const int DgPsuStatusSlots = 3;
        // CPU core ratios (x 100 MHz) of P0 and of the slowest P-state.
        private const uint DgCpuMaxRatio = 30;
        private const uint DgCpuMinRatio = 10;
        // PSU optimisation: throttling added per step while SMBAlert# stays asserted, and taken
        // away per step after it clears (percent).
        private const uint DgPsuThrottlingStep = 10;
        private const uint DgPsuRampDownStep = 5;

        /// <summary>
        /// Answers one variable of an NM component: DataSubID indexes it (for a two-dimensional
        /// variable the low nibble is the first index, the high nibble the second). An index past the
        /// last item answers 0x85.
        /// </summary>
        private static void DgNmVariable(SimCommand c, int count, int count2, Func<int, int, ulong> value)
        {
            int sub = (int)c.Req("DataSubID");
            int i = count2 > 1 ? sub & 0x0F : sub, j = count2 > 1 ? sub >> 4 : 0;
            if (i < count && j < count2)
                c.Set("CapabilitiesData", value(i, j));
            else
                c.Status = DgParameterOutOfRange;
        }

        private static void DgNmVariable(SimCommand c, int count, Func<int, ulong> value)
        {
            DgNmVariable(c, count, 1, (i, j) => value(i));
        }

        private static void DgNmValue(SimCommand c, ulong value)
        {
            DgNmVariable(c, 1, 1, (i, j) => value);
        }

        /// <summary>The limit a domain is driven to: its lowest active limit, else its nominal power (TDP).</summary>
        private uint DgControlSignal(int domain)
        {
            return State.PowerLimit(domain) ?? NominalPower(domain);
        }

        /// <summary>The least a domain can draw (the slowest P-state): 40 % of its nominal power.</summary>
        private uint DgMinPower(int domain)
        {
            return Word(NominalPower(domain) * 0.4);
        }

        private uint DgCpuPState { get { return Math.Max(DgPState, _maxPState); } }
        private uint DgCpuTState { get { return Math.Max(DgTState, _maxTState); } }
        private uint DgEnabledThreads { get { return _maxCores == 0 ? LogicalProcessors : _maxCores; } }

        /// <summary>Core ratio of a P-state: P0 at the maximum ratio, the slowest at the minimum.</summary>
        private static uint DgPStateRatio(uint pState)
        {
            pState = Math.Min(pState, CpuPStates - 1u);
            return DgCpuMaxRatio - pState * (DgCpuMaxRatio - DgCpuMinRatio) / (CpuPStates - 1u);
        }

        private ulong DgPsuMask(Func<byte, bool> which)
        {
            var addresses = PsuAddresses(FirmwareState.PlatformDomain);
            ulong mask = 0;
            for (int i = 0; i < State.PsuCount && i < DgPsuSlots; i++)
                if (addresses[i] != 0 && which(addresses[i]))
                    mask |= 1UL << i;
            return mask;
        }

        private bool DgPsuOverWarning(int psu)
        {
            return (DgPsuMask(a => IpmiPsuOverLimit(a, 0x51)) & (1UL << psu)) != 0;
        }

        /// <summary>Power budget control: ranges, control signals and readings per domain (watts).</summary>
        [CommandHandler("NMGetPbcData")]
        private void DiagNmGetPbcData(SimCommand c)
        {
            if (DgNmOff(c)) return;
            NmSyncReset();
            const int cpu = FirmwareState.CpuDomain, platform = FirmwareState.PlatformDomain;
            ushort budget;
            _nmBudgets.TryGetValue(platform, out budget);
            switch (c.Req("DataID"))
            {
                case 0: DgNmVariable(c, DgNmDomains, d => DrawRange(d)[0]); break;
                case 1: DgNmVariable(c, DgNmDomains, d => DrawRange(d)[1]); break;
                case 2: DgNmVariable(c, DgNmDomains, d => NominalPower(d)); break;
                case 3: DgNmVariable(c, DgNmDomains, d => DgMinPower(d)); break;
                case 4: DgNmVariable(c, DgNmControlledDomains, d => DgControlSignal(d)); break;
                case 5: DgNmValue(c, DgControlSignal(cpu)); break;
                case 6: DgNmVariable(c, DgNmControlledDomains, d => DgControlSignal(d)); break;
                case 7: DgNmValue(c, PsuEfficiencyPercent); break;
                case 8: DgNmValue(c, (ulong)State.OtherWatts); break;
                case 9: DgNmValue(c, (ulong)State.OtherWatts); break;
                // Action type 0 is power limiting (policies and budgets); the others hold nothing.
                case 10: DgNmVariable(c, DgNmActionTypes, a => a == 0 ? DgControlSignal(platform) - Math.Min(DgControlSignal(platform), State.PlatformPower) : 0u); break;
                case 11: DgNmVariable(c, DgNmActionTypes, a => a == 0 ? budget : 0u); break;
                case 12: DgNmVariable(c, DgNmControlledDomains, DgNmActionTypes, (d, a) => a == 0 ? State.PowerLimit(d) ?? 0 : 0); break;
                case 13: DgNmVariable(c, DgNmControlledDomains, d => DomainPowerNow(d)); break;
                case 14:
                case 15: DgNmVariable(c, DgNmControlledDomains, d => DgControlSignal(d) - Math.Min(DgControlSignal(d), DomainPowerNow(d))); break;
                case 16: DgNmVariable(c, DgNmControlledDomains, d => DomainPowerNow(d)); break;
                case 17: DgNmVariable(c, DgNmDomains, d => State.PowerLimit(d).HasValue ? 1u : 0u); break;
                case 18: DgNmValue(c, DomainPowerNow(4)); break;
                case 19: DgNmValue(c, 0); break;
                case 20: DgNmValue(c, DgMinPower(cpu)); break;
                case 21: DgNmValue(c, (NominalPower(cpu) - DgMinPower(cpu)) / CpuPStates); break;
                // Requester 0 is the NM policies; PSU optimisation (1) never throttles here.
                case 22: DgNmVariable(c, DgNmDomains, DgNmRequesters, (d, r) => r == 0 ? DgThrottlePercent(d) : 0u); break;
                case 23: DgNmValue(c, (ulong)State.CpuCount); break;
                case 24:
                    // How far a CPU limit lies below what the slowest P-state draws (percent).
                    uint? cpuLimit = State.PowerLimit(cpu);
                    uint min = DgMinPower(cpu);
                    DgNmValue(c, cpuLimit.HasValue && cpuLimit.Value < min ? (min - cpuLimit.Value) * 100 / min : 0u);
                    break;
                case 25: DgNmValue(c, NominalPower(4) * 100 / NominalPower(platform)); break;
                case 26: DgNmValue(c, NominalPower(FirmwareState.MemoryDomain) * 100 / NominalPower(platform)); break;
                case 27: DgNmValue(c, DgMinPower(cpu) / CpuTStates); break;
                case 28: DgNmVariable(c, DgNmDomains, d => 0); break;
                case 29: DgNmValue(c, 1); break;
                case 30: DgNmValue(c, DgCpuThrottle > 0 ? 1u : 0u); break;
                case 31: DgNmVariable(c, DgNmProchotDomains, d => DomainPowerNow(d)); break;
                case 32: DgNmVariable(c, DgNmProchotDomains, d => 0); break;
                case 33: DgNmVariable(c, DgNmProchotDomains, d => State.PowerLimit(d) ?? 0); break;
                // Limiting type 0 is PROCHOT#.
                case 34: DgNmVariable(c, DgNmLimitingTypes, t => t == 0 && IpmiProchotAsserted ? 1u : 0u); break;
                case 35: DgNmValue(c, 1); break;
                default: c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule; break;
            }
            DgDone(c);
        }

        /// <summary>P/T-state control: the CPU model (counts, power range, ratios, MSRs) and the states set now.</summary>
        [CommandHandler("NMGetPscData")]
        private void DiagNmGetPscData(SimCommand c)
        {
            if (DgNmOff(c)) return;
            NmSyncReset();
            const int cpu = FirmwareState.CpuDomain;
            int cpus = State.CpuCount;
            // MSR 0x610 per package in 1/8 W, bit 15 enable: PL1 = TDP or the CPU limit, PL2 = 1.2 x PL1.
            uint pl1 = Math.Min((uint)State.CpuWatts, DgControlSignal(cpu) / (uint)Math.Max(1, cpus)) * 8;
            uint pl2 = pl1 * 6 / 5;
            uint peci = DgPeciTotals(-1).Transactions;
            switch (c.Req("DataID"))
            {
                case 0: DgNmValue(c, CpuPStates); break;
                case 1: DgNmValue(c, CpuTStates); break;
                case 2: DgNmValue(c, (ulong)cpus); break;
                case 3: DgNmValue(c, (ulong)(cpus * CoresPerCpu)); break;
                case 4: DgNmValue(c, (DgEnabledThreads + 1) / 2); break;
                case 5: DgNmValue(c, LogicalProcessors); break;
                case 6: DgNmValue(c, DgMinPower(cpu)); break;
                case 7: DgNmValue(c, NominalPower(cpu)); break;
                case 8: DgNmValue(c, DgMinPower(FirmwareState.MemoryDomain)); break;
                case 9: DgNmValue(c, NominalPower(FirmwareState.MemoryDomain)); break;
                case 10: DgNmValue(c, DgMinPower(4)); break;
                case 11: DgNmValue(c, NominalPower(4)); break;
                case 12: DgNmValue(c, (1UL << cpus) - 1); break;
                case 13: DgNmVariable(c, CpuPStates, p => DgPStateRatio((uint)p)); break;
                case 14: DgNmVariable(c, 2, half => (half == 0 ? pl1 : pl2) | 0x8000u); break;
                // MSR 0xCE: bits 15:8 maximum non-turbo ratio, bits 47:40 maximum efficiency ratio.
                case 15: DgNmVariable(c, 2, half => (half == 0 ? DgCpuMaxRatio : DgCpuMinRatio) << 8); break;
                case 16:
                case 17: DgNmVariable(c, cpus, i => DgCpuPState); break;
                case 18:
                case 19: DgNmVariable(c, cpus, i => DgCpuTState); break;
                case 20:
                case 21: DgNmVariable(c, cpus, i => DgPStateRatio(DgCpuPState)); break;
                case 22: DgNmVariable(c, cpus, i => DgCpuMaxRatio); break;
                case 23: DgNmVariable(c, cpus, i => 0); break;
                case 24: DgNmVariable(c, cpus, i => DgCpuPState > 0 ? 1u : 0u); break;
                case 25:
                case 26: DgNmValue(c, peci); break;
                case 27: DgNmValue(c, 0); break;
                case 28: DgNmValue(c, _maxPState); break;
                case 29: DgNmValue(c, _maxTState); break;
                // The host asks for P0/T0; no request is pending.
                case 30: case 31: case 32: case 33: DgNmValue(c, 0); break;
                case 34: case 35: DgNmValue(c, DgEnabledThreads); break;
                case 36: DgNmValue(c, LogicalProcessors); break;
                case 37: DgNmValue(c, _maxCores != 0 ? 1u : 0u); break;
                // No OSPM (ACPI power meter) limit, no HPIO limiting, no host communication error.
                case 38: case 39: case 40: case 41: case 42: case 43: case 44: case 45: case 46: DgNmValue(c, 0); break;
                // Host interface 0 (HECI) is the one in use.
                case 47: DgNmVariable(c, DgNmHostInterfaces, i => i == 0 ? 1u : 0u); break;
                default: c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule; break;
            }
            DgDone(c);
        }

        /// <summary>PSU optimisation: PSU status, power and over-temperature masks, throttling (percent).</summary>
        [CommandHandler("NMGetPsuOptimData")]
        private void DiagNmGetPsuOptimData(SimCommand c)
        {
            if (DgNmOff(c)) return;
            NmSyncReset();
            int psus = Math.Min(State.PsuCount, DgPsuSlots);
            ulong present = DgPsuMask(a => true);
            bool alert = IpmiPsuAlert;
            switch (c.Req("DataID"))
            {
                case 0: case 1: case 2: case 3: case 4: DgNmValue(c, 0); break;
                // Status slots: 0 input, 1 output, 2 temperature (set while over the warning limit).
                case 5: DgNmVariable(c, psus, DgPsuStatusSlots, (p, s) => s == 2 && DgPsuOverWarning(p) ? 1u : 0u); break;
                case 6: DgNmVariable(c, psus, DgPsuStatusSlots, (p, s) => 1); break;
                // PMBus STATUS_WORD bit 2: TEMPERATURE.
                case 7: DgNmVariable(c, psus, p => DgPsuOverWarning(p) ? 0x0004u : 0u); break;
                case 8: DgNmVariable(c, psus, p => (present & (1UL << p)) != 0 ? (ulong)Math.Round(IpmiPsuOutputPower) : 0); break;
                case 9: DgNmVariable(c, psus, p => (present & (1UL << p)) != 0 ? 1u : 0u); break;
                case 10: case 11: DgNmVariable(c, psus, p => 0); break;
                case 12: case 13: case 16: case 17: DgNmValue(c, 1); break;
                case 14: DgNmValue(c, present != 0 ? 1u : 0u); break;
                case 15: case 19: case 20: case 21: case 23: DgNmValue(c, 0); break;
                case 18: DgNmValue(c, alert ? 1u : 0u); break;
                case 22: DgNmValue(c, ~present & ((1UL << DgPsuSlots) - 1)); break;
                case 24: DgNmValue(c, DgPsuMask(a => IpmiPsuOverLimit(a, 0x51))); break;
                case 25: DgNmValue(c, DgPsuMask(a => IpmiPsuOverLimit(a, 0x4F))); break;
                case 26: DgNmValue(c, (ulong)State.CpuCount); break;
                case 27: case 28: DgNmValue(c, 0); break;
                case 29: DgNmValue(c, DgPsuThrottlingStep); break;
                case 30: DgNmValue(c, DgPsuRampDownStep); break;
                case 31: DgNmValue(c, DgControlSignal(FirmwareState.CpuDomain)); break;
                case 32: DgNmValue(c, DgControlSignal(FirmwareState.MemoryDomain)); break;
                case 33: DgNmValue(c, DgControlSignal(4)); break;
                case 34: DgNmValue(c, DgThrottlePercent(FirmwareState.PlatformDomain)); break;
                default: c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule; break;
            }
            DgDone(c);
        }

        /// <summary>Policy and limit arbitration per domain: measurement state, selected limits, policy counts.</summary>
        [CommandHandler("NMGetPtamData")]
        private void DiagNmGetPtamData(SimCommand c)
        {
            if (DgNmOff(c)) return;
            NmSyncReset();
            bool limiting = Enumerable.Range(0, DgNmDomains).Any(d => DgThrottlePercent(d) > 0);
            switch (c.Req("DataID"))
            {
                case 0: DgNmVariable(c, DgNmDomains, d => 1); break;
                // Action type 0 is power limiting: bit set while a limit is selected (1) / limiting (2).
                case 1: DgNmVariable(c, DgNmDomains, DgNmActionTypes, (d, a) => a == 0 && State.PowerLimit(d).HasValue ? 1u : 0u); break;
                case 2: DgNmVariable(c, DgNmDomains, DgNmActionTypes, (d, a) => a == 0 && DgThrottlePercent(d) > 0 ? 1u : 0u); break;
                case 3:
                    DgNmVariable(c, DgNmDomains, DgNmTriggerTypes,
                        (d, t) => (ulong)_nmPolicies.Values.Count(p => p.Domain == d && (p.TypeAndTrigger & 0x0F) == t));
                    break;
                case 4: DgNmVariable(c, DgNmDomains, d => State.PowerLimit(d) ?? 0); break;
                case 5: DgNmVariable(c, DgNmIpmbPhases, i => 0); break;
                case 6: DgNmValue(c, limiting ? 1u : 0u); break;
                case 7: case 8: DgNmValue(c, 0); break;
                default: c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule; break;
            }
            DgDone(c);
        }
    }
}
