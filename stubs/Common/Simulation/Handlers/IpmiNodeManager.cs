// Stands in for the Node Manager of the real firmware: policies per (domain, policy id), policy control, alert thresholds, suspend periods, statistics, capabilities, budgets, power draw range, P/T-states, PSU configuration and recovery (IPMI netfn 2Eh, DCMI netfn 2Ch).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // Node Manager completion codes (NM specification) and the generic IPMI ones used here.
        private const byte NmInvalidPolicyId = 0x80;
        private const byte NmInvalidDomainId = 0x81;
        private const byte NmNoPolicyLimiting = 0xA1;
        private const byte IpmiParameterOutOfRange = 0xC9;
        private const byte IpmiInvalidDataField = 0xCC;

        // Power limit keys in FirmwareState besides the policy ids 0..255.
        private const int TotalBudgetLimitId = 0x100;
        private const int DrawRangeLimitId = 0x101;
        private const byte DcmiPolicyId = 0xFE;

        // Capabilities every domain reports (milliseconds / seconds).
        private const uint MinCorrectionTimeMs = 1000;
        private const uint MaxCorrectionTimeMs = 600000;
        private const ushort MinStatisticsPeriod = 1;
        private const ushort MaxStatisticsPeriod = 3600;
        private const byte MaxConcurrentSettings = 16;

        // CPU model behind the P/T-state commands.
        private const byte CpuPStates = 15;
        private const byte CpuTStates = 8;
        private const int CoresPerCpu = 16;

        private sealed class NmPolicy
        {
            public byte Domain, Id, TypeAndTrigger, ExceptionActions, NrOfThresholds, NrOfPeriods;
            public bool Enabled, CreatedByDcmi;
            public ushort Limit, TriggerLimit, StatisticsPeriod;
            public uint CorrectionTime;
            public byte[] Thresholds = new byte[0], Periods = new byte[0];
            public bool Volatile { get { return (TypeAndTrigger & 0x80) != 0; } }
            public bool PowerPolicy { get { return (TypeAndTrigger & 0x0F) == 0; } }
        }

        private sealed class NmStatistic
        {
            public uint Min, Max, Samples;
            public double Sum;
            public DateTime Start = DateTime.Now;

            public void Add(uint value)
            {
                if (Samples == 0 || value < Min) Min = value;
                if (Samples == 0 || value > Max) Max = value;
                Sum += value;
                Samples++;
            }

            public uint Average { get { return Samples == 0 ? 0 : (uint)Math.Round(Sum / Samples); } }
        }

        private readonly Dictionary<int, NmPolicy> _nmPolicies = new Dictionary<int, NmPolicy>();
        private readonly HashSet<int> _nmDisabledDomains = new HashSet<int>();
        private readonly Dictionary<int, ushort[]> _nmDrawRanges = new Dictionary<int, ushort[]>();
        private readonly Dictionary<int, ushort> _nmBudgets = new Dictionary<int, ushort>();
        private readonly Dictionary<Tuple<int, int, int>, NmStatistic> _nmStatistics = new Dictionary<Tuple<int, int, int>, NmStatistic>();
        private NmStatistic _dcmiStatistic;
        private readonly Dictionary<int, byte[]> _psuConfigurations = new Dictionary<int, byte[]>();
        private readonly HashSet<int> _nmLimitKeys = new HashSet<int>();
        private bool _nmGlobalControl = true;
        private byte _maxPState, _maxTState, _maxCores, _knobSequence;
        private int _nmSeenResets = -1;

        private static int PolicyKey(int domain, int policy) { return (domain << 8) | policy; }

        /// <summary>Domains the simulated Node Manager knows: platform, CPU, memory, HW protection, high power I/O.</summary>
        private static bool ValidDomain(int domain) { return domain >= 0 && domain <= 4; }

        private static uint UnixNow { get { return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

        private static ushort Word(double v) { return (ushort)Math.Max(0, Math.Min(ushort.MaxValue, Math.Round(v))); }

        /// <summary>Power a domain draws without any limit (watts), running host loads included.</summary>
        private uint NominalPower(int domain)
        {
            return State.UnlimitedDraw(domain == 3 ? FirmwareState.PlatformDomain : domain);
        }

        /// <summary>Power a domain draws now, with the active limits applied (watts); domain 3 (HW protection) covers the platform.</summary>
        private uint DomainPowerNow(int domain)
        {
            return State.DomainPower(domain == 3 ? FirmwareState.PlatformDomain : domain);
        }

        /// <summary>Default power draw range of a domain: 40 % to 100 % of the most it draws (under a full load).</summary>
        private ushort[] DrawRange(int domain)
        {
            ushort[] range;
            if (_nmDrawRanges.TryGetValue(domain, out range)) return range;
            uint most = State.UnlimitedDraw(domain == 3 ? FirmwareState.PlatformDomain : domain, true);
            return new[] { Word(most * 0.4), Word(most) };
        }

        /// <summary>A reset of the ME (cold reset, forced recovery, diagnostic reset) drops volatile policies and statistics.</summary>
        private void NmSyncReset()
        {
            if (_nmSeenResets == State.ResetCount) return;
            bool first = _nmSeenResets < 0;
            _nmSeenResets = State.ResetCount;
            if (first)
            {
                // The factory characterization is the one of the firmware's first boot.
                if (PtuCharacterizedAt == null) PtuCharacterizedAt = State.MeBootTime;
                return;
            }
            foreach (var key in _nmPolicies.Where(p => p.Value.Volatile).Select(p => p.Key).ToList())
                _nmPolicies.Remove(key);
            _nmStatistics.Clear();
            _dcmiStatistic = null;
            PtuAfterReset();
            ApplyNmLimits();
        }

        private bool PolicyActive(NmPolicy p)
        {
            return p.Enabled && p.PowerPolicy && _nmGlobalControl && !_nmDisabledDomains.Contains(p.Domain);
        }

        /// <summary>Hands the limits of the active power policies, budgets and power draw ranges to the power model.</summary>
        private void ApplyNmLimits()
        {
            foreach (var key in _nmLimitKeys)
                State.SetPowerLimit(key >> 9, key & 0x1FF, null);
            _nmLimitKeys.Clear();
            foreach (var p in _nmPolicies.Values.Where(PolicyActive))
                SetNmLimit(p.Domain, p.Id, p.Limit);
            foreach (var b in _nmBudgets.Where(b => b.Value != 0))
                SetNmLimit(b.Key, TotalBudgetLimitId, b.Value);
            // A set power draw range caps what its domain draws (policy control does not matter).
            foreach (var r in _nmDrawRanges)
                SetNmLimit(r.Key, DrawRangeLimitId, r.Value[1]);
        }

        private void SetNmLimit(int domain, int id, uint watts)
        {
            State.SetPowerLimit(domain, id, watts);
            _nmLimitKeys.Add((domain << 9) | id);
        }

        /// <summary>The active policy that limits a domain now (lowest limit below the nominal power), or null.</summary>
        private NmPolicy LimitingPolicy(int domain)
        {
            uint nominal = NominalPower(domain);
            return _nmPolicies.Values.Where(p => p.Domain == domain && PolicyActive(p) && p.Limit < nominal)
                .OrderBy(p => p.Limit).FirstOrDefault();
        }

        private NmPolicy FindPolicy(SimCommand c, out int domain)
        {
            domain = (int)c.Req("DomainID") & 0x0F;
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return null; }
            NmPolicy p;
            if (!_nmPolicies.TryGetValue(PolicyKey(domain, (int)c.Req("PolicyID")), out p)) c.Status = NmInvalidPolicyId;
            return p;
        }

        /// <summary>Clears every Node Manager setting (recovery with restore of factory defaults).</summary>
        private void NmRestoreDefaults()
        {
            _nmPolicies.Clear();
            _nmDisabledDomains.Clear();
            _nmDrawRanges.Clear();
            _nmBudgets.Clear();
            _nmStatistics.Clear();
            _dcmiStatistic = null;
            _psuConfigurations.Clear();
            _nmGlobalControl = true;
            _maxPState = _maxTState = _maxCores = _knobSequence = 0;
            ApplyNmLimits();
        }

        [CommandHandler("Ipmi:EnableDisableNodeManagerPolicyControl")]
        private void IpmiNmPolicyControl(SimCommand c)
        {
            NmSyncReset();
            int action = (int)c.Req("PolicyEnabledDisabled") & 0x07;
            int domain = (int)c.Req("DomainID") & 0x0F;
            if (action > 5) { c.Status = IpmiInvalidDataField; return; }
            if (action >= 2 && !ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            switch (action)
            {
                case 0: _nmGlobalControl = false; break;
                case 1: _nmGlobalControl = true; break;
                case 2: _nmDisabledDomains.Add(domain); break;
                case 3: _nmDisabledDomains.Remove(domain); break;
                default:
                    NmPolicy p = FindPolicy(c, out domain);
                    if (p == null) return;
                    p.Enabled = action == 5;
                    break;
            }
            ApplyNmLimits();
        }

        [CommandHandler("Ipmi:SetNodeManagerPolicy")]
        private void IpmiNmSetPolicy(SimCommand c)
        {
            NmSyncReset();
            byte domainByte = (byte)c.Req("DomainID");
            int domain = domainByte & 0x0F;
            byte typeAndTrigger = (byte)c.Req("PolicyTypeAndTriggerType");
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            int key = PolicyKey(domain, (int)c.Req("PolicyID"));
            NmPolicy p;
            _nmPolicies.TryGetValue(key, out p);
            if ((typeAndTrigger & 0x10) == 0)
            {
                // Configuration action 0: remove the policy.
                if (p == null) { c.Status = NmInvalidPolicyId; return; }
                _nmPolicies.Remove(key);
                ApplyNmLimits();
                return;
            }
            uint correction = (uint)c.Req("CorrectionTimeLimit");
            if ((typeAndTrigger & 0x0F) == 0 && (correction < MinCorrectionTimeMs || correction > MaxCorrectionTimeMs))
            {
                c.Status = IpmiParameterOutOfRange;
                return;
            }
            if (p == null) _nmPolicies[key] = p = new NmPolicy { Domain = (byte)domain, Id = (byte)c.Req("PolicyID") };
            p.Enabled = (domainByte & 0x10) != 0;
            p.TypeAndTrigger = typeAndTrigger;
            p.ExceptionActions = (byte)c.Req("PolicyExceptionActions");
            p.Limit = (ushort)c.Req("PolicyTargetLimit");
            p.CorrectionTime = correction;
            p.TriggerLimit = (ushort)c.Req("PolicyTriggerLimit");
            p.StatisticsPeriod = (ushort)c.Req("StatisticsReportingPeriod");
            p.CreatedByDcmi = false;
            ApplyNmLimits();
        }

        [CommandHandler("Ipmi:GetNodeManagerPolicy")]
        private void IpmiNmGetPolicy(SimCommand c)
        {
            NmSyncReset();
            int domain;
            NmPolicy p = FindPolicy(c, out domain);
            if (p == null) return;
            int flags = domain | (p.Enabled ? 0x10 : 0) | (_nmDisabledDomains.Contains(domain) ? 0 : 0x20)
                | (_nmGlobalControl ? 0x40 : 0) | (p.CreatedByDcmi ? 0x80 : 0);
            c.Set("DomainID", (ulong)flags);
            c.Set("PolicyTypeAndTriggerType", p.TypeAndTrigger);
            c.Set("PolicyExceptionActions", p.ExceptionActions);
            c.Set("PowerLimit", p.Limit);
            c.Set("CorrectionTimeLimit", p.CorrectionTime);
            c.Set("PolicyTriggerLimit", p.TriggerLimit);
            c.Set("StatisticsReportingPeriod", p.StatisticsPeriod);
        }

        [CommandHandler("Ipmi:SetNMPolicyAlertThresholds")]
        private void IpmiNmSetThresholds(SimCommand c)
        {
            NmSyncReset();
            int domain;
            NmPolicy p = FindPolicy(c, out domain);
            if (p == null) return;
            int count = (int)c.Req("NrOfThresholds");
            byte[] data = c.ReqBytes("ThresholdArray");
            if (count > 3 || data.Length < 2 * count) { c.Status = IpmiParameterOutOfRange; return; }
            p.NrOfThresholds = (byte)count;
            p.Thresholds = data.Take(2 * count).ToArray();
        }

        [CommandHandler("Ipmi:GetNMPolicyAlertThresholds")]
        private void IpmiNmGetThresholds(SimCommand c)
        {
            NmSyncReset();
            int domain;
            NmPolicy p = FindPolicy(c, out domain);
            if (p == null) return;
            c.Set("NrOfThresholds", p.NrOfThresholds);
            c.Set("ThresholdArray", p.Thresholds);
        }

        [CommandHandler("Ipmi:SetNMPolicySuspendPeriods")]
        private void IpmiNmSetSuspendPeriods(SimCommand c)
        {
            NmSyncReset();
            int domain;
            NmPolicy p = FindPolicy(c, out domain);
            if (p == null) return;
            int count = (int)c.Req("NrOfPeriods");
            byte[] data = c.ReqBytes("PeriodsArray");
            if (count > 5 || data.Length < 3 * count) { c.Status = IpmiParameterOutOfRange; return; }
            p.NrOfPeriods = (byte)count;
            p.Periods = data.Take(3 * count).ToArray();
        }

        [CommandHandler("Ipmi:GetNMPolicySuspendPeriods")]
        private void IpmiNmGetSuspendPeriods(SimCommand c)
        {
            NmSyncReset();
            int domain;
            NmPolicy p = FindPolicy(c, out domain);
            if (p == null) return;
            c.Set("NrOfPeriods", p.NrOfPeriods);
            c.Set("PeriodsArray", p.Periods);
        }

        /// <summary>The value a statistics mode measures now, or null for an unknown mode.</summary>
        private uint? StatisticValue(int mode, int domain, NmPolicy policy)
        {
            switch (mode)
            {
                case 0x01: case 0x11: return DomainPowerNow(domain);
                case 0x02: return (uint)InletTemperature;
                case 0x03: case 0x13:
                    uint nominal = NominalPower(domain);
                    return nominal == 0 ? 0 : (nominal - Math.Min(nominal, DomainPowerNow(domain))) * 100 / nominal;
                case 0x04: return (uint)AirflowTenCfm * 10;
                case 0x05: return (uint)OutletTemperature;
                case 0x06: return State.PlatformPower;
                case 0x12: return (policy.TypeAndTrigger & 0x0F) == 1 ? (uint)InletTemperature : DomainPowerNow(domain);
                default: return null;
            }
        }

        [CommandHandler("Ipmi:GetNodeManagerStatistics")]
        private void IpmiNmGetStatistics(SimCommand c)
        {
            NmSyncReset();
            int mode = (int)c.Req("Mode");
            int domain = (int)c.Req("DomainID") & 0x0F;
            int policyId = (int)c.Req("PolicyID");
            NmPolicy policy = null;
            if (mode >= 0x10)
            {
                policy = FindPolicy(c, out domain);
                if (policy == null) return;
            }
            else if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            uint? value = StatisticValue(mode, domain, policy);
            if (!value.HasValue) { c.Status = IpmiInvalidDataField; return; }

            var key = Tuple.Create(mode, domain, mode >= 0x10 ? policyId : 0);
            NmStatistic s;
            if (!_nmStatistics.TryGetValue(key, out s)) _nmStatistics[key] = s = new NmStatistic();
            s.Add(value.Value);

            bool enabled = policy != null ? PolicyActive(policy) : _nmGlobalControl && !_nmDisabledDomains.Contains(domain);
            NmPolicy limiting = LimitingPolicy(domain);
            bool limitingNow = policy != null ? limiting == policy : limiting != null;
            int state = domain | (enabled ? 0x10 : 0) | (enabled ? 0x20 : 0) | 0x40 | (limitingNow ? 0x80 : 0);

            c.Set("CurrentValue", value.Value);
            c.Set("MinimumValue", s.Min);
            c.Set("MaximumValue", s.Max);
            c.Set("AverageValue", s.Average);
            c.Set("Timestamp", UnixNow);
            c.Set("StatisticsReportingPeriod", (ulong)Math.Max(0, (DateTime.Now - s.Start).TotalSeconds));
            c.Set("DomainIDAndPolicyState", (ulong)state);
        }

        [CommandHandler("Ipmi:ResetNodeManagerStatistic")]
        private void IpmiNmResetStatistics(SimCommand c)
        {
            NmSyncReset();
            int mode = (int)c.Req("Mode");
            int domain = (int)c.Req("DomainID") & 0x0F;
            int policyId = (int)c.Req("PolicyID");
            if (mode == 0x01)
            {
                // Per-policy statistics of one policy.
                if (FindPolicy(c, out domain) == null) return;
                RemoveStatistics(k => k.Item1 >= 0x10 && k.Item2 == domain && k.Item3 == policyId);
                return;
            }
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            // Mode 0 resets every global statistic of the domain, another mode only its own.
            RemoveStatistics(k => k.Item1 < 0x10 && k.Item2 == domain && (mode == 0 || k.Item1 == mode));
            if (mode == 0 && domain == 0) _dcmiStatistic = null;
        }

        private void RemoveStatistics(Func<Tuple<int, int, int>, bool> which)
        {
            foreach (var k in _nmStatistics.Keys.Where(which).ToList()) _nmStatistics.Remove(k);
        }

        [CommandHandler("Ipmi:GetNodeManagerCapabilities")]
        private void IpmiNmGetCapabilities(SimCommand c)
        {
            NmSyncReset();
            int domain = (int)c.Req("DomainID") & 0x0F;
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            ushort[] range = DrawRange(domain);
            c.Set("MaxConcurrentSettings", MaxConcurrentSettings);
            c.Set("MaxPowerThermalTime", range[1]);
            c.Set("MinPowerThermalTime", range[0]);
            c.Set("MinCorrectionTime", MinCorrectionTimeMs);
            c.Set("MaxCorrectionTime", MaxCorrectionTimeMs);
            c.Set("MinStatisticsReportingPeriod", MinStatisticsPeriod);
            c.Set("MaxStatisticsReportingPeriod", MaxStatisticsPeriod);
            c.Set("DomainLimitingScope", 0);
        }

        [CommandHandler("Ipmi:SetNodeManagerPowerDrawRange")]
        private void IpmiNmSetPowerDrawRange(SimCommand c)
        {
            NmSyncReset();
            int domain = (int)c.Req("DomainID") & 0x0F;
            ushort min = (ushort)c.Req("MinimumPowerDraw"), max = (ushort)c.Req("MaximumPowerdraw");
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            if (min > max) { c.Status = IpmiInvalidDataField; return; }
            // 0/0 returns to the domain's default range.
            if (max == 0) _nmDrawRanges.Remove(domain);
            else _nmDrawRanges[domain] = new[] { min, max };
            ApplyNmLimits();
        }

        [CommandHandler("Ipmi:SetTotalPowerBudget")]
        private void IpmiNmSetTotalPowerBudget(SimCommand c)
        {
            NmSyncReset();
            int domain = (int)c.Req("DomainID") & 0x0F;
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            _nmBudgets[domain] = (ushort)c.Req("TargetPowerBudget");
            ApplyNmLimits();
        }

        [CommandHandler("Ipmi:GetTotalPowerBudget")]
        private void IpmiNmGetTotalPowerBudget(SimCommand c)
        {
            NmSyncReset();
            int domain = (int)c.Req("DomainID") & 0x0F;
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            ushort budget;
            _nmBudgets.TryGetValue(domain, out budget);
            c.Set("TargetPowerBudget", budget);
        }

        [CommandHandler("Ipmi:GetLimitingPolicyID")]
        private void IpmiNmGetLimitingPolicy(SimCommand c)
        {
            NmSyncReset();
            int domain = (int)c.Req("DomainID") & 0x0F;
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            NmPolicy p = LimitingPolicy(domain);
            if (p == null) { c.Status = NmNoPolicyLimiting; return; }
            c.Set("PolicyID", p.Id);
        }

        private byte LogicalProcessors { get { return (byte)Math.Min(255, State.CpuCount * CoresPerCpu * 2); } }

        [CommandHandler("Ipmi:GetNumberPTStates")]
        private void IpmiNmGetNumberPTStates(SimCommand c)
        {
            NmSyncReset();
            c.Set("PStates", CpuPStates);
            c.Set("TStates", CpuTStates);
            c.Set("NumberOfLogicalProcessors", LogicalProcessors);
        }

        [CommandHandler("Ipmi:SetMaxAllowePTStates")]
        private void IpmiNmSetMaxPTStates(SimCommand c)
        {
            NmSyncReset();
            if (!ValidDomain((int)c.Req("DomainID") & 0x0F)) { c.Status = NmInvalidDomainId; return; }
            switch (c.Req("ControlKnob"))
            {
                case 0:
                    if (c.Req("PState") >= CpuPStates || c.Req("TState") >= CpuTStates) { c.Status = IpmiParameterOutOfRange; return; }
                    _maxPState = (byte)c.Req("PState");
                    _maxTState = (byte)c.Req("TState");
                    break;
                case 1:
                    if (c.Req("Cores") > LogicalProcessors) { c.Status = IpmiParameterOutOfRange; return; }
                    _maxCores = (byte)c.Req("Cores");
                    break;
                default:
                    c.Status = IpmiInvalidDataField;
                    return;
            }
            _knobSequence++;
        }

        [CommandHandler("Ipmi:GetMaxAllowePTStates")]
        private void IpmiNmGetMaxPTStates(SimCommand c)
        {
            NmSyncReset();
            if (!ValidDomain((int)c.Req("DomainID") & 0x0F)) { c.Status = NmInvalidDomainId; return; }
            if (c.Req("ControlKnob") > 1) { c.Status = IpmiInvalidDataField; return; }
            c.Set("PState", _maxPState);
            c.Set("TState", _maxTState);
            // 0 cores set means no limit: all logical processors are allowed.
            c.Set("Cores", _maxCores == 0 ? LogicalProcessors : _maxCores);
            c.Set("KnobSequenceNr", _knobSequence);
        }

        /// <summary>PSU SMBus addresses of a domain (8 entries): the set ones, else one per PSU from B0h on.</summary>
        private byte[] PsuAddresses(int domain)
        {
            byte[] set;
            if (_psuConfigurations.TryGetValue(domain, out set)) return set;
            var addresses = new byte[8];
            for (int i = 0; i < State.PsuCount && i < 8; i++) addresses[i] = (byte)(0xB0 + 2 * i);
            return addresses;
        }

        [CommandHandler("Ipmi:SetPSUConfiguration")]
        private void IpmiNmSetPsuConfiguration(SimCommand c)
        {
            NmSyncReset();
            int domain = (int)c.Req("Domain") & 0x0F;
            byte[] addresses = c.ReqBytes("PMBUSPSUAddresses");
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            if (addresses.Length > 8) { c.Status = IpmiInvalidDataField; return; }
            var stored = new byte[8];
            Array.Copy(addresses, stored, addresses.Length);
            _psuConfigurations[domain] = stored;
        }

        [CommandHandler("Ipmi:GetPSUConfiguration")]
        private void IpmiNmGetPsuConfiguration(SimCommand c)
        {
            NmSyncReset();
            int domain = (int)c.Req("Domain") & 0x0F;
            if (!ValidDomain(domain)) { c.Status = NmInvalidDomainId; return; }
            c.Set("PMBUSPSUAddresses", PsuAddresses(domain));
        }

        [CommandHandler("Ipmi:ForceMERecovery")]
        private void IpmiNmForceMeRecovery(SimCommand c)
        {
            NmSyncReset();
            switch (c.Req("Command"))
            {
                case 1:
                    break;
                case 2:
                    // Restore factory presets, then restart.
                    NmRestoreDefaults();
                    OemRestoreDefaults();
                    break;
                default:
                    c.Status = IpmiInvalidDataField;
                    return;
            }
            State.ResetMe();
            NmSyncReset();
        }

        [CommandHandler("Ipmi:ColdReset")]
        private void IpmiColdReset(SimCommand c)
        {
            State.ResetMe();
            NmSyncReset();
        }

        // ------------------------------------------------------------------ DCMI (netfn 2Ch)

        /// <summary>NM exception actions of a DCMI exception action: 01h power off and log, 11h log only.</summary>
        private static byte DcmiToNmExceptionActions(byte dcmi)
        {
            switch (dcmi)
            {
                case 0x00: return 0x00;
                case 0x01: return 0x03;
                default: return 0x01;
            }
        }

        [CommandHandler("Ipmi:SetDCMIPowerLimit")]
        private void IpmiDcmiSetPowerLimit(SimCommand c)
        {
            NmSyncReset();
            uint correction = (uint)c.Req("CorrectionTimeLimit");
            if (correction < MinCorrectionTimeMs || correction > MaxCorrectionTimeMs) { c.Status = IpmiParameterOutOfRange; return; }
            // The DCMI limit is kept as a platform-domain NM policy; it limits only once activated.
            int key = PolicyKey(0, DcmiPolicyId);
            NmPolicy p;
            if (!_nmPolicies.TryGetValue(key, out p))
                _nmPolicies[key] = p = new NmPolicy { Domain = 0, Id = DcmiPolicyId };
            p.CreatedByDcmi = true;
            p.TypeAndTrigger = 0x10;
            p.ExceptionActions = DcmiToNmExceptionActions((byte)c.Req("ExceptionActions"));
            p.Limit = (ushort)c.Req("PowerLimitRequest");
            p.TriggerLimit = p.Limit;
            p.CorrectionTime = correction;
            p.StatisticsPeriod = (ushort)c.Req("ManagmentApplicationStatisticsSamplingPeriod");
            ApplyNmLimits();
        }

        [CommandHandler("Ipmi:GetPowerReading")]
        private void IpmiDcmiGetPowerReading(SimCommand c)
        {
            NmSyncReset();
            int mode = (int)c.Req("Mode");
            if (mode != 1 && mode != 2) { c.Status = IpmiInvalidDataField; return; }
            uint power = State.PlatformPower;
            if (_dcmiStatistic == null) _dcmiStatistic = new NmStatistic();
            var s = _dcmiStatistic;
            s.Add(power);
            c.Set("CurrentPower", power);
            c.Set("MinimumPower", s.Min);
            c.Set("MaximumPower", s.Max);
            c.Set("AveragePower", s.Average);
            c.Set("IPMISpecificationBasedTimeStamp", UnixNow);
            c.Set("StatisticsReportingTimePeriod", (ulong)Math.Max(0, (DateTime.Now - s.Start).TotalMilliseconds));
            c.Set("PowerReadingState", 0x40);
        }
    }
}
