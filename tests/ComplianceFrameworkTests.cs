using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BELBERIA.CmdLine;
using BELBERIA.ComplianceTests;
using Common.Communication;
using Common.Simulation;
using Xunit;
using static BELBERIA.Tests.CommandWindow;

namespace BELBERIA.Tests
{
    /// <summary>The rules the compliance tests rest on: which tests may run, the tests.xml file, how a test ends.</summary>
    public class ComplianceFrameworkTests : WithTempDirs
    {
        [Fact]
        public void TestsTheChannelPlatformOrFeaturesCannotServeAreNotRun()
        {
            // The program started as a user does, on a firmware whose features lack Node Manager.
            string dir = TempDir();
            string bin = Path.GetDirectoryName(typeof(MeDiag).Assembly.Location);
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            var firmware = XDocument.Load(Path.Combine(dir, FirmwareState.FileName));
            var features = firmware.Root.Element("Features");
            features.Value = string.Join(", ", features.Value.Split(',').Select(f => f.Trim()).Where(f => f != "NodeManager"));
            firmware.Save(Path.Combine(dir, FirmwareState.FileName));
            File.WriteAllText(Path.Combine(dir, "tests.xml"),
                "<MeDiag>" +
                "<Test id=\"NM_DCMIAPI_001\" name=\"\"><Params>enabled</Params></Test>" +  // needs Node Manager
                "<Test id=\"NM_Misc_004\" name=\"\"><Params>enabled</Params></Test>" +     // KCS only
                "<Test id=\"NM_PTU_002\" name=\"\"><Params>enabled</Params></Test>" +      // not on this segment
                "<Test id=\"NO_SUCH_TEST\" name=\"\"><Params>enabled</Params></Test>" +
                "</MeDiag>");

            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "BELBERIA.exe") + "\" -testsCmdLine tests.xml")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            };
            string output;
            using (var program = Process.Start(start))
            {
                program.StandardInput.Close();
                var read = program.StandardOutput.ReadToEndAsync();
                if (!program.WaitForExit(60000))
                    program.Kill();
                output = read.Result;
            }

            Assert.Contains("Test \"NM_DCMIAPI_001 - Verify DCMI Mode activation functionality\" requires specific features", output);
            Assert.Contains("Test \"NM_Misc_004 - Get/Set Node Manager Power Draw Range\" can not be runned on the current interface.", output);
            Assert.Contains("Test \"NM_PTU_002 - NM PTU Launchability test (BIOS initiated)\" can not be runned on the current platform.", output);
            Assert.Contains("Error: Test NO_SUCH_TEST not found!", output);
            Assert.DoesNotContain("Starting test:", output);
            Assert.Contains("Program finished.", output);
        }

        [Fact]
        public void DefaultTestsFileListsEveryTestAndEnablesTheMandatoryOnes()
        {
            string savedDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TempDir();
            TextReader savedIn = Console.In;
            TextWriter savedOut = Console.Out;
            try
            {
                // No file given: generate the default tests.xml (y) and use it (y).
                Console.SetIn(new StringReader("y\ny\n"));
                Console.SetOut(new StringWriter());
                using (var tests = new CmdLineTests())
                    Assert.True(tests.testsInit(new TestInitArguments { XmlPath = "missing.xml" }));

                string[] ids = null;
                bool[] enabled = null;
                new XMLLoader().LoadTestsXmlFile("tests.xml", ref ids, ref enabled);

                var all = new ComplianceTestControler(null).TestsArray;
                Assert.NotEmpty(all);
                Assert.Equal(all.Select(t => t.TestNrName), ids);
                Assert.Equal(all.Select(t => t.Mandatory), enabled);
                Assert.Contains(false, enabled);
                Assert.Contains(true, enabled);
                Assert.Throws<FileNotFoundException>(() => new XMLLoader().LoadTestsXmlFile("missing.xml", ref ids, ref enabled));
            }
            finally
            {
                Console.SetIn(savedIn);
                Console.SetOut(savedOut);
                Environment.CurrentDirectory = savedDirectory;
            }
        }

        [Fact]
        public void TestThatCannotCompleteEndsFailedWithItsReason()
        {
            var all = new ComplianceTestControler(null).TestsArray;
            IComplianceTest ptu = all.Single(t => t.TestNrName == "NM_PTU_007");
            IComplianceTest dcmi = all.Single(t => t.TestNrName == "NM_DCMIAPI_001");
            TextReader savedIn = Console.In;
            TextWriter savedOut = Console.Out;
            MeDiag.SMBusInitialization("SMBus", 0);
            try
            {
                Console.SetOut(new StringWriter());
                // The operator answers both prompts, but no reboot restarts the ME: the characterization is the earlier one.
                Console.SetIn(new StringReader("o\no\n"));
                ptu.Run(MeDiag.Channel);
                Assert.Equal(TestResultType.Failed, ptu.Result);
                Assert.Contains("before the reboot", ptu.TestParamOut);
                // The operator cancels the first prompt.
                Console.SetIn(new StringReader("c\n"));
                ptu.Run(MeDiag.Channel);
                // No answer (a BMC that is not there): neither the test nor its clean-up gets through.
                dcmi.Run(new Rmcpp(1000, 0, 0x2C, "192.0.2.1", "admin", "admin", 3, 0, true, false, false));
            }
            finally
            {
                Console.SetIn(savedIn);
                Console.SetOut(savedOut);
                MeDiag.Channel.Close();
            }

            Assert.Equal(TestResultType.Failed, ptu.Result);
            Assert.Equal("Test interrupted", ptu.TestParamOut);
            Assert.Equal(TestResultType.Failed, dcmi.Result);
            Assert.Equal("Test internal error. Problem with restoring default values", dcmi.TestParamOut);
        }

        [Fact]
        public void BreakInTheWindowEndsTheRunAfterTheTestWhosePromptsTheOperatorAnswers()
        {
            using (var window = new CommandWindow())
            {
                MeDiag form = window.Connect(() => MeDiag.SMBusInitialization("SMBus", 0));
                var controller = Get<ComplianceTestControler>(form, "_complianceTestControler");
                var requester = Get<TestsRequester>(form, "testsRequester");
                window.Own(requester);
                var breakButton = Get<Button>(form, "BT_CmpTestsBreak");
                // The list fills once the platform the firmware reports is known.
                Pump(() => controller.TestsArray.Any(t => t.TestNrName == "PTT_002" && t.Enabled));
                foreach (IComplianceTest test in controller.TestsArray.Where(t => t.Enabled))
                    test.Checked = test.TestNrName == "NM_PTU_007" || test.TestNrName == "PTT_002";

                window.Run(form, "BT_CmpTests_Click");
                Pump(() => breakButton.Enabled);
                Assert.True(breakButton.Enabled);
                Call(form, "BT_CmpTestsBreak_Click", null, EventArgs.Empty);
                int answered = 0;
                Pump(() =>
                {
                    if (requester.Visible && Get<Button>(requester, "buttonOk").Visible && requester.DialogResult == DialogResult.None)
                    {
                        // The second prompt asks for the reboot that launches the characterization.
                        if (answered == 1)
                            RebootingOperator.Reboot();
                        Call(requester, "buttonOk_Click", null, EventArgs.Empty);
                        answered++;
                    }
                    return controller.GlobalTestsState == GlobalTestsStateType.TestsCanceled;
                });
                Pump(() => !breakButton.Enabled);

                var results = Get<ListView>(form, "Results_listView").Items.Cast<ListViewItem>().ToList();
                Assert.Equal(new[] { "NM_PTU_007" }, results.Select(r => r.Text));
                Assert.Equal(2, answered);
                Assert.Equal(TestResultType.Passed, controller.TestsArray.Single(t => t.TestNrName == "NM_PTU_007").Result);
                Assert.Equal("Tests have been cancelled.", form.guiMessageBoxText);
                Assert.False(breakButton.Enabled);
            }
        }
    }
}
