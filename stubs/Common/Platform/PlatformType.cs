// Stands in for the platform model of the maker's Common library: PlatformType, MeConfigType, FwBasicInfo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Communication;

namespace Common
{
    /// <summary>A platform, identified by its server segment.</summary>
    public class PlatformType
    {
        /// <summary>Name of every segment value: its first declared enum name.</summary>
        public static readonly Dictionary<ServerSegment, string> ServerSegmentToNameDic = BuildNames();

        /// <summary>Every known segment (one entry per value, "not known" excluded). Callers compare by reference to mean "no restriction".</summary>
        public static readonly List<ServerSegment> All = ServerSegmentToNameDic.Keys.Where(s => s != ServerSegment.None).ToList();

        /// <summary>No platform at all.</summary>
        public static readonly List<ServerSegment> None = new List<ServerSegment>();

        public PlatformType(ServerSegment serverSegment)
        {
            ServerSegment = serverSegment;
        }

        public ServerSegment ServerSegment { get; private set; }

        public string Name
        {
            get
            {
                string name;
                return ServerSegmentToNameDic.TryGetValue(ServerSegment, out name) ? name : ((int)ServerSegment).ToString();
            }
        }

        /// <summary>"All", "None" or the segment names separated by commas.</summary>
        public static string ServerSegmentsToString(IEnumerable<ServerSegment> segments)
        {
            if (segments == null)
                return "None";
            var list = segments.Distinct().ToList();
            if (list.Count == 0)
                return "None";
            if (All.All(list.Contains))
                return "All";
            return string.Join(", ", list.Select(s => new PlatformType(s).Name));
        }

        public override bool Equals(object obj)
        {
            var other = obj as PlatformType;
            return other != null && other.ServerSegment == ServerSegment;
        }

        public override int GetHashCode()
        {
            return ServerSegment.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        private static Dictionary<ServerSegment, string> BuildNames()
        {
            var names = new Dictionary<ServerSegment, string>();
            // Fields come in declaration order, so an alias never replaces the first spelling.
            foreach (var field in typeof(ServerSegment).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var value = (ServerSegment)field.GetValue(null);
                if (!names.ContainsKey(value))
                    names.Add(value, field.Name);
            }
            return names;
        }
    }

    /// <summary>The firmware configuration: platform, features and HW/SW configuration bits.</summary>
    public class MeConfigType
    {
        public MeConfigType()
        {
            PlatformType = new PlatformType(ServerSegment.None);
        }

        public PlatformType PlatformType { get; set; }
        public FWFeatures Features { get; set; }
        /// <summary>Bit 0 recovery jumper, bit 1 always-on.</summary>
        public byte HardwareConfig { get; set; }
        public ushort SoftwareConfig { get; set; }

        /// <summary>The always-on bit (bit 1) of HardwareConfig.</summary>
        public bool AlwaysOnEnable
        {
            get { return (HardwareConfig & 0x02) != 0; }
        }

        /// <summary>The single features a platform can have; none for an unknown segment.</summary>
        public static IEnumerable<FWFeatures> FeaturesSupportedAndExposed(ServerSegment serverSegment)
        {
            if (serverSegment == ServerSegment.None)
                return Enumerable.Empty<FWFeatures>();
            return Utils.AllFWFeaturesFlags;
        }
    }

    /// <summary>Basic firmware information decoded from the FW status and the running image.</summary>
    public class FwBasicInfo
    {
        public long currentState { get; set; }
        public long operationalState { get; set; }
        public long operationalMode { get; set; }
        public long errorCode { get; set; }
        public bool manufactureMode { get; set; }
        public bool FPTState { get; set; }
        public bool initState { get; set; }
        public bool bupLoadState { get; set; }
        public bool updateState { get; set; }
        public string versionFormatted { get; set; }
        public string statusStrHex { get; set; }
        public string statusExtStrHex { get; set; }
    }
}
