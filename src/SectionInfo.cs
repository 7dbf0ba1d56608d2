using System;

namespace BELBERIA
{
    /// <summary>
    /// One section of a firmware module (readelf-like): its place, size and alignment. Sorted like
    /// modules and symbols, by descending address.
    /// </summary>
    public class SectionInfo : IComparable<SectionInfo>
    {
        public string Name { get; set; }
        public uint Address { get; set; }
        public uint Size { get; set; }
        public uint Align { get; set; }

        public int CompareTo(SectionInfo other)
        {
            if (other == null)
                return 1;

            return other.Address.CompareTo(Address);
        }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }
    }
}
