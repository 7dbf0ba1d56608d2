/*
 * Maps firmware operating-state values from the status register to display text through
 * DescriptionDict.
 */
using System.Collections.Generic;

namespace BELBERIA.FwStatusParsing
{
    public class OperatingStateDescriptions : Descriptions
    {
        private readonly Dictionary<int, string> descriptions = new Dictionary<int, string>
        {
            {(int) States.Preboot, "Preboot"},
            {(int) States.M0_with_UMA, "M0 with UMA"},
            {(int) States.M3_without_UMA, "M3 without UMA"},
            {(int) States.M0_without_UMA, "M0 without UMA"},
            {(int) States.Bring_up, "Bring up"},
            {(int) States.M0_without_UMA_but_with_error, "M0 without UMA but with error"}
        };

        /// <summary>
        /// Current firmware Operating States which can be extracted from bit field of HFS_Status_1/status1 register in ME memory space.
        /// </summary>
        public enum States : int
        {
            Preboot = 0,
            M0_with_UMA = 1,
            /// <summary>
            /// Values 2 and 3 have no state, so they have no text in the dictionary.
            /// </summary>
            M3_without_UMA = 4,
            M0_without_UMA = 5,
            Bring_up = 6,
            M0_without_UMA_but_with_error = 7
        }

        /// <summary>
        /// Returns the instance's own dictionary, so changes made by a caller affect later lookups.
        /// </summary>
        public override Dictionary<int, string> DescriptionDict
        {
            get
            {
                return descriptions;
            }
        }
    }
}
