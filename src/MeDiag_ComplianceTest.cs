/*
 * Runs IPMI commands and drives the compliance-test tab of the form. The Run button builds a
 * request from the selected command or from raw hex cells. It then either sends the request once
 * and fills the request and response grids, or starts BW_IPMIAutoRefresh. That worker's DoWork
 * loops sending the request, ProgressChanged paints each result on the UI thread, and
 * RunWorkerCompleted detaches the handlers and restores the controls. The compliance part keeps
 * the check boxes for all tests, for each test group and for each test in step with the shared
 * _complianceTestControler.TestsArray, and shows only the external-parameter fields that checked
 * tests need. Before starting a run it copies those fields into static ComplianceTest settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

using Common;
using BELBERIA.ComplianceTests;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        /// <summary>
        /// The request comes either from the selected combo item, filled from the
        /// DG_IpmiCmds_CMDREQ editor, or from row 0 of DG_IpmiCmds_REQ, where cell 0 holds
        /// NetFn/LUN, cell 1 the command and cell 2 the data. With auto refresh checked, the same
        /// button toggles. If the worker is busy it requests cancellation and disables itself until
        /// RunWorkerCompleted re-enables it. Every exception, including the ones thrown here on
        /// purpose, ends in DefaultExceptionHandler.
        /// </summary>
        private void BTN_IpmiCmds_RUN_Click(object sender, EventArgs e)
        {
            try
            {
                if (Channel != null)
                {
                    Common.Communication.IPMI.IpmiRequest request;
                    if (!RawIPMIcheckBox.Checked)
                    {
                        // `as` gives null when nothing is selected or the item is not an
                        // IpmiRequest, and the thrown exception is reported by the catch below.
                        request = COMB_IpmiCmds.SelectedItem as Common.Communication.IPMI.IpmiRequest;
                        if (request == null)
                        {
                            throw new NullReferenceException();
                        }
                        request.LoadFromEditControl(DG_IpmiCmds_CMDREQ);
                    }
                    else
                    {
                        // The request is rejected here only when both NetFn/LUN and Cmd are blank.
                        // If only one is blank, byte.Parse below fails instead and that error
                        // reaches the same handler.
                        if (string.IsNullOrEmpty(String.Format(DG_IpmiCmds_REQ.Rows[0].Cells[0].Value.ToString(), new object[0]).Trim()) &&
                            string.IsNullOrEmpty(DG_IpmiCmds_REQ.Rows[0].Cells[1].Value.ToString().Trim()))
                    {
                        throw new MeDiagException("NetFn/LUN and Cmd can not be empty");
                    }
                    string strVal;
                    // An empty data cell becomes an empty data string rather than being
                    // dereferenced.
                    if (DG_IpmiCmds_REQ.Rows[0].Cells[2].Value != null)
                    {
                        strVal=String.Format(DG_IpmiCmds_REQ.Rows[0].Cells[2].Value.ToString().Trim(),new object[0]);
                    }
                    else
                    {
                        strVal="";
                    }
                        // Both bytes are parsed as bare hex digits: "06" gives 0x06 and "2E" gives
                        // 46. A "0x" prefix or a value above FF makes byte.Parse throw, and the
                        // catch reports it.
                        request = new Common.Communication.IPMI.RawIPMIFrameRequest
                        {
                            NetFnAndLUN =
                                byte.Parse(String.Format(DG_IpmiCmds_REQ.Rows[0].Cells[0].Value.ToString(),new object[0]).Trim(), System.Globalization.NumberStyles.AllowHexSpecifier),
                            CommandCode =
                                byte.Parse(String.Format(DG_IpmiCmds_REQ.Rows[0].Cells[1].Value.ToString().Trim(),new object[0]), System.Globalization.NumberStyles.AllowHexSpecifier),
                            RecordData = Utils.StringToByteArray(strVal)
                        };
                    }

                    if (IpmiCheckBoxAutoRefresh.Checked)
                    {
                        if (BW_IPMIAutoRefresh.IsBusy)
                        {
                            BW_IPMIAutoRefresh.CancelAsync();
                            BTN_IpmiCmds_RUN.Enabled = false;
                        }
                        else
                        {
                            // The handlers are attached on each start and removed in
                            // RunWorkerCompleted. Without that removal, a second run would invoke
                            // every handler twice.
                            BW_IPMIAutoRefresh.DoWork += BW_CommIpmiAutoRefresh_DoWork;
                            BW_IPMIAutoRefresh.ProgressChanged += BW_CommIpmiAutoRefresh_ProgressChanged;
                            BW_IPMIAutoRefresh.RunWorkerCompleted += BW_CommIpmiAutoRefresh_RunWorkerCompleted;

                            // DoWork makes the same call before each sleep, so a change in the
                            // up-down control takes effect on the next cycle.
                            GetAutoRefreshSleepValue(IpmiUpDownAutoRefresh);

                            // DoWork unpacks the request from index 0 of this array, so the array
                            // layout must match.
                            BW_IPMIAutoRefresh.RunWorkerAsync(new object[] { new Common.Communication.IPMI.IpmiRequest(request) });

                            // These controls stay locked while the loop runs so the command
                            // selection cannot change. RunWorkerCompleted unlocks them. The "&"
                            // makes Alt+S the button's mnemonic.
                            flowLayoutPanelRmcppGroups.Enabled = false;
                            COMB_IpmiCmds.Enabled = false;
                            DG_IpmiCmds_CMDREQ.Enabled = false;
                            IpmiCheckBoxAutoRefresh.Enabled = false;

                            BTN_IpmiCmds_RUN.BackColor = System.Drawing.Color.Red;
                            BTN_IpmiCmds_RUN.Text = "&STOP";
                        }
                    }
                    else
                    {
                        // The one-shot path sends synchronously on the UI thread. It then shows
                        // the raw request frame, the decoded response and the raw response frame.
                        var response = Channel.SendRequest(request) as Common.Communication.IPMI.IpmiResponse;

                        if (response == null)
                        {
                            throw new NullReferenceException();
                        }
                        request.FillDisplayFrameControl(DG_IpmiCmds_REQ);

                        response.FillDisplayControl(DG_IpmiCmds_CMDRES);
                        response.FillDisplayFrameControl(DG_IpmiCmds_RES);
                    }
                }
                else
                {
                    throw new MeDiagException("Channel is not initialized.");
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread until cancellation is requested. Each cycle sends the request,
        /// hands the request and response to ProgressChanged (the percentage 0 is unused) and
        /// sleeps only if no cancellation is pending. Because the check comes before the sleep, a
        /// Stop click can still wait up to one sleep interval. Only communication timeouts are
        /// caught inside the loop: after one, the loop retries at once without sleeping. Any other
        /// exception ends DoWork and arrives as e.Error in RunWorkerCompleted.
        /// </summary>
        private void BW_CommIpmiAutoRefresh_DoWork(object sender, DoWorkEventArgs e)
        {
            IsIPMIAutoRefreshWorking = true;
            BackgroundWorker worker = sender as BackgroundWorker;

            if (worker == null)
            {
                throw new NullReferenceException();
            }

            object[] parameters = e.Argument as object[];
            Common.Communication.IPMI.IpmiRequest request = parameters[0] as Common.Communication.IPMI.IpmiRequest;

            while (!worker.CancellationPending)
            {
                try
                {
                    var response = Channel.SendRequest(request) as Common.Communication.IPMI.IpmiResponse;

                    worker.ReportProgress(0, new object[] { request, response });

                    if (!worker.CancellationPending)
                    {
                        GetAutoRefreshSleepValue(IpmiUpDownAutoRefresh);
                        Thread.Sleep(_autoRefreshSleepTime);
                    }
                }
                catch (Common.Communication.TimeoutException exc)
                {
                    DefaultExceptionHandlerForStatics(exc, true);
                }
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so the grids and the log can
        /// be updated here. The array order [request, response] must match the ReportProgress call.
        /// A null response throws on the first Fill call and is reported by the catch.
        /// </summary>
        private void BW_CommIpmiAutoRefresh_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                object[] objs = e.UserState as object[];

                var request = objs[0] as Common.Communication.IPMI.IpmiRequest;
                var response = objs[1] as Common.Communication.IPMI.IpmiResponse;

                request.FillDisplayFrameControl(DG_IpmiCmds_REQ);

                response.FillDisplayControl(DG_IpmiCmds_CMDRES);
                response.FillDisplayFrameControl(DG_IpmiCmds_RES);

                LogWindowAppend(response.ToString(true), true);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Detaches the three handlers first, so the next start attaches them exactly once. Then it
        /// reports any error from DoWork, unlocks the controls and restores the green "&amp;RUN"
        /// button. It also re-enables the button that the Stop click disabled. The working flag is
        /// cleared last, after the UI is restored.
        /// </summary>
        private void BW_CommIpmiAutoRefresh_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BW_IPMIAutoRefresh.DoWork -= BW_CommIpmiAutoRefresh_DoWork;
            BW_IPMIAutoRefresh.ProgressChanged -= BW_CommIpmiAutoRefresh_ProgressChanged;
            BW_IPMIAutoRefresh.RunWorkerCompleted -= BW_CommIpmiAutoRefresh_RunWorkerCompleted;

            if (e.Error != null)
            {
                DefaultExceptionHandler(e.Error);
            }

            flowLayoutPanelRmcppGroups.Enabled = true;
            COMB_IpmiCmds.Enabled = true;
            DG_IpmiCmds_CMDREQ.Enabled = true;
            IpmiCheckBoxAutoRefresh.Enabled = true;

            BTN_IpmiCmds_RUN.BackColor = System.Drawing.Color.GreenYellow;
            BTN_IpmiCmds_RUN.Text = "&RUN";
            BTN_IpmiCmds_RUN.Enabled = true;

            IsIPMIAutoRefreshWorking = false;
        }

        /// <summary>
        /// Handles combo text that does not match the current selection. It looks up the command by
        /// exact name, checks the group radio button whose byte Tag equals that command's group,
        /// and then selects the exact match. An unknown name makes FirstOrDefault return null and
        /// the .Definition access throw. A Tag that is not a boxed byte throws on the cast. Both
        /// cases reach the handler. FindStringExact returns -1 when the text is not in the list.
        /// </summary>
        private void IpmiCmdsComboAutoComplete_SelectionMismatch(object sender, EventArgs e)
        {
            try
            {
                if (sender is ComboBoxAutoComplete)
                {
                    var text = COMB_IpmiCmds.Text;

                    var group = IpmiCommands.FirstOrDefault(cmd => cmd.Name.Equals(text)).Definition.Group;

                    flowLayoutPanelRmcppGroups.Controls.OfType<RadioButton>().FirstOrDefault(r => (byte)r.Tag == group).Checked = true;

                    COMB_IpmiCmds.SelectedIndex = COMB_IpmiCmds.FindStringExact(text);
                }
            }
            catch (Exception exc)
            {
                DefaultExceptionHandler(exc);
            }
        }

/// <summary>
/// The test button is enabled first, whatever the checks below find. The NM operability checks run
/// only when the firmware is operational, NM is enabled and the segment is one of the five listed.
/// ComplianceTestUpdate then reloads the configuration. Only MeDiagException is caught, and its
/// message box is suppressed; other exceptions propagate to the caller.
/// </summary>
private void ComplianceTestEnable(bool showDialogBox = false)
{
try{
    BT_CmpTests.Enabled = true;               
    //Check if ME FW is operational
    if ((CheckFWState(IgnitionDiagnostics.Fwsts1CurrentStateType.Operational, showDialogBox)) && Platform.NMEnabled)
    {
        if ((Platform.PlatformType.ServerSegment == ServerSegment.Cloud) || 
            (Platform.PlatformType.ServerSegment == ServerSegment.EpCloudKahunaPass) ||
            (Platform.PlatformType.ServerSegment == ServerSegment.Storage) || 
            (Platform.PlatformType.ServerSegment == ServerSegment.EpStorageTinyTown) ||
            (Platform.PlatformType.ServerSegment == ServerSegment.Denverton))
        {
            CheckNmFeatureOperability(showDialogBox);
        }
    }               
    ComplianceTestUpdate();
    }
    catch(MeDiagException exMsgBox )
{
// do not need to show message box.
exMsgBox.ShowMessageBox=false;
DefaultExceptionHandler(exMsgBox);
}

}
        
/// <summary>
/// Puts the tab into an idle state. It unchecks every test and replaces the configuration with an
/// Unknown segment and zero hardware and feature bits. It hides the command-line fields and
/// disables every test, which also refreshes the list. Only CommChannelException is caught here.
/// </summary>
private void ComplianceTestsDisable()
{
try{

    BT_CmpTests.Enabled = false;
    SetAllTestsCheckState(false);
    _complianceTestControler.MeConfiguration = new MeConfigType
    {
        PlatformType = new PlatformType(ServerSegment.Unknown),
        HardwareConfig = 0,
        Features = 0
    };
    ComplianceTestToolsUpdate();
    SetAllTestsEnableState(false);
    labelFeatures.Text = GetPlatformInfoString(false, true);
    }
    catch(Common.Communication.CommChannelException exMsgBox )
    {
    DefaultExceptionHandler(exMsgBox);
    }
}

/// <summary>
/// The order matters: all tests are unchecked before SetMandatoryTests(true). Calling
/// SetAllTestsCheckState(false) afterwards would clear any Checked flags that SetMandatoryTests
/// sets.
/// </summary>
private void ComplianceTestUpdate()
{
    _complianceTestControler.MeConfiguration = Platform.GetMEConfig(false);
    ComplianceTestToolsUpdate();
    Set_CmpTestMeConfig_checkBoxes();
    SetAllTestsCheckState(false); ;
    SetMandatoryTests(true);
}

/// <summary>
/// Rebuilds the group check-box grid. All boxes are detached first. Only groups with at least one
/// test whose RequiredPlatformType contains the segment are re-added, filling each column top to
/// bottom. With RowCount 3 and five such groups, the cells are (0,0),(0,1),(0,2),(1,0),(1,1).
/// Suspend/ResumeLayout batches the moves into one layout pass.
/// </summary>
private void ComplianceTestsGroupsCheckBoxComponentsUpdate(ServerSegment serverSegment)
{
    int row = 0;
    int col = 0;
    complianceTestGroupTableLayout.SuspendLayout();
    foreach (var info in complianceTestsGroupsController)
    {
        info.CheckBox.Parent = null;
    }
    foreach (var info in complianceTestsGroupsController)
    {
        var tests = from t in _complianceTestControler.TestsArray
                    where t.RequiredPlatformType.Contains(serverSegment)
                    select t;

        var cnt = (from t in tests where t.TestGroup.Equals(info.TestsGroup) select t).Count();
        if (cnt == 0)
        {
            info.CheckBox.Parent = null;
        }
        else
        {
            complianceTestGroupTableLayout.Controls.Add(info.CheckBox, col, row++);
            if (row >= complianceTestGroupTableLayout.RowCount)
            {
                row = 0;
                col++;
            }
        }
    }
    complianceTestGroupTableLayout.ResumeLayout();
    complianceTestGroupTableLayout.Refresh();
}

private void ComplianceTestToolsUpdate()
{
    // UpdateExternalParamsList shows this group again when a checked test needs external
    // parameters.
    groupBoxCmdLines.Visible = false;
}
        /// <summary>
        /// Runs three SMBus diagnostic queries. Problems found on the platform go into sb, while
        /// transport or status errors go straight to txtRes. At the end, sb is shown as a warning
        /// box or appended to txtRes; nothing is shown when sb is empty.
        /// </summary>
        public void CheckNmFeatureOperability(bool messageBoxErrors = false)
        {
            StringBuilder sb = new StringBuilder();
            int resNM = 0;
            UInt16 outNMCapabilities = 0;
            byte outNMAlerts = 0;
            // A result of 0 means the query succeeded. Each capability is then tested on its own,
            // and a cleared bit means the capability is missing, so all three messages can appear
            // together.
            resNM = SMBusCommand_GetNMStatusMonitor(0, (byte)0, ref outNMCapabilities, ref outNMAlerts);

            if (resNM == 0)
            {
                if ((outNMCapabilities & (UInt16)Utils.IpmiCmdSelfTestResultSBMask.PolicyBit) == 0)
                    sb.Append("Capability Policy Interface Not Availiable\r\n");

                if ((outNMCapabilities & (UInt16)Utils.IpmiCmdSelfTestResultSBMask.MonitoringBit) == 0)
                    sb.Append("Capability Monitoring Not Availiable\r\n");

                if ((outNMCapabilities & (UInt16)Utils.IpmiCmdSelfTestResultSBMask.ChassisPowerBit) == 0)
                    sb.Append("Capability Power Limiting Not Availiable\r\n");
            }
            else
            {
                txtRes.AppendText("Error sending GetNMStatusMonitor Diagnostic command.\r\n");
                txtRes.ScrollToCaret();
            }

            byte selfTestResult = 0;
            byte deviceError = 0;
            // The results -2 and -1 each add a message, and the bit decoding below runs only when
            // the result is 0. A self-test code of 0x55 counts as no error.
            resNM = SMBusCommand_GetSelfTestResults(ref selfTestResult, ref deviceError);
            if (resNM == -2)
            {
                sb.Append("Failed to Get Self Test Results.\r\n");
                txtRes.AppendText("Get Self Test Results: Status Unknown. Tests is not finished yet.\r\n");
                txtRes.ScrollToCaret();
            }
            if (resNM == -1)
            {
                sb.Append("Failed to Get Self Test Results.\r\n");
                txtRes.AppendText("Error sending GetSelfTestResults Diagnostic command.\r\n");
                txtRes.ScrollToCaret();
            }

            if ((resNM == 0) && (selfTestResult != 0x55))
            {
                // For code 0x80, bits 0–7 of deviceError map to PSU 1–8, so deviceError 0x05
                // reports PSU 1 and PSU 3. For code 0x82, only bits 0 and 1 are read, as HSC 1 and
                // HSC 2. Codes with no branch are printed as two hex digits, e.g. "0x83".
                if (selfTestResult == 0x80)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if ((deviceError >> i & 0x1) == 1)
                        {
                            sb.Append("PSU " + (i + 1).ToString() + " Not Responding\r\n");
                        }
                    }
                }
                else if (selfTestResult == 0x82)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if ((deviceError >> i & 0x1) == 1)
                        {
                            sb.Append("HSC " + (i + 1).ToString() + " Not Responding\r\n");
                        }
                    }
                }
                else if (selfTestResult == 0x56)
                    sb.Append("Self Test function not implemented in this controller.\r\n");
                else if (selfTestResult == 0x57)
                    sb.Append("Corrupted or inaccessible data or devices.\r\n");
                else if (selfTestResult == 0x58)
                    sb.Append("Fatal hardware error (BMC potentially inoperative).\r\n");
                else if (selfTestResult == 0x81)
                    sb.Append("Firmware entered Recovery boot-loader mode.\r\n");
                else
                    sb.Append("Reason unknown, self test error code: 0x" + selfTestResult.ToString("X2") + ".\r\n");
            }

            
            //Get Node Manager Statistics
            byte NodeManagerStatsOperation = 0;
            UInt16 GlobalNMStatistics = 0;
            UInt16 HwFailureCountersBitMask = 0;
            UInt16 SwFailureCountersBitMask = 0;
            UInt16 HostCommunicationCounter = 0;
            UInt32 HostCommTimestampSinceOutageMinutes = 0;
            UInt32 HostCommTotalOutageDurationMinutes = 0;
            // Any negative result adds "Status Unknown". Results -4 to -1 also log a specific
            // line, while other negative values add only the sb line. Of the returned values, only
            // GlobalNMStatistics is checked: on success, any nonzero value is reported as a host
            // communication failure.
            resNM = SMBusCommand_GetNMStats((byte)Utils.IPMICmdGetSMBDIAGNMStatsGlobal.ReadGlobalNMStatistics, (byte)Utils.IPMIStatisticsParameterSelector.GlobalHostCommunication, (byte)0, ref GlobalNMStatistics, ref HwFailureCountersBitMask, ref SwFailureCountersBitMask, ref HostCommunicationCounter, ref HostCommTimestampSinceOutageMinutes, ref HostCommTotalOutageDurationMinutes, ref NodeManagerStatsOperation);

            if (resNM < 0)
            {
                sb.Append("Host Communication: Status Unknown.\r\n");
            }
            if (resNM == -4)
            {
                txtRes.AppendText("Diagnostic command Get NM Statistics returned error status (not ready)\r\n");
                txtRes.ScrollToCaret();
            }
            if (resNM == -3)
            {
                txtRes.AppendText("Diagnostic command Get NM Statistics returned error status (out of resources)\r\n");
                txtRes.ScrollToCaret();
            }
            if (resNM == -2)
            {
                txtRes.AppendText("Not supported GetNMStats diagnostic command.\r\n");
                txtRes.ScrollToCaret();

            }
            if (resNM == -1)
            {
                txtRes.AppendText("Error sending GetNMStats Diagnostic command.\r\n");
                txtRes.ScrollToCaret();
            }

            if ((resNM == 0) && (GlobalNMStatistics != 0))
            {
                sb.Append("Host Communication: Failure Detected\r\n");
            }

            if (sb.Length > 0)
            {
                if (messageBoxErrors)
                    MessageBox.Show(this, sb.ToString(), "NM Feature Operability State", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                else
                {
                    txtRes.AppendText(sb.ToString());
                    txtRes.ScrollToCaret();
                }
            }
        }

/// <summary>
/// True when any checked test has all of extParam's bits in its ExternalParam flags. A test flagged
/// CPU_POWER_LOAD | TIMEOUT therefore makes both fields visible.
/// </summary>
private bool IsExternalParameterRequired (ExternalParameters extParam)
{
return (from t in _complianceTestControler.TestsArray where t.Checked && (t.ExternalParam).HasFlag(extParam) select t).Any();
}

/// <summary>
/// When the toggled test has no external parameters, visibility is left as it was. Otherwise each
/// field and its label are recomputed over all checked tests.
/// </summary>
private void UpdateExternalParamsList(IComplianceTest test)
{
if (test.ExternalParam != ExternalParameters.NONE)
{   
groupBoxCmdLines.Visible = true;

textPwrLoadApp.Visible = labelCPUPowerLoadAppCmd.Visible = IsExternalParameterRequired( ExternalParameters.CPU_POWER_LOAD);
textPowrReadApp.Visible = lablePwrReadAppCmd.Visible = IsExternalParameterRequired(ExternalParameters.EXTERNAL_POWER_ANALYZER);
textMemoryPwrLoadApp.Visible = labelMemoryPowerLoadAppCmd.Visible = IsExternalParameterRequired(ExternalParameters.MEMORY_POWER_LOAD);
textTestTimeout.Visible = labelTestTimeout.Visible = IsExternalParameterRequired(ExternalParameters.TIMEOUT);
textTestMICexpectedCards.Visible = labelTestMICexpectedCards.Visible = IsExternalParameterRequired(ExternalParameters.MIC_CARDS); 
textTestMICAddressBMC.Visible = labelTestMICAddressBMC.Visible = IsExternalParameterRequired(ExternalParameters.MIC_ADDR_BMC);
textHPIOLoadApp.Visible = labelHPIO.Visible = IsExternalParameterRequired(ExternalParameters.HPIO_POWER_LOAD);
textCpuPowerLoadAppHigh.Visible = labelCpuPowerLoadAppHigh.Visible = IsExternalParameterRequired(ExternalParameters.CPU_POWER_LOAD_HIGH);
textCpuPowerLoadAppMedium.Visible = labelCpuPowerLoadAppMedium.Visible = IsExternalParameterRequired(ExternalParameters.CPU_POWER_LOAD_MEDIUM);
textCpuPowerLoadAppLow.Visible = labelCpuPowerLoadAppLow.Visible = IsExternalParameterRequired(ExternalParameters.CPU_POWER_LOAD_LOW);
textTpmApp.Visible = labelTpmApp.Visible = IsExternalParameterRequired(ExternalParameters.MICROSOFT_DIAGNOSTIC_CONSOLE);
// This overrides the Visible = true set above: the group stays visible only if at least one field
// is shown.
groupBoxCmdLines.Visible = textPwrLoadApp.Visible | textPowrReadApp.Visible | textMemoryPwrLoadApp.Visible | textTestTimeout.Visible | textTestMICexpectedCards.Visible | textTestMICAddressBMC.Visible | textHPIOLoadApp.Visible | textCpuPowerLoadAppLow.Visible | textCpuPowerLoadAppMedium.Visible | textCpuPowerLoadAppHigh.Visible | textTpmApp.Visible;
}
}

/// <summary>
/// Sets a three-state summary box. No checked tests gives Unchecked, checked count equal to enabled
/// count gives Checked, and fewer checked than enabled gives Indeterminate. With 4 enabled and 2
/// checked, the result is Indeterminate. When the checked count exceeds the enabled count (checked
/// but disabled tests), no branch matches and the box keeps its state.
/// </summary>
private void UpdateTestsGroupCheckState(CheckBox cb, IEnumerable<IComplianceTest> tests)
{
int cntEnabled =(from t in tests where t.Enabled select t).Count();
int cntChecked =(from t in tests where t.Checked select t).Count();
if(cntChecked == 0)
{
cb.Checked = false;
cb.CheckState = CheckState.Unchecked;
}
else if(cntEnabled == cntChecked)
{
cb.Checked = true;
cb.CheckState = CheckState.Checked;
}  
else if(0 < cntChecked && cntEnabled > cntChecked)
{
cb.Checked = true;
cb.CheckState = CheckState.Indeterminate;
}
}

/// <summary>
/// Refreshes the box of every group that contains t, not just the first one found.
/// </summary>
private void UpdateTestsGroupsCheckState(IComplianceTest t)
{

IEnumerable<IComplianceTest> tests;
ComplianceTestsGroupInfo info;
CheckBox cb;

foreach (TestsGroup tg in Common.Utils.GetAllEnumValues<TestsGroup>())
{
tests = GetTestsGroupTests(tg); 
if(tests.Contains(t))
{
info = complianceTestsGroupsController.Find(i => i.TestsGroup == tg);
// NONE (ungrouped) has no group check box.
if (info == null) continue;
cb = info.CheckBox;
UpdateTestsGroupCheckState(cb, tests);
}
}
}

private void UpdateAllTestsCheckState()
{
UpdateTestsGroupCheckState(AllTests_checkBox,_complianceTestControler.TestsArray);
}

/// <summary>
/// The list item is matched back to its test by reference to ListItem. Then the all-tests box, the
/// group boxes and the parameter fields are refreshed from the new Checked state.
/// </summary>
private void Tests_listView_ItemChecked(object sender, ItemCheckedEventArgs e)
{
try
{
ListViewItem item = e.Item;
//this call is required to identify which entity the message was generated for
var ct = _complianceTestControler.TestsArray.FirstOrDefault(i => i.ListItem == item);
if(ct == null )
{
throw new NullReferenceException();
}
//this call is required to update GUI Components which determine the test cases enable/disable abilities
UpdateAllTestsCheckState();
UpdateTestsGroupsCheckState(ct);
UpdateExternalParamsList(ct);
}
catch(Exception exc)
{
DefaultExceptionHandler(exc);
}
}

/// <summary>
/// If any test in the group is enabled, the box's state is copied to every test in the group,
/// disabled ones included. If none is enabled, the box is forced off so an empty group cannot
/// appear checked.
/// </summary>
private void SetTestsGroupCheckState(ComplianceTestsGroupInfo info)
{

TestsGroup tg = info.TestsGroup;
IEnumerable<IComplianceTest> tests = GetTestsGroupTests(tg);

bool enabled = tests.Any(t => t.Enabled);
if(enabled)
{
bool newState = info.Checked;
foreach(var t in tests)
{
t.Checked = newState;
}
}
else
{
info.Checked = false;
}
}

        private void checkBoxTstGrp_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox cb = sender as CheckBox;
                if (cb == null)
                {
                    throw new NullReferenceException();
                }
                // When no group info owns this box, Find returns null and SetTestsGroupCheckState
                // throws; the catch reports it.
                var info = complianceTestsGroupsController.Find(i => i.CheckBox == cb);
                SetTestsGroupCheckState(info);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        private void SetAllTestsCheckState(bool isChecked)
        {
            foreach (IComplianceTest t in _complianceTestControler.TestsArray)
            {
                t.Checked = isChecked;
            }
}

/// <summary>
/// Changes the Enabled flag on every test, then refreshes the list so the change shows.
/// </summary>
private void SetAllTestsEnableState(bool enabled)
{
    foreach (IComplianceTest t in _complianceTestControler.TestsArray)
    {
        t.Enabled = enabled;
    }
    UpdateTestsList();
}
        private void AllTests_checkBox_Click(object sender, EventArgs e)
        {
            try
            {
                SetAllTestsCheckState(allComplianceTestsController.Checked);
            
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Starts a compliance run. It needs an open channel and operational firmware, and either
        /// failure returns early. It clears the log and results, then copies the command-line
        /// fields into static ComplianceTest settings. FindNextTest(null) yields the first selected
        /// test: with none, the state becomes TestsCanceled with a message; otherwise TestsRunning,
        /// and the prerequisites start from that test. The report menu item is enabled in both
        /// cases.
        /// </summary>
        private void BT_CmpTests_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Check if communication interface available
                if ((Channel != null) && (Channel.IsOpen))
                {
                    // Check if ME FW is operational checkFWState() 
                    if (!CheckFWState(IgnitionDiagnostics.Fwsts1CurrentStateType.Operational, true))
                        return;
                }
                else
                {
                    MessageBox.Show("Communication interface not initialized.",
                           "Interface");
                    return;
                }

                tabPgCtrl_txtLog.Text = "";
                SetTestsEnable();

                //Clear list of test results
                Results_listView.Items.Clear();
                //Resize columns to fit the header widths
                Results_listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                //Resize Comment column to fit the header width
                Tests_listView.AutoResizeColumn(5, ColumnHeaderAutoResizeStyle.HeaderSize);

                ComplianceTest.CPUloadApp = textPwrLoadApp.Text;
                ComplianceTest.MEMloadApp = textMemoryPwrLoadApp.Text;
                ComplianceTest.PowerReadApp = textPowrReadApp.Text;
                ComplianceTest.HPIOLoadApp = textHPIOLoadApp.Text;
                ComplianceTest.HighCpuLoadApp = textCpuPowerLoadAppHigh.Text;
                ComplianceTest.MediumCpuLoadApp = textCpuPowerLoadAppMedium.Text;
                ComplianceTest.LowCpuLoadApp = textCpuPowerLoadAppLow.Text;
                ComplianceTest.TpmApp = textTpmApp.Text;
                {//scope
                    int val;
                    // A timeout that is not an integer falls back to the saved setting, which is
                    // also written back into the box.
                    if (Int32.TryParse(textTestTimeout.Text, out val))
                    {
                        ComplianceTest.BootTestTimeout = val;  
                    }
                    else
                    {
                        ComplianceTest.BootTestTimeout = Properties.Settings.Default.BootTestTimeout;
                        this.textTestTimeout.Text = ComplianceTest.BootTestTimeout.ToString();
                    }
                }

                try
                {
                    // The expected card count is parsed as a decimal number. On any parse error
                    // the saved default is used and shown in the box.
                    ComplianceTest.ExpectedMICcards = Int32.Parse(this.textTestMICexpectedCards.Text, System.Globalization.NumberStyles.Number);
                }
                catch
                {
                    ComplianceTest.ExpectedMICcards = Properties.Settings.Default.TestMICExpectedCards;
                    this.textTestMICexpectedCards.Text = ComplianceTest.ExpectedMICcards.ToString();
                }
                try
                {
                    // The address is read as hex without a prefix, so "2C" gives 44. On failure
                    // the saved default is used and written back as two hex digits, so 44 is shown
                    // as "2C".
                    ComplianceTest.TestMICAddressBMC = Int32.Parse(this.textTestMICAddressBMC.Text, System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    ComplianceTest.TestMICAddressBMC = Properties.Settings.Default.TestMICAddressBMC;
                    this.textTestMICAddressBMC.Text = string.Format("{0:X2}", ComplianceTest.TestMICAddressBMC);
                }


    _complianceTestControler.ClearTestResults();
                GuiTimerInit();

                //Check if at least one test is selected for execution
                IComplianceTest t = _complianceTestControler.FindNextTest(null);
                if (t == null)
                {
                    guiMessageBoxText = "No tests have been selected.\nSelect at least one test and try again.";
    _complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsCanceled;
                }
                else
                {
      _complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsRunning;
      _complianceTestControler.RunTestsExecutionPrerequisites(t);
    }
                generateComplianceTestsReportToolStripMenuItem.Enabled = true;
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Cancellation is requested only if the worker supports it. Otherwise the click does
        /// nothing.
        /// </summary>
        private void BT_CmpTestsBreak_Click(object sender, EventArgs e)
        {
    if(_complianceTestControler.CmpTestsWorker.WorkerSupportsCancellation)
    {
      _complianceTestControler.CmpTestsWorker.CancelAsync();
    }

        }
    
        private bool isHexChar(char c)
        {
            // Accepts 0–9, a–f, A–F and backspace (char 8). The KeyPress handlers below drop every
            // other typed character by setting Handled.
            string validChars="0123456789abcdefABCDEF"+(char)8;  // Include backspace char to allow
            if (validChars.IndexOf(c) == -1)                     // editing with backspace
                return false;
            else
                return true; 
        }
        
        /// <summary>
        /// Builds tab-separated text: one header line of column titles, then one line per selected
        /// item from its subitems. Each line ends with a tab before the newline, and the header
        /// line is copied even when nothing is selected.
        /// </summary>
        private void copySelectedItemsToClipboard(ListView ListView)
        {
            StringBuilder s =  new StringBuilder();
            foreach (ColumnHeader ch in ListView.Columns)
            {
                s.Append(ch.Text);
                s.Append("\t");
            }
            s.Append("\n");
            foreach (ListViewItem lvi in ListView.SelectedItems)
            {
                foreach (ListViewItem.ListViewSubItem sub in lvi.SubItems)
                {
                    s.Append(sub.Text);
                    s.Append("\t");
                }
                s.Append("\n");
            }
            Clipboard.SetText(s.ToString());
        }

        /// <summary>
        /// This handler and the three below filter typed input to hex digits and backspace.
        /// </summary>
        private void textBoxIDLMChipsetVendorID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!isHexChar(e.KeyChar)) e.Handled = true;
        }

        private void textBoxIDLMChipsetDeviceID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!isHexChar(e.KeyChar)) e.Handled = true;
        }

        private void textBoxIDLMPID0_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!isHexChar(e.KeyChar)) e.Handled = true;
        }
        
        private void textBoxIDLMPID1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!isHexChar(e.KeyChar)) e.Handled = true;
        }
    }
    // partial class
}
