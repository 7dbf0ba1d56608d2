using System.ComponentModel;
using System.Windows.Forms;



namespace BELBERIA
{
    partial class MfsFileView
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
            this.MfsFileTextView = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // MfsFileTextView
            // 
            this.MfsFileTextView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MfsFileTextView.Location = new System.Drawing.Point(0, 0);
            this.MfsFileTextView.MaxLength = 1048575;
            this.MfsFileTextView.Multiline = true;
            this.MfsFileTextView.Name = "MfsFileTextView";
            this.MfsFileTextView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MfsFileTextView.Size = new System.Drawing.Size(590, 499);
            this.MfsFileTextView.TabIndex = 0;
            this.MfsFileTextView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Control_KeyUp);
            // 
            // MfsFileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 499);
            this.Controls.Add(this.MfsFileTextView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MfsFileView";
            this.Text = "MFS File:";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public System.Windows.Forms.TextBox MfsFileTextView;
    }
}
