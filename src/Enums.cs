/*
 * Shared enums for test groups, results, progress, list columns and platform generations.
 */
using System;

namespace BELBERIA
{
    [Flags]
    public enum TestsGroup { NONE = 0, BIOS_MESSAGES = 0x1, FW_STATUS = 0x2, PWR_STATES = 0x4, NMCRB = 0x8, NM = 0x10, PECI = 0x20, PTAS = 0x40, MCTP = 0x80, BS = 0x100, RMESDC = 0x200, 
                            CUPS = 0x400, MIC = 0x800,
                            PTU = 0x1000, NM_OPTIONAL = 0x2000, SMART_CLST = 0x4000, SIEN = 0x8000, PTT = 0x10000, BOOT_GUARD = 0x20000, FDV = 0x40000,
                            NotGroupedTestCase = NONE };
    public enum TestResultType { Failed, Passed, Unknown };
    public enum TestProgressType { Running, Done, Break, Unknown };
    /// <summary>
    /// Values run TYPE 4, PROGRESS 5, STATUS 6.
    /// </summary>
    public enum TestsColumnsIdx { TYPE = 4, PROGRESS, STATUS };
    /// <summary>
    /// PLAT_ICH9 is -1 and the rest follow as 0, 1, 2.
    /// </summary>
    public enum PLAT_GEN { PLAT_ICH9 = -1, IBX_PCH0_IGN = 0, IBX_PCH0_FULL, CPT_PCH1_FULL};
}
