using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Collections.Generic;
using System.Security.Principal;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Reflection;

namespace BELBERIA
{
    partial class MeDiag
    {
        private void InitializeComponentPart6()
        {
            // 
            // labelInfoAutoRun
            // 
            this.labelInfoAutoRun.Location = new System.Drawing.Point(16, 17);
            this.labelInfoAutoRun.Name = "labelInfoAutoRun";
            this.labelInfoAutoRun.Size = new System.Drawing.Size(92, 15);
            this.labelInfoAutoRun.TabIndex = 6;
            this.labelInfoAutoRun.Text = "Auto Run Every:";
            // 
            // comboInfoFreq
            // 
            this.comboInfoFreq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboInfoFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInfoFreq.Items.AddRange(new object[] {
            "Disabled",
            "1 second",
            "3 seconds",
            "1 minute",
            "10 minutes",
            "30 minutes",
            "1 hour"});
            this.comboInfoFreq.Location = new System.Drawing.Point(19, 39);
            this.comboInfoFreq.Margin = new System.Windows.Forms.Padding(4);
            this.comboInfoFreq.Name = "comboInfoFreq";
            this.comboInfoFreq.Size = new System.Drawing.Size(111, 21);
            this.comboInfoFreq.TabIndex = 7;
            // 
            // buttonInfoControl
            // 
            this.buttonInfoControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInfoControl.BackColor = System.Drawing.Color.GreenYellow;
            this.buttonInfoControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonInfoControl.Location = new System.Drawing.Point(19, 103);
            this.buttonInfoControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonInfoControl.Name = "buttonInfoControl";
            this.buttonInfoControl.Size = new System.Drawing.Size(111, 30);
            this.buttonInfoControl.TabIndex = 8;
            this.buttonInfoControl.Text = "RUN";
            this.buttonInfoControl.UseVisualStyleBackColor = false;
            this.buttonInfoControl.Click += new System.EventHandler(this.buttonInfoControl_Click);
            // 
            // tabVolumetric
            // 
            this.tabVolumetric.AutoScroll = true;
            this.tabVolumetric.Location = new System.Drawing.Point(4, 22);
            this.tabVolumetric.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabVolumetric.Name = "tabVolumetric";
            this.tabVolumetric.Size = new System.Drawing.Size(1025, 605);
            this.tabVolumetric.TabIndex = 10;
            this.tabVolumetric.Text = " Volumetric ";
            this.tabVolumetric.UseVisualStyleBackColor = true;
            // 
            // tabPageTLB
            // 
            this.tabPageTLB.Location = new System.Drawing.Point(4, 22);
            this.tabPageTLB.Name = "tabPageTLB";
            this.tabPageTLB.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTLB.Size = new System.Drawing.Size(1025, 605);
            this.tabPageTLB.TabIndex = 13;
            this.tabPageTLB.Text = " TLB ";
            this.tabPageTLB.UseVisualStyleBackColor = true;
            // 
            // tabPageCharts
            // 
            this.tabPageCharts.AutoScroll = true;
            this.tabPageCharts.Location = new System.Drawing.Point(4, 22);
            this.tabPageCharts.Name = "tabPageCharts";
            this.tabPageCharts.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCharts.Size = new System.Drawing.Size(1025, 605);
            this.tabPageCharts.TabIndex = 14;
            this.tabPageCharts.Text = "Charts";
            this.tabPageCharts.UseVisualStyleBackColor = true;
            // 
            // tabPageNMDebug
            // 
            this.tabPageNMDebug.Location = new System.Drawing.Point(4, 22);
            this.tabPageNMDebug.Name = "tabPageNMDebug";
            this.tabPageNMDebug.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNMDebug.Size = new System.Drawing.Size(1025, 605);
            this.tabPageNMDebug.TabIndex = 15;
            this.tabPageNMDebug.Text = "NM Debug Module";
            this.tabPageNMDebug.UseVisualStyleBackColor = true;
            // 
            // txtRes
            // 
            this.txtRes.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRes.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtRes.Location = new System.Drawing.Point(0, 0);
            this.txtRes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtRes.Multiline = true;
            this.txtRes.Name = "txtRes";
            this.txtRes.ReadOnly = true;
            this.txtRes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRes.Size = new System.Drawing.Size(1033, 161);
            this.txtRes.TabIndex = 47;
            // 
            // susramToolStripMenuItem
            // 
            this.susramToolStripMenuItem.Name = "susramToolStripMenuItem";
            this.susramToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // crashDumpToolStripMenuItem
            // 
            this.crashDumpToolStripMenuItem.Name = "crashDumpToolStripMenuItem";
            this.crashDumpToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.crashDumpToolStripMenuItem.Text = "Crash Dump...";
            this.crashDumpToolStripMenuItem.Visible = false;
            this.crashDumpToolStripMenuItem.Click += new System.EventHandler(this.crashDumpToolStripMenuItem_Click);
            // 
            // toolStripFwType
            // 
            this.toolStripFwType.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripFwType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripFwType.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripFwType.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripFwType.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripFwType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButtonFwType});
            this.toolStripFwType.Location = new System.Drawing.Point(0, 0);
            this.toolStripFwType.Name = "toolStripFwType";
            this.toolStripFwType.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripFwType.Size = new System.Drawing.Size(161, 21);
            this.toolStripFwType.Stretch = true;
            this.toolStripFwType.TabIndex = 0;
            this.toolStripFwType.Text = "toolStrip2";
            this.toolTipFwConfiguration.SetToolTip(this.toolStripFwType, "FW Configuration");
            // 
            // toolStripSplitButtonFwType
            // 
            this.toolStripSplitButtonFwType.AutoSize = false;
            this.toolStripSplitButtonFwType.AutoToolTip = false;
            this.toolStripSplitButtonFwType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButtonFwType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold);
            this.toolStripSplitButtonFwType.ForeColor = System.Drawing.Color.Green;
            this.toolStripSplitButtonFwType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonFwType.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripSplitButtonFwType.Name = "toolStripSplitButtonFwType";
            this.toolStripSplitButtonFwType.Size = new System.Drawing.Size(160, 23);
            this.toolStripSplitButtonFwType.DropDownOpening += new System.EventHandler(this.toolStripSplitButtonFwType_DropDownOpening);
            this.toolStripSplitButtonFwType.ForeColorChanged += new System.EventHandler(this.toolStripSplitButtonFwType_ForeColorChanged);
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 175);
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BottomToolStripPanel.Size = new System.Drawing.Size(150, 0);
            // 
            // toolStripContainerFwType
            // 
            this.toolStripContainerFwType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainerFwType.BottomToolStripPanel
            // 
            this.toolStripContainerFwType.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainerFwType.ContentPanel
            // 
            this.toolStripContainerFwType.ContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripContainerFwType.ContentPanel.Controls.Add(this.toolStripFwType);
            this.toolStripContainerFwType.ContentPanel.Size = new System.Drawing.Size(163, 23);
            // 
            // toolStripContainerFwType.LeftToolStripPanel
            // 
            this.toolStripContainerFwType.LeftToolStripPanelVisible = false;
            this.toolStripContainerFwType.Location = new System.Drawing.Point(868, 3);
            this.toolStripContainerFwType.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripContainerFwType.MinimumSize = new System.Drawing.Size(163, 23);
            this.toolStripContainerFwType.Name = "toolStripContainerFwType";
            // 
            // toolStripContainerFwType.RightToolStripPanel
            // 
            this.toolStripContainerFwType.RightToolStripPanelVisible = false;
            this.toolStripContainerFwType.Size = new System.Drawing.Size(163, 23);
            this.toolStripContainerFwType.TabIndex = 55;
            // 
            // toolStripContainerFwType.TopToolStripPanel
            // 
            this.toolStripContainerFwType.TopToolStripPanelVisible = false;
            // 
            // toolStripContainerInterfaceStatus
            // 
            this.toolStripContainerInterfaceStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainerInterfaceStatus.BottomToolStripPanel
            // 
            this.toolStripContainerInterfaceStatus.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainerInterfaceStatus.ContentPanel
            // 
            this.toolStripContainerInterfaceStatus.ContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripContainerInterfaceStatus.ContentPanel.Controls.Add(this.toolStripInterface);
            this.toolStripContainerInterfaceStatus.ContentPanel.Size = new System.Drawing.Size(103, 23);
            // 
            // toolStripContainerInterfaceStatus.LeftToolStripPanel
            // 
            this.toolStripContainerInterfaceStatus.LeftToolStripPanelVisible = false;
            this.toolStripContainerInterfaceStatus.Location = new System.Drawing.Point(757, 3);
            this.toolStripContainerInterfaceStatus.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripContainerInterfaceStatus.MinimumSize = new System.Drawing.Size(103, 23);
            this.toolStripContainerInterfaceStatus.Name = "toolStripContainerInterfaceStatus";
            // 
            // toolStripContainerInterfaceStatus.RightToolStripPanel
            // 
            this.toolStripContainerInterfaceStatus.RightToolStripPanelVisible = false;
            this.toolStripContainerInterfaceStatus.Size = new System.Drawing.Size(103, 23);
            this.toolStripContainerInterfaceStatus.TabIndex = 56;
            // 
            // toolStripContainerInterfaceStatus.TopToolStripPanel
            // 
            this.toolStripContainerInterfaceStatus.TopToolStripPanelVisible = false;
            // 
            // toolStripInterface
            // 
            this.toolStripInterface.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripInterface.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripInterface.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripInterface.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripInterface.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButtonInterface});
            this.toolStripInterface.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripInterface.Location = new System.Drawing.Point(0, 0);
            this.toolStripInterface.Name = "toolStripInterface";
            this.toolStripInterface.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripInterface.Size = new System.Drawing.Size(101, 21);
            this.toolStripInterface.Stretch = true;
            this.toolStripInterface.TabIndex = 0;
            this.toolStripInterface.Text = "toolStrip1";
            // 
            // toolStripSplitButtonInterface
            // 
            this.toolStripSplitButtonInterface.AutoSize = false;
            this.toolStripSplitButtonInterface.AutoToolTip = false;
            this.toolStripSplitButtonInterface.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButtonInterface.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold);
            this.toolStripSplitButtonInterface.ForeColor = System.Drawing.Color.Green;
            this.toolStripSplitButtonInterface.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonInterface.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripSplitButtonInterface.Name = "toolStripSplitButtonInterface";
            this.toolStripSplitButtonInterface.Size = new System.Drawing.Size(100, 23);
            this.toolStripSplitButtonInterface.DropDownOpening += new System.EventHandler(this.toolStripSplitButtonInterface_DropDownOpening);
            this.toolStripSplitButtonInterface.ForeColorChanged += new System.EventHandler(this.toolStripSplitButtonInterface_ForeColorChanged);
            // 
            // BW_IPMIAutoRefresh
            // 
            this.BW_IPMIAutoRefresh.WorkerReportsProgress = true;
            this.BW_IPMIAutoRefresh.WorkerSupportsCancellation = true;
            // 
            // BW_HECIAutoRefresh
            // 
            this.BW_HECIAutoRefresh.WorkerReportsProgress = true;
            this.BW_HECIAutoRefresh.WorkerSupportsCancellation = true;
            // 
            // logTimer
            // 
            this.logTimer.Tick += new System.EventHandler(this.logTimer_Tick);
            // 
            // toolTipOemCapture
            // 
            this.toolTipOemCapture.AutoPopDelay = 5000;
            this.toolTipOemCapture.InitialDelay = 100;
            this.toolTipOemCapture.ReshowDelay = 100;
            // 
            // svenCatalogToolTip
            // 
            this.svenCatalogToolTip.AutoPopDelay = 5000;
            this.svenCatalogToolTip.InitialDelay = 2000;
            this.svenCatalogToolTip.ReshowDelay = 100;
            this.svenCatalogToolTip.ToolTipTitle = "Full path:";
            // 
            // BW_LoadTrace
            // 
            this.BW_LoadTrace.WorkerReportsProgress = true;
            this.BW_LoadTrace.WorkerSupportsCancellation = true;
            this.BW_LoadTrace.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW_LoadTrace_DoWork);
            this.BW_LoadTrace.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BW_LoadTrace_RunWorkerCompleted);
            // 
            // checkFpfStatistics
            // 
            this.checkFpfStatistics.AutoSize = true;
            this.checkFpfStatistics.BackColor = System.Drawing.Color.Transparent;
            this.checkFpfStatistics.Location = new System.Drawing.Point(700, 65);
            this.checkFpfStatistics.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkFpfStatistics.Name = "checkFpfStatistics";
            this.checkFpfStatistics.Size = new System.Drawing.Size(90, 17);
            this.checkFpfStatistics.TabIndex = 45;
            this.checkFpfStatistics.Text = "FPF Statistics";
            this.checkFpfStatistics.UseVisualStyleBackColor = false;
            this.checkFpfStatistics.CheckedChanged += new System.EventHandler(this.checkReport_CheckedChanged);
            // 
            // MeDiag
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1033, 845);
            this.Controls.Add(this.toolStripContainerInterfaceStatus);
            this.Controls.Add(this.toolStripContainerFwType);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(1024, 700);
            this.Name = "MeDiag";
            this.Text = "Me Diagnostic Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MeDiag_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MeDiag_FormClosed);
            this.Load += new System.EventHandler(this.MeDiag_Load);
            this.Shown += new System.EventHandler(this.MeDiag_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MeDiag_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MeDiag_KeyUp);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_IpmiCmds_REQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_HeciCmds_REQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myReqData)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabConSMB.ResumeLayout(false);
            this.tabPgCtrl.ResumeLayout(false);
            this.tabPgCtrl.PerformLayout();
            this.traceCtrlsBottomPanel.ResumeLayout(false);
            this.groupBufferMode.ResumeLayout(false);
            this.groupBufferMode.PerformLayout();
            this.groupLoggerState.ResumeLayout(false);
            this.groupLoggerState.PerformLayout();
            this.groupEventFilter.ResumeLayout(false);
            this.groupErrorFilter.ResumeLayout(false);
            this.groupErrorFilter.PerformLayout();
            this.tabPgDiag.ResumeLayout(false);
            this.tabCommunication.ResumeLayout(false);
            this.tabDiagnostics.ResumeLayout(false);
            this.tabDiagnostics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiagnosticsUpDownAutoRefresh)).EndInit();
            this.groupREQ.ResumeLayout(false);
            this.groupREQ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataBytes)).EndInit();
            this.groupBoxCommandGroup.ResumeLayout(false);
            this.groupRES.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RespDataBytes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myRespData)).EndInit();
            this.tabHECI.ResumeLayout(false);
            this.tabHECI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_HeciCmds_RES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeciUpDownAutoRefresh)).EndInit();
            this.GB_HeciCmds_RES.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DG_HeciCmds_CMDRES)).EndInit();
            this.GB_HeciCmds_CMD.ResumeLayout(false);
            this.GB_HeciCmds_CMD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_HeciCmds_CMDREQ)).EndInit();
            this.GB_HeciCmds_MOD.ResumeLayout(false);
            this.tabIPMI.ResumeLayout(false);
            this.tabIPMI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IpmiUpDownAutoRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_IpmiCmds_RES)).EndInit();
            this.GB_IpmiCmds_RES.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DG_IpmiCmds_CMDRES)).EndInit();
            this.GB_IpmiCmds_GRP.ResumeLayout(false);
            this.GB_IpmiCmds_CMD.ResumeLayout(false);
            this.GB_IpmiCmds_CMD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_IpmiCmds_CMDREQ)).EndInit();
            this.tabPgCmpTests.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.groupBoxCmdLines.ResumeLayout(false);
            this.groupBoxCmdLines.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.groupBoxExtendedLog.ResumeLayout(false);
            this.groupBoxExtendedLog.PerformLayout();
            this.groupBoxFeatures.ResumeLayout(false);
            this.groupBoxFeatures.PerformLayout();
            this.groupBoxTestsGroups.ResumeLayout(false);
            this.groupBoxTestsGroups.PerformLayout();
            this.complianceTestGroupTableLayout.ResumeLayout(false);
            this.complianceTestGroupTableLayout.PerformLayout();
            this.groupBoxPmStates.ResumeLayout(false);
            this.groupBoxPmStates.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabIDLM.ResumeLayout(false);
            this.groupBoxIDLMInfo.ResumeLayout(false);
            this.groupBoxIDLMPlatformInfo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBoxIDLMCustomerInfo.ResumeLayout(false);
            this.groupBoxIDLMCustomerInfo.PerformLayout();
            this.groupIDLMChipsetInfo.ResumeLayout(false);
            this.groupIDLMChipsetInfo.PerformLayout();
            this.tabReports.ResumeLayout(false);
            this.groupBoxFilters.ResumeLayout(false);
            this.groupBoxFilters.PerformLayout();
            this.infoFlowLayoutPanel.ResumeLayout(false);
            this.infoFlowLayoutPanel.PerformLayout();
            this.panelSusramParse.ResumeLayout(false);
            this.panelSusramParse.PerformLayout();
            this.panelOemCapture.ResumeLayout(false);
            this.panelOemCapture.PerformLayout();
            this.panelOemToken.ResumeLayout(false);
            this.panelOemToken.PerformLayout();
            this.toolStripParse.ContentPanel.ResumeLayout(false);
            this.toolStripParse.ContentPanel.PerformLayout();
            this.toolStripParse.ResumeLayout(false);
            this.toolStripParse.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupInfoCtrl.ResumeLayout(false);
            this.groupInfoCtrl.PerformLayout();
            this.toolStripFwType.ResumeLayout(false);
            this.toolStripFwType.PerformLayout();
            this.toolStripContainerFwType.ContentPanel.ResumeLayout(false);
            this.toolStripContainerFwType.ContentPanel.PerformLayout();
            this.toolStripContainerFwType.ResumeLayout(false);
            this.toolStripContainerFwType.PerformLayout();
            this.toolStripContainerInterfaceStatus.ContentPanel.ResumeLayout(false);
            this.toolStripContainerInterfaceStatus.ContentPanel.PerformLayout();
            this.toolStripContainerInterfaceStatus.ResumeLayout(false);
            this.toolStripContainerInterfaceStatus.PerformLayout();
            this.toolStripInterface.ResumeLayout(false);
            this.toolStripInterface.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Windows Form Designer generated fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem filesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDebugInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCurrentInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveInfLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateComplianceTestsReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fWConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getPlatformTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAllFeaturesONToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentAllFeaturesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interfaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hECIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPMIRMCPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPMIBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem agentTCPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ipmiOverEcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smbusSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem meiSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rmcppSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPMBAardvarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem agentTCPSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem autoConnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoGetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoFetchReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logOutgoingFramesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshUserCommandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem susramParserConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SMI_Menu_View;
        private System.Windows.Forms.ToolStripMenuItem SMI_Menu_View_Basic;
        private System.Windows.Forms.ToolStripMenuItem SMI_Menu_View_Advanced;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem platformInformationToolStripMenuItem;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripMeDiagProgresBar;
        private System.Windows.Forms.ToolStripStatusLabel stripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel stripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel FwLed;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridView DG_IpmiCmds_REQ;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn51;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn52;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn56;
        private System.Windows.Forms.DataGridView DG_HeciCmds_REQ;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
        private System.Windows.Forms.DataGridView myReqData;
        private System.Windows.Forms.DataGridViewTextBoxColumn Addr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Len;
        private System.Windows.Forms.DataGridViewTextBoxColumn Comm;
        private System.Windows.Forms.DataGridViewTextBoxColumn SeqNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Bytes3;
        private System.Windows.Forms.Timer GuiTimer;
        private System.Windows.Forms.ToolTip toolTip_TabAvailability;
        private System.ComponentModel.BackgroundWorker BW_DiagAutoRefresh;
        private System.ComponentModel.BackgroundWorker BW_Reports;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TabControl tabConSMB;
        private System.Windows.Forms.TabPage tabPgCtrl;
        private System.Windows.Forms.FlowLayoutPanel traceCtrlsBottomPanel;
        private System.Windows.Forms.Button captureButton;
        private System.Windows.Forms.Button Stop;
        private System.Windows.Forms.Button Clear;
        private System.Windows.Forms.Button exportTracesBtn;
        private System.Windows.Forms.Button importTracesBtn;
        private System.Windows.Forms.ComboBox comboBoxSvenCatalogFile;
        private System.Windows.Forms.Button buttonApplyMEReset;
        private System.Windows.Forms.GroupBox groupBufferMode;
        private System.Windows.Forms.RadioButton radioButtonBufferedMode;
        private System.Windows.Forms.RadioButton radioButtonBlockingMode;
        private System.Windows.Forms.Button BT_CtrlGetLoggerConfig;
        private System.Windows.Forms.GroupBox groupLoggerState;
        private System.Windows.Forms.RadioButton radioButtonLoggerStateOff;
        private System.Windows.Forms.RadioButton radioButtonLoggerStateOn;
        private System.Windows.Forms.GroupBox groupEventFilter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelEventFilter;
        private System.Windows.Forms.GroupBox groupErrorFilter;
        private System.Windows.Forms.RadioButton radioButtonNoErr;
        private System.Windows.Forms.RadioButton radioButtonLowErr;
        private System.Windows.Forms.RadioButton radioButtonHighErr;
        private System.Windows.Forms.RadioButton radioButtonCritErr;
        private System.Windows.Forms.RichTextBox tabPgCtrl_txtLog;
        private System.Windows.Forms.TabPage tabPgDiag;
        private System.Windows.Forms.TabControl tabCommunication;
        private System.Windows.Forms.TabPage tabDiagnostics;
        private System.Windows.Forms.Button diagButtonAddToOemCapture;
        private System.Windows.Forms.CheckBox RawDiagCmdCheckBox;
        private System.Windows.Forms.Button diagButtonAddToChart;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown DiagnosticsUpDownAutoRefresh;
        private System.Windows.Forms.CheckBox DiagnosticsCheckBoxAutoRefresh;
        private System.Windows.Forms.GroupBox groupREQ;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DataGridView dataBytes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Field;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Bytes;
        private System.Windows.Forms.ComboBox SMBusCmd;
        private System.Windows.Forms.GroupBox groupBoxCommandGroup;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDiagGroup;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button BT_Test;
        private System.Windows.Forms.GroupBox groupRES;
        private System.Windows.Forms.DataGridView RespDataBytes;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox SeqNrReq;
        private System.Windows.Forms.DataGridView myRespData;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.TabPage tabHECI;
        private System.Windows.Forms.Button heciButtonAddToOemCapture;
        private System.Windows.Forms.Button heciButtonAddToChart;
        private System.Windows.Forms.Button BTN_HeciCmds_RUN;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox HeciCheckBoxAutoRefresh;
        private System.Windows.Forms.DataGridView DG_HeciCmds_RES;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private System.Windows.Forms.NumericUpDown HeciUpDownAutoRefresh;
        private System.Windows.Forms.GroupBox GB_HeciCmds_RES;
        private System.Windows.Forms.DataGridView DG_HeciCmds_CMDRES;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.Button BTN_HeciCmds_BIOSSIM;
        private System.Windows.Forms.Label LB_HeciCmds_RES;
        private System.Windows.Forms.GroupBox GB_HeciCmds_CMD;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView DG_HeciCmds_CMDREQ;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn39;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private System.Windows.Forms.ComboBox COMB_HeciCmds;
        private System.Windows.Forms.Label LB_HeciCmds_REQ;
        private System.Windows.Forms.GroupBox GB_HeciCmds_MOD;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelHeciGroup;
        private System.Windows.Forms.TabPage tabIPMI;
        private System.Windows.Forms.Button ipmiButtonAddToOemCapture;
        private System.Windows.Forms.Button ipmiButtonAddToChart;
        private System.Windows.Forms.CheckBox RawIPMIcheckBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown IpmiUpDownAutoRefresh;
        private System.Windows.Forms.CheckBox IpmiCheckBoxAutoRefresh;
        private System.Windows.Forms.DataGridView DG_IpmiCmds_RES;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn46;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn50;
        private System.Windows.Forms.GroupBox GB_IpmiCmds_RES;
        private System.Windows.Forms.DataGridView DG_IpmiCmds_CMDRES;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private System.Windows.Forms.GroupBox GB_IpmiCmds_GRP;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRmcppGroups;
        private System.Windows.Forms.Label LB_IpmiCmds_RES;
        private System.Windows.Forms.GroupBox GB_IpmiCmds_CMD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView DG_IpmiCmds_CMDREQ;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn57;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn58;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn59;
        private System.Windows.Forms.ComboBox COMB_IpmiCmds;
        private System.Windows.Forms.Label LB_IpmiCmds_REQ;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button BTN_IpmiCmds_RUN;
        private System.Windows.Forms.Label LAB_IpmiCmds_SEQNR;
        private System.Windows.Forms.TabPage tabPgCmpTests;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox groupBoxCmdLines;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label labelCPUPowerLoadAppCmd;
        private System.Windows.Forms.TextBox textPwrLoadApp;
        private System.Windows.Forms.Label labelMemoryPowerLoadAppCmd;
        private System.Windows.Forms.TextBox textMemoryPwrLoadApp;
        private System.Windows.Forms.Label lablePwrReadAppCmd;
        private System.Windows.Forms.TextBox textPowrReadApp;
        private System.Windows.Forms.Label labelTestTimeout;
        private System.Windows.Forms.TextBox textTestTimeout;
        private System.Windows.Forms.Label labelTestMICexpectedCards;
        private System.Windows.Forms.TextBox textTestMICexpectedCards;
        private System.Windows.Forms.Label labelTestMICAddressBMC;
        private System.Windows.Forms.TextBox textTestMICAddressBMC;
        private System.Windows.Forms.Label labelHPIO;
        private System.Windows.Forms.TextBox textHPIOLoadApp;
        private System.Windows.Forms.Label labelCpuPowerLoadAppHigh;
        private System.Windows.Forms.TextBox textCpuPowerLoadAppHigh;
        private System.Windows.Forms.Label labelCpuPowerLoadAppMedium;
        private System.Windows.Forms.TextBox textCpuPowerLoadAppMedium;
        private System.Windows.Forms.Label labelCpuPowerLoadAppLow;
        private System.Windows.Forms.TextBox textCpuPowerLoadAppLow;
        private System.Windows.Forms.Label labelTpmApp;
        private System.Windows.Forms.TextBox textTpmApp;
        private System.Windows.Forms.GroupBox groupBoxExtendedLog;
        private System.Windows.Forms.CheckBox checkBoxGenerateLog;
        private System.Windows.Forms.CheckBox checkBoxShowLog;
        private System.Windows.Forms.GroupBox groupBoxFeatures;
        private System.Windows.Forms.Label labelFeatures;
        private System.Windows.Forms.GroupBox groupBoxTestsGroups;
        private System.Windows.Forms.TableLayoutPanel complianceTestGroupTableLayout;
        private System.Windows.Forms.CheckBox checkBoxTstGrpBIOSMessages;
        private System.Windows.Forms.CheckBox checkBoxTstGrpFwStatus;
        private System.Windows.Forms.CheckBox checkBoxTstGrpPTUGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpPTASGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpMICRBGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpPwrStates;
        private System.Windows.Forms.CheckBox CUPS;
        private System.Windows.Forms.CheckBox checkBoxTstGrpNMCRBGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpRMSDCGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpPECIGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpBSGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpNMGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpMCTPGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpSiEnGroup;
        private System.Windows.Forms.CheckBox checkBoxNMOptional;
        private System.Windows.Forms.CheckBox checkBoxTstGrpSmartClst;
        private System.Windows.Forms.CheckBox checkBoxTstGrpPTTGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpBtGGroup;
        private System.Windows.Forms.CheckBox checkBoxTstGrpFDVGroup;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.GroupBox groupBoxPmStates;
        private System.Windows.Forms.CheckBox checkBoxAlwaysOn;
        private System.Windows.Forms.CheckBox checkBoxS0S1only;
        private System.Windows.Forms.Button BT_CmpTestsBreak;
        private System.Windows.Forms.Button BT_CmpTests;
        private System.Windows.Forms.CheckBox AllTests_checkBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView Tests_listView;
        private System.Windows.Forms.ColumnHeader Run;
        private System.Windows.Forms.ColumnHeader Nr;
        private System.Windows.Forms.ColumnHeader TestName;
        private System.Windows.Forms.ColumnHeader Desc;
        private System.Windows.Forms.ColumnHeader TestType;
        private System.Windows.Forms.ColumnHeader Progress;
        private System.Windows.Forms.ColumnHeader TestStatus;
        private System.Windows.Forms.ListView Results_listView;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader Name2;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader Results2;
        private System.Windows.Forms.ColumnHeader Progress2;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.TabPage tabIDLM;
        private System.Windows.Forms.GroupBox groupBoxIDLMInfo;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Button buttonIDLMDisplay;
        private System.Windows.Forms.ListView listViewIDLMDump;
        private System.Windows.Forms.ColumnHeader columnHeaderPidList;
        private System.Windows.Forms.ColumnHeader columnHeaderUmchid0;
        private System.Windows.Forms.ColumnHeader columnHeaderUmchid1;
        private System.Windows.Forms.ColumnHeader columnHeaderUmchid2;
        private System.Windows.Forms.ColumnHeader columnHeaderUmchid3;
        private System.Windows.Forms.GroupBox groupBoxIDLMPlatformInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxIDLMCustomerInfo;
        private System.Windows.Forms.Label labelIDLMContactEmail;
        private System.Windows.Forms.TextBox textBoxIDLMContactEmail;
        private System.Windows.Forms.Label labelIDLMContactName;
        private System.Windows.Forms.TextBox textBoxIDLMContactName;
        private System.Windows.Forms.Label labelIDLMCompanyName;
        private System.Windows.Forms.TextBox textBoxIDLMCompanyName;
        private System.Windows.Forms.GroupBox groupIDLMChipsetInfo;
        private System.Windows.Forms.Button buttonExportPlatformInfo;
        private System.Windows.Forms.Label labelIDLMPID3;
        private System.Windows.Forms.TextBox textBoxIDLMPID3;
        private System.Windows.Forms.Label labelIDLMPID2;
        private System.Windows.Forms.TextBox textBoxIDLMPID2;
        private System.Windows.Forms.Label labelIDLMPID1;
        private System.Windows.Forms.TextBox textBoxIDLMPID1;
        private System.Windows.Forms.Label labelIDLMPID0;
        private System.Windows.Forms.TextBox textBoxIDLMPID0;
        private System.Windows.Forms.TextBox textBoxIDLMChipsetDeviceID;
        private System.Windows.Forms.Label labelIDLMChipsetDeviceID;
        private System.Windows.Forms.Label labelIDLMChipsetVendorID;
        private System.Windows.Forms.TextBox textBoxIDLMChipsetVendorID;
        private System.Windows.Forms.Button buttonIDLMGetPlatformInfo;
        private System.Windows.Forms.TabPage tabReports;
        private System.Windows.Forms.Button buttonInfoSave;
        private System.Windows.Forms.Button buttonInfoSaveHex;
        private System.Windows.Forms.Button buttonInfoOpen;
        private System.Windows.Forms.GroupBox groupBoxFilters;
        private System.Windows.Forms.FlowLayoutPanel infoFlowLayoutPanel;
        private System.Windows.Forms.CheckBox checkInfoICCSettings;
        private System.Windows.Forms.CheckBox checkInfoMEHealthCheck;
        private System.Windows.Forms.CheckBox checkInfoNMStateCheck;
        private System.Windows.Forms.CheckBox checkInfoNMStateCheckExt;
        private System.Windows.Forms.CheckBox checkInfoCrushDump;
        private System.Windows.Forms.CheckBox checkInfoSusramDirect;
        private System.Windows.Forms.CheckBox checkInfoSusramMemory;
        private System.Windows.Forms.Panel panelSusramParse;
        private System.Windows.Forms.TextBox textBoxSusramParse;
        private System.Windows.Forms.ToolTip toolTipSusramParse;
        private System.Windows.Forms.CheckBox checkInfoSusramParse;
        private System.Windows.Forms.CheckBox getCoverageCheckBox;
        private System.Windows.Forms.CheckBox clearCoverageCheckBox;
        private System.Windows.Forms.CheckBox checkInfoMEconfBasic;
        private System.Windows.Forms.CheckBox checkInfoMEconfPresets;
        private System.Windows.Forms.CheckBox checkInfoSysInfo;
        private System.Windows.Forms.Panel panelOemCapture;
        private System.Windows.Forms.TextBox textBoxOemCapture;
        private System.Windows.Forms.CheckBox checkInfoOemCapture;
        private System.Windows.Forms.CheckBox checkInfoSMTDriverStatistics;
        private System.Windows.Forms.CheckBox checkInfoPeciStatistics;
        private System.Windows.Forms.CheckBox checkInfoHeciStatistics;
        private System.Windows.Forms.CheckBox checkInfoMctpStatistics;
        private System.Windows.Forms.Panel panelOemToken;
        private System.Windows.Forms.TextBox textBoxOemToken;
        private System.Windows.Forms.CheckBox checkInfoOemToken;
        private System.Windows.Forms.CheckBox checkInfoSelectAll;
        private System.Windows.Forms.Button buttonInfoClear;
        private System.Windows.Forms.RichTextBox textBoxReports;
        private System.Windows.Forms.ToolStripContainer toolStripParse;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripParseDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem rtfReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SusramParsingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem susramToolStripSelectPath;
        private System.Windows.Forms.GroupBox groupInfoCtrl;
        private System.Windows.Forms.CheckBox checkInfoAutoClear;
        private System.Windows.Forms.Label labelInfoAutoRun;
        private System.Windows.Forms.ComboBox comboInfoFreq;
        private System.Windows.Forms.Button buttonInfoControl;
        private System.Windows.Forms.TabPage tabVolumetric;
        private System.Windows.Forms.TabPage tabPageTLB;
        private System.Windows.Forms.TabPage tabPageCharts;
        private System.Windows.Forms.TabPage tabPageNMDebug;
        private System.Windows.Forms.TextBox txtRes;
        private System.Windows.Forms.ToolStripMenuItem susramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crashDumpToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTipErrorLevel;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolTip toolTipFwConfiguration;
        private System.Windows.Forms.ToolStrip toolStripFwType;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitButtonFwType;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripContainer toolStripContainerFwType;
        private System.Windows.Forms.ToolStripContainer toolStripContainerInterfaceStatus;
        private System.Windows.Forms.ToolStrip toolStripInterface;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitButtonInterface;
        private System.Windows.Forms.ToolTip toolTipEnablableControls;
        private System.Windows.Forms.ToolTip complianceTestsToolTip;
        private System.ComponentModel.BackgroundWorker BW_IPMIAutoRefresh;
        private System.ComponentModel.BackgroundWorker BW_HECIAutoRefresh;
        private System.Windows.Forms.Timer logTimer;
        private System.Windows.Forms.ToolTip toolTipOemCapture;
        private System.Windows.Forms.ToolTip svenCatalogToolTip;
        private System.ComponentModel.BackgroundWorker BW_LoadTrace;
        private System.Windows.Forms.CheckBox checkFpfStatistics;
        private System.Windows.Forms.ToolTip toolTipOemToken;

        #endregion
    }
}
