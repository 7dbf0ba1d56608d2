/*
 * Edits the continuous CSV saving settings held by an INmDebugDataController. The constructor
 * copies the controller's current values into the controls, and only the OK handler writes them
 * back, so Cancel leaves the controller unchanged. The check box enables the options group, the
 * radio buttons choose time period or frame count and enable the matching input, and
 * ValidateSavingTime disables OK while a zero period is selected.
 */
using System;
using System.Windows.Forms;

namespace BELBERIA.NmDebugModuleHelpers
{
    public class SavingOptionDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox checkBoxContinueSaving;
        private NumericUpDown numericUpDownMaxFramesInCsv;
        private Label labelMaxFramesInCsv;
        private RadioButton radioButtonSaveWhenTimeComes;
        private RadioButton radioButtonSaveWhenFramesCaptured;
        private NumericUpDown numericUpDownFrameBeetweenSaving;
        private GroupBox groupBox1;
        private Button buttonOk;
        private Button buttonCancel;
        private GroupBox groupBox2;
        private Label labelSeconds;
        private NumericUpDown numericUpDownSeconds;
        private Label labelMinutes;
        private Label labelHour;
        private NumericUpDown numericUpDownHours;
        private NumericUpDown numericUpDownMinutes;

        /// <summary>
        /// Read once in the constructor and written only in buttonOk_Click.
        /// </summary>
        private readonly INmDebugDataController controller;

        public SavingOptionDialog(INmDebugDataController controller)
        {
            this.InitializeComponent();

            this.controller = controller;

            // InitializeComponent has already wired CheckedChanged, so a true value enables
            // groupBox1, which starts disabled; false raises no event and the group stays
            // disabled.
            this.checkBoxContinueSaving.Checked = controller.ContiniousSaving;

            // NumericUpDown rejects values outside its range, so a controller value outside 1 to
            // 100000000 makes this assignment throw.
            this.numericUpDownMaxFramesInCsv.Value = controller.MaxFramesInCsv;

            this.SetSavingPeroid(controller.SavingPeroid);
            this.numericUpDownFrameBeetweenSaving.Value = controller.FramesBeetweenSaves;

            // Any other enum value aborts construction.
            switch (controller.ContiniousSavingOption)
            {
                case ContiniousSavingOptions.TimePeroid:
                    radioButtonSaveWhenTimeComes.Checked = true;
                    break;
                case ContiniousSavingOptions.FramesCount:
                    radioButtonSaveWhenFramesCaptured.Checked = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Only the radio that became checked raised CheckedChanged, so the other mode's input
            // would otherwise stay enabled.
            this.groupBox2.Enabled = radioButtonSaveWhenTimeComes.Checked;
            this.numericUpDownFrameBeetweenSaving.Enabled = radioButtonSaveWhenFramesCaptured.Checked;
            // Wired after the initial values are loaded; from here on each edit of hours, minutes
            // or seconds rechecks for a zero period.
            this.numericUpDownHours.ValueChanged += (sender, args) => this.ValidateSavingTime();
            this.numericUpDownMinutes.ValueChanged += (sender, args) => this.ValidateSavingTime();
            this.numericUpDownSeconds.ValueChanged += (sender, args) => this.ValidateSavingTime();
        }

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
            this.checkBoxContinueSaving = new CheckBox();
            this.numericUpDownMaxFramesInCsv = new NumericUpDown();
            this.labelMaxFramesInCsv = new Label();
            this.radioButtonSaveWhenTimeComes = new RadioButton();
            this.radioButtonSaveWhenFramesCaptured = new RadioButton();
            this.numericUpDownFrameBeetweenSaving = new NumericUpDown();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.labelSeconds = new Label();
            this.numericUpDownSeconds = new NumericUpDown();
            this.labelMinutes = new Label();
            this.labelHour = new Label();
            this.numericUpDownHours = new NumericUpDown();
            this.numericUpDownMinutes = new NumericUpDown();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxFramesInCsv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameBeetweenSaving)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxContinueSaving
            // 
            this.checkBoxContinueSaving.AutoSize = true;
            this.checkBoxContinueSaving.Location = new System.Drawing.Point(12, 51);
            this.checkBoxContinueSaving.Name = "checkBoxContinueSaving";
            this.checkBoxContinueSaving.Size = new System.Drawing.Size(115, 17);
            this.checkBoxContinueSaving.TabIndex = 0;
            this.checkBoxContinueSaving.Text = "Countinous Saving";
            this.checkBoxContinueSaving.UseVisualStyleBackColor = true;
            this.checkBoxContinueSaving.CheckedChanged += new EventHandler(this.checkBoxContinueSaving_CheckedChanged);
            // 
            // numericUpDownMaxFramesInCsv
            // 
            this.numericUpDownMaxFramesInCsv.Location = new System.Drawing.Point(12, 25);
            this.numericUpDownMaxFramesInCsv.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDownMaxFramesInCsv.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaxFramesInCsv.Name = "numericUpDownMaxFramesInCsv";
            this.numericUpDownMaxFramesInCsv.Size = new System.Drawing.Size(182, 20);
            this.numericUpDownMaxFramesInCsv.TabIndex = 1;
            this.numericUpDownMaxFramesInCsv.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // labelMaxFramesInCsv
            // 
            this.labelMaxFramesInCsv.AutoSize = true;
            this.labelMaxFramesInCsv.Location = new System.Drawing.Point(9, 9);
            this.labelMaxFramesInCsv.Name = "labelMaxFramesInCsv";
            this.labelMaxFramesInCsv.Size = new System.Drawing.Size(144, 13);
            this.labelMaxFramesInCsv.TabIndex = 2;
            this.labelMaxFramesInCsv.Text = "Max frames saved in CVS file";
            // 
            // radioButtonSaveWhenTimeComes
            // 
            this.radioButtonSaveWhenTimeComes.AutoSize = true;
            this.radioButtonSaveWhenTimeComes.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioButtonSaveWhenTimeComes.Location = new System.Drawing.Point(6, 19);
            this.radioButtonSaveWhenTimeComes.Name = "radioButtonSaveWhenTimeComes";
            this.radioButtonSaveWhenTimeComes.Size = new System.Drawing.Size(91, 17);
            this.radioButtonSaveWhenTimeComes.TabIndex = 3;
            this.radioButtonSaveWhenTimeComes.Text = "Saving Peroid";
            this.radioButtonSaveWhenTimeComes.UseVisualStyleBackColor = true;
            this.radioButtonSaveWhenTimeComes.CheckedChanged += new EventHandler(this.radioButtonSaveWhenTimeComes_CheckedChanged);
            // 
            // radioButtonSaveWhenFramesCaptured
            // 
            this.radioButtonSaveWhenFramesCaptured.AutoSize = true;
            this.radioButtonSaveWhenFramesCaptured.Location = new System.Drawing.Point(6, 77);
            this.radioButtonSaveWhenFramesCaptured.Name = "radioButtonSaveWhenFramesCaptured";
            this.radioButtonSaveWhenFramesCaptured.Size = new System.Drawing.Size(88, 18);
            this.radioButtonSaveWhenFramesCaptured.TabIndex = 4;
            this.radioButtonSaveWhenFramesCaptured.Text = "Frame Count";
            this.radioButtonSaveWhenFramesCaptured.UseCompatibleTextRendering = true;
            this.radioButtonSaveWhenFramesCaptured.UseVisualStyleBackColor = true;
            this.radioButtonSaveWhenFramesCaptured.CheckedChanged += new EventHandler(this.radioButtonSaveWhenFramesCaptured_CheckedChanged);
            // 
            // numericUpDownFrameBeetweenSaving
            // 
            this.numericUpDownFrameBeetweenSaving.Location = new System.Drawing.Point(6, 101);
            this.numericUpDownFrameBeetweenSaving.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDownFrameBeetweenSaving.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownFrameBeetweenSaving.Name = "numericUpDownFrameBeetweenSaving";
            this.numericUpDownFrameBeetweenSaving.Size = new System.Drawing.Size(176, 20);
            this.numericUpDownFrameBeetweenSaving.TabIndex = 5;
            this.numericUpDownFrameBeetweenSaving.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonSaveWhenTimeComes);
            this.groupBox1.Controls.Add(this.radioButtonSaveWhenFramesCaptured);
            this.groupBox1.Controls.Add(this.numericUpDownFrameBeetweenSaving);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(12, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(187, 134);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelSeconds);
            this.groupBox2.Controls.Add(this.numericUpDownSeconds);
            this.groupBox2.Controls.Add(this.labelMinutes);
            this.groupBox2.Controls.Add(this.labelHour);
            this.groupBox2.Controls.Add(this.numericUpDownHours);
            this.groupBox2.Controls.Add(this.numericUpDownMinutes);
            this.groupBox2.Location = new System.Drawing.Point(6, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(176, 33);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(159, 11);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(12, 13);
            this.labelSeconds.TabIndex = 5;
            this.labelSeconds.Text = "s";
            // 
            // numericUpDownSeconds
            // 
            this.numericUpDownSeconds.Location = new System.Drawing.Point(121, 9);
            this.numericUpDownSeconds.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numericUpDownSeconds.Name = "numericUpDownSeconds";
            this.numericUpDownSeconds.Size = new System.Drawing.Size(32, 20);
            this.numericUpDownSeconds.TabIndex = 4;
            // 
            // labelMinutes
            // 
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new System.Drawing.Point(100, 11);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(15, 13);
            this.labelMinutes.TabIndex = 3;
            this.labelMinutes.Text = "m";
            // 
            // labelHour
            // 
            this.labelHour.AutoSize = true;
            this.labelHour.Location = new System.Drawing.Point(43, 11);
            this.labelHour.Name = "labelHour";
            this.labelHour.Size = new System.Drawing.Size(13, 13);
            this.labelHour.TabIndex = 1;
            this.labelHour.Text = "h";
            // 
            // numericUpDownHours
            // 
            this.numericUpDownHours.Location = new System.Drawing.Point(5, 9);
            this.numericUpDownHours.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numericUpDownHours.Name = "numericUpDownHours";
            this.numericUpDownHours.Size = new System.Drawing.Size(32, 20);
            this.numericUpDownHours.TabIndex = 0;
            this.numericUpDownHours.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericUpDownMinutes
            // 
            this.numericUpDownMinutes.Location = new System.Drawing.Point(62, 9);
            this.numericUpDownMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numericUpDownMinutes.Name = "numericUpDownMinutes";
            this.numericUpDownMinutes.Size = new System.Drawing.Size(32, 20);
            this.numericUpDownMinutes.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(12, 214);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 23);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(103, 214);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(82, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // SavingOptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(213, 238);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelMaxFramesInCsv);
            this.Controls.Add(this.numericUpDownMaxFramesInCsv);
            this.Controls.Add(this.checkBoxContinueSaving);
            this.Name = "SavingOptionDialog";
            this.Text = "Saving CSV options";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxFramesInCsv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameBeetweenSaving)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching the controller, discarding every edit.
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            controller.ContiniousSaving = this.checkBoxContinueSaving.Checked;
            controller.MaxFramesInCsv = (int)this.numericUpDownMaxFramesInCsv.Value;
            controller.FramesBeetweenSaves = (int)this.numericUpDownFrameBeetweenSaving.Value;
            // Every field is saved whatever the mode, so the unused setting keeps its edited
            // value; 26 h 30 m 15 s becomes 1 day 02:30:15.
            controller.SavingPeroid = new TimeSpan((int)this.numericUpDownHours.Value, (int)this.numericUpDownMinutes.Value, (int)this.numericUpDownSeconds.Value);

            // Frame-count mode is written whenever the time radio is not checked.
            if (radioButtonSaveWhenTimeComes.Checked)
            {
                controller.ContiniousSavingOption = ContiniousSavingOptions.TimePeroid;
            }
            else
            {
                controller.ContiniousSavingOption = ContiniousSavingOptions.FramesCount;
            }

            // The button's DialogResult is OK, so ShowDialog returns OK after this Close.
            this.Close();
        }

        private void checkBoxContinueSaving_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxContinueSaving.Checked)
                this.groupBox1.Enabled = true;
            else this.groupBox1.Enabled = false;
        }

        private void radioButtonSaveWhenFramesCaptured_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDownFrameBeetweenSaving.Enabled = radioButtonSaveWhenFramesCaptured.Checked;
            // Switching mode changes whether a zero time should block OK, so validation reruns.
            this.ValidateSavingTime();
        }

        private void radioButtonSaveWhenTimeComes_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox2.Enabled = radioButtonSaveWhenTimeComes.Checked;
            this.ValidateSavingTime();
        }

        private void SetSavingPeroid(TimeSpan savingPeroid)
        {
            // TotalHours includes whole days and is truncated, then capped at the control's
            // maximum of 99. Example: 1 day 2 h 30 m 15 s gives 26, 30, 15; 5 days gives 99, 0, 0,
            // so a period over 99 hours is shortened when OK is pressed.
            this.numericUpDownHours.Value = Math.Min((int)savingPeroid.TotalHours, 99);
            this.numericUpDownMinutes.Value = savingPeroid.Minutes;
            this.numericUpDownSeconds.Value = savingPeroid.Seconds;
        }

        private void ValidateSavingTime()
        {
            // A zero period is rejected only in time mode; in frame mode OK stays enabled whatever
            // the time fields hold.
            if (radioButtonSaveWhenTimeComes.Checked
                 && this.numericUpDownHours.Value == 0 &&
                this.numericUpDownMinutes.Value == 0 && 
                this.numericUpDownSeconds.Value == 0)
            {
                this.buttonOk.Enabled = false;
            }
            else this.buttonOk.Enabled = true;
        }
    }
}
