/*
 * Modal dialog that lets the user pick a communication channel. Each of the six channel buttons
 * stores a ChannelType in SelectedInterface and closes the form with OK, while Cancel closes it
 * with No. Read-only text boxes next to the buttons describe each channel. Callers should read
 * SelectedInterface only after an OK result, because Cancel leaves it unchanged.
 */
using System;
using System.Windows.Forms;
using Common.Communication;

namespace BELBERIA
{
    public class InterfaceSelect : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSMBus;
        private System.Windows.Forms.Button buttonHECI;
        private System.Windows.Forms.Button buttonRMCPP;
        private System.Windows.Forms.Button buttonIPMB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Button buttonAgent;
        private System.Windows.Forms.Button buttonEPO;
        private System.Windows.Forms.TextBox textBox6;

        /// <summary>
        /// CTOR
        /// </summary>
        public InterfaceSelect()
        {
            // Creates all the controls and wires up the click handlers; this must run before the
            // form is shown.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent, so this check skips it, and
            // base.Dispose releases the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are created and placed, so the form lays itself
        /// out once, at ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSMBus = new System.Windows.Forms.Button();
            this.buttonHECI = new System.Windows.Forms.Button();
            this.buttonRMCPP = new System.Windows.Forms.Button();
            this.buttonIPMB = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.buttonAgent = new System.Windows.Forms.Button();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.buttonEPO = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.Location = new System.Drawing.Point(388, 301);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 30);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSMBus
            // 
            this.buttonSMBus.Location = new System.Drawing.Point(12, 121);
            this.buttonSMBus.Name = "buttonSMBus";
            this.buttonSMBus.Size = new System.Drawing.Size(146, 30);
            this.buttonSMBus.TabIndex = 3;
            this.buttonSMBus.Text = "SMBus";
            this.buttonSMBus.UseVisualStyleBackColor = true;
            this.buttonSMBus.Click += new System.EventHandler(this.buttonSMBus_Click);
            // 
            // buttonHECI
            // 
            this.buttonHECI.Location = new System.Drawing.Point(164, 121);
            this.buttonHECI.Name = "buttonHECI";
            this.buttonHECI.Size = new System.Drawing.Size(146, 30);
            this.buttonHECI.TabIndex = 4;
            this.buttonHECI.Text = "HECI";
            this.buttonHECI.UseVisualStyleBackColor = true;
            this.buttonHECI.Click += new System.EventHandler(this.buttonHECI_Click);
            // 
            // buttonRMCPP
            // 
            this.buttonRMCPP.Location = new System.Drawing.Point(12, 249);
            this.buttonRMCPP.Name = "buttonRMCPP";
            this.buttonRMCPP.Size = new System.Drawing.Size(146, 30);
            this.buttonRMCPP.TabIndex = 5;
            this.buttonRMCPP.Text = "RMCPP";
            this.buttonRMCPP.UseVisualStyleBackColor = true;
            this.buttonRMCPP.Click += new System.EventHandler(this.buttonRMCPP_Click);
            // 
            // buttonIPMB
            // 
            this.buttonIPMB.Location = new System.Drawing.Point(164, 249);
            this.buttonIPMB.Name = "buttonIPMB";
            this.buttonIPMB.Size = new System.Drawing.Size(146, 30);
            this.buttonIPMB.TabIndex = 6;
            this.buttonIPMB.Text = "IPMB";
            this.buttonIPMB.UseVisualStyleBackColor = true;
            this.buttonIPMB.Click += new System.EventHandler(this.buttonIPMB_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(179, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 18);
            this.label1.TabIndex = 7;
            this.label1.Text = "Select Interface";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBox1.Location = new System.Drawing.Point(12, 40);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(147, 75);
            this.textBox1.TabIndex = 8;
            this.textBox1.Text = "SMBus - allows the user to connect to the ME with the means of SMBus. It needs to have Aardvark device connected to the platform.";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBox2.Location = new System.Drawing.Point(164, 40);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(147, 75);
            this.textBox2.TabIndex = 9;
            this.textBox2.Text = "HECI - allows the user to connect to the ME from the actual platform. It needs a Windows x64 OS and x64 BELBERIA.";
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBox3.Location = new System.Drawing.Point(12, 157);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(147, 86);
            this.textBox3.TabIndex = 10;
            this.textBox3.Text = "RMCPP - allows the user to connect to the platform  through LAN. Additional configuration fields needs to be filled before connection takes place.";
            // 
            // textBox4
            // 
            this.textBox4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBox4.Location = new System.Drawing.Point(164, 157);
            this.textBox4.Multiline = true;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(147, 86);
            this.textBox4.TabIndex = 11;
            this.textBox4.Text = "IPMB - allows the user to connect to the ME with the means of IPMB. It needs to have Aardvark device connected to the platform.";
            // 
            // textBox5
            // 
            this.textBox5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBox5.Location = new System.Drawing.Point(316, 40);
            this.textBox5.Multiline = true;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(147, 75);
            this.textBox5.TabIndex = 13;
            this.textBox5.Text = "Agent - allows the user to connect to the platform  through TCP/IP connection. It needs Remote Agent running on the platform.";
            // 
            // buttonAgent
            // 
            this.buttonAgent.Location = new System.Drawing.Point(316, 121);
            this.buttonAgent.Name = "buttonAgent";
            this.buttonAgent.Size = new System.Drawing.Size(146, 30);
            this.buttonAgent.TabIndex = 12;
            this.buttonAgent.Text = "Agent";
            this.buttonAgent.UseVisualStyleBackColor = true;
            this.buttonAgent.Click += new System.EventHandler(this.buttonAgent_Click);
            // 
            // textBox6
            // 
            this.textBox6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBox6.Location = new System.Drawing.Point(316, 157);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(147, 86);
            this.textBox6.TabIndex = 13;
            this.textBox6.Text = "EPO - allows the user to connect to the ME with the means of IPMI over EC Channel. It needs to have P2SB device listed on PCI to connect to the platform.";
            // 
            // buttonEPO
            // 
            this.buttonEPO.Location = new System.Drawing.Point(316, 249);
            this.buttonEPO.Name = "buttonEPO";
            this.buttonEPO.Size = new System.Drawing.Size(146, 30);
            this.buttonEPO.TabIndex = 12;
            this.buttonEPO.Text = "IPMI over EC";
            this.buttonEPO.UseVisualStyleBackColor = true;
            this.buttonEPO.Click += new System.EventHandler(this.buttonIPMIoverEC_Click);
            // 
            // InterfaceSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 343);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.buttonEPO);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.buttonAgent);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonIPMB);
            this.Controls.Add(this.buttonRMCPP);
            this.Controls.Add(this.buttonHECI);
            this.Controls.Add(this.buttonSMBus);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterfaceSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BELBERIA - Select Interface";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Cancel button handling
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; the caller gets No rather than
            // Cancel.
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Selected channel
        /// </summary>
        public ChannelType SelectedInterface { get; private set; }

        /// <summary>
        /// SMBus button
        /// </summary>
        private void buttonSMBus_Click(object sender, EventArgs e)
        {
            // Each handler sets SelectedInterface before DialogResult, so the value is in place by
            // the time the dialog closes.
            SelectedInterface = ChannelType.SMBUS;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// HECI button
        /// </summary>
        private void buttonHECI_Click(object sender, EventArgs e)
        {
            SelectedInterface = ChannelType.HECI;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// RMCPP
        /// </summary>
        private void buttonRMCPP_Click(object sender, EventArgs e)
        {
            SelectedInterface = ChannelType.RMCPP;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// IPMB
        /// </summary>
        private void buttonIPMB_Click(object sender, EventArgs e)
        {
            SelectedInterface = ChannelType.IPMB;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Agent Channel
        /// </summary>
        private void buttonAgent_Click(object sender, EventArgs e)
        {
            SelectedInterface = ChannelType.AGENT;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// IPMI over EC
        /// </summary>
        private void buttonIPMIoverEC_Click(object sender, EventArgs e)
        {
            // The button labelled "IPMI over EC" maps to ChannelType.IPMI_EC.
            SelectedInterface = ChannelType.IPMI_EC;
            DialogResult = DialogResult.OK;
        }
    }
}
