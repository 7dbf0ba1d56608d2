// Stands in for the maker's ICC (clock controller) register diagnostic command.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the GetICCRegister diagnostic command (definition "GetICCRegister" in diagcmds.xml).</summary>
    public class GetICCRegisterRequest : DiagnosticRequest
    {
        public GetICCRegisterRequest() : base("GetICCRegister") { }
        public byte Id { get { return Get<byte>("Id"); } set { Set("Id", value); } }
        public ushort Offset { get { return Get<ushort>("Offset"); } set { Set("Offset", value); } }
    }

    /// <summary>Response of the GetICCRegister diagnostic command.</summary>
    public class GetICCRegisterResponse : DiagnosticResponse
    {
        public uint RegisterValue { get { return Get<uint>("RegisterValue"); } }

        /// <summary>RegisterValue as its four bytes, least significant first.</summary>
        public byte[] RegisterValueData { get { return BitConverter.GetBytes(RegisterValue); } }
    }
}
