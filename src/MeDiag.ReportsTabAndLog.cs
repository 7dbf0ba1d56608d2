/*
 * Handles the Reports tab and the shared log and trace output. It covers picking the OEM token
 * file, checking reports, and opening MFS files from links in the report box, either by click or
 * by a Ctrl+Shift digit shortcut. It also saves and loads report text as RTF, raw or text hex, or
 * a zip of all logs. Worker threads append log and trace text to string buffers under locks, and
 * logTimer_Tick drains them into the text boxes on the window's thread. Frame and connection
 * callbacks feed that log and the LED and status labels. The busy-flag setters post a progress-bar
 * refresh through CheckBELBERIAIsWorking, and helpers fill the compliance test list views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using Microsoft.Win32;
using Common;
using Common.Communication;
using Common.Communication.MFS;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;
using Common.Communication.SMBUS;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {  
        private void textBoxOemToken_MouseClick(object sender, MouseEventArgs e)
        {
            // The dialog opens in the folder of the current token path when one is set, otherwise
            // in the executable's folder; GetFullPath turns a relative stored path into an
            // absolute one first.
            String path = !String.IsNullOrEmpty(OemTokenBin.OemTokenBinPath) ? System.IO.Path.GetFullPath(OemTokenBin.OemTokenBinPath) :
                                                                               System.IO.Path.GetFullPath(System.Windows.Forms.Application.ExecutablePath);

            // A file name is pre-filled only when a token path already exists. CheckFileExists is
            // false, so the user may type the name of a file that does not exist yet.
            OpenFileDialog openBinFileDialog = new OpenFileDialog
            {
                Filter = "Binary files (.bin)|*.bin",
                FilterIndex = 0,
                Multiselect = false,
                CheckFileExists = false,
                CheckPathExists = true,
                InitialDirectory = System.IO.Path.GetDirectoryName(path),
                FileName = System.IO.Path.GetFileName(!String.IsNullOrEmpty(OemTokenBin.OemTokenBinPath) ? path : String.Empty)
            };

            using (openBinFileDialog)
            {
                // On Cancel the stored token path and the text box are left unchanged.
                if (openBinFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                OemTokenBin.OemTokenBinPath = openBinFileDialog.FileName;
                // Shows the new path in the text box and its tooltip.
                RefreshPathTextBox(textBoxOemToken, toolTipOemToken, OemTokenBin.OemTokenBinPath);
            }
        }

        private void SetAllReportsCheckState(Boolean isChecked)
        {
            // A disabled report is always forced to unchecked, whatever isChecked is, so a
            // select-all never ticks a report that cannot run.
            foreach (var pair in ReportsMappingCollection.Values)
            {
                pair.Checked = !pair.Enabled ? false : isChecked;
            }
        }

        private void checkInfoSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The select-all box has already toggled its own state when Click fires, so its
                // current Checked value is what every report gets.
                SetAllReportsCheckState(allReportsController.Checked);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void textBoxReports_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // LinkText is either a real link from the report text or a backslash-prefixed
                // string built by the keyboard shortcut in textBoxReports_KeyUp. Either way it
                // must reduce to a decimal MFS file id. For example "\\12" trims to "12", which
                // gives id 12.
                String link = e.LinkText;

                Int32 id = 0;
                //'\\' input is valid, parse will throw exception
                id = Int32.Parse(link.Trim(new char[] { '\\' }));

                // Ids that are not in the MFS file collection are ignored silently; a non-numeric
                // link has already thrown and gone to DefaultExceptionHandler.
                if (Reports.MeConfigBasicPartition.MfsFilesColl.Contains(id))
                {
                    // The file read goes over the communication channel, so it runs on a
                    // background thread to keep the UI responsive; the dialog it opens is shown
                    // on the window's thread.
                    Thread th = new Thread(() => MfsListViewItemClicked(id)) { IsBackground = true, Name = "Link Click" };
                    th.Start();
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void textBoxReports_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Holding Ctrl+Shift and typing digits collects an MFS file id; Ctrl+Shift+Q then
                // opens it as if its link had been clicked. Any other key, or a release without
                // both modifiers, clears the collected digits.
                if (e.Modifiers == (Keys.Control | Keys.Shift))
                {
                    if (e.KeyCode == Keys.Q)
                    {
                        if (_fastLinkClick.Count > 0)
                        {
                            // Checks that each digit followed the previous one within
                            // _fastLinkClickTimeout. The first entry is compared with itself, a
                            // gap of zero, so a single digit always passes this loop.
                            var time = _fastLinkClick.First().Item2;
                            foreach (var tpl in _fastLinkClick)
                            {
                                if (tpl.Item2 - time < _fastLinkClickTimeout)
                                {
                                    time = tpl.Item2;
                                }
                                else // too long between clicks, invalid
                                {
                                    // MinValue makes the "DateTime.Now - time" check below fail
                                    // for certain, so a slow sequence is discarded rather than
                                    // sent.
                                    time = DateTime.MinValue;
                                    break;
                                }
                            }

                            // The last digit must also be recent. For example, pressing 4, 2 and
                            // then Q within the timeout of each other sends "\\42", which opens
                            // file id 42.
                            if (DateTime.Now - time < _fastLinkClickTimeout)
                            {
                                var sb = new StringBuilder();
                                foreach (var tpl in _fastLinkClick)
                                {
                                    sb.Append(tpl.Item1);
                                }

                                this.textBoxReports_LinkClicked(sender, new LinkClickedEventArgs("\\" + sb.ToString()));
                            }
                            else
                            {
                                _fastLinkClick.Clear();
                            }
                        }
                    }
                    else if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                    {
                        // For D0 to D9 the KeyValue is the character code of the digit, so casting
                        // it to char gives '0' to '9'.
                        _fastLinkClick.Add(Tuple.Create((char)e.KeyValue, DateTime.Now));
                    }
                    else
                    {
                        _fastLinkClick.Clear();
                    }
                }
                else
                {
                    _fastLinkClick.Clear();
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Runs on the background "Link Click" thread. It reads the whole file, from offset 0 for
        /// the length its description gives, over Channel. It then builds one action for the
        /// outcome: a hex view, a warning carrying the completion code, or the channel error.
        /// </summary>
        private void MfsListViewItemClicked(Int32 id)
        {
            DiagnosticResponseStatus compCode = default(DiagnosticResponseStatus);
            // Looked up again by id because the collection may have been cleared since the link
            // was clicked.
            MfsDirStructure file = BELBERIA.Reports.MeConfigBasicPartition.MfsFilesColl.Get(id);

            // An id that has been removed from the collection (for example after Clear) is
            // ignored here.
            if (file == null)
            {
                return;
            }

            String fileName = file.Description.FileNameAscii;
            String filePath = file.FilePath;
            // The MFS description holds the length as UInt16, so the read size is at most 65535
            // bytes.
            UInt16 length = file.Description.Length;

            Action show;
            try
            {
                // compCode is filled in by reference; fileContent is used only when it reports
                // Success.
                Byte[] fileContent = MfsOperations.MfsGetFileContent(Channel, filePath, 0, length, ref compCode);

                if (compCode == DiagnosticResponseStatus.Success)
                {
                    show = () =>
                    {
                        using (MfsFileView mfsFileView = new MfsFileView())
                        {
                            mfsFileView.Text += "    FileName: " + fileName;

                            // Renders the bytes as a combined hex and ASCII listing in the view's
                            // text box before the modal dialog is shown.
                            HexAsciiSimpleView(mfsFileView.MfsFileTextView, fileContent);

                            mfsFileView.ShowDialog(this);
                        }
                    };
                }
                else
                {
                    // The completion code is shown in hexadecimal, for example a code of 131
                    // appears as "0x83".
                    show = () => MessageBox.Show(this, "File content cannot be read, compCode: 0x" + compCode.ToString("X"),
                        "    FileName: " + fileName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch (CommChannelException ex)
            {
                show = () => MessageBox.Show(this, ex.Message, "    FileName: " + fileName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            // Under Mono all windows share one X connection: a form shown from this thread
            // would freeze the program.
            BeginInvoke(show);
        }

        private void buttonInfoSaveHex_Click(object sender, EventArgs e)
        {
            try
            {
                // The buffer is copied so that the save works on a fixed snapshot of the report
                // bytes.
                Byte[] data = _reportsDataForHexLog.ToArray();
                if (data.Length > 0)
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog() { InitialDirectory = System.Windows.Forms.Application.StartupPath, Filter = "Hex (*.hex)|*.hex|All files (*.*)|*.*" })
                    {
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The file name decides the format. A ".txt" name gets readable text
                            // of "0xNN " entries, and any other name, the default ".hex" included,
                            // gets the raw bytes.
                            if (saveFileDialog.FileName.EndsWith(".txt", StringComparison.CurrentCultureIgnoreCase))
                            {
                                StringBuilder sb = new StringBuilder();

                                Int32 newLine = 0;
                                foreach (Byte val in data)
                                {
                                    sb.AppendFormat("0x{0:X2} ", val);
                                    newLine++;
                                    // A line break goes after every 31 bytes. For example, 64
                                    // bytes become lines of 31, 31 and 2 entries.
                                    if (newLine == 31)
                                    {
                                        sb.Append(Environment.NewLine);
                                        newLine = 0;
                                    }
                                }

                                System.Security.AccessControl.FileSecurity security = new System.Security.AccessControl.FileSecurity();
                                // Windows accounts only: Mono cannot map a Unix user name to a SID.
                                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                                    security.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().Name, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));

                                // FileMode.Create overwrites an existing file, and FileShare.None
                                // keeps other handles off it while it is written.
                                using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create, System.Security.AccessControl.FileSystemRights.FullControl, FileShare.None, 4096, FileOptions.None, security))
                                using (StreamWriter streamWriter = new StreamWriter(fileStream))
                                {
                                    streamWriter.Write(sb);
                                }
                            }
                            else
                            {
                                using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create))
                                {
                                    fileStream.Write(data, 0, data.Length);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Thrown only to reach the shared handler below, so an empty buffer is
                    // reported like any other error.
                    throw new MeDiagException("No data to save");
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void buttonInfoSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty report box is reported as an error through the handler instead of
                // writing an empty file.
                if (textBoxReports.TextLength > 0)
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog() { InitialDirectory = System.Windows.Forms.Application.StartupPath, Filter = "Rich Text (*.rtf)|*.rtf|All files (*.*)|*.*" })
                    {
                        if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            System.Security.AccessControl.FileSecurity security = new System.Security.AccessControl.FileSecurity();
                            // Windows accounts only: Mono cannot map a Unix user name to a SID.
                            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                                security.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().Name, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));

                            using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create, System.Security.AccessControl.FileSystemRights.FullControl, FileShare.None, 4096, FileOptions.None, security))
                            {
                                // Saves the box with its formatting, so colours and links survive
                                // a later Open.
                                textBoxReports.SaveFile(fileStream, RichTextBoxStreamType.RichText);
                            }
                        }
                    }
                }
                else
                {
                    throw new MeDiagException("No data to save");
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void buttonInfoOpen_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog() { InitialDirectory = System.Windows.Forms.Application.StartupPath, Filter = "Rich Text (*.rtf)|*.rtf|All files (*.*)|*.*" })
                {
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The box is cleared before loading, so what was in it before is replaced,
                        // not merged with the file.
                        textBoxReports.Clear();
                        textBoxReports.LoadFile(openFileDialog.FileName, RichTextBoxStreamType.RichText);
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void buttonInfoClear_Click(object sender, EventArgs e)
        {
            // All three are reset together. The hex save then has no stale bytes, and links left
            // in old text can no longer resolve to MFS files.
            _reportsDataForHexLog = new Byte[0];
            Reports.MeConfigBasicPartition.MfsFilesColl.Clear();
            textBoxReports.Clear();
        }

        private void autoFetchReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item toggles itself, and the new state is saved to user settings so it
            // carries over to the next start.
            autoFetchReportToolStripMenuItem.Checked = !autoFetchReportToolStripMenuItem.Checked;
            Properties.Settings.Default.AutoFetch = autoFetchReportToolStripMenuItem.Checked;
            Properties.Settings.Default.Save();
        }

        private void logOutgoingFramesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logOutgoingFramesToolStripMenuItem.Checked = !logOutgoingFramesToolStripMenuItem.Checked;
            // RequestFrameSent reads this flag on every sent frame, so the change takes effect at
            // once.
            Platform.LogOutgoingFrames = logOutgoingFramesToolStripMenuItem.Checked;
            Properties.Settings.Default.LogOutgoingFrames = logOutgoingFramesToolStripMenuItem.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Builds a zip from a temporary folder under the startup path. It holds one RTF file per
        /// report run, cut out of the report box, plus the trace box, the whole report box and the
        /// plain text log. The folder is deleted once the zip is written.
        /// </summary>
        private void SaveLogsToZip(string fileName)
        {
            try
            {
                List<int> positions = new List<int>();
                List<string> tpmPath = new List<string>();
                // Select(0, length), not SelectAll: Mono's RichTextBox.SelectAll selects nothing.
                textBoxReports.Select(0, textBoxReports.TextLength);
                string reportsRtf = textBoxReports.SelectedText;
                // Collects the offset of every "-= [" marker in the text and appends the text
                // length as a final end position, so the last slice has an end.
                positions = Utils.IndicesOf(reportsRtf, @"-= [");
                positions.Add(reportsRtf.Length);
                // Each "report generation start:" line gives one file name: the text between the
                // first '[' and the last ']' on the line, then its timestamp. The timestamp's ':'
                // and '/' become '-', so "nn/nn/nn nn:nn:nn" turns into "nn-nn-nn nn-nn-nn", which
                // is usable in a file name.
                string[] allLines = reportsRtf.Split(new char[] { '\n' });
                //getting all temporal report paths
                foreach (string line in allLines)
                {
                    if (line.Contains("report generation start:"))
                    {
                        string patternFlag = @"\[(.*)\]";
                        var mFlag = System.Text.RegularExpressions.Regex.Match(line, patternFlag);
                        string tag = mFlag.Groups[1].Value;
                        string patternTime = @"\b\d{2}/\d{2}/\d{2} \d{2}:\d{2}:\d{2}";
                        var mTime = System.Text.RegularExpressions.Regex.Match(line, patternTime);

                        string time = mTime.Groups[0].Value;
                        time = time.Replace(':', '-');
                        time = time.Replace('/', '-');
                        tpmPath.Add(tag + " " + time.Replace(':', '-'));
                    }
                }

                string path = System.Windows.Forms.Application.StartupPath + @"\%$LOGTempData$%";
                if (File.Exists(path))
                {
                    File.Delete(path);
                    if (File.Exists(path))
                        throw new MeDiagException("Error while deleting old temp data");
                }

                Directory.CreateDirectory(path);
                using (RichTextBox temp = new RichTextBox())
                {
                    // Each report takes two markers, so each slice runs from one marker to the
                    // marker two places later, and j counts reports in step with tpmPath. For
                    // example, markers at 0, 120 and 300 plus the length 500 give slices 0 to 300
                    // and 300 to 500, saved under tpmPath[0] and tpmPath[1].
                    for (int i = 0, j = 0; i < positions.Count -1; i += 2, j++)
                    {
                        // The old selection is dropped first: Mono's RichTextBox selects
                        // nothing when SelectionStart moves while a selection is set.
                        textBoxReports.SelectionLength = 0;
                        textBoxReports.SelectionStart = positions[i];
                        textBoxReports.SelectionLength = positions[i + 2] - positions[i];
                        // Copying through SelectedRtf keeps the formatting of the slice; the
                        // scratch box is cleared after each save.
                        temp.Rtf = textBoxReports.SelectedRtf;
                        temp.SaveFile(string.Format(path + @"\" + tpmPath[j] + ".rtf"), RichTextBoxStreamType.RichText);
                        temp.Clear();
                    }
                    // Lines still waiting for the log timer go into the boxes first.
                    logTimer_Tick(null, EventArgs.Empty);
                    // The trace file is written only when the trace box holds text; the report box
                    // and the plain log are always written.
                    if (tabPgCtrl_txtLog.Text != string.Empty)
                        tabPgCtrl_txtLog.SaveFile(path + @"\TraceLogs.rtf");
                    textBoxReports.SaveFile(path + @"\ReportsLog.rtf");
                    File.WriteAllText(path + @"\log.txt", txtRes.Text);
                    // The zip is written first and the folder is then removed with everything in
                    // it. If an earlier step throws, the handler gets the error and the folder is
                    // left in place.
                    Utils.DirToZip(fileName, path);
                    Directory.Delete(path, true);
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void saveDebugInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
             using (SaveFileDialog SaveFileDialog = new SaveFileDialog() { InitialDirectory = System.Windows.Forms.Application.StartupPath, Filter = "Zip (*.zip)|*.zip|All files (*.*)|*.*" })
             {
                 if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                 {
                     // All reports are selected and run from a clean box. The zip name is stored
                     // in saveLogFileName for use once the reports have finished.
                     // The reports run on their tab, as Auto Fetch runs them: under Mono a report
                     // box filled while its tab is hidden leaves the tabs blank afterwards.
                     tabConSMB.SelectedTab = tabReports;
                     textBoxReports.Clear();
                     // Disabled reports still stay unchecked here.
                     this.SetAllReportsCheckState(true);
                     saveLogFileName = SaveFileDialog.FileName;
                     // The zip is not written here; it waits until ReportsRun has finished with
                     // saveLogFileName set.
                     this.ReportsRun();
                 }
             }
        }

        private void saveCurrentInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog SaveFileDialog = new SaveFileDialog() { InitialDirectory = System.Windows.Forms.Application.StartupPath, Filter = "Zip (*.zip)|*.zip|All files (*.*)|*.*" })
            {
                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    SaveLogsToZip(SaveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// LogTimerTick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void logTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Other threads only append to these buffers under the same locks. Here the
                // pending text is moved into the boxes on the window's thread and the buffer
                // emptied in one locked step, so no line is lost or shown twice. The log and the
                // trace use separate locks, so a busy trace writer does not hold up the log.
                lock (logLocker)
                {
                    if (logContent.Length > 0)
                    {
                        txtRes.AppendText(logContent.ToString());
                        logContent.Clear();
                        // Keeps the newest log line in view after each append.
                        txtRes.ScrollToCaret();
                    }
                }
                lock (traceTextLocker)
                {
                    if (rtfForTrace.Length > 0)
                    {
                        TraceWindowAppendText(rtfForTrace.ToString());
                        rtfForTrace.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Callback of Platform.FrameSent()
        /// </summary>
        /// <param name="frame"></param>
        private void RequestFrameSent(Frame frame)
        {
            // Outgoing frames are logged only while the menu option is on; received frames are
            // always logged.
            if (Platform.LogOutgoingFrames)
            {
                LogWindowAppend(frame.ToString());
            }
        }

        /// <summary>
        /// Callback of Platform.FrameReceive()
        /// </summary>
        /// <param name="frame"></param>
        private void ResponseFrameReceived(Frame frame)
        {
            LogWindowAppend(frame.ToString());

            // Only diagnostic responses update the platform state. A CRStatus response also
            // refreshes the firmware LED from the low status word it has just loaded.
            if (frame is DiagnosticResponse responseFrame && responseFrame.Type == FrameType.Diagnostic)
            {
                Platform.Load(responseFrame);

                switch ((DiagnosticCode)responseFrame.CommandCode)
                {
                    case DiagnosticCode.CRStatus:
                        SetFWLedColor(Platform.FWStatusLow);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Callback of CommChannel.DevConnStateChanged()
        /// </summary>
        /// <param name="device"></param>
        private void DevConnStateChanged(ICommDevice device)
        {
            const String PORT = "Port: ";
            const String ID = "ID: ";

            // Currently this callback is relevant only for port connection, 
            // in case of multimode platform with both COM and LAN 
            // it needs to be extended to some more general and flexible design.
            if (device is CommDevice commDevice)
            {
                LogWindowAppend(String.Format("Connection with device {0} on port {1} was {2}", commDevice.ID.ToString(), commDevice.Port.ToString(), commDevice.IsOpen ? "restored!" : "lost!"));

                // While the device is closed the labels keep the device name but leave the port
                // and ID blank, for example "Name Port: ".
                stripStatusLabel1.Text = String.Format("{0} " + PORT + "{1}", commDevice.Name, commDevice.IsOpen ? commDevice.Port.ToString() : String.Empty);
                stripStatusLabel2.Text = String.Format("{0} " + ID + "{1}", commDevice.Name, commDevice.IsOpen ? commDevice.ID.ToString() : String.Empty);
            }
        }

        /// <summary>
        /// LogWindowAppend
        /// </summary>
        /// <param name="message"></param>
        /// <param name="newLine"></param>
        public void LogWindowAppend(String message, Boolean newLine = true)
        {
            // Safe to call from any thread. The text goes only into the buffer, and the log box
            // shows it at the next logTimer_Tick.
            lock (logLocker)
            {
                logContent.Append(message);
                if (newLine)
                {
                    logContent.Append(Environment.NewLine);
                }
            }
        }

        private void ChangeAutoRefreshLedColor(ToolStripStatusLabel b)
        {
            // Each call switches between two greens, so repeated calls make the label blink; any
            // other starting colour becomes LimeGreen.
            b.BackColor = b.BackColor != Color.LimeGreen ? Color.LimeGreen : Color.LawnGreen;
        }

        private void SetFWLedColor(UInt16 fwStatus)
        {
            // if Diag is disabled FwLed is hidden and we
            // don't need to call Utils.GetFWState(), don't set FwLed.BackColor
            if (!FwLed.Visible)
                return;

            // check if the fwstatus register read was OK or not
            if ((fwStatus & (0xF << 12)) != 0)
            {
                FwLed.BackColor = Color.Red;
            }
            else // default value or from FwStatus register
            {
                // Reset, boot and discovery states show gold, the operational state green, and any
                // other state grey.
                switch (Utils.GetFWState(fwStatus))
                {
                    case IgnitionDiagnostics.Fwsts1CurrentStateType.ResetEntry:
                    case IgnitionDiagnostics.Fwsts1CurrentStateType.BootEntry:
                    case IgnitionDiagnostics.Fwsts1CurrentStateType.Discovery: FwLed.BackColor = Color.Gold; break;
                    case IgnitionDiagnostics.Fwsts1CurrentStateType.Operational: FwLed.BackColor = Color.LawnGreen; break;
                    default: FwLed.BackColor = Color.DarkGray; break;
                }
            }
        }

        #region Checking Reports/Trace

        public bool IsReportsWorking
        {
            get
            {
                return _isReportWorking;
            }
            // Each busy-flag setter stores its value under the shared lock and then posts a
            // progress-bar refresh. It invalidates the tab control so the tabs are repainted with
            // the new state. The getters read the fields without the lock.
            set
            {
                lock (locker)
                {
                    _isReportWorking = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
            }
        }

        public bool IsTraceWorking
        {
            get
            {
                return _isTraceWorking;
            }
            set
            {
                lock (locker)
                {
                    _isTraceWorking = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
            }
        }

        public bool IsCTWorking
        {
            get
            {
                return _isCTWorking;
            }
            set
            {

                lock (locker)
                {
                    _isCTWorking = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
            }
        }

        public bool IsAutoWorking
        {
            get
            {
                return _isAutoWorking;
            }
            set
            {

                lock (locker)
                {
                    _isAutoWorking = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
            }
        }

        public bool IsMICWorking
        {
            get
            {
                return _isMICWorking;
            }
            set
            {

                lock (locker)
                {
                    _isMICWorking = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
            }
        }

        public bool IsDiagAutoRefreshWorking
        {
            get
            {
                return _isDiagAutoRefreshWorking;
            }
            set
            {
                lock (locker)
                {
                    _isDiagAutoRefreshWorking = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
                // The auto-refresh flags also repaint the communication tab control.
                tabCommunication.Invalidate();
            }
        }

        public bool IsIPMIAutoRefreshWorking
        {
            get
            {
                return _isIPMIAutoRefreshWorking;
            }
            set
            {
                lock (locker)
                {
                    _isIPMIAutoRefreshWorking = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
                tabCommunication.Invalidate();
            }
        }

        public bool IsHECIAutoRefreshWorking
        {
            get
            {
                return _isHECIAutoRefreshWorking;
            }
            set
            {
                lock (locker)
                {
                    _isHECIAutoRefreshWorking = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
                tabCommunication.Invalidate();
            }
        }

        public bool IsTraceLogLoading
        {
            get
            {
                return _isTraceLogLoading;
            }
            set
            {
               
                lock (locker)
                {
                    _isTraceLogLoading = value;
                }
                CheckBELBERIAIsWorking();
                tabConSMB.Invalidate();
            }
        }

        public bool IsChartWorking
        {
            get
            {
                // Read-only and taken live from the charts view, so no setter here triggers a
                // refresh for it.
                return _chartsView.IsChartRunning;
            }
        }

        private Dictionary<Control, List<bool>> GetActiveTabPages()
        {
            // Builds a new map on each call, so the flag values are a snapshot from that moment. A
            // tab can depend on several flags, and one flag can appear under more than one tab;
            // the diagnostics auto-refresh flag is listed under both tabPgDiag and tabDiagnostics.
            return new Dictionary<Control, List<bool>> {
                {tabPgCtrl, new List<bool>{ this.IsTraceWorking }},
                {tabReports, new List<bool>{ this.IsReportsWorking, this.HighlightReportsTab }},
                {tabPgDiag, new List<bool>{ this.IsDiagAutoRefreshWorking, this.IsHECIAutoRefreshWorking, this.IsIPMIAutoRefreshWorking }},
                {tabPgCmpTests, new List<bool>{ this.IsCTWorking }},
                {tabDiagnostics, new List<bool>{ this.IsDiagAutoRefreshWorking }},
                {tabIPMI, new List<bool>{ this.IsIPMIAutoRefreshWorking }},
                {tabHECI, new List<bool>{ this.IsHECIAutoRefreshWorking }},
                {tabPageCharts, new List<bool>{this.IsChartWorking, this.HighlightChartsTab}}
            };
        }

        /// <summary>
        /// Shows ProgressBar based on tasks running and sets TabPages font
        /// </summary>
        public void CheckBELBERIAIsWorking()
        {
            // runs asynchronously to avoid overload in threads creating
            this.BeginInvoke(new Action(() =>
            {
                // BeginInvoke queues this on the window's thread, so flags set from worker threads
                // change the progress bar on the thread that owns it.
                var isRunning = new List<bool> { 
                        this.IsReportsWorking, this.IsTraceWorking, this.IsTraceLogLoading,
                        this.IsCTWorking, this.IsAutoWorking, this.IsMICWorking,
                        IsDiagAutoRefreshWorking, this.IsHECIAutoRefreshWorking, this.IsIPMIAutoRefreshWorking,
                        this.IsChartWorking
                    };

                // if there is at lease one task running ProgressBar is set to
                // marquee style, else it is disabled
                if (isRunning.Any(t => t == true) && toolStripMeDiagProgresBar.Style != ProgressBarStyle.Marquee)
                {
                    // The Style check means a bar already in marquee mode is not reset while
                    // further tasks start.
                    this.toolStripMeDiagProgresBar.Style = ProgressBarStyle.Marquee;
                    this.toolStripMeDiagProgresBar.MarqueeAnimationSpeed = 30;
                }
                else if (isRunning.All(t => t == false))
                {
                    this.toolStripMeDiagProgresBar.Style = ProgressBarStyle.Continuous;
                    this.toolStripMeDiagProgresBar.MarqueeAnimationSpeed = 0;
                }
            }));
        }
        #endregion

        private System.Collections.Generic.IEnumerable<BELBERIA.ComplianceTests.IComplianceTest> GetTestsGroupTests(TestsGroup group)
        {
            // Lazily yields the tests whose TestGroup contains the requested group's flags;
            // NotGroupedTestCase is also matched by equality. TestsArray is read only when the
            // result is enumerated.
            foreach (var test in _complianceTestControler.TestsArray)
            {
                if (group == TestsGroup.NotGroupedTestCase && test.TestGroup == TestsGroup.NotGroupedTestCase)
                    yield return test;
                else if (test.TestGroup.HasFlag(group))
                    yield return test;
            }
        }

        private void crossThreadGuiUpdateCallback(string message)
        {
            tProcessStatus methodInvokeDelegate = new tProcessStatus(GuiUpdate);
        }

        private void GuiUpdate(string message)
        {
            // The colour is set before the append so that the appended message is drawn in blue.
            tabPgCtrl_txtLog.SelectionColor = Color.Blue;  
            tabPgCtrl_txtLog.AppendText("\n" + message + "\n");
        }

        private void SetTestsEnable()
        {
            foreach (var test in _complianceTestControler.TestsArray)
            {
                // Checked tests are reset to blank progress and status for a new run. Unchecked
                // tests are disabled and marked "NotRunning" and "N/A".
                if (test.Checked == true)
                {
                    test.Enable = true;
                    test.Progress = "";
                    test.Status = "";
                }
                else
                {
                    test.Enable = false;
                    test.Progress = "NotRunning";
                    test.Status = "N/A";
                }
            }
        }

        private void updateMessageBoxLocation(Point newLocation)
        {
            this.requesterBoxLocation = newLocation;
        }

        public void ShowTestResults(BELBERIA.ComplianceTests.IComplianceTest test)
        {   
            //fixed size array = 5(PM+PROTOCOL) + 1 by ImageKey
            var listviewitem1 = new ListViewItem(new string[6], 5);
            //Item1
            listviewitem1.Text = test.TestNrName;
            //Item2
            
            listviewitem1.SubItems[1].Text = test.Name;
            //Item3
            listviewitem1.SubItems[2].Text = test.Type.ToString();
            //Item4
            listviewitem1.SubItems[3].Text = test.TestParamOut;
            //Item5
            listviewitem1.SubItems[4].Text = "DONE";
            //Item6
            if (test.Result ==TestResultType.Passed)
            {
                test.Status = "PASS";
                listviewitem1.SubItems[5].Text = "PASS";
                listviewitem1.BackColor = Color.Green;
            }
            else if (test.Result == TestResultType.Failed)
            {
                test.Status = "FAILED";
                listviewitem1.SubItems[5].Text = "FAILED";
                listviewitem1.BackColor = Color.Red;
            }
            else if (test.Result == TestResultType.Unknown)
            {
                test.Status = "UNKNOWN";
                listviewitem1.SubItems[5].Text = "UNKNOWN";
                listviewitem1.BackColor = Color.Yellow;
            }

            Results_listView.Items.Add(listviewitem1);
            // All columns are fitted to their content first; columns 2 and 4 are then fitted to
            // their headers instead.
            Results_listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

            Results_listView.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.HeaderSize);
            Results_listView.AutoResizeColumn(4, ColumnHeaderAutoResizeStyle.HeaderSize);
            Tests_listView.AutoResizeColumn(6, ColumnHeaderAutoResizeStyle.ColumnContent);

        }

        public void Set_CmpTestMeConfig_checkBoxes()
        {
            // The two boxes mirror AlwaysOnEnable and are always set opposite to each other, so
            // exactly one is checked.
            if (_complianceTestControler.MeConfiguration.AlwaysOnEnable == true)
            {
                checkBoxAlwaysOn.Checked = true;
                checkBoxS0S1only.Checked = false;
            }
            else
            {
                checkBoxAlwaysOn.Checked = false;
                checkBoxS0S1only.Checked = true;
            }
            this.labelFeatures.Text = GetPlatformInfoString(false, true);
        }
    }
}
