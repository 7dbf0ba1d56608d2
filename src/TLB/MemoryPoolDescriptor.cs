/*
 * Mirrors a 52-byte memory pool descriptor at fixed offsets, so the struct can be overlaid on raw
 * descriptor bytes. PoolSize substitutes a fixed size for locked pools. Properties flattens the
 * struct, including the nested attribute and parameter rows, into name, hex value and description
 * triples for display. CompareTo orders descriptors by pFirstPage, highest first.
 */
using System.Collections.Generic;

namespace TLB
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Size is 13 words (52 bytes), and each field's offset is its word index times 4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 13 * 4)]
    public struct MemoryPoolDescriptor : System.IComparable<MemoryPoolDescriptor>
    {
        #region private field offsets

        [FieldOffset(0 * 4)]
        private uint _poolSize;

        [FieldOffset(1 * 4)]
        public uint PageDirEntries;

        [FieldOffset(2 * 4)]
        public uint pPageDir;

        [FieldOffset(3 * 4)]
        public uint pFirstPage;

        [FieldOffset(4 * 4)]
        public uint pLastSegmentedPage;

        [FieldOffset(5 * 4)]
        public uint WaitEventMask;

        [FieldOffset(6 * 4)]
        public MMPoolAttributes Attributes;

        /// <summary>
        /// Params starts at word 7 and CurAlloc at word 9, which leaves Params two words (offsets
        /// 28 to 35).
        /// </summary>
        [FieldOffset(7 * 4)]
        public MMPoolParams Params;

        [FieldOffset(9 * 4)]
        public uint CurAlloc;

        [FieldOffset(10 * 4)]
        public uint MaxAlloc;

        [FieldOffset(11 * 4)]
        public uint WaitLog;

        [FieldOffset(12 * 4)]
        public uint FailLog;

        #endregion

        public uint PoolSize
        {
            get
            {
                // A locked pool reports 0x40000 whatever _poolSize holds, so _poolSize is read
                // only for unlocked pools.
                if (this.Attributes.Locked)
                {
                    return 0x4_0000; // 256KB
                }
                else
                {
                    return this._poolSize;
                }
            }
        }
        public IEnumerable<string[]> Properties
        {
            get
            {
                yield return new string[] { "PoolSize", "0x" + PoolSize.ToString("X8"), "Size of the pool in bytes" };
                yield return new string[] { "PageDirEntries", "0x" + PageDirEntries.ToString("X8"), "Number of entries in PageDir (pages in the pool)" };
                yield return new string[] { "pPageDir", "0x" + pPageDir.ToString("X8"), "Address of the pool PageDir" };
                yield return new string[] { "pFirstPage", "0x" + pFirstPage.ToString("X8"), "Address (lowest) where the first begins" };
                yield return new string[] { "pLastSegmentedPage", "0x" + pLastSegmentedPage.ToString("X8"), "Pointer to the page after the last segmented one" };
                yield return new string[] { "WaitEventMask", "0x" + WaitEventMask.ToString("X8"), "Event Flag bit used in allocations with WaitingOption" };
                // Each nested row's first element is rewritten in place with a prefix, so nested
                // names stay distinct from the top-level rows in one flat list.
                foreach (string[] item in Attributes.Properties)
                {
                    item[0] = "Attributes." + item[0];
                    yield return item;
                }
                foreach (string[] item in Params.Properties)
                {
                    item[0] = "Params." + item[0];
                    yield return item;
                }
                yield return new string[] { "CurAlloc", "0x" + CurAlloc.ToString("X8"), "Number of currently allocated bytes" };
                yield return new string[] { "MaxAlloc", "0x" + MaxAlloc.ToString("X8"), "Maximal number of allocated bytes" };
                yield return new string[] { "WaitLog", "0x" + WaitLog.ToString("X8"), "Count of successful alloc after wait" };
                yield return new string[] { "FailLog", "0x" + FailLog.ToString("X8"), "Count of unsuccessful alloc (after wait or without wait)" };
            }
        }

        public override string ToString() => $"MM_POOL_DESCR, pFirstPage: 0x{this.pFirstPage:X8}";

        public int CompareTo(MemoryPoolDescriptor other)
        {
            // Comparing other to this, rather than this to other, sorts in descending order. For
            // example, pFirstPage 0x2000 sorts before 0x1000.
            return other.pFirstPage.CompareTo(this.pFirstPage);
        }
    }
}
