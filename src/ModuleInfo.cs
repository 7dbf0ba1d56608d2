/*
 * Builds a module record from a name plus its sections and symbols, keeping sorted copies of both,
 * taking its start from the first section with a nonzero address, and summing aligned section
 * sizes into the span the range properties report.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELBERIA
{
    public class ModuleInfo : IComparable<ModuleInfo>
    {
        private List<SectionInfo> _sections;
        private List<SymbolInfo> _symbols;

        public string Name { get; private set; }
        public uint Address { get; private set; }
        public uint Size { get; private set; }
        /// <summary>
        /// One past the inclusive end shown by RangeString; uint addition wraps on overflow in an
        /// unchecked context.
        /// </summary>
        public uint BoundaryAddress { get { return Address + Size + 1; } }

        public string RangeString
        {
            get
            {
                return string.Format("0x{0:X8} - 0x{1:X8}", Address, Address + Size);
            }
        }

        internal ModuleInfo(string name, IEnumerable<SectionInfo> allSections, IEnumerable<SymbolInfo> allSymbols)
        {
            Name = name;
            _sections = new List<SectionInfo>(allSections);
            _sections.Sort();
            _symbols = new List<SymbolInfo>(allSymbols);
            _symbols.Sort();

            // Filters the input as supplied, not the sorted copy, so Address comes from the first
            // nonzero section in caller order; Any, First and foreach each re-run this lazy query.
            var validSections = allSections.Where(sec => sec.Address != 0);

            if (validSections.Any())
            {
                // At least one section has a nonzero address here, so First() has an element.
                Address = validSections.First().Address;
                foreach (var sec in validSections)
                {
                    // Pads the running size up to the section's alignment before adding it, e.g.
                    // Size 0x13 with Align 4 gives r 3, then 0x14; an Align of zero throws
                    // DivideByZeroException.
                    var r = (Size % sec.Align);
                    if (r != 0)
                    {
                        Size += (sec.Align - r);
                    }
                    Size += sec.Size;
                }
            }
        }

        public IEnumerable<SymbolInfo> GetSymbols(uint addr, uint size)
        {
            // Exclusive end of the window, e.g. addr 0x100 and size 0x10 give 0x110.
            var lastAddr = addr + size;
            return _symbols.SkipWhile(s => s.Address < addr).TakeWhile(s => s.Address < lastAddr);
        }

        public IEnumerable<SectionInfo> Sections { get { return _sections; } }
        public List<SymbolInfo> Symbols { get { return _symbols; } }

        public int CompareTo(ModuleInfo other)
        {
            if (other == null)
                return 1;

            // Operands are swapped, so sorting orders modules by descending Address; a null other
            // counts as smaller.
            return other.Address.CompareTo(Address);
        }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }
    }
}
