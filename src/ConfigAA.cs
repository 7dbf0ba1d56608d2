/*
 * Dialog that lists the Aardvark devices from a given collection, one row each with port, firmware
 * version, SW version and serial number. The static Enable flags, all true by default, decide
 * which columns show a value or "-". Pressing OK or double-clicking a row parses the serial number
 * into SelectedDeviceID and closes the dialog with OK. Only the OK button stores the
 * auto-reconnect checkbox in CommDevice.EnableAutoReconnect.
 */
using Common.Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common.Communication.Aardvark;

namespace BELBERIA
{
    public partial class ConfigAA : Form
    {
        /// <summary>
        /// Placeholder for a disabled column; button1_Click compares the ID text against the same
        /// literal "-".
        /// </summary>
        private const string NO_VALUE = "-";
        /// <summary>
        /// Indexes follow the designer's column order: Port, FW, SW, Serial Number.
        /// </summary>
        private const int PORT_INDEX = 0;
        private const int FW_INDEX = 1;
        private const int SW_INDEX = 2;
        private const int ID_INDEX = 3;

        /// <summary>
        /// Static, so a change applies to every dialog created afterwards.
        /// </summary>
        public static bool EnableID { get; set; }
        public static bool EnablePort { get; set; }
        public static bool EnableHWVersion { get; set; }
        public static bool EnableFWVersion { get; set; }

        /// <summary>
        /// Stays 0 unless a row with a shown ID is confirmed.
        /// </summary>
        public uint SelectedDeviceID { get; private set; }

        static ConfigAA()
        {
            EnableID = true;
            EnablePort = true;
            EnableHWVersion = true;
            EnableFWVersion = true;
        }

        public ConfigAA(IEnumerable<CommDevice> availableDevices)
        {
            InitializeComponent();

            SelectedDeviceID = 0;

            RECONN_CB.Checked = CommDevice.EnableAutoReconnect;

            // Devices of other types are skipped.
            foreach (AardvarkDevice aa in availableDevices.OfType<AardvarkDevice>())
            {
                // Sized by the column count; any column beyond the four known indexes gets
                // NO_VALUE.
                string[] list = new string[AA_ports.Columns.Count];
                for (int i = 0; i < list.Length; i++)
                {
                    switch (i)
                    {
                        case PORT_INDEX:
                            list[PORT_INDEX] = (EnablePort ? aa.Port.ToString() : NO_VALUE);
                            break;
                        case FW_INDEX:
                            // The high and low bytes are shown in hex: 0x0305 becomes "03.05". The
                            // SW column below is filled from HWVersion under EnableHWVersion.
                            list[FW_INDEX] = (EnableFWVersion ? string.Format("{0:X2}.{1:X2}", (aa.FWVersion >> 8) & 0xFF, aa.FWVersion & 0xFF) : NO_VALUE);
                            break;
                        case SW_INDEX:
                            list[SW_INDEX] = (EnableHWVersion ? string.Format("{0:X2}.{1:X2}", (aa.HWVersion >> 8) & 0xFF, aa.HWVersion & 0xFF) : NO_VALUE);
                            break;
                        case ID_INDEX:
                            list[ID_INDEX] = (EnableID ? aa.ID.ToString() : NO_VALUE);
                            break;
                        default:
                            list[i] = NO_VALUE;
                            break;
                    }
                }

                AA_ports.Items.Add(new ListViewItem(list));
            }

            // Preselecting the first row lets OK work without a click.
            if (AA_ports.Items.Count > 0)
            {
                AA_ports.Items[0].Selected = true;
                AA_ports.Items[0].Focused = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // With an empty list, or a selected row whose ID is "-", nothing happens and the
            // dialog stays open.
            if (AA_ports.Items.Count > 0)
            {
                if (AA_ports.SelectedItems.Count > 0)
                {
                    ListViewItem item = AA_ports.SelectedItems[0];

                    string id = item.SubItems[3].Text;
                    if (id != "-")
                    {
                        SelectedDeviceID = uint.Parse(id);
                        // A double-click passes the ListView as the sender, so the checkbox is
                        // saved only through the button.
                        if (button1.Equals(sender))
                        {
                            CommDevice.EnableAutoReconnect = RECONN_CB.Checked;
                        }

                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    MessageBox.Show(this, "No device was selected.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Reuses the OK logic for the selected row.
        /// </summary>
        private void AA_ports_DoubleClick(object sender, EventArgs e)
        {
            button1_Click(sender, e);
        }
    }
}
