/*
 * Fixed-layout structs for frame contents. The explicit-layout ones place single-byte fields over
 * one integer at offset 0, so a value can be built or split byte by byte. AgentFrame and LogFrame
 * combine such pieces in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace BELBERIA
{
    /// <summary>
    /// Writing ChkPoint sets all four bytes at once. On a little-endian machine U8_1 is its least
    /// significant byte, so ChkPoint 0x11223344 gives U8_1 0x44 and U8_4 0x11.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public unsafe struct MdesChkpointEvent
    {
        [FieldOffset(0)]
        public byte U8_1;
        [FieldOffset(1)]
        public byte U8_2;
        [FieldOffset(2)]
        public byte U8_3;
        [FieldOffset(3)]
        public byte U8_4;

        [FieldOffset(0)]
        public UInt32 ChkPoint;
    }

    [StructLayout(LayoutKind.Explicit, Size = 2)]
    public unsafe struct MdesEventAttribtues
    {
        [FieldOffset(0)]
        public byte U8_1;
        [FieldOffset(1)]
        public byte U8_2;

        [FieldOffset(0)]
        public UInt16 evt;
    }
    /// <summary>
    /// The struct occupies 32 bytes; U32 and the four byte fields share only its first four.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public unsafe struct FRACC_Type
    {
        [FieldOffset(0)]
        public byte BRRA;
        [FieldOffset(1)]
        public byte BRWA;
        [FieldOffset(2)]
        public byte BMRAG;
        [FieldOffset(3)]
        public byte BMWAG;

        [FieldOffset(0)]
        public UInt32 U32;
    }
    public unsafe struct AgentFrame
    {
        public HeaderAgentFrame header;
        public SMBusLogParamType TBAR;
        public SMBusLogParamType TBARH;
        public FRACC_Type FRACC;
        public SMBusLogParamType SoftStrap15;
        public SMBusLogParamType FPRO;
    }

    public unsafe struct LogFrame
    {
        public byte stringID;
        public MeFwSTS fwSTS;
        public SMBusLogParamType param1;
        public SMBusLogParamType param2;
        public SMBusLogStatNrType statNr;
    }

    /// <summary>
    /// On a little-endian machine cmd is the low byte of U16 and seqNr its high byte.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 2)]
    public unsafe struct HeaderAgentFrame
    {
        [FieldOffset(0)]
        public byte cmd;
        [FieldOffset(1)]
        public byte seqNr;

        [FieldOffset(0)]
        public UInt16 U16;
    }
}
