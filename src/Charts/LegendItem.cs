using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace BELBERIA.Charts
{
    /// <summary>
    /// One legend row of a chart: a check box that shows or hides the series, a sample of its
    /// colour and type, and its name.
    /// </summary>
    public partial class LegendItem : UserControl
    {
        private readonly Color _color;
        private readonly SeriesChartType _chartType;

        public event EventHandler CheckBoxStateChanged;

        public string SeriesName { get; private set; }

        public bool CheckBoxState
        {
            get { return checkBoxShow.Checked; }
            set { checkBoxShow.Checked = value; }
        }

        public LegendItem(string seriesName, Color color, SeriesChartType chartType)
        {
            this.InitializeComponent();
            SeriesName = seriesName;
            _color = color;
            _chartType = chartType;
            labelName.Text = seriesName;
        }

        private void checkBoxShow_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxStateChanged != null)
            {
                CheckBoxStateChanged(this, e);
            }
        }

        /// <summary>
        /// Point series show a dot, every other type a line.
        /// </summary>
        private void panelSample_Paint(object sender, PaintEventArgs e)
        {
            using (var brush = new SolidBrush(_color))
            using (var pen = new Pen(_color, 3))
            {
                var middle = panelSample.Height / 2;
                if (_chartType == SeriesChartType.Point)
                    e.Graphics.FillEllipse(brush, panelSample.Width / 2 - 4, middle - 4, 8, 8);
                else
                    e.Graphics.DrawLine(pen, 2, middle, panelSample.Width - 2, middle);
            }
        }
    }
}
