/*
 * Decodes a 32-bit firmware status register into named bit fields and judges whether the firmware
 * is healthy. Each field property reads a slice of the value held by Status and carries a
 * PrintOptions attribute, so Status.ToString can render it as a table row. Fields marked
 * DescriptionDictionary also carry a descriptions attribute that turns the number into text.
 * IsInErrorState and GetErrorMsg run the same field checks, with the expected OperatingState taken
 * from the platform's server segment.
 */
using System;
using System.Text;
using BELBERIA;
using BELBERIA.FwStatusParsing;
using Common;
using Common.Susram;

namespace BELBERIA.FwStatusParsing
{
    /// <summary>
    /// Every property is computed from the value given to the constructor, so one instance reflects
    /// a single register read.
    /// </summary>
    public class FwStatus : Status
    {
        public FwStatus(uint value) : base(value)
        {
        }

        public override string Name
        {
            // Fills the two slots of base.Name's format: with value 0x45 the result is "FW
            // Status:" padded to 30 characters, followed by 0x45.
            get { return string.Format(base.Name, "FW Status:", value); }
        }

        [StateDescriptions]
        [PrintOptions("FW State:", PrintOptions.MeaningSourceTypes.DescriptionDictionary)]
        public byte State
        {
            // The field bounded by bits 0 and 3, as passed to GetBits; IsInOperational and
            // IsInRecovery compare this number.
            get { return (value.GetBits(0, 3)); }
        }

        [PrintOptions("FW Manufacturing mode:", PrintOptions.MeaningSourceTypes.Bool)]
        public byte ManufacturingMode
        {
            get { return value.GetBit(4); }
        }

        [PrintOptions("FPT or Factory Defaults Bad:", PrintOptions.MeaningSourceTypes.Bool)]
        public byte FactoryDefaulstBad
        {
            get { return (value.GetBit(5)); }
        }

        [PrintOptions("FW Operating state:", PrintOptions.MeaningSourceTypes.DescriptionDictionary)]
        [OperatingStateDescriptions]
        public byte OperatingState
        {
            // The number read here is compared in IsInErrorState and GetErrorMsg against what
            // GetValidOperationState returns for the current platform.
            get { return (value.GetBits(6, 8)); }
        }

        [PrintOptions("FW Initialization complete:", PrintOptions.MeaningSourceTypes.Bool)]
        public byte InitComplete
        {
            get { return (value.GetBit(9)); }
        }

        [PrintOptions("FW Recovery BUP load failure:", PrintOptions.MeaningSourceTypes.Bool)]
        public byte RecoveryBUPLoadFailure
        {
            get { return (value.GetBit(10)); }
        }

        [PrintOptions("FW UpdateInProgress:", PrintOptions.MeaningSourceTypes.Bool)]
        public byte UpdateInProgress
        {
            get { return (value.GetBit(11)); }
        }

        [PrintOptions("FW ErrorCode:", PrintOptions.MeaningSourceTypes.DescriptionDictionary)]
        [ErrorCodeDescrptions]
        public byte ErrorCode
        {
            get { return (value.GetBits(12, 15)); }
        }

        [PrintOptions("FW Operating mode:", PrintOptions.MeaningSourceTypes.DescriptionDictionary)]
        [OperatingModeDescriptions]
        public byte OperatingMode
        {
            get { return (value.GetBits(16, 19)); }
        }

        [PrintOptions("FW ME reset counter:", PrintOptions.MeaningSourceTypes.Byte)]
        public byte MeResetCounter
        {
            get { return (value.GetBits(20, 23)); }
        }

        public bool IsInOperational
        {
            get { return State == 5; }
        }

        public bool IsInRecovery
        {
            get { return State == 2; }
        }

        public bool IsInErrorState
        {
            get
            {
                // Only State 5 or State 2 can pass; any other State reports an error whatever the
                // other fields hold.
                if (IsInOperational || IsInRecovery)
                {
                    // All six checks must hold for the result to be false. For example, ErrorCode
                    // 3 with every other field normal still yields true. The expected
                    // OperatingState is looked up on each read because it depends on the platform.
                    if (FactoryDefaulstBad != 1 && OperatingState == GetValidOperationState() && InitComplete != 0 &&
                        RecoveryBUPLoadFailure != 1 && ErrorCode == 0 && OperatingModeDescriptions.IsMeMode(OperatingMode))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// The expected OperatingState depends on the platform segment.
        /// </summary>
        private static byte GetValidOperationState()
        {
            // The platform type is read from MeDiag on each call, so the result follows the
            // platform current at that moment. The segments in the listed groups return 1, while
            // desktop, mobile, tablet and unlisted segments return 5.
            switch (MeDiag.Platform.PlatformType.ServerSegment)
            {
            case ServerSegment.DesktopBaseboard:
                return 5;
            case ServerSegment.NetworkWirelessdDockProduct:
            case ServerSegment.EmbeddedNas:
            case ServerSegment.EmbeddedNfp:
                return 1;
            case ServerSegment.MobileBaseboard:
                return 5;
            case ServerSegment.Tablets:
                return 5;
            case ServerSegment.WorkStationBaseBoard:
            case ServerSegment.Server:
            case ServerSegment.Microserver:
            case ServerSegment.Storage:
            case ServerSegment.ConvergedCommunicationsPlatform:
                return 1;
            case ServerSegment.SPS_50:
            case ServerSegment.AP:
            case ServerSegment.C620_AP:
            case ServerSegment.EGSSPS:
            case ServerSegment.EGSSPS_32MB:
            case ServerSegment.EGSSPS_128MB:
            case ServerSegment.GNR_SPS:
            case ServerSegment.SRF_SPS:
                return 1;
            default:
                // The other SPS segments run in M0 without UMA, as MeFwHealthCheck expects of them.
                return 5;
            }
        }

        /// <summary>
        /// Appends one line for each failed health check, in a fixed order, and returns an empty
        /// string when none fail. It mirrors the field checks of IsInErrorState but does not test
        /// State, so a register with a State other than 5 or 2 and otherwise normal fields gives an
        /// empty message.
        /// </summary>
        public string GetErrorMsg()
        {
            var strBuilder = new StringBuilder();

            if (FactoryDefaulstBad == 1)
            {
                strBuilder.AppendLine("FPT or Factory Defaults Bad.");
            }

            if (InitComplete == 0)
            {
                strBuilder.AppendLine("ME Firmware did not completed initialization.");
            }

            if (OperatingState != GetValidOperationState())
            {
                strBuilder.AppendLine("ME Firmware Operational State is not in normal SPS state.");
            }

            if (RecoveryBUPLoadFailure == 1)
            {
                strBuilder.AppendLine("Recovery BUP Load Fault.");
            }

            if (ErrorCode != 0)
            {
                strBuilder.AppendLine("ME Firmware set Error Code in the status flags.");
            }

            if (!OperatingModeDescriptions.IsMeMode(OperatingMode))
            {
                strBuilder.AppendLine("ME Firmware is not running in the SPS mode");
            }

            return strBuilder.ToString();
        }
    }
}
