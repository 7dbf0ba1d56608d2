namespace BELBERIA
{
    partial class ConfigAA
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.AA_ports = new System.Windows.Forms.ListView();
            this.port = new System.Windows.Forms.ColumnHeader();
            this.fw = new System.Windows.Forms.ColumnHeader();
            this.sw = new System.Windows.Forms.ColumnHeader();
            this.aa_id = new System.Windows.Forms.ColumnHeader();
            this.RECONN_CB = new System.Windows.Forms.CheckBox();
            this.Cancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.AA_ports);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.RECONN_CB);
            this.splitContainer1.Panel2.Controls.Add(this.Cancel);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Size = new System.Drawing.Size(236, 184);
            this.splitContainer1.SplitterDistance = 116;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 0;
            // 
            // AA_ports
            // 
            this.AA_ports.AllowColumnReorder = true;
            this.AA_ports.AutoArrange = false;
            this.AA_ports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.port,
            this.fw,
            this.sw,
            this.aa_id});
            this.AA_ports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AA_ports.FullRowSelect = true;
            this.AA_ports.GridLines = true;
            this.AA_ports.HideSelection = false;
            this.AA_ports.Location = new System.Drawing.Point(0, 0);
            this.AA_ports.Margin = new System.Windows.Forms.Padding(1);
            this.AA_ports.MultiSelect = false;
            this.AA_ports.Name = "AA_ports";
            this.AA_ports.Size = new System.Drawing.Size(236, 116);
            this.AA_ports.TabIndex = 4;
            this.AA_ports.UseCompatibleStateImageBehavior = false;
            this.AA_ports.View = System.Windows.Forms.View.Details;
            this.AA_ports.DoubleClick += new System.EventHandler(this.AA_ports_DoubleClick);
            // 
            // port
            // 
            this.port.Text = "Port";
            this.port.Width = 50;
            // 
            // fw
            // 
            this.fw.Text = "FW";
            this.fw.Width = 50;
            // 
            // sw
            // 
            this.sw.Text = "SW";
            this.sw.Width = 50;
            // 
            // aa_id
            // 
            this.aa_id.Text = "Serial Number";
            this.aa_id.Width = 120;
            // 
            // RECONN_CB
            // 
            this.RECONN_CB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RECONN_CB.AutoSize = true;
            this.RECONN_CB.Location = new System.Drawing.Point(9, 11);
            this.RECONN_CB.Name = "RECONN_CB";
            this.RECONN_CB.Size = new System.Drawing.Size(172, 17);
            this.RECONN_CB.TabIndex = 7;
            this.RECONN_CB.Text = "&Auto reconnect chosen device";
            this.RECONN_CB.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(170, 33);
            this.Cancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(56, 23);
            this.Cancel.TabIndex = 6;
            this.Cancel.Text = "&Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(9, 33);
            this.button1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "&OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ConfigAA
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(236, 184);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(316, 212);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(242, 212);
            this.Name = "ConfigAA";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "List of Aardvark devices";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView AA_ports;
        private System.Windows.Forms.ColumnHeader port;
        private System.Windows.Forms.ColumnHeader fw;
        private System.Windows.Forms.ColumnHeader sw;
        private System.Windows.Forms.ColumnHeader aa_id;
        private System.Windows.Forms.CheckBox RECONN_CB;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button button1;
    }
}
