// Stands in for the maker's AUX register read diagnostic command (TLB view).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the AUXRead diagnostic command (definition "AUXRead" in diagcmds.xml).</summary>
    public class AUXReadRequest : DiagnosticRequest
    {
        public AUXReadRequest() : base("AUXRead") { }
        public uint RegisterAddress { get { return Get<uint>("RegisterAddress"); } set { Set("RegisterAddress", value); } }
    }

    /// <summary>Response of the AUXRead diagnostic command.</summary>
    public class AUXReadResponse : DiagnosticResponse
    {
        public uint RegisterValue { get { return Get<uint>("RegisterValue"); } }
    }
}
