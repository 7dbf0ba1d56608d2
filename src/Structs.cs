/*
 * Plain value types shared by the program for power statistics, alert thresholds, policy suspend
 * periods and ME configuration. Only MeConfiguration has behaviour: it can be reset, filled with
 * permissive values, or loaded from an MeConfigType. Because it is a struct, these methods change
 * only the copy they are called on.
 */
using System;
using System.Linq;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace BELBERIA
{
    public struct PowerStats
    {
        public UInt32 CurrentValue { get; set; }
        public UInt32 MaxValue { get; set; }
        public UInt32 MinValue { get; set; }
        public UInt32 AverageValue { get; set; }
        public UInt32 TimeStamp { get; set; }
    }

    /// <summary>
    /// NrOfThresholds and the length of ThresholdArray are separate values, and nothing here keeps
    /// them equal.
    /// </summary>
    public struct AlertTresholds
    {
        public byte NrOfThresholds { get; set; }
        public byte[] ThresholdArray { get; set; }
    }

    /// <summary>
    /// As with thresholds, NrOfPeriods is not tied to the length of PeriodsArray.
    /// </summary>
    public struct PolicySuspendPeriod
    {
        public byte NrOfPeriods { get; set; }
        public byte[] PeriodsArray { get; set; }
    }

    public struct MeConfiguration
    {
        public PlatformType PlatformType;
        public bool RecoveryJmp_Enable;
        public bool AlwaysOn_Enable;
        public FWFeatures Features;

        public void Clear()
        {
            PlatformType = new PlatformType(ServerSegment.Segment_Unknown);
            RecoveryJmp_Enable = false;
            AlwaysOn_Enable = false;
            Features = FWFeatures.None;
        }

        /// <summary>
        /// Sets every platform segment and both hardware flags, but Features is still set to None.
        /// </summary>
        public void SetAll()
        {
            PlatformType = new PlatformType(ServerSegment.All);
            RecoveryJmp_Enable = true;
            AlwaysOn_Enable = true;
            Features = FWFeatures.None;
        }

        /// <summary>
        /// Decodes HardwareConfig bit 0 into RecoveryJmp_Enable and bit 1 into AlwaysOn_Enable. For
        /// example, HardwareConfig 0b10 gives recovery false and always-on true. Higher bits are
        /// ignored.
        /// </summary>
        public void Set(MeConfigType MeConfig)
        {
            PlatformType = MeConfig.PlatformType;
            RecoveryJmp_Enable = (MeConfig.HardwareConfig & 1) == 1;
            AlwaysOn_Enable = ((MeConfig.HardwareConfig >> 1) & 1) == 1;
            Features = MeConfig.Features;
        }
    }

}
