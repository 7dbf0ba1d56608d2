namespace BELBERIA
{
    partial class SettingsRMCPP
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelProductName = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.BT_Rmcpp_Cancel = new System.Windows.Forms.Button();
            this.BT_Rmcpp_OK = new System.Windows.Forms.Button();
            this.groupBoxAddresses = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TB_Rmcpp_ChannelNr = new System.Windows.Forms.TextBox();
            this.TB_Rmcpp_BmcIpAdr_0 = new System.Windows.Forms.TextBox();
            this.TB_Rmcpp_BmcIpAdr_3 = new System.Windows.Forms.TextBox();
            this.TB_Rmcpp_BmcIpAdr_2 = new System.Windows.Forms.TextBox();
            this.TB_Rmcpp_BmcIpAdr_1 = new System.Windows.Forms.TextBox();
            this.LAB_Rmcpp_BmcIpAdr = new System.Windows.Forms.Label();
            this.LAB_Rmcpp_MeIpmiAdr = new System.Windows.Forms.Label();
            this.TB_Rmcpp_MeIpmiAdr = new System.Windows.Forms.TextBox();
            this.BT_Rmcpp_Autoget = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageBasic = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.LAB_Rmcpp_CipherSuite_Warning = new System.Windows.Forms.Label();
            this.DGV_Rmcpp_CipherSuiteTable = new System.Windows.Forms.DataGridView();
            this.AlgorithmCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlgorithmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.CB_Rmcpp_Match = new System.Windows.Forms.CheckBox();
            this.LAB_Rmcpp_CipherSuite = new System.Windows.Forms.Label();
            this.NUD_Rmcpp_CipherSuite = new System.Windows.Forms.NumericUpDown();
            this.CB_Rmcpp_Track = new System.Windows.Forms.CheckBox();
            this.CB_Rmcpp_Auth = new System.Windows.Forms.CheckBox();
            this.setLoggerCheckBox = new System.Windows.Forms.CheckBox();
            this.rmcppTimeoutLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TB_Rmcpp_Timeout = new System.Windows.Forms.TextBox();
            this.TB_Rmcpp_Polling = new System.Windows.Forms.TextBox();
            this.CB_Rmcpp_Encrypt = new System.Windows.Forms.CheckBox();
            this.rmcppPollingLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxConfiguration = new System.Windows.Forms.GroupBox();
            this.TB_Rmcpp_Password = new System.Windows.Forms.TextBox();
            this.LAB_Rmcpp_Password = new System.Windows.Forms.Label();
            this.TB_Rmcpp_User = new System.Windows.Forms.TextBox();
            this.LAB_Rmcpp_User = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxAddresses.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageBasic.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Rmcpp_CipherSuiteTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Rmcpp_CipherSuite)).BeginInit();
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
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.labelProductName, 1, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // BT_Rmcpp_Cancel
            // 
            this.BT_Rmcpp_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BT_Rmcpp_Cancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_Rmcpp_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BT_Rmcpp_Cancel.Location = new System.Drawing.Point(199, 482);
            this.BT_Rmcpp_Cancel.Name = "BT_Rmcpp_Cancel";
            this.BT_Rmcpp_Cancel.Size = new System.Drawing.Size(58, 22);
            this.BT_Rmcpp_Cancel.TabIndex = 10;
            this.BT_Rmcpp_Cancel.Text = "&Cancel";
            this.BT_Rmcpp_Cancel.UseVisualStyleBackColor = false;
            // 
            // BT_Rmcpp_OK
            // 
            this.BT_Rmcpp_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BT_Rmcpp_OK.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_Rmcpp_OK.Location = new System.Drawing.Point(9, 482);
            this.BT_Rmcpp_OK.Name = "BT_Rmcpp_OK";
            this.BT_Rmcpp_OK.Size = new System.Drawing.Size(58, 22);
            this.BT_Rmcpp_OK.TabIndex = 9;
            this.BT_Rmcpp_OK.Text = "&Save";
            this.BT_Rmcpp_OK.UseVisualStyleBackColor = false;
            this.BT_Rmcpp_OK.Click += new System.EventHandler(this.BT_Rmcpp_OK_Click);
            // 
            // groupBoxAddresses
            // 
            this.groupBoxAddresses.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxAddresses.Controls.Add(this.label1);
            this.groupBoxAddresses.Controls.Add(this.TB_Rmcpp_ChannelNr);
            this.groupBoxAddresses.Controls.Add(this.TB_Rmcpp_BmcIpAdr_0);
            this.groupBoxAddresses.Controls.Add(this.TB_Rmcpp_BmcIpAdr_3);
            this.groupBoxAddresses.Controls.Add(this.TB_Rmcpp_BmcIpAdr_2);
            this.groupBoxAddresses.Controls.Add(this.TB_Rmcpp_BmcIpAdr_1);
            this.groupBoxAddresses.Controls.Add(this.LAB_Rmcpp_BmcIpAdr);
            this.groupBoxAddresses.Controls.Add(this.LAB_Rmcpp_MeIpmiAdr);
            this.groupBoxAddresses.Controls.Add(this.TB_Rmcpp_MeIpmiAdr);
            this.groupBoxAddresses.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxAddresses.Location = new System.Drawing.Point(9, 9);
            this.groupBoxAddresses.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxAddresses.Name = "groupBoxAddresses";
            this.groupBoxAddresses.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxAddresses.Size = new System.Drawing.Size(258, 89);
            this.groupBoxAddresses.TabIndex = 17;
            this.groupBoxAddresses.TabStop = false;
            this.groupBoxAddresses.Text = "Addresses";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.CausesValidation = false;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(4, 65);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Channel number [hex]:";
            // 
            // TB_Rmcpp_ChannelNr
            // 
            this.TB_Rmcpp_ChannelNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_ChannelNr.Location = new System.Drawing.Point(220, 61);
            this.TB_Rmcpp_ChannelNr.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_ChannelNr.MaxLength = 1;
            this.TB_Rmcpp_ChannelNr.Name = "TB_Rmcpp_ChannelNr";
            this.TB_Rmcpp_ChannelNr.Size = new System.Drawing.Size(31, 21);
            this.TB_Rmcpp_ChannelNr.TabIndex = 7;
            this.TB_Rmcpp_ChannelNr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Rmcpp_ToHex);
            this.TB_Rmcpp_ChannelNr.Leave += new System.EventHandler(this.TB_Rmcpp_ValidateMin);
            // 
            // TB_Rmcpp_BmcIpAdr_0
            // 
            this.TB_Rmcpp_BmcIpAdr_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_BmcIpAdr_0.Location = new System.Drawing.Point(220, 38);
            this.TB_Rmcpp_BmcIpAdr_0.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_BmcIpAdr_0.MaxLength = 3;
            this.TB_Rmcpp_BmcIpAdr_0.Name = "TB_Rmcpp_BmcIpAdr_0";
            this.TB_Rmcpp_BmcIpAdr_0.Size = new System.Drawing.Size(31, 21);
            this.TB_Rmcpp_BmcIpAdr_0.TabIndex = 5;
            this.TB_Rmcpp_BmcIpAdr_0.Text = "0";
            this.TB_Rmcpp_BmcIpAdr_0.TextChanged += new System.EventHandler(this.TB_Rmcpp_BmcIpAdr_TextChanged);
            this.TB_Rmcpp_BmcIpAdr_0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Rmcpp_IsDigit);
            this.TB_Rmcpp_BmcIpAdr_0.Leave += new System.EventHandler(this.TB_Rmcpp_ValidateMinMax);
            // 
            // TB_Rmcpp_BmcIpAdr_3
            // 
            this.TB_Rmcpp_BmcIpAdr_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_BmcIpAdr_3.Location = new System.Drawing.Point(117, 38);
            this.TB_Rmcpp_BmcIpAdr_3.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_BmcIpAdr_3.MaxLength = 3;
            this.TB_Rmcpp_BmcIpAdr_3.Name = "TB_Rmcpp_BmcIpAdr_3";
            this.TB_Rmcpp_BmcIpAdr_3.Size = new System.Drawing.Size(31, 21);
            this.TB_Rmcpp_BmcIpAdr_3.TabIndex = 2;
            this.TB_Rmcpp_BmcIpAdr_3.Text = "0";
            this.TB_Rmcpp_BmcIpAdr_3.TextChanged += new System.EventHandler(this.TB_Rmcpp_BmcIpAdr_TextChanged);
            this.TB_Rmcpp_BmcIpAdr_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Rmcpp_IsDigit);
            this.TB_Rmcpp_BmcIpAdr_3.Leave += new System.EventHandler(this.TB_Rmcpp_ValidateMinMax);
            // 
            // TB_Rmcpp_BmcIpAdr_2
            // 
            this.TB_Rmcpp_BmcIpAdr_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_BmcIpAdr_2.Location = new System.Drawing.Point(152, 38);
            this.TB_Rmcpp_BmcIpAdr_2.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_BmcIpAdr_2.MaxLength = 3;
            this.TB_Rmcpp_BmcIpAdr_2.Name = "TB_Rmcpp_BmcIpAdr_2";
            this.TB_Rmcpp_BmcIpAdr_2.Size = new System.Drawing.Size(31, 21);
            this.TB_Rmcpp_BmcIpAdr_2.TabIndex = 3;
            this.TB_Rmcpp_BmcIpAdr_2.Text = "0";
            this.TB_Rmcpp_BmcIpAdr_2.TextChanged += new System.EventHandler(this.TB_Rmcpp_BmcIpAdr_TextChanged);
            this.TB_Rmcpp_BmcIpAdr_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Rmcpp_IsDigit);
            this.TB_Rmcpp_BmcIpAdr_2.Leave += new System.EventHandler(this.TB_Rmcpp_ValidateMinMax);
            // 
            // TB_Rmcpp_BmcIpAdr_1
            // 
            this.TB_Rmcpp_BmcIpAdr_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_BmcIpAdr_1.Location = new System.Drawing.Point(186, 38);
            this.TB_Rmcpp_BmcIpAdr_1.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_BmcIpAdr_1.MaxLength = 3;
            this.TB_Rmcpp_BmcIpAdr_1.Name = "TB_Rmcpp_BmcIpAdr_1";
            this.TB_Rmcpp_BmcIpAdr_1.Size = new System.Drawing.Size(31, 21);
            this.TB_Rmcpp_BmcIpAdr_1.TabIndex = 4;
            this.TB_Rmcpp_BmcIpAdr_1.Text = "0";
            this.TB_Rmcpp_BmcIpAdr_1.TextChanged += new System.EventHandler(this.TB_Rmcpp_BmcIpAdr_TextChanged);
            this.TB_Rmcpp_BmcIpAdr_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Rmcpp_IsDigit);
            this.TB_Rmcpp_BmcIpAdr_1.Leave += new System.EventHandler(this.TB_Rmcpp_ValidateMinMax);
            // 
            // LAB_Rmcpp_BmcIpAdr
            // 
            this.LAB_Rmcpp_BmcIpAdr.AutoSize = true;
            this.LAB_Rmcpp_BmcIpAdr.CausesValidation = false;
            this.LAB_Rmcpp_BmcIpAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LAB_Rmcpp_BmcIpAdr.Location = new System.Drawing.Point(4, 42);
            this.LAB_Rmcpp_BmcIpAdr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LAB_Rmcpp_BmcIpAdr.Name = "LAB_Rmcpp_BmcIpAdr";
            this.LAB_Rmcpp_BmcIpAdr.Size = new System.Drawing.Size(102, 13);
            this.LAB_Rmcpp_BmcIpAdr.TabIndex = 3;
            this.LAB_Rmcpp_BmcIpAdr.Text = "BMC IP Address:";
            // 
            // LAB_Rmcpp_MeIpmiAdr
            // 
            this.LAB_Rmcpp_MeIpmiAdr.AutoSize = true;
            this.LAB_Rmcpp_MeIpmiAdr.CausesValidation = false;
            this.LAB_Rmcpp_MeIpmiAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LAB_Rmcpp_MeIpmiAdr.Location = new System.Drawing.Point(4, 20);
            this.LAB_Rmcpp_MeIpmiAdr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LAB_Rmcpp_MeIpmiAdr.Name = "LAB_Rmcpp_MeIpmiAdr";
            this.LAB_Rmcpp_MeIpmiAdr.Size = new System.Drawing.Size(140, 13);
            this.LAB_Rmcpp_MeIpmiAdr.TabIndex = 1;
            this.LAB_Rmcpp_MeIpmiAdr.Text = "ME IPMI Address [hex]:";
            // 
            // TB_Rmcpp_MeIpmiAdr
            // 
            this.TB_Rmcpp_MeIpmiAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_MeIpmiAdr.Location = new System.Drawing.Point(220, 15);
            this.TB_Rmcpp_MeIpmiAdr.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_MeIpmiAdr.MaxLength = 2;
            this.TB_Rmcpp_MeIpmiAdr.Name = "TB_Rmcpp_MeIpmiAdr";
            this.TB_Rmcpp_MeIpmiAdr.Size = new System.Drawing.Size(31, 21);
            this.TB_Rmcpp_MeIpmiAdr.TabIndex = 1;
            this.TB_Rmcpp_MeIpmiAdr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Rmcpp_ToHex);
            this.TB_Rmcpp_MeIpmiAdr.Leave += new System.EventHandler(this.TB_Rmcpp_ValidateMin);
            // 
            // BT_Rmcpp_Autoget
            // 
            this.BT_Rmcpp_Autoget.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BT_Rmcpp_Autoget.AutoSize = true;
            this.BT_Rmcpp_Autoget.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_Rmcpp_Autoget.Location = new System.Drawing.Point(87, 116);
            this.BT_Rmcpp_Autoget.Name = "BT_Rmcpp_Autoget";
            this.BT_Rmcpp_Autoget.Size = new System.Drawing.Size(77, 32);
            this.BT_Rmcpp_Autoget.TabIndex = 19;
            this.BT_Rmcpp_Autoget.Text = "&Autoget";
            this.BT_Rmcpp_Autoget.UseVisualStyleBackColor = false;
            this.BT_Rmcpp_Autoget.Click += new System.EventHandler(this.BT_Rmcpp_Autoget_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageBasic);
            this.tabControl1.Controls.Add(this.tabPageAdvanced);
            this.tabControl1.Location = new System.Drawing.Point(9, 172);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(258, 302);
            this.tabControl1.TabIndex = 20;
            // 
            // tabPageBasic
            // 
            this.tabPageBasic.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageBasic.Controls.Add(this.label6);
            this.tabPageBasic.Controls.Add(this.BT_Rmcpp_Autoget);
            this.tabPageBasic.Location = new System.Drawing.Point(4, 22);
            this.tabPageBasic.Name = "tabPageBasic";
            this.tabPageBasic.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBasic.Size = new System.Drawing.Size(250, 258);
            this.tabPageBasic.TabIndex = 0;
            this.tabPageBasic.Text = "Basic";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(6, 27);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(238, 64);
            this.label6.TabIndex = 20;
            this.label6.Text = "Rmcp+ Autoconfiguration finds the best\r\nand most preferred configuration.\r\n\r\nTo" +
    " start, press button below.";
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAdvanced.Controls.Add(this.LAB_Rmcpp_CipherSuite_Warning);
            this.tabPageAdvanced.Controls.Add(this.DGV_Rmcpp_CipherSuiteTable);
            this.tabPageAdvanced.Controls.Add(this.label5);
            this.tabPageAdvanced.Controls.Add(this.label4);
            this.tabPageAdvanced.Controls.Add(this.CB_Rmcpp_Match);
            this.tabPageAdvanced.Controls.Add(this.LAB_Rmcpp_CipherSuite);
            this.tabPageAdvanced.Controls.Add(this.NUD_Rmcpp_CipherSuite);
            this.tabPageAdvanced.Controls.Add(this.CB_Rmcpp_Track);
            this.tabPageAdvanced.Controls.Add(this.CB_Rmcpp_Auth);
            this.tabPageAdvanced.Controls.Add(this.setLoggerCheckBox);
            this.tabPageAdvanced.Controls.Add(this.rmcppTimeoutLabel);
            this.tabPageAdvanced.Controls.Add(this.label3);
            this.tabPageAdvanced.Controls.Add(this.TB_Rmcpp_Timeout);
            this.tabPageAdvanced.Controls.Add(this.TB_Rmcpp_Polling);
            this.tabPageAdvanced.Controls.Add(this.CB_Rmcpp_Encrypt);
            this.tabPageAdvanced.Controls.Add(this.rmcppPollingLabel);
            this.tabPageAdvanced.Controls.Add(this.label2);
            this.tabPageAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdvanced.Size = new System.Drawing.Size(250, 276);
            this.tabPageAdvanced.TabIndex = 1;
            this.tabPageAdvanced.Text = "Advanced";
            // 
            // LAB_Rmcpp_CipherSuite_Warning
            // 
            this.LAB_Rmcpp_CipherSuite_Warning.AutoSize = true;
            this.LAB_Rmcpp_CipherSuite_Warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LAB_Rmcpp_CipherSuite_Warning.Location = new System.Drawing.Point(4, 256);
            this.LAB_Rmcpp_CipherSuite_Warning.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LAB_Rmcpp_CipherSuite_Warning.Name = "LAB_Rmcpp_CipherSuite_Warning";
            this.LAB_Rmcpp_CipherSuite_Warning.Size = new System.Drawing.Size(102, 13);
            this.LAB_Rmcpp_CipherSuite_Warning.TabIndex = 58;
            this.LAB_Rmcpp_CipherSuite_Warning.Text = "CipherSuite Warning";
            // 
            // DGV_Rmcpp_CipherSuiteTable
            // 
            this.DGV_Rmcpp_CipherSuiteTable.AllowUserToAddRows = false;
            this.DGV_Rmcpp_CipherSuiteTable.AllowUserToDeleteRows = false;
            this.DGV_Rmcpp_CipherSuiteTable.AllowUserToResizeColumns = false;
            this.DGV_Rmcpp_CipherSuiteTable.AllowUserToResizeRows = false;
            this.DGV_Rmcpp_CipherSuiteTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Rmcpp_CipherSuiteTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AlgorithmCategory,
            this.AlgorithmName});
            this.DGV_Rmcpp_CipherSuiteTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DGV_Rmcpp_CipherSuiteTable.Location = new System.Drawing.Point(5, 166);
            this.DGV_Rmcpp_CipherSuiteTable.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.DGV_Rmcpp_CipherSuiteTable.Name = "DGV_Rmcpp_CipherSuiteTable";
            this.DGV_Rmcpp_CipherSuiteTable.ReadOnly = true;
            this.DGV_Rmcpp_CipherSuiteTable.RowHeadersVisible = false;
            this.DGV_Rmcpp_CipherSuiteTable.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.DGV_Rmcpp_CipherSuiteTable.Size = new System.Drawing.Size(240, 86);
            this.DGV_Rmcpp_CipherSuiteTable.TabIndex = 57;
            // 
            // AlgorithmCategory
            // 
            this.AlgorithmCategory.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.AlgorithmCategory.DefaultCellStyle = dataGridViewCellStyle1;
            this.AlgorithmCategory.FillWeight = 40F;
            this.AlgorithmCategory.HeaderText = "Category";
            this.AlgorithmCategory.Name = "AlgorithmCategory";
            this.AlgorithmCategory.ReadOnly = true;
            this.AlgorithmCategory.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AlgorithmName
            // 
            this.AlgorithmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AlgorithmName.FillWeight = 60F;
            this.AlgorithmName.HeaderText = "Name";
            this.AlgorithmName.Name = "AlgorithmName";
            this.AlgorithmName.ReadOnly = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(5, 44);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 13);
            this.label5.TabIndex = 56;
            this.label5.Text = "Response matching:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(5, 27);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 13);
            this.label4.TabIndex = 54;
            this.label4.Text = "Response tracking:";
            // 
            // CB_Rmcpp_Match
            // 
            this.CB_Rmcpp_Match.AutoSize = true;
            this.CB_Rmcpp_Match.Location = new System.Drawing.Point(229, 44);
            this.CB_Rmcpp_Match.Margin = new System.Windows.Forms.Padding(2);
            this.CB_Rmcpp_Match.Name = "CB_Rmcpp_Match";
            this.CB_Rmcpp_Match.Size = new System.Drawing.Size(15, 14);
            this.CB_Rmcpp_Match.TabIndex = 55;
            this.CB_Rmcpp_Match.UseVisualStyleBackColor = true;
            // 
            // LAB_Rmcpp_CipherSuite
            // 
            this.LAB_Rmcpp_CipherSuite.AutoSize = true;
            this.LAB_Rmcpp_CipherSuite.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LAB_Rmcpp_CipherSuite.Location = new System.Drawing.Point(5, 8);
            this.LAB_Rmcpp_CipherSuite.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LAB_Rmcpp_CipherSuite.Name = "LAB_Rmcpp_CipherSuite";
            this.LAB_Rmcpp_CipherSuite.Size = new System.Drawing.Size(80, 13);
            this.LAB_Rmcpp_CipherSuite.TabIndex = 13;
            this.LAB_Rmcpp_CipherSuite.Text = "Cipher Suite:";
            // 
            // NUD_Rmcpp_CipherSuite
            // 
            this.NUD_Rmcpp_CipherSuite.Location = new System.Drawing.Point(201, 6);
            this.NUD_Rmcpp_CipherSuite.Margin = new System.Windows.Forms.Padding(2);
            this.NUD_Rmcpp_CipherSuite.Maximum = new decimal(new int[] {
            17,
            0,
            0,
            0});
            this.NUD_Rmcpp_CipherSuite.Name = "NUD_Rmcpp_CipherSuite";
            this.NUD_Rmcpp_CipherSuite.Size = new System.Drawing.Size(42, 20);
            this.NUD_Rmcpp_CipherSuite.TabIndex = 8;
            this.NUD_Rmcpp_CipherSuite.ValueChanged += new System.EventHandler(this.NUD_Rmcpp_CipherSuite_ValueChanged);
            // 
            // CB_Rmcpp_Track
            // 
            this.CB_Rmcpp_Track.AutoSize = true;
            this.CB_Rmcpp_Track.Location = new System.Drawing.Point(229, 27);
            this.CB_Rmcpp_Track.Margin = new System.Windows.Forms.Padding(2);
            this.CB_Rmcpp_Track.Name = "CB_Rmcpp_Track";
            this.CB_Rmcpp_Track.Size = new System.Drawing.Size(15, 14);
            this.CB_Rmcpp_Track.TabIndex = 53;
            this.CB_Rmcpp_Track.UseVisualStyleBackColor = true;
            // 
            // CB_Rmcpp_Auth
            // 
            this.CB_Rmcpp_Auth.AutoSize = true;
            this.CB_Rmcpp_Auth.Location = new System.Drawing.Point(229, 61);
            this.CB_Rmcpp_Auth.Margin = new System.Windows.Forms.Padding(2);
            this.CB_Rmcpp_Auth.Name = "CB_Rmcpp_Auth";
            this.CB_Rmcpp_Auth.Size = new System.Drawing.Size(15, 14);
            this.CB_Rmcpp_Auth.TabIndex = 18;
            this.CB_Rmcpp_Auth.UseVisualStyleBackColor = true;
            // 
            // setLoggerCheckBox
            // 
            this.setLoggerCheckBox.AutoSize = true;
            this.setLoggerCheckBox.Location = new System.Drawing.Point(7, 143);
            this.setLoggerCheckBox.Name = "setLoggerCheckBox";
            this.setLoggerCheckBox.Size = new System.Drawing.Size(209, 17);
            this.setLoggerCheckBox.TabIndex = 52;
            this.setLoggerCheckBox.Text = "Write BELBERIA Traces (Calls ME Reset)";
            this.setLoggerCheckBox.UseVisualStyleBackColor = true;
            // 
            // rmcppTimeoutLabel
            // 
            this.rmcppTimeoutLabel.AutoSize = true;
            this.rmcppTimeoutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rmcppTimeoutLabel.Location = new System.Drawing.Point(5, 100);
            this.rmcppTimeoutLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rmcppTimeoutLabel.Name = "rmcppTimeoutLabel";
            this.rmcppTimeoutLabel.Size = new System.Drawing.Size(83, 13);
            this.rmcppTimeoutLabel.TabIndex = 14;
            this.rmcppTimeoutLabel.Text = "Timeout [ms]:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(5, 78);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Encryption:";
            // 
            // TB_Rmcpp_Timeout
            // 
            this.TB_Rmcpp_Timeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_Timeout.Location = new System.Drawing.Point(177, 96);
            this.TB_Rmcpp_Timeout.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_Timeout.MaxLength = 16;
            this.TB_Rmcpp_Timeout.Name = "TB_Rmcpp_Timeout";
            this.TB_Rmcpp_Timeout.Size = new System.Drawing.Size(66, 21);
            this.TB_Rmcpp_Timeout.TabIndex = 15;
            this.TB_Rmcpp_Timeout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Rmcpp_IsDigit);
            // 
            // TB_Rmcpp_Polling
            // 
            this.TB_Rmcpp_Polling.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_Polling.Location = new System.Drawing.Point(177, 118);
            this.TB_Rmcpp_Polling.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_Polling.MaxLength = 16;
            this.TB_Rmcpp_Polling.Name = "TB_Rmcpp_Polling";
            this.TB_Rmcpp_Polling.Size = new System.Drawing.Size(66, 21);
            this.TB_Rmcpp_Polling.TabIndex = 17;
            this.TB_Rmcpp_Polling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_Rmcpp_IsDigit);
            // 
            // CB_Rmcpp_Encrypt
            // 
            this.CB_Rmcpp_Encrypt.AutoSize = true;
            this.CB_Rmcpp_Encrypt.Location = new System.Drawing.Point(229, 78);
            this.CB_Rmcpp_Encrypt.Margin = new System.Windows.Forms.Padding(2);
            this.CB_Rmcpp_Encrypt.Name = "CB_Rmcpp_Encrypt";
            this.CB_Rmcpp_Encrypt.Size = new System.Drawing.Size(15, 14);
            this.CB_Rmcpp_Encrypt.TabIndex = 19;
            this.CB_Rmcpp_Encrypt.UseVisualStyleBackColor = true;
            // 
            // rmcppPollingLabel
            // 
            this.rmcppPollingLabel.AutoSize = true;
            this.rmcppPollingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rmcppPollingLabel.Location = new System.Drawing.Point(5, 122);
            this.rmcppPollingLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rmcppPollingLabel.Name = "rmcppPollingLabel";
            this.rmcppPollingLabel.Size = new System.Drawing.Size(115, 13);
            this.rmcppPollingLabel.TabIndex = 16;
            this.rmcppPollingLabel.Text = "MDES Polling [ms]:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(5, 61);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Authentication:";
            // 
            // groupBoxConfiguration
            // 
            this.groupBoxConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxConfiguration.Controls.Add(this.TB_Rmcpp_Password);
            this.groupBoxConfiguration.Controls.Add(this.LAB_Rmcpp_Password);
            this.groupBoxConfiguration.Controls.Add(this.TB_Rmcpp_User);
            this.groupBoxConfiguration.Controls.Add(this.LAB_Rmcpp_User);
            this.groupBoxConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxConfiguration.Location = new System.Drawing.Point(9, 102);
            this.groupBoxConfiguration.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxConfiguration.Size = new System.Drawing.Size(258, 65);
            this.groupBoxConfiguration.TabIndex = 19;
            this.groupBoxConfiguration.TabStop = false;
            this.groupBoxConfiguration.Text = "Credentials";
            // 
            // TB_Rmcpp_Password
            // 
            this.TB_Rmcpp_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_Password.Location = new System.Drawing.Point(117, 37);
            this.TB_Rmcpp_Password.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_Password.MaxLength = 16;
            this.TB_Rmcpp_Password.Name = "TB_Rmcpp_Password";
            this.TB_Rmcpp_Password.PasswordChar = '*';
            this.TB_Rmcpp_Password.Size = new System.Drawing.Size(134, 21);
            this.TB_Rmcpp_Password.TabIndex = 7;
            this.TB_Rmcpp_Password.TextChanged += new System.EventHandler(this.TB_Rmcpp_Credentials_TextChanged);
            // 
            // LAB_Rmcpp_Password
            // 
            this.LAB_Rmcpp_Password.AutoSize = true;
            this.LAB_Rmcpp_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LAB_Rmcpp_Password.Location = new System.Drawing.Point(4, 41);
            this.LAB_Rmcpp_Password.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LAB_Rmcpp_Password.Name = "LAB_Rmcpp_Password";
            this.LAB_Rmcpp_Password.Size = new System.Drawing.Size(65, 13);
            this.LAB_Rmcpp_Password.TabIndex = 11;
            this.LAB_Rmcpp_Password.Text = "Password:";
            // 
            // TB_Rmcpp_User
            // 
            this.TB_Rmcpp_User.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Rmcpp_User.Location = new System.Drawing.Point(117, 15);
            this.TB_Rmcpp_User.Margin = new System.Windows.Forms.Padding(2);
            this.TB_Rmcpp_User.MaxLength = 16;
            this.TB_Rmcpp_User.Name = "TB_Rmcpp_User";
            this.TB_Rmcpp_User.Size = new System.Drawing.Size(134, 21);
            this.TB_Rmcpp_User.TabIndex = 6;
            this.TB_Rmcpp_User.TextChanged += new System.EventHandler(this.TB_Rmcpp_Credentials_TextChanged);
            // 
            // LAB_Rmcpp_User
            // 
            this.LAB_Rmcpp_User.AutoSize = true;
            this.LAB_Rmcpp_User.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LAB_Rmcpp_User.Location = new System.Drawing.Point(4, 19);
            this.LAB_Rmcpp_User.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LAB_Rmcpp_User.Name = "LAB_Rmcpp_User";
            this.LAB_Rmcpp_User.Size = new System.Drawing.Size(37, 13);
            this.LAB_Rmcpp_User.TabIndex = 8;
            this.LAB_Rmcpp_User.Text = "User:";
            // 
            // SettingsRMCPP
            // 
            this.AcceptButton = this.BT_Rmcpp_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.BT_Rmcpp_Cancel;
            this.ClientSize = new System.Drawing.Size(274, 514);
            this.Controls.Add(this.groupBoxConfiguration);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.BT_Rmcpp_Cancel);
            this.Controls.Add(this.BT_Rmcpp_OK);
            this.Controls.Add(this.groupBoxAddresses);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(516, 552);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(280, 282);
            this.Name = "SettingsRMCPP";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IPMI (RMCPP) Settings";
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxAddresses.ResumeLayout(false);
            this.groupBoxAddresses.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageBasic.ResumeLayout(false);
            this.tabPageBasic.PerformLayout();
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Rmcpp_CipherSuiteTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Rmcpp_CipherSuite)).EndInit();
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Button BT_Rmcpp_Cancel;
        private System.Windows.Forms.Button BT_Rmcpp_OK;
        private System.Windows.Forms.GroupBox groupBoxAddresses;
        private System.Windows.Forms.Label LAB_Rmcpp_BmcIpAdr;
        private System.Windows.Forms.Label LAB_Rmcpp_MeIpmiAdr;
        private System.Windows.Forms.TextBox TB_Rmcpp_MeIpmiAdr;
        private System.Windows.Forms.TextBox TB_Rmcpp_BmcIpAdr_0;
        private System.Windows.Forms.TextBox TB_Rmcpp_BmcIpAdr_3;
        private System.Windows.Forms.TextBox TB_Rmcpp_BmcIpAdr_2;
        private System.Windows.Forms.TextBox TB_Rmcpp_BmcIpAdr_1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TB_Rmcpp_ChannelNr;
        private System.Windows.Forms.Button BT_Rmcpp_Autoget;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageBasic;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox CB_Rmcpp_Match;
        private System.Windows.Forms.Label LAB_Rmcpp_CipherSuite;
        private System.Windows.Forms.NumericUpDown NUD_Rmcpp_CipherSuite;
        private System.Windows.Forms.CheckBox CB_Rmcpp_Track;
        private System.Windows.Forms.CheckBox CB_Rmcpp_Auth;
        private System.Windows.Forms.CheckBox setLoggerCheckBox;
        private System.Windows.Forms.Label rmcppTimeoutLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TB_Rmcpp_Timeout;
        private System.Windows.Forms.TextBox TB_Rmcpp_Polling;
        private System.Windows.Forms.CheckBox CB_Rmcpp_Encrypt;
        private System.Windows.Forms.Label rmcppPollingLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxConfiguration;
        private System.Windows.Forms.TextBox TB_Rmcpp_Password;
        private System.Windows.Forms.Label LAB_Rmcpp_Password;
        private System.Windows.Forms.TextBox TB_Rmcpp_User;
        private System.Windows.Forms.Label LAB_Rmcpp_User;
        private System.Windows.Forms.DataGridView DGV_Rmcpp_CipherSuiteTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlgorithmCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlgorithmName;
        private System.Windows.Forms.Label LAB_Rmcpp_CipherSuite_Warning;
    }
}
