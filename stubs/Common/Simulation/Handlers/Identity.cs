// Stands in for the real firmware's identity and configuration commands (version, ME config, features, images, device id, SMBus address, resets), answered from FirmwareState.
using System;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // IPMI Get Device ID of the ME: Intel manufacturer id, image flags of the auxiliary revision.
        private const uint IntelManufacturerId = 0x000157;
        private const byte ImageFlagsRecovery = 0, ImageFlagsOperationalPrimary = 1;

        [CommandHandler("GetVersion")]
        private void GetVersion(SimCommand c)
        {
            c.Set("Major", (ulong)State.Major);
            c.Set("Minor", (ulong)State.Minor);
            c.Set("Hotfix", (ulong)State.Hotfix);
            c.Set("Build", (ulong)State.Build);
            c.Set("FWStatus", State.FwStatus);
            c.Set("FWStatusExt", State.FwStatusExt);
            c.Set("Uptime", (ulong)State.MeUptime.TotalSeconds);
            c.Set("OprState", State.Recovery ? 0UL : 1UL);
            c.Set("FdvStatus", 1);
        }

        [CommandHandler("GetFwVersion")]
        private void GetFwVersionHeci(SimCommand c)
        {
            c.Set("CodeMajor", (ulong)State.Major);
            c.Set("CodeMinor", (ulong)State.Minor);
            c.Set("CodeHotFix", (ulong)State.Hotfix);
            c.Set("CodeBuildNo", (ulong)State.Build);
        }

        [CommandHandler("GetMEConfig")]
        private void GetMEConfig(SimCommand c)
        {
            c.Set("HWConfig", 0);
            c.Set("SWConfig", State.NmEnabled ? Convert.ToUInt64(SWConfiguration.NetworkManagerOn) : 0UL);
            c.Set("ServerSegment", Convert.ToUInt64(State.ServerSegment));
        }

        [CommandHandler("GetMEFeatures")]
        private void GetMEFeatures(SimCommand c)
        {
            c.Set("Features", Convert.ToUInt64(State.Features));
        }

        [CommandHandler("GetCurrentImage")]
        private void GetCurrentImage(SimCommand c)
        {
            c.Set("ImageNumber", State.Recovery ? ImageFlagsRecovery : ImageFlagsOperationalPrimary);
        }

        [CommandHandler("GetImageVersion")]
        private void GetImageVersion(SimCommand c)
        {
            c.Set("Major", (ulong)State.Major);
            c.Set("Minor", (ulong)State.Minor);
            c.Set("Hotfix", (ulong)State.Hotfix);
            c.Set("Build", (ulong)State.Build);
            c.Set("ServerSegment", Convert.ToUInt64(State.ServerSegment));
        }

        [CommandHandler("GetSMBusAddress")]
        private void GetSMBusAddress(SimCommand c)
        {
            c.Set("SMBusAddress", State.SMBusAddress);
        }

        [CommandHandler("GetDeviceId")]
        private void GetDeviceId(SimCommand c)
        {
            // IPMI 2.0 Get Device ID: revision 1, provides device SDRs; firmware revision 1 = major
            // (bit 7 clear: device available), revision 2 = minor in BCD; IPMI version 2.0;
            // auxiliary revision = build, hotfix and the image flags.
            c.Set("DeviceID", 0x50);
            c.Set("DeviceRevision", 0x81);
            c.Set("FirmwareRevision1", (ulong)(State.Major & 0x7F));
            c.Set("FirmwareRevision2", (ulong)(((State.Minor / 10) << 4) | (State.Minor % 10)));
            c.Set("IPMIVersion", 0x02);
            c.Set("AdditionalDeviceSupport", 0x21);
            c.Set("ManufacturerID", IntelManufacturerId);
            c.Set("ProductID", 0x000B);
            c.Set("FirmwareBuild", (ulong)State.Build);
            c.Set("FirmwarePatch", (ulong)State.Hotfix);
            c.Set("ImageFlags", State.Recovery ? ImageFlagsRecovery : ImageFlagsOperationalPrimary);
        }

        [CommandHandler("ForceMEReset", "ColdReset")]
        private void ResetMe(SimCommand c)
        {
            State.ResetMe();
        }
    }
}
