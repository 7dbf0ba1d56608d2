/*
 * Manages the diagnostic form's view switching, interface menu ticks, trace console pipeline and
 * firmware logger settings. Received SMBus frames are queued by TraceFrameReceived and taken off
 * the queue by HandleReceivedFrames on its own thread. That thread reads a firmware status value
 * to colour the LED, stamps uptime data on each frame and writes it to a self-closing XML log
 * file. It then hands the frame to a batching worker, which formats frames as RTF into a shared
 * builder. The logger controls are filled from the platform by BT_CtrlGetLoggerConfig_Click, which
 * records the firmware's values in the properControl* fields. Later edits are styled against those
 * values, and an accepted ME reset makes the current selection the new baseline.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.XPath;
using IgnitionDiagnostics;
using Common.Communication.Diagnostic;
using Common.Communication;
using Common.Communication.SMBUS;
using Common;
using static BELBERIA.PlatformConfig;
using Common.Communication.Trace;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using Common.Communication.SvenFrames;
using BELBERIA.Properties;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region Ignition Version

        /// <summary>
        /// When no channel is open, or its type is NONE, the interface chosen in the split button
        /// decides the tick instead of the channel.
        /// </summary>
        private void configToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (Channel == null || Channel.Type.Equals(ChannelType.NONE))
                CheckConfigurationMenuItem(toolStripSplitButtonInterface.Text);
            else
                CheckConfigurationMenuItem(Channel.Type.ToString());
        }

        /// <summary>
        /// Each item is ticked only if the string equals that channel type's enum name, so a string
        /// matching none of the five names clears every tick.
        /// </summary>
        private void CheckConfigurationMenuItem(string commInterface)
        {
            smbusSettingsToolStripMenuItem.Checked = commInterface.Equals(ChannelType.SMBusNative.ToString());
            meiSettingsToolStripMenuItem.Checked = commInterface.Equals(ChannelType.MEI.ToString());
            rmcppSettingsToolStripMenuItem.Checked = commInterface.Equals(ChannelType.RMCP_PLUS.ToString());
            iPMBAardvarkToolStripMenuItem.Checked = commInterface.Equals(ChannelType.AardvarkIPMB.ToString());
            agentTCPSettingsToolStripMenuItem.Checked = commInterface.Equals(ChannelType.SvenAgent.ToString());
        }

        /// <summary>
        /// Runs after a view switch has restored a saved index. For example, with four tabs and tab
        /// 2 selected but unavailable, it tries 3, 0 and 1, picks the first available one and stops
        /// once the index comes back to 2.
        /// </summary>
        private void CheckSetTabPage()
        {
            // A view switch whose saved tab the interface refuses leaves no tab selected.
            if (tabConSMB.SelectedTab == null || !TabAvailable(tabConSMB.SelectedTab)) // If the current selection is not visible...
            {
                // Searches forward from the selected tab, wrapping around, for the first visible
                // tab; if none is found the selection is left as is. With none selected it starts
                // at the first tab and ends on Reports at the latest (no interface refuses it).
                for (int i = ((tabConSMB.SelectedIndex + 1) % tabConSMB.TabPages.Count); i != tabConSMB.SelectedIndex; i = ((i + 1) % tabConSMB.TabPages.Count))
                {
                    if (TabAvailable(tabConSMB.TabPages[i]))
                    {
                        tabConSMB.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        #endregion

        #region View Options
        /// <summary>
        /// Does nothing when the basic tab set is already shown in the same order, since
        /// SequenceEqual compares the page references one by one.
        /// </summary>
        private void SMI_Menu_View_Basic_Click(object sender, EventArgs e)
        {
            if (!tabConSMB.TabPages.Cast<TabPage>().SequenceEqual(_basicViewTabs))
            {
                // Has to be read before Clear, which takes away the selected page and so changes
                // SelectedIndex.
                Settings.Default.gLastTabAdvanced = tabConSMB.SelectedIndex; // Save last tab shown in Advanced view

                tabConSMB.TabPages.Clear();
                tabConSMB.TabPages.AddRange(_basicViewTabs);

                tabConSMB.SelectedIndex = Settings.Default.gLastTabBasic; // Set tab shown in Basic view

                Settings.Default.gView = BASIC_VIEW;

                autoConnectToolStripMenuItem.Visible = false;
                autoGetToolStripMenuItem.Visible = false;
                autoFetchReportToolStripMenuItem.Visible = false;
                setAllFeaturesONToolStripMenuItem.Visible = false;
                toolStripSeparator1.Visible = false;
                // Basic view forces auto connect and auto get on and hides them, but leaves the
                // Autoconnect and Autoget settings alone, so the advanced view can restore the
                // user's own choices from settings.
                autoConnectToolStripMenuItem.Checked = true;
                autoGetToolStripMenuItem.Checked = true;
                currentAllFeaturesToolStripMenuItem.Checked = false;
                logOutgoingFramesToolStripMenuItem.Visible = false;
                // Outgoing-frame logging is turned off on the platform only, not in the
                // LogOutgoingFrames setting, so switching back to advanced turns it on again if it
                // was saved on. Platform is null until one has been created.
                if (Platform != null) Platform.LogOutgoingFrames = false;

                // The tab is settled first so that OnTabPageChanged sees the page that is finally
                // shown.
                CheckSetTabPage();
                OnTabPageChanged();
            }
        }

        /// <summary>
        /// Mirror of the basic switch, but it reads the menu ticks back from the saved settings,
        /// re-enables the auto items and refreshes the command lists for the Communication tab.
        /// </summary>
        private void SMI_Menu_View_Advanced_Click(object sender, EventArgs e)
        {
            if (!tabConSMB.TabPages.Cast<TabPage>().SequenceEqual(_advancedViewTabs))
            {
                Settings.Default.gLastTabBasic = tabConSMB.SelectedIndex; // Save last tab shown in Basic view

                tabConSMB.TabPages.Clear();
                tabConSMB.TabPages.AddRange(_advancedViewTabs);

                tabConSMB.SelectedIndex = Settings.Default.gLastTabAdvanced; // Set tab shown in Advanced view

                Settings.Default.gView = ADVANCED_VIEW;

                autoConnectToolStripMenuItem.Visible = true;
                autoGetToolStripMenuItem.Visible = true;
                autoFetchReportToolStripMenuItem.Visible = true;
                setAllFeaturesONToolStripMenuItem.Visible = true;
                logOutgoingFramesToolStripMenuItem.Visible = true;
                toolStripSeparator1.Visible = true;
                autoConnectToolStripMenuItem.Checked = Settings.Default.Autoconnect;
                autoGetToolStripMenuItem.Checked = Settings.Default.Autoget;
                autoFetchReportToolStripMenuItem.Checked = Settings.Default.AutoFetch;
                logOutgoingFramesToolStripMenuItem.Checked = Settings.Default.LogOutgoingFrames;
                autoConnectToolStripMenuItem.Enabled = true;
                autoGetToolStripMenuItem.Enabled = true;
                autoFetchReportToolStripMenuItem.Enabled = true;
                setAllFeaturesONToolStripMenuItem.Enabled = true;
                // The platform takes its logging flag from the tick just loaded from settings, not
                // from whatever state it had before.
                if (Platform != null) Platform.LogOutgoingFrames = logOutgoingFramesToolStripMenuItem.Checked;

                CheckSetTabPage();
                OnTabPageChanged();

                // Update list of services and commands in Communication tab
                RefreshCommandsGroup();
                RefreshCommandsGrid();
            }
        }

        /// <summary>
        /// The ticks follow the saved gView value rather than the tab pages now shown.
        /// </summary>
        private void SMI_Menu_View_DropDownOpening(object sender, EventArgs e)
        {
            SMI_Menu_View_Advanced.Checked = Settings.Default.gView.Equals(ADVANCED_VIEW);
            SMI_Menu_View_Basic.Checked = Settings.Default.gView.Equals(BASIC_VIEW);
        }

        /// <summary>
        /// The about box is modal to this form and is disposed when it closes.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (About_BELBERIA aboutBELBERIA = new About_BELBERIA())
            {
                aboutBELBERIA.ShowDialog(this);
            }
        }
        #endregion

        #region Traces Tab
        /// <summary>
        /// Inserts RTF at the end by placing an empty selection there and assigning SelectedRtf.
        /// The log is capped at 10485760 characters: at 10485900 characters, the first 140 are
        /// selected and replaced by a single NUL character.
        /// </summary>
        private void TraceWindowAppendText(string rtf)
        {
            tabPgCtrl_txtLog.SelectionStart = tabPgCtrl_txtLog.TextLength;
            tabPgCtrl_txtLog.SelectionLength = 0;
            tabPgCtrl_txtLog.SelectedRtf = rtf;

            if (tabPgCtrl_txtLog.TextLength - 10485760 > 0)
            {
                LockWindow(Handle);

                tabPgCtrl_txtLog.SelectionStart = 0;
                tabPgCtrl_txtLog.SelectionLength = tabPgCtrl_txtLog.TextLength - 10485760;
                tabPgCtrl_txtLog.SelectedText = "\0";

                LockWindow(IntPtr.Zero);
            }

            // Trimming left the selection at the start, so the caret goes back to the end and the
            // view scrolls to the newest text.
            tabPgCtrl_txtLog.SelectionStart = tabPgCtrl_txtLog.TextLength;
            tabPgCtrl_txtLog.SelectionLength = 0;
            tabPgCtrl_txtLog.ScrollToCaret();
        }

        /// <summary>
        /// Batches trace frames. The first frame into an empty queue starts a worker that sleeps
        /// 100 ms so that more frames can gather. Frames that arrive meanwhile are only queued. The
        /// worker formats the whole queue under the same lock, so producers wait while it runs.
        /// </summary>
        private void TraceWindowAppend(TraceFrame frame)
        {
            lock (_traceFramesQueue)
            {
                if (_traceFramesQueue.Count == 0)
                {
                    Thread newThread = new Thread(new ThreadStart(delegate {
                        Thread.Sleep(100);
                        // A private, windowless RichTextBox in the log's font, set to regular
                        // style, does the RTF formatting away from the UI thread and is disposed
                        // after each batch.
                        using (RichTextBox buffer = new RichTextBox() { Font = new System.Drawing.Font(tabPgCtrl_txtLog.Font, System.Drawing.FontStyle.Regular) })
                        {
                            lock(_traceFramesQueue)
                            {
                                foreach (TraceFrame traceFrame in _traceFramesQueue)
                                {
                                    // A frame is skipped when it is an MDES frame not marked
                                    // ToDisplay, or when it is not meant for the trace console.
                                    if ((!(traceFrame is MDES)) || ((traceFrame as MDES).ToDisplay))
                                        if (traceFrame.ShouldDisplayOnTraceConsole)
                                        {
                                            // A frame whose Sven message can't be decoded is
                                            // dropped without its blank lines. Any other
                                            // formatting error puts its message into the batch in
                                            // red instead of the frame.
                                            try { traceFrame.AppendToRichTextBox(buffer); }
                                            catch (SvenMsgDecoder.SvenMsgNotFoundException) { continue; }
                                            catch (Exception ex) { buffer.ForeColor = Color.Red; buffer.AppendText(ex.Message); }
                                            buffer.AppendText(Environment.NewLine);
                                            buffer.AppendText(Environment.NewLine);
                                        }
                                }
                                // Mono's SelectAll selects nothing in a box without a window.
                                buffer.Select(0, buffer.TextLength);
                                // The formatted RTF goes to a shared builder under its own lock
                                // rather than into the control, since this runs off the UI thread.
                                // A batch with nothing shown adds nothing (Mono's box throws on an empty insert).
                                if (buffer.TextLength > 0)
                                lock (traceTextLocker)
                                    rtfForTrace.Append(buffer.SelectedRtf);

                                // Once the queue is empty under the lock, the next frame that
                                // arrives starts a fresh worker thread.
                                _traceFramesQueue.Clear();
                            }
                        }
                    }));

                    newThread.Name = "Update Trace";
                    // Queued before Start so that the count is already 1 and any further calls
                    // only enqueue instead of starting a second worker.
                    _traceFramesQueue.Enqueue(frame);

                    newThread.Start();
                }
                else
                {
                    _traceFramesQueue.Enqueue(frame);
                }
            }
        }

        /// <summary>
        /// The loop keeps running only while _traceFramesHandlerThread refers to this thread.
        /// Pointing that field elsewhere ends it after the current pass, at most one 1 ms sleep
        /// later. Frames that are not TraceFrames are taken off the queue and dropped.
        /// </summary>
        private void HandleReceivedFrames()
        {
            while (_traceFramesHandlerThread == Thread.CurrentThread)
            {
                try
                {
                    SMBusFrame frame;
                    if (_traceSMBusFramesQueue.TryDequeue(out frame))
                    {
                        TraceFrame traceFrame = frame as TraceFrame;
                        if (traceFrame != null)
                        {
                            #region Get FW Status Low
                            // Only the listed frame types can carry a status value. An MDES frame
                            // counts only for the FW status low event group, and LogParams only
                            // when it has at least two parameters. Any other type leaves the value
                            // null and the LED unchanged.
                            ushort? fwStatusLow = null;
                            switch (traceFrame.Type)
                            {
                                case FrameType.MDES:
                                    {
                                        MDES log = traceFrame as MDES;
                                        // A frame whose type does not match its class throws here,
                                        // and the catch below drops that frame without logging it,
                                        // so the loop goes on.
                                        if (log == null) throw new NullReferenceException();
                                        // MDES frames update the platform uptime before the
                                        // stamping below, so such a frame carries the uptime from
                                        // its own timestamp.
                                        Platform.SetMEUptime(log.FWTimeStamp);
                                        if (log.EventGroup == MDESEventGroup.ME_FW_STATUS_LOW_REGISTER)
                                        {
                                            MDESFWStatus fwLog = log as MDESFWStatus;
                                            if (fwLog == null) throw new NullReferenceException();

                                            fwStatusLow = fwLog.FWStatusLow;
                                        }
                                        break;
                                    }

                                case FrameType.LogParams:
                                    {
                                        LogParams log = traceFrame as LogParams;
                                        if (log == null) throw new NullReferenceException();
                                        if (log.ParamsCount >= 2)
                                        {
                                            fwStatusLow = log.FWStatusLow;
                                        }
                                        break;
                                    }

                                case FrameType.LogExtended:
                                    {
                                        LogExtended log = traceFrame as LogExtended;
                                        if (log == null) throw new NullReferenceException();

                                        fwStatusLow = log.FWStatusLow;
                                        break;
                                    }

                                case FrameType.Log:
                                    {
                                        Log log = traceFrame as Log;
                                        if (log == null) throw new NullReferenceException();
                                        fwStatusLow = log.FWStatusLow;
                                        break;
                                    }

                                case FrameType.FWStatusWithTimeStamp:
                                    {
                                        FWStatus fwStatusLog = traceFrame as FWStatus;
                                        if (fwStatusLog == null) throw new NullReferenceException();
                                        fwStatusLow = fwStatusLog.FWStatusLow;
                                        break;
                                    }

                                case FrameType.FWStatusExtended:
                                    {
                                        FWStatusExtended fwStatusLog = traceFrame as FWStatusExtended;
                                        if (fwStatusLog == null) throw new NullReferenceException();
                                        fwStatusLow = fwStatusLog.FWStatusLow;
                                        break;
                                    }

                                case FrameType.FWStatusExtendedWithTimeStamp:
                                    {
                                        FWStatusExtendedTimestamp fwStatusLog = traceFrame as FWStatusExtendedTimestamp;
                                        if (fwStatusLog == null) throw new NullReferenceException();
                                        fwStatusLow = fwStatusLog.FWStatusLow;
                                        break;
                                    }
                            }
                            #endregion

                            if (fwStatusLow != null)
                                SetFWLedColor(fwStatusLow.Value);

                            // The stamps are set before the XML is built, so the file and the
                            // console show the same start time, uptime and last reset for a frame.
                            traceFrame.LogStart = _traceConsoleTimeStamp;
                            traceFrame.MEUptime = Platform.MEUptime;
                            traceFrame.MELastReset = Platform.MELastReset;

                            // Only the first frame seen is kept as the reference while the field
                            // stays set.
                            if (referenceFrame == null)
                                referenceFrame = traceFrame;

                            // The frame is written to the file first and only then queued for the
                            // console batch.
                            XmlLogFileAppend(traceFrame.ToXmlNode());
                            TraceWindowAppend(traceFrame);
                        }
                    }
                    else
                    {
                        Thread.Sleep(1);  // Wait till there is something to convert
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported and the loop carries on with the next frame.
                    DefaultExceptionHandlerForStatics(ex, true);
                }
            }
        }

        /// <summary>
        /// Runs on whatever thread raises the event and only queues the frame. Decoding, file
        /// writes and display happen on the handler thread.
        /// </summary>
        private void TraceFrameReceived(FrameEnqueueingEventArgs<SMBusFrame> e)
        {
            _traceSMBusFramesQueue.Enqueue(e.ReceivedFrame);
        }

        /// <summary>
        /// Keeps the file well formed after every write. It seeks back over the closing tag,
        /// overwrites it with the new node and a newline, then writes the tag again. The seek
        /// counts characters as bytes, which holds for a tag of single-byte characters. The lock
        /// serializes frame entries and control entries.
        /// </summary>
        private void XmlLogFileAppend(XElement node)
        {
            lock (_lockXmlLogFile)
            {
                if (!File.Exists(_xmlLogFilePath))
                {
                    // A missing file is created again, stamped with the current time, before the
                    // seek needs its closing tag.
                    CreateXMLLogFile(_xmlLogFilePath, DateTime.Now);
                }

                using (FileStream stream = File.OpenWrite(_xmlLogFilePath))
                {
                    // Seek to just before the closing tag
                    stream.Seek(-_xmlLogFileClosingTag.Length, SeekOrigin.End);

                    // The stream position is not zero here, so StreamWriter writes no UTF-8
                    // byte-order mark into the middle of the file.
                    using (StreamWriter streamWriter = new StreamWriter(stream, System.Text.Encoding.UTF8))
                    {
                        streamWriter.WriteLine(node.ToString());
                        streamWriter.Write(_xmlLogFileClosingTag);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a Control entry with the action as an attribute and a TimeStamp child; the stamp
        /// is formatted with the current culture.
        /// </summary>
        private void XmlLogFileAppend(string action, DateTime stamp)
        {
            XElement controlNode = new XElement("Control");
            controlNode.Add(new XAttribute("action", action));
            XElement timeNode = new XElement("TimeStamp");
            timeNode.Add(new XText(stamp.ToString()));
            controlNode.Add(timeNode);

            XmlLogFileAppend(controlNode);
        }

        /// <summary>
        /// Calls from other threads are posted to the UI thread with BeginInvoke and return at once
        /// without waiting for the text to appear.
        /// </summary>
        private void TraceWindowAppend(string text, bool newLine = true)
        {
            if (tabPgCtrl_txtLog.InvokeRequired)
            {
                Action<string, bool> action = TraceWindowAppend;
                BeginInvoke(action, new object[] { text, newLine });
                return;
            }

            tabPgCtrl_txtLog.SelectionColor = Color.Green;
            tabPgCtrl_txtLog.AppendText(text);
            if (newLine) tabPgCtrl_txtLog.AppendText(Environment.NewLine);
            tabPgCtrl_txtLog.ScrollToCaret();
        }

        /// <summary>
        /// Turns on every event filter that is shown unchecked, writing each one to the platform
        /// and styling the box as changed. Boxes already checked are left untouched. Each box's Tag
        /// must hold a TraceEventId.
        /// </summary>
        private void SetAllEventFilters()
        {
            foreach (Control control in flowLayoutPanelEventFilter.Controls)
            {
                CheckBox checkBox = control as CheckBox;
                if (checkBox != null)
                {
                    TraceEventId eventId = (TraceEventId)checkBox.Tag;
                    if (!checkBox.Checked)
                    {
                        // The filter is sent as on here, before the box itself is switched on
                        // afterwards.
                        Platform.SetEventFilter(eventId.Group, eventId.Filter, true);
                        // The handler is detached while checking the box so that
                        // checkBoxEventFilter_CheckedChanged does not send the same filter a
                        // second time.
                        checkBox.CheckedChanged -= checkBoxEventFilter_CheckedChanged;
                        checkBox.Checked = true;
                        checkBox.CheckedChanged += checkBoxEventFilter_CheckedChanged;

                        UpdateTraceConsoleControlStyle(checkBox, true);
                    }
                }
            }
        }

        /// <summary>
        /// Removing before adding leaves exactly one Parent_MouseClick handler on the parent,
        /// however many of its children pass through here. Each control enters the tracking list
        /// once.
        /// </summary>
        private void DisableAndSetToolTipForTraceControl(Control control, string message)
        {
            control.Parent.MouseClick -= Parent_MouseClick;
            control.Parent.MouseClick += Parent_MouseClick;

            toolTipEnablableControls.SetToolTip(control, message);
            if (!traceControlsWithToolTip.Contains(control))
                traceControlsWithToolTip.Add(control);

            control.Enabled = false;
        }

        /// <summary>
        /// Clears the tooltips on the tracked controls and forgets them; it does not enable the
        /// controls again.
        /// </summary>
        private void RemoveToolTipsFromTrace()
        {
            foreach (Control tempControl in traceControlsWithToolTip)
            {
                toolTipEnablableControls.SetToolTip(tempControl, String.Empty);
            }

            traceControlsWithToolTip.Clear();
        }

        private void DisableAndSetToolTipForContainedItems(Control.ControlCollection collection, string message)
        {
            foreach (Control tempControl in collection)
            {
                DisableAndSetToolTipForTraceControl(tempControl, message);
            }
        }

        /// <summary>
        /// Reads the logger settings into the controls. The logger state, error filter, buffer mode
        /// and event filters are each read in their own try block, so one failure disables and
        /// explains only that group's controls. Matching controls are checked with their handlers
        /// detached, so reading never writes back or asks for a reset.
        /// </summary>
        private void BT_CtrlGetLoggerConfig_Click(object sender, EventArgs e)
        {
            try
            {
                #region ME in Recovery
                // In recovery the logger controls are disabled and nothing is read.
                if (!CheckRecovery())
                {
                    LoggerConfigurationControls(false);
                    return;
                }
                #endregion
                #region Disable Groups
                groupLoggerState.Enabled = false;
                groupErrorFilter.Enabled = false;
                groupBufferMode.Enabled = false;
                groupEventFilter.Enabled = true;
                #endregion
                #region Enable Controls
                LoggerConfigurationControls(true);
                #endregion
                #region Refresh Controls
                RefreshControls(Platform.GetMEConfig(false), Channel.Type, flowLayoutPanelEventFilter.Controls);
                #endregion
                #region Store Enabled Checkboxes  
                // Only boxes that are still enabled after RefreshControls are queried from the
                // firmware below.
                List<Control> enabledCheckBoxes = new List<Control>();
                foreach (Control tempControl in flowLayoutPanelEventFilter.Controls)
                {
                    if (tempControl.Enabled) enabledCheckBoxes.Add(tempControl);
                }
                #endregion
                #region Disable Checkboxes
                groupEventFilter.Enabled = false;
                #endregion
                #region Check Logger State
                try
                {
                    Platform.LoggerStateRefresh();
                    RadioButton currentState = Platform.IsLoggerOn ? radioButtonLoggerStateOn : radioButtonLoggerStateOff;
                    currentState.CheckedChanged -= radioButtonLoggerStateOnOff_CheckedChanged;
                    currentState.Checked = true;
                    currentState.CheckedChanged += radioButtonLoggerStateOnOff_CheckedChanged;
                    // The value read from the firmware becomes the baseline that the radio
                    // handlers compare against.
                    properControlForLoggerState = currentState;
                }
                catch (MeDiagException ex)
                {
                    DisableAndSetToolTipForContainedItems(groupLoggerState.Controls, ex.Message);
                    ex.ShowMessageBox = false;
                    DefaultExceptionHandler(ex, rethrow: false);
                }
                #endregion
                groupLoggerState.Enabled = true;
                #region Check Error Filter
                try
                {
                    Platform.ErrorFilterRefresh();
                    foreach (object temp in groupErrorFilter.Controls)
                    {
                        RadioButton tempRadio = temp as RadioButton;
                        if (tempRadio != null)
                        {
                            // Each radio's Tag holds an ERROR_FILTER. If no tag matches the
                            // platform's value, no radio is checked and the previous baseline
                            // stays.
                            ERROR_FILTER errorLevel = (ERROR_FILTER)tempRadio.Tag;
                            if (errorLevel == Platform.ErrorFilter)
                            {
                                tempRadio.CheckedChanged -= radioButtonErrorLevel_CheckedChanged;
                                tempRadio.Checked = true;
                                tempRadio.CheckedChanged += radioButtonErrorLevel_CheckedChanged;
                                properControlForErrorLevel = tempRadio;
                            }
                        }
                    }
                }
                catch (MeDiagException ex)
                {
                    ex.ShowMessageBox = false;
                    DefaultExceptionHandler(ex, rethrow: false);
                    DisableAndSetToolTipForContainedItems(groupErrorFilter.Controls, ex.Message);
                }
                #endregion
                groupErrorFilter.Enabled = true;
                #region Check Buffer Mode
                try
                {
                    Platform.BufferModeRefresh();
                    RadioButton currentMode = Platform.BufferMode == BufferMode.Blocking ? radioButtonBlockingMode : radioButtonBufferedMode;
                    currentMode.CheckedChanged -= radioButtonBufferedMode_CheckedChanged;
                    currentMode.Checked = true;
                    currentMode.CheckedChanged += radioButtonBufferedMode_CheckedChanged;
                    properControlForBufferMode = currentMode;
                }
                catch (MeDiagException ex)
                {
                    DisableAndSetToolTipForContainedItems(groupBufferMode.Controls, ex.Message);
                    ex.ShowMessageBox = false;
                    DefaultExceptionHandler(ex, rethrow: false);
                }
                #endregion
                groupBufferMode.Enabled = true;
                #region Check Event Filters
                // The baseline dictionary is rebuilt from scratch, so Add meets no duplicate keys;
                // boxes whose read fails get no entry.
                properControlsStateForEventFilter.Clear();
                foreach (Control control in enabledCheckBoxes)
                {
                    try
                    {
                        CheckBox checkBox = control as CheckBox;
                        if (checkBox != null)
                        {
                            TraceEventId eventId = (TraceEventId)checkBox.Tag;
                            Platform.EventFilterRefresh(eventId.Group);
                            UInt32 filter = Platform.GetEventFilter(eventId.Group);
                            checkBox.CheckedChanged -= checkBoxEventFilter_CheckedChanged;
                            // A box is checked when its bit is set in its group's mask. For
                            // example, mask 0x5 checks a box with bit 0x4 but not one with bit
                            // 0x2.
                            checkBox.Checked = !((filter & (UInt32)eventId.Filter) == 0);
                            checkBox.CheckedChanged += checkBoxEventFilter_CheckedChanged;
                            properControlsStateForEventFilter.Add(checkBox, checkBox.Checked);
                        }
                    }
                    catch (MeDiagException ex)
                    {
                        DisableAndSetToolTipForTraceControl(control, ex.Message);

                        ex.ShowMessageBox = false;
                        DefaultExceptionHandler(ex, rethrow: false);
                    }
                }
                #endregion
                groupEventFilter.Enabled = true;
            }
            catch (Exception ex)
            {
                // Anything not handled above, such as a channel error rethrown by CheckRecovery,
                // is reported here and the remaining steps are skipped.
                DefaultExceptionHandler(ex, rethrow: false);
            }
        }

        private void buttonApplyMEReset_Click(object sender, EventArgs e)
        {
            try
            {
                // In recovery this disables the logger controls without a dialog, but the reset
                // prompt still follows.
                CheckRecovery(false);
                if (AskForMEReset())
                {
                    MDES.RemoveLastFrame();
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, rethrow: false);
            }
        }

        /// <summary>
        /// On Yes it resets the firmware, logs the status and resets the baselines, then returns
        /// true. On No nothing is sent. Errors from the reset reach the caller's catch block.
        /// </summary>
        public bool AskForMEReset()
        {
            if (MessageBox.Show(this, "Do you want to reset ME firmware to apply new settings?", "Logger configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                DiagnosticResponseStatus response = Platform.MEReset();
                LogWindowAppend("ME Reset status: " + response.ToString(), true);
                OnMEReset();
                return true;
            }
            return false;
        }

        /// <summary>
        /// After a reset the current selections count as the firmware's values. All styles are
        /// cleared, each checked radio becomes its group's baseline, and every box's state is added
        /// or overwritten in the dictionary. A group with no checked radio keeps its old baseline.
        /// </summary>
        private void OnMEReset()
        {
            foreach (Control tempControl in groupLoggerState.Controls)
            {
                if (tempControl != null && tempControl is RadioButton)
                {
                    RadioButton tempRadio = tempControl as RadioButton;
                    UpdateTraceConsoleControlStyle(tempRadio, false);
                    if (tempRadio.Checked)
                        properControlForLoggerState = tempRadio;
                }
            }
            foreach (Control tempControl in groupErrorFilter.Controls)
            {
                if (tempControl != null && tempControl is RadioButton)
                {
                    RadioButton tempRadio = tempControl as RadioButton;
                    UpdateTraceConsoleControlStyle(tempRadio, false);
                    if (tempRadio.Checked)
                        properControlForErrorLevel = tempRadio;
                }
            }
            foreach (Control tempControl in groupBufferMode.Controls)
            {
                if (tempControl != null && tempControl is RadioButton)
                {
                    RadioButton tempRadio = tempControl as RadioButton;
                    UpdateTraceConsoleControlStyle(tempRadio, false);
                    if (tempRadio.Checked)
                        properControlForBufferMode = tempRadio;
                }
            }
            foreach (Control tempControl in flowLayoutPanelEventFilter.Controls)
            {
                if (tempControl != null && tempControl is CheckBox)
                {
                    CheckBox checkBox = tempControl as CheckBox;
                    UpdateTraceConsoleControlStyle(checkBox, false);
                    properControlsStateForEventFilter[checkBox] = checkBox.Checked;
                }
            }
        }

        /// <summary>
        /// Returns false only when the firmware reports RECOVERY. A channel error is noted in the
        /// results box and rethrown; other exceptions pass through unchanged.
        /// </summary>
        private bool CheckRecovery(bool showDialog = true)
        {
            try
            {
                Fwsts1CurrentStateType fwState = Platform.GetFWState();
                if (fwState == Fwsts1CurrentStateType.RECOVERY)
                {
                    OnRecovery(showDialog);
                    return false;
                }
            }
            catch (CommChannelException ex)
            {
                txtRes.AppendText("Could not check ME firmware state\r\n"); txtRes.ScrollToCaret();
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Unlike CheckRecovery, it catches nothing, so read errors reach the caller.
        /// </summary>
        private bool CheckFWState(Fwsts1CurrentStateType expactedState, bool showDialog = true)
        {
            Fwsts1CurrentStateType fwState = Platform.GetFWState();
            if (fwState != expactedState)
            {
                OnUnexpectedFWState(fwState, showDialog);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disables all logger controls, and the dialog is shown only when asked for.
        /// </summary>
        private void OnRecovery(bool showDialog = true)
        {
            SetFWLedColor(2);
            LoggerConfigurationControls(false);
            if (showDialog)
            {
                MessageBox.Show(this, "ME firmware is running in recovery mode.", CurrentLocalization, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The state's numeric value is passed straight to the LED. Only RECOVERY disables the
        /// logger controls, and the dialog shows the state's readable name.
        /// </summary>
        private void OnUnexpectedFWState(Fwsts1CurrentStateType state, bool showDialog = true)
        {
            SetFWLedColor((ushort)state);
            if (state == Fwsts1CurrentStateType.RECOVERY)
            {
                LoggerConfigurationControls(false);
            }
            if (showDialog)
            {
                MessageBox.Show(this, String.Format("ME firmware is running in {0} mode.", Utils.FWStateToUserFriendlyString(state)), CurrentLocalization, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Switches each child control and the event filter panel, but leaves the three group
        /// boxes' own Enabled state alone.
        /// </summary>
        private void LoggerConfigurationControls(bool enabled)
        {
            foreach (Control control in groupLoggerState.Controls)
                control.Enabled = enabled;
            foreach (Control control in groupErrorFilter.Controls)
                control.Enabled = enabled;
            foreach (Control control in groupBufferMode.Controls)
                control.Enabled = enabled;
            flowLayoutPanelEventFilter.Enabled = enabled;
            foreach (Control control in flowLayoutPanelEventFilter.Controls)
                control.Enabled = enabled;
        }

        /// <summary>
        /// Fires for both radios of the pair, but acts only for the one being checked. The new
        /// value is written to the platform first. If it differs from the firmware baseline and the
        /// user accepts a reset, styles are cleared. Otherwise the radio is styled as changed only
        /// when it differs. For example, with baseline Off, choosing On and declining the reset
        /// marks On, and choosing Off again clears it without a prompt.
        /// </summary>
        private void radioButtonLoggerStateOnOff_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null) throw new NullReferenceException();
                if (radioButton.Checked)
                {
                    // In recovery the radio stays checked but nothing is written.
                    if (CheckRecovery())
                    {
                        Platform.IsLoggerOn = (Boolean)radioButton.Tag;
                        if (radioButton != properControlForLoggerState && AskForMEReset())
                        {
                            UpdateTraceConsoleControlStyle(radioButton, false);
                        }
                        else
                        {
                            UpdateTraceConsoleControlStyle(radioButton, radioButton != properControlForLoggerState);
                            foreach (Control control in groupLoggerState.Controls)
                            {
                                if (control != radioButton) UpdateTraceConsoleControlStyle(control, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, rethrow: false);
            }
        }

        /// <summary>
        /// Same write, prompt and style rule as the logger state handler, applied to the error
        /// level held in the radio's Tag.
        /// </summary>
        private void radioButtonErrorLevel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null) throw new NullReferenceException();
                if (radioButton.Checked)
                {
                    if (CheckRecovery())
                    {
                        Platform.ErrorFilter = (ERROR_FILTER)radioButton.Tag;
                        if (radioButton != properControlForErrorLevel && AskForMEReset())
                        {
                            UpdateTraceConsoleControlStyle(radioButton, false);
                        }
                        else
                        {
                            UpdateTraceConsoleControlStyle(radioButton, radioButton != properControlForErrorLevel);
                            foreach (Control control in groupErrorFilter.Controls)
                            {
                                if (control != radioButton) UpdateTraceConsoleControlStyle(control, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, rethrow: false);
            }
        }

        /// <summary>
        /// Same write, prompt and style rule as the logger state handler, applied to the buffer
        /// mode held in the radio's Tag.
        /// </summary>
        private void radioButtonBufferedMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null) throw new NullReferenceException();
                if (radioButton.Checked)
                {
                    if (CheckRecovery())
                    {
                        Platform.BufferMode = (BufferMode)radioButton.Tag;
                        if (radioButton != properControlForBufferMode && AskForMEReset())
                        {
                            UpdateTraceConsoleControlStyle(radioButton, false);
                        }
                        else
                        {
                            UpdateTraceConsoleControlStyle(radioButton, radioButton != properControlForBufferMode);
                            foreach (Control control in groupBufferMode.Controls)
                            {
                                if (control != radioButton) UpdateTraceConsoleControlStyle(control, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, rethrow: false);
            }
        }

        /// <summary>
        /// Sends the filter at once, only when a channel is open and the firmware is not in
        /// recovery, and it never offers a reset. The box is styled as changed when it differs from
        /// its baseline entry, which must exist from the last read or reset.
        /// </summary>
        private void checkBoxEventFilter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (Channel != null && Channel.IsOpen && CheckRecovery())
                {
                    CheckBox checkBox = sender as CheckBox;
                    if (checkBox == null) throw new NullReferenceException();
                    TraceEventId eventId = (TraceEventId)checkBox.Tag;
                    Platform.SetEventFilter(eventId.Group, eventId.Filter, checkBox.Checked);
                    UpdateTraceConsoleControlStyle(checkBox, !(properControlsStateForEventFilter[checkBox] == checkBox.Checked));
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, rethrow: false);
            }
        }

        #endregion
    }
}
