using System.Collections.Generic;

namespace TLB
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Words 7 and 8 of a memory pool descriptor: the pool parameters, 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct MMPoolParams
    {
        public uint Param0;
        public uint Param1;

        public IEnumerable<string[]> Properties
        {
            get
            {
                yield return new string[] { "Param0", "0x" + Param0.ToString("X8"), "Pool parameter word 0" };
                yield return new string[] { "Param1", "0x" + Param1.ToString("X8"), "Pool parameter word 1" };
            }
        }
    }
}
