/*
 * Sets layout, fonts, colours, default check states and event handlers for the IPMI request grid
 * and the compliance-test tab controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Reflection;
using Common;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace BELBERIA
{
    public partial class MeDiag : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every control field it touches must already be constructed, because it only sets
        /// properties and never creates the controls.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewTextBoxColumn31.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            this.dataGridViewTextBoxColumn31.ReadOnly = true;
            this.dataGridViewTextBoxColumn31.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn42.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewTextBoxColumn42.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn42.FillWeight = 40F;
            this.dataGridViewTextBoxColumn42.HeaderText = "Value [hex]";
            this.dataGridViewTextBoxColumn42.MaxInputLength = 160;
            this.dataGridViewTextBoxColumn42.MinimumWidth = 85;
            this.dataGridViewTextBoxColumn42.Name = "dataGridViewTextBoxColumn42";
            this.dataGridViewTextBoxColumn42.ReadOnly = true;
            this.dataGridViewTextBoxColumn42.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn43.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.NullValue = null;
            this.dataGridViewTextBoxColumn43.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn43.FillWeight = 25F;
            this.dataGridViewTextBoxColumn43.HeaderText = "Bytes";
            this.dataGridViewTextBoxColumn43.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn43.MinimumWidth = 35;
            this.dataGridViewTextBoxColumn43.Name = "dataGridViewTextBoxColumn43";
            this.dataGridViewTextBoxColumn43.ReadOnly = true;
            // 
            // GB_IpmiCmds_GRP
            // 
            this.GB_IpmiCmds_GRP.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.GB_IpmiCmds_GRP.Controls.Add(this.flowLayoutPanelRmcppGroups);
            this.GB_IpmiCmds_GRP.Location = new System.Drawing.Point(561, 6);
            this.GB_IpmiCmds_GRP.Margin = new System.Windows.Forms.Padding(4);
            this.GB_IpmiCmds_GRP.Name = "GB_IpmiCmds_GRP";
            this.GB_IpmiCmds_GRP.Padding = new System.Windows.Forms.Padding(4);
            this.GB_IpmiCmds_GRP.Size = new System.Drawing.Size(297, 116);
            this.GB_IpmiCmds_GRP.TabIndex = 61;
            this.GB_IpmiCmds_GRP.TabStop = false;
            this.GB_IpmiCmds_GRP.Text = "Command Group";
            // 
            // flowLayoutPanelRmcppGroups
            // 
            this.flowLayoutPanelRmcppGroups.Dock = DockStyle.Fill;
            this.flowLayoutPanelRmcppGroups.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanelRmcppGroups.Location = new System.Drawing.Point(4, 17);
            this.flowLayoutPanelRmcppGroups.Name = "flowLayoutPanelRmcppGroups";
            this.flowLayoutPanelRmcppGroups.Size = new System.Drawing.Size(289, 95);
            this.flowLayoutPanelRmcppGroups.TabIndex = 0;
            // 
            // LB_IpmiCmds_RES
            // 
            this.LB_IpmiCmds_RES.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.LB_IpmiCmds_RES.AutoSize = true;
            this.LB_IpmiCmds_RES.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LB_IpmiCmds_RES.Location = new System.Drawing.Point(704, 463);
            this.LB_IpmiCmds_RES.Name = "LB_IpmiCmds_RES";
            this.LB_IpmiCmds_RES.Size = new System.Drawing.Size(176, 15);
            this.LB_IpmiCmds_RES.TabIndex = 56;
            this.LB_IpmiCmds_RES.Text = "ME Response Frame [hex]";
            // 
            // GB_IpmiCmds_CMD
            // 
            this.GB_IpmiCmds_CMD.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.GB_IpmiCmds_CMD.Controls.Add(this.label1);
            this.GB_IpmiCmds_CMD.Controls.Add(this.DG_IpmiCmds_CMDREQ);
            this.GB_IpmiCmds_CMD.Controls.Add(this.COMB_IpmiCmds);
            this.GB_IpmiCmds_CMD.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GB_IpmiCmds_CMD.Location = new System.Drawing.Point(5, 6);
            this.GB_IpmiCmds_CMD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GB_IpmiCmds_CMD.Name = "GB_IpmiCmds_CMD";
            this.GB_IpmiCmds_CMD.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GB_IpmiCmds_CMD.Size = new System.Drawing.Size(551, 192);
            this.GB_IpmiCmds_CMD.TabIndex = 52;
            this.GB_IpmiCmds_CMD.TabStop = false;
            this.GB_IpmiCmds_CMD.Text = "Request";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Command";
            // 
            // DG_IpmiCmds_CMDREQ
            // 
            this.DG_IpmiCmds_CMDREQ.AllowUserToAddRows = false;
            this.DG_IpmiCmds_CMDREQ.AllowUserToDeleteRows = false;
            this.DG_IpmiCmds_CMDREQ.AllowUserToResizeRows = false;
            this.DG_IpmiCmds_CMDREQ.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.DG_IpmiCmds_CMDREQ.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.DG_IpmiCmds_CMDREQ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_IpmiCmds_CMDREQ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn57,
                this.dataGridViewTextBoxColumn58,
                this.dataGridViewTextBoxColumn59});
            this.DG_IpmiCmds_CMDREQ.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DG_IpmiCmds_CMDREQ.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DG_IpmiCmds_CMDREQ.Location = new System.Drawing.Point(7, 50);
            this.DG_IpmiCmds_CMDREQ.Margin = new System.Windows.Forms.Padding(4);
            this.DG_IpmiCmds_CMDREQ.MultiSelect = false;
            this.DG_IpmiCmds_CMDREQ.Name = "DG_IpmiCmds_CMDREQ";
            this.DG_IpmiCmds_CMDREQ.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.DG_IpmiCmds_CMDREQ.RowHeadersVisible = false;
            this.DG_IpmiCmds_CMDREQ.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DG_IpmiCmds_CMDREQ.RowTemplate.Height = 20;
            this.DG_IpmiCmds_CMDREQ.ScrollBars = ScrollBars.Vertical;
            this.DG_IpmiCmds_CMDREQ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DG_IpmiCmds_CMDREQ.Size = new System.Drawing.Size(537, 134);
            this.DG_IpmiCmds_CMDREQ.TabIndex = 37;
            this.DG_IpmiCmds_CMDREQ.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DG_IpmiCmds_EditingControlShowing);
            // 
            // dataGridViewTextBoxColumn57
            // 
            this.dataGridViewTextBoxColumn57.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewTextBoxColumn57.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn57.FillWeight = 40F;
            this.dataGridViewTextBoxColumn57.HeaderText = "Name";
            this.dataGridViewTextBoxColumn57.MaxInputLength = 100;
            this.dataGridViewTextBoxColumn57.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn57.Name = "dataGridViewTextBoxColumn57";
            this.dataGridViewTextBoxColumn57.ReadOnly = true;
            this.dataGridViewTextBoxColumn57.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn57.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn58
            // 
            this.dataGridViewTextBoxColumn58.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewTextBoxColumn58.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn58.FillWeight = 40F;
            this.dataGridViewTextBoxColumn58.HeaderText = "Value [hex]";
            this.dataGridViewTextBoxColumn58.MaxInputLength = 160;
            this.dataGridViewTextBoxColumn58.MinimumWidth = 85;
            this.dataGridViewTextBoxColumn58.Name = "dataGridViewTextBoxColumn58";
            this.dataGridViewTextBoxColumn58.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn58.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn59
            // 
            this.dataGridViewTextBoxColumn59.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.NullValue = null;
            this.dataGridViewTextBoxColumn59.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn59.FillWeight = 25F;
            this.dataGridViewTextBoxColumn59.HeaderText = "Bytes";
            this.dataGridViewTextBoxColumn59.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn59.MinimumWidth = 35;
            this.dataGridViewTextBoxColumn59.Name = "dataGridViewTextBoxColumn59";
            this.dataGridViewTextBoxColumn59.ReadOnly = true;
            this.dataGridViewTextBoxColumn59.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // COMB_IpmiCmds
            // 
            this.COMB_IpmiCmds.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.COMB_IpmiCmds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMB_IpmiCmds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.COMB_IpmiCmds.Location = new System.Drawing.Point(91, 15);
            this.COMB_IpmiCmds.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.COMB_IpmiCmds.Name = "COMB_IpmiCmds";
            this.COMB_IpmiCmds.Size = new System.Drawing.Size(451, 23);
            this.COMB_IpmiCmds.TabIndex = 1;
            this.COMB_IpmiCmds.SelectedIndexChanged += new System.EventHandler(this.COMB_IpmiCmds_SelectedIndexChanged);
            // 
            // LB_IpmiCmds_REQ
            // 
            this.LB_IpmiCmds_REQ.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.LB_IpmiCmds_REQ.AutoSize = true;
            this.LB_IpmiCmds_REQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LB_IpmiCmds_REQ.Location = new System.Drawing.Point(740, 210);
            this.LB_IpmiCmds_REQ.Name = "LB_IpmiCmds_REQ";
            this.LB_IpmiCmds_REQ.Size = new System.Drawing.Size(140, 15);
            this.LB_IpmiCmds_REQ.TabIndex = 59;
            this.LB_IpmiCmds_REQ.Text = "Request Frame [hex]";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.textBox1.Enabled = false;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox1.Location = new System.Drawing.Point(753, 169);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox1.MaxLength = 3;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(40, 21);
            this.textBox1.TabIndex = 54;
            this.textBox1.Visible = false;
            // 
            // BTN_IpmiCmds_RUN
            // 
            this.BTN_IpmiCmds_RUN.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.BTN_IpmiCmds_RUN.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.BTN_IpmiCmds_RUN.Enabled = false;
            this.BTN_IpmiCmds_RUN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BTN_IpmiCmds_RUN.Location = new System.Drawing.Point(563, 165);
            this.BTN_IpmiCmds_RUN.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BTN_IpmiCmds_RUN.Name = "BTN_IpmiCmds_RUN";
            this.BTN_IpmiCmds_RUN.Size = new System.Drawing.Size(87, 30);
            this.BTN_IpmiCmds_RUN.TabIndex = 51;
            this.BTN_IpmiCmds_RUN.Text = "&RUN";
            this.BTN_IpmiCmds_RUN.UseVisualStyleBackColor = false;
            this.BTN_IpmiCmds_RUN.Click += new System.EventHandler(this.BTN_IpmiCmds_RUN_Click);
            // 
            // LAB_IpmiCmds_SEQNR
            // 
            this.LAB_IpmiCmds_SEQNR.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.LAB_IpmiCmds_SEQNR.AutoSize = true;
            this.LAB_IpmiCmds_SEQNR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LAB_IpmiCmds_SEQNR.Location = new System.Drawing.Point(799, 172);
            this.LAB_IpmiCmds_SEQNR.Name = "LAB_IpmiCmds_SEQNR";
            this.LAB_IpmiCmds_SEQNR.Size = new System.Drawing.Size(88, 15);
            this.LAB_IpmiCmds_SEQNR.TabIndex = 53;
            this.LAB_IpmiCmds_SEQNR.Text = "Sequence nr";
            this.LAB_IpmiCmds_SEQNR.Visible = false;
            // 
            // tabPgCmpTests
            // 
            this.tabPgCmpTests.AutoScroll = true;
            this.tabPgCmpTests.BackColor = System.Drawing.Color.Transparent;
            this.tabPgCmpTests.Controls.Add(this.splitContainer3);
            this.tabPgCmpTests.Location = new System.Drawing.Point(4, 22);
            this.tabPgCmpTests.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPgCmpTests.Name = "tabPgCmpTests";
            this.tabPgCmpTests.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPgCmpTests.Size = new System.Drawing.Size(1025, 605);
            this.tabPgCmpTests.TabIndex = 4;
            this.tabPgCmpTests.Text = " Compliance Tests ";
            this.tabPgCmpTests.UseVisualStyleBackColor = true;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(3, 2);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.AutoScroll = true;
            this.splitContainer3.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer3.Panel1.Controls.Add(this.groupBoxCmdLines);
            this.splitContainer3.Panel1.Controls.Add(this.groupBoxExtendedLog);
            this.splitContainer3.Panel1.Controls.Add(this.groupBoxFeatures);
            this.splitContainer3.Panel1.Controls.Add(this.groupBoxTestsGroups);
            this.splitContainer3.Panel1.Controls.Add(this.groupBoxPmStates);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.AutoScroll = true;
            this.splitContainer3.Panel2.Controls.Add(this.BT_CmpTestsBreak);
            this.splitContainer3.Panel2.Controls.Add(this.BT_CmpTests);
            this.splitContainer3.Panel2.Controls.Add(this.AllTests_checkBox);
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer3.Size = new System.Drawing.Size(1019, 601);
            this.splitContainer3.SplitterDistance = 283;
            this.splitContainer3.TabIndex = 47;
            // 
            // groupBoxCmdLines
            // 
            this.groupBoxCmdLines.Controls.Add(this.flowLayoutPanel2);
            this.groupBoxCmdLines.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxCmdLines.Location = new System.Drawing.Point(0, 424);
            this.groupBoxCmdLines.Name = "groupBoxCmdLines";
            this.groupBoxCmdLines.Size = new System.Drawing.Size(266, 391);
            this.groupBoxCmdLines.TabIndex = 46;
            this.groupBoxCmdLines.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.labelCPUPowerLoadAppCmd);
            this.flowLayoutPanel2.Controls.Add(this.textPwrLoadApp);
            this.flowLayoutPanel2.Controls.Add(this.labelMemoryPowerLoadAppCmd);
            this.flowLayoutPanel2.Controls.Add(this.textMemoryPwrLoadApp);
            this.flowLayoutPanel2.Controls.Add(this.lablePwrReadAppCmd);
            this.flowLayoutPanel2.Controls.Add(this.textPowrReadApp);
            this.flowLayoutPanel2.Controls.Add(this.labelTestTimeout);
            this.flowLayoutPanel2.Controls.Add(this.textTestTimeout);
            this.flowLayoutPanel2.Controls.Add(this.labelTestMICexpectedCards);
            this.flowLayoutPanel2.Controls.Add(this.textTestMICexpectedCards);
            this.flowLayoutPanel2.Controls.Add(this.labelTestMICAddressBMC);
            this.flowLayoutPanel2.Controls.Add(this.textTestMICAddressBMC);
            this.flowLayoutPanel2.Controls.Add(this.labelHPIO);
            this.flowLayoutPanel2.Controls.Add(this.textHPIOLoadApp);
            this.flowLayoutPanel2.Controls.Add(this.labelCpuPowerLoadAppHigh);
            this.flowLayoutPanel2.Controls.Add(this.textCpuPowerLoadAppHigh);
            this.flowLayoutPanel2.Controls.Add(this.labelCpuPowerLoadAppMedium);
            this.flowLayoutPanel2.Controls.Add(this.textCpuPowerLoadAppMedium);
            this.flowLayoutPanel2.Controls.Add(this.labelCpuPowerLoadAppLow);
            this.flowLayoutPanel2.Controls.Add(this.textCpuPowerLoadAppLow);
            this.flowLayoutPanel2.Controls.Add(this.labelTpmApp);
            this.flowLayoutPanel2.Controls.Add(this.textTpmApp);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(260, 372);
            this.flowLayoutPanel2.TabIndex = 45;
            // 
            // labelCPUPowerLoadAppCmd
            // 
            this.labelCPUPowerLoadAppCmd.AutoSize = true;
            this.labelCPUPowerLoadAppCmd.BackColor = System.Drawing.Color.Transparent;
            this.labelCPUPowerLoadAppCmd.Location = new System.Drawing.Point(0, 2);
            this.labelCPUPowerLoadAppCmd.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelCPUPowerLoadAppCmd.Name = "labelCPUPowerLoadAppCmd";
            this.labelCPUPowerLoadAppCmd.Size = new System.Drawing.Size(170, 13);
            this.labelCPUPowerLoadAppCmd.TabIndex = 51;
            this.labelCPUPowerLoadAppCmd.Text = "CPU power load application ...30 s";
            this.toolTip2.SetToolTip(this.labelCPUPowerLoadAppCmd, "Application must generate CPU power load on DUT that will last for at least 30 sec" +
                    "onds");
            // 
            // textPwrLoadApp
            // 
            this.textPwrLoadApp.Location = new System.Drawing.Point(0, 15);
            this.textPwrLoadApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textPwrLoadApp.Name = "textPwrLoadApp";
            this.textPwrLoadApp.Size = new System.Drawing.Size(253, 20);
            this.textPwrLoadApp.TabIndex = 49;
            // 
            // labelMemoryPowerLoadAppCmd
            // 
            this.labelMemoryPowerLoadAppCmd.AutoSize = true;
            this.labelMemoryPowerLoadAppCmd.BackColor = System.Drawing.Color.Transparent;
            this.labelMemoryPowerLoadAppCmd.Location = new System.Drawing.Point(0, 39);
            this.labelMemoryPowerLoadAppCmd.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelMemoryPowerLoadAppCmd.Name = "labelMemoryPowerLoadAppCmd";
            this.labelMemoryPowerLoadAppCmd.Size = new System.Drawing.Size(185, 13);
            this.labelMemoryPowerLoadAppCmd.TabIndex = 56;
            this.labelMemoryPowerLoadAppCmd.Text = "Memory power load application ...30 s";
            this.toolTip2.SetToolTip(this.labelMemoryPowerLoadAppCmd, "Application must generate memory power load on DUT that will last for at least 30 " +
                    "seconds");
            // 
            // textMemoryPwrLoadApp
            // 
            this.textMemoryPwrLoadApp.Location = new System.Drawing.Point(0, 52);
            this.textMemoryPwrLoadApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textMemoryPwrLoadApp.Name = "textMemoryPwrLoadApp";
            this.textMemoryPwrLoadApp.Size = new System.Drawing.Size(253, 20);
            this.textMemoryPwrLoadApp.TabIndex = 55;
            // 
            // lablePwrReadAppCmd
            // 
            this.lablePwrReadAppCmd.AutoSize = true;
            this.lablePwrReadAppCmd.BackColor = System.Drawing.Color.Transparent;
            this.lablePwrReadAppCmd.Location = new System.Drawing.Point(0, 76);
            this.lablePwrReadAppCmd.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lablePwrReadAppCmd.Name = "lablePwrReadAppCmd";
            this.lablePwrReadAppCmd.Size = new System.Drawing.Size(173, 13);
            this.lablePwrReadAppCmd.TabIndex = 52;
            this.lablePwrReadAppCmd.Text = "External power analyzer application";
            this.toolTip2.SetToolTip(this.lablePwrReadAppCmd, "Application must have the ability to work in cmd line mode and should return deci" +
                    "mal value of measured power ");
            // 
            // textPowrReadApp
            // 
            this.textPowrReadApp.Location = new System.Drawing.Point(0, 89);
            this.textPowrReadApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textPowrReadApp.Name = "textPowrReadApp";
            this.textPowrReadApp.Size = new System.Drawing.Size(253, 20);
            this.textPowrReadApp.TabIndex = 50;
            // 
            // labelTestTimeout
            // 
            this.labelTestTimeout.AutoSize = true;
            this.labelTestTimeout.BackColor = System.Drawing.Color.Transparent;
            this.labelTestTimeout.Location = new System.Drawing.Point(0, 113);
            this.labelTestTimeout.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelTestTimeout.Name = "labelTestTimeout";
            this.labelTestTimeout.Size = new System.Drawing.Size(166, 13);
            this.labelTestTimeout.TabIndex = 54;
            this.labelTestTimeout.Text = "Compliance Boot Test Timeout [s]";
            this.toolTip2.SetToolTip(this.labelTestTimeout, "Timeout (s) for compliance tests");
            // 
            // textTestTimeout
            // 
            this.textTestTimeout.Location = new System.Drawing.Point(0, 126);
            this.textTestTimeout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textTestTimeout.Name = "textTestTimeout";
            this.textTestTimeout.Size = new System.Drawing.Size(253, 20);
            this.textTestTimeout.TabIndex = 53;
            this.textTestTimeout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textTestTimeout_KeyPress);
            // 
            // labelTestMICexpectedCards
            // 
            this.labelTestMICexpectedCards.AutoSize = true;
            this.labelTestMICexpectedCards.BackColor = System.Drawing.Color.Transparent;
            this.labelTestMICexpectedCards.Location = new System.Drawing.Point(0, 150);
            this.labelTestMICexpectedCards.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelTestMICexpectedCards.Name = "labelTestMICexpectedCards";
            this.labelTestMICexpectedCards.Size = new System.Drawing.Size(156, 13);
            this.labelTestMICexpectedCards.TabIndex = 57;
            this.labelTestMICexpectedCards.Text = "Number of Expected MIC Cards";
            this.toolTip2.SetToolTip(this.labelTestMICexpectedCards, "Number of Expected MIC Cards");
            // 
            // textTestMICexpectedCards
            // 
            this.textTestMICexpectedCards.Location = new System.Drawing.Point(0, 163);
            this.textTestMICexpectedCards.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textTestMICexpectedCards.MaxLength = 2;
            this.textTestMICexpectedCards.Name = "textTestMICexpectedCards";
            this.textTestMICexpectedCards.Size = new System.Drawing.Size(253, 20);
            this.textTestMICexpectedCards.TabIndex = 58;
            this.textTestMICexpectedCards.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textTestMIC_KeyPress);
            // 
            // labelTestMICAddressBMC
            // 
            this.labelTestMICAddressBMC.AutoSize = true;
            this.labelTestMICAddressBMC.BackColor = System.Drawing.Color.Transparent;
            this.labelTestMICAddressBMC.Location = new System.Drawing.Point(0, 187);
            this.labelTestMICAddressBMC.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelTestMICAddressBMC.Name = "labelTestMICAddressBMC";
            this.labelTestMICAddressBMC.Size = new System.Drawing.Size(97, 13);
            this.labelTestMICAddressBMC.TabIndex = 59;
            this.labelTestMICAddressBMC.Text = "BMC Address (hex)";
            this.toolTip2.SetToolTip(this.labelTestMICAddressBMC, "BMC Address (hex)");
            // 
            // textTestMICAddressBMC
            // 
            this.textTestMICAddressBMC.Location = new System.Drawing.Point(0, 200);
            this.textTestMICAddressBMC.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textTestMICAddressBMC.MaxLength = 2;
            this.textTestMICAddressBMC.Name = "textTestMICAddressBMC";
            this.textTestMICAddressBMC.Size = new System.Drawing.Size(253, 20);
            this.textTestMICAddressBMC.TabIndex = 60;
            this.textTestMICAddressBMC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textTestMICAddressBMC_KeyPress);
            // 
            // labelHPIO
            // 
            this.labelHPIO.AutoSize = true;
            this.labelHPIO.BackColor = System.Drawing.Color.Transparent;
            this.labelHPIO.Location = new System.Drawing.Point(0, 224);
            this.labelHPIO.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelHPIO.Name = "labelHPIO";
            this.labelHPIO.Size = new System.Drawing.Size(174, 13);
            this.labelHPIO.TabIndex = 52;
            this.labelHPIO.Text = "HPIO power load application ...30 s";
            this.toolTip2.SetToolTip(this.labelHPIO, "Application must generate HPIO power load on DUT that will last for at least 30 s" +
                    "econds");
            // 
            // textHPIOLoadApp
            // 
            this.textHPIOLoadApp.Location = new System.Drawing.Point(0, 237);
            this.textHPIOLoadApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textHPIOLoadApp.Name = "textHPIOLoadApp";
            this.textHPIOLoadApp.Size = new System.Drawing.Size(253, 20);
            this.textHPIOLoadApp.TabIndex = 53;
            // 
            // labelCpuPowerLoadAppHigh
            // 
            this.labelCpuPowerLoadAppHigh.AutoSize = true;
            this.labelCpuPowerLoadAppHigh.Location = new System.Drawing.Point(3, 259);
            this.labelCpuPowerLoadAppHigh.Name = "labelCpuPowerLoadAppHigh";
            this.labelCpuPowerLoadAppHigh.Size = new System.Drawing.Size(206, 13);
            this.labelCpuPowerLoadAppHigh.TabIndex = 62;
            this.labelCpuPowerLoadAppHigh.Text = "CPU power load app - high workload...30s";
            // 
            // textCpuPowerLoadAppHigh
            // 
            this.textCpuPowerLoadAppHigh.Location = new System.Drawing.Point(0, 272);
            this.textCpuPowerLoadAppHigh.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textCpuPowerLoadAppHigh.Name = "textCpuPowerLoadAppHigh";
            this.textCpuPowerLoadAppHigh.Size = new System.Drawing.Size(250, 20);
            this.textCpuPowerLoadAppHigh.TabIndex = 61;
            // 
            // labelCpuPowerLoadAppMedium
            // 
            this.labelCpuPowerLoadAppMedium.AutoSize = true;
            this.labelCpuPowerLoadAppMedium.Location = new System.Drawing.Point(3, 294);
            this.labelCpuPowerLoadAppMedium.Name = "labelCpuPowerLoadAppMedium";
            this.labelCpuPowerLoadAppMedium.Size = new System.Drawing.Size(225, 13);
            this.labelCpuPowerLoadAppMedium.TabIndex = 64;
            this.labelCpuPowerLoadAppMedium.Text = "CPU power load app - medium workload ...30s";
            // 
            // textCpuPowerLoadAppMedium
            // 
            this.textCpuPowerLoadAppMedium.Location = new System.Drawing.Point(0, 307);
            this.textCpuPowerLoadAppMedium.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textCpuPowerLoadAppMedium.Name = "textCpuPowerLoadAppMedium";
            this.textCpuPowerLoadAppMedium.Size = new System.Drawing.Size(250, 20);
            this.textCpuPowerLoadAppMedium.TabIndex = 63;
            // 
            // labelCpuPowerLoadAppLow
            // 
            this.labelCpuPowerLoadAppLow.AutoSize = true;
            this.labelCpuPowerLoadAppLow.Location = new System.Drawing.Point(3, 329);
            this.labelCpuPowerLoadAppLow.Name = "labelCpuPowerLoadAppLow";
            this.labelCpuPowerLoadAppLow.Size = new System.Drawing.Size(205, 13);
            this.labelCpuPowerLoadAppLow.TabIndex = 66;
            this.labelCpuPowerLoadAppLow.Text = "CPU power load app - low workload ...30s";
            // 
            // textCpuPowerLoadAppLow
            // 
            this.textCpuPowerLoadAppLow.Location = new System.Drawing.Point(0, 342);
            this.textCpuPowerLoadAppLow.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textCpuPowerLoadAppLow.Name = "textCpuPowerLoadAppLow";
            this.textCpuPowerLoadAppLow.Size = new System.Drawing.Size(250, 20);
            this.textCpuPowerLoadAppLow.TabIndex = 65;
            // 
            // labelTpmApp
            // 
            this.labelTpmApp.AutoSize = true;
            this.labelTpmApp.BackColor = System.Drawing.Color.Transparent;
            this.labelTpmApp.Location = new System.Drawing.Point(0, 366);
            this.labelTpmApp.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelTpmApp.Name = "labelTpmApp";
            this.labelTpmApp.Size = new System.Drawing.Size(154, 13);
            this.labelTpmApp.TabIndex = 52;
            this.labelTpmApp.Text = "Trusted Platform Module (TPM)";
            this.toolTip2.SetToolTip(this.labelTpmApp, "Application must have the ability to work in cmd line mode and should return deci" +
                    "mal value of measured power ");
            // 
            // textTpmApp
            // 
            this.textTpmApp.Location = new System.Drawing.Point(0, 379);
            this.textTpmApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.textTpmApp.Name = "textTpmApp";
            this.textTpmApp.Size = new System.Drawing.Size(253, 20);
            this.textTpmApp.TabIndex = 51;
            // 
            // groupBoxExtendedLog
            // 
            this.groupBoxExtendedLog.Controls.Add(this.checkBoxGenerateLog);
            this.groupBoxExtendedLog.Controls.Add(this.checkBoxShowLog);
            this.groupBoxExtendedLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxExtendedLog.Location = new System.Drawing.Point(0, 350);
            this.groupBoxExtendedLog.Name = "groupBoxExtendedLog";
            this.groupBoxExtendedLog.Size = new System.Drawing.Size(266, 74);
            this.groupBoxExtendedLog.TabIndex = 46;
            this.groupBoxExtendedLog.TabStop = false;
            this.groupBoxExtendedLog.Text = "Extended log and reporting";
            // 
            // checkBoxGenerateLog
            // 
            this.checkBoxGenerateLog.AutoSize = true;
            this.checkBoxGenerateLog.Location = new System.Drawing.Point(6, 47);
            this.checkBoxGenerateLog.Name = "checkBoxGenerateLog";
            this.checkBoxGenerateLog.Size = new System.Drawing.Size(196, 17);
            this.checkBoxGenerateLog.TabIndex = 1;
            this.checkBoxGenerateLog.Text = "Generate extended report after tests";
            this.checkBoxGenerateLog.UseVisualStyleBackColor = true;
            this.checkBoxGenerateLog.CheckedChanged += new System.EventHandler(checkBoxGenerateLog_CheckedChanged);
            // 
            // checkBoxShowLog
            // 
            this.checkBoxShowLog.AutoSize = true;
            this.checkBoxShowLog.Location = new System.Drawing.Point(6, 21);
            this.checkBoxShowLog.Name = "checkBoxShowLog";
            this.checkBoxShowLog.Size = new System.Drawing.Size(117, 17);
            this.checkBoxShowLog.TabIndex = 0;
            this.checkBoxShowLog.Text = "Show extended log";
            this.checkBoxShowLog.UseVisualStyleBackColor = true;
            this.checkBoxShowLog.CheckedChanged += new System.EventHandler(checkBoxShowLog_CheckedChanged);
            // 
            // groupBoxFeatures
            // 
            this.groupBoxFeatures.AutoSize = true;
            this.groupBoxFeatures.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxFeatures.Controls.Add(this.labelFeatures);
            this.groupBoxFeatures.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFeatures.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxFeatures.Location = new System.Drawing.Point(0, 302);
            this.groupBoxFeatures.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxFeatures.Name = "groupBoxFeatures";
            this.groupBoxFeatures.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxFeatures.Size = new System.Drawing.Size(266, 48);
            this.groupBoxFeatures.TabIndex = 44;
            this.groupBoxFeatures.TabStop = false;
            this.groupBoxFeatures.Text = "Features";
            // 
            // labelFeatures
            // 
            this.labelFeatures.AutoSize = true;
            this.labelFeatures.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFeatures.Location = new System.Drawing.Point(7, 19);
            this.labelFeatures.Name = "labelFeatures";
            this.labelFeatures.Size = new System.Drawing.Size(48, 13);
            this.labelFeatures.TabIndex = 54;
            this.labelFeatures.Text = "Features";
            // 
            // groupBoxTestsGroups
            // 
            this.groupBoxTestsGroups.Controls.Add(this.complianceTestGroupTableLayout);
            this.groupBoxTestsGroups.Controls.Add(this.checkBox4);
            this.groupBoxTestsGroups.Controls.Add(this.checkBox5);
            this.groupBoxTestsGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxTestsGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxTestsGroups.Location = new System.Drawing.Point(0, 72);
            this.groupBoxTestsGroups.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxTestsGroups.Name = "groupBoxTestsGroups";
            this.groupBoxTestsGroups.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxTestsGroups.Size = new System.Drawing.Size(266, 230);
            this.groupBoxTestsGroups.TabIndex = 44;
            this.groupBoxTestsGroups.TabStop = false;
            this.groupBoxTestsGroups.Text = "Tests Groups";
            // 
            // complianceTestGroupTableLayout
            // 
            this.complianceTestGroupTableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.complianceTestGroupTableLayout.ColumnCount = 2;
            this.complianceTestGroupTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.complianceTestGroupTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpBIOSMessages, 0, 0);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpFwStatus, 0, 1);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpPTUGroup, 1, 5);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpPTASGroup, 0, 6);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpMICRBGroup, 1, 4);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpPwrStates, 0, 2);
            this.complianceTestGroupTableLayout.Controls.Add(this.CUPS, 1, 3);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpNMCRBGroup, 0, 3);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpRMSDCGroup, 1, 2);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpPECIGroup, 0, 5);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpBSGroup, 1, 1);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpNMGroup, 0, 4);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpMCTPGroup, 1, 0);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpSiEnGroup, 0, 7);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxNMOptional, 1, 6);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpSmartClst, 1, 7);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpPTTGroup, 1, 9);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpBtGGroup, 0, 9);
            this.complianceTestGroupTableLayout.Controls.Add(this.checkBoxTstGrpFDVGroup, 1, 8);
            
            this.complianceTestGroupTableLayout.Location = new System.Drawing.Point(8, 19);
            this.complianceTestGroupTableLayout.Name = "complianceTestGroupTableLayout";
            this.complianceTestGroupTableLayout.RowCount = 10;
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.complianceTestGroupTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            
            this.complianceTestGroupTableLayout.Size = new System.Drawing.Size(268, 230);
            this.complianceTestGroupTableLayout.TabIndex = 55;
            // 
            // checkBoxTstGrpBIOSMessages
            // 
            this.checkBoxTstGrpBIOSMessages.AutoSize = true;
            this.checkBoxTstGrpBIOSMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxTstGrpBIOSMessages.Location = new System.Drawing.Point(1, 1);
            this.checkBoxTstGrpBIOSMessages.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpBIOSMessages.Name = "checkBoxTstGrpBIOSMessages";
            this.checkBoxTstGrpBIOSMessages.Size = new System.Drawing.Size(114, 19);
            this.checkBoxTstGrpBIOSMessages.TabIndex = 43;
            this.checkBoxTstGrpBIOSMessages.Text = "BIOS Messages";
            this.checkBoxTstGrpBIOSMessages.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpBIOSMessages.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpFwStatus
            //
            this.checkBoxTstGrpFwStatus.AutoSize = true;
            this.checkBoxTstGrpFwStatus.Checked = true;
            this.checkBoxTstGrpFwStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTstGrpFwStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxTstGrpFwStatus.Location = new System.Drawing.Point(1, 22);
            this.checkBoxTstGrpFwStatus.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpFwStatus.Name = "checkBoxTstGrpFwStatus";
            this.checkBoxTstGrpFwStatus.Size = new System.Drawing.Size(115, 19);
            this.checkBoxTstGrpFwStatus.TabIndex = 35;
            this.checkBoxTstGrpFwStatus.Text = "Firmware Status";
            this.checkBoxTstGrpFwStatus.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpFwStatus.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpPTUGroup
            // 
            this.checkBoxTstGrpPTUGroup.AutoSize = true;
            this.checkBoxTstGrpPTUGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpPTUGroup.Location = new System.Drawing.Point(135, 106);
            this.checkBoxTstGrpPTUGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpPTUGroup.Name = "checkBoxTstGrpPTUGroup";
            this.checkBoxTstGrpPTUGroup.Size = new System.Drawing.Size(50, 19);
            this.checkBoxTstGrpPTUGroup.TabIndex = 52;
            this.checkBoxTstGrpPTUGroup.Text = "PTU";
            this.checkBoxTstGrpPTUGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpPTUGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpPTASGroup
            // 
            this.checkBoxTstGrpPTASGroup.AutoSize = true;
            this.checkBoxTstGrpPTASGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpPTASGroup.Location = new System.Drawing.Point(1, 127);
            this.checkBoxTstGrpPTASGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpPTASGroup.Name = "checkBoxTstGrpPTASGroup";
            this.checkBoxTstGrpPTASGroup.Size = new System.Drawing.Size(56, 19);
            this.checkBoxTstGrpPTASGroup.TabIndex = 53;
            this.checkBoxTstGrpPTASGroup.Text = "PTAS";
            this.checkBoxTstGrpPTASGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpPTASGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpMICRBGroup
            // 
            this.checkBoxTstGrpMICRBGroup.AutoSize = true;
            this.checkBoxTstGrpMICRBGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpMICRBGroup.Location = new System.Drawing.Point(135, 85);
            this.checkBoxTstGrpMICRBGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpMICRBGroup.Name = "checkBoxTstGrpMICRBGroup";
            this.checkBoxTstGrpMICRBGroup.Size = new System.Drawing.Size(48, 19);
            this.checkBoxTstGrpMICRBGroup.TabIndex = 49;
            this.checkBoxTstGrpMICRBGroup.Text = "MIC";
            this.checkBoxTstGrpMICRBGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpMICRBGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpPwrStates
            // 
            this.checkBoxTstGrpPwrStates.AutoSize = true;
            this.checkBoxTstGrpPwrStates.Checked = true;
            this.checkBoxTstGrpPwrStates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTstGrpPwrStates.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxTstGrpPwrStates.Location = new System.Drawing.Point(1, 43);
            this.checkBoxTstGrpPwrStates.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpPwrStates.Name = "checkBoxTstGrpPwrStates";
            this.checkBoxTstGrpPwrStates.Size = new System.Drawing.Size(98, 19);
            this.checkBoxTstGrpPwrStates.TabIndex = 36;
            this.checkBoxTstGrpPwrStates.Text = "Power States";
            this.checkBoxTstGrpPwrStates.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpPwrStates.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // CUPS
            // 
            this.CUPS.AutoSize = true;
            this.CUPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.CUPS.Location = new System.Drawing.Point(135, 64);
            this.CUPS.Margin = new System.Windows.Forms.Padding(1);
            this.CUPS.Name = "CUPS";
            this.CUPS.Size = new System.Drawing.Size(59, 19);
            this.CUPS.TabIndex = 48;
            this.CUPS.Text = "CUPS";
            this.CUPS.UseVisualStyleBackColor = true;
            this.CUPS.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpNMCRBGroup
            // 
            this.checkBoxTstGrpNMCRBGroup.AutoSize = true;
            this.checkBoxTstGrpNMCRBGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxTstGrpNMCRBGroup.Location = new System.Drawing.Point(1, 64);
            this.checkBoxTstGrpNMCRBGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpNMCRBGroup.Name = "checkBoxTstGrpNMCRBGroup";
            this.checkBoxTstGrpNMCRBGroup.Size = new System.Drawing.Size(71, 19);
            this.checkBoxTstGrpNMCRBGroup.TabIndex = 44;
            this.checkBoxTstGrpNMCRBGroup.Text = "NMCRB";
            this.checkBoxTstGrpNMCRBGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpNMCRBGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpRMSDCGroup
            // 
            this.checkBoxTstGrpRMSDCGroup.AutoSize = true;
            this.checkBoxTstGrpRMSDCGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpRMSDCGroup.Location = new System.Drawing.Point(135, 43);
            this.checkBoxTstGrpRMSDCGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpRMSDCGroup.Name = "checkBoxTstGrpRMSDCGroup";
            this.checkBoxTstGrpRMSDCGroup.Size = new System.Drawing.Size(117, 19);
            this.checkBoxTstGrpRMSDCGroup.TabIndex = 47;
            this.checkBoxTstGrpRMSDCGroup.Text = "Remote BELBERIA";
            this.checkBoxTstGrpRMSDCGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpRMSDCGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpPECIGroup
            // 
            this.checkBoxTstGrpPECIGroup.AutoSize = true;
            this.checkBoxTstGrpPECIGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpPECIGroup.Location = new System.Drawing.Point(1, 106);
            this.checkBoxTstGrpPECIGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpPECIGroup.Name = "checkBoxTstGrpPECIGroup";
            this.checkBoxTstGrpPECIGroup.Size = new System.Drawing.Size(53, 19);
            this.checkBoxTstGrpPECIGroup.TabIndex = 51;
            this.checkBoxTstGrpPECIGroup.Text = "PECI";
            this.checkBoxTstGrpPECIGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpPECIGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpBSGroup
            // 
            this.checkBoxTstGrpBSGroup.AutoSize = true;
            this.checkBoxTstGrpBSGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpBSGroup.Location = new System.Drawing.Point(135, 22);
            this.checkBoxTstGrpBSGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpBSGroup.Name = "checkBoxTstGrpBSGroup";
            this.checkBoxTstGrpBSGroup.Size = new System.Drawing.Size(97, 19);
            this.checkBoxTstGrpBSGroup.TabIndex = 46;
            this.checkBoxTstGrpBSGroup.Text = "Base System";
            this.checkBoxTstGrpBSGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpBSGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpNMGroup
            // 
            this.checkBoxTstGrpNMGroup.AutoSize = true;
            this.checkBoxTstGrpNMGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpNMGroup.Location = new System.Drawing.Point(1, 85);
            this.checkBoxTstGrpNMGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpNMGroup.Name = "checkBoxTstGrpNMGroup";
            this.checkBoxTstGrpNMGroup.Size = new System.Drawing.Size(46, 19);
            this.checkBoxTstGrpNMGroup.TabIndex = 50;
            this.checkBoxTstGrpNMGroup.Text = "NM";
            this.checkBoxTstGrpNMGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpNMGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpMCTPGroup
            // 
            this.checkBoxTstGrpMCTPGroup.AutoSize = true;
            this.checkBoxTstGrpMCTPGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpMCTPGroup.Location = new System.Drawing.Point(135, 1);
            this.checkBoxTstGrpMCTPGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpMCTPGroup.Name = "checkBoxTstGrpMCTPGroup";
            this.checkBoxTstGrpMCTPGroup.Size = new System.Drawing.Size(60, 19);
            this.checkBoxTstGrpMCTPGroup.TabIndex = 45;
            this.checkBoxTstGrpMCTPGroup.Text = "MCTP";
            this.checkBoxTstGrpMCTPGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpMCTPGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpSiEnGroup
            // 
            this.checkBoxTstGrpSiEnGroup.AutoSize = true;
            this.checkBoxTstGrpSiEnGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxTstGrpSiEnGroup.Location = new System.Drawing.Point(1, 148);
            this.checkBoxTstGrpSiEnGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpSiEnGroup.Name = "checkBoxTstGrpSiEnGroup";
            this.checkBoxTstGrpSiEnGroup.Size = new System.Drawing.Size(52, 19);
            this.checkBoxTstGrpSiEnGroup.TabIndex = 45;
            this.checkBoxTstGrpSiEnGroup.Text = "SiEn";
            this.checkBoxTstGrpSiEnGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpSiEnGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxNMOptional
            // 
            this.checkBoxNMOptional.AutoSize = true;
            this.checkBoxNMOptional.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkBoxNMOptional.Location = new System.Drawing.Point(135, 127);
            this.checkBoxNMOptional.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxNMOptional.Name = "checkBoxNMOptional";
            this.checkBoxNMOptional.Size = new System.Drawing.Size(95, 19);
            this.checkBoxNMOptional.TabIndex = 54;
            this.checkBoxNMOptional.Text = "NM Optional";
            this.checkBoxNMOptional.UseVisualStyleBackColor = true;
            this.checkBoxNMOptional.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpSmartClst
            // 
            this.checkBoxTstGrpSmartClst.AutoSize = true;
            this.checkBoxTstGrpSmartClst.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxTstGrpSmartClst.Location = new System.Drawing.Point(135, 148);
            this.checkBoxTstGrpSmartClst.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpSmartClst.Name = "checkBoxTstGrpSmartClst";
            this.checkBoxTstGrpSmartClst.Size = new System.Drawing.Size(98, 19);
            this.checkBoxTstGrpSmartClst.TabIndex = 55;
            this.checkBoxTstGrpSmartClst.Text = "SmaRT&CLST";
            this.checkBoxTstGrpSmartClst.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpSmartClst.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpPTTGroup
            // 
            this.checkBoxTstGrpPTTGroup.AutoSize = true;
            this.checkBoxTstGrpPTTGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxTstGrpPTTGroup.Location = new System.Drawing.Point(135, 190);
            this.checkBoxTstGrpPTTGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpPTTGroup.Name = "checkBoxTstGrpPTTGroup";
            this.checkBoxTstGrpPTTGroup.Size = new System.Drawing.Size(48, 19);
            this.checkBoxTstGrpPTTGroup.TabIndex = 56;
            this.checkBoxTstGrpPTTGroup.Text = "PTT";
            this.checkBoxTstGrpPTTGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpPTTGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpBtGGroup
            // 
            this.checkBoxTstGrpBtGGroup.AutoSize = true;
            this.checkBoxTstGrpBtGGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxTstGrpBtGGroup.Location = new System.Drawing.Point(1, 190);
            this.checkBoxTstGrpBtGGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpBtGGroup.Name = "checkBoxTstGrpBtGGroup";
            this.checkBoxTstGrpBtGGroup.Size = new System.Drawing.Size(50, 19);
            this.checkBoxTstGrpBtGGroup.TabIndex = 56;
            this.checkBoxTstGrpBtGGroup.Text = "BTG";
            this.checkBoxTstGrpBtGGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpBtGGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBoxTstGrpFDVGroup
            // 
            this.checkBoxTstGrpFDVGroup.AutoSize = true;
            this.checkBoxTstGrpFDVGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxTstGrpFDVGroup.Location = new System.Drawing.Point(135, 169);
            this.checkBoxTstGrpFDVGroup.Margin = new System.Windows.Forms.Padding(1);
            this.checkBoxTstGrpFDVGroup.Name = "checkBoxTstGrpFDVGroup";
            this.checkBoxTstGrpFDVGroup.Size = new System.Drawing.Size(49, 19);
            this.checkBoxTstGrpFDVGroup.TabIndex = 56;
            this.checkBoxTstGrpFDVGroup.Text = "FDV";
            this.checkBoxTstGrpFDVGroup.UseVisualStyleBackColor = true;
            this.checkBoxTstGrpFDVGroup.Click += new System.EventHandler(this.checkBoxTstGrp_Click);
            // 
            // checkBox4
            //
            this.checkBox4.AutoSize = true;
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBox4.Location = new System.Drawing.Point(25, 244);
            this.checkBox4.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(82, 19);
            this.checkBox4.TabIndex = 42;
            this.checkBox4.Text = "Always On";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Checked = true;
            this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBox5.Location = new System.Drawing.Point(25, 224);
            this.checkBox5.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(86, 19);
            this.checkBox5.TabIndex = 41;
            this.checkBox5.Text = "S0/S1 Only";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // groupBoxPmStates
            // 
            this.groupBoxPmStates.Controls.Add(this.checkBoxAlwaysOn);
            this.groupBoxPmStates.Controls.Add(this.checkBoxS0S1only);
            this.groupBoxPmStates.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxPmStates.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxPmStates.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPmStates.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxPmStates.Name = "groupBoxPmStates";
            this.groupBoxPmStates.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxPmStates.Size = new System.Drawing.Size(266, 72);
            this.groupBoxPmStates.TabIndex = 42;
            this.groupBoxPmStates.TabStop = false;
            this.groupBoxPmStates.Text = "PM States";
            // 
            // checkBoxAlwaysOn
            //
            this.checkBoxAlwaysOn.AutoSize = true;
            this.checkBoxAlwaysOn.Checked = true;
            this.checkBoxAlwaysOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAlwaysOn.Enabled = false;
            this.checkBoxAlwaysOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxAlwaysOn.Location = new System.Drawing.Point(8, 43);
            this.checkBoxAlwaysOn.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxAlwaysOn.Name = "checkBoxAlwaysOn";
            this.checkBoxAlwaysOn.Size = new System.Drawing.Size(82, 19);
            this.checkBoxAlwaysOn.TabIndex = 42;
            this.checkBoxAlwaysOn.Text = "Always On";
            this.checkBoxAlwaysOn.UseVisualStyleBackColor = true;
            // 
            // checkBoxS0S1only
            // 
            this.checkBoxS0S1only.AutoSize = true;
            this.checkBoxS0S1only.Checked = true;
            this.checkBoxS0S1only.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxS0S1only.Enabled = false;
            this.checkBoxS0S1only.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxS0S1only.Location = new System.Drawing.Point(8, 23);
            this.checkBoxS0S1only.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxS0S1only.Name = "checkBoxS0S1only";
            this.checkBoxS0S1only.Size = new System.Drawing.Size(86, 19);
            this.checkBoxS0S1only.TabIndex = 41;
            this.checkBoxS0S1only.Text = "S0/S1 Only";
            this.checkBoxS0S1only.UseVisualStyleBackColor = true;
            // 
            // BT_CmpTestsBreak
            // 
            this.BT_CmpTestsBreak.BackColor = System.Drawing.Color.Crimson;
            this.BT_CmpTestsBreak.Enabled = false;
            this.BT_CmpTestsBreak.ForeColor = System.Drawing.Color.Black;
            this.BT_CmpTestsBreak.Location = new System.Drawing.Point(216, 2);
            this.BT_CmpTestsBreak.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BT_CmpTestsBreak.Name = "BT_CmpTestsBreak";
            this.BT_CmpTestsBreak.Size = new System.Drawing.Size(57, 30);
            this.BT_CmpTestsBreak.TabIndex = 44;
            this.BT_CmpTestsBreak.Text = "Break";
            this.BT_CmpTestsBreak.UseVisualStyleBackColor = false;
            this.BT_CmpTestsBreak.Click += new System.EventHandler(this.BT_CmpTestsBreak_Click);
            // 
            // BT_CmpTests
            // 
            this.BT_CmpTests.BackColor = System.Drawing.Color.MediumSeaGreen;
            this.BT_CmpTests.Enabled = false;
            this.BT_CmpTests.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_CmpTests.ForeColor = System.Drawing.Color.Black;
            this.BT_CmpTests.Location = new System.Drawing.Point(140, 2);
            this.BT_CmpTests.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BT_CmpTests.Name = "BT_CmpTests";
            this.BT_CmpTests.Size = new System.Drawing.Size(57, 30);
            this.BT_CmpTests.TabIndex = 41;
            this.BT_CmpTests.Text = "Run";
            this.BT_CmpTests.UseVisualStyleBackColor = false;
            this.BT_CmpTests.Click += new System.EventHandler(this.BT_CmpTests_Click);
            // 
            // AllTests_checkBox
            // 
            this.AllTests_checkBox.AutoSize = true;
            this.AllTests_checkBox.Location = new System.Drawing.Point(3, 8);
            this.AllTests_checkBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.AllTests_checkBox.Name = "AllTests_checkBox";
            this.AllTests_checkBox.Size = new System.Drawing.Size(70, 17);
            this.AllTests_checkBox.TabIndex = 40;
            this.AllTests_checkBox.Text = "Select All";
            this.AllTests_checkBox.UseVisualStyleBackColor = true;
            this.AllTests_checkBox.Click += new System.EventHandler(this.AllTests_checkBox_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(3, 36);
        }
    }
}
