/*
 * Picks which of the report's two register lists applies to a given server segment.
 */
using Common;
namespace BELBERIA.Reports {
    partial class IccSettingsReport : Report  {
       
    #region ICCRegisters declaration

        //Register list for SPS4.0
        readonly ICCRegisterEntry[] listICCRegisters_SPS40;

        //Register list for SPS5.0
        readonly ICCRegisterEntry[] listICCRegisters_SPS50;

        #endregion

        IccSettingsReport.ICCRegisterEntry[] GetIccRegistersList(ServerSegment ss) { 
            // The comparison uses the enum's order, so Seg16 and every later segment get the
            // SPS5.0 list, and any earlier segment gets the SPS4.0 list.
            if (ss >= ServerSegment.Seg16) {
                return listICCRegisters_SPS50;
            }
            return listICCRegisters_SPS40;
        }
    }
}
