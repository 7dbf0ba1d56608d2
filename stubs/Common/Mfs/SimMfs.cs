// Stands in for the real firmware's ME file system (MFS): the simulated firmware's directory tree and file contents, loaded from mfs.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Common.Simulation
{
    public sealed class SimMfs
    {
        public const string FileName = "mfs.xml";
        /// <summary>Attributes reported for entries (Unix modes: directory 040755, file 0100644).</summary>
        public const ushort DirectoryAttributes = 0x41ED;
        public const ushort FileAttributes = 0x81A4;

        /// <summary>One directory or file. A file's bytes come from Data, or from Content when the firmware computes them.</summary>
        public sealed class Entry
        {
            public string Name;
            public bool IsDirectory;
            public readonly List<Entry> Children = new List<Entry>();
            public byte[] Data = new byte[0];
            public Func<byte[]> Content;

            public byte[] Read() { return Content != null ? Content() : Data; }
            public ushort Attributes { get { return IsDirectory ? DirectoryAttributes : FileAttributes; } }
            /// <summary>Directories report their number of entries, files their size.</summary>
            public int Length { get { return IsDirectory ? Children.Count : Read().Length; } }
        }

        public SimMfs(string path)
        {
            Root = new Entry { Name = "", IsDirectory = true };
            var root = XDocument.Load(path).Root;
            Load(root, Root);
            SusramData = root.Element("Susram") ?? new XElement("Susram");
        }

        /// <summary>mfs.xml beside the Common assembly (the program's directory).</summary>
        public static string DefaultPath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(SimMfs).Assembly.Location), FileName); }
        }

        public Entry Root { get; private set; }

        /// <summary>The &lt;Susram&gt; element: values of the SUSRAM files.</summary>
        public XElement SusramData { get; private set; }

        private static void Load(XElement element, Entry dir)
        {
            foreach (var e in element.Elements())
            {
                if (e.Name == "Dir")
                {
                    var sub = new Entry { Name = (string)e.Attribute("name"), IsDirectory = true };
                    dir.Children.Add(sub);
                    Load(e, sub);
                }
                else if (e.Name == "File")
                {
                    dir.Children.Add(new Entry { Name = (string)e.Attribute("name"), Data = Hex((string)e.Attribute("data")) });
                }
            }
        }

        private static byte[] Hex(string text)
        {
            return (text ?? "").Split(new[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(h => byte.Parse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
        }

        private static string[] Parts(string path)
        {
            return (path ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The entry at an absolute path ("/" = root), or null.</summary>
        public Entry Find(string path)
        {
            var entry = Root;
            foreach (var part in Parts(path))
            {
                if (!entry.IsDirectory) return null;
                entry = entry.Children.FirstOrDefault(c => c.Name == part);
                if (entry == null) return null;
            }
            return entry;
        }

        /// <summary>Puts a file (creating its directories) whose bytes the firmware computes on every read.</summary>
        public void AddFile(string path, Func<byte[]> content)
        {
            var parts = Parts(path);
            var dir = Root;
            foreach (var part in parts.Take(parts.Length - 1))
            {
                var sub = dir.Children.FirstOrDefault(c => c.Name == part && c.IsDirectory);
                if (sub == null)
                    dir.Children.Add(sub = new Entry { Name = part, IsDirectory = true });
                dir = sub;
            }
            dir.Children.RemoveAll(c => c.Name == parts.Last());
            dir.Children.Add(new Entry { Name = parts.Last(), Content = content });
        }
    }
}
