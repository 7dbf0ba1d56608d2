/*
 * Abstract base for compliance tests that ties each test to a row of a WinForms ListView, holds
 * the device channel, lets the test ask the user questions, and starts the external helper
 * programs it needs. Run(channel) logs the start, stores the channel in a wrapper whose Retries is
 * 1, and then calls the subclass's Run. A prompt from the test thread goes into RequestsToUser;
 * the UI side takes it with PopRequestToUser and answers with PushResponseFromUser. With no parent
 * window, prompts go to the console under Program.mutexLock. A helper program whose command line
 * is empty becomes a manual step that the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using BELBERIA.ComplianceTests;
using Common.Communication;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Linq;
using System.Collections.Concurrent;
using Common;

namespace BELBERIA
{
    /// <summary>
    /// IComparable lets a list of tests be sorted with CompareTo, which puts enabled rows first and
    /// then orders by test number.
    /// </summary>
    public abstract class ComplianceTest : ComplianceTests.IComplianceTest, IComparable<IComplianceTest>
    {
        // external apps
        public static String CPUloadApp;
        /// <summary>
        /// These command lines are read and upper-cased by GetExteralParameterValue, so each must
        /// be non-null there; an empty string makes the step manual.
        /// </summary>
        public static String MEMloadApp;
        public static String PowerReadApp;
        public static String HPIOLoadApp;
        public static String HighCpuLoadApp;
        public static String MediumCpuLoadApp;
        public static String LowCpuLoadApp;
        public static String TpmApp;
        public static int BootTestTimeout;
        /// <summary>
        /// Returned as a decimal string by GetExteralParameterValue for
        /// ExternalParameters.MIC_CARDS.
        /// </summary>
        public static int ExpectedMICcards;
        public static int TestMICAddressBMC;

        // The Intel manufacturer ID (IANA enterprise number 343), under each name the tests use.
        protected const int Intel_ManufacturerID = 0x157;
        protected const int IntelManufacturerId = 0x157;
        protected const int IntelEnterpriseNumber = 0x157;
        protected const int MANUFACTURE_ID_INTEL = 0x157;

        /// <summary>
        /// Filled by AskUser on the test thread and drained by the UI through PopRequestToUser, so
        /// both threads touch it and it needs the concurrent queue.
        /// </summary>
        protected ConcurrentQueue<TestsRequester.RequestToUser> RequestsToUser = new ConcurrentQueue<TestsRequester.RequestToUser>();
        /// <summary>
        /// Filled by PushResponseFromUser on the UI side; AskUser polls it until an answer appears.
        /// </summary>
        protected ConcurrentQueue<TestsRequester.ResponseFromUser> ResponsesFromUsers = new ConcurrentQueue<TestsRequester.ResponseFromUser>();

        /// <summary>
        /// Sets the same starting state that ClearResults restores.
        /// </summary>
        protected ComplianceTest()
        {
            TestParamOut = String.Empty;
            Result = TestResultType.Unknown;
        }


        #region public functions
        public string Name
        {
            get;
            protected set;
        }

        public string TestNrName
        {
            get;
            protected set;
        }

        public string Descripiton
        {
            get;
            protected set;
        }

        public List<ServerSegment> RequiredPlatformType
        {
            get;
            protected set;
        }

        public FWFeatures RequiredFeatures
        {
            get;
            protected set;
        }

        /// <summary>
        /// A plain flag, separate from Enabled, which is stored as the colour of the list row.
        /// </summary>
        public bool Enable
        {
            get;
            set;
        }

        public bool Interactive
        {
            get;
            protected set;
        }
        public bool Mandatory
        {
            get;
            protected set;
        }

        public ChannelType RequiredChannel
        {
            get;
            protected set;
        }

        public TestsGroup TestGroup
        {
            get;
            protected set;
        }

        public ExternalParameters ExternalParam
        {
            get;
            protected set;
        }


        /// <summary>
        /// Reset to Unknown by the constructor and by ClearResults.
        /// </summary>
        public TestResultType Result
        {
            get;
            set;
        }

        public String TestParamOut 
        {
            get;
            set;
        }

        // statuses for GUI
        public ListViewItem ListItem
        {
            get;
            protected set;
        }

        /// <summary>
        /// Must run before Enabled's setter, Checked's setter, Progress, Status, BackColor or Type
        /// is used, because those read or write ListItem, which is null until here.
        /// </summary>
        public void AddToListView(ListView listView)
        {
            // Column layout: 0 empty, 1 test number, 2 name, 3 description, 4 type, 5 progress, 6
            // status; Type, Progress and Status read indexes 4, 5 and 6.
            ListItem = new ListViewItem(new[] { String.Empty, TestNrName, Name, Descripiton, Interactive?"Interactive":"Boot", String.Empty, String.Empty });
            // The handler is attached to the whole ListView, so each test's handler runs for every
            // row; ListViewItemChecked filters on its own ListItem.
            listView.ItemChecked += ListViewItemChecked;
            listView.Items.Add(ListItem);
            // Each new row starts unchecked and grey, that is, disabled.
            Checked = false;
            Enabled = false;
        }

        /// <summary>
        /// Undoes a tick the user puts on a disabled row.
        /// </summary>
        public void ListViewItemChecked(Object sender, ItemCheckedEventArgs e)
        {
            // Setting Checked to false raises ItemChecked again, but Checked is then false, so the
            // second call does nothing and the handler cannot loop.
            if (e.Item == ListItem && Checked && !Enabled)
            {
                Checked = false;
            }
        }

        /// <summary>
        /// The enabled state is the row's ForeColor: Black means enabled and any other colour
        /// disabled; with no row yet the getter returns false.
        /// </summary>
        public Boolean Enabled
        {
            get
            {
                if (ListItem == null)
                    return false;
                return ListItem.ForeColor == Color.Black;
            }
            set
            {
                if (value)
                {
                    ListItem.ForeColor = Color.Black;
                }
                else
                {
                    // Disabling also unchecks, so a grey row can never stay ticked.
                    Checked = false;
                    ListItem.ForeColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// A request to check only sticks on an enabled row; on a disabled row it forces the box
        /// off.
        /// </summary>
        public Boolean Checked
        {
            get
            {
                if (ListItem == null)
                    return false;
                return ListItem.Checked;
            }
            set
            {
                if (value)
                {
                    if (Enabled)
                    {
                        ListItem.Checked = true;
                    }
                    else
                    {
                        ListItem.Checked = false;
                    }
                }
                else
                {
                    ListItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// Text of column 5 of the row.
        /// </summary>
        public String Progress
        {
            get
            {
                return ListItem.SubItems[5].Text;
            }
            set
            {
                ListItem.SubItems[5].Text = value;
            }
        }

        public String Status
        {
            get
            {
                return ListItem.SubItems[6].Text;
            }
            set
            {
                ListItem.SubItems[6].Text = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return ListItem.BackColor;
            }
            set
            {
                ListItem.BackColor = value;
            }
        }

        /// <summary>
        /// Holds "Interactive" or "Boot", fixed from Interactive when the row is created.
        /// </summary>
        public String Type
        {
            get
            {
                return ListItem.SubItems[4].Text;
            }
        }
        /// <summary>
        /// When null, ShowMessage and ShowInputDialog use the console instead of the UI queues.
        /// </summary>
        private Form _window = null;

        public void SetParentWindow(Form window)
        {
            _window = window;
        }

        /// <summary>
        /// Does not block; it returns false and leaves request at its default when no prompt is
        /// waiting.
        /// </summary>
        public bool PopRequestToUser(out TestsRequester.RequestToUser request)
        {
            return RequestsToUser.TryDequeue(out request);
        }

        public void PushResponseFromUser(TestsRequester.ResponseFromUser response)
        {
            ResponsesFromUsers.Enqueue(response);
        }

        /// <summary>
        /// The order matters: Channel is set before the subclass Run, because the Channel getter
        /// reads _channelWrapper.
        /// </summary>
        public void Run(ICommChannel channel)
        {
            ComplianceTestLogger.Logger.LogTestStart(this);
            Channel = channel;
            Run();
        }

        /// <summary>
        /// If exactly one of the two tests is enabled, the enabled one returns -1 and sorts first;
        /// otherwise the test numbers decide.
        /// </summary>
        public int CompareTo(IComplianceTest other)
        {
            // Enabled test is less that disabled one (this test should be before others)
            if (this.Enabled ^ other.Enabled)
            {
                if (!Enabled)
                {
                    return 1;
                }
                return -1;
            }

            // Test Nr could be simply string or composition of numbers splinted by point
            if (this.TestNrName.Contains('.') && other.TestNrName.Contains('.'))
            {
                // Composition of numbers
                var nr1 = TestNrName.Split('.');
                // Each dotted part is compared as an int, so "1.10" vs "1.9" gives [1,10] vs
                // [1,9], and 10 > 9 puts 1.10 after 1.9; a part that is not a number makes
                // int.Parse throw FormatException.
                var l1 =
                    nr1.Select(s => int.Parse(s))
                        .ToList();
                var nr2 = other.TestNrName.Split('.');
                var l2 =
                    nr2.Select(s => int.Parse(s))
                        .ToList();

                for (var i = 0; i < l1.Count && i < l2.Count; i ++)
                {
                    if (l1[i] != l2[i])
                    {
                        // The first part that differs decides the order.
                        return l1[i].CompareTo(l2[i]);
                    }
                }
                // longer nrs are bigger
                return -(l1.Count - l2.Count);
            }
            // Used when either number lacks a dot, so the compare goes by character codes: "10"
            // sorts before "9", and "2" sorts after "10.1" because '2' > '1'.
            return String.CompareOrdinal(TestNrName, other.TestNrName);
        }

        #endregion

        #region Implemented

        /// <summary>
        /// Restores the starting state so the test can run again.
        /// </summary>
        public void ClearResults()
        {
            TestParamOut = String.Empty;
            Result = TestResultType.Unknown;
        }

        /// <summary>
        /// The subclass's test body, called by Run(channel) after Channel is set.
        /// </summary>
        protected abstract void Run();

        #endregion

        #region protected functions

        /// <summary>
        /// Null until the Channel setter runs.
        /// </summary>
        private CommChannelWrapperWithRetries<Common.Communication.TimeoutException> _channelWrapper;

        /// <summary>
        /// Returns the wrapper, with its retries, only when the wrapper's Type is MicronFinaLib;
        /// other channel types get the base channel without retries.
        /// </summary>
        protected ICommChannel Channel
        {
            get
            {
                return (_channelWrapper.Type == ChannelType.MicronFinaLib) ?
                    _channelWrapper : _channelWrapper.BaseChannel;
            }
            set
            {
                // Each assignment builds a new wrapper around the given channel, so any earlier
                // wrapper is replaced.
                _channelWrapper = new CommChannelWrapperWithRetries<Common.Communication.TimeoutException>(value)
                {
                    Retries = 1
                };
            }
        }

        /// <summary>
        /// Always the unwrapped channel, whatever the channel type.
        /// </summary>
        protected ICommChannel BaseChannel
        {
            get
            {
                return _channelWrapper.BaseChannel;
            }
        }

        /// <summary>
        /// The UI thread takes the request from RequestsToUser and puts the answer into
        /// ResponsesFromUsers, and the wait has no timeout. Only a wait on the window's own thread
        /// keeps its message loop running with DoEvents: under Mono all windows share one X
        /// connection, which a worker thread must not pump.
        /// </summary>
        private TestsRequester.ResponseFromUser AskUser(TestsRequester.RequestToUser request)
        {
            RequestsToUser.Enqueue(request);
            TestsRequester.ResponseFromUser response;
            // Polls every 10 ms and returns only after the UI has pushed a response, so _window
            // must be set; both callers check it first.
            while (!ResponsesFromUsers.TryDequeue(out response))
            {
                if (!_window.InvokeRequired)
                    Application.DoEvents();
                Thread.Sleep(10);
            }
            return response;
        }

        /// <summary>
        /// With a window, the request goes through AskUser and the user's DialogResult comes back;
        /// without one, the prompt goes to the console.
        /// </summary>
        protected DialogResult ShowMessage(String message, String title, Boolean okButton = true, Boolean cancelButton = true, Point location = default(Point))
        {
            ComplianceTestLogger.Logger.LogUserRequest(message);
            if (_window != null) 
            {
                // We could wait for an user action now, without blocking a whole application
                var request = new TestsRequester.RequestToUser()
                {
                    Message = message,
                    ShowOkButton = okButton,
                    ShowCancelButton = cancelButton
                };
                return AskUser(request).Result;
            }
            else
            {
                // The lock stops prompts from several tests from mixing their console output and
                // input.
                lock (Program.mutexLock)
                {
                    Console.WriteLine("\n--- " + title + " ---");
                    Console.WriteLine(message);
                    Console.WriteLine("(Press o for OK, c for cancel.)");
                    // Reads lines until one starts with o/O (OK) or c/C (Cancel); empty lines and
                    // other text are ignored.
                    while (true)
                    {
                        var line = Console.ReadLine();
                        if (line.Length > 0)
                        {
                            if (line[0] == 'c' || line[0] == 'C')
                            {
                                return DialogResult.Cancel;
                            }
                            else if (line[0] == 'o' || line[0] == 'O')
                            {
                                return DialogResult.OK;
                            }
                        }
                        Thread.Sleep(10);
                    }
                }
            }
        }

        /// <summary>
        /// In window mode this returns at once: a background Task shows a TestsRequester window and
        /// closes it after displayFor; in console mode it only prints.
        /// </summary>
        private void ShowMessage(String message, String title, Point location, TimeSpan displayFor)
        {
            ComplianceTestLogger.Logger.LogUserRequest(message);
            if (_window != null)
            {
                Action task = () =>
                {
                    using (var window = new TestsRequester(new Point()))
                    {
                        window.Show(message, title, location);
                        Application.DoEvents();
                        // Polls in 100 ms steps, so a 5 s displayFor keeps the window up for about
                        // 50 sleeps.
                        var endTime = DateTime.Now + displayFor;
                        while (DateTime.Now < endTime)
                        {
                            Thread.Sleep(100);
                        }
                        window.Hide();
                        window.Close();
                    }
                };
                var windowShower = new Task(task);
                windowShower.Start();
                windowShower.Dispose();
            }
            else
            {
                lock (Program.mutexLock)
                {
                    Console.WriteLine("\n--- " + title + " ---");
                    Console.WriteLine(message);
                }
            }
        }

        /// <summary>
        /// Like ShowMessage, but text also returns what the user typed; in window mode it comes
        /// from response.Value.
        /// </summary>
        protected DialogResult ShowInputDialog(String message, String title, Boolean okButton, Boolean cancelButton, Point location, out String text)
        {
            ComplianceTestLogger.Logger.LogUserRequest(message);
            if (_window != null)
            {
                // We could wait for an user action now, without blocking a whole application
                var request = new TestsRequester.RequestToUser()
                {
                    Message = message,
                    ShowOkButton = okButton,
                    ShowCancelButton = cancelButton,
                    RequestInput = true
                };
                TestsRequester.ResponseFromUser response = AskUser(request);
                text = response.Value;
                ComplianceTestLogger.Logger.LogUserInput(text);
                return response.Result;
            }
            else
            {
                // The out parameter needs a value on every path, so a Cancel with no text typed
                // returns an empty string.
                text = String.Empty;
                lock (Program.mutexLock)
                {
                    Console.WriteLine("\n--- " + title + " ---");
                    Console.WriteLine(message);
                    Console.WriteLine("(Press o for OK, c for cancel.)");
                    // A line that doesn't start with o or c is kept as the text, and a later such
                    // line replaces it; for example "230" then "o" returns OK with text "230".
                    // Text that starts with o or c can't be entered.
                    while (true)
                    {
                        var line = Console.ReadLine();
                        if (line.Length > 0)
                        {
                            if (line[0] == 'c' || line[0] == 'C')
                            {
                                return DialogResult.Cancel;
                            }
                            else if (line[0] == 'o' || line[0] == 'O')
                            {
                                return DialogResult.OK;
                            }
                            else
                            {
                                text = line;
                                ComplianceTestLogger.Logger.LogUserInput(text);
                            }
                        }

                        Thread.Sleep(10);
                    }
                }
            }
        }

        #region Remote Power

        /// <summary>
        /// Gives the watts read by the power analyzer program, or the value the user types when
        /// PowerReadApp is empty.
        /// </summary>
        protected Int32 ReadPower()
        {
            var readPower = 0;
            try
            {
                // StartApp waits at most 2 s; the output is then read until the analyzer closes it,
                // and the analyzer is awaited before its output is parsed.
                Process exe = StartApp(ExternalParameters.EXTERNAL_POWER_ANALYZER);
                var output = exe.StandardOutput.ReadToEnd();
                exe.WaitForExit();
                ComplianceTestLogger.Logger.LogApplicationOutput(exe.StartInfo.FileName, output);
                // NumberStyles.Number accepts surrounding white space, a sign and thousands
                // separators.
                readPower = Int32.Parse(output, System.Globalization.NumberStyles.Number);
            }
            catch (ComplianceTestManualRunException)
            {
                String enteredPower;
                // Cancel or closing the prompt stops the test with ComplianceTestException.
                if (ShowInputDialog("Please run external power analyzer application, and enter power read from it.", this.Name, true, true, new Point(), out enteredPower) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }

                // A non-numeric entry ends in FormatException, because the catch clauses that
                // follow do not handle exceptions thrown inside this catch block.
                readPower = Int32.Parse(enteredPower, System.Globalization.NumberStyles.Number);
            }
            catch (Exception)
            {
                ComplianceTestLogger.Logger.LogError("Cannot get power read from external analyzer.");
                throw new ComplianceTestException("Cannot get power read from external analyzer.");
            }
            return readPower;
        }

        #endregion
        #region External applications

        /// <summary>
        /// Starts a helper program and returns while it may still be running, since StartApp waits
        /// at most 2 s; the test fails only if the program has exited with a non-zero code by then.
        /// </summary>
        protected void RunExternalApp(ExternalParameters application)
        {
            try
            {
                Process exe = StartApp(application);
                // Starts asynchronous reading of the redirected standard output.
                exe.BeginOutputReadLine();

                // A program still running after 2 s skips this check, so a later failure goes
                // unseen here.
                if (exe.HasExited && exe.ExitCode != 0)
                {
                    var message = String.Format("External application didn't exit properly, exit code: {0}", exe.ExitCode);
                    ComplianceTestLogger.Logger.LogError(message);
                    throw new ComplianceTestException(message);
                }
            }
            catch (ComplianceTestManualRunException ex)
            {
                // ex.Message is the label from InputFileParsing, giving for example "Please run
                // external CPU power load application on Device Under Test (DUT)".
                if (ShowMessage("Please run external " + ex.Message, this.Name, true, true, new Point()) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }
            }
        }

        /// <summary>
        /// The same confirm-or-stop prompt as the manual branch of RunExternalApp, without trying
        /// to start anything.
        /// </summary>
        protected void RunExternalAppManually(String message)
        {
            if (ShowMessage(message, this.Name, true, true, new Point()) != DialogResult.OK)
            {
                ComplianceTestLogger.Logger.LogError("Test interrupted");
                throw new ComplianceTestException("Test interrupted");
            }
        }

        /// <summary>
        /// Only an OK button is shown and the result is ignored, so this just waits for the user to
        /// acknowledge; in console mode a c answer is ignored too.
        /// </summary>
        protected void MakeSureLoadHasEnded()
        {
            ShowMessage("Make sure that power load has ended and press OK", this.Name, true, false, new Point()); // only ok
        }

        /// <summary>
        /// Callers get a started process that may still be running, with stdout redirected.
        /// </summary>
        private Process StartApp(ExternalParameters application)
        {
            AppData fileToExecute = InputFileParsing(application);
            ComplianceTestLogger.Logger.LogApplicationStart(fileToExecute.Name, fileToExecute.Args);

            // Redirecting standard output requires UseShellExecute to be false.
            var startInfo = new ProcessStartInfo(fileToExecute.Name)
            {
                Arguments = fileToExecute.Args,
                RedirectStandardOutput = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = false
            };
            var exe = Process.Start(startInfo);
            
            // Waits at most 2 s and then returns whether or not the program has finished.
            exe.WaitForExit(2000);
            return exe;
        }

        // input file have to be "Name.EXTENSION ARG1 ARG2 ... ARGn" and have to be placed in tool directory
        private AppData InputFileParsing(ExternalParameters application)
        {
            String label;
            var output = new AppData();
            var extension = new[] { ".EXE", ".BAT", ".MSC" };

            var commandLine = GetExteralParameterValue(application, out label);
            // An empty command line means no program is set up; the label travels in the exception
            // to the user prompt.
            if (commandLine == String.Empty)
                throw new ComplianceTestManualRunException(label);

            // The line is upper-case here, so "load.exe" set in the config matches ".EXE".
            if (!extension.Any(s => commandLine.Contains(s)))
            {
                var message = String.Format("Wrong extension of external application: {0}", commandLine);
                ComplianceTestLogger.Logger.LogError(message);
                throw new ComplianceTestException(message);
            }

            // For "LOAD.EXE -T 60", splitting on the extensions gives ["LOAD", " -T 60"], and
            // names[0] is the part before the extension.
            var names = commandLine.Split(extension, System.StringSplitOptions.RemoveEmptyEntries);
            String extensionPresent = extension.FirstOrDefault(s => commandLine.Contains(s));

            if (extensionPresent == null)
            {
                var message = String.Format("Wrong extension of external application: {0}", commandLine);
                ComplianceTestLogger.Logger.LogError(message);
                throw new ComplianceTestException(message);
            }

            // The extension is the first one in array order (.EXE, .BAT, .MSC) that appears, so
            // the name becomes "LOAD.EXE".
            output.Name = String.Concat(names[0], extensionPresent);
            // Removes as many leading characters as the name has: 8 for "LOAD.EXE", leaving " -T
            // 60" as Args.
            output.Args = commandLine.Remove(0, output.Name.Count());

            // A relative name is looked up against the process's current directory.
            if (!System.IO.File.Exists(output.Name))
            {
                var message = String.Format("External application does not exist: {0}", output.Name);
                ComplianceTestLogger.Logger.LogError(message);
                throw new ComplianceTestException(message);
            }

            return output;
        }

        /// <summary>
        /// Maps each ExternalParameters value to its upper-cased command line from the static
        /// fields, together with a readable label for prompts; an unknown value throws
        /// ComplianceTestException.
        /// </summary>
        protected static String GetExteralParameterValue(ExternalParameters application, out string label)
        {
            String value;
            switch (application)
            {
                case (ExternalParameters.EXTERNAL_POWER_ANALYZER):
                    value = PowerReadApp.ToUpper();
                    label = "External power analyzer application";
                    break;
                case ExternalParameters.CPU_POWER_LOAD:
                    value = CPUloadApp.ToUpper();
                    label = "CPU power load application on Device Under Test (DUT)";
                    break;
                case ExternalParameters.MEMORY_POWER_LOAD:
                    value = MEMloadApp.ToUpper();
                    label = "Memory power load application on Device Under Test (DUT)";
                    break;
                case ExternalParameters.HPIO_POWER_LOAD:
                    value = HPIOLoadApp.ToUpper();
                    label = "HPIO power load application on Device Under Test (DUT)";
                    break;
                case ExternalParameters.CPU_POWER_LOAD_HIGH:
                    value = HighCpuLoadApp.ToUpper();
                    label = "CPU power load application (with high workload) on Device Under Test (DUT)";
                    break;
                case ExternalParameters.CPU_POWER_LOAD_MEDIUM:
                    value = MediumCpuLoadApp.ToUpper();
                    label = "CPU power load application (with medium workload) on Device Under Test (DUT)";
                    break;
                case ExternalParameters.CPU_POWER_LOAD_LOW:
                    value = LowCpuLoadApp.ToUpper();
                    label = "CPU power load application (with low workload) on Device Under Test (DUT)";
                    break;
                case ExternalParameters.MIC_CARDS:
                    // The only case whose value is a number, not a command line, so it is not
                    // upper-cased.
                    value = ExpectedMICcards.ToString() ;
                    label = "Expected MIC cards installed on platform";
                    break;
                case ExternalParameters.MICROSOFT_DIAGNOSTIC_CONSOLE:
                    value = TpmApp.ToUpper();
                    label = "Trusted Platform Module (TPM) on Device Under Test (DUT)";
                    break;
                default:
                    throw new ComplianceTestException("Unknown external application");
            }
            return value;
        }

        #endregion



        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds a flag set of every channel type that comes before FirmwareFlash in enum value
        /// order, leaving out each value whose bits all lie in excludedChannel.
        /// </summary>
        protected ChannelType AllChannelsExcept(ChannelType excludedChannel)
        {
            return Enum.GetValues(typeof(ChannelType))
                .Cast<ChannelType>()
                .TakeWhile(ct => ct != ChannelType.FirmwareFlash)
                .Where(ct => !excludedChannel.HasFlag(ct))
                .Aggregate((ChannelType)0, (a, b) => a | b);
        }

        #endregion

        // Node Manager / DCMI values the tests use by these names (public IPMI DCMI and NM specs).
        protected const byte DCMI_EXCEPTION_ACTION_LOGONLY = 0x11;  // DCMI Set Power Limit: log event to SEL only
        protected const byte GROUP_EXTENSION_ID_DCMI = 0xDC;        // DCMI group extension identification
        protected const byte POLICY_ID_1 = 1;                       // passed as Get NM Statistics mode 1 (global power)
        protected const byte POLICY_TRIGGER_TYPE_NONE = 0;          // no policy trigger (power limit only)
        protected const byte POLICY_CONTROL_DISABLE = 4;            // Enable/Disable NM Policy Control: per-policy disable
        protected const byte POLICY_CONTROL_ENABLE = 5;             // per-policy enable
    }
}
