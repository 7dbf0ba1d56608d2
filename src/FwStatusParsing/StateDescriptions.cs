/*
 * Maps firmware state values from the status register to display text through DescriptionDict.
 */
using System.Collections.Generic;

namespace BELBERIA.FwStatusParsing
{
    public class StateDescriptions : Descriptions
    {
        private readonly Dictionary<int, string> descriptions = new Dictionary<int, string>
        {
            {(int) States.Reset, "Reset"},
            {(int) States.Initialization, "Initialization"},
            {(int) States.Recovery, "Recovery"},
            {(int) States.Disabled, "Disabled"},
            {(int) States.Operational, "Operational"},
            {(int) States.StateTransition, "State Transition"}
        };
        /// <summary>
        /// Current firmware states which can be extracted from bit field of HFS_Status_1/status1 register in ME memory space.
        /// </summary>
        public enum States : int
        {
            Reset = 0,
            Initialization = 1,
            Recovery = 2,
            /// <summary>
            /// Values 3 and 6 have no state and no text entry.
            /// </summary>
            Disabled = 4,
            Operational = 5,
            StateTransition = 7
        }

        /// <summary>
        /// Returns the same dictionary instance on every call, not a copy.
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
