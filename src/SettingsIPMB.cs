/*
 * Loads IPMB values from application settings into the form, limits typed keys to hex or decimal
 * digits, and on Save parses all five fields. If every parse succeeds, it pushes the values to the
 * IPMB object and its device (when one was given) and then saves them to settings. Otherwise it
 * shows a warning and leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using Common.Communication;

namespace BELBERIA
{
    public partial class SettingsIPMB : Form
    {
        /// <summary>
        /// May be null; Save then only writes settings.
        /// </summary>
        private IPMB _ipmb;
        /// <summary>
        /// Set only when _ipmb is non-null; true when any of the five parsed values differs from
        /// the stored settings.
        /// </summary>
        public Boolean dataChanged;

        public SettingsIPMB(IPMB ipmb)
        {
            InitializeComponent();

            _ipmb = ipmb;

            Properties.Settings meDefault = Properties.Settings.Default;
            // Two uppercase hex digits match MaxLength 2 and the hex parse in Save; for example,
            // 0x20 shows as "20".
            IPMB_MySL_Addr.Text = meDefault.gIPMBMyAddress.ToString("X2");
            IPMB_DestSL_Addr.Text = meDefault.gIPMBMeAddress.ToString("X2");

            IPMB_MySL_Tmout.Text = (meDefault.gIPMBTout).ToString();
            // Matches list items by string; a stored bitrate other than "100" or "400" selects
            // nothing, so the bitrate parse in Save fails.
            IPMB_MyBitrate.SelectedItem = meDefault.gIPMBBrt.ToString();
            IPMB_MySL_Polling.Text = (meDefault.gIPMBPolling).ToString();

            if (meDefault.gView.Equals("Basic"))
            {
                this.setLoggerCheckBox.Visible = false;
            }
            this.setLoggerCheckBox.Checked = meDefault.setPreferedLoggerIPMB;

            // Shows the setting's declared default, not its current value.
            DefeaultMeAddressToolTip.SetToolTip(IPMB_DestSL_Addr, String.Format("Default ME address: {0:X2}", Convert.ToByte(Properties.Settings.Default.Properties["gIPMBMeAddress"].DefaultValue)));
        }

        private void AddressTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace and other control keys pass through so editing still works.
            if (!Char.IsControl(e.KeyChar))
            {
                e.KeyChar = Char.ToUpper(e.KeyChar);
                // Rejects anything outside 0-9 and A-F after uppercasing, so "a" is accepted as
                // "A".
                e.Handled = !Char.IsDigit(e.KeyChar) &&
                            (('A' > e.KeyChar) || (e.KeyChar > 'F'));
            }
        }

        private void TimeoutTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = !Char.IsDigit(e.KeyChar);
            }
        }

        private void IPMB_MySL_Polling_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = !Char.IsDigit(e.KeyChar);
            }
        }

        private void BT_SettingsOk_Click(object sender, EventArgs e)
        {
            byte IPMB_addr, IPMB_addr2;
            int IPMB_tout, IPMB_brt;
            int IPMB_pollingTime;

            NumberStyles hexStyles = NumberStyles.HexNumber;

            // Parsing stops at the first failure; an empty field fails. In hex style "FF" gives
            // 255.
            if (Byte.TryParse(this.IPMB_MySL_Addr.Text, hexStyles, null, out IPMB_addr)
                && Byte.TryParse(this.IPMB_DestSL_Addr.Text, hexStyles, null, out IPMB_addr2)
                && Int32.TryParse(this.IPMB_MySL_Tmout.Text, out IPMB_tout)
                && Int32.TryParse(this.IPMB_MyBitrate.SelectedItem as string, out IPMB_brt)
                && Int32.TryParse(this.IPMB_MySL_Polling.Text, out IPMB_pollingTime))
            {
                Properties.Settings settings = Properties.Settings.Default;

                if (_ipmb != null)
                {
                    // Compares against settings before they are overwritten below, so dataChanged
                    // reflects this edit.
                    if (settings.gIPMBTout == IPMB_tout && settings.gIPMBPolling == IPMB_pollingTime &&
                        settings.gIPMBMeAddress == IPMB_addr2 && settings.gIPMBBrt == IPMB_brt &&
                        settings.gIPMBMyAddress == IPMB_addr)
                    {
                        this.dataChanged = false;
                    }
                    else

                    {
                        this.dataChanged = true;
                    }

                    _ipmb.Timeout = IPMB_tout;
                    _ipmb.Polling = IPMB_pollingTime;

                    ICommDevice IPMB_Device = _ipmb.Device;
                    IPMB_Device.SendAddress = IPMB_addr2;

                    // Bitrate and MyAddress are assigned only when they differ; SendAddress is
                    // always assigned.
                    if (IPMB_Device.Bitrate != IPMB_brt)
                    {
                        IPMB_Device.Bitrate = IPMB_brt;
                    }

                    if (IPMB_Device.MyAddress != IPMB_addr)
                    {
                        IPMB_Device.MyAddress = IPMB_addr;
                    }
                }

                settings.gIPMBTout = IPMB_tout;
                settings.gIPMBPolling = IPMB_pollingTime;
                settings.gIPMBMeAddress = IPMB_addr2;

                settings.gIPMBBrt = IPMB_brt;
                settings.gIPMBMyAddress = IPMB_addr;

                // Closes the dialog once the handler returns, after settings are saved.
                this.DialogResult = DialogResult.OK;

                settings.setPreferedLoggerIPMB = this.setLoggerCheckBox.Checked;
                settings.Save();
            }
            else
            {
                MessageBox.Show(this, "Some values are invalid.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
