/*
 * Defines fixed binary layouts for MDES event records, so that one block of bytes can be read
 * either one byte at a time through the U8_n fields or as the wider integers and sub-structures
 * placed over the same offsets. Explicit FieldOffset attributes make these fields alias one
 * another, so writing through one changes the others. On a little-endian machine the
 * lowest-numbered U8_n byte under a uint is that uint's least significant byte. MdesPaylaodData
 * overlays every per-event struct at offset 0 inside a 44-byte block. Nothing in it records which
 * event kind is present, so the caller has to pick the member to read.
 */
using System;
using System.Runtime.InteropServices;

namespace BELBERIA
{
    /// <summary>
    /// MdesEvt sits at the start, and the U8_n bytes are numbered from offset 2, so U8_1 is the
    /// first byte of TimeStamp rather than of the header.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesEventHeader
    {
        [FieldOffset(0)]
        public MdesEventAttribtues MdesEvt;
        [FieldOffset(0x2)]
        public byte U8_1;
        [FieldOffset(0x3)]
        public byte U8_2;
        [FieldOffset(0x4)]
        public byte U8_3;
        [FieldOffset(0x5)]
        public byte U8_4;
        /// <summary>
        /// TimeStamp covers offsets 2 to 5, the same bytes as U8_1 to U8_4; on a little-endian
        /// machine the bytes 0x10, 0x00, 0x00, 0x00 there read as TimeStamp 16.
        /// </summary>
        [FieldOffset(0x2)]
        public uint TimeStamp;
        [FieldOffset(0x6)]
        public byte U8_5;
        [FieldOffset(0x7)]
        public byte U8_6;
        [FieldOffset(0x8)]
        public byte U8_7;
        [FieldOffset(0x9)]
        public byte U8_8;
        /// <summary>
        /// FileLineId spans offsets 6 to 9 and shares them with U8_5 to U8_8, so the header reaches
        /// at least offset 9.
        /// </summary>
        [FieldOffset(0x6)]
        public uint FileLineId;
    }

    /// <summary>
    /// Holds two 32-bit status words back to back in 8 bytes, and each of their bytes can also be
    /// read on its own.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesFwstatusEvent
    {
        [FieldOffset(0x0)]
        public byte U8_1;
        [FieldOffset(0x1)]
        public byte U8_2;
        [FieldOffset(0x2)]
        public byte U8_3;
        [FieldOffset(0x3)]
        public byte U8_4;
        /// <summary>
        /// FwSts1Low and FwSts1Ext split FwSts1 into its lower and upper 16 bits on a little-endian
        /// machine: bytes 0x34, 0x12, 0x78, 0x56 give FwSts1 0x56781234, FwSts1Low 0x1234 and
        /// FwSts1Ext 0x5678.
        /// </summary>
        [FieldOffset(0x0)]
        public ushort FwSts1Low;
        [FieldOffset(0x2)]
        public ushort FwSts1Ext;
        [FieldOffset(0x0)]
        public uint FwSts1;
        [FieldOffset(0x4)]
        public byte U8_5;
        [FieldOffset(0x5)]
        public byte U8_6;
        [FieldOffset(0x6)]
        public byte U8_7;
        [FieldOffset(0x7)]
        public byte U8_8;
        /// <summary>
        /// FwSts2 shares offsets 4 to 7 with U8_5 to U8_8 and has no 16-bit split like FwSts1.
        /// </summary>
        [FieldOffset(0x4)]
        public uint FwSts2;
    }

    /// <summary>
    /// Spans 0x2C (44) bytes, the full size of MdesPaylaodData: a 24-byte fixed part at 0x00 to
    /// 0x17, then a 20-byte area at 0x18 to 0x2B that is read through one of several overlapping
    /// views.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesHeciCmdEvent
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x04)]
        public byte U8_5;
        [FieldOffset(0x05)]
        public byte U8_6;
        [FieldOffset(0x06)]
        public byte U8_7;
        [FieldOffset(0x07)]
        public byte U8_8;
        [FieldOffset(0x08)]
        public byte U8_9;
        [FieldOffset(0x09)]
        public byte U8_10;
        [FieldOffset(0x0A)]
        public byte U8_11;
        [FieldOffset(0x0B)]
        public byte U8_12;
        [FieldOffset(0x0C)]
        public byte U8_13;
        [FieldOffset(0x0D)]
        public byte U8_14;
        [FieldOffset(0x0E)]
        public byte U8_15;
        [FieldOffset(0x0F)]
        public byte U8_16;
        [FieldOffset(0x10)]
        public byte U8_17;
        [FieldOffset(0x11)]
        public byte U8_18;
        [FieldOffset(0x12)]
        public byte U8_19;
        [FieldOffset(0x13)]
        public byte U8_20;
        [FieldOffset(0x14)]
        public byte U8_21;
        [FieldOffset(0x15)]
        public byte U8_22;
        [FieldOffset(0x16)]
        public byte U8_23;
        [FieldOffset(0x17)]
        public byte U8_24;
        /// <summary>
        /// Version and the GUID parts tile offsets 0x00 to 0x17 without gaps or overlaps among
        /// themselves, 4 + 4 + 2 + 2 + 8 + 4 = 24 bytes, the same span as U8_1 to U8_24.
        /// </summary>
        [FieldOffset(0x0000)]
        public uint Version;
        [FieldOffset(0x0004)]
        public uint Guid_Data1;
        [FieldOffset(0x0008)]
        public ushort Guid_Data2;
        [FieldOffset(0x000A)]
        public ushort Guid_Data3;
        /// <summary>
        /// Guid_Data4 reads eight bytes as one ulong, so on a little-endian machine U8_13 is its
        /// least significant byte and U8_20 its most significant.
        /// </summary>
        [FieldOffset(0x000C)]
        public ulong Guid_Data4;
        [FieldOffset(0x0014)]
        public uint BfieldData;
        [FieldOffset(0x18)]
        public byte U8_25;
        [FieldOffset(0x19)]
        public byte U8_26;
        [FieldOffset(0x1A)]
        public byte U8_27;
        [FieldOffset(0x1B)]
        public byte U8_28;
        [FieldOffset(0x1C)]
        public byte U8_29;
        [FieldOffset(0x1D)]
        public byte U8_30;
        [FieldOffset(0x1E)]
        public byte U8_31;
        [FieldOffset(0x1F)]
        public byte U8_32;
        [FieldOffset(0x20)]
        public byte U8_33;
        [FieldOffset(0x21)]
        public byte U8_34;
        [FieldOffset(0x22)]
        public byte U8_35;
        [FieldOffset(0x23)]
        public byte U8_36;
        [FieldOffset(0x24)]
        public byte U8_37;
        [FieldOffset(0x25)]
        public byte U8_38;
        [FieldOffset(0x26)]
        public byte U8_39;
        [FieldOffset(0x27)]
        public byte U8_40;
        [FieldOffset(0x28)]
        public byte U8_41;
        [FieldOffset(0x29)]
        public byte U8_42;
        [FieldOffset(0x2A)]
        public byte U8_43;
        [FieldOffset(0x2B)]
        public byte U8_44;
        /// <summary>
        /// MkhiData, the ICC command fields and the performance-change bytes all start at 0x18 and
        /// alias one another; this struct does not decide which view is meaningful, and writing one
        /// overwrites the others.
        /// </summary>
        [FieldOffset(0x0018)]
        public uint MkhiData;
        /// <summary>
        /// The five ICC uints fill 0x18 to 0x2B exactly, 5 × 4 = 20 bytes, the same span as U8_25
        /// to U8_44.
        /// </summary>
        [FieldOffset(0x0018)]
        public uint IccHeciCmdApiVer;
        [FieldOffset(0x001C)]
        public uint IccHeciCmdId;
        [FieldOffset(0x0020)]
        public uint IccHeciCmdStatus;
        [FieldOffset(0x0024)]
        public uint IccHeciCmdBufferLen;
        [FieldOffset(0x0028)]
        public uint IccHeciCmdReserved;
        /// <summary>
        /// These four bytes are the same memory as U8_25 to U8_28 and as the four bytes covered by
        /// MkhiData and IccHeciCmdApiVer.
        /// </summary>
        [FieldOffset(0x0018)]
        public byte PerfChangeCmd;
        [FieldOffset(0x0019)]
        public byte SeqNo;
        [FieldOffset(0x001a)]
        public byte PState;
        [FieldOffset(0x001b)]
        public byte TState;
    }

    /// <summary>
    /// Eight bytes, with CompId at 0, Reserved at 2 and PwrMgmt at 4; MdesLoadmgrEvent places it at
    /// its offset 8 as CompLoadEvt.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesLoadmgrCompLoadEvtData
    {
        [FieldOffset(0x0)]
        public ushort CompId;
        [FieldOffset(0x2)]
        public ushort Reserved;
        [FieldOffset(0x4)]
        public uint PwrMgmt;
    }

    /// <summary>
    /// Covers 0x1C (28) bytes: an 8-byte MdesLoadmgrEvtHdr at 0x00, then a 20-byte body at 0x08
    /// that is viewed either as a module-load record or as a component-load record.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesLoadmgrEvent
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x04)]
        public byte U8_5;
        [FieldOffset(0x05)]
        public byte U8_6;
        [FieldOffset(0x06)]
        public byte U8_7;
        [FieldOffset(0x07)]
        public byte U8_8;
        /// <summary>
        /// EvtHdr aliases U8_1 to U8_8, so LoadEvt is bytes 0 to 3 of the event and EvtSize is
        /// bytes 4 to 7.
        /// </summary>
        [FieldOffset(0x0)]
        public MdesLoadmgrEvtHdr EvtHdr;
        [FieldOffset(0x08)]
        public byte U8_9;
        [FieldOffset(0x09)]
        public byte U8_10;
        [FieldOffset(0x0A)]
        public byte U8_11;
        [FieldOffset(0x0B)]
        public byte U8_12;
        [FieldOffset(0x0C)]
        public byte U8_13;
        [FieldOffset(0x0D)]
        public byte U8_14;
        [FieldOffset(0x0E)]
        public byte U8_15;
        [FieldOffset(0x0F)]
        public byte U8_16;
        [FieldOffset(0x10)]
        public byte U8_17;
        [FieldOffset(0x11)]
        public byte U8_18;
        [FieldOffset(0x12)]
        public byte U8_19;
        [FieldOffset(0x13)]
        public byte U8_20;
        [FieldOffset(0x14)]
        public byte U8_21;
        [FieldOffset(0x15)]
        public byte U8_22;
        [FieldOffset(0x16)]
        public byte U8_23;
        [FieldOffset(0x17)]
        public byte U8_24;
        [FieldOffset(0x18)]
        public byte U8_25;
        [FieldOffset(0x19)]
        public byte U8_26;
        [FieldOffset(0x1A)]
        public byte U8_27;
        [FieldOffset(0x1B)]
        public byte U8_28;
        /// <summary>
        /// ModuleLoadEvt fills 0x08 to 0x1B, 20 bytes matching U8_9 to U8_28. CompLoadEvt at the
        /// same offset covers only 0x08 to 0x0F, so its PwrMgmt lies over ModuleNameChr5 to
        /// ModuleNameChr8, while the module view's PwrMgmt is at 0x18.
        /// </summary>
        [FieldOffset(0x8)]
        public MdesLoadmgrModuleLoadEvtData ModuleLoadEvt;
        [FieldOffset(0x8)]
        public MdesLoadmgrCompLoadEvtData CompLoadEvt;
    }

    /// <summary>
    /// Eight bytes: LoadEvt followed by EvtSize, each a 32-bit value.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesLoadmgrEvtHdr
    {
        [FieldOffset(0x0)]
        public uint LoadEvt;
        [FieldOffset(0x04)]
        public uint EvtSize;
    }

    /// <summary>
    /// Twenty bytes: a 16-byte module name stored as one field per character at 0x0 to 0xF, then
    /// PwrMgmt at 0x10; reading the name means collecting the sixteen bytes in order.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesLoadmgrModuleLoadEvtData
    {
        [FieldOffset(0x0)]
        public byte ModuleNameChr1;
        [FieldOffset(0x1)]
        public byte ModuleNameChr2;
        [FieldOffset(0x2)]
        public byte ModuleNameChr3;
        [FieldOffset(0x3)]
        public byte ModuleNameChr4;
        [FieldOffset(0x4)]
        public byte ModuleNameChr5;
        [FieldOffset(0x5)]
        public byte ModuleNameChr6;
        [FieldOffset(0x6)]
        public byte ModuleNameChr7;
        [FieldOffset(0x7)]
        public byte ModuleNameChr8;
        [FieldOffset(0x8)]
        public byte ModuleNameChr9;
        [FieldOffset(0x9)]
        public byte ModuleNameChr10;
        [FieldOffset(0xA)]
        public byte ModuleNameChr11;
        [FieldOffset(0xB)]
        public byte ModuleNameChr12;
        [FieldOffset(0xC)]
        public byte ModuleNameChr13;
        [FieldOffset(0xD)]
        public byte ModuleNameChr14;
        [FieldOffset(0xE)]
        public byte ModuleNameChr15;
        [FieldOffset(0xF)]
        public byte ModuleNameChr16;
        [FieldOffset(0x10)]
        public uint PwrMgmt;
    }

    /// <summary>
    /// Holds three consecutive 32-bit values in 12 bytes, StringCode, Param1 and Param2, and four
    /// U8_n bytes lie over each of them.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesMiniSkuEvent
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x0000)]
        public uint StringCode;
        [FieldOffset(0x04)]
        public byte U8_5;
        [FieldOffset(0x05)]
        public byte U8_6;
        [FieldOffset(0x06)]
        public byte U8_7;
        [FieldOffset(0x07)]
        public byte U8_8;
        [FieldOffset(0x0004)]
        public uint Param1;
        [FieldOffset(0x08)]
        public byte U8_9;
        [FieldOffset(0x09)]
        public byte U8_10;
        [FieldOffset(0x0A)]
        public byte U8_11;
        [FieldOffset(0x0B)]
        public byte U8_12;
        [FieldOffset(0x0008)]
        public uint Param2;
    }

    /// <summary>
    /// Eight bytes: FileName is a 32-bit number at offset 0, not text, and FileOffset follows at
    /// offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesMisCfgEvent
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x0000)]
        public uint FileName;
        [FieldOffset(0x04)]
        public byte U8_5;
        [FieldOffset(0x05)]
        public byte U8_6;
        [FieldOffset(0x06)]
        public byte U8_7;
        [FieldOffset(0x07)]
        public byte U8_8;
        [FieldOffset(0x0004)]
        public uint FileOffset;
    }

    /// <summary>
    /// All ten members start at offset 0 and share storage, so writing one overwrites the others.
    /// Size = 44 fixes the block at 44 bytes, the full span of MdesHeciCmdEvent. No field records
    /// which member holds valid data, so the reader must choose it from information outside this
    /// struct.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 44)]
    public struct MdesPaylaodData
    {
        [FieldOffset(0x0)]
        public MdesChkpointEvent chkPoint;
        [FieldOffset(0x0)]
        public MdesPwrmgmtEvent pwrMgmt;
        [FieldOffset(0x0)]
        public MdesPwrmgmterrEvent pwrMgmtErr;
        [FieldOffset(0x0)]
        public MdesFwstatusEvent fwStatus;
        [FieldOffset(0x0)]
        public MdesTmraliveEvent tmrAlive;
        [FieldOffset(0x0)]
        public MdesLoadmgrEvent loadMgr;
        [FieldOffset(0x0)]
        public MdesMisCfgEvent misCfg;
        [FieldOffset(0x0)]
        public MdesMiniSkuEvent miniSku;
        [FieldOffset(0x0)]
        public MdesHeciCmdEvent heciCmd;
        [FieldOffset(0x0)]
        public MdesTimeStampEvent timeStamp;
    }

    /// <summary>
    /// Eight bytes: PmId at 0 and PwrMgmt at 4, each also readable as four U8_n bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesPwrmgmtEvent
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x00)]
        public uint PmId;
        [FieldOffset(0x04)]
        public byte U8_5;
        [FieldOffset(0x05)]
        public byte U8_6;
        [FieldOffset(0x06)]
        public byte U8_7;
        [FieldOffset(0x07)]
        public byte U8_8;
        [FieldOffset(0x04)]
        public uint PwrMgmt;
    }

    /// <summary>
    /// Twelve bytes: ExceptionPC1, ExceptionPC2 and Fields at offsets 0, 4 and 8, each overlaid by
    /// four U8_n bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesPwrmgmterrEvent
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x00)]
        public uint ExceptionPC1;
        [FieldOffset(0x04)]
        public byte U8_5;
        [FieldOffset(0x05)]
        public byte U8_6;
        [FieldOffset(0x06)]
        public byte U8_7;
        [FieldOffset(0x07)]
        public byte U8_8;
        [FieldOffset(0x04)]
        public uint ExceptionPC2;
        [FieldOffset(0x08)]
        public byte U8_9;
        [FieldOffset(0x09)]
        public byte U8_10;
        [FieldOffset(0x0A)]
        public byte U8_11;
        [FieldOffset(0x0B)]
        public byte U8_12;
        [FieldOffset(0x08)]
        public uint Fields;
    }

    /// <summary>
    /// FragmentLength is byte 0 and FragmentFlags is byte 1, while U16 covers bytes 0 and 1, so U16
    /// includes both FragmentLength and FragmentFlags.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesSmbusFrameData
    {
        [FieldOffset(0x00)]
        public byte FragmentLength;
        [FieldOffset(0x01)]
        public byte FragmentFlags;
        /// <summary>
        /// With FragmentLength 0x10 and FragmentFlags 0x01, a little-endian machine reads U16 as
        /// 0x0110.
        /// </summary>
        [FieldOffset(0x0000)]
        public ushort U16;
    }

    /// <summary>
    /// Six bytes: a 32-bit EventId over U8_1 to U8_4, then a two-byte MdesSmbusFrameData at offset
    /// 4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesSmbusHeader
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x0000)]
        public uint EventId;
        /// <summary>
        /// FrameData starts at offset 4, so its FragmentFlags lands at byte 5 of the header.
        /// </summary>
        [FieldOffset(0x04)]
        public MdesSmbusFrameData FrameData;
    }

    /// <summary>
    /// Sixteen bytes: TimeElapsed and PageFaults as 32-bit values at 0 and 4, CompId and EventId as
    /// 16-bit values at 8 and 0xA, then PwrMgmt at 0xC.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesTimeStampEvent
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x0000)]
        public uint TimeElapsed;
        [FieldOffset(0x04)]
        public byte U8_5;
        [FieldOffset(0x05)]
        public byte U8_6;
        [FieldOffset(0x06)]
        public byte U8_7;
        [FieldOffset(0x07)]
        public byte U8_8;
        [FieldOffset(0x04)]
        public uint PageFaults;
        [FieldOffset(0x08)]
        public byte U8_9;
        [FieldOffset(0x09)]
        public byte U8_10;
        /// <summary>
        /// CompId covers U8_9 and U8_10, and EventId below covers U8_11 and U8_12.
        /// </summary>
        [FieldOffset(0x0008)]
        public ushort CompId;
        [FieldOffset(0x0A)]
        public byte U8_11;
        [FieldOffset(0x0B)]
        public byte U8_12;
        [FieldOffset(0x000A)]
        public ushort EventId;
        [FieldOffset(0x0C)]
        public byte U8_13;
        [FieldOffset(0x0D)]
        public byte U8_14;
        [FieldOffset(0x0E)]
        public byte U8_15;
        [FieldOffset(0x0F)]
        public byte U8_16;
        [FieldOffset(0x000C)]
        public uint PwrMgmt;
    }

    /// <summary>
    /// Four bytes, holding TimePeriod, which can also be read as U8_1 to U8_4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MdesTmraliveEvent
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x0000)]
        public uint TimePeriod;
    }
}
