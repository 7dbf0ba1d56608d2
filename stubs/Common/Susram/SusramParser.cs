// Stands in for the SUSRAM parser of the maker's Common library: reads the SUSRAM files over the channel (MFS) or from bytes and decodes them by the SUSRAM XML definition file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace Common.Susram
{
    public class SusramParserException : Exception
    {
        public SusramParserException(string message) : base(message) { }
    }

    /// <summary>Directory names that mark the SUSRAM files in a saved Susram Direct report.</summary>
    public static class SusramUtils
    {
        public const string SyserrorDir = "syserror";
        public const string RecdataDir = "recdata";
    }

    public interface ISusramParser
    {
        bool IsLoaded { get; }
        List<SusramFile> SusramFiles { get; }
        byte[] GetData();
    }

    /// <summary>One SUSRAM file: its bytes and read status, and the decoded descriptor or the reason it has none.</summary>
    public class SusramFile
    {
        public string Name { get; internal set; }
        public byte[] Data { get; internal set; }
        public DiagnosticResponseStatus LastStatus { get; internal set; }
        public object Descriptor { get; internal set; }
        public Exception Exception { get; internal set; }
    }

    public class SusramParser : ISusramParser
    {
        public const string SUSRAM_FILE_NAME = SusramUtils.SyserrorDir;
        public const string DefaultXmlFileName = "susram.xml";

        private static string _susramXmlPath;
        private readonly PlatformType _platformType;
        private readonly byte[] _data;
        private readonly List<SusramFile> _files = new List<SusramFile>();

        /// <summary>The SUSRAM XML definition; unset or empty means susram.xml beside the program.</summary>
        public static string SusramXmlPath
        {
            get { return string.IsNullOrEmpty(_susramXmlPath) ? DefaultXmlPath : _susramXmlPath; }
            set { _susramXmlPath = value; }
        }

        public static string DefaultXmlPath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(SusramParser).Assembly.Location), DefaultXmlFileName); }
        }

        /// <summary>SusramXmlPath, or the same file name in XmlContentParser.XmlRemoteDirectory when the path has no file.</summary>
        private static string DefinitionPath
        {
            get
            {
                var path = SusramXmlPath;
                return File.Exists(path) ? path : XmlContentParser.RemoteDefinition(Path.GetFileName(path)) ?? path;
            }
        }

        public SusramParser(PlatformType platformType, int size)
        {
            _platformType = platformType;
            _data = new byte[size];
        }

        public bool IsLoaded { get; private set; }
        public List<SusramFile> SusramFiles { get { return _files; } }
        public byte[] GetData() { return (byte[])_data.Clone(); }

        /// <summary>Reads every file of the layout from the firmware's SUSRAM directory into the region, then decodes them.</summary>
        public void GetSusram(ICommChannel channel)
        {
            var layout = new SusramLayout(DefinitionPath);
            _files.Clear();
            foreach (var def in layout.Files(Segment(_platformType)))
            {
                var file = new SusramFile { Name = def.Name };
                _files.Add(file);
                var status = default(DiagnosticResponseStatus);
                var bytes = MfsOperations.MfsGetFileContent(channel, def.Path, 0, def.Size, ref status);
                file.LastStatus = status;
                if (status != DiagnosticResponseStatus.Success)
                {
                    file.Exception = new SusramParserException(string.Format("Cannot read {0}, status: 0x{1:X2}", def.Path, (int)status));
                    continue;
                }
                IsLoaded = true;
                if (def.Offset + bytes.Length <= _data.Length)
                    Array.Copy(bytes, 0, _data, def.Offset, bytes.Length);
                Decode(layout, def, file, bytes);
            }
        }

        /// <summary>Decodes a SUSRAM region image (as GetData returns it).</summary>
        public void LoadSusram(byte[] susramData)
        {
            var layout = new SusramLayout(DefinitionPath);
            Array.Copy(susramData, _data, Math.Min(susramData.Length, _data.Length));
            _files.Clear();
            foreach (var def in layout.Files(Segment(_platformType)))
            {
                var file = new SusramFile { Name = def.Name, LastStatus = DiagnosticResponseStatus.Success };
                _files.Add(file);
                if (def.Offset + def.Size > susramData.Length)
                {
                    file.Exception = new SusramParserException(string.Format("{0} lies outside the {1} bytes of SUSRAM data", def.Name, susramData.Length));
                    continue;
                }
                var bytes = new byte[def.Size];
                Array.Copy(susramData, def.Offset, bytes, 0, def.Size);
                Decode(layout, def, file, bytes);
            }
            IsLoaded = true;
        }

        /// <summary>Decodes the bytes of the syserror file alone (as the Susram Direct report keeps them).</summary>
        public void LoadSyserror(byte[] syserrorData)
        {
            var layout = new SusramLayout(DefinitionPath);
            var def = layout.Files(Segment(_platformType)).FirstOrDefault(f => f.Name == SUSRAM_FILE_NAME);
            if (def == null)
                throw new SusramParserException("SUSRAM definition has no " + SUSRAM_FILE_NAME + " file");
            _files.Clear();
            var file = new SusramFile { Name = def.Name, LastStatus = DiagnosticResponseStatus.Success };
            _files.Add(file);
            Decode(layout, def, file, syserrorData);
            IsLoaded = true;
        }

        private static void Decode(SusramLayout layout, SusramFileDefinition def, SusramFile file, byte[] bytes)
        {
            file.Data = bytes;
            if (bytes.Length < def.Size)
            {
                file.Exception = new SusramParserException(string.Format("{0} has {1} bytes, its definition {2}", def.Name, bytes.Length, def.Size));
                return;
            }
            try
            {
                var node = layout.Read(def.Struct, bytes, 0);
                switch (def.Descriptor)
                {
                    case "SyserrorDescriptor": file.Descriptor = new SyserrorDescriptor(node); break;
                    case "SyserrorDescriptorSps50": file.Descriptor = new SyserrorDescriptorSps50(node); break;
                    case "CserstcntDescriptor": file.Descriptor = new CserstcntDescriptor(node); break;
                    case "CserstcntDescriptorSps50": file.Descriptor = new CserstcntDescriptorSps50(node); break;
                    case "ReccauseDescriptor": file.Descriptor = new ReccauseDescriptor(node); break;
                    case "FwnoncestDescriptor": file.Descriptor = new FwnoncestDescriptor(node); break;
                    case "EopDescriptor": file.Descriptor = new EopDescriptor(node); break;
                    default: file.Exception = new SusramParserException("Unknown SUSRAM descriptor " + def.Descriptor); break;
                }
            }
            catch (Exception ex)
            {
                file.Exception = ex;
            }
        }

        private static ServerSegment? Segment(PlatformType platformType)
        {
            return platformType == null ? (ServerSegment?)null : platformType.ServerSegment;
        }
    }
}
