// Stands in for the library's HECI channel: HECI (and diagnostic) frames to the ME through this machine's HECI/MEI driver.
using Common.Simulation;
using IgnitionDiagnostics;

namespace Common.Communication
{
    /// <summary>Version of the HECI (MEI) driver as the driver reports it.</summary>
    public class HeciDriverVersion
    {
        public HeciDriverVersion(int major, int minor, int hotfix, int build)
        {
            Major = major;
            Minor = minor;
            Hotfix = hotfix;
            Build = build;
            Valid = true;
        }

        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Hotfix { get; private set; }
        public int Build { get; private set; }
        public bool Valid { get; private set; }

        /// <summary>The simulated MEI driver installed on this machine.</summary>
        internal static readonly HeciDriverVersion Simulated = new HeciDriverVersion(11, 7, 0, 1045);
    }

    public class Heci : CommChannel
    {
        public Heci(int timeout, int polling, byte hostClientId, byte meAddress)
            : base(ChannelType.HECI)
        {
            Timeout = timeout;
            Polling = polling;
            HostClientID = hostClientId;
            MEAddress = meAddress;
        }

        public int Timeout { get; set; }
        public int Polling { get; set; }
        public byte HostClientID { get; set; }
        public byte MEAddress { get; set; }

        public bool DriverPresent { get { return true; } }
        public HeciDriverVersion DriverVersion { get { return HeciDriverVersion.Simulated; } }

        /// <summary>Current state of the firmware read from the FW status register through the driver.</summary>
        public static Fwsts1CurrentStateType GetFWStateFromDll()
        {
            return (Fwsts1CurrentStateType)Frame.FWSTS1_CURSTATE(SimulatedFirmware.Instance.State.FwStatus);
        }

        protected override void OnOpen() { SimulatedLink.Attach(); }

        protected override void OnClose() { SimulatedLink.Detach(); }

        protected override byte[] Transfer(byte[] request, Frame req)
        {
            return SimulatedLink.Exchange(Type, req, request);
        }
    }
}
