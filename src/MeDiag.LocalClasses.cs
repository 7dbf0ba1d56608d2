using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BELBERIA.Properties;
using Common;
using Common.Communication;
using Common.Communication.HECI;
using Common.Communication.IPMI;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region Local classes

        /// <summary>
        /// Holds the rules for one control: the channels, platform segments and firmware features
        /// under which it may be enabled.
        /// </summary>
        private class ControlConfig
        {
            private Control _ctrl;
            private List<ServerSegment> _requiredPlatformTypes;
            private FWFeatures _features;
            private ChannelType _channel;

            public Control Control
            {
                get { return _ctrl; }
                set { _ctrl = value; }
            }

            public List<ServerSegment> RequiredPlatformTypes
            {
                get { return _requiredPlatformTypes; }
                set { _requiredPlatformTypes = value; }
            }

            public FWFeatures Features
            {
                get { return _features; }
                set { _features = value; }
            }

            public ChannelType Channel
            {
                get { return _channel; }
                set { _channel = value; }
            }

            /// <summary>
            /// Determine if this FW version and/or FW features are supported.
            /// NOTE: Do not set this externally. This property is maintained within Configure method!
            /// </summary>
            public Boolean IsSupported = true; // Default is true so that the OnPlatformInitialized method does not disable GUI

            public ControlConfig(Control ctrl)
            {
                _ctrl = ctrl;
                // The platform list is compared by reference to PlatformType.All in Configure, so
                // keeping this same instance means "no platform restriction".
                _requiredPlatformTypes = PlatformType.All;
                _features = 0;
                // All eight low bits set, so by default Channel.HasFlag accepts any channel whose
                // flags fit in those bits.
                _channel = (ChannelType)255;
            }

            /// <summary>
            /// Returns the state it applied, so Configure can end with a single return. A disabled
            /// check box is also cleared, so a test that cannot run is never left selected.
            /// </summary>
            private Boolean SetAvalibility(Boolean state)
            {
                if (state)
                {
                    Control.Enabled = true;
                }
                else
                {
                    Control.Enabled = false;
                    if (Control is CheckBox)
                        (Control as CheckBox).Checked = false;
                }

                return state;
            }

            /// <summary>
            /// Configures whether a control is enabled or not, depending on its configuration and current interface and platform type.
            /// NOTE: Do not initialize IsSupported field externally! IsSupported is maintained within this method!
            /// </summary>
            /// <param name="meConfig"></param>
            /// <param name="channel"></param>
            /// <returns>True if control's state is enabled</returns>
            public Boolean Configure(Common.MeConfigType meConfig, ChannelType channel)
            {
                // Once IsSupported is false, the control stays disabled whatever the channel or
                // platform.
                if (!IsSupported) return SetAvalibility(false);

                // ChannelType.None always disables the control. Otherwise every flag of the
                // current channel must be among the control's allowed channels.
                if (channel == ChannelType.None || !Channel.HasFlag(channel))
                    return SetAvalibility(false);

                // This is a reference comparison. Any list other than the shared All instance
                // counts as a restriction, even one holding every segment.
                if (this.RequiredPlatformTypes != PlatformType.All)
                {
                    // An unknown segment never matches a restricted control, so it stays disabled
                    // until the platform is identified.
                    if (meConfig.PlatformType.ServerSegment == ServerSegment.Unknown || !this.RequiredPlatformTypes.Contains(meConfig.PlatformType.ServerSegment))
                        return SetAvalibility(false);

                    // The feature check runs only for platform-restricted controls. Any one shared
                    // feature bit is enough, and Features of zero skips the check.
                    if (Features != 0 && (meConfig.Features & Features) == 0)
                        return SetAvalibility(false);
                }

                return SetAvalibility(true);
            }
        }           

        /// <summary>
        /// Provides data for the ChannelStateChanged event
        /// </summary>
        public class ChannelStateChangedEventArgs : EventArgs
        {
            public CommChannel Channel { get; private set; }
            /// <summary>
            /// Reports false when the channel is null, so handlers need no null check of their own.
            /// </summary>
            public Boolean IsOpen { get { return (Channel == null) ? false : Channel.IsOpen; } }

            internal ChannelStateChangedEventArgs(CommChannel channel)
            {
                Channel = channel;
            }
        }

        private class ChannelSelectionEventArgs : EventArgs
        {
            public Boolean InvokeAutoGet { get; set; }
        }

        /// <summary>
        /// Implements extender class for a Combobox control, providing AutoComplete functionality.
        ///    Current Limitations:
        ///      1. Multiple AutoComplete extender classes could not be implemented on a single form. (This is because an explicit reference must be used for the object in the event handler, limiting the scope).
        /// </summary>
        private class ComboBoxAutoComplete
        {
            // Declarations.
            private object externalDataSource;
            private DataSet dataSet;
            private ComboBox comboBox;
            private ListBox listBox;
            private System.Windows.Forms.ToolTip toolTip;

            // Sets up a handler for a custom event to inform the main form when there is a mismatch in the combo-box and auto-complete list.
            // Error checking is done so that control characters and non-characters do not cause the auto-complete list to be updated.
            protected System.ComponentModel.EventHandlerList eventHandlerList = new System.ComponentModel.EventHandlerList();
            /// <summary>
            /// Key into eventHandlerList. It is static, so every instance looks up its handlers
            /// with the same key.
            /// </summary>
            static readonly object selectionMismatchEventKey = new object();
            public event EventHandler SelectionMismatch
            {
                add { eventHandlerList.AddHandler(selectionMismatchEventKey, value); }
                remove { eventHandlerList.RemoveHandler(selectionMismatchEventKey, value); }
            }
            private void OnSelectionMismatch(EventArgs e)
            {
                EventHandler eh = (EventHandler)eventHandlerList[selectionMismatchEventKey];
                // Raises the event synchronously to whatever handlers are stored under the shared
                // key.
                eh(this, e);
            }

            // Constructor.
            public ComboBoxAutoComplete(ComboBox comboBox)
            {
                this.externalDataSource = null;

                // Establish initial links and data structures.
                this.comboBox = comboBox;
                this.listBox = new ListBox();

                this.comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                // The list box is added to the combo box's parent, so the parent must already be
                // set when this constructor runs.
                this.comboBox.Parent.Controls.Add(listBox);
                this.listBox.BringToFront();
                this.listBox.Font = new Font(this.comboBox.Font.FontFamily, this.comboBox.Font.Size);
                // Placed just under the combo box's text area. Inset 5 px to the right,
                // overlapping by 3 px.
                this.listBox.Location = new Point(this.comboBox.Left + 5, this.comboBox.Top + this.comboBox.Height - 3);
                // Height is capped at 135 px. Longer result lists scroll instead of growing the
                // list box.
                this.listBox.MaximumSize = new Size(0, 135);
                this.listBox.ItemHeight = comboBox.ItemHeight;
                this.listBox.TabStop = false;

                this.toolTip = new System.Windows.Forms.ToolTip();
                this.toolTip.SetToolTip(this.comboBox, "Type to search for item.");
                InitializeDataSet();


                // Create event handlers for the ComboBox.
                this.comboBox.KeyDown += new KeyEventHandler(ComboBox_KeyDown);
                this.comboBox.Enter += new EventHandler(ComboBox_OnEnter);
                this.comboBox.Leave += new EventHandler(ComboBox_OnLeave);
                this.comboBox.DataSourceChanged += new EventHandler(ComboBox_DataSourceChanged);
                this.comboBox.DropDown += new EventHandler(ComboBox_OnDropDown);
                this.comboBox.Resize += new EventHandler(ComboBox_OnResize);

                // Create event handlers for the ListBox.
                this.listBox.Enter += new EventHandler(ListBox_OnEnter);
                this.listBox.Leave += new EventHandler(ListBox_OnLeave);
                this.listBox.SelectedIndexChanged += new EventHandler(ListBox_OnSelectedIndexChanged);
                this.listBox.KeyDown += new KeyEventHandler(ListBox_OnKeyDown);
                this.listBox.MouseDoubleClick += new MouseEventHandler(ListBox_OnMouseDoubleClick);
            }

            // Set up links to the data source.
            public Object DataSource { get { return listBox.DataSource; } set { externalDataSource = value; RefreshDataSet(); } }
            private void InitializeDataSet()
            {
                dataSet = new DataSet();
                // The table and column are disposed when this block ends, but the table stays in
                // dataSet and is used later by name ("Resources").
                using (DataTable dataTable = new DataTable("Resources"))
                using (DataColumn dataColumn = new DataColumn("Name"))
                {
                    dataColumn.DataType = System.Type.GetType("System.String");
                    dataColumn.AutoIncrement = false;
                    dataColumn.ReadOnly = false;
                    dataColumn.Unique = false;

                    dataTable.Columns.Add(dataColumn);
                    dataSet.Tables.Add(dataTable);

                    RefreshDataSet();
                }
            }
            // Syncing with the ComboBox data source. Does not automatically update if data source is externally specified.
            private void RefreshDataSet()
            {
                // Source priority is the explicit DataSource, then the combo box's own data
                // source, then its Items.
                if (this.externalDataSource != null)
                {
                    this.listBox.DataSource = this.externalDataSource;
                }
                else if (this.comboBox.DataSource != null)
                {
                    this.listBox.DataSource = this.comboBox.DataSource;
                }
                else
                {
                    // The list box is bound first only so that GetItemText below yields the same
                    // display text the combo box shows.
                    this.listBox.DataSource = this.comboBox.Items;
                }

                // Clear out the backup data set.
                this.dataSet.Tables["Resources"].Rows.Clear();

                // Sync the backup data set from the newly updated list box.
                foreach (Object listItem in this.listBox.Items)
                {
                    DataRow newDataRow = dataSet.Tables["Resources"].NewRow();
                    newDataRow["Name"] = this.listBox.GetItemText(listItem);
                    dataSet.Tables["Resources"].Rows.Add(newDataRow);
                }

                // Update data source, display, and hide list box.
                this.listBox.DataSource = dataSet.Tables["Resources"].DefaultView;
                this.listBox.DisplayMember = "Name";
                HideAutoCompleteList();
            }

            // Auto-Complete Functionality
            private void SelectFromListBox()
            {
                if (this.listBox.SelectedIndex != -1)
                {
                    string selectedText = this.listBox.GetItemText(this.listBox.SelectedItem);
                    int comboBoxMatchPosition = comboBox.FindStringExact(selectedText);
                    if (comboBoxMatchPosition == -1)
                    {
                        // Selected text does not have a match; set to Text box to input.
                        // Note that the trigger of a selected index change event for the combo-box is necessary for backup-update purposes.
                        this.comboBox.SelectedIndex = -1;
                        this.comboBox.SelectedIndex = -1;
                        this.comboBox.Text = selectedText;
                        OnSelectionMismatch(EventArgs.Empty);
                    }
                    else
                    {
                        // Selected text has a match; use match to update combo-box.
                        this.comboBox.SelectedIndex = comboBoxMatchPosition;
                    }
                    HideAutoCompleteList();
                    this.comboBox.Focus();
                }
            }

            private void ComboBox_KeyDown(Object sender, KeyEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Down:
                        if (this.listBox.Visible)
                        {
                            e.Handled = true;
                            this.listBox.Focus();
                            // Down jumps to the first visible row and Up to the last, handing
                            // focus to the list box.
                            this.listBox.SetSelected(this.listBox.TopIndex, true);
                        }
                        break;
                    case Keys.Up:
                        if (this.listBox.Visible)
                        {
                            e.Handled = true;
                            this.listBox.Focus();
                            this.listBox.SetSelected(this.listBox.Items.Count - 1, true);
                        }
                        break;
                    case Keys.Escape:
                        HideAutoCompleteList();
                        break;
                    case Keys.Return:
                        // Accept the selected "ghost suggestion".
                        this.comboBox.SelectionStart = 0;
                        this.comboBox.SelectionLength = this.comboBox.Text.Length;
                        HideAutoCompleteList();
                        break;
                }
            }

            private void ComboBox_OnEnter(Object sender, EventArgs e)
            {
                // TextChanged is attached only while the combo box has focus, so changing Text
                // from code elsewhere does not filter the list. Leave detaches it again.
                this.comboBox.TextChanged += new EventHandler(ComboBox_TextChanged);
            }
            private void ComboBox_OnLeave(Object sender, EventArgs e)
            {
                this.comboBox.TextChanged -= new EventHandler(ComboBox_TextChanged);
                // When focus has moved into the list box, the list stays open and the text is
                // kept.
                if (!this.listBox.Focused)
                {
                    HideAutoCompleteList();
                    // If there's a mismatch, default selection to first item.
                    if (comboBox.Items.Count > 0 && comboBox.FindStringExact(comboBox.Text) == -1)
                    {
                        comboBox.SelectedIndex = 0;
                    }
                }
            }

            /// <summary>
            /// Escapes text for a DataView RowFilter LIKE pattern. '[', ']', '*' and '%' are
            /// wrapped in brackets so they match literally, and a quote is doubled. For example,
            /// "a*b's" becomes "a[*]b''s".
            /// </summary>
            private string replaceEscapeChars(string input)
            {
                StringBuilder sb = new StringBuilder();

                foreach (char c in input)
                {
                    if (c.Equals('[') || c.Equals(']') || c.Equals('*') || c.Equals('%'))
                        sb.Append('[').Append(c).Append(']');
                    else if (c.Equals('\''))
                        sb.Append('\'').Append(c);
                    else
                        sb.Append(c);
                }

                return sb.ToString();
            }

            private void ComboBox_TextChanged(Object sender, EventArgs e)
            {
                // Filtering is skipped while the native drop-down is open, so the two lists never
                // show at once.
                if (this.comboBox.Focused && !this.comboBox.DroppedDown)
                {
                    String comboBoxText = this.comboBox.Text;

                    // Filter new items into the auto-complete list.
                    string findString = string.Format("Name LIKE '%{0}%'", replaceEscapeChars(comboBoxText));
                    DataView newDataView = new DataView(dataSet.Tables["Resources"], findString, "Name", DataViewRowState.CurrentRows);
                    this.listBox.DataSource = newDataView;

                    // The typed text is kept so it can be restored when arrowing back out of the
                    // list.
                    this.listBox.Tag = this.comboBox.Text;
                    this.listBox.ClearSelected();

                    // Show/hide list it no results/empty string typed.
                    if ((newDataView.Count == 0) ||
                        (String.IsNullOrEmpty(comboBoxText)))
                    {
                        HideAutoCompleteList();
                    }
                    else
                    {
                        // Sized to fit the results plus 10 px of padding. Three rows of 13 px give
                        // 49 px, and the 135 px cap applies above that.
                        this.listBox.Height = (newDataView.Count * this.listBox.ItemHeight) + 10;
                        ShowAutoCompleteList();
                    }
                }
            }
            private void ComboBox_DataSourceChanged(Object sender, EventArgs e)
            {
                // Only automatically sync with the changed data source if an external data source is not specified.
                if (this.externalDataSource == null)
                {
                    RefreshDataSet();
                }
            }
            private void ComboBox_OnDropDown(Object sender, EventArgs e)
            {
                // Hide list box when dropping down the combo-box options.
                HideAutoCompleteList();
            }
            private void ComboBox_OnResize(Object sender, EventArgs e)
            {
                // Ensure that list box is kept in sync width-wise with combo-box.
                this.listBox.Width = this.comboBox.Width - 5;
            }

            private void ListBox_OnEnter(Object sender, EventArgs e)
            {
                // Undoes SelectionMode.None set in ListBox_OnLeave, so the keyboard works again
                // once the list is re-entered.
                this.listBox.SelectionMode = SelectionMode.One;
            }
            private void ListBox_OnKeyDown(Object sender, KeyEventArgs e)
            {
                // Arrowing past either end returns to the combo box and restores the typed text
                // from Tag.
                if ((e.KeyCode == Keys.Up && this.listBox.SelectedIndex == 0) ||
                    (e.KeyCode == Keys.Down && this.listBox.SelectedIndex == (this.listBox.Items.Count - 1)))
                {
                    // Return focus to combo-box if scrolled to the end of the auto-complete list.
                    if (this.listBox.Tag != null)
                    {
                        this.comboBox.SelectedIndex = -1;   // NOTE: Setting this twice is necessary to force an event trigger so that the text box can properly update.
                        this.comboBox.SelectedIndex = -1;
                        this.comboBox.Text = this.listBox.Tag.ToString();
                        this.comboBox.SelectionStart = this.comboBox.Text.Length;
                    }
                    this.comboBox.Focus();
                }
                else
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Return:
                            SelectFromListBox();
                            break;
                        case Keys.Escape:
                            if (e.KeyCode == Keys.Escape)
                            {
                                HideAutoCompleteList();
                                this.comboBox.Focus();
                                this.comboBox.SelectionStart = this.comboBox.Text.Length;
                            }
                            break;
                        case Keys.Left:
                        case Keys.Right:
                        case Keys.Back:
                            // Return focus to combo-box for all other whitelisted keys.
                            this.comboBox.Focus();
                            this.comboBox.SelectionStart = this.comboBox.Text.Length;
                            break;
                    }
                }
            }
            private void ListBox_OnLeave(Object sender, EventArgs e)
            {
                // Leaving the list commits the current selection, the same as pressing Return.
                SelectFromListBox();
                if (!this.comboBox.Focused)
                {
                    HideAutoCompleteList();
                }
                else
                {
                    // Diable keyboard interaction with the list box.
                    // NOTE: This necessary because focus is passed back to the combo-box, but the user may hit arrow key and that will pass focus to list box.
                    this.listBox.SelectionMode = SelectionMode.None;
                }
            }

            private void ListBox_OnMouseDoubleClick(Object sender, MouseEventArgs e)
            {
                // A double click is handled as Return, which selects the item.
                ListBox_OnKeyDown(sender, new KeyEventArgs(Keys.Return));
            }
            private void ListBox_OnSelectedIndexChanged(Object sender, EventArgs e)
            {
                // Only selection changes made while the list box has focus copy text into the
                // combo box. Rebinding or ClearSelected do not.
                if (this.listBox.SelectedIndex != -1 && this.listBox.Focused)
                {
                    this.comboBox.Text = this.listBox.GetItemText(this.listBox.SelectedItem);
                }
            }
                        

            // Helper Functions
            private void HideAutoCompleteList()
            {
                this.listBox.Visible = false;
            }
            private void ShowAutoCompleteList()
            {
                this.listBox.Visible = true;
            }
        }

        /// <summary>
        /// Tracks the previous and current CheckState of a check box, so group logic can tell which
        /// transition just happened.
        /// </summary>
        private class GroupingCheckBoxInfo
        {
            private CheckBox _checkBox;
            private CheckState _oldCheckState;
            private CheckState _checkState;

            public GroupingCheckBoxInfo(CheckBox cb)
            {
                _checkBox = cb;
                _oldCheckState = _checkBox.CheckState;
                _checkState = _checkBox.CheckState;
                _checkBox.CheckStateChanged += new EventHandler(_checkBox_CheckStateChanged);
                // Mono raises only CheckedChanged when Checked is set (or the box is clicked).
                _checkBox.CheckedChanged += new EventHandler(_checkBox_CheckStateChanged);
            }

            public CheckBox CheckBox { get { return _checkBox; } }
            public CheckState OldCheckState { get { return _oldCheckState; } }
            public CheckState CheckState { get { return _checkState; } }

            public bool Checked { get { return _checkBox.Checked; } set { _checkBox.Checked = value; } }

            private void _checkBox_CheckStateChanged(object sender, EventArgs e)
            {
                // A change already seen through the other of the two events.
                if (_checkBox.CheckState == _checkState)
                    return;
                _oldCheckState = _checkState;
                _checkState = _checkBox.CheckState;

                // Leaving Indeterminate always ends in Checked. Setting CheckState raises this
                // handler again. For Indeterminate -> Unchecked, the nested call then records old
                // = Unchecked and new = Checked.
                if (_oldCheckState == CheckState.Indeterminate)
                    // If the state was "interminate" then the next state should be
                    // checked.
                    _checkBox.CheckState = CheckState.Checked;
            }
        }

        private class ComplianceTestsGroupInfo : GroupingCheckBoxInfo
        {
            public TestsGroup TestsGroup { get; set; }

            public ComplianceTestsGroupInfo(TestsGroup tg, CheckBox cb) :
                base(cb)
            {
                TestsGroup = tg;
            }
        }

        private class ToolStripMenuItemCustomRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                 // Disabled items skip background painting, so they show no hover highlight.
                 if (e.Item.Enabled)
                    base.OnRenderMenuItemBackground(e);
            }
        }

        private enum LoggingInterfaces : byte
        {
            /// <summary>
            /// Bit values 2, 4 and 8. Bit 0 is unused, so the values can be combined as flags.
            /// </summary>
            SMBus = (1 << 1),
            Flash = (1 << 2),
            PRAM = (1 << 3)
        }
        #endregion Local classes

        #region Delegates
        private enum TypeOfValidation
        {
            CHANNELS,
            PLATFORMS,
            EXPRESION,
            NONE = -1
        };
        private enum ConnectMode : byte
        {
            AUTO,
            AUTO_FIRST_RUN,
            MANUAL,
            RECONNECT
        };
        private delegate Boolean ValidationExpresion();
        private delegate void AutoConnectEventHandler();
        private delegate Byte[] ReportToRun(RichTextBoxProxy rb, TextBox log);

        public delegate void ChannelStateChangedHandler(Object sender, ChannelStateChangedEventArgs e);
        #endregion
    
        /// <summary>
        /// Event handler to be passed to all menu items that should clear all other selected menu items and select clicked.
        /// Used for making menus comply to standard 
        /// </summary>
        private void OverrideOnPlatformMenuItem_Click(object sen, System.EventArgs eve)
        {
            ToolStripMenuItem senderMenuItem = (ToolStripMenuItem)sen;

            // Radio-style group: every other override item is unchecked first.
            foreach (ToolStripMenuItem mi in overrideOnPlatformMenuItems.Where(mi => mi != senderMenuItem))
            {
                mi.Checked = false;
            }

            // The clicked item toggles, so clicking the active item again leaves none selected.
            senderMenuItem.Checked = !senderMenuItem.Checked;
        }
        /// <summary>
        /// Event handler for FW Features override menu items.
        /// </summary>
        private void OverrideFwFeaturesMenuItem_Click(object sen, EventArgs eve)
        {
            // Uses the clicked item's Checked state, which is read when the handler runs, together
            // with the firmware's own server segment: a platform forced before is set aside while
            // it is read, and put back so that the change from it is seen.
            var shown = Platform.PlatformType;
            Platform.ForcePlatformType(false);
            var own = new PlatformType(Platform.PlatformType.ServerSegment);
            Platform.PlatformType = shown;
            OverrideFwFeatures(((ToolStripMenuItem)sen).Checked, own);
        }
    }
}
