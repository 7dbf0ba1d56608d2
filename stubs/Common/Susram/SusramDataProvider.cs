// Stands in for the SUSRAM file reader of the maker's Common library: reads the raw files of the firmware's SUSRAM directory over MFS.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.MFS;

namespace Common.Susram
{
    public class SusramDataProvider
    {
        public const string SusramDirectory = "/susram";

        private readonly List<string> _fileNames;
        private readonly List<SusramFile> _files = new List<SusramFile>();

        /// <summary>fileNames: names relative to the SUSRAM directory; null reads every file the directory lists.</summary>
        public SusramDataProvider(List<string> fileNames)
        {
            _fileNames = fileNames;
        }

        /// <summary>The files read; Data holds each as a SUSRAM record (length, then bytes), null when unread or empty.</summary>
        public IEnumerable<SusramFile> SusramFiles { get { return _files; } }

        /// <summary>The file of that name, or a file without data when it was not read.</summary>
        public SusramFile GetFile(string name)
        {
            return _files.FirstOrDefault(f => f.Name == name) ?? new SusramFile { Name = name };
        }

        public void ReadSusram(ICommChannel channel)
        {
            _files.Clear();
            var listing = new Dictionary<string, int>();
            List(channel, "", listing);

            foreach (var name in _fileNames ?? listing.Keys.ToList())
            {
                int length;
                listing.TryGetValue(name, out length);
                var status = default(DiagnosticResponseStatus);
                var data = MfsOperations.MfsGetFileContent(channel, SusramDirectory + "/" + name, 0, length, ref status);
                _files.Add(new SusramFile
                {
                    Name = name,
                    LastStatus = status,
                    Data = status == DiagnosticResponseStatus.Success && data.Length > 0 ? Record(data) : null,
                });
            }
        }

        /// <summary>A file as a SUSRAM record: its length (4 bytes, little-endian), then its bytes.</summary>
        private static byte[] Record(byte[] data)
        {
            return BitConverter.GetBytes(data.Length).Concat(data).ToArray();
        }

        private static void List(ICommChannel channel, string relative, Dictionary<string, int> listing)
        {
            var path = relative.Length == 0 ? SusramDirectory : SusramDirectory + "/" + relative;
            foreach (var entry in MfsOperations.MfsListDirectory(channel, path))
            {
                var name = relative.Length == 0 ? entry.FileNameAscii : relative + "/" + entry.FileNameAscii;
                if (MfsDirStructure.IsDirectory(entry))
                    List(channel, name, listing);
                else
                    listing[name] = entry.Length;
            }
        }
    }
}
