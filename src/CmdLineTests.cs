/*
 * Runs the compliance tests from the console. testsInit must be called first: it initializes the
 * diagnostic layers and copies load-app paths and limits from the arguments into ComplianceTest's
 * static settings. It then loads the test list from an XML file, offering to generate a default
 * tests.xml from the controller's tests when the given path does not exist. runTests then opens
 * the chosen channel and reads the firmware configuration. It drops selected tests that the
 * channel, platform or features cannot support, enables the rest on the controller, and polls its
 * global state every 500 ms until the controller says it should finish.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using BELBERIA.ComplianceTests;
using System.IO;
using System.Text;
using System.Xml;
using System.Linq;
using BELBERIA.CmdLine;

namespace BELBERIA
{
    class CmdLineTests : ApplicationContext
    {
        private const string DEFAULT_CONFIGURATION_FILE = "tests.xml";

        private TestLog log;
        private ComplianceTestControler complianceTestControler;
        private System.DateTime dtLocal;

        private Byte[][][] platforms;
        /// <summary>
        /// testsId and testsEnabled are parallel arrays filled by LoadTestsXmlFile: index i holds a
        /// test id and whether it should run. runTests clears the flag of any test it finds
        /// unsupported.
        /// </summary>
        private String[] testsId;
        private bool[] testsEnabled;

        private TestsRequester testsRequester;
        private System.Drawing.Point requesterBoxLocation = new Point(0, 0);
        /// <summary>
        /// Text of the "Tests interrupted" message. runTests sets it when no test is enabled.
        /// </summary>
        private string guiMessageBoxText = "";
        private bool ShowingDialog;
        private System.Timers.Timer logTimer = new System.Timers.Timer();
        private XMLLoader xmlLoader;
        /// <summary>
        /// Counts the polls on which the finished or canceled message has been shown. When the
        /// count runs out, interactionCheck puts the state back to idle.
        /// </summary>
        private int MessageShowCnt;


        /// <summary>
        /// Receives progress messages from the controller and passes them to GuiUpdate.
        /// </summary>
        private void crossThreadGuiUpdateCallback(String message)
        {
            new tProcessStatus(GuiUpdate)(message);
        }

        void GuiUpdate(string message)
        {
            
        }
       
        public CmdLineTests() : base()
        {

            log = new TestLog();
            xmlLoader = new XMLLoader();
        }

        /// <summary>
        /// Returns false if the embedded data or the configuration file cannot be found, if the
        /// user declines to create or use a configuration file, or if generation fails. Returns
        /// true once the test list is loaded.
        /// </summary>
        public bool testsInit(TestInitArguments args)
        {
            try
            {
                // Starts with all server segments and no firmware features. runTests initializes
                // again with the segment and features read from the firmware.
                MeDiag.InitializeDiagnostic(Common.ServerSegment.AllSegments, Common.Communication.FWFeatures.None);
                MeDiag.InitializeIpmi(Common.ServerSegment.AllSegments, Common.Communication.FWFeatures.None);
                Common.Communication.Trace.MDES.InitializeMDES();

                platforms = XMLLoadedData.DebugCmds.platforms;
                ComplianceTest.BootTestTimeout = args.BootTestTimeout;
                ComplianceTest.CPUloadApp = args.CpuLoadAppPath;
                ComplianceTest.MEMloadApp = args.MemLoadAppPath;
                ComplianceTest.PowerReadApp = args.PowerReadAppPath;
                ComplianceTest.HPIOLoadApp = args.HpioLoadAppPath;
                ComplianceTest.ExpectedMICcards = args.ExpectedMicCards;
                ComplianceTest.TestMICAddressBMC = args.BmcAddress;
                ComplianceTest.HighCpuLoadApp = args.HighCpuLoadAppPath;
                ComplianceTest.MediumCpuLoadApp = args.MediumCpuLoadAppPath;
                ComplianceTest.LowCpuLoadApp = args.LowCpuLoadAppPath;
            }
            catch (System.IO.FileNotFoundException)
            {
                Console.WriteLine("Error: Could not find embedded source.xml file", "XML file not found");
                return false;
            }

            // The controller must exist before the configuration check, because
            // generateTestsXmlFile builds the default file from its test list.
            complianceTestControler = new ComplianceTestControler(null);
            complianceTestControler.RegisterProcessMessageCallback(crossThreadGuiUpdateCallback);
            testsRequester = new TestsRequester();

            // Check if the configuration file exists
            try
            {
                if (!File.Exists(args.XmlPath))
                {
                    // From here on the default file name is used whatever the answers. Example:
                    // answering y to generate, then n to overwrite, keeps the existing tests.xml,
                    // and a final y loads it.
                    args.XmlPath = DEFAULT_CONFIGURATION_FILE;
                    // File not exists, ask user if the default one should be used
                    if (askCmdLineYesNoQuestion("You have specified an incorrect or non-existing configuration file.\nDo you want to generate a default configuration file now?", "y", "n"))
                    {
                        if (File.Exists(DEFAULT_CONFIGURATION_FILE))
                        {
                            // Default configuration exists, ask user if it should be ovewritten
                            if(askCmdLineYesNoQuestion("The default configuration file \"tests.xml\" already exist.\nDo you want to overwrite the existing file?", "y", "n"))
                            {
                                // Generate sefault configuration
                                if (generateTestsXmlFile())
                                    Console.WriteLine("The configuration file has been generated successfully.");
                                else
                                {
                                    Console.WriteLine("Error: An error occurred during generation of configuration file.");
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            if (generateTestsXmlFile())
                                Console.WriteLine("The configuration file has been generated successfully.");
                            else
                            {
                                Console.WriteLine("Error: An error occurred during generation of configuration file.");
                                return false;
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error: Tests can not be run without a configuration file.\nProgram will be terminated");
                        return false;
                    }

                    // Default configuration should be used
                    if (!askCmdLineYesNoQuestion("Do you want to use your current \"tests.xml\" file?", "y", "n"))
                    {
                        Console.WriteLine("Error: Tests can not be run without a configuration file.\nProgram will be terminated");
                        return false;
                    }
                }

                // Fills testsId and testsEnabled from the chosen file. A FileNotFoundException
                // here ends initialization with false.
                xmlLoader.LoadTestsXmlFile(args.XmlPath, ref testsId, ref testsEnabled);
            }
            catch (System.IO.FileNotFoundException)
            {
                Console.WriteLine("Error: Could not find " + args.XmlPath + " XML file not found");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes tests.xml in the working directory with a MeDiag root and one Test element per
        /// controller test. Each has id and name attributes and a Params child reading "enabled"
        /// for mandatory tests and "disabled" otherwise. Returns false only if testsInit has not
        /// yet created the controller.
        /// </summary>
        public bool generateTestsXmlFile()
        {
            if (complianceTestControler == null)
                return false;

            // Add XML settings
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // UTF-8 without a byte order mark.
            settings.Encoding = new UTF8Encoding(false);

            using (XmlWriter xmlFile = XmlWriter.Create(DEFAULT_CONFIGURATION_FILE, settings))
            {
                // The current year goes into the header comment that is written before the root
                // element.
                string year = DateTime.Now.Year.ToString();

                xmlFile.WriteComment("/**\n*   @file tests.xml\n*\n*   @brief\n*\n*   @verbatim\n*   INTEL CONFIDENTIAL\n*   Copyright " + year + " Intel Corporation All Rights Reserved. The source code\n*   contained or described herein and all documents related to the source code\n*   (\"Material\") are owned by Intel Corporation or its suppliers or licensors.\n*   Title to the Material remains with Intel Corporation or its suppliers and\n*   licensors. The Material contains trade secrets and proprietary and\n*   confidential information of Intel or its suppliers and licensors. The\n*   Material is protected by worldwide copyright and trade secret laws and\n*   treaty provisions. No part of the Material may be used, copied, reproduced,\n*   modified, published, uploaded, posted, transmitted, distributed, or\n*   disclosed in any way without Intel's prior express written permission.\n*\n*   No license under any patent, copyright, trade secret or other intellectual\n*   property right is granted to or conferred upon you by disclosure or delivery\n*   of the Materials, either expressly, by implication, inducement, estoppel or\n*   otherwise. Any license under such intellectual property rights must be\n*   express and approved by Intel in writing.\n*   @endverbatim\n*\n*/");
                xmlFile.WriteStartElement("MeDiag");

                foreach (IComplianceTest testItem in complianceTestControler.TestsArray)
                {
                    xmlFile.WriteStartElement("Test");
                    xmlFile.WriteAttributeString("id", testItem.TestNrName);
                    xmlFile.WriteAttributeString("name", testItem.Name);
                    xmlFile.WriteElementString("Params", testItem.Mandatory ? "enabled" : "disabled");
                    xmlFile.WriteEndElement();
                }

                xmlFile.WriteEndElement();
                xmlFile.Flush();
            }

            return true;
        }
       
        /// <summary>
        /// Asks again until the typed line equals one of the two answers, ignoring case. So "Y"
        /// counts as "y", but " y" with a leading space does not.
        /// </summary>
        public static bool askCmdLineYesNoQuestion(string yesNoQuestion, string positiveAnswer = "y", string negativeAnswer = "n")
        {
            Console.WriteLine(yesNoQuestion + " (" + positiveAnswer + "/" + negativeAnswer + ")");
            string answer;
            while (true)
            {
                answer = Console.ReadLine();
                if (answer.Equals(positiveAnswer, StringComparison.OrdinalIgnoreCase))
                    return true;
                else if (answer.Equals(negativeAnswer, StringComparison.OrdinalIgnoreCase))
                    return false;
                else
                    Console.WriteLine("Error: Incorrect answer. Please try again.");
            }
        }

        /// <summary>
        /// Shows a modal TestsRequester at requesterBoxLocation unless one is already showing.
        /// ShowingDialog is cleared only when the dialog returns something other than None. Until
        /// then, later calls return None at once without showing anything.
        /// </summary>
        private System.Windows.Forms.DialogResult ShowMessageDialog(String newMessage, String newTitle, bool okButtonEn, bool cancelButtonEn)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;
            if (!ShowingDialog)
            {
                ShowingDialog = true;
                using (var form = new TestsRequester(requesterBoxLocation))
                {
                    result = form.ShowDialog( newMessage,  newTitle,  okButtonEn,  cancelButtonEn, requesterBoxLocation);
                }
                if (result != DialogResult.None)
                {
                    ShowingDialog = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Called on every poll of runTests to keep the status box in step with the controller's
        /// global state.
        /// </summary>
        private void interactionCheck()
        {


            //The compliance test control can only use one thread at the time
            lock (Program.mutexLock)
            {
                switch (this.complianceTestControler.GlobalTestsState)
                {
                    case GlobalTestsStateType.TestsIdle:
                        this.MessageShowCnt = 0;
                        break;

                    case GlobalTestsStateType.TestsRunning:
                        this.testsRequester.Show("Performing tests. Please wait...", "Tests runnning", this.requesterBoxLocation);
                        this.MessageShowCnt = 0;
                        break;

                    case GlobalTestsStateType.TestsFinished:
                        this.testsRequester.Show("Tests have been completed.", "Tests completed", this.requesterBoxLocation);
                        // The finished message stays for 11 calls: the counter climbs from 0 to
                        // 10, and the call that finds it at 10 sets the state back to idle.
                        if (this.MessageShowCnt < 10)
                        {
                            this.MessageShowCnt = this.MessageShowCnt + 1;
                        }
                        else
                        {
                            this.complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsIdle;
                            this.MessageShowCnt = 0;
                        }

                        break;

                    case GlobalTestsStateType.TestsCanceled:
                        this.testsRequester.Show(this.guiMessageBoxText, "Tests interrupted", this.requesterBoxLocation);
                        // Same scheme with a limit of 15, so the interruption message stays for 16
                        // calls.
                        if (this.MessageShowCnt < 15)
                        {
                            this.MessageShowCnt = this.MessageShowCnt + 1;
                        }
                        else
                        {
                            this.complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsIdle;
                            this.MessageShowCnt = 0;
                        }
                        break;
                }
            }
        }

        public void runTests(Common.Communication.ChannelType channel, uint? deviceId)
        {

            // Example: UseConfigDefault with no device id opens SMBus with device id 0.
            if (channel == Common.Communication.ChannelType.UseConfigDefault)
                channel = Common.Communication.ChannelType.SMBus;

            if (!deviceId.HasValue)
                deviceId = 0;

            // Any failure while opening the channel or checking the firmware prints a message and
            // returns before any test is enabled.
            try
            {
                switch (channel)
                {
                    case Common.Communication.ChannelType.SMBus:
                        MeDiag.SMBusInitialization("SMBus", deviceId);
                        break;
                    case Common.Communication.ChannelType.IPMB:
                        MeDiag.IPMBInitialization("IPMB", deviceId);
                        break;
                    case Common.Communication.ChannelType.RMCPP:
                        MeDiag.RMCPPInitialization();
                        break;
                }

                // Open errors are only printed here. The IsOpen check below turns them into a
                // MeDiagException, which the general handler reports.
                try
                {
                    MeDiag.Platform.Channel = MeDiag.Channel;
                    MeDiag.Channel.Open();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message);
                }


                if (!MeDiag.Channel.IsOpen)
                    throw new Common.MeDiagException(String.Format("Failed to open {0} channel. Check your configuration in GUI", MeDiag.Channel.Type));

                //check if recovery firmware
                if (MeDiag.Platform.GetFWState() == IgnitionDiagnostics.Fwsts1CurrentStateType.Recovery)
                    throw new Common.MeDiagException("Could not get ME configuration due to ME firmware running in recovery mode.");

                // This configuration drives both the second initialization and the platform and
                // feature checks below.
                Common.MeConfigType meConfig = MeDiag.Platform.GetMEConfig(true);
                MeDiag.InitializeDiagnostic(meConfig.PlatformType.ServerSegment, meConfig.Features);
                MeDiag.InitializeIpmi(meConfig.PlatformType.ServerSegment, meConfig.Features);

                for (int i = 0; i < testsId.Length; i++)
                {
                    // disable tests not supported by channel
                    if (testsEnabled[i])
                    {
                        string testNrName = testsId[i];
                        IComplianceTest testItem = this.complianceTestControler.TestsArray.FirstOrDefault(t => t.TestNrName == testNrName);

                        if (testItem != null)
                        {
                            // RequiredChannel must include the current channel. After a channel
                            // mismatch the remaining checks are skipped. After a platform mismatch
                            // the feature check still runs but finds the test already disabled.
                            if (!testItem.RequiredChannel.HasFlag(channel))
                            {
                                testsEnabled[i] = false;
                                Console.WriteLine(String.Format("Test \"{0} - {1}\" can not be runned on the current interface." + Environment.NewLine + "Test has been disabled." + Environment.NewLine, testItem.TestNrName, testItem.Name));
                                continue;
                            }

                            if (!testItem.RequiredPlatformType.Contains(meConfig.PlatformType.ServerSegment))
                            {
                                testsEnabled[i] = false;
                                Console.WriteLine(String.Format("Test \"{0} - {1}\" can not be runned on the current platform." + Environment.NewLine + "Test has been disabled." + Environment.NewLine, testItem.TestNrName, testItem.Name));
                            }

                            // HasFlag needs every bit of RequiredFeatures to be set in the
                            // firmware's features, so a test with no required features always
                            // passes.
                            if (testsEnabled[i] && !meConfig.Features.HasFlag(testItem.RequiredFeatures))
                            {
                                testsEnabled[i] = false;
                                Console.WriteLine(String.Format("Test \"{0} - {1}\" requires specific features: {2}." + Environment.NewLine + "Test has been disabled." + Environment.NewLine, testItem.TestNrName, testItem.Name, testItem.RequiredFeatures));
                            }
                        }
                    }
                }
            }
            catch (Common.Communication.CommChannelException ccex)
            {
                Console.WriteLine("Communication Error: " + ccex.Message);
                return;
            }
            catch (Common.Communication.CommDeviceException cdex)
            {
                Console.WriteLine("Aardvark Error: " + cdex.Message);
                return;
            }
            catch (TypeInitializationException tv)
            {
                var innerException = tv.InnerException;

                // The types are compared exactly, so only a DllNotFoundException itself, not a
                // subclass, prints the adapter message.
                if (innerException.GetType() == new DllNotFoundException().GetType())
                 Console.WriteLine("Error: Unable to load SMBus Adapter DLL Library");
                else
                    Console.WriteLine(tv.ToString());

                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return;
            }

            // Earlier results are cleared and every test disabled, so only tests still flagged in
            // testsEnabled run.
            complianceTestControler.ClearTestResults();

            // Disable all tests before enabling current ones
            this.complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsIdle;
            foreach (IComplianceTest testStep in complianceTestControler.TestsArray)
                testStep.Enable = false;

            // Enable selected tests
            for (int i = 0; i < testsId.Length; i++)
            {
                bool testFound = false;

                if (testsEnabled[i])
                {
                    // Every controller test with a matching id is enabled. An id with no match is
                    // reported and skipped.
                    foreach (IComplianceTest test in complianceTestControler.TestsArray)
                    {
                        if (test.TestNrName == testsId[i])
                        {
                            testFound = true;
                            test.Enable = true;
                        }

                    }

                    // Error if provided test ID not found in list of tests
                    if (!testFound)
                        Console.WriteLine("\n\rError: Test " + testsId[i] + " not found!");
                }
            }

            // Get first test for execution
            IComplianceTest currentlyRunninTestStep = this.complianceTestControler.FindNextTest(null);

            // With nothing enabled, the state goes straight to canceled. The first poll then shows
            // "All tests are disabled", and the loop ends at once because the test step is null.
            if(currentlyRunninTestStep == null)
            {
                this.complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsCanceled;
                this.guiMessageBoxText = "All tests are disabled in configuration file.";
            }
            else
            {
                this.complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsRunning;
                // The controller starts from the first enabled test. From here on this method only
                // polls its state.
                this.complianceTestControler.RunTestsExecutionPrerequisites(currentlyRunninTestStep);
            }
           

            // Start log timer
            this.log.timerTickNr = 0;
            // The log's tick counter is reset just before this 50 ms timer starts.
            this.logTimer.Interval = 50;
            this.logTimer.Start();
            this.dtLocal = System.DateTime.Now;

            // Polls every 500 ms, updating the status box each time, until the controller sets
            // AppShouldFinish.
            while (true)
            {
                this.interactionCheck();

                // Wait until all tests are done
                if (this.complianceTestControler.AppShouldFinish || currentlyRunninTestStep == null)
                    break;

                Thread.Sleep(500);
            }

            // Stop log timer
            this.logTimer.Stop();
            Thread.Sleep(500);

            // The channel is closed only if it exists and is still open.
            if (MeDiag.Channel != null && MeDiag.Channel.IsOpen)
                MeDiag.Channel.Close();

            Console.WriteLine("");
            Console.WriteLine("Program finished.");
        }
    }
}
