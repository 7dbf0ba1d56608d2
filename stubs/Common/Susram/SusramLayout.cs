// Stands in for the SUSRAM definition reader of the maker's Common library: loads the SUSRAM XML definition (susram.xml) and reads/writes bytes by its Struct layouts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Common.Susram
{
    /// <summary>One file of a SUSRAM layout: name (relative to the directory), offset in the region, struct, descriptor.</summary>
    internal sealed class SusramFileDefinition
    {
        public string Name { get; internal set; }
        public string Path { get; internal set; }
        public int Offset { get; internal set; }
        public int Size { get; internal set; }
        public string Struct { get; internal set; }
        public string Descriptor { get; internal set; }
    }

    /// <summary>Decoded bytes of one Struct: field name → ulong, string, SusramNode or List&lt;SusramNode&gt;.</summary>
    internal sealed class SusramNode
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public ulong Number(string name) { object v; return Values.TryGetValue(name, out v) && v is ulong ? (ulong)v : 0; }
        public string Text(string name) { object v; return Values.TryGetValue(name, out v) ? v as string ?? "" : ""; }
        public SusramNode Node(string name) { object v; return Values.TryGetValue(name, out v) ? v as SusramNode ?? new SusramNode() : new SusramNode(); }

        public List<SusramNode> Nodes(string name)
        {
            object v;
            if (Values.TryGetValue(name, out v) && v is List<SusramNode>) return (List<SusramNode>)v;
            return new List<SusramNode>();
        }
    }

    /// <summary>The parsed definition file.</summary>
    internal sealed class SusramLayout
    {
        private readonly Dictionary<string, XElement> _structs;
        private readonly XElement _root;

        public SusramLayout(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new SusramParserException(string.Format("SUSRAM definition file not found: {0}", path));
            try
            {
                _root = XDocument.Load(path).Root;
            }
            catch (Exception ex)
            {
                throw new SusramParserException(string.Format("Cannot read SUSRAM definition file {0}: {1}", path, ex.Message));
            }
            _structs = _root.Elements("Struct").ToDictionary(s => (string)s.Attribute("name"));
        }

        /// <summary>The files of the layout listing the server segment (else of the Default layout).</summary>
        public List<SusramFileDefinition> Files(ServerSegment? segment)
        {
            var layouts = _root.Elements("Layout").ToList();
            var layout = layouts.FirstOrDefault(l => segment.HasValue && Platforms(l).Any(p => IsSegment(p, segment.Value)))
                         ?? layouts.FirstOrDefault(l => Platforms(l).Contains("Default", StringComparer.OrdinalIgnoreCase));
            if (layout == null)
                throw new SusramParserException("SUSRAM definition has no layout for " + segment);

            var directory = ((string)layout.Attribute("directory") ?? "/susram").TrimEnd('/');
            return layout.Elements("File").Select(f => new SusramFileDefinition
            {
                Name = (string)f.Attribute("name"),
                Path = directory + "/" + (string)f.Attribute("name"),
                Offset = (int)ParseNumber((string)f.Attribute("offset")),
                Struct = (string)f.Attribute("struct"),
                Size = SizeOf((string)f.Attribute("struct")),
                Descriptor = (string)f.Attribute("descriptor"),
            }).ToList();
        }

        private static bool IsSegment(string name, ServerSegment segment)
        {
            ServerSegment parsed;
            return Enum.TryParse(name, true, out parsed) && parsed == segment;
        }

        private static IEnumerable<string> Platforms(XElement layout)
        {
            return ((string)layout.Attribute("platforms") ?? "").Split(',').Select(p => p.Trim());
        }

        private XElement StructDef(string name)
        {
            XElement def;
            if (name == null || !_structs.TryGetValue(name, out def))
                throw new SusramParserException("SUSRAM definition has no struct " + name);
            return def;
        }

        public int SizeOf(string structName)
        {
            return StructDef(structName).Elements().Sum(m => MemberSize(m));
        }

        private int MemberSize(XElement member)
        {
            if (member.Name == "Union")
                return member.Elements().Select(f => FieldSize(f)).DefaultIfEmpty(0).Max();
            return FieldSize(member) * Count(member);
        }

        private int FieldSize(XElement field)
        {
            var type = (string)field.Attribute("type");
            if (type != null && type != "string")
                return SizeOf(type);
            return (int)ParseNumber((string)field.Attribute("size"));
        }

        private static int Count(XElement field)
        {
            var count = (string)field.Attribute("count");
            return count == null ? 1 : (int)ParseNumber(count);
        }

        /// <summary>Decodes one struct from data at offset.</summary>
        public SusramNode Read(string structName, byte[] data, int offset)
        {
            var node = new SusramNode();
            foreach (var member in StructDef(structName).Elements())
            {
                if (member.Name == "Union")
                {
                    foreach (var field in member.Elements())
                        node.Values[(string)field.Attribute("name")] = ReadField(field, data, offset);
                }
                else if (member.Attribute("count") != null)
                {
                    var list = new List<SusramNode>();
                    var size = FieldSize(member);
                    for (int i = 0; i < Count(member); i++)
                        list.Add(Read((string)member.Attribute("type"), data, offset + i * size));
                    node.Values[(string)member.Attribute("name")] = list;
                }
                else
                {
                    node.Values[(string)member.Attribute("name")] = ReadField(member, data, offset);
                }
                offset += MemberSize(member);
            }
            return node;
        }

        private object ReadField(XElement field, byte[] data, int offset)
        {
            var type = (string)field.Attribute("type");
            var size = FieldSize(field);
            if (type == "string")
                return Encoding.ASCII.GetString(data, offset, size).TrimEnd('\0');
            if (type != null)
                return Read(type, data, offset);
            ulong value = 0;
            for (int i = Math.Min(size, 8) - 1; i >= 0; i--)
                value = (value << 8) | data[offset + i];
            return value;
        }

        /// <summary>
        /// Encodes one struct from an element whose attributes hold the field values (numbers, names of
        /// SUSRAM_ERROR_TYPE values or text) and whose child elements, named after the fields, hold the
        /// nested structs (repeated for arrays). Missing values are zero.
        /// </summary>
        public byte[] Write(string structName, XElement values)
        {
            var data = new byte[SizeOf(structName)];
            Write(structName, values, data, 0);
            return data;
        }

        private void Write(string structName, XElement values, byte[] data, int offset)
        {
            foreach (var member in StructDef(structName).Elements())
            {
                if (member.Name == "Union")
                {
                    foreach (var field in member.Elements())
                        WriteField(field, values, 0, data, offset);
                }
                else
                {
                    var size = FieldSize(member);
                    for (int i = 0; i < Count(member); i++)
                        WriteField(member, values, i, data, offset + i * size);
                }
                offset += MemberSize(member);
            }
        }

        private void WriteField(XElement field, XElement values, int index, byte[] data, int offset)
        {
            if (values == null) return;
            var name = (string)field.Attribute("name");
            var type = (string)field.Attribute("type");
            if (type != null && type != "string")
            {
                var child = values.Elements(name).ElementAtOrDefault(index);
                if (child != null) Write(type, child, data, offset);
                return;
            }
            var text = (string)values.Attribute(name);
            if (text == null) return;
            var size = FieldSize(field);
            if (type == "string")
            {
                var bytes = Encoding.ASCII.GetBytes(text);
                Array.Copy(bytes, 0, data, offset, Math.Min(bytes.Length, size));
                return;
            }
            ulong value;
            SUSRAM_ERROR_TYPE errorType;
            if (!TryParseNumber(text, out value) && Enum.TryParse(text, out errorType))
                value = Convert.ToUInt64(errorType);
            for (int i = 0; i < size && i < 8; i++)
                data[offset + i] = (byte)(value >> (8 * i));
        }

        private static bool TryParseNumber(string text, out ulong value)
        {
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return ulong.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            return ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        private static ulong ParseNumber(string text)
        {
            ulong value;
            if (text == null || !TryParseNumber(text, out value))
                throw new SusramParserException("Invalid number in SUSRAM definition: " + text);
            return value;
        }
    }
}
