/*
 * Event handlers for the form's diagnostic, HECI and IPMI command tabs. Each tab lets the user
 * pick a command from a group-filtered combo box and edit its fields in a grid, then send it over
 * the shared Channel; the request frame, the response data and the response frame then appear in
 * display grids. On the diagnostic and HECI tabs the command can instead run repeatedly on a
 * BackgroundWorker, which sends on the worker thread and passes each request/response pair to the
 * UI through ReportProgress. Between sends the worker sleeps for the interval that
 * GetAutoRefreshSleepValue reads. Starting a loop subscribes the worker's handlers and locks the
 * tab's controls, and the completed handler unsubscribes them and unlocks the controls again. HECI
 * sends go through SendHeciRequest, which retries one command, and a BIOS simulation replays a
 * command list from an embedded XML resource.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        /// <summary>
        /// Write-only property that shows the last sent sequence number in the SeqNrReq text box,
        /// and it may be set from any thread.
        /// </summary>
        byte LastSeqNr
        {
            set
            {
                Action setLastSeqNr = delegate()
                {
                    LastSeqNr = value;
                };
                // Off the UI thread, the delegate re-enters this setter through BeginInvoke on the
                // form's thread, where InvokeRequired is false and the text is written.
                // BeginInvoke returns at once, so the caller does not wait for the update.
                if (SeqNrReq.InvokeRequired)
                {
                    BeginInvoke(setLastSeqNr);
                    return;
                }
                SeqNrReq.Text = value.ToString();
            }
        }

        /// <summary>
        /// Sends the selected diagnostic command once, or starts the auto-refresh loop when that
        /// check box is ticked. A second click while the loop runs only requests cancellation.
        /// </summary>
        private void BT_Test_Click(object sender, EventArgs e)
        {
            try
            {
                // With no commands in the list there is nothing to send, so the click does
                // nothing.
                if (SMBusCmd.Items.Count == 0)
                    return;

                if (Channel == null)
                    throw new MeDiagException("Channel is not initialized.");

                // For KCS and ICC channels, CheckRecovery(true) must return true before anything
                // is sent, and a false result ends the click silently.
                if (Channel.Type == ChannelType.KCS || Channel.Type == ChannelType.ICC)
                    if (!CheckRecovery(true)) return;

                DiagnosticRequest req = null;

                // Normal mode takes the command from the combo box and its field values from the
                // dataBytes edit grid.
                if (RawDiagCmdCheckBox.Checked == false)
                {
                    req =
                        SMBusCmd.SelectedItem as DiagnosticRequest;
                    if (req == null)
                        throw new NullReferenceException();
                    req.LoadFromEditControl(dataBytes);
                }
                else
                {
                    RawDiagnosticFrameRequest freq = null;
                    // Raw mode: the command type is the value chosen in cell 1 of the first row of
                    // myReqData.
                    DataGridViewComboBoxCell comboBox = (myReqData.Rows[0].Cells[1]) as DataGridViewComboBoxCell;
                    if (comboBox == null)
                        throw new NullReferenceException();

                    if (comboBox.Value == null)
                        throw new MeDiagException("Select Command Type!");

                    // The cell's DataSource is searched when set, otherwise its Items, and the
                    // first RawDiagnosticFrameRequest whose TypeCode equals the chosen value's
                    // text wins. If none matches, freq stays null and the check below throws.
                    foreach (RawDiagnosticFrameRequest frame in ((System.Collections.IEnumerable)comboBox.DataSource ?? comboBox.Items).OfType<RawDiagnosticFrameRequest>())
                                {
                                    if (frame.TypeCode == comboBox.Value.ToString())
                                    {
                                        freq = frame;
                                        break;
                                    }
                                }
                    if (freq != null) 
                    {
                    // The raw frame's bytes are read from the request display grid itself, so the
                    // user edits the frame in place.
                    freq.LoadDisplayFrameControl(myReqData);
                    req = freq;
                    }
                }
                if (req == null)
                    throw new NullReferenceException();

                // Old response data is cleared before either path runs, so a failed send leaves
                // empty response grids instead of stale data.
                ClearDiagnosticResponseDataGrids();

            
                    if (DiagnosticsCheckBoxAutoRefresh.Checked == true)
                    {
                        // On a second click while the loop runs, cancellation is only requested.
                        // The button stays disabled until the completed handler re-enables it,
                        // which blocks a restart before the worker has exited.
                        if (BW_DiagAutoRefresh.IsBusy == true)
                        {
                            BW_DiagAutoRefresh.CancelAsync();
                            BT_Test.Enabled = false;
                            return;
                        }

                        // Handlers are added on each start and removed in
                        // BW_CommDiagAutoRefresh_RunWorkerCompleted, so a running loop has one
                        // set. Adding them anywhere else would make each event fire twice.
                        BW_DiagAutoRefresh.DoWork += new DoWorkEventHandler(BW_CommDiagAutoRefresh_DoWork);
                        BW_DiagAutoRefresh.ProgressChanged += new ProgressChangedEventHandler(BW_CommDiagAutoRefresh_ProgressChanged);
                        BW_DiagAutoRefresh.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BW_CommDiagAutoRefresh_RunWorkerCompleted);

                        // run all filtration of NumericUpDown value inside GetAutoRefreshSleepValue function
                        GetAutoRefreshSleepValue(DiagnosticsUpDownAutoRefresh);

                        // The worker gets a new DiagnosticRequest built from req, not the combo
                        // box item itself that the UI keeps editing.
                        BW_DiagAutoRefresh.RunWorkerAsync(new object[] { new DiagnosticRequest(req) });
                        // Command selection and field editing stay locked while the loop runs, and
                        // the completed handler unlocks the same controls.
                        flowLayoutPanelDiagGroup.Enabled = false;
                        SMBusCmd.Enabled = false;
                        dataBytes.Enabled = false;
                        DiagnosticsCheckBoxAutoRefresh.Enabled = false;

                        // The button becomes a STOP button; the ampersand makes S its access key.
                        BT_Test.BackColor = System.Drawing.Color.Red;
                        BT_Test.Text = "&STOP";
                    }
                    else
                    {

                        // One-shot send on the UI thread; a reply that is not a DiagnosticResponse
                        // is treated as an error.
                        DiagnosticResponse res = Channel.SendRequest(req) as DiagnosticResponse;
                        if (res == null)
                            throw new NullReferenceException();

                        // The sequence number and request frame are shown only after the send has
                        // returned a response.
                        LastSeqNr = req.SequenceNumber;
                        req.FillDisplayFrameControl(myReqData);

                        res.FillDisplayControl(RespDataBytes);
                        res.FillDisplayFrameControl(myRespData);
                    }
                
            }
            catch (Exception ex)
            {
                // Every failure in the click, including the NullReferenceExceptions thrown above
                // for missing selections, is reported through DefaultExceptionHandler, and the
                // click then ends.
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Worker-thread loop that sends, reports and sleeps until cancellation is requested. Only
        /// communication timeouts are caught, and any other exception ends DoWork and reaches the
        /// completed handler as e.Error.
        /// </summary>
        private void BW_CommDiagAutoRefresh_DoWork(object sender, DoWorkEventArgs e)
        {
            // The flag is cleared in the completed handler, not here, so it stays true until the
            // UI has been reset.
            IsDiagAutoRefreshWorking = true;
            BackgroundWorker bw = sender as BackgroundWorker;
            if (bw == null)
                throw new NullReferenceException();

            object[] args = e.Argument as object[];
            // The argument is the one-element array built in BT_Test_Click.
            DiagnosticRequest req = args[0] as DiagnosticRequest;

            while (bw.CancellationPending == false)
            {
                try
                {                    
                    DiagnosticResponse res = null;
                    // The send runs on this thread, and the grids are filled in the
                    // ProgressChanged handler, not here.
                    res = Channel.SendRequest(req) as DiagnosticResponse;

                    // The pair travels as UserState, and the percentage is unused.
                    bw.ReportProgress(0, new object[] { req, res });                    

                    // The sleep is skipped when a stop was requested during the send, so the loop
                    // exits without waiting a full interval.
                    if (bw.CancellationPending == false)
                    {
                        // update _autoRefreshSleepTime with the proper value
                        GetAutoRefreshSleepValue(DiagnosticsUpDownAutoRefresh);

                        Thread.Sleep(_autoRefreshSleepTime);
                    }
                }
                catch (Common.Communication.TimeoutException ex)
                {
                    // After a timeout is reported, the loop sends again at once, because the sleep
                    // is inside the try and is skipped.
                    DefaultExceptionHandlerForStatics(ex, true);
                }
            }
        }

        /// <summary>
        /// Raised for each worker report through the worker's synchronization context, and it shows
        /// the pair and logs the response text.
        /// </summary>
        private void BW_CommDiagAutoRefresh_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                object[] args = e.UserState as object[];
                DiagnosticRequest req = args[0] as DiagnosticRequest;
                DiagnosticResponse res = args[1] as DiagnosticResponse;

                // LastSeqNr's setter handles either thread, so it can be set here directly.
                LastSeqNr = req.SequenceNumber;                
                req.FillDisplayFrameControl(myReqData);                

                res.FillDisplayControl(RespDataBytes);
                res.FillDisplayFrameControl(myRespData);

                LogWindowAppend(res.ToString(true), true);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Runs once when the loop ends, whether by cancellation or by an exception from DoWork.
        /// </summary>
        private void BW_CommDiagAutoRefresh_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {   
            // Removing the handlers here pairs with their addition in BT_Test_Click, so the next
            // start subscribes exactly once again.
            BW_DiagAutoRefresh.DoWork -= new DoWorkEventHandler(BW_CommDiagAutoRefresh_DoWork);
            BW_DiagAutoRefresh.ProgressChanged -= new ProgressChangedEventHandler(BW_CommDiagAutoRefresh_ProgressChanged);
            BW_DiagAutoRefresh.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(BW_CommDiagAutoRefresh_RunWorkerCompleted);

            if (e.Error != null)
            {                
                // reset the GUI to Stopped mode as the worker exited with an exception
                DefaultExceptionHandler(e.Error, null, false);                
            }

            flowLayoutPanelDiagGroup.Enabled = true;
            SMBusCmd.Enabled = true;
            dataBytes.Enabled = true;
            DiagnosticsCheckBoxAutoRefresh.Enabled = true;

            // Restores the RUN look, and the Enabled line undoes the disable set by the STOP
            // click.
            BT_Test.BackColor = Color.GreenYellow;
            BT_Test.Text = "&RUN";
            BT_Test.Enabled = true;

            IsDiagAutoRefreshWorking = false;
        }

        /// <summary>
        /// Raised by ComboBoxAutoComplete when the typed text does not match the current list. It
        /// checks the radio button of the typed command's group and then selects that command by
        /// its exact name.
        /// </summary>
        private void DiagCmdsComboAutoComplete_SelectionMismatch(object sender, EventArgs e)
        {
            try
            {
                if (sender is ComboBoxAutoComplete)
                {
                    // manualy handle typing
                    string typedText = SMBusCmd.Text;

                    // A name not in AllDiagCommands makes FirstOrDefault return null, and
                    // dereferencing it throws into the catch below.
                    byte group = AllDiagCommands.FirstOrDefault(cmd=>cmd.Name.Equals(typedText)).Definition.Group;

                    // check the corresponding radio button
                    flowLayoutPanelDiagGroup.Controls.OfType<RadioButton>().FirstOrDefault(
                        r => (byte)r.Tag == group).Checked = true;

                    // rebind needed if Radiobox checked state doesn't changed
                    SMBusCmd.SelectedIndex = SMBusCmd.FindStringExact(typedText);
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Rebinds the HECI command list to the module chosen by the radio button. Both the
        /// unchecked and the newly checked button raise this event, and only the checked one acts.
        /// </summary>
        private void radioButtonHeciGroup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                    throw new NullReferenceException();
                if (radioButton.Checked)
                {
                    // The Tag must hold a boxed byte, because unboxing to byte throws for any
                    // other type.
                    byte checkedGroup = (byte)radioButton.Tag;

                    // Hidden commands are dropped, and ToList hands the combo box a materialized
                    // list, so the filter runs once per group change.
                    COMB_HeciCmds.DataSource = HeciCommands.Where(c => c.Definition.Module == checkedGroup).
                        Where(c => !c.Definition.Hidden).ToList();
                    COMB_HeciCmds.DisplayMember = "Name";
                    
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Prepares the HECI grids for a newly selected command. The edit grid gets the command's
        /// fields, the request display row is blanked and then refilled, and the response grids are
        /// cleared so no old response sits beside the new command.
        /// </summary>
        private void COMB_HeciCmds_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DG_HeciCmds_CMDREQ.Rows.Clear();
                // Row 0 of each display grid is blanked cell by cell instead of removed, so the
                // row stays for the next fill.
                DataGridViewCellCollection resCells = DG_HeciCmds_REQ.Rows[0].Cells;
                for (int i = 0; i < resCells.Count; ++i)
                {
                    resCells[i].Value = string.Empty;
                }
                ComboBox cmb = sender as ComboBox;
                if (cmb == null)
                    throw new NullReferenceException();

                // SelectedIndex is -1 when nothing is selected, and then the grids are only
                // cleared.
                if (cmb.SelectedIndex >= 0)
                {
                    HeciRequest req = cmb.Items[cmb.SelectedIndex]
                        as HeciRequest;
                    if (req == null)
                        throw new NullReferenceException();

                    req.FillEditControl(DG_HeciCmds_CMDREQ);
                    req.FillDisplayFrameControl(DG_HeciCmds_REQ);
                }
                DG_HeciCmds_CMDRES.Rows.Clear();
                resCells = DG_HeciCmds_RES.Rows[0].Cells;
                for (int i = 0; i < resCells.Count; ++i)
                {
                    resCells[i].Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Sets up each text editor the HECI field grid opens: shortcuts on, a length limit from
        /// the row's Tag, and the key and text handlers attached.
        /// </summary>
        private void DG_HeciCmds_CMDREQ_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                if (tb == null)
                    throw new NullReferenceException();
                tb.ShortcutsEnabled = true;
                tb.MaxLength = Common.DataGridController.GetFieldMaxLength(DG_HeciCmds_CMDREQ.CurrentCell.OwningRow.Tag);

                // DataGridView reuses its editing control, so each handler is removed before it is
                // added. Without the removal, every edit would stack another copy and one key
                // would run the handler several times.
                e.Control.TextChanged -= new EventHandler(HeciCell_TextChanged);
                e.Control.TextChanged += new EventHandler(HeciCell_TextChanged);

                e.Control.KeyPress -= new KeyPressEventHandler(HeciCell_KeyPress);
                e.Control.KeyPress += new KeyPressEventHandler(HeciCell_KeyPress);

                e.Control.KeyDown -= new KeyEventHandler(Cell_KeyDown);
                e.Control.KeyDown += new KeyEventHandler(Cell_KeyDown);

                e.Control.KeyUp -= new KeyEventHandler(Common.DataGridController.Cell_KeyUp);
                e.Control.KeyUp += new KeyEventHandler(Common.DataGridController.Cell_KeyUp);

            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Routes key presses to the shared Cell_KeyPress with the HECI edit grid.
        /// </summary>
        private void HeciCell_KeyPress(object sender, KeyPressEventArgs e)
        {
            Cell_KeyPress(sender, e, DG_HeciCmds_CMDREQ);
        }

        private void HeciCell_TextChanged(object sender, EventArgs e)
        {
            Cell_TextChanged<HeciRequest>(sender, e, DG_HeciCmds_CMDREQ, COMB_HeciCmds, DG_HeciCmds_REQ);
        }

        private void HeciCheckBoxAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // The interval box is usable only while auto-refresh is ticked.
            HeciUpDownAutoRefresh.Enabled = HeciCheckBoxAutoRefresh.Checked;
        }

        /// <summary>
        /// Sends a HECI request over Channel, retrying only the command named "HMRFPO Enable".
        /// Returns null when the reply is not a HeciResponse.
        /// </summary>
        HeciResponse SendHeciRequest(HeciRequest req)
        {
            HeciResponse res = null;
            
                if (req.Name == "HMRFPO Enable")
                {
                    // Only a CommChannelException is retried: up to 3 attempts with 2000 ms sleeps
                    // between them. Three failures cost two sleeps (4 s) before the last exception
                    // is rethrown, and other exceptions leave at once.
                    int attempts = 3;
                    const int delay = 2000; //2 sec
                for (int i = 0; i < attempts; i++)
                {
                    try
                    {
                        res = Channel.SendRequest(req) as HeciResponse;
                    // Success ends the loop, and res keeps that response.
                    break;
                }
                catch (Common.Communication.CommChannelException)
                {
                    // Each failed attempt is logged, including the last one before it is rethrown.
                    LogWindowAppend(string.Format("Sending {0} failed", req.Name), true);
                    if (i == attempts - 1)
                    {
                        // A bare throw rethrows the caught exception with its original stack
                        // trace.
                        throw;
                    }
                    else
                    {
                        Thread.Sleep(delay);
                    }
                }
            }
                }
                else
                {
                // Other commands get a single attempt, and any exception goes to the caller.
                res = Channel.SendRequest(req) as HeciResponse;
            }
            
            return res;
        }

        /// <summary>
        /// Sends the selected HECI command once or starts and stops its auto-refresh loop. It
        /// follows the diagnostic RUN button, but without the recovery check and with
        /// SendHeciRequest doing the send.
        /// </summary>
        private void BTN_HeciCmds_RUN_Click(object sender, EventArgs e)
        {
            try
            {
                if (Channel == null)
                    throw new MeDiagException("Channel is not initialized.");

                HeciRequest req = COMB_HeciCmds.SelectedItem as HeciRequest;
                if (req == null)
                    throw new NullReferenceException();

                // Field values are read from the edit grid into the combo item before it is either
                // sent or used to build the loop's request.
                req.LoadFromEditControl(DG_HeciCmds_CMDREQ);

                if (HeciCheckBoxAutoRefresh.Checked == true)
                {
                    // A click while the loop runs only requests cancellation, and the disabled
                    // button waits for the completed handler.
                    if (BW_HECIAutoRefresh.IsBusy == true)
                    {
                        BW_HECIAutoRefresh.CancelAsync();
                        BTN_HeciCmds_RUN.Enabled = false;
                        return;
                    }

                    // These handlers are removed again in
                    // BW_CommHeciAutoRefresh_RunWorkerCompleted, so each start subscribes once.
                    BW_HECIAutoRefresh.DoWork += new DoWorkEventHandler(BW_CommHeciAutoRefresh_DoWork);
                    BW_HECIAutoRefresh.ProgressChanged += new ProgressChangedEventHandler(BW_CommHeciAutoRefresh_ProgressChanged);
                    BW_HECIAutoRefresh.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BW_CommHeciAutoRefresh_RunWorkerCompleted);

                    // run all filtration of NumericUpDown value inside GetAutoRefreshSleepValue function
                    GetAutoRefreshSleepValue(HeciUpDownAutoRefresh);

                    // The worker gets a new HeciRequest built from req, not the combo item.
                    BW_HECIAutoRefresh.RunWorkerAsync(new object[] { new HeciRequest(req) });
                    flowLayoutPanelHeciGroup.Enabled = false;
                    COMB_HeciCmds.Enabled = false;
                    DG_HeciCmds_CMDREQ.Enabled = false;
                    HeciCheckBoxAutoRefresh.Enabled = false;
                    BTN_HeciCmds_RUN.BackColor = Color.Red;
                    BTN_HeciCmds_RUN.Text = "&STOP";
                }
                else
                {
                    // For HMRFPO Enable, the retry sleeps of SendHeciRequest run on the UI thread
                    // on this path.
                    HeciResponse res = SendHeciRequest(req);                  

                    if (res == null)
                        throw new NullReferenceException();
                    req.FillDisplayFrameControl(DG_HeciCmds_REQ);
                    res.FillDisplayControl(DG_HeciCmds_CMDRES);
                    res.FillDisplayFrameControl(DG_HeciCmds_RES);
                }                
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// HECI worker loop, the same as the diagnostic one except that it sends through
        /// SendHeciRequest, so HMRFPO Enable retries inside each iteration. Only timeouts are
        /// caught, and other exceptions end the loop and reach the completed handler.
        /// </summary>
        private void BW_CommHeciAutoRefresh_DoWork(object sender, DoWorkEventArgs e)
        {
            IsHECIAutoRefreshWorking = true;
            BackgroundWorker bw = sender as BackgroundWorker;
            if (bw == null)
                throw new NullReferenceException();

            object[] args = e.Argument as object[];
            HeciRequest req = args[0] as HeciRequest;            

            while (bw.CancellationPending == false)
            {
                try
                {
                    HeciResponse res = SendHeciRequest(req);

                    bw.ReportProgress(0, new object[] { req, res });

                    if (bw.CancellationPending == false)
                    {
                        // update _autoRefreshSleepTime with the proper value
                        GetAutoRefreshSleepValue(HeciUpDownAutoRefresh);
                        
                        Thread.Sleep(_autoRefreshSleepTime);
                    }
                }
                catch (Common.Communication.TimeoutException ex)
                {
                    // After a reported timeout, the next send follows at once, without the sleep.
                    DefaultExceptionHandlerForStatics(ex, true);
                }
            }
        }

        /// <summary>
        /// Shows each reported pair and logs it; this tab has no sequence number display to update.
        /// </summary>
        private void BW_CommHeciAutoRefresh_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                object[] args = e.UserState as object[];
                HeciRequest req = args[0] as HeciRequest;
                HeciResponse res = args[1] as HeciResponse;                

                req.FillDisplayFrameControl(DG_HeciCmds_REQ);                

                res.FillDisplayControl(DG_HeciCmds_CMDRES);
                res.FillDisplayFrameControl(DG_HeciCmds_RES);

                LogWindowAppend(res.ToString(true), true);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Runs once when the HECI loop ends. It unsubscribes the handlers added at start and
        /// returns the tab to its RUN state.
        /// </summary>
        private void BW_CommHeciAutoRefresh_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {   
            BW_HECIAutoRefresh.DoWork -= new DoWorkEventHandler(BW_CommHeciAutoRefresh_DoWork);
            BW_HECIAutoRefresh.ProgressChanged -= new ProgressChangedEventHandler(BW_CommHeciAutoRefresh_ProgressChanged);
            BW_HECIAutoRefresh.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(BW_CommHeciAutoRefresh_RunWorkerCompleted);

            if (e.Error != null)
            {
                // reset the GUI to Stopped state as the worker exited with an exception
                DefaultExceptionHandler(e.Error, null, false);
            }

            flowLayoutPanelHeciGroup.Enabled = true;
            COMB_HeciCmds.Enabled = true;
            DG_HeciCmds_CMDREQ.Enabled = true;
            HeciCheckBoxAutoRefresh.Enabled = true;
            BTN_HeciCmds_RUN.BackColor = Color.GreenYellow;
            BTN_HeciCmds_RUN.Text = "&RUN";
            BTN_HeciCmds_RUN.Enabled= true;

            IsHECIAutoRefreshWorking = false;
        }

        /// <summary>
        /// Replays a fixed command sequence from the embedded biosmecmds.xml resource, sending each
        /// HECI command with the parameters given in the file. A summary of all sends goes to the
        /// log at the end.
        /// </summary>
        private void BTN_HeciCmds_BIOSSIM_Click(object sender, EventArgs e)
        {
            try
            {
                Assembly assem = Assembly.GetExecutingAssembly();
                XDocument docBiosMeCmds;
                using (Stream stream = assem.GetManifestResourceStream("BELBERIA.Resources.biosmecmds.xml"))
                    docBiosMeCmds = XDocument.Load(stream);

                StringBuilder sb = new StringBuilder();
                // Each HeciCommand element names a command in its name attribute and gives its
                // parameters as a ';'-separated Params element.
                foreach (var cmd in docBiosMeCmds.Descendants("HeciCommand"))
                {
                    string name = cmd.Attribute("name").Value;
                    // First throws when no loaded command has that name, and the outer catch then
                    // reports it, so no log is written for commands already sent.
                    HeciRequest req = HeciCommands.First(r => r.Name == name);
                    
                    // Parameters map to fields by position and stop at the shorter list. For
                    // example, "1;2" for a request with three fields sets fields 0 and 1 and
                    // leaves field 2 with the value it already held.
                    var parameters = cmd.Element("Params").Value.Split(';');
                    for (int i = 0; i < parameters.Length && i < req.Fields.Count; i++)
                    {
                        // The request is the HeciCommands item itself, so the values set here stay
                        // in that object after the run.
                        Frame.SingleField field = req.Fields[i];
                        string parameter = parameters[i].Trim();
                        field.SetField(parameter);
                    }

                    string message = string.Format("HECI command: {0}.", req.Name);
                    try
                    {
                        HeciResponse res = SendHeciRequest(req);

                        // Arguments are logged as each field's ToString, joined by single spaces.
                        StringBuilder reqArgsText = new StringBuilder();
                        for (int i = 0; i < req.Fields.Count; i++)
                        {
                            Frame.SingleField field = req.Fields[i];
                            reqArgsText.Append(field.ToString());
                            if (i != req.Fields.Count - 1)
                            {
                                reqArgsText.Append(' ');
                            }
                        }

                        // Response data is logged as uppercase two-digit hex bytes separated by
                        // spaces; for example, {0x0A, 0xFF} gives "0A FF".
                        StringBuilder resDataText = new StringBuilder();
                        byte[] resData = res.Data;
                        for (int i = 0; i < resData.Length; i++)
                        {
                            resDataText.Append(resData[i].ToString("X2"));
                            if (i != resData.Length - 1)
                            {
                                resDataText.Append(' ');
                            }
                        }

                        sb.AppendLine(string.Format(
                            "{0} Arguments: {1}. Received data: {2}", message, reqArgsText, resDataText));
                    }
                    catch (Exception ex) when (ex is MeDiagException || ex is Common.Communication.CommChannelException)
                    {
                        // A send failing with MeDiagException or CommChannelException is recorded
                        // and ends the sequence. Later commands are not sent, but the log write
                        // below still gets everything gathered so far.
                        sb.AppendLine(message + " " + ex.Message);
                        break;
                    }
                    
                }
                // A single log write covers the whole run.
                LogWindowAppend(sb.ToString(), false);
                
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false); 
            }
        }         

        #region HeciCommands AutoComplete

        /// <summary>
        /// HECI counterpart of the diagnostic mismatch handler, matching on the command's
        /// Definition.Module instead of Group. An unknown name throws into the catch.
        /// </summary>
        void HeciCmdsComboAutoComplete_SelectionMismatch(object sender, EventArgs e)
        {
            try
            {
                if (sender is ComboBoxAutoComplete)
                {
                    // manualy handle typing
                    string typedText = COMB_HeciCmds.Text;

                    byte module = HeciCommands.FirstOrDefault(cmd=>cmd.Name.Equals(typedText)).Definition.Module;

                    // check the corresponding radio button
                    flowLayoutPanelHeciGroup.Controls.OfType<RadioButton>().FirstOrDefault(
                        r => (byte)r.Tag == module).Checked = true;

                    // rebind needed if Radiobox checked state doesn't changed
                    COMB_HeciCmds.SelectedIndex = COMB_HeciCmds.FindStringExact(typedText);
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        #endregion

        /// <summary>
        /// Rebinds the IPMI list to the chosen group, dropping hidden commands, and only for the
        /// button being checked.
        /// </summary>
        private void radioButtonRmcppGroup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                    throw new NullReferenceException();
                if (radioButton.Checked)
                {
                    byte checkedGroup = (byte)radioButton.Tag;

                    COMB_IpmiCmds.DataSource = IpmiCommands.
                        Where(c => (c.Definition.Group == checkedGroup)).
                        Where(c => !c.Definition.Hidden).ToList();
                    COMB_IpmiCmds.DisplayMember = "Name";
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Resets the IPMI grids in the same way as the HECI selection handler: it fills the edit
        /// and request grids from the selected command and clears both response grids.
        /// </summary>
        private void COMB_IpmiCmds_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DG_IpmiCmds_CMDREQ.Rows.Clear();

                DataGridViewCellCollection resCells = DG_IpmiCmds_REQ.Rows[0].Cells;
                for (int i = 0; i < resCells.Count; ++i)
                {
                    resCells[i].Value = string.Empty;
                }
                ComboBox cmb = sender as ComboBox;
                if (cmb == null)
                    throw new NullReferenceException();

                if (cmb.SelectedIndex >= 0)
                {
                    IpmiRequest req = cmb.Items[cmb.SelectedIndex]
                        as IpmiRequest;
                    if (req == null)
                        throw new NullReferenceException();

                    req.FillEditControl(DG_IpmiCmds_CMDREQ);
                    req.FillDisplayFrameControl(DG_IpmiCmds_REQ);
                }

                DG_IpmiCmds_CMDRES.Rows.Clear();
                resCells = DG_IpmiCmds_RES.Rows[0].Cells;
                for (int i = 0; i < resCells.Count; ++i)
                {
                    resCells[i].Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// Editing setup for the raw frame grid, which attaches only a character filter and the
        /// key-down handler, with no length limit or text-changed handler.
        /// </summary>
        private void RawFrame_DG_REQ_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                // Editors that are not text boxes are skipped silently, while the command grids
                // treat them as an error.
                if (tb == null)
                {
                    return;
                }

                tb.ShortcutsEnabled = true;

                e.Control.KeyPress -= new KeyPressEventHandler(RawFrame_Cell_KeyPress);
                e.Control.KeyPress += new KeyPressEventHandler(RawFrame_Cell_KeyPress);

                e.Control.KeyDown -= new KeyEventHandler(Cell_KeyDown);
                e.Control.KeyDown += new KeyEventHandler(Cell_KeyDown);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        private void RawFrame_Cell_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Characters typed with Alt or Control set in _cellModifiers pass through
                // unchecked, as do control characters such as backspace. Any other character is
                // dropped when FrameHasValidChar rejects it, because Handled = true keeps it out
                // of the text box.
                if (!_cellModifiers.HasFlag(Keys.Alt) && !_cellModifiers.HasFlag(Keys.Control) && !char.IsControl(e.KeyChar))
                {
                    e.Handled = !FrameHasValidChar(e.KeyChar);
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }

        /// <summary>
        /// IPMI counterpart of the HECI editing setup, with the length limit taken from the current
        /// row of DG_IpmiCmds_CMDREQ. Each handler is removed before it is added, so the reused
        /// editor never holds duplicates.
        /// </summary>
        private void DG_IpmiCmds_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                if (tb == null)
                    throw new NullReferenceException();
                tb.ShortcutsEnabled = true;
                tb.MaxLength = Common.DataGridController.GetFieldMaxLength(DG_IpmiCmds_CMDREQ.CurrentCell.OwningRow.Tag);

                e.Control.TextChanged -= new EventHandler(IpmiCell_TextChanged);
                e.Control.TextChanged += new EventHandler(IpmiCell_TextChanged);

                e.Control.KeyPress -= new KeyPressEventHandler(IpmiCell_KeyPress);
                e.Control.KeyPress += new KeyPressEventHandler(IpmiCell_KeyPress);

                e.Control.KeyDown -= new KeyEventHandler(Cell_KeyDown);
                e.Control.KeyDown += new KeyEventHandler(Cell_KeyDown);

                e.Control.KeyUp -= new KeyEventHandler(Common.DataGridController.Cell_KeyUp);
                e.Control.KeyUp += new KeyEventHandler(Common.DataGridController.Cell_KeyUp);

            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null, false);
                return;
            }
        }


        /// <summary>
        /// Routes key presses to the shared Cell_KeyPress with the IPMI edit grid.
        /// </summary>
        private void IpmiCell_KeyPress(object sender, KeyPressEventArgs e)
        {
            Cell_KeyPress(sender, e, DG_IpmiCmds_CMDREQ);
        }

        private void IpmiCell_TextChanged(object sender, EventArgs e)
        {
            Cell_TextChanged<IpmiRequest>(sender, e, DG_IpmiCmds_CMDREQ, COMB_IpmiCmds, DG_IpmiCmds_REQ);
        }

        private void IpmiCheckBoxAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // The interval box is usable only while IPMI auto-refresh is ticked.
            IpmiUpDownAutoRefresh.Enabled = IpmiCheckBoxAutoRefresh.Checked;
        }
    }
}
