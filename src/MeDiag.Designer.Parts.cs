using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELBERIA
{
    partial class MeDiag
    {
        /// <summary>
        /// Menu item, HECI/diagnostic request frames, components, the main split and tab controls,
        /// the Trace tab and the Diagnostic tab.
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // currentAllFeaturesToolStripMenuItem
            // 
            this.currentAllFeaturesToolStripMenuItem.Name = "currentAllFeaturesToolStripMenuItem";
            this.currentAllFeaturesToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.currentAllFeaturesToolStripMenuItem.Text = "Current Platform";
            // 
            // DG_HeciCmds_REQ (continued)
            // 
            this.DG_HeciCmds_REQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DG_HeciCmds_REQ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_HeciCmds_REQ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn33,
            this.dataGridViewTextBoxColumn34,
            this.dataGridViewTextBoxColumn35,
            this.dataGridViewTextBoxColumn36,
            this.dataGridViewTextBoxColumn37,
            this.dataGridViewTextBoxColumn38});
            this.DG_HeciCmds_REQ.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DG_HeciCmds_REQ.Location = new System.Drawing.Point(12, 229);
            this.DG_HeciCmds_REQ.Margin = new System.Windows.Forms.Padding(1);
            this.DG_HeciCmds_REQ.MultiSelect = false;
            this.DG_HeciCmds_REQ.Name = "DG_HeciCmds_REQ";
            this.DG_HeciCmds_REQ.ReadOnly = true;
            this.DG_HeciCmds_REQ.RowHeadersVisible = false;
            this.DG_HeciCmds_REQ.RowTemplate.Height = 24;
            this.DG_HeciCmds_REQ.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.DG_HeciCmds_REQ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DG_HeciCmds_REQ.Size = new System.Drawing.Size(923, 47);
            this.DG_HeciCmds_REQ.TabIndex = 60;
            this.DG_HeciCmds_REQ.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.RawFrame_DG_REQ_EditingControlShowing);
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn33.FillWeight = 30F;
            this.dataGridViewTextBoxColumn33.HeaderText = "ME Addr";
            this.dataGridViewTextBoxColumn33.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            this.dataGridViewTextBoxColumn33.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn34
            // 
            this.dataGridViewTextBoxColumn34.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn34.FillWeight = 30F;
            this.dataGridViewTextBoxColumn34.HeaderText = "Host Addr";
            this.dataGridViewTextBoxColumn34.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            this.dataGridViewTextBoxColumn34.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn35
            // 
            this.dataGridViewTextBoxColumn35.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn35.FillWeight = 30F;
            this.dataGridViewTextBoxColumn35.HeaderText = "Length";
            this.dataGridViewTextBoxColumn35.MaxInputLength = 4;
            this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            this.dataGridViewTextBoxColumn35.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn36
            // 
            this.dataGridViewTextBoxColumn36.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn36.FillWeight = 30F;
            this.dataGridViewTextBoxColumn36.HeaderText = "Reserved";
            this.dataGridViewTextBoxColumn36.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
            this.dataGridViewTextBoxColumn36.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn37
            // 
            this.dataGridViewTextBoxColumn37.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn37.FillWeight = 30F;
            this.dataGridViewTextBoxColumn37.HeaderText = "Cmd";
            this.dataGridViewTextBoxColumn37.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn37.Name = "dataGridViewTextBoxColumn37";
            this.dataGridViewTextBoxColumn37.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn38
            // 
            this.dataGridViewTextBoxColumn38.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn38.HeaderText = "Data Bytes; format: LSB ... xx xx ... MSB";
            this.dataGridViewTextBoxColumn38.MaxInputLength = 160;
            this.dataGridViewTextBoxColumn38.Name = "dataGridViewTextBoxColumn38";
            this.dataGridViewTextBoxColumn38.ReadOnly = true;
            // 
            // myReqData
            // 
            this.myReqData.AllowUserToAddRows = false;
            this.myReqData.AllowUserToDeleteRows = false;
            this.myReqData.AllowUserToResizeRows = false;
            this.myReqData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myReqData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.myReqData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Addr,
            this.Type,
            this.Len,
            this.Comm,
            this.SeqNr,
            this.Bytes3});
            this.myReqData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.myReqData.Location = new System.Drawing.Point(12, 229);
            this.myReqData.Margin = new System.Windows.Forms.Padding(1);
            this.myReqData.MultiSelect = false;
            this.myReqData.Name = "myReqData";
            this.myReqData.ReadOnly = true;
            this.myReqData.RowHeadersVisible = false;
            this.myReqData.RowTemplate.Height = 24;
            this.myReqData.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.myReqData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.myReqData.Size = new System.Drawing.Size(923, 47);
            this.myReqData.TabIndex = 60;
            this.myReqData.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.RawFrame_DG_REQ_EditingControlShowing);
            // 
            // Addr
            // 
            this.Addr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Addr.FillWeight = 30F;
            this.Addr.HeaderText = "Addr";
            this.Addr.MaxInputLength = 2;
            this.Addr.Name = "Addr";
            this.Addr.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Type.FillWeight = 30F;
            this.Type.HeaderText = "Type";
            this.Type.MaxInputLength = 2;
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // Len
            // 
            this.Len.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Len.FillWeight = 30F;
            this.Len.HeaderText = "Len";
            this.Len.MaxInputLength = 2;
            this.Len.Name = "Len";
            this.Len.ReadOnly = true;
            // 
            // Comm
            // 
            this.Comm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Comm.FillWeight = 30F;
            this.Comm.HeaderText = "Cmd";
            this.Comm.MaxInputLength = 2;
            this.Comm.Name = "Comm";
            this.Comm.ReadOnly = true;
            // 
            // SeqNr
            // 
            this.SeqNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SeqNr.FillWeight = 30F;
            this.SeqNr.HeaderText = "SeqNr";
            this.SeqNr.MaxInputLength = 2;
            this.SeqNr.Name = "SeqNr";
            this.SeqNr.ReadOnly = true;
            // 
            // Bytes3
            // 
            this.Bytes3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Bytes3.HeaderText = "Data Bytes; format: LSB ... xx xx ... MSB";
            this.Bytes3.MaxInputLength = 160;
            this.Bytes3.Name = "Bytes3";
            // 
            // GuiTimer
            // 
            this.GuiTimer.Interval = 200;
            this.GuiTimer.Tick += new System.EventHandler(this.GuiTimer_Tick);
            // 
            // toolTip_TabAvailability
            // 
            this.toolTip_TabAvailability.Active = false;
            this.toolTip_TabAvailability.IsBalloon = true;
            this.toolTip_TabAvailability.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // BW_DiagAutoRefresh
            // 
            this.BW_DiagAutoRefresh.WorkerReportsProgress = true;
            this.BW_DiagAutoRefresh.WorkerSupportsCancellation = true;
            // 
            // BW_Reports
            // 
            this.BW_Reports.WorkerReportsProgress = true;
            this.BW_Reports.WorkerSupportsCancellation = true;
            this.BW_Reports.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW_Reports_DoWork);
            this.BW_Reports.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BW_Reports_ProgressChanged);
            this.BW_Reports.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BW_Reports_RunWorkerCompleted);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.Location = new System.Drawing.Point(0, 27);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabConSMB);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.txtRes);
            this.splitContainer2.Size = new System.Drawing.Size(1033, 794);
            this.splitContainer2.SplitterDistance = 629;
            this.splitContainer2.TabIndex = 7;
            // 
            // tabConSMB
            // 
            this.tabConSMB.Controls.Add(this.tabPgCtrl);
            this.tabConSMB.Controls.Add(this.tabPgDiag);
            this.tabConSMB.Controls.Add(this.tabPgCmpTests);
            this.tabConSMB.Controls.Add(this.tabIDLM);
            this.tabConSMB.Controls.Add(this.tabReports);
            this.tabConSMB.Controls.Add(this.tabVolumetric);
            this.tabConSMB.Controls.Add(this.tabPageTLB);
            this.tabConSMB.Controls.Add(this.tabPageCharts);
            this.tabConSMB.Controls.Add(this.tabPageNMDebug);
            this.tabConSMB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConSMB.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabConSMB.Location = new System.Drawing.Point(0, 0);
            this.tabConSMB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabConSMB.Name = "tabConSMB";
            this.tabConSMB.SelectedIndex = 0;
            this.tabConSMB.Size = new System.Drawing.Size(1033, 629);
            this.tabConSMB.TabIndex = 0;
            this.tabConSMB.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabConSMB_DrawItem);
            this.tabConSMB.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabConSMB_Selecting);
            // 
            // tabPgCtrl
            // 
            this.tabPgCtrl.Controls.Add(this.tabPgCtrl_txtLog);
            this.tabPgCtrl.Controls.Add(this.traceCtrlsBottomPanel);
            this.tabPgCtrl.Location = new System.Drawing.Point(4, 22);
            this.tabPgCtrl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPgCtrl.Name = "tabPgCtrl";
            this.tabPgCtrl.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPgCtrl.Size = new System.Drawing.Size(1025, 603);
            this.tabPgCtrl.TabIndex = 0;
            this.tabPgCtrl.Text = "Trace";
            this.tabPgCtrl.UseVisualStyleBackColor = true;
            this.tabPgCtrl.Enter += new System.EventHandler(this.tabPgCtrl_Enter);
            // 
            // tabPgCtrl_txtLog
            // 
            this.tabPgCtrl_txtLog.BackColor = System.Drawing.SystemColors.Window;
            this.tabPgCtrl_txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPgCtrl_txtLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabPgCtrl_txtLog.HideSelection = false;
            this.tabPgCtrl_txtLog.Location = new System.Drawing.Point(3, 2);
            this.tabPgCtrl_txtLog.Name = "tabPgCtrl_txtLog";
            this.tabPgCtrl_txtLog.ReadOnly = true;
            this.tabPgCtrl_txtLog.Size = new System.Drawing.Size(1019, 429);
            this.tabPgCtrl_txtLog.TabIndex = 1;
            this.tabPgCtrl_txtLog.Text = "";
            this.tabPgCtrl_txtLog.WordWrap = false;
            // 
            // traceCtrlsBottomPanel
            // 
            this.traceCtrlsBottomPanel.AutoScroll = true;
            this.traceCtrlsBottomPanel.Controls.Add(this.captureButton);
            this.traceCtrlsBottomPanel.Controls.Add(this.Stop);
            this.traceCtrlsBottomPanel.Controls.Add(this.Clear);
            this.traceCtrlsBottomPanel.Controls.Add(this.exportTracesBtn);
            this.traceCtrlsBottomPanel.Controls.Add(this.importTracesBtn);
            this.traceCtrlsBottomPanel.Controls.Add(this.comboBoxSvenCatalogFile);
            this.traceCtrlsBottomPanel.Controls.Add(this.buttonApplyMEReset);
            this.traceCtrlsBottomPanel.Controls.Add(this.BT_CtrlGetLoggerConfig);
            this.traceCtrlsBottomPanel.Controls.Add(this.groupLoggerState);
            this.traceCtrlsBottomPanel.Controls.Add(this.groupErrorFilter);
            this.traceCtrlsBottomPanel.Controls.Add(this.groupBufferMode);
            this.traceCtrlsBottomPanel.Controls.Add(this.groupEventFilter);
            this.traceCtrlsBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.traceCtrlsBottomPanel.Location = new System.Drawing.Point(3, 431);
            this.traceCtrlsBottomPanel.Name = "traceCtrlsBottomPanel";
            this.traceCtrlsBottomPanel.SetFlowBreak(this.BT_CtrlGetLoggerConfig, true);
            this.traceCtrlsBottomPanel.Size = new System.Drawing.Size(1019, 170);
            this.traceCtrlsBottomPanel.TabIndex = 2;
            // 
            // captureButton
            // 
            this.captureButton.Enabled = false;
            this.captureButton.Name = "captureButton";
            this.captureButton.Size = new System.Drawing.Size(75, 30);
            this.captureButton.TabIndex = 0;
            this.captureButton.Text = "Capture";
            this.captureButton.UseVisualStyleBackColor = true;
            this.captureButton.Click += new System.EventHandler(this.Capture_Click);
            // 
            // Stop
            // 
            this.Stop.Enabled = false;
            this.Stop.Name = "Stop";
            this.Stop.Size = new System.Drawing.Size(75, 30);
            this.Stop.TabIndex = 1;
            this.Stop.Text = "Stop";
            this.Stop.UseVisualStyleBackColor = true;
            this.Stop.Click += new System.EventHandler(this.Stop_Click);
            // 
            // Clear
            // 
            this.Clear.Name = "Clear";
            this.Clear.Size = new System.Drawing.Size(75, 30);
            this.Clear.TabIndex = 2;
            this.Clear.Text = "Clear";
            this.Clear.UseVisualStyleBackColor = true;
            this.Clear.Click += new System.EventHandler(this.Clear_Click);
            // 
            // exportTracesBtn
            // 
            this.exportTracesBtn.Name = "exportTracesBtn";
            this.exportTracesBtn.Size = new System.Drawing.Size(75, 30);
            this.exportTracesBtn.TabIndex = 3;
            this.exportTracesBtn.Text = "Export";
            this.exportTracesBtn.UseVisualStyleBackColor = true;
            this.exportTracesBtn.Click += new System.EventHandler(this.exportTracesBtn_Click);
            // 
            // importTracesBtn
            // 
            this.importTracesBtn.Name = "importTracesBtn";
            this.importTracesBtn.Size = new System.Drawing.Size(75, 30);
            this.importTracesBtn.TabIndex = 4;
            this.importTracesBtn.Text = "Import";
            this.importTracesBtn.UseVisualStyleBackColor = true;
            this.importTracesBtn.Click += new System.EventHandler(this.importTraces_Click);
            // 
            // comboBoxSvenCatalogFile
            // 
            this.comboBoxSvenCatalogFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSvenCatalogFile.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.comboBoxSvenCatalogFile.Name = "comboBoxSvenCatalogFile";
            this.comboBoxSvenCatalogFile.Size = new System.Drawing.Size(220, 21);
            this.comboBoxSvenCatalogFile.TabIndex = 5;
            this.comboBoxSvenCatalogFile.DropDown += new System.EventHandler(this.comboBoxSvenCatalogFile_EnableToolTipShow);
            this.comboBoxSvenCatalogFile.SelectionChangeCommitted += new System.EventHandler(this.ComboBoxeSvenCatalogFileSelectedItemChanged);
            this.comboBoxSvenCatalogFile.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.comboBoxSvenCatalogFile_ControlAdded);
            // 
            // buttonApplyMEReset
            // 
            this.buttonApplyMEReset.Enabled = false;
            this.buttonApplyMEReset.Name = "buttonApplyMEReset";
            this.buttonApplyMEReset.Size = new System.Drawing.Size(90, 30);
            this.buttonApplyMEReset.TabIndex = 6;
            this.buttonApplyMEReset.Text = "ME Reset";
            this.buttonApplyMEReset.UseVisualStyleBackColor = true;
            this.buttonApplyMEReset.Click += new System.EventHandler(this.buttonApplyMEReset_Click);
            // 
            // BT_CtrlGetLoggerConfig
            // 
            this.BT_CtrlGetLoggerConfig.Enabled = false;
            this.BT_CtrlGetLoggerConfig.Name = "BT_CtrlGetLoggerConfig";
            this.BT_CtrlGetLoggerConfig.Size = new System.Drawing.Size(150, 30);
            this.BT_CtrlGetLoggerConfig.TabIndex = 7;
            this.BT_CtrlGetLoggerConfig.Text = "Get Logger Configuration";
            this.BT_CtrlGetLoggerConfig.UseVisualStyleBackColor = true;
            this.BT_CtrlGetLoggerConfig.Click += new System.EventHandler(this.BT_CtrlGetLoggerConfig_Click);
            // 
            // groupLoggerState
            // 
            this.groupLoggerState.Controls.Add(this.radioButtonLoggerStateOn);
            this.groupLoggerState.Controls.Add(this.radioButtonLoggerStateOff);
            this.groupLoggerState.Enabled = false;
            this.groupLoggerState.Name = "groupLoggerState";
            this.groupLoggerState.Size = new System.Drawing.Size(110, 115);
            this.groupLoggerState.TabIndex = 8;
            this.groupLoggerState.TabStop = false;
            this.groupLoggerState.Text = "Logger State";
            // 
            // radioButtonLoggerStateOn
            // 
            this.radioButtonLoggerStateOn.AutoSize = true;
            this.radioButtonLoggerStateOn.Location = new System.Drawing.Point(10, 22);
            this.radioButtonLoggerStateOn.Name = "radioButtonLoggerStateOn";
            this.radioButtonLoggerStateOn.Size = new System.Drawing.Size(40, 17);
            this.radioButtonLoggerStateOn.TabIndex = 0;
            this.radioButtonLoggerStateOn.Tag = true;
            this.radioButtonLoggerStateOn.Text = "On";
            this.radioButtonLoggerStateOn.UseVisualStyleBackColor = true;
            this.radioButtonLoggerStateOn.CheckedChanged += new System.EventHandler(this.radioButtonLoggerStateOnOff_CheckedChanged);
            // 
            // radioButtonLoggerStateOff
            // 
            this.radioButtonLoggerStateOff.AutoSize = true;
            this.radioButtonLoggerStateOff.Location = new System.Drawing.Point(10, 45);
            this.radioButtonLoggerStateOff.Name = "radioButtonLoggerStateOff";
            this.radioButtonLoggerStateOff.Size = new System.Drawing.Size(40, 17);
            this.radioButtonLoggerStateOff.TabIndex = 1;
            this.radioButtonLoggerStateOff.Tag = false;
            this.radioButtonLoggerStateOff.Text = "Off";
            this.radioButtonLoggerStateOff.UseVisualStyleBackColor = true;
            this.radioButtonLoggerStateOff.CheckedChanged += new System.EventHandler(this.radioButtonLoggerStateOnOff_CheckedChanged);
            // 
            // groupErrorFilter
            // 
            this.groupErrorFilter.Controls.Add(this.radioButtonNoErr);
            this.groupErrorFilter.Controls.Add(this.radioButtonLowErr);
            this.groupErrorFilter.Controls.Add(this.radioButtonHighErr);
            this.groupErrorFilter.Controls.Add(this.radioButtonCritErr);
            this.groupErrorFilter.Enabled = false;
            this.groupErrorFilter.Name = "groupErrorFilter";
            this.groupErrorFilter.Size = new System.Drawing.Size(130, 115);
            this.groupErrorFilter.TabIndex = 9;
            this.groupErrorFilter.TabStop = false;
            this.groupErrorFilter.Text = "Error Filter";
            // 
            // radioButtonNoErr
            // 
            this.radioButtonNoErr.AutoSize = true;
            this.radioButtonNoErr.Location = new System.Drawing.Point(10, 20);
            this.radioButtonNoErr.Name = "radioButtonNoErr";
            this.radioButtonNoErr.Size = new System.Drawing.Size(90, 17);
            this.radioButtonNoErr.TabIndex = 0;
            this.radioButtonNoErr.Text = "No filter";
            this.toolTipErrorLevel.SetToolTip(this.radioButtonNoErr, "All events are logged");
            this.radioButtonNoErr.UseVisualStyleBackColor = true;
            this.radioButtonNoErr.CheckedChanged += new System.EventHandler(this.radioButtonErrorLevel_CheckedChanged);
            // 
            // radioButtonLowErr
            // 
            this.radioButtonLowErr.AutoSize = true;
            this.radioButtonLowErr.Location = new System.Drawing.Point(10, 42);
            this.radioButtonLowErr.Name = "radioButtonLowErr";
            this.radioButtonLowErr.Size = new System.Drawing.Size(90, 17);
            this.radioButtonLowErr.TabIndex = 1;
            this.radioButtonLowErr.Text = "Low";
            this.toolTipErrorLevel.SetToolTip(this.radioButtonLowErr, "Events of low severity and above are logged");
            this.radioButtonLowErr.UseVisualStyleBackColor = true;
            this.radioButtonLowErr.CheckedChanged += new System.EventHandler(this.radioButtonErrorLevel_CheckedChanged);
            // 
            // radioButtonHighErr
            // 
            this.radioButtonHighErr.AutoSize = true;
            this.radioButtonHighErr.Location = new System.Drawing.Point(10, 64);
            this.radioButtonHighErr.Name = "radioButtonHighErr";
            this.radioButtonHighErr.Size = new System.Drawing.Size(90, 17);
            this.radioButtonHighErr.TabIndex = 2;
            this.radioButtonHighErr.Text = "High";
            this.toolTipErrorLevel.SetToolTip(this.radioButtonHighErr, "Events of high severity and above are logged");
            this.radioButtonHighErr.UseVisualStyleBackColor = true;
            this.radioButtonHighErr.CheckedChanged += new System.EventHandler(this.radioButtonErrorLevel_CheckedChanged);
            // 
            // radioButtonCritErr
            // 
            this.radioButtonCritErr.AutoSize = true;
            this.radioButtonCritErr.Location = new System.Drawing.Point(10, 86);
            this.radioButtonCritErr.Name = "radioButtonCritErr";
            this.radioButtonCritErr.Size = new System.Drawing.Size(90, 17);
            this.radioButtonCritErr.TabIndex = 3;
            this.radioButtonCritErr.Text = "Critical";
            this.toolTipErrorLevel.SetToolTip(this.radioButtonCritErr, "Only critical events are logged");
            this.radioButtonCritErr.UseVisualStyleBackColor = true;
            this.radioButtonCritErr.CheckedChanged += new System.EventHandler(this.radioButtonErrorLevel_CheckedChanged);
            // 
            // groupBufferMode
            // 
            this.groupBufferMode.Controls.Add(this.radioButtonBufferedMode);
            this.groupBufferMode.Controls.Add(this.radioButtonBlockingMode);
            this.groupBufferMode.Enabled = false;
            this.groupBufferMode.Name = "groupBufferMode";
            this.groupBufferMode.Size = new System.Drawing.Size(110, 115);
            this.groupBufferMode.TabIndex = 10;
            this.groupBufferMode.TabStop = false;
            this.groupBufferMode.Text = "Buffer Mode";
            // 
            // radioButtonBufferedMode
            // 
            this.radioButtonBufferedMode.AutoSize = true;
            this.radioButtonBufferedMode.Location = new System.Drawing.Point(10, 22);
            this.radioButtonBufferedMode.Name = "radioButtonBufferedMode";
            this.radioButtonBufferedMode.Size = new System.Drawing.Size(80, 17);
            this.radioButtonBufferedMode.TabIndex = 0;
            this.radioButtonBufferedMode.Text = "Buffered";
            this.radioButtonBufferedMode.UseVisualStyleBackColor = true;
            this.radioButtonBufferedMode.CheckedChanged += new System.EventHandler(this.radioButtonBufferedMode_CheckedChanged);
            // 
            // radioButtonBlockingMode
            // 
            this.radioButtonBlockingMode.AutoSize = true;
            this.radioButtonBlockingMode.Location = new System.Drawing.Point(10, 45);
            this.radioButtonBlockingMode.Name = "radioButtonBlockingMode";
            this.radioButtonBlockingMode.Size = new System.Drawing.Size(80, 17);
            this.radioButtonBlockingMode.TabIndex = 1;
            this.radioButtonBlockingMode.Text = "Blocking";
            this.radioButtonBlockingMode.UseVisualStyleBackColor = true;
            this.radioButtonBlockingMode.CheckedChanged += new System.EventHandler(this.radioButtonBufferedMode_CheckedChanged);
            // 
            // groupEventFilter
            // 
            this.groupEventFilter.Controls.Add(this.flowLayoutPanelEventFilter);
            this.groupEventFilter.Enabled = false;
            this.groupEventFilter.Name = "groupEventFilter";
            this.groupEventFilter.Size = new System.Drawing.Size(420, 115);
            this.groupEventFilter.TabIndex = 11;
            this.groupEventFilter.TabStop = false;
            this.groupEventFilter.Text = "Event Filter";
            // 
            // flowLayoutPanelEventFilter
            // 
            this.flowLayoutPanelEventFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelEventFilter.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelEventFilter.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanelEventFilter.Name = "flowLayoutPanelEventFilter";
            this.flowLayoutPanelEventFilter.Size = new System.Drawing.Size(414, 96);
            this.flowLayoutPanelEventFilter.TabIndex = 0;
            // 
            // tabPgDiag
            // 
            this.tabPgDiag.Controls.Add(this.tabCommunication);
            this.tabPgDiag.Location = new System.Drawing.Point(4, 22);
            this.tabPgDiag.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPgDiag.Name = "tabPgDiag";
            this.tabPgDiag.Size = new System.Drawing.Size(1025, 603);
            this.tabPgDiag.TabIndex = 1;
            this.tabPgDiag.Text = "Commands";
            this.tabPgDiag.UseVisualStyleBackColor = true;
            // 
            // tabCommunication
            // 
            this.tabCommunication.Controls.Add(this.tabDiagnostics);
            this.tabCommunication.Controls.Add(this.tabHECI);
            this.tabCommunication.Controls.Add(this.tabIPMI);
            this.tabCommunication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCommunication.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabCommunication.Location = new System.Drawing.Point(0, 0);
            this.tabCommunication.Name = "tabCommunication";
            this.tabCommunication.SelectedIndex = 0;
            this.tabCommunication.Size = new System.Drawing.Size(1025, 603);
            this.tabCommunication.TabIndex = 0;
            this.tabCommunication.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabCommunication_DrawItem);
            this.tabCommunication.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabCommunication_Selecting);
            // 
            // tabDiagnostics
            // 
            this.tabDiagnostics.AutoScroll = true;
            this.tabDiagnostics.Controls.Add(this.groupREQ);
            this.tabDiagnostics.Controls.Add(this.groupBoxCommandGroup);
            this.tabDiagnostics.Controls.Add(this.BT_Test);
            this.tabDiagnostics.Controls.Add(this.diagButtonAddToOemCapture);
            this.tabDiagnostics.Controls.Add(this.diagButtonAddToChart);
            this.tabDiagnostics.Controls.Add(this.RawDiagCmdCheckBox);
            this.tabDiagnostics.Controls.Add(this.DiagnosticsCheckBoxAutoRefresh);
            this.tabDiagnostics.Controls.Add(this.label4);
            this.tabDiagnostics.Controls.Add(this.DiagnosticsUpDownAutoRefresh);
            this.tabDiagnostics.Controls.Add(this.label8);
            this.tabDiagnostics.Controls.Add(this.SeqNrReq);
            this.tabDiagnostics.Controls.Add(this.label30);
            this.tabDiagnostics.Controls.Add(this.myReqData);
            this.tabDiagnostics.Controls.Add(this.label5);
            this.tabDiagnostics.Controls.Add(this.myRespData);
            this.tabDiagnostics.Controls.Add(this.groupRES);
            this.tabDiagnostics.Location = new System.Drawing.Point(4, 22);
            this.tabDiagnostics.Name = "tabDiagnostics";
            this.tabDiagnostics.Size = new System.Drawing.Size(1017, 577);
            this.tabDiagnostics.TabIndex = 0;
            this.tabDiagnostics.Text = "Diagnostic";
            this.tabDiagnostics.UseVisualStyleBackColor = true;
            // 
            // groupREQ
            // 
            this.groupREQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupREQ.Controls.Add(this.label33);
            this.groupREQ.Controls.Add(this.dataBytes);
            this.groupREQ.Controls.Add(this.SMBusCmd);
            this.groupREQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupREQ.Location = new System.Drawing.Point(5, 6);
            this.groupREQ.Name = "groupREQ";
            this.groupREQ.Size = new System.Drawing.Size(551, 192);
            this.groupREQ.TabIndex = 0;
            this.groupREQ.TabStop = false;
            this.groupREQ.Text = "Request";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(4, 20);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(61, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Command";
            // 
            // SMBusCmd
            // 
            this.SMBusCmd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SMBusCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SMBusCmd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.SMBusCmd.Location = new System.Drawing.Point(91, 15);
            this.SMBusCmd.Name = "SMBusCmd";
            this.SMBusCmd.Size = new System.Drawing.Size(451, 23);
            this.SMBusCmd.TabIndex = 1;
            this.SMBusCmd.SelectedIndexChanged += new System.EventHandler(this.SMBusCmd_SelectedIndexChanged);
            // 
            // dataBytes
            // 
            this.dataBytes.AllowUserToAddRows = false;
            this.dataBytes.AllowUserToDeleteRows = false;
            this.dataBytes.AllowUserToResizeRows = false;
            this.dataBytes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataBytes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataBytes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Field,
            this.Value,
            this.Bytes});
            this.dataBytes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataBytes.Location = new System.Drawing.Point(7, 50);
            this.dataBytes.MultiSelect = false;
            this.dataBytes.Name = "dataBytes";
            this.dataBytes.RowHeadersVisible = false;
            this.dataBytes.RowTemplate.Height = 20;
            this.dataBytes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataBytes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataBytes.Size = new System.Drawing.Size(537, 134);
            this.dataBytes.TabIndex = 2;
            this.dataBytes.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataBytes_EditingControlShowing);
            // 
            // Field
            // 
            this.Field.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Field.FillWeight = 40F;
            this.Field.HeaderText = "Name";
            this.Field.MinimumWidth = 100;
            this.Field.Name = "Field";
            this.Field.ReadOnly = true;
            this.Field.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Value.FillWeight = 40F;
            this.Value.HeaderText = "Value [hex]";
            this.Value.MaxInputLength = 160;
            this.Value.MinimumWidth = 85;
            this.Value.Name = "Value";
            this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Bytes
            // 
            this.Bytes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Bytes.FillWeight = 25F;
            this.Bytes.HeaderText = "Bytes";
            this.Bytes.MinimumWidth = 35;
            this.Bytes.Name = "Bytes";
            this.Bytes.ReadOnly = true;
            this.Bytes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBoxCommandGroup
            // 
            this.groupBoxCommandGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCommandGroup.Controls.Add(this.flowLayoutPanelDiagGroup);
            this.groupBoxCommandGroup.Location = new System.Drawing.Point(561, 6);
            this.groupBoxCommandGroup.Name = "groupBoxCommandGroup";
            this.groupBoxCommandGroup.Size = new System.Drawing.Size(297, 150);
            this.groupBoxCommandGroup.TabIndex = 1;
            this.groupBoxCommandGroup.TabStop = false;
            this.groupBoxCommandGroup.Text = "Group";
            // 
            // flowLayoutPanelDiagGroup
            // 
            this.flowLayoutPanelDiagGroup.AutoScroll = true;
            this.flowLayoutPanelDiagGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelDiagGroup.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanelDiagGroup.Name = "flowLayoutPanelDiagGroup";
            this.flowLayoutPanelDiagGroup.Size = new System.Drawing.Size(291, 131);
            this.flowLayoutPanelDiagGroup.TabIndex = 0;
            // 
            // BT_Test
            // 
            this.BT_Test.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BT_Test.BackColor = System.Drawing.Color.GreenYellow;
            this.BT_Test.Enabled = false;
            this.BT_Test.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BT_Test.Location = new System.Drawing.Point(563, 165);
            this.BT_Test.Name = "BT_Test";
            this.BT_Test.Size = new System.Drawing.Size(87, 30);
            this.BT_Test.TabIndex = 2;
            this.BT_Test.Text = "&RUN";
            this.BT_Test.UseVisualStyleBackColor = false;
            this.BT_Test.Click += new System.EventHandler(this.BT_Test_Click);
            // 
            // diagButtonAddToOemCapture
            // 
            this.diagButtonAddToOemCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.diagButtonAddToOemCapture.Location = new System.Drawing.Point(863, 130);
            this.diagButtonAddToOemCapture.Name = "diagButtonAddToOemCapture";
            this.diagButtonAddToOemCapture.Size = new System.Drawing.Size(130, 28);
            this.diagButtonAddToOemCapture.TabIndex = 3;
            this.diagButtonAddToOemCapture.Text = "Add to OEM Capture";
            this.diagButtonAddToOemCapture.UseVisualStyleBackColor = true;
            this.diagButtonAddToOemCapture.Click += new System.EventHandler(this.diagButtonAddToOemCapture_Click);
            // 
            // diagButtonAddToChart
            // 
            this.diagButtonAddToChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.diagButtonAddToChart.Location = new System.Drawing.Point(863, 165);
            this.diagButtonAddToChart.Name = "diagButtonAddToChart";
            this.diagButtonAddToChart.Size = new System.Drawing.Size(130, 28);
            this.diagButtonAddToChart.TabIndex = 4;
            this.diagButtonAddToChart.Text = "Add to Chart";
            this.diagButtonAddToChart.UseVisualStyleBackColor = true;
            this.diagButtonAddToChart.Click += new System.EventHandler(this.diagButtonAddToChart_Click);
            // 
            // RawDiagCmdCheckBox
            // 
            this.RawDiagCmdCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RawDiagCmdCheckBox.AutoSize = true;
            this.RawDiagCmdCheckBox.Location = new System.Drawing.Point(863, 12);
            this.RawDiagCmdCheckBox.Name = "RawDiagCmdCheckBox";
            this.RawDiagCmdCheckBox.Size = new System.Drawing.Size(100, 17);
            this.RawDiagCmdCheckBox.TabIndex = 5;
            this.RawDiagCmdCheckBox.Text = "Raw command";
            this.RawDiagCmdCheckBox.UseVisualStyleBackColor = true;
            this.RawDiagCmdCheckBox.CheckedChanged += new System.EventHandler(this.RawDiagCmdCheckBox_CheckedChanged);
            // 
            // DiagnosticsCheckBoxAutoRefresh
            // 
            this.DiagnosticsCheckBoxAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DiagnosticsCheckBoxAutoRefresh.AutoSize = true;
            this.DiagnosticsCheckBoxAutoRefresh.Location = new System.Drawing.Point(863, 37);
            this.DiagnosticsCheckBoxAutoRefresh.Name = "DiagnosticsCheckBoxAutoRefresh";
            this.DiagnosticsCheckBoxAutoRefresh.Size = new System.Drawing.Size(90, 17);
            this.DiagnosticsCheckBoxAutoRefresh.TabIndex = 6;
            this.DiagnosticsCheckBoxAutoRefresh.Text = "Auto refresh";
            this.DiagnosticsCheckBoxAutoRefresh.UseVisualStyleBackColor = true;
            this.DiagnosticsCheckBoxAutoRefresh.CheckedChanged += new System.EventHandler(this.DiagnosticsCheckBoxAutoRefresh_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(863, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Interval [s]:";
            // 
            // DiagnosticsUpDownAutoRefresh
            // 
            this.DiagnosticsUpDownAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DiagnosticsUpDownAutoRefresh.DecimalPlaces = 1;
            this.DiagnosticsUpDownAutoRefresh.Enabled = false;
            this.DiagnosticsUpDownAutoRefresh.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.DiagnosticsUpDownAutoRefresh.Location = new System.Drawing.Point(863, 80);
            this.DiagnosticsUpDownAutoRefresh.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.DiagnosticsUpDownAutoRefresh.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.DiagnosticsUpDownAutoRefresh.Name = "DiagnosticsUpDownAutoRefresh";
            this.DiagnosticsUpDownAutoRefresh.Size = new System.Drawing.Size(80, 20);
            this.DiagnosticsUpDownAutoRefresh.TabIndex = 8;
            this.DiagnosticsUpDownAutoRefresh.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(660, 174);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Sequence nr:";
            // 
            // SeqNrReq
            // 
            this.SeqNrReq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SeqNrReq.Location = new System.Drawing.Point(745, 170);
            this.SeqNrReq.Name = "SeqNrReq";
            this.SeqNrReq.ReadOnly = true;
            this.SeqNrReq.Size = new System.Drawing.Size(40, 20);
            this.SeqNrReq.TabIndex = 10;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label30.Location = new System.Drawing.Point(12, 210);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(140, 15);
            this.label30.TabIndex = 11;
            this.label30.Text = "Request Frame [hex]";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(12, 282);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 15);
            this.label5.TabIndex = 12;
            this.label5.Text = "ME Response Frame [hex]";
            // 
            // myRespData
            // 
            this.myRespData.AllowUserToAddRows = false;
            this.myRespData.AllowUserToDeleteRows = false;
            this.myRespData.AllowUserToResizeRows = false;
            this.myRespData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myRespData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.myRespData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.Status,
            this.dataGridViewTextBoxColumn6});
            this.myRespData.Location = new System.Drawing.Point(12, 300);
            this.myRespData.Margin = new System.Windows.Forms.Padding(1);
            this.myRespData.MultiSelect = false;
            this.myRespData.Name = "myRespData";
            this.myRespData.ReadOnly = true;
            this.myRespData.RowHeadersVisible = false;
            this.myRespData.RowTemplate.Height = 24;
            this.myRespData.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.myRespData.Size = new System.Drawing.Size(923, 47);
            this.myRespData.TabIndex = 13;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 30F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Addr";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 30F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Type";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 30F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Len";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 30F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Cmd";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.FillWeight = 30F;
            this.dataGridViewTextBoxColumn5.HeaderText = "SeqNr";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Status.FillWeight = 30F;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.HeaderText = "Data Bytes; format: LSB ... xx xx ... MSB";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // groupRES
            // 
            this.groupRES.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupRES.Controls.Add(this.RespDataBytes);
            this.groupRES.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupRES.Location = new System.Drawing.Point(5, 352);
            this.groupRES.Name = "groupRES";
            this.groupRES.Size = new System.Drawing.Size(930, 220);
            this.groupRES.TabIndex = 14;
            this.groupRES.TabStop = false;
            this.groupRES.Text = "Response";
            // 
            // RespDataBytes
            // 
            this.RespDataBytes.AllowUserToAddRows = false;
            this.RespDataBytes.AllowUserToDeleteRows = false;
            this.RespDataBytes.AllowUserToResizeRows = false;
            this.RespDataBytes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RespDataBytes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21});
            this.RespDataBytes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RespDataBytes.Name = "RespDataBytes";
            this.RespDataBytes.Location = new System.Drawing.Point(3, 16);
            this.RespDataBytes.Size = new System.Drawing.Size(924, 201);
            this.RespDataBytes.ReadOnly = true;
            this.RespDataBytes.RowHeadersVisible = false;
            this.RespDataBytes.RowTemplate.Height = 20;
            this.RespDataBytes.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn19.FillWeight = 40F;
            this.dataGridViewTextBoxColumn19.HeaderText = "Name";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn20.FillWeight = 40F;
            this.dataGridViewTextBoxColumn20.HeaderText = "Value [hex]";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn21.FillWeight = 25F;
            this.dataGridViewTextBoxColumn21.HeaderText = "Bytes";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            this.dataGridViewTextBoxColumn21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// The HECI tab and the first half of the IPMI tab (Part4 goes on with its request group).
        /// </summary>
        private void InitializeComponentPart3()
        {
            // 
            // tabHECI
            // 
            this.tabHECI.AutoScroll = true;
            this.tabHECI.Controls.Add(this.GB_HeciCmds_CMD);
            this.tabHECI.Controls.Add(this.GB_HeciCmds_MOD);
            this.tabHECI.Controls.Add(this.BTN_HeciCmds_RUN);
            this.tabHECI.Controls.Add(this.BTN_HeciCmds_BIOSSIM);
            this.tabHECI.Controls.Add(this.heciButtonAddToOemCapture);
            this.tabHECI.Controls.Add(this.heciButtonAddToChart);
            this.tabHECI.Controls.Add(this.HeciCheckBoxAutoRefresh);
            this.tabHECI.Controls.Add(this.label7);
            this.tabHECI.Controls.Add(this.HeciUpDownAutoRefresh);
            this.tabHECI.Controls.Add(this.LB_HeciCmds_REQ);
            this.tabHECI.Controls.Add(this.DG_HeciCmds_REQ);
            this.tabHECI.Controls.Add(this.GB_HeciCmds_RES);
            this.tabHECI.Controls.Add(this.LB_HeciCmds_RES);
            this.tabHECI.Controls.Add(this.DG_HeciCmds_RES);
            this.tabHECI.Location = new System.Drawing.Point(4, 22);
            this.tabHECI.Name = "tabHECI";
            this.tabHECI.Size = new System.Drawing.Size(1017, 577);
            this.tabHECI.TabIndex = 1;
            this.tabHECI.Text = "HECI";
            this.tabHECI.UseVisualStyleBackColor = true;
            // 
            // GB_HeciCmds_CMD
            // 
            this.GB_HeciCmds_CMD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_HeciCmds_CMD.Controls.Add(this.label2);
            this.GB_HeciCmds_CMD.Controls.Add(this.DG_HeciCmds_CMDREQ);
            this.GB_HeciCmds_CMD.Controls.Add(this.COMB_HeciCmds);
            this.GB_HeciCmds_CMD.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GB_HeciCmds_CMD.Location = new System.Drawing.Point(5, 6);
            this.GB_HeciCmds_CMD.Name = "GB_HeciCmds_CMD";
            this.GB_HeciCmds_CMD.Size = new System.Drawing.Size(551, 192);
            this.GB_HeciCmds_CMD.TabIndex = 0;
            this.GB_HeciCmds_CMD.TabStop = false;
            this.GB_HeciCmds_CMD.Text = "Request";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Command";
            // 
            // COMB_HeciCmds
            // 
            this.COMB_HeciCmds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.COMB_HeciCmds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMB_HeciCmds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.COMB_HeciCmds.Location = new System.Drawing.Point(91, 15);
            this.COMB_HeciCmds.Name = "COMB_HeciCmds";
            this.COMB_HeciCmds.Size = new System.Drawing.Size(451, 23);
            this.COMB_HeciCmds.TabIndex = 1;
            this.COMB_HeciCmds.SelectedIndexChanged += new System.EventHandler(this.COMB_HeciCmds_SelectedIndexChanged);
            // 
            // DG_HeciCmds_CMDREQ
            // 
            this.DG_HeciCmds_CMDREQ.AllowUserToAddRows = false;
            this.DG_HeciCmds_CMDREQ.AllowUserToDeleteRows = false;
            this.DG_HeciCmds_CMDREQ.AllowUserToResizeRows = false;
            this.DG_HeciCmds_CMDREQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DG_HeciCmds_CMDREQ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_HeciCmds_CMDREQ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn39,
            this.dataGridViewTextBoxColumn40,
            this.dataGridViewTextBoxColumn41});
            this.DG_HeciCmds_CMDREQ.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DG_HeciCmds_CMDREQ.Location = new System.Drawing.Point(7, 50);
            this.DG_HeciCmds_CMDREQ.MultiSelect = false;
            this.DG_HeciCmds_CMDREQ.Name = "DG_HeciCmds_CMDREQ";
            this.DG_HeciCmds_CMDREQ.RowHeadersVisible = false;
            this.DG_HeciCmds_CMDREQ.RowTemplate.Height = 20;
            this.DG_HeciCmds_CMDREQ.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DG_HeciCmds_CMDREQ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DG_HeciCmds_CMDREQ.Size = new System.Drawing.Size(537, 134);
            this.DG_HeciCmds_CMDREQ.TabIndex = 2;
            this.DG_HeciCmds_CMDREQ.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DG_HeciCmds_CMDREQ_EditingControlShowing);
            // 
            // GB_HeciCmds_MOD
            // 
            this.GB_HeciCmds_MOD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_HeciCmds_MOD.Controls.Add(this.flowLayoutPanelHeciGroup);
            this.GB_HeciCmds_MOD.Location = new System.Drawing.Point(561, 6);
            this.GB_HeciCmds_MOD.Name = "GB_HeciCmds_MOD";
            this.GB_HeciCmds_MOD.Size = new System.Drawing.Size(297, 150);
            this.GB_HeciCmds_MOD.TabIndex = 1;
            this.GB_HeciCmds_MOD.TabStop = false;
            this.GB_HeciCmds_MOD.Text = "Module";
            // 
            // flowLayoutPanelHeciGroup
            // 
            this.flowLayoutPanelHeciGroup.AutoScroll = true;
            this.flowLayoutPanelHeciGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelHeciGroup.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanelHeciGroup.Name = "flowLayoutPanelHeciGroup";
            this.flowLayoutPanelHeciGroup.Size = new System.Drawing.Size(291, 131);
            this.flowLayoutPanelHeciGroup.TabIndex = 0;
            // 
            // BTN_HeciCmds_RUN
            // 
            this.BTN_HeciCmds_RUN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_HeciCmds_RUN.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.BTN_HeciCmds_RUN.Enabled = false;
            this.BTN_HeciCmds_RUN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BTN_HeciCmds_RUN.Location = new System.Drawing.Point(563, 165);
            this.BTN_HeciCmds_RUN.Name = "BTN_HeciCmds_RUN";
            this.BTN_HeciCmds_RUN.Size = new System.Drawing.Size(87, 30);
            this.BTN_HeciCmds_RUN.TabIndex = 2;
            this.BTN_HeciCmds_RUN.Text = "&RUN";
            this.BTN_HeciCmds_RUN.UseVisualStyleBackColor = false;
            this.BTN_HeciCmds_RUN.Click += new System.EventHandler(this.BTN_HeciCmds_RUN_Click);
            // 
            // BTN_HeciCmds_BIOSSIM
            // 
            this.BTN_HeciCmds_BIOSSIM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_HeciCmds_BIOSSIM.Enabled = false;
            this.BTN_HeciCmds_BIOSSIM.Location = new System.Drawing.Point(655, 165);
            this.BTN_HeciCmds_BIOSSIM.Name = "BTN_HeciCmds_BIOSSIM";
            this.BTN_HeciCmds_BIOSSIM.Size = new System.Drawing.Size(110, 30);
            this.BTN_HeciCmds_BIOSSIM.TabIndex = 3;
            this.BTN_HeciCmds_BIOSSIM.Text = "BIOS Simulation";
            this.BTN_HeciCmds_BIOSSIM.UseVisualStyleBackColor = true;
            this.BTN_HeciCmds_BIOSSIM.Click += new System.EventHandler(this.BTN_HeciCmds_BIOSSIM_Click);
            // 
            // heciButtonAddToOemCapture
            // 
            this.heciButtonAddToOemCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.heciButtonAddToOemCapture.Location = new System.Drawing.Point(863, 130);
            this.heciButtonAddToOemCapture.Name = "heciButtonAddToOemCapture";
            this.heciButtonAddToOemCapture.Size = new System.Drawing.Size(130, 28);
            this.heciButtonAddToOemCapture.TabIndex = 4;
            this.heciButtonAddToOemCapture.Text = "Add to OEM Capture";
            this.heciButtonAddToOemCapture.UseVisualStyleBackColor = true;
            this.heciButtonAddToOemCapture.Click += new System.EventHandler(this.heciButtonAddToOemCapture_Click);
            // 
            // heciButtonAddToChart
            // 
            this.heciButtonAddToChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.heciButtonAddToChart.Location = new System.Drawing.Point(863, 165);
            this.heciButtonAddToChart.Name = "heciButtonAddToChart";
            this.heciButtonAddToChart.Size = new System.Drawing.Size(130, 28);
            this.heciButtonAddToChart.TabIndex = 5;
            this.heciButtonAddToChart.Text = "Add to Chart";
            this.heciButtonAddToChart.UseVisualStyleBackColor = true;
            this.heciButtonAddToChart.Click += new System.EventHandler(this.heciButtonAddToChart_Click);
            // 
            // HeciCheckBoxAutoRefresh
            // 
            this.HeciCheckBoxAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeciCheckBoxAutoRefresh.AutoSize = true;
            this.HeciCheckBoxAutoRefresh.Location = new System.Drawing.Point(863, 37);
            this.HeciCheckBoxAutoRefresh.Name = "HeciCheckBoxAutoRefresh";
            this.HeciCheckBoxAutoRefresh.Size = new System.Drawing.Size(90, 17);
            this.HeciCheckBoxAutoRefresh.TabIndex = 6;
            this.HeciCheckBoxAutoRefresh.Text = "Auto refresh";
            this.HeciCheckBoxAutoRefresh.UseVisualStyleBackColor = true;
            this.HeciCheckBoxAutoRefresh.CheckedChanged += new System.EventHandler(this.HeciCheckBoxAutoRefresh_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(863, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Interval [s]:";
            // 
            // HeciUpDownAutoRefresh
            // 
            this.HeciUpDownAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeciUpDownAutoRefresh.DecimalPlaces = 1;
            this.HeciUpDownAutoRefresh.Enabled = false;
            this.HeciUpDownAutoRefresh.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.HeciUpDownAutoRefresh.Location = new System.Drawing.Point(863, 80);
            this.HeciUpDownAutoRefresh.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.HeciUpDownAutoRefresh.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.HeciUpDownAutoRefresh.Name = "HeciUpDownAutoRefresh";
            this.HeciUpDownAutoRefresh.Size = new System.Drawing.Size(80, 20);
            this.HeciUpDownAutoRefresh.TabIndex = 8;
            this.HeciUpDownAutoRefresh.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // LB_HeciCmds_REQ
            // 
            this.LB_HeciCmds_REQ.AutoSize = true;
            this.LB_HeciCmds_REQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LB_HeciCmds_REQ.Location = new System.Drawing.Point(12, 210);
            this.LB_HeciCmds_REQ.Name = "LB_HeciCmds_REQ";
            this.LB_HeciCmds_REQ.Size = new System.Drawing.Size(140, 15);
            this.LB_HeciCmds_REQ.TabIndex = 9;
            this.LB_HeciCmds_REQ.Text = "Request Frame [hex]";
            // 
            // GB_HeciCmds_RES
            // 
            this.GB_HeciCmds_RES.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_HeciCmds_RES.Controls.Add(this.DG_HeciCmds_CMDRES);
            this.GB_HeciCmds_RES.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GB_HeciCmds_RES.Location = new System.Drawing.Point(5, 282);
            this.GB_HeciCmds_RES.Name = "GB_HeciCmds_RES";
            this.GB_HeciCmds_RES.Size = new System.Drawing.Size(930, 175);
            this.GB_HeciCmds_RES.TabIndex = 10;
            this.GB_HeciCmds_RES.TabStop = false;
            this.GB_HeciCmds_RES.Text = "Response";
            // 
            // DG_HeciCmds_CMDRES
            // 
            this.DG_HeciCmds_CMDRES.AllowUserToAddRows = false;
            this.DG_HeciCmds_CMDRES.AllowUserToDeleteRows = false;
            this.DG_HeciCmds_CMDRES.AllowUserToResizeRows = false;
            this.DG_HeciCmds_CMDRES.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_HeciCmds_CMDRES.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn24,
            this.dataGridViewTextBoxColumn25});
            this.DG_HeciCmds_CMDRES.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_HeciCmds_CMDRES.Name = "DG_HeciCmds_CMDRES";
            this.DG_HeciCmds_CMDRES.Location = new System.Drawing.Point(3, 16);
            this.DG_HeciCmds_CMDRES.Size = new System.Drawing.Size(924, 156);
            this.DG_HeciCmds_CMDRES.ReadOnly = true;
            this.DG_HeciCmds_CMDRES.RowHeadersVisible = false;
            this.DG_HeciCmds_CMDRES.RowTemplate.Height = 20;
            this.DG_HeciCmds_CMDRES.TabIndex = 0;
            // 
            // LB_HeciCmds_RES
            // 
            this.LB_HeciCmds_RES.AutoSize = true;
            this.LB_HeciCmds_RES.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LB_HeciCmds_RES.Location = new System.Drawing.Point(12, 463);
            this.LB_HeciCmds_RES.Name = "LB_HeciCmds_RES";
            this.LB_HeciCmds_RES.Size = new System.Drawing.Size(176, 15);
            this.LB_HeciCmds_RES.TabIndex = 11;
            this.LB_HeciCmds_RES.Text = "ME Response Frame [hex]";
            // 
            // DG_HeciCmds_RES
            // 
            this.DG_HeciCmds_RES.AllowUserToAddRows = false;
            this.DG_HeciCmds_RES.AllowUserToDeleteRows = false;
            this.DG_HeciCmds_RES.AllowUserToResizeRows = false;
            this.DG_HeciCmds_RES.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DG_HeciCmds_RES.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_HeciCmds_RES.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.dataGridViewTextBoxColumn28,
            this.dataGridViewTextBoxColumn29,
            this.dataGridViewTextBoxColumn30,
            this.dataGridViewTextBoxColumn32});
            this.DG_HeciCmds_RES.Location = new System.Drawing.Point(12, 482);
            this.DG_HeciCmds_RES.Margin = new System.Windows.Forms.Padding(1);
            this.DG_HeciCmds_RES.MultiSelect = false;
            this.DG_HeciCmds_RES.Name = "DG_HeciCmds_RES";
            this.DG_HeciCmds_RES.ReadOnly = true;
            this.DG_HeciCmds_RES.RowHeadersVisible = false;
            this.DG_HeciCmds_RES.RowTemplate.Height = 24;
            this.DG_HeciCmds_RES.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.DG_HeciCmds_RES.Size = new System.Drawing.Size(923, 47);
            this.DG_HeciCmds_RES.TabIndex = 12;
            // 
            // tabIPMI
            // 
            this.tabIPMI.AutoScroll = true;
            this.tabIPMI.Controls.Add(this.GB_IpmiCmds_CMD);
            this.tabIPMI.Controls.Add(this.GB_IpmiCmds_GRP);
            this.tabIPMI.Controls.Add(this.BTN_IpmiCmds_RUN);
            this.tabIPMI.Controls.Add(this.textBox1);
            this.tabIPMI.Controls.Add(this.LAB_IpmiCmds_SEQNR);
            this.tabIPMI.Controls.Add(this.ipmiButtonAddToOemCapture);
            this.tabIPMI.Controls.Add(this.ipmiButtonAddToChart);
            this.tabIPMI.Controls.Add(this.RawIPMIcheckBox);
            this.tabIPMI.Controls.Add(this.IpmiCheckBoxAutoRefresh);
            this.tabIPMI.Controls.Add(this.label9);
            this.tabIPMI.Controls.Add(this.IpmiUpDownAutoRefresh);
            this.tabIPMI.Controls.Add(this.LB_IpmiCmds_REQ);
            this.tabIPMI.Controls.Add(this.DG_IpmiCmds_REQ);
            this.tabIPMI.Controls.Add(this.GB_IpmiCmds_RES);
            this.tabIPMI.Controls.Add(this.LB_IpmiCmds_RES);
            this.tabIPMI.Controls.Add(this.DG_IpmiCmds_RES);
            this.tabIPMI.Location = new System.Drawing.Point(4, 22);
            this.tabIPMI.Name = "tabIPMI";
            this.tabIPMI.Size = new System.Drawing.Size(1017, 577);
            this.tabIPMI.TabIndex = 2;
            this.tabIPMI.Text = "IPMI";
            this.tabIPMI.UseVisualStyleBackColor = true;
            // 
            // ipmiButtonAddToOemCapture
            // 
            this.ipmiButtonAddToOemCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ipmiButtonAddToOemCapture.Location = new System.Drawing.Point(863, 130);
            this.ipmiButtonAddToOemCapture.Name = "ipmiButtonAddToOemCapture";
            this.ipmiButtonAddToOemCapture.Size = new System.Drawing.Size(130, 28);
            this.ipmiButtonAddToOemCapture.TabIndex = 4;
            this.ipmiButtonAddToOemCapture.Text = "Add to OEM Capture";
            this.ipmiButtonAddToOemCapture.UseVisualStyleBackColor = true;
            this.ipmiButtonAddToOemCapture.Click += new System.EventHandler(this.ipmiButtonAddToOemCapture_Click);
            // 
            // ipmiButtonAddToChart
            // 
            this.ipmiButtonAddToChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ipmiButtonAddToChart.Location = new System.Drawing.Point(863, 165);
            this.ipmiButtonAddToChart.Name = "ipmiButtonAddToChart";
            this.ipmiButtonAddToChart.Size = new System.Drawing.Size(130, 28);
            this.ipmiButtonAddToChart.TabIndex = 5;
            this.ipmiButtonAddToChart.Text = "Add to Chart";
            this.ipmiButtonAddToChart.UseVisualStyleBackColor = true;
            this.ipmiButtonAddToChart.Click += new System.EventHandler(this.ipmiButtonAddToChart_Click);
            // 
            // RawIPMIcheckBox
            // 
            this.RawIPMIcheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RawIPMIcheckBox.AutoSize = true;
            this.RawIPMIcheckBox.Location = new System.Drawing.Point(863, 12);
            this.RawIPMIcheckBox.Name = "RawIPMIcheckBox";
            this.RawIPMIcheckBox.Size = new System.Drawing.Size(100, 17);
            this.RawIPMIcheckBox.TabIndex = 6;
            this.RawIPMIcheckBox.Text = "Raw command";
            this.RawIPMIcheckBox.UseVisualStyleBackColor = true;
            this.RawIPMIcheckBox.CheckedChanged += new System.EventHandler(this.RawIPMIcheckBox_CheckedChanged);
            // 
            // IpmiCheckBoxAutoRefresh
            // 
            this.IpmiCheckBoxAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IpmiCheckBoxAutoRefresh.AutoSize = true;
            this.IpmiCheckBoxAutoRefresh.Location = new System.Drawing.Point(863, 37);
            this.IpmiCheckBoxAutoRefresh.Name = "IpmiCheckBoxAutoRefresh";
            this.IpmiCheckBoxAutoRefresh.Size = new System.Drawing.Size(90, 17);
            this.IpmiCheckBoxAutoRefresh.TabIndex = 7;
            this.IpmiCheckBoxAutoRefresh.Text = "Auto refresh";
            this.IpmiCheckBoxAutoRefresh.UseVisualStyleBackColor = true;
            this.IpmiCheckBoxAutoRefresh.CheckedChanged += new System.EventHandler(this.IpmiCheckBoxAutoRefresh_CheckedChanged);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(863, 62);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Interval [s]:";
            // 
            // IpmiUpDownAutoRefresh
            // 
            this.IpmiUpDownAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IpmiUpDownAutoRefresh.DecimalPlaces = 1;
            this.IpmiUpDownAutoRefresh.Enabled = false;
            this.IpmiUpDownAutoRefresh.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.IpmiUpDownAutoRefresh.Location = new System.Drawing.Point(863, 80);
            this.IpmiUpDownAutoRefresh.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.IpmiUpDownAutoRefresh.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.IpmiUpDownAutoRefresh.Name = "IpmiUpDownAutoRefresh";
            this.IpmiUpDownAutoRefresh.Size = new System.Drawing.Size(80, 20);
            this.IpmiUpDownAutoRefresh.TabIndex = 9;
            this.IpmiUpDownAutoRefresh.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // GB_IpmiCmds_RES
            // 
            this.GB_IpmiCmds_RES.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_IpmiCmds_RES.Controls.Add(this.DG_IpmiCmds_CMDRES);
            this.GB_IpmiCmds_RES.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GB_IpmiCmds_RES.Location = new System.Drawing.Point(5, 282);
            this.GB_IpmiCmds_RES.Name = "GB_IpmiCmds_RES";
            this.GB_IpmiCmds_RES.Size = new System.Drawing.Size(930, 175);
            this.GB_IpmiCmds_RES.TabIndex = 10;
            this.GB_IpmiCmds_RES.TabStop = false;
            this.GB_IpmiCmds_RES.Text = "Response";
            // 
            // DG_IpmiCmds_CMDRES
            // 
            this.DG_IpmiCmds_CMDRES.AllowUserToAddRows = false;
            this.DG_IpmiCmds_CMDRES.AllowUserToDeleteRows = false;
            this.DG_IpmiCmds_CMDRES.AllowUserToResizeRows = false;
            this.DG_IpmiCmds_CMDRES.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_IpmiCmds_CMDRES.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn31,
            this.dataGridViewTextBoxColumn42,
            this.dataGridViewTextBoxColumn43});
            this.DG_IpmiCmds_CMDRES.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_IpmiCmds_CMDRES.Name = "DG_IpmiCmds_CMDRES";
            this.DG_IpmiCmds_CMDRES.Location = new System.Drawing.Point(3, 16);
            this.DG_IpmiCmds_CMDRES.Size = new System.Drawing.Size(924, 156);
            this.DG_IpmiCmds_CMDRES.ReadOnly = true;
            this.DG_IpmiCmds_CMDRES.RowHeadersVisible = false;
            this.DG_IpmiCmds_CMDRES.RowTemplate.Height = 20;
            this.DG_IpmiCmds_CMDRES.TabIndex = 0;
            // 
            // DG_IpmiCmds_RES
            // 
            this.DG_IpmiCmds_RES.AllowUserToAddRows = false;
            this.DG_IpmiCmds_RES.AllowUserToDeleteRows = false;
            this.DG_IpmiCmds_RES.AllowUserToResizeRows = false;
            this.DG_IpmiCmds_RES.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DG_IpmiCmds_RES.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_IpmiCmds_RES.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn44,
            this.dataGridViewTextBoxColumn45,
            this.dataGridViewTextBoxColumn46,
            this.dataGridViewTextBoxColumn50});
            this.DG_IpmiCmds_RES.Location = new System.Drawing.Point(12, 482);
            this.DG_IpmiCmds_RES.Margin = new System.Windows.Forms.Padding(1);
            this.DG_IpmiCmds_RES.MultiSelect = false;
            this.DG_IpmiCmds_RES.Name = "DG_IpmiCmds_RES";
            this.DG_IpmiCmds_RES.ReadOnly = true;
            this.DG_IpmiCmds_RES.RowHeadersVisible = false;
            this.DG_IpmiCmds_RES.RowTemplate.Height = 24;
            this.DG_IpmiCmds_RES.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.DG_IpmiCmds_RES.Size = new System.Drawing.Size(923, 47);
            this.DG_IpmiCmds_RES.TabIndex = 12;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn26.FillWeight = 30F;
            this.dataGridViewTextBoxColumn26.HeaderText = "ME Addr";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn27.FillWeight = 30F;
            this.dataGridViewTextBoxColumn27.HeaderText = "Host Addr";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn28.FillWeight = 30F;
            this.dataGridViewTextBoxColumn28.HeaderText = "Length";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn29
            // 
            this.dataGridViewTextBoxColumn29.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn29.FillWeight = 30F;
            this.dataGridViewTextBoxColumn29.HeaderText = "Reserved";
            this.dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            this.dataGridViewTextBoxColumn29.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn30
            // 
            this.dataGridViewTextBoxColumn30.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn30.FillWeight = 30F;
            this.dataGridViewTextBoxColumn30.HeaderText = "Cmd";
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            this.dataGridViewTextBoxColumn30.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn32
            // 
            this.dataGridViewTextBoxColumn32.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn32.HeaderText = "Data Bytes; format: LSB ... xx xx ... MSB";
            this.dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            this.dataGridViewTextBoxColumn32.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn22.FillWeight = 40F;
            this.dataGridViewTextBoxColumn22.HeaderText = "Name";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            this.dataGridViewTextBoxColumn22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn24.FillWeight = 40F;
            this.dataGridViewTextBoxColumn24.HeaderText = "Value [hex]";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            this.dataGridViewTextBoxColumn24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn25.FillWeight = 25F;
            this.dataGridViewTextBoxColumn25.HeaderText = "Bytes";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn39
            // 
            this.dataGridViewTextBoxColumn39.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn39.FillWeight = 40F;
            this.dataGridViewTextBoxColumn39.HeaderText = "Name";
            this.dataGridViewTextBoxColumn39.Name = "dataGridViewTextBoxColumn39";
            this.dataGridViewTextBoxColumn39.ReadOnly = true;
            this.dataGridViewTextBoxColumn39.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn40
            // 
            this.dataGridViewTextBoxColumn40.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn40.FillWeight = 40F;
            this.dataGridViewTextBoxColumn40.HeaderText = "Value [hex]";
            this.dataGridViewTextBoxColumn40.Name = "dataGridViewTextBoxColumn40";
            this.dataGridViewTextBoxColumn40.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn41
            // 
            this.dataGridViewTextBoxColumn41.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn41.FillWeight = 25F;
            this.dataGridViewTextBoxColumn41.HeaderText = "Bytes";
            this.dataGridViewTextBoxColumn41.Name = "dataGridViewTextBoxColumn41";
            this.dataGridViewTextBoxColumn41.ReadOnly = true;
            this.dataGridViewTextBoxColumn41.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn44
            // 
            this.dataGridViewTextBoxColumn44.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn44.FillWeight = 30F;
            this.dataGridViewTextBoxColumn44.HeaderText = "NetFn/LUN";
            this.dataGridViewTextBoxColumn44.Name = "dataGridViewTextBoxColumn44";
            this.dataGridViewTextBoxColumn44.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn45
            // 
            this.dataGridViewTextBoxColumn45.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn45.FillWeight = 30F;
            this.dataGridViewTextBoxColumn45.HeaderText = "Cmd";
            this.dataGridViewTextBoxColumn45.Name = "dataGridViewTextBoxColumn45";
            this.dataGridViewTextBoxColumn45.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn46
            // 
            this.dataGridViewTextBoxColumn46.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn46.FillWeight = 30F;
            this.dataGridViewTextBoxColumn46.HeaderText = "Completion Code";
            this.dataGridViewTextBoxColumn46.Name = "dataGridViewTextBoxColumn46";
            this.dataGridViewTextBoxColumn46.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn50
            // 
            this.dataGridViewTextBoxColumn50.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn50.HeaderText = "Data Bytes; format: LSB ... xx xx ... MSB";
            this.dataGridViewTextBoxColumn50.Name = "dataGridViewTextBoxColumn50";
            this.dataGridViewTextBoxColumn50.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn31 (Part4 goes on)
            // 
            this.dataGridViewTextBoxColumn31.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn31.FillWeight = 40F;
            this.dataGridViewTextBoxColumn31.HeaderText = "Name";
            this.dataGridViewTextBoxColumn31.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// The rest of the Compliance Tests tab (test and result lists), the IDLM tab, the Reports
        /// tab and the remaining tool tips.
        /// </summary>
        private void InitializeComponentPart5()
        {
            // 
            // splitContainer1 (continued)
            // 
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.Tests_listView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Results_listView);
            this.splitContainer1.Size = new System.Drawing.Size(726, 560);
            this.splitContainer1.SplitterDistance = 330;
            this.splitContainer1.TabIndex = 45;
            // 
            // Tests_listView
            // 
            this.Tests_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Run,
            this.Nr,
            this.TestName,
            this.Desc,
            this.TestType,
            this.Progress,
            this.TestStatus});
            this.Tests_listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tests_listView.FullRowSelect = true;
            this.Tests_listView.GridLines = true;
            this.Tests_listView.HideSelection = false;
            this.Tests_listView.MultiSelect = false;
            this.Tests_listView.Name = "Tests_listView";
            this.Tests_listView.Location = new System.Drawing.Point(0, 0);
            this.Tests_listView.Size = new System.Drawing.Size(726, 330);
            this.Tests_listView.TabIndex = 0;
            this.Tests_listView.UseCompatibleStateImageBehavior = false;
            this.Tests_listView.View = System.Windows.Forms.View.Details;
            this.Tests_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.Tests_listView_ItemChecked);
            this.Tests_listView.Click += new System.EventHandler(this.Tests_listView_Click);
            this.Tests_listView.Leave += new System.EventHandler(this.Tests_listView_Leave);
            // 
            // Run
            // 
            this.Run.Text = "Run";
            this.Run.Width = 40;
            // 
            // Nr
            // 
            this.Nr.Text = "Nr";
            this.Nr.Width = 50;
            // 
            // TestName
            // 
            this.TestName.Text = "Test Name";
            this.TestName.Width = 200;
            // 
            // Desc
            // 
            this.Desc.Text = "Description";
            this.Desc.Width = 250;
            // 
            // TestType
            // 
            this.TestType.Text = "Type";
            this.TestType.Width = 60;
            // 
            // Progress
            // 
            this.Progress.Text = "Progress";
            this.Progress.Width = 70;
            // 
            // TestStatus
            // 
            this.TestStatus.Text = "Status";
            this.TestStatus.Width = 60;
            // 
            // Results_listView
            // 
            this.Results_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.Name2,
            this.columnHeader5,
            this.Results2,
            this.Progress2,
            this.columnHeader9});
            this.Results_listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Results_listView.FullRowSelect = true;
            this.Results_listView.GridLines = true;
            this.Results_listView.Name = "Results_listView";
            this.Results_listView.Location = new System.Drawing.Point(0, 0);
            this.Results_listView.Size = new System.Drawing.Size(726, 226);
            this.Results_listView.TabIndex = 0;
            this.Results_listView.UseCompatibleStateImageBehavior = false;
            this.Results_listView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Nr";
            this.columnHeader7.Width = 50;
            // 
            // Name2
            // 
            this.Name2.Text = "Test Name";
            this.Name2.Width = 200;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Type";
            this.columnHeader5.Width = 60;
            // 
            // Results2
            // 
            this.Results2.Text = "Results";
            this.Results2.Width = 250;
            // 
            // Progress2
            // 
            this.Progress2.Text = "Progress";
            this.Progress2.Width = 70;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Status";
            this.columnHeader9.Width = 60;
            // 
            // tabIDLM
            // 
            this.tabIDLM.AutoScroll = true;
            this.tabIDLM.Controls.Add(this.groupBoxIDLMInfo);
            this.tabIDLM.Controls.Add(this.groupBoxIDLMPlatformInfo);
            this.tabIDLM.Location = new System.Drawing.Point(4, 22);
            this.tabIDLM.Name = "tabIDLM";
            this.tabIDLM.Padding = new System.Windows.Forms.Padding(3);
            this.tabIDLM.Size = new System.Drawing.Size(1025, 603);
            this.tabIDLM.TabIndex = 3;
            this.tabIDLM.Text = "IDLM";
            this.tabIDLM.UseVisualStyleBackColor = true;
            // 
            // groupBoxIDLMPlatformInfo
            // 
            this.groupBoxIDLMPlatformInfo.Controls.Add(this.panel1);
            this.groupBoxIDLMPlatformInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxIDLMPlatformInfo.Name = "groupBoxIDLMPlatformInfo";
            this.groupBoxIDLMPlatformInfo.Location = new System.Drawing.Point(3, 3);
            this.groupBoxIDLMPlatformInfo.Size = new System.Drawing.Size(1019, 230);
            this.groupBoxIDLMPlatformInfo.TabIndex = 0;
            this.groupBoxIDLMPlatformInfo.TabStop = false;
            this.groupBoxIDLMPlatformInfo.Text = "Platform Information";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupIDLMChipsetInfo);
            this.panel1.Controls.Add(this.groupBoxIDLMCustomerInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Size = new System.Drawing.Size(1013, 211);
            this.panel1.TabIndex = 0;
            // 
            // groupBoxIDLMCustomerInfo
            // 
            this.groupBoxIDLMCustomerInfo.Controls.Add(this.labelIDLMCompanyName);
            this.groupBoxIDLMCustomerInfo.Controls.Add(this.textBoxIDLMCompanyName);
            this.groupBoxIDLMCustomerInfo.Controls.Add(this.labelIDLMContactName);
            this.groupBoxIDLMCustomerInfo.Controls.Add(this.textBoxIDLMContactName);
            this.groupBoxIDLMCustomerInfo.Controls.Add(this.labelIDLMContactEmail);
            this.groupBoxIDLMCustomerInfo.Controls.Add(this.textBoxIDLMContactEmail);
            this.groupBoxIDLMCustomerInfo.Location = new System.Drawing.Point(5, 5);
            this.groupBoxIDLMCustomerInfo.Name = "groupBoxIDLMCustomerInfo";
            this.groupBoxIDLMCustomerInfo.Size = new System.Drawing.Size(330, 190);
            this.groupBoxIDLMCustomerInfo.TabIndex = 0;
            this.groupBoxIDLMCustomerInfo.TabStop = false;
            this.groupBoxIDLMCustomerInfo.Text = "Customer Information";
            // 
            // labelIDLMCompanyName
            // 
            this.labelIDLMCompanyName.AutoSize = true;
            this.labelIDLMCompanyName.Location = new System.Drawing.Point(10, 25);
            this.labelIDLMCompanyName.Name = "labelIDLMCompanyName";
            this.labelIDLMCompanyName.Size = new System.Drawing.Size(85, 13);
            this.labelIDLMCompanyName.TabIndex = 0;
            this.labelIDLMCompanyName.Text = "Company Name:";
            // 
            // textBoxIDLMCompanyName
            // 
            this.textBoxIDLMCompanyName.Location = new System.Drawing.Point(110, 22);
            this.textBoxIDLMCompanyName.Name = "textBoxIDLMCompanyName";
            this.textBoxIDLMCompanyName.Size = new System.Drawing.Size(205, 20);
            this.textBoxIDLMCompanyName.TabIndex = 1;
            // 
            // labelIDLMContactName
            // 
            this.labelIDLMContactName.AutoSize = true;
            this.labelIDLMContactName.Location = new System.Drawing.Point(10, 55);
            this.labelIDLMContactName.Name = "labelIDLMContactName";
            this.labelIDLMContactName.Size = new System.Drawing.Size(78, 13);
            this.labelIDLMContactName.TabIndex = 2;
            this.labelIDLMContactName.Text = "Contact Name:";
            // 
            // textBoxIDLMContactName
            // 
            this.textBoxIDLMContactName.Location = new System.Drawing.Point(110, 52);
            this.textBoxIDLMContactName.Name = "textBoxIDLMContactName";
            this.textBoxIDLMContactName.Size = new System.Drawing.Size(205, 20);
            this.textBoxIDLMContactName.TabIndex = 3;
            // 
            // labelIDLMContactEmail
            // 
            this.labelIDLMContactEmail.AutoSize = true;
            this.labelIDLMContactEmail.Location = new System.Drawing.Point(10, 85);
            this.labelIDLMContactEmail.Name = "labelIDLMContactEmail";
            this.labelIDLMContactEmail.Size = new System.Drawing.Size(75, 13);
            this.labelIDLMContactEmail.TabIndex = 4;
            this.labelIDLMContactEmail.Text = "Contact Email:";
            // 
            // textBoxIDLMContactEmail
            // 
            this.textBoxIDLMContactEmail.Location = new System.Drawing.Point(110, 82);
            this.textBoxIDLMContactEmail.Name = "textBoxIDLMContactEmail";
            this.textBoxIDLMContactEmail.Size = new System.Drawing.Size(205, 20);
            this.textBoxIDLMContactEmail.TabIndex = 5;
            // 
            // groupIDLMChipsetInfo
            // 
            this.groupIDLMChipsetInfo.Controls.Add(this.labelIDLMChipsetVendorID);
            this.groupIDLMChipsetInfo.Controls.Add(this.textBoxIDLMChipsetVendorID);
            this.groupIDLMChipsetInfo.Controls.Add(this.labelIDLMChipsetDeviceID);
            this.groupIDLMChipsetInfo.Controls.Add(this.textBoxIDLMChipsetDeviceID);
            this.groupIDLMChipsetInfo.Controls.Add(this.labelIDLMPID0);
            this.groupIDLMChipsetInfo.Controls.Add(this.textBoxIDLMPID0);
            this.groupIDLMChipsetInfo.Controls.Add(this.labelIDLMPID1);
            this.groupIDLMChipsetInfo.Controls.Add(this.textBoxIDLMPID1);
            this.groupIDLMChipsetInfo.Controls.Add(this.labelIDLMPID2);
            this.groupIDLMChipsetInfo.Controls.Add(this.textBoxIDLMPID2);
            this.groupIDLMChipsetInfo.Controls.Add(this.labelIDLMPID3);
            this.groupIDLMChipsetInfo.Controls.Add(this.textBoxIDLMPID3);
            this.groupIDLMChipsetInfo.Controls.Add(this.buttonIDLMGetPlatformInfo);
            this.groupIDLMChipsetInfo.Controls.Add(this.buttonExportPlatformInfo);
            this.groupIDLMChipsetInfo.Location = new System.Drawing.Point(345, 5);
            this.groupIDLMChipsetInfo.Name = "groupIDLMChipsetInfo";
            this.groupIDLMChipsetInfo.Size = new System.Drawing.Size(400, 190);
            this.groupIDLMChipsetInfo.TabIndex = 1;
            this.groupIDLMChipsetInfo.TabStop = false;
            this.groupIDLMChipsetInfo.Text = "Chipset Information";
            // 
            // labelIDLMChipsetVendorID
            // 
            this.labelIDLMChipsetVendorID.AutoSize = true;
            this.labelIDLMChipsetVendorID.Location = new System.Drawing.Point(10, 25);
            this.labelIDLMChipsetVendorID.Name = "labelIDLMChipsetVendorID";
            this.labelIDLMChipsetVendorID.Size = new System.Drawing.Size(95, 13);
            this.labelIDLMChipsetVendorID.TabIndex = 0;
            this.labelIDLMChipsetVendorID.Text = "Chipset Vendor ID:";
            // 
            // textBoxIDLMChipsetVendorID
            // 
            this.textBoxIDLMChipsetVendorID.Location = new System.Drawing.Point(125, 22);
            this.textBoxIDLMChipsetVendorID.MaxLength = 4;
            this.textBoxIDLMChipsetVendorID.Name = "textBoxIDLMChipsetVendorID";
            this.textBoxIDLMChipsetVendorID.Size = new System.Drawing.Size(100, 20);
            this.textBoxIDLMChipsetVendorID.TabIndex = 1;
            this.textBoxIDLMChipsetVendorID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIDLMChipsetVendorID_KeyPress);
            // 
            // labelIDLMChipsetDeviceID
            // 
            this.labelIDLMChipsetDeviceID.AutoSize = true;
            this.labelIDLMChipsetDeviceID.Location = new System.Drawing.Point(10, 50);
            this.labelIDLMChipsetDeviceID.Name = "labelIDLMChipsetDeviceID";
            this.labelIDLMChipsetDeviceID.Size = new System.Drawing.Size(95, 13);
            this.labelIDLMChipsetDeviceID.TabIndex = 2;
            this.labelIDLMChipsetDeviceID.Text = "Chipset Device ID:";
            // 
            // textBoxIDLMChipsetDeviceID
            // 
            this.textBoxIDLMChipsetDeviceID.Location = new System.Drawing.Point(125, 47);
            this.textBoxIDLMChipsetDeviceID.MaxLength = 4;
            this.textBoxIDLMChipsetDeviceID.Name = "textBoxIDLMChipsetDeviceID";
            this.textBoxIDLMChipsetDeviceID.Size = new System.Drawing.Size(100, 20);
            this.textBoxIDLMChipsetDeviceID.TabIndex = 3;
            this.textBoxIDLMChipsetDeviceID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIDLMChipsetDeviceID_KeyPress);
            // 
            // labelIDLMPID0
            // 
            this.labelIDLMPID0.AutoSize = true;
            this.labelIDLMPID0.Location = new System.Drawing.Point(10, 75);
            this.labelIDLMPID0.Name = "labelIDLMPID0";
            this.labelIDLMPID0.Size = new System.Drawing.Size(40, 13);
            this.labelIDLMPID0.TabIndex = 4;
            this.labelIDLMPID0.Text = "PID 0:";
            // 
            // textBoxIDLMPID0
            // 
            this.textBoxIDLMPID0.Location = new System.Drawing.Point(125, 72);
            this.textBoxIDLMPID0.MaxLength = 8;
            this.textBoxIDLMPID0.Name = "textBoxIDLMPID0";
            this.textBoxIDLMPID0.Size = new System.Drawing.Size(100, 20);
            this.textBoxIDLMPID0.TabIndex = 5;
            this.textBoxIDLMPID0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIDLMPID0_KeyPress);
            // 
            // labelIDLMPID1
            // 
            this.labelIDLMPID1.AutoSize = true;
            this.labelIDLMPID1.Location = new System.Drawing.Point(10, 100);
            this.labelIDLMPID1.Name = "labelIDLMPID1";
            this.labelIDLMPID1.Size = new System.Drawing.Size(40, 13);
            this.labelIDLMPID1.TabIndex = 6;
            this.labelIDLMPID1.Text = "PID 1:";
            // 
            // textBoxIDLMPID1
            // 
            this.textBoxIDLMPID1.Location = new System.Drawing.Point(125, 97);
            this.textBoxIDLMPID1.MaxLength = 8;
            this.textBoxIDLMPID1.Name = "textBoxIDLMPID1";
            this.textBoxIDLMPID1.Size = new System.Drawing.Size(100, 20);
            this.textBoxIDLMPID1.TabIndex = 7;
            this.textBoxIDLMPID1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIDLMPID1_KeyPress);
            // 
            // labelIDLMPID2
            // 
            this.labelIDLMPID2.AutoSize = true;
            this.labelIDLMPID2.Location = new System.Drawing.Point(10, 125);
            this.labelIDLMPID2.Name = "labelIDLMPID2";
            this.labelIDLMPID2.Size = new System.Drawing.Size(40, 13);
            this.labelIDLMPID2.TabIndex = 8;
            this.labelIDLMPID2.Text = "PID 2:";
            // 
            // textBoxIDLMPID2
            // 
            this.textBoxIDLMPID2.Location = new System.Drawing.Point(125, 122);
            this.textBoxIDLMPID2.MaxLength = 8;
            this.textBoxIDLMPID2.Name = "textBoxIDLMPID2";
            this.textBoxIDLMPID2.Size = new System.Drawing.Size(100, 20);
            this.textBoxIDLMPID2.TabIndex = 9;
            this.textBoxIDLMPID2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIDLMPID2_KeyPress);
            // 
            // labelIDLMPID3
            // 
            this.labelIDLMPID3.AutoSize = true;
            this.labelIDLMPID3.Location = new System.Drawing.Point(10, 150);
            this.labelIDLMPID3.Name = "labelIDLMPID3";
            this.labelIDLMPID3.Size = new System.Drawing.Size(40, 13);
            this.labelIDLMPID3.TabIndex = 10;
            this.labelIDLMPID3.Text = "PID 3:";
            // 
            // textBoxIDLMPID3
            // 
            this.textBoxIDLMPID3.Location = new System.Drawing.Point(125, 147);
            this.textBoxIDLMPID3.MaxLength = 8;
            this.textBoxIDLMPID3.Name = "textBoxIDLMPID3";
            this.textBoxIDLMPID3.Size = new System.Drawing.Size(100, 20);
            this.textBoxIDLMPID3.TabIndex = 11;
            this.textBoxIDLMPID3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIDLMPID3_KeyPress);
            // 
            // buttonIDLMGetPlatformInfo
            // 
            this.buttonIDLMGetPlatformInfo.Enabled = false;
            this.buttonIDLMGetPlatformInfo.Location = new System.Drawing.Point(245, 20);
            this.buttonIDLMGetPlatformInfo.Name = "buttonIDLMGetPlatformInfo";
            this.buttonIDLMGetPlatformInfo.Size = new System.Drawing.Size(140, 28);
            this.buttonIDLMGetPlatformInfo.TabIndex = 12;
            this.buttonIDLMGetPlatformInfo.Text = "Get Chipset Info";
            this.buttonIDLMGetPlatformInfo.UseVisualStyleBackColor = true;
            this.buttonIDLMGetPlatformInfo.Click += new System.EventHandler(this.buttonIDLMGetChipsetInfo_Click);
            // 
            // buttonExportPlatformInfo
            // 
            this.buttonExportPlatformInfo.Location = new System.Drawing.Point(245, 55);
            this.buttonExportPlatformInfo.Name = "buttonExportPlatformInfo";
            this.buttonExportPlatformInfo.Size = new System.Drawing.Size(140, 28);
            this.buttonExportPlatformInfo.TabIndex = 13;
            this.buttonExportPlatformInfo.Text = "Export Platform Info";
            this.buttonExportPlatformInfo.UseVisualStyleBackColor = true;
            this.buttonExportPlatformInfo.Click += new System.EventHandler(this.buttonExportPlatformInfo_Click);
            // 
            // groupBoxIDLMInfo
            // 
            this.groupBoxIDLMInfo.Controls.Add(this.listViewIDLMDump);
            this.groupBoxIDLMInfo.Controls.Add(this.buttonIDLMDisplay);
            this.groupBoxIDLMInfo.Controls.Add(this.buttonSearch);
            this.groupBoxIDLMInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIDLMInfo.Name = "groupBoxIDLMInfo";
            this.groupBoxIDLMInfo.Location = new System.Drawing.Point(3, 233);
            this.groupBoxIDLMInfo.Size = new System.Drawing.Size(1019, 367);
            this.groupBoxIDLMInfo.TabIndex = 1;
            this.groupBoxIDLMInfo.TabStop = false;
            this.groupBoxIDLMInfo.Text = "IDLM Information";
            // 
            // buttonIDLMDisplay
            // 
            this.buttonIDLMDisplay.Location = new System.Drawing.Point(10, 20);
            this.buttonIDLMDisplay.Name = "buttonIDLMDisplay";
            this.buttonIDLMDisplay.Size = new System.Drawing.Size(120, 28);
            this.buttonIDLMDisplay.TabIndex = 0;
            this.buttonIDLMDisplay.Text = "Display IDLM Dump";
            this.buttonIDLMDisplay.UseVisualStyleBackColor = true;
            this.buttonIDLMDisplay.Click += new System.EventHandler(this.buttonIDLMDisplay_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(140, 20);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(120, 28);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "Search PID";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonIDLMSearch_Click);
            // 
            // listViewIDLMDump
            // 
            this.listViewIDLMDump.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewIDLMDump.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPidList,
            this.columnHeaderUmchid0,
            this.columnHeaderUmchid1,
            this.columnHeaderUmchid2,
            this.columnHeaderUmchid3});
            this.listViewIDLMDump.FullRowSelect = true;
            this.listViewIDLMDump.GridLines = true;
            this.listViewIDLMDump.HideSelection = false;
            this.listViewIDLMDump.Location = new System.Drawing.Point(10, 55);
            this.listViewIDLMDump.Name = "listViewIDLMDump";
            this.listViewIDLMDump.Size = new System.Drawing.Size(995, 300);
            this.listViewIDLMDump.TabIndex = 2;
            this.listViewIDLMDump.UseCompatibleStateImageBehavior = false;
            this.listViewIDLMDump.View = System.Windows.Forms.View.Details;
            this.listViewIDLMDump.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewIDLMDump_KeyDown);
            // 
            // columnHeaderPidList
            // 
            this.columnHeaderPidList.Text = "PID List";
            this.columnHeaderPidList.Width = 100;
            // 
            // columnHeaderUmchid0
            // 
            this.columnHeaderUmchid0.Text = "UMCHID 0";
            this.columnHeaderUmchid0.Width = 120;
            // 
            // columnHeaderUmchid1
            // 
            this.columnHeaderUmchid1.Text = "UMCHID 1";
            this.columnHeaderUmchid1.Width = 120;
            // 
            // columnHeaderUmchid2
            // 
            this.columnHeaderUmchid2.Text = "UMCHID 2";
            this.columnHeaderUmchid2.Width = 120;
            // 
            // columnHeaderUmchid3
            // 
            this.columnHeaderUmchid3.Text = "UMCHID 3";
            this.columnHeaderUmchid3.Width = 120;
            // 
            // tabReports
            // 
            this.tabReports.Controls.Add(this.groupBoxFilters);
            this.tabReports.Controls.Add(this.groupInfoCtrl);
            this.tabReports.Controls.Add(this.buttonInfoSave);
            this.tabReports.Controls.Add(this.buttonInfoSaveHex);
            this.tabReports.Controls.Add(this.buttonInfoOpen);
            this.tabReports.Controls.Add(this.buttonInfoClear);
            this.tabReports.Controls.Add(this.toolStripParse);
            this.tabReports.Location = new System.Drawing.Point(4, 22);
            this.tabReports.Name = "tabReports";
            this.tabReports.Size = new System.Drawing.Size(1025, 603);
            this.tabReports.TabIndex = 4;
            this.tabReports.Text = "Reports";
            this.tabReports.UseVisualStyleBackColor = true;
            // 
            // groupBoxFilters
            // 
            this.groupBoxFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFilters.Controls.Add(this.infoFlowLayoutPanel);
            this.groupBoxFilters.Controls.Add(this.checkInfoSelectAll);
            this.groupBoxFilters.Enabled = false;
            this.groupBoxFilters.Location = new System.Drawing.Point(3, 3);
            this.groupBoxFilters.Name = "groupBoxFilters";
            this.groupBoxFilters.Size = new System.Drawing.Size(862, 150);
            this.groupBoxFilters.TabIndex = 0;
            this.groupBoxFilters.TabStop = false;
            this.groupBoxFilters.Text = "Reports";
            // 
            // checkInfoSelectAll
            // 
            this.checkInfoSelectAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkInfoSelectAll.Name = "checkInfoSelectAll";
            this.checkInfoSelectAll.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.checkInfoSelectAll.Size = new System.Drawing.Size(856, 20);
            this.checkInfoSelectAll.TabIndex = 0;
            this.checkInfoSelectAll.Text = "Select All";
            this.checkInfoSelectAll.UseVisualStyleBackColor = true;
            this.checkInfoSelectAll.Click += new System.EventHandler(this.checkInfoSelectAll_Click);
            // 
            // infoFlowLayoutPanel
            // 
            this.infoFlowLayoutPanel.AutoScroll = true;
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoMEHealthCheck);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoNMStateCheck);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoNMStateCheckExt);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoICCSettings);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoSMTDriverStatistics);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoPeciStatistics);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoHeciStatistics);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoMctpStatistics);
            this.infoFlowLayoutPanel.Controls.Add(this.checkFpfStatistics);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoSusramDirect);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoSusramMemory);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoCrushDump);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoMEconfBasic);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoMEconfPresets);
            this.infoFlowLayoutPanel.Controls.Add(this.checkInfoSysInfo);
            this.infoFlowLayoutPanel.Controls.Add(this.getCoverageCheckBox);
            this.infoFlowLayoutPanel.Controls.Add(this.clearCoverageCheckBox);
            this.infoFlowLayoutPanel.Controls.Add(this.panelSusramParse);
            this.infoFlowLayoutPanel.Controls.Add(this.panelOemCapture);
            this.infoFlowLayoutPanel.Controls.Add(this.panelOemToken);
            this.infoFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoFlowLayoutPanel.Name = "infoFlowLayoutPanel";
            this.infoFlowLayoutPanel.Location = new System.Drawing.Point(3, 36);
            this.infoFlowLayoutPanel.Size = new System.Drawing.Size(856, 111);
            this.infoFlowLayoutPanel.TabIndex = 1;
            // 
            // checkInfoMEHealthCheck
            // 
            this.checkInfoMEHealthCheck.AutoSize = true;
            this.checkInfoMEHealthCheck.Name = "checkInfoMEHealthCheck";
            this.checkInfoMEHealthCheck.TabIndex = 10;
            this.checkInfoMEHealthCheck.Text = "ME FW Health Check";
            this.checkInfoMEHealthCheck.UseVisualStyleBackColor = true;
            this.checkInfoMEHealthCheck.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoNMStateCheck
            // 
            this.checkInfoNMStateCheck.AutoSize = true;
            this.checkInfoNMStateCheck.Name = "checkInfoNMStateCheck";
            this.checkInfoNMStateCheck.TabIndex = 11;
            this.checkInfoNMStateCheck.Text = "NM State Check";
            this.checkInfoNMStateCheck.UseVisualStyleBackColor = true;
            this.checkInfoNMStateCheck.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoNMStateCheckExt
            // 
            this.checkInfoNMStateCheckExt.AutoSize = true;
            this.checkInfoNMStateCheckExt.Name = "checkInfoNMStateCheckExt";
            this.checkInfoNMStateCheckExt.TabIndex = 12;
            this.checkInfoNMStateCheckExt.Text = "NM State Check Ext";
            this.checkInfoNMStateCheckExt.UseVisualStyleBackColor = true;
            this.checkInfoNMStateCheckExt.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoICCSettings
            // 
            this.checkInfoICCSettings.AutoSize = true;
            this.checkInfoICCSettings.Name = "checkInfoICCSettings";
            this.checkInfoICCSettings.TabIndex = 13;
            this.checkInfoICCSettings.Text = "ICC Settings";
            this.checkInfoICCSettings.UseVisualStyleBackColor = true;
            this.checkInfoICCSettings.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoSMTDriverStatistics
            // 
            this.checkInfoSMTDriverStatistics.AutoSize = true;
            this.checkInfoSMTDriverStatistics.Name = "checkInfoSMTDriverStatistics";
            this.checkInfoSMTDriverStatistics.TabIndex = 14;
            this.checkInfoSMTDriverStatistics.Text = "SMT Driver Statistics";
            this.checkInfoSMTDriverStatistics.UseVisualStyleBackColor = true;
            this.checkInfoSMTDriverStatistics.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoPeciStatistics
            // 
            this.checkInfoPeciStatistics.AutoSize = true;
            this.checkInfoPeciStatistics.Name = "checkInfoPeciStatistics";
            this.checkInfoPeciStatistics.TabIndex = 15;
            this.checkInfoPeciStatistics.Text = "PECI Statistics";
            this.checkInfoPeciStatistics.UseVisualStyleBackColor = true;
            this.checkInfoPeciStatistics.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoHeciStatistics
            // 
            this.checkInfoHeciStatistics.AutoSize = true;
            this.checkInfoHeciStatistics.Name = "checkInfoHeciStatistics";
            this.checkInfoHeciStatistics.TabIndex = 16;
            this.checkInfoHeciStatistics.Text = "HECI Statistics";
            this.checkInfoHeciStatistics.UseVisualStyleBackColor = true;
            this.checkInfoHeciStatistics.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoMctpStatistics
            // 
            this.checkInfoMctpStatistics.AutoSize = true;
            this.checkInfoMctpStatistics.Name = "checkInfoMctpStatistics";
            this.checkInfoMctpStatistics.TabIndex = 17;
            this.checkInfoMctpStatistics.Text = "MCTP Statistics";
            this.checkInfoMctpStatistics.UseVisualStyleBackColor = true;
            this.checkInfoMctpStatistics.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoSusramDirect
            // 
            this.checkInfoSusramDirect.AutoSize = true;
            this.checkInfoSusramDirect.Name = "checkInfoSusramDirect";
            this.checkInfoSusramDirect.TabIndex = 18;
            this.checkInfoSusramDirect.Text = "SUSRAM Direct";
            this.checkInfoSusramDirect.UseVisualStyleBackColor = true;
            this.checkInfoSusramDirect.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoSusramMemory
            // 
            this.checkInfoSusramMemory.AutoSize = true;
            this.checkInfoSusramMemory.Name = "checkInfoSusramMemory";
            this.checkInfoSusramMemory.TabIndex = 19;
            this.checkInfoSusramMemory.Text = "SUSRAM Memory";
            this.checkInfoSusramMemory.UseVisualStyleBackColor = true;
            this.checkInfoSusramMemory.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoCrushDump
            // 
            this.checkInfoCrushDump.AutoSize = true;
            this.checkInfoCrushDump.Name = "checkInfoCrushDump";
            this.checkInfoCrushDump.TabIndex = 20;
            this.checkInfoCrushDump.Text = "ME Crash Dump";
            this.checkInfoCrushDump.UseVisualStyleBackColor = true;
            this.checkInfoCrushDump.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoMEconfBasic
            // 
            this.checkInfoMEconfBasic.AutoSize = true;
            this.checkInfoMEconfBasic.Name = "checkInfoMEconfBasic";
            this.checkInfoMEconfBasic.TabIndex = 21;
            this.checkInfoMEconfBasic.Text = "ME Config Basic";
            this.checkInfoMEconfBasic.UseVisualStyleBackColor = true;
            this.checkInfoMEconfBasic.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoMEconfPresets
            // 
            this.checkInfoMEconfPresets.AutoSize = true;
            this.checkInfoMEconfPresets.Name = "checkInfoMEconfPresets";
            this.checkInfoMEconfPresets.TabIndex = 22;
            this.checkInfoMEconfPresets.Text = "ME Config Presets";
            this.checkInfoMEconfPresets.UseVisualStyleBackColor = true;
            this.checkInfoMEconfPresets.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // checkInfoSysInfo
            // 
            this.checkInfoSysInfo.AutoSize = true;
            this.checkInfoSysInfo.Name = "checkInfoSysInfo";
            this.checkInfoSysInfo.TabIndex = 23;
            this.checkInfoSysInfo.Text = "System Information";
            this.checkInfoSysInfo.UseVisualStyleBackColor = true;
            this.checkInfoSysInfo.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // getCoverageCheckBox
            // 
            this.getCoverageCheckBox.AutoSize = true;
            this.getCoverageCheckBox.Name = "getCoverageCheckBox";
            this.getCoverageCheckBox.TabIndex = 24;
            this.getCoverageCheckBox.Text = "Get Coverage Data";
            this.getCoverageCheckBox.UseVisualStyleBackColor = true;
            this.getCoverageCheckBox.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // clearCoverageCheckBox
            // 
            this.clearCoverageCheckBox.AutoSize = true;
            this.clearCoverageCheckBox.Name = "clearCoverageCheckBox";
            this.clearCoverageCheckBox.TabIndex = 25;
            this.clearCoverageCheckBox.Text = "Clear Coverage Data";
            this.clearCoverageCheckBox.UseVisualStyleBackColor = true;
            this.clearCoverageCheckBox.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // panelSusramParse
            // 
            this.panelSusramParse.Controls.Add(this.checkInfoSusramParse);
            this.panelSusramParse.Controls.Add(this.textBoxSusramParse);
            this.panelSusramParse.Name = "panelSusramParse";
            this.panelSusramParse.Size = new System.Drawing.Size(270, 24);
            this.panelSusramParse.TabIndex = 30;
            // 
            // checkInfoSusramParse
            // 
            this.checkInfoSusramParse.Location = new System.Drawing.Point(0, 2);
            this.checkInfoSusramParse.Name = "checkInfoSusramParse";
            this.checkInfoSusramParse.Size = new System.Drawing.Size(115, 20);
            this.checkInfoSusramParse.TabIndex = 0;
            this.checkInfoSusramParse.Text = "SUSRAM Parse";
            this.checkInfoSusramParse.UseVisualStyleBackColor = true;
            this.checkInfoSusramParse.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            this.checkInfoSusramParse.Click += new System.EventHandler(this.checkInfoSusramParse_Click);
            // 
            // textBoxSusramParse
            // 
            this.textBoxSusramParse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxSusramParse.Location = new System.Drawing.Point(118, 2);
            this.textBoxSusramParse.Name = "textBoxSusramParse";
            this.textBoxSusramParse.ReadOnly = true;
            this.textBoxSusramParse.Size = new System.Drawing.Size(150, 20);
            this.textBoxSusramParse.TabIndex = 1;
            this.textBoxSusramParse.Tag = this.toolTipSusramParse;
            this.textBoxSusramParse.Click += new System.EventHandler(this.textBoxSusramParse_Click);
            // 
            // panelOemCapture
            // 
            this.panelOemCapture.Controls.Add(this.checkInfoOemCapture);
            this.panelOemCapture.Controls.Add(this.textBoxOemCapture);
            this.panelOemCapture.Name = "panelOemCapture";
            this.panelOemCapture.Size = new System.Drawing.Size(270, 24);
            this.panelOemCapture.TabIndex = 31;
            // 
            // checkInfoOemCapture
            // 
            this.checkInfoOemCapture.Location = new System.Drawing.Point(0, 2);
            this.checkInfoOemCapture.Name = "checkInfoOemCapture";
            this.checkInfoOemCapture.Size = new System.Drawing.Size(115, 20);
            this.checkInfoOemCapture.TabIndex = 0;
            this.checkInfoOemCapture.Text = "OEM Capture";
            this.checkInfoOemCapture.UseVisualStyleBackColor = true;
            this.checkInfoOemCapture.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // textBoxOemCapture
            // 
            this.textBoxOemCapture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxOemCapture.Location = new System.Drawing.Point(118, 2);
            this.textBoxOemCapture.Name = "textBoxOemCapture";
            this.textBoxOemCapture.ReadOnly = true;
            this.textBoxOemCapture.Size = new System.Drawing.Size(150, 20);
            this.textBoxOemCapture.TabIndex = 1;
            this.textBoxOemCapture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxOemCapture_MouseClick);
            // 
            // panelOemToken
            // 
            this.panelOemToken.Controls.Add(this.checkInfoOemToken);
            this.panelOemToken.Controls.Add(this.textBoxOemToken);
            this.panelOemToken.Name = "panelOemToken";
            this.panelOemToken.Size = new System.Drawing.Size(270, 24);
            this.panelOemToken.TabIndex = 32;
            // 
            // checkInfoOemToken
            // 
            this.checkInfoOemToken.Location = new System.Drawing.Point(0, 2);
            this.checkInfoOemToken.Name = "checkInfoOemToken";
            this.checkInfoOemToken.Size = new System.Drawing.Size(115, 20);
            this.checkInfoOemToken.TabIndex = 0;
            this.checkInfoOemToken.Text = "OEM Token";
            this.checkInfoOemToken.UseVisualStyleBackColor = true;
            this.checkInfoOemToken.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // textBoxOemToken
            // 
            this.textBoxOemToken.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxOemToken.Location = new System.Drawing.Point(118, 2);
            this.textBoxOemToken.Name = "textBoxOemToken";
            this.textBoxOemToken.ReadOnly = true;
            this.textBoxOemToken.Size = new System.Drawing.Size(150, 20);
            this.textBoxOemToken.TabIndex = 1;
            this.textBoxOemToken.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxOemToken_MouseClick);
            // 
            // groupInfoCtrl
            // 
            this.groupInfoCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupInfoCtrl.Controls.Add(this.labelInfoAutoRun);
            this.groupInfoCtrl.Controls.Add(this.comboInfoFreq);
            this.groupInfoCtrl.Controls.Add(this.checkInfoAutoClear);
            this.groupInfoCtrl.Controls.Add(this.buttonInfoControl);
            this.groupInfoCtrl.Enabled = false;
            this.groupInfoCtrl.Location = new System.Drawing.Point(870, 3);
            this.groupInfoCtrl.Name = "groupInfoCtrl";
            this.groupInfoCtrl.Size = new System.Drawing.Size(150, 150);
            this.groupInfoCtrl.TabIndex = 1;
            this.groupInfoCtrl.TabStop = false;
            this.groupInfoCtrl.Text = "Run";
            // 
            // checkInfoAutoClear
            // 
            this.checkInfoAutoClear.AutoSize = true;
            this.checkInfoAutoClear.Location = new System.Drawing.Point(19, 70);
            this.checkInfoAutoClear.Name = "checkInfoAutoClear";
            this.checkInfoAutoClear.Size = new System.Drawing.Size(75, 17);
            this.checkInfoAutoClear.TabIndex = 9;
            this.checkInfoAutoClear.Text = "Auto clear";
            this.checkInfoAutoClear.UseVisualStyleBackColor = true;
            this.checkInfoAutoClear.CheckedChanged += new System.EventHandler(this.checkInfoAutoClear_CheckedChanged);
            // 
            // buttonInfoSave
            // 
            this.buttonInfoSave.Location = new System.Drawing.Point(3, 158);
            this.buttonInfoSave.Name = "buttonInfoSave";
            this.buttonInfoSave.Size = new System.Drawing.Size(100, 26);
            this.buttonInfoSave.TabIndex = 2;
            this.buttonInfoSave.Text = "Save";
            this.buttonInfoSave.UseVisualStyleBackColor = true;
            this.buttonInfoSave.Click += new System.EventHandler(this.buttonInfoSave_Click);
            // 
            // buttonInfoSaveHex
            // 
            this.buttonInfoSaveHex.Location = new System.Drawing.Point(108, 158);
            this.buttonInfoSaveHex.Name = "buttonInfoSaveHex";
            this.buttonInfoSaveHex.Size = new System.Drawing.Size(100, 26);
            this.buttonInfoSaveHex.TabIndex = 3;
            this.buttonInfoSaveHex.Text = "Save Hex";
            this.buttonInfoSaveHex.UseVisualStyleBackColor = true;
            this.buttonInfoSaveHex.Click += new System.EventHandler(this.buttonInfoSaveHex_Click);
            // 
            // buttonInfoOpen
            // 
            this.buttonInfoOpen.Location = new System.Drawing.Point(213, 158);
            this.buttonInfoOpen.Name = "buttonInfoOpen";
            this.buttonInfoOpen.Size = new System.Drawing.Size(100, 26);
            this.buttonInfoOpen.TabIndex = 4;
            this.buttonInfoOpen.Text = "Open";
            this.buttonInfoOpen.UseVisualStyleBackColor = true;
            this.buttonInfoOpen.Click += new System.EventHandler(this.buttonInfoOpen_Click);
            // 
            // buttonInfoClear
            // 
            this.buttonInfoClear.Location = new System.Drawing.Point(318, 158);
            this.buttonInfoClear.Name = "buttonInfoClear";
            this.buttonInfoClear.Size = new System.Drawing.Size(100, 26);
            this.buttonInfoClear.TabIndex = 5;
            this.buttonInfoClear.Text = "Clear";
            this.buttonInfoClear.UseVisualStyleBackColor = true;
            this.buttonInfoClear.Click += new System.EventHandler(this.buttonInfoClear_Click);
            // 
            // toolStripParse
            // 
            this.toolStripParse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripParse.BottomToolStripPanelVisible = false;
            // 
            // toolStripParse.ContentPanel
            // 
            this.toolStripParse.ContentPanel.Controls.Add(this.textBoxReports);
            this.toolStripParse.ContentPanel.Size = new System.Drawing.Size(1019, 385);
            this.toolStripParse.LeftToolStripPanelVisible = false;
            this.toolStripParse.Location = new System.Drawing.Point(3, 190);
            this.toolStripParse.Name = "toolStripParse";
            this.toolStripParse.RightToolStripPanelVisible = false;
            this.toolStripParse.Size = new System.Drawing.Size(1019, 410);
            this.toolStripParse.TabIndex = 6;
            // 
            // toolStripParse.TopToolStripPanel
            // 
            this.toolStripParse.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripParseDropDownButton});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(90, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripParseDropDownButton
            // 
            this.toolStripParseDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripParseDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rtfReportToolStripMenuItem,
            this.SusramParsingToolStripMenuItem,
            this.crashDumpToolStripMenuItem});
            this.toolStripParseDropDownButton.Name = "toolStripParseDropDownButton";
            this.toolStripParseDropDownButton.Size = new System.Drawing.Size(60, 22);
            this.toolStripParseDropDownButton.Text = "Parse";
            // 
            // rtfReportToolStripMenuItem
            // 
            this.rtfReportToolStripMenuItem.Name = "rtfReportToolStripMenuItem";
            this.rtfReportToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.rtfReportToolStripMenuItem.Text = "RTF Report...";
            this.rtfReportToolStripMenuItem.Click += new System.EventHandler(this.rtfReportToolStripMenuItem_Click);
            // 
            // SusramParsingToolStripMenuItem
            // 
            this.SusramParsingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.susramToolStripSelectPath});
            this.SusramParsingToolStripMenuItem.Name = "SusramParsingToolStripMenuItem";
            this.SusramParsingToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.SusramParsingToolStripMenuItem.Text = "SUSRAM Parsing";
            // 
            // susramToolStripSelectPath
            // 
            this.susramToolStripSelectPath.Name = "susramToolStripSelectPath";
            this.susramToolStripSelectPath.Size = new System.Drawing.Size(200, 22);
            this.susramToolStripSelectPath.Text = "Select configuration xml...";
            this.susramToolStripSelectPath.Click += new System.EventHandler(this.susramToolStripSelectPath_Click);
            // 
            // textBoxReports
            // 
            this.textBoxReports.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReports.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxReports.HideSelection = false;
            this.textBoxReports.Name = "textBoxReports";
            this.textBoxReports.Location = new System.Drawing.Point(0, 0);
            this.textBoxReports.Size = new System.Drawing.Size(1019, 385);
            this.textBoxReports.ReadOnly = true;
            this.textBoxReports.TabIndex = 0;
            this.textBoxReports.Text = "";
            this.textBoxReports.WordWrap = false;
            this.textBoxReports.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.textBoxReports_LinkClicked);
            this.textBoxReports.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxReports_KeyUp);
            this.textBoxReports.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxReports_MouseClick);
            // 
            // toolTipSusramParse
            // 
            this.toolTipSusramParse.ToolTipTitle = "Full path:";
            // 
            // toolTipErrorLevel
            // 
            this.toolTipErrorLevel.AutoPopDelay = 5000;
            this.toolTipErrorLevel.InitialDelay = 300;
            this.toolTipErrorLevel.ReshowDelay = 100;
            // 
            // toolTip2
            // 
            this.toolTip2.AutoPopDelay = 10000;
            this.toolTip2.InitialDelay = 300;
            this.toolTip2.ReshowDelay = 100;
            // 
            // toolTipFwConfiguration
            // 
            this.toolTipFwConfiguration.AutoPopDelay = 10000;
            this.toolTipFwConfiguration.InitialDelay = 300;
            this.toolTipFwConfiguration.ReshowDelay = 100;
            // 
            // toolTipEnablableControls
            // 
            this.toolTipEnablableControls.AutoPopDelay = 5000;
            this.toolTipEnablableControls.InitialDelay = 300;
            this.toolTipEnablableControls.ReshowDelay = 100;
            this.toolTipEnablableControls.ShowAlways = true;
            // 
            // complianceTestsToolTip
            // 
            this.complianceTestsToolTip.AutoPopDelay = 3000;
            this.complianceTestsToolTip.InitialDelay = 300;
            this.complianceTestsToolTip.ReshowDelay = 100;
            // 
            // toolTipOemToken
            // 
            this.toolTipOemToken.ToolTipTitle = "Full path:";
        }
    }
}
