/*
 * Maps power-management event codes 0 to 15 to readable descriptions through DescriptionDict. The
 * Events enum names the same codes. DescriptionDict returns the same dictionary instance on every
 * call, so callers share it rather than getting a copy.
 */
using System.Collections.Generic;

namespace BELBERIA.FwStatusParsing
{
    public class PmEventsDescriptions : Descriptions
    {
        /// <summary>
        /// The keys run from 0 to 15 without gaps, and each equals the Events member with the same
        /// meaning. A code of 16 or more has no entry, so the indexer would throw
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        private readonly Dictionary<int, string> descriptions = new Dictionary<int, string>
                                                                    {
                                                                        {0, "Clean CMoff->CMx wake"},
                                                                        {1, "CMoff->CMx wake after an error"},
                                                                        {2, "Clean global reset"},
                                                                        {3, "Global reset after an error"},
                                                                        {4, "Clean ME reset"},
                                                                        {5, "ME reset due to exception"},
                                                                        {6, "Pseudo-global reset"},
                                                                        {7, "S0/CM0->Sx/CM3"},
                                                                        {8, "Sx/CM3->S0/CM0"},
                                                                        {9, "Non-power cycle reset"},
                                                                        {10, "Power cycle reset through CM3"},
                                                                        {11, "Power cycle reset through CMoff"},
                                                                        {12, "Sx/CMx->Sx/CMoff"},
                                                                        {13, "CM0->CM0_PG"},
                                                                        {14, "CM3->CM3_PG"},
                                                                        {15, "CM0_PG->CM0"}
                                                                    };

        /// <summary>
        /// Casting a member to int gives its dictionary key; for example, (int)Events.CleanMEReset
        /// is 4 and maps to "Clean ME reset".
        /// </summary>
        public enum Events
        {
            CleanCMoff_CMxWake = 0,
            Cmoff_CMxWakeAfterError = 1,
            CleanGlobalReset = 2,
            GlobarResetAfterError = 3,
            CleanMEReset = 4,
            MEResetAfterException = 5,
            PseudoGlobalReset = 6,
            S0CM0_SxCM3 = 7,
            SxCM3_S0CM0 = 8,
            NonPowerCycleReset = 9,
            PowerCycleResetCM3 = 10,
            PowerCycleResetCMoff = 11,
            SxCMx_SxCMoff = 12,
            CM0_CM0_PG = 13,
            CM3_CM3_PG = 14,
            CM0_PG_CM0 = 15
        }

        public override Dictionary<int, string> DescriptionDict
        {
            get
            {
                return descriptions;
            }
        }
    }
}
