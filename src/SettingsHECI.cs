/*
 * Edits the HECI connection settings: host and ME client IDs as two-digit hex, timeout and polling
 * in milliseconds, and a logger preference. The constructor fills the boxes from Settings.Default,
 * the key-press handlers limit what can be typed, and Save parses all four values, pushes them to
 * the given Heci object when there is one, then stores them.
 */
using System;
using System.Windows.Forms;
using BELBERIA.Properties;
using Common;
using Common.Communication;

namespace BELBERIA
{
    public partial class SettingsHECI : Form
    {
        /// <summary>
        /// Set only on a successful Save with a non-null Heci; true when any of the four values
        /// differs from the stored settings, the checkbox is not compared.
        /// </summary>
        public bool dataChanged;
        readonly Heci _heci;

        public SettingsHECI(Heci heci)
        {
            InitializeComponent();

            _heci = heci;
            Settings d = Settings.Default;

            // Initialize address values from configuration
            textBoxMEAddr.Text = d.gHeciDstAdr.ToString("X2");
            // "X2" gives two uppercase hex digits, matching MaxLength 2 and the hex key filter;
            // for example 10 shows as "0A".
            textBoxHostAddr.Text = d.gHeciMyAdr.ToString("X2");

            //Listener Properties
            textBoxTmout.Text = d.gHeciTout.ToString();
            textBoxPolling.Text = d.gHeciPolling.ToString();
            if (d.gView.Equals("Basic"))
            {
                // Hidden in Basic view, but it still gets the stored value and is saved on Save.
                setLoggerCheckBox.Visible = false;
            }
            setLoggerCheckBox.Checked = d.setPreferedLoggerHECI;
        }

        //Accept hexadecimal address
        private void AddressTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                // Upper-casing first lets 'a' to 'f' through as 'A' to 'F'; control keys such as
                // Backspace are never filtered.
                e.KeyChar = char.ToUpper(e.KeyChar);
                e.Handled = (!char.IsDigit(e.KeyChar) && !(('A' <= e.KeyChar) && (e.KeyChar <= 'F')));
            }
        }

        //Accept integer value - timeout
        private void TimeoutTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                e.Handled = !char.IsDigit(e.KeyChar);
            }
        }

        //As above - polling
        private void textBoxPolling_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                e.Handled = !char.IsDigit(e.KeyChar);
            }
        }

        private void BT_SettingsOk_Click(object sender, EventArgs e)
        {
            try //validation
            {
                byte hostid = 0, meid = 0;
                int tout = 0, dw_polling = 0;
                // All four parses must succeed; an empty box or a number above Int32.MaxValue
                // fails and falls to the exception branch.
                if (byte.TryParse(textBoxHostAddr.Text, System.Globalization.NumberStyles.HexNumber, null, out hostid)
                    && byte.TryParse(textBoxMEAddr.Text, System.Globalization.NumberStyles.HexNumber, null, out meid)
                    && Int32.TryParse(textBoxTmout.Text, out tout) && Int32.TryParse(textBoxPolling.Text, out dw_polling))
                {
                    Settings d = Settings.Default;
                    if (_heci != null)
                    {
                        // Compared before the assignments below overwrite the stored values.
                        if (d.gHeciMyAdr == hostid && d.gHeciDstAdr == meid && d.gHeciTout == tout && d.gHeciPolling == dw_polling)
                            dataChanged = false;
                        else
                            dataChanged = true;
                        _heci.HostClientID = hostid;
                        _heci.MEAddress = meid;
                        _heci.Timeout = tout;
                        _heci.Polling = dw_polling;
                    }
                    d.gHeciMyAdr = hostid;
                    d.gHeciDstAdr = meid;
                    d.gHeciTout = tout;
                    d.gHeciPolling = dw_polling;
                    
                    // Close the form
                    DialogResult = DialogResult.OK;

                    d.setPreferedLoggerHECI = setLoggerCheckBox.Checked;

                    d.Save();
                }
                else
                {
                    // Thrown so the catch shows the message and the form stays open.
                    throw new MeDiagException("Some values are invalid.");
                }
            }
            catch (Exception ex)
            {
                // DialogResult is already OK if the failure came from Save, so the dialog can
                // still close.
                MeDiag.DefaultExceptionHandlerForMessageBoxes(this, ex);
                // Do not close the form
            }
        }
    }
}
