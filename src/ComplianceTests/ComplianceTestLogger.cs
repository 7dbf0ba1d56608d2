/*
 * Keeps a per-test record of logged messages on top of the general activity log. LogTestStart
 * opens a ComplianceTestLogEntry and appends it to ComplianceTestLog. While that entry is open,
 * each message passed through LogMessage is tagged with the test name and added to it. LogTestEnd
 * copies the test's final result and TestParamOut into the entry and closes it. Sent and received
 * frames reach the report only when LogFramesToReport is set, and the application and user helpers
 * format a line and hand it to LogLine.
 */
using Common.Communication;
using System;
using System.Collections.Generic;
using System.Drawing;
using Message = Common.Communication.ActivityLogger.Message;
namespace BELBERIA.ComplianceTests
{
    public class ComplianceTestLogger : ActivityLogger
    {
        /// <summary>
        /// Holds every entry opened by LogTestStart, in start order, until Clear empties it.
        /// </summary>
        readonly List<ComplianceTestLogEntry> _complianceTestLog = new List<ComplianceTestLogEntry>();

        /// <summary>
        /// The entry that LogMessage currently attaches messages to; null when no test is open.
        /// </summary>
        private ComplianceTestLogEntry _currentComplianceTestLog;

        private static ComplianceTestLogger _instance;
        /// <summary>
        /// Creates the shared instance on first read and returns the same object on every later
        /// read.
        /// </summary>
        public static ComplianceTestLogger Logger
        {
            get
            {
                return _instance ?? (_instance = new ComplianceTestLogger());
            }
        }

        public List<ComplianceTestLogEntry> ComplianceTestLog
        {
            get
            {
                return _complianceTestLog;
            }
        }

        public bool LogFramesToReport { get; set; }

        /// <summary>
        /// Also drops the open entry, so messages logged after a clear are not attached to a test
        /// whose entry is no longer in the list.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            _complianceTestLog.Clear();
            _currentComplianceTestLog = null;
        }

        /// <summary>
        /// The report copy depends on LogFramesToReport, but LogMethod, when set, receives the
        /// request text regardless of that flag; responses below are never passed to LogMethod.
        /// </summary>
        public override void RequestSentHandler(Frame request)
        {
            if (LogFramesToReport)
            {
                LogMessage(new Message { Text = request.ToString() }, true);
            }
            if (LogMethod != null)
            {
                LogMethod(request.ToString(), true);
            }
        }

        public override void ResponseReceivedHandler(Frame response)
        {
            if (LogFramesToReport)
            {
                LogMessage(new Message { Text = response.ToString() }, true);
            }
        }

        /// <summary>
        /// The base log is written first. The message object itself is then changed, because
        /// ParentName is set on it before it is added to the open entry.
        /// </summary>
        public override void LogMessage(Message message, bool logTime = true)
        {
            base.LogMessage(message, logTime);
            if (_currentComplianceTestLog != null)
            {
                message.ParentName = _currentComplianceTestLog.TestName;
                _currentComplianceTestLog.Messages.Add(message);
            }
        }

        /// <summary>
        /// ResultStringColor maps the result to a color name: Passed gives "DarkGreen", Failed
        /// "Red", Unknown "DarkOrange", and any other value "Brown".
        /// </summary>
        public class ComplianceTestLogEntry
        {
            public string TestName {get; set;}
            public TestResultType Result;
            public string ResultString { get { return Result.ToString(); } }
            public string ResultStringColor
            {
                get
                {
                    switch (Result)
                    {
                        case TestResultType.Passed:
                            return Color.DarkGreen.Name;
                        case TestResultType.Failed:
                            return Color.Red.Name;
                        case TestResultType.Unknown:
                            return Color.DarkOrange.Name;
                        default:
                            return Color.Brown.Name;
                    }
                }
            }
            public string TestEndMessage { get; set; }
            public IList<Message> Messages { get; set; }
        }

        /// <summary>
        /// A new start replaces any open entry without closing it. The earlier entry stays in the
        /// list with the result it had at its own start. Result is captured here and overwritten by
        /// LogTestEnd.
        /// </summary>
        public void LogTestStart(IComplianceTest test)
        {
            _currentComplianceTestLog = new ComplianceTestLogEntry()
                                            {
                                                Messages = new List<Message>(),
                                                TestName = string.Format("{0} {1}", test.TestNrName, test.Name),
                                                Result = test.Result
                                            };
            ComplianceTestLog.Add(_currentComplianceTestLog);
        }

        /// <summary>
        /// Does nothing when no entry is open, so a second end call for the same test has no
        /// effect.
        /// </summary>
        public void LogTestEnd(IComplianceTest test)
        {
            if (_currentComplianceTestLog != null)
            {
                _currentComplianceTestLog.Result = test.Result;
                _currentComplianceTestLog.TestEndMessage = test.TestParamOut;
                _currentComplianceTestLog = null;
            }
        }

        /// <summary>
        /// args is read through Length, so it must not be null. For example, ("tool", "-v") logs
        /// "Starting application: tool, arguments: -v", and ("tool") logs "Starting application:
        /// tool, no arguments".
        /// </summary>
        public void LogApplicationStart(string applicationName, string args = "")
        {
            var text = String.Format("Starting application: {0}",applicationName);
            if(args.Length > 0)
            {
                text += ", arguments: " + args;
            }
            else
            {
                text += ", no arguments";
            }
            LogLine(text);
        }

        public void LogApplicationOutput(string applicationName, string output)
        {
            LogLine(String.Format("Application '{0}' output: {1}",applicationName,output));
        }

        public void LogUserRequest(string text)
        {
            LogLine(String.Format("Requesting user action: {0}", text));
        }

        public void LogUserInput(string input)
        {
            LogLine(String.Format("Input from user: {0}", input));
        }
    }
}
