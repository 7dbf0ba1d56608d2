// Stands in for the library's retrying channel wrapper: repeats a request when the base channel throws T.
using System;

namespace Common.Communication
{
    public class CommChannelWrapperWithRetries<T> : ICommChannel where T : Exception
    {
        public CommChannelWrapperWithRetries(ICommChannel baseChannel)
        {
            BaseChannel = baseChannel;
        }

        public ICommChannel BaseChannel { get; private set; }

        /// <summary>How many times a request is repeated after a T exception.</summary>
        public int Retries { get; set; }

        public ChannelType Type { get { return BaseChannel.Type; } }
        public bool IsOpen { get { return BaseChannel.IsOpen; } }
        public void Open() { BaseChannel.Open(); }
        public void Close() { BaseChannel.Close(); }

        public Frame SendRequest(Frame request)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return BaseChannel.SendRequest(request);
                }
                catch (T)
                {
                    if (attempt >= Retries) throw;
                }
            }
        }

        public Frame SendRequest<TFrame>(TFrame request) where TFrame : Frame
        {
            return SendRequest((Frame)request);
        }
    }
}
