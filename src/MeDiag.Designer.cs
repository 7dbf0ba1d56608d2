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
using FpfCfgLib;
using GenSupportLib;
using MEDiagLib;
using System.Reflection;
using static MEManufClass.MEManufLib;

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
            this.buttonInfoControl.Size = new System.Drawing.Size(111, HECI_LAST_FIXED_ADDRESS);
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
    }
}
