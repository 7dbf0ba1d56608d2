// Stands in for the management firmware on the other side of every channel: decodes request bytes, answers them from FirmwareState, encodes the reply.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;
using Common.Communication.SMBUS;

namespace Common.Simulation
{
    /// <summary>
    /// The one simulated device. Handlers are methods of this partial class marked [CommandHandler]
    /// (files under Simulation/Handlers); commands without a handler get the generic answer.
    /// </summary>
    public sealed partial class SimulatedFirmware
    {
        private static readonly Lazy<SimulatedFirmware> _instance =
            new Lazy<SimulatedFirmware>(() => new SimulatedFirmware(new FirmwareState(FirmwareState.DefaultPath)));

        private readonly object _sync = new object();
        private readonly Dictionary<string, MethodInfo> _handlers = new Dictionary<string, MethodInfo>();

        private readonly object _pushLock = new object();
        private readonly List<SMBusFrame> _pushed = new List<SMBusFrame>();
        [ThreadStatic] private static int _processing;

        public static SimulatedFirmware Instance { get { return _instance.Value; } }

        public FirmwareState State { get; private set; }

        /// <summary>Frames the firmware sends unasked (trace, log, NM debug); the open channel forwards them to CommChannel.ReceiveQueue.</summary>
        public event Action<SMBusFrame> FramePushed;

        public SimulatedFirmware(FirmwareState state)
        {
            State = state;
            foreach (var m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var attr = m.GetCustomAttribute<CommandHandlerAttribute>();
                if (attr == null) continue;
                foreach (var name in attr.CommandNames)
                {
                    MethodInfo other;
                    if (_handlers.TryGetValue(name, out other))
                        throw new InvalidOperationException(string.Format("Command '{0}' has two simulated handlers: {1} and {2}.", name, other.Name, m.Name));
                    _handlers[name] = m;
                }
            }
        }

        /// <summary>Answers request wire bytes; the protocol is recognised from the bytes (trying the channel's usual ones first).</summary>
        public byte[] Process(ChannelType channel, byte[] request)
        {
            FrameProtocol first = ProtocolsFor(channel)[0];
            foreach (var protocol in ProtocolsFor(channel))
            {
                try
                {
                    var d = FrameCodec.DecodeRequest(protocol, request);
                    if (d.Definition != null && d.Complete) return Process(channel, protocol, request);
                }
                catch (CommChannelException) { }
            }
            return Process(channel, first, request);
        }

        /// <summary>Answers request wire bytes of a known protocol (what the channels call).</summary>
        public byte[] Process(ChannelType channel, FrameProtocol protocol, byte[] request)
        {
            byte[] reply;
            _processing++;
            try
            {
                lock (_sync)
                {
                    var decoded = FrameCodec.DecodeRequest(protocol, request);
                    var cmd = new SimCommand(decoded, channel);
                    if (decoded.Definition == null || !IsSupported(decoded.Definition))
                        cmd.NotSupported();
                    else
                        Dispatch(cmd);
                    OnAnswered(cmd);
                    reply = FrameCodec.EncodeResponse(decoded, cmd.Status, cmd.Values, !cmd.IsNotSupported);
                    State.SaveKeptState();
                }
            }
            finally
            {
                _processing--;
            }
            if (_processing == 0) DeliverPushed();
            return reply;
        }

        /// <summary>Called after every answered command (the diagnostic model counts traffic and coverage).</summary>
        partial void OnAnswered(SimCommand cmd);

        /// <summary>Sends a frame unasked (delivered after the command being answered, if any).</summary>
        public void PushFrame(SMBusFrame frame)
        {
            lock (_pushLock) _pushed.Add(frame);
            if (_processing == 0) DeliverPushed();
        }

        private void DeliverPushed()
        {
            SMBusFrame[] frames;
            lock (_pushLock)
            {
                frames = _pushed.ToArray();
                _pushed.Clear();
            }
            var handler = FramePushed;
            if (handler == null) return;
            foreach (var f in frames) handler(f);
        }

        /// <summary>True when the configured platform is in the definition's platform list and has every required feature.</summary>
        public bool IsSupported(CommandDefinition definition)
        {
            if (!definition.AllPlatforms && !definition.PlatformMask.Contains(State.ServerSegment))
                return false;
            ulong required = Convert.ToUInt64(definition.FeaturesRequired);
            return (required & Convert.ToUInt64(State.Features)) == required;
        }

        private void Dispatch(SimCommand cmd)
        {
            MethodInfo handler;
            if (!_handlers.TryGetValue(cmd.Protocol + ":" + cmd.Name, out handler))
                _handlers.TryGetValue(cmd.Name, out handler);
            if (handler == null)
            {
                Generic(cmd);
                return;
            }
            try
            {
                handler.Invoke(this, new object[] { cmd });
            }
            catch (TargetInvocationException e)
            {
                throw new CommChannelException(string.Format("Simulated firmware failed to answer {0}: {1}", cmd.Name, e.InnerException.Message), cmd.Channel);
            }
        }

        /// <summary>
        /// No handler: "SetX" stores its request fields under X, "GetX" answers the stored X values for
        /// response fields of the same names; anything else answers zeros. Request fields that SetX and
        /// GetX share (e.g. DomainID, PolicyID) select the stored record.
        /// </summary>
        private void Generic(SimCommand cmd)
        {
            string name = cmd.Name;
            bool isSet = name.StartsWith("Set", StringComparison.Ordinal);
            bool isGet = name.StartsWith("Get", StringComparison.Ordinal);
            if (!isSet && !isGet) return;

            string baseName = name.Substring(3);
            string key = StoreKey(cmd, (isSet ? "Get" : "Set") + baseName, baseName);
            if (isSet)
            {
                foreach (var f in cmd.Request.Fields)
                    State.Store(key, f.Key, f.Value);
            }
            else
            {
                foreach (var fd in cmd.Definition.ResponseFields)
                {
                    var stored = State.Stored(key, fd.Name);
                    if (stored != null) cmd.Set(fd.Name, stored);
                }
            }
        }

        /// <summary>Base name plus the values of the request fields this command shares with its Set/Get partner.</summary>
        private static string StoreKey(SimCommand cmd, string partnerName, string baseName)
        {
            var partner = Definitions(cmd.Protocol).FirstOrDefault(d => d.Name == partnerName);
            if (partner == null) return baseName;
            var shared = cmd.Definition.RequestFields
                .Where(f => !f.IsVariable && partner.RequestFields.Any(p => p.Name == f.Name))
                .Select(f => f.Name + "=" + cmd.Req(f.Name));
            return string.Join("/", new[] { baseName }.Concat(shared));
        }

        /// <summary>Every definition of one protocol.</summary>
        public static IEnumerable<CommandDefinition> Definitions(FrameProtocol protocol)
        {
            switch (protocol)
            {
                case FrameProtocol.Diagnostic: return DiagnosticCommand.XmlDefinitions;
                case FrameProtocol.Ipmi: return IpmiFrame.XmlDefinitions;
                default: return HeciFrame.XmlDefinitions;
            }
        }

        private static FrameProtocol[] ProtocolsFor(ChannelType channel)
        {
            if (channel == ChannelType.HECI || channel == ChannelType.AGENT)
                return new[] { FrameProtocol.Heci, FrameProtocol.Diagnostic };
            if (channel == ChannelType.IPMB || channel == ChannelType.RMCPP || channel == ChannelType.IPMI_EC || channel == ChannelType.KCS)
                return new[] { FrameProtocol.Ipmi, FrameProtocol.Diagnostic };
            return new[] { FrameProtocol.Diagnostic, FrameProtocol.Ipmi, FrameProtocol.Heci };
        }
    }
}
