// Stands in for the physical links (USB-I2C adapter, HECI driver, LAN, EC) between the channels and the device: in-process delivery to the simulated firmware.
using System.Net;
using Common.Communication.SMBUS;
using Common.Simulation;

namespace Common.Communication
{
    internal static class SimulatedLink
    {
        private static readonly object _lock = new object();
        private static int _openChannels;

        /// <summary>A channel opened: frames the firmware sends unasked now reach CommChannel.ReceiveQueue.</summary>
        public static void Attach()
        {
            lock (_lock)
            {
                if (_openChannels++ == 0)
                    SimulatedFirmware.Instance.FramePushed += Forward;
            }
        }

        public static void Detach()
        {
            lock (_lock)
            {
                if (_openChannels > 0 && --_openChannels == 0)
                    SimulatedFirmware.Instance.FramePushed -= Forward;
            }
        }

        private static void Forward(SMBusFrame frame)
        {
            CommChannel.ReceiveQueue[frame.Type].Enqueue(frame);
        }

        /// <summary>Delivers request bytes to the firmware and returns its reply bytes.</summary>
        public static byte[] Exchange(ChannelType channel, Frame request, byte[] wire)
        {
            return SimulatedFirmware.Instance.Process(channel, FrameCodec.ProtocolOf(request), wire);
        }

        /// <summary>The network devices (BMC, agent) are reachable only at this machine's loopback addresses.</summary>
        public static bool IsReachable(IPAddress address)
        {
            return address != null && IPAddress.IsLoopback(address);
        }
    }
}
