/*
 * Runs the enabled compliance tests one after another, either in the window, when a MeDiag is
 * given, or on the console, when it is null. Construction finds every public, concrete
 * IComplianceTest class in the loaded assemblies, creates one of each and sorts the list.
 * RunTestsExecutionPrerequisites sets the first test, clears the logger, hooks it to the channel
 * and starts the first pass. In each pass DoWork waits until GlobalTestsState is TestsRunning and
 * runs the current test; RunWorkerCompleted then logs and shows the result, picks the next enabled
 * test and starts another pass. A run ends through EndCmpTestsExecution when no test is left, on
 * cancel or on error. The window path uses the BackgroundWorker, the console path a delegate on
 * the thread pool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using System.IO;
using BELBERIA.ComplianceTests;
using System.Linq;

namespace BELBERIA
{
    partial class ComplianceTestControler
    {
        //**************************************
        // constants
        //**************************************
        public const string INTERACTIVE_TEST = "Interactive";
        public const string BOOT_TEST = "Boot";

        //**************************************
        // properties
        //**************************************
        public bool AppShouldFinish { get; private set; }
        /// <summary>
        /// All discovered tests in sorted order; FindNextTest walks this order to pick the next
        /// test.
        /// </summary>
        public List<IComplianceTest> TestsArray { get; private set; }
        /// <summary>
        /// Set from outside; DoWork waits on it, and the completion handler goes on to the next
        /// test only while it is TestsRunning.
        /// </summary>
        public GlobalTestsStateType GlobalTestsState { get; set; }
        /// <summary>
        /// Created only in window mode; it stays null on the console, and the null checks in DoWork
        /// rely on that.
        /// </summary>
        public BackgroundWorker CmpTestsWorker { get; private set; }

        //**************************************
        // private properties
        //**************************************
        private IComplianceTest _currentTest;

        //**************************************
        // variables
        //**************************************
        private tProcessStatus _processStatus;
        /// <summary>
        /// Null means console mode; most branches below choose between window and console output by
        /// testing it.
        /// </summary>
        private MeDiag _diag;
        public MeConfigType MeConfiguration;
        /// <summary>
        /// When true in window mode, the end of a run opens the compliance report dialog.
        /// </summary>
        public bool GenerateExtendedReport { get; set; }

        //**************************************
        // constructor
        //**************************************
        public ComplianceTestControler(MeDiag mediag)
        {
            _diag = mediag;
            TestsArray = new List<IComplianceTest>();
            InitTestsArray();
            TestsArray.Sort();
            if (_diag != null)
            {
                // Cancellation is enabled so that DoWork can leave its wait loop and mark the pass
                // cancelled when CancelAsync is called.
                CmpTestsWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
                CmpTestsWorker.DoWork += new DoWorkEventHandler(CmpTestsThread_DoWork);
                CmpTestsWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CmpTestsThread_RunWorkerCompleted);
            }
        }

        /// <summary>
        /// Console counterpart of RunWorkerAsync: it runs DoWork on a pool thread through the
        /// delegate's BeginInvoke, with null sender and null event args, then calls the completion
        /// handler itself.
        /// </summary>
        private void StartThread()
        {
            Action<object, DoWorkEventArgs> o = CmpTestsThread_DoWork;
            AsyncCallback asyncCallback = ar =>
            {
                var result = (System.Runtime.Remoting.Messaging.AsyncResult)ar;
                var invokedMethod = (Action<object, DoWorkEventArgs>)result.AsyncDelegate;
                // EndInvoke rethrows any exception from DoWork here, on the pool thread; it is
                // passed to the completion handler as the error.
                Exception error = null;
                try
                {
                    invokedMethod.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                // Cancelled is always false and the result is null here, so a console pass ends
                // either with the error or with the normal move to the next test.
                CmpTestsThread_RunWorkerCompleted(null, new RunWorkerCompletedEventArgs(null, error, false));
            };
            o.BeginInvoke(null, null, asyncCallback, null);

        }
        //**************************************
        // methods
        //**************************************

        /// <summary>
        /// compliance tests main thread method together with background worker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmpTestsThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // IsCTWorking stays true for the whole pass; the completion handler sets it back to
            // false.
            if (_diag != null)
            {
                _diag.IsCTWorking = true;
            }

            // Polls every 100 ms until the state becomes TestsRunning; a pending worker
            // cancellation ends the pass at once with Cancel set. On the console there is no
            // worker, so only the state ends the wait.
            do
            {
                if (CmpTestsWorker != null && CmpTestsWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                System.Threading.Thread.Sleep(100);
            } while (GlobalTestsState != GlobalTestsStateType.TestsRunning);

            if (GlobalTestsState == GlobalTestsStateType.TestsRunning)
            {
                //if current test is enabled
                if (_currentTest.Enable)
                {
                    System.Threading.Thread.Sleep(25);

                    try
                    {
                        if (_diag == null)
                        {
                            Console.WriteLine("\n\rStarting test: " + _currentTest.TestNrName + " \"" + _currentTest.Name + "\"\n\r");
                        }
                        else
                        {
                            // The progress display is changed on the window's thread through
                            // BeginInvoke, so it may be updated after the test has already
                            // started.
                            _diag.BeginInvoke(new System.Action(() =>
                            {
                                _currentTest.Progress = "Runnning....";
                                _currentTest.BackColor = Color.LightBlue;
                                _currentTest.Enabled = true;
                            }));
                        }
                        // Every test runs on MeDiag.Channel, the same channel that
                        // RunTestsExecutionPrerequisites hooked the logger to.
                        _currentTest.Run(MeDiag.Channel);
                    }
                    catch (SystemException exc)
                    {
                        // Only a SystemException is caught and appended to the log file, and the
                        // run then goes on; any other exception reaches the completion handler as
                        // the error and breaks the run.
                        SaveApplicationErrorReportToFile(exc);
                    }
                }
            }

            // Cancel can be set only on the worker path, where e is not null; the completion
            // handler then still reports the current test before breaking the run.
            if (GlobalTestsState == GlobalTestsStateType.TestsCanceled || (CmpTestsWorker != null && CmpTestsWorker.CancellationPending))
            {
                if (e != null)
                {
                    e.Cancel = true;
                }
                return;
            }

        }
        /// <summary>
        /// Clears IsCTWorking, then reports an error and breaks the run, or, while the state is
        /// TestsRunning, logs and shows the current test's result and starts the next pass; in any
        /// other state it does nothing further.
        /// </summary>
        private void CmpTestsThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_diag != null)
            {
                _diag.IsCTWorking = false;
            }

            if (e.Error != null)
            {
                // In console mode the error is printed by BreakCmpTestsExecution, and the run ends.
                if (_diag != null)
                {
                    System.Windows.Forms.MessageBox.Show("Error: " + e.Error.Message);
                }
                // The run is broken only while it is still running; AppShouldFinish tells the
                // caller that the application may exit.
                if (GlobalTestsState == GlobalTestsStateType.TestsRunning)
                {
                    BreakCmpTestsExecution("Error: " + e.Error.Message);
                    AppShouldFinish = true;
                }
            }
            else
            {
                if (GlobalTestsState == GlobalTestsStateType.TestsRunning)
                {
                    // The end of the test is logged before the cancel check, so a cancelled test
                    // still has its result logged and shown.
                    ComplianceTestLogger.Logger.LogTestEnd(_currentTest);
                    if (_diag != null)
                    {
                        // These lines touch the test's display directly; with the worker started
                        // from the window's thread, RunWorkerCompleted is raised on that thread.
                        _currentTest.Progress = "Done";
                        _currentTest.BackColor = Color.White;
                        _currentTest.Enabled = true;
                        _diag.ShowTestResults(_currentTest);
                    }
                    else
                    {
                        Console.WriteLine("Test {0} done, status: {1}!", _currentTest.TestNrName, _currentTest.Result);
                        Console.WriteLine(_currentTest.TestParamOut);
                        Console.WriteLine("");
                    }

                    if (e.Cancelled)
                    {
                        BreakCmpTestsExecution("Tests have been cancelled.");
                        return;
                    }

                    // Returns the first enabled test after the current one; null means no test is
                    // left, and the run finishes with TestsFinished.
                    IComplianceTest testToRun = FindNextTest(_currentTest);
                    if (testToRun == null)
                    {
                        GlobalTestsState = GlobalTestsStateType.TestsFinished;
                        EndCmpTestsExecution();
                        AppShouldFinish = true;
                    }
                    else
                    {
                        _currentTest = testToRun;
                        if (_diag != null)
                        {
                            // The same worker can be started again here because it is no longer
                            // busy when RunWorkerCompleted is raised.
                            CmpTestsWorker.RunWorkerAsync();
                        }
                        else
                        {
                            StartThread();
                        }
                    }
                }
            }
        }

        ////BACKGROUND WORKER GUI HELPER METHODS
        private void BreakCmpTestsExecution(string breakMessage)
        {
            // The logger is unhooked before the state becomes TestsCanceled; the message then goes
            // to guiMessageBoxText in the window or to the console.
            EndCmpTestsExecution();
            GlobalTestsState = GlobalTestsStateType.TestsCanceled;

            if (_diag != null)
            {
                _diag.guiMessageBoxText = breakMessage;
            }
            else
            {
                Console.WriteLine(breakMessage);
            }
        }

        /// <summary>
        /// Starts a run with the given first test: clears the log, hooks the logger to the channel
        /// and starts the worker (window) or the pool thread (console).
        /// </summary>
        public void RunTestsExecutionPrerequisites(IComplianceTest firstTest)
        {
            // The first pass runs this test only if its Enable is set; a disabled first test is
            // skipped, and the completion handler moves on to the next one.
            _currentTest = firstTest;
            AppShouldFinish = false;
            ComplianceTestLogger.Logger.Clear();
            if (MeDiag.Channel != null)
            {
                // The Contains checks keep the same handler from being added twice when a new run
                // starts on the same channel.
                if (!MeDiag.Channel.RequestSentHandlers.Contains(ComplianceTestLogger.Logger.RequestSentHandler))
                    MeDiag.Channel.RequestSentHandlers.Add(ComplianceTestLogger.Logger.RequestSentHandler);
                if (!MeDiag.Channel.ResponseReceivedHandlers.Contains(ComplianceTestLogger.Logger.ResponseReceivedHandler))
                    MeDiag.Channel.ResponseReceivedHandlers.Add(ComplianceTestLogger.Logger.ResponseReceivedHandler);
            }

            if (_diag != null)
            {
                CmpTestsWorker.RunWorkerAsync();
            }
            else
            {
                StartThread();
            }
        }

        /// <summary>
        /// Ends a run (finished or broken): unhooks the logger, reports the end and, when the
        /// extended report is on, opens the compliance report in the window.
        /// </summary>
        private void EndCmpTestsExecution()
        {
            if (MeDiag.Channel != null)
            {
                // Both handlers are removed, so channel traffic is no longer logged once the run
                // has ended.
                MeDiag.Channel.RequestSentHandlers.Remove(ComplianceTestLogger.Logger.RequestSentHandler);
                MeDiag.Channel.ResponseReceivedHandlers.Remove(ComplianceTestLogger.Logger.ResponseReceivedHandler);
            }

            if (_processStatus != null)
            {
                _processStatus("Compliance tests execution ended.");
            }

            if (GenerateExtendedReport && _diag != null)
            {
                // The report is built and shown on the window's thread, shown only when its
                // UserDialogResult is OK, and disposed afterwards.
                _diag.BeginInvoke(new System.Action(() =>
                {
                    using (var report = new ComplianceTestReport(ComplianceTestLogger.Logger))
                    {
                        if (report.UserDialogResult == DialogResult.OK)
                        {
                            report.ShowDialog(_diag);
                        }
                    }
                }));
            }
        }

        //**************************************
        // TestsController class methods
        //**************************************
        public void RegisterProcessMessageCallback(tProcessStatus newProcessStatus)
        {
            // A new callback replaces the previous one; it is called once at the end of each run.
            _processStatus = newProcessStatus;
        }

        /// <summary>
        /// this function will read all IComplianceTest implementations and initialize every test with given file name.
        /// </summary>
        private void InitTestsArray()
        {
            Type interfaceType = typeof(IComplianceTest);
            // Only public, non-abstract classes pass the filter; each must have a parameterless
            // constructor for Activator.CreateInstance.
            var testTypes = AppDomain.CurrentDomain.GetAssemblies()
                                    .SelectMany(s => s.GetTypes())
                                    .Where(t => interfaceType.IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.IsPublic);//just to be sure that we will no create abstract or interfaces

            foreach (Type type in testTypes)
            {
                var testInstance = (IComplianceTest)Activator.CreateInstance(type);//create instance of a type
                // On the console _diag is null, so every test gets a null parent window.
                testInstance.SetParentWindow(_diag);
                TestsArray.Add(testInstance);
            }
        }

        /// <summary>
        /// With null, returns the first enabled test; with a test not in the list, returns null.
        /// Example: for the order A enabled, B disabled, C enabled, A gives C and C gives null.
        /// </summary>
        public IComplianceTest FindNextTest(IComplianceTest startFrom)
        {
            if (startFrom == null)
            {
                return TestsArray.FirstOrDefault(t => t.Enable);
            }
            else
            {
                if (!TestsArray.Contains(startFrom))
                {
                    return null;
                }

                // Skips up to startFrom, compared by reference, then skips startFrom itself and
                // takes the first enabled test after it.
                return TestsArray.SkipWhile(t => t != startFrom).Skip(1).FirstOrDefault(t => t.Enable);
            }
        }

        /// <summary>
        /// This function clear test results array and sets all tests list element to default, not done yet state.
        /// and sets all m_currentTest member to default, not done yet state.
        /// </summary>
        public void ClearTestResults()
        {
            if (TestsArray == null || TestsArray.Count == 0)
            {
                return;
            }

            foreach (var test in TestsArray)
            {
                test.ClearResults();
            }
        }

        /// <summary>
        /// This function saves application error report to file
        /// </summary>
        /// <param name="e">exception to report</param>
        public void SaveApplicationErrorReportToFile(SystemException e)
        {
            // The log has a fixed name beside the executable and is joined with a backslash.
            string appFilePath = System.Windows.Forms.Application.StartupPath + "\\" + "TestsException.log";
            // Append mode keeps earlier reports. FileShare.None locks the log while one report is
            // written. A plain stream, because a Windows access rule cannot be built under Mono.
            using (FileStream fStream = new FileStream(appFilePath, FileMode.Append, FileAccess.Write, FileShare.None))
            using (StreamWriter sw = new StreamWriter(fStream))
            {
                // Each entry begins with two blank lines and the local time, so entries stay apart
                // in the appended file.
                sw.Write("\r\n\r\nException occured:\t");
                sw.Write(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "\r\n");
                sw.Write("Exception source:\t");
                sw.Write(e.Source.ToString() + "\r\n");
                sw.Write("Exception message: \t");
                sw.Write(e.Message.ToString() + "\r\n");
                sw.Write("Exception data: \t");
                sw.Write(e.Data.ToString() + "\r\n");
                sw.Write("Exception call stack: \r\n");
                sw.Write(e.StackTrace);
            }
        }

        /// <summary>
        /// Requests and responses go to the current test; with no current test Pop returns false
        /// with a default request, and Push does nothing.
        /// </summary>
        public bool PopRequestToUser(out TestsRequester.RequestToUser request)
        {
            if (_currentTest != null)
            {
                return _currentTest.PopRequestToUser(out request);
            }

            request = default(TestsRequester.RequestToUser);
            return false;
        }

        public void PushResponseFromUser(TestsRequester.ResponseFromUser response)
        {
            if (_currentTest != null)
            {
                _currentTest.PushResponseFromUser(response);
            }
        }
    }
}
