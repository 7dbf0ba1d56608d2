// Stands in for the IPMI / Node Manager enums and constants of the maker's Common library (namespace Common.Communication.IPMI).
namespace Common.Communication.IPMI
{
    /// <summary>IPMI completion codes (IPMI 2.0 table 5-2); 0 is success under all its spellings.</summary>
    public enum IPMIResponseStatus : byte
    {
        // Order within a group picks the name ToString shows (Success here).
        SUCCESS = Success,
        Ok = Success,
        OK = Success,
        NORMAL = Success,
        CompletedNormally = Success,
        GoodResponse = Success,
        IPMI_CC_OK = Success,
        Success = 0x00,
        Transaction_Success = Success,

        NodeBusy = 0xC0,
        InvalidCommand = 0xC1,
        InvalidCommandForProvidedLun = 0xC2,
        Timeout = 0xC3,
        OutOfSpace = 0xC4,
        ReservationCanceled = 0xC5,
        RequestDataTruncated = 0xC6,
        RequestDataLengthInvalid = 0xC7,
        RequestDataFieldLengthLimitExceeded = 0xC8,
        ParameterOutOfRange = 0xC9,
        CannotReturnRequestedNumberOfBytes = 0xCA,
        RequestedDataNotPresent = 0xCB,
        InvalidDataFieldInRequest = 0xCC,
        CommandIllegalForSensorOrRecord = 0xCD,
        ResponseCouldNotBeProvided = 0xCE,
        DuplicatedRequest = 0xCF,
        SdrRepositoryInUpdateMode = 0xD0,
        DeviceInFirmwareUpdateMode = 0xD1,
        BmcInitializationInProgress = 0xD2,
        DestinationUnavailable = 0xD3,
        InsufficientPrivilegeLevel = 0xD4,
        NotSupportedInPresentState = 0xD5,
        SubFunctionDisabled = 0xD6,
        UnspecifiedError = 0xFF,
    }

    /// <summary>Completion-code constants compared with a response's CompCode.</summary>
    public static class IPMICommandCompletionCode
    {
        public const byte CC_OK = 0x00;
    }

    /// <summary>Firmware feature bits as the IPMI side names them (same bits as FWFeatures).</summary>
    public enum FwFeatures : ulong
    {
        eNODE_MANAGER = (ulong)FWFeatures.NodeManager,
        ePTT = (ulong)FWFeatures.PTT,
    }

    /// <summary>Node Manager constants.</summary>
    public static class NodeManager
    {
        /// <summary>Intel IANA enterprise number (343), the 3-byte manufacturer id of the NM OEM commands.</summary>
        public const int INTEL_MANUFACTURER_ID = 0x000157;
    }

    /// <summary>IPMI constants.</summary>
    public static class IpmiUtility
    {
        public const int IntelManufacturerID = NodeManager.INTEL_MANUFACTURER_ID;
    }

    /// <summary>Node Manager alert/communication channel numbers.</summary>
    public enum NodeManagerChannel
    {
        BMC = 0x00,
    }

    /// <summary>Aggressive CPU power correction of an NM policy (bits 6:5 of the policy settings byte).</summary>
    public enum PolicyAggressiveCPUPowerCorrectionMode : byte
    {
        Automatic = 0,
        None = Automatic,
        Disabled = 1,
        DISABLED = Disabled,
        Disable = Disabled,
        NON_AGGRESSIVE = Disabled,
        Enabled = 2,
    }

    /// <summary>Storage option of an NM policy (bit 7 of the policy settings byte: 0 persistent, 1 volatile).</summary>
    public enum PolicyStorageOption : byte
    {
        NonVolatile = 0,
        Persistent = NonVolatile,
        PERSISTENT = NonVolatile,
        FLASH = NonVolatile,
        PersistentAndNonVolatile = NonVolatile,
        Volatile_On_Platform_Domain = 1,
    }

    /// <summary>NM policy trigger type (bits 3:0 of the policy type/trigger byte).</summary>
    public enum PolicyTriggerType : byte
    {
        NoPolicyTrigger = 0x00,
    }

    /// <summary>NM policy type (bits 6:4 of the policy type/trigger byte; 001b = power control policy).</summary>
    public enum PolicyType : byte
    {
        NodeManagement = 0x10,
    }

    /// <summary>Image flags of the Get Device ID response.</summary>
    public enum ImageFlags : byte
    {
        OperationalPrimaryFW = 0x01,
        OperationalBackupFW = 0x02,
    }
}
