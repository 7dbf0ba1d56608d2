/*
 * Runs a modal dialog that looks for working IPMI RMCP+ session settings for one BMC and lets the
 * user accept the result. The constructor builds an Rmcpp connection from hex-encoded address and
 * channel strings plus the saved application settings, and rejects missing inputs by throwing.
 * Once the form is shown, a BackgroundWorker first tests one recommended scenario and, only if
 * that fails, sweeps a generated list of scenarios until one passes. Each scenario opens a
 * session, then tries Get Version and, failing that, Get Device ID. Progress and colored results
 * go to the rich text box through UI-thread marshalling, and summaries are appended to a log file.
 * The winning scenario is left applied to CurrentRmcpp for the caller to read after Apply returns
 * OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common.Communication;
using BELBERIA.Properties;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;
using Encoding = System.Text.Encoding;
using TimeoutException = Common.Communication.TimeoutException;

namespace BELBERIA
{
    /// <summary>
    /// Setting getters are public and setters private; a caller that receives DialogResult.OK reads
    /// CurrentRmcpp and CurrentRmcppScenario to get the chosen settings.
    /// </summary>
    public class RmcppAutoget : Form
    {
        /// <summary>
        /// Identifies which input failed validation, so the exception thrown by ValidateParams can
        /// tell the caller which of its fields to flag.
        /// </summary>
        public enum ControlType
        {
            IpAddressTextBox = 0,
            UserTextBox = 1,
            PasswordTextBox = 2
        }

        /// <summary>
        /// Built once in the constructor and reused for every scenario; UpdateRmcppSettings
        /// rewrites its options in place instead of creating a new connection.
        /// </summary>
        public Rmcpp CurrentRmcpp { get; private set; }
        /// <summary>
        /// Holds the scenario most recently applied by UpdateRmcppSettings. After a successful run,
        /// this is the scenario chosen by ParseResults.
        /// </summary>
        public RmcppScenario CurrentRmcppScenario { get; private set; }

        /// <summary>
        /// Its 48-character length is also the width basis for the right-aligned column in Log.
        /// </summary>
        private const string BoldLine =
            "================================================";
        private const string ThinLine =
            "------------------------------------------------";

        /// <summary>
        /// Takes the first entry of each list: cipher suite 3, tracking on, matching off,
        /// authentication and encryption on, and a 2000 ms timeout. The generated sweep starts with
        /// this same combination.
        /// </summary>
        private readonly RmcppScenario _recommendedSettings = new RmcppScenario
        {
            CipherSuite = CipherSuites[0],
            TrackResponse = TrackResponses[0],
            MatchResponse = false,
            Authenticate = Authenthicates[0],
            Encrypt = Authenthicates[0],
            Timeout = Timeouts[0]
        };

        /// <summary>
        /// Ordered from highest to lowest, so the sweep tries cipher suite 3 first and suite 0
        /// last.
        /// </summary>
        private static readonly List<int> CipherSuites = new List<int>
        {
            3, 2, 1, 0
        };

        private static readonly List<bool> TrackResponses = new List<bool>
        {
            true,
            false
        };

        private static readonly List<bool> Authenthicates = new List<bool>
        {
            true,
            false
        };

        /// <summary>
        /// When tracking is on, both values are generated, with matching off first. With tracking
        /// off, matching is always false.
        /// </summary>
        private static readonly List<bool> MatchResponses = new List<bool>
        {
            false,
            true
        };

        /// <summary>
        /// 2000 ms comes first to match the recommended scenario; the remaining values are tried in
        /// the listed order, not sorted.
        /// </summary>
        private static readonly List<int> Timeouts = new List<int>
        {
            2000,
            500,
            1000,
            3000,
            4000
        };

        /// <summary>
        /// A relative path, so the file is created in the process's current working directory.
        /// </summary>
        private const string LogFileName = "rmcpp_autoget.log";

        #region Windows Form Designer generated code

        private IContainer components;

        private GroupBox groupBoxProgress;
        private ProgressBar progressBar1;
        private RichTextBox richTextBoxLog;
        private Button buttonApply;
        private Button buttonAbort;

        /// <summary>
        /// The standard designer disposal pattern: the container owns the designer components and
        /// is released only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Apply starts disabled and is enabled only in the worker's success path. ControlBox is
        /// off, so the Apply and Abort buttons are the only ways to close the dialog, and the Shown
        /// event starts the background run.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxProgress = new System.Windows.Forms.GroupBox();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBoxProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxProgress
            // 
            this.groupBoxProgress.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxProgress.Controls.Add(this.buttonAbort);
            this.groupBoxProgress.Controls.Add(this.buttonApply);
            this.groupBoxProgress.Controls.Add(this.richTextBoxLog);
            this.groupBoxProgress.Controls.Add(this.progressBar1);
            this.groupBoxProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxProgress.Location = new System.Drawing.Point(11, 11);
            this.groupBoxProgress.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxProgress.Name = "groupBoxProgress";
            this.groupBoxProgress.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxProgress.Size = new System.Drawing.Size(375, 353);
            this.groupBoxProgress.TabIndex = 19;
            this.groupBoxProgress.TabStop = false;
            this.groupBoxProgress.Text = "Autoconfiguration";
            this.groupBoxProgress.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GroupBoxProgress_MouseMove);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonAbort.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonAbort.Location = new System.Drawing.Point(294, 325);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(76, 23);
            this.buttonAbort.TabIndex = 3;
            this.buttonAbort.Text = "&Abort";
            this.buttonAbort.UseVisualStyleBackColor = false;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonApply.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new System.Drawing.Point(5, 325);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(76, 23);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "&Apply";
            this.buttonApply.UseVisualStyleBackColor = false;
            this.buttonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.richTextBoxLog.Location = new System.Drawing.Point(5, 17);
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.ReadOnly = true;
            this.richTextBoxLog.Size = new System.Drawing.Size(365, 272);
            this.richTextBoxLog.TabIndex = 1;
            this.richTextBoxLog.Text = "";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(5, 295);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(365, 24);
            this.progressBar1.TabIndex = 0;
            // 
            // RmcppAutoget
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 375);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxProgress);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RmcppAutoget";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IPMI (RMCPP) Autoget";
            this.Shown += new System.EventHandler(this.RmcppAutoget_Shown);
            this.groupBoxProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region .ctor

        /// <summary>
        /// Throws from ValidateParams, or from hex parsing in InitRmcpp, before the form can be
        /// shown, so the caller must be ready to catch during construction.
        /// </summary>
        public RmcppAutoget(string meAddr, string ip, string channelNr, string user, string password)
        {
            InitializeComponent();

            // button tool tip init
            _applyToolTip = new ToolTip();
            _applytoolTipIsShown = false;

            // Has to run before ValidateParams, because validation reads the address, user and
            // password from the connection built here.
            InitRmcpp(meAddr, ip, channelNr, user, password);
            ValidateParams();
            // The worker is only created here; it does not start until the form raises Shown.
            InitializeBackgroundWorker();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes a dated header only when the file is first created, then appends an "Entry from"
        /// line, the text and a blank line on each call. Any IO failure copies the text to the
        /// clipboard and shows a warning instead of propagating.
        /// </summary>
        private static void SaveLog(string log)
        {
            try
            {
                if (!File.Exists(LogFileName))
                {
                    using (var sw = File.CreateText(LogFileName))
                    {
                        sw.WriteLine("rmcpp_autoget.log from " + DateTime.Now.ToShortDateString());
                        sw.WriteLine("");
                    }
                }

                using (var sw = File.AppendText(LogFileName))
                {
                    sw.WriteLine("Entry from: " + DateTime.Now.ToShortDateString());
                    sw.Write(log);
                    sw.WriteLine("");
                }
            }
            catch (Exception)
            {
                // The fallback keeps the content available when the log file cannot be written,
                // for example because the working directory is read-only.
                Clipboard.SetText(log);
                MessageBox.Show("Couldn't save rmcpp_autoget.log. Content has been copied to clipboard.",
                                "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Coordinates arrive from the group box's MouseMove and are compared with the button's
        /// Location, which uses that same group box's client coordinates. The isShown flag is
        /// passed by ref so the caller's field tracks the tooltip's state across events.
        /// </summary>
        private static void SetButtonToolTip(int x, int y, ToolTip toolTip, Button button, ref bool isShown,
                                             string tip)
        {
            var buttonX = button.Location.X;
            var buttonY = button.Location.Y;
            var buttonWidth = button.Width;
            var buttonHeight = button.Height;
            // The horizontal test excludes the right edge while the vertical test includes the
            // bottom edge, so the hit area is one pixel taller than the button.
            if (x >= buttonX && x < buttonX + buttonWidth &&
                y >= buttonY && y <= buttonY + buttonHeight)
            {
                // Stops the tooltip from being shown again on every mouse move while the pointer
                // stays over the button.
                if (isShown) return;
                toolTip.Show(tip, button, buttonWidth / 2,
                             buttonHeight / 2);
                isShown = true;
            }
            else
            {
                // Runs on every move outside the button, including when the tooltip is already
                // hidden.
                toolTip.Hide(button);
                isShown = false;
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Address and channel are read as hexadecimal; null or empty input means 0. Timeout,
        /// polling, cipher, authentication, encryption, tracking and matching start from the saved
        /// application settings until the tests replace them.
        /// </summary>
        private void InitRmcpp(string meAddr,
                               string ip,
                               string channel,
                               string user,
                               string password)
        {
            // For example, "20" parses to 0x20 = 32. Text that is not hex makes int.Parse throw a
            // FormatException out of the constructor.
            var md2 = string.IsNullOrEmpty(meAddr) ? 0 : int.Parse(meAddr, System.Globalization.NumberStyles.HexNumber);
            // Values above 0xFF make Convert.ToByte throw an OverflowException.
            var valueMeAddress = Convert.ToByte(md2);
            var valueChannel = string.IsNullOrEmpty(channel) ? 0 : int.Parse(channel, System.Globalization.NumberStyles.HexNumber);
            var channelNumber = Convert.ToByte(valueChannel);
            

            var settings = Settings.Default;
            
            CurrentRmcpp = new Rmcpp(settings.gRmcppTimeout, settings.gRmcppPolling,
                valueMeAddress, ip, user, password, settings.gRmcppCipher, channelNumber,
                settings.gRmcppAuth, settings.gRmcppEncrypt, settings.gRmcppTrack)
            {
                MatchResponse = settings.gRmcppMatch
            };
        }

        /// <summary>
        /// Collects every problem before throwing, so one exception reports all the bad fields
        /// together with their matching ControlType values.
        /// </summary>
        private void ValidateParams()
        {
            var problems = new List<string>();
            var controlsWithProblem = new List<ControlType>();
            
            if (CurrentRmcpp.IPAddress.GetAddressBytes()[0] == 0)
            {
                problems.Add("'BMC IP Address'");
                controlsWithProblem.Add(ControlType.IpAddressTextBox);
            }
            if (Equals(CurrentRmcpp.User, string.Empty))
            {
                problems.Add("'User'");
                controlsWithProblem.Add(ControlType.UserTextBox);
            }
            if (Equals(CurrentRmcpp.Password, string.Empty))
            {
                problems.Add("'Password'");
                controlsWithProblem.Add(ControlType.PasswordTextBox);
            }
            // Returns silently when all checks pass; otherwise the joined message reads, for
            // example, "Check parameter(s): 'User' 'Password'".
            if (controlsWithProblem.Count == 0) return;
            var prs = string.Join(" ", problems);
            var msg = "Check parameter(s): " + prs;
            throw new RmcppAutogetCancelException(msg, controlsWithProblem, true);
        }

        #endregion

        #region Autoget helpers

        /// <summary>
        /// Enables cancellation so Abort can call CancelAsync. Progress reporting is switched on,
        /// but progress is actually pushed through UpdateProgressBar's own Invoke rather than
        /// ReportProgress.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            _testRunner = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            _testRunner.DoWork += testRunner_DoWork;
            _testRunner.RunWorkerCompleted += testRunner_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs on the worker thread. A pass on the recommended scenario ends the run early;
        /// otherwise the full generated sweep runs. The summary is saved to the log file rather
        /// than shown, because the saving calls pass save: true.
        /// </summary>
        private void RunTests()
        {
            Log(BoldLine, save: false);
            Log("Autoconfiguration started");
            Log(BoldLine, save: false);

            var allResults = "\n" + "All IPMI (RMCP+) Autoget results:" + Environment.NewLine;
            var logSummary = string.Empty;

            // The scenario list is regenerated on every run, so results from an earlier run never
            // carry over.
            InitRmcppScenarios();
            var scenariosRecommended = new List<RmcppScenario> { _recommendedSettings };

            Log("Testing recommended settings");
            // The returned detail log is discarded here; only the flags the tests set on
            // _recommendedSettings are checked.
            RunTests(scenariosRecommended);

            // A working Get Version means the session and diagnostics both work.
            if (_recommendedSettings.GetVersionResult)
            {
                Log("Recommended Settings work properly");
                logSummary += "Recommended Settings work properly";
                logSummary += ParseResults(_recommendedSettings);
                Log(logSummary, "", true);
                return;
            }

            // Get Device ID is tried only after Get Version fails, so reaching this branch means a
            // session works but diagnostics do not.
            if (_recommendedSettings.GetDeviceIdResult)
            {
                Log("Recommended Settings works properly but problems with diagnostics has been noticed");
                logSummary += "Recommended Settings works properly but problems with diagnostics has been noticed";
                logSummary += ParseResults(_recommendedSettings);
                Log(logSummary, "", true);
                return;
            }

            Log(ThinLine);
            Log("Recommended Settings do not work properly");
            Log("Testing different configuration(s)");
            // With 4 cipher suites, 2 authentication values, 5 timeouts and 3 tracking/matching
            // combinations, the sweep holds 120 scenarios.
            allResults += RunTests(_scenarios);

            // Called without an argument, so it searches _scenarios for a passed scenario instead
            // of reusing the recommended one.
            logSummary += ParseResults();

            logSummary += allResults;
            Log(logSummary, "", true);
        }

        /// <summary>
        /// Tests the scenarios in order and stops at the first that passes, so later scenarios keep
        /// their default flags. It returns a detailed text log of every tested scenario, while
        /// shorter one-line results go to the UI.
        /// </summary>
        private string RunTests(IEnumerable<RmcppScenario> scenarios)
        {
            var log = new StringBuilder();
            // Avoids copying when the caller already passes a list, as both callers do.
            var list = scenarios as IList<RmcppScenario> ?? scenarios.ToList();

            var total = list.Count;
            var lastUsedCipherSuite = 0;
            for (var i = 0; i < total; i++)
            {
                // Cancellation is checked only between scenarios, so a pending cancel waits for
                // the current scenario's network timeouts to finish; this is why Abort warns that
                // cancelling takes a while.
                if (_testRunner.CancellationPending)
                {
                    if ((CurrentRmcpp != null) && CurrentRmcpp.IsOpen)
                    {
                        CurrentRmcpp.Close();
                    }
                    buttonAbort.Enabled = true;
                    break;
                }

                var scenario = list.ElementAt(i);
                // For example, with 120 scenarios and i = 59, the bar shows (60 * 100) / 120 = 50.
                UpdateProgressBar(i, total);
                UpdateRmcppSettings(scenario);
                // Prints a section header whenever the cipher suite changes from the previous
                // scenario. The tracker starts at 0, so a list whose first scenario uses suite 0
                // gets no header for it.
                if (scenario.CipherSuite != lastUsedCipherSuite)
                {
                    lastUsedCipherSuite = scenario.CipherSuite;
                    Log(ThinLine);
                    Log("Connection(s) with Cipher Suite:               " + scenario.CipherSuite);
                }

                log.AppendLine("==========================================================");
                log.AppendLine("\nOPEN_SESSION_TEST:");
                // The detail log gets the step heading before the test runs and the result text
                // after it.
                var passed = OpenSession_Test(scenario);
                log.AppendLine(scenario.OpenSessionLog);

                // Without a session, the Get Version and Get Device ID tests are skipped for this
                // scenario.
                if (passed == false)
                {
                    log.AppendLine("\nSCENARIO_SETTINGS:\n");
                    log.AppendLine(scenario.ToString(true));
                    Log(scenario.ToString(false) + "..", "FAIL", color: Color.Red);
                }
                else
                {
                    log.AppendLine("\nGET_VERSION_TEST:");
                    passed = GetVersion_Test(scenario);
                    log.AppendLine(scenario.GetVersionLog);

                    // Get Device ID serves as a fallback check: if it succeeds, the scenario still
                    // counts as passed, with diagnostics marked as not working.
                    if (passed == false)
                    {
                        log.AppendLine("\nGET_DEVICE_ID_TEST:");
                        passed = GetDeviceId_Test(scenario);
                        log.AppendLine(scenario.GetDeviceIdLog);
                    }
                    var result = passed ? "PASS" : "FAIL";
                    var color = passed ? Color.Green : Color.Red;
                    Log(scenario.ToString(false) + "..", result, color: color);

                    log.AppendLine("\nSCENARIO_SETTINGS:\n");
                    log.AppendLine(scenario.ToString(true));


                    // Ends the sweep at the first passing scenario, so at most one scenario from a
                    // single sweep is marked passed.
                    if (passed) break;
                }
            }
            return log.ToString();
        }

        /// <summary>
        /// If no scenario is given, it picks the passed scenario with the highest cipher suite. It
        /// then records whether a configuration was found and applies that scenario to the
        /// connection. The returned text is the scenario's detailed description, or a fixed message
        /// when none passed.
        /// </summary>
        private string ParseResults(RmcppScenario scenario = null)
        {
            if (scenario == null)
            {
                var passedScenarios =
                    from s in _scenarios
                    where s.Passed
                    orderby s.CipherSuite descending
                    select s;

                scenario = passedScenarios.FirstOrDefault();
            }
            if (scenario == null) return "Couldn't find working configuration";
            // This flag decides which branch testRunner_RunWorkerCompleted takes; it stays false
            // when no scenario is found.
            _configurationFound = scenario.Passed;

            // Leaves CurrentRmcpp and CurrentRmcppScenario holding the winning settings, which the
            // completion handler displays and the caller reads.
            UpdateRmcppSettings(scenario);
            return scenario.ToString(true);
        }

        /// <summary>
        /// Builds the cross product in nested loop order: cipher first, then authentication, then
        /// timeout, then tracking. Encryption always mirrors authentication.
        /// </summary>
        private void InitRmcppScenarios()
        {
            var scenarios = new List<RmcppScenario>();
            foreach (var cipher in CipherSuites)
            {
                foreach (var auth in Authenthicates)
                {
                    foreach (var time in Timeouts)
                    {
                        foreach (var track in TrackResponses)
                        {
                            // Tracking on yields two scenarios, one per matching value; tracking
                            // off yields one with matching off. That makes three scenarios for
                            // each cipher, authentication and timeout combination.
                            if (track)
                            {
                                scenarios.AddRange(MatchResponses
                                                       .Select(match => new RmcppScenario
                                                       {
                                                           CipherSuite = cipher,
                                                           TrackResponse = track,
                                                           MatchResponse = match,
                                                           Authenticate = auth,
                                                           Encrypt = auth,
                                                           Timeout = time
                                                       }));
                            }
                            else
                            {
                                var scenario = new RmcppScenario
                                {
                                    CipherSuite = cipher,
                                    TrackResponse = track,
                                    MatchResponse = false,
                                    Authenticate = auth,
                                    Encrypt = auth,
                                    Timeout = time
                                };
                                scenarios.Add(scenario);
                            }
                           
                        }
                    }
                }
            }

            _scenarios = new List<RmcppScenario>();
            _scenarios = scenarios;
        }

        /// <summary>
        /// Polling is set to the same value as the timeout, so every scenario polls at its timeout
        /// interval.
        /// </summary>
        private void UpdateRmcppSettings(RmcppScenario scenario)
        {
            CurrentRmcppScenario = scenario;
            CurrentRmcpp.ChangeCipher(scenario.CipherSuite);
            CurrentRmcpp.TrackResponse = scenario.TrackResponse;
            CurrentRmcpp.Authenticate = scenario.Authenticate;
            CurrentRmcpp.Encrypt = scenario.Encrypt;
            CurrentRmcpp.MatchResponse = scenario.MatchResponse;
            CurrentRmcpp.Timeout = scenario.Timeout;
            CurrentRmcpp.Polling = scenario.Timeout;
        }

        #endregion

        #region Tests

        /// <summary>
        /// Opens a session and records a one-line result in the scenario's log. OpenSessionResult
        /// is set only on success. Timeouts and any other exceptions are caught and logged, so a
        /// failed attempt never stops the sweep.
        /// </summary>
        private bool OpenSession_Test(RmcppScenario scenario)
        {
            var passed = false;
            try
            {
                var rmcppStatus = CurrentRmcpp.Open_Test();
                if (rmcppStatus.Passed)
                {
                    scenario.OpenSessionLog = string.Format("\n\tresult: {0}\n\tlast step: {1}",
                                                              "PASSED",
                                                              rmcppStatus.LastStep);
                    // The step shown is the last one reached on success; on failure, the log
                    // instead records the failing step and its status.
                    scenario.OpenSessionResult = rmcppStatus.Passed;
                    passed = true;
                }
                else
                {
                    scenario.OpenSessionLog = string.Format("\n\tresult: {0}\n\tfailing step: {1}\n\terror code: {2}",
                                                              "FAILED",
                                                              rmcppStatus.FailingStep,
                                                              rmcppStatus.Status);
                }
            }
            catch (TimeoutException te)
            {
                // Timeouts are reported with the exception's error code, separately from other
                // exceptions, which are logged with their message.
                scenario.OpenSessionLog = string.Format("\n\tresult: {0}\n\tcomp code: {1}",
                                                          "TIMEOUT",
                                                          te.ErrorCode);
            }
            catch (Exception e)
            {
                scenario.OpenSessionLog = string.Format("\nresult: {0}\n\terror msg: {1}",
                                                          "UNKNOWN",
                                                          e.Message);
            }
            return passed;
        }

        /// <summary>
        /// Sends a diagnostic Get Version request with version 1.1 and reports success only for a
        /// Success status. GetVersionResult then marks the scenario as having working diagnostics.
        /// </summary>
        private bool GetVersion_Test(RmcppScenario scenario)
        {
            var passed = false;
            try
            {
                var command = new GetVersionRequest
                {
                    Major = 1,
                    Minor = 1
                };
                // Sent over the scenario's own session, like GetDeviceId: the window's channel is
                // neither another interface nor replaced by this dialog.
                var response = (GetVersionResponse)CurrentRmcpp.SendRequest(command);

                // Any status other than Success counts as a failure, and the status value is
                // written into the log line.
                if (response.Status != DiagnosticResponse.StatusCode.Success)
                {
                    scenario.GetVersionLog = string.Format("\n\tresult: {0}\n\tcomp code: {1}",
                                                             "FAILED",
                                                             response.Status);
                }
                else
                {
                    scenario.GetVersionResult = true;
                    scenario.GetVersionLog = string.Format("\n\tresult: {0}\n\tcomp code: {1}",
                                                             "PASSED",
                                                             response.Status);
                    passed = true;
                }
            }
            catch (TimeoutException te)
            {
                scenario.GetVersionLog = string.Format("\n\tresult: {0}\n\tcomp code: {1}",
                                                         "TIMEOUT",
                                                         te.ErrorCode);
            }
            catch (Exception e)
            {
                scenario.GetVersionLog = string.Format("\nresult: {0}\n\terror msg: {1}",
                                                         "UNKNOWN",
                                                         e.Message);
            }
            return passed;
        }

        /// <summary>
        /// A standard IPMI Get Device ID request is used as a basic command check when Get Version
        /// fails. On success it sets GetDeviceIdResult, which RunTests uses to accept the
        /// recommended scenario.
        /// </summary>
        private bool GetDeviceId_Test(RmcppScenario scenario)
        {
            var passed = false;
            try
            {
                var command = new GetDeviceIdRequest();
                var response = (GetDeviceIdResponse)CurrentRmcpp.SendRequest(command);

                // Uses the IPMI response status enum, not the diagnostic status enum that Get
                // Version checks.
                if (response.Status != IPMIResponseStatus.Success)
                {
                    scenario.GetDeviceIdLog = string.Format("\n\tresult: {0}\n\tcomp code: {1}",
                                                              "FAILED",
                                                              response.Status);
                }
                else
                {
                    scenario.GetDeviceIdResult = true;
                    scenario.GetDeviceIdLog = string.Format("\n\tresult: {0}\n\tcomp code: {1}",
                                                              "PASSED",
                                                              response.Status);
                    passed = true;
                }
            }
            catch (TimeoutException te)
            {
                scenario.GetDeviceIdLog = string.Format("\n\tresult: {0}\n\tcomp code: {1}",
                                                          "TIMEOUT",
                                                          te.ErrorCode);
            }
            catch (Exception e)
            {
                scenario.GetDeviceIdLog = string.Format("\nresult: {0}\n\terror msg: {1}",
                                                          "UNKNOWN",
                                                          e.Message);
            }
            return passed;
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Converts a zero-based index into a percentage of the total, so the last item reaches
        /// 100. Integer division rounds down: index 0 of 120 gives 0.
        /// </summary>
        private void UpdateProgressBar(int value, int total)
        {
            // The lambda captures value and total, so the same action runs correctly whether it is
            // invoked synchronously or marshalled.
            Action action =
               () => { progressBar1.Value = ((value + 1) * 100) / total; };

            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Either appends one colored line to the text box or, with save set, writes the left text
        /// to the log file. In that case right and color are ignored and nothing is shown. Calls
        /// from the worker thread are marshalled through Invoke and block until the UI thread has
        /// run them.
        /// </summary>
        private void Log(string left, string right = "", bool save = false, Color? color = null)
        {
            try
            {
                Action action =
                    () =>
                    {
                        // Saving is also run through the marshalled action, so the clipboard
                        // fallback in SaveLog runs on the UI thread.
                        if (save)
                        {
                            SaveLog(left);
                        }
                        else
                        {
                            // Selection color set before appending applies to the appended text;
                            // resetting it to black afterward keeps later uncolored lines black.
                            richTextBoxLog.SelectionColor = color ?? Color.Black;
                            // Example: a 20-character left and "PASS" give max = 48 - 24 + 4 = 28,
                            // so both parts are padded to 28. When left plus right exceeds 52, max
                            // is 0 and both parts are written unpadded.
                            var max = Math.Max(0, BoldLine.Length - (left.Length + right.Length) + 4);
                            richTextBoxLog.AppendText(left.PadRight(max) +
                                                        right.PadLeft(max) +
                                                        Environment.NewLine);
                            richTextBoxLog.SelectionColor = Color.Black;
                        }
                    };

                if (InvokeRequired)
                {
                    Invoke(action);
                }
                else
                {
                    action();
                }
            }
            catch
            {
                // If Invoke or the action throws, the line is appended directly and unpadded; this
                // fallback does not honor save.
                richTextBoxLog.SelectionColor = color ?? Color.Black;
                richTextBoxLog.AppendText(left + Environment.NewLine);
                richTextBoxLog.SelectionColor = Color.Black;
            }
        }

        /// <summary>
        /// Starting here rather than in the constructor ensures the form and its handle exist
        /// before the worker begins invoking onto the UI thread.
        /// </summary>
        private void RmcppAutoget_Shown(object sender, EventArgs e)
        {
            _testRunner.RunWorkerAsync();
        }

        /// <summary>
        /// Any exception escaping RunTests, such as from a setting change, is captured by the
        /// worker and appears as e.Error in the completion handler.
        /// </summary>
        private void testRunner_DoWork(object sender, DoWorkEventArgs e)
        {
            RunTests();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork finishes. It sets the bar to 100 and then prints
        /// either a failure notice or the applied settings.
        /// </summary>
        private void testRunner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Value = 100;
            // Failure also covers a run that completed normally but found no passing scenario.
            // Abort is re-enabled so the dialog can still be closed.
            if (e.Cancelled || (e.Error != null) || !_configurationFound)
            {
                buttonAbort.Enabled = true;
                Log(BoldLine, save: false);
                Log("Autoconfiguration FAILED" + Environment.NewLine,
                    save: false,
                    color: Color.Red);
                Log("Check if parameters: 'ME IPMI Address', " +
                    "'BMC IP Address', 'Channel number', " +
                    "'User' and 'Password' are valid" + Environment.NewLine, 
                    save: false);
                Log(string.Format("For more information, please check log file '{0}'", 
                    LogFileName), 
                    save: false);
                Log(BoldLine, save: false);
                return;
            }

            // Apply becomes available only on this path, which is when its tooltip text says it is
            // enabled.
            buttonApply.Enabled = true;
            buttonAbort.Enabled = true;
            Log(BoldLine, save: false);
            Log("Autoconfiguration SUCCEEDED",
                save: false,
                color: Color.Green);
            // A scenario that passed only through Get Device ID reaches here with GetVersionResult
            // false.
            if(!CurrentRmcppScenario.GetVersionResult)
            Log("Problems with diagnostics has been noticed", save: false); 
            // Cipher suite 0 can pass the tests, so it is accepted but flagged with a warning.
            if (CurrentRmcppScenario.CipherSuite == 0 )
            {
                Log("WARNING! CIPHER SUITE '0' HIGHLY UNRECOMMENDED!",
                    save: false,
                    color: Color.Peru);
            }
            Log(ThinLine, save: false);
            Log("Configuration settings:");
            var data = new Dictionary<string, string>
            {
                {"Cipher Suite:",         CurrentRmcpp.Cipher.ToString()},
                {"Response Tracking:",    CurrentRmcpp.TrackResponse
                                              ? "Enabled"
                                              : "Disabled"},
                {"Response Matching:",    CurrentRmcpp.MatchResponse
                                              ? "Enabled"
                                              : "Disabled"},
                {"Authentication:",       CurrentRmcpp.Authenticate
                                              ? "Enabled"
                                              : "Disabled"},
                {"Encryption:",           CurrentRmcpp.Encrypt
                                              ? "Enabled"
                                              : "Disabled"},
                {"Timeout [ms]:",         CurrentRmcpp.Timeout.ToString()},
                {"MDES Polling [ms]: ",   CurrentRmcpp.Polling.ToString()}
            };
            // The column width is the longest label plus one. "MDES Polling [ms]: " is 19
            // characters, so the width is 20 and every value starts at the same column.
            var width = data.Select(vf => vf.Key.Count()).Max() + 1;
            var format = "{0,-" + width + "}" + "{1}";
            foreach (var dt in data)
            {
                var str = string.Format(format, dt.Key, dt.Value);
                Log(str, save: false);
            }
            Log(BoldLine, save: false);
        }

        /// <summary>
        /// Closes with OK; the caller then reads CurrentRmcpp for the applied settings.
        /// </summary>
        private void ButtonApply_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// While tests run, the first click only requests cancellation; a click after the worker
        /// finishes closes the dialog with Abort.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            if (_testRunner.IsBusy)
            {
                // CancelAsync only sets CancellationPending; RunTests notices it before the next
                // scenario, closes any open session and re-enables this button.
                _testRunner.CancelAsync();

                buttonAbort.Enabled = false;
                Log("Cancelling Autoconfiguration", color: Color.Red);
                Log("This will take a while..", color: Color.Red);
            }
            else
            {
                // Reached when the worker is idle, either after completion or before it ever
                // started.
                DialogResult = DialogResult.Abort;
                Close();
            }
        }

        #endregion

        #region Tool tips

        /// <summary>
        /// Assigned by InitRmcppScenarios at the start of each run, and read by RunTests and
        /// ParseResults.
        /// </summary>
        private IEnumerable<RmcppScenario> _scenarios;
        private BackgroundWorker _testRunner;
        /// <summary>
        /// Set only by ParseResults; checked in the completion handler to choose between the
        /// success and failure messages.
        /// </summary>
        private bool _configurationFound;
        private readonly ToolTip _applyToolTip;
        /// <summary>
        /// Passed by ref to SetButtonToolTip so repeated mouse moves over the Apply button do not
        /// re-show the tooltip.
        /// </summary>
        private bool _applytoolTipIsShown;

        /// <summary>
        /// Mouse moves are handled on the group box, so the Apply button's hit test is done by hand
        /// against the group box coordinates.
        /// </summary>
        private void GroupBoxProgress_MouseMove(object sender, MouseEventArgs e)
        {
            SetButtonToolTip(e.X, e.Y, _applyToolTip, buttonApply, ref _applytoolTipIsShown,
                             "Enabled only if autoconfiguration succeeds.");
        }

        #endregion
    }
}
