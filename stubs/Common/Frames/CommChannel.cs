// Stand-in for Common's channel base (ICommChannel, CommChannel, ICommand): encode request, hand bytes to the transport, decode the reply.
using System;
using System.Collections.Generic;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;

namespace Common.Communication
{
    /// <summary>A request that knows its definition and which channels carry it.</summary>
    public interface ICommand
    {
        CommandDefinition CommandDefinition { get; }
        ChannelType SupportedChannelTypes { get; }
    }

    /// <summary>What every channel offers: send a request, get the decoded response.</summary>
    public interface ICommChannel
    {
        ChannelType Type { get; }
        bool IsOpen { get; }
        void Open();
        void Close();
        Frame SendRequest(Frame request);
        /// <summary>Same as SendRequest(Frame); T is the request class.</summary>
        Frame SendRequest<T>(T request) where T : Frame;
    }

    /// <summary>
    /// Base of the concrete channels: SendRequest encodes the request, calls Transfer (the transport) and decodes
    /// the reply into the response class named by the request's definition.
    /// </summary>
    public abstract class CommChannel : ICommChannel
    {
        private static readonly FrameReceiveQueues _receiveQueue = new FrameReceiveQueues();
        private readonly object _sendLock = new object();

        /// <summary>Trace frames received from the firmware, one queue per frame type.</summary>
        public static FrameReceiveQueues ReceiveQueue { get { return _receiveQueue; } }

        protected CommChannel() { }

        protected CommChannel(ChannelType type) { Type = type; }

        public ChannelType Type { get; protected set; }

        public bool IsOpen { get; protected set; }

        /// <summary>Called with every request just before it is sent.</summary>
        public List<Action<Frame>> RequestSentHandlers { get; } = new List<Action<Frame>>();

        /// <summary>Called with every decoded response.</summary>
        public List<Action<Frame>> ResponseReceivedHandlers { get; } = new List<Action<Frame>>();

        public event Action<ICommDevice> DeviceDisconnected;
        public event Action<ICommDevice> DeviceReconnected;

        protected void OnDeviceDisconnected(ICommDevice device) { var h = DeviceDisconnected; if (h != null) h(device); }
        protected void OnDeviceReconnected(ICommDevice device) { var h = DeviceReconnected; if (h != null) h(device); }

        public virtual void Open()
        {
            if (IsOpen) return;
            OnOpen();
            IsOpen = true;
        }

        public virtual void Close()
        {
            if (!IsOpen) return;
            try { OnClose(); }
            finally { IsOpen = false; }
        }

        /// <summary>Transport set-up; throw CommChannelException / CommDeviceException when it fails.</summary>
        protected virtual void OnOpen() { }

        protected virtual void OnClose() { }

        /// <summary>Sends the request bytes and returns the reply bytes; null (or a TimeoutException) when no answer came.</summary>
        protected abstract byte[] Transfer(byte[] request, Frame req);

        public Frame SendRequest(Frame request)
        {
            if (request == null) throw new ArgumentNullException("request");
            // A channel copied from an open one (RmcppAutoget) is used without Open: open it on first use.
            if (!IsOpen) Open();
            lock (_sendLock)
            {
                byte[] wire = FrameCodec.EncodeRequest(request);
                request.RawFrame = wire;
                foreach (var h in RequestSentHandlers.ToArray()) h(request);

                byte[] reply = Transfer(wire, request);
                if (reply == null)
                    throw new TimeoutException(string.Format("No response to {0} on {1}.", request.Name, Type));

                Frame response;
                try { response = FrameCodec.DecodeResponse(request, reply); }
                catch (CommChannelException e) { throw new CommChannelException(e.Message, Type); }
                // A subscriber's failure (e.g. a window that cannot use this reply) does not fail the request.
                foreach (var h in ResponseReceivedHandlers.ToArray()) { try { h(response); } catch (Exception) { } }
                return response;
            }
        }

        /// <summary>Same as SendRequest(Frame); T names the request class (callers write SendRequest&lt;XRequest&gt;(x)).</summary>
        public Frame SendRequest<T>(Frame request) where T : Frame
        {
            return SendRequest(request);
        }

        // Explicit, so that on a CommChannel a call without type argument picks the typed overloads below.
        Frame ICommChannel.SendRequest<T>(T request) { return SendRequest((Frame)request); }

        public DiagnosticResponse SendRequest(DiagnosticRequest request) { return (DiagnosticResponse)SendRequest((Frame)request); }

        public IpmiResponse SendRequest(IpmiRequest request) { return (IpmiResponse)SendRequest((Frame)request); }

        public HeciResponse SendRequest(HeciRequest request) { return (HeciResponse)SendRequest((Frame)request); }
    }
}
