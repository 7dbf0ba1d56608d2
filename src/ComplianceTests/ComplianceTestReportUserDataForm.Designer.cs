namespace BELBERIA.ComplianceTests
{
    partial class ComplianceTestReportUserDataForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.companyNameInput = new System.Windows.Forms.TextBox();
            this.userEmailInput = new System.Windows.Forms.TextBox();
            this.cpuIdInput = new System.Windows.Forms.TextBox();
            this.pchIdInput = new System.Windows.Forms.TextBox();
            this.capInput = new System.Windows.Forms.TextBox();
            this.biosVersionInput = new System.Windows.Forms.TextBox();
            this.topologyInput = new System.Windows.Forms.TextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.companyNameLabel = new System.Windows.Forms.Label();
            this.userEmailLabel = new System.Windows.Forms.Label();
            this.cpuIdLabel = new System.Windows.Forms.Label();
            this.pchIdLabel = new System.Windows.Forms.Label();
            this.capLabel = new System.Windows.Forms.Label();
            this.biosVersionLabel = new System.Windows.Forms.Label();
            this.topologyLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel1.Controls.Add(this.companyNameInput, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.userEmailInput, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cpuIdInput, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.pchIdInput, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.capInput, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.biosVersionInput, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.topologyInput, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.submitButton, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.companyNameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.userEmailLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cpuIdLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pchIdLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.capLabel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.biosVersionLabel, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.topologyLabel, 0, 6);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(378, 215);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // companyNameInput
            // 
            this.companyNameInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.companyNameInput.Location = new System.Drawing.Point(97, 3);
            this.companyNameInput.Name = "companyNameInput";
            this.companyNameInput.Size = new System.Drawing.Size(278, 20);
            this.companyNameInput.TabIndex = 0;
            // 
            // userEmailInput
            // 
            this.userEmailInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userEmailInput.Location = new System.Drawing.Point(97, 29);
            this.userEmailInput.Name = "userEmailInput";
            this.userEmailInput.Size = new System.Drawing.Size(278, 20);
            this.userEmailInput.TabIndex = 1;
            // 
            // cpuIdInput
            // 
            this.cpuIdInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cpuIdInput.Location = new System.Drawing.Point(97, 55);
            this.cpuIdInput.Name = "cpuIdInput";
            this.cpuIdInput.Size = new System.Drawing.Size(278, 20);
            this.cpuIdInput.TabIndex = 2;
            // 
            // pchIdInput
            // 
            this.pchIdInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pchIdInput.Location = new System.Drawing.Point(97, 81);
            this.pchIdInput.Name = "pchIdInput";
            this.pchIdInput.Size = new System.Drawing.Size(278, 20);
            this.pchIdInput.TabIndex = 3;
            // 
            // capInput
            // 
            this.capInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.capInput.Location = new System.Drawing.Point(97, 107);
            this.capInput.Name = "capInput";
            this.capInput.Size = new System.Drawing.Size(278, 20);
            this.capInput.TabIndex = 4;
            // 
            // biosVersionInput
            // 
            this.biosVersionInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.biosVersionInput.Location = new System.Drawing.Point(97, 133);
            this.biosVersionInput.Name = "biosVersionInput";
            this.biosVersionInput.Size = new System.Drawing.Size(278, 20);
            this.biosVersionInput.TabIndex = 5;
            // 
            // topologyInput
            // 
            this.topologyInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topologyInput.Location = new System.Drawing.Point(97, 159);
            this.topologyInput.Name = "topologyInput";
            this.topologyInput.Size = new System.Drawing.Size(278, 20);
            this.topologyInput.TabIndex = 6;
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(97, 185);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(75, 23);
            this.submitButton.TabIndex = 7;
            this.submitButton.Text = "submit";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // companyNameLabel
            // 
            this.companyNameLabel.AutoSize = true;
            this.companyNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.companyNameLabel.Location = new System.Drawing.Point(3, 0);
            this.companyNameLabel.Name = "companyNameLabel";
            this.companyNameLabel.Size = new System.Drawing.Size(88, 26);
            this.companyNameLabel.TabIndex = 8;
            this.companyNameLabel.Text = "Company name:";
            this.companyNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.companyNameLabel.Click += new System.EventHandler(this.companyNameLabel_Click);
            // 
            // userEmailLabel
            // 
            this.userEmailLabel.AutoSize = true;
            this.userEmailLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userEmailLabel.Location = new System.Drawing.Point(3, 26);
            this.userEmailLabel.Name = "userEmailLabel";
            this.userEmailLabel.Size = new System.Drawing.Size(88, 26);
            this.userEmailLabel.TabIndex = 9;
            this.userEmailLabel.Text = "User Email:";
            this.userEmailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.userEmailLabel.Click += new System.EventHandler(this.userEmailLabel_Click);
            // 
            // cpuIdLabel
            // 
            this.cpuIdLabel.AutoSize = true;
            this.cpuIdLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cpuIdLabel.Location = new System.Drawing.Point(3, 52);
            this.cpuIdLabel.Name = "cpuIdLabel";
            this.cpuIdLabel.Size = new System.Drawing.Size(88, 26);
            this.cpuIdLabel.TabIndex = 10;
            this.cpuIdLabel.Text = "CPU ID:";
            this.cpuIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cpuIdLabel.Click += new System.EventHandler(this.cpuIdLabel_Click);
            // 
            // pchIdLabel
            // 
            this.pchIdLabel.AutoSize = true;
            this.pchIdLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pchIdLabel.Location = new System.Drawing.Point(3, 78);
            this.pchIdLabel.Name = "pchIdLabel";
            this.pchIdLabel.Size = new System.Drawing.Size(88, 26);
            this.pchIdLabel.TabIndex = 11;
            this.pchIdLabel.Text = "PCH ID:";
            this.pchIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pchIdLabel.Click += new System.EventHandler(this.pchIdLabel_Click);
            // 
            // capLabel
            // 
            this.capLabel.AutoSize = true;
            this.capLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.capLabel.Location = new System.Drawing.Point(3, 104);
            this.capLabel.Name = "capLabel";
            this.capLabel.Size = new System.Drawing.Size(88, 26);
            this.capLabel.TabIndex = 12;
            this.capLabel.Text = "Cap/uCode:";
            this.capLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.capLabel.Click += new System.EventHandler(this.capLabel_Click);
            // 
            // biosVersionLabel
            // 
            this.biosVersionLabel.AutoSize = true;
            this.biosVersionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.biosVersionLabel.Location = new System.Drawing.Point(3, 130);
            this.biosVersionLabel.Name = "biosVersionLabel";
            this.biosVersionLabel.Size = new System.Drawing.Size(88, 26);
            this.biosVersionLabel.TabIndex = 13;
            this.biosVersionLabel.Text = "BIOS/RC:";
            this.biosVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.biosVersionLabel.Click += new System.EventHandler(this.biosVersionLabel_Click);
            // 
            // topologyLabel
            // 
            this.topologyLabel.AutoSize = true;
            this.topologyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topologyLabel.Location = new System.Drawing.Point(3, 156);
            this.topologyLabel.Name = "topologyLabel";
            this.topologyLabel.Size = new System.Drawing.Size(88, 26);
            this.topologyLabel.TabIndex = 14;
            this.topologyLabel.Text = "Topology:";
            this.topologyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topologyLabel.Click += new System.EventHandler(this.topologyLabel_Click);
            // 
            // ComplianceTestReportUserDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 239);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ComplianceTestReportUserDataForm";
            this.Text = "Report Informations";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox companyNameInput;
        private System.Windows.Forms.TextBox userEmailInput;
        private System.Windows.Forms.TextBox cpuIdInput;
        private System.Windows.Forms.TextBox pchIdInput;
        private System.Windows.Forms.TextBox capInput;
        private System.Windows.Forms.TextBox biosVersionInput;
        private System.Windows.Forms.TextBox topologyInput;
        private System.Windows.Forms.Button submitButton;
        private System.Windows.Forms.Label companyNameLabel;
        private System.Windows.Forms.Label userEmailLabel;
        private System.Windows.Forms.Label cpuIdLabel;
        private System.Windows.Forms.Label pchIdLabel;
        private System.Windows.Forms.Label capLabel;
        private System.Windows.Forms.Label biosVersionLabel;
        private System.Windows.Forms.Label topologyLabel;
    }
}
