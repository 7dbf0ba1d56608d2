namespace TLB
{
    using Common.Communication;
    using Common.Communication.Diagnostic;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents methods for extracting info from AUX registers
    /// with special focus on Translation Lookaside Buffer (TLB)
    /// </summary>
    internal class AUXManager
    {
        /// <summary>
        /// Register addresses that give information about configuration of PRAM memories
        /// MPram Data Base Address
        /// </summary>
        private const uint PRAM_M_BASE_ADDRESS = 0x00003020;

        /// <summary>
        /// MPram Data Limit Address
        /// </summary>
        private const uint PRAM_M_LIMIT_ADDRESS = 0x00003021;

        /// <summary>
        /// VPram Data Base Address
        /// </summary>
        private const uint PRAM_V_BASE_ADDRESS = 0x00003022;

        /// <summary>
        /// VPram Data Limit Address
        /// </summary>
        private const uint PRAM_V_LIMIT_ADDRESS = 0x00003023;

        /// <summary>
        /// Keeps bits 20:16 of a PRAM base or limit register, so ranges are resolved in 64 KB
        /// steps. For example, a register value of 0x0013_4567 gives 0x0013_0000.
        /// </summary>
        private const uint PRAM_ADDRESS_MASK = 0x001F_0000u;

        /// <summary>
        /// ORed into a masked limit so the range covers its whole last 64 KB block. For example, a
        /// limit of 0x0013_0000 becomes 0x0013_FFFF, and the limit check is inclusive.
        /// </summary>
        private const uint PRAM_ADDRESS_TO_END = 0x0000FFFF;

        /// <summary>
        /// The base address for AUX regs used in TLB memory
        /// </summary>
        private const uint TLB_TABLE_BASE_ADDRESS = 0x0005_8000;

        /// <summary>
        /// Total TLB addresses
        /// </summary>
        public const int TLB_TABLE_ITEMS_COUNT = 0x0200;

        /// <summary>
        /// The base address for AUX regs used in LRU memory
        /// </summary>
        private const uint LRU_LIST_BASE_ADDRESS = 0x0005_9000;

        /// <summary>
        /// Total LRU addresses
        /// </summary>
        public const int LRU_LIST_ITEMS_COUNT = 0x0080;

        /// <summary>
        /// ROM Start address
        /// </summary>
        private const uint PROM_BASE_ADDRESS = 0x00003024;

        /// <summary>
        /// ROM end address
        /// </summary>
        private const uint PROM_LIMIT_ADDRESS = 0x00003025;

        /// <summary>
        /// LRU List Control Reg
        /// </summary>
        private const uint LRU_LIST_CONTROL_ADDRESS = 0x0005_FE00;

        /// <summary>
        /// LRU List Status Reg
        /// </summary>
        private const uint LRU_LIST_STATUS_ADDRESS = 0x0005_FE01;

        /// <summary>
        /// Max retry count for sending ZalriTo aux register read request/response
        /// </summary>
        private const int MAX_RETRY = 3;

        /// <summary>
        /// A stored addr->val list
        /// </summary>
        private ConcurrentDictionary<uint, uint> _auxRegValues;

        /// <summary>
        /// Column showing whether a TLB item's page is on the LRU list
        /// </summary>
        public static readonly ColumnSelector<TLBItem> OnLRUListSelector = new ColumnSelector<TLBItem>("On LRU List", e => e.IsOnLRUList);

        /// <summary>
        /// LRU Page Address
        /// </summary>
        public static readonly ColumnSelector<LRUItem> PageAddressSelector = new ColumnSelector<LRUItem>("Page Address", e => e.PageAddress) { Format = "X8" };

        /// <summary>
        /// TLB addresses of which values that indicate IFetch
        /// </summary>
        private static readonly HashSet<uint> _tlbListConstants = new HashSet<uint>()
        {
            0x000581FD,
            0x000581FC,
            0x000581FB,
            0x000581FA,
            0x000581FE,
            0x000581FF,
        };

        /// <summary>
        /// Gets columns info and selectors for tlb models
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ColumnSelector<TLBItem>> TLBTableColumns
        {
            get
            {
                // A new list is built on each get, so callers may reorder or change it without
                // touching other users. The two static selectors are shared instances, so changing
                // their Format or CheckedByDefault affects every table.
                var colInfoList = new List<ColumnSelector<TLBItem>>()
                {
                    new ColumnSelector<TLBItem>("Idx", e => e.TableIndex),
                    new ColumnSelector<TLBItem>("Address", e => e.AUXAddress) { Format = "X8", CheckedByDefault = false },
                    new ColumnSelector<TLBItem>("Register", e => e.RegisterValue) { Format = "X8", CheckedByDefault = false },
                    new ColumnSelector<TLBItem>("Linear Address", e => e.LinearAddress) { Format = "X8" },
                    new ColumnSelector<TLBItem>("Accessed", e => e.Accessed) ,
                    new ColumnSelector<TLBItem>("ARC Valid", e => e.ARCValid) { CheckedByDefault = false },
                    new ColumnSelector<TLBItem>("DMA Valid", e => e.DMAValid),
                    new ColumnSelector<TLBItem>("Modified", e => e.Modified),
                    new ColumnSelector<TLBItem>("AUX CAM Valid", e => e.AUXCAMValid),
                    new ColumnSelector<TLBItem>("Page size", e => e.PageSizeString),
                    new ColumnSelector<TLBItem>("Page Address", e => e.PageAddress) { Format = "X8" },
                    new ColumnSelector<TLBItem>("PRAM", e => e.PRAM),
                    OnLRUListSelector,
                };
                return colInfoList;
            }
        }

        /// <summary>
        /// Gets columns info and selectors for LRU models
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ColumnSelector<LRUItem>> LRUListColumns
        {
            get
            {
                // Same rule as the TLB columns: a fresh list on each get, but PageAddressSelector
                // is one shared instance.
                var colInfoList = new List<ColumnSelector<LRUItem>>()
                {
                    new ColumnSelector<LRUItem>("Idx", e => e.ListIndex),
                    new ColumnSelector<LRUItem>("Address", e => e.AUXAddress) { Format = "X8", CheckedByDefault = false },
                    new ColumnSelector<LRUItem>("Register", e => e.RegisterValue) { Format = "X8", CheckedByDefault = false },
                    new ColumnSelector<LRUItem>("Accessed", e => e.Accessed),
                    new ColumnSelector<LRUItem>("Group Valid", e => e.GroupValid),
                    new ColumnSelector<LRUItem>("Group", e => e.Group),
                    PageAddressSelector,
                };
                return colInfoList;
            }
        }

        /// <summary>
        /// Gets TLBListConstants set
        /// </summary>
        public static HashSet<uint> TLBListConstants
        {
            get
            {
                // The live set is returned, not a copy, so a caller that adds or removes entries
                // changes IsValidIndex for the whole program.
                return _tlbListConstants;
            }
        }

        /// <summary>
        /// Check if address on tlb list is valid
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public static bool IsValidIndex(uint idx)
        {
            // The index is not range-checked, so any value beyond the table simply maps to an
            // address outside the excluded set and reports valid.
            var addr = TLB_TABLE_BASE_ADDRESS + idx;
            return !TLBListConstants.Contains(addr);
        }

        /// <summary>
        /// Gets if a address is one of the tlb list
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public static bool IsTLBAddress(uint addr)
        {
            // The upper bound is exclusive: with 0x200 items the last TLB address is 0x0005_81FF.
            return TLB_TABLE_BASE_ADDRESS <= addr && addr < TLB_TABLE_BASE_ADDRESS + TLB_TABLE_ITEMS_COUNT;
        }

        /// <summary>
        /// Gets if a address is one of the LRU tablle list
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public static bool IsLRUAddress(uint addr)
        {
            // The upper bound is exclusive: with 0x80 items the last LRU address is 0x0005_907F.
            return LRU_LIST_BASE_ADDRESS <= addr && addr < LRU_LIST_BASE_ADDRESS + LRU_LIST_ITEMS_COUNT;
        }

        public AUXManager()
        {
            this._auxRegValues = new ConcurrentDictionary<uint, uint>();
            // Null means the shared channel is used; see the Channel getter.
            this._channel = null;
        }

        /// <summary>
        /// CommChannel backing field
        /// </summary>
        private CommChannel _channel;

        /// <summary>
        /// Gets or sets the communication channel.
        /// </summary>
        /// <value>The channel.</value>
        public CommChannel Channel
        {
            get
            {
                // With no channel assigned, the getter always falls back to the shared channel, so
                // it returns null only if that one is also null.
                if (this._channel == null)
                {
                    return BELBERIA.MeDiag.Channel;
                }
                return this._channel;
            }
            set
            {
                this._channel = value;
            }
        }

        /// <summary>
        /// Tlb items count
        /// </summary>
        public int TLBItemsCount
        {
            get
            {
                return TLB_TABLE_ITEMS_COUNT;
            }
        }

        /// <summary>
        /// LRU items count
        /// </summary>
        public int LRUItemsCount
        {
            get
            {
                return LRU_LIST_ITEMS_COUNT;
            }
        }

        /// <summary>
        /// Action for TLB item state change
        /// </summary>
        public event Action<TLBItem> TLBItemStateChanged;

        /// <summary>
        /// Action for LRU item state change
        /// </summary>
        public event Action<LRUItem> LRUItemStateChanged;

        /// <summary>
        /// Gets all TLB addresses
        /// </summary>
        public IEnumerable<uint> TLBAddresses
        {
            get
            {
                // The addresses are produced lazily on each enumeration and nothing is read from
                // the device here.
                for (uint addr = TLB_TABLE_BASE_ADDRESS; addr < TLB_TABLE_BASE_ADDRESS + TLB_TABLE_ITEMS_COUNT; addr++)
                {
                    yield return addr;
                }
            }
        }

        /// <summary>
        /// Gets all LRU addresses
        /// </summary>
        public IEnumerable<uint> LRUAddresses
        {
            get
            {
                for (uint addr = LRU_LIST_BASE_ADDRESS; addr < LRU_LIST_BASE_ADDRESS + LRU_LIST_ITEMS_COUNT; addr++)
                {
                    yield return addr;
                }
            }
        }

        /// <summary>
        /// Updates the data base adresses for AUX register.
        /// Also raises events, if any.
        /// </summary>
        /// <param name="addr">The address.</param>
        /// <param name="val">The val.</param>
        private void Update(uint addr, uint val)
        {
            bool isChanged;
            uint oldVal = 0;
            // An address read for the first time counts as changed, so a subscriber hears about
            // every register on its first read, even when the value is 0.
            isChanged = !_auxRegValues.TryGetValue(addr, out oldVal) || (oldVal != val);
            // The value is stored before the events are raised, so handlers that build items from
            // the cache see the new value.
            _auxRegValues[addr] = val;

            // Only changed values raise events. A re-read that returns the same value stays
            // silent.
            if (isChanged)
            {
                if (TLBItemStateChanged != null)
                {
                    if (IsTLBAddress(addr))
                    {
                        // A new item is created per event, so its stored copy is the value just
                        // written, not a snapshot from earlier.
                        TLBItemStateChanged(new TLBItem(this, addr));
                    }
                }

                if (LRUItemStateChanged != null)
                {
                    if (IsLRUAddress(addr))
                    {
                        LRUItemStateChanged(new LRUItem(this, addr));
                    }
                }
            }
        }

        /// <summary>
        /// Reads auxiliary register and stores contents for later use
        /// </summary>
        /// <param name="addr">The address.</param>
        /// <returns></returns>
        /// <exception cref="CommChannelException"></exception>
        private uint ReadAuxRegister(uint addr)
        {
            // The Channel getter already falls back to the shared channel, so this branch runs
            // only when that fallback is null as well. In that case the setter stores null again.
            if (this.Channel == null)
            {
                this.Channel = BELBERIA.MeDiag.Channel;
            }

            AUXReadRequest req = new AUXReadRequest() { RegisterAddress = addr };
            AUXReadResponse resp = null;

            int retryCount = 0;
            // There is one initial attempt plus up to MAX_RETRY retries, so a register is
            // requested at most 4 times before the last exception is rethrown.
            while (true)
            {
                try
                {
                    resp = this.Channel.SendRequest(req) as AUXReadResponse;
                    // A nonzero status is turned into CommChannelException so it goes through the
                    // same retry path as a link failure. A response of another type becomes null
                    // here and fails with NullReferenceException, which is not retried.
                    if (resp.Status != 0x00)
                    {
                        throw new CommChannelException(string.Format("AUX Read Response status: {0} for address: 0x{1:X8}.", resp.Status, addr), this.Channel.Type);
                    }
                }
                catch (CommChannelException)
                {
                    retryCount++;
                    if (retryCount > MAX_RETRY)
                    {
                        throw;
                    }
                    continue;
                }
                break;
            }

            // The cache is updated only after a successful response, so a failed read leaves the
            // previous value and raises no event.
            Update(addr, resp.RegisterValue);
            return resp.RegisterValue;
        }

        /// <summary>
        /// Read initial info like pram address ranges in advance
        /// to evaluate them without reload.
        /// </summary>
        public void ReadInitialInfo()
        {
            // The PRAM and PROM range properties index the cache directly and throw
            // KeyNotFoundException until these six registers have been read. TLBItem.PRAM depends
            // on this.
            var addrs = new uint[] {
                PRAM_M_BASE_ADDRESS,
                PRAM_M_LIMIT_ADDRESS,
                PRAM_V_BASE_ADDRESS,
                PRAM_V_LIMIT_ADDRESS,
                PROM_BASE_ADDRESS,
                PROM_LIMIT_ADDRESS,
            };

            // Reads stop at the first register that exhausts its retries, so a failure can leave
            // only some of the ranges cached.
            foreach (var addr in addrs)
            {
                ReadAuxRegister(addr);
            }
        }

        /// <summary>
        /// Reads TLB AUX register at address contents corresponding to index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        /// <exception cref="CommChannelException"></exception>
        public TLBItem ReadTLBItemAt(uint index)
        {
            return ReadTLBItem(TLB_TABLE_BASE_ADDRESS + index);
        }

        /// <summary>
        /// Reads TLB AUX register contents
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public TLBItem ReadTLBItem(uint addr)
        {
            ReadAuxRegister(addr);
            // The item is built after the read, so its stored value is the register just fetched.
            var tlbItem = new TLBItem(this, addr);
            return tlbItem;
        }

        /// <summary>
        /// Reads LRU AUX register contents
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public LRUItem ReadLRUItem(uint addr)
        {
            ReadAuxRegister(addr);
            var lruItem = new LRUItem(this, addr);
            return lruItem;
        }

        /// <summary>
        /// Reads LRU List Control AUX reg contents
        /// </summary>
        /// <returns></returns>
        public LRUListControl ReadLRUListControl()
        {
            ReadAuxRegister(LRU_LIST_CONTROL_ADDRESS);
            return new LRUListControl(this);
        }

        /// <summary>
        /// Reads LRU List Status AUX reg contents
        /// </summary>
        /// <returns></returns>
        public LRUListStatus ReadLRUListStatus()
        {
            ReadAuxRegister(LRU_LIST_STATUS_ADDRESS);
            return new LRUListStatus(this);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // After Clear, the PRAM and PROM range properties throw until ReadInitialInfo runs
            // again, and new items see 0 for every register.
            this._auxRegValues.Clear();
        }

        /// <summary>
        /// Gets the start and the end address of MPram
        /// </summary>
        /// <value>MPram Start.</value>
        public uint MPramBaseAddress
        {
            // Throws KeyNotFoundException if ReadInitialInfo has not cached this register.
            get { return (_auxRegValues[PRAM_M_BASE_ADDRESS] & PRAM_ADDRESS_MASK); }
        }

        public uint MPramLimitAddress
        {
            // For example, a limit register of 0x0001_2345 gives 0x0001_FFFF.
            get { return ((_auxRegValues[PRAM_M_LIMIT_ADDRESS] & PRAM_ADDRESS_MASK) | PRAM_ADDRESS_TO_END); }
        }

        /// <summary>
        /// Gets the start and the end address of VPram
        /// </summary>
        /// <value>VPram Start.</value>
        public uint VPramBaseAddress
        {
            get { return (_auxRegValues[PRAM_V_BASE_ADDRESS] & PRAM_ADDRESS_MASK); }
        }

        public uint VPramLimitAddress
        {
            get { return ((_auxRegValues[PRAM_V_LIMIT_ADDRESS] & PRAM_ADDRESS_MASK) | PRAM_ADDRESS_TO_END); }
        }

        /// <summary>
        /// Gets the start and end address of the PROM space
        /// </summary>
        /// <value>PROM Start.</value>
        public uint PromBaseAddress
        {
            // The PROM base keeps bits 20:15, which gives 32 KB steps.
            get { return (_auxRegValues[PROM_BASE_ADDRESS] & 0x001F_8000u); }
        }

        public uint PromLimitAddress
        {
            // The PROM limit keeps bits 20:12 and fills the low 12 bits, which gives an inclusive
            // 4 KB-step end. For example, 0x0008_2ABC gives 0x0008_2FFF.
            get { return ((_auxRegValues[PROM_LIMIT_ADDRESS] & 0x001F_F000u) | 0xFFF); }
        }

        /// <summary>
        /// Represents methods for extracting info from AUX registers
        /// with special focus on Translation Lookaside Buffer (TLB)
        /// </summary>
        public abstract class AUXRegister : IEquatable<AUXRegister>
        {
            /// <summary>
            /// AUXManager manages the AUX addresses and values.
            /// It is responsible with sending requests, receiving responses
            /// and notifying state change of the addresses.
            /// </summary>
            protected AUXManager _auxManager;

            /// <summary>
            /// The auxiliary register address
            /// </summary>
            protected uint _auxAddress;

            /// <summary>
            /// The copy of the aux register
            /// </summary>
            protected uint _storedRegister;

            protected AUXRegister(AUXManager tlb, uint auxAddress)
            {
                _auxManager = tlb;
                _auxAddress = auxAddress;
                // The constructor snapshots the cached value at creation time. Later reads change
                // Value but not RegisterValue until Update is called.
                _storedRegister = Value;
            }

            /// <summary>
            /// Gets the aux address.
            /// </summary>
            /// <value>The index.</value>
            public uint AUXAddress
            {
                get { return _auxAddress; }
            }

            /// <summary>
            /// Gets the value of the aux register.
            /// </summary>
            /// <value>The value.</value>
            private uint Value
            {
                get
                {
                    // An address that was never read reads as 0, so an unread item cannot be told
                    // apart from a register holding 0.
                    return _auxManager._auxRegValues.ContainsKey(_auxAddress)
                        ? _auxManager._auxRegValues[_auxAddress]
                        : 0;
                }
            }

            /// <summary>
            /// Gets the value of the aux register first time it was read.
            /// </summary>
            /// <value>The stored value.</value>
            private uint StoredValue
            {
                get { return _storedRegister; }
            }

            /// <summary>
            /// Gets a value indicating whether this <see cref="TLBItem"/> has changed.
            /// </summary>
            /// <value><c>true</c> if changed; otherwise, <c>false</c>.</value>
            public bool HasChanged
            {
                get
                {
                    var change = false;
                    // True when the cache has moved on since the snapshot was taken or last
                    // refreshed by Update.
                    change = Value != StoredValue ? true : false;
                    return change;
                }
            }

            /// <summary>
            /// Updates the value of this instance.
            /// </summary>
            public void Update()
            {
                _storedRegister = Value;
            }

            /// <summary>
            /// Gets the register value.
            /// </summary>
            /// <value>The register.</value>
            public uint RegisterValue
            {
                // All decoded fields use the snapshot, so a displayed row stays consistent even
                // while the cache changes underneath it.
                get { return StoredValue; }
            }

            /// <summary>
            /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/>
            /// is suitable for use in hashing algorithms and data structures like a hash table.
            /// </summary>
            /// <returns>
            /// A hash code for the current <see cref="T:System.Object"/>.
            /// </returns>
            public override int GetHashCode()
            {
                // Equality and hashing use only the address, never the value, so items of the same
                // register at different values count as equal in sets and dictionaries.
                return (int)AUXAddress;
            }

            public bool Equals(AUXRegister other)
            {
                if (other == null)
                {
                    return false;
                }

                return this.AUXAddress == other.AUXAddress;
            }

            public override bool Equals(object obj)
            {
                // Reference equality is checked first. Otherwise any AUXRegister subtype with the
                // same address counts as equal.
                if (base.Equals(obj))
                {
                    return true;
                }

                return this.Equals(obj as AUXRegister);
            }
        }

        /// <summary>
        /// Represents methods for extracting info from
        /// Translation Lookaside Buffer (TLB) AUX register
        /// </summary>
        public class TLBItem : AUXRegister
        {
            internal TLBItem(AUXManager tlb, uint auxAddress)
                : base(tlb, auxAddress)
            {
            }

            /// <summary>
            /// Gets the index.
            /// </summary>
            /// <value>The index.</value>
            public uint TableIndex
            {
                get { return AUXAddress - TLB_TABLE_BASE_ADDRESS; }
            }

            /// <summary>
            /// Gets bit that shows if destination address of I instruction is in TLB
            /// </summary>
            public byte Accessed
            {
                // ~0u >> 31 is 1, so this extracts bit 0. The same mask is used for every
                // single-bit field below.
                get { return (byte)(RegisterValue & (~0u >> 31)); }
            }

            /// <summary>
            /// Returns true if TLB item is page with code, false otherwise
            /// </summary>
            /// <returns></returns>
            public bool IsPageWithCode
            {
                get { return Accessed == 0; }
            }

            /// <summary>
            /// Gets bit that shows if instruction fetch using uncached address is in TLB
            /// </summary>
            public byte ARCValid
            {
                get { return (byte)((RegisterValue >> 1) & (~0u >> 31)); }
            }

            /// <summary>
            /// Gets bit that shows
            /// an access to page corresponding to PHYSICAL address that was read from AUX Translation Buffer
            /// </summary>
            public byte DMAValid
            {
                get { return (byte)((RegisterValue >> 2) & (~0u >> 31)); }
            }

            /// <summary>
            /// Gets bit that shows if page has Modified state
            /// </summary>
            public byte Modified
            {
                get { return (byte)((RegisterValue >> 3) & (~0u >> 31)); }
            }

            /// <summary>
            /// Gets bit that shows if page is TLB AUX item
            /// </summary>
            public byte AUXCAMValid
            {
                get { return (byte)((RegisterValue >> 4) & (~0u >> 31)); }
            }

            /// <summary>
            /// Gets bit that shows page size
            /// </summary>
            public byte PageSize
            {
                get { return (byte)((RegisterValue >> 5) & (~0u >> 31)); }
            }

            /// <summary>
            /// Gets the size of the page in KBs.
            /// </summary>
            /// <value>Size of the page in KBs.</value>
            public uint PageSizeKB
            {
                get
                {
                    switch (this.PageSize)
                    {
                        case 0x00:
                            // Bit 5 clear means 4 KB and set means 1 KB. Since PageSize is one
                            // bit, the 0 result below is never reached.
                            return 4;

                        case 0x01:
                            return 1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Gets the size of the page in bytes.
            /// </summary>
            /// <value>Size of the page in bytes.</value>
            public uint SizeB
            {
                get { return PageSizeKB * 1024; }
            }

            /// <summary>
            /// Gets the page size string.
            /// </summary>
            /// <value>Size of the page string.</value>
            public string PageSizeString
            {
                get { return string.Format("{0} KB", PageSizeKB); }
            }

            /// <summary>
            /// Gets page start address
            /// </summary>
            public uint PageAddress
            {
                // Bits 16:6 (11 bits) are shifted up by 10, so addresses are in 1 KB units up to
                // 0x1F_FC00. For example, register 0x0000_0040 gives page 0x400.
                get { return ((RegisterValue >> 6 & (~0u >> 21)) << 10); }
            }

            /// <summary>
            /// Gets the page linear address
            /// Assumption 29:28 = 01 to designate a non-cached access.
            /// </summary>
            public uint LinearAddress
            {
                // Bits 31:17 (15 bits) are taken in 1 KB units and offset by 0x2000_0000. For
                // example, register 0x0002_0000 gives 0x2000_0400.
                get { return 0x2000_0000 + ((RegisterValue >> 17 & (~0u >> 17)) << 10); }
            }

            /// <summary>
            /// Gets the PRAM this TLBItem belongs to.
            /// </summary>
            public PRAMType PRAM
            {
                get
                {
                    // The ranges are checked in the order M, V, then PROM, so a page inside
                    // overlapping ranges reports the first match. Reading this property requires
                    // ReadInitialInfo to have run.
                    var pageAddress = PageAddress;
                    if (_auxManager.MPramBaseAddress <= pageAddress && pageAddress <= _auxManager.MPramLimitAddress)
                    {
                        return PRAMType.M;
                    }

                    if (_auxManager.VPramBaseAddress <= pageAddress && pageAddress <= _auxManager.VPramLimitAddress)
                    {
                        return PRAMType.V;
                    }

                    if (_auxManager.PromBaseAddress <= pageAddress && pageAddress <= _auxManager.PromLimitAddress)
                    {
                        return PRAMType.PROM;
                    }
                    return PRAMType.UNKNOWN;
                }
            }

            public bool IsOnLRUList
            {
                get
                {
                    // Only LRU registers already in the cache are compared, so this reports false
                    // until the LRU list has been read. The matching uses the current cache
                    // values, not the snapshots.
                    return _auxManager.LRUAddresses.Where(addr => _auxManager._auxRegValues.ContainsKey(addr))
                                                   .Select(addr => new LRUItem(_auxManager, addr))
                                                   .FirstOrDefault(e => e.PageAddress == this.PageAddress) != null;
                }
            }
        }

        /// <summary>
        /// Represents methods for extracting info from
        /// Least Recently Used (LRU) list AUX register
        /// </summary>
        public class LRUItem : AUXRegister
        {
            internal LRUItem(AUXManager tlb, uint auxAddress)
                : base(tlb, auxAddress)
            {
            }

            /// <summary>
            /// Gets the index.
            /// </summary>
            /// <value>The index.</value>
            public uint ListIndex
            {
                get { return AUXAddress - LRU_LIST_BASE_ADDRESS; }
            }

            /// <summary>
            /// Gets bit that shows if the page corresponding to Data or Instruction
            /// address that was read from AUX Translation Buffer
            /// </summary>
            public byte Accessed
            {
                get { return (byte)(RegisterValue & (~0u >> 31)); }
            }

            /// <summary>
            /// Gets the group valid.
            /// </summary>
            public byte GroupValid
            {
                get { return (byte)((RegisterValue >> 1) & (~0u >> 31)); }
            }

            /// <summary>
            /// Gets the group.
            /// </summary>
            public uint Group
            {
                // ~0u >> 30 is 3, so this takes two bits, 5:4, giving a group from 0 to 3.
                get { return ((RegisterValue >> 4) & (~0u >> 30)); }
            }

            /// <summary>
            /// Gets the page address.
            /// </summary>
            public uint PageAddress
            {
                // The same 11-bit, 1 KB-unit page encoding as TLBItem.PageAddress, but taken from
                // bits 26:16. This is why IsOnLRUList can compare the two directly.
                get { return ((RegisterValue >> 16 & (~0u >> 21)) << 10); }
            }
        }

        /// <summary>
        /// LRU List Control Reg
        /// </summary>
        public class LRUListControl : AUXRegister
        {
            internal LRUListControl(AUXManager manager)
                : base(manager, LRU_LIST_CONTROL_ADDRESS)
            {
            }

            /// <summary>
            /// MMU TLB List I Index bit
            /// 0b – Lists A/B
            /// 1b – Lists i+/i-
            /// </summary>
            public byte ListIndex
            {
                get { return (byte)((RegisterValue >> 31) & (~0u >> 31)); }
            }

            /// <summary>
            ///   MMU TLB List I Page size bit
            /// </summary>
            public byte ListPageSize
            {
                get { return (byte)((RegisterValue >> 2) & (~0u >> 31)); }
            }

            /// <summary>
            ///   MMU TLB I Fetch Requests update Disable bit
            /// </summary>
            public byte ListIFETCHUpdateDisable
            {
                get { return (byte)((RegisterValue >> 1) & (~0u >> 31)); }
            }

            /// <summary>
            ///   MMU TLB D LD/ST Requests update Disable bit
            /// </summary>
            public byte ListLD_STUpdateDisable
            {
                get { return (byte)((RegisterValue >> 0) & (~0u >> 31)); }
            }
        }

        /// <summary>
        /// LRU List Status Reg
        /// </summary>
        public class LRUListStatus : AUXRegister
        {
            internal LRUListStatus(AUXManager manager)
                : base(manager, LRU_LIST_STATUS_ADDRESS)
            {
            }

            /// <summary>
            /// Page number in the TLB List pointed by List I Index bit
            /// </summary>
            public byte HeadOfLRUList
            {
                // ~0u >> 25 is 0x7F, so this takes bits 30:24, giving values 0 to 127, which
                // matches LRU_LIST_ITEMS_COUNT.
                get { return (byte)((RegisterValue >> 24) & (~0u >> 25)); }
            }
        }
    }
}
