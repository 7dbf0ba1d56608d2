/*
 * Loads IPMI command definitions from an embedded XML resource, restores request field data that
 * an earlier run saved into application settings, keeps only the commands that fit the current
 * platform and firmware features, and merges extra commands from an optional file next to the
 * executable. It also reads hardware-register and OEM command lists from XML, and builds
 * communication channels (SMBus and IPMB on Aardvark devices, HECI, RMCPP, Agent, IPMI over EC).
 * All of these set the shared static Channel. Form events tie these together: on show it connects,
 * and on close it writes settings. The static IpmiCommands list and Properties.Settings.Default
 * are shared across the methods. IpmiFrame must be initialized before saved data is applied or
 * commands are filtered.
 */
using System.Collections.Concurrent;
using System.Linq;

namespace BELBERIA
{
    using Common;
    using Common.Communication;
    using Communication = Common.Communication;
    using Common.Communication.Aardvark;
    using Common.Communication.Diagnostic;
    using Common.Communication.HECI;
    using Common.Communication.IPMI;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.IO.Ports;
    using System.Net;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Cryptography;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;
    using Common.Susram;
    using System.Resources;
    public partial class MeDiag : Form
    {
        #region IPMI

        /// <summary>
        /// Runs in a fixed order: build frames from the definition, apply saved field data, rebuild
        /// IpmiCommands by platform and features, then add commands from disk. A failure while
        /// restoring saved data is reported and skipped, so filtering still runs; a failure in the
        /// extra commands is reported separately.
        /// </summary>
        public static void InitializeIpmi(ServerSegment serverSegment = ServerSegment.Undefined, FWFeatures fwFeatures = FWFeatures.None)
        {
            XDocument xmlDefinition;

            // The definition is a resource of the Common assembly, which is why its name starts
            // with "Common.Resources" and not with this assembly's "BELBERIA.Resources" prefix.
            var currentAssembly = Utils.CommonAssembly;
            using (var stream = currentAssembly.GetManifestResourceStream(@"Common.Resources.ipmicmds.xml"))
            {
                xmlDefinition = XDocument.Load(stream);
            }

            // The same PlatformType instance is passed to frame initialization and to filtering,
            // so both decisions use one platform view.
            var platform = new PlatformType(serverSegment);
            //  Initialize IPMI frames        
            Communication.IPMI.IpmiFrame.Initialize(xmlDefinition, platform, fwFeatures);

            try
            {               
                // An empty setting means no data was ever saved, for example on first run, and the
                // restore step is skipped.
                if (!string.IsNullOrEmpty(Properties.Settings.Default.IPMIRequests))// Add it before hw depended iectioms
                {
                    List<FrameBasicInfo> ipmiRequestsInfo;
                    using (var serializedReqs = new MemoryStream(Convert.FromBase64String(Properties.Settings.Default.IPMIRequests)))
                    {
                        var binaryFormatter = new BinaryFormatter();// It does not requre block use due to the fact that there is no 'Dispose' method;
                        // The blob has the shape SerializeAndSaveIPMIRequests writes: a
                        // List<FrameBasicInfo>, serialized and Base64-encoded.
                        ipmiRequestsInfo = (List<FrameBasicInfo>)binaryFormatter.Deserialize(serializedReqs);
                    }

                    // A saved entry must match on name, on the platform mask compared element by
                    // element, and on IPMI type, because one name can exist under several masks.
                    // Requests with no match keep their defaults. If several entries match, the
                    // first one wins.
                    foreach (var req in Communication.IPMI.IpmiFrame.AllIpmiRequests)
                    {
                        var info = ipmiRequestsInfo
                            .FirstOrDefault(i => i.Name == req.Name && i.PlatformMask.SequenceEqual(req.Definition.PlatformMask) && i.Type == CommandType.IPMI);
                        if (info != null)
                            req.LoadData(info.Fields);
                    }
                }
            }
            catch (Exception e)
            {
                // Bad Base64 or deserialization errors land here. Requests that were already
                // loaded before the failure keep their restored data.
                DefaultExceptionHandlerForStatics(e, false); // Can't use thread accesible exception handler  
            }

            //Filter commands
            IpmiCommands.Clear();
            // The list is cleared before it is refilled, so repeated initialization never
            // accumulates duplicates.
            IpmiCommands.AddRange(Communication.IPMI.IpmiFrame.AllIpmiRequests.Where(req => req.Definition.IsConfigurationConsistent(platform, fwFeatures)));

            try
            {
                HandleAdditionalIpmiCommands(platform, fwFeatures);
            }
            catch (Exception e)
            {
                DefaultExceptionHandlerForStatics(e, true); // Can't use thread accesible exception handler              
            }
        }

        /// <summary>
        /// Switches the selected command definitions to a new platform and feature set. Unlike
        /// InitializeIpmi, it does not reload the resource or restore saved field data. It
        /// refilters IpmiCommands and re-merges the on-disk extra commands.
        /// </summary>
        public static void ReInitIpmi(ServerSegment serverSegment = ServerSegment.Undefined, FWFeatures features = FWFeatures.None)
        {
            PlatformType platform = new PlatformType(serverSegment);

            Communication.IPMI.IpmiFrame.SelectCommandsDefinition(platform, features);

            //Filter commands
            IpmiCommands.Clear();
            IpmiCommands.AddRange(Communication.IPMI.IpmiFrame.AllIpmiRequests.Where(req => req.Definition.IsConfigurationConsistent(platform, features)));

            try
            {
                HandleAdditionalIpmiCommands(platform, features);
            }
            catch (Exception e)
            {
                DefaultExceptionHandlerForStatics(e, true); // Can't use thread accesible exception handler              
            }
        }
        /// <summary>
        /// Appends the extra commands that fit the configuration, then collapses the list by name.
        /// </summary>
        private static void AddAdditionalIpmiCommandsConsistentWithConfig(PlatformType platformType, FWFeatures fwFeatures)
        {
            var consistentAdditionalIpmiCommands = new List<IpmiRequest>(Communication.IPMI.IpmiFrame.AdditionalIpmiRequests.Where(req => req.Definition.IsConfigurationConsistent(platformType, fwFeatures)));
            IpmiCommands.AddRange(consistentAdditionalIpmiCommands);
            // Grouping keeps the last item of each name. Because extra commands are appended after
            // the base ones, an extra command replaces a base command with the same name. For
            // example, base "X" followed by extra "X" keeps the extra one, at the position where
            // "X" first appeared. The field gets a new list object, so references to the old list
            // do not see the change.
            IpmiCommands = IpmiCommands.GroupBy(ipmi => ipmi.Name).Select(i => i.Last()).ToList();
        }

        private static void HandleAdditionalIpmiCommands(PlatformType platformType, FWFeatures fwFeatures)
        {
            // The path is resolved from the entry assembly's folder, not the working directory. A
            // missing file returns silently, so extra commands are optional.
            var additionalCommandsPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"Cmds/ipmicmds.xml");
            if (!File.Exists(additionalCommandsPath))
                return;

            // Malformed XML throws here; both callers catch the exception and report it.
            var additionalCommands = XDocument.Load(additionalCommandsPath);

            //Initialize additional commands
            Communication.IPMI.IpmiFrame.InitializeAdditionalCommands(additionalCommands);

            AddAdditionalIpmiCommandsConsistentWithConfig(platformType, fwFeatures);
        }
           
        /// <summary>
        /// Stores every request in AllIpmiRequests, not only the filtered IpmiCommands, so edits
        /// made under other platforms survive. This only sets the setting; MeDiag_FormClosed calls
        /// Settings.Save afterwards.
        /// </summary>
        public void SerializeAndSaveIPMIRequests()
        {
            List<FrameBasicInfo> ipmiRequests = new List<FrameBasicInfo>();
            foreach (var req in Communication.IPMI.IpmiFrame.AllIpmiRequests)
            {
                ipmiRequests.Add(new FrameBasicInfo(req.Name, req.Definition.PlatformMask, req.Data, CommandType.IPMI, req.Definition.FeaturesRequired));
            }

            using (var serializedReqs = new MemoryStream())
            {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(serializedReqs, ipmiRequests);
                serializedReqs.Position = 0;
                Properties.Settings.Default.IPMIRequests = Convert.ToBase64String(serializedReqs.ToArray());
            }            
        }
        #endregion

        #region HWRegisters
        /// <summary>
        /// Streams the embedded register XML. Each Register element adds an entry whose Address,
        /// RegLength and Command attributes are parsed as hex; for example "1F" gives 31. A
        /// RegLength or Command above FF overflows a byte and throws. Text found after a Channels
        /// element becomes the channel list of the most recently added register, so a Channels text
        /// must follow at least one Register.
        /// </summary>
        public static HwRegister[] LoadHWRegistersFromXmlFile()
        {
            List<HwRegister> regs = new List<HwRegister>();
         
            Assembly curAssembly = Assembly.GetExecutingAssembly();
            using (Stream xmlDefFileStream = curAssembly.GetManifestResourceStream(@"BELBERIA.Resources.hwregisters.xml"))
            {
                // Semicolons, newlines and tabs separate channels, and empty pieces are dropped.
                // "A;B\n\tC" gives ["A","B","C"]. Spaces are not separators, so " A" keeps its
                // leading space.
                char[] delim = { ';', '\n', '\t' };
                string parentName = null;
                using (XmlTextReader reader = new XmlTextReader(xmlDefFileStream))
                {
                    while (reader.Read())
                    {
                        reader.MoveToElement();

                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                case "Register":
                                    regs.Add(new HwRegister()
                                    {
                                        name = reader.GetAttribute("Name"),
                                        group = reader.GetAttribute("Group"),
                                        address = Convert.ToUInt64(reader.GetAttribute("Address"), 16),
                                        regLength = Convert.ToByte(reader.GetAttribute("RegLength"), 16),
                                        command = Convert.ToByte(reader.GetAttribute("Command"), 16),
                                        helpText = reader.GetAttribute("HelpText"),
                                    });
                                    break;
                                case "Channels":
                                    // parentName is never reset, so once a Channels element is
                                    // seen, every later text node is treated as channel text for
                                    // the latest register.
                                    parentName = reader.Name;
                                    break;
                            }
                        }

                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            switch (parentName)
                            {
                                case "Channels":
                                    // The item is copied, changed and written back. This is
                                    // required if HwRegister is a value type, because the List
                                    // indexer returns a copy.
                                    var i = regs[regs.Count - 1];
                                    i.channels = reader.Value.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                                    regs[regs.Count - 1] = i;
                                    break;
                            }
                        }
                    }
                }
            }
            return regs.ToArray();
        }
        #endregion

        #region OEMCMDsaveAs
        /// <summary>
        /// Function to Load Last Saved XML from file 
        /// </summary>
        /// <param name="fileName">file name to load OEM Command xml from</param>
        /// <returns> list with a command details</returns>
        public static CmdTxt[] LoadOEMCaptureXmlFile(string fileName)
        {
            // Reads each Command element into an entry. Missing Arguments or Info become empty
            // strings; missing Group or Name stay null. Other elements are ignored.
            List<CmdTxt> cmdTxts = new List<CmdTxt>();
            using (XmlTextReader reader = new XmlTextReader(fileName))
            {
                // A null resolver stops the reader from fetching external resources such as
                // referenced DTDs.
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    reader.MoveToElement();

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Command":
                                cmdTxts.Add(new CmdTxt()
                                {
                                    groupTxt = reader.GetAttribute("Group"),
                                    nameTxt = reader.GetAttribute("Name"),
                                    reqArgs = reader.GetAttribute("Arguments") ?? string.Empty,
                                    info = reader.GetAttribute("Info") ?? string.Empty,
                                });
                                break;
                        }
                    }
                }
            }

            // No Command elements gives null rather than an empty array, so callers must check for
            // null.
            if (cmdTxts.Count <= 0)
                return null;
            return cmdTxts.ToArray();
        }

        /// <summary>
        /// Function to Save Default the asset of the XML from Resources to file
        /// </summary>
        /// <param name="fileName">file name to Save Default OEM Command xml </param>
        public static void SaveDefaultOEMCaptureXmlFile(string fileName)
        {
            // Copies the embedded default OEM command XML to fileName, overwriting any existing
            // file. It writes with the encoding the StreamReader detected, which is known only
            // after ReadToEnd.
            Assembly curAssembly = Assembly.GetExecutingAssembly();
            using (StreamReader inStream = new StreamReader(curAssembly.GetManifestResourceStream(@"BELBERIA.Resources.oemdefcmds.xml")))
            {
                File.WriteAllText(fileName, inStream.ReadToEnd(), inStream.CurrentEncoding);
            }
        }
        #endregion OEMCMDsaveAs
        #region Custom Methods

        /// <summary>
        /// Prepares the status display and shows the window before any dialog or connection work.
        /// With no remembered interface, the user picks one, and cancelling leaves the tool
        /// unconnected. Otherwise the basic view or the Autoconnect setting triggers an automatic
        /// connect. The menu is then fitted to the view: advanced enables extra items, while basic
        /// hides them and forces auto-get and auto-fetch on.
        /// </summary>
        private void MeDiag_Shown(object sender, EventArgs e)
        {
            PrepareInterfaceStatusDisplay();

            Show();

            if (Properties.Settings.Default.LastUsedInterface == (int) ChannelType.None)
            {
                using (var interfaceSelect = new InterfaceSelect())
                {
                    if (interfaceSelect.ShowDialog(this) == DialogResult.OK)
                    {
                        connectToInterface(interfaceSelect.SelectedInterface, ConnectMode.AUTO);
                    }
                }
            }
            else if (Properties.Settings.Default.gView.Equals(BASIC_VIEW) || Properties.Settings.Default.Autoconnect.Equals(true))
            {
                autoConnectToolStripMenuItem.Checked = true;
                autoConnect(ConnectMode.AUTO);
            }

            if (Properties.Settings.Default.gView.Equals(ADVANCED_VIEW))
            {
                autoGetToolStripMenuItem.Enabled = true;
                setAllFeaturesONToolStripMenuItem.Enabled = true;
                autoFetchReportToolStripMenuItem.Enabled = true;
            }
            else
            {
                autoGetToolStripMenuItem.Checked = true;
                autoConnectToolStripMenuItem.Visible = false;
                autoGetToolStripMenuItem.Visible = false;
                autoFetchReportToolStripMenuItem.Visible = false;
                setAllFeaturesONToolStripMenuItem.Visible = false;
                logOutgoingFramesToolStripMenuItem.Visible = false;
                toolStripSeparator1.Visible = false;
                autoFetchReportToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Pending window messages are processed before the channel closes. Errors are reported but
        /// do not cancel the close, because e.Cancel is never set.
        /// </summary>
        private void MeDiag_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Application.DoEvents();
                CloseChannel();
            }
            catch (Exception ee)
            {
                DefaultExceptionHandler(ee, "BELBERIA Closing", false);
            }
        }

        /// <summary>
        /// Writes the view, tab, hardware flags, tool paths and serialized requests into settings,
        /// then persists them with one Save. Everything runs in a single try, so an exception at
        /// any step skips the remaining steps and Save.
        /// </summary>
        private void MeDiag_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                #region Save to Settings

                // The view counts as advanced only if the tab pages equal _advancedViewTabs in the
                // same order.
                Properties.Settings.Default.gView = tabConSMB.TabPages.Cast<TabPage>().SequenceEqual(_advancedViewTabs)
                    ? ADVANCED_VIEW
                    : BASIC_VIEW;
                Properties.Settings.Default.gLastTabAdvanced = tabConSMB.SelectedIndex;

                // Each flag is true only when its bit is set in Platform.HW.
                Properties.Settings.Default.AlwaysOn_En = (Platform.HW & HWConfiguration.AlwaysOn) ==
                                                          HWConfiguration.AlwaysOn;
                Properties.Settings.Default.RecoveryJmp_En = (Platform.HW & HWConfiguration.RecoveryJmp) ==
                                                             HWConfiguration.RecoveryJmp;
                Properties.Settings.Default.CPUloadAppPath = textPwrLoadApp.Text;
                Properties.Settings.Default.MemLoadAppPath = textMemoryPwrLoadApp.Text;
                Properties.Settings.Default.powerReadAppPath = textPowrReadApp.Text;
                Properties.Settings.Default.HPIOloadAppPath = textHPIOLoadApp.Text;
                Properties.Settings.Default.TPMAppPath = textTpmApp.Text;
                Properties.Settings.Default.SusramXmlPath = SusramParser.SusramXmlPath;
                Properties.Settings.Default.SusramConfigRemoteDirectory = XmlContentParser.XmlRemoteDirectory;
                Properties.Settings.Default.SusramDllRemoteDirectory = XmlContentParser.DllRemoteDirectory;

                SerializeAndSaveDiagnosticRequests();
                SerializeAndSaveIPMIRequests();
                SerializeAndSaveHECIRequests();
                _chartsView.SaveSettings();

                int btValue;
                // A timeout that does not parse leaves the previously saved value unchanged.
                if (Int32.TryParse(textTestTimeout.Text, out btValue))
                    Properties.Settings.Default.BootTestTimeout = btValue;

                // Empty or invalid text stores 0; "2" stores 2.
                try { Properties.Settings.Default.TestMICExpectedCards = int.Parse(textTestMICexpectedCards.Text, NumberStyles.Number); }
                catch { Properties.Settings.Default.TestMICExpectedCards = 0; }

                // The text is parsed as hex, so "20" gives 32. HexNumber rejects a "0x" prefix, so
                // "0x20" fails and falls back to the default 0x20.
                try { Properties.Settings.Default.TestMICAddressBMC = int.Parse(textTestMICAddressBMC.Text, NumberStyles.HexNumber); }
                catch { Properties.Settings.Default.TestMICAddressBMC = 0x20; }
                Properties.Settings.Default.Save();

                #endregion Save to Settings
            }
            catch (Exception ee)
            {
                DefaultExceptionHandler(ee, "BELBERIA Closed", false);
            }
        }
        
        /// <summary>
        /// Handles SMBus interface initialization.
        /// </summary>
        ///
        public static void SMBusInitialization(string interfaceName = "SMBus", uint? aaPort = null)
        {
            uint? aaID = null;
            List<CommDevice> avlDevices = new List<CommDevice>();

            try
            {
                avlDevices.AddRange(AardvarkDevice.GetAardvarks(false));
            }
            catch (CommDeviceException e)
            {
                throw e;
            }

            // No devices at all is reported as a missing driver, naming the interface.
            if (avlDevices.Count == 0)
            {
                throw new MeDiagException(string.Format("{0} {1}", DeviceUnAvlReason.NoDriverPresent, interfaceName)) { ShowMessageBox = false };
            }

            if (aaPort == null)
            {
                // When a port is given but no device sits on it, aaID stays null and the exception
                // below names the port.
                aaID = Properties.Settings.Default.LastUsedSMbusDevId;
            }
            else
            {
                foreach (var aa in avlDevices)
                {
                    if (aa.Port == aaPort && aaPort != null)
                    {
                        aaID = aa.ID;
                        break;
                    }
                }
            }

            if (aaID == null)
            {
                throw new CommChannelException($"Can not find device on {aaPort} port");
            }

            List<DeviceUnAvlReason> reasons = new List<DeviceUnAvlReason>()
            {
                DeviceUnAvlReason.NoDriverPresent,
                DeviceUnAvlReason.NoDevicePresent,
                DeviceUnAvlReason.DriverDeprecated,
                DeviceUnAvlReason.None,
            };

            // Unavailable devices are removed one reason at a time, and the exception names the
            // reason that emptied the list. Example: device A is NoDevicePresent and device B is
            // DriverDeprecated. NoDriverPresent removes nothing, NoDevicePresent removes A, and
            // DriverDeprecated removes B, giving "DriverDeprecated SMBus".
            foreach (DeviceUnAvlReason unAvlReason in reasons)
            {
                avlDevices.RemoveAll(aa => !aa.IsAvailable && aa.UnavailableReason == unAvlReason);

                if (avlDevices.Count == 0)
                {
                    throw new MeDiagException(string.Format("{0} {1}", unAvlReason, interfaceName)) { ShowMessageBox = false };
                }
            }

            // Removes unavailable devices whose reason is not in the list above.
            avlDevices.RemoveAll(aa => !aa.IsAvailable);

            if (avlDevices.Count == 0)
            {
                throw new MeDiagException(string.Format("{0} {1}", DeviceUnAvlReason.None, interfaceName));
            }

            // If the target ID is not among the available devices, this reports that no interface
            // was selected.
            CommDevice device = avlDevices.FirstOrDefault(aa => aa.ID == aaID);
            if (device != null)
            {
                var smb = Channel as Communication.SMBus;
                // The existing channel is kept only if it is an SMBus on a device that Equals the
                // chosen one. A different device gets a fresh channel with the SMBus timeout,
                // addresses and bit rate from settings.
                if (smb == null || !smb.Device.Equals(device))
                {
                    var s = Properties.Settings.Default;
                    smb = new Communication.SMBus(device, s.gSmBusTout, s.gSmBusDstAdr,s.gSmBusMyAdr, s.gSmBusBrt);
                }
                Channel = smb;
                return;
            }
            else
            {
                throw new MeDiagException($"No {interfaceName} was selected.") {ShowMessageBox = false};
            }
        }

        /// <summary>
        /// Handles IPMB interface initialization.
        /// </summary>
        ///
        public static void IPMBInitialization(string interfaceName = "IPMB", uint? aaPort = null)
        {
            uint? aaID = null;
            List<CommDevice> avlDevices = new List<CommDevice>();

            try
            {
                avlDevices.AddRange(AardvarkDevice.GetAardvarks(false));
            }
            catch (CommDeviceException e)
            {
                throw e;
            }

            if (avlDevices.Count == 0)
            {
                throw new MeDiagException(string.Format("{0} {1}", DeviceUnAvlReason.NoDriverPresent, interfaceName)) { ShowMessageBox = false };
            }

            if (aaPort == null)
            {
                aaID = Properties.Settings.Default.LastUsedIPMBAAId;
            }
            else
            {
                foreach (var aa in avlDevices)
                {
                    if (aa.Port == aaPort && aaPort != null)
                    {
                        aaID = aa.ID;
                        break;
                    }
                }
            }

            if (aaID == null)
            {
                throw new CommChannelException($"Can not find  device on {aaPort} port");
            }

            List<DeviceUnAvlReason> reasons = new List<DeviceUnAvlReason>()
            {
                DeviceUnAvlReason.NoDriverPresent,
                DeviceUnAvlReason.NoDevicePresent,
                DeviceUnAvlReason.DriverDeprecated,
                DeviceUnAvlReason.None,
            };

            foreach (DeviceUnAvlReason unAvlReason in reasons)
            {
                avlDevices.RemoveAll(aa => !aa.IsAvailable && aa.UnavailableReason == unAvlReason);

                if (avlDevices.Count == 0)
                {
                    throw new MeDiagException(string.Format("{0} {1}", unAvlReason, interfaceName));
                }
            }

            avlDevices.RemoveAll(aa => !aa.IsAvailable);

            if (avlDevices.Count == 0)
            {
                throw new MeDiagException(string.Format("{0} {1}", DeviceUnAvlReason.None, interfaceName)) { ShowMessageBox = false };
            }

            CommDevice device = avlDevices.FirstOrDefault(aa => aa.ID == aaID);
            if (device != null)
            {
                var ipmb = Channel as Communication.IPMB;
                if (ipmb == null || !ipmb.Device.Equals(device))
                {
                    var s = Properties.Settings.Default;
                    ipmb = new Communication.IPMB(device, s.gIPMBTout, s.gIPMBPolling, s.gIPMBMeAddress, s.gIPMBMyAddress, s.gIPMBBrt);
                }
                Channel = ipmb;
                return;
            }
            else
            {
                throw new MeDiagException($"No {interfaceName} was selected.") { ShowMessageBox = false };
            }
        }

        /// <summary>
        /// Handles HECI interface initialization.
        /// </summary>
        ///
        public static void HECIInitialization()
        {
            Properties.Settings s = Properties.Settings.Default;
            {
                Channel = new Communication.Heci(
                    s.gHeciTout,
                    s.gHeciPolling,
                    s.gHeciMyAdr,
                    s.gHeciDstAdr);
            }
        }

        /// <summary>
        /// Builds a new RMCPP channel from the settings for address, credentials, cipher, channel
        /// and flags. MatchResponse is set after construction through the object initializer.
        /// </summary>
        public static void RMCPPInitialization()
        {
            Properties.Settings s = Properties.Settings.Default;

            Channel = new Communication.Rmcpp(
                s.gRmcppTimeout,
                s.gRmcppPolling,
                s.gRmcppMeAddress,
                s.gRmcppIpAddress,
                s.gRmcppUser,
                s.gRmcppPassword,
                s.gRmcppCipher,
                s.gRmcppChannel,
                s.gRmcppAuth,
                s.gRmcppEncrypt,
                s.gRmcppTrack)
            {
                MatchResponse = s.gRmcppMatch
            };
        }

        /// <summary>
        /// Handles Agent interface initialization.
        /// </summary>
        ///
        public static void AgentInitialization(string sPass = null)
        {
            Properties.Settings s = Properties.Settings.Default;
            if (String.IsNullOrEmpty(sPass))
                if (!s.gAgentRemberPassword)
                {
                    using (var ap = new AgentPassword())
                    {
                        ap.ShowDialog();
                        if (ap.DialogResult != DialogResult.OK)
                        {
                            throw new CommChannelException("Agent password required", ChannelType.Agent);
                        }
                        sPass = ap.Password;
                    }
                }
                else
                {
                    sPass = s.RememberedAgentPassword;
                }

            Channel = new Communication.AgentClient(IPAddress.Parse(s.gAgentIpAddr), s.gAgentPortNr, sPass, s.gAgentMyAddr, s.gAgentDstAddr, s.gAgentTout, s.gAgentPolling);
        }

        /// <summary>
        /// Handles IPMI over EC interface initialization.
        /// </summary>
        ///
        public static void IPMIoverECInitialization()
        {
            Channel = new IPMIoverEC();
        }

        /// <summary>
        /// Like the other wrappers, this nulls Channel on failure so no half-built channel remains.
        /// It rethrows the error as a MeDiagException, using the original message as a format
        /// string with the menu text as {0}. A message with unmatched braces would make
        /// string.Format throw. Unlike the HECI, RMCPP and Agent wrappers, it neither closes the
        /// old channel nor records LastUsedInterface.
        /// </summary>
        private void autoInitializeSMBus()
        {
            try
            {
                SMBusInitialization(toolStripMenuItem1.Text);
            }
            catch (Exception e)
            {
                Channel = null;
                throw new MeDiagException(string.Format(e.Message, toolStripMenuItem1.Text));
            }
        }
        
        private void autoInitializeIPMB()
        {
            try
            {
                IPMBInitialization(iPMIBToolStripMenuItem.Text);
            }
            catch (Exception e)
            {
                Channel = null;
                throw new MeDiagException(string.Format(e.Message, toolStripMenuItem1.Text)) { ShowMessageBox = false };
            }
        }

        /// <summary>
        /// Closes the current channel before building the new one. The interface is recorded in
        /// settings only after both steps succeed.
        /// </summary>
        private void autoInitializeHECI()
        {
            try
            {
                CloseChannel();
                HECIInitialization();
                Properties.Settings.Default.LastUsedInterface = (int)ChannelType.HECI;
            }
            catch (Exception e)
            {
                Channel = null;
                throw new MeDiagException(string.Format(e.Message, hECIToolStripMenuItem.Text)) { ShowMessageBox = false };
            }
        }

        private void autoInitializeRMCPP()
        {
            try
            {
                CloseChannel();
                RMCPPInitialization();
                Properties.Settings.Default.LastUsedInterface = (int)ChannelType.RMCPP;
            }
            catch (Exception e)
            {
                Channel = null;
                throw new MeDiagException(string.Format(e.Message, iPMIRMCPToolStripMenuItem.Text)) { ShowMessageBox = false };
            }
        }

        private void autoInitializeAgent()
        {
            try
            {
                CloseChannel();
                AgentInitialization();
                Properties.Settings.Default.LastUsedInterface = (int)ChannelType.Agent;
            }
            catch (Exception e)
            {
                Channel = null;
                throw new MeDiagException(string.Format(e.Message, agentTCPToolStripMenuItem.Text)) { ShowMessageBox = false };
            }
        }

        private void autoInitializeIPMIoverEC()
        {
            try
            {
                IPMIoverECInitialization();
            }
            catch (Exception e)
            {
                Channel = null;
                throw new MeDiagException(string.Format(e.Message, toolStripMenuItem1.Text)) { ShowMessageBox = false };
            }
        }


        /// <summary>
        /// Proceeds only on first run, on manual mode, or when a last interface is recorded, so
        /// AUTO or RECONNECT with none recorded does nothing. AUTO and RECONNECT run the
        /// initializer from AutoConnectCollection, for channelToUse when given (after closing the
        /// current channel) or for the last interface. Other modes use Channel as already set. A
        /// channel that is set but not open is bound to the platform configuration and opened. A
        /// null channel triggers OnCloseChannel. Only MeDiagException is caught here.
        /// </summary>
        private void autoConnect(ConnectMode mode = ConnectMode.AUTO, ChannelType channelToUse = ChannelType.None)
        {
            string t;

            // Shows the call-stack text, titled with the message, only when the exception asks for
            // a message box.
            Action<MeDiagException> theEx = e =>
            {
                var msgString = GetExceptionHandlingCallStack(e);
                var icon = e.IconToShow;
                if (e.ShowMessageBox)
                    MessageBox.Show(msgString, e.Message, MessageBoxButtons.OK, icon);
            };

            try
            {
                // Support AUTO
                if (mode == ConnectMode.AUTO_FIRST_RUN || mode == ConnectMode.MANUAL ||
                    Properties.Settings.Default.LastUsedInterface != (int)ChannelType.None)
                {
                    // The status text names the last interface in AUTO mode and channelToUse in
                    // every other mode.
                    t = String.Format("Connecting to {0}",
                            mode == ConnectMode.AUTO ? (ChannelType)Properties.Settings.Default.LastUsedInterface : channelToUse);
                    OnOpeningChannel(t);
                    if (mode == ConnectMode.AUTO || mode == ConnectMode.RECONNECT)
                    {
                        if (channelToUse == ChannelType.None)
                        {
                            AutoConnectCollection[(ChannelType)Properties.Settings.Default.LastUsedInterface].Invoke();
                        }
                        else
                        {
                            CloseChannel();
                            AutoConnectCollection[channelToUse].Invoke();
                        }
                    }

                    if (Channel != null)
                    {
                        if (!Channel.IsOpen)
                        {
                            // The platform configuration is bound to the channel before it opens,
                            // so opening works against the current platform.
                            Platform = PlatformConfig.ConfigInstance;
                            Platform.Channel = Channel;
                            OpenChannel(mode == ConnectMode.AUTO);

                            // The end selects the Reports tab and starts the reports: it is queued
                            // on the window's thread, which runs this method, to follow the connect.
                            BeginInvoke(new Action(() => onAutoConnectEnd(true)));
                        }
                    }
                    else
                    {
                        OnCloseChannel();
                    }
                }
            }
            catch (MeDiagException odm)
            {
                // The failed-connect handling runs before the message box, so it is not held back
                // by a dialog.
                onAutoConnectEnd(false);
                theEx(odm);
            }
        }
        #endregion Custom Methods      
    }
}
