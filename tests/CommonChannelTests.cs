using System;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.Trace;
using Common.Simulation;
using IgnitionDiagnostics;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>The program's SMBus connection (Aardvark port 0) to the simulated firmware, as the command line opens it.</summary>
    public class CommonChannelTests : IDisposable
    {
        private readonly FirmwareState _firmware = SimulatedFirmware.Instance.State;

        public CommonChannelTests()
        {
            MeDiag.SMBusInitialization("SMBus", 0);
            MeDiag.Channel.Open();
        }

        public void Dispose()
        {
            MeDiag.Channel.Close();
        }

        [Fact]
        public void PlatformConfigReadsTheFirmwareIdentity()
        {
            FwBasicInfo info = MeDiag.Platform.GetBasicInfo();
            Assert.Equal(string.Format("{0}.{1}.{2}.{3}", _firmware.Major, _firmware.Minor, _firmware.Hotfix, _firmware.Build), info.versionFormatted);
            Assert.Equal(Fwsts1CurrentStateType.IGNINT_FWSTS1_CURSTATE_NORMAL, MeDiag.Platform.GetFWState());
            Assert.Equal(_firmware.FwStatus, MeDiag.Platform.FWStatus);
            MeDiag.Platform.MEConfigurationRefresh();
            Assert.Equal(_firmware.ServerSegment, MeDiag.Platform.PlatformType.ServerSegment);
        }

        [Fact]
        public void BufferModeSetThroughPlatformConfigIsReadBack()
        {
            MeDiag.Platform.BufferModeRefresh();
            var wanted = MeDiag.Platform.BufferMode == BufferMode.Blocking ? BufferMode.BUFFER_LOG_GROUPS : BufferMode.Blocking;

            MeDiag.Platform.BufferMode = wanted;
            MeDiag.Platform.BufferModeRefresh();

            Assert.Equal(wanted, MeDiag.Platform.BufferMode);
        }

        [Fact]
        public void RmcppSessionOpensOnlyToALoopbackBmc()
        {
            using (var autoget = new RmcppAutoget("2C", "192.0.2.1", "6", "admin", "admin"))
                Assert.Throws<Common.Communication.TimeoutException>(() => autoget.CurrentRmcpp.Open_Test());
            using (var autoget = new RmcppAutoget("2C", "127.0.0.1", "6", "admin", "admin"))
            {
                Assert.True(autoget.CurrentRmcpp.Open_Test().Passed);
                autoget.CurrentRmcpp.Close();
            }
        }

        [Fact]
        public void CommandOfAnotherPlatformAnswersNotSupported()
        {
            // Telemetry hub statistics exist on SPS_50 only (the health check asks for them there).
            Assert.NotEqual(ServerSegment.SPS_50, _firmware.ServerSegment);
            var response = MeDiag.Channel.SendRequest(new GetTelemetryHubStatus { ParameterSubId = 0 });
            Assert.Equal(DiagnosticResponseStatus.CommandNotSupported, response.Status);
        }
    }
}
