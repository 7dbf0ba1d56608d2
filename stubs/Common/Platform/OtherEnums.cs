// Stands in for the SUSRAM, MFS, HECI-device and firmware-state enums of the maker's Common library.
namespace Common
{
    /// <summary>Index of a HECI device (HECI 1, HECI 2) in the HECI statistics command.</summary>
    public enum HeciDeviceIdx : byte
    {
        HECI1 = 0,
        HECI2 = 1,
    }
}

namespace Common.Susram
{
    /// <summary>Error type of a SUSRAM syserror log entry (0 = empty entry).</summary>
    public enum SUSRAM_ERROR_TYPE : uint
    {
        SUSRAM_ERROR_CPU_EXCEPTION = 1,
        SUSRAM_ERROR_PAGE_FAULT = 2,
        SUSRAM_ERROR_PROCESSOR_SW = 3,
        SUSRAM_ERROR_INTEGRITY_FAILURE = 4,
        SUSRAM_ERROR_KERNEL_STACK_CANARY = 5,
        SUSRAM_ERROR_SYSTEM_EVENT = 6,
        SUSRAM_ERROR_UNEXPECTED_PROCEDURE_TERMINATION = 7,
    }
}

namespace Common.Communication.MFS
{
    /// <summary>Base directories of the firmware file system the reports read.</summary>
    public enum MfsBaseDirectory
    {
        Default = 0,
        Susram = 1,
        ConfigurationDirectory = Default,
    }
}

namespace IgnitionDiagnostics
{
    /// <summary>Current state field of FW status register 1 (bits 3:0).</summary>
    public enum Fwsts1CurrentStateType : byte
    {
        ResetEntry = 0,
        BootEntry = 1,
        Recovery = 2,
        RECOVERY = Recovery,
        RECOVERY_MODE = Recovery,
        Discovery = 3,
        DisabledByHW = 4,
        Operational = 5,
        NormalOperation = Operational,
        OperationalState = Operational,
        IGNINT_FWSTS1_CURSTATE_NORMAL = Operational,
    }

    /// <summary>Holder of the firmware log strings (the window only creates one).</summary>
    public class LogString
    {
    }
}
