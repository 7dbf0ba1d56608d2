namespace VolumetricAirflow
{
    partial class AirflowCalculator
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
            this.labelZones = new System.Windows.Forms.Label();
            this.numericZones = new System.Windows.Forms.NumericUpDown();
            this.buttonCalculate = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.gridInput = new System.Windows.Forms.DataGridView();
            this.colCfm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colModelCfm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridCoefficients = new System.Windows.Forms.DataGridView();
            this.colCoefficient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFixed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelErrors = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericZones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCoefficients)).BeginInit();
            this.SuspendLayout();
            // 
            // labelZones
            // 
            this.labelZones.AutoSize = true;
            this.labelZones.Location = new System.Drawing.Point(6, 10);
            this.labelZones.Name = "labelZones";
            this.labelZones.Size = new System.Drawing.Size(66, 13);
            this.labelZones.TabIndex = 0;
            this.labelZones.Text = "PWM zones:";
            // 
            // numericZones
            // 
            this.numericZones.Location = new System.Drawing.Point(78, 8);
            this.numericZones.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericZones.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericZones.Name = "numericZones";
            this.numericZones.Size = new System.Drawing.Size(50, 20);
            this.numericZones.TabIndex = 1;
            this.numericZones.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericZones.ValueChanged += new System.EventHandler(this.numericZones_ValueChanged);
            // 
            // buttonCalculate
            // 
            this.buttonCalculate.Location = new System.Drawing.Point(144, 6);
            this.buttonCalculate.Name = "buttonCalculate";
            this.buttonCalculate.Size = new System.Drawing.Size(90, 23);
            this.buttonCalculate.TabIndex = 2;
            this.buttonCalculate.Text = "Calculate";
            this.buttonCalculate.UseVisualStyleBackColor = true;
            this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(240, 6);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // gridInput
            // 
            this.gridInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gridInput.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridInput.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCfm,
            this.colModelCfm});
            this.gridInput.Location = new System.Drawing.Point(6, 36);
            this.gridInput.Name = "gridInput";
            this.gridInput.Size = new System.Drawing.Size(560, 420);
            this.gridInput.TabIndex = 4;
            // 
            // colCfm
            // 
            this.colCfm.HeaderText = "CFM";
            this.colCfm.Name = "CFM";
            this.colCfm.Width = 70;
            // 
            // colModelCfm
            // 
            this.colModelCfm.HeaderText = "Model CFM";
            this.colModelCfm.Name = "ModelCFM";
            this.colModelCfm.ReadOnly = true;
            this.colModelCfm.Width = 80;
            // 
            // gridCoefficients
            // 
            this.gridCoefficients.AllowUserToAddRows = false;
            this.gridCoefficients.AllowUserToDeleteRows = false;
            this.gridCoefficients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gridCoefficients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCoefficients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCoefficient,
            this.colTerm,
            this.colValue,
            this.colFixed});
            this.gridCoefficients.Location = new System.Drawing.Point(574, 36);
            this.gridCoefficients.Name = "gridCoefficients";
            this.gridCoefficients.ReadOnly = true;
            this.gridCoefficients.RowHeadersVisible = false;
            this.gridCoefficients.Size = new System.Drawing.Size(380, 420);
            this.gridCoefficients.TabIndex = 5;
            // 
            // colCoefficient
            // 
            this.colCoefficient.HeaderText = "Coefficient";
            this.colCoefficient.Name = "colCoefficient";
            this.colCoefficient.Width = 70;
            // 
            // colTerm
            // 
            this.colTerm.HeaderText = "Term";
            this.colTerm.Name = "colTerm";
            this.colTerm.Width = 90;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Width = 100;
            // 
            // colFixed
            // 
            this.colFixed.HeaderText = "Fixed point";
            this.colFixed.Name = "colFixed";
            this.colFixed.Width = 90;
            // 
            // labelErrors
            // 
            this.labelErrors.AutoSize = true;
            this.labelErrors.Location = new System.Drawing.Point(330, 11);
            this.labelErrors.Name = "labelErrors";
            this.labelErrors.Size = new System.Drawing.Size(0, 13);
            this.labelErrors.TabIndex = 6;
            // 
            // AirflowCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelZones);
            this.Controls.Add(this.numericZones);
            this.Controls.Add(this.buttonCalculate);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.gridInput);
            this.Controls.Add(this.gridCoefficients);
            this.Controls.Add(this.labelErrors);
            this.Name = "AirflowCalculator";
            this.Size = new System.Drawing.Size(960, 462);
            ((System.ComponentModel.ISupportInitialize)(this.numericZones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCoefficients)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelZones;
        private System.Windows.Forms.NumericUpDown numericZones;
        private System.Windows.Forms.Button buttonCalculate;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.DataGridView gridInput;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCfm;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModelCfm;
        private System.Windows.Forms.DataGridView gridCoefficients;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCoefficient;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTerm;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFixed;
        private System.Windows.Forms.Label labelErrors;
    }
}
