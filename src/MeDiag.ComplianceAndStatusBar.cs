/*
 * Builds and filters the MeDiag compliance test list and runs the interactive test prompts from a
 * polling timer. It also shows the forced or detected firmware platform and features on the status
 * strip and drives the raw IPMI and raw diagnostic request grids, the input key filters, the
 * message catalog combo box, and the buttons that add commands to the chart and OEM capture views.
 * UpdateTestsList is the central step: it sets each test's Enabled flag from the channel, platform
 * segment, firmware state and feature flags, sorts the tests and repopulates the list view.
 * Create_TestsListView, SetMandatoryTests and OverrideFwFeatures all lead into that refresh.
 * GuiTimer_Tick polls _complianceTestControler.GlobalTestsState and exchanges prompts and answers
 * with the running tests through PopRequestToUser and PushResponseFromUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.IO;
    
//MEDiag
using BELBERIA.ComplianceTests;
using BELBERIA.ComplianceTests.ComplianceParameter;
using BELBERIA.Properties;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;
/*** for the flow control in general */
using System.Text;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region MEDiag

        #region GUI setup complianceTest

        /// <summary>
        /// Each test first adds its own item through AddToListView so the columns can be sized from
        /// real content; UpdateTestsList then replaces these items with the filtered, sorted set.
        /// </summary>
        private void Create_TestsListView()
        {
            Tests_listView.Items.Clear();

            foreach (IComplianceTest test in _complianceTestControler.TestsArray)
            {
                test.AddToListView(Tests_listView);    
            }

            Tests_listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            // The header-size calls run after the content sizing, so columns 0, 5 and 6 end up as
            // wide as their header text whatever their content.
            Tests_listView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.HeaderSize);
            Tests_listView.AutoResizeColumn(5, ColumnHeaderAutoResizeStyle.HeaderSize);
            Tests_listView.AutoResizeColumn(6, ColumnHeaderAutoResizeStyle.HeaderSize);
            Results_listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // Check boxes are turned on before UpdateTestsList re-adds the items, so every listed
            // item carries a check box.
            Tests_listView.CheckBoxes = true;
            UpdateTestsList();
        }

        /// <summary>
        /// Updates GUI and the enabled flag of all tests. Should be called after channel was opened or FW type or version changed. 
        /// Also if user override FW features. If the test can be performed on current configuration then 'Enable' flag will be 
        /// true and tes will appear in the GUI.
        /// </summary>
        private void UpdateTestsList()
        {
            IgnitionDiagnostics.Fwsts1CurrentStateType meState;
            bool AllFeatureAvailable;
            ListViewItem[] items;
            try
            {
                // Without a channel the state stays DisabledByHW, which is never NormalOperation,
                // so no test can pass the state check below.
                meState = IgnitionDiagnostics.Fwsts1CurrentStateType.DisabledByHW;
                //If communication channel is established, check current fw state.
                if (Channel != null)
                {
                    meState = Platform.GetFWState();
                }

                // The checks form one else-if chain, and the first one that fails disables the
                // test. The first branch catches a null Channel or an unset segment, so
                // Channel.Type in the second branch is read only when a channel exists.
                foreach (var test in _complianceTestControler.TestsArray)
                {
                    //Check if class of platform corresponding to MeConfiguration are required for test
                    if (!(Channel != null && this._complianceTestControler.MeConfiguration.PlatformType.ServerSegment != ServerSegment.NotSet))
                    {
                        test.Enabled = false;
                    }
                    //Check if communication channel is currently in use
                    else if (!test.RequiredChannel.HasFlag(Channel.Type))
                    {
                        test.Enabled = false;
                    }
                    // (genOnly irrelevant) compliance platform core is specified as lwe, cse, etc?
                    else if (!test.RequiredPlatformType.Contains(_complianceTestControler.MeConfiguration.PlatformType.ServerSegment))
                    {
                        test.Enabled = false;
                    }
                    // is FW currently in right mode?
                    else if (meState != IgnitionDiagnostics.Fwsts1CurrentStateType.NormalOperation)
                    {
                        test.Enabled = false;
                    }
                    // is current platform core supporting compliance platform features (uma, amt1/3pp, etc...)
                    else
                    {
                        // Every flag from AllFWFeaturesFlags that the test requires must also be
                        // set in the configuration's Features. For example, a test requiring flags
                        // A and B on a configuration with only A finds B missing, stops the loop
                        // and is disabled.
                        AllFeatureAvailable = true;
                        foreach (var feature in Common.Utils.AllFWFeaturesFlags)
                        {
                            if (test.RequiredFeatures.HasFlag(feature))
                                if (!_complianceTestControler.MeConfiguration.Features.HasFlag(feature))
                                {
                                    AllFeatureAvailable = false;
                                    break;
                                }
                        }
                        test.Enabled = AllFeatureAvailable;
                    }
                }

                // Sorting happens before the items are collected, so the list view follows the
                // array's sorted order.
                _complianceTestControler.TestsArray.Sort();

                // The segment used for listing is the configured one, or ServerSegment.All when
                // none is set, whether it is forced or read from a live platform.
                ServerSegment platformSegment;
                //With forced platform, indicate tests possible to run as if running on platform, ignoring actual 'live' platform
                if (_complianceTestControler.MeConfiguration.PlatformType.ServerSegment != ServerSegment.NotSet)
                {
                    platformSegment = _complianceTestControler.MeConfiguration.PlatformType.ServerSegment;
                }
                else
                {
                    platformSegment = ServerSegment.All;
                }
                // Only tests whose RequiredPlatformType contains that exact segment are listed.
                // This filter is separate from Enabled, so disabled tests for the segment still
                // appear.
                items = _complianceTestControler.TestsArray
                    .Where(t => t.RequiredPlatformType.Contains(platformSegment))
                    .Select(t => t.ListItem).ToArray();
                // A ListViewItem cannot be added while it already belongs to a list view, so the
                // old items are removed before the filtered ones go back in.
                Tests_listView.Items.Clear();
                Tests_listView.Items.AddRange(items);

                //Actually list compliance tests in GUI

                ComplianceTestsGroupsCheckBoxComponentsUpdate(platformSegment);
            }
            catch (Exception ex)
            {
                // On any failure every test is switched off, and the group check boxes are
                // refreshed for all segments.
                foreach (var test in _complianceTestControler.TestsArray)
                {
                    test.Enable = false;
                }
                ComplianceTestsGroupsCheckBoxComponentsUpdate(ServerSegment.All);

                // A MeDiagException has ShowMessageBox cleared before it goes to
                // DefaultExceptionHandler.
                if (ex is MeDiagException)
                {
                    (ex as MeDiagException).ShowMessageBox = false;
                }
                DefaultExceptionHandler(ex);
            }
        }

        /// <summary>
        /// The list is refreshed first so Enabled matches the current configuration. Checked is
        /// then set on every mandatory test, enabled or not.
        /// </summary>
        private void SetMandatoryTests(bool onoff)
        {
            UpdateTestsList();
            foreach (IComplianceTest test in _complianceTestControler.TestsArray)
            {
                if (test.Mandatory)
                {
                    test.Checked = onoff;
                }
            }
        }
        #endregion

        #region GUI

        /// <summary>
        /// An initialization of the timer
        /// </summary>
        private void GuiTimerInit()
        {
            // The tick runs every 200 ms until the idle state stops the timer, so the timer must
            // be started again when a new test run begins.
            GuiTimer.Interval = 200;
            GuiTimer.Start();
        }

        private void GuiTimer_Tick(object sender, EventArgs e)
        {
            // The tick acts as a small state machine on the controller's global state. Idle hides
            // the requester, Running relays prompts and answers, and Finished and Canceled show a
            // closing message for a number of ticks before they switch the controller back to
            // idle.
            switch (_complianceTestControler.GlobalTestsState)
            {
                case GlobalTestsStateType.TestsIdle:
                    testsRequester.Hide();
                    MessageShowCnt = 0;
                    GuiTimer.Stop();
                    break;

                case GlobalTestsStateType.TestsRunning:
                    // if DR here not none, there was dialog input on last request,
                    // return the value to the test.
                    if (testsRequester.DialogResult != System.Windows.Forms.DialogResult.None)
                    {
                        TestsRequester.ResponseFromUser r = new TestsRequester.ResponseFromUser()
                        {
                            Result = testsRequester.DialogResult,
                            Value = testsRequester.UserInput
                        };
                        _complianceTestControler.PushResponseFromUser(r);
                        testsRequester.DialogResult = System.Windows.Forms.DialogResult.None;
                        testsRequester.Show("Performing tests. Please wait...", "Interactive tests", requesterBoxLocation);
                    }
                    // On the first tick of a run, when the previous tick saw a different state,
                    // the waiting message is shown once.
                    if (_lastGlobalTestsStateType != GlobalTestsStateType.TestsRunning)
                    {
                        testsRequester.Show("Performing tests. Please wait...", "Interactive tests", requesterBoxLocation);
                    }

                    TestsRequester.RequestToUser request;
                    // At most one request is taken per tick, so queued prompts are shown one tick
                    // apart.
                    if (_complianceTestControler.PopRequestToUser(out request))
                    {
                        // A request with an OK or Cancel button becomes either an input prompt or
                        // a button prompt. A request with neither button is shown as a plain
                        // message that needs no answer.
                        if (request.ShowOkButton || request.ShowCancelButton)
                        {
                            if (request.RequestInput)
                            {
                                // The out value is not used here; the text sent back to the test
                                // is read from testsRequester.UserInput once a DialogResult is
                                // set.
                                string input;
                                testsRequester.ShowInput(request.Message, "Interactive tests", request.ShowOkButton, request.ShowCancelButton,
                                                         requesterBoxLocation, out input);
                            }
                            else
                            {
                                testsRequester.Show(request.Message, "Interactive tests", requesterBoxLocation,
                                    request.ShowOkButton, request.ShowCancelButton);
                            }
                        }
                        else
                        {
                            testsRequester.Show(request.Message, "Interactive tests", requesterBoxLocation);
                        }
                    }
                    // The counter is kept at zero while tests run, so the Finished and Canceled
                    // countdowns always start from zero.
                    MessageShowCnt = 0;
                    break;

                case GlobalTestsStateType.TestsFinished:
                    testsRequester.Show("Tests have been completed.", "Tests completed", requesterBoxLocation);
                    // The counter goes from 0 to 10 over ten ticks, and the eleventh tick sets the
                    // state to idle. The completion message therefore stays up for eleven ticks
                    // before the next tick hides it.
                    if (MessageShowCnt < 10)
                    {
                        MessageShowCnt++;
                    }
                    else
                    {
                        _complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsIdle;
                        MessageShowCnt = 0;
                    }
                    break;

                case GlobalTestsStateType.TestsCanceled:
                    testsRequester.Show(guiMessageBoxText, "Tests interrupted", requesterBoxLocation);
                    // The canceled message uses the same countdown with a limit of 15, so it stays
                    // up for sixteen ticks. Its text comes from guiMessageBoxText, which is filled
                    // elsewhere.
                    if (MessageShowCnt < 15)
                    {
                        MessageShowCnt++;
                    }
                    else
                    {
                        _complianceTestControler.GlobalTestsState = GlobalTestsStateType.TestsIdle;
                        MessageShowCnt = 0;
                    }
                    break;
            }
            // The state is recorded after the switch, including a change to idle made above, so
            // the next tick can detect the start of a run. The break button is enabled only while
            // tests are running.
            _lastGlobalTestsStateType = _complianceTestControler.GlobalTestsState;
            BT_CmpTestsBreak.Enabled = _lastGlobalTestsStateType == GlobalTestsStateType.TestsRunning;
            // Each tick blocks the UI thread for a further 100 ms after the update.
            Thread.Sleep(100);
        }

        /// <summary>
        /// Appends a hex dump to the text box, 16 bytes per row: a four-digit hex offset, the bytes
        /// as hex pairs, then the same bytes as characters with '.' for unprintable ones. For 20
        /// bytes there are two rows; the second row starts at offset 0010 and holds four bytes
        /// followed by blank padding. Existing text is kept, and an empty array adds nothing but
        /// still sets the font.
        /// </summary>
        private void HexAsciiSimpleView(TextBox myTextBox, byte[] data)
        {
            int numBytes = data.GetLength(0);
            int dataIndex = 0;
            int charIndex = 0;
            int i;
            ushort byteOffset = 0;
            StringBuilder hexOutput = new StringBuilder();
            Font formatFont = new Font("Courier", 8, FontStyle.Regular);
            myTextBox.Font = formatFont;

            if (data.GetLength(0) > 0)
            {
                do
                {
                    // The offset is the row number times 16, so row 2 prints 0020.
                    hexOutput.Append((byteOffset * 0x10).ToString("X4") + "  ");
                    // The row's start index is kept so the character pass reads the same 16 bytes
                    // as the hex pass.
                    charIndex = dataIndex;
                    for (i = 0; i < 16; i++)
                    {
                        if (dataIndex < numBytes)
                        {
                            hexOutput.Append(data[dataIndex].ToString("X2") + " ");
                        }
                        else
                        {
                            // Past the end of the data, three spaces stand in for each missing "XX
                            // " so the character column stays aligned on the last row.
                            hexOutput.Append("   ");
                        }

                        // The index grows even past the data, so it reaches or passes numBytes
                        // after the last partial row and the loop ends.
                        dataIndex++;
                    }
                    hexOutput.Append("    ");
                    for (i = 0; i < 16; i++)
                    {
                        if (charIndex < numBytes)
                        {
                            hexOutput.Append(Utils.IsPrintableChar((char)data[charIndex]) ? ((char)data[charIndex]).ToString() : ".");
                        }
                        else
                        {
                            hexOutput.Append(" ");
                        }

                        charIndex++;
                    }
                    hexOutput.Append("\n");
                    // Each row is appended as soon as it is complete, and the builder is cleared
                    // for the next row.
                    myTextBox.AppendText(hexOutput.ToString());
                    byteOffset++;
                    hexOutput.Clear();
                }
                while (dataIndex < numBytes);
            }
        }

        #region SET INFO FROM FW

        private void toolStripSplitButtonInterface_ForeColorChanged(object sender, EventArgs e)
        {
            // The accessible description mirrors the color's ToString text, for example "Color
            // [Green]". It follows every ForeColor change, including the one made in
            // OverrideFwFeatures.
            toolStripSplitButtonInterface.AccessibleDescription = toolStripSplitButtonInterface.ForeColor.ToString();
        }

        private void toolStripSplitButtonFwType_ForeColorChanged(object sender, EventArgs e)
        {
            toolStripSplitButtonFwType.AccessibleDescription = toolStripSplitButtonFwType.ForeColor.ToString();
        }
        #endregion

        /// <summary>
        /// Forces a platform with all of its supported features, or releases both overrides, then
        /// compares the configuration before and after. Only a real change is passed to
        /// OnPlatformConfigChanged, but the status text, tooltip and test update are refreshed in
        /// every case.
        /// </summary>
        private void OverrideFwFeatures(bool enforceAllToOn, PlatformType platformType)
        {
            // Read from what is cached and forced: a refresh from the firmware needs a channel.
            var oldConfig = Platform.GetMEConfig(false, false);
            if (enforceAllToOn)
            {
                // The feature values are summed as ulong and cast back to a flags value. For flags
                // 0x1 and 0x4 the result is 0x5.
                FWFeatures allfeaturesAllTech = (FWFeatures)MeConfigType.FeaturesSupportedAndExposed(platformType.ServerSegment).Aggregate<FWFeatures, ulong>(0, (a, c) => (a + (ulong)c));
                // The platform type is forced before the features, and both calls pass true to
                // switch the override on.
                Platform.ForcePlatformType(true, platformType.ServerSegment);
                Platform.ForceFWFeatures(true, allfeaturesAllTech);

            }
            else
            {
                // Releasing passes false to both overrides, with ServerSegment.Default and an
                // all-ones feature mask as the values.
                Platform.ForcePlatformType(false, ServerSegment.Default);
                Platform.ForceFWFeatures(false, unchecked((FWFeatures)(-1)));
            }
            // The configuration is re-read the same way as before, so the comparison sees only
            // what the override calls changed.
            var newConfig = Platform.GetMEConfig(false, false);
            if (HasPlatformConfigChanged(oldConfig, newConfig))
            {
                //Update features in list of sdk tests and GUI.
                if (Channel != null && Channel.IsOpen)
                    OnPlatformConfigChanged(newConfig, Channel.Type);
                else
                    OnPlatformConfigChanged(newConfig, ChannelType.PciBus);
            }
            // Setting the color also raises the ForeColorChanged handler, which updates the
            // button's accessible description.
            toolStripSplitButtonFwType.ForeColor = System.Drawing.Color.Green;
            // After a release the platform read from the firmware is shown again.
            toolStripSplitButtonFwType.Text = (enforceAllToOn ? platformType : Platform.PlatformType).Name;
            // The " (forced)" suffix is added only when forcing and the platform now reports a
            // segment other than NotSet.
            if (enforceAllToOn && Platform.PlatformType.ServerSegment != ServerSegment.NotSet)
            {
                toolStripSplitButtonFwType.Text += " (forced)";
            }
            PlatformConfigTooltipUpdate();
            ComplianceTestUpdate();
        }
        private void PrepareInterfaceStatusDisplay()
        {
            // The status button shares the drop-down of the Interface menu, so both open the same
            // items. Each item then gets the main menu strip's font.
            toolStripSplitButtonInterface.DropDown = interfaceToolStripMenuItem.DropDown;
            foreach (ToolStripMenuItem item in toolStripSplitButtonInterface.DropDownItems)
            {
                item.Font = menuStrip1.Font;
            }
            // Mono adds the drop-down arrow to the fixed width of these buttons, so they no longer
            // fit their one-button strips and move to the overflow: give the arrow back.
            foreach (ToolStripDropDownButton button in new[] { toolStripSplitButtonInterface, toolStripSplitButtonFwType })
            {
                // The width shrinks by the amount the preferred size exceeds it. A button 100
                // pixels wide that prefers 112 becomes 88 pixels wide.
                button.Width -= button.GetPreferredSize(Size.Empty).Width - button.Width;
                // The owning strip is laid out again so it re-evaluates whether the button fits or
                // goes to the overflow.
                button.Owner.PerformLayout();
            }
            // Mono's stand-in font is wider than the designer's, and the fixed 140-pixel status
            // labels would cut off the adapter ID or user name.
            stripStatusLabel1.AutoSize = stripStatusLabel2.AutoSize = true;
        }

        /// <summary>
        /// The override items move between the Files menu and the FW-type button's menu. Mono's
        /// Add leaves an item in the menu it was last shown in (and drawn there), so it is taken
        /// out first.
        /// </summary>
        private static void RemoveFromOwner(IEnumerable<ToolStripMenuItem> items)
        {
            // Items that have no owner yet are skipped, and the others are detached from whichever
            // menu holds them.
            foreach (ToolStripMenuItem item in items)
            {
                if (item.Owner != null)
                    item.Owner.Items.Remove(item);
            }
        }

        private void fillOverridePlatformToolStripMenuItems(object sender, EventArgs e)
        {
            // The submenu is emptied and the shared override items are detached before they are
            // added again, so each item appears only once.
            setAllFeaturesONToolStripMenuItem.DropDownItems.Clear();
            RemoveFromOwner(overrideOnPlatformMenuItems);
            setAllFeaturesONToolStripMenuItem.DropDownItems.AddRange(this.overrideOnPlatformMenuItems.ToArray());
        }

        /// <summary>
        /// A new context menu is built on every opening. Its items copy the text and click handlers
        /// of the main menu items, except the override items, which are the same shared objects
        /// moved from the Files menu.
        /// </summary>
        void toolStripSplitButtonFwType_DropDownOpening(object sender, EventArgs e)
        {
            ContextMenuStrip dropDown = new ContextMenuStrip();
            dropDown.Renderer = new ToolStripMenuItemCustomRenderer();
            ToolStripMenuItem menuItem;
            //Menu item: get actual platform type
            menuItem = new ToolStripMenuItem(getPlatformTypeToolStripMenuItem.Text, null, getPlatformTypeToolStripMenuItem_Click);
            // The platform-type query is always offered. The auto-get toggle and the override
            // submenu are added only in the advanced view.
            dropDown.Items.Add(menuItem);
            //If advanced mode, subscribe menu items: 
            //auto
            //all-onn <platform>
            //<list of forced features>
            if (Settings.Default.gView.Equals(ADVANCED_VIEW))
            {
                //Menu item: select/unselect autoGet mode
                menuItem = new ToolStripMenuItem(autoGetToolStripMenuItem.Text, null, autoGetToolStripMenuItem_Click);
                // The auto-get entry mirrors the main menu's check state and uses the same click
                // handler.
                menuItem.Checked = autoGetToolStripMenuItem.Checked;
                dropDown.Items.Add(menuItem);

                //Menu item: other platforms and all features
                //Menu item: setAllFeaturesONToolStripMenuItem
                menuItem = new ToolStripMenuItem(setAllFeaturesONToolStripMenuItem.Text);

                // The shared override items must leave the Files menu before they are added here.
                RemoveFromOwner(overrideOnPlatformMenuItems);
                foreach (var subitem in overrideOnPlatformMenuItems)
                {
                    menuItem.DropDownItems.Add(subitem);
                }

                //If channel connected through IPMI, all menu items should be grayed.
                if (Channel != null && ChannelType.Ipmi == Channel.Type)
                {
                    // On an IPMI channel, only the IMC platform entry and the current all-features
                    // entry stay enabled. Entries are matched by their displayed text.
                    string imcPlatform = Common.PlatformType.ServerSegmentToNameDic[ServerSegment.IMC];
                    foreach (var subitem in menuItem.DropDownItems)
                    {
                        ToolStripMenuItem tsmi = subitem as ToolStripMenuItem;
                        if (tsmi.Text != imcPlatform &&
                            tsmi.Text != currentAllFeaturesToolStripMenuItem.Text)
                        {
                            tsmi.Enabled = false;
                        }
                    }
                }

                dropDown.Items.Add(menuItem);
            }
            //Add items for supported features. Features are grayed, they are indicator/legend
            List<ToolStripMenuItem> featureItems = new List<ToolStripMenuItem>();

            // Feature flags are listed as a disabled legend. The all-ones and zero values are
            // skipped, and so are flags the platform does not report or that have no name for the
            // current platform type.
            foreach (FWFeatures flag in Common.Utils.GetAllEnumValues<FWFeatures>())
            {
                if ((long)flag == (-1))//all flags
                    continue;
                if (flag == 0)//none
                    continue;
                string flagName = Utils.GetFeatureName(flag, Platform.PlatformType);
                if (Platform.FWFeatures.HasFlag(flag) && flagName != string.Empty)
                {
                    featureItems.Add(new ToolStripMenuItem(flagName));
                }
            }
            // The separator is added only when at least one feature follows it.
            if (featureItems.Count > 0)
                dropDown.Items.Add("-");//separator
            foreach (var featureItem in featureItems)
            {
                featureItem.Enabled = false;
            }
            dropDown.Items.AddRange(featureItems.ToArray());
            // The button's drop-down is replaced with the newly built menu.
            toolStripSplitButtonFwType.DropDown = dropDown;
        }
        private void toolStripSplitButtonInterface_DropDownOpening(object sender, EventArgs e)
        {
            // This calls the Interface menu's own opening handler, whose drop-down this button
            // shares.
            interfaceToolStripMenuItem_DropDownOpening(sender, e);
        }
        #endregion
        /// <summary>
        /// Disable unwanted parameter, this is RawIPMIcheckBox's _CheckedChanged event call back function. If RawIPMIcheckBox is checked, this will disable following GUI components
        /// 1. DG_IpmiCmds_CMDREQ
        /// 2. flowLayoutPanelRmcppGroups
        /// 3. DG_IpmiCmds_CMDRES
        /// 4. COMB_IpmiCmds
        /// </summary>
        private void RawIPMIcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (RawIPMIcheckBox.Checked)
            {
                DG_IpmiCmds_CMDREQ.Enabled = false;
                flowLayoutPanelRmcppGroups.Enabled = false;
                DG_IpmiCmds_CMDRES.Enabled = false;
                COMB_IpmiCmds.Enabled = false;
                // Raw mode makes the whole request grid editable and disables the structured
                // request controls.
                DG_IpmiCmds_REQ.ReadOnly = false;
                // Mono keeps the designer's column ReadOnly flags once the grid is writable.
                foreach (DataGridViewColumn column in DG_IpmiCmds_REQ.Columns) column.ReadOnly = false;
            }
            else
            {
                DG_IpmiCmds_CMDREQ.Enabled = true;
                flowLayoutPanelRmcppGroups.Enabled = true;
                DG_IpmiCmds_CMDRES.Enabled = true;
                COMB_IpmiCmds.Enabled = true;
                // Leaving raw mode sets only the grid's ReadOnly flag. The column flags stay
                // cleared, but the grid-level flag alone blocks editing.
                DG_IpmiCmds_REQ.ReadOnly = true;
            }
        }

        /// <summary>
        /// This is textTestTimeout's keypress event call back function. This will validate if input in textTestTimeout is numerical
        /// If not, the input will be rejected
        /// </summary>
        private void textTestTimeout_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key before it reaches the text box; keys accepted
            // by IsValidCharForDecInput pass through.
            if (IsValidCharForDecInput(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void rtfReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region OEM capture tab
        private void crashDumpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #endregion
        /// <summary>
        /// Get the test from test list and check which platform it applies to, the result will be copied to Platform Type ToolTip for reference
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Tests_listView_Click(object sender, EventArgs e)
        {
            if (Tests_listView.SelectedItems.Count == 0)
            {
                return;
            }

            // The test is found by the identity of its list item. When no test owns the selected
            // item, NullReferenceException is thrown.
            var listItem = Tests_listView.SelectedItems[0];
            var test = _complianceTestControler.TestsArray.FirstOrDefault(t => t.ListItem == listItem);
            if (test == null)
            {
                throw new NullReferenceException();
            }
            string group = Platforms.GetGroup(test.RequiredPlatformType);
            // The tooltip appears only for disabled tests and lists the channels, platforms (with
            // the group in parentheses when GetGroup returns one) and features the test needs. It
            // is shown at the item's position for 3000 ms.
            if (!test.Enabled)
            {
                complianceTestsToolTip.Show(
                    string.Format("Available using:\r\nChannel(s): {0}\r\nPlatform(s): {1}{2}\r\nFeature(s): {3}",
                    test.RequiredChannel,
                    PlatformType.ServerSegmentsToString(test.RequiredPlatformType),
                    group != null ? "(" + group + ")" : string.Empty,
                    test.RequiredFeatures),
                    Tests_listView,
                    listItem.Position,
                    3000
                );
            }
        }

        /// <summary>
        /// Hide the tooltip when the cursor leave the test listview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tests_listView_Leave(object sender, EventArgs e)
        {
            // Hiding the tooltip on Leave ends a hint that would otherwise stay up for its full
            // 3000 ms.
            complianceTestsToolTip.Hide(Tests_listView);
        }

        #region MESSAGE AUTHENTICATION CODE (MAC) cryptography
        private void textTestMIC_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The MIC field uses the same decimal key filter as the timeout field.
            if (IsValidCharForDecInput(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void textTestMICAddressBMC_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The BMC address field accepts only keys that IsValidCharForHexInput allows.
            if (IsValidCharForHexInput(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        #endregion

        #region Diagnostic 
        private void reqDiagnostic_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the data cell, column 5 of row 0, drives the length calculation.
            if (e.RowIndex != 0 || e.ColumnIndex != 5)
            {
                return;
            }
            DataGridView grid = sender as DataGridView;
            if (grid != null)
            {
                // The length is the parsed data byte count plus 2. Data that parses to 3 bytes
                // gives 5, shown as "05", while 254 bytes gives 256, which is over 0xFF and shown
                // as "Invalid".
                int data_length = Utils.StringToByteArray(grid.Rows[0].Cells[5].Value.ToString().Trim()).Length + 2;
                // The handler is detached around the write to the length cell, so that write
                // raises no nested call.
                this.myReqData.CellValueChanged -= new DataGridViewCellEventHandler(this.reqDiagnostic_CellValueChanged);
                grid.Rows[0].Cells[2].Value = data_length > 0xff ? "Invalid" : data_length.ToString("X2");
                this.myReqData.CellValueChanged += new DataGridViewCellEventHandler(this.reqDiagnostic_CellValueChanged);
            }
        }

        private void RawDiagCmdCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Raw mode swaps the grid into a hand-editable frame. It keeps the original type
            // column and cell in fields so leaving raw mode can put them back, which means the
            // enter path must run before the leave path.
            if (RawDiagCmdCheckBox.Checked)
            {
                dataBytes.Enabled = false;
                RespDataBytes.Enabled = false;
                this.flowLayoutPanelDiagGroup.Enabled = false;
                this.SMBusCmd.Enabled = false;

                this.myReqData.ReadOnly = false;
                // Mono keeps the designer's column ReadOnly flags once the grid is writable.
                foreach (DataGridViewColumn column in myReqData.Columns) column.ReadOnly = false;
                // Cells 0, 2 and 4 stay read-only: 2 holds the computed length, and 4 receives the
                // next sequence number as two hex digits.
                this.myReqData.Rows[0].Cells[0].ReadOnly = true;
                this.myReqData.Rows[0].Cells[2].ReadOnly = true;
                this.myReqData.Rows[0].Cells[4].Value = DiagnosticCommand.NextSequenceNumber.ToString("X2");
                this.myReqData.Rows[0].Cells[4].ReadOnly = true;
                _typeColumn = myReqData.Columns[1];
                _typeCell = myReqData.Rows[0].Cells[1];
                // The type column becomes a combo box offering two raw frame requests, shown by
                // their TypeCode. The old type value is then copied into the new cell.
                _rawTypeColumn = new DataGridViewComboBoxColumn
                {
                    HeaderText = "Type",
                    DataSource = new[]{
                        new RawDiagnosticFrameRequest(true),
                        new RawDiagnosticFrameRequest(false)
                    },
                    DisplayMember = "TypeCode"
                };
                myReqData.Columns.RemoveAt(1);
                myReqData.Columns.Insert(1, _rawTypeColumn);
                myReqData.Rows[0].Cells[1].Value = _typeCell.Value;
                // The length handler is attached only in raw mode, and the leave path detaches it.
                myReqData.CellValueChanged += new DataGridViewCellEventHandler(this.reqDiagnostic_CellValueChanged);

            }
            else
            {
                dataBytes.Enabled = true;
                RespDataBytes.Enabled = true;
                this.flowLayoutPanelDiagGroup.Enabled = true;
                this.SMBusCmd.Enabled = true;

                myReqData.ReadOnly = true;
                // The raw combo column is disposed, and the saved column returns to position 1
                // with its saved value.
                _rawTypeColumn.Dispose();
                myReqData.Columns.RemoveAt(1);
                myReqData.Columns.Insert(1, _typeColumn);
                // The original cell's value goes into the new column's cell (under Mono, assigning
                // the cell itself inserts it and the row gets one cell more than its columns).
                myReqData.Rows[0].Cells[1].Value = _typeCell.Value;
                myReqData.CellValueChanged -= new DataGridViewCellEventHandler(this.reqDiagnostic_CellValueChanged);

            }
        }
        #endregion //Diagnostic 

        #region ChartView

        private void diagButtonAddToChart_Click(object sender, EventArgs e)
        {
            try
            {
                var req = SMBusCmd.SelectedItem as DiagnosticRequest;
                // With nothing selected, the thrown exception goes to DefaultExceptionHandler like
                // any other failure.
                if (req == null)
                    throw new NullReferenceException();
                // A new request built from the selected one is added, not the selected combo box
                // item itself.
                this.AddCommandToChart(new DiagnosticRequest(req));
            }
            catch (Exception exc)
            {
                DefaultExceptionHandler(exc);
            }
        }

        private void heciButtonAddToChart_Click(object sender, EventArgs e)
        {
            try
            {
                var req = COMB_HeciCmds.SelectedItem as HeciRequest;
                if (req == null)
                    throw new NullReferenceException();
                this.AddCommandToChart(new HeciRequest(req));
            }
            catch (Exception exc)
            {
                DefaultExceptionHandler(exc);
            }
        }

        private void ipmiButtonAddToChart_Click(object sender, EventArgs e)
        {
            try
            {
                var req = COMB_IpmiCmds.SelectedItem as IpmiRequest;
                if (req == null)
                    throw new NullReferenceException();
                this.AddCommandToChart(new IpmiRequest(req));
            }
            catch (Exception exc)
            {
                DefaultExceptionHandler(exc);
            }
        }

        /// <summary>
        /// The command goes to the chart view, and the tab highlight starts only when it is not
        /// already running. The flag is passed by reference to highlightTab so the feedback handler
        /// can read and change it.
        /// </summary>
        private void AddCommandToChart(Frame req)
        {
            this._chartsView.AddNewCommand(req);
            if (!this.HighlightChartsTab)
            {
                this.HighlightChartsTab = true;
                EventHandler feedbackHandler = delegate (object s, EventArgs e)
                {
                    highlightTab(s, e, ref HighlightChartsTab);
                };
                ButtonFeedback(feedbackHandler);
            }
        }

        #endregion

        #region Automatically clear reports tools CheckBox

        /// <summary>
        /// Method that checks if We have to wipe the reports after succesfully generating them.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkInfoAutoClear_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is stored only while the check box is enabled, so programmatic changes
            // to a disabled box are not saved.
            if (checkInfoAutoClear.Enabled)
            {
                Settings.Default.AutoclearRaports = checkInfoAutoClear.Checked;
            }
        }
        #endregion

        /// <summary>
        /// Method responsible for handling the Log events.
        /// 
        /// We switch between sending frame logging log event or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxShowLog_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxShowLog.Checked)
            {
                // Showing the log routes logger output to LogWindowAppend. Hiding it sets
                // LogMethod to null, and frame logging to the report follows the same check state.
                ComplianceTestLogger.Logger.LogMethod = LogWindowAppend;
            }
            else
            {
                ComplianceTestLogger.Logger.LogMethod = null;
            }
            ComplianceTestLogger.Logger.LogFramesToReport = checkBoxShowLog.Checked;
            Settings.Default.ComplianceTestsShowLog = checkBoxShowLog.Checked;
        }

        private void checkBoxGenerateLog_CheckedChanged(object sender, EventArgs e)
        {
            // The extended report flag on the controller and the saved setting follow the check
            // box together.
            _complianceTestControler.GenerateExtendedReport = checkBoxGenerateLog.Checked;
            Settings.Default.ComplianceTestsGenerateReport = checkBoxGenerateLog.Checked;
        }

        private void generateComplianceTestsReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The report form is shown only when its UserDialogResult is already OK after
                // construction, and the using block disposes it either way.
                using (ComplianceTestReport reportForm = new ComplianceTestReport(ComplianceTestLogger.Logger))
                {
                    if (reportForm.UserDialogResult == DialogResult.OK)
                    {
                        reportForm.ShowDialog(Form.ActiveForm);
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // A missing file while the report form is created or shown leads to a dialog that
                // points the user to the report viewer package needed for the report.
                new HyperlinkMessageBox("Cannot show the report", "Cannot show the report. Please install 'Microsoft Report Viewer 2010 Redistributable Package'. Click the link below to go to download page.", "https://www.microsoft.com/en-us/download/details.aspx?id=6442").ShowDialog();
            }
        }

        #region Susram file parser (Flash Content Dump)
        private void openSusramParserToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Sven Message tab control

        private void tabPgCtrl_Enter(object sender, EventArgs e)
        {
            FillComboBoxSvenCatalogFile(sender, e);
            // Entering the tab fills the combo box, subscribes it to catalog list changes and
            // switches it to owner drawing with a tooltip.
            Common.Communication.SvenFrames.SvenMsgDecoder.CatalogsListChanged += FillComboBoxSvenCatalogFile;
            comboBoxSvenCatalogFile.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxSvenCatalogFile.DrawItem += new DrawItemEventHandler(comboBoxSvenCatalogFile_DrawItem);
            comboBoxSvenCatalogFile.DropDownClosed += comboBoxSvenCatalogFile_HideToolTip;
        }

        private void comboBoxSvenCatalogFile_EnableToolTipShow(object sender, EventArgs e)
        {
            // Tooltips are allowed only between this event and the closing of the drop-down.
            showToolTip = true;
        }

        private void comboBoxSvenCatalogFile_HideToolTip(object sender, EventArgs e)
        {
            showToolTip = false;
            svenCatalogToolTip.Hide(comboBoxSvenCatalogFile);
        }

        private void FillComboBoxSvenCatalogFile(object sender, EventArgs e)
        {
            // Mono repaints the owner-drawn combo while its items are replaced, and its DrawItem
            // handler calls back here: the nested call is skipped.
            if (_fillingSvenCatalogs) { _svenCatalogsRefill |= sender is ComboBox; return; }
            // The guard is reset in the finally block, so an exception during filling does not
            // block later fills.
            _fillingSvenCatalogs = true;
            try
            {
            var selected = comboBoxSvenCatalogFile.SelectedItem;
            // A new binding over the available catalogs is set on each call. Items show Key, and
            // Value is used as the item value.
            comboBoxSvenCatalogFile.DataSource = new BindingSource(Common.Communication.SvenFrames.SvenMsgDecoder.AvailableSvenCatalogs, null);
            comboBoxSvenCatalogFile.DisplayMember = "Key";
            comboBoxSvenCatalogFile.ValueMember = "Value";
            // A ComboBox sender means a call from the combo box's own events or from the refill
            // below. Any other sender, such as the catalog-changed event, gets its previous
            // selection restored.
            comboBoxSvenCatalogFile.Refresh();
            //If change was done in combobox, lists changed handler calls FillComboBoxSvenCatalogFile, 
            //which resets selection. To avoid, restore selection, except when updating from event on available catalogs changed.
            if (!(sender is ComboBox))
                comboBoxSvenCatalogFile.SelectedItem = selected;
            }
            finally
            {
                _fillingSvenCatalogs = false;
            }
            // The skipped repaint call would have refilled an empty selection, taking the first
            // catalog: do it now.
            bool refill = _svenCatalogsRefill && !(sender is ComboBox) && comboBoxSvenCatalogFile.SelectedItem == null;
            // For example, when the catalog list changes, DataSource triggers a repaint. DrawItem
            // sees no selection and calls in with the combo box as sender, so the call is skipped
            // and refill is set. The restored selection is null, so the method runs again as the
            // combo box and the selection stays at the binding's default.
            _svenCatalogsRefill = false;
            if (refill)
                FillComboBoxSvenCatalogFile(comboBoxSvenCatalogFile, e);
        }
        /// <summary>
        /// When user select "Load from file..." item, show a OpenFileDialog so user can select a file from their PC.
        /// </summary>
        private void ComboBoxeSvenCatalogFileSelectedItemChanged(object sender, EventArgs e)
        {
            var selected = comboBoxSvenCatalogFile.SelectedItem;
            // Only the special load-from-file entry opens the file dialog; any other selection is
            // left as it is.
            if (object.Equals(selected, Common.Communication.SvenFrames.SvenMsgDecoder.LoadFromFileComboBoxItem))
            {
                // The dialog starts in the folder of the entry executable and restores the working
                // directory when it closes.
                using (var browseFileDialog = new OpenFileDialog
                {
                    Filter = "Sven Msg Catalogs (*.xml)|*.xml",
                    InitialDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                    RestoreDirectory = true
                })
                {
                    if (DialogResult.OK == browseFileDialog.ShowDialog())
                    {
                        var path = browseFileDialog.FileName;
                        Common.Communication.SvenFrames.SvenMsgDecoder.AddFile(path);
                        FillComboBoxSvenCatalogFile(sender, e);
                        // After the list is refilled with the new file, the first entry whose text
                        // starts with the file name is selected. If none matches, FindString
                        // returns -1, which clears the selection.
                        comboBoxSvenCatalogFile.SelectedIndex = comboBoxSvenCatalogFile.FindString(Path.GetFileName(path));
                    }
                }
            }
        }

        private void comboBoxSvenCatalogFile_DrawItem(object sender, DrawItemEventArgs e)
        {
            //Initialize combobox, update available config file.
            if (comboBoxSvenCatalogFile.SelectedItem == null)
            {
                // Drawing with nothing selected fills the combo box first. During a running fill
                // this nested call is skipped.
                FillComboBoxSvenCatalogFile(sender, e);
            }

            // An index of -1 means there is no item to draw.
            if (e.Index == -1)
            {
                return;
            }

            var compBoxLocation = comboBoxSvenCatalogFile.Location;
            // The combo box's location is summed with each parent's location up to the form,
            // giving the point relative to the form where the tooltip is placed.
            Point compBoxAbsLocation = new Point(compBoxLocation.X, compBoxLocation.Y);
            Control ctrl = comboBoxSvenCatalogFile.Parent;
            while (ctrl != null && ctrl != this)
            {
                compBoxAbsLocation.X = compBoxAbsLocation.X + ctrl.Location.X;
                compBoxAbsLocation.Y = compBoxAbsLocation.Y + ctrl.Location.Y;
                ctrl = ctrl.Parent;
            }

            var item = comboBoxSvenCatalogFile.Items[e.Index];
            // Items other than KeyValuePair<string, string> are left undrawn.
            if (!(item is KeyValuePair<string, string>))
            {
                return;
            }
            var it = (KeyValuePair<string, string>)item;

            // The tooltip shows the item's Value only while tooltips are allowed and the item
            // being drawn is the highlighted one with a non-empty Value.
            if (showToolTip)
            {
                if (((e.State & DrawItemState.Selected) == DrawItemState.Selected) && !string.IsNullOrEmpty(it.Value))
                {
                    svenCatalogToolTip.Show(it.Value, this, compBoxAbsLocation);
                }
            }

            e.DrawBackground();
            // The key is drawn in black at the top-left of the item bounds, after the default
            // background.
            e.Graphics.DrawString(it.Key, e.Font, Brushes.Black, new PointF(e.Bounds.X, e.Bounds.Y));
        }

        private void comboBoxSvenCatalogFile_ControlAdded(object sender, ControlEventArgs e)
        {
            // Adding a child control refills the combo box, passing the combo box as sender so the
            // selection is not restored.
            FillComboBoxSvenCatalogFile(sender, e);
        }

        #endregion

        #region OEM capture (Diagnostic, IPMI, and HECI)
        private void diagButtonAddToOemCapture_Click(object sender, EventArgs e)
        {
            try
            {
                // The helper gets the diagnostic command combo box and its group panel, and any
                // exception goes to DefaultExceptionHandler.
                this.HandleAddToOemCaptureClick<DiagnosticRequest>(this.SMBusCmd, this.flowLayoutPanelDiagGroup);
            }
            catch (Exception exc)
            {
                DefaultExceptionHandler(exc);
            }
        }

        private void ipmiButtonAddToOemCapture_Click(object sender, EventArgs e)
        {
            try
            {
                // The IPMI variant passes the IPMI command combo box and the RMCP+ group panel.
                this.HandleAddToOemCaptureClick<Common.Communication.IPMI.IpmiRequest>(this.COMB_IpmiCmds, this.flowLayoutPanelRmcppGroups);
            }
            catch (Exception exc)
            {
                DefaultExceptionHandler(exc);
            }
        }

        private void heciButtonAddToOemCapture_Click(object sender, EventArgs e)
        {
            try
            {
                // The HECI variant passes the HECI command combo box and the HECI group panel.
                this.HandleAddToOemCaptureClick<HeciRequest>(this.COMB_HeciCmds, this.flowLayoutPanelHeciGroup);
            }
            catch (Exception exc)
            {
                DefaultExceptionHandler(exc);
            }
        }
        #endregion
        #endregion //MEDiag
    }
}
