// Stands in for the Aardvark USB-I2C adapter driver: one simulated adapter on port 0, wired to the simulated firmware.
using System.Collections.Generic;

namespace Common.Communication.Aardvark
{
    public class AardvarkDevice : CommDevice
    {
        // The simulated adapter: serial number 2238-000001 as the driver reports it, firmware 6.00, hardware 1.50.
        private static readonly AardvarkDevice Simulated = new AardvarkDevice(0, 2238000001u, 0x0600, 0x0150);

        protected AardvarkDevice(uint port, uint id, ushort fwVersion, ushort hwVersion)
        {
            Port = port;
            ID = id;
            FWVersion = fwVersion;
            HWVersion = hwVersion;
        }

        public override string Name { get { return "Aardvark"; } }
        public ushort FWVersion { get; private set; }
        public ushort HWVersion { get; private set; }

        /// <summary>Lists the attached adapters (rescan makes no difference to the one simulated adapter).</summary>
        public static List<AardvarkDevice> GetAardvarks(bool rescan)
        {
            return new List<AardvarkDevice> { Simulated };
        }
    }
}

namespace Common
{
    /// <summary>The adapter family as the window's channel connection names it: Aardvark.AardvarkDevice.GetAardvarks(...).</summary>
    public static class Aardvark
    {
        public static class AardvarkDevice
        {
            public static List<Communication.Aardvark.AardvarkDevice> GetAardvarks(bool rescan)
            {
                return Communication.Aardvark.AardvarkDevice.GetAardvarks(rescan);
            }
        }
    }
}
