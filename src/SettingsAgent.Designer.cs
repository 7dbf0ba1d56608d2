namespace BELBERIA
{
    partial class SettingsAgent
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
            this.components = new System.ComponentModel.Container();
            this.BT_SettingsCancel = new System.Windows.Forms.Button();
            this.BT_SettingsOk = new System.Windows.Forms.Button();
            this.groupBoxAgent = new System.Windows.Forms.GroupBox();
            this.checkBoxRemeberPassword = new System.Windows.Forms.CheckBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPolling = new System.Windows.Forms.TextBox();
            this.labelPolling = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.textBoxIpAddr_0 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxIpAddr_3 = new System.Windows.Forms.TextBox();
            this.LAB_Rmcpp_BmcIpAdr = new System.Windows.Forms.Label();
            this.textBoxIpAddr_1 = new System.Windows.Forms.TextBox();
            this.textBoxIpAddr_2 = new System.Windows.Forms.TextBox();
            this.textBoxTout = new System.Windows.Forms.TextBox();
            this.labelTmout = new System.Windows.Forms.Label();
            this.groupBoxAddresses = new System.Windows.Forms.GroupBox();
            this.setLoggerCheckBox = new System.Windows.Forms.CheckBox();
            this.labelMeAddr = new System.Windows.Forms.Label();
            this.textBoxMEAddr = new System.Windows.Forms.TextBox();
            this.labelHostAddr = new System.Windows.Forms.Label();
            this.textBoxHostAddr = new System.Windows.Forms.TextBox();
            this.errorProviderRememberPass = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBoxAgent.SuspendLayout();
            this.groupBoxAddresses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRememberPass)).BeginInit();
            this.SuspendLayout();
            // 
            // BT_SettingsCancel
            // 
            this.BT_SettingsCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BT_SettingsCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_SettingsCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BT_SettingsCancel.Location = new System.Drawing.Point(235, 272);
            this.BT_SettingsCancel.Name = "BT_SettingsCancel";
            this.BT_SettingsCancel.Size = new System.Drawing.Size(58, 22);
            this.BT_SettingsCancel.TabIndex = 56;
            this.BT_SettingsCancel.Text = "&Cancel";
            this.BT_SettingsCancel.UseVisualStyleBackColor = false;
            // 
            // BT_SettingsOk
            // 
            this.BT_SettingsOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BT_SettingsOk.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_SettingsOk.Location = new System.Drawing.Point(10, 272);
            this.BT_SettingsOk.Name = "BT_SettingsOk";
            this.BT_SettingsOk.Size = new System.Drawing.Size(58, 22);
            this.BT_SettingsOk.TabIndex = 55;
            this.BT_SettingsOk.Text = "&Save";
            this.BT_SettingsOk.UseVisualStyleBackColor = false;
            this.BT_SettingsOk.Click += new System.EventHandler(this.BT_SettingsOk_Click);
            // 
            // groupBoxAgent
            // 
            this.groupBoxAgent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAgent.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxAgent.Controls.Add(this.checkBoxRemeberPassword);
            this.groupBoxAgent.Controls.Add(this.textBoxPassword);
            this.groupBoxAgent.Controls.Add(this.label2);
            this.groupBoxAgent.Controls.Add(this.textBoxPolling);
            this.groupBoxAgent.Controls.Add(this.labelPolling);
            this.groupBoxAgent.Controls.Add(this.textBoxPort);
            this.groupBoxAgent.Controls.Add(this.textBoxIpAddr_0);
            this.groupBoxAgent.Controls.Add(this.label1);
            this.groupBoxAgent.Controls.Add(this.textBoxIpAddr_3);
            this.groupBoxAgent.Controls.Add(this.LAB_Rmcpp_BmcIpAdr);
            this.groupBoxAgent.Controls.Add(this.textBoxIpAddr_1);
            this.groupBoxAgent.Controls.Add(this.textBoxIpAddr_2);
            this.groupBoxAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxAgent.Location = new System.Drawing.Point(9, 9);
            this.groupBoxAgent.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxAgent.Name = "groupBoxAgent";
            this.groupBoxAgent.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxAgent.Size = new System.Drawing.Size(284, 144);
            this.groupBoxAgent.TabIndex = 58;
            this.groupBoxAgent.TabStop = false;
            this.groupBoxAgent.Text = "Local Settings";
            // 
            // checkBoxRemeberPassword
            // 
            this.checkBoxRemeberPassword.AutoSize = true;
            this.checkBoxRemeberPassword.Location = new System.Drawing.Point(124, 89);
            this.checkBoxRemeberPassword.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxRemeberPassword.Name = "checkBoxRemeberPassword";
            this.checkBoxRemeberPassword.Size = new System.Drawing.Size(133, 17);
            this.checkBoxRemeberPassword.TabIndex = 50;
            this.checkBoxRemeberPassword.Text = "Remeber password";
            this.checkBoxRemeberPassword.UseVisualStyleBackColor = true;
            this.checkBoxRemeberPassword.CheckedChanged += new System.EventHandler(this.checkBoxRemeberPassword_CheckedChanged);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxPassword.Location = new System.Drawing.Point(123, 65);
            this.textBoxPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxPassword.MaxLength = 100;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(158, 21);
            this.textBoxPassword.TabIndex = 49;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(4, 69);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 48;
            this.label2.Text = "Agent Password:";
            // 
            // textBoxPolling
            // 
            this.textBoxPolling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPolling.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxPolling.Location = new System.Drawing.Point(216, 110);
            this.textBoxPolling.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxPolling.MaxLength = 5;
            this.textBoxPolling.Name = "textBoxPolling";
            this.textBoxPolling.Size = new System.Drawing.Size(65, 21);
            this.textBoxPolling.TabIndex = 52;
            this.textBoxPolling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntegerTextBox_KeyPress);
            // 
            // labelPolling
            // 
            this.labelPolling.AutoSize = true;
            this.labelPolling.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPolling.Location = new System.Drawing.Point(4, 115);
            this.labelPolling.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPolling.Name = "labelPolling";
            this.labelPolling.Size = new System.Drawing.Size(115, 13);
            this.labelPolling.TabIndex = 51;
            this.labelPolling.Text = "MDES Polling [ms]:";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxPort.Location = new System.Drawing.Point(216, 42);
            this.textBoxPort.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxPort.MaxLength = 5;
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(65, 21);
            this.textBoxPort.TabIndex = 15;
            this.textBoxPort.TextChanged += new System.EventHandler(this.PortTextBox_TextCHanged);
            this.textBoxPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntegerTextBox_KeyPress);
            // 
            // textBoxIpAddr_0
            // 
            this.textBoxIpAddr_0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxIpAddr_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxIpAddr_0.Location = new System.Drawing.Point(249, 20);
            this.textBoxIpAddr_0.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxIpAddr_0.MaxLength = 3;
            this.textBoxIpAddr_0.Name = "textBoxIpAddr_0";
            this.textBoxIpAddr_0.Size = new System.Drawing.Size(31, 21);
            this.textBoxIpAddr_0.TabIndex = 13;
            this.textBoxIpAddr_0.Text = "0";
            this.textBoxIpAddr_0.TextChanged += new System.EventHandler(this.IpPartTextBox_TextChanged);
            this.textBoxIpAddr_0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IpPartTextBox_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.CausesValidation = false;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(4, 46);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Agent Port Number:";
            // 
            // textBoxIpAddr_3
            // 
            this.textBoxIpAddr_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxIpAddr_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxIpAddr_3.Location = new System.Drawing.Point(147, 20);
            this.textBoxIpAddr_3.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxIpAddr_3.MaxLength = 3;
            this.textBoxIpAddr_3.Name = "textBoxIpAddr_3";
            this.textBoxIpAddr_3.Size = new System.Drawing.Size(31, 21);
            this.textBoxIpAddr_3.TabIndex = 9;
            this.textBoxIpAddr_3.Text = "0";
            this.textBoxIpAddr_3.TextChanged += new System.EventHandler(this.IpPartTextBox_TextChanged);
            this.textBoxIpAddr_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IpPartTextBox_KeyPress);
            // 
            // LAB_Rmcpp_BmcIpAdr
            // 
            this.LAB_Rmcpp_BmcIpAdr.AutoSize = true;
            this.LAB_Rmcpp_BmcIpAdr.CausesValidation = false;
            this.LAB_Rmcpp_BmcIpAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LAB_Rmcpp_BmcIpAdr.Location = new System.Drawing.Point(4, 24);
            this.LAB_Rmcpp_BmcIpAdr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LAB_Rmcpp_BmcIpAdr.Name = "LAB_Rmcpp_BmcIpAdr";
            this.LAB_Rmcpp_BmcIpAdr.Size = new System.Drawing.Size(109, 13);
            this.LAB_Rmcpp_BmcIpAdr.TabIndex = 11;
            this.LAB_Rmcpp_BmcIpAdr.Text = "Agent IP Address:";
            // 
            // textBoxIpAddr_1
            // 
            this.textBoxIpAddr_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxIpAddr_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxIpAddr_1.Location = new System.Drawing.Point(216, 20);
            this.textBoxIpAddr_1.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxIpAddr_1.MaxLength = 3;
            this.textBoxIpAddr_1.Name = "textBoxIpAddr_1";
            this.textBoxIpAddr_1.Size = new System.Drawing.Size(31, 21);
            this.textBoxIpAddr_1.TabIndex = 12;
            this.textBoxIpAddr_1.Text = "0";
            this.textBoxIpAddr_1.TextChanged += new System.EventHandler(this.IpPartTextBox_TextChanged);
            this.textBoxIpAddr_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IpPartTextBox_KeyPress);
            // 
            // textBoxIpAddr_2
            // 
            this.textBoxIpAddr_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxIpAddr_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxIpAddr_2.Location = new System.Drawing.Point(182, 20);
            this.textBoxIpAddr_2.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxIpAddr_2.MaxLength = 3;
            this.textBoxIpAddr_2.Name = "textBoxIpAddr_2";
            this.textBoxIpAddr_2.Size = new System.Drawing.Size(31, 21);
            this.textBoxIpAddr_2.TabIndex = 10;
            this.textBoxIpAddr_2.Text = "0";
            this.textBoxIpAddr_2.TextChanged += new System.EventHandler(this.IpPartTextBox_TextChanged);
            this.textBoxIpAddr_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IpPartTextBox_KeyPress);
            // 
            // textBoxTout
            // 
            this.textBoxTout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxTout.Location = new System.Drawing.Point(216, 65);
            this.textBoxTout.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxTout.MaxLength = 5;
            this.textBoxTout.Name = "textBoxTout";
            this.textBoxTout.Size = new System.Drawing.Size(65, 21);
            this.textBoxTout.TabIndex = 43;
            this.textBoxTout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntegerTextBox_KeyPress);
            // 
            // labelTmout
            // 
            this.labelTmout.AutoSize = true;
            this.labelTmout.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTmout.Location = new System.Drawing.Point(4, 69);
            this.labelTmout.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelTmout.Name = "labelTmout";
            this.labelTmout.Size = new System.Drawing.Size(83, 13);
            this.labelTmout.TabIndex = 42;
            this.labelTmout.Text = "Timeout [ms]:";
            // 
            // groupBoxAddresses
            // 
            this.groupBoxAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAddresses.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxAddresses.Controls.Add(this.setLoggerCheckBox);
            this.groupBoxAddresses.Controls.Add(this.textBoxTout);
            this.groupBoxAddresses.Controls.Add(this.labelMeAddr);
            this.groupBoxAddresses.Controls.Add(this.textBoxMEAddr);
            this.groupBoxAddresses.Controls.Add(this.labelHostAddr);
            this.groupBoxAddresses.Controls.Add(this.labelTmout);
            this.groupBoxAddresses.Controls.Add(this.textBoxHostAddr);
            this.groupBoxAddresses.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxAddresses.Location = new System.Drawing.Point(9, 156);
            this.groupBoxAddresses.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxAddresses.Name = "groupBoxAddresses";
            this.groupBoxAddresses.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxAddresses.Size = new System.Drawing.Size(284, 110);
            this.groupBoxAddresses.TabIndex = 59;
            this.groupBoxAddresses.TabStop = false;
            this.groupBoxAddresses.Text = "HECI Settings";
            // 
            // setLoggerCheckBox
            // 
            this.setLoggerCheckBox.AutoSize = true;
            this.setLoggerCheckBox.Location = new System.Drawing.Point(7, 85);
            this.setLoggerCheckBox.Name = "setLoggerCheckBox";
            this.setLoggerCheckBox.Size = new System.Drawing.Size(244, 17);
            this.setLoggerCheckBox.TabIndex = 53;
            this.setLoggerCheckBox.Text = "Write BELBERIA Traces (Calls ME Reset)";
            this.setLoggerCheckBox.UseVisualStyleBackColor = true;
            // 
            // labelMeAddr
            // 
            this.labelMeAddr.AutoSize = true;
            this.labelMeAddr.CausesValidation = false;
            this.labelMeAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMeAddr.Location = new System.Drawing.Point(4, 46);
            this.labelMeAddr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelMeAddr.Name = "labelMeAddr";
            this.labelMeAddr.Size = new System.Drawing.Size(114, 13);
            this.labelMeAddr.TabIndex = 7;
            this.labelMeAddr.Text = "ME Client ID [hex]:";
            // 
            // textBoxMEAddr
            // 
            this.textBoxMEAddr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMEAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxMEAddr.Location = new System.Drawing.Point(249, 42);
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
            this.labelHostAddr.Location = new System.Drawing.Point(4, 24);
            this.labelHostAddr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelHostAddr.Name = "labelHostAddr";
            this.labelHostAddr.Size = new System.Drawing.Size(133, 13);
            this.labelHostAddr.TabIndex = 5;
            this.labelHostAddr.Text = "BELBERIA Host ID [hex]:";
            // 
            // textBoxHostAddr
            // 
            this.textBoxHostAddr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHostAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxHostAddr.Location = new System.Drawing.Point(249, 20);
            this.textBoxHostAddr.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxHostAddr.MaxLength = 2;
            this.textBoxHostAddr.Name = "textBoxHostAddr";
            this.textBoxHostAddr.Size = new System.Drawing.Size(31, 21);
            this.textBoxHostAddr.TabIndex = 6;
            this.textBoxHostAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddressTextBox_KeyPress);
            // 
            // errorProviderRememberPass
            // 
            this.errorProviderRememberPass.ContainerControl = this;
            // 
            // SettingsAgent
            // 
            this.AcceptButton = this.BT_SettingsOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BT_SettingsCancel;
            this.ClientSize = new System.Drawing.Size(302, 305);
            this.Controls.Add(this.groupBoxAddresses);
            this.Controls.Add(this.groupBoxAgent);
            this.Controls.Add(this.BT_SettingsCancel);
            this.Controls.Add(this.BT_SettingsOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsAgent";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agent (TCP) Settings";
            this.groupBoxAgent.ResumeLayout(false);
            this.groupBoxAgent.PerformLayout();
            this.groupBoxAddresses.ResumeLayout(false);
            this.groupBoxAddresses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRememberPass)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button BT_SettingsCancel;
        private System.Windows.Forms.Button BT_SettingsOk;
        private System.Windows.Forms.GroupBox groupBoxAgent;
        private System.Windows.Forms.TextBox textBoxTout;
        private System.Windows.Forms.Label labelTmout;
        private System.Windows.Forms.GroupBox groupBoxAddresses;
        private System.Windows.Forms.Label labelMeAddr;
        private System.Windows.Forms.TextBox textBoxMEAddr;
        private System.Windows.Forms.Label labelHostAddr;
        private System.Windows.Forms.TextBox textBoxHostAddr;
        private System.Windows.Forms.TextBox textBoxIpAddr_0;
        private System.Windows.Forms.TextBox textBoxIpAddr_3;
        private System.Windows.Forms.TextBox textBoxIpAddr_2;
        private System.Windows.Forms.TextBox textBoxIpAddr_1;
        private System.Windows.Forms.Label LAB_Rmcpp_BmcIpAdr;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPolling;
        private System.Windows.Forms.Label labelPolling;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxRemeberPassword;
        private System.Windows.Forms.ErrorProvider errorProviderRememberPass;
        private System.Windows.Forms.CheckBox setLoggerCheckBox;
    }
}
