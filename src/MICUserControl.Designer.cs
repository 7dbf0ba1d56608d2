namespace BELBERIA
{
    partial class MICUserControl 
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMIC = new System.Windows.Forms.Panel();
            this.splitContainerMIC = new System.Windows.Forms.SplitContainer();
            this.pictureBoxMIC1 = new BELBERIA.MICPictureBox();
            this.pictureBoxMIC2 = new BELBERIA.MICPictureBox();
            this.labelMICPkgPwrMin = new System.Windows.Forms.Label();
            this.labelMICPkgPwrValMin = new System.Windows.Forms.Label();
            this.labelMICPkgPwrMax = new System.Windows.Forms.Label();
            this.labelMICPkgPwrValMax = new System.Windows.Forms.Label();
            this.labelMICThrottle = new System.Windows.Forms.Label();
            this.labelMICThrottleVal = new System.Windows.Forms.Label();
            this.labelMICUptime = new System.Windows.Forms.Label();
            this.labelMICUptimeVal = new System.Windows.Forms.Label();
            this.labelMICSlot = new System.Windows.Forms.Label();
            this.labelMICSlotVal = new System.Windows.Forms.Label();
            this.labelTextMICNumber = new System.Windows.Forms.Label();
            this.labelMICAddr = new System.Windows.Forms.Label();
            this.labelMICAddrVal = new System.Windows.Forms.Label();
            this.labelMICConn = new System.Windows.Forms.Label();
            this.comboBoxMIC = new System.Windows.Forms.ComboBox();
            this.labelMICConnVal = new System.Windows.Forms.Label();
            this.buttonMICClear = new System.Windows.Forms.Button();
            this.groupBoxMICGraph = new System.Windows.Forms.GroupBox();
            this.checkBoxMICMinJitter = new System.Windows.Forms.CheckBox();
            this.checkBoxMICMinPwr = new System.Windows.Forms.CheckBox();
            this.checkBoxMICMaxJitter = new System.Windows.Forms.CheckBox();
            this.checkBoxMICMaxPwr = new System.Windows.Forms.CheckBox();
            this.checkBoxMICAvgJitter = new System.Windows.Forms.CheckBox();
            this.checkBoxMICCurPwr = new System.Windows.Forms.CheckBox();
            this.labelMICTimeS0 = new System.Windows.Forms.Label();
            this.labelMICTimeS0Val = new System.Windows.Forms.Label();
            this.groupBoxMICCtrl = new System.Windows.Forms.GroupBox();
            this.textBoxMICFreq = new System.Windows.Forms.TextBox();
            this.radioButtonMICOn = new System.Windows.Forms.RadioButton();
            this.radioButtonMICOff = new System.Windows.Forms.RadioButton();
            this.labelTextMICFreq = new System.Windows.Forms.Label();
            this.buttonMICDiscovery = new System.Windows.Forms.Button();
            this.BW_MIC = new System.ComponentModel.BackgroundWorker();
            this.groupBoxMICPower = new System.Windows.Forms.GroupBox();
            this.labelMICMaxPwrVal = new System.Windows.Forms.Label();
            this.labelMICMinPwrVal = new System.Windows.Forms.Label();
            this.labelMICCurPwrVal = new System.Windows.Forms.Label();
            this.labelMICMaxPwr = new System.Windows.Forms.Label();
            this.labelMICMinPwr = new System.Windows.Forms.Label();
            this.labelMICCurPwr = new System.Windows.Forms.Label();
            this.groupBoxMICJitter = new System.Windows.Forms.GroupBox();
            this.labelMICMaxJitterVal = new System.Windows.Forms.Label();
            this.labelMICMinJitterVal = new System.Windows.Forms.Label();
            this.labelMICAvgJitterVal = new System.Windows.Forms.Label();
            this.labelMICMaxJitter = new System.Windows.Forms.Label();
            this.labelMICMinJitter = new System.Windows.Forms.Label();
            this.labelMICAvgJitter = new System.Windows.Forms.Label();
            this.panelMIC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMIC)).BeginInit();
            this.splitContainerMIC.Panel1.SuspendLayout();
            this.splitContainerMIC.Panel2.SuspendLayout();
            this.splitContainerMIC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMIC1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMIC2)).BeginInit();
            this.groupBoxMICGraph.SuspendLayout();
            this.groupBoxMICCtrl.SuspendLayout();
            this.groupBoxMICPower.SuspendLayout();
            this.groupBoxMICJitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMIC
            // 
            this.panelMIC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMIC.Controls.Add(this.splitContainerMIC);
            this.panelMIC.Controls.Add(this.labelMICPkgPwrMin);
            this.panelMIC.Controls.Add(this.labelMICPkgPwrValMin);
            this.panelMIC.Controls.Add(this.labelMICPkgPwrMax);
            this.panelMIC.Controls.Add(this.labelMICPkgPwrValMax);
            this.panelMIC.Controls.Add(this.labelMICThrottle);
            this.panelMIC.Controls.Add(this.labelMICThrottleVal);
            this.panelMIC.Controls.Add(this.labelMICUptime);
            this.panelMIC.Controls.Add(this.labelMICUptimeVal);
            this.panelMIC.Controls.Add(this.labelMICSlot);
            this.panelMIC.Controls.Add(this.labelMICSlotVal);
            this.panelMIC.Controls.Add(this.labelTextMICNumber);
            this.panelMIC.Controls.Add(this.labelMICAddr);
            this.panelMIC.Controls.Add(this.labelMICAddrVal);
            this.panelMIC.Controls.Add(this.labelMICConn);
            this.panelMIC.Controls.Add(this.comboBoxMIC);
            this.panelMIC.Controls.Add(this.labelMICConnVal);
            this.panelMIC.Location = new System.Drawing.Point(2, 2);
            this.panelMIC.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panelMIC.Name = "panelMIC";
            this.panelMIC.Size = new System.Drawing.Size(965, 393);
            this.panelMIC.TabIndex = 54;
            // 
            // splitContainerMIC
            // 
            this.splitContainerMIC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMIC.Location = new System.Drawing.Point(106, 3);
            this.splitContainerMIC.Name = "splitContainerMIC";
            this.splitContainerMIC.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMIC.Panel1
            // 
            this.splitContainerMIC.Panel1.Controls.Add(this.pictureBoxMIC1);
            // 
            // splitContainerMIC.Panel2
            // 
            this.splitContainerMIC.Panel2.Controls.Add(this.pictureBoxMIC2);
            this.splitContainerMIC.Size = new System.Drawing.Size(856, 387);
            this.splitContainerMIC.SplitterDistance = 191;
            this.splitContainerMIC.TabIndex = 78;
            // 
            // pictureBoxMIC1
            // 
            this.pictureBoxMIC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxMIC1.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxMIC1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pictureBoxMIC1.Name = "pictureBoxMIC1";
            this.pictureBoxMIC1.Size = new System.Drawing.Size(856, 191);
            this.pictureBoxMIC1.TabIndex = 61;
            this.pictureBoxMIC1.TabStop = false;
            this.pictureBoxMIC1.UserControl = null;
            this.pictureBoxMIC1.MouseLeave += new System.EventHandler(this.pictureBoxMIC1_MouseLeave);
            this.pictureBoxMIC1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMIC1_MouseMove);
            // 
            // pictureBoxMIC2
            // 
            this.pictureBoxMIC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxMIC2.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxMIC2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pictureBoxMIC2.Name = "pictureBoxMIC2";
            this.pictureBoxMIC2.Size = new System.Drawing.Size(856, 192);
            this.pictureBoxMIC2.TabIndex = 77;
            this.pictureBoxMIC2.TabStop = false;
            this.pictureBoxMIC2.UserControl = null;
            this.pictureBoxMIC2.MouseLeave += new System.EventHandler(this.pictureBoxMIC1_MouseLeave);
            this.pictureBoxMIC2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMIC1_MouseMove);
            // 
            // labelMICPkgPwrMin
            // 
            this.labelMICPkgPwrMin.AutoSize = true;
            this.labelMICPkgPwrMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICPkgPwrMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICPkgPwrMin.Location = new System.Drawing.Point(11, 218);
            this.labelMICPkgPwrMin.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICPkgPwrMin.Name = "labelMICPkgPwrMin";
            this.labelMICPkgPwrMin.Size = new System.Drawing.Size(82, 13);
            this.labelMICPkgPwrMin.TabIndex = 76;
            this.labelMICPkgPwrMin.Text = "Pkg Pwr Min:";
            // 
            // labelMICPkgPwrValMin
            // 
            this.labelMICPkgPwrValMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMICPkgPwrValMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICPkgPwrValMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICPkgPwrValMin.Location = new System.Drawing.Point(13, 234);
            this.labelMICPkgPwrValMin.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICPkgPwrValMin.Name = "labelMICPkgPwrValMin";
            this.labelMICPkgPwrValMin.Size = new System.Drawing.Size(82, 17);
            this.labelMICPkgPwrValMin.TabIndex = 75;
            this.labelMICPkgPwrValMin.Text = "0";
            this.labelMICPkgPwrValMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMICPkgPwrMax
            // 
            this.labelMICPkgPwrMax.AutoSize = true;
            this.labelMICPkgPwrMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICPkgPwrMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICPkgPwrMax.Location = new System.Drawing.Point(11, 254);
            this.labelMICPkgPwrMax.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICPkgPwrMax.Name = "labelMICPkgPwrMax";
            this.labelMICPkgPwrMax.Size = new System.Drawing.Size(85, 13);
            this.labelMICPkgPwrMax.TabIndex = 74;
            this.labelMICPkgPwrMax.Text = "Pkg Pwr Max:";
            // 
            // labelMICPkgPwrValMax
            // 
            this.labelMICPkgPwrValMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMICPkgPwrValMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICPkgPwrValMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICPkgPwrValMax.Location = new System.Drawing.Point(13, 270);
            this.labelMICPkgPwrValMax.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICPkgPwrValMax.Name = "labelMICPkgPwrValMax";
            this.labelMICPkgPwrValMax.Size = new System.Drawing.Size(82, 17);
            this.labelMICPkgPwrValMax.TabIndex = 73;
            this.labelMICPkgPwrValMax.Text = "0";
            this.labelMICPkgPwrValMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMICThrottle
            // 
            this.labelMICThrottle.AutoSize = true;
            this.labelMICThrottle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICThrottle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICThrottle.Location = new System.Drawing.Point(13, 142);
            this.labelMICThrottle.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICThrottle.Name = "labelMICThrottle";
            this.labelMICThrottle.Size = new System.Drawing.Size(55, 13);
            this.labelMICThrottle.TabIndex = 72;
            this.labelMICThrottle.Text = "Throttle:";
            // 
            // labelMICThrottleVal
            // 
            this.labelMICThrottleVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMICThrottleVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICThrottleVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICThrottleVal.Location = new System.Drawing.Point(14, 157);
            this.labelMICThrottleVal.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICThrottleVal.Name = "labelMICThrottleVal";
            this.labelMICThrottleVal.Size = new System.Drawing.Size(81, 17);
            this.labelMICThrottleVal.TabIndex = 71;
            this.labelMICThrottleVal.Text = "0";
            this.labelMICThrottleVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMICUptime
            // 
            this.labelMICUptime.AutoSize = true;
            this.labelMICUptime.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICUptime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICUptime.Location = new System.Drawing.Point(13, 107);
            this.labelMICUptime.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICUptime.Name = "labelMICUptime";
            this.labelMICUptime.Size = new System.Drawing.Size(68, 13);
            this.labelMICUptime.TabIndex = 70;
            this.labelMICUptime.Text = "Uptime (s):";
            // 
            // labelMICUptimeVal
            // 
            this.labelMICUptimeVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMICUptimeVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICUptimeVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICUptimeVal.Location = new System.Drawing.Point(14, 122);
            this.labelMICUptimeVal.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICUptimeVal.Name = "labelMICUptimeVal";
            this.labelMICUptimeVal.Size = new System.Drawing.Size(81, 17);
            this.labelMICUptimeVal.TabIndex = 69;
            this.labelMICUptimeVal.Tag = "";
            this.labelMICUptimeVal.Text = "0";
            this.labelMICUptimeVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMICSlot
            // 
            this.labelMICSlot.AutoSize = true;
            this.labelMICSlot.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICSlot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICSlot.Location = new System.Drawing.Point(13, 72);
            this.labelMICSlot.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICSlot.Name = "labelMICSlot";
            this.labelMICSlot.Size = new System.Drawing.Size(33, 13);
            this.labelMICSlot.TabIndex = 68;
            this.labelMICSlot.Text = "Slot:";
            // 
            // labelMICSlotVal
            // 
            this.labelMICSlotVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMICSlotVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICSlotVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICSlotVal.Location = new System.Drawing.Point(14, 87);
            this.labelMICSlotVal.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICSlotVal.Name = "labelMICSlotVal";
            this.labelMICSlotVal.Size = new System.Drawing.Size(81, 17);
            this.labelMICSlotVal.TabIndex = 67;
            this.labelMICSlotVal.Text = "0";
            this.labelMICSlotVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTextMICNumber
            // 
            this.labelTextMICNumber.AutoSize = true;
            this.labelTextMICNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTextMICNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTextMICNumber.Location = new System.Drawing.Point(13, 18);
            this.labelTextMICNumber.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelTextMICNumber.Name = "labelTextMICNumber";
            this.labelTextMICNumber.Size = new System.Drawing.Size(33, 13);
            this.labelTextMICNumber.TabIndex = 66;
            this.labelTextMICNumber.Text = "MIC:";
            // 
            // labelMICAddr
            // 
            this.labelMICAddr.AutoSize = true;
            this.labelMICAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICAddr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICAddr.Location = new System.Drawing.Point(13, 39);
            this.labelMICAddr.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICAddr.Name = "labelMICAddr";
            this.labelMICAddr.Size = new System.Drawing.Size(56, 13);
            this.labelMICAddr.TabIndex = 65;
            this.labelMICAddr.Text = "Address:";
            // 
            // labelMICAddrVal
            // 
            this.labelMICAddrVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMICAddrVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICAddrVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICAddrVal.Location = new System.Drawing.Point(14, 53);
            this.labelMICAddrVal.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICAddrVal.Name = "labelMICAddrVal";
            this.labelMICAddrVal.Size = new System.Drawing.Size(81, 17);
            this.labelMICAddrVal.TabIndex = 64;
            this.labelMICAddrVal.Text = "0";
            this.labelMICAddrVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMICConn
            // 
            this.labelMICConn.AutoSize = true;
            this.labelMICConn.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICConn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICConn.Location = new System.Drawing.Point(13, 178);
            this.labelMICConn.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICConn.Name = "labelMICConn";
            this.labelMICConn.Size = new System.Drawing.Size(75, 13);
            this.labelMICConn.TabIndex = 63;
            this.labelMICConn.Text = "Connection:";
            // 
            // comboBoxMIC
            // 
            this.comboBoxMIC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMIC.FormattingEnabled = true;
            this.comboBoxMIC.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.comboBoxMIC.Location = new System.Drawing.Point(50, 15);
            this.comboBoxMIC.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.comboBoxMIC.Name = "comboBoxMIC";
            this.comboBoxMIC.Size = new System.Drawing.Size(47, 21);
            this.comboBoxMIC.TabIndex = 62;
            // 
            // labelMICConnVal
            // 
            this.labelMICConnVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMICConnVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICConnVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICConnVal.Location = new System.Drawing.Point(14, 197);
            this.labelMICConnVal.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICConnVal.Name = "labelMICConnVal";
            this.labelMICConnVal.Size = new System.Drawing.Size(81, 17);
            this.labelMICConnVal.TabIndex = 60;
            this.labelMICConnVal.Text = "UNKNOWN";
            this.labelMICConnVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonMICClear
            // 
            this.buttonMICClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonMICClear.ForeColor = System.Drawing.Color.Black;
            this.buttonMICClear.Location = new System.Drawing.Point(108, 409);
            this.buttonMICClear.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.buttonMICClear.Name = "buttonMICClear";
            this.buttonMICClear.Size = new System.Drawing.Size(93, 32);
            this.buttonMICClear.TabIndex = 65;
            this.buttonMICClear.Text = "Clear";
            this.buttonMICClear.UseVisualStyleBackColor = true;
            this.buttonMICClear.Click += new System.EventHandler(this.buttonMICClear_Click);
            // 
            // groupBoxMICGraph
            // 
            this.groupBoxMICGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxMICGraph.Controls.Add(this.checkBoxMICMinJitter);
            this.groupBoxMICGraph.Controls.Add(this.checkBoxMICMinPwr);
            this.groupBoxMICGraph.Controls.Add(this.checkBoxMICMaxJitter);
            this.groupBoxMICGraph.Controls.Add(this.checkBoxMICMaxPwr);
            this.groupBoxMICGraph.Controls.Add(this.checkBoxMICAvgJitter);
            this.groupBoxMICGraph.Controls.Add(this.checkBoxMICCurPwr);
            this.groupBoxMICGraph.Location = new System.Drawing.Point(331, 400);
            this.groupBoxMICGraph.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.groupBoxMICGraph.Name = "groupBoxMICGraph";
            this.groupBoxMICGraph.Padding = new System.Windows.Forms.Padding(2,2,2,2);
            this.groupBoxMICGraph.Size = new System.Drawing.Size(283, 81);
            this.groupBoxMICGraph.TabIndex = 64;
            this.groupBoxMICGraph.TabStop = false;
            this.groupBoxMICGraph.Text = "Graph";
            // 
            // checkBoxMICMinJitter
            // 
            this.checkBoxMICMinJitter.AutoSize = true;
            this.checkBoxMICMinJitter.Checked = true;
            this.checkBoxMICMinJitter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMICMinJitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxMICMinJitter.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.checkBoxMICMinJitter.Location = new System.Drawing.Point(189, 51);
            this.checkBoxMICMinJitter.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.checkBoxMICMinJitter.Name = "checkBoxMICMinJitter";
            this.checkBoxMICMinJitter.Size = new System.Drawing.Size(78, 17);
            this.checkBoxMICMinJitter.TabIndex = 5;
            this.checkBoxMICMinJitter.Text = "Min Jitter";
            this.checkBoxMICMinJitter.UseVisualStyleBackColor = true;
            // 
            // checkBoxMICMinPwr
            // 
            this.checkBoxMICMinPwr.AutoSize = true;
            this.checkBoxMICMinPwr.Checked = true;
            this.checkBoxMICMinPwr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMICMinPwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxMICMinPwr.ForeColor = System.Drawing.Color.Fuchsia;
            this.checkBoxMICMinPwr.Location = new System.Drawing.Point(189, 20);
            this.checkBoxMICMinPwr.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.checkBoxMICMinPwr.Name = "checkBoxMICMinPwr";
            this.checkBoxMICMinPwr.Size = new System.Drawing.Size(85, 17);
            this.checkBoxMICMinPwr.TabIndex = 4;
            this.checkBoxMICMinPwr.Text = "Min Power";
            this.checkBoxMICMinPwr.UseVisualStyleBackColor = true;
            // 
            // checkBoxMICMaxJitter
            // 
            this.checkBoxMICMaxJitter.AutoSize = true;
            this.checkBoxMICMaxJitter.Checked = true;
            this.checkBoxMICMaxJitter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMICMaxJitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxMICMaxJitter.ForeColor = System.Drawing.Color.Blue;
            this.checkBoxMICMaxJitter.Location = new System.Drawing.Point(100, 51);
            this.checkBoxMICMaxJitter.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.checkBoxMICMaxJitter.Name = "checkBoxMICMaxJitter";
            this.checkBoxMICMaxJitter.Size = new System.Drawing.Size(81, 17);
            this.checkBoxMICMaxJitter.TabIndex = 3;
            this.checkBoxMICMaxJitter.Text = "Max Jitter";
            this.checkBoxMICMaxJitter.UseVisualStyleBackColor = true;
            // 
            // checkBoxMICMaxPwr
            // 
            this.checkBoxMICMaxPwr.AutoSize = true;
            this.checkBoxMICMaxPwr.Checked = true;
            this.checkBoxMICMaxPwr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMICMaxPwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxMICMaxPwr.ForeColor = System.Drawing.Color.Red;
            this.checkBoxMICMaxPwr.Location = new System.Drawing.Point(100, 20);
            this.checkBoxMICMaxPwr.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.checkBoxMICMaxPwr.Name = "checkBoxMICMaxPwr";
            this.checkBoxMICMaxPwr.Size = new System.Drawing.Size(88, 17);
            this.checkBoxMICMaxPwr.TabIndex = 2;
            this.checkBoxMICMaxPwr.Text = "Max Power";
            this.checkBoxMICMaxPwr.UseVisualStyleBackColor = true;
            // 
            // checkBoxMICAvgJitter
            // 
            this.checkBoxMICAvgJitter.AutoSize = true;
            this.checkBoxMICAvgJitter.Checked = true;
            this.checkBoxMICAvgJitter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMICAvgJitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxMICAvgJitter.ForeColor = System.Drawing.Color.DarkRed;
            this.checkBoxMICAvgJitter.Location = new System.Drawing.Point(14, 49);
            this.checkBoxMICAvgJitter.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.checkBoxMICAvgJitter.Name = "checkBoxMICAvgJitter";
            this.checkBoxMICAvgJitter.Size = new System.Drawing.Size(80, 17);
            this.checkBoxMICAvgJitter.TabIndex = 1;
            this.checkBoxMICAvgJitter.Text = "Avg Jitter";
            this.checkBoxMICAvgJitter.UseVisualStyleBackColor = true;
            // 
            // checkBoxMICCurPwr
            // 
            this.checkBoxMICCurPwr.AutoSize = true;
            this.checkBoxMICCurPwr.Checked = true;
            this.checkBoxMICCurPwr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMICCurPwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxMICCurPwr.ForeColor = System.Drawing.Color.Orange;
            this.checkBoxMICCurPwr.Location = new System.Drawing.Point(14, 20);
            this.checkBoxMICCurPwr.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.checkBoxMICCurPwr.Name = "checkBoxMICCurPwr";
            this.checkBoxMICCurPwr.Size = new System.Drawing.Size(84, 17);
            this.checkBoxMICCurPwr.TabIndex = 0;
            this.checkBoxMICCurPwr.Text = "Cur Power";
            this.checkBoxMICCurPwr.UseVisualStyleBackColor = true;
            // 
            // labelMICTimeS0
            // 
            this.labelMICTimeS0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMICTimeS0.AutoSize = true;
            this.labelMICTimeS0.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMICTimeS0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICTimeS0.Location = new System.Drawing.Point(4, 409);
            this.labelMICTimeS0.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICTimeS0.Name = "labelMICTimeS0";
            this.labelMICTimeS0.Size = new System.Drawing.Size(101, 12);
            this.labelMICTimeS0.TabIndex = 63;
            this.labelMICTimeS0.Text = "Time from S0 (ms):";
            // 
            // labelMICTimeS0Val
            // 
            this.labelMICTimeS0Val.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMICTimeS0Val.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMICTimeS0Val.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICTimeS0Val.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMICTimeS0Val.Location = new System.Drawing.Point(16, 424);
            this.labelMICTimeS0Val.Margin = new System.Windows.Forms.Padding(2,0,2,0);
            this.labelMICTimeS0Val.Name = "labelMICTimeS0Val";
            this.labelMICTimeS0Val.Size = new System.Drawing.Size(80, 17);
            this.labelMICTimeS0Val.TabIndex = 62;
            this.labelMICTimeS0Val.Text = "0";
            this.labelMICTimeS0Val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxMICCtrl
            // 
            this.groupBoxMICCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxMICCtrl.Controls.Add(this.textBoxMICFreq);
            this.groupBoxMICCtrl.Controls.Add(this.radioButtonMICOn);
            this.groupBoxMICCtrl.Controls.Add(this.radioButtonMICOff);
            this.groupBoxMICCtrl.Controls.Add(this.labelTextMICFreq);
            this.groupBoxMICCtrl.Location = new System.Drawing.Point(206, 400);
            this.groupBoxMICCtrl.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.groupBoxMICCtrl.Name = "groupBoxMICCtrl";
            this.groupBoxMICCtrl.Padding = new System.Windows.Forms.Padding(2,2,2,2);
            this.groupBoxMICCtrl.Size = new System.Drawing.Size(120, 81);
            this.groupBoxMICCtrl.TabIndex = 61;
            this.groupBoxMICCtrl.TabStop = false;
            this.groupBoxMICCtrl.Text = "Control";
            // 
            // textBoxMICFreq
            // 
            this.textBoxMICFreq.AcceptsReturn = true;
            this.textBoxMICFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxMICFreq.ForeColor = System.Drawing.Color.Black;
            this.textBoxMICFreq.Location = new System.Drawing.Point(65, 46);
            this.textBoxMICFreq.Margin = new System.Windows.Forms.Padding(4,2,4,2);
            this.textBoxMICFreq.MaxLength = 2;
            this.textBoxMICFreq.Name = "textBoxMICFreq";
            this.textBoxMICFreq.Size = new System.Drawing.Size(42, 21);
            this.textBoxMICFreq.TabIndex = 12;
            this.textBoxMICFreq.Text = "1";
            // 
            // radioButtonMICOn
            // 
            this.radioButtonMICOn.AutoSize = true;
            this.radioButtonMICOn.BackColor = System.Drawing.Color.Lime;
            this.radioButtonMICOn.Location = new System.Drawing.Point(22, 20);
            this.radioButtonMICOn.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.radioButtonMICOn.Name = "radioButtonMICOn";
            this.radioButtonMICOn.Size = new System.Drawing.Size(39, 17);
            this.radioButtonMICOn.TabIndex = 15;
            this.radioButtonMICOn.TabStop = true;
            this.radioButtonMICOn.Text = "On";
            this.radioButtonMICOn.UseVisualStyleBackColor = false;
            this.radioButtonMICOn.CheckedChanged += new System.EventHandler(this.radioButtonMICOn_CheckedChanged);
            // 
            // radioButtonMICOff
            // 
            this.radioButtonMICOff.AutoSize = true;
            this.radioButtonMICOff.BackColor = System.Drawing.Color.Red;
            this.radioButtonMICOff.Checked = true;
            this.radioButtonMICOff.Location = new System.Drawing.Point(68, 21);
            this.radioButtonMICOff.Margin = new System.Windows.Forms.Padding(3,2,3,2);
            this.radioButtonMICOff.Name = "radioButtonMICOff";
            this.radioButtonMICOff.Size = new System.Drawing.Size(39, 17);
            this.radioButtonMICOff.TabIndex = 16;
            this.radioButtonMICOff.TabStop = true;
            this.radioButtonMICOff.Text = "Off";
            this.radioButtonMICOff.UseVisualStyleBackColor = false;
            // 
            // labelTextMICFreq
            // 
            this.labelTextMICFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTextMICFreq.Location = new System.Drawing.Point(6, 50);
            this.labelTextMICFreq.Margin = new System.Windows.Forms.Padding(4,0,4,0);
            this.labelTextMICFreq.Name = "labelTextMICFreq";
            this.labelTextMICFreq.Size = new System.Drawing.Size(55, 24);
            this.labelTextMICFreq.TabIndex = 11;
            this.labelTextMICFreq.Text = "Freq. (Hz)";
            // 
            // buttonMICDiscovery
            // 
            this.buttonMICDiscovery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonMICDiscovery.ForeColor = System.Drawing.Color.Black;
            this.buttonMICDiscovery.Location = new System.Drawing.Point(108, 449);
            this.buttonMICDiscovery.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.buttonMICDiscovery.Name = "buttonMICDiscovery";
            this.buttonMICDiscovery.Size = new System.Drawing.Size(93, 32);
            this.buttonMICDiscovery.TabIndex = 60;
            this.buttonMICDiscovery.Text = "Force Discovery";
            this.buttonMICDiscovery.UseVisualStyleBackColor = true;
            this.buttonMICDiscovery.Click += new System.EventHandler(this.buttonMICDiscovery_Click);
            // 
            // BW_MIC
            // 
            this.BW_MIC.WorkerReportsProgress = true;
            this.BW_MIC.WorkerSupportsCancellation = true;
            this.BW_MIC.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW_MIC_DoWork);
            this.BW_MIC.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BW_MIC_ProgressChanged);
            this.BW_MIC.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BW_MIC_RunWorkerCompleted);
            // 
            // groupBoxMICPower
            // 
            this.groupBoxMICPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxMICPower.Controls.Add(this.labelMICMaxPwrVal);
            this.groupBoxMICPower.Controls.Add(this.labelMICMinPwrVal);
            this.groupBoxMICPower.Controls.Add(this.labelMICCurPwrVal);
            this.groupBoxMICPower.Controls.Add(this.labelMICMaxPwr);
            this.groupBoxMICPower.Controls.Add(this.labelMICMinPwr);
            this.groupBoxMICPower.Controls.Add(this.labelMICCurPwr);
            this.groupBoxMICPower.Location = new System.Drawing.Point(619, 400);
            this.groupBoxMICPower.Name = "groupBoxMICPower";
            this.groupBoxMICPower.Size = new System.Drawing.Size(174, 81);
            this.groupBoxMICPower.TabIndex = 67;
            this.groupBoxMICPower.TabStop = false;
            this.groupBoxMICPower.Text = "Power Graph (W)";
            // 
            // labelMICMaxPwrVal
            // 
            this.labelMICMaxPwrVal.Location = new System.Drawing.Point(83, 36);
            this.labelMICMaxPwrVal.Name = "labelMICMaxPwrVal";
            this.labelMICMaxPwrVal.Size = new System.Drawing.Size(80, 15);
            this.labelMICMaxPwrVal.TabIndex = 6;
            // 
            // labelMICMinPwrVal
            // 
            this.labelMICMinPwrVal.Location = new System.Drawing.Point(83, 56);
            this.labelMICMinPwrVal.Name = "labelMICMinPwrVal";
            this.labelMICMinPwrVal.Size = new System.Drawing.Size(80, 15);
            this.labelMICMinPwrVal.TabIndex = 5;
            // 
            // labelMICCurPwrVal
            // 
            this.labelMICCurPwrVal.Location = new System.Drawing.Point(83, 16);
            this.labelMICCurPwrVal.Name = "labelMICCurPwrVal";
            this.labelMICCurPwrVal.Size = new System.Drawing.Size(80, 15);
            this.labelMICCurPwrVal.TabIndex = 4;
            // 
            // labelMICMaxPwr
            // 
            this.labelMICMaxPwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICMaxPwr.ForeColor = System.Drawing.Color.Red;
            this.labelMICMaxPwr.Location = new System.Drawing.Point(6, 35);
            this.labelMICMaxPwr.Name = "labelMICMaxPwr";
            this.labelMICMaxPwr.Size = new System.Drawing.Size(79, 20);
            this.labelMICMaxPwr.TabIndex = 3;
            this.labelMICMaxPwr.Text = "Max Power:";
            // 
            // labelMICMinPwr
            // 
            this.labelMICMinPwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICMinPwr.ForeColor = System.Drawing.Color.Fuchsia;
            this.labelMICMinPwr.Location = new System.Drawing.Point(6, 55);
            this.labelMICMinPwr.Name = "labelMICMinPwr";
            this.labelMICMinPwr.Size = new System.Drawing.Size(79, 20);
            this.labelMICMinPwr.TabIndex = 2;
            this.labelMICMinPwr.Text = "Min Power:";
            // 
            // labelMICCurPwr
            // 
            this.labelMICCurPwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICCurPwr.ForeColor = System.Drawing.Color.Orange;
            this.labelMICCurPwr.Location = new System.Drawing.Point(6, 16);
            this.labelMICCurPwr.Name = "labelMICCurPwr";
            this.labelMICCurPwr.Size = new System.Drawing.Size(79, 20);
            this.labelMICCurPwr.TabIndex = 1;
            this.labelMICCurPwr.Text = "Cur Power:";
            // 
            // groupBoxMICJitter
            // 
            this.groupBoxMICJitter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxMICJitter.Controls.Add(this.labelMICMaxJitterVal);
            this.groupBoxMICJitter.Controls.Add(this.labelMICMinJitterVal);
            this.groupBoxMICJitter.Controls.Add(this.labelMICAvgJitterVal);
            this.groupBoxMICJitter.Controls.Add(this.labelMICMaxJitter);
            this.groupBoxMICJitter.Controls.Add(this.labelMICMinJitter);
            this.groupBoxMICJitter.Controls.Add(this.labelMICAvgJitter);
            this.groupBoxMICJitter.Location = new System.Drawing.Point(799, 400);
            this.groupBoxMICJitter.Name = "groupBoxMICJitter";
            this.groupBoxMICJitter.Size = new System.Drawing.Size(165, 81);
            this.groupBoxMICJitter.TabIndex = 69;
            this.groupBoxMICJitter.TabStop = false;
            this.groupBoxMICJitter.Text = "Jitter Graph (ms)";
            // 
            // labelMICMaxJitterVal
            // 
            this.labelMICMaxJitterVal.Location = new System.Drawing.Point(78, 36);
            this.labelMICMaxJitterVal.Name = "labelMICMaxJitterVal";
            this.labelMICMaxJitterVal.Size = new System.Drawing.Size(80, 15);
            this.labelMICMaxJitterVal.TabIndex = 6;
            // 
            // labelMICMinJitterVal
            // 
            this.labelMICMinJitterVal.Location = new System.Drawing.Point(78, 56);
            this.labelMICMinJitterVal.Name = "labelMICMinJitterVal";
            this.labelMICMinJitterVal.Size = new System.Drawing.Size(80, 15);
            this.labelMICMinJitterVal.TabIndex = 5;
            // 
            // labelMICAvgJitterVal
            // 
            this.labelMICAvgJitterVal.Location = new System.Drawing.Point(78, 16);
            this.labelMICAvgJitterVal.Name = "labelMICAvgJitterVal";
            this.labelMICAvgJitterVal.Size = new System.Drawing.Size(80, 15);
            this.labelMICAvgJitterVal.TabIndex = 4;
            // 
            // labelMICMaxJitter
            // 
            this.labelMICMaxJitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICMaxJitter.ForeColor = System.Drawing.Color.Blue;
            this.labelMICMaxJitter.Location = new System.Drawing.Point(5, 36);
            this.labelMICMaxJitter.Name = "labelMICMaxJitter";
            this.labelMICMaxJitter.Size = new System.Drawing.Size(79, 20);
            this.labelMICMaxJitter.TabIndex = 3;
            this.labelMICMaxJitter.Text = "Max Jitter:";
            // 
            // labelMICMinJitter
            // 
            this.labelMICMinJitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICMinJitter.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.labelMICMinJitter.Location = new System.Drawing.Point(5, 56);
            this.labelMICMinJitter.Name = "labelMICMinJitter";
            this.labelMICMinJitter.Size = new System.Drawing.Size(79, 20);
            this.labelMICMinJitter.TabIndex = 2;
            this.labelMICMinJitter.Text = "Min Jitter:";
            // 
            // labelMICAvgJitter
            // 
            this.labelMICAvgJitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMICAvgJitter.ForeColor = System.Drawing.Color.DarkRed;
            this.labelMICAvgJitter.Location = new System.Drawing.Point(5, 16);
            this.labelMICAvgJitter.Name = "labelMICAvgJitter";
            this.labelMICAvgJitter.Size = new System.Drawing.Size(79, 20);
            this.labelMICAvgJitter.TabIndex = 1;
            this.labelMICAvgJitter.Text = "Avg Jitter:";
            // 
            // MICUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMICJitter);
            this.Controls.Add(this.groupBoxMICPower);
            this.Controls.Add(this.buttonMICClear);
            this.Controls.Add(this.groupBoxMICGraph);
            this.Controls.Add(this.labelMICTimeS0);
            this.Controls.Add(this.labelMICTimeS0Val);
            this.Controls.Add(this.groupBoxMICCtrl);
            this.Controls.Add(this.buttonMICDiscovery);
            this.Controls.Add(this.panelMIC);
            this.Margin = new System.Windows.Forms.Padding(2,2,2,2);
            this.Name = "MICUserControl";
            this.Size = new System.Drawing.Size(968, 492);
            this.panelMIC.ResumeLayout(false);
            this.panelMIC.PerformLayout();
            this.splitContainerMIC.Panel1.ResumeLayout(false);
            this.splitContainerMIC.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMIC)).EndInit();
            this.splitContainerMIC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMIC1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMIC2)).EndInit();
            this.groupBoxMICGraph.ResumeLayout(false);
            this.groupBoxMICGraph.PerformLayout();
            this.groupBoxMICCtrl.ResumeLayout(false);
            this.groupBoxMICCtrl.PerformLayout();
            this.groupBoxMICPower.ResumeLayout(false);
            this.groupBoxMICJitter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panelMIC;
        private System.Windows.Forms.Label labelMICThrottle;
        private System.Windows.Forms.Label labelMICThrottleVal;
        private System.Windows.Forms.Label labelMICUptime;
        private System.Windows.Forms.Label labelMICUptimeVal;
        private System.Windows.Forms.Label labelMICSlot;
        private System.Windows.Forms.Label labelMICSlotVal;
        private System.Windows.Forms.Label labelTextMICNumber;
        private System.Windows.Forms.Label labelMICAddr;
        private System.Windows.Forms.Label labelMICAddrVal;
        private System.Windows.Forms.Label labelMICConn;
        private System.Windows.Forms.ComboBox comboBoxMIC;
        private MICPictureBox pictureBoxMIC1;
        private MICPictureBox pictureBoxMIC2;
        private System.Windows.Forms.Label labelMICConnVal;
        private System.Windows.Forms.Button buttonMICClear;
        private System.Windows.Forms.GroupBox groupBoxMICGraph;
        private System.Windows.Forms.CheckBox checkBoxMICMinJitter;
        private System.Windows.Forms.CheckBox checkBoxMICMinPwr;
        private System.Windows.Forms.CheckBox checkBoxMICMaxJitter;
        private System.Windows.Forms.CheckBox checkBoxMICMaxPwr;
        private System.Windows.Forms.CheckBox checkBoxMICAvgJitter;
        private System.Windows.Forms.CheckBox checkBoxMICCurPwr;
        private System.Windows.Forms.Label labelMICTimeS0;
        private System.Windows.Forms.Label labelMICTimeS0Val;
        private System.Windows.Forms.GroupBox groupBoxMICCtrl;
        private System.Windows.Forms.TextBox textBoxMICFreq;
        private System.Windows.Forms.RadioButton radioButtonMICOn;
        private System.Windows.Forms.RadioButton radioButtonMICOff;
        private System.Windows.Forms.Label labelTextMICFreq;
        private System.Windows.Forms.Button buttonMICDiscovery;
        private System.ComponentModel.BackgroundWorker BW_MIC;
        private System.Windows.Forms.Label labelMICPkgPwrMin;
        private System.Windows.Forms.Label labelMICPkgPwrValMin;
        private System.Windows.Forms.Label labelMICPkgPwrMax;
        private System.Windows.Forms.Label labelMICPkgPwrValMax;
        private System.Windows.Forms.SplitContainer splitContainerMIC;
        private System.Windows.Forms.GroupBox groupBoxMICPower;
        private System.Windows.Forms.Label labelMICMaxPwrVal;
        private System.Windows.Forms.Label labelMICMinPwrVal;
        private System.Windows.Forms.Label labelMICCurPwrVal;
        private System.Windows.Forms.Label labelMICMaxPwr;
        private System.Windows.Forms.Label labelMICMinPwr;
        private System.Windows.Forms.Label labelMICCurPwr;
        private System.Windows.Forms.GroupBox groupBoxMICJitter;
        private System.Windows.Forms.Label labelMICMaxJitterVal;
        private System.Windows.Forms.Label labelMICMinJitterVal;
        private System.Windows.Forms.Label labelMICAvgJitterVal;
        private System.Windows.Forms.Label labelMICMaxJitter;
        private System.Windows.Forms.Label labelMICMinJitter;
        private System.Windows.Forms.Label labelMICAvgJitter;
    }
}
