// Stand-in for Common's HECI frames: HeciFrame (definitions), HeciRequest/Response, RawHECIFrameRequest.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Common.Communication.HECI
{
    /// <summary>The HECI command definitions (Common.Resources.hecicmds.xml) and request objects.</summary>
    public static class HeciFrame
    {
        /// <summary>One HECI &lt;Command&gt; (module + code).</summary>
        public class HeciXmlDefinition : CommandDefinition { }

        internal static readonly CommandRegistry<HeciXmlDefinition, HeciRequest> Registry =
            new CommandRegistry<HeciXmlDefinition, HeciRequest>(FrameProtocol.Heci, "Common.Resources.hecicmds.xml", d => new HeciRequest(d));

        public static void Initialize(XDocument document)
        {
            Registry.Initialize(document, null, default(FWFeatures));
        }

        public static void InitializeAdditionalCommands(XDocument document)
        {
            Registry.InitializeAdditional(document);
        }

        public static List<HeciRequest> AllHeciCommands { get { Registry.EnsureLoaded(); return Registry.AllRequests; } }

        public static List<HeciRequest> AdditionalHeciCommands { get { Registry.EnsureLoaded(); return Registry.AdditionalRequests; } }

        /// <summary>Modules by id.</summary>
        public static Dictionary<byte, CommandGroup> Modules { get { Registry.EnsureLoaded(); return Registry.Groups; } }

        /// <summary>Every definition keyed by its position (main, then additional).</summary>
        public static IEnumerable<KeyValuePair<int, HeciXmlDefinition>> Definitions
        {
            get { return Registry.AllDefinitions.Select((d, i) => new KeyValuePair<int, HeciXmlDefinition>(i, d)).ToList(); }
        }

        public static IEnumerable<HeciXmlDefinition> XmlDefinitions { get { return Registry.AllDefinitions; } }

        /// <summary>The definition of a module/command pair, or null; <paramref name="own"/> leaves out the user's additional definitions.</summary>
        public static HeciXmlDefinition Find(byte module, byte command, bool own = false)
        {
            return (own ? Registry.OwnDefinitions : XmlDefinitions).LastOrDefault(d => d.Module == module && d.Command == command);
        }
    }

    /// <summary>A HECI request: wire [meAddress, hostAddress, length, rsvd, code] + fields; the ME address is the module id unless overridden.</summary>
    public class HeciRequest : Frame, ICommand
    {
        public HeciRequest(string name) { Attach(HeciFrame.Registry.Resolve(name)); }

        public HeciRequest(HeciFrame.HeciXmlDefinition definition) { Attach(definition); }

        public HeciRequest(HeciRequest other)
        {
            CopyFieldsFrom(other);
            MeAddressOverride = other.MeAddressOverride;
            HostAddressOverride = other.HostAddressOverride;
            LengthOverride = other.LengthOverride;
            RsvdOverride = other.RsvdOverride;
            CommandOverride = other.CommandOverride;
        }

        protected HeciRequest() { }

        internal byte? MeAddressOverride, HostAddressOverride, LengthOverride, RsvdOverride, CommandOverride;

        public override bool IsResponse { get { return false; } }

        public HeciFrame.HeciXmlDefinition Definition { get { return CommandDefinition as HeciFrame.HeciXmlDefinition; } }

        public ChannelType SupportedChannelTypes { get { return CommandDefinition.SupportedChannelTypes; } }

        /// <summary>The request's fields, in order.</summary>
        public List<SingleField> Fields { get { return SingleFieldsRecursively.ToList(); } }

        public void OverrideMeAddress(byte address) { MeAddressOverride = address; }

        public void OverrideHostAddress(byte address) { HostAddressOverride = address; }

        public void overrideLen(byte length) { LengthOverride = length; }

        /// <summary>Wire header values.</summary>
        public byte MeAddress { get { return MeAddressOverride ?? CommandDefinition.Module; } }
        public byte HostAddress { get { return HostAddressOverride ?? 0; } }
        public byte Rsvd { get { return RsvdOverride ?? 0; } set { RsvdOverride = value; } }
        public byte CommandByte { get { return CommandOverride ?? CommandDefinition.Command; } }
    }

    /// <summary>A HECI response: the request's header then the response fields.</summary>
    public class HeciResponse : Frame
    {
        public HeciResponse() { }

        /// <summary>A response bound to the given definition.</summary>
        public HeciResponse(CommandDefinition definition) { Attach(definition); }

        protected override CommandDefinition FindOwnDefinition()
        {
            var n = GetType().Name;
            if (GetType() == typeof(HeciResponse)) return null;
            return HeciFrame.XmlDefinitions.LastOrDefault(d => d.ResponseClass == n);
        }

        public override bool IsResponse { get { return true; } }

        public HeciFrame.HeciXmlDefinition Definition { get { return CommandDefinition as HeciFrame.HeciXmlDefinition; } }

        internal byte MeAddressByte, HostAddressByte, LengthByte, RsvdByte, CommandByte;

        public string ToString(bool fields)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("{0} response", Name);
            if (RawFrame != null) sb.Append(": ").Append(Hex(RawFrame));
            if (fields) AppendFieldLines(sb);
            return sb.ToString();
        }
    }

    /// <summary>A HECI frame typed in by hand.</summary>
    public class RawHECIFrameRequest : HeciRequest
    {
        public RawHECIFrameRequest()
        {
            var d = new HeciFrame.HeciXmlDefinition
            {
                Protocol = FrameProtocol.Heci,
                Name = "RawHECIFrame",
            };
            d.WithRawRecordData();
            Attach(d);
            RsvdOverride = 0;
            CommandOverride = 0;
        }

        /// <summary>The command byte.</summary>
        public byte MC { get { return CommandOverride ?? 0; } set { CommandOverride = value; } }

        public byte[] RecordData { get { return Get<byte[]>("RecordData"); } set { Set("RecordData", value); } }
    }
}
