// Stands in for the trace receive side of the maker's Common library: the base of frames the firmware sends unasked (SMBusFrame) and the per-frame-type queues that hand them to subscribers.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication.SMBUS;

namespace Common.Communication
{
    /// <summary>Passed to FrameEnqueueing subscribers: the frame just received.</summary>
    public class FrameEnqueueingEventArgs<T> : EventArgs
    {
        public FrameEnqueueingEventArgs(T receivedFrame) { ReceivedFrame = receivedFrame; }
        public T ReceivedFrame { get; private set; }
    }

    /// <summary>The queue of one frame type: raises FrameEnqueueing for every frame put in.</summary>
    public class FrameReceiveQueue
    {
        public event Action<FrameEnqueueingEventArgs<SMBusFrame>> FrameEnqueueing;
        public event Action<Exception> ExceptionOccured;

        public FrameReceiveQueue(FrameType type) { Type = type; }
        public FrameType Type { get; private set; }

        public void Enqueue(SMBusFrame frame)
        {
            var handler = FrameEnqueueing;
            if (handler != null) handler(new FrameEnqueueingEventArgs<SMBusFrame>(frame));
        }

        public void RaiseException(Exception ex)
        {
            var handler = ExceptionOccured;
            if (handler != null) handler(ex);
        }

        public bool HasSubscribers { get { return FrameEnqueueing != null; } }
    }

    /// <summary>One FrameReceiveQueue per FrameType (CommChannel.ReceiveQueue[type]).</summary>
    public class FrameReceiveQueues
    {
        private readonly Dictionary<FrameType, FrameReceiveQueue> _queues = new Dictionary<FrameType, FrameReceiveQueue>();

        public FrameReceiveQueue this[FrameType type]
        {
            get
            {
                lock (_queues)
                {
                    FrameReceiveQueue queue;
                    if (!_queues.TryGetValue(type, out queue))
                        _queues[type] = queue = new FrameReceiveQueue(type);
                    return queue;
                }
            }
        }

        /// <summary>Hands a received frame to the queue of its type.</summary>
        public void Enqueue(SMBusFrame frame) { this[frame.Type].Enqueue(frame); }

        /// <summary>True when someone listens for frames of any type.</summary>
        public bool HasSubscribers
        {
            get { return SMBusFrame.AllFrameTypes.Any(t => this[t].HasSubscribers); }
        }
    }
}

namespace Common.Communication.SMBUS
{
    /// <summary>A frame the firmware sends on its own (trace/log frames), as received.</summary>
    public abstract class SMBusFrame
    {
        protected SMBusFrame(FrameType type, byte[] rawData)
        {
            Type = type;
            RawData = rawData ?? new byte[0];
        }

        public FrameType Type { get; private set; }
        /// <summary>The frame's bytes as received.</summary>
        public byte[] RawData { get; private set; }

        /// <summary>Every frame type a receive queue exists for.</summary>
        public static IEnumerable<FrameType> AllFrameTypes
        {
            get { return Enum.GetValues(typeof(FrameType)).Cast<FrameType>().Distinct(); }
        }
    }
}
