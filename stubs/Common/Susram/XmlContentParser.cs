// Stands in for the SUSRAM parser's remote content settings of the maker's Common library: the directories where shared SUSRAM definitions and parser libraries are kept.
using System.IO;

namespace Common.Susram
{
    public static class XmlContentParser
    {
        /// <summary>Directory of shared SUSRAM definitions: SusramParser looks for susram.xml there when its own path has no file.</summary>
        public static string XmlRemoteDirectory { get; set; }

        /// <summary>Directory of parser libraries (kept as a setting; this stand-in decodes in process).</summary>
        public static string DllRemoteDirectory { get; set; }

        internal static string RemoteDefinition(string fileName)
        {
            if (string.IsNullOrEmpty(XmlRemoteDirectory)) return null;
            var path = Path.Combine(XmlRemoteDirectory, fileName);
            return File.Exists(path) ? path : null;
        }
    }
}
