// Stands in for the firmware's OEM IPMI features: power characterization (PTU) launch and results, CUPS, PTAS cooling coefficients and altitude, PTT and Boot Guard status.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // PTU: a launch requested for the next boot runs at the next ME reset and renews the results.
        /// <summary>True while a power characterization waits for the next boot.</summary>
        internal bool PtuLaunchPending { get; private set; }
        /// <summary>When the last power characterization ran (the firmware's first boot until one is launched).</summary>
        internal DateTime? PtuCharacterizedAt { get; private set; }

        private readonly Dictionary<byte, uint> _coolingCoefficients = new Dictionary<byte, uint>();
        private ushort _altitude;
        private bool _cupsEnabled = true;
        private readonly ulong[] _cupsStaticFactors = new ulong[3];

        private void PtuAfterReset()
        {
            if (!PtuLaunchPending) return;
            PtuLaunchPending = false;
            PtuCharacterizedAt = DateTime.Now;
        }

        /// <summary>OEM settings back to factory defaults (forced recovery with restore).</summary>
        private void OemRestoreDefaults()
        {
            _coolingCoefficients.Clear();
            _altitude = 0;
            _cupsEnabled = true;
            Array.Clear(_cupsStaticFactors, 0, _cupsStaticFactors.Length);
            _mgpio.Clear();
            _pmbusRegisters.Clear();
            _peciPackageConfig.Clear();
            PtuLaunchPending = false;
        }

        [CommandHandler("Ipmi:NMPowerCharacterizationLaunch")]
        private void IpmiPtuLaunch(SimCommand c)
        {
            NmSyncReset();
            switch (c.Req("CommandRequestType"))
            {
                case 0: PtuLaunchPending = false; break;
                case 1: PtuLaunchPending = true; break;
                default: c.Status = IpmiInvalidDataField; break;
            }
        }

        [CommandHandler("Ipmi:GetNMPowerCharacterizationRange")]
        private void IpmiPtuGetRange(SimCommand c)
        {
            NmSyncReset();
            int domain = (int)c.Req("DomainID") & 0x0F;
            if (domain > 2) { c.Status = NmInvalidDomainId; return; }
            // Characterized draws: the most the domain draws (under a full load), 40 % (idle) and 70 % (most efficient) of it.
            uint nominal = State.UnlimitedDraw(domain, true);
            c.Set("NMCTimeStamp", (ulong)new DateTimeOffset(PtuCharacterizedAt ?? State.MeBootTime).ToUnixTimeSeconds());
            c.Set("MaxPowerDraw", nominal);
            c.Set("MinPowerDraw", Word(nominal * 0.4));
            c.Set("EffPowerDraw", Word(nominal * 0.7));
        }

        // ------------------------------------------------------------------ CUPS

        [CommandHandler("Ipmi:GetCUPSCapabilities")]
        private void IpmiCupsCapabilities(SimCommand c)
        {
            c.Set("CUPSCapabilities", State.CpuCount > 0 ? 1UL : 0UL);
        }

        [CommandHandler("Ipmi:GetCUPSConfiguration")]
        private void IpmiCupsConfiguration(SimCommand c)
        {
            c.Set("EnabledStatus", _cupsEnabled ? 1UL : 0UL);
        }

        [CommandHandler("Ipmi:GetCUPSData")]
        private void IpmiCupsData(SimCommand c)
        {
            byte core = IpmiPercent(State.CpuPower, NominalPower(1));
            byte memory = IpmiPercent(State.MemoryPower, NominalPower(2));
            byte io = IpmiPercent(DomainPowerNow(4), NominalPower(4));
            switch (c.Req("ParameterSelector"))
            {
                case 1:                                                      // CUPS index
                    c.Set("ParameterData", BitConverter.GetBytes((ushort)((core + memory + io) / 3)));
                    break;
                case 2:                                                      // dynamic load factors: core, memory, I/O
                    c.Set("ParameterData", new[] { core, memory, io }.SelectMany(v => BitConverter.GetBytes((ushort)v)).ToArray());
                    break;
                case 3:                                                      // static scaling factors: core, memory, I/O
                    c.Set("ParameterData", _cupsStaticFactors.SelectMany(f => BitConverter.GetBytes(f)).ToArray());
                    break;
                default:
                    c.Status = IpmiInvalidDataField;
                    break;
            }
        }

        // ------------------------------------------------------------------ PTAS

        /// <summary>Cooling coefficient of the platform: set value, else the airflow per watt in 1/65536 CFM/W.</summary>
        private uint IpmiCoolingCoefficient(byte id)
        {
            uint value;
            if (_coolingCoefficients.TryGetValue(id, out value)) return value;
            return (uint)(AirflowTenCfm * 10 * 65536L / Math.Max(1u, State.PlatformPower));
        }

        [CommandHandler("Ipmi:GetCoolingCoeffiecient")]
        private void IpmiGetCoolingCoefficient(SimCommand c)
        {
            c.Set("CoefficientValue", IpmiCoolingCoefficient((byte)c.Req("CoefficientID")));
        }

        [CommandHandler("Ipmi:SetCoolingCoeffiecient")]
        private void IpmiSetCoolingCoefficient(SimCommand c)
        {
            _coolingCoefficients[(byte)c.Req("CoefficientID")] = (uint)c.Req("CoolingCoefficient");
        }

        [CommandHandler("Ipmi:PlatformAltitudeLevel")]
        private void IpmiPlatformAltitude(SimCommand c)
        {
            switch (c.Req("Action"))
            {
                case 0: break;
                case 1: _altitude = (ushort)c.Req("AltitudeLevel"); break;
                default: c.Status = IpmiInvalidDataField; return;
            }
            c.Set("ResolvedAltitudeLevel", _altitude);
        }

        // ------------------------------------------------------------------ PTT and Boot Guard

        private bool IpmiHasFeature(FWFeatures feature)
        {
            return (State.Features & feature) != 0;
        }

        [CommandHandler("Ipmi:GetPttCapabilities")]
        private void IpmiPttCapabilities(SimCommand c)
        {
            // Bit 7: PTT supported, bit 6: PTT enabled.
            c.Set("PttSupport", IpmiHasFeature(FWFeatures.PTT) ? 0xC0UL : 0UL);
        }

        [CommandHandler("Ipmi:GetPttVersion")]
        private void IpmiPttVersion(SimCommand c)
        {
            c.Set("PttVersion", IpmiHasFeature(FWFeatures.PTT) ? 1UL : 0UL);
        }

        [CommandHandler("Ipmi:GetBtgHealth")]
        private void IpmiBtgHealth(SimCommand c)
        {
            // A platform with Boot Guard runs the verified boot profile; without it Boot Guard is disabled.
            bool btg = IpmiHasFeature(FWFeatures.BTG | FWFeatures.IeBootGuard);
            c.Set("BtgDisabled", btg ? 0UL : 1UL);
            c.Set("BiosEnvironmentPolicy", btg ? 1UL : 0UL);
            c.Set("ForceBtgAcmBootPolicy", btg ? 1UL : 0UL);
            c.Set("ErrorEnforcementPolicy", btg ? 3UL : 0UL);
            c.Set("MeasuredBootPolicy", 0);
            c.Set("VerifiedBootPolicy", btg ? 1UL : 0UL);
        }
    }
}
