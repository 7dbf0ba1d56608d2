/*
 * Edits the SMBus connection settings in a fixed-size dialog: its own and the destination I2C
 * address, the timeout, the bitrate and a trace-logging flag. The constructor loads the fields
 * from the application settings, and KeyPress filters limit what can be typed. Save parses every
 * field first, then pushes the values to the attached bus and its device, stores them and closes
 * the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using Common;
using Common.Communication;


namespace BELBERIA
{
    public class SettingsAA : Form
    {
        /// <summary>
        /// Can be null; then Save only updates the stored settings.
        /// </summary>
        private SMBus _smbus;
        private IContainer components;
        private Label labelVersion;
        private Label labelProductName;
        private TableLayoutPanel tableLayoutPanel;
        private Button BT_SettingsCancel;
        private Button BT_SettingsOk;
        private GroupBox groupBoxAddresses;
        private Label labelMeAddr;
        private Label labelMyAddr;
        private GroupBox groupBoxConfiguration;
        private Label labelBitrate;
        private Label labelTmout;
        private TextBox DestSL_Addr;
        private TextBox MySL_Addr;
        private TextBox MySL_Tmout;
        private ComboBox MyBitrate;
        private CheckBox setLoggerCheckBox;
        /// <summary>
        /// Set by Save when a bus is attached: true if any of the address, timeout or bitrate
        /// values differs from the stored ones. The logger flag is not compared.
        /// </summary>
        public bool dataChanged = false;

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelVersion = new Label();
            labelProductName = new Label();
            tableLayoutPanel = new TableLayoutPanel();
            BT_SettingsCancel = new Button();
            BT_SettingsOk = new Button();
            groupBoxAddresses = new GroupBox();
            labelMeAddr = new Label();
            DestSL_Addr = new TextBox();
            labelMyAddr = new Label();
            MySL_Addr = new TextBox();
            groupBoxConfiguration = new GroupBox();
            setLoggerCheckBox = new CheckBox();
            MySL_Tmout = new TextBox();
            labelBitrate = new Label();
            MyBitrate = new ComboBox();
            labelTmout = new Label();
            tableLayoutPanel.SuspendLayout();
            groupBoxAddresses.SuspendLayout();
            groupBoxConfiguration.SuspendLayout();
            SuspendLayout();
            // 
            // labelVersion
            // 
            labelVersion.Dock = DockStyle.Fill;
            labelVersion.Location = new System.Drawing.Point(115, 49);
            labelVersion.MaximumSize = new System.Drawing.Size(0, 17);
            labelVersion.Name = "labelVersion";
            labelVersion.Size = new System.Drawing.Size(174, 17);
            labelVersion.TabIndex = 0;
            labelVersion.Text = "Version";
            labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelProductName
            // 
            labelProductName.Dock = DockStyle.Fill;
            labelProductName.Location = new System.Drawing.Point(3, 0);
            labelProductName.MaximumSize = new System.Drawing.Size(0, 17);
            labelProductName.Name = "labelProductName";
            labelProductName.Size = new System.Drawing.Size(194, 17);
            labelProductName.TabIndex = 19;
            labelProductName.Text = "Product Name";
            labelProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = System.Drawing.Color.White;
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(labelProductName, 1, 0);
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanel.TabIndex = 0;
            // 
            // BT_SettingsCancel
            // 
            BT_SettingsCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            BT_SettingsCancel.DialogResult = DialogResult.Cancel;
            BT_SettingsCancel.Location = new System.Drawing.Point(218, 225);
            BT_SettingsCancel.Margin = new Padding(4);
            BT_SettingsCancel.Name = "BT_SettingsCancel";
            BT_SettingsCancel.Size = new System.Drawing.Size(77, 27);
            BT_SettingsCancel.TabIndex = 54;
            BT_SettingsCancel.Text = "&Cancel";
            BT_SettingsCancel.UseVisualStyleBackColor = false;
            // 
            // BT_SettingsOk
            // 
            BT_SettingsOk.BackColor = System.Drawing.SystemColors.ButtonFace;
            BT_SettingsOk.Location = new System.Drawing.Point(6, 225);
            BT_SettingsOk.Margin = new Padding(4);
            BT_SettingsOk.Name = "BT_SettingsOk";
            BT_SettingsOk.Size = new System.Drawing.Size(77, 27);
            BT_SettingsOk.TabIndex = 53;
            BT_SettingsOk.Text = "&Save";
            BT_SettingsOk.UseVisualStyleBackColor = false;
            BT_SettingsOk.Click += new EventHandler(this.BT_SettingsOk_Click);
            // 
            // groupBoxAddresses
            // 
            groupBoxAddresses.BackColor = System.Drawing.Color.Transparent;
            groupBoxAddresses.Controls.Add(labelMeAddr);
            groupBoxAddresses.Controls.Add(DestSL_Addr);
            groupBoxAddresses.Controls.Add(labelMyAddr);
            groupBoxAddresses.Controls.Add(MySL_Addr);
            groupBoxAddresses.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            groupBoxAddresses.Location = new System.Drawing.Point(12, 11);
            groupBoxAddresses.Margin = new Padding(3, 2, 3, 2);
            groupBoxAddresses.Name = "groupBoxAddresses";
            groupBoxAddresses.Padding = new Padding(3, 2, 3, 2);
            groupBoxAddresses.Size = new System.Drawing.Size(289, 82);
            groupBoxAddresses.TabIndex = 51;
            groupBoxAddresses.TabStop = false;
            groupBoxAddresses.Text = "Addresses";
            // 
            // labelMeAddr
            // 
            labelMeAddr.AutoSize = true;
            labelMeAddr.CausesValidation = false;
            labelMeAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            labelMeAddr.Location = new System.Drawing.Point(5, 52);
            labelMeAddr.Name = "labelMeAddr";
            labelMeAddr.Size = new System.Drawing.Size(167, 17);
            labelMeAddr.TabIndex = 7;
            labelMeAddr.Text = "ME I2C Address [hex]:";
            // 
            // DestSL_Addr
            // 
            DestSL_Addr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            DestSL_Addr.Location = new System.Drawing.Point(243, 47);
            DestSL_Addr.Margin = new Padding(3, 2, 3, 2);
            DestSL_Addr.MaxLength = 2;
            DestSL_Addr.Name = "DestSL_Addr";
            DestSL_Addr.Size = new System.Drawing.Size(40, 24);
            DestSL_Addr.TabIndex = 8;
            DestSL_Addr.KeyPress += new KeyPressEventHandler(AddressTextBox_KeyPress);
            // 
            // labelMyAddr
            // 
            labelMyAddr.AutoSize = true;
            labelMyAddr.CausesValidation = false;
            labelMyAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            labelMyAddr.Location = new System.Drawing.Point(5, 25);
            labelMyAddr.Name = "labelMyAddr";
            labelMyAddr.Size = new System.Drawing.Size(198, 17);
            labelMyAddr.TabIndex = 5;
            labelMyAddr.Text = "BELBERIA I2C Address [hex]:";
            // 
            // MySL_Addr
            // 
            MySL_Addr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            MySL_Addr.Location = new System.Drawing.Point(243, 18);
            MySL_Addr.Margin = new Padding(3, 2, 3, 2);
            MySL_Addr.MaxLength = 2;
            MySL_Addr.Name = "MySL_Addr";
            MySL_Addr.Size = new System.Drawing.Size(40, 24);
            MySL_Addr.TabIndex = 6;
            MySL_Addr.KeyPress += new KeyPressEventHandler(AddressTextBox_KeyPress);
            // 
            // groupBoxConfiguration
            // 
            groupBoxConfiguration.BackColor = System.Drawing.Color.Transparent;
            groupBoxConfiguration.Controls.Add(setLoggerCheckBox);
            groupBoxConfiguration.Controls.Add(MySL_Tmout);
            groupBoxConfiguration.Controls.Add(labelBitrate);
            groupBoxConfiguration.Controls.Add(MyBitrate);
            groupBoxConfiguration.Controls.Add(labelTmout);
            groupBoxConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            groupBoxConfiguration.Location = new System.Drawing.Point(12, 97);
            groupBoxConfiguration.Margin = new Padding(3, 2, 3, 2);
            groupBoxConfiguration.Name = "groupBoxConfiguration";
            groupBoxConfiguration.Padding = new Padding(3, 2, 3, 2);
            groupBoxConfiguration.Size = new System.Drawing.Size(289, 111);
            groupBoxConfiguration.TabIndex = 52;
            groupBoxConfiguration.TabStop = false;
            groupBoxConfiguration.Text = "Configuration";
            // 
            // setLoggerCheckBox
            // 
            setLoggerCheckBox.AutoSize = true;
            setLoggerCheckBox.Location = new System.Drawing.Point(8, 73);
            setLoggerCheckBox.Name = "setLoggerCheckBox";
            setLoggerCheckBox.Size = new System.Drawing.Size(186, 38);
            setLoggerCheckBox.TabIndex = 46;
            setLoggerCheckBox.Text = "Write BELBERIA Traces \r\n(Calls ME Reset)";
            setLoggerCheckBox.UseVisualStyleBackColor = true;
            // 
            // MySL_Tmout
            // 
            MySL_Tmout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            MySL_Tmout.Location = new System.Drawing.Point(232, 18);
            MySL_Tmout.Margin = new Padding(3, 2, 3, 2);
            MySL_Tmout.MaxLength = 5;
            MySL_Tmout.Name = "MySL_Tmout";
            MySL_Tmout.Size = new System.Drawing.Size(51, 24);
            MySL_Tmout.TabIndex = 43;
            MySL_Tmout.KeyPress += new KeyPressEventHandler(TimeoutTextBox_KeyPress);
            // 
            // labelBitrate
            // 
            labelBitrate.AutoSize = true;
            labelBitrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            labelBitrate.Location = new System.Drawing.Point(5, 50);
            labelBitrate.Name = "labelBitrate";
            labelBitrate.Size = new System.Drawing.Size(103, 17);
            labelBitrate.TabIndex = 44;
            labelBitrate.Text = "Bitrate [kHz]:";
            // 
            // MyBitrate
            // 
            MyBitrate.DropDownStyle = ComboBoxStyle.DropDownList;
            MyBitrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            MyBitrate.FormattingEnabled = true;
            MyBitrate.Items.AddRange(new object[] {
            "100",
            "400"});
            MyBitrate.Location = new System.Drawing.Point(219, 47);
            MyBitrate.Margin = new Padding(3, 2, 3, 2);
            MyBitrate.Name = "MyBitrate";
            MyBitrate.Size = new System.Drawing.Size(65, 24);
            MyBitrate.TabIndex = 45;
            // 
            // labelTmout
            // 
            labelTmout.AutoSize = true;
            labelTmout.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            labelTmout.Location = new System.Drawing.Point(5, 25);
            labelTmout.Name = "labelTmout";
            labelTmout.Size = new System.Drawing.Size(106, 17);
            labelTmout.TabIndex = 42;
            labelTmout.Text = "Timeout [ms]:";
            // 
            // SettingsAA
            // 
            AcceptButton = BT_SettingsOk;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            CancelButton = BT_SettingsCancel;
            ClientSize = new System.Drawing.Size(297, 255);
            Controls.Add(BT_SettingsCancel);
            Controls.Add(BT_SettingsOk);
            Controls.Add(groupBoxAddresses);
            Controls.Add(groupBoxConfiguration);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(315, 300);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(315, 300);
            Name = "SettingsAA";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "SMBus Settings";
            tableLayoutPanel.ResumeLayout(false);
            groupBoxAddresses.ResumeLayout(false);
            groupBoxAddresses.PerformLayout();
            groupBoxConfiguration.ResumeLayout(false);
            groupBoxConfiguration.PerformLayout();
            ResumeLayout(false);

        }

        public SettingsAA(SMBus smbus)
        {
            InitializeComponent();

            _smbus = smbus;

            var Settings = (Properties.Settings)Properties.Settings.Default;


            // Addresses are shown as two hex digits, e.g. 44 becomes "2C".
            MySL_Addr.Text = Settings.gSmBusMyAdr.ToString("X2");
            DestSL_Addr.Text = Settings.gSmBusDstAdr.ToString("X2");
            MySL_Tmout.Text = Settings.gSmBusTout.ToString();
            // Matched as a string; a stored value other than 100 or 400 leaves nothing selected,
            // so Save then rejects the form.
            MyBitrate.SelectedItem = Settings.gSmBusBrt.ToString();

            // The checkbox is hidden in Basic view, but its state is still loaded and saved.
            if (Settings.gView.Equals("Basic"))
            {
                setLoggerCheckBox.Visible = false;
            }

            setLoggerCheckBox.Checked = Settings.setPreferedLoggerSMBus;

        }

        private void AddressTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass through unchanged.
            if (!Char.IsControl(e.KeyChar))
            {
                e.KeyChar = Char.ToUpper(e.KeyChar);
                // Uppercases the key, then keeps only 0-9 and A-F: 'b' becomes 'B' and is kept,
                // 'g' becomes 'G' and is dropped. With MaxLength 2, typed input stays within a
                // byte.
                e.Handled = !Char.IsDigit(e.KeyChar) && ('A' > e.KeyChar || e.KeyChar > 'F');
            }
        }

        private void TimeoutTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                // Digits only; MaxLength 5 keeps typed values within Int32.
                e.Handled = !Char.IsDigit(e.KeyChar);
            }
        }

        private void BT_SettingsOk_Click(object sender, EventArgs e)
        {
            try
            {
                Byte newMyAddress, newDestAddress;
                Int32 newTimeout, newBitrate;

                NumberStyles AddressStyle = NumberStyles.HexNumber;

                // All four values must parse before anything is changed; an empty box or no
                // selected bitrate throws below and writes nothing.
                if (Byte.TryParse(MySL_Addr.Text, AddressStyle, null, out newMyAddress) &&
                    Byte.TryParse(DestSL_Addr.Text, AddressStyle, null, out newDestAddress) &&
                    Int32.TryParse(MySL_Tmout.Text, out newTimeout) &&
                    Int32.TryParse(MyBitrate.SelectedItem as string, out newBitrate))
                {
                    var Settings = (Properties.Settings)Properties.Settings.Default;

                    if (_smbus != null)
                    {
                        if (Settings.gSmBusTout == newTimeout &&
                            Settings.gSmBusDstAdr == newDestAddress &&
                            Settings.gSmBusBrt == newBitrate &&
                            Settings.gSmBusMyAdr == newMyAddress)
                        {
                            dataChanged = false;
                        }
                        else
                        {
                            dataChanged = true;
                        }
                        // Update communication settings.
                        _smbus.Timeout = newTimeout;
                        // The send address is always written; bitrate and own address are written
                        // only when they differ.
                        ICommDevice comm = _smbus.Device;
                        comm.SendAddress = newDestAddress;

                        if (comm.Bitrate != newBitrate)
                            comm.Bitrate = newBitrate;
                        if (comm.MyAddress != newMyAddress)
                            comm.MyAddress = newMyAddress;
                    }

                    Settings.gSmBusTout = newTimeout;
                    Settings.gSmBusDstAdr = newDestAddress;
                    Settings.gSmBusBrt = newBitrate;
                    Settings.gSmBusMyAdr = newMyAddress;

                    // Only this path sets OK, so a rejected form keeps the dialog open. Cancel
                    // carries its own DialogResult.
                    DialogResult = DialogResult.OK;
                    Settings.setPreferedLoggerSMBus = setLoggerCheckBox.Checked;
                    Properties.Settings.Default.Save();

                }
                else
                {
                    throw new MeDiagException("Some values are invalid.");
                }

            }
            catch (Exception exp)
            {
                // Errors thrown before DialogResult is set leave the dialog open for correction.
                MeDiag.DefaultExceptionHandlerForMessageBoxes(this, exp);
            }
        }
    }
}
