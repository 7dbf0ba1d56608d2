// Stand-in for Common's frame model (Common.Communication.Frame and its field classes), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Common.Communication
{
    /// <summary>
    /// Base of every request and response: an ordered list of fields built from a command definition
    /// (the request or the response side of it). Typed command classes read and write the fields by
    /// name through Get/Set.
    /// </summary>
    public abstract partial class Frame
    {
        private CommandDefinition _definition;
        private List<Field> _fields = new List<Field>();
        private bool _bindTried;

        /// <summary>Wire bytes of this frame as last sent or received (null before).</summary>
        public byte[] RawFrame { get; internal set; }

        protected Frame() { }

        /// <summary>True for the answer side (fields come from the definition's Response node).</summary>
        public abstract bool IsResponse { get; }

        /// <summary>The command definition this frame is built from.</summary>
        public CommandDefinition CommandDefinition { get { Bind(); return _definition; } }

        /// <summary>
        /// A typed class created with "new" (a response read from another frame's bytes) binds itself on first use to
        /// the definition naming its class.
        /// </summary>
        private void Bind()
        {
            if (_definition != null || _bindTried) return;
            _bindTried = true;
            var d = FindOwnDefinition();
            if (d != null) Attach(d);
        }

        /// <summary>The definition whose request/response attribute names this frame's class, or null.</summary>
        protected virtual CommandDefinition FindOwnDefinition() { return null; }

        /// <summary>Definition name, e.g. "GetVersion".</summary>
        public virtual string Name { get { return _definition != null ? _definition.Name : GetType().Name; } }

        /// <summary>Binds the frame to a definition and builds its fields (values cleared).</summary>
        protected internal void Attach(CommandDefinition definition)
        {
            _bindTried = true;
            _definition = definition;
            _fields = new List<Field>();
            if (definition == null) return;
            foreach (var fd in IsResponse ? definition.ResponseFields : definition.RequestFields)
                _fields.Add(Field.Create(fd));
        }

        /// <summary>Copies field values from another frame of the same definition.</summary>
        protected void CopyFieldsFrom(Frame other)
        {
            Attach(other.CommandDefinition);
            var src = other.FieldList;
            for (int i = 0; i < _fields.Count && i < src.Count; i++)
                _fields[i].SetData(src[i].Data);
        }

        public IEnumerable<Field> AllFields { get { return FieldList; } }

        public IEnumerable<SingleField> SingleFieldsRecursively { get { return FieldList.OfType<SingleField>(); } }

        public IEnumerable<ValueField> ValueFields { get { return FieldList.OfType<ValueField>(); } }

        internal List<Field> FieldList { get { Bind(); return _fields; } }

        /// <summary>Payload bytes: the fields concatenated in order.</summary>
        public virtual byte[] Data { get { return PayloadBytes(); } }

        /// <summary>The fields concatenated in order.</summary>
        protected internal byte[] PayloadBytes()
        {
            var list = new List<byte>();
            foreach (var f in FieldList) list.AddRange(f.Data);
            return list.ToArray();
        }

        /// <summary>
        /// Loads the fields in order from data starting at offset. The first <paramref name="skip"/>
        /// fields keep their values and take no bytes. Fields past the end of data are cleared.
        /// Returns true when every field got all its bytes and no byte was left over.
        /// </summary>
        public bool LoadData(byte[] data, int offset = 0, int skip = 0)
        {
            if (data == null) data = new byte[0];
            Bind();
            int pos = offset;
            bool complete = true;
            for (int i = 0; i < _fields.Count; i++)
            {
                if (i < skip) continue;
                var f = _fields[i];
                int available = Math.Max(0, data.Length - pos);
                if (f.IsVariable)
                {
                    f.LoadData(data, pos);
                    pos += available;
                    continue;
                }
                if (available < f.Length)
                {
                    complete = false;
                    var part = new byte[f.Length];
                    if (available > 0) Array.Copy(data, pos, part, 0, available);
                    f.SetData(part);
                    pos += available;
                }
                else
                {
                    f.LoadData(data, pos);
                    pos += f.Length;
                }
            }
            IsDataLoadedCorrect = complete && pos >= data.Length;
            return IsDataLoadedCorrect;
        }

        /// <summary>True when the last LoadData filled every field exactly.</summary>
        public bool IsDataLoadedCorrect { get; protected set; } = true;

        /// <summary>Resets every field to its default (constants keep their value, data fields empty or zero).</summary>
        public void Clear()
        {
            foreach (var f in FieldList) f.Reset();
        }

        /// <summary>The field with that name, or null.</summary>
        public Field GetField(string name)
        {
            foreach (var f in FieldList)
                if (f.Name == name) return f;
            return null;
        }

        private Field FieldOrThrow(string name)
        {
            var f = GetField(name);
            if (f == null)
                throw new KeyNotFoundException(string.Format("Command '{0}' has no {1} field '{2}'.", Name, IsResponse ? "response" : "request", name));
            return f;
        }

        /// <summary>True when the frame has a field of that name.</summary>
        public bool HasField(string name) { return GetField(name) != null; }

        // ------------------------------------------------------------------ typed access

        /// <summary>Reads a field as T (integers, bool, float, double, enums, byte[], string, List/IEnumerable of byte, arrays of integers).</summary>
        protected T Get<T>(string field)
        {
            return (T)FieldCodec.FromBytes(typeof(T), FieldOrThrow(field).Data);
        }

        /// <summary>Writes a field from a T value (same types as Get).</summary>
        protected void Set<T>(string field, T value)
        {
            var f = FieldOrThrow(field);
            f.SetData(FieldCodec.ToBytes(value, f.IsVariable ? -1 : f.Length));
        }

        /// <summary>Public read of a field value by name (for reports and the simulated device).</summary>
        public ulong GetValue(string field)
        {
            return FieldCodec.ToULong(FieldOrThrow(field).Data);
        }

        /// <summary>Public read of a field's bytes by name.</summary>
        public byte[] GetBytes(string field)
        {
            return (byte[])FieldOrThrow(field).Data.Clone();
        }

        // ------------------------------------------------------------------ text

        /// <summary>One line per field, "  Name = value", for the ToString(bool) of the responses.</summary>
        protected void AppendFieldLines(StringBuilder sb)
        {
            foreach (var f in SingleFieldsRecursively)
                sb.AppendLine().AppendFormat("  {0} = {1}", f.Name, f);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(Name);
            sb.Append(IsResponse ? " response: " : " request: ");
            sb.Append(Hex(RawFrame ?? Data));
            return sb.ToString();
        }

        /// <summary>Bytes as "01 02 0A".</summary>
        public static string Hex(IEnumerable<byte> data)
        {
            if (data == null) return string.Empty;
            return string.Join(" ", data.Select(b => b.ToString("X2")));
        }

        /// <summary>Parses hex text: "0A 0B", "0x0A,0x0B", "0A0B" all give 0A 0B.</summary>
        public static byte[] ParseHex(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return new byte[0];
            var parts = text.Split(new[] { ' ', ',', ';', '\t', '-' }, StringSplitOptions.RemoveEmptyEntries);
            var result = new List<byte>();
            foreach (var p in parts)
            {
                string s = p.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? p.Substring(2) : p;
                if (s.Length % 2 != 0) s = "0" + s;
                for (int i = 0; i < s.Length; i += 2)
                    result.Add(byte.Parse(s.Substring(i, 2), NumberStyles.HexNumber));
            }
            return result.ToArray();
        }

        // ------------------------------------------------------------------ FW status register

        /// <summary>FWSTS1 current state, bits 0-3.</summary>
        public static byte FWSTS1_CURSTATE(uint fwsts) { return (byte)(fwsts & 0xF); }

        /// <summary>FWSTS1 operational state, bits 6-8.</summary>
        public static byte FWSTS1_OPSTATE(uint fwsts) { return (byte)((fwsts >> 6) & 0x7); }

        /// <summary>FWSTS1 error code, bits 12-15.</summary>
        public static byte FWSTS1_ERRCODE(uint fwsts) { return (byte)((fwsts >> 12) & 0xF); }

        /// <summary>FWSTS1 operating mode, bits 16-19.</summary>
        public static byte FWSTS1_OPMODE(uint fwsts) { return (byte)((fwsts >> 16) & 0xF); }

        // ------------------------------------------------------------------ fields

        /// <summary>One field of a frame: a name and little-endian bytes.</summary>
        public abstract class Field
        {
            protected byte[] _data = new byte[0];

            protected Field(FieldDefinition definition)
            {
                Definition = definition;
                Reset();
            }

            public FieldDefinition Definition { get; private set; }

            public string Name { get { return Definition.Name; } }

            /// <summary>Byte count: the fixed size, or the current data length of a variable field.</summary>
            public virtual int Length { get { return IsVariable ? _data.Length : Definition.Size; } }

            /// <summary>True for a variable-length field (size "*").</summary>
            public bool IsVariable { get { return Definition.Size < 0; } }

            public byte[] Data { get { return _data; } }

            /// <summary>Hex characters a user may type into the value cell.</summary>
            public virtual int MaxInputLength { get { return IsVariable ? 3 * 255 : 2 * Length; } }

            /// <summary>Reads the field from d at offset: Length bytes, or all remaining bytes for a variable field.</summary>
            public virtual void LoadData(byte[] d, int offset)
            {
                if (d == null) d = new byte[0];
                int available = Math.Max(0, d.Length - offset);
                int n = IsVariable ? available : Definition.Size;
                var buf = new byte[n];
                Array.Copy(d, offset, buf, 0, Math.Min(n, available));
                SetData(buf);
            }

            /// <summary>Stores bytes (fixed fields are padded with zeros or cut to their size).</summary>
            public virtual void SetData(byte[] d)
            {
                if (d == null) d = new byte[0];
                if (IsVariable) { _data = (byte[])d.Clone(); return; }
                var buf = new byte[Definition.Size];
                Array.Copy(d, buf, Math.Min(d.Length, buf.Length));
                _data = buf;
            }

            /// <summary>Default contents: the constant, zeros, or empty for a variable field.</summary>
            public virtual void Reset()
            {
                if (IsVariable) _data = new byte[0];
                else _data = FieldCodec.ToBytes(Definition.ConstValue ?? 0UL, Definition.Size);
            }

            internal static Field Create(FieldDefinition fd)
            {
                if (fd.Kind == FieldKind.Value) return new ValueField(fd);
                return new DataField(fd);
            }
        }

        /// <summary>A field that is not made of other fields; can be set from text.</summary>
        public abstract class SingleField : Field
        {
            protected SingleField(FieldDefinition definition) : base(definition) { }

            /// <summary>Sets the field from the text shown in the grids (hex; strings as text).</summary>
            public abstract void SetField(string text);

            /// <summary>The field as shown in the grids.</summary>
            public abstract override string ToString();
        }

        /// <summary>An unsigned little-endian number of 1..8 bytes.</summary>
        public class ValueField : SingleField, IFormattable
        {
            public ValueField(FieldDefinition definition) : base(definition) { }

            /// <summary>True for a constant field (const attribute).</summary>
            public bool ConstField { get { return Definition.ConstValue.HasValue; } }

            public ulong Value
            {
                get { return FieldCodec.ToULong(_data); }
                set { _data = FieldCodec.ToBytes(value, Definition.Size); }
            }

            public override void SetField(string text)
            {
                if (ConstField) return;
                text = (text ?? string.Empty).Trim().Replace(" ", "");
                if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) text = text.Substring(2);
                Value = text.Length == 0 ? 0 : ulong.Parse(text, NumberStyles.HexNumber);
            }

            public override string ToString()
            {
                return Value.ToString("X" + (2 * Length));
            }

            public string ToString(string format, IFormatProvider formatProvider)
            {
                return Value.ToString(format, formatProvider);
            }
        }

        /// <summary>A byte array (fixed or variable length) or fixed-length ASCII text.</summary>
        public class DataField : SingleField
        {
            public DataField(FieldDefinition definition) : base(definition) { }

            public bool IsString { get { return Definition.Kind == FieldKind.String; } }

            public override void SetField(string text)
            {
                if (IsString) SetData(Encoding.ASCII.GetBytes(text ?? string.Empty));
                else SetData(ParseHex(text));
            }

            public override string ToString()
            {
                if (IsString) return Encoding.ASCII.GetString(_data).TrimEnd('\0');
                return Hex(_data);
            }
        }
    }
}
