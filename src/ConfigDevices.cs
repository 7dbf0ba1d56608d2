/*
 * A modal dialog that lists the Aardvark and LadyBird devices passed in as rows of a five-column
 * list and lets the user choose one. Confirming reads the chosen row's serial number column into
 * SelectedDeviceID and closes the dialog with OK. Confirming with the OK button also writes the
 * auto-reconnect checkbox into the shared CommDevice setting. Static flags decide which columns
 * show real values and which show a dash, and they apply to every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Communication;
using Common.Communication.Aardvark;
using Common.Communication.LadyBird;

namespace BELBERIA
{
    public class ConfigDevices : Form
    {
        const string AARDVARK_TYPE_NAME = "Aardvark Device";
        const string LADYBIRD_TYPE_NAME = "LadyBird Device";
        const string NO_VALUE = "-";
        /// <summary>
        /// These are column positions and must match the order in which InitializeComponent adds
        /// the columns: type, port, fw, sw, aa_id.
        /// </summary>
        const int DEVICE_TYPE = 0;
        const int PORT_INDEX = 1;
        const int FW_INDEX = 2;
        const int SW_INDEX = 3;
        const int ID_INDEX = 4;

        private IContainer components = null;
        private SplitContainer splitContainer1;
        private ListView DEV_ports;
        private ColumnHeader type;
        private ColumnHeader port;
        private ColumnHeader fw;
        private ColumnHeader sw;
        private ColumnHeader aa_id;
        private CheckBox RECONN_CB;
        private Button Cancel;
        private Button button1;

        /// <summary>
        /// Static flags are shared by all dialogs. When EnableID is false, every row shows "-" for
        /// its ID, and OK can then never select a device.
        /// </summary>
        static public Boolean EnableID { get; set; }
        static public Boolean EnablePort { get; set; }
        static public Boolean EnableHWVersion { get; set; }
        static public Boolean EnableFWVersion { get; set; }
        public uint SelectedDeviceID { get; private set; }

        static ConfigDevices()
        {
            EnableID = true;
            EnablePort = true;
            EnableHWVersion = true;
            EnableFWVersion = true;
        }

        public ConfigDevices(IEnumerable<CommDevice> availableDevices)
        {
            InitializeComponent();
            SelectedDeviceID = 0;
            RECONN_CB.Checked = CommDevice.EnableAutoReconnect;

            foreach (var cDev in availableDevices.OfType<AardvarkDevice>())
            {
                // The array is sized to the column count. Each known index is filled and then
                // skips the fallback through continue, so any extra column would get NO_VALUE.
                string[] tempItem = new string[DEV_ports.Columns.Count];
                for (int i = 0; i < tempItem.Length; ++i)
                {
                    switch (i)
                    {
                        case DEVICE_TYPE:
                            tempItem[DEVICE_TYPE] = AARDVARK_TYPE_NAME;
                            continue;
                        case PORT_INDEX:
                            tempItem[PORT_INDEX] = EnablePort ? cDev.Port.ToString() : NO_VALUE;
                            continue;
                        case FW_INDEX:
                            // The high and low bytes are shown as two hex pairs; for example,
                            // 0x0502 is shown as "05.02".
                            tempItem[FW_INDEX] = EnableFWVersion ? string.Format("{0:X2}.{1:X2}", (cDev.FWVersion >> 8) & 0xFF, cDev.FWVersion & 0xFF) : NO_VALUE;
                            continue;
                        case SW_INDEX:
                            // The SW column shows HWVersion and is controlled by EnableHWVersion.
                            tempItem[SW_INDEX] = EnableHWVersion ? string.Format("{0:X2}.{1:X2}", (cDev.HWVersion >> 8) & 0xFF, cDev.HWVersion & 0xFF) : NO_VALUE;
                            continue;
                        case ID_INDEX:
                            tempItem[ID_INDEX] = EnableID ? cDev.ID.ToString() : NO_VALUE;
                            continue;
                    }
                    tempItem[i] = NO_VALUE;
                }
                DEV_ports.Items.Add(new ListViewItem(tempItem));
            }
            foreach (var cDev in availableDevices.OfType<LadyBirdDevice>())
            {
                string[] tempItem = new string[DEV_ports.Columns.Count];
                for (int i = 0; i < tempItem.Length; ++i)
                {
                    switch (i)
                    {
                        case DEVICE_TYPE:
                            tempItem[DEVICE_TYPE] = LADYBIRD_TYPE_NAME;
                            continue;
                        case PORT_INDEX:
                            tempItem[PORT_INDEX] = EnablePort ? cDev.Port.ToString() : NO_VALUE;
                            continue;
                        case FW_INDEX:
                            tempItem[FW_INDEX] = EnableFWVersion ? string.Format("{0:X2}.{1:X2}", (cDev.FWVersion >> 8) & 0xFF, cDev.FWVersion & 0xFF) : NO_VALUE;
                            continue;
                        case SW_INDEX:
                            // LadyBird rows show "-" in this column whatever the flags are.
                            tempItem[SW_INDEX] = NO_VALUE;
                            continue;
                        case ID_INDEX:
                            tempItem[ID_INDEX] = EnableID ? cDev.ID.ToString() : NO_VALUE;
                            continue;
                    }
                    tempItem[i] = NO_VALUE;
                }
                DEV_ports.Items.Add(new ListViewItem(tempItem));
            }

            // The first row is preselected so that OK or Enter works at once. This also raises
            // ItemSelectionChanged, which sets whether the checkbox is visible.
            if(DEV_ports.Items.Count > 0)
            {
                DEV_ports.Items[0].Selected = true;
                DEV_ports.Items[0].Focused = true;
            }

        }

        /// <summary>
        /// This handles both the OK button and a double-click on the list. The dialog closes only
        /// when a selected row has a serial number other than "-". An empty list does nothing, and
        /// a non-numeric ID makes uint.Parse throw.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (DEV_ports.Items.Count > 0)
            {
                if (DEV_ports.SelectedItems.Count > 0)
                {
                    var selectedItem = DEV_ports.SelectedItems[0];
                    var strID = selectedItem.SubItems[ID_INDEX].Text;

                    if (strID != NO_VALUE)
                    {
                        SelectedDeviceID = uint.Parse(strID);

                        // When the handler comes from a double-click, sender is the list, so the
                        // auto-reconnect choice is saved only when the OK button is clicked.
                        if (button1.Equals(sender))
                        {
                            CommDevice.EnableAutoReconnect = RECONN_CB.Checked;
                        }
                        // Setting DialogResult on a modal form closes it, and the return skips the
                        // rest of the handler.
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(this, "No device was selected.", 
                                        Text, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Exclamation, 
                                        MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void AA_ports_DoubleClick(object sender, EventArgs e)
        {
            button1_Click(sender, e);
        }

        private void DEV_ports_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The reconnect checkbox is shown only for Aardvark rows, because only those rows use
            // the setting it writes.
            RECONN_CB.Visible = e.Item.SubItems[DEVICE_TYPE].Text == AARDVARK_TYPE_NAME;
        }        

        /// <summary>
        /// This disposes the designer container as well as the controls the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. AcceptButton and CancelButton link Enter to OK and Escape to
        /// Cancel. MultiSelect is off, so SelectedItems holds at most one row.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.DEV_ports = new ListView();
            this.type = new ColumnHeader();
            this.port = new ColumnHeader();
            this.fw = new ColumnHeader();
            this.sw = new ColumnHeader();
            this.aa_id = new ColumnHeader();
            this.RECONN_CB = new CheckBox();
            this.Cancel = new Button();
            this.button1 = new Button();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Margin = new Padding(2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.DEV_ports);
            this.splitContainer1.Panel2.Controls.Add(this.RECONN_CB);
            this.splitContainer1.Panel2.Controls.Add(this.Cancel);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Size = new Size(387, 171);
            this.splitContainer1.SplitterDistance = 106;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 0;
            // 
            // DEV_ports
            // 
            this.DEV_ports.AllowColumnReorder = true;
            this.DEV_ports.AutoArrange = false;
            this.DEV_ports.Columns.AddRange(new ColumnHeader[] {
            this.type,
            this.port,
            this.fw,
            this.sw,
            this.aa_id});
            this.DEV_ports.Dock = DockStyle.Fill;
            this.DEV_ports.FullRowSelect = true;
            this.DEV_ports.GridLines = true;
            this.DEV_ports.HideSelection = false;
            this.DEV_ports.Location = new Point(0, 0);
            this.DEV_ports.Margin = new Padding(1);
            this.DEV_ports.MultiSelect = false;
            this.DEV_ports.Name = "DEV_ports";
            this.DEV_ports.Size = new Size(387, 106);
            this.DEV_ports.TabIndex = 4;
            this.DEV_ports.UseCompatibleStateImageBehavior = false;
            this.DEV_ports.View = View.Details;
            this.DEV_ports.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.DEV_ports_ItemSelectionChanged);
            this.DEV_ports.DoubleClick += new EventHandler(this.AA_ports_DoubleClick);
            // 
            // type
            // 
            this.type.Text = "Type";
            this.type.Width = 120;
            // 
            // port
            // 
            this.port.Text = "Port";
            this.port.Width = 50;
            // 
            // fw
            // 
            this.fw.Text = "FW";
            this.fw.Width = 50;
            // 
            // sw
            // 
            this.sw.Text = "SW";
            this.sw.Width = 50;
            // 
            // aa_id
            // 
            this.aa_id.Text = "Serial Number";
            this.aa_id.Width = 120;
            // 
            // RECONN_CB
            // 
            this.RECONN_CB.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.RECONN_CB.AutoSize = true;
            this.RECONN_CB.Location = new Point(9, 11);
            this.RECONN_CB.Name = "RECONN_CB";
            this.RECONN_CB.Size = new Size(172, 17);
            this.RECONN_CB.TabIndex = 7;
            this.RECONN_CB.Text = "&Auto reconnect chosen device";
            this.RECONN_CB.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new Point(321, 32);
            this.Cancel.Margin = new Padding(2);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(56, 23);
            this.Cancel.TabIndex = 6;
            this.Cancel.Text = "&Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button1.Location = new Point(9, 32);
            this.button1.Margin = new Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(56, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "&OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // ConfigDevices
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(387, 171);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(403, 209);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(239, 209);
            this.Name = "ConfigDevices";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "List of devices";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
