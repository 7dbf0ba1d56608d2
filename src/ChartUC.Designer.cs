using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


namespace BELBERIA
{
    public partial class ChartUC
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.buttonZoom = new System.Windows.Forms.Button();
            this.textBoxZoom = new System.Windows.Forms.TextBox();
            this.checkBoxScorll = new System.Windows.Forms.CheckBox();
            this.labelPoints = new System.Windows.Forms.Label();
            this.panelLegend = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart.AntiAliasing = System.Windows.Forms.DataVisualization.Charting.AntiAliasingStyles.None;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.Name = "ChartArea1";
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.Location = new System.Drawing.Point(0, 3);
            this.chart.Name = "chart";
            this.chart.Size = new System.Drawing.Size(544, 505);
            this.chart.TabIndex = 3;
            this.chart.Text = "chart1";
            // 
            // buttonZoom
            // 
            this.buttonZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonZoom.Location = new System.Drawing.Point(211, 512);
            this.buttonZoom.Name = "buttonZoom";
            this.buttonZoom.Size = new System.Drawing.Size(75, 23);
            this.buttonZoom.TabIndex = 1;
            this.buttonZoom.Text = "Apply";
            this.buttonZoom.UseVisualStyleBackColor = true;
            this.buttonZoom.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // textBoxZoom
            // 
            this.textBoxZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxZoom.Location = new System.Drawing.Point(105, 514);
            this.textBoxZoom.Name = "textBoxZoom";
            this.textBoxZoom.Size = new System.Drawing.Size(100, 20);
            this.textBoxZoom.TabIndex = 0;
            this.textBoxZoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxZoom_KeyPress);
            // 
            // checkBoxScorll
            // 
            this.checkBoxScorll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxScorll.AutoSize = true;
            this.checkBoxScorll.Checked = true;
            this.checkBoxScorll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScorll.Location = new System.Drawing.Point(292, 516);
            this.checkBoxScorll.Name = "checkBoxScorll";
            this.checkBoxScorll.Size = new System.Drawing.Size(92, 17);
            this.checkBoxScorll.TabIndex = 2;
            this.checkBoxScorll.Text = "Scroll to latest";
            this.checkBoxScorll.UseVisualStyleBackColor = true;
            // 
            // labelPoints
            // 
            this.labelPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPoints.AutoSize = true;
            this.labelPoints.Location = new System.Drawing.Point(3, 517);
            this.labelPoints.Name = "labelPoints";
            this.labelPoints.Size = new System.Drawing.Size(96, 13);
            this.labelPoints.TabIndex = 5;
            this.labelPoints.Text = "Seconds to display";
            // 
            // panelLegend
            // 
            this.panelLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLegend.AutoScroll = true;
            this.panelLegend.Location = new System.Drawing.Point(550, 3);
            this.panelLegend.Name = "panelLegend";
            this.panelLegend.Size = new System.Drawing.Size(195, 534);
            this.panelLegend.TabIndex = 4;
            // 
            // ChartUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelLegend);
            this.Controls.Add(this.labelPoints);
            this.Controls.Add(this.checkBoxScorll);
            this.Controls.Add(this.textBoxZoom);
            this.Controls.Add(this.buttonZoom);
            this.Controls.Add(this.chart);
            this.Name = "ChartUC";
            this.Size = new System.Drawing.Size(745, 540);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private System.Windows.Forms.Button buttonZoom;
        private System.Windows.Forms.TextBox textBoxZoom;
        private System.Windows.Forms.CheckBox checkBoxScorll;
        private System.Windows.Forms.Label labelPoints;
        private System.Windows.Forms.Panel panelLegend;
    }
}
