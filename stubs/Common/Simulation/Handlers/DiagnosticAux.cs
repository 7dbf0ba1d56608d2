// Stands in for the AUX registers of the firmware's processor that AUXRead reads: the PRAM/PROM ranges, the TLB and the LRU list of its paging MMU, computed from a small memory map.
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // Memory map (physical addresses, below 2 MB): code PRAM (M), data PRAM (V), boot ROM; 4 KB pages.
        private const uint AuxPromBase = 0x001C_0000, AuxPromSize = 0x0002_0000;
        private const uint AuxMPramBase = 0x0010_0000, AuxMPramSize = 0x0004_0000;
        private const uint AuxVPramBase = 0x0014_0000, AuxVPramSize = 0x0004_0000;
        private const uint AuxPageSize = 0x1000;

        // AUX register addresses: range registers, TLB table, LRU list, LRU control and status.
        private const uint AuxPramMBase = 0x3020, AuxPramMLimit = 0x3021, AuxPramVBase = 0x3022, AuxPramVLimit = 0x3023;
        private const uint AuxPromBaseReg = 0x3024, AuxPromLimitReg = 0x3025;
        private const uint AuxTlbBase = 0x0005_8000, AuxTlbItems = 0x200;
        private const uint AuxLruBase = 0x0005_9000, AuxLruItems = 0x80;
        private const uint AuxLruControl = 0x0005_FE00, AuxLruStatus = 0x0005_FE01;

        // TLB entry bits: 0 accessed (data page), 1 ARC valid, 2 DMA valid, 3 modified, 4 CAM valid,
        // 5 page size (0 = 4 KB), 16:6 physical page (1 KB units), 31:17 linear page (1 KB units).
        // LRU entry bits: 0 accessed, 1 group valid, 5:4 group, 26:16 physical page (1 KB units).
        private const uint AuxPromPages = AuxPromSize / AuxPageSize;
        private const uint AuxMPages = AuxMPramSize / AuxPageSize;
        private const uint AuxVPages = AuxVPramSize / AuxPageSize;

        /// <summary>
        /// Physical address of the page mapped at TLB entry n: the ROM pages, then the code PRAM, then
        /// the data PRAM (linear page n maps to it); null past the mapped pages.
        /// </summary>
        private static uint? AuxPage(uint n)
        {
            if (n < AuxPromPages) return AuxPromBase + n * AuxPageSize;
            n -= AuxPromPages;
            if (n < AuxMPages) return AuxMPramBase + n * AuxPageSize;
            n -= AuxMPages;
            if (n < AuxVPages) return AuxVPramBase + n * AuxPageSize;
            return null;
        }

        private static bool AuxIsDataPage(uint page)
        {
            return page >= AuxVPramBase && page < AuxVPramBase + AuxVPramSize;
        }

        /// <summary>The value of one AUX register, or null for an address the processor does not have.</summary>
        private static uint? AuxRegister(uint address)
        {
            switch (address)
            {
                case AuxPramMBase: return AuxMPramBase;
                case AuxPramMLimit: return AuxMPramBase + AuxMPramSize - 1;
                case AuxPramVBase: return AuxVPramBase;
                case AuxPramVLimit: return AuxVPramBase + AuxVPramSize - 1;
                case AuxPromBaseReg: return AuxPromBase;
                case AuxPromLimitReg: return AuxPromBase + AuxPromSize - 1;
                // List A/B, 4 KB pages, updates on; the least recently used page heads the list.
                case AuxLruControl: return 0;
                case AuxLruStatus: return (AuxLruItems - 1) << 24;
            }
            if (address >= AuxTlbBase && address < AuxTlbBase + AuxTlbItems)
            {
                uint n = address - AuxTlbBase;
                uint? page = AuxPage(n);
                if (page == null) return 0;
                // Code pages (ROM, M PRAM) are fetched by the core; data pages (V PRAM) are accessed,
                // written and reachable by DMA.
                uint flags = AuxIsDataPage(page.Value) ? 0x1Du : 0x12u;
                return ((n * AuxPageSize >> 10) << 17) | ((page.Value >> 10) << 6) | flags;
            }
            if (address >= AuxLruBase && address < AuxLruBase + AuxLruItems)
            {
                // One entry per PRAM page, most recently used first: group 0 code, group 1 data.
                uint n = address - AuxLruBase;
                uint? page = AuxPage(AuxPromPages + n);
                if (page == null) return 0;
                uint data = AuxIsDataPage(page.Value) ? 1u : 0u;
                return ((page.Value >> 10) << 16) | (data << 4) | 0x2u | data;
            }
            return null;
        }

        [CommandHandler("AUXRead")]
        private void DiagAuxRead(SimCommand c)
        {
            uint? value = AuxRegister((uint)c.Req("RegisterAddress"));
            if (value == null)
                c.Status = (byte)DiagnosticResponseStatus.InvalidModuleSubModule;
            else
                c.Set("RegisterValue", value.Value);
            DgDone(c);
        }
    }
}
