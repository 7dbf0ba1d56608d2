/*
 * Builds and maintains the form's lists of diagnostic and HECI commands, and draws and manages the
 * tabs of its tab controls. Each Initialize method loads command definitions from an embedded XML
 * resource, restores field data the user saved in application settings, keeps the commands
 * consistent with the server segment and firmware features, and then merges optional extra
 * commands from a Cmds folder next to the executable, where a later command replaces an earlier
 * one. The ReInit methods rebuild the filtered lists from the already loaded definitions, so they
 * depend on the Initialize methods having run first. The SerializeAndSave methods write the data
 * that the Initialize methods read back, as Base64 text of a BinaryFormatter stream. Tab drawing
 * greys out tabs that fail their channel, platform or expression rules, highlights active tabs in
 * green, and records the positions used by the keyboard hint tooltips.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Communication;
using Common.Communication.SMBUS;
using System.Reflection;
using Common;
using System.IO;
using System.Xml.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Common.Communication.HECI;
using System.Resources;
using Microsoft.Win32;


namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        /// <summary>
        /// Loads every diagnostic definition, reapplies saved field data, and fills
        /// _allDiagCommands with the DFX requests consistent with the given segment and features.
        /// Failures while restoring saved data or reading extra commands go to the static exception
        /// handler, so a corrupt setting or a bad extra XML file does not stop initialization.
        /// </summary>
        public static void InitializeDiagnostic(ServerSegment serverSegment = ServerSegment.None, FWFeatures fwFeatures = FWFeatures.EMPTY)
        {
            var assembly = Common.Utils.CommonAssembly;

            // Load the diagnostic commands from XML
            XDocument document; 
            using (var stream = assembly.GetManifestResourceStream("Common.Resources.diagcmds.xml"))
                document = XDocument.Load(stream);

            // Initialize the diagnostic commands
            var platform = new PlatformType(serverSegment);
            // Must run before anything reads AllDiagnosticRequests, since the restore loop and the
            // filtering below both enumerate that collection.
            Common.Communication.Diagnostic.DiagnosticCommand.Initialize(document, platform, fwFeatures);

            // Copy diagnostic data from saved commands
            if (!String.IsNullOrEmpty(Properties.Settings.Default.DiagRequests))
            {
                try
                {
                    // The setting holds the Base64 text written by
                    // SerializeAndSaveDiagnosticRequests; a malformed string throws here and is
                    // caught below.
                    var serializedCmds = new MemoryStream(Convert.FromBase64String(Properties.Settings.Default.DiagRequests));

                    List<FrameBasicInfo> commands;
                    using (serializedCmds)
                    {
                        BinaryFormatter deserializer = new BinaryFormatter();
                        commands = (List<FrameBasicInfo>)deserializer.Deserialize(serializedCmds);
                    }

                    foreach (var req in Common.Communication.Diagnostic.DiagnosticCommand.AllDiagnosticRequests)
                    {
                        FrameBasicInfo relevantCommand = null;
                        // A saved entry matches a request only when its name, its platform mask
                        // (compared element by element), its required features and its command
                        // type all agree. Requests with no match keep the defaults from the XML,
                        // and saved entries with no matching request are ignored.
                        relevantCommand = commands.FirstOrDefault(i => i.Name == req.Name && i.PlatformMask.SequenceEqual(req.Definition.PlatformMask) &&
                                                                 i.FeaturesRequired == req.Definition.FeaturesRequired && i.Type == CommandType.DIAGNOSTIC);
                        if (relevantCommand != null) req.LoadData(relevantCommand.Fields, 2);
                    }
                }
                catch (Exception e)
                {
                    // Restore errors are reported with false as the second argument, while errors
                    // from the extra commands below pass true.
                    DefaultExceptionHandlerForStatics(e, false);
                }
            }

            // Update the diagnostic commands based on the platform
            _allDiagCommands.Clear();
            // Only definitions whose frame type is DFX and that are consistent with this platform
            // and feature set enter the list; the rest stay in AllDiagnosticRequests and can still
            // be saved and restored.
            _allDiagCommands.AddRange(from req in Common.Communication.Diagnostic.DiagnosticCommand.AllDiagnosticRequests 
                                      where req.Definition.IsConfigurationConsistent(platform, fwFeatures) && req.Definition.FrameType == FrameType.DFX 
                                      select req);

            try
            {
                // Runs after the base list is built, because the merge step appends extra commands
                // after the base ones and relies on that order to let them win.
                HandleAdditionalDiagCommands(platform, fwFeatures);
            }
            catch (Exception e)
            {
                DefaultExceptionHandlerForStatics(e, true);
            }
        }


        /// <summary>
        /// Rebuilds the filtered diagnostic list for a new segment or feature set without reloading
        /// the embedded XML or the saved data. Call it only after InitializeDiagnostic has filled
        /// AllDiagnosticRequests.
        /// </summary>
        public void ReInitDiagnostic(ServerSegment serverSegment = ServerSegment.None, FWFeatures fwFeatures = FWFeatures.EMPTY)
        {
            // Update the diagnostic commands based on the platform
            var platform = new PlatformType(serverSegment);
            _allDiagCommands.Clear();
            _allDiagCommands.AddRange(from req in Common.Communication.Diagnostic.DiagnosticCommand.AllDiagnosticRequests
                                      where req.Definition.IsConfigurationConsistent(platform, fwFeatures) && req.Definition.FrameType == FrameType.DFX
                                      select req);
            // Group 7 is removed before the extra commands are loaded again, and only when that
            // key is present.
            if (Common.Communication.Diagnostic.DiagnosticCommand.Groups.ContainsKey(7))
            {
                Common.Communication.Diagnostic.DiagnosticCommand.Groups.Remove(7);
            }
            try
            {
                HandleAdditionalDiagCommands(platform, fwFeatures);
            }
            catch (Exception e)
            {
                DefaultExceptionHandler(e, null, true);
            }

            // Additional diagnostic handling
            Common.Communication.Diagnostic.DiagnosticCommand.SelectCommandsDefinition(platform, fwFeatures);
        }

       
        /// <summary>
        /// Appends the extra requests that fit the configuration, then removes duplicates among DFX
        /// entries so that for each command code, and then for each name, only the last entry
        /// survives. Because LINQ GroupBy keeps the source order inside each group, an extra
        /// command always beats a base command it collides with. For example, base "A" with code 5
        /// and extra "B" with code 5 leave only "B".
        /// </summary>
        private static void AddAdditionalDiagCommandsConsistentWithConfig(PlatformType platformType, FWFeatures fwFeatures)
        {
            // Add current additional commands
            List<Common.Communication.Diagnostic.DiagnosticRequest> additionalDiagCommands = new List<Common.Communication.Diagnostic.DiagnosticRequest>(from req in Common.Communication.Diagnostic.DiagnosticCommand.AdditionalDiagnosticRequests
                                                                                                                                                          where req.Definition.IsConfigurationConsistent(platformType, fwFeatures)
                                                                                                                                                          select req);
            _allDiagCommands.AddRange(additionalDiagCommands);

            // Filter duplicate commands. Condition for removing commands: diagnostic with the same command code or diagnostic with the same name 
            // The last additional command of its type is always used
            var clearedCommands = _allDiagCommands.Where(d => d.Type == FrameType.DFX)
                                                  .GroupBy(diag => diag.CommandCode).Select(d => d.Last())
                                                  .GroupBy(diag => diag.Name).Select(d => d.Last());
            // Non-DFX entries are kept unchanged and placed first, followed by the deduplicated
            // DFX entries, so the list order can differ from the order before this call.
            _allDiagCommands = _allDiagCommands.Where((d) => { return (d.Type != FrameType.DFX); }).Concat(clearedCommands).ToList();
        }

        private static void HandleAdditionalDiagCommands(PlatformType platformType, FWFeatures fwFeatures)
        {
            // The extra XML path is resolved against the folder of the entry executable, not the
            // working directory.
            string diagxmlPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Cmds/diagcmds.xml");
            // The extra file is optional. Without it the base list is left as it is and no merge
            // happens.
            if (!File.Exists(diagxmlPath)) { return; }
            var document = XDocument.Load(diagxmlPath);
            Common.Communication.Diagnostic.DiagnosticCommand.InitializeAdditionalCommands(platformType, document);

            // Additional processing
            AddAdditionalDiagCommandsConsistentWithConfig(platformType, fwFeatures);
        }

        /// <summary>
        /// Takes a snapshot of every diagnostic request, including those filtered out for the
        /// current platform, and stores it in the DiagRequests setting as Base64. The key fields
        /// written here are the ones InitializeDiagnostic matches on when it restores data.
        /// </summary>
        public void SerializeAndSaveDiagnosticRequests()
        {
            List<FrameBasicInfo> diagCommandsSer = new List<FrameBasicInfo>();
            foreach (var cmd in Common.Communication.Diagnostic.DiagnosticCommand.AllDiagnosticRequests)
            {
                diagCommandsSer.Add(new FrameBasicInfo(cmd.Name, cmd.Definition.PlatformMask, cmd.Data, CommandType.DIAGNOSTIC, cmd.Definition.FeaturesRequired));
            }

            using (var serializedCmds = new MemoryStream())
            {
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(serializedCmds, diagCommandsSer);

                serializedCmds.Position = 0;
                Properties.Settings.Default.DiagRequests = Convert.ToBase64String(serializedCmds.ToArray());
            }
        }

        /// <summary>
        /// Follows the same flow as InitializeDiagnostic for HECI commands: load the embedded XML,
        /// restore saved fields, filter by configuration and then merge extra commands. Unlike the
        /// diagnostic version, this list is not restricted to one frame type.
        /// </summary>
        public static void InitializeHeci(ServerSegment serverSegment = ServerSegment.None, FWFeatures fwFeatures = FWFeatures.EMPTY)
        {
            var assembly = Common.Utils.CommonAssembly;

            // Load HECI commands from XML
            XDocument document;
            using (var stream = assembly.GetManifestResourceStream("Common.Resources.hecicmds.xml"))
                document = XDocument.Load(stream);

            // Initialize the HECI commands
            HeciCommands.Clear();
            Common.Communication.HECI.HeciFrame.Initialize(document);

            // Copy HECI data from saved commands
            try
            {
                if (!String.IsNullOrEmpty(Properties.Settings.Default.HECIRequests))
                {
                    var serializedCmds = new MemoryStream(Convert.FromBase64String(Properties.Settings.Default.HECIRequests));
                    List<FrameBasicInfo> commands;
                    using (serializedCmds)
                    {
                        BinaryFormatter deserializer = new BinaryFormatter();
                        commands = (List<FrameBasicInfo>)deserializer.Deserialize(serializedCmds);
                    }

                    foreach (var req in HeciFrame.AllHeciCommands)
                    {
						// Uses the same matching rule as the diagnostic restore, but requires the
						// HECI command type so that saved diagnostic entries can never match.
						var relevantCommand = commands.FirstOrDefault(i => i.Name == req.Name && i.PlatformMask.SequenceEqual(req.Definition.PlatformMask) &&
                                                                 i.FeaturesRequired == req.Definition.FeaturesRequired && i.Type == CommandType.HECI);

						// Unlike the diagnostic restore, LoadData is called here with only the
						// saved fields.
						if (relevantCommand != null) req.LoadData(relevantCommand.Fields);
                    }
                }
            }
            catch (Exception e)
            {
                DefaultExceptionHandlerForStatics(e, false);
            }

            // Update the HECI commands based on the platform
            var platformType = new PlatformType(serverSegment);
            HeciCommands.AddRange(from req in HeciFrame.AllHeciCommands
                                  where (req.Definition).IsConfigurationConsistent(platformType, fwFeatures)
                                  select req);

            try
            {
                HandleAdditionalHeciCommands(platformType, fwFeatures);
            }
            catch (Exception e)
            {
                DefaultExceptionHandlerForStatics(e, true);
            }
        }

        /// <summary>
        /// Rebuilds HeciCommands from the definitions already loaded, then merges the extra
        /// commands again. The result is valid only after InitializeHeci has run.
        /// </summary>
        public static void ReInitHeci(ServerSegment serverSegment = ServerSegment.None, FWFeatures fwFeatures = FWFeatures.EMPTY)
        {
            // Update the HECI commands based on the platform
            var platformType = new PlatformType(serverSegment);
            HeciCommands.Clear();
            HeciCommands.AddRange(from req in HeciFrame.AllHeciCommands
                                  where (req.Definition).IsConfigurationConsistent(platformType, fwFeatures)
                                  select req);
            try
            {
                HandleAdditionalHeciCommands(platformType, fwFeatures);
            }
            catch (Exception e)
            {
                DefaultExceptionHandlerForStatics(e, true);
            }
        }

        /// <summary>
        /// Deduplication for HECI uses only the name, and the last entry with each name is kept.
        /// Extra commands are appended after the base ones, so they replace base commands that
        /// share a name.
        /// </summary>
        private static void AddAdditionalHeciCommandsConsistentWithConfig(PlatformType platformType, FWFeatures fwFeatures)
        {
            // Add new commands 
            var additionalHeciCommands = new List<HeciRequest>(from req in HeciFrame.AdditionalHeciCommands
                                                               where (req.Definition).IsConfigurationConsistent(platformType, fwFeatures)
                                                               select req);
            HeciCommands.AddRange(additionalHeciCommands);

            // Filter duplicate commands. Condition for removing commands - HECI with the same name 
            // The last additional command of its type is always used
            HeciCommands = (from heci in HeciCommands.GroupBy(heci => heci.Name).Select(i => i.Last()) select heci).ToList();
        }

        private static void HandleAdditionalHeciCommands(PlatformType platformType, FWFeatures fwFeatures)
        {
            // Looks for the optional extra file in the Cmds folder next to the entry executable.
            // If it is absent, the method returns and the base list is left as it is.
            string heciCmdPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Cmds/hecicmds.xml");
            if (!File.Exists(heciCmdPath)) { return; }
            var document = XDocument.Load(heciCmdPath);
            HeciFrame.InitializeAdditionalCommands(document);

            // Additional processing
            AddAdditionalHeciCommandsConsistentWithConfig(platformType, fwFeatures);
        }

        /// <summary>
        /// Saves a snapshot of every HECI command, filtered or not, to the HECIRequests setting, in
        /// the format that InitializeHeci reads back.
        /// </summary>
        public void SerializeAndSaveHECIRequests()
        {
            List<FrameBasicInfo> heciCommandsBasicInfo = new List<FrameBasicInfo>();
            foreach (var cmd in HeciFrame.AllHeciCommands)
            {
                heciCommandsBasicInfo.Add(new FrameBasicInfo(cmd.Name, cmd.Definition.PlatformMask, cmd.Data, CommandType.HECI, cmd.Definition.FeaturesRequired));
            }

            using (var serializedCmds = new MemoryStream())
            {
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(serializedCmds, heciCommandsBasicInfo);

                serializedCmds.Position = 0;
                Properties.Settings.Default.HECIRequests = Convert.ToBase64String(serializedCmds.ToArray());
            }
        }

        /// <summary>
        /// Owner-draw handler shared by both tab controls. It paints the tab background, draws
        /// centered text that is grey when the tab is unavailable, and overlays green when the tab
        /// is active. It also shows one pending availability tooltip and stores the tab position
        /// used by ShowTabsNumbers. Any error, including a sender that is not a TabControl, goes to
        /// the instance exception handler.
        /// </summary>
        private void DrawOnTabPage(object sender, DrawItemEventArgs e)
        {
            try
            {
                var senderTabControl = sender as TabControl;
                if (senderTabControl == null) throw new NullReferenceException();
                var tabPage = senderTabControl.TabPages[e.Index];

                // Only the inside of the tab: Mono's bounds include the tab's border, which shows
                // the selected tab.
                using (var brush = new SolidBrush(tabPage.BackColor))
                    e.Graphics.FillRectangle(brush, Rectangle.Inflate(e.Bounds, -2, -2));

                // The text size is measured once and reused by both the normal and the green
                // redraw.
                var sizeF = e.Graphics.MeasureString(tabPage.Text, e.Font);
                using (var brush = new SolidBrush(TabAvailable(tabPage) ? tabPage.ForeColor : SystemColors.GrayText))
                {
                    // For side-aligned tabs the text runs vertically, so the width and height of
                    // the bounds are swapped when centering. For horizontal tabs with bounds
                    // 100×20 and text 60×14, the text starts at Left+20 and Top+3+1.
                    if (senderTabControl.Alignment == TabAlignment.Left || senderTabControl.Alignment == TabAlignment.Right)
                    {
                        e.Graphics.DrawString(tabPage.Text, e.Font, brush, e.Bounds.Left + (e.Bounds.Height - sizeF.Width) / 2, e.Bounds.Top +
                            (e.Bounds.Width - sizeF.Height) / 2 + 1, new StringFormat(StringFormatFlags.DirectionVertical));
                    }
                    else
                    {
                        e.Graphics.DrawString(tabPage.Text, e.Font, brush, e.Bounds.Left + (e.Bounds.Width - sizeF.Width) / 2, e.Bounds.Top +
                            (e.Bounds.Height - sizeF.Height) / 2 + 1, new StringFormat());
                    }
                }

                var activeTabs = GetActiveTabPages();

                if (activeTabs.Keys.Any(t => t == senderTabControl.TabPages[e.Index]))
                {
                    // A tab counts as active when any flag recorded for it in GetActiveTabPages is
                    // true. The green fill then covers the full bounds, including the border left
                    // uninset above, and the text is drawn again in black.
                    if (activeTabs[senderTabControl.TabPages[e.Index]].Any(c => c))
                    {
                        using (var brush = new SolidBrush(Color.LightGreen))
                        {
                            e.Graphics.FillRectangle(brush, e.Bounds);
                            if (senderTabControl.Alignment == TabAlignment.Left ||
                                senderTabControl.Alignment == TabAlignment.Right)
                            {
                                e.Graphics.DrawString(tabPage.Text, e.Font, Brushes.Black, e.Bounds.Left + (e.Bounds.Height - sizeF.Width) / 2,
                                    e.Bounds.Top + (e.Bounds.Width - sizeF.Height) / 2 + 1, new StringFormat(StringFormatFlags.DirectionVertical));
                            }
                            else
                            {
                                e.Graphics.DrawString(senderTabControl.TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds.Left + (e.Bounds.Width - sizeF.Width) / 2f, e.Bounds.Top + (e.Bounds.Height - sizeF.Height) / 2f + 1);
                            }
                        }
                    }
                }

                // A message stored in the page's Tag is shown once as a tooltip for three seconds,
                // then cleared so that later repaints do not show it again.
                if (tabPage.Tag != null)
                {
                    toolTip_TabAvailability.Show(tabPage.Tag.ToString(), tabPage, e.Bounds.X + 3, e.Bounds.Y + 3, 3000);
                    tabPage.Tag = null;
                }

                ToolTip tt = null;
                if (_tabPageNaviHints.TryGetValue(tabPage, out tt))
                {
                    // The tab's top-left corner, raised by 5 pixels, is stored in the hint
                    // tooltip's Tag. ShowTabsNumbers shows a hint only for tabs where this has
                    // been set by a paint.
                    _tabPageNaviHints[tabPage].Tag = new Point(e.Bounds.X, e.Bounds.Y - 5);
                }
            }
            catch (Exception exception)
            {
                DefaultExceptionHandler(exception, "Draw On Tab Page");
            }
        }

        /// <summary>
        /// Convenience overload for callers that do not need to know which rule failed.
        /// </summary>
        private bool TabAvailable(TabPage tp)
        {
            TypeOfValidation typeOfValidation = TypeOfValidation.NONE;
            return TabAvailable(tp, ref typeOfValidation);
        }

        /// <summary>
        /// Checks the rules in a fixed order, channel type, then server segment, then the custom
        /// expression, and reports the first one that fails through typeOfValidation. A tab without
        /// an entry in a rule dictionary passes that rule. With no Channel, every tab counts as
        /// available and typeOfValidation is left unchanged.
        /// </summary>
        private bool TabAvailable(TabPage tp, ref TypeOfValidation typeOfValidation)
        {
            // Handles displaying of availability of the selected tab (SVServicing, System Information, etc..)
            if (Channel != null)
            {
                HashSet<ChannelType> validChannels;
                if (_tabValidChannels.TryGetValue(tp, out validChannels) &&
                    !validChannels.Contains(Channel.Type))
                {
                    typeOfValidation = TypeOfValidation.CHANNELS;
                    return false;
                }

                HashSet<ServerSegment> validPlatforms;
                if (_tabValidPlatforms.TryGetValue(tp, out validPlatforms) &&
                    !validPlatforms.Contains(Platform.PlatformType.ServerSegment))
                {
                    typeOfValidation = TypeOfValidation.PLATFORMS;
                    return false;
                }

                Tuple<ValidationExpresion, string> validExpresion;
                if (_tabValidExpresion.TryGetValue(tp, out validExpresion) &&
                    !_tabValidExpresion[tp].Item1())
                {
                    typeOfValidation = TypeOfValidation.EXPRESION;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// If the selected tab has become unavailable, the first available tab in page order is
        /// selected. If no tab is available, the selection stays. The refresh at the end makes
        /// DrawItem repaint the grey and green states either way.
        /// </summary>
        private void RefreshTabAvailability(TabControl tc)
        {
            if (!TabAvailable(tc.SelectedTab))
            {
                foreach (TabPage page in tc.TabPages)
                {
                    if (TabAvailable(page))
                    {
                        tc.SelectTab(page);
                        break;
                    }
                }
            }

            tc.Refresh();
        }

        /// <summary>
        /// Shows a one-character shortcut hint over each tab of tabConSMB that has a recorded
        /// position, for five seconds.
        /// </summary>
        private void ShowTabsNumbers()
        {
            for (int i = 0; i < tabConSMB.TabCount; i++)
            {
                var tabPage = tabConSMB.TabPages[i];
                ToolTip toolTip = null;
                if (_tabPageNaviHints.TryGetValue(tabPage, out toolTip) && toolTip.Tag != null)
                {
                    // Tabs 1 to 9 get digits and later tabs get capital letters: i = 0 gives 49,
                    // the character '1'; i = 8 gives '9'; i = 9 gives 65, the character 'A'.
                    var num = (i + 1 + (i > 8 ? 55 : 48));
                    char c = Convert.ToChar(num);
                    toolTip.Show(c.ToString(), tabPage, (Point)toolTip.Tag, 5000 /* 5 seconds to display */);
                }
            }
        }

        /// <summary>
        /// Hides the hints of both tab controls, since it iterates every registered tooltip and not
        /// only those of tabConSMB.
        /// </summary>
        private void HideTabsNumbers()
        {
            foreach (var toolTip in _tabPageNaviHints)
            {
                toolTip.Value.Hide(toolTip.Key);
            }
        }


        /// <summary>
        /// Runs the shared selecting logic, then raises the page-changed notification. Errors are
        /// caught here because this is an event handler.
        /// </summary>
        private void tabConSMB_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                TabPageSelecting(sender, e);
                OnTabPageChanged();
            }
            catch (Exception exception)
            {
                DefaultExceptionHandler(exception, "Tab Page selecting");
            }
        }

        /// <summary>
        /// Unlike tabConSMB_Selecting, this handler neither raises OnTabPageChanged nor catches
        /// exceptions.
        /// </summary>
        private void tabCommunication_Selecting(object sender, TabControlCancelEventArgs e)
        {
            TabPageSelecting(sender, e);
        }
        #region TabColor
        /// <summary>
        /// Both tab controls share the same owner-draw logic in DrawOnTabPage.
        /// </summary>
        private void tabConSMB_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawOnTabPage(sender, e);
        }

        private void tabCommunication_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawOnTabPage(sender, e);
        }
        #endregion
    }
}
