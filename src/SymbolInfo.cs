/*
 * Holds one symbol table entry whose Address mirrors Value, sorts by descending Address and
 * displays as its Name when set.
 */
using System;

namespace BELBERIA
{
    public class SymbolInfo : IComparable<SymbolInfo>
    {
        public int Index { get; set; }
        public uint Value { get; set; }
        public uint Address { get { return Value; } }
        public uint Size { get; set; }
        public string Bind { get; set; }
        public string Type { get; set; }
        public string Section { get; set; }
        public string Name { get; set; }

        public int CompareTo(SymbolInfo other)
        {
            if (other == null)
                return 1;

            // Swapped operands give descending order; a null other sorts as smaller.
            return other.Address.CompareTo(Address);
        }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }
    }
}
