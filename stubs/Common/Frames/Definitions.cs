// Stand-in for Common's command definitions: loads <Commands> XML (diagcmds/ipmicmds/hecicmds) into definition objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Common.Communication
{
    /// <summary>Which wire format a command uses.</summary>
    public enum FrameProtocol { Diagnostic, Ipmi, Heci }

    public enum FieldKind { Value, Bytes, String }

    /// <summary>One &lt;Field&gt; of a Request or Response node.</summary>
    public sealed class FieldDefinition
    {
        public string Name { get; set; }
        /// <summary>Byte count; -1 for a variable-length field (size="*").</summary>
        public int Size { get; set; }
        public FieldKind Kind { get; set; }
        /// <summary>The const attribute, or null.</summary>
        public ulong? ConstValue { get; set; }

        public bool IsVariable { get { return Size < 0; } }

        internal static FieldDefinition Parse(XElement e)
        {
            var fd = new FieldDefinition();
            fd.Name = (string)e.Attribute("name") ?? string.Empty;
            string size = ((string)e.Attribute("size") ?? (string)e.Attribute("Size") ?? "1").Trim();
            fd.Size = size == "*" ? -1 : (int)CommandDefinition.ParseNumber(size);
            string type = ((string)e.Attribute("type") ?? string.Empty).Trim().ToLowerInvariant();
            if (type == "string") fd.Kind = FieldKind.String;
            else if (type == "bytes" || fd.Size < 0 || fd.Size > 8) fd.Kind = FieldKind.Bytes;
            else fd.Kind = FieldKind.Value;
            var c = (string)e.Attribute("const");
            if (c != null) fd.ConstValue = CommandDefinition.ParseNumber(c);
            return fd;
        }
    }

    /// <summary>A &lt;Group&gt; (diagnostic, IPMI) or &lt;Module&gt; (HECI) of commands.</summary>
    public class CommandGroup
    {
        public byte Group { get; set; }
        public byte Module { get { return Group; } }
        public string Name { get; set; }
        public override string ToString() { return Name; }
    }

    /// <summary>One &lt;Command&gt; of the command XML.</summary>
    public class CommandDefinition
    {
        public FrameProtocol Protocol { get; set; }
        /// <summary>Command name, e.g. "GetVersion" (Frame.Name).</summary>
        public string Name { get; set; }
        /// <summary>The name the command lists use to find a definition; same as Name.</summary>
        public string RequestName { get { return Name; } }
        /// <summary>C# class names of the typed request/response (may be empty).</summary>
        public string RequestClass { get; set; }
        public string ResponseClass { get; set; }
        /// <summary>Command code byte (diag command code, IPMI cmd, HECI command).</summary>
        public byte Command { get; set; }
        /// <summary>Group id (diag/IPMI) or module id (HECI).</summary>
        public byte Group { get; set; }
        public byte Module { get { return Group; } }
        /// <summary>IPMI network function (request side).</summary>
        public byte NetFn { get; set; }
        public FrameType FrameType { get; set; }
        public List<ServerSegment> PlatformMask { get; set; }
        public bool AllPlatforms { get; set; }
        public FWFeatures FeaturesRequired { get; set; }
        public bool Hidden { get; set; }
        public XElement Element { get; set; }
        public XElement RequestNode { get; set; }
        /// <summary>The Response node; each field element carries "name" and "Size".</summary>
        public XElement ResponseNode { get; set; }

        /// <summary>Makes this the definition of a frame typed in by hand: one variable-length
        /// RecordData field each way. Returns this definition.</summary>
        internal CommandDefinition WithRawRecordData()
        {
            AllPlatforms = true;
            RequestNode = new XElement("Request");
            ResponseNode = new XElement("Response", new XElement("Field", new XAttribute("name", "RecordData"), new XAttribute("size", "*"), new XAttribute("Size", "*")));
            RequestFields.Add(new FieldDefinition { Name = "RecordData", Size = -1, Kind = FieldKind.Bytes });
            ResponseFields.Add(new FieldDefinition { Name = "RecordData", Size = -1, Kind = FieldKind.Bytes });
            return this;
        }
        public List<FieldDefinition> RequestFields { get; set; }
        public List<FieldDefinition> ResponseFields { get; set; }

        public CommandDefinition()
        {
            PlatformMask = new List<ServerSegment>();
            RequestFields = new List<FieldDefinition>();
            ResponseFields = new List<FieldDefinition>();
            RequestClass = ResponseClass = string.Empty;
        }

        /// <summary>Channel kinds that carry this protocol.</summary>
        public ChannelType SupportedChannelTypes
        {
            get
            {
                switch (Protocol)
                {
                    case FrameProtocol.Diagnostic: return ChannelType.ME;
                    case FrameProtocol.Ipmi: return ChannelType.IPMI;
                    default: return ChannelType.HECI | ChannelType.AGENT;
                }
            }
        }

        /// <summary>True when the platform is in the mask (or the mask is All) and every required feature is present.</summary>
        public bool IsConfigurationConsistent(PlatformType platform, FWFeatures features)
        {
            if (!AllPlatforms)
            {
                if (platform == null || !PlatformMask.Contains(platform.ServerSegment)) return false;
            }
            ulong req = Convert.ToUInt64(FeaturesRequired);
            ulong have = Convert.ToUInt64(features);
            return (req & have) == req;
        }

        public override string ToString() { return Name; }

        internal static ulong ParseNumber(string s)
        {
            s = s.Trim();
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return ulong.Parse(s.Substring(2), NumberStyles.HexNumber);
            return ulong.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>Fills the common parts of a definition from a &lt;Command&gt; element.</summary>
        internal void Load(XElement e, FrameProtocol protocol)
        {
            Protocol = protocol;
            Element = e;
            Name = (string)e.Attribute("name") ?? string.Empty;
            RequestClass = (string)e.Attribute("request") ?? string.Empty;
            ResponseClass = (string)e.Attribute("response") ?? string.Empty;
            Command = (byte)ParseNumber((string)e.Attribute("code") ?? "0");
            var grp = (string)e.Attribute(protocol == FrameProtocol.Heci ? "module" : "group") ?? (string)e.Attribute("group") ?? "0";
            Group = (byte)ParseNumber(grp);
            NetFn = (byte)ParseNumber((string)e.Attribute("netfn") ?? "0");
            Hidden = string.Equals((string)e.Attribute("hidden"), "true", StringComparison.OrdinalIgnoreCase);

            string type = (string)e.Attribute("type");
            FrameType = string.IsNullOrEmpty(type) ? FrameType.DFX : (FrameType)Enum.Parse(typeof(FrameType), type.Trim(), true);

            string platforms = ((string)e.Attribute("platforms") ?? "All").Trim();
            PlatformMask = new List<ServerSegment>();
            if (platforms.Length == 0 || platforms.Equals("All", StringComparison.OrdinalIgnoreCase))
            {
                AllPlatforms = true;
                foreach (ServerSegment s in Enum.GetValues(typeof(ServerSegment)))
                    if (!PlatformMask.Contains(s)) PlatformMask.Add(s);
            }
            else
            {
                foreach (var p in platforms.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    PlatformMask.Add((ServerSegment)Enum.Parse(typeof(ServerSegment), p.Trim(), true));
            }

            ulong feats = 0;
            foreach (var f in ((string)e.Attribute("features") ?? string.Empty).Split(new[] { ',', ';', ' ', '|' }, StringSplitOptions.RemoveEmptyEntries))
                feats |= Convert.ToUInt64(Enum.Parse(typeof(FWFeatures), f.Trim(), true));
            FeaturesRequired = (FWFeatures)Enum.ToObject(typeof(FWFeatures), feats);

            RequestNode = e.Element("Request") ?? new XElement("Request");
            var resp = e.Element("Response") ?? new XElement("Response");
            RequestFields = RequestNode.Elements("Field").Select(FieldDefinition.Parse).ToList();
            ResponseFields = resp.Elements("Field").Select(FieldDefinition.Parse).ToList();

            // The chart set-up lists response fields by their "name" and "Size" attributes.
            ResponseNode = new XElement(resp);
            foreach (var f in ResponseNode.Elements("Field"))
                if (f.Attribute("Size") == null)
                    f.SetAttributeValue("Size", (string)f.Attribute("size") ?? "1");
        }

        /// <summary>Reads all &lt;Command&gt; elements and groups of one document.</summary>
        internal static List<T> LoadAll<T>(XDocument doc, FrameProtocol protocol, IDictionary<byte, CommandGroup> groups)
            where T : CommandDefinition, new()
        {
            var result = new List<T>();
            if (doc == null || doc.Root == null) return result;
            string groupElement = protocol == FrameProtocol.Heci ? "Module" : "Group";
            foreach (var g in doc.Root.Descendants(groupElement).Concat(protocol == FrameProtocol.Heci ? doc.Root.Descendants("Group") : Enumerable.Empty<XElement>()))
            {
                if (g.Attribute("id") == null) continue;
                var id = (byte)ParseNumber((string)g.Attribute("id"));
                groups[id] = new CommandGroup { Group = id, Name = (string)g.Attribute("name") ?? id.ToString() };
            }
            foreach (var c in doc.Root.Descendants("Command"))
            {
                var d = new T();
                d.Load(c, protocol);
                result.Add(d);
            }
            return result;
        }
    }
}
