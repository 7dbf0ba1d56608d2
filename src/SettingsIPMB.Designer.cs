namespace BELBERIA
{
    partial class SettingsIPMB
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Button BT_SettingsCancel;
        private System.Windows.Forms.Button BT_SettingsOk;
        private System.Windows.Forms.GroupBox groupBoxAddresses;
        private System.Windows.Forms.Label labelMeAddr;
        private System.Windows.Forms.Label labelMyAddr;
        private System.Windows.Forms.GroupBox groupBoxConfiguration;
        private System.Windows.Forms.Label labelBitrate;
        private System.Windows.Forms.Label labelTmout;
        private System.Windows.Forms.TextBox IPMB_DestSL_Addr;
        private System.Windows.Forms.TextBox IPMB_MySL_Addr;
        private System.Windows.Forms.TextBox IPMB_MySL_Tmout;
        private System.Windows.Forms.ComboBox IPMB_MyBitrate;
        private System.Windows.Forms.TextBox IPMB_MySL_Polling;
        private System.Windows.Forms.Label labelPoling;
        private System.Windows.Forms.CheckBox setLoggerCheckBox;
        private System.Windows.Forms.ToolTip DefeaultMeAddressToolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelProductName = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.BT_SettingsCancel = new System.Windows.Forms.Button();
            this.BT_SettingsOk = new System.Windows.Forms.Button();
            this.groupBoxAddresses = new System.Windows.Forms.GroupBox();
            this.labelMeAddr = new System.Windows.Forms.Label();
            this.IPMB_DestSL_Addr = new System.Windows.Forms.TextBox();
            this.labelMyAddr = new System.Windows.Forms.Label();
            this.IPMB_MySL_Addr = new System.Windows.Forms.TextBox();
            this.groupBoxConfiguration = new System.Windows.Forms.GroupBox();
            this.setLoggerCheckBox = new System.Windows.Forms.CheckBox();
            this.IPMB_MySL_Polling = new System.Windows.Forms.TextBox();
            this.labelPoling = new System.Windows.Forms.Label();
            this.IPMB_MySL_Tmout = new System.Windows.Forms.TextBox();
            this.labelBitrate = new System.Windows.Forms.Label();
            this.IPMB_MyBitrate = new System.Windows.Forms.ComboBox();
            this.labelTmout = new System.Windows.Forms.Label();
            this.DefeaultMeAddressToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxAddresses.SuspendLayout();
            this.groupBoxConfiguration.SuspendLayout();
            this.SuspendLayout();
            //
            // labelVersion
            //
            this.labelVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVersion.Location = new System.Drawing.Point(115, 49);
            this.labelVersion.MaximumSize = new System.Drawing.Size(0, 17);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(174, 17);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelProductName
            //
            this.labelProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProductName.Location = new System.Drawing.Point(3, 0);
            this.labelProductName.MaximumSize = new System.Drawing.Size(0, 17);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(194, 17);
            this.labelProductName.TabIndex = 19;
            this.labelProductName.Text = "Product Name";
            this.labelProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.labelProductName, 1, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel.TabIndex = 0;
            //
            // BT_SettingsCancel
            //
            this.BT_SettingsCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_SettingsCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BT_SettingsCancel.Location = new System.Drawing.Point(164, 204);
            this.BT_SettingsCancel.Name = "BT_SettingsCancel";
            this.BT_SettingsCancel.Size = new System.Drawing.Size(58, 22);
            this.BT_SettingsCancel.TabIndex = 54;
            this.BT_SettingsCancel.Text = "&Cancel";
            this.BT_SettingsCancel.UseVisualStyleBackColor = false;
            //
            // BT_SettingsOk
            //
            this.BT_SettingsOk.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_SettingsOk.Location = new System.Drawing.Point(9, 204);
            this.BT_SettingsOk.Name = "BT_SettingsOk";
            this.BT_SettingsOk.Size = new System.Drawing.Size(58, 22);
            this.BT_SettingsOk.TabIndex = 53;
            this.BT_SettingsOk.Text = "&Save";
            this.BT_SettingsOk.UseVisualStyleBackColor = false;
            this.BT_SettingsOk.Click += new System.EventHandler(this.BT_SettingsOk_Click);
            //
            // groupBoxAddresses
            //
            this.groupBoxAddresses.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxAddresses.Controls.Add(this.labelMeAddr);
            this.groupBoxAddresses.Controls.Add(this.IPMB_DestSL_Addr);
            this.groupBoxAddresses.Controls.Add(this.labelMyAddr);
            this.groupBoxAddresses.Controls.Add(this.IPMB_MySL_Addr);
            this.groupBoxAddresses.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxAddresses.Location = new System.Drawing.Point(9, 9);
            this.groupBoxAddresses.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxAddresses.Name = "groupBoxAddresses";
            this.groupBoxAddresses.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxAddresses.Size = new System.Drawing.Size(217, 67);
            this.groupBoxAddresses.TabIndex = 51;
            this.groupBoxAddresses.TabStop = false;
            this.groupBoxAddresses.Text = "Addresses";
            //
            // labelMeAddr
            //
            this.labelMeAddr.AutoSize = true;
            this.labelMeAddr.CausesValidation = false;
            this.labelMeAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMeAddr.Location = new System.Drawing.Point(4, 42);
            this.labelMeAddr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelMeAddr.Name = "labelMeAddr";
            this.labelMeAddr.Size = new System.Drawing.Size(155, 13);
            this.labelMeAddr.TabIndex = 7;
            this.labelMeAddr.Text = "Device I2C Address [hex]:";
            //
            // IPMB_DestSL_Addr
            //
            this.IPMB_DestSL_Addr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.IPMB_DestSL_Addr.Location = new System.Drawing.Point(182, 38);
            this.IPMB_DestSL_Addr.Margin = new System.Windows.Forms.Padding(2);
            this.IPMB_DestSL_Addr.MaxLength = 2;
            this.IPMB_DestSL_Addr.Name = "IPMB_DestSL_Addr";
            this.IPMB_DestSL_Addr.Size = new System.Drawing.Size(31, 21);
            this.IPMB_DestSL_Addr.TabIndex = 8;
            this.IPMB_DestSL_Addr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddressTextBox_KeyPress);
            //
            // labelMyAddr
            //
            this.labelMyAddr.AutoSize = true;
            this.labelMyAddr.CausesValidation = false;
            this.labelMyAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMyAddr.Location = new System.Drawing.Point(4, 20);
            this.labelMyAddr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelMyAddr.Name = "labelMyAddr";
            this.labelMyAddr.Size = new System.Drawing.Size(158, 13);
            this.labelMyAddr.TabIndex = 5;
            this.labelMyAddr.Text = "BELBERIA I2C Address [hex]:";
            //
            // IPMB_MySL_Addr
            //
            this.IPMB_MySL_Addr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.IPMB_MySL_Addr.Location = new System.Drawing.Point(182, 15);
            this.IPMB_MySL_Addr.Margin = new System.Windows.Forms.Padding(2);
            this.IPMB_MySL_Addr.MaxLength = 2;
            this.IPMB_MySL_Addr.Name = "IPMB_MySL_Addr";
            this.IPMB_MySL_Addr.Size = new System.Drawing.Size(31, 21);
            this.IPMB_MySL_Addr.TabIndex = 6;
            this.IPMB_MySL_Addr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddressTextBox_KeyPress);
            //
            // groupBoxConfiguration
            //
            this.groupBoxConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxConfiguration.Controls.Add(this.setLoggerCheckBox);
            this.groupBoxConfiguration.Controls.Add(this.IPMB_MySL_Polling);
            this.groupBoxConfiguration.Controls.Add(this.labelPoling);
            this.groupBoxConfiguration.Controls.Add(this.IPMB_MySL_Tmout);
            this.groupBoxConfiguration.Controls.Add(this.labelBitrate);
            this.groupBoxConfiguration.Controls.Add(this.IPMB_MyBitrate);
            this.groupBoxConfiguration.Controls.Add(this.labelTmout);
            this.groupBoxConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxConfiguration.Location = new System.Drawing.Point(9, 79);
            this.groupBoxConfiguration.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxConfiguration.Size = new System.Drawing.Size(217, 120);
            this.groupBoxConfiguration.TabIndex = 52;
            this.groupBoxConfiguration.TabStop = false;
            this.groupBoxConfiguration.Text = "Configuration";
            //
            // setLoggerCheckBox
            //
            this.setLoggerCheckBox.AutoSize = true;
            this.setLoggerCheckBox.Location = new System.Drawing.Point(7, 85);
            this.setLoggerCheckBox.Name = "setLoggerCheckBox";
            this.setLoggerCheckBox.Size = new System.Drawing.Size(150, 30);
            this.setLoggerCheckBox.TabIndex = 55;
            this.setLoggerCheckBox.Text = "Write BELBERIA Traces \r\n(Calls ME Reset)";
            this.setLoggerCheckBox.UseVisualStyleBackColor = true;
            //
            // IPMB_MySL_Polling
            //
            this.IPMB_MySL_Polling.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.IPMB_MySL_Polling.Location = new System.Drawing.Point(174, 61);
            this.IPMB_MySL_Polling.Margin = new System.Windows.Forms.Padding(2);
            this.IPMB_MySL_Polling.MaxLength = 5;
            this.IPMB_MySL_Polling.Name = "IPMB_MySL_Polling";
            this.IPMB_MySL_Polling.Size = new System.Drawing.Size(39, 21);
            this.IPMB_MySL_Polling.TabIndex = 47;
            this.IPMB_MySL_Polling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPMB_MySL_Polling_KeyPress);
            //
            // labelPoling
            //
            this.labelPoling.AutoSize = true;
            this.labelPoling.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPoling.Location = new System.Drawing.Point(4, 66);
            this.labelPoling.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPoling.Name = "labelPoling";
            this.labelPoling.Size = new System.Drawing.Size(115, 13);
            this.labelPoling.TabIndex = 46;
            this.labelPoling.Text = "MDES Polling [ms]:";
            //
            // IPMB_MySL_Tmout
            //
            this.IPMB_MySL_Tmout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.IPMB_MySL_Tmout.Location = new System.Drawing.Point(174, 15);
            this.IPMB_MySL_Tmout.Margin = new System.Windows.Forms.Padding(2);
            this.IPMB_MySL_Tmout.MaxLength = 5;
            this.IPMB_MySL_Tmout.Name = "IPMB_MySL_Tmout";
            this.IPMB_MySL_Tmout.Size = new System.Drawing.Size(39, 21);
            this.IPMB_MySL_Tmout.TabIndex = 43;
            this.IPMB_MySL_Tmout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimeoutTextBox_KeyPress);
            //
            // labelBitrate
            //
            this.labelBitrate.AutoSize = true;
            this.labelBitrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelBitrate.Location = new System.Drawing.Point(5, 43);
            this.labelBitrate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelBitrate.Name = "labelBitrate";
            this.labelBitrate.Size = new System.Drawing.Size(82, 13);
            this.labelBitrate.TabIndex = 44;
            this.labelBitrate.Text = "Bitrate [kHz]:";
            //
            // IPMB_MyBitrate
            //
            this.IPMB_MyBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IPMB_MyBitrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.IPMB_MyBitrate.FormattingEnabled = true;
            this.IPMB_MyBitrate.Items.AddRange(new object[] {
            "100",
            "400"});
            this.IPMB_MyBitrate.Location = new System.Drawing.Point(164, 38);
            this.IPMB_MyBitrate.Margin = new System.Windows.Forms.Padding(2);
            this.IPMB_MyBitrate.Name = "IPMB_MyBitrate";
            this.IPMB_MyBitrate.Size = new System.Drawing.Size(50, 21);
            this.IPMB_MyBitrate.TabIndex = 45;
            //
            // labelTmout
            //
            this.labelTmout.AutoSize = true;
            this.labelTmout.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTmout.Location = new System.Drawing.Point(4, 20);
            this.labelTmout.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelTmout.Name = "labelTmout";
            this.labelTmout.Size = new System.Drawing.Size(83, 13);
            this.labelTmout.TabIndex = 42;
            this.labelTmout.Text = "Timeout [ms]:";
            //
            // DefeaultMeAddressToolTip
            //
            this.DefeaultMeAddressToolTip.AutoPopDelay = 5000;
            this.DefeaultMeAddressToolTip.InitialDelay = 10;
            this.DefeaultMeAddressToolTip.ReshowDelay = 100;
            //
            // SettingsIPMB
            //
            this.AcceptButton = this.BT_SettingsOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.BT_SettingsCancel;
            this.ClientSize = new System.Drawing.Size(225, 230);
            this.Controls.Add(this.BT_SettingsCancel);
            this.Controls.Add(this.BT_SettingsOk);
            this.Controls.Add(this.groupBoxAddresses);
            this.Controls.Add(this.groupBoxConfiguration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(241, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(241, 217);
            this.Name = "SettingsIPMB";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IPMB Settings";
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxAddresses.ResumeLayout(false);
            this.groupBoxAddresses.PerformLayout();
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
