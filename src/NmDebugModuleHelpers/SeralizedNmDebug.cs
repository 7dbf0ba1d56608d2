/*
 * Holds one Node Manager debug frame and converts it to and from a fixed 24-byte layout. Seralize
 * and Deseralize use the same offsets, so a buffer produced by one can be read back by the other
 * on a machine with the same byte order. The layout is: byte 0 ReadingType, 1–4 CurrentValue, 5
 * DomainId, 6–13 NmTimestamp, 14 IsDomainApplicable, 15–22 MdesNmDbgMsgNum, 23
 * IsProperNmDebugFrame.
 */
using System;
using System.Text;

namespace BELBERIA.NmDebugModuleHelpers
{
    class SeralizedNmDebug : Common.Communication.SvenFrames.INmDebug
    {
        /// <summary>
        /// Equals the sum of the field widths: 1+4+1+8+1+8+1 = 24. Adding or resizing a field
        /// requires updating this constant and both conversion methods.
        /// </summary>
        public const int SeralizedSize = 24;

        public SeralizedNmDebug()
        { }
        /// <summary>
        /// Copies the seven INmDebug properties listed, so the frame can then be serialized.
        /// </summary>
        public SeralizedNmDebug(Common.Communication.SvenFrames.INmDebug frame)
            : this()
        {
            ReadingType = frame.ReadingType;
            CurrentValue = frame.CurrentValue;
            DomainId = frame.DomainId;
            NmTimestamp = frame.NmTimestamp;
            IsDomainApplicable = frame.IsDomainApplicable;
            MdesNmDbgMsgNum = frame.MdesNmDbgMsgNum;
            IsProperNmDebugFrame = frame.IsProperNmDebugFrame;
        }
        /// <summary>
        /// Throws from Deseralize unless the array is exactly SeralizedSize bytes long.
        /// </summary>
        public SeralizedNmDebug(byte[] data)
        {
            Deseralize(data);
        }

        public byte ReadingType
        {
            get;
            set;
        }

        public uint CurrentValue
        {
            get;
            set;
        }

        public byte DomainId
        {
            get;
            set;
        }

        public double NmTimestamp
        {
            get;
            set;
        }

        public bool IsDomainApplicable
        {
            get;
            set;
        }

        public ulong MdesNmDbgMsgNum
        {
            get;
            set;
        }

        public bool IsProperNmDebugFrame
        {
            get;
            set;
        }

        public void Deseralize(byte[] data)
        {
            // Requires an exact length, so both shorter and longer buffers are rejected before any
            // field is read.
            if (data.Length != SeralizedSize)
            {
                throw new ArgumentOutOfRangeException("Data size is incorrect");
            }
            ReadingType = data[0];
            // BitConverter uses the machine's byte order, so data written on a machine of the
            // other endianness would decode differently.
            CurrentValue = BitConverter.ToUInt32(data, 1);
            DomainId = data[5];
            NmTimestamp = BitConverter.ToDouble(data, 6);
            // BitConverter.ToBoolean treats any non-zero byte as true, so a round trip normalises
            // such bytes to 1.
            IsDomainApplicable = BitConverter.ToBoolean(data, 14);
            MdesNmDbgMsgNum = BitConverter.ToUInt64(data, 15);
            IsProperNmDebugFrame = BitConverter.ToBoolean(data, 23);
        }

        public byte[] Seralize()
        {
            byte[] buffer = new byte[SeralizedSize];

            buffer[0] = ReadingType;
            BitConverter.GetBytes(CurrentValue).CopyTo(buffer, 1);
            buffer[5] = DomainId;
            BitConverter.GetBytes(NmTimestamp).CopyTo(buffer, 6);
            // GetBytes(bool) yields one byte, which fits the single slot at offset 14.
            BitConverter.GetBytes(IsDomainApplicable).CopyTo(buffer, 14);
            BitConverter.GetBytes(MdesNmDbgMsgNum).CopyTo(buffer, 15);
            BitConverter.GetBytes(IsProperNmDebugFrame).CopyTo(buffer, 23);

            return buffer;
        }
    }
}
