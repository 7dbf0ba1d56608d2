/*
 * Connects the diagnostics form to one of six channel kinds (SMBus, HECI, RMCP+, IPMB, remote
 * agent, IPMI over EC) and updates the UI for an opened channel. A menu click, or
 * connectToInterface acting like one, goes through interfaceToolStripMenuItem_Click. That calls a
 * per-type handler which, when it proceeds, closes the current channel and selects or builds a new
 * Channel object. If that leaves a channel that is not open yet, the choice is passed to
 * autoConnect in AUTO_FIRST_RUN or MANUAL mode. OnOpenChannel enables controls, fills the status
 * labels, hooks frame logging and runs the first data refresh for an opened channel. The settings
 * handlers edit a channel's configuration and can reopen it through autoConnect in RECONNECT mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Principal;
using Microsoft.Win32;
using Common;
using Common.Communication;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region Channel connection
        /// <summary>
        /// Enables the connection-dependent controls, then configures the UI per channel type and
        /// runs the first refresh. With autoConnect true, AutoGet receives false, and a
        /// MeDiagException from the refresh is rethrown instead of being reported here. Exceptions
        /// thrown by the type switch are outside the try and always reach the caller, after the
        /// common controls were already enabled.
        /// </summary>
        private void OnOpenChannel(bool autoConnect = false)
        {
            #region MARK
            toolStripSplitButtonInterface.ForeColor = Color.Green;
            // The split button's text becomes the channel type name.
            // interfaceToolStripMenuItem_DropDownOpening compares against this text when no
            // channel is set.
            toolStripSplitButtonInterface.Text = Channel.Type.ToString();

            saveDebugInformationToolStripMenuItem.Enabled = true;
            RefreshTabAvailability(tabConSMB);
            RefreshTabAvailability(tabCommunication);

            BT_CtrlGetLoggerConfig.Enabled = true;
            buttonApplyMEReset.Enabled = true;
            
            captureButton.Enabled = true;
            Stop.Enabled = false;
            LoggerConfigurationControls(false);

            BT_Test.Enabled = true;
            BT_CmpTests.Enabled = true;
            buttonIDLMGetPlatformInfo.Enabled = true;
            groupBoxFilters.Enabled = true;
            groupInfoCtrl.Enabled = true;
            #endregion
            Debug.Assert(Channel != null);
            // Each case casts Channel to the class matching its Type. A mismatch between Type and
            // the runtime class throws NullReferenceException rather than continuing with a null
            // object.
            switch (Channel.Type)
            {
                case ChannelType.SMBUS:
                    {
                        SMBus smBus = Channel as SMBus;
                        if (smBus == null) { throw new NullReferenceException(); }
                        ICommDevice commDevice = smBus.Device;
                        // Prefills the first cell of the request grid with the device's send
                        // address as two hex digits. For example, 0x2C becomes "2C" and 0x05
                        // becomes "05".
                        myReqData.Rows[0].Cells[0].Value = commDevice.SendAddress.ToString("X2");
                        LogWindowAppend(string.Format("SMBus connection configured on Port {0}; ID={1}", commDevice.Port, commDevice.ID), true);
                        stripStatusLabel1.Text = string.Format("{0} Port: {1}", commDevice.Name, commDevice.Port);
                        stripStatusLabel2.Text = string.Format("{0} ID: {1}", commDevice.Name, commDevice.ID);
                    }
                    break;
                case ChannelType.HECI:
                    {
                        Heci heci = Channel as Heci;
                        if (heci == null) { throw new NullReferenceException(); }
                        #region mark 
                        BTN_HeciCmds_RUN.Enabled = true;
                        BTN_HeciCmds_BIOSSIM.Enabled = true;
                        #endregion
                        // HECI takes the destination address from the stored gHeciDstAdr setting,
                        // not from the channel object.
                        myReqData.Rows[0].Cells[0].Value = BELBERIA.Properties.Settings.Default.gHeciDstAdr.ToString("X2");
                        // The driver version is printed as Major.Minor.Hotfix.Build only when
                        // Valid is set. Otherwise "version unknown" is printed. A missing driver
                        // is logged as "driver not found", not treated as an error.
                        LogWindowAppend(string.Format("Heci connection configured; {0}", (heci.DriverPresent ? string.Format("driver present ({0})", heci.DriverVersion.Valid ? string.Format("{0}.{1}.{2}.{3}", heci.DriverVersion.Major.ToString(), heci.DriverVersion.Minor.ToString(), heci.DriverVersion.Hotfix.ToString(), heci.DriverVersion.Build.ToString()) : "version unknown") :
                            "driver not found")), true);
                    }
                    break;
                case ChannelType.RMCPP:
                    {
                        Rmcpp rmcpp = Channel as Rmcpp;
                        if (rmcpp == null) { throw new NullReferenceException(); }
                        stripStatusLabel1.Text = "IP: " + rmcpp.IPAddress;
                        // Convert.ToString turns a null User into an empty string, so the label
                        // reads "User: " with nothing after it.
                        stripStatusLabel2.Text = "User: " + Convert.ToString(rmcpp.User);
                        #region mark 
                        BTN_IpmiCmds_RUN.Enabled = true;
                        #endregion
                        LogWindowAppend("IPMI connection through RMCP+ configured", true);
                    }
                    break;
                case ChannelType.IPMB:
                    {
                        IPMB ipmb = Channel as IPMB;
                        if (ipmb == null) { throw new NullReferenceException(); }
                        ICommDevice commDevice = ipmb.Device;
                        LogWindowAppend(string.Format("IPMB Adapter operation: PORT_OPENED; Port {0}; ID={1}", commDevice.Port, commDevice.ID), true);
                        #region mark
                        BTN_IpmiCmds_RUN.Enabled = true;
                        #endregion
                        stripStatusLabel1.Text = string.Format("{0} Port: {1}", commDevice.Name, commDevice.Port);
                        stripStatusLabel2.Text = string.Format("{0} ID: {1}", commDevice.Name, commDevice.ID);

                    }
                    break;
                case ChannelType.AGENT:
                    {
                        AgentClient agent = Channel as AgentClient;
                        if (agent == null) { throw new NullReferenceException(); }
                        #region mark
                        BTN_HeciCmds_RUN.Enabled = true;
                        BTN_HeciCmds_BIOSSIM.Enabled = true;
                        #endregion
                        // The agent supplies its own destination address for the request grid.
                        // HECI reads the same value from settings instead.
                        myReqData.Rows[0].Cells[0].Value = agent.DestinationAddress.ToString("X2");
                        LogWindowAppend(string.Format("Heci connection via Remote Agent configured; {0}", (agent.HeciDrvPresent ? string.Format("heci driver present on target machine ({0})", agent.HeciDrvVersion.Valid ?
                            string.Format("{0}.{1}.{2}.{3}", agent.HeciDrvVersion.Major.ToString(), agent.HeciDrvVersion.Minor.ToString(), agent.HeciDrvVersion.Hotfix.ToString(), agent.HeciDrvVersion.Build.ToString()) : "version unknown") :
                            "heci driver not found on target machine")), true);
                        stripStatusLabel1.Text = string.Format("IP: {0}", agent.IPAddress);
                        stripStatusLabel2.Text = string.Format("Port: {0}", agent.Port);
                    }
                    break;
                case ChannelType.IPMI_EC:
                    {
                        IPMIoverEC ipmiOverEc = Channel as IPMIoverEC;
                        if (ipmiOverEc == null) { throw new NullReferenceException(); }
                        BTN_IpmiCmds_RUN.Enabled = true;
                        LogWindowAppend("IPMI over EC interface configured", true);
                    }
                    break;
                // Any other type, such as NONE, ends here with a MeDiagException naming the type.
                default:
                    throw new MeDiagException(string.Format("Channel {0} is not supported.", Channel.Type));
            }
            #region mark
            // Listeners are notified before the logging handlers are attached. The Contains checks
            // below keep a channel that is opened again from getting the same request or response
            // handler twice.
            if (InterfaceOpened != null) { InterfaceOpened(this, new ChannelStateChangedEventArgs(Channel)); }

            // direct output of responses to log windows
            if (!Channel.ResponseReceivedHandlers.Contains(ResponseFrameReceived))
                Channel.ResponseReceivedHandlers.Add(ResponseFrameReceived);

            // direct output of requests to log windows
            if (!Channel.RequestSentHandlers.Contains(RequestFrameSent))
                Channel.RequestSentHandlers.Add(RequestFrameSent);

            // device disconnections etc. are out of context here, thus handlers added 
            Channel.DeviceDisconnected += DevConnStateChanged;
            Channel.DeviceReconnected += DevConnStateChanged;
            #endregion
            // Only MeDiagException is caught here. Any other exception type from the refresh steps
            // propagates to the caller unchanged.
            try
            {
                // Clears the report checks before any data is read from the newly opened channel.
                ReportsChecksRefresh(ReportsId.NONE);

                // AutoGet runs when the Autoget setting is on, or when the basic view is active,
                // even if Autoget is off. Otherwise only what GetMEConfig(false) already provides
                // is shown, and the tabs are rechecked.
                if (Properties.Settings.Default.Autoget || Properties.Settings.Default.gView.Equals(BASIC_VIEW))
                    { AutoGet(!autoConnect); } // auto-get on, refresh everything available readonly
                else
                {
                    toolStripStatusLabel2.Text = string.Empty;
                    RefreshControls(Platform.GetMEConfig(false), Channel.Type, null); // auto-get off, refresh only what can be got for free
                    RefreshTabAvailability(tabConSMB);
                    RefreshTabAvailability(tabCommunication);
                }
                bool processContinue = true;
                // A recovery check runs only for HECI and AGENT. When CheckRecovery returns false,
                // the version refresh and the logging setup are skipped silently, with no
                // exception.
                if (Channel.Type == ChannelType.HECI || Channel.Type == ChannelType.AGENT)
                {
                    if (!CheckRecovery(true))
                        processContinue = false;
                }

                if (processContinue)
                {
                    /*Following status is not part of AutoGet so that identification ring command can be run before analysis
                     * In case IPMI over KCS connection was opened - yet HostMEIVersion might be considered during analysis
                    */
                    if (Platform.GetMEConfig(true).PlatformType.ServerSegment == ServerSegment.Embedded)
                    {
                        // On the Embedded segment, a version-read failure is reported without a
                        // message box and the code still reaches SetLoggingInterface. On every
                        // other segment, the same failure jumps to the outer catch and logging is
                        // not set up.
                        try
                        {
                            Platform.GetVersionRefresh();
                        }
                        catch (MeDiagException ex)
                        {
                            ex.ShowMessageBox = false;
                            DefaultExceptionHandler(ex);
                        }
                    }
                    else
                    {
                        Platform.GetVersionRefresh();
                    }
                    // Runs only after the version refresh, so the logging interface is configured
                    // with the version information already read.
                    SetLoggingInterface(null, true);
                }
            }
            catch (MeDiagException ex)
                {
                    // Reports the failed auto-get under the same condition that started AutoGet
                    // above.
                    if (Properties.Settings.Default.Autoget || Properties.Settings.Default.gView.Equals(BASIC_VIEW))
                    {
                        // only do this is the connect type button was maintained and initiated AutoGet
                        // not if it is the auto-connect at program start
                        OnAutoGetFailed();
                    }
                    // Only the message is carried into the new exception. The original stack and
                    // exception data are dropped.
                    if (autoConnect)
                    {
                        // auto and first run connection now raises exception
                        // there might be additional exception handling where this is catched and just ignored
                        throw new MeDiagException(string.Format(ex.Message));
                    }
                    else
                    {
                        // A manual connection reports the error through the default handler,
                        // titled "Communication Error", with its message box suppressed.
                        ex.ShowMessageBox = false;
                        DefaultExceptionHandler(ex, "Communication Error");
                    }
                }
         }
        #endregion
        #region Channel connection helper

        /// <summary>
        /// Dispatches a menu click to the handler for the clicked item. The handlers are expected
        /// to leave Channel set but unopened on success, and null on failure. A sender that matches
        /// no item skips the dispatch, and the reconnect check still runs on the current Channel.
        /// </summary>
        private void interfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
            if(sender.Equals(toolStripMenuItem1))
                { interfaceToolStripMenuItem_Click_SMBus(sender, e); }
            else if (sender.Equals(hECIToolStripMenuItem))
                { interfaceToolStripMenuItem_Click_HECI(sender, e); }
            else if (sender.Equals(iPMIRMCPToolStripMenuItem))
                { interfaceToolStripMenuItem_Click_RMCPP(sender, e); }
            else if (sender.Equals(iPMIBToolStripMenuItem))
                { interfaceToolStripMenuItem_Click_IPMB(sender, e); }
            else if (sender.Equals(agentTCPToolStripMenuItem))
                { interfaceToolStripMenuItem_Click_Agent(sender, e); }
            else if (sender.Equals(ipmiOverEcToolStripMenuItem))
                { interfaceToolStripMenuItem_Click_IpmiOverEc(sender, e); }
            // An already open channel is left alone. For example, answering No to the SMBus "needs
            // to be closed" prompt keeps the open SMBus, so IsOpen is true and autoConnect is not
            // called.
            if (Channel != null && !Channel.IsOpen) //this prevents from AutoConnect because it would generate NullReferenceException in Platform
            {
                // connection was obtained via interfaceToolStripMenuItem_Click_...
                ChannelSelectionEventArgs cc = e as ChannelSelectionEventArgs;
                // Auto-get is requested only through ChannelSelectionEventArgs from
                // connectToInterface. A plain menu click carries ordinary EventArgs, the cast
                // yields null, and the mode is MANUAL.
                if (cc != null && cc.InvokeAutoGet)
                    { autoConnect(ConnectMode.AUTO_FIRST_RUN, Channel.Type); }
                else
                    { autoConnect(ConnectMode.MANUAL, Channel.Type); }
            } // if not, connection channel could not be obtained
            }
            catch (Exception ex)
            {
                // Any failure in dispatch or connection closes the channel. The error is then
                // titled with the menu item text when the sender is a ToolStripMenuItem.
                CloseChannel();

                ToolStripMenuItem interfaceMenuItem = sender as ToolStripMenuItem;
                if (interfaceMenuItem != null)
                    { DefaultExceptionHandler(ex, interfaceMenuItem.Text); }
                else
                    { DefaultExceptionHandler(ex); }
            }
         }

        /// <summary>
        /// Simulates a click on the menu item for the given type, so programmatic and user
        /// connections take the same path. Types without a menu item, such as NONE, do nothing.
        /// </summary>
        private void connectToInterface(ChannelType channel, ConnectMode mode = ConnectMode.AUTO)
        {
            // InvokeAutoGet is true only for ConnectMode.AUTO. Every other mode makes the
            // dispatcher connect in MANUAL mode.
            EventArgs e = new ChannelSelectionEventArgs() { InvokeAutoGet = (mode == ConnectMode.AUTO) };
            switch (channel)
            {
                case ChannelType.SMBUS:
                    interfaceToolStripMenuItem_Click(toolStripMenuItem1, e);
                    break;
                case ChannelType.HECI:
                    interfaceToolStripMenuItem_Click(hECIToolStripMenuItem, e);
                    break;
                case ChannelType.RMCPP:
                    interfaceToolStripMenuItem_Click(iPMIRMCPToolStripMenuItem, e);
                    break;
                case ChannelType.IPMB:
                    interfaceToolStripMenuItem_Click(iPMIBToolStripMenuItem, e);
                    break;
                case ChannelType.AGENT:
                    interfaceToolStripMenuItem_Click(agentTCPToolStripMenuItem, e);
                    break;
                case ChannelType.IPMI_EC:
                    interfaceToolStripMenuItem_Click(ipmiOverEcToolStripMenuItem, e);
                    break;
            }
        }

        /// <summary>
        /// Lets the user pick an available Aardvark device and sets Channel to an SMBus on it
        /// without opening it. On error, Channel is left null, so the dispatcher makes no
        /// connection attempt.
        /// </summary>
        private void interfaceToolStripMenuItem_Click_SMBus(object sender, EventArgs e)
        {
            try
            {
                // The question is asked only when the current channel is already an SMBus. For any
                // other or no channel, the code proceeds directly. Answering No aborts before
                // CloseChannel.
                if (Channel == null || !(Channel is SMBus) ||
                (MessageBox.Show(this, string.Format("{0} needs to be closed. Continue?", toolStripMenuItem1.Text), toolStripMenuItem1.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.No))
                { // means "connected" with another interface don't get asked and selection is aborted
                    CloseChannel();

                    List<CommDevice> aardvarks = new List<CommDevice>();
                    try { aardvarks.AddRange(Aardvark.AardvarkDevice.GetAardvarks(false)); }
                    catch (CommDeviceException cex) { throw cex; }

                    // An empty enumeration is reported as NOT_FOUND.
                    if (aardvarks.Count == 0)
                        { throw new MeDiagException(string.Format("{0} {1}", DeviceUnAvlReason.NOT_FOUND, toolStripMenuItem1.Text)); }
                    // Unavailable devices are removed one reason group at a time in this order.
                    // The reason of the group that empties the list becomes the error. For
                    // example, one UNPLUGGED device and one DRV_ERROR device survive the NOT_FOUND
                    // pass, drop to one after UNPLUGGED, and reach zero after DRV_ERROR, so the
                    // message names DRV_ERROR.
                    var order = new List<DeviceUnAvlReason> { DeviceUnAvlReason.NOT_FOUND, DeviceUnAvlReason.UNPLUGGED, DeviceUnAvlReason.DRV_ERROR, DeviceUnAvlReason.UNDEFINED };
                    foreach (DeviceUnAvlReason unAvlReason in order)
                    {
                        aardvarks.RemoveAll(aa => !aa.IsAvailable && aa.UnavailableReason == unAvlReason);
                        if (aardvarks.Count == 0)
                            { throw new MeDiagException(string.Format("{0} {1}", unAvlReason, toolStripMenuItem1.Text)); }
                    }
                    // Drops unavailable devices whose reason is outside the list. If that empties
                    // the list, the error falls back to UNDEFINED.
                    aardvarks.RemoveAll(aa => !aa.IsAvailable);

                    if (aardvarks.Count == 0)
                        { throw new MeDiagException(string.Format("{0} {1}", DeviceUnAvlReason.UNDEFINED, toolStripMenuItem1.Text)); }
                    using (ConfigDevices window = new ConfigDevices(aardvarks))
                    { 
                        // Cancelling or closing the device dialog sets Channel to null, so the
                        // dispatcher makes no connection attempt.
                        if (window.ShowDialog(this) == DialogResult.OK)
                        {
                            // The dialog returns only an ID, so the device is looked up again in
                            // the filtered list. An ID not in that list throws "No ... was
                            // selected."
                            CommDevice device = aardvarks.FirstOrDefault(aa => aa.ID == window.SelectedDeviceID);
                            if (device != null)
                            {
                                // Stores the chosen device ID in settings before the SMBus object
                                // is built.
                                Properties.Settings.Default.LastUsedSMbusDevId = (uint)device.ID;
                                SMBus smBus = Channel as SMBus;
                                // An SMBus already bound to the same device is reused, keeping its
                                // configuration. Otherwise a new SMBus is built from the stored
                                // timeout, address and bitrate settings.
                                if (smBus == null || !smBus.Device.Equals(device))
                                {   // if connection to another device is requested or no connection exist, create connection
                                    Properties.Settings s = Properties.Settings.Default;
                                    smBus = new SMBus(device, s.gSmBusTout, s.gSmBusDstAdr, s.gSmBusMyAdr, s.gSmBusBrt);   // to keep same device configuration if possible                               
                                }
                                Channel = smBus;
                            }
                            else
                                { throw new MeDiagException(string.Format("No {0} was selected.", toolStripMenuItem1.Text)); }
                        }
                        else // this is taken if nothing was selected: when closed by cross or CANCEL
                            { Channel = null; }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the error under the menu item's title and clears Channel, so no
                // connection attempt follows.
                DefaultExceptionHandler(ex, toolStripMenuItem1.Text);
                Channel = null;
            }
        }

        /// <summary>
        /// Closes the current channel and runs HECIInitialization. On failure, Channel is reset to
        /// null.
        /// </summary>
        private void interfaceToolStripMenuItem_Click_HECI(object sender, EventArgs e)
        {
            try
            {
                CloseChannel();
                HECIInitialization();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, hECIToolStripMenuItem.Text);
                Channel = null;
            }
        }

        private void interfaceToolStripMenuItem_Click_RMCPP(object sender, EventArgs e)
        {
            try
            {
                bool proceedConnect = true;
                Properties.Settings s = Properties.Settings.Default;
                // A cancelled dialog leaves proceedConnect false, so the existing channel is
                // neither closed nor replaced.
                if (s.gRmcppIpAddress == "0.0.0.0")
                {
                    using (SettingsRMCPP window = new SettingsRMCPP(Channel as Rmcpp, this))
                    {
                        proceedConnect = false;
                        window.ShowDialog(this);
                        if (window.DialogResult == DialogResult.OK)
                            { proceedConnect = true; }
                    }
                }
                
                if (proceedConnect)
                {
                    CloseChannel();
                    // Runs only after CloseChannel, so the old channel is released before the
                    // RMCP+ one is prepared.
                    RMCPPInitialization();
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, iPMIRMCPToolStripMenuItem.Text);
                Channel = null;
            }
        }

        /// <summary>
        /// Follows the SMBus flow step for step, with the same confirmation, device filtering and
        /// dialog. The result is an IPMB channel and its own stored device ID.
        /// </summary>
        private void interfaceToolStripMenuItem_Click_IPMB(object sender, EventArgs e)
        {
            try
            {
                if (Channel == null || !(Channel is IPMB) ||
                (MessageBox.Show(this, string.Format("{0} needs to be closed. Continue?", iPMIBToolStripMenuItem.Text), iPMIBToolStripMenuItem.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.No))
                { // means "connected" with another interface don't get asked and selection is aborted
                    CloseChannel();

                    List<CommDevice> aardvarks = new List<CommDevice>();

                    try { aardvarks.AddRange(Aardvark.AardvarkDevice.GetAardvarks(false)); }
                    catch (CommDeviceException cex) { throw cex; }

                    if (aardvarks.Count == 0)
                        { throw new MeDiagException(string.Format("{0} {1}", DeviceUnAvlReason.NOT_FOUND, iPMIBToolStripMenuItem.Text)); }

                    // Uses the same reason order as SMBus. The error names the reason group that
                    // removes the last device.
                    var order = new List<DeviceUnAvlReason> { DeviceUnAvlReason.NOT_FOUND, DeviceUnAvlReason.UNPLUGGED, DeviceUnAvlReason.DRV_ERROR, DeviceUnAvlReason.UNDEFINED };
                    foreach (DeviceUnAvlReason unAvlReason in order)
                    {
                        aardvarks.RemoveAll(aa => !aa.IsAvailable && aa.UnavailableReason == unAvlReason);
                        if (aardvarks.Count == 0)
                            { throw new MeDiagException(string.Format("{0} {1}", unAvlReason, iPMIBToolStripMenuItem.Text)); }
                    }
                    aardvarks.RemoveAll(aa => !aa.IsAvailable);

                    if (aardvarks.Count == 0)
                        { throw new MeDiagException(string.Format("{0} {1}", DeviceUnAvlReason.UNDEFINED, iPMIBToolStripMenuItem.Text)); }

                    using (ConfigDevices window = new ConfigDevices(aardvarks))
                    { 
                        if (window.ShowDialog(this) == DialogResult.OK)
                        {
                            CommDevice device = aardvarks.FirstOrDefault(aa => aa.ID == window.SelectedDeviceID);
                            if (device != null)
                            {
                                // Stores the IPMB device ID separately from the SMBus one, so each
                                // interface keeps its own last-used adapter.
                                Properties.Settings.Default.LastUsedIPMBAAId = (uint)device.ID;
                                IPMB ipmb = Channel as IPMB;
                                // The existing IPMB is kept only when it is bound to the same
                                // device. Otherwise a new one is built from the stored timeout,
                                // polling, address and bitrate settings.
                                if (ipmb == null || !ipmb.Device.Equals(device))
                                {   // if connection to another device is requested or no connection exist, create connection
                                    Properties.Settings s = Properties.Settings.Default;
                                    ipmb = new IPMB(device, s.gIPMBTout, s.gIPMBPolling, s.gIPMBMeAddress, s.gIPMBMyAddress, s.gIPMBBrt);   // to keep same device configuration if possible                               
                                }
                                Channel = ipmb;
                            }
                            else
                                { throw new MeDiagException(string.Format("No {0} was selected.", iPMIBToolStripMenuItem.Text)); }
                        }
                        else // this is taken if nothing was selected: when closed by cross or CANCEL
                            { Channel = null; }
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, iPMIBToolStripMenuItem.Text);
                Channel = null;
            }
        }

        /// <summary>
        /// Prepares a remote-agent channel. The password comes from the settings dialog when no
        /// address is stored yet, from the remembered password when that option is on, and
        /// otherwise stays null.
        /// </summary>
        private void interfaceToolStripMenuItem_Click_Agent(object sender, EventArgs e)
        {
            try
            {
                Properties.Settings s = Properties.Settings.Default;
                bool proceedConnect = true;
                string agentPassword = null;
                AgentClient client = Channel as AgentClient;

                if (s.gAgentIpAddr == "0.0.0.0")
                {
                    using (SettingsAgent window = new SettingsAgent(client, true))
                    {
                        proceedConnect = false;
                        window.ShowDialog(this);
                        if (window.DialogResult == DialogResult.OK)
                        {
                            proceedConnect = true;
                            agentPassword = window.Password;
                        }
                    }
                }
                else
                {
                    // With a stored address and remembering off, agentPassword stays null when
                    // passed to AgentInitialization.
                    if (s.gAgentRemberPassword)
                        { agentPassword = s.RememberedAgentPassword; }
                }
                
                if (proceedConnect)
                {
                    CloseChannel();
                    // Runs only after CloseChannel, so the old channel is released before the
                    // agent one is prepared.
                    AgentInitialization(agentPassword);
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, agentTCPToolStripMenuItem.Text);
                Channel = null;
            }
        }

        /// <summary>
        /// IPMI over EC needs no device choice or settings. It closes the current channel and
        /// creates the channel object directly.
        /// </summary>
        private void interfaceToolStripMenuItem_Click_IpmiOverEc(object sender, EventArgs e)
        {
            try
            {
                CloseChannel();

                Channel = new IPMIoverEC();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, ipmiOverEcToolStripMenuItem.Text);
                Channel = null;
            }
        }

        /// <summary>
        /// With no channel, or a NONE channel, the check mark follows the split button text, which
        /// holds the type name of the last opened channel. Otherwise it follows the current
        /// channel's type.
        /// </summary>
        private void interfaceToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (Channel == null || Channel.Type.Equals(ChannelType.NONE))
                { CheckInterfaceMenuItem(toolStripSplitButtonInterface.Text); }
            else
                { CheckInterfaceMenuItem(Channel.Type.ToString()); }
        }

        /// <summary>
        /// Each item is checked only if its type name equals the given string exactly. At most one
        /// item ends up checked, and none for text that names no type.
        /// </summary>
        private void CheckInterfaceMenuItem(string commInterface)
        {
            toolStripMenuItem1.Checked = commInterface.Equals(ChannelType.SMBUS.ToString());
            hECIToolStripMenuItem.Checked = commInterface.Equals(ChannelType.HECI.ToString());
            iPMIRMCPToolStripMenuItem.Checked = commInterface.Equals(ChannelType.RMCPP.ToString());
            iPMIBToolStripMenuItem.Checked = commInterface.Equals(ChannelType.IPMB.ToString());
            agentTCPToolStripMenuItem.Checked = commInterface.Equals(ChannelType.AGENT.ToString());
            ipmiOverEcToolStripMenuItem.Checked = commInterface.Equals(ChannelType.IPMI_EC.ToString());
        }

        /// <summary>
        /// Opens the SMBus settings dialog, which receives null when the current channel is not an
        /// SMBus. A reconnect is offered only on OK, an SMBus channel, changed data and a Yes
        /// answer.
        /// </summary>
        private void smbusSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            try{
            using (SettingsAA window = new SettingsAA(Channel as SMBus))
            { // no border in settings just for every connection to known configurable interface a new form is called
                window.ShowDialog(this);
                // The same four-part check guards every settings handler below. Edits made while
                // another interface is active are therefore kept without reconnecting.
                if (window.DialogResult == DialogResult.OK && Channel != null && Channel is SMBus && window.dataChanged &&
                    MessageBox.Show(this, string.Format("Do you want to re-connect to interface and use new settings ?"), toolStripMenuItem1.Text, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {autoConnect(ConnectMode.RECONNECT, ChannelType.SMBUS);}
            }}
            catch(Exception ex){DefaultExceptionHandler(ex, smbusSettingsToolStripMenuItem.Text);}
        }

        /// <summary>
        /// Same flow as the SMBus settings, for a HECI channel.
        /// </summary>
        private void meiSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            try{
            using (SettingsHECI window = new SettingsHECI(Channel as Heci))
            { // no border in settings just for every connection to known configurable interface a new form is called
                window.ShowDialog(this);
                if (window.DialogResult == DialogResult.OK && Channel != null && Channel is Heci && window.dataChanged &&
                    MessageBox.Show(this, string.Format("Do you want to re-connect to interface and use new settings ?"), hECIToolStripMenuItem.Text, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {autoConnect(ConnectMode.RECONNECT, ChannelType.HECI); }
            }}
            catch (Exception ex) { DefaultExceptionHandler(ex, hECIToolStripMenuItem.Text); }
        }

        /// <summary>
        /// Same flow for an RMCP+ channel. This dialog also receives the form and reports changes
        /// through DataChanged.
        /// </summary>
        private void rmcppSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            try{
            using (SettingsRMCPP window = new SettingsRMCPP(Channel as Rmcpp, this))
            { // no border in settings just for every connection to known configurable interface a new form is called
                window.ShowDialog(this);
                if (window.DialogResult == DialogResult.OK && Channel != null && Channel is Rmcpp && window.DataChanged &&
                    MessageBox.Show(this, string.Format("Do you want to re-connect to interface and use new settings ?"), iPMIRMCPToolStripMenuItem.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {autoConnect(ConnectMode.RECONNECT, ChannelType.RMCPP);}
            }}
            catch (Exception ex) { DefaultExceptionHandler(ex, smbusSettingsToolStripMenuItem.Text); }
        }

        /// <summary>
        /// Same flow for an IPMB channel.
        /// </summary>
        private void iPMBAardvarkToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            try{
            using (SettingsIPMB window = new SettingsIPMB(Channel as IPMB))
            { // no border in settings just for every connection to known configurable interface a new form is called
                window.ShowDialog(this);
                if (window.DialogResult == DialogResult.OK && Channel != null && Channel is IPMB && window.dataChanged &&
                    MessageBox.Show(this, string.Format("Do you want to re-connect to interface and use new settings ?"), iPMIBToolStripMenuItem.Text, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {autoConnect(ConnectMode.RECONNECT, ChannelType.IPMB);}
            }}
            catch (Exception ex) { DefaultExceptionHandler(ex, iPMBAardvarkToolStripMenuItem.Text); }
        }

        /// <summary>
        /// Same flow for an agent channel. The dialog is opened with false here, while connecting
        /// opens it with true.
        /// </summary>
        private void agentTCPSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            try{
            using (SettingsAgent window = new SettingsAgent(Channel as AgentClient, false))
            { // no border in settings just for every connection to known configurable interface a new form is called
                window.ShowDialog(this);
                if (window.DialogResult == DialogResult.OK && Channel != null && Channel is AgentClient && window.DataChanged &&
                    MessageBox.Show(this, string.Format("Do you want to re-connect to interface and use new settings ?"), agentTCPToolStripMenuItem.Text, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {autoConnect(ConnectMode.RECONNECT, ChannelType.AGENT);}
            }}
            catch (Exception ex) { DefaultExceptionHandler(ex, agentTCPToolStripMenuItem.Text); }
        }
        #endregion

    }
}
