using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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
            MeDiag.Channel.SendRequest(new GetSMBusAddressRequest());
            // The next program run loads the device from the same files (-getCoverageData after -clearCoverageData).
            Assert.NotEmpty(new FirmwareState(FirmwareState.DefaultPath).Coverage);

            var clear = MeDiag.Channel.SendRequest(new GetCoverageDataRequest { ClearCoverageData = 1 });

            Assert.Equal(DiagnosticResponseStatus.Success, clear.Status);
            Assert.Empty(new FirmwareState(FirmwareState.DefaultPath).Coverage);
        }

        [Fact]
        public void IdentificationReadsAfterAClearLeaveNoCoverageRecords()
        {
            MeDiag.Channel.SendRequest(new GetCoverageDataRequest { ClearCoverageData = 1 });
            // What every -getCoverageData run sends before it reads the records.
            MeDiag.Platform.MEConfigurationRefresh();
            MeDiag.Platform.GetMEConfig(true);

            var first = MeDiag.Channel.SendRequest(new GetCoverageDataRequest { Condition = 0xFF });

            Assert.Equal(DiagnosticResponseStatus.Status_Get_DataCoverage_End_Of_Data, first.Status);
        }

        [Fact]
        public void EveryFeatureATestRequiresIsInTheBitsTheProgramReads()
        {
            // PlatformConfig.FWFeatures keeps bits 0-12 of the firmware's features.
            var tests = new ComplianceTestControler(null).TestsArray;
            Assert.All(tests, t => Assert.Equal(0UL, (ulong)t.RequiredFeatures & ~0x1FFFUL));

            // The aliases keep the names the program shows (the disabled-test message, the FW-type menu).
            Assert.Equal("NodeManager", FWFeatures.SDRS.ToString());
            Assert.Equal("IntelME", FWFeatures.IME_FW_UPDATE_AMT_BASE_ON.ToString());

            MeDiag.Platform.MEConfigurationRefresh();
            foreach (var id in new[] { "NM_005", "NM_007", "NM_012", "NM_014", "NM_Policy_001", "NM_Policy_002", "PTAS_001", "PTAS_002" })
                Assert.True(MeDiag.Platform.FWFeatures.HasFlag(tests.Single(t => t.TestNrName == id).RequiredFeatures), id);
        }

        [Fact]
        public void FastLimitingHoldsThePlatformInItsDrawRangeUnderTheLoadsOfLoadBat()
        {
            // NM_014 with the stand-in load applications of stubs/tools, started from their directory
            // (the test upper-cases the whole line, so a name without a path).
            string tools = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(MeDiag).Assembly.Location), "..", "..", "..", "..", "stubs", "tools"));
            var test = new ComplianceTestControler(null).TestsArray.Single(t => t.TestNrName == "NM_014");
            TextReader savedIn = Console.In;
            TextWriter savedOut = Console.Out;
            string savedCpu = ComplianceTest.CPUloadApp, savedMem = ComplianceTest.MEMloadApp, savedDirectory = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = tools;
                ComplianceTest.CPUloadApp = "LOAD.BAT CPU 100 10";
                ComplianceTest.MEMloadApp = "LOAD.BAT MEM 100 10";
                Console.SetIn(new StringReader("o\no\no\n"));
                Console.SetOut(new StringWriter());
                test.Run(MeDiag.Channel);

                Assert.True(test.Result == TestResultType.Passed, test.TestParamOut);
            }
            finally
            {
                Console.SetIn(savedIn);
                Console.SetOut(savedOut);
                ComplianceTest.CPUloadApp = savedCpu;
                ComplianceTest.MEMloadApp = savedMem;
                Environment.CurrentDirectory = savedDirectory;
                EndLoads();
            }
            Assert.Equal(_firmware.UnlimitedDraw(FirmwareState.PlatformDomain), _firmware.PlatformPower);
            Assert.Equal((uint)(_firmware.CpuCount * _firmware.CpuWatts), _firmware.CpuPower);
        }

        /// <summary>Ends the loads LOAD.BAT marks as running (it removes its mark when told to end).</summary>
        private static void EndLoads()
        {
            foreach (var mark in Directory.Exists(FirmwareState.LoadDirectory) ? Directory.GetFiles(FirmwareState.LoadDirectory, "load-*") : new string[0])
            {
                int pid;
                if (!int.TryParse(File.ReadAllText(mark).Split(' ').Last().Trim(), out pid))
                    continue;
                using (var kill = Process.Start(new ProcessStartInfo("kill", pid.ToString()) { UseShellExecute = false }))
                    kill.WaitForExit();
                for (int i = 0; i < 50 && File.Exists(mark); i++)
                    System.Threading.Thread.Sleep(100);
            }
        }

        [Fact]
        public void NmDebugPowerReadingsKeepOneMessageNumber()
        {
            var frames = new List<MDESNmDebug>();
            Action<Common.Communication.SMBUS.SMBusFrame> collect = f => { var nm = f as MDESNmDebug; if (nm != null) lock (frames) frames.Add(nm); };
            SimulatedFirmware.Instance.FramePushed += collect;
            try
            {
                MeDiag.Channel.SendRequest(new DiagnosticRequest("TurnLoggerOn"));
                System.Threading.Thread.Sleep(2500);
            }
            finally
            {
                MeDiag.Channel.SendRequest(new DiagnosticRequest("TurnLoggerOff"));
                SimulatedFirmware.Instance.FramePushed -= collect;
            }

            lock (frames)
            {
                // Two ticks, one reading of each domain per tick: one table per domain in the NM debug view.
                Assert.True(frames.Count >= 2 * 3, frames.Count.ToString());
                Assert.All(frames, f => Assert.Equal(1UL, f.MdesNmDbgMsgNum));
                Assert.Equal(3, frames.Select(f => f.DomainId).Distinct().Count());
            }
        }

        [Fact]
        public void UmaSettingOfFirmwareXmlSetsTheOperationState()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sim-uma-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var xml = System.Xml.Linq.XDocument.Load(FirmwareState.DefaultPath);
                string path = Path.Combine(dir, FirmwareState.FileName);
                // Default identity: no setting, the health check's operation state of its segment (M0 without UMA).
                Assert.Null(_firmware.Uma);
                Assert.Equal(FirmwareState.OperationStateM0WithoutUma, (_firmware.FwStatus >> 6) & 7);

                xml.Root.Element("Me").SetAttributeValue("Uma", "true");
                xml.Save(path);
                // What PTT_001 and UMA_001 (after DRAM init done) read: 0x245 in the low bits.
                Assert.Equal(0x245u, new FirmwareState(path).FwStatus & 0x3FF);

                xml.Root.Element("Me").SetAttributeValue("Uma", "false");
                xml.Save(path);
                Assert.Equal(FirmwareState.OperationStateM0WithoutUma, (new FirmwareState(path).FwStatus >> 6) & 7);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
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
