using System.Collections.Generic;

namespace TLB
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Word 6 of a memory pool descriptor: the pool attribute bits. Bit 0 marks a locked pool.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct MMPoolAttributes
    {
        public uint Value;

        public bool Locked
        {
            get { return (this.Value & 0x1) != 0; }
        }

        public IEnumerable<string[]> Properties
        {
            get
            {
                yield return new string[] { "Value", "0x" + Value.ToString("X8"), "Pool attribute bits" };
                yield return new string[] { "Locked", Locked.ToString(), "Pool is locked (fixed 256 KB size)" };
            }
        }
    }
}
