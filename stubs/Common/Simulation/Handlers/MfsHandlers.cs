// Stands in for the real firmware's MFS commands: directory enumeration and file reads over diagnostic (MFSGetFirst/Next/FileContent) and HECI (MeReadFile).
using System;
using System.Linq;
using System.Text;
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        private SimMfs _mfs;

        /// <summary>The firmware's file system: mfs.xml plus the SUSRAM files.</summary>
        public SimMfs Mfs
        {
            get
            {
                if (_mfs == null)
                {
                    var mfs = new SimMfs(SimMfs.DefaultPath);
                    AddSusramFiles(mfs);
                    _mfs = mfs;
                }
                return _mfs;
            }
        }

        [CommandHandler("MFSGetFirst")]
        private void MfsGetFirst(SimCommand c)
        {
            MfsEnumerate(c, 0);
        }

        /// <summary>EnumCtx is the index of the next entry (GetFirst/GetNext answer index + 1).</summary>
        [CommandHandler("MFSGetNext")]
        private void MfsGetNext(SimCommand c)
        {
            MfsEnumerate(c, (int)c.Req("EnumCtx"));
        }

        private void MfsEnumerate(SimCommand c, int index)
        {
            var dir = Mfs.Find(MfsName(c.ReqBytes("DirPath")));
            if (dir == null || !dir.IsDirectory)
            {
                c.Status = (byte)DiagnosticResponseStatus.FileNotFound;
                return;
            }
            if (index >= dir.Children.Count)
            {
                c.Status = (byte)DiagnosticResponseStatus.NoDataAvailable;
                return;
            }
            var entry = dir.Children[index];
            c.Set("EnumCtx", (ulong)(index + 1));
            c.Set("Attributes", entry.Attributes);
            c.Set("FileLength", (ulong)entry.Length);
            c.Set("FileNameAscii", Encoding.ASCII.GetBytes(entry.Name));
        }

        /// <summary>FileLength bytes from Offset (fewer at the end of the file); an empty file answers NoDataAvailable.</summary>
        [CommandHandler("MFSGetFileContent")]
        private void MfsGetFileContent(SimCommand c)
        {
            var file = Mfs.Find(MfsName(c.ReqBytes("FileNameAscii")));
            if (file == null || file.IsDirectory)
            {
                c.Status = (byte)DiagnosticResponseStatus.FileNotFound;
                return;
            }
            var data = file.Read();
            if (data.Length == 0)
            {
                c.Status = (byte)DiagnosticResponseStatus.NoDataAvailable;
                return;
            }
            c.Set("FilePartData", data.Skip((int)c.Req("Offset")).Take((int)c.Req("FileLength")).ToArray());
        }

        /// <summary>
        /// Size = bytes read (at most the requested Size); FileData = those bytes of the file from
        /// Offset on. A missing file reads as Size 0.
        /// </summary>
        [CommandHandler("MeReadFile")]
        private void MeReadFile(SimCommand c)
        {
            var file = Mfs.Find(MfsName(c.ReqBytes("FileName")));
            if (file == null || file.IsDirectory)
                return;
            var read = file.Read().Skip((int)c.Req("Offset")).Take((int)c.Req("Size")).ToArray();
            c.Set("Size", (ulong)read.Length);
            c.Set("FileData", read);
        }

        private static string MfsName(byte[] ascii)
        {
            var end = Array.IndexOf(ascii, (byte)0);
            return Encoding.ASCII.GetString(ascii, 0, end < 0 ? ascii.Length : end);
        }
    }
}
