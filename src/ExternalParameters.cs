/*
 * Flags for the external inputs a test needs; they combine by OR, for example
 * CPU_POWER_LOAD|TIMEOUT equals 0x9.
 */
using System;

namespace BELBERIA
{
    [Flags]
    public enum ExternalParameters
    {
        NONE = 0,
        CPU_POWER_LOAD = 0x1,
        MEMORY_POWER_LOAD = 0x2,
        EXTERNAL_POWER_ANALYZER = 0x4,
        TIMEOUT = 0x8,
        MIC_CARDS = 0x10,
        MIC_ADDR_BMC = 0x20,
        HPIO_POWER_LOAD = 0x40,
        CPU_POWER_LOAD_HIGH = 0x100,
        CPU_POWER_LOAD_MEDIUM = 0x200,
        CPU_POWER_LOAD_LOW = 0x400,
        MICROSOFT_DIAGNOSTIC_CONSOLE = 0x800
    }
}
