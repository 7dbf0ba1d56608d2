// Stands in for the maker's logger and trace-setting diagnostic commands (logger state, error filter, buffer mode, event filter, logging interface).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;
using Common.Communication.Trace;

namespace Common.Communication.Diagnostic
{
    /// <summary>Request of the GetLoggerState diagnostic command (definition "GetLoggerState" in diagcmds.xml).</summary>
    public class GetLoggerStateRequest : DiagnosticRequest
    {
        public GetLoggerStateRequest() : base("GetLoggerState") { }
    }

    /// <summary>Response of the GetLoggerState diagnostic command.</summary>
    public class GetLoggerStateResponse : DiagnosticResponse
    {
        public bool IsLoggerOn { get { return Get<bool>("IsLoggerOn"); } }
    }

    /// <summary>Request of the SetErrorFilter diagnostic command (definition "SetErrorFilter" in diagcmds.xml).</summary>
    public class SetErrorFilterRequest : DiagnosticRequest
    {
        public SetErrorFilterRequest() : base("SetErrorFilter") { }
        public ERROR_FILTER ErrorFilter { get { return Get<ERROR_FILTER>("ErrorFilter"); } set { Set("ErrorFilter", value); } }
    }

    /// <summary>Response of the SetErrorFilter diagnostic command.</summary>
    public class SetErrorFilterResponse : DiagnosticResponse
    {
    }

    /// <summary>Request of the GetErrorFilter diagnostic command (definition "GetErrorFilter" in diagcmds.xml).</summary>
    public class GetErrorFilterRequest : DiagnosticRequest
    {
        public GetErrorFilterRequest() : base("GetErrorFilter") { }
    }

    /// <summary>Response of the GetErrorFilter diagnostic command.</summary>
    public class GetErrorFilterResponse : DiagnosticResponse
    {
        public ERROR_FILTER ErrorFilter { get { return Get<ERROR_FILTER>("ErrorFilter"); } }
    }

    /// <summary>Request of the SetBufferMode diagnostic command (definition "SetBufferMode" in diagcmds.xml).</summary>
    public class SetBufferModeRequest : DiagnosticRequest
    {
        public SetBufferModeRequest() : base("SetBufferMode") { }
        public BufferMode BufferMode { get { return Get<BufferMode>("BufferMode"); } set { Set("BufferMode", value); } }
    }

    /// <summary>Response of the SetBufferMode diagnostic command.</summary>
    public class SetBufferModeResponse : DiagnosticResponse
    {
    }

    /// <summary>Request of the GetBufferMode diagnostic command (definition "GetBufferMode" in diagcmds.xml).</summary>
    public class GetBufferModeRequest : DiagnosticRequest
    {
        public GetBufferModeRequest() : base("GetBufferMode") { }
    }

    /// <summary>Response of the GetBufferMode diagnostic command.</summary>
    public class GetBufferModeResponse : DiagnosticResponse
    {
        public BufferMode BufferMode { get { return Get<BufferMode>("BufferMode"); } }
    }

    /// <summary>Request of the SetEventFilter diagnostic command (definition "SetEventFilter" in diagcmds.xml).</summary>
    public class SetEventFilterRequest : DiagnosticRequest
    {
        public SetEventFilterRequest() : base("SetEventFilter") { }
        public TraceEventGroup Group { get { return Get<TraceEventGroup>("Group"); } set { Set("Group", value); } }
        public uint Filter { get { return Get<uint>("Filter"); } set { Set("Filter", value); } }
    }

    /// <summary>Response of the SetEventFilter diagnostic command.</summary>
    public class SetEventFilterResponse : DiagnosticResponse
    {
    }

    /// <summary>Request of the GetEventFilter diagnostic command (definition "GetEventFilter" in diagcmds.xml).</summary>
    public class GetEventFilterRequest : DiagnosticRequest
    {
        public GetEventFilterRequest() : base("GetEventFilter") { }
        public TraceEventGroup EventGroup { get { return Get<TraceEventGroup>("EventGroup"); } set { Set("EventGroup", value); } }
    }

    /// <summary>Response of the GetEventFilter diagnostic command.</summary>
    public class GetEventFilterResponse : DiagnosticResponse
    {
        public TraceEventGroup Group { get { return Get<TraceEventGroup>("Group"); } }
        public uint Filter { get { return Get<uint>("Filter"); } }
    }

    /// <summary>Request of the SetLoggingInterface diagnostic command (definition "SetLoggingInterface" in diagcmds.xml).</summary>
    public class SetLoggingInterfaceRequest : DiagnosticRequest
    {
        public SetLoggingInterfaceRequest() : base("SetLoggingInterface") { }
        public byte LoggingInterface { get { return Get<byte>("LoggingInterface"); } set { Set("LoggingInterface", value); } }
    }

    /// <summary>Response of the SetLoggingInterface diagnostic command.</summary>
    public class SetLoggingInterfaceResponse : DiagnosticResponse
    {
    }

    /// <summary>Request of the GetLoggingInterface diagnostic command (definition "GetLoggingInterface" in diagcmds.xml).</summary>
    public class GetLoggingInterfaceRequest : DiagnosticRequest
    {
        public GetLoggingInterfaceRequest() : base("GetLoggingInterface") { }
    }

    /// <summary>Response of the GetLoggingInterface diagnostic command.</summary>
    public class GetLoggingInterfaceResponse : DiagnosticResponse
    {
        public byte LoggingInterface { get { return Get<byte>("LoggingInterface"); } }
    }
}
