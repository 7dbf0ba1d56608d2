/*
 * Holds a directory-entry record that converts implicitly into the Common library's MfsDirRespCtx,
 * plus three SMBus log structs. Each log struct is fixed at 32 bytes, and its first bytes can be
 * read as single bytes, as 16-bit values or, in two of them, as one 32-bit word.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.XPath;

namespace BELBERIA
{
    public struct MfsDirRespCtx
    {
        public byte LogicalPartition;
        public UInt32 FileName;
        public string FileNameAscii;
        public UInt16 Attribs;
        public UInt32 EnumCtx;
        public UInt16 Length;
        public string DirPath;

        // The MFS tree of the Common library (MfsDirStructure) keeps its own copy of the entry.
        public static implicit operator Common.Communication.MFS.MfsDirRespCtx(MfsDirRespCtx c)
        {
            // All seven fields are copied by name, so a field added to either struct must also be
            // added here, or it arrives with its default value.
            return new Common.Communication.MFS.MfsDirRespCtx { LogicalPartition = c.LogicalPartition, FileName = c.FileName, FileNameAscii = c.FileNameAscii, Attribs = c.Attribs, EnumCtx = c.EnumCtx, Length = c.Length, DirPath = c.DirPath };
        }
    }
    /// <summary>
    /// Size = 0x20 makes the struct 32 bytes even though only bytes 0 and 1 are named; marshaling
    /// still counts the unnamed rest.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 0x20)]
    public struct SMBusLogShortStatNrType
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;

        [FieldOffset(0x00)]
        public UInt16 U16;
    }

    [StructLayout(LayoutKind.Explicit, Size = 0x20)]
    public struct SMBusLogStatNrType
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;

        [FieldOffset(0x02)]
        public UInt16 U16_2;

        [FieldOffset(0x00)]
        public UInt16 U16_1;

        /// <summary>
        /// On a little-endian machine the bytes 0x01, 0x02, 0x03, 0x04 give U32 0x04030201, U16_1
        /// 0x0201 and U16_2 0x0403.
        /// </summary>
        [FieldOffset(0x00)]
        public UInt32 U32;
    }

    [StructLayout(LayoutKind.Explicit, Size = 0x20)]
    public struct SMBusLogParamType
    {
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;

        [FieldOffset(0x02)]
        public UInt16 U16_2;
        [FieldOffset(0x00)]
        public UInt16 U16_1;
        [FieldOffset(0x00)]
        public UInt32 U32;
    }
}
