// Stands in for the channel, domain, feature and frame-type enums of the maker's Common library (namespace Common.Communication).
using System;

namespace Common.Communication
{
    /// <summary>
    /// Communication channel types. A flag set: single channels are one bit each, the class names
    /// (IPMI, CHANNEL_CLASS_SMBUS, ME, All) combine several. Values below FirmwareFlash are the
    /// channels; (ChannelType)255 covers the eight window interfaces SMBUS..PciBus.
    /// </summary>
    [Flags]
    public enum ChannelType
    {
        // The only zero name: with [Flags], ToString lists every further zero-valued name in
        // front of any value ("NONE, UNDEFINED, SMBUS"), so NONE/UNDEFINED are the marker below.
        None = 0,

        // In each group the name ToString shows (the last declared one) comes last.
        SMBus = 0x1,
        Smbus = SMBus,
        SMBusNative = SMBus,
        SMBUS_DIRECT = SMBus,
        SMBUS = SMBus,

        Heci = 0x2,
        MEI = Heci,
        HECI = Heci,

        RMCPPlus = 0x4,
        RMCP_PLUS = RMCPPlus,
        RMCPplus = RMCPPlus,
        RmcpPlus = RMCPPlus,
        RMCPP = RMCPPlus,

        Ipmb = 0x8,
        AardvarkIPMB = Ipmb,
        IPMB = Ipmb,

        // The agent channel carries HECI to a remote machine ("Heci connection via Remote Agent");
        // the report engine (CmdLineReports) starts the agent for IPMI_OVER_KCS.
        Agent = 0x10,
        CSE_Agent = Agent,
        HeciAgent = Agent,
        SvenAgent = Agent,
        IPMI_OVER_KCS = Agent,
        AGENT = Agent,

        IPMI_OVER_EC = 0x20,
        IPMI_EC = IPMI_OVER_EC,

        IPMI_KCS = 0x40,
        ChannelKCSPrimary = IPMI_KCS,
        KCS = IPMI_KCS,

        PciBus = 0x80,

        ACPI = 0x100,
        DAL = 0x200,
        K4NS = 0x400,
        WMBusPlusPt = 0x800,
        I2CDirect = 0x1000,
        SDO = 0x2000,
        MCTP_BUS_OWNER = 0x4000,
        LOCAL_BELBERIA = 0x8000,
        Local = 0x10000,
        Debug = 0x20000,
        Aps = 0x40000,
        ICC = 0x80000,
        EPLD = 0x100000,
        File = 0x200000,
        ChannelType_DebugFeatures = 0x400000,
        UseConfigDefault = 0x800000,

        // Channels that carry IPMI commands.
        Ipmi = IPMB | RMCPP | KCS | IPMI_EC,
        IPMI = Ipmi,
        // Channels on the SMBus wires (through the USB-I2C adapter).
        CHANNEL_CLASS_SMBUS = SMBUS | IPMB,
        // Channels that reach the management engine directly (not through the BMC).
        ME = SMBUS | HECI | IPMB | AGENT,
        // Every channel above.
        Any = 0xFFFFFF,
        Other = Any,
        All = Any,

        // Not channels of the set above (ComplianceTest.AllChannelsExcept stops at FirmwareFlash).
        FirmwareFlash = 0x1000000,
        MicronFinaLib = 0x2000000,

        // "No channel": the type of no real channel and in no class above.
        NONE = 0x40000000,
        UNDEFINED = NONE,
    }

    /// <summary>Why a device (USB adapter, driver) is unavailable.</summary>
    public enum DeviceUnAvlReason
    {
        None = 0,
        UNDEFINED = None,
        NoDriverPresent,
        NoDevicePresent,
        DriverDeprecated,
        NOT_FOUND,
        UNPLUGGED,
        DRV_ERROR,
    }

    /// <summary>Node Manager domain ids (low nibble of the Domain ID byte of the NM commands).</summary>
    public enum NodeManagerDomain
    {
        // Order within a group picks the name ToString shows (Platform, CPU, Memory, Hpio).
        PLATFORM = Platform,
        PlatformDomain = Platform,
        PLATFORM_NODE_MANAGER_DOMAIN_ID = Platform,
        Platform = 0,
        Domain_System = Platform,
        PlatformGlobalDomain = Platform,
        PlatformGlobalControl = Platform,

        Cpu = 1,
        CPU = Cpu,
        CPU_SUBSYSTEM = Cpu,
        CPUSubsystemGlobalDomain = Cpu,

        MemoryDomain = Memory,
        Memory = 2,
        MemoryGlobalControl = Memory,

        Hpio = 4,
        HighPowerIOSubsystemDomain = Hpio,
        IOSubsystem = Hpio,
    }

    /// <summary>
    /// Firmware features reported by the firmware, one bit each. None/EMPTY is no feature; all Node
    /// Manager spellings (NM, NodeManager, FeatNM, NetworkManagerOn, ...) are one bit. Combined
    /// with | and tested with HasFlag. Not marked [Flags]: with two zero names, [Flags] ToString
    /// would print "EMPTY, " before every feature list shown to the user.
    /// </summary>
    public enum FWFeatures : ulong
    {
        None = 0,
        EMPTY = None,

        Basic = 1UL << 0,
        Diag = 1UL << 1,

        // Mono's ToString finds the name by a binary search over the names in declared order; with
        // this order (26 names) it meets NodeManager first (CommonChannelTests checks it).
        NM = NodeManager,
        Nm = NM,
        NODE_MANAGER = NM,
        NODE_MGR = NM,
        FeatNM = NM,
        // PlatformConfig.NMEnabled reads "NM on" under this name.
        NetworkManagerOn = NM,
        // Node Manager capabilities the tests name on their own: they are served by Node Manager
        // (DCMI power management too: the DCMI tests require NODE_MANAGER), and the program reads
        // only bits 0-12 of the firmware's features (PlatformConfig.FWFeatures masks 0x1FFF).
        NM_General_Monitor_2 = NM,
        NM_PF_Capabilities_At_Host_Domain = NM,
        NodeManager = 1UL << 2,
        IPMI_DCMI_CAPABILITIES = NM,
        // Required only by the NM fast limiting test (NM_014), which exercises Node Manager alone.
        SDRS = NM,

        PECI = 1UL << 3,
        PMBus = 1UL << 4,
        BMC = 1UL << 5,
        IsAlive = 1UL << 6,
        IntelME = 1UL << 7,
        // Intel ME firmware update (AMT based): a capability of the Intel ME firmware.
        IME_FW_UPDATE_AMT_BASE_ON = IntelME,
        PTT = 1UL << 8,
        BTG = 1UL << 9,
        IeBootGuard = 1UL << 10,
        FDV = 1UL << 11,
        TXT = 1UL << 12,
    }

    /// <summary>
    /// Type of a frame on the wire (first byte of a diagnostic frame) and key of the receive queues.
    /// Diag, DFX and Diagnostic are the diagnostic command frame.
    /// </summary>
    public enum FrameType : byte
    {
        Unknown = 0x00,
        Diag = 0x01,
        DFX = Diag,
        Diagnostic = Diag,
        Agent = 0x02,
        Log = 0x10,
        LogParams = 0x11,
        LogExtended = 0x12,
        FWStatusWithTimeStamp = 0x13,
        FWStatusExtended = 0x14,
        FWStatusExtendedWithTimeStamp = 0x15,
        MDES = 0x16,
    }
}
