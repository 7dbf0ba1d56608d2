using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.Trace;
using Common.Susram;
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

        [Fact]
        public void CoverageClearedInOneRunStaysClearedInTheNext()
        {
            MeDiag.Channel.SendRequest(new GetVersionRequest());
            // The next program run loads the device from the same files (-getCoverageData after -clearCoverageData).
            Assert.NotEmpty(new FirmwareState(FirmwareState.DefaultPath).Coverage);

            var clear = MeDiag.Channel.SendRequest(new GetCoverageDataRequest { ClearCoverageData = 1 });

            Assert.Equal(DiagnosticResponseStatus.Success, clear.Status);
            Assert.Empty(new FirmwareState(FirmwareState.DefaultPath).Coverage);
        }

        [Fact]
        public void PerformanceLimitReasonsReadOverAggregatedPeciAsTheNmReportExpects()
        {
            // RdPkgConfig index 41h parameter 0 of CPU 0, as NMStateCheck sends it.
            var payload = new PECIProxyPayload { cpuAddr = 0x30, ifce = 0, writeLen = 5, readLen = 5, data = new byte[] { 0xA1, 0x00, 0x41, 0x00, 0x00 } };
            var response = (DiagnosticResponse)MeDiag.Channel.SendRequest(new AggregatedRawPECIRequest(new List<PECIProxyPayload> { payload }));

            Assert.Equal(DiagnosticResponseStatus.Success, response.Status);
            var peci = response.Data.Skip(4).ToArray();
            Assert.Equal(5, peci.Length);
            Assert.Equal(0x40, peci[0]);
        }

        [Fact]
        public void NmComponentDataAnswersPerVariableAndIndex()
        {
            uint psc = 0;
            ulong psuOptim = 0;
            Assert.Equal(0, MeDiag.SMBusCommand_GetPscData(2, 0, ref psc));
            Assert.Equal((uint)_firmware.CpuCount, psc);
            Assert.Equal(0, MeDiag.SMBusCommand_GetPscData(12, 0, ref psc));
            Assert.Equal((1u << _firmware.CpuCount) - 1, psc);
            Assert.Equal(0, MeDiag.SMBusCommand_GetPsuOptimData(26, 0, ref psuOptim));
            Assert.Equal((ulong)_firmware.CpuCount, psuOptim);
            // CPU index past the last CPU: 85h, the code the NM reports show as a failure.
            Assert.Equal(0x85, MeDiag.SMBusCommand_GetPscData(16, (byte)_firmware.CpuCount, ref psc));
        }

        [Fact]
        public void SusramSyserrorEntriesCarryAValidRtcTimeAndTheFirmwareStatus()
        {
            var susram = MeDiag.Platform.GetSusram(MeDiag.Channel);
            var entries = susram.SusramFiles.Select(f => f.Descriptor).OfType<SyserrorDescriptor>().Single().DebugData
                .Where(e => e.ErrorType != 0).ToList();

            Assert.NotEmpty(entries);
            foreach (var entry in entries)
            {
                entry.ProcessSysErrorLogEntrySpsExt._rtcTimeRegs.GetTime();
                Assert.Equal(_firmware.FwStatus, entry.ProcessSysErrorLogEntrySpsExt.FwStatus);
            }
        }
    }
}
