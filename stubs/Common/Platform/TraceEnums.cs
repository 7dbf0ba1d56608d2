// Stands in for the trace/logger enums of the maker's Common library (namespace Common.Communication.Trace).
using System;

namespace Common.Communication.Trace
{
    /// <summary>Work mode of the firmware event logger.</summary>
    public enum LoggerMode : byte
    {
        Disabled = 0,
        PassiveMode = 1,
        SMBusMode = 2,
        SMBusWithProxy = 3,
        WatchdogMode = 4,
        Agent = 5,
    }

    /// <summary>Error filter level of the firmware logger; NONE filters nothing out.</summary>
    public enum ERROR_FILTER : byte
    {
        NONE = 0,
    }

    /// <summary>Buffer mode of the firmware logger: blocking, or buffered by log groups.</summary>
    public enum BufferMode : byte
    {
        Blocking = 0,
        BUFFER_LOG_GROUPS = 1,
    }

    /// <summary>MDES event groups (each has its own on/off event filter in the firmware).</summary>
    public enum MDESEventGroup : byte
    {
        GENERIC = 0,
        CS_ERROR = 1,
        MKHI = 2,
        HECI = 3,
        BUP_MSG = 4,
        ME_FW_STATUS_LOW_REGISTER = 5,
    }

    /// <summary>Trace event group of the event-filter check boxes.</summary>
    public enum TraceEventGroup : byte
    {
        CSME = 0,
    }

    /// <summary>Trace event filter bits within a group (one check box each).</summary>
    [Flags]
    public enum TraceEventFilter : uint
    {
        Others = 0x001,
        Debug = 0x002,
        Maestro = 0x004,
        Heci = 0x008,
        BUP = 0x010,
        FwStatus = 0x020,
        LoadManager = 0x040,
        HM = 0x080,
        HCI = 0x100,
        IPC = 0x200,
    }
}
