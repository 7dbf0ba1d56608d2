// Stands in for the diagnostic-protocol enums of the maker's Common library (namespace Common.Communication.Diagnostic).
using System;

namespace Common.Communication.Diagnostic
{
    /// <summary>
    /// Status byte of a diagnostic response (5th byte of the reply). 0 is success under all its
    /// spellings; the error codes follow the IPMI completion-code numbering.
    /// </summary>
    public enum DiagnosticResponseStatus : byte
    {
        // Order within a group picks the name ToString shows (Success here).
        SUCCESS = Success,
        Ok = Success,
        OK = Success,
        NORMAL = Success,
        CompletedNormally = Success,
        DR_SUCCESS = Success,
        Success = 0x00,
        StatusSuccess = Success,
        Status_Ok = Success,

        // More data follows (aggregated PECI).
        INCOMPLETE = 0x01,

        NotFound = 0x80,
        FileNotFound = 0x81,
        TH_STATS_S3C_FORMULA_NOT_ENABLED = 0x82,
        // SusramDirect prints 0x9E as "File is empty".
        NoDataAvailable = 0x9E,

        // Invalid command: the command is not supported by this firmware/platform.
        CommandNotSupported = 0xC1,
        NOT_SUPPORTED = CommandNotSupported,
        UnsupportedCommand = CommandNotSupported,
        CommandNotAvail = CommandNotSupported,

        InvalidModuleSubModule = 0xC2,
        WrongCommandResServCode = 0xC4,
        ClientIdNotExist = 0xCB,
        ErrorUnsupported = 0xCC,
        AccessDeniedN3 = 0xD4,
        FeatureDisabledN3 = 0xD5,

        // The coverage-data read answers this past the last record: CoverageData.cs checks it as
        // End_Of_Data, Reports/CoverageDataReport.cs as InvalidContext.
        InvalidContext = 0xD6,
        Status_Get_DataCoverage_End_Of_Data = InvalidContext,

        // Set by the tool itself when the channel failed during a coverage read.
        Status_Get_DataCoverage_Error_CommChannel = 0xFE,
    }

    /// <summary>Command codes of the diagnostic commands the platform model caches.</summary>
    public enum DiagnosticCode : byte
    {
        GetVersion = 0x01,
        GetImageVersion = 0x02,
        GetMEConfig = 0x03,
        GetMEFeatures = 0x04,
        GetSMBusAddress = 0x05,
        // The window sets the FW LED from the cached GetVersion status when a CRStatus answer
        // arrives: the current-status answer is the GetVersion answer.
        CRStatus = GetVersion,
        GetLoggerState = 0x10,
        TurnLoggerOn = 0x11,
        TurnLoggerOff = 0x12,
        GetErrorFilter = 0x13,
        GetBufferMode = 0x14,
        GetEventFilter = 0x15,
    }

    /// <summary>Hardware configuration bits of the ME configuration (bit 0 recovery jumper, bit 1 always-on).</summary>
    [Flags]
    public enum HWConfiguration : byte
    {
        // The window stores the recovery-jumper setting under HDAT and always-on under AFS.
        // The last name of a group is the one ToString shows.
        HDAT = RecoveryJmp,
        RecoveryJmp = 0x01,
        AFS = AlwaysOn,
        AlwaysOn = 0x02,
    }

    /// <summary>Software configuration bits of the ME configuration.</summary>
    [Flags]
    public enum SWConfiguration : ushort
    {
        NetworkManagerOn = 0x0001,
    }

    /// <summary>Return codes of the MeDiag.SMBusCommand_* helpers as the SMT report reads them.</summary>
    public enum ReturnCode
    {
        Success = 0,
        // SMBusCommand_GetDeviceInventory returns -2 when the SMT feature is disabled.
        NoSMTDevicesFoundInDiag = -2,
    }
}
