/*
 * Connects to the ME firmware, reads its platform configuration and keeps the window's menus, tabs
 * and controls matched to that configuration and to the open channel. OpenChannel opens Channel
 * and, on success, stores the interface and calls OnOpenChannel; on failure, and in CloseChannel,
 * OnCloseChannel resets the UI to a disconnected state. AutoGet reads the configuration through
 * GetMeConfiguration and feeds the outcome to OnAutoGetPassed or OnAutoGetFailed. Both, like
 * OnCloseChannel, end in OnPlatformConfigChanged, which rebuilds command sets and sets each
 * registered control's state and tooltip. onAutoConnectEnd then either runs reports or re-enables
 * controls, using the shared autoGetPasssed and IsAutoWorking flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using BELBERIA.Properties;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using BELBERIA.ComplianceTests.ComplianceParameter;
using IgnitionDiagnostics;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region Auto mode

        /// <summary>
        /// Ends an auto-connect sequence. With done false, the channel is closed and cleared.
        /// Reports run only when done is true, the last AutoGet succeeded, and either AutoFetch is
        /// set or the basic view is active. Otherwise the controls disabled by OnOpeningChannel are
        /// re-enabled here.
        /// </summary>
        private void onAutoConnectEnd(bool done = true)
        {
            if (!done)
            {
                // CloseChannel throws MeDiagException if the channel is still open after Close. In
                // that case the lines below are skipped, and IsAutoWorking is left set.
                CloseChannel();
                Channel = null;
            }
            // Should Auto Reports run here
            if (done && autoGetPasssed && (Settings.Default.AutoFetch || Settings.Default.gView.Equals(BASIC_VIEW)))
            {
                // Tab positions differ between the advanced and basic views, so the reports tab
                // index is looked up in the array for the current view.
                tabConSMB.SelectedIndex = Array.IndexOf(Settings.Default.gView.Equals(ADVANCED_VIEW) ? _advancedViewTabs : _basicViewTabs, tabReports);
                ReportsRun();
            }
            else
            {
                // In the reports branch, controls are not re-enabled here; the comment in AutoGet
                // says that happens when the reports finish or fail.
                switchControlsWhileChannelIsWorking(true);
                toolStripStatusLabel2.Text = String.Empty;
            }
            // Clears the flag that OnOpeningChannel sets at the start of the sequence.
            IsAutoWorking = false;
        }
        // Helper dictionary for assigning diferent auto connect methods to channel types
        private Dictionary<ChannelType, AutoConnectEventHandler> AutoConnectCollection
        {
            // Builds a new dictionary on every read, so changes made to a returned instance are
            // not kept. Only the six listed channel types have an auto-initialize handler.
            get
            {
                return new Dictionary<ChannelType, AutoConnectEventHandler>
                {
                    { ChannelType.SMBus,        autoInitializeSMBus },
                    { ChannelType.HECI,         autoInitializeHECI },
                    { ChannelType.RMCPplus,     autoInitializeRMCPP},
                    { ChannelType.IPMB,         autoInitializeIPMB },
                    { ChannelType.CSE_Agent,    autoInitializeAgent },
                    { ChannelType.IPMI_EC,      autoInitializeIPMIoverEC}
                };
            }
        }
        #endregion Auto mode

        #region Menu

        // MENU/Files events

        #region autoConnect

        private void autoConnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the checked state and persists it at once, so the setting survives a restart
            // even if the window is not closed normally.
            autoConnectToolStripMenuItem.Checked = autoConnectToolStripMenuItem.Checked.Equals(true) ? false : true;
            Settings.Default.Autoconnect = autoConnectToolStripMenuItem.Checked;
            Settings.Default.Save();
        }
        #endregion

        #region autoGet configuration

        /// <summary>
        /// Reads the firmware's platform type and features. manual is true when called from the Get
        /// FW Configuration menu and false during auto-connect. The only effect of manual is the
        /// status text and clearing autoGetPasssed, so reports do not start afterwards.
        /// </summary>
        private void AutoGet(bool manual = false)
        {
            try
            {
                if (!manual)
                {
                    toolStripStatusLabel2.Text = "Autoget is running";
                }
                else
                {
                    toolStripStatusLabel2.Text = String.Empty;
                }

                // Clears every platform override check mark, matching the forced type and features
                // being dropped below.
                foreach (ToolStripMenuItem item in overrideOnPlatformMenuItems)
                {
                    item.Checked = false;
                }
                // The firmware's own platform and features show again.
                Platform.ForcePlatformType(false);
                Platform.ForceFWFeatures(false);

                // Without an open channel nothing can be read, so the configuration is reset to
                // its failed state.
                if (Channel != null && Channel.IsOpen)
                {
                    // if interface is HECI or CSEAgent - check if ME Recovery Mode is running
                    if (((Channel.Type == ChannelType.HECI) || (Channel.Type == ChannelType.CSE_Agent)) && (CheckRecovery(false) != true))
                    {
                        // On HECI or CSE_Agent, a recovery-mode firmware skips the configuration
                        // read and goes straight to the failed state.
                        OnAutoGetFailed();
                    }
                    else
                    {
                        MeConfigType currentMeConfig;
                        // The result is kept in a field because onAutoConnectEnd uses it to decide
                        // whether reports run.
                        autoGetPasssed = GetMeConfiguration(out currentMeConfig, false);
                        // Runs even when the read failed. GetMeConfiguration then returns a
                        // default MeConfigType, and OnAutoGetFailed refreshes once more with the
                        // reset configuration.
                        OnPlatformConfigChanged(currentMeConfig, Channel.Type);
                        if (autoGetPasssed)
                        {
                            OnAutoGetPassed();
                        }
                        else
                        {
                            OnAutoGetFailed();
                        }

                        if (manual)
                        {
                            autoGetPasssed = false; // don't run reports after Get FW
                        } // for manual purpose we switch controls at the end on reports or on failed
                    }
                    // Checked on every channel type, not only HECI or CSE_Agent, so the recovery
                    // note is logged wherever CheckRecovery reports recovery.
                    if (!CheckRecovery(false))
                    {
                        txtRes.AppendText("ME firmware is running in recovery mode.\r\n");
                        txtRes.ScrollToCaret();
                    }
                }
                else
                {
                    OnAutoGetFailed();
                    txtRes.AppendText("Communication interface not initialized.\r\n");
                    txtRes.ScrollToCaret();
                }
            }
            catch (CommChannelException)
            {
                // Only channel errors are caught here; any other exception leaves AutoGet to its
                // caller.
                OnAutoGetFailed();
                txtRes.AppendText("Cannot retrive platform configuration.\r\n");
                txtRes.ScrollToCaret();
            }
        }

        /// <summary>
        /// Returns true only when the configuration was read. meConfig is set to a default first,
        /// so it holds a value on every return path. showDialogBox picks between a message box and
        /// a line in the result log for each failure.
        /// </summary>
        private Boolean GetMeConfiguration(out MeConfigType meConfig, bool showDialogBox = false)
        {
            meConfig = new MeConfigType();
            try
            {
                // if channel is not valid stop autoget
                if (Channel == null || !Channel.IsOpen)
                {
                    if (showDialogBox)
                    {
                        MessageBox.Show("Communication interface not initialized.", "Interface");
                    }
                    else
                    {
                        txtRes.AppendText("Communication interface not initialized.\r\n");
                        txtRes.ScrollToCaret();
                    }
                    return false;
                }
                try
                {
                    // A channel failure during the read is reported with its own message, separate
                    // from the generic communication error below.
                    meConfig = Platform.GetMEConfig(true);
                }
                catch (CommChannelException)
                {
                    if (showDialogBox)
                    {
                        MessageBox.Show(this, "ME firmware type or features could not be received.", "ME firmware type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        txtRes.AppendText("ME firmware type or features could not be received.\r\n");
                        txtRes.ScrollToCaret();
                    }
                    return false;
                }
            }
            catch (Exception exceptionInstance)
            {
                // Makes the exception's own message-box flag follow this call's choice before it
                // reaches the default handler.
                if (exceptionInstance is MeDiagException)
                {
                    (exceptionInstance as MeDiagException).ShowMessageBox = showDialogBox;
                }

                DefaultExceptionHandler(exceptionInstance, "Communication Error", false); // => default exception handler
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Shows the platform name in green when the reported server segment has an entry in
        /// platformTypeList; otherwise it shows "Unidentified" in red.
        /// </summary>
        private void OnAutoGetPassed()
        {
            PlatformType pt = platformTypeList.FirstOrDefault<PlatformType>(p => p.ServerSegment.Equals(Platform.PlatformType.ServerSegment));
            // FirstOrDefault yields null when the firmware reports a segment the list does not hold.
            if (pt != null)
            {
                toolStripSplitButtonFwType.ForeColor = System.Drawing.Color.Green;
                toolStripSplitButtonFwType.Text = pt.Name;
            }
            else
            {
                toolStripSplitButtonFwType.ForeColor = System.Drawing.Color.Red;
                toolStripSplitButtonFwType.Text = "Unidentified";
            }

            ComplianceTestEnable(false);   
        }
        
        /// <summary>
        /// Replaces Platform with a reset configuration. HDAT and AFS come from the RecoveryJmp_En
        /// and AlwaysOn_En settings. The UI is then refreshed from it, with the open channel's
        /// type, or ChannelType.None if no channel is open.
        /// </summary>
        private void OnAutoGetFailed()
        {
            toolStripStatusLabel2.Text = string.Empty;
            Platform = PlatformConfig.ResetConfig(DiagCommands, Channel, new Dictionary<HWConfiguration, bool> {{HWConfiguration.HDAT,  Settings.Default.RecoveryJmp_En}, {HWConfiguration.AFS,   Settings.Default.AlwaysOn_En}});
            if (Channel != null && Channel.IsOpen)
            {
                toolStripSplitButtonFwType.ForeColor = System.Drawing.Color.Red;
                toolStripSplitButtonFwType.Text = "Unidentified";
                OnPlatformConfigChanged(Platform.GetMEConfig(false), Channel.Type);
            }
            else
            {
                toolStripSplitButtonFwType.Text = String.Empty;
                OnPlatformConfigChanged(Platform.GetMEConfig(false), ChannelType.None);
            }
            ComplianceTestsDisable();
        }
        
        /// <summary>
        /// Builds the text used by the FW configuration tooltip and the platform information
        /// dialog. forTooltip changes only where the user is told to look for Get FW Configuration.
        /// featuresOnly drops the platform line, the Features heading and the not-initialized
        /// lines, leaving the feature names and any recovery note.
        /// </summary>
        private string GetPlatformInfoString(bool forTooltip = false, bool featuresOnly = false)
        {
            StringBuilder sb = new StringBuilder();
            var subMenu = forTooltip ? "submenu" : "menu Files->FW Cofiguration";

            // && binds tighter than ||, so details are shown when a channel is open, or when a
            // non-zero segment is known even without a channel.
            if (Channel != null && Channel.IsOpen || Platform.PlatformType.ServerSegment != 0)
            {
                if (!featuresOnly)
                {
                    var pt = platformTypeList.FirstOrDefault<PlatformType>(p => p.ServerSegment.Equals(Platform.PlatformType.ServerSegment));
                    // Segment 0 counts as unidentified even if platformTypeList has an entry for
                    // it.
                    if (pt != null && Platform.PlatformType.ServerSegment != 0)
                    {
                        sb.Append("Platform type: ");
                        sb.Append(pt.Name);
                    }
                    else
                    {
                        sb.Append("Unidentified platform\r\n");
                        sb.Append("Please select Get FW Configuration from ");
                        sb.Append(subMenu);
                    }
                    sb.Append("\r\n");
                }

                if (Platform.PlatformType.ServerSegment != 0)
                {
                    if (!featuresOnly)
                    {
                        sb.Append("Features:\r\n");
                    }
                
                    // Walks every FWFeatures value except 0 and -1. It keeps those whose flag is
                    // set in Platform.FWFeatures and whose name for the current platform type is
                    // not empty. For example, with flags A and B set and B having no name for this
                    // platform, only A is listed. HasFlag needs all bits of a multi-bit value to
                    // be set.
                    var features = from FWFeatures feature in Common.Utils.GetAllEnumValues<FWFeatures>()
                    where (feature != 0) && (((Int64)feature) != -1)
                    let featureName = feature.GetFeatureName(Platform.PlatformType)
                    where Platform.FWFeatures.HasFlag(feature) && featureName != string.Empty
                    select featureName;

                    foreach (var feature in features)
                    {
                        sb.Append(feature);
                        sb.Append("\r\n");
                    }

                    // Appended after the feature names without a trailing line break, so it is the
                    // last line of the text.
                    if (Channel != null && Platform.GetFWState() == Fwsts1CurrentStateType.RECOVERY_MODE)
                    {
                        sb.Append("Not available due to Recovery state");
                    }
                }
            }
            else if (!featuresOnly)
            {
                sb.Append("Unidentified platform\r\n");
                sb.Append("Communication interface not initialized\r\n");
            }
            
            return sb.ToString();
        }
        
        private void PlatformConfigTooltipUpdate()
        {
            toolTipFwConfiguration.SetToolTip(toolStripFwType, GetPlatformInfoString(true));
        }
        
        private void autoGetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Persisted immediately, like the auto-connect toggle.
            autoGetToolStripMenuItem.Checked = !autoGetToolStripMenuItem.Checked;
            Settings.Default.Autoget = autoGetToolStripMenuItem.Checked;
            Settings.Default.Save();
        }

        private void getPlatformTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A manual read: status text is cleared and reports do not run afterwards.
            AutoGet(true);
        }

        private void platformInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once ShowDialog returns.
            using (PlatformInformation f = new PlatformInformation(GetPlatformInfoString()))
            {
                f.ShowDialog(this);
            }
        }
        #endregion autoGet

        #region onPlatformConfigChanged

        /// <summary>
        /// Only Features and PlatformType are compared; any other MeConfigType fields do not count
        /// as a change.
        /// </summary>
        private Boolean HasPlatformConfigChanged(MeConfigType prevMeConfig, MeConfigType currMeConfig)
        {
            if (!prevMeConfig.Features.Equals(currMeConfig.Features) ||
                !prevMeConfig.PlatformType.Equals(currMeConfig.PlatformType))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Alway is involved with communication, so this method required for enable/disable controls according to selected interface
        /// </summary> 
        private void OnPlatformConfigChanged(MeConfigType meConfig, ChannelType channel)
        {
            // The Diagnostic, IPMI and HECI command sets are reinitialized for the segment and
            // features before the command buttons, groups and grid are refreshed.
            ReInitDiagnostic(meConfig.PlatformType.ServerSegment, meConfig.Features);
            ReInitIpmi(meConfig.PlatformType.ServerSegment, meConfig.Features);
            ReInitHeci(meConfig.PlatformType.ServerSegment, meConfig.Features);
            RefreshCommandButtons();
            RefreshCommandsGroup();
            RefreshCommandsGrid();
            PlatformConfigTooltipUpdate();
            RefreshTabAvailability(tabConSMB);
            RefreshTabAvailability(tabCommunication);
            RefreshControls(meConfig, channel);
            ReportsChecksRefresh(ReportsId.NONE);
        }

        /// <summary>
        /// Applies the configuration to every registered control, or only to those found in
        /// controlCollection when one is given. ControlCollection.Contains checks direct children
        /// only. Configure runs for each control either way; its result only picks the tooltip.
        /// </summary>
        private void RefreshControls(MeConfigType meConfig, ChannelType channel, Control.ControlCollection controlCollection = null)
        {
            IDictionary<Control, ControlConfig> controlDictionary = controlCollection == null
                ? ControlsValidForPlaformConfig
                : ControlsValidForPlaformConfig
                    .Where(item => controlCollection.Contains(item.Key))
                    .ToDictionary(item => item.Key, item => item.Value);

            foreach (var controllAndConfig in controlDictionary)
            {
                // True means the control is usable with this configuration and channel, so its
                // tooltip is cleared.
                if (controllAndConfig.Value.Configure(meConfig, channel))
                {
                    toolTipEnablableControls.SetToolTip(controllAndConfig.Key, "");
                }
                else if (!controllAndConfig.Value.IsSupported)
                {
                    toolTipEnablableControls.SetToolTip(controllAndConfig.Key, "Not supported.");
                }
                else
                {
                    // GetGroup may return null, and then the parenthesised group is omitted.
                    // Otherwise the Platform(s) line reads like "list(group)".
                    var grouppedPlatforms =
                        controllAndConfig.Value.RequiredPlatformTypes.GetGroup();
                    toolTipEnablableControls.SetToolTip(controllAndConfig.Key,
                                                        String.Format(
                                                            "Available using:\r\nChannel(s): {0}\r\nPlatform(s): {1}{2}\r\nFeature(s): {3}",
                                                            controllAndConfig.Value.Channel,
                                                            PlatformType.ServerSegmentsToString(
                                                                controllAndConfig.Value.RequiredPlatformTypes),
                                                            grouppedPlatforms != null
                                                                ? "(" + grouppedPlatforms + ")"
                                                                : String.Empty,
                                                            controllAndConfig.Value.Features));
                }
            }
    
            // The charts view rechecks its commands against the current Platform on every refresh.
            _chartsView.ValidateCommands(Platform);
        }

        // initialization 
        private void PrepareControls()
        {
            
            // Sets initial tooltips before any configuration is known. Unlike RefreshControls, the
            // Platform(s) line formats RequiredPlatformTypes directly, without
            // ServerSegmentsToString.
            foreach (var controlConfigDictionaryItem in ControlsValidForPlaformConfig)
            {
                if (!controlConfigDictionaryItem.Value.IsSupported)
                {
                    toolTipEnablableControls.SetToolTip(controlConfigDictionaryItem.Key, "Not supported");
                }
                else
                {
                    var grouppedPlatforms = controlConfigDictionaryItem.Value.RequiredPlatformTypes.GetGroup();
                    toolTipEnablableControls.SetToolTip(
                        controlConfigDictionaryItem.Key,
                        String.Format("Available using:\r\nChannel(s): {0}\r\nPlatform(s): {1}{2}\r\nFeature(s): {3}",
                                      controlConfigDictionaryItem.Value.Channel,
                                      controlConfigDictionaryItem.Value.RequiredPlatformTypes,
                                      grouppedPlatforms != null ? "(" + grouppedPlatforms + ")" : String.Empty,
                                      controlConfigDictionaryItem.Value.Features));
                }

                if (controlConfigDictionaryItem.Key.Parent != null)
                {
                    // Removing before adding keeps exactly one subscription per parent, both
                    // across repeated calls and when several controls share a parent.
                    controlConfigDictionaryItem.Key.Parent.MouseClick -= Parent_MouseClick;
                    controlConfigDictionaryItem.Key.Parent.MouseClick += Parent_MouseClick;
                }
            }

            // Hides report checkboxes that have no entry in ControlsValidForPlaformConfig;
            // controls that do have entries stay under RefreshControls.
            HideNotImplementedReportsControls();
        }

        private void HideNotImplementedReportsControls()
        {
            foreach (var checkbox in infoFlowLayoutPanel.Controls.OfType<CheckBox>())
            {
                if (!ControlsValidForPlaformConfig.ContainsKey(checkbox))
                {
                    // Hidden and disabled, so neither the user nor a later enable can bring the
                    // checkbox into use.
                    checkbox.Visible = false;
                    checkbox.Enabled = false;
                }
            }
        }

        /// <summary>
        /// A disabled control shows no tooltip on hover, so clicks on its parent are used to find
        /// it. If the child under the pointer is disabled, its tooltip is shown at its centre for
        /// 2000 ms. The previously shown one is hidden first, so only one stays visible.
        /// </summary>
        private void Parent_MouseClick(object sender, MouseEventArgs e)
        {
            Control parent = sender as Control;
            if (parent == null)
            {
                return;
            }

            Control child = parent.GetChildAtPoint(e.Location);
            
            if (child == null)
            {
                return;
            }

            if (!child.Enabled)
            {
                // this piece of code is used for displaying tooltips 
                if (previousControl != null)
                {
                    toolTipEnablableControls.Hide(previousControl);
                }
                toolTipEnablableControls.Show(toolTipEnablableControls.GetToolTip(child), child, child.Width / 2, child.Height / 2, 2000);
                previousControl = child;
            }
        }

        #endregion onPlatformConfigChanged
        
        #region saveLog

        private void saveLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            try
            {
                var dt = DateTime.Now;
                var dateTime = dt.ToString("yyyy-MM-dd-HH-mm-ss");
                // Builds StartupPath + TRACE_LOGS_DIR + "/" + name + "-" + timestamp + ".rtf". The
                // timestamp has one-second resolution, so two saves in the same second write to
                // the same file.
                var fileName = string.Format("{2}{3}/{0}-{1}.rtf", 
                                    Settings.Default.Logs_fileName, dateTime, Application.StartupPath, MeDiagUtils.TRACE_LOGS_DIR);

                // Creates the log directory on first use; the FileStream below would fail without
                // it.
                var directory = Path.GetDirectoryName(fileName);
                if (directory != null && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                FileSecurity fSecurity = new FileSecurity();
                // The file is created with an ACL granting full control to the current Windows
                // user (Windows accounts only: Mono cannot map a Unix user name to a SID).
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    fSecurity.AddAccessRule((new FileSystemAccessRule(WindowsIdentity.GetCurrent().Name, FileSystemRights.FullControl, AccessControlType.Allow)));
                // FileMode.Create overwrites an existing file of the same name, and FileShare.None
                // blocks other openers while it is written.
                using (FileStream writer = new FileStream(fileName, FileMode.Create, FileSystemRights.FullControl, FileShare.None, 4096, FileOptions.None, fSecurity))
                {
                        SaveFileWithHeader(tabPgCtrl_txtLog, writer, String.Format("---- Logs report file {0} ----{1}{1}", dateTime, Environment.NewLine));
                }
            }
            catch (Exception exceptionInstance)
            {
                // When the handler was invoked from a menu item, its text becomes the error
                // caption; otherwise the handler's default caption is used.
                var toolStripMenuItem = sender as ToolStripMenuItem;
            
                if (toolStripMenuItem != null) DefaultExceptionHandler(exceptionInstance, toolStripMenuItem.Text); // => default exception handler
                else DefaultExceptionHandler(exceptionInstance); // => default exception handler
            }
        }
        #endregion saveLog

        #region saveInfLogLog

        /// <summary>
        /// Same steps as saving the trace log, but from textBoxReports into REPORTS_LOGS_DIR, with
        /// "-information-" in the name.
        /// </summary>
        private void saveInfLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            try
            {
                var dt = DateTime.Now;
                var dateTime = dt.ToString("yyyy-MM-dd-HH-mm-ss");
                var fileName = String.Format("{2}{3}/{0}-information-{1}.rtf", 
                                    Settings.Default.Logs_fileName, dateTime, Application.StartupPath, MeDiagUtils.REPORTS_LOGS_DIR);
                
                var directory = Path.GetDirectoryName(fileName);
                if (directory != null && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                FileSecurity fSecurity = new FileSecurity();
                // Windows accounts only: Mono cannot map a Unix user name to a SID.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    fSecurity.AddAccessRule((new FileSystemAccessRule(WindowsIdentity.GetCurrent().Name, FileSystemRights.FullControl, AccessControlType.Allow)));
                using (FileStream writer = new FileStream(fileName, FileMode.Create, FileSystemRights.FullControl, FileShare.None, 4096, FileOptions.None, fSecurity))
                {
                        SaveFileWithHeader(textBoxReports, writer, String.Format("---- Logs report file {0} ----{1}{1}", dateTime, Environment.NewLine));
                }
            }
            catch (Exception exceptionInstance)
            {
                var toolStripMenuItem = sender as ToolStripMenuItem;
                if (toolStripMenuItem != null) DefaultExceptionHandler(exceptionInstance, toolStripMenuItem.Text); // => default exception handler
                else DefaultExceptionHandler(exceptionInstance); // => default exception handler
            }

        }
        #endregion saveInfLogLog

        /// <summary>
        /// Writes the box as RTF with the header line as the start of its text, so an RTF reader
        /// shows it (text written beside the RTF data is not read).
        /// </summary>
        private static void SaveFileWithHeader(RichTextBox box, Stream stream, string header)
        {
            // Works on a disposable copy of the RTF, so the visible box and its selection are left
            // unchanged.
            using (RichTextBox withHeader = new RichTextBox { Rtf = box.Rtf })
            {
                // An empty selection at position 0 makes the inserted header the first text of the
                // document.
                withHeader.Select(0, 0);
                withHeader.SelectedText = header + Environment.NewLine;
                withHeader.SaveFile(stream, RichTextBoxStreamType.RichText);
            }
        }

        #region ExitToolStripMenuItem

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the main window ends Application.Run; Mono's Application.Exit would skip
            // FormClosed, where the settings are saved.
            Close();
        }
        #endregion exitToolStripMenuItem

        #region ChannelStateChange

        /// <summary>
        /// Raised by OnCloseChannel with the current Channel, which both calling paths here have
        /// already set to null.
        /// </summary>
        public event ChannelStateChangedHandler ChannelStateChanged;
        #endregion ChannelStateChange

        #region Interface menu item hadnlers

        /// <summary>
        /// Stops the charts before closing, since they use the channel. If the channel reports
        /// itself still open, the method throws, leaving Channel set and skipping OnCloseChannel.
        /// Otherwise the disconnected-state reset runs, even when there was no channel.
        /// </summary>
        private void CloseChannel()
        {
            if (Channel != null)
            {
                // Keeps the last channel type as the interface button text, and OnCloseChannel
                // turns it red.
                toolStripSplitButtonInterface.Text = Channel.Type.ToString();
                _chartsView.StopCharts(); 
                Channel.Close();
                if (Channel.IsOpen)
                {
                    throw new MeDiagException(String.Format("Failed to close {0} channel.", Channel.Type)) { ShowMessageBox = false };
                }
                Channel = null;
            }
            OnCloseChannel();
        }

        /// <summary>
        /// Puts the UI into the no-channel state: channel-dependent controls off, auto-refresh and
        /// report workers asked to stop, and an undefined segment with no features applied.
        /// </summary>
        private void OnCloseChannel()
        {
            toolStripSplitButtonInterface.ForeColor = System.Drawing.Color.Red;
            saveDebugInformationToolStripMenuItem.Enabled = false;
            RefreshTabAvailability(tabConSMB);
            RefreshTabAvailability(tabCommunication);
            BT_CtrlGetLoggerConfig.Enabled = false;
            buttonApplyMEReset.Enabled = false;
            groupLoggerState.Enabled = false;
            groupErrorFilter.Enabled = false;
            groupBufferMode.Enabled = false;
            groupEventFilter.Enabled = false;
            Stop.Enabled = false;
            captureButton.Enabled = false;
            RemoveToolTipsFromTrace();

            // CancelAsync only requests cancellation, so these workers may still be running when
            // this method returns.
            if (BW_DiagAutoRefresh.IsBusy)
            {
                BW_DiagAutoRefresh.CancelAsync();
            }

            if (BW_IPMIAutoRefresh.IsBusy)
            {
                BW_IPMIAutoRefresh.CancelAsync();
            }

            if (BW_HECIAutoRefresh.IsBusy)
            {
                BW_HECIAutoRefresh.CancelAsync();
            }
            BT_Test.Enabled = false;
            
            myReqData.Rows[0].Cells[0].Value = MeDiag.UNDEFINED;
            BTN_HeciCmds_RUN.Enabled = false;
            BTN_HeciCmds_BIOSSIM.Enabled = false;
            BTN_IpmiCmds_RUN.Enabled = false;
            ComplianceTestsDisable();
            buttonIDLMGetPlatformInfo.Enabled = false;

            if (BW_Reports.IsBusy)
            {
                BW_Reports.CancelAsync();
            }
            groupBoxFilters.Enabled = false;
            groupInfoCtrl.Enabled = false;

            toolStripSplitButtonFwType.Text = String.Empty;
            // An undefined segment with no features, applied with ChannelType.None, makes
            // RefreshControls treat channel-dependent controls as unavailable.
            MeConfigType meConfig = new MeConfigType{Features = 0, PlatformType = new PlatformType(ServerSegment.Undefined)};
            OnPlatformConfigChanged(meConfig, ChannelType.None);

            stripStatusLabel1.Text = String.Empty;
            stripStatusLabel2.Text = String.Empty;
            FwLed.BackColor = System.Drawing.Color.DarkGray;

            if (ChannelStateChanged != null)
                ChannelStateChanged(this, new ChannelStateChangedEventArgs(Channel));
        }
        
        /// <summary>
        /// state true re-enables and false disables. The debug-information item is only enabled
        /// while the reports worker is idle and only disabled while it is busy. With state false
        /// and the worker idle, it is left as it is.
        /// </summary>
        private void switchControlsWhileChannelIsWorking(bool state)
        {
            if ((state && !BW_Reports.IsBusy) || (!state && BW_Reports.IsBusy))
            {
                saveDebugInformationToolStripMenuItem.Enabled = state;
            }

            // Parses as !state || (!busy && no trace thread). Disabling always applies;
            // re-enabling waits until reports have finished and no trace frame handler thread
            // exists.
            if (!state || !BW_Reports.IsBusy && _traceFramesHandlerThread == null)
            {
                toolStripSplitButtonFwType.Enabled = state;
                interfaceToolStripMenuItem.Enabled = state;
                configToolStripMenuItem.Enabled = state;
                toolStripSplitButtonInterface.Enabled = state;
                fWConfigurationToolStripMenuItem.Enabled = state;
            }
        }
        
        /// <summary>
        /// Starts an auto sequence; onAutoConnectEnd clears IsAutoWorking and restores the
        /// controls.
        /// </summary>
        private void OnOpeningChannel(string status)
        {
            IsAutoWorking = true;
            switchControlsWhileChannelIsWorking(false);
            toolStripStatusLabel2.Text = status;
        }

        /// <summary>
        /// With no Channel, only the disconnected-state UI is applied; a channel that is already
        /// open is left untouched. autoConnect is passed on to OnOpenChannel.
        /// </summary>
        private void OpenChannel(bool autoConnect = false)
        {
            if (Channel != null)
            {
                if (!Channel.IsOpen)
                {
                    // Open may fail quietly, so IsOpen is checked afterwards rather than relying
                    // on an exception. A failure it reports (unreachable host, no session) ends
                    // the same way, with its message under this one.
                    ChannelType channelType = Channel.Type;
                    // Holds any exception thrown by Open, so it becomes the inner exception of the
                    // error thrown below.
                    Exception openError = null;
                    try { Channel.Open(); }
                    catch (Exception ex) { openError = ex; }

                    if (openError == null && Channel.IsOpen)
                    {
                        // The next start connects to this interface (MeDiag_Shown, autoConnect).
                        Properties.Settings.Default.LastUsedInterface = (int)Channel.Type;
                        OnOpenChannel(autoConnect);
                    }
                    else
                    {
                        // CloseChannel can itself throw if the channel stays open, and then that
                        // exception is raised instead of the open failure.
                        CloseChannel();
                        // CloseChannel has already set Channel to null, so the type read before
                        // opening names the channel.
                        throw new MeDiagException(String.Format("Failed to open {0} channel.", channelType), openError);
                    }
                }
            }
            else
            {
                // Keeps the UI consistent when the menu asks to open with no channel selected.
                OnCloseChannel();
            }
        }
        #endregion

        #endregion Menu
    }
}
