// Stands in for the MFS helpers of the maker's Common library: reads a whole MFS file (MFSGetFileContent in parts) and lists a directory (MFSGetFirst/MFSGetNext).
using System;
using System.Collections.Generic;
using Common.Communication.MFS;

namespace Common.Communication.Diagnostic
{
    public static class MfsOperations
    {
        /// <summary>Bytes asked for per MFSGetFileContent request (a diagnostic frame holds under 256).</summary>
        public const int PartSize = 128;

        /// <summary>
        /// Reads length bytes of the file from offset. status gets the firmware's answer: on anything
        /// but Success the bytes read before it are returned. Fewer bytes come back when the file ends.
        /// </summary>
        public static byte[] MfsGetFileContent(ICommChannel channel, string filePath, int offset, int length, ref DiagnosticResponseStatus status)
        {
            if (channel == null)
                throw new CommChannelException("Channel is closed.");
            var data = new List<byte>();
            do
            {
                var part = Math.Min(PartSize, length - data.Count);
                var request = new MFSGetFileContentRequest
                {
                    FileNameAscii = filePath,
                    Offset = (ushort)(offset + data.Count),
                    FileLength = (ushort)part
                };
                var response = channel.SendRequest(request) as MFSGetFileContentResponse;
                if (response == null)
                    throw new CommChannelException(string.Format("Cannot get response for {0} command", request.Name));
                status = response.Status;
                if (status != DiagnosticResponseStatus.Success)
                    break;
                var bytes = response.FilePartData ?? new byte[0];
                data.AddRange(bytes.Length > part ? new ArraySegment<byte>(bytes, 0, part) : (IEnumerable<byte>)bytes);
                if (bytes.Length < part || part == 0)
                    break;
            } while (data.Count < length);
            return data.ToArray();
        }

        /// <summary>The entries of one MFS directory (not recursive); empty when it cannot be listed.</summary>
        public static List<MfsDirRespCtx> MfsListDirectory(ICommChannel channel, string dirPath)
        {
            if (channel == null)
                throw new CommChannelException("Channel is closed.");
            var entries = new List<MfsDirRespCtx>();
            var first = channel.SendRequest(new MFSGetFirstRequest { DirPath = dirPath }) as MFSGetFirstResponse;
            if (first == null || first.Status != DiagnosticResponseStatus.Success)
                return entries;
            var entry = new MfsDirRespCtx
            {
                Attribs = first.Attributes, EnumCtx = first.EnumCtx, DirPath = dirPath,
                FileNameAscii = first.FileNameAscii, Length = first.FileLength
            };
            while (true)
            {
                entries.Add(entry);
                var next = channel.SendRequest(new MFSGetNextRequest { DirPath = dirPath, EnumCtx = entry.EnumCtx }) as MFSGetNextResponse;
                if (next == null || next.Status != DiagnosticResponseStatus.Success)
                    return entries;
                entry = new MfsDirRespCtx
                {
                    Attribs = next.Attributes, EnumCtx = next.EnumCtx, DirPath = dirPath,
                    FileNameAscii = next.FileNameAscii, Length = next.FileLength
                };
            }
        }
    }
}
