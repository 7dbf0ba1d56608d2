// Stands in for the maker's HECI "read ME file" command used to read FPF files over HECI.
using System.Collections.Generic;
using System.Linq;

namespace Common.Communication.HECI
{
    /// <summary>Request of the MeReadFile HECI command (definition "MeReadFile" in hecicmds.xml).</summary>
    public class MeReadFileRequest : HeciRequest
    {
        public MeReadFileRequest() : base("MeReadFile") { }

        /// <summary>A request for the file of an FPF setting: its path and its byte length.</summary>
        public MeReadFileRequest(FpfFile file) : this()
        {
            FileName = file.Path.Select(c => (byte)c).ToArray();
            Size = file.ByteLength;
        }

        public int Offset { get { return Get<int>("Offset"); } set { Set("Offset", value); } }
        public byte Size { get { return Get<byte>("Size"); } set { Set("Size", value); } }
        public byte[] FileName { get { return Get<byte[]>("FileName"); } set { Set("FileName", value); } }
    }

    /// <summary>Response of the MeReadFile HECI command.</summary>
    public class MeReadFileResponse : HeciResponse
    {
        public MeReadFileResponse() { }

        /// <summary>The reply's fields read from the payload bytes of a received reply.</summary>
        public MeReadFileResponse(CommandDefinition definition, IEnumerable<byte> data) : this()
        {
            LoadData(data.ToArray());
        }

        public byte Size { get { return Get<byte>("Size"); } }
        public byte[] FileData { get { return Get<byte[]>("FileData"); } }
    }
}
