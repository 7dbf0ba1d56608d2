/*
 * Maps firmware infrastructure phase codes 0 to 8 to readable descriptions and exposes them
 * through DescriptionDict. The Phases enum names the same codes, so a description can be looked up
 * by (int)Phases.X.
 */
using System.Collections.Generic;

namespace BELBERIA.FwStatusParsing
{
    public class InfrastructurePhaseCodeDescriptions : Descriptions
    {
        /// <summary>
        /// The keys match the Phases values one to one. A code outside 0 to 8 has no entry.
        /// </summary>
        private readonly Dictionary<int, string> descriptions = new Dictionary<int, string>
        {
            {0, "ROM - ME is in ROM phase"},
            {1, "RBE -  ME is in RBEphase"},
            {2, "uKernel - ME is in Micro Kernel phase"},
            {3, "BUP - ME is in BUP phase"},
            {4, "LOAD - ME is in Recovery Mini-Loader phase"},
            {5, "IDLM - ME is in IDLM phase"},
            {6, "HOSTCOMM - ME is in HOSTCOMM phase"},
            {7, "FWUPDATE - ME is in FW Update phase"},
            {8, "MAESTRO - ME is in MAESTRO phase"}
        };

        public enum Phases
        {
            ROM = 0,
            RBE = 1,
            uKernel = 2,
            BUP = 3,
            LOAD = 4,
            IDLM = 5,
            HOSTCOMM = 6,
            FWUPDATE = 7,
            MAESTRO = 8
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
