/*
 * Decodes a 32-bit firmware status value into named bit fields. Each property takes its bits from
 * the value held by the Status base. Its PrintOptions attribute gives the printed label and says
 * whether the field is shown as a number, a flag or text looked up from the description attribute
 * beside it. Name fills the base's format string with this register's label and value.
 */
using Common.Susram;
using BELBERIA.FwStatusParsing;

namespace BELBERIA.FwStatusParsing
{
    public class FwStatusExtended : Status
    {
        public FwStatusExtended(uint value) : base(value) { }

        public override string Name
        {
            get { return string.Format(base.Name, "FW Status Extended:", value); }
        }

        /// <summary>
        /// Bits 1 to 2, so values 0 to 3.
        /// </summary>
        [PrintOptions("ICC Programing Status:", PrintOptions.MeaningSourceTypes.Byte)]
        public byte IccProgramingStatus
        {
            get { return value.GetBits(1, 2); }
        }

        [PrintOptions("MFS Failure:", PrintOptions.MeaningSourceTypes.Bool)]
        public byte MfsFaliure
        {
            get { return value.GetBit(6); }
        }

        [PrintOptions("Warm Reset Request: ", PrintOptions.MeaningSourceTypes.Bool)]
        public byte WarmResetRequest
        {
            get { return value.GetBit(7); }
        }

        /// <summary>
        /// Bits 8 to 10, a value from 0 to 7, turned into text by the RecoveryCauseDescriptions
        /// attribute.
        /// </summary>
        [RecoveryCauseDescriptions]
        [PrintOptions("Recovery Casue:", PrintOptions.MeaningSourceTypes.DescriptionDictionary)]
        public byte RecoveryCause
        {
            get { return value.GetBits(8, 10); }
        }

        [PrintOptions("EOP Status:", PrintOptions.MeaningSourceTypes.Bool)]
        public byte EopStatus
        {
            get { return value.GetBit(11); }
        }

        [PrintOptions("ME Target Image Boot Fault:", PrintOptions.MeaningSourceTypes.Bool)]
        public byte MeTargetImageBootFault
        {
            get { return value.GetBit(12); }
        }

        /// <summary>
        /// Bits 13 to 15, a three-bit value from 0 to 7.
        /// </summary>
        [PrintOptions("FW Heartbeat:", PrintOptions.MeaningSourceTypes.Byte)]
        public byte FwHeartbeat
        {
            get { return value.GetBits(13, 15); }
        }

        /// <summary>
        /// Bits 16 to 23, the whole third byte of the value.
        /// </summary>
        [PrintOptions("Extended Status Data:", PrintOptions.MeaningSourceTypes.Byte)]
        public byte ExtendedStatusData
        {
            get { return value.GetBits(16, 23); }
        }

        /// <summary>
        /// The top byte is split into two four-bit codes: PmEvent in bits 24 to 27 and the phase
        /// code in bits 28 to 31, each looked up in its own description table.
        /// </summary>
        [PmEventsDescriptions]
        [PrintOptions("PM Event:", PrintOptions.MeaningSourceTypes.DescriptionDictionary)]
        public byte PmEvent
        {
            get { return value.GetBits(24, 27); }
        }

        [PrintOptions("Infrastructure Phase Code:", PrintOptions.MeaningSourceTypes.DescriptionDictionary)]
        [InfrastructurePhaseCodeDescriptions]
        public byte InfrastucturePhaseCode
        {
            get { return value.GetBits(28, 31); }
        }
    }
}
