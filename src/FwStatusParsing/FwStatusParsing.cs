using System;
using System.Collections.Generic;

namespace BELBERIA.FwStatusParsing
{
    public abstract class Descriptions : Attribute
    {
        public string GetDescription(dynamic state)
        {
            // The dynamic argument is bound at run time, so a non-int state such as a long or a
            // byte may fail to bind to the int-keyed ContainsKey rather than fall through to
            // "Reserved".
            if (DescriptionDict.ContainsKey(state))
                return DescriptionDict[state];
            else
                return "Reserved";
        }

        public abstract Dictionary<int, string> DescriptionDict
        {
            get;
        }
    }

    public class RecoveryCauseDescriptions : Descriptions
    {
        public enum Causes
        {
            /// <summary>
            /// Values run 0 to 4 in declaration order and serve as the dictionary keys, so
            /// inserting or reordering members changes which text each firmware code gets.
            /// </summary>
            RecoveryJumper = 0,
            SecurityStrap,
            IPMICommand,
            InvalidFlashCfg,
            FwInernalError
        }

        /// <summary>
        /// Codes outside 0 to 4 have no entry and read as "Reserved".
        /// </summary>
        private readonly Dictionary<int, string> descriptions = new Dictionary<int, string>
        {
            {(int)Causes.RecoveryJumper, "Recovery jumper asserted"},
            {(int)Causes.SecurityStrap, "Security strap override jumper asserted"},
            {(int)Causes.IPMICommand, "IPMI command"},
            {(int)Causes.InvalidFlashCfg, "Invalid Flash Configuration"},
            {(int)Causes.FwInernalError, "FW internal error"}
        };

        public override Dictionary<int, string> DescriptionDict
        {
            get
            {
                return descriptions;
            }
        }
    }
}
