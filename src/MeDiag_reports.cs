/*
 * Runs the selected diagnostic reports on a BackgroundWorker and shows their output in
 * textBoxReports, alongside settings-driven check boxes and path pickers. buttonInfoControl_Click
 * toggles: when idle, it pairs each enabled, checked box from ReportsMappingCollection with its
 * report from ReportsList and starts BW_Reports with that list and the refresh interval; when
 * busy, it cancels. DoWork runs each report off the UI thread into a RichTextBoxProxy and a hidden
 * TextBox, then hands both to ProgressChanged, which writes them on the UI thread between
 * timestamped markers. With an interval set, the pass repeats until STOP. RunWorkerCompleted
 * restores the controls and, when a save name is set, writes the logs to a zip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Common.Communication;
using Common.Susram;
using Common;

namespace BELBERIA
{
    partial class MeDiag
    {
        #region Reports handling

        /// <summary>
        /// Maps the frequency combo index to the pause between passes in milliseconds; for example,
        /// index 2 gives 3000. Index 0, or any other index, gives -1, which DoWork reads as a
        /// single pass.
        /// </summary>
        int ReportsAutoRefreshSleepValue
        {
            get
            {
                switch (comboInfoFreq.SelectedIndex)
                {
                    case 1: return 1000;
                    case 2: return 3000;
                    case 3: return 60000;
                    case 4: return 600000;
                    case 5: return 1800000;
                    case 6: return 3600000;
                    case 0:
                    default: return -1;
                }
            }
        }

        /// <summary>
        /// With NONE, the bit mask saved in settings is used. A box ends up checked only when it is
        /// enabled and its id's flag is set, so disabled boxes are cleared whatever the mask holds.
        /// </summary>
        void ReportsChecksRefresh(ReportsId reports = ReportsId.NONE)
        {
            if (reports == ReportsId.NONE)
                reports = (ReportsId)BELBERIA.Properties.Settings.Default.Reports;

            // Held true while the boxes below are set, since each change can raise CheckedChanged.
            refreshingReportChecks = true;

            foreach (var item in ReportsMappingCollection)
            {
                var id = item.Key;
                var check = item.Value;
                check.Checked = check.Enabled && reports.HasFlag(id);
            }
            checkInfoAutoClear.Checked = checkInfoAutoClear.Enabled && BELBERIA.Properties.Settings.Default.AutoclearRaports;

            RefreshPathTextBox(textBoxOemCapture, toolTipOemCapture, OemCaptureXml.OemCaptureXmlPath);
            RefreshPathTextBox(textBoxSusramParse, toolTipSusramParse, SusramParser.SusramXmlPath);
            RefreshPathTextBox(textBoxOemToken, toolTipOemToken, OemTokenBin.OemTokenBinPath);

            refreshingReportChecks = false;
        }

        /// <summary>
        /// The full path goes to the tooltip, while the box shows the path's tail behind "...".
        /// </summary>
        public void RefreshPathTextBox(TextBox textBox, ToolTip toolTip, string path)
        {
            toolTip.SetToolTip(textBox, path);
            string show = path;
            Size size = TextRenderer.MeasureText(show, textBox.Font);
            // The first width test measures the bare path, and later tests include "...". Leading
            // characters are dropped one at a time until "..." plus the rest fits, so the shown
            // text always starts with "...", even for a path that already fits.
            while (size.Width > textBox.Width)
            {
                show = show.Substring(1);
                size = TextRenderer.MeasureText("..." + show, textBox.Font);
            }
            textBox.Text = "..." + show;
        }


        /// <summary>
        /// Acts like a click on the RUN/STOP button: it starts reports when idle and stops them
        /// while the worker is busy.
        /// </summary>
        void ReportsRun()
        {
            buttonInfoControl_Click(null, new EventArgs());
        }


        /// <summary>
        /// A new dictionary is built on each access, mapping each report id to the check box that
        /// selects it. Callers use it both to find boxes by id and to find ids by box.
        /// </summary>
        Dictionary<ReportsId, CheckBox> ReportsMappingCollection
        {
            get
            {
                return new Dictionary<ReportsId, CheckBox>()
                {
                    { ReportsId.ICC_SETTINGS, checkInfoICCSettings },
                    { ReportsId.ME_FW_HEALTH_CHECK, checkInfoMEHealthCheck },
                    { ReportsId.NM_STATE_CHECK, checkInfoNMStateCheck },
                    { ReportsId.ME_CRASH_DUMP, checkInfoCrushDump },
                    { ReportsId.SUSRAM_DIRECT, checkInfoSusramDirect },
                    { ReportsId.SUSRAM_MEMORY, checkInfoSusramMemory },
                    { ReportsId.SUSRAM_PARSE, checkInfoSusramParse },
                    { ReportsId.ME_CONF_FACTORY, checkInfoMEconfPresets },
                    { ReportsId.SYS_INFO, checkInfoSysInfo },
                    { ReportsId.OEM_CAPTURE, checkInfoOemCapture},
                    { ReportsId.SMT_STATS, checkInfoSMTDriverStatistics},
                    { ReportsId.PECI_STATS, checkInfoPeciStatistics},
                    { ReportsId.HECI_STATS, checkInfoHeciStatistics},
                    { ReportsId.NM_STATE_CHECK_EXT, checkInfoNMStateCheckExt},
                    { ReportsId.MCTP_STATS, checkInfoMctpStatistics},
                    { ReportsId.FPF_STATS, checkFpfStatistics},
                    { ReportsId.OEM_TOKEN, checkInfoOemToken},
                    { ReportsId.ME_CONF_BASIC, checkInfoMEconfBasic },
                    { ReportsId.GET_COVERAGE, getCoverageCheckBox },
                    { ReportsId.CLEAR_COVERAGE, clearCoverageCheckBox },
                };
            }
        }

        private void OnRaportStart()
        {
            // Posted to the UI thread because DoWork calls this from the worker thread. It marks
            // reports as running and disables controls until OnRaportEnd.
            this.BeginInvoke(new Action(
                    () =>
                    {
                        IsReportsWorking = true;
                        switchControlsWhileChannelIsWorking(false);
                    }
                ));
        }

        private void BW_Reports_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            OnRaportStart();

            var bg = sender as BackgroundWorker;
            if (bg == null)
                throw new NullReferenceException();

            // The argument is the array built by buttonInfoControl_Click: the (check box, report)
            // pairs first, then the interval from ReportsAutoRefreshSleepValue.
            var args = e.Argument as object[];
            var items = args[0] as IEnumerable<KeyValuePair<CheckBox, IReport>>;
            var sleep = (int)args[1];



            // One hidden multiline box is reused across all reports and passes. Each report can
            // write to it, and its text goes to the log window, not the report view.
            using (TextBox hidden = new System.Windows.Forms.TextBox { Multiline = true })
            {

                // Each iteration is one pass over all chosen reports. A negative interval ends the
                // loop after the first pass.
                while (!bg.CancellationPending) //autoreport loop
                {


                    int i = 1;
                    bool clear = false;
                    if (BELBERIA.Properties.Settings.Default.AutoclearRaports)
                        clear = true;

                    // Auto-clear runs on the UI thread before the pass starts, not with the first
                    // report's output: the ME configuration listing records the MFS file ids its
                    // links name while it runs, and a later clear would drop them.
                    if (clear)
                    {
                        // Invoke is used rather than BeginInvoke, so the clear has finished before
                        // the first report of the pass is queued for display.
                        this.Invoke(new Action(() => buttonInfoClear_Click(null, null)));
                        clear = false;
                    }

                    // Remembered so that, if a report changes the SUSRAM XML path during the pass,
                    // the path box is refreshed afterwards.
                    var susramParserXmlPath = SusramParser.SusramXmlPath;

                    foreach (var item in items)
                    {
                        // The status counts from 1, for example "Running report 2 from 5". It is
                        // built per item, so each posted lambda shows its own count.
                        var status = string.Format("Running report {0} from {1}", i, items.Count());
                        this.BeginInvoke(new Action(() => toolStripStatusLabel2.Text = status));
                        var run = new ReportToRun(item.Value.ExecuteReport);
                        var startTime = DateTime.Now;
                        var hexTemp = new byte[0];
                        // Each report writes to a new proxy rather than the real RichTextBox,
                        // which this thread must not touch. ProgressChanged applies the proxy and
                        // disposes it.
                        var rtbProxy = new RichTextBoxProxy();
                        hidden.Clear();
                        // run and append
                        try
                        {
                            // The returned bytes are appended to the hex log data by
                            // ProgressChanged. If the report throws, hexTemp stays empty.
                            hexTemp = run(rtbProxy, hidden);
                        }
                        catch (MeDiagException ex)
                        {
                            // A MeDiagException's message joins the report text in the default
                            // color. Other exceptions show in red before the color is set back.
                            // Either way, one failing report does not stop the pass.
                            rtbProxy.AppendText(ex.Message);
                            rtbProxy.AppendText(System.Environment.NewLine);
                        }
                        catch (Exception ex)
                        {
                            rtbProxy.SelectionColor = Color.Red;
                            rtbProxy.AppendText(ex.Message);
                            rtbProxy.AppendText(System.Environment.NewLine);
                            rtbProxy.SelectionColor = RichTextBoxDefaultTextColor;
                        }
                        i++;
                        var stopTime = DateTime.Now;
                        hidden.SelectAll();
                        var hiddenText = hidden.Text;

                        // Everything ProgressChanged needs travels in this array, in the order it
                        // unpacks it. clear is false here, because the auto-clear already ran
                        // before the pass.
                        bg.ReportProgress(0, new object[] { item, rtbProxy, hexTemp, startTime, stopTime, hiddenText, clear});

                        clear = false;

                        // Checking after each report lets STOP end the pass without running the
                        // remaining reports.
                        if (bg.CancellationPending)
                            break;

                    }

                    // Refresh susram parser path
                    if (susramParserXmlPath != SusramParser.SusramXmlPath)
                        textBoxSusramParse.BeginInvoke(new Action(() => RefreshPathTextBox(textBoxSusramParse, toolTipSusramParse, SusramParser.SusramXmlPath)));

                    // A 60000 ms interval means up to 600 cancellation checks during the wait
                    // below.
                    if (bg.CancellationPending || sleep < 0)
                        break;


                    // STOP also ends the wait between passes, looked at every 100 ms.
                    var waitEnd = DateTime.Now.AddMilliseconds(sleep);
                    while (!bg.CancellationPending && DateTime.Now < waitEnd)
                        Thread.Sleep(100);

                } // end autoreport or not mode loop
            } // end resource managment for using block

        }//end void

        private void BW_Reports_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                var args = e.UserState as object[];
                // Unpacks the array from DoWork by position. The value at index 6 is read as
                // bool?, so a missing value leaves the log uncleared.
                var item = (KeyValuePair<CheckBox, IReport>)args[0];

                var rtb = args[1] as RichTextBoxProxy;
                var hexTemp = args[2] as byte[];
                var startTime = (DateTime)args[3];
                var stopTime = (DateTime)args[4];
                var hiddenText = args[5] as string;
                var clearLog = args[6] as bool?;

                // Concat builds a lazy sequence over the earlier data plus this report's bytes.
                this._reportsDataForHexLog = this._reportsDataForHexLog.Concat(hexTemp);

                var reportName = item.Value.Name;

                if (clearLog.HasValue && clearLog.Value)
                    buttonInfoClear_Click(null, null);

                // Putting the caret at the end with an empty selection makes the color set next
                // apply only to the appended start marker.
                textBoxReports.SelectionStart = textBoxReports.TextLength;
                textBoxReports.SelectionLength = 0;
                textBoxReports.SelectionColor = Color.DarkGray;
                textBoxReports.AppendText("-= [" + reportName + "] report generation start: "
                    + startTime.ToString("yy/MM/dd HH:mm:ss.fff") + " =-\r\n");
                // Replays the buffered report text and colors into the real box, after which the
                // proxy is disposed.
                rtb.ApplyTo(textBoxReports);
                rtb.Dispose();

                // Adds a line break only when the report output did not already end with one, so
                // the end marker always starts on its own line.
                if (textBoxReports.Lines.Count() != 0 && textBoxReports.Lines.Last() != string.Empty)
                    textBoxReports.AppendText(System.Environment.NewLine);

                textBoxReports.SelectionColor = Color.DarkGray;
                textBoxReports.AppendText("-= [" + reportName + "] report generation end:   "
                    + stopTime.ToString("yy/MM/dd HH:mm:ss.fff") + " =-\r\n");
                textBoxReports.AppendText(Environment.NewLine);

                textBoxReports.ScrollToCaret();

                // The hidden box's text goes to the log window and is skipped when blank.
                if (!string.IsNullOrWhiteSpace(hiddenText))
                    LogWindowAppend(hiddenText, false);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null);
            }
        }

        private void OnRaportEnd()
        {
            // Re-enables controls before clearing the working flag, the reverse of OnRaportStart.
            switchControlsWhileChannelIsWorking(true);
            IsReportsWorking = false;
        }

        private void BW_Reports_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs when DoWork returns, whether after a single pass, a cancelled one or an
            // exception. An exception thrown in DoWork arrives here as e.Error.
            OnRaportEnd();

            if (e.Error != null)
                DefaultExceptionHandler(e.Error, null);

            // Restores the RUN state that buttonInfoControl_Click switched to STOP, and re-enables
            // the button it disabled on cancel.
            buttonInfoControl.Text = "RUN";
            buttonInfoControl.BackColor = Color.GreenYellow;
            buttonInfoControl.Enabled = true;
            comboInfoFreq.Enabled = true;
            groupBoxFilters.Enabled = true;
            if (toolStripStatusLabel2.Text.IndexOf("Autoreport") >= 0)
                toolStripStatusLabel2.Text = string.Empty;

            toolStripStatusLabel2.Text = string.Empty;

            // A non-empty saveLogFileName requests a zip of the logs once reports end. After a
            // STOP, the user chooses whether to keep the partial result; answering No empties the
            // name, which skips the save.
            if (saveLogFileName != string.Empty)
            {
                if (reportsTerminated)
                {
                    reportsTerminated = false;
                    DialogResult dialogResult = MessageBox.Show("Do you want to save partial debug report?", "Gather Debug Information", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.No)
                    {
                        saveLogFileName = String.Empty;
                    }
                }
                if (saveLogFileName != string.Empty)
                {
                    SaveLogsToZip(saveLogFileName);
                    saveLogFileName = String.Empty;
                    toolStripStatusLabel2.Text = "Debug information saved";
                }
            }
        }

        private void buttonInfoControl_Click(object sender, EventArgs e)
        {
            try
            {
                // Local and Debug channels check recovery first and abandon the click if that
                // check fails, for both start and stop.
                if (Channel.Type == ChannelType.Local || Channel.Type == ChannelType.Debug)
                {
                    if (!CheckRecovery())
                    {
                        return;
                    }
                }
                if (BW_Reports.IsBusy)                                  // Stop reports generation
                {
                    // The flag makes RunWorkerCompleted ask whether to save a partial report. The
                    // button stays disabled until the worker completes, so STOP cannot be pressed
                    // twice.
                    reportsTerminated = true;
                    BW_Reports.CancelAsync();
                    buttonInfoControl.Enabled = false;
                    groupBoxFilters.Enabled = true;
                }
                else                                                    // Start reports generation
                {
                    var sleep = ReportsAutoRefreshSleepValue;
                    // Only boxes that are both enabled and checked are run. Each is paired with
                    // the first report in ReportsList that has the same id; First throws if none
                    // exists, and the catch reports that.
                    var todo = ReportsMappingCollection
                        .Where(p => p.Value.Enabled && p.Value.Checked)
                        .Select(p => new KeyValuePair<CheckBox, IReport>(p.Value, ReportsList.First(r => r.Id == p.Key)))
                        .ToList();

                    // ToList has already evaluated the query, so check changes made after this
                    // point do not alter the running passes.
                    BW_Reports.RunWorkerAsync(new object[] { todo, sleep });

                    groupBoxFilters.Enabled = false;
                    buttonInfoControl.Text = "STOP";
                    buttonInfoControl.BackColor = Color.Red;
                    comboInfoFreq.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null);
            }
        }



        #endregion

        /// <summary>
        /// Sets a summary box from a group of boxes: none checked gives unchecked, checked equal to
        /// enabled gives checked, and anything in between gives indeterminate. For example, 6
        /// enabled with 2 checked gives indeterminate. When more boxes are checked than enabled, no
        /// branch matches and the box keeps its state.
        /// </summary>
        private void UpdateCheckBoxCheckState(CheckBox cb, IEnumerable<CheckBox> reports)
        {
            int enabled = reports.Count(t => t.Enabled);
            int count = reports.Count(t => t.Checked);

            if (count == 0)
            {
                cb.Checked = false;
                cb.CheckState = CheckState.Unchecked;
            }
            else if (enabled == count)
            {
                cb.Checked = true;
                cb.CheckState = CheckState.Checked;
            }
            else if (0 < count && enabled > count)
            {
                cb.Checked = true;
                cb.CheckState = CheckState.Indeterminate;
            }
        }

        private void checkReport_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                var cb = sender as CheckBox;

                if (cb != null)
                {
                    // Only enabled boxes change the saved Reports mask. Checking ORs in the id's
                    // bit, and unchecking clears it with an AND of the complement.
                    if (cb.Enabled)
                    {
                        // First throws if the box is not in the mapping, and the catch reports
                        // that.
                        var check = ReportsMappingCollection.First(k => k.Value.Equals(cb));
                        if (check.Value.Checked)
                            BELBERIA.Properties.Settings.Default.Reports |= (uint)check.Key;
                        else
                            BELBERIA.Properties.Settings.Default.Reports &= ~(uint)check.Key;
                    }

                    // If select-all is disabled it is simply unchecked; otherwise it summarises
                    // every mapped box.
                    if (checkInfoSelectAll.Enabled)
                        UpdateCheckBoxCheckState(checkInfoSelectAll, ReportsMappingCollection.Values);
                    else
                        checkInfoSelectAll.Checked = false;
                }
                else throw new NullReferenceException("checkReport_CheckedChanged");
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null);
            }
        }

        /// <summary>
        /// Mono's RichTextBox detects only http, ftp and www links, so there the \\id tokens of
        /// the ME configuration listing are plain text: a click on such a token is handed to the
        /// link handler, as a link click is on Windows.
        /// </summary>
        private void textBoxReports_MouseClick(object sender, MouseEventArgs e)
        {
            // Windows returns here because its RichTextBox raises LinkClicked on its own.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return;

            string text = textBoxReports.Text;
            // The clicked word runs from the character under the mouse outward to the nearest
            // whitespace on each side. A click on whitespace or past the end of the text does
            // nothing.
            int start = textBoxReports.GetCharIndexFromPosition(e.Location);
            if (start < 0 || start >= text.Length || char.IsWhiteSpace(text[start]))
                return;
            int end = start;
            while (start > 0 && !char.IsWhiteSpace(text[start - 1]))
                start--;
            while (end < text.Length && !char.IsWhiteSpace(text[end]))
                end++;

            string word = text.Substring(start, end - start);
            // Only a whole word of two backslashes followed by digits, such as \\12, counts as a
            // link.
            if (System.Text.RegularExpressions.Regex.IsMatch(word, @"^\\\\\d+$"))
                textBoxReports_LinkClicked(sender, new LinkClickedEventArgs(word));
        }

        private void checkInfoSusramParse_Click(object sender, EventArgs e)
        {

        }

        private void textBoxOemCapture_MouseClick(object sender, MouseEventArgs e)
        {
            // The dialog opens at the folder and file name of the current OEM capture path.
            string path = Path.GetFullPath(OemCaptureXml.OemCaptureXmlPath);
            var ofd = new OpenFileDialog()
            {
                Filter = "Configuration files (.xml)|*.xml",
                FilterIndex = 0,
                Multiselect = false,
                CheckFileExists = false,
                CheckPathExists = true,
                InitialDirectory = Path.GetDirectoryName(path),
                FileName = Path.GetFileName(path),
            };
            try
            {
                if (ofd.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;

                // CheckFileExists is off, so a new name can be chosen. The path is stored even
                // when no file exists there, and the user is then offered an example file at that
                // path.
                OemCaptureXml.OemCaptureXmlPath = ofd.FileName;
                RefreshPathTextBox(textBoxOemCapture, toolTipOemCapture, OemCaptureXml.OemCaptureXmlPath);

                if (!System.IO.File.Exists(OemCaptureXml.OemCaptureXmlPath))
                    if (MessageBox.Show("Could not find:\n" + OemCaptureXml.OemCaptureXmlPath + "\n\nDo you want to create exemplary xml file?", "XML file not found",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        OemCaptureXml.SaveDefaultOemCaptureXmlFile(OemCaptureXml.OemCaptureXmlPath);
                    }
            }
            finally
            {
                if (ofd != null) ofd.Dispose();
            }
        }



        /// <summary>
        /// user selects xml configuration file for parser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void textBoxSusramParse_Click(object sender, System.EventArgs e)
        {
            // Expects the clicked box's Tag to hold its ToolTip.
            var textBox = (TextBox)sender;
            var toolTip = (ToolTip)textBox.Tag;
            HandleSusramPathSelectDialog(textBox, toolTip);
        }

        private void susramToolStripSelectPath_Click(object sender, System.EventArgs e)
        {
            HandleSusramPathSelectDialog(textBoxSusramParse, toolTipSusramParse);
        }

        public void HandleSusramPathSelectDialog(TextBox textBox, ToolTip toolTip)
        {
            // With no stored SUSRAM path, the dialog opens in the executable's folder with an
            // empty file name.
            string path = !string.IsNullOrEmpty(SusramParser.SusramXmlPath) ? Path.GetFullPath(SusramParser.SusramXmlPath) : Path.GetFullPath(Application.ExecutablePath);
            var ofd = new OpenFileDialog()
            {
                Title = "Select SUSRAM configuration xml",
                Filter = "Configuration files (.xml)|*.xml",
                FilterIndex = 0,
                Multiselect = false,
                CheckFileExists = false,
                CheckPathExists = true,
                InitialDirectory = Path.GetDirectoryName(path),
                FileName = Path.GetFileName(!string.IsNullOrEmpty(SusramParser.SusramXmlPath) ? path : string.Empty),
            };
            try
            {
                if (ofd.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;

                // The new path is stored and shown. Unlike the OEM capture picker, no file is
                // created when it is missing.
                SusramParser.SusramXmlPath = ofd.FileName;
                RefreshPathTextBox(textBox, toolTip, SusramParser.SusramXmlPath);
            }
            finally
            {
                if (ofd != null) ofd.Dispose();
            }
        }
    }
}
