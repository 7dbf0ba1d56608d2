// Stand-in for Common's diagnostic (DFX over SMBus) frames: DiagnosticCommand, DiagnosticRequest/Response, RawDiagnosticFrameRequest.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Common.Communication.Diagnostic
{
    /// <summary>The diagnostic command definitions (Common.Resources.diagcmds.xml) and request objects.</summary>
    public static class DiagnosticCommand
    {
        /// <summary>One diagnostic &lt;Command&gt;.</summary>
        public class DiagnosticXmlDefinition : CommandDefinition { }

        internal static readonly CommandRegistry<DiagnosticXmlDefinition, DiagnosticRequest> Registry =
            new CommandRegistry<DiagnosticXmlDefinition, DiagnosticRequest>(FrameProtocol.Diagnostic, "Common.Resources.diagcmds.xml", d => new DiagnosticRequest(d));

        private static readonly object _seqLock = new object();
        private static byte _nextSeq = 1;

        public static void Initialize(XDocument document, PlatformType platform, FWFeatures features)
        {
            Registry.Initialize(document, platform, features);
        }

        public static void InitializeAdditionalCommands(PlatformType platform, XDocument document)
        {
            Registry.InitializeAdditional(document);
        }

        public static void SelectCommandsDefinition(PlatformType platform, FWFeatures features)
        {
            Registry.EnsureLoaded();
            Registry.Select(platform, features);
        }

        public static List<DiagnosticRequest> AllDiagnosticRequests { get { Registry.EnsureLoaded(); return Registry.AllRequests; } }

        public static List<DiagnosticRequest> AdditionalDiagnosticRequests { get { Registry.EnsureLoaded(); return Registry.AdditionalRequests; } }

        /// <summary>Groups by id.</summary>
        public static Dictionary<byte, CommandGroup> Groups { get { Registry.EnsureLoaded(); return Registry.Groups; } }

        /// <summary>Every definition (main, then additional).</summary>
        public static IEnumerable<DiagnosticXmlDefinition> XmlDefinitions { get { return Registry.AllDefinitions; } }

        /// <summary>The sequence number the next request will carry.</summary>
        public static byte NextSequenceNumber { get { lock (_seqLock) return _nextSeq; } }

        /// <summary>Hands out the next sequence number.</summary>
        public static byte TakeSequenceNumber()
        {
            lock (_seqLock)
            {
                byte s = _nextSeq;
                _nextSeq = (byte)(_nextSeq == 0xFF ? 1 : _nextSeq + 1);
                return s;
            }
        }

        /// <summary>The definition of a wire frame type/command code pair, or null; <paramref name="own"/> leaves out the user's additional definitions (a device knows only its own).</summary>
        public static DiagnosticXmlDefinition Find(byte typeCode, byte command, bool own = false)
        {
            return (own ? Registry.OwnDefinitions : XmlDefinitions).LastOrDefault(d => FrameCodec.TypeCodeOf(d.FrameType) == typeCode && d.Command == command);
        }
    }

    /// <summary>A diagnostic request: wire [type, length, command, sequence] + fields.</summary>
    public class DiagnosticRequest : Frame, ICommand
    {
        private byte _seq;
        internal bool SequenceFixed;
        internal byte? TypeOverride;
        internal int? LengthOverride;
        internal byte? CommandOverride;

        /// <summary>Request of the definition named <paramref name="name"/> (typed command classes).</summary>
        public DiagnosticRequest(string name) { Attach(DiagnosticCommand.Registry.Resolve(name)); }

        public DiagnosticRequest(DiagnosticCommand.DiagnosticXmlDefinition definition) { Attach(definition); }

        /// <summary>Copy with the same definition, field values and header overrides.</summary>
        public DiagnosticRequest(DiagnosticRequest other)
        {
            CopyFieldsFrom(other);
            _seq = other._seq;
            SequenceFixed = other.SequenceFixed;
            TypeOverride = other.TypeOverride;
            LengthOverride = other.LengthOverride;
            CommandOverride = other.CommandOverride;
        }

        protected DiagnosticRequest() { }

        public override bool IsResponse { get { return false; } }

        public DiagnosticCommand.DiagnosticXmlDefinition Definition { get { return CommandDefinition as DiagnosticCommand.DiagnosticXmlDefinition; } }

        public ChannelType SupportedChannelTypes { get { return CommandDefinition.SupportedChannelTypes; } }

        public byte CommandCode { get { return CommandOverride ?? CommandDefinition.Command; } }

        public byte SequenceNumber
        {
            get { return _seq; }
            set { _seq = value; SequenceFixed = true; }
        }

        internal void AssignSequenceNumber(byte s) { _seq = s; }

        public FrameType Type { get { return CommandDefinition.FrameType; } }

        /// <summary>Wire type byte.</summary>
        public byte TypeByte { get { return TypeOverride ?? FrameCodec.TypeCodeOf(Type); } }

        /// <summary>[command code, sequence number] + fields; LoadData(data, 2) reads it back.</summary>
        public override byte[] Data
        {
            get
            {
                var l = new List<byte> { CommandCode, SequenceNumber };
                l.AddRange(PayloadBytes());
                return l.ToArray();
            }
        }
    }

    /// <summary>A diagnostic response: wire [type, length, command, sequence, status] + fields.</summary>
    public class DiagnosticResponse : Frame
    {
        /// <summary>Names for DiagnosticResponseStatus.Success used through the response class.</summary>
        public static class ResponseStatus { public const DiagnosticResponseStatus Success = DiagnosticResponseStatus.Success; }
        public static class StatusCode { public const DiagnosticResponseStatus Success = DiagnosticResponseStatus.Success; }

        public DiagnosticResponse() { }

        /// <summary>A response bound to the given definition.</summary>
        public DiagnosticResponse(CommandDefinition definition) { Attach(definition); }

        protected override CommandDefinition FindOwnDefinition()
        {
            var n = GetType().Name;
            if (GetType() == typeof(DiagnosticResponse)) return null;
            return DiagnosticCommand.XmlDefinitions.LastOrDefault(d => d.ResponseClass == n);
        }

        public override bool IsResponse { get { return true; } }

        public DiagnosticCommand.DiagnosticXmlDefinition Definition { get { return CommandDefinition as DiagnosticCommand.DiagnosticXmlDefinition; } }

        internal byte TypeByte, CommandByte, SequenceByte, StatusByte;

        public FrameType Type { get { return CommandDefinition != null ? CommandDefinition.FrameType : FrameType.DFX; } }

        public DiagnosticCode CommandCode { get { return (DiagnosticCode)Enum.ToObject(typeof(DiagnosticCode), CommandByte); } }

        public byte SequenceNumber { get { return SequenceByte; } }

        /// <summary>The status byte (5th wire byte).</summary>
        public DiagnosticResponseStatus Status { get { return (DiagnosticResponseStatus)Enum.ToObject(typeof(DiagnosticResponseStatus), StatusByte); } }

        /// <summary>The raw status byte.</summary>
        public byte CompCode { get { return StatusByte; } }

        /// <summary>The response fields' bytes.</summary>
        public byte[] ResponsePayload { get { return PayloadBytes(); } }

        /// <summary>Same as ResponsePayload.</summary>
        public byte[] ResponseData { get { return PayloadBytes(); } }

        /// <summary>[command code, sequence number, status] + fields.</summary>
        public override byte[] Data
        {
            get
            {
                var l = new List<byte> { CommandByte, SequenceByte, StatusByte };
                l.AddRange(PayloadBytes());
                return l.ToArray();
            }
        }

        /// <summary>One line with name, status and bytes; with <paramref name="fields"/> one more line per field.</summary>
        public string ToString(bool fields)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("{0} response (seq {1:X2}), status: {2}", Name, SequenceByte, Status);
            if (RawFrame != null) sb.Append(": ").Append(Hex(RawFrame));
            if (fields) AppendFieldLines(sb);
            return sb.ToString();
        }
    }

    /// <summary>A diagnostic frame typed in by hand: one data field, header bytes set directly.</summary>
    public partial class RawDiagnosticFrameRequest : DiagnosticRequest
    {
        private readonly bool _dfx;

        /// <param name="dfx">true: DFX frame type; false: agent frame type.</param>
        public RawDiagnosticFrameRequest(bool dfx)
        {
            _dfx = dfx;
            Attach(RawDefinition(dfx));
            TypeOverride = FrameCodec.TypeCodeOf(dfx ? FrameType.DFX : FrameType.Agent);
        }

        private static DiagnosticCommand.DiagnosticXmlDefinition RawDefinition(bool dfx)
        {
            var d = new DiagnosticCommand.DiagnosticXmlDefinition
            {
                Protocol = FrameProtocol.Diagnostic,
                Name = "RawDiagnosticFrame",
                FrameType = dfx ? FrameType.DFX : FrameType.Agent,
            };
            d.WithRawRecordData();
            return d;
        }

        /// <summary>Frame type byte as hex text (shown in the Type column).</summary>
        public string TypeCode { get { return TypeByte.ToString("X2"); } }

        public byte[] RecordData { get { return Get<byte[]>("RecordData"); } set { Set("RecordData", value); } }

        public void overrideFrameType(byte type) { TypeOverride = type; }

        public void overrideLength(int length) { LengthOverride = length; }

        public void SetCommandCode(byte code) { CommandOverride = code; }
    }
}
