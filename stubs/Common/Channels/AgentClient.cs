// Stands in for the library's agent client: HECI frames over TCP to an agent on the target machine (reachable here only at a loopback address).
using System.Net;
using Common.Simulation;
using IgnitionDiagnostics;

namespace Common.Communication
{
    public class AgentClient : CommChannel
    {
        public AgentClient(IPAddress ipAddress, int port, string password, byte myAddress, byte destinationAddress, int timeout, int polling)
            : base(ChannelType.AGENT)
        {
            IPAddress = ipAddress;
            Port = port;
            Password = password;
            MyAddress = myAddress;
            DestinationAddress = destinationAddress;
            Timeout = timeout;
            Polling = polling;
        }

        public IPAddress IPAddress { get; set; }
        public int Port { get; set; }
        public string Password { get; set; }
        public byte MyAddress { get; set; }
        public byte DestinationAddress { get; set; }
        public int Timeout { get; set; }
        public int Polling { get; set; }

        /// <summary>The HECI driver of the target machine, as the agent reports it.</summary>
        public bool HeciDrvPresent { get { return true; } }
        public HeciDriverVersion HeciDrvVersion { get { return HeciDriverVersion.Simulated; } }

        /// <summary>Current state of the target's firmware, read by the agent from the FW status register.</summary>
        public Fwsts1CurrentStateType GetFWState()
        {
            CheckReachable();
            return (Fwsts1CurrentStateType)Frame.FWSTS1_CURSTATE(SimulatedFirmware.Instance.State.FwStatus);
        }

        protected override void OnOpen()
        {
            CheckReachable();
            SimulatedLink.Attach();
        }

        protected override void OnClose() { SimulatedLink.Detach(); }

        protected override byte[] Transfer(byte[] request, Frame req)
        {
            CheckReachable();
            return SimulatedLink.Exchange(Type, req, request);
        }

        private void CheckReachable()
        {
            if (!SimulatedLink.IsReachable(IPAddress))
                throw new TimeoutException(string.Format("Connection to agent at {0}:{1} timed out after {2} ms (host unreachable).", IPAddress, Port, Timeout), Type);
        }
    }
}
