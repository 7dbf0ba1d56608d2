// Stand-in for Common's frame encoder/decoder: one codec for both sides (the channels and the simulated firmware).
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;

namespace Common.Communication
{
    /// <summary>
    /// Wire formats:
    /// diagnostic request [type, length, command, sequence] + fields, response [type, length, command, sequence, status] + fields
    /// (length counts the bytes after it);
    /// IPMI request [netFn&lt;&lt;2|lun, cmd] + fields, response [(netFn+1)&lt;&lt;2|lun, cmd, completion code] + fields;
    /// HECI request and response [meAddress(=module), hostAddress, length, rsvd, code] + fields (length counts the bytes after it).
    /// </summary>
    public static class FrameCodec
    {
        public const int DiagnosticRequestHeader = 4, DiagnosticResponseHeader = 5;
        public const int IpmiRequestHeader = 2, IpmiResponseHeader = 3;
        public const int HeciHeader = 5;

        /// <summary>Wire type byte of a diagnostic frame type.</summary>
        public static byte TypeCodeOf(FrameType type)
        {
            return unchecked((byte)Convert.ToInt64(type));
        }

        /// <summary>The protocol of a request or response object.</summary>
        public static FrameProtocol ProtocolOf(Frame frame)
        {
            if (frame is DiagnosticRequest || frame is DiagnosticResponse) return FrameProtocol.Diagnostic;
            if (frame is IpmiRequest || frame is IpmiResponse) return FrameProtocol.Ipmi;
            if (frame is HeciRequest || frame is HeciResponse) return FrameProtocol.Heci;
            if (frame != null && frame.CommandDefinition != null) return frame.CommandDefinition.Protocol;
            throw new ArgumentException("Unknown frame kind: " + (frame == null ? "null" : frame.GetType().Name));
        }

        // ================================================================== host side

        /// <summary>Wire bytes of a request. A diagnostic request without a fixed sequence number takes the next one.</summary>
        public static byte[] EncodeRequest(Frame request)
        {
            return EncodeRequest(request, true);
        }

        internal static byte[] EncodeRequest(Frame request, bool takeSequence)
        {
            var payload = request.PayloadBytes();
            var wire = new List<byte>();
            var diag = request as DiagnosticRequest;
            var ipmi = request as IpmiRequest;
            var heci = request as HeciRequest;
            if (diag != null)
            {
                if (takeSequence && !diag.SequenceFixed) diag.AssignSequenceNumber(DiagnosticCommand.TakeSequenceNumber());
                int len = diag.LengthOverride ?? payload.Length + 2;
                wire.Add(diag.TypeByte);
                wire.Add((byte)len);
                wire.Add(diag.CommandCode);
                wire.Add(diag.SequenceNumber);
            }
            else if (ipmi != null)
            {
                wire.Add(ipmi.NetFnLunByte);
                wire.Add(ipmi.CommandByte);
            }
            else if (heci != null)
            {
                wire.Add(heci.MeAddress);
                wire.Add(heci.HostAddress);
                wire.Add(heci.LengthOverride ?? (byte)(payload.Length + 2));
                wire.Add(heci.Rsvd);
                wire.Add(heci.CommandByte);
            }
            else throw new ArgumentException("Not a request: " + request.GetType().Name);
            wire.AddRange(payload);
            return wire.ToArray();
        }

        /// <summary>Header bytes a request would be sent with (no sequence number taken); for the display grids.</summary>
        public static byte[] PreviewHeader(Frame request)
        {
            var w = EncodeRequest(request, false);
            int n = HeaderLength(request);
            return w.Take(n).ToArray();
        }

        /// <summary>Header length of a request or response on the wire.</summary>
        public static int HeaderLength(Frame frame)
        {
            switch (ProtocolOf(frame))
            {
                case FrameProtocol.Diagnostic: return frame.IsResponse ? DiagnosticResponseHeader : DiagnosticRequestHeader;
                case FrameProtocol.Ipmi: return frame.IsResponse ? IpmiResponseHeader : IpmiRequestHeader;
                default: return HeciHeader;
            }
        }

        /// <summary>
        /// Decodes reply bytes into the response class named by the request's definition (generic response when none).
        /// Throws CommChannelException when the reply is too short or answers another command.
        /// </summary>
        public static Frame DecodeResponse(Frame request, byte[] reply)
        {
            if (reply == null) reply = new byte[0];
            var def = request.CommandDefinition;
            // The reply to a raw frame is the reply of the command its header names.
            if (request is RawDiagnosticFrameRequest && reply.Length > 2) def = DiagnosticCommand.Find(reply[0], reply[2]) ?? def;
            var protocol = ProtocolOf(request);
            Frame response;
            byte[] payload;
            switch (protocol)
            {
                case FrameProtocol.Diagnostic:
                    {
                        if (reply.Length < DiagnosticResponseHeader)
                            throw new CommChannelException(string.Format("Malformed response to {0}: {1} byte(s) received.", request.Name, reply.Length));
                        var req = (DiagnosticRequest)request;
                        if (reply[2] != req.CommandCode)
                            throw new CommChannelException(string.Format("Response to {0} carries command code 0x{1:X2} instead of 0x{2:X2}.", request.Name, reply[2], req.CommandCode));
                        var r = (DiagnosticResponse)CreateResponse(def, typeof(DiagnosticResponse));
                        r.TypeByte = reply[0]; r.CommandByte = reply[2]; r.SequenceByte = reply[3]; r.StatusByte = reply[4];
                        payload = reply.Skip(DiagnosticResponseHeader).ToArray();
                        response = r;
                        break;
                    }
                case FrameProtocol.Ipmi:
                    {
                        if (reply.Length < IpmiResponseHeader)
                            throw new CommChannelException(string.Format("Malformed response to {0}: {1} byte(s) received.", request.Name, reply.Length));
                        var req = (IpmiRequest)request;
                        if (reply[1] != req.CommandByte)
                            throw new CommChannelException(string.Format("Response to {0} carries command 0x{1:X2} instead of 0x{2:X2}.", request.Name, reply[1], req.CommandByte));
                        var r = (IpmiResponse)CreateResponse(def, typeof(IpmiResponse));
                        r.NetFnLunByte = reply[0]; r.CommandByte = reply[1]; r.CompletionByte = reply[2];
                        payload = reply.Skip(IpmiResponseHeader).ToArray();
                        response = r;
                        break;
                    }
                default:
                    {
                        if (reply.Length < HeciHeader)
                            throw new CommChannelException(string.Format("Malformed response to {0}: {1} byte(s) received.", request.Name, reply.Length));
                        var r = (HeciResponse)CreateResponse(def, typeof(HeciResponse));
                        r.MeAddressByte = reply[0]; r.HostAddressByte = reply[1]; r.LengthByte = reply[2]; r.RsvdByte = reply[3]; r.CommandByte = reply[4];
                        payload = reply.Skip(HeciHeader).ToArray();
                        response = r;
                        break;
                    }
            }
            response.LoadData(payload);
            response.RawFrame = (byte[])reply.Clone();
            return response;
        }

        /// <summary>A response object of the class named by the definition (generic when that class does not exist), bound to the definition.</summary>
        public static Frame CreateResponse(CommandDefinition def, Type baseType)
        {
            Frame r = null;
            var t = def == null ? null : FrameTypes.Find(def.ResponseClass, baseType);
            if (t != null && t.GetConstructor(Type.EmptyTypes) != null)
            {
                try { r = (Frame)Activator.CreateInstance(t); }
                catch (System.Reflection.TargetInvocationException) { r = null; }
            }
            if (r == null) r = (Frame)Activator.CreateInstance(baseType);
            r.Attach(def);
            return r;
        }

        // ================================================================== device side

        /// <summary>Decodes request wire bytes as the device sees them, with its own definitions (not the user's). Definition is null for an unknown command.</summary>
        public static DecodedRequest DecodeRequest(FrameProtocol protocol, byte[] wire)
        {
            if (wire == null) wire = new byte[0];
            var d = new DecodedRequest { Protocol = protocol, Wire = (byte[])wire.Clone() };
            int header;
            switch (protocol)
            {
                case FrameProtocol.Diagnostic:
                    header = DiagnosticRequestHeader;
                    if (wire.Length < header) throw new CommChannelException("Diagnostic request shorter than its header.");
                    d.TypeCode = wire[0]; d.Command = wire[2]; d.Sequence = wire[3];
                    d.Definition = DiagnosticCommand.Find(d.TypeCode, d.Command, true);
                    break;
                case FrameProtocol.Ipmi:
                    header = IpmiRequestHeader;
                    if (wire.Length < header) throw new CommChannelException("IPMI request shorter than its header.");
                    d.NetFn = (byte)(wire[0] >> 2); d.Lun = (byte)(wire[0] & 3); d.Command = wire[1];
                    d.Definition = IpmiFrame.Find(d.NetFn, d.Command, true);
                    break;
                default:
                    header = HeciHeader;
                    if (wire.Length < header) throw new CommChannelException("HECI request shorter than its header.");
                    d.MeAddress = wire[0]; d.HostAddress = wire[1]; d.Rsvd = wire[3]; d.Command = wire[4];
                    d.Definition = HeciFrame.Find(d.MeAddress, d.Command, true);
                    break;
            }
            d.Payload = wire.Skip(header).ToArray();
            d.Complete = true;
            if (d.Definition != null)
            {
                int pos = 0;
                foreach (var fd in d.Definition.RequestFields)
                {
                    int avail = Math.Max(0, d.Payload.Length - pos);
                    int n = fd.IsVariable ? avail : fd.Size;
                    var b = new byte[n];
                    Array.Copy(d.Payload, pos, b, 0, Math.Min(n, avail));
                    if (avail < n) d.Complete = false;
                    pos += Math.Min(n, avail);
                    d.Fields.Add(new KeyValuePair<string, byte[]>(fd.Name, b));
                }
                if (pos < d.Payload.Length) d.Complete = false;
            }
            return d;
        }

        /// <summary>
        /// Encodes the answer to a decoded request: status (diagnostic status / IPMI completion code; unused for HECI)
        /// and the response fields, each taken from valueOf (null: the field's constant or zeros; a variable field: empty).
        /// With includeFields false only the header is sent.
        /// </summary>
        public static byte[] EncodeResponse(DecodedRequest request, byte status, Func<FieldDefinition, byte[]> valueOf, bool includeFields = true)
        {
            var payload = new List<byte>();
            if (includeFields && request.Definition != null)
            {
                foreach (var fd in request.Definition.ResponseFields)
                {
                    byte[] v = valueOf == null ? null : valueOf(fd);
                    if (v == null) v = fd.IsVariable ? new byte[0] : FieldCodec.ToBytes(fd.ConstValue ?? 0UL, fd.Size);
                    if (!fd.IsVariable && v.Length != fd.Size)
                    {
                        var b = new byte[fd.Size];
                        Array.Copy(v, b, Math.Min(v.Length, b.Length));
                        v = b;
                    }
                    payload.AddRange(v);
                }
            }
            var wire = new List<byte>();
            switch (request.Protocol)
            {
                case FrameProtocol.Diagnostic:
                    wire.AddRange(new byte[] { request.TypeCode, (byte)(payload.Count + 3), request.Command, request.Sequence, status });
                    break;
                case FrameProtocol.Ipmi:
                    wire.AddRange(new byte[] { (byte)(((request.NetFn + 1) << 2) | request.Lun), request.Command, status });
                    break;
                default:
                    wire.AddRange(new byte[] { request.MeAddress, request.HostAddress, (byte)(payload.Count + 2), request.Rsvd, request.Command });
                    break;
            }
            wire.AddRange(payload);
            return wire.ToArray();
        }

        /// <summary>EncodeResponse with the field values given by name (missing names: constant or zeros).</summary>
        public static byte[] EncodeResponse(DecodedRequest request, byte status, IDictionary<string, byte[]> values, bool includeFields = true)
        {
            return EncodeResponse(request, status, fd =>
            {
                byte[] v;
                return values != null && values.TryGetValue(fd.Name, out v) ? v : null;
            }, includeFields);
        }
    }

    /// <summary>A request as the device decoded it.</summary>
    public sealed class DecodedRequest
    {
        public FrameProtocol Protocol { get; set; }
        /// <summary>The command's definition, or null when the device does not know the command.</summary>
        public CommandDefinition Definition { get; set; }
        public byte[] Wire { get; set; }
        public byte[] Payload { get; set; }
        /// <summary>True when the payload matched the request fields exactly.</summary>
        public bool Complete { get; set; }
        /// <summary>Request fields in order (name, little-endian bytes).</summary>
        public List<KeyValuePair<string, byte[]>> Fields { get; private set; }

        public byte Command { get; set; }
        public byte TypeCode { get; set; }
        public byte Sequence { get; set; }
        public byte NetFn { get; set; }
        public byte Lun { get; set; }
        public byte MeAddress { get; set; }
        public byte HostAddress { get; set; }
        public byte Rsvd { get; set; }

        public DecodedRequest() { Fields = new List<KeyValuePair<string, byte[]>>(); }

        public string Name { get { return Definition != null ? Definition.Name : null; } }

        public bool Has(string field) { return Fields.Any(f => f.Key == field); }

        public byte[] Bytes(string field)
        {
            foreach (var f in Fields) if (f.Key == field) return f.Value;
            return null;
        }

        public ulong Value(string field) { return FieldCodec.ToULong(Bytes(field)); }
    }
}
