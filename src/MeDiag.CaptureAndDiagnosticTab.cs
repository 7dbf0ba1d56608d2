/*
 * Runs trace capture and the diagnostic command pages of the main form. Capture_Click checks the
 * firmware logging interface against the channel type, which may force an ME reset. It then opens
 * or reuses an XML log, starts a background trace thread and subscribes TraceFrameReceived to the
 * receive queue of each frame type in SMBusFrame.AllFrameTypes. StopCapture removes those
 * subscriptions, stops the thread and waits until pending trace output has drained. Receive-queue
 * exceptions are moved to the UI thread and may end capture through Stop_Click. The diagnostic
 * part builds group radio buttons, binds filtered command lists to the SMBus, IPMI and HECI combo
 * boxes, and refills the request grids when a command or cell changes.
 */
using IgnitionDiagnostics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Reflection;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;
using Common.Communication.SMBUS;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        private void UpdateTraceConsoleControlStyle(Control control, bool needMeReset)
        {
            // Marks a trace console setting that takes effect only after an ME reset. The mark is
            // bold, underlined red text plus a tooltip; when no reset is needed, the control
            // returns to the plain style.
            if (needMeReset)
            {
                // Fonts are immutable, so a new Font is built from the current one with the new
                // style rather than changing the existing font.
                control.Font = new Font(control.Font, FontStyle.Bold | FontStyle.Underline);
                control.ForeColor = Color.Red;
                toolTip1.SetToolTip(control, "Need to do ME reset to apply this changes");
            }
            else
            {
                control.Font = new Font(control.Font, FontStyle.Regular);
                control.ForeColor = Color.Black;
                // Passing null removes the tooltip that the reset branch set earlier.
                toolTip1.SetToolTip(control, null);
            }
        }

        #region Tracing

        /// <summary>
        /// Undoes what Capture_Click set up, in roughly reverse order: unsubscribe handlers, stop
        /// the trace thread, then wait for buffered output to empty. The caller, Stop_Click, writes
        /// the Stop marker only after this returns.
        /// </summary>
        private void StopCapture()
        {
            /* Detach FrameEnqueueing handlers */
            foreach (var addr in SMBusFrame.AllFrameTypes)
                CommChannel.ReceiveQueue[addr].FrameEnqueueing -= TraceFrameReceived;

            /* Detach ExceptionHandler */
            CommChannel.ReceiveQueue[FrameType.Unknown].ExceptionOccured -= this.ExceptionOccured;
            // The exception handler was attached only to the Unknown and Agent queues, so only
            // those two are detached here.
            CommChannel.ReceiveQueue[FrameType.Agent].ExceptionOccured -= this.ExceptionOccured;

            /* Stop trace frames handling thread */
            Thread handlerThread;
            {
                // The field is cleared before joining, so the handler thread, and any other code
                // reading the field, sees null while the thread is being stopped.
                handlerThread = _traceFramesHandlerThread;
                _traceFramesHandlerThread = null;
                // The thread gets 100 ms to finish on its own and is aborted if it has not ended
                // by then.
                if (handlerThread != null)
                    if (!handlerThread.Join(100))
                        handlerThread.Abort();
            }
            /* Wait until trace frame queue is processed */
            while (true)
            {
                // lockTaken tells the finally block whether Monitor.Enter actually got the lock,
                // so Exit runs only when the lock is held.
                bool lockTaken = false;
                try
                {
                    // Count is read under the same monitor that other code uses for
                    // _traceFramesQueue, so the emptiness check sees a consistent queue.
                    Monitor.Enter(this._traceFramesQueue, ref lockTaken);
                    // The loop ends only when both the RTF trace buffer and the frame queue are
                    // empty. If either still holds data, the lock is released and the loop tries
                    // again.
                    if (rtfForTrace.Length == 0 && _traceFramesQueue.Count == 0)
                        break;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(this._traceFramesQueue);
                }
                // Pumps the UI message loop between checks so the form stays responsive and work
                // posted to the UI thread can run while this loop waits.
                Application.DoEvents();
            }

            // Button states mirror the ones Capture_Click set: capture, export and import are
            // enabled again, and Stop is disabled. Disabling Stop also makes later Stop_Click
            // calls do nothing.
            captureButton.Enabled = true;
            exportTracesBtn.Enabled = true;
            importTracesBtn.Enabled = true;
            Stop.Enabled = false;
        }

        /// <summary>
        /// Creates the XML log with a root Logs element that holds two comments, a title and the
        /// start time. It returns the last text line of the saved file, which Capture_Click keeps
        /// as _xmlLogFileClosingTag.
        /// </summary>
        private string CreateXMLLogFile(string filePath, DateTime timeStamp)
        {
            /* Check whether direcory exists. If not create it. */
            string logDir = Path.GetDirectoryName(filePath);
            // GetDirectoryName returns null for a root path, so the directory is created only when
            // a real parent directory is given and missing.
            if (logDir != null && !Directory.Exists(logDir))
                Directory.CreateDirectory(logDir);

            FileSecurity fs = new FileSecurity();
            // The file is created with full control for the current user and opened with no
            // sharing while the header is written.
            // Windows accounts only: Mono cannot map a Unix user name to a SID.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                fs.AddAccessRule(new FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().Name, FileSystemRights.FullControl, AccessControlType.Allow));
            /* Create XML log file */
            using (FileStream fstream = new FileStream(filePath, FileMode.Create, FileSystemRights.FullControl, FileShare.None, 4096, FileOptions.None, fs))
            {
                // The document holds only comments at this point; later entries are added by
                // XmlLogFileAppend using the returned closing line.
                XDocument doc = new XDocument(
                                    new XElement("Logs",
                                        new XComment("ME Diagnostic Console Logs"),
                                        new XComment(timeStamp.ToString())));
                // Saving into the open FileStream applies the access rules and sharing mode set
                // above. The using block closes the file before it is read back on the next line.
                doc.Save(fstream);
            }

            // The log is read back through _xmlLogFilePath and its final line is returned. With
            // XDocument's default indented output, that last line is the root's closing tag.
            return (File.ReadAllLines(_xmlLogFilePath).Last());
        }

        /// <summary>
        /// Pairs with OnTraceEnd: it locks out controls that must not be used while the channel is
        /// tracing and sets IsTraceWorking.
        /// </summary>
        private void OnTraceStart()
        {
            switchControlsWhileChannelIsWorking(false);
            IsTraceWorking = true;
        }

        /// <summary>
        /// Button handler that starts a capture session. Any exception along the way goes to
        /// DefaultExceptionHandler, so a failure part way through can leave earlier steps, such as
        /// OnTraceStart, already applied.
        /// </summary>
        private void Capture_Click(object sender, EventArgs e)
        {
            try
            {
                // The dictionary is loaded first, before the logging interface is checked and
                // before any trace frames arrive.
                LoadDictionary(sender, e);

                /* For normal version always attempt to set interface to prefered */
                if (!MeDiag.SetLoggingInterface(this, false))
                    return;

                // Controls are switched to tracing mode only after the logging interface check
                // passes; a refusal or a failed check returns without changing them.
                OnTraceStart();

                DateTime now = DateTime.Now;
                // The log path is created only once per form instance. Later captures append their
                // Start and Stop entries to the same file instead of creating a new one.
                if (_xmlLogFilePath == null)
                {
                    // Path format is StartupPath + TRACE_LOGS_DIR + "/" + fileName + "-" +
                    // timestamp + ".xml". For example, settings name "Log" and time 2:03:04 PM on
                    // a given day produce ".../Log-yyyy-MM-dd-14-03-04.xml", with that day's date
                    // in place of yyyy-MM-dd.
                    _xmlLogFilePath = String.Format("{2}{3}/{0}-{1}.xml",
                        Properties.Settings.Default.Logs_fileName,
                        now.ToString("yyyy-MM-dd-HH-mm-ss"),
                        Application.StartupPath,
                        MeDiagUtils.TRACE_LOGS_DIR);

                    _xmlLogFileClosingTag = CreateXMLLogFile(_xmlLogFilePath, now);
                }
                // This timestamp is shared with XmlLogFileAppend and later updated by Stop_Click,
                // so each marker records when its action was requested.
                _traceConsoleTimeStamp = now;

                string appStatus = "Start";
                XmlLogFileAppend(appStatus, _traceConsoleTimeStamp);
                TraceWindowAppend(appStatus.ToUpper() + Environment.NewLine, true);

                // The consumer thread starts before any FrameEnqueueing handler is attached, so
                // frames delivered by TraceFrameReceived already have a thread to handle them.
                _traceFramesHandlerThread = new Thread(this.HandleReceivedFrames);
                // As a background thread, it does not keep the process alive if the form closes
                // without Stop.
                _traceFramesHandlerThread.IsBackground = true;
                _traceFramesHandlerThread.Name = "Trace Thread";
                _traceFramesHandlerThread.Start();

                /* Attach FrameEnqueueing handlers */
                foreach (var addr in SMBusFrame.AllFrameTypes)
                {
                    // Removing the handler before adding it keeps a single subscription per queue,
                    // even if a previous session did not detach.
                    CommChannel.ReceiveQueue[addr].FrameEnqueueing -= TraceFrameReceived;
                    CommChannel.ReceiveQueue[addr].FrameEnqueueing += TraceFrameReceived;
                }

                /* Attach ExceptionHandler */
                CommChannel.ReceiveQueue[FrameType.Unknown].ExceptionOccured -= this.ExceptionOccured;
                // Only the Unknown and Agent queues report exceptions to this form; the same
                // remove-then-add pattern avoids duplicate calls.
                CommChannel.ReceiveQueue[FrameType.Unknown].ExceptionOccured += this.ExceptionOccured;
                CommChannel.ReceiveQueue[FrameType.Agent].ExceptionOccured -= this.ExceptionOccured;
                CommChannel.ReceiveQueue[FrameType.Agent].ExceptionOccured += this.ExceptionOccured;

                // The Stop button's Enabled state is the flag Stop_Click checks, so enabling it
                // here makes a stop possible.
                captureButton.Enabled = false;
                exportTracesBtn.Enabled = false;
                importTracesBtn.Enabled = false;
                Stop.Enabled = true;
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Called by receive queues, possibly on a worker thread. When InvokeRequired is true it
        /// re-posts itself with BeginInvoke, so the UI work below always runs on the UI thread.
        /// </summary>
        private void ExceptionOccured(Exception ex)
        {
            Action<Exception> myAction = ExceptionOccured;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(myAction, ex);
            }
            else
            {
                // MDESException and TimeoutException both end the capture through Stop_Click
                // before being reported.
                if (ex is Common.Communication.MDESException || ex is Common.Communication.TimeoutException)
                {
                    this.Stop_Click(Stop, new EventArgs());
                    DefaultExceptionHandler(ex);
                }
                // Any exception other than MDESException is passed to DefaultExceptionHandler
                // here. A TimeoutException therefore meets both conditions, while any other
                // exception type is only reported and capture keeps running.
                if (!(ex is Common.Communication.MDESException))
                {
                    DefaultExceptionHandler(ex);
                }
            }
        }

        /// <summary>
        /// Reverses OnTraceStart: controls are enabled again and IsTraceWorking is cleared.
        /// </summary>
        public void OnTraceEnd()
        {
            switchControlsWhileChannelIsWorking(true);
            IsTraceWorking = false;
        }

        /// <summary>
        /// Can be called by the Stop button or by ExceptionOccured. The Stop.Enabled guard makes a
        /// second call a no-op, because StopCapture disables the button.
        /// </summary>
        private void Stop_Click(object sender, EventArgs e)
        {
            try
            {
                if (Stop.Enabled)
                {
                    // The time is taken before StopCapture, which may wait while output drains, so
                    // the Stop entry records when the stop was requested.
                    _traceConsoleTimeStamp = DateTime.Now;
                    StopCapture();

                    string appStatus = "Stop";
                    XmlLogFileAppend(appStatus, _traceConsoleTimeStamp);
                    TraceWindowAppend(appStatus.ToUpper() + Environment.NewLine, true);

                    OnTraceEnd();
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void Clear_Click(object sender, EventArgs e)
        {
            // Clearing referenceFrame with the text log means the next traced frame starts without
            // the previous reference.
            referenceFrame = null;
            tabPgCtrl_txtLog.Clear();
        }

        //For global settings window - checkbox to respect settings for interface selection
        public static bool SetLoggingInterface(MeDiag meDiagWindow, bool respectGlobalSettings = true)
        {
            // Returns false when the channel type is not supported or the user declines the reset;
            // otherwise it returns true. Returning true does not mean a change was made: basic
            // view, the global setting being off, or firmware not in operational state all return
            // true without checking anything.
            bool restartRequired = false;
            Properties.Settings settings = Properties.Settings.Default;

            // In basic view, logging interface handling is skipped and the caller carries on.
            bool viewset = settings.gView.Equals(BASIC_VIEW);
            if (viewset)
                return true;

            bool changeInterface;
            // The value to write if a change is needed: 6 for every listed channel type except
            // SMBus, which uses 2.
            byte iface = 0;
            switch (Channel.Type)
            {
                case ChannelType.Heci:
                    changeInterface = settings.setPreferedLoggerHECI;
                    iface = 6;
                    break;
                case ChannelType.RMCPPlus:
                    changeInterface = settings.setPreferedLoggerRMCPP;
                    iface = 6;
                    break;
                case ChannelType.IPMB:
                    changeInterface = settings.setPreferedLoggerIPMB;
                    iface = 6;
                    break;
                case ChannelType.Agent:
                    changeInterface = settings.setPreferedLoggerAGENT;
                    iface = 6;
                    break;
                case ChannelType.SMBus:
                    changeInterface = settings.setPreferedLoggerSMBus;
                    iface = 2;
                    break;
                default:
                    return false;
            }

            // Capture_Click passes false, so it always checks and fixes the interface. Callers
            // that use the default true do this only when the per-channel setPreferedLogger option
            // is on.
            if (respectGlobalSettings == true && changeInterface == false)
                return true;

            // The query is sent only when the firmware reports operational state; in any other
            // state the check is skipped and true is returned.
            if (Platform.GetFWState() != Fwsts1CurrentStateType.OperationalState)
                return true;

            GetLoggingInterfaceRequest getlog_msg = new GetLoggingInterfaceRequest();
            GetLoggingInterfaceResponse getlog_resp;
            getlog_resp = Channel.SendRequest(getlog_msg) as GetLoggingInterfaceResponse;
            // A missing response, a non-success status or data that failed to load each throw
            // MeDiagException, which the caller's catch block handles.
            if (getlog_resp == null)
                throw new MeDiagException(string.Format("cannot get response for {0} command", getlog_msg.CommandDefinition.Name));

            if ((DiagnosticResponseStatus)getlog_resp.Status != DiagnosticResponseStatus.Success)
                throw new MeDiagException(string.Format("Cannot get logging interface. Response status: {0}", getlog_resp.Status));
            if (!getlog_resp.IsDataLoadedCorrect)
                throw new MeDiagException("Corrupted response for get logging interface");

            // If bit 8 is set, a change and reset are always required. Otherwise SMBus needs bit 2
            // set and the other listed types need bit 4 set. Example: a value of 0x02 on a HECI
            // channel has bit 8 clear and bit 4 clear, so a restart is required; 0x06 on SMBus has
            // bit 8 clear and bit 2 set, so it is not.
            if ((getlog_resp.LoggingInterface & 8) == 8)
            {
                restartRequired = true;
            }
            else
            {
                if (Channel.Type == ChannelType.SMBus)
                {
                    if ((getlog_resp.LoggingInterface & 2) != 2)
                        restartRequired = true;
                }
                else if (Channel.Type == ChannelType.RMCPPlus || Channel.Type == ChannelType.Heci || Channel.Type == ChannelType.IPMB || Channel.Type == ChannelType.Agent)
                {
                    if ((getlog_resp.LoggingInterface & 4) != 4)
                        restartRequired = true;
                }
            }

            if (restartRequired)
            {
                // With no window, the change and reset go ahead without asking. With a window,
                // only a Yes answer continues.
                if (meDiagWindow == null || MessageBox.Show(meDiagWindow, "Need to change logging interface and perform ME Reset to enable tracing. Continue?", "Force ME Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    SetLoggingInterfaceRequest setlog_msg = new SetLoggingInterfaceRequest();
                    setlog_msg.LoggingInterface = iface;
                    // The set request's response is not read. The ME reset follows right away so
                    // the new interface takes effect.
                    Channel.SendRequest(setlog_msg);

                    DiagnosticResponseStatus meResetStatus = Platform.MEReset();
                    if (meDiagWindow != null)
                    {
                        // The reset status is logged and the window is notified only when a window
                        // was passed in.
                        meDiagWindow.LogWindowAppend(string.Format("ME Reset status: {0}", meResetStatus.ToString()), true);
                        meDiagWindow.OnMEReset();
                    }
                }
                else
                {
                    // Declining the reset makes Capture_Click return before tracing starts.
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region DataGridView related

        private void Cell_KeyDown(object sender, KeyEventArgs e)
        {
            // _cellModifiers is passed by reference so the controller can record the modifier
            // state at key down; Cell_KeyPress later reads that state.
            Common.DataGridController.Cell_KeyDown(sender, e, ref _cellModifiers);
        }

        private void Cell_KeyPress(object sender, KeyPressEventArgs e, DataGridView view)
        {
            try
            {
                Common.DataGridController.Cell_KeyPress(sender, e, view, _cellModifiers);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// T is the request type expected in the combo box. If the selected item is not a T, the
        /// controller receives null.
        /// </summary>
        private void Cell_TextChanged<T>(object sender, EventArgs e, DataGridView view, ComboBox commands, DataGridView display) where T : Frame
        {
            try
            {
                Common.DataGridController.Cell_TextChanged<T>(sender, e, view, commands.SelectedItem as T, display);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        #endregion

        #region Diagnostic group

        /// <summary>
        /// Accepts hex digits in either case and the space separator. For example, 'a' is
        /// upper-cased to 'A' and accepted, while 'G' and ',' are rejected.
        /// </summary>
        private bool FrameHasValidChar(char c)
        {
            c = Char.ToUpper(c);
            if (!Char.IsDigit(c) && !(('A' <= c) && (c <= 'F')) && c != ' ')
                return false;
            return true;
        }

        /// <summary>
        /// Reads a control value from any thread. Off the UI thread the read is posted with
        /// BeginInvoke, so _autoRefreshSleepTime is updated later, not by the time this call
        /// returns.
        /// </summary>
        private void GetAutoRefreshSleepValue(NumericUpDown upDown)
        {
            if (upDown.InvokeRequired)
            {
                Action<NumericUpDown> myAction = GetAutoRefreshSleepValue;
                this.BeginInvoke(myAction, upDown);
            }
            else
            {
                // Decimal.ToInt32 truncates toward zero. For example, 1.5 s becomes 1500 ms, and
                // 0.0015 s becomes 1 ms.
                _autoRefreshSleepTime = Decimal.ToInt32(1000 * upDown.Value);     //[seconds] * 1000 [milliseconds in seconds]
            }
        }

        /// <summary>
        /// Expects myRespData to have a first row. The byte grid loses its rows, while the single
        /// display row stays and only its cell values are blanked.
        /// </summary>
        private void ClearDiagnosticResponseDataGrids()
        {
            RespDataBytes.Rows.Clear();
            for (int i = 0; i < myRespData.Rows[0].Cells.Count; i++)
            {
                myRespData.Rows[0].Cells[i].Value = String.Empty;
            }
        }

        /// <summary>
        /// Each combo box gets one auto-complete wrapper. Their data sources are filled later by
        /// CommandsSearchBoxDataSourceUpdate.
        /// </summary>
        private void SetupCommandsSearchBox()
        {
            DiagCmdsComboAutoComplete = new ComboBoxAutoComplete(SMBusCmd);
            DiagCmdsComboAutoComplete.SelectionMismatch += DiagCmdsComboAutoComplete_SelectionMismatch;
            HeciCmdsComboAutoComplete = new ComboBoxAutoComplete(this.COMB_HeciCmds);
            HeciCmdsComboAutoComplete.SelectionMismatch += HeciCmdsComboAutoComplete_SelectionMismatch;
            IpmiCmdsComboAutoComplete = new ComboBoxAutoComplete(this.COMB_IpmiCmds);
            IpmiCmdsComboAutoComplete.SelectionMismatch += IpmiCmdsComboAutoComplete_SelectionMismatch;
        }

        /// <summary>
        /// Each wrapper's data source is limited to commands whose group or module matches an
        /// enabled radio button; a null wrapper is skipped. Tags must hold boxed bytes, because the
        /// (byte) unboxing cast throws on any other type.
        /// </summary>
        private void CommandsSearchBoxDataSourceUpdate()
        {
            if (DiagCmdsComboAutoComplete != null)
            {
                List<byte> groups = flowLayoutPanelDiagGroup.Controls.OfType<RadioButton>()
                    .Where(r => r.Enabled == true)
                    .Select(r => (byte)r.Tag).ToList();
                // Unlike the HECI and IPMI lists below, this list does not filter out hidden
                // commands.
                List<DiagnosticRequest> diagCmds = AllDiagCommands.Where(cmd => groups.Contains(cmd.Definition.Group)).ToList();
                DiagCmdsComboAutoComplete.DataSource = diagCmds;
            }
            if (HeciCmdsComboAutoComplete != null)
            {
                List<byte> modules = flowLayoutPanelHeciGroup.Controls.OfType<RadioButton>()
                    .Where(r => r.Enabled == true)
                    .Select(r => (byte)r.Tag).ToList();
                List<HeciRequest> diagCmds = HeciCommands.Where(cmd => modules.Contains(cmd.Definition.Module) && !cmd.Definition.Hidden).ToList();
                HeciCmdsComboAutoComplete.DataSource = diagCmds;
            }
            if (IpmiCmdsComboAutoComplete != null)
            {
                List<byte> groups = flowLayoutPanelRmcppGroups.Controls.OfType<RadioButton>()
                    .Where(r => r.Enabled == true)
                    .Select(r => (byte)r.Tag).ToList();
                List<IpmiRequest> ipmiCmds = IpmiCommands.Where(cmd => groups.Contains(cmd.Definition.Group) && !cmd.Definition.Hidden).ToList();
                IpmiCmdsComboAutoComplete.DataSource = ipmiCmds;
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button being unchecked as well as the one being checked.
        /// Both clear the data grid, but only the checked button rebinds the command list.
        /// </summary>
        private void radioButtonCmdGroup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                dataBytes.Rows.Clear();

                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                    throw new NullReferenceException();

                if (radioButton.Checked)
                {
                    byte gr = (byte)radioButton.Tag;
                    // Command code 111 in the group is replaced by a new AggregatedRawPECIRequest
                    // each time the list is rebuilt; every other command is bound as it stands.
                    SMBusCmd.DataSource = AllDiagCommands
                            .Where(c => c.Definition.Group == gr)
                            .Select(c => c.Definition.Command == 111 ? new AggregatedRawPECIRequest() : (DiagnosticRequest)c)
                            .ToList();

                    // DisplayMember is set after DataSource, so the list shows each request's Name
                    // property.
                    SMBusCmd.DisplayMember = "Name";
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Rebuilds the diagnostic group buttons from DiagnosticCommand.Groups, skipping key 6. The
        /// first button added is checked.
        /// </summary>
        private void RefreshCommandButtons()
        {
            flowLayoutPanelDiagGroup.Controls.Clear();

            bool first_group_selected = false;
            //List groups
            foreach (var kvp in DiagnosticCommand.Groups)
            {
                if (kvp.Key == 6)
                    continue;

                RadioButton radioButton = new RadioButton();
                radioButton.Name = string.Format("radioButtonCmdGroup{0}", kvp.Key);
                radioButton.Tag = kvp.Key;
                radioButton.Text = kvp.Value.Name;
                // The handler is attached before Checked is set below, so checking the first
                // button immediately fills SMBusCmd with that group's commands.
                radioButton.CheckedChanged += radioButtonCmdGroup_CheckedChanged;
                radioButton.AutoSize = true;

                flowLayoutPanelDiagGroup.Controls.Add(radioButton);

                if (!first_group_selected)
                {
                    // The assignment both checks the button and sets the flag to true, so only the
                    // first group added is selected.
                    first_group_selected = radioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// Enables a group button only when it has commands and rebinds the combo box for the
        /// checked button. Only the IPMI panel moves the selection when the checked group becomes
        /// empty. The search-box sources are refreshed last so they match the new Enabled states.
        /// </summary>
        private void RefreshCommandsGroup()
        {
            bool select_first_group = false;

            //IPMI
            foreach (Control c in flowLayoutPanelRmcppGroups.Controls)
            {
                if (!(c is RadioButton))
                    continue;
                RadioButton r = (RadioButton)c;
                byte gr = (byte)r.Tag;

                // IPMI groups count only commands that are not hidden, so a group made up only of
                // hidden commands is disabled.
                List<IpmiRequest> commands = IpmiCommands.Where(cmd => !cmd.Definition.Hidden && cmd.Definition.Group == gr).ToList();
                if (commands.Count > 0)
                {
                    r.Enabled = true;
                    if (r.Checked)
                        COMB_IpmiCmds.DataSource = commands;
                }
                else
                {
                    r.Enabled = false;
                    if (r.Checked)
                        select_first_group = true;
                }
            }
            
            // The checked IPMI group has no visible commands, so selection moves to the first
            // enabled group. That group's list is built without the Hidden filter used above.
            if (select_first_group)
            {
                foreach (Control c in flowLayoutPanelRmcppGroups.Controls)
                {
                    if (! (c is RadioButton))
                        continue;
                    RadioButton r = (RadioButton)c;
                    if (r.Enabled == false)
                        continue;

                    byte gr = (byte)r.Tag;
                    List<IpmiRequest> commands = IpmiCommands.Where(cmd => cmd.Definition.Group == gr).ToList();

                    r.Checked = true;
                    COMB_IpmiCmds.DataSource = commands;
                    break;
                }
            }

            //HECI
            foreach (Control c in flowLayoutPanelHeciGroup.Controls)
            {
                if (!(c is RadioButton))
                    continue;
                RadioButton r = (RadioButton)c;
                byte gr = (byte)r.Tag;

                // HECI groups are matched by Module. A disabled group that was checked stays
                // checked, and the combo box keeps its previous list.
                List<HeciRequest> commands = HeciCommands.Where(cmd => cmd.Definition.Module == gr).ToList();
                if (commands.Count > 0)
                {
                    r.Enabled = true;
                    if (r.Checked)
                        COMB_HeciCmds.DataSource = commands;
                }
                else
                {
                    r.Enabled = false;
                }
            }


            //Diagnostic
            foreach (Control c in flowLayoutPanelDiagGroup.Controls)
            {
                if (!(c is RadioButton))
                    continue;

                RadioButton r = (RadioButton)c;
                byte gr = (byte)r.Tag;

                // Uses the same substitution of command 111 as radioButtonCmdGroup_CheckedChanged,
                // so both ways of binding SMBusCmd produce the same items.
                List<DiagnosticRequest> commands = AllDiagCommands.Where(cmd => cmd.Definition.Group == gr).Select(
                        cmd => cmd.Definition.Command == 111 ? new AggregatedRawPECIRequest() : (DiagnosticRequest)cmd).ToList();

                if (commands.Count > 0)
                {
                    r.Enabled = true;

                    if (r.Checked)
                        SMBusCmd.DataSource = commands;
                }
                else
                {
                    r.Enabled = false;
                }
            }

            CommandsSearchBoxDataSourceUpdate();
        }

        /// <summary>
        /// Refills the edit and display grids for each enabled tab from that tab's selected
        /// request. Each combo box's SelectedIndex is expected to be a valid index, because Items
        /// is indexed directly.
        /// </summary>
        private void RefreshCommandsGrid()
        {
            if (tabDiagnostics.Enabled)
            {
                DiagnosticRequest cmd = SMBusCmd.Items[SMBusCmd.SelectedIndex] as DiagnosticRequest;
                if (cmd != null)
                {
                    cmd.FillEditControl(dataBytes);
                    cmd.FillDisplayFrameControl(myReqData);
                }
            }
            if (tabIPMI.Enabled)
            {
                IpmiRequest cmd = COMB_IpmiCmds.Items[COMB_IpmiCmds.SelectedIndex] as IpmiRequest;
                if (cmd != null)
                {
                    cmd.FillEditControl(DG_IpmiCmds_CMDREQ);
                    cmd.FillDisplayFrameControl(DG_IpmiCmds_REQ);
                }
            }
            if (tabHECI.Enabled)
            {
                HeciRequest cmd = COMB_HeciCmds.Items[COMB_HeciCmds.SelectedIndex] as HeciRequest;
                if (cmd != null)
                {
                    cmd.FillEditControl(DG_HeciCmds_CMDREQ);
                    cmd.FillDisplayFrameControl(DG_HeciCmds_REQ);
                }
            }
        }

        //! Manage the displayed response and command fields.
        //! The SelectedIndexChanged event is raised for the ComboBox class any time
        //! a change is made to the SelectedItem property. The event is raised after 
        //! the BindingContext and DataSource have been reconciled. The SelectedItemChanged
        //! event is guaranteed to be raised the first time the SelectedItem has a
        //! value assigned.
        private void SMBusCmd_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                dataBytes.Rows.Clear();

                // Request display cells are blanked from index 1 onward, so the first cell keeps
                // its value. The response grid below is cleared from index 0.
                DataGridViewCellCollection c = myReqData.Rows[0].Cells;
                for (int i = 1; i < c.Count; i++)
                {
                    c[i].Value = String.Empty;
                }
                ComboBox box = sender as ComboBox;
                if (box == null)
                    throw new NullReferenceException();

                // SelectedIndex is -1 when the list is empty or nothing is selected; in that case
                // the grids are only cleared and not refilled.
                if (box.SelectedIndex >= 0)
                {
                    DiagnosticRequest cmdReq = box.Items[box.SelectedIndex] as DiagnosticRequest;
                    if (cmdReq == null)
                        throw new NullReferenceException();

                    cmdReq.FillEditControl(dataBytes);
                    cmdReq.FillDisplayFrameControl(myReqData);
                }
                
                RespDataBytes.Rows.Clear();
                c = myRespData.Rows[0].Cells;
                for (int i = 0; i < c.Count; i++)
                {
                    c[i].Value = String.Empty;
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }

        }
        /// <summary>
        /// The grid can reuse one editing control for many cells, so each handler is removed before
        /// it is added again. This keeps exactly one subscription however often editing starts.
        /// </summary>
        private void dataBytes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                if (tb == null)
                    throw new NullReferenceException();

                tb.ShortcutsEnabled = true;
                // The length limit depends on the field described by the current row's Tag, so
                // each row can allow a different number of characters.
                tb.MaxLength = DataGridController.GetFieldMaxLength(dataBytes.CurrentCell.OwningRow.Tag);

                e.Control.TextChanged -= this.DiagCell_TextChanged;
                e.Control.TextChanged += this.DiagCell_TextChanged;
                e.Control.KeyPress -= this.DiagCell_KeyPress;
                e.Control.KeyPress += this.DiagCell_KeyPress;
                e.Control.KeyDown -= this.Cell_KeyDown;
                e.Control.KeyDown += this.Cell_KeyDown;
                e.Control.KeyUp -= DataGridController.Cell_KeyUp;
                e.Control.KeyUp += DataGridController.Cell_KeyUp;
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void DiagCell_KeyPress(object sender, KeyPressEventArgs e)
        {
            Cell_KeyPress(sender, e, dataBytes);
        }

        private void DiagCell_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DiagnosticRequest cmdReq = SMBusCmd.SelectedItem as DiagnosticRequest;
                // Passes the selected request and myReqData, so the controller can update the
                // request and its displayed frame as the cell text changes.
                DataGridController.Cell_TextChanged<DiagnosticRequest>(sender, e, dataBytes, cmdReq, myReqData);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void DiagnosticsCheckBoxAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // The interval box can be edited only while auto-refresh is checked.
            DiagnosticsUpDownAutoRefresh.Enabled = DiagnosticsCheckBoxAutoRefresh.Checked;
        }

        #endregion
    }
}
