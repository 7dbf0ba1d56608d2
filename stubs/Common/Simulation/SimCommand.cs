// Stands in for the real firmware's command dispatch data: one decoded request being answered by the simulated firmware, and the handler attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    /// <summary>
    /// Marks a SimulatedFirmware method <c>void M(SimCommand c)</c> as the handler of the named commands
    /// (definition names; "Ipmi:ColdReset" / "Diagnostic:..." / "Heci:..." restricts a name to one protocol).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(params string[] commandNames)
        {
            CommandNames = commandNames ?? new string[0];
        }

        public string[] CommandNames { get; private set; }
    }

    /// <summary>One decoded request being answered: read request fields, set response fields and status.</summary>
    public sealed class SimCommand
    {
        // Status the project treats as "not supported": diagnostic CommandNotSupported, IPMI completion
        // code C1h (invalid command, IPMI 2.0 table 5-2).
        private const byte IpmiInvalidCommand = 0xC1;

        private readonly Dictionary<string, byte[]> _values = new Dictionary<string, byte[]>();

        internal SimCommand(DecodedRequest request, ChannelType channel)
        {
            Request = request;
            Channel = channel;
            Name = request.Name;
        }

        public string Name;
        public ChannelType Channel;

        /// <summary>The request as decoded (header bytes, definition, raw payload).</summary>
        public DecodedRequest Request { get; private set; }
        public CommandDefinition Definition { get { return Request.Definition; } }
        public FrameProtocol Protocol { get { return Request.Protocol; } }

        /// <summary>Diagnostic status / IPMI completion code (unused for HECI); 0 = OK.</summary>
        public byte Status { get; set; }

        /// <summary>True when NotSupported was called: the answer carries only the header.</summary>
        public bool IsNotSupported { get; private set; }

        /// <summary>A request field as an unsigned little-endian number (0 when absent).</summary>
        public ulong Req(string field) { return Request.Value(field); }

        /// <summary>A request field's bytes (empty when absent).</summary>
        public byte[] ReqBytes(string field) { return Request.Bytes(field) ?? new byte[0]; }

        public bool Has(string field) { return Request.Has(field); }

        /// <summary>True when the response has a field of that name.</summary>
        public bool HasResponseField(string field) { return ResponseField(field) != null; }

        public void Set(string field, ulong value)
        {
            var fd = ResponseFieldOrThrow(field);
            _values[field] = FieldCodec.ToBytes(value, fd.IsVariable ? 8 : fd.Size);
        }

        public void Set(string field, byte[] value)
        {
            ResponseFieldOrThrow(field);
            _values[field] = (byte[])(value ?? new byte[0]).Clone();
        }

        /// <summary>The value set for a response field so far, or null.</summary>
        public byte[] Get(string field)
        {
            byte[] v;
            return _values.TryGetValue(field, out v) ? v : null;
        }

        public void NotSupported()
        {
            IsNotSupported = true;
            switch (Protocol)
            {
                case FrameProtocol.Diagnostic: Status = (byte)DiagnosticResponseStatus.CommandNotSupported; break;
                case FrameProtocol.Ipmi: Status = IpmiInvalidCommand; break;
                default: Status = 0; break;
            }
        }

        internal IDictionary<string, byte[]> Values { get { return _values; } }

        private FieldDefinition ResponseField(string field)
        {
            return Definition == null ? null : Definition.ResponseFields.FirstOrDefault(f => f.Name == field);
        }

        private FieldDefinition ResponseFieldOrThrow(string field)
        {
            var fd = ResponseField(field);
            if (fd == null)
                throw new ArgumentException(string.Format("Command '{0}' has no response field '{1}'.", Name, field));
            return fd;
        }
    }
}
