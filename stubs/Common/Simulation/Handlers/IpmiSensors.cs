// Stands in for the platform sensors and SEL clock of the real firmware: temperature/airflow/utilization readings that follow the power state, Get Sensor Reading and Get SEL Time.
using System;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        private const byte IpmiSensorNotPresent = 0xCB;

        // Thermal model: inlet air at a fixed ambient, fans scale with power, the air warms by
        // 1.76 * P[W] / Q[CFM] degrees C on its way through the chassis.
        private const int AmbientTemperature = 22;

        private int InletTemperature { get { return AmbientTemperature; } }

        /// <summary>Volumetric airflow in units of 10 CFM.</summary>
        private int AirflowTenCfm { get { return 2 + (int)(State.PlatformPower / 100); } }

        private int OutletTemperature { get { return InletTemperature + (int)Math.Round(1.76 * State.PlatformPower / (AirflowTenCfm * 10.0)); } }

        private int PchTemperature { get { return InletTemperature + 18; } }

        private int IpmiCpuTemperature { get { return InletTemperature + (int)Math.Round(0.35 * State.CpuPower / Math.Max(1, State.CpuCount)); } }

        private int DimmTemperature { get { return InletTemperature + 8 + State.DimmWatts; } }

        private static byte IpmiPercent(uint now, uint nominal) { return nominal == 0 ? (byte)0 : (byte)Math.Min(100, now * 100 / nominal); }

        /// <summary>Reading of a sensor number, or null when the platform has no such sensor.</summary>
        private int? IpmiSensorValue(int sensor)
        {
            switch (sensor)
            {
                case 8: return PchTemperature;
                case 162: return AirflowTenCfm;
                case 189: return OutletTemperature;
                case 190: return IpmiPercent(State.CpuPower, NominalPower(1));
                case 191: return IpmiPercent(DomainPowerNow(4), NominalPower(4));
                case 192: return IpmiPercent(State.MemoryPower, NominalPower(2));
                default: return null;
            }
        }

        [CommandHandler("Ipmi:GetSensorReading")]
        private void IpmiGetSensorReading(SimCommand c)
        {
            int? value = IpmiSensorValue((int)c.Req("SensorNumber"));
            if (!value.HasValue) { c.Status = IpmiSensorNotPresent; return; }
            c.Set("SensorReading", (ulong)Math.Max(0, Math.Min(255, value.Value)));
            // Event messages and scanning enabled, reading available.
            c.Set("Settings", 0xC0);
            // Threshold sensors: bits 7:6 read as 1, no threshold crossed.
            c.Set("Byte1", 0xC0);
        }

        [CommandHandler("Ipmi:GetSELTime")]
        private void IpmiGetSelTime(SimCommand c)
        {
            c.Set("Timestamp", UnixNow);
        }
    }
}
