namespace BELBERIA
{
    partial class SettingsHECI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelProductName = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.BT_SettingsCancel = new System.Windows.Forms.Button();
            this.BT_SettingsOk = new System.Windows.Forms.Button();
            this.groupBoxAddresses = new System.Windows.Forms.GroupBox();
            this.labelMeAddr = new System.Windows.Forms.Label();
            this.textBoxMEAddr = new System.Windows.Forms.TextBox();
            this.labelHostAddr = new System.Windows.Forms.Label();
            this.textBoxHostAddr = new System.Windows.Forms.TextBox();
            this.groupBoxConfiguration = new System.Windows.Forms.GroupBox();
            this.setLoggerCheckBox = new System.Windows.Forms.CheckBox();
            this.textBoxPolling = new System.Windows.Forms.TextBox();
            this.labelPolling = new System.Windows.Forms.Label();
            this.textBoxTmout = new System.Windows.Forms.TextBox();
            this.labelTmout = new System.Windows.Forms.Label();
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
            this.BT_SettingsCancel.Location = new System.Drawing.Point(196, 174);
            this.BT_SettingsCancel.Name = "BT_SettingsCancel";
            this.BT_SettingsCancel.Size = new System.Drawing.Size(58, 22);
            this.BT_SettingsCancel.TabIndex = 54;
            this.BT_SettingsCancel.Text = "&Cancel";
            this.BT_SettingsCancel.UseVisualStyleBackColor = false;
            // 
            // BT_SettingsOk
            // 
            this.BT_SettingsOk.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_SettingsOk.Location = new System.Drawing.Point(9, 174);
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
            this.groupBoxAddresses.Controls.Add(this.textBoxMEAddr);
            this.groupBoxAddresses.Controls.Add(this.labelHostAddr);
            this.groupBoxAddresses.Controls.Add(this.textBoxHostAddr);
            this.groupBoxAddresses.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxAddresses.Location = new System.Drawing.Point(9, 9);
            this.groupBoxAddresses.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxAddresses.Name = "groupBoxAddresses";
            this.groupBoxAddresses.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxAddresses.Size = new System.Drawing.Size(245, 67);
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
            this.labelMeAddr.Size = new System.Drawing.Size(114, 13);
            this.labelMeAddr.TabIndex = 7;
            this.labelMeAddr.Text = "ME Client ID [hex]:";
            // 
            // textBoxMEAddr
            // 
            this.textBoxMEAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxMEAddr.Location = new System.Drawing.Point(198, 40);
            this.textBoxMEAddr.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMEAddr.MaxLength = 2;
            this.textBoxMEAddr.Name = "textBoxMEAddr";
            this.textBoxMEAddr.Size = new System.Drawing.Size(31, 21);
            this.textBoxMEAddr.TabIndex = 8;
            this.textBoxMEAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddressTextBox_KeyPress);
            // 
            // labelHostAddr
            // 
            this.labelHostAddr.AutoSize = true;
            this.labelHostAddr.CausesValidation = false;
            this.labelHostAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelHostAddr.Location = new System.Drawing.Point(4, 20);
            this.labelHostAddr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelHostAddr.Name = "labelHostAddr";
            this.labelHostAddr.Size = new System.Drawing.Size(133, 13);
            this.labelHostAddr.TabIndex = 5;
            this.labelHostAddr.Text = "BELBERIA Host ID [hex]:";
            // 
            // textBoxHostAddr
            // 
            this.textBoxHostAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxHostAddr.Location = new System.Drawing.Point(198, 15);
            this.textBoxHostAddr.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxHostAddr.MaxLength = 2;
            this.textBoxHostAddr.Name = "textBoxHostAddr";
            this.textBoxHostAddr.Size = new System.Drawing.Size(31, 21);
            this.textBoxHostAddr.TabIndex = 6;
            this.textBoxHostAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddressTextBox_KeyPress);
            // 
            // groupBoxConfiguration
            // 
            this.groupBoxConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxConfiguration.Controls.Add(this.setLoggerCheckBox);
            this.groupBoxConfiguration.Controls.Add(this.textBoxPolling);
            this.groupBoxConfiguration.Controls.Add(this.labelPolling);
            this.groupBoxConfiguration.Controls.Add(this.textBoxTmout);
            this.groupBoxConfiguration.Controls.Add(this.labelTmout);
            this.groupBoxConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxConfiguration.Location = new System.Drawing.Point(9, 79);
            this.groupBoxConfiguration.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxConfiguration.Size = new System.Drawing.Size(245, 90);
            this.groupBoxConfiguration.TabIndex = 52;
            this.groupBoxConfiguration.TabStop = false;
            this.groupBoxConfiguration.Text = "Configuration";
            // 
            // setLoggerCheckBox
            // 
            this.setLoggerCheckBox.AutoSize = true;
            this.setLoggerCheckBox.Location = new System.Drawing.Point(7, 66);
            this.setLoggerCheckBox.Name = "setLoggerCheckBox";
            this.setLoggerCheckBox.Size = new System.Drawing.Size(244, 17);
            this.setLoggerCheckBox.TabIndex = 48;
            this.setLoggerCheckBox.Text = "Write BELBERIA Traces (Calls ME Reset)";
            this.setLoggerCheckBox.UseVisualStyleBackColor = true;
            // 
            // textBoxPolling
            // 
            this.textBoxPolling.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxPolling.Location = new System.Drawing.Point(190, 40);
            this.textBoxPolling.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxPolling.MaxLength = 5;
            this.textBoxPolling.Name = "textBoxPolling";
            this.textBoxPolling.Size = new System.Drawing.Size(39, 21);
            this.textBoxPolling.TabIndex = 47;
            this.textBoxPolling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPolling_KeyPress);
            // 
            // labelPolling
            // 
            this.labelPolling.AutoSize = true;
            this.labelPolling.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPolling.Location = new System.Drawing.Point(4, 43);
            this.labelPolling.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPolling.Name = "labelPolling";
            this.labelPolling.Size = new System.Drawing.Size(115, 13);
            this.labelPolling.TabIndex = 46;
            this.labelPolling.Text = "MDES Polling [ms]:";
            // 
            // textBoxTmout
            // 
            this.textBoxTmout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxTmout.Location = new System.Drawing.Point(190, 15);
            this.textBoxTmout.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxTmout.MaxLength = 5;
            this.textBoxTmout.Name = "textBoxTmout";
            this.textBoxTmout.Size = new System.Drawing.Size(39, 21);
            this.textBoxTmout.TabIndex = 45;
            this.textBoxTmout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimeoutTextBox_KeyPress);
            // 
            // labelTmout
            // 
            this.labelTmout.AutoSize = true;
            this.labelTmout.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTmout.Location = new System.Drawing.Point(4, 20);
            this.labelTmout.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelTmout.Name = "labelTmout";
            this.labelTmout.Size = new System.Drawing.Size(83, 13);
            this.labelTmout.TabIndex = 44;
            this.labelTmout.Text = "Timeout [ms]:";
            // 
            // SettingsHECI
            // 
            this.AcceptButton = this.BT_SettingsOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.BT_SettingsCancel;
            this.ClientSize = new System.Drawing.Size(259, 202);
            this.Controls.Add(this.BT_SettingsCancel);
            this.Controls.Add(this.BT_SettingsOk);
            this.Controls.Add(this.groupBoxAddresses);
            this.Controls.Add(this.groupBoxConfiguration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(275, 260);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(260, 60);
            this.Name = "SettingsHECI";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MEI (HECI) Settings";
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxAddresses.ResumeLayout(false);
            this.groupBoxAddresses.PerformLayout();
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Button BT_SettingsCancel;
        private System.Windows.Forms.Button BT_SettingsOk;
        private System.Windows.Forms.GroupBox groupBoxAddresses;
        private System.Windows.Forms.Label labelMeAddr;
        private System.Windows.Forms.TextBox textBoxMEAddr;
        private System.Windows.Forms.Label labelHostAddr;
        private System.Windows.Forms.TextBox textBoxHostAddr;
        private System.Windows.Forms.GroupBox groupBoxConfiguration;
        private System.Windows.Forms.TextBox textBoxTmout;
        private System.Windows.Forms.Label labelTmout;
        private System.Windows.Forms.TextBox textBoxPolling;
        private System.Windows.Forms.Label labelPolling;
        private System.Windows.Forms.CheckBox setLoggerCheckBox;
    }
}
