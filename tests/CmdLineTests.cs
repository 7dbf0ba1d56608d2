using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELBERIA.CmdLine;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;
using Common.Simulation;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>Runs the program's command line as Program.Main does, with its console captured.</summary>
    internal static class ProgramConsole
    {
        /// <summary>Main's command-line branch: the exit code comes back in exitCode, the printed text is returned.</summary>
        public static string RunAnswering(TextReader input, out int exitCode, params string[] args)
        {
            TextWriter savedOut = Console.Out;
            TextReader savedIn = Console.In;
            var output = new StringWriter();
            Console.SetOut(output);
            // A question nobody answers reads end of input instead of waiting for a key.
            Console.SetIn(input);
            try
            {
                var manager = new CmdLineManager(new[] { "BELBERIA.exe" }.Concat(args).ToArray());
                if (!manager.TryFindOption())
                {
                    Program.displayHelp();
                    exitCode = 1;
                }
                else
                    exitCode = manager.TryParseAndRun() ? 0 : 1;
            }
            finally
            {
                Console.SetOut(savedOut);
                Console.SetIn(savedIn);
            }
            return output.ToString();
        }

        public static string Run(out int exitCode, params string[] args)
        {
            return RunAnswering(new StringReader(""), out exitCode, args);
        }
    }

    /// <summary>Console answers of an operator who reboots the platform before the answer numbered rebootBefore.</summary>
    public sealed class RebootingOperator : StringReader
    {
        private readonly int _rebootBefore;
        private int _answers;

        public RebootingOperator(string answers, int rebootBefore) : base(answers)
        {
            _rebootBefore = rebootBefore;
        }

        public override string ReadLine()
        {
            if (++_answers == _rebootBefore)
                Reboot();
            return base.ReadLine();
        }

        /// <summary>The reboot restarts the simulated ME, a second after what came before (the firmware's timestamps count seconds).</summary>
        public static void Reboot()
        {
            System.Threading.Thread.Sleep(1000);
            SimulatedFirmware.Instance.State.ResetMe();
        }
    }

    /// <summary>Temporary folders of one test, deleted after it.</summary>
    public abstract class WithTempDirs : IDisposable
    {
        private readonly List<string> _dirs = new List<string>();

        protected string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "belberia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            _dirs.Add(dir);
            return dir;
        }

        public void Dispose()
        {
            foreach (string dir in _dirs)
                Directory.Delete(dir, true);
        }
    }

    /// <summary>The command-line jobs (-ver, -help, -stateReport, -getCoverageData, -clearCoverageData, -testsCmdLine).</summary>
    public class CommandLineTests : WithTempDirs
    {
        private readonly FirmwareState _firmware = SimulatedFirmware.Instance.State;

        [Fact]
        public void VerPrintsTheProgramVersionAndEndsWithZero()
        {
            int exitCode;
            string output = ProgramConsole.Run(out exitCode, "-ver");

            Assert.Equal(0, exitCode);
            Assert.Contains("Version: " + typeof(MeDiag).Assembly.GetName().Version, output);
        }

        [Fact]
        public void HelpPrintsTheUsageAndEveryReport()
        {
            int exitCode;
            string output = ProgramConsole.Run(out exitCode, "-help");

            Assert.Equal(0, exitCode);
            Assert.Contains("BELBERIA.exe [-ver]", output);
            Assert.Contains("-getCoverageData [<dir>]", output);
            Assert.NotEmpty(MeDiag.ReportsList);
            foreach (IReport report in MeDiag.ReportsList)
                Assert.Contains("<" + report.ShortName + "> - " + report.Name, output);
        }

        [Fact]
        public void ArgumentsNoOptionAcceptsAreRefusedWithTheHelp()
        {
            int exitCode;
            string output = ProgramConsole.Run(out exitCode, "-bogus");
            Assert.Equal(1, exitCode);
            Assert.StartsWith("Arguments error. Unsupported option: -bogus", output);
            Assert.Contains("BELBERIA.exe [-ver]", output);

            Assert.Contains("Arguments error. Missing argument for -logFile switch.", ProgramConsole.Run(out exitCode, "-stateReport", "-logFile"));
            Assert.Equal(1, exitCode);
            Assert.Contains("Arguments error. Invalid value specified for -logFile switch.", ProgramConsole.Run(out exitCode, "-stateReport", "-logFile", "-interface"));
            Assert.Equal(1, exitCode);
            // One report per run; the name must come right after the switch.
            Assert.Contains("Arguments error. Unsupported option in this context: Heci", ProgramConsole.Run(out exitCode, "-stateReport", "Nm", "Heci"));
            Assert.Equal(1, exitCode);
        }

        [Fact]
        public void StateReportWritesTheReportOfTheFirmwareToTheLogFile()
        {
            string log = Path.Combine(TempDir(), "health");

            int exitCode;
            string output = ProgramConsole.Run(out exitCode, "-stateReport", "MeFwHealth", "-interface", "smbus", "-logFile", log);

            Assert.Equal(0, exitCode);
            Assert.Contains("PARAMETERS USED FOR REPORTS:", output);
            string report = File.ReadAllText(log + ".txt");
            Assert.Contains("-= [ME FW Health Check] report generation start:", report);
            Assert.Contains(string.Format("ME FW VER: {0}.{1}.{2}.{3} (Operational)", _firmware.Major, _firmware.Minor, _firmware.Hotfix, _firmware.Build), report);
            Assert.Contains("SELF TEST: No Error", report);
        }

        [Fact]
        public void StateReportRunsNothingOnArgumentsItCannotServe()
        {
            string log = Path.Combine(TempDir(), "report");
            int exitCode;

            Assert.Contains("Error: Invalid report name", ProgramConsole.Run(out exitCode, "-stateReport", "NoSuchReport", "-interface", "smbus", "-logFile", log));
            Assert.Equal(1, exitCode);
            Assert.Contains("Error: Cannot use -aardvarkPort on RMCP_PLUS interface.", ProgramConsole.Run(out exitCode, "-stateReport", "Nm", "-interface", "rmcpp", "-aardvarkPort", "0", "-logFile", log));
            Assert.Equal(1, exitCode);
            Assert.False(File.Exists(log + ".txt"));

            // An existing log file is kept when the user declines to override it.
            File.WriteAllText(log + ".txt", "earlier");
            string output = ProgramConsole.RunAnswering(new StringReader("n\n"), out exitCode, "-stateReport", "MeFwHealth", "-interface", "smbus", "-logFile", log);
            Assert.Contains("already exists. Do you want to override this file ?", output);
            Assert.Contains("Error: Could not create reports log file.", output);
            Assert.Equal(1, exitCode);
            Assert.Equal("earlier", File.ReadAllText(log + ".txt"));
        }

        [Fact]
        public void NmReportNamesThePolicyThatLimitsADomain()
        {
            // A power policy on the platform domain (0) below its nominal draw limits it; the memory domain (2) stays free.
            const byte policyId = 0x42;
            SetPlatformPolicy(policyId, add: true);
            try
            {
                string log = Path.Combine(TempDir(), "nm");
                int exitCode;
                ProgramConsole.Run(out exitCode, "-stateReport", "Nm", "-interface", "smbus", "-logFile", log);

                Assert.Equal(0, exitCode);
                string report = File.ReadAllText(log + ".txt");
                Assert.Contains("Limiting Policy: " + policyId + ", Domain: 0", report);
                Assert.Contains("Limiting Policy: None, Domain: 2", report);
            }
            finally
            {
                SetPlatformPolicy(policyId, add: false);
            }
        }

        private static void SetPlatformPolicy(byte policyId, bool add)
        {
            MeDiag.SMBusInitialization("SMBus", 0);
            MeDiag.Channel.Open();
            try
            {
                var response = (IpmiResponse)MeDiag.Channel.SendRequest(new SetNodeManagerPolicyRequest
                {
                    IntelManufacturerID = 0x157,
                    DomainID = 0,
                    PolicyEnabled = add,
                    PolicyID = policyId,
                    PolicyTriggerType = PolicyTriggerType.NoPolicyTrigger,
                    PolicyConfigurationAction = (byte)(add ? 1 : 0),
                    PolicyTargetLimit = 100,
                    CorrectionTimeLimit = 6000,
                    StatisticsReportingPeriod = 1,
                });
                Assert.Equal(0, (int)response.CompCode);
            }
            finally
            {
                MeDiag.Channel.Close();
            }
        }

        [Fact]
        public void CoverageOfACommandRunBeforeAClearIsGoneAfterIt()
        {
            // A command the coverage jobs do not send themselves: its record is (group, command code, statement).
            var request = new NMGetLimitingPolicyIDRequest { Mode = 0 };
            string record = string.Format("{0};{1};255", request.CommandDefinition.Group, request.CommandDefinition.Command);
            MeDiag.SMBusInitialization("SMBus", 0);
            MeDiag.Channel.Open();
            MeDiag.Channel.SendRequest(request);
            MeDiag.Channel.Close();
            try
            {
                int exitCode;
                string before = TempDir(), after = TempDir();

                ProgramConsole.Run(out exitCode, "-getCoverageData", before);
                Assert.Equal(0, exitCode);
                Assert.Contains(record, File.ReadAllLines(Directory.GetFiles(before, "coverage_data_*.dat").Single()));

                string cleared = ProgramConsole.Run(out exitCode, "-clearCoverageData");
                Assert.Equal(0, exitCode);
                Assert.Contains("Status: " + DiagnosticResponseStatus.Status_Ok, cleared);

                ProgramConsole.Run(out exitCode, "-getCoverageData", after);
                Assert.Equal(0, exitCode);
                Assert.DoesNotContain(record, File.ReadAllLines(Directory.GetFiles(after, "coverage_data_*.dat").Single()));
            }
            finally
            {
                // The coverage jobs leave their SMBus channel open (the program exits after them).
                MeDiag.Channel.Close();
            }
        }

        [Fact]
        public void TestsCmdLineRunsTheEnabledTestsOfItsFileOneAfterAnother()
        {
            string xml = Path.Combine(TempDir(), "tests.xml");
            File.WriteAllText(xml,
                "<MeDiag>" +
                "<Test id=\"NM_PTU_007\" name=\"\"><Params>enabled</Params></Test>" +
                "<Test id=\"NM_Misc_003\" name=\"\"><Params>disabled</Params></Test>" +
                "<Test id=\"NM_DCMIAPI_001\" name=\"\"><Params>enabled</Params></Test>" +
                "</MeDiag>");

            // NM_PTU_007 asks the operator twice (boot to OS, reboot): both answered OK, the second after the reboot.
            int exitCode;
            string output = ProgramConsole.RunAnswering(new RebootingOperator("o\no\n", 2), out exitCode, "-testsCmdLine", xml);

            Assert.Equal(0, exitCode);
            Assert.Contains("PARAMETERS USED FOR TESTS:", output);
            int dcmi = output.IndexOf("Test NM_DCMIAPI_001 done, status: Passed!");
            int ptu = output.IndexOf("Test NM_PTU_007 done, status: Passed!");
            Assert.True(dcmi >= 0 && ptu > dcmi, output);
            Assert.DoesNotContain("Starting test: NM_Misc_003", output);
            Assert.EndsWith("Program finished." + Environment.NewLine, output);
        }
    }
}
