// Stands in for the maker's MFS file-system diagnostic commands (directory enumeration, file content).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the MFSGetFirst diagnostic command (definition "MFSGetFirst" in diagcmds.xml).</summary>
    public class MFSGetFirstRequest : DiagnosticRequest
    {
        public MFSGetFirstRequest() : base("MFSGetFirst") { }
        public string DirPath { get { return Get<string>("DirPath"); } set { Set("DirPath", value); } }
    }

    /// <summary>Response of the MFSGetFirst diagnostic command.</summary>
    public class MFSGetFirstResponse : DiagnosticResponse
    {
        public uint EnumCtx { get { return Get<uint>("EnumCtx"); } }
        public ushort Attributes { get { return Get<ushort>("Attributes"); } }
        public ushort FileLength { get { return Get<ushort>("FileLength"); } }
        public string FileNameAscii { get { return Get<string>("FileNameAscii"); } }
    }

    /// <summary>Request of the MFSGetNext diagnostic command (definition "MFSGetNext" in diagcmds.xml).</summary>
    public class MFSGetNextRequest : DiagnosticRequest
    {
        public MFSGetNextRequest() : base("MFSGetNext") { }
        public uint EnumCtx { get { return Get<uint>("EnumCtx"); } set { Set("EnumCtx", value); } }
        public string DirPath { get { return Get<string>("DirPath"); } set { Set("DirPath", value); } }
    }

    /// <summary>Response of the MFSGetNext diagnostic command.</summary>
    public class MFSGetNextResponse : DiagnosticResponse
    {
        public uint EnumCtx { get { return Get<uint>("EnumCtx"); } }
        public ushort Attributes { get { return Get<ushort>("Attributes"); } }
        public ushort FileLength { get { return Get<ushort>("FileLength"); } }
        public string FileNameAscii { get { return Get<string>("FileNameAscii"); } }
    }

    /// <summary>Request of the MFSGetFileContent diagnostic command (definition "MFSGetFileContent" in diagcmds.xml).</summary>
    public class MFSGetFileContentRequest : DiagnosticRequest
    {
        public MFSGetFileContentRequest() : base("MFSGetFileContent") { }
        public ushort Offset { get { return Get<ushort>("Offset"); } set { Set("Offset", value); } }
        public ushort FileLength { get { return Get<ushort>("FileLength"); } set { Set("FileLength", value); } }
        public string FileNameAscii { get { return Get<string>("FileNameAscii"); } set { Set("FileNameAscii", value); } }
    }

    /// <summary>Response of the MFSGetFileContent diagnostic command.</summary>
    public class MFSGetFileContentResponse : DiagnosticResponse
    {
        public byte[] FilePartData { get { return Get<byte[]>("FilePartData"); } }
    }
}
