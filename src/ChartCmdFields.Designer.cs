namespace BELBERIA
{
    partial class ChartCmdFields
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
            this.gridFields = new System.Windows.Forms.DataGridView();
            this.colShow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.labelInterval = new System.Windows.Forms.Label();
            this.numericInterval = new System.Windows.Forms.NumericUpDown();
            this.labelDivider = new System.Windows.Forms.Label();
            this.numericDivider = new System.Windows.Forms.NumericUpDown();
            this.checkBoxCsv = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDivider)).BeginInit();
            this.SuspendLayout();
            // 
            // gridFields
            // 
            this.gridFields.AllowUserToAddRows = false;
            this.gridFields.AllowUserToDeleteRows = false;
            this.gridFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colShow,
            this.colField,
            this.colColor,
            this.colType});
            this.gridFields.Location = new System.Drawing.Point(12, 12);
            this.gridFields.Name = "gridFields";
            this.gridFields.RowHeadersVisible = false;
            this.gridFields.Size = new System.Drawing.Size(460, 240);
            this.gridFields.TabIndex = 0;
            this.gridFields.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFields_CellClick);
            // 
            // colShow
            // 
            this.colShow.HeaderText = "Draw";
            this.colShow.Name = "colShow";
            this.colShow.Width = 45;
            // 
            // colField
            // 
            this.colField.HeaderText = "Response field";
            this.colField.Name = "colField";
            this.colField.ReadOnly = true;
            this.colField.Width = 200;
            // 
            // colColor
            // 
            this.colColor.HeaderText = "Color";
            this.colColor.Name = "colColor";
            this.colColor.ReadOnly = true;
            this.colColor.Width = 60;
            // 
            // colType
            // 
            this.colType.HeaderText = "Series type";
            this.colType.Name = "colType";
            this.colType.Width = 130;
            // 
            // labelInterval
            // 
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new System.Drawing.Point(12, 264);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(62, 13);
            this.labelInterval.TabIndex = 1;
            this.labelInterval.Text = "Interval [s]:";
            // 
            // numericInterval
            // 
            this.numericInterval.DecimalPlaces = 1;
            this.numericInterval.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericInterval.Location = new System.Drawing.Point(80, 262);
            this.numericInterval.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericInterval.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericInterval.Name = "numericInterval";
            this.numericInterval.Size = new System.Drawing.Size(70, 20);
            this.numericInterval.TabIndex = 2;
            this.numericInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelDivider
            // 
            this.labelDivider.AutoSize = true;
            this.labelDivider.Location = new System.Drawing.Point(166, 264);
            this.labelDivider.Name = "labelDivider";
            this.labelDivider.Size = new System.Drawing.Size(43, 13);
            this.labelDivider.TabIndex = 3;
            this.labelDivider.Text = "Divider:";
            // 
            // numericDivider
            // 
            this.numericDivider.Location = new System.Drawing.Point(215, 262);
            this.numericDivider.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericDivider.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericDivider.Name = "numericDivider";
            this.numericDivider.Size = new System.Drawing.Size(80, 20);
            this.numericDivider.TabIndex = 4;
            this.numericDivider.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // checkBoxCsv
            // 
            this.checkBoxCsv.AutoSize = true;
            this.checkBoxCsv.Location = new System.Drawing.Point(312, 263);
            this.checkBoxCsv.Name = "checkBoxCsv";
            this.checkBoxCsv.Size = new System.Drawing.Size(99, 17);
            this.checkBoxCsv.TabIndex = 5;
            this.checkBoxCsv.Text = "Log to CSV file";
            this.checkBoxCsv.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(316, 294);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(397, 294);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ChartCmdFields
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 326);
            this.Controls.Add(this.gridFields);
            this.Controls.Add(this.labelInterval);
            this.Controls.Add(this.numericInterval);
            this.Controls.Add(this.labelDivider);
            this.Controls.Add(this.numericDivider);
            this.Controls.Add(this.checkBoxCsv);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartCmdFields";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.gridFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDivider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView gridFields;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colShow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colField;
        private System.Windows.Forms.DataGridViewTextBoxColumn colColor;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.NumericUpDown numericInterval;
        private System.Windows.Forms.Label labelDivider;
        private System.Windows.Forms.NumericUpDown numericDivider;
        private System.Windows.Forms.CheckBox checkBoxCsv;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
