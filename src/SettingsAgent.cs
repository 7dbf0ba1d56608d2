/*
 * Loads the agent connection settings from Settings.Default into the form's fields and, on OK,
 * checks every field before writing the values to the passed AgentClient and back to the saved
 * settings. Key-press handlers filter characters as they are typed. Text-changed handlers roll
 * back any text that no longer fits its type's range. Loading and saving walk the same IP part
 * array, which the constructor builds, in the same order. A failed check raises an exception that
 * the OK handler catches itself and shows to the user.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.Communication;
using BELBERIA.Properties;
using System.Net;
using System.Globalization;
using System.Text;

namespace BELBERIA
{
    // form to get setting configuration from the user
    public partial class SettingsAgent : Form
    {
        /// <summary>
        /// Holds the four IP part boxes in address order, so index 0 is the leftmost part of the
        /// dotted address.
        /// </summary>
        readonly TextBox[] _ipAddressParts;
        string _password;
        bool _validatePass;
        AgentClient _agent;
        public SettingsAgent(AgentClient agent, bool validatePass=false)
        {
            InitializeComponent();

            // textBoxIpAddr_3 comes first here, so it shows and supplies the leftmost part of the
            // address.
            _ipAddressParts = new[] { textBoxIpAddr_3, textBoxIpAddr_2, textBoxIpAddr_1, textBoxIpAddr_0 };
            _agent = agent;
            _validatePass = validatePass;
            var settings = Settings.Default;
            // Assumes the stored address has at least four dot-separated parts; with fewer,
            // addrParts[i] throws in the loop below.
            string[] addrParts = settings.gAgentIpAddr.Split('.');
            for (int i = 0; i < _ipAddressParts.Length; i++)
            {
                TextBox ipAddr = _ipAddressParts[i];
                ipAddr.Text = addrParts[i];                
            }
            textBoxPort.Text = settings.gAgentPortNr.ToString();
            if (settings.gAgentRemberPassword)
            {
                textBoxPassword.Text = settings.RememberedAgentPassword;
                checkBoxRemeberPassword.Checked = true;
            }
            textBoxPolling.Text = settings.gAgentPolling.ToString();
            // Addresses are shown as two uppercase hex digits, so 10 appears as 0A; the OK handler
            // reads them back with NumberStyles.HexNumber.
            textBoxHostAddr.Text = settings.gAgentMyAddr.ToString("X2");
            textBoxMEAddr.Text = settings.gAgentDstAddr.ToString("X2");
            textBoxTout.Text = settings.gAgentTout.ToString();

            // Only the logger option's visibility changes in Basic view; its checked state is
            // still loaded here and saved on OK.
            if (settings.gView.Equals("Basic"))
            {
                setLoggerCheckBox.Visible = false;
            }

            setLoggerCheckBox.Checked = settings.setPreferedLoggerAGENT;
        }

        // returns true, when setting has been changed and accepted by the user
        public bool DataChanged { get; private set; }
        public string Password { get { return _password; } set { _password = value; } }

        // event handler of input of part of ip address
        void IpPartTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                // Control keys such as Backspace pass through; any other non-digit key is
                // swallowed.
                e.Handled = !Char.IsDigit(e.KeyChar);
            }
        }

        // event handler on any change made by user
        void IpPartTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox ipAddressPart = sender as TextBox;
            if (ipAddressPart == null)
            {
                throw new NullReferenceException();
            }

            byte value;
            // Empty text is allowed while editing; a value outside 0 to 255, such as 256, is
            // rolled back with Undo to the text before the change.
            if (!String.IsNullOrEmpty(ipAddressPart.Text) && !Byte.TryParse(ipAddressPart.Text, out value))
            {
                ipAddressPart.Undo();
            }
        }

        private void PortTextBox_TextCHanged(object sender, EventArgs e)
        {
            TextBox portNr = sender as TextBox;
            if (portNr == null)
            {
                throw new NullReferenceException();
            }

            ushort value;
            // Same rule for the port, bounded by ushort: 65535 is kept, 70000 is rolled back.
            if (!String.IsNullOrEmpty(portNr.Text) && !ushort.TryParse(portNr.Text, out value))
            {
                portNr.Undo();
            }
        }

        // event hander of input of integer value
        void IntegerTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = !Char.IsDigit(e.KeyChar);
            }
        }

        // event handler of input of single HECI address
        void AddressTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                e.KeyChar = Char.ToUpper(e.KeyChar);
                // The key is uppercased before the test, so typing 'b' enters 'B'; only 0-9 and
                // A-F are let through.
                e.Handled = !Char.IsDigit(e.KeyChar) && (!(('A' <= e.KeyChar) && (e.KeyChar <= 'F')));
            }
        }

        // event handler to store new settings
        private void BT_SettingsOk_Click(object sender, EventArgs e)
        {
            try
            {
                IPAddress ip;
                string address = string.Empty;
                var pass = string.Empty;
                int port, polling, tout;
                byte meAddr, hostAddr;

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < _ipAddressParts.Length; i++)
                {
                    TextBox addressPart = _ipAddressParts[i];
                    sb.Append(addressPart.Text);
                    if (i != _ipAddressParts.Length - 1)
                    {
                        sb.Append('.');
                    }
                }
                address = sb.ToString();
                pass = textBoxPassword.Text;
                var styles = NumberStyles.HexNumber;
                var remeberPass = checkBoxRemeberPassword.Checked;
                // A non-blank password is required only when validation was requested or
                // remembering is ticked; with both off, an empty password passes.
                bool passIsValid = _validatePass || remeberPass ? !string.IsNullOrWhiteSpace(pass) : true;

                // check all parameters
                if (IPAddress.TryParse(address, out ip) && Int32.TryParse(textBoxPort.Text, out port) 
                    && passIsValid 
                    && Int32.TryParse(textBoxPolling.Text, out polling) 
                    && Byte.TryParse(textBoxHostAddr.Text, styles, null, out hostAddr)
                    && Byte.TryParse(textBoxMEAddr.Text, styles, null, out meAddr)
                    && Int32.TryParse(textBoxTout.Text, out tout))
                {
                    // update settings
                    var settings = Settings.Default;
                    if (null != _agent)
                    {
                        // Compared before the assignments below overwrite the old values, so only
                        // a new IP, port or password sets it; without an agent, DataChanged keeps
                        // its previous value.
                        DataChanged = (settings.gAgentIpAddr != ip.ToString()) || (settings.gAgentPortNr != port) || (_agent.Password != pass);
                        _agent.IPAddress = ip;
                        _agent.Port = port;
                        _agent.Password = pass;
                        _agent.Polling = polling;
                        _agent.MyAddress = hostAddr;
                        _agent.DestinationAddress = meAddr;
                        _agent.Timeout = tout;
                    }
                    settings.gAgentIpAddr = ip.ToString();
                    settings.gAgentPortNr = port;
                    settings.gAgentPolling = polling;
                    settings.gAgentMyAddr = hostAddr;
                    settings.gAgentDstAddr = meAddr;
                    settings.gAgentTout = tout;
                    // Exposes the entered password to the caller whether or not it is remembered.
                    Password = pass;
                    
                    if (remeberPass)
                    {
                        settings.gAgentRemberPassword = true;
                        settings.RememberedAgentPassword = pass;
                    }
                    else
                    {
                        settings.gAgentRemberPassword = false;
                        settings.gAgentPassword = string.Empty;
                    }

                    settings.setPreferedLoggerAGENT = setLoggerCheckBox.Checked;

                    // Writes all the assigned settings to storage in one call.
                    settings.Save();

                    // Setting the result closes the dialog, after which the caller can read
                    // DataChanged and Password.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // Caught just below and shown in a message box; DialogResult stays unset, so
                    // the form keeps the entered values for correction.
                    throw new MeDiagException("Some values are invalid.");
                }
            }
            catch (Exception ex)
            {
                MeDiag.DefaultExceptionHandlerForMessageBoxes(this, ex);
            }
        }

        private void checkBoxRemeberPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxRemeberPassword.Checked && !string.IsNullOrWhiteSpace(textBoxPassword.Text))
            {
                // Warns only when the box is unticked while a password is entered; ticking it
                // again or clearing the password removes the warning.
                errorProviderRememberPass.SetError(checkBoxRemeberPassword, "Security issues! Please restart RemoteAgent and enter new password!");
            }
            else
            {
                errorProviderRememberPass.Clear();
            }
        }
    }
}
