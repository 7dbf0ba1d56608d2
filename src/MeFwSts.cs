/*
 * Lays out an 8-byte firmware status block as two 32-bit words, each of which can also be read as
 * four bytes; the first word is also split into 16-bit halves, as in MdesFwstatusEvent.
 */
using System.Runtime.InteropServices;

namespace BELBERIA
{
    [StructLayout(LayoutKind.Explicit)]
    public struct MeFwSTS
    {
        /// <summary>
        /// Equals the struct's byte span, offsets 0x00 to 0x07.
        /// </summary>
        public const byte FWSTS_BYTES_NUMBER = 8;
        [FieldOffset(0x00)]
        public byte U8_1;
        [FieldOffset(0x01)]
        public byte U8_2;
        [FieldOffset(0x02)]
        public byte U8_3;
        [FieldOffset(0x03)]
        public byte U8_4;
        [FieldOffset(0x0)]
        public ushort FwSTS_LOW;
        [FieldOffset(0x2)]
        public ushort EXTENDED_FwSTS;
        [FieldOffset(0x0)]
        public uint U32_1;
        [FieldOffset(0x04)]
        public byte U8_5;
        [FieldOffset(0x05)]
        public byte U8_6;
        [FieldOffset(0x06)]
        public byte U8_7;
        [FieldOffset(0x07)]
        public byte U8_8;
        [FieldOffset(0x4)]
        public uint U32_2;
    }
}
