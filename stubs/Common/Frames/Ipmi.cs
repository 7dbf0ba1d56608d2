// Stand-in for Common's IPMI frames: IpmiFrame (definitions), IpmiRequest/Response, RawIPMIFrameRequest.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Common.Communication.IPMI
{
    /// <summary>The IPMI command definitions (Common.Resources.ipmicmds.xml) and request objects.</summary>
    public static class IpmiFrame
    {
        /// <summary>One IPMI &lt;Command&gt; (netfn + code).</summary>
        public class IpmiXmlDefinition : CommandDefinition
        {
            /// <summary>Same list as IpmiFrame.AllIpmiRequests.</summary>
            public static List<IpmiRequest> AllIpmiRequests { get { return IpmiFrame.AllIpmiRequests; } }
        }

        internal static readonly CommandRegistry<IpmiXmlDefinition, IpmiRequest> Registry =
            new CommandRegistry<IpmiXmlDefinition, IpmiRequest>(FrameProtocol.Ipmi, "Common.Resources.ipmicmds.xml", d => new IpmiRequest(d));

        public static void Initialize(XDocument document, PlatformType platform, FWFeatures features)
        {
            Registry.Initialize(document, platform, features);
        }

        public static void InitializeAdditionalCommands(XDocument document)
        {
            Registry.InitializeAdditional(document);
        }

        public static void SelectCommandsDefinition(PlatformType platform, FWFeatures features)
        {
            Registry.EnsureLoaded();
            Registry.Select(platform, features);
        }

        public static List<IpmiRequest> AllIpmiRequests { get { Registry.EnsureLoaded(); return Registry.AllRequests; } }

        public static List<IpmiRequest> AdditionalIpmiRequests { get { Registry.EnsureLoaded(); return Registry.AdditionalRequests; } }

        public static Dictionary<byte, CommandGroup> Groups { get { Registry.EnsureLoaded(); return Registry.Groups; } }

        /// <summary>The definition lists: main, then additional.</summary>
        public static IEnumerable<List<IpmiXmlDefinition>> Definitions
        {
            get
            {
                Registry.EnsureLoaded();
                return new List<List<IpmiXmlDefinition>> { Registry.Main, Registry.Additional };
            }
        }

        /// <summary>Every definition, main then additional.</summary>
        public static IEnumerable<IpmiXmlDefinition> XmlDefinitions { get { return Registry.AllDefinitions; } }

        /// <summary>The definition of a request NetFn/command pair, or null; <paramref name="own"/> leaves out the user's additional definitions.</summary>
        public static IpmiXmlDefinition Find(byte netFn, byte command, bool own = false)
        {
            return (own ? Registry.OwnDefinitions : XmlDefinitions).LastOrDefault(d => d.NetFn == netFn && d.Command == command);
        }
    }

    /// <summary>An IPMI request: wire [netFn&lt;&lt;2 | lun, cmd] + fields.</summary>
    public class IpmiRequest : Frame, ICommand
    {
        public IpmiRequest(string name) { Attach(IpmiFrame.Registry.Resolve(name)); }

        public IpmiRequest(IpmiFrame.IpmiXmlDefinition definition) { Attach(definition); }

        public IpmiRequest(IpmiRequest other)
        {
            CopyFieldsFrom(other);
            Lun = other.Lun;
            NetFnLunOverride = other.NetFnLunOverride;
            CommandOverride = other.CommandOverride;
        }

        protected IpmiRequest() { }

        internal byte? NetFnLunOverride;
        internal byte? CommandOverride;

        public override bool IsResponse { get { return false; } }

        public IpmiFrame.IpmiXmlDefinition Definition { get { return CommandDefinition as IpmiFrame.IpmiXmlDefinition; } }

        public ChannelType SupportedChannelTypes { get { return CommandDefinition.SupportedChannelTypes; } }

        public byte Lun { get; set; }

        /// <summary>First wire byte.</summary>
        public byte NetFnLunByte { get { return NetFnLunOverride ?? (byte)((CommandDefinition.NetFn << 2) | (Lun & 3)); } }

        /// <summary>Second wire byte.</summary>
        public byte CommandByte { get { return CommandOverride ?? CommandDefinition.Command; } }
    }

    /// <summary>An IPMI response: wire [(netFn+1)&lt;&lt;2 | lun, cmd, completion code] + fields.</summary>
    public class IpmiResponse : Frame
    {
        public IpmiResponse() { }

        /// <summary>A response bound to the given definition.</summary>
        public IpmiResponse(CommandDefinition definition) { Attach(definition); }

        protected override CommandDefinition FindOwnDefinition()
        {
            var n = GetType().Name;
            if (GetType() == typeof(IpmiResponse)) return null;
            return IpmiFrame.XmlDefinitions.LastOrDefault(d => d.ResponseClass == n);
        }

        public override bool IsResponse { get { return true; } }

        public IpmiFrame.IpmiXmlDefinition Definition { get { return CommandDefinition as IpmiFrame.IpmiXmlDefinition; } }

        internal byte NetFnLunByte, CommandByte, CompletionByte;

        /// <summary>The completion code (3rd wire byte).</summary>
        public byte CompCode { get { return CompletionByte; } }

        public byte CompletionCode { get { return CompletionByte; } }

        public IPMIResponseStatus Status { get { return (IPMIResponseStatus)Enum.ToObject(typeof(IPMIResponseStatus), CompletionByte); } }

        public string ToString(bool fields)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("{0} response, completion code: {1:X2} ({2})", Name, CompletionByte, Status);
            if (RawFrame != null) sb.Append(": ").Append(Hex(RawFrame));
            if (fields) AppendFieldLines(sb);
            return sb.ToString();
        }
    }

    /// <summary>An IPMI frame typed in by hand.</summary>
    public class RawIPMIFrameRequest : IpmiRequest
    {
        public RawIPMIFrameRequest()
        {
            var d = new IpmiFrame.IpmiXmlDefinition
            {
                Protocol = FrameProtocol.Ipmi,
                Name = "RawIPMIFrame",
            };
            d.WithRawRecordData();
            Attach(d);
            NetFnLunOverride = 0;
            CommandOverride = 0;
        }

        public byte NetFnAndLUN { get { return NetFnLunOverride ?? 0; } set { NetFnLunOverride = value; } }

        public byte CommandCode { get { return CommandOverride ?? 0; } set { CommandOverride = value; } }

        public byte[] RecordData { get { return Get<byte[]>("RecordData"); } set { Set("RecordData", value); } }
    }
}
