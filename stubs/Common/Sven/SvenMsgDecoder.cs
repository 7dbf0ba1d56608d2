// Stands in for the SVEN message decoding of the maker's Common library: the catalogs (message id -> text) trace frames are decoded with, and the NM debug frame interface.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Common.Communication.SvenFrames
{
    /// <summary>One NM debug reading sent by the firmware's Node Manager while debug tracing is on.</summary>
    public interface INmDebug
    {
        byte ReadingType { get; }
        uint CurrentValue { get; }
        byte DomainId { get; }
        /// <summary>Node Manager time of the reading, in milliseconds.</summary>
        double NmTimestamp { get; }
        bool IsDomainApplicable { get; }
        ulong MdesNmDbgMsgNum { get; }
        bool IsProperNmDebugFrame { get; }
    }

    /// <summary>
    /// SVEN catalogs: XML files &lt;SvenCatalog&gt;&lt;Message id=".." text=".."/&gt;...&lt;/SvenCatalog&gt;, where text
    /// is a format string whose {0}, {1}... are the message's parameters. The catalogs found in
    /// SvenCatalogs beside the program, and any added with AddFile, are offered; one is loaded at a time.
    /// </summary>
    public static class SvenMsgDecoder
    {
        public const string CatalogDirectory = "SvenCatalogs";

        /// <summary>Thrown when a loaded catalog has no text for a message id.</summary>
        public class SvenMsgNotFoundException : Exception
        {
            public SvenMsgNotFoundException(uint id)
                : base(string.Format("SVEN message 0x{0:X8} is not in the loaded catalog.", id))
            {
                Id = id;
            }
            public uint Id { get; private set; }
        }

        /// <summary>The list entry that asks for a catalog file.</summary>
        public static readonly KeyValuePair<string, string> LoadFromFileComboBoxItem =
            new KeyValuePair<string, string>("Load from file...", string.Empty);

        private static readonly object Lock = new object();
        private static readonly List<string> AddedFiles = new List<string>();
        private static Dictionary<uint, string> _dictionary;

        public static event EventHandler CatalogsListChanged;

        /// <summary>Catalog name → path, then the "Load from file..." entry.</summary>
        public static List<KeyValuePair<string, string>> AvailableSvenCatalogs
        {
            get
            {
                var dir = Path.Combine(Path.GetDirectoryName(typeof(SvenMsgDecoder).Assembly.Location), CatalogDirectory);
                var files = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xml").OrderBy(f => f).ToList() : new List<string>();
                lock (Lock)
                    files.AddRange(AddedFiles.Where(f => !files.Contains(f)));
                var list = files.Select(f => new KeyValuePair<string, string>(Path.GetFileName(f), f)).ToList();
                list.Add(LoadFromFileComboBoxItem);
                return list;
            }
        }

        public static void AddFile(string path)
        {
            path = Path.GetFullPath(path);
            lock (Lock)
            {
                if (AddedFiles.Contains(path)) return;
                AddedFiles.Add(path);
            }
            var handler = CatalogsListChanged;
            if (handler != null) handler(null, EventArgs.Empty);
        }

        /// <summary>True while a catalog is loaded.</summary>
        public static bool IsDictionaryLoaded
        {
            get { lock (Lock) return _dictionary != null; }
        }

        public static void ResetDictionary()
        {
            lock (Lock) _dictionary = null;
        }

        /// <summary>
        /// Loads a catalog (an empty path unloads). Messages that cannot be read are collected and
        /// thrown together as an AggregateException after the others are loaded.
        /// </summary>
        public static void LoadDictionary(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                ResetDictionary();
                return;
            }
            var dictionary = new Dictionary<uint, string>();
            var errors = new List<Exception>();
            XElement root;
            try
            {
                root = XDocument.Load(path).Root;
            }
            catch (Exception ex)
            {
                ResetDictionary();
                throw new AggregateException(new InvalidDataException(string.Format("Cannot read SVEN catalog {0}: {1}", path, ex.Message)));
            }
            foreach (var message in root.Elements("Message"))
            {
                var idText = ((string)message.Attribute("id") ?? "").Trim();
                uint id;
                bool ok = idText.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                    ? uint.TryParse(idText.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id)
                    : uint.TryParse(idText, NumberStyles.Integer, CultureInfo.InvariantCulture, out id);
                if (!ok)
                    errors.Add(new InvalidDataException(string.Format("Invalid message id '{0}' in {1}", idText, path)));
                else
                    dictionary[id] = (string)message.Attribute("text") ?? string.Empty;
            }
            lock (Lock) _dictionary = dictionary;
            if (errors.Count > 0)
                throw new AggregateException(errors);
        }

        public static void HandleSvenParsingErrors(AggregateException ex)
        {
            var text = string.Join(Environment.NewLine, ex.Flatten().InnerExceptions.Select(e => e.Message));
            MessageBox.Show(text, "SVEN catalog", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The text of a message with its parameters, or null when no catalog is loaded. Throws
        /// SvenMsgNotFoundException when the loaded catalog lacks the id.
        /// </summary>
        public static string Decode(uint id, IList<uint> parameters)
        {
            string format;
            lock (Lock)
            {
                if (_dictionary == null) return null;
                if (!_dictionary.TryGetValue(id, out format))
                    throw new SvenMsgNotFoundException(id);
            }
            var args = parameters.Cast<object>().ToArray();
            try
            {
                return string.Format(CultureInfo.InvariantCulture, format, args);
            }
            catch (FormatException)
            {
                return format + " " + string.Join(" ", parameters.Select(p => "0x" + p.ToString("X8")));
            }
        }
    }
}
