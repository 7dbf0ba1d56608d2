namespace BELBERIA
{
    partial class SettingsSusramParser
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
            this.labelXmlPath = new System.Windows.Forms.Label();
            this.textBoxXmlPath = new System.Windows.Forms.TextBox();
            this.buttonXmlPath = new System.Windows.Forms.Button();
            this.labelConfigDirectory = new System.Windows.Forms.Label();
            this.textBoxConfigDirectory = new System.Windows.Forms.TextBox();
            this.buttonConfigDirectory = new System.Windows.Forms.Button();
            this.labelDllDirectory = new System.Windows.Forms.Label();
            this.textBoxDllDirectory = new System.Windows.Forms.TextBox();
            this.buttonDllDirectory = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelXmlPath
            // 
            this.labelXmlPath.AutoSize = true;
            this.labelXmlPath.Location = new System.Drawing.Point(12, 15);
            this.labelXmlPath.Name = "labelXmlPath";
            this.labelXmlPath.Size = new System.Drawing.Size(160, 13);
            this.labelXmlPath.TabIndex = 0;
            this.labelXmlPath.Text = "SUSRAM parser XML file:";
            // 
            // textBoxXmlPath
            // 
            this.textBoxXmlPath.Location = new System.Drawing.Point(180, 12);
            this.textBoxXmlPath.Name = "textBoxXmlPath";
            this.textBoxXmlPath.Size = new System.Drawing.Size(300, 20);
            this.textBoxXmlPath.TabIndex = 1;
            // 
            // buttonXmlPath
            // 
            this.buttonXmlPath.Location = new System.Drawing.Point(486, 11);
            this.buttonXmlPath.Name = "buttonXmlPath";
            this.buttonXmlPath.Size = new System.Drawing.Size(30, 23);
            this.buttonXmlPath.TabIndex = 2;
            this.buttonXmlPath.Text = "...";
            this.buttonXmlPath.UseVisualStyleBackColor = true;
            this.buttonXmlPath.Click += new System.EventHandler(this.buttonXmlPath_Click);
            // 
            // labelConfigDirectory
            // 
            this.labelConfigDirectory.AutoSize = true;
            this.labelConfigDirectory.Location = new System.Drawing.Point(12, 45);
            this.labelConfigDirectory.Name = "labelConfigDirectory";
            this.labelConfigDirectory.Size = new System.Drawing.Size(160, 13);
            this.labelConfigDirectory.TabIndex = 3;
            this.labelConfigDirectory.Text = "Remote configuration directory:";
            // 
            // textBoxConfigDirectory
            // 
            this.textBoxConfigDirectory.Location = new System.Drawing.Point(180, 42);
            this.textBoxConfigDirectory.Name = "textBoxConfigDirectory";
            this.textBoxConfigDirectory.Size = new System.Drawing.Size(300, 20);
            this.textBoxConfigDirectory.TabIndex = 4;
            // 
            // buttonConfigDirectory
            // 
            this.buttonConfigDirectory.Location = new System.Drawing.Point(486, 41);
            this.buttonConfigDirectory.Name = "buttonConfigDirectory";
            this.buttonConfigDirectory.Size = new System.Drawing.Size(30, 23);
            this.buttonConfigDirectory.TabIndex = 5;
            this.buttonConfigDirectory.Text = "...";
            this.buttonConfigDirectory.UseVisualStyleBackColor = true;
            this.buttonConfigDirectory.Click += new System.EventHandler(this.buttonConfigDirectory_Click);
            // 
            // labelDllDirectory
            // 
            this.labelDllDirectory.AutoSize = true;
            this.labelDllDirectory.Location = new System.Drawing.Point(12, 75);
            this.labelDllDirectory.Name = "labelDllDirectory";
            this.labelDllDirectory.Size = new System.Drawing.Size(160, 13);
            this.labelDllDirectory.TabIndex = 6;
            this.labelDllDirectory.Text = "Remote library directory:";
            // 
            // textBoxDllDirectory
            // 
            this.textBoxDllDirectory.Location = new System.Drawing.Point(180, 72);
            this.textBoxDllDirectory.Name = "textBoxDllDirectory";
            this.textBoxDllDirectory.Size = new System.Drawing.Size(300, 20);
            this.textBoxDllDirectory.TabIndex = 7;
            // 
            // buttonDllDirectory
            // 
            this.buttonDllDirectory.Location = new System.Drawing.Point(486, 71);
            this.buttonDllDirectory.Name = "buttonDllDirectory";
            this.buttonDllDirectory.Size = new System.Drawing.Size(30, 23);
            this.buttonDllDirectory.TabIndex = 8;
            this.buttonDllDirectory.Text = "...";
            this.buttonDllDirectory.UseVisualStyleBackColor = true;
            this.buttonDllDirectory.Click += new System.EventHandler(this.buttonDllDirectory_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(360, 106);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(441, 106);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // SettingsSusramParser
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(528, 138);
            this.Controls.Add(this.labelXmlPath);
            this.Controls.Add(this.textBoxXmlPath);
            this.Controls.Add(this.buttonXmlPath);
            this.Controls.Add(this.labelConfigDirectory);
            this.Controls.Add(this.textBoxConfigDirectory);
            this.Controls.Add(this.buttonConfigDirectory);
            this.Controls.Add(this.labelDllDirectory);
            this.Controls.Add(this.textBoxDllDirectory);
            this.Controls.Add(this.buttonDllDirectory);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsSusramParser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SUSRAM parser configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelXmlPath;
        private System.Windows.Forms.TextBox textBoxXmlPath;
        private System.Windows.Forms.Button buttonXmlPath;
        private System.Windows.Forms.Label labelConfigDirectory;
        private System.Windows.Forms.TextBox textBoxConfigDirectory;
        private System.Windows.Forms.Button buttonConfigDirectory;
        private System.Windows.Forms.Label labelDllDirectory;
        private System.Windows.Forms.TextBox textBoxDllDirectory;
        private System.Windows.Forms.Button buttonDllDirectory;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
