// Stands in for the state of the real management firmware: identity from firmware.xml, values stored by set commands, readings derived from both.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Common.Communication;

namespace Common.Simulation
{
    public sealed class FirmwareState
    {
        public const string FileName = "firmware.xml";

        // FWSTS1 (host firmware status register 1) layout, public ME/SPS definition (Frame.FWSTS1_*):
        // bits 3:0 current state, 4 manufacturing mode, 5 FPT bad, 8:6 operation state,
        // 9 init complete, 10 BUP load fault, 11 update in progress, 15:12 error code, 19:16 operation mode.
        public const uint CurrentStateRecovery = 2;
        public const uint CurrentStateNormal = 5;
        public const uint OperationStateM0WithUma = 1;
        public const uint OperationStateM0WithoutUma = 5;
        public const int InitCompleteBit = 9;
        // Operation mode: SPS firmware from SPS 5.1 on reports 0, older SPS firmware 15.
        public const uint OperationModeSps40 = 15;

        /// <summary>
        /// What the device keeps across runs of the tool (a real device stays on when the tool exits):
        /// the code-coverage records, which one run clears and another reads. Kept in this file beside
        /// firmware.xml (the program's directory); deleting it clears them. The other settings live
        /// in the handlers' fields and start from their defaults in every run.
        /// </summary>
        public const string KeptStateFileName = "firmware-state.xml";

        private readonly Dictionary<string, Dictionary<string, byte[]>> _stored =
            new Dictionary<string, Dictionary<string, byte[]>>(StringComparer.OrdinalIgnoreCase);
        // Code coverage: (unit, statement, condition) executed since the last clear.
        private readonly SortedSet<Tuple<int, int, byte>> _coverage = new SortedSet<Tuple<int, int, byte>>();
        private readonly Dictionary<Tuple<byte, ushort>, uint> _iccAtBoot = new Dictionary<Tuple<byte, ushort>, uint>();
        private readonly string _keptStatePath;
        private bool _keptStateChanged;
        private readonly Dictionary<Tuple<int, int>, uint> _powerLimits = new Dictionary<Tuple<int, int>, uint>();
        private DateTime _meBootTime;

        public FirmwareState(string path)
        {
            var root = XDocument.Load(path).Root;
            var version = root.Element("Version");
            Major = Number(version, "Major");
            Minor = Number(version, "Minor");
            Hotfix = Number(version, "Hotfix");
            Build = Number(version, "Build");

            var platform = root.Element("Platform");
            ServerSegment = (ServerSegment)Enum.Parse(typeof(ServerSegment), (string)platform.Attribute("ServerSegment"), true);
            Recovery = string.Equals((string)platform.Attribute("CurrentState"), "Recovery", StringComparison.OrdinalIgnoreCase);
            SMBusAddress = (byte)Number(platform, "SMBusAddress");

            foreach (var name in ((string)root.Element("Features") ?? "").Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
                Features |= (FWFeatures)Enum.Parse(typeof(FWFeatures), name, true);

            NmEnabled = (bool)root.Element("NodeManager").Attribute("Enabled");
            CpuCount = Number(root.Element("Cpus"), "Count");
            DimmsPerCpu = Number(root.Element("Cpus"), "DimmsPerCpu");
            PsuCount = Number(root.Element("Psus"), "Count");
            var power = root.Element("Power");
            CpuWatts = Number(power, "CpuWatts");
            DimmWatts = Number(power, "DimmWatts");
            OtherWatts = Number(power, "OtherWatts");
            _meBootTime = DateTime.Now - TimeSpan.FromSeconds(Number(root.Element("Me"), "UptimeSeconds"));
            Uma = (bool?)root.Element("Me").Attribute("Uma");

            foreach (var block in root.Elements("Icc").Elements("Registers"))
                for (int offset = Number(block, "From"); offset <= Number(block, "To"); offset += 4)
                    _iccAtBoot[Tuple.Create((byte)Number(block, "Id"), (ushort)offset)] = (uint)Number(block, "Value");

            _keptStatePath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), KeptStateFileName);
            if (File.Exists(_keptStatePath))
                LoadKeptState(XDocument.Load(_keptStatePath).Root);
        }

        /// <summary>firmware.xml beside the Common assembly (the program's directory), else in its Simulation folder.</summary>
        public static string DefaultPath
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(FirmwareState).Assembly.Location);
                string beside = Path.Combine(dir, FileName);
                string inFolder = Path.Combine(Path.Combine(dir, "Simulation"), FileName);
                return File.Exists(beside) || !File.Exists(inFolder) ? beside : inFolder;
            }
        }

        // Identity
        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Hotfix { get; private set; }
        public int Build { get; private set; }
        public ServerSegment ServerSegment { get; private set; }
        public FWFeatures Features { get; private set; }
        public bool NmEnabled { get; private set; }
        public bool Recovery { get; private set; }
        public byte SMBusAddress { get; set; }
        public int CpuCount { get; private set; }
        public int DimmsPerCpu { get; private set; }
        public int PsuCount { get; private set; }
        public int CpuWatts { get; private set; }
        public int DimmWatts { get; private set; }
        public int OtherWatts { get; private set; }

        /// <summary>An ICC register (endpoint id, offset) as the firmware leaves it after boot (firmware.xml), 0 when not listed.</summary>
        public uint IccRegisterAtBoot(byte id, ushort offset)
        {
            uint value;
            return _iccAtBoot.TryGetValue(Tuple.Create(id, offset), out value) ? value : 0;
        }

        /// <summary>FWSTS1 of an operational (or, per firmware.xml, recovery) SPS firmware without errors.</summary>
        public uint FwStatus
        {
            get
            {
                uint status = Recovery ? CurrentStateRecovery : CurrentStateNormal;
                status |= OperationState << 6;
                status |= 1u << InitCompleteBit;
                uint mode = ServerSegment >= ServerSegment.SERVER_SPS_51 ? 0 : OperationModeSps40;
                status |= mode << 16;
                return status;
            }
        }

        /// <summary>
        /// Operation state of the running firmware: M0 with UMA when firmware.xml's Me/@Uma is
        /// true, M0 without UMA when it is false. Without the setting, the firmware of the
        /// SPS 5 / Eagle Stream era platforms runs with UMA and the others without (what the
        /// health check expects of each segment).
        /// </summary>
        public uint OperationState
        {
            get
            {
                if (Uma.HasValue)
                    return Uma.Value ? OperationStateM0WithUma : OperationStateM0WithoutUma;
                switch (ServerSegment)
                {
                    case ServerSegment.SPS_50:
                    case ServerSegment.AP:
                    case ServerSegment.C620_AP:
                    case ServerSegment.EGSSPS:
                    case ServerSegment.EGSSPS_32MB:
                    case ServerSegment.EGSSPS_128MB:
                    case ServerSegment.GNR_SPS:
                    case ServerSegment.SRF_SPS:
                        return OperationStateM0WithUma;
                    default:
                        return OperationStateM0WithoutUma;
                }
            }
        }

        /// <summary>firmware.xml's Me/@Uma: whether the firmware runs with host memory (UMA); null when not set.</summary>
        public bool? Uma { get; private set; }

        /// <summary>FWSTS2 (extended status): all clear, no pending event.</summary>
        public uint FwStatusExt { get { return 0; } }

        // ME uptime
        public DateTime MeBootTime { get { return _meBootTime; } }
        public TimeSpan MeUptime { get { return DateTime.Now - _meBootTime; } }
        public int ResetCount { get; private set; }

        /// <summary>An ME reset: uptime starts again from zero; stored (persistent) values stay.</summary>
        public void ResetMe()
        {
            _meBootTime = DateTime.Now;
            ResetCount++;
        }

        // Stored values: one key per command base name (e.g. "NodeManagerPolicy"), or base name plus
        // an index chosen by the handler (e.g. "NodeManagerPolicy/0/1"), each with named fields.
        public void Store(string key, string field, byte[] value)
        {
            Dictionary<string, byte[]> fields;
            if (!_stored.TryGetValue(key, out fields))
                _stored[key] = fields = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            fields[field] = (byte[])value.Clone();
        }

        public void Store(string key, string field, ulong value, int size)
        {
            Store(key, field, FieldCodec.ToBytes(value, size));
        }

        /// <summary>The stored bytes of key.field, or null when nothing was stored.</summary>
        public byte[] Stored(string key, string field)
        {
            Dictionary<string, byte[]> fields;
            byte[] value;
            if (_stored.TryGetValue(key, out fields) && fields.TryGetValue(field, out value))
                return (byte[])value.Clone();
            return null;
        }

        public ulong StoredValue(string key, string field, ulong fallback)
        {
            var bytes = Stored(key, field);
            return bytes == null ? fallback : FieldCodec.ToULong(bytes);
        }

        public bool HasStored(string key)
        {
            return _stored.ContainsKey(key);
        }

        public void ClearStored(string key)
        {
            _stored.Remove(key);
        }

        // Code coverage records
        public IEnumerable<Tuple<int, int, byte>> Coverage { get { return _coverage; } }

        public void AddCoverage(int unit, int statement, byte condition)
        {
            _keptStateChanged |= _coverage.Add(Tuple.Create(unit, statement, condition));
        }

        public void ClearCoverage()
        {
            _keptStateChanged |= _coverage.Count > 0;
            _coverage.Clear();
        }

        /// <summary>Writes the kept state to its file when it changed (after every answered command).</summary>
        public void SaveKeptState()
        {
            if (!_keptStateChanged)
                return;
            _keptStateChanged = false;
            var root = new XElement("FirmwareState");
            foreach (var r in _coverage)
                root.Add(new XElement("Coverage", new XAttribute("Unit", r.Item1), new XAttribute("Statement", r.Item2), new XAttribute("Condition", r.Item3)));
            try
            {
                new XDocument(root).Save(_keptStatePath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // A read-only program directory: the device keeps its state for this run only.
            }
        }

        private void LoadKeptState(XElement root)
        {
            foreach (var e in root.Elements("Coverage"))
                _coverage.Add(Tuple.Create((int)e.Attribute("Unit"), (int)e.Attribute("Statement"), (byte)(int)e.Attribute("Condition")));
        }

        // Power readings (watts). Domain 0 = platform, 1 = CPU subsystem, 2 = memory subsystem,
        // 4 = high power I/O (half of the rest of the platform). A limit set by an active policy
        // (or a power draw range) clamps the reading of its domain.
        public const int PlatformDomain = 0;
        public const int CpuDomain = 1;
        public const int MemoryDomain = 2;
        public const int HpioDomain = 4;

        /// <summary>Sets (watts) or removes (null) the limit of one policy of one domain.</summary>
        public void SetPowerLimit(int domain, int policyId, uint? watts)
        {
            var key = Tuple.Create(domain, policyId);
            if (watts.HasValue)
                _powerLimits[key] = watts.Value;
            else
                _powerLimits.Remove(key);
        }

        /// <summary>The lowest active limit of a domain, or null when none is active.</summary>
        public uint? PowerLimit(int domain)
        {
            var limits = _powerLimits.Where(l => l.Key.Item1 == domain).Select(l => l.Value).ToList();
            return limits.Count == 0 ? (uint?)null : limits.Min();
        }

        /// <summary>
        /// Where the host load applications (stubs/tools/LOAD.BAT) mark a running load: the file
        /// load-cpu, load-mem or load-hpio holds "PERCENT PID" while the load runs.
        /// </summary>
        public static string LoadDirectory { get { return Path.Combine(Path.GetTempPath(), "belberia-sim"); } }

        /// <summary>Percent (0-100, 100 = full load) by which a running host load of one kind (cpu, mem, hpio) raises its part's power; 0 when none runs.</summary>
        public static int LoadPercent(string kind)
        {
            string[] mark;
            try
            {
                mark = File.ReadAllText(Path.Combine(LoadDirectory, "load-" + kind)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return 0;
            }
            int percent, pid;
            if (mark.Length < 2 || !int.TryParse(mark[0], out percent) || !int.TryParse(mark[1], out pid))
                return 0;
            try
            {
                // A load killed before it could remove its mark no longer counts.
                System.Diagnostics.Process.GetProcessById(pid).Dispose();
            }
            catch (ArgumentException)
            {
                return 0;
            }
            return Math.Max(0, Math.Min(FullLoadPercent, percent));
        }

        public const int FullLoadPercent = 100;

        /// <summary>CPU, DIMM and other watts of firmware.xml, raised by the running loads or, for fullLoad, by a full load.</summary>
        private uint[] Parts(bool fullLoad)
        {
            Func<int, string, uint> loaded = (watts, kind) =>
                (uint)((long)watts * (100 + (fullLoad ? FullLoadPercent : LoadPercent(kind))) / 100);
            return new[] { loaded(CpuCount * CpuWatts, "cpu"), loaded(CpuCount * DimmsPerCpu * DimmWatts, "mem"), loaded(OtherWatts, "hpio") };
        }

        /// <summary>What a domain draws without any limit now, or (fullLoad) the most it draws: under a full load of every part.</summary>
        public uint UnlimitedDraw(int domain, bool fullLoad = false)
        {
            var p = Parts(fullLoad);
            switch (domain)
            {
                case CpuDomain: return p[0];
                case MemoryDomain: return p[1];
                case HpioDomain: return p[2] / 2;
                default: return p[0] + p[1] + p[2];
            }
        }

        /// <summary>What a domain draws now: the running loads raise it, the domain's limits clamp it (the platform's parts with their own limits).</summary>
        public uint DomainPower(int domain)
        {
            var p = Parts(false);
            uint cpu = Clamp(CpuDomain, p[0]), memory = Clamp(MemoryDomain, p[1]), hpio = Clamp(HpioDomain, p[2] / 2);
            switch (domain)
            {
                case CpuDomain: return cpu;
                case MemoryDomain: return memory;
                case HpioDomain: return hpio;
                default: return Clamp(PlatformDomain, cpu + memory + (p[2] - p[2] / 2) + hpio);
            }
        }

        public uint CpuPower { get { return DomainPower(CpuDomain); } }
        public uint MemoryPower { get { return DomainPower(MemoryDomain); } }
        public uint PlatformPower { get { return DomainPower(PlatformDomain); } }

        private uint Clamp(int domain, uint watts)
        {
            var limit = PowerLimit(domain);
            return limit.HasValue && limit.Value < watts ? limit.Value : watts;
        }

        // Helpers
        private static int Number(XElement element, string attribute)
        {
            var text = ((string)element.Attribute(attribute)).Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return int.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
