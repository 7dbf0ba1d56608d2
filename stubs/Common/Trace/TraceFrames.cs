// Stands in for the trace frames of the maker's Common library: decoding, display, XML form of the log/MDES/FW-status frames the firmware logger sends.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Common.Communication.SMBUS;
using Common.Communication.SvenFrames;

namespace Common.Communication.Trace
{
    /// <summary>
    /// A frame of the firmware logger. Wire form: [frame type][payload length][payload]. The window
    /// stamps LogStart, MEUptime and MELastReset when the frame arrives.
    /// </summary>
    public abstract class TraceFrame : SMBusFrame
    {
        protected TraceFrame(FrameType type, byte[] rawData) : base(type, rawData) { }

        public DateTime LogStart { get; set; }
        public TimeSpan MEUptime { get; set; }
        public DateTime MELastReset { get; set; }

        public virtual bool ShouldDisplayOnTraceConsole { get { return true; } }

        /// <summary>The firmware's own time stamp of the frame, when it carries one.</summary>
        public virtual TimeSpan? FrameTime { get { return null; } }

        /// <summary>Low 16 bits of FWSTS1 when the frame carries them.</summary>
        public virtual ushort? FWStatusLow { get { return null; } }

        /// <summary>The decoded content (may throw SvenMsgDecoder.SvenMsgNotFoundException).</summary>
        public abstract string Text { get; }

        protected virtual Color TextColor { get { return Color.Black; } }

        protected int PayloadLength { get { return Math.Max(0, RawData.Length - 2); } }

        protected byte U8(int offset) { return offset + 2 < RawData.Length ? RawData[offset + 2] : (byte)0; }
        protected ushort U16(int offset) { return (ushort)(U8(offset) | U8(offset + 1) << 8); }
        protected uint U32(int offset) { return (uint)(U16(offset) | U16(offset + 2) << 16); }

        /// <summary>The little-endian 32-bit words of the payload from offset on.</summary>
        protected List<uint> Words(int offset, int count)
        {
            var words = new List<uint>();
            for (int i = 0; i < count && offset + 4 * i + 4 <= PayloadLength; i++)
                words.Add(U32(offset + 4 * i));
            return words;
        }

        /// <summary>Appends "[time] Type: text" to the box, the text in the frame's colour.</summary>
        public void AppendToRichTextBox(RichTextBox box)
        {
            var text = Text;
            var time = FrameTime ?? MEUptime;
            box.SelectionStart = box.TextLength;
            box.SelectionColor = Color.Gray;
            box.AppendText(string.Format(CultureInfo.InvariantCulture, "[{0:d\\.hh\\:mm\\:ss\\.fff}] {1}: ", time, Type));
            box.SelectionStart = box.TextLength;
            box.SelectionColor = TextColor;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
        }

        /// <summary>The frame as a log file element (the same frame gives an equal element).</summary>
        public XElement ToXmlNode()
        {
            return new XElement("Frame",
                new XAttribute("type", Type.ToString()),
                new XAttribute("logStart", LogStart.ToString("o", CultureInfo.InvariantCulture)),
                new XAttribute("meUptime", MEUptime.ToString("c", CultureInfo.InvariantCulture)),
                new XAttribute("meLastReset", MELastReset.ToString("o", CultureInfo.InvariantCulture)),
                new XElement("Data", string.Join(" ", RawData.Select(b => b.ToString("X2")))));
        }

        /// <summary>Rebuilds a frame from its log file element; null when it is not a trace frame.</summary>
        public static TraceFrame FromXmlNode(XElement node)
        {
            var data = ((string)node.Element("Data") ?? "")
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(h => byte.Parse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
            var frame = Parse(data);
            if (frame == null) return null;
            frame.LogStart = DateTime.Parse((string)node.Attribute("logStart"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            frame.MEUptime = TimeSpan.Parse((string)node.Attribute("meUptime"), CultureInfo.InvariantCulture);
            frame.MELastReset = DateTime.Parse((string)node.Attribute("meLastReset"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return frame;
        }

        /// <summary>Decodes one received frame by its type byte; null for an unknown type or a short frame.</summary>
        public static TraceFrame Parse(byte[] raw)
        {
            if (raw == null || raw.Length < 2) return null;
            switch ((FrameType)raw[0])
            {
                case FrameType.MDES: return MDES.Create(raw);
                case FrameType.Log: return new Log(raw);
                case FrameType.LogParams: return new LogParams(raw);
                case FrameType.LogExtended: return new LogExtended(raw);
                case FrameType.FWStatusWithTimeStamp: return new FWStatus(raw);
                case FrameType.FWStatusExtended: return new FWStatusExtended(raw);
                case FrameType.FWStatusExtendedWithTimeStamp: return new FWStatusExtendedTimestamp(raw);
                default: return null;
            }
        }

        /// <summary>Wire form of a frame: type, payload length, payload.</summary>
        public static byte[] Build(FrameType type, IEnumerable<byte> payload)
        {
            var p = payload.ToArray();
            return new[] { (byte)type, (byte)p.Length }.Concat(p).ToArray();
        }

        /// <summary>Catalog text of a message, or its id and parameters when no catalog is loaded.</summary>
        protected static string Message(uint id, IList<uint> parameters)
        {
            return SvenMsgDecoder.Decode(id, parameters)
                   ?? string.Format("message 0x{0:X8}{1}", id, string.Concat(parameters.Select(p => " 0x" + p.ToString("X8"))));
        }

        /// <summary>Firmware time stamps count 10 µs units.</summary>
        protected static TimeSpan FromFwTime(uint stamp) { return TimeSpan.FromTicks(stamp * 100L); }
    }

    /// <summary>
    /// An MDES event. Payload: attributes (group, severity), time stamp (10 µs units of ME uptime),
    /// message id (file/line id), then the event's parameters as 32-bit words.
    /// </summary>
    public class MDES : TraceFrame
    {
        /// <summary>Message id of the Node Manager debug readings (MDESNmDebug).</summary>
        public const uint NmDebugMessageId = 0x4E4D0001;
        public const int HeaderLength = 10;

        private static readonly object Lock = new object();
        private static MDES _lastFrame;
        private readonly TimeSpan? _sincePrevious;

        protected MDES(byte[] rawData) : base(FrameType.MDES, rawData)
        {
            lock (Lock)
            {
                if (_lastFrame != null && FWTimeStamp >= _lastFrame.FWTimeStamp)
                    _sincePrevious = FromFwTime(FWTimeStamp - _lastFrame.FWTimeStamp);
                _lastFrame = this;
            }
        }

        internal static MDES Create(byte[] raw)
        {
            var group = (MDESEventGroup)(raw.Length > 2 ? raw[2] : 0);
            if (group == MDESEventGroup.ME_FW_STATUS_LOW_REGISTER) return new MDESFWStatus(raw);
            if (raw.Length >= 2 + HeaderLength && BitConverter.ToUInt32(raw, 8) == NmDebugMessageId) return new MDESNmDebug(raw);
            return new MDES(raw);
        }

        /// <summary>Wire form of an MDES event.</summary>
        public static byte[] Build(MDESEventGroup group, byte severity, uint timeStamp, uint messageId, IEnumerable<uint> parameters)
        {
            var payload = new List<byte> { (byte)group, severity };
            payload.AddRange(BitConverter.GetBytes(timeStamp));
            payload.AddRange(BitConverter.GetBytes(messageId));
            foreach (var p in parameters) payload.AddRange(BitConverter.GetBytes(p));
            return Build(FrameType.MDES, payload);
        }

        /// <summary>Forgets the previous frame (start of a capture).</summary>
        public static void InitializeMDES()
        {
            lock (Lock) _lastFrame = null;
        }

        /// <summary>Forgets the previous frame so the next is not timed against it (after an ME reset).</summary>
        public static void RemoveLastFrame()
        {
            lock (Lock) _lastFrame = null;
        }

        public MDESEventGroup EventGroup { get { return (MDESEventGroup)U8(0); } }
        public byte Severity { get { return U8(1); } }
        /// <summary>ME uptime of the event in 10 µs units.</summary>
        public uint FWTimeStamp { get { return U32(2); } }
        public uint MessageId { get { return U32(6); } }
        public List<uint> Parameters { get { return Words(HeaderLength, (PayloadLength - HeaderLength) / 4); } }

        /// <summary>Shown on the trace console (NM debug readings go to the NM debug view instead).</summary>
        public virtual bool ToDisplay { get { return true; } }

        public override TimeSpan? FrameTime { get { return FromFwTime(FWTimeStamp); } }

        public override string Text
        {
            get
            {
                var delta = _sincePrevious.HasValue ? string.Format(CultureInfo.InvariantCulture, " (+{0:0.000} ms)", _sincePrevious.Value.TotalMilliseconds) : "";
                return string.Format("{0} sev {1}{2}: {3}", EventGroup, Severity, delta, Message(MessageId, Parameters));
            }
        }

        protected override Color TextColor
        {
            get { return Severity >= 3 ? Color.Red : EventGroup == MDESEventGroup.CS_ERROR ? Color.OrangeRed : Color.Blue; }
        }
    }

    /// <summary>MDES event of the FW status group: parameters FWSTS1, FWSTS2.</summary>
    public class MDESFWStatus : MDES
    {
        internal MDESFWStatus(byte[] rawData) : base(rawData) { }
        public uint FwSts1 { get { return U32(HeaderLength); } }
        public uint FwSts2 { get { return U32(HeaderLength + 4); } }
        public override ushort? FWStatusLow { get { return (ushort)FwSts1; } }
        protected override Color TextColor { get { return Color.DarkGreen; } }
    }

    /// <summary>
    /// Node Manager debug reading: parameters message number, [reading type, domain, flags (bit 0:
    /// domain applicable), 0], current value, NM time stamp in milliseconds.
    /// </summary>
    public class MDESNmDebug : MDES, INmDebug
    {
        internal MDESNmDebug(byte[] rawData) : base(rawData) { }
        public ulong MdesNmDbgMsgNum { get { return U32(HeaderLength); } }
        public byte ReadingType { get { return U8(HeaderLength + 4); } }
        public byte DomainId { get { return U8(HeaderLength + 5); } }
        public bool IsDomainApplicable { get { return (U8(HeaderLength + 6) & 1) != 0; } }
        public uint CurrentValue { get { return U32(HeaderLength + 8); } }
        public double NmTimestamp { get { return U32(HeaderLength + 12); } }
        public bool IsProperNmDebugFrame { get { return PayloadLength >= HeaderLength + 16 && MessageId == NmDebugMessageId; } }
        public override bool ToDisplay { get { return false; } }
    }

    /// <summary>Short log frame: string id, FWSTS1 low word, two parameters.</summary>
    public class Log : TraceFrame
    {
        internal Log(byte[] rawData) : base(FrameType.Log, rawData) { }
        public byte StringId { get { return U8(0); } }
        public override ushort? FWStatusLow { get { return U16(1); } }
        public override string Text { get { return Message(StringId, Words(3, 2)); } }
    }

    /// <summary>Log frame with parameters: string id, count, time stamp, FWSTS1 low word, parameters.</summary>
    public class LogParams : TraceFrame
    {
        internal LogParams(byte[] rawData) : base(FrameType.LogParams, rawData) { }
        public byte StringId { get { return U8(0); } }
        public byte ParamsCount { get { return U8(1); } }
        public uint TimeStamp { get { return U32(2); } }
        public override ushort? FWStatusLow { get { return U16(6); } }
        public override TimeSpan? FrameTime { get { return FromFwTime(TimeStamp); } }
        public override string Text { get { return Message(StringId, Words(8, ParamsCount)); } }
    }

    /// <summary>Extended log frame: 16-bit string id, FWSTS1 low word, time stamp, parameters.</summary>
    public class LogExtended : TraceFrame
    {
        internal LogExtended(byte[] rawData) : base(FrameType.LogExtended, rawData) { }
        public ushort StringId { get { return U16(0); } }
        public override ushort? FWStatusLow { get { return U16(2); } }
        public uint TimeStamp { get { return U32(4); } }
        public override TimeSpan? FrameTime { get { return FromFwTime(TimeStamp); } }
        public override string Text { get { return Message(StringId, Words(8, (PayloadLength - 8) / 4)); } }
    }

    /// <summary>FW status with time stamp: FWSTS1 low word, time stamp.</summary>
    public class FWStatus : TraceFrame
    {
        internal FWStatus(byte[] rawData) : base(FrameType.FWStatusWithTimeStamp, rawData) { }
        public override ushort? FWStatusLow { get { return U16(0); } }
        public uint TimeStamp { get { return U32(2); } }
        public override TimeSpan? FrameTime { get { return FromFwTime(TimeStamp); } }
        public override string Text { get { return string.Format("FW status 0x{0:X4}", FWStatusLow); } }
        protected override Color TextColor { get { return Color.DarkGreen; } }
    }

    /// <summary>Extended FW status: FWSTS1, FWSTS2.</summary>
    public class FWStatusExtended : TraceFrame
    {
        internal FWStatusExtended(byte[] rawData) : base(FrameType.FWStatusExtended, rawData) { }
        protected FWStatusExtended(FrameType type, byte[] rawData) : base(type, rawData) { }
        public uint FwSts1 { get { return U32(0); } }
        public uint FwSts2 { get { return U32(4); } }
        public override ushort? FWStatusLow { get { return (ushort)FwSts1; } }
        public override string Text { get { return string.Format("FW status 0x{0:X8}, extended 0x{1:X8}", FwSts1, FwSts2); } }
        protected override Color TextColor { get { return Color.DarkGreen; } }
    }

    /// <summary>Extended FW status with time stamp: FWSTS1, FWSTS2, time stamp.</summary>
    public class FWStatusExtendedTimestamp : FWStatusExtended
    {
        internal FWStatusExtendedTimestamp(byte[] rawData) : base(FrameType.FWStatusExtendedWithTimeStamp, rawData) { }
        public uint TimeStamp { get { return U32(8); } }
        public override TimeSpan? FrameTime { get { return FromFwTime(TimeStamp); } }
    }
}
