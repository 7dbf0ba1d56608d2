// Stands in for the maker's GPIO / MGPIO diagnostic commands.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the GetGpioData diagnostic command (definition "GetGpioData" in diagcmds.xml).</summary>
    public class GetGpioDataRequest : DiagnosticRequest
    {
        public GetGpioDataRequest() : base("GetGpioData") { }
        public byte Group { get { return Get<byte>("Group"); } set { Set("Group", value); } }
        public byte PadNum { get { return Get<byte>("PadNum"); } set { Set("PadNum", value); } }
    }

    /// <summary>Response of the GetGpioData diagnostic command.</summary>
    public class GetGpioDataResponse : DiagnosticResponse
    {
        public byte Group { get { return Get<byte>("Group"); } }
        public byte PadNum { get { return Get<byte>("PadNum"); } }
        public byte PadMode { get { return Get<byte>("PadMode"); } }
        public byte PadResetConfig { get { return Get<byte>("PadResetConfig"); } }
        public byte Direction { get { return Get<byte>("Direction"); } }
        public byte PadValue { get { return Get<byte>("PadValue"); } }
        public byte Ownership { get { return Get<byte>("Ownership"); } }
    }

    /// <summary>Request of the SetGpioData diagnostic command (definition "SetGpioData" in diagcmds.xml).</summary>
    public class SetGpioDataRequest : DiagnosticRequest
    {
        public SetGpioDataRequest() : base("SetGpioData") { }
        public byte Group { get { return Get<byte>("Group"); } set { Set("Group", value); } }
        public byte PadNum { get { return Get<byte>("PadNum"); } set { Set("PadNum", value); } }
        public byte PadMode { get { return Get<byte>("PadMode"); } set { Set("PadMode", value); } }
        public byte PadResetConfig { get { return Get<byte>("PadResetConfig"); } set { Set("PadResetConfig", value); } }
        public byte Direction { get { return Get<byte>("Direction"); } set { Set("Direction", value); } }
        public byte PadValue { get { return Get<byte>("PadValue"); } set { Set("PadValue", value); } }
        public byte Ownership { get { return Get<byte>("Ownership"); } set { Set("Ownership", value); } }
    }

    /// <summary>Response of the SetGpioData diagnostic command.</summary>
    public class SetGpioDataResponse : DiagnosticResponse
    {
    }
}
