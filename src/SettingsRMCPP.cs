/*
 * Shows a dialog for editing the RMCP+ connection settings, reading the initial values from the
 * persisted application settings and writing them back when Save is pressed. Save parses and
 * checks every field and, when a connection object was passed in, reconfigures it before
 * persisting. Autoget closes that connection, runs the RmcppAutoget dialog with the typed
 * addresses and credentials, copies the result into the controls and reopens the closed connection
 * at the end. Key-press and leave handlers restrict what the text boxes accept, and the cipher
 * suite number drives a three-row table that flags algorithms outside the preferred set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Communication;
using BELBERIA.Properties;

namespace BELBERIA
{
    public partial class SettingsRMCPP : Form
    {
        /// <summary>
        /// Used as the caption of the warning boxes shown by Autoget.
        /// </summary>
        private const string ErrorMessageTitle = "Wrong connection parameters";
        private const string IpMinValue = "0";
        private const int IpMaxValue = Byte.MaxValue;
        /// <summary>
        /// The four octet boxes in address order, first octet first; it is shared by the
        /// constructor (splitting the stored address) and by Save (joining it back with dots).
        /// </summary>
        private readonly TextBox[] _ipAddressParts;
        private Rmcpp _rmcpp;
        /// <summary>
        /// Set by Save to tell whether connection-relevant values differ from the stored ones; it
        /// stays false if the dialog is cancelled.
        /// </summary>
        public bool DataChanged = false;
        private MeDiag _meDiag;
        /// <summary>
        /// rmcpp may be null, in which case Save only persists the settings; mainForm receives the
        /// cipher suite warnings through LogWindowAppend.
        /// </summary>
        public SettingsRMCPP(Rmcpp rmcpp, MeDiag mainForm)
        {
            InitializeComponent();

            _ipAddressParts = new[]
            {
                TB_Rmcpp_BmcIpAdr_3, TB_Rmcpp_BmcIpAdr_2, TB_Rmcpp_BmcIpAdr_1, TB_Rmcpp_BmcIpAdr_0
            };

            _rmcpp = rmcpp;
            _meDiag = mainForm;
            var settings = Settings.Default;

            // Formatted as two uppercase hex digits, e.g. 44 becomes "2C", matching the hex
            // parsing done by Save.
            TB_Rmcpp_MeIpmiAdr.Text = settings.gRmcppMeAddress.ToString("X2");

            // Each part goes into its octet box by position, so the stored string is expected to
            // hold four dot-separated parts.
            string[] ipAddress = settings.gRmcppIpAddress.Split('.');
            for (int i = 0; i < _ipAddressParts.Length; i++)
            {
                TextBox tb = _ipAddressParts[i];
                tb.Text = ipAddress[i];
            }

            TB_Rmcpp_User.Text = settings.gRmcppUser;
            TB_Rmcpp_Password.Text = settings.gRmcppPassword;
            NUD_Rmcpp_CipherSuite.Value = settings.gRmcppCipher;
            TB_Rmcpp_Timeout.Text = settings.gRmcppTimeout.ToString();
            TB_Rmcpp_Polling.Text = settings.gRmcppPolling.ToString();
            // Single hex digit without padding, e.g. 10 becomes "A"; the box accepts only one
            // character.
            TB_Rmcpp_ChannelNr.Text = settings.gRmcppChannel.ToString("X");

            CB_Rmcpp_Auth.Checked = settings.gRmcppAuth;
            CB_Rmcpp_Encrypt.Checked = settings.gRmcppEncrypt;
            CB_Rmcpp_Track.Checked = settings.gRmcppTrack;
            CB_Rmcpp_Match.Checked = settings.gRmcppMatch;


            // Hiding the checkbox does not stop its stored value from being loaded below and saved
            // again by Save.
            if (settings.gView.Equals("Basic"))
            {
                setLoggerCheckBox.Visible = false;
            }

            setLoggerCheckBox.Checked = settings.setPreferedLoggerRMCPP;
            // The rows are added after the cipher suite value was set, so the ValueChanged call
            // triggered earlier found an empty grid and returned; this explicit call fills the
            // table for the first time.
            DGV_Rmcpp_CipherSuiteTable.Rows.Add(new object[] { "Authentication", "" });
            DGV_Rmcpp_CipherSuiteTable.Rows.Add(new object[] { "Integrity", "" });
            DGV_Rmcpp_CipherSuiteTable.Rows.Add(new object[] { "Confidentiality", "" });
            UpdateCipherSuitesTable(settings.gRmcppCipher);



        }

        /// <summary>
        /// Key filter for the hex boxes: control keys such as Backspace pass, the character is
        /// upper-cased so "a" is inserted as "A", and anything outside 0-9 and A-F is swallowed by
        /// setting Handled.
        /// </summary>
        private void TB_Rmcpp_ToHex(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;

            // Changing KeyChar here alters the character that is actually inserted, not only the
            // check below.
            e.KeyChar = Char.ToUpper(e.KeyChar);
            e.Handled = ((!Char.IsDigit(e.KeyChar)) &&
                            (('A' > e.KeyChar) || (e.KeyChar > 'F')));
        }

        /// <summary>
        /// Key filter for decimal boxes; control keys pass so editing still works, other non-digits
        /// are discarded.
        /// </summary>
        private void TB_Rmcpp_IsDigit(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;

            e.Handled = !char.IsDigit(e.KeyChar);
        }

        /// <summary>
        /// Saves only if every field parses; otherwise the thrown exception is reported and
        /// DialogResult stays unset, so the dialog remains open for correction.
        /// </summary>
        private void BT_Rmcpp_OK_Click(object sender, EventArgs e)
        {
            try
            {
                byte meIpmiAddress;

                string ip = string.Empty;
                var buildIpString = new StringBuilder();
                for (int i = 0; i < _ipAddressParts.Length; i++)
                {
                    TextBox tb = _ipAddressParts[i];
                    buildIpString.Append(tb.Text);
                    if (i != _ipAddressParts.Length - 1)
                    {
                        buildIpString.Append('.');
                    }
                }
                ip = buildIpString.ToString();

                const NumberStyles numberStyles = NumberStyles.HexNumber;
                // Conditions are checked left to right and stop at the first failure; both hex
                // fields use HexNumber, so "2C" yields 44 and channel "A" yields 10, while empty
                // user or password, or non-numeric timeout or polling, rejects the whole save.
                if (byte.TryParse(TB_Rmcpp_MeIpmiAdr.Text, numberStyles, null, out meIpmiAddress) &&
                    IPAddress.TryParse(ip, out IPAddress bmcIpAddress) &&
                    !string.IsNullOrWhiteSpace(TB_Rmcpp_User.Text) &&
                    !string.IsNullOrWhiteSpace(TB_Rmcpp_Password.Text) &&
                    int.TryParse(TB_Rmcpp_Timeout.Text, out int timeout) &&
                    int.TryParse(TB_Rmcpp_Polling.Text, out int polling) &&
                    byte.TryParse(TB_Rmcpp_ChannelNr.Text, numberStyles, null, out byte channelNr))
                {
                    var settings = Settings.Default;
                    
                    // Timeout, polling, both addresses, credentials and cipher suite are compared
                    // against the stored values before they are overwritten; the channel number,
                    // the four flags and the logger option do not take part in this comparison.
                    if (_rmcpp != null)
                    {
                        //Check if user changed only settings with no effect, or no change
                        if (settings.gRmcppTimeout == timeout &&
                            settings.gRmcppPolling == polling &&
                            settings.gRmcppMeAddress == meIpmiAddress &&
                            settings.gRmcppIpAddress == bmcIpAddress.ToString() &&
                            settings.gRmcppUser == TB_Rmcpp_User.Text &&
                            settings.gRmcppPassword == TB_Rmcpp_Password.Text &&
                            settings.gRmcppCipher == decimal.ToInt32(this.NUD_Rmcpp_CipherSuite.Value))
                        {
                            DataChanged = false;
                        }
                        else
                        {
                            DataChanged = true;
                        }
                        
                        // The live connection is updated before the settings are saved, using the
                        // same parsed values.
                        _rmcpp.Timeout = timeout;
                        _rmcpp.Polling = polling;
                        _rmcpp.Configure(meIpmiAddress, bmcIpAddress, TB_Rmcpp_User.Text, TB_Rmcpp_Password.Text, decimal.ToInt32(NUD_Rmcpp_CipherSuite.Value));
                        _rmcpp.ChannelNumber = channelNr;
                        _rmcpp.Authenticate = CB_Rmcpp_Auth.Checked;
                        _rmcpp.Encrypt = CB_Rmcpp_Encrypt.Checked;
                        _rmcpp.TrackResponse = CB_Rmcpp_Track.Checked;
                        _rmcpp.MatchResponse = CB_Rmcpp_Match.Checked;
                    }

                    // The address is stored in the normalized form produced by IPAddress, which
                    // the constructor later splits back into the four boxes.
                    settings.gRmcppTimeout = timeout;
                    settings.gRmcppPolling = polling;
                    settings.gRmcppMeAddress = meIpmiAddress;
                    settings.gRmcppIpAddress = bmcIpAddress.ToString();
                    settings.gRmcppUser = TB_Rmcpp_User.Text;
                    settings.gRmcppPassword = TB_Rmcpp_Password.Text;
                    settings.gRmcppCipher = decimal.ToInt32(NUD_Rmcpp_CipherSuite.Value);
                    settings.gRmcppChannel = channelNr;
                    settings.gRmcppAuth = CB_Rmcpp_Auth.Checked;
                    settings.gRmcppEncrypt = CB_Rmcpp_Encrypt.Checked;
                    settings.gRmcppTrack = CB_Rmcpp_Track.Checked;
                    settings.gRmcppMatch = CB_Rmcpp_Match.Checked;
                    settings.setPreferedLoggerRMCPP = setLoggerCheckBox.Checked;
                    settings.Save();
                    // Setting DialogResult closes the modal dialog with OK.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // Caught by the handler below and shown through the main form's default
                    // message box routine.
                    throw new MeDiagException("Some values are invalid.");
                }
            }
            catch (Exception ex)
            {
                MeDiag.DefaultExceptionHandlerForMessageBoxes(this, ex);
            }
        }

        /// <summary>
        /// The Autoget result replaces _rmcpp with a new object built from the autoget dialog,
        /// while the connection closed here is reopened in the finally block regardless of the
        /// outcome.
        /// </summary>
        private void BT_Rmcpp_Autoget_Click(object sender, EventArgs e)
        {
            // The window's channel closed here is opened again at the end, so it stays usable
            // when the settings turn out unchanged and no reconnect follows.
            Rmcpp closedChannel = null;
            try
            {

                //Close communication so RMCPP autoget can use it
                if (_rmcpp != null && _rmcpp.IsOpen)
                {
                    // closedChannel is set only after a successful Close, so the finally block
                    // reopens only a connection this method actually closed.
                    _rmcpp.Close();
                    closedChannel = _rmcpp;
                }

                string me = TB_Rmcpp_MeIpmiAdr.Text;
                // Built directly from the box texts without parsing; checking the values is left
                // to RmcppAutoget.
                string bmc = TB_Rmcpp_BmcIpAdr_3.Text + "." + TB_Rmcpp_BmcIpAdr_2.Text + "." +
                             TB_Rmcpp_BmcIpAdr_1.Text + "." + TB_Rmcpp_BmcIpAdr_0.Text;
                string channel = TB_Rmcpp_ChannelNr.Text;
                using (var rmcppAutoget = new RmcppAutoget(me, bmc, channel, TB_Rmcpp_User.Text, TB_Rmcpp_Password.Text))
                {
                    rmcppAutoget.ShowDialog(this);
                    
                    // Any result other than OK is turned into the cancel exception so the handling
                    // below treats it like a cancellation reported by autoget.
                    if (rmcppAutoget.DialogResult != DialogResult.OK)
                    {
                        throw new RmcppAutogetCancelException();
                    }

                    // Only the fields that UpdateSettings copies reach the controls; the
                    // addresses, user and password typed by the user stay as they are.
                    _rmcpp = new Rmcpp(rmcppAutoget.CurrentRmcpp);
                    UpdateSettings();
                }

            }
            catch (RmcppAutogetCancelException rmcppAutogetCancelException)
            {
                // A cancel without a message box returns quietly; the finally block still runs and
                // reopens the connection.
                if (!rmcppAutogetCancelException.ShowMessageBox)
                {
                    return;
                }

                MessageBox.Show(rmcppAutogetCancelException.Message, ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                var types = rmcppAutogetCancelException.ControlTypes;
                if (types == null)
                {
                    return;
                }

                // Each reported control type turns the matching boxes pink; the TextChanged
                // handlers turn them white again once the user edits them.
                foreach (var type in rmcppAutogetCancelException.ControlTypes)
                {
                    switch (type)
                    {
                        case RmcppAutoget.ControlType.IpAddressTextBox:
                            TB_Rmcpp_BmcIpAdr_0.BackColor = Color.Pink;
                            TB_Rmcpp_BmcIpAdr_1.BackColor = Color.Pink;
                            TB_Rmcpp_BmcIpAdr_2.BackColor = Color.Pink;
                            TB_Rmcpp_BmcIpAdr_3.BackColor = Color.Pink;
                            break;
                        case RmcppAutoget.ControlType.UserTextBox:
                            TB_Rmcpp_User.BackColor = Color.Pink;
                            break;
                        case RmcppAutoget.ControlType.PasswordTextBox:
                            TB_Rmcpp_Password.BackColor = Color.Pink;
                            break;
                        default:
                            // Thrown from inside a catch block, so it is not handled by the
                            // MeDiagException catch and leaves the method after the finally block
                            // runs.
                            throw new ArgumentOutOfRangeException();
                    }
                }

            }
            catch (MeDiagException meDiagException)
            {
                MessageBox.Show(meDiagException.Message, ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Reopen failures get their own handler so they neither hide an earlier message
                // nor escape the finally block.
                try { if (closedChannel != null) closedChannel.Open(); }
                catch (Exception ex) { MeDiag.DefaultExceptionHandlerForMessageBoxes(this, ex); }
            }
        }

        /// <summary>
        /// Copies the autoget outcome into the Advanced tab; setting the cipher suite value may
        /// also fire ValueChanged, which refreshes the same table.
        /// </summary>
        private void UpdateSettings()
        {
            NUD_Rmcpp_CipherSuite.Value = _rmcpp.Cipher;
            CB_Rmcpp_Track.Checked = _rmcpp.TrackResponse;
            CB_Rmcpp_Match.Checked = _rmcpp.MatchResponse;
            CB_Rmcpp_Auth.Checked = _rmcpp.Authenticate;
            CB_Rmcpp_Encrypt.Checked = _rmcpp.Encrypt;
            TB_Rmcpp_Timeout.Text = _rmcpp.Timeout.ToString();
            TB_Rmcpp_Polling.Text = _rmcpp.Polling.ToString();
            UpdateCipherSuitesTable(_rmcpp.Cipher);            
        }

        /// <summary>
        /// Looks up the suite id in cipherSuites and writes its three algorithm names into the Name
        /// column of the Authentication, Integrity and Confidentiality rows, marking in red each
        /// one missing from preferredAlgorithms.
        /// </summary>
        private void UpdateCipherSuitesTable(int cipherSuite)
        {
            // During construction the cipher suite value is set before the three rows exist, and
            // indexing rows 0 to 2 would fail.
            if (DGV_Rmcpp_CipherSuiteTable.Rows.Count == 0)
            {
                //Suppress further processing
                return;
            }

            
            // An id absent from the table leaves the previous names, colours and warning
            // unchanged.
            CipherSuite foundCipher = cipherSuites.FirstOrDefault(c => c.id == cipherSuite);
            if(foundCipher == null)
                return;

             // Rows 0, 1 and 2 are the Authentication, Integrity and Confidentiality rows added by
             // the constructor, and column 1 is the Name column.
             var tableCellSite0 = DGV_Rmcpp_CipherSuiteTable.Rows[0].Cells[1];
            var tableCellSite1 = DGV_Rmcpp_CipherSuiteTable.Rows[1].Cells[1];
            var tableCellSite2 = DGV_Rmcpp_CipherSuiteTable.Rows[2].Cells[1];
            tableCellSite0.Style.BackColor = Color.White;
            tableCellSite1.Style.BackColor = Color.White;
            tableCellSite2.Style.BackColor = Color.White;
            // Colours and the warning label are reset first, so switching from a flagged suite to
            // a preferred one clears the earlier marks.
            int warnCount = 0;
            LAB_Rmcpp_CipherSuite_Warning.Visible = false;
            
            tableCellSite0.Value = foundCipher.auth.ToString();
            // Names are compared as strings; suite 3 maps to RAKP_HMAC_SHA1, HMAC_SHA1_96 and
            // AES_CBC_128, so two cells turn red, two log lines are written and warnCount ends at
            // 2, while suite 17 flags nothing.
            if (!preferredAlgorithms.Contains(foundCipher.auth.ToString()))
            {
                tableCellSite0.Style.BackColor = Color.Red;
                _meDiag.LogWindowAppend(String.Format("Authorization algorithm " + foundCipher.auth.ToString() + " is unsecure and not recommended"), true);
                warnCount++;
            }
                
            
            
            tableCellSite1.Value = foundCipher.integrity.ToString();
            if (!preferredAlgorithms.Contains(foundCipher.integrity.ToString()))
            {
                tableCellSite1.Style.BackColor = Color.Red;
                _meDiag.LogWindowAppend(String.Format("Integrity algorithm " + foundCipher.integrity.ToString() + " is unsecure and not recommended"), true);
                warnCount++;
            }
            
            
            tableCellSite2.Value = foundCipher.conf.ToString();
            if (!preferredAlgorithms.Contains(foundCipher.conf.ToString()))
            {
                tableCellSite2.Style.BackColor = Color.Red;
                _meDiag.LogWindowAppend(String.Format("Confidentiality algorithm " + foundCipher.conf.ToString() + " is unsecure and not recommended"), true);
                warnCount++;
            }

            // Any single flagged algorithm is enough to show the warning label.
            if (warnCount > 0)
            {
                LAB_Rmcpp_CipherSuite_Warning.Visible = true;
                LAB_Rmcpp_CipherSuite_Warning.Text = "Warning: Ciphersuite contains unsecure algorithms!";
            }

        }

        /// <summary>
        /// Restore original color of text boxes
        /// that may be colored to indicate wrong data input.
        /// This function clears that only for TextChanged event.
        /// </summary>
        /// <param name="sender">A TextBox</param>
        /// <param name="e">Event arguments</param>
        private void TB_Rmcpp_Credentials_TextChanged(object sender, EventArgs e)
        {
            // Clears only the box that changed, since Autoget can mark user and password
            // separately.
            var tb = sender as TextBox;
            if (tb == null) return;
            tb.BackColor = Color.White;
        }

        /// <summary>
        /// Restore original color of text boxes
        /// that may be colored to indicate wrong data input.
        /// This function clears that only for TextChanged event.
        /// </summary>
        /// <param name="sender">A TextBox</param>
        /// <param name="e">Event arguments</param>
        private void TB_Rmcpp_BmcIpAdr_TextChanged(object sender, EventArgs e)
        {
            // All four octet boxes are cleared together because Autoget colours all four for an
            // address problem.
            TB_Rmcpp_BmcIpAdr_0.BackColor = Color.White;
            TB_Rmcpp_BmcIpAdr_1.BackColor = Color.White;
            TB_Rmcpp_BmcIpAdr_2.BackColor = Color.White;
            TB_Rmcpp_BmcIpAdr_3.BackColor = Color.White;
        }

        /// <summary>
        /// Removes leading zeroes and limits value to Byte.MaxValue.
        /// Implemented to work only with byte values in mind.
        /// </summary>
        private void TB_Rmcpp_ValidateMinMax(object sender, EventArgs e)
        {
            // Run on Leave for the octet boxes; "0300" becomes "300" after trimming and then "255"
            // after clamping, and "000" trims to empty and becomes "0".
            var textBox = sender as TextBox;
            if (textBox == null) return;
            string value = textBox.Text;
            // Drops every non-digit, which also covers pasted text that the key filter did not
            // see.
            value = new string(value.Where(c => c >= '0' && c <= '9').ToArray());
            value = value.TrimStart('0');
            value = string.IsNullOrEmpty(value) ? IpMinValue : value;
            value = Convert.ToInt32(value) > IpMaxValue ? IpMaxValue.ToString() : value;
            textBox.Text = value;
        }

        /// <summary>
        /// Replaces an empty value with the minimal value.
        /// </summary>
        private void TB_Rmcpp_ValidateMin(object sender, EventArgs e)
        {
            // Run on Leave for the hex boxes; only an empty value is replaced, other text is kept
            // and checked later when Save parses it as hex.
            var textBox = sender as TextBox;
            if (textBox == null) return;
            string value = textBox.Text;
            value = string.IsNullOrEmpty(value) ? IpMinValue : value;
            textBox.Text = value;
        }

        /// <summary>
        /// The NumericUpDown limits the value to 0 to 17, the same ids listed in cipherSuites.
        /// </summary>
        private void NUD_Rmcpp_CipherSuite_ValueChanged(object sender, EventArgs e)
        {
            UpdateCipherSuitesTable((int)NUD_Rmcpp_CipherSuite.Value);
        }

        /// <summary>
        /// The constructor of CipherSuite casts plain integers to these enums, so the member order
        /// defines the meaning of each number in cipherSuites; member names are also what the table
        /// shows and what preferredAlgorithms matches.
        /// </summary>
        private enum Auth
        {
            RAKP_none,
            RAKP_HMAC_SHA1,
            RAKP_HMAC_MD5,
            RAKP_HMAC_SHA256
        };

        private enum Integrity
        {
            None,
            HMAC_SHA1_96,
            HMAC_MD5_128,
            MD5_128,
            HMAC_SHA256_128
        };

        private enum Confidentiality
        {
            None,
            AES_CBC_128,
            xRC4_128,
            xRC4_40
        };

        /// <summary>
        /// One entry per suite id holding its authentication, integrity and confidentiality
        /// algorithm.
        /// </summary>
        private class CipherSuite
        {
            public int id;
            public Auth auth;
            public Integrity integrity;
            public Confidentiality conf;

            public CipherSuite(int id, int auth, int integrity, int conf)
            {
                this.id = id;
                this.auth = (Auth)auth;
                this.integrity = (Integrity)integrity;
                this.conf = (Confidentiality)conf;
            }
        }
        /// <summary>
        /// Columns after the id are the integer positions in Auth, Integrity and Confidentiality;
        /// for example, 16 is 3,4,0, giving RAKP_HMAC_SHA256, HMAC_SHA256_128 and None.
        /// </summary>
        private static CipherSuite[] cipherSuites =
        {
            new CipherSuite(0,  0,0,0),
            new CipherSuite(1,  1,0,0),
            new CipherSuite(2,  1,1,0),
            new CipherSuite(3,  1,1,1),
            new CipherSuite(4,  1,1,2),
            new CipherSuite(5,  1,1,3),
            new CipherSuite(6,  2,0,0),
            new CipherSuite(7,  2,2,0),
            new CipherSuite(8,  2,2,1),
            new CipherSuite(9,  2,2,2),
            new CipherSuite(10, 2,2,3),
            new CipherSuite(11, 2,3,0),
            new CipherSuite(12, 2,3,1),
            new CipherSuite(13, 2,3,2),
            new CipherSuite(14, 2,3,3),
            new CipherSuite(15, 3,0,0),
            new CipherSuite(16, 3,4,0),
            new CipherSuite(17, 3,4,1),
        };

        /// <summary>
        /// Built from the enum members themselves, so the strings stay equal to what ToString
        /// returns in UpdateCipherSuitesTable even if a member is renamed.
        /// </summary>
        private static HashSet<string> preferredAlgorithms =
            new HashSet<string>
                {Auth.RAKP_HMAC_SHA256.ToString(), Integrity.HMAC_SHA256_128.ToString(), Confidentiality.AES_CBC_128.ToString() };

    }
}
