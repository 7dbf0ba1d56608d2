namespace BELBERIA.Charts
{
    public partial class LegendItem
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
        void InitializeComponent()
        {
            this.checkBoxShow = new System.Windows.Forms.CheckBox();
            this.panelSample = new System.Windows.Forms.Panel();
            this.labelName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxShow
            // 
            this.checkBoxShow.Checked = true;
            this.checkBoxShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShow.Location = new System.Drawing.Point(3, 3);
            this.checkBoxShow.Name = "checkBoxShow";
            this.checkBoxShow.Size = new System.Drawing.Size(16, 16);
            this.checkBoxShow.TabIndex = 0;
            this.checkBoxShow.UseVisualStyleBackColor = true;
            this.checkBoxShow.CheckedChanged += new System.EventHandler(this.checkBoxShow_CheckedChanged);
            // 
            // panelSample
            // 
            this.panelSample.Location = new System.Drawing.Point(22, 3);
            this.panelSample.Name = "panelSample";
            this.panelSample.Size = new System.Drawing.Size(24, 16);
            this.panelSample.TabIndex = 1;
            this.panelSample.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSample_Paint);
            // 
            // labelName
            // 
            this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelName.AutoEllipsis = true;
            this.labelName.Location = new System.Drawing.Point(50, 4);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(150, 15);
            this.labelName.TabIndex = 2;
            // 
            // LegendItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxShow);
            this.Controls.Add(this.panelSample);
            this.Controls.Add(this.labelName);
            this.Name = "LegendItem";
            this.Size = new System.Drawing.Size(204, 22);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxShow;
        private System.Windows.Forms.Panel panelSample;
        private System.Windows.Forms.Label labelName;
    }
}
