// Stands in for the maker's firmware code-coverage diagnostic commands.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the GetCoverageData diagnostic command (definition "GetCoverageData" in diagcmds.xml).</summary>
    public class GetCoverageDataRequest : DiagnosticRequest
    {
        public GetCoverageDataRequest() : base("GetCoverageData") { }
        public int Subprogram { get { return Get<int>("Subprogram"); } set { Set("Subprogram", value); } }
        public int Unit { get { return Get<int>("Unit"); } set { Set("Unit", value); } }
        public byte Condition { get { return Get<byte>("Condition"); } set { Set("Condition", value); } }
        public byte ClearCoverageData { get { return Get<byte>("ClearCoverageData"); } set { Set("ClearCoverageData", value); } }
    }

    /// <summary>Response of the GetCoverageData diagnostic command.</summary>
    public class GetCoverageDataResponse : DiagnosticResponse
    {
        public int Unit { get { return Get<int>("Unit"); } }
        public int Statement { get { return Get<int>("Statement"); } }
        public byte Condition { get { return Get<byte>("Condition"); } }

        /// <summary>One coverage record as written to the coverage data file: unit, statement, condition.</summary>
        public override string ToString() { return string.Format("{0};{1};{2}", Unit, Statement, Condition); }
    }

    /// <summary>Request of the CheckCoverageNumber diagnostic command (definition "CheckCoverageNumber" in diagcmds.xml).</summary>
    public class CheckCoverageNumberRequest : DiagnosticRequest
    {
        public CheckCoverageNumberRequest() : base("CheckCoverageNumber") { }
    }

    /// <summary>Response of the CheckCoverageNumber diagnostic command.</summary>
    public class CheckCoverageNumberResponse : DiagnosticResponse
    {
        public uint StatementNumber { get { return Get<uint>("StatementNumber"); } }
        public uint BranchNumber { get { return Get<uint>("BranchNumber"); } }
    }
}
