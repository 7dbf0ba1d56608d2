/*
 * Hosts a chart with a legend panel beside it, where each series added through AddFunc gets a
 * checkbox item. Checkbox states are kept by series name in legendItemStates:
 * LegendItemStateChanged writes them, and OnChartPaint reads them before each paint to show or
 * hide each series. ChartUpdate stretches the X axis over the enabled series and, while "Scroll to
 * latest" is checked, scrolls to the last _secondsToDisplay units. AddFunc and RemoveFunc run
 * their work on the chart's thread through Invoke.
 */
using BELBERIA.Charts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using LegendItem = BELBERIA.Charts.LegendItem;

namespace BELBERIA
{
    public partial class ChartUC : System.Windows.Forms.UserControl, IChart
    {
        private String _name;
        /// <summary>
        /// Holds the checkbox state for each series name. RemoveFunc and RemoveAll leave these
        /// entries in place, so a series added again under the same name comes back with its last
        /// visibility.
        /// </summary>
        Dictionary<string, bool> legendItemStates;
        
        public string TabName => _name;
        public System.Drawing.Color Color { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// Returns the chart's own collection. A series added straight into it gets no legend item,
        /// and OnChartPaint records its name as visible.
        /// </summary>
        public SeriesCollection Series { get { return this.chart.Series; } }

        /// <summary>
        /// Width of the visible X window in axis units, which the label calls seconds. ChartUpdate
        /// also subtracts it from the largest X value to find the scroll position.
        /// </summary>
        private int _secondsToDisplay=100;
        
        public ChartUC(String name)
        {
            _name = name;
            InitializeComponent();
            
            // Sets the default window width before any data arrives and shows it in the text box,
            // so Apply starts from the current value.
            chart.ChartAreas[0].AxisX.ScaleView.Size = _secondsToDisplay;
           
            textBoxZoom.Text = _secondsToDisplay.ToString();
            Color = System.Drawing.Color.Black;
            Active = false;

            legendItemStates = new Dictionary<string, bool>();

        }

        #region Public Methods

        /// <summary>
        /// Blocks the caller through Invoke until the chart's thread has run the action. A
        /// series whose name is already present is ignored, and each name gets at most one legend
        /// item.
        /// </summary>
        public void AddFunc(Series series)
        {
            // Invoke runs the action at once on the chart's thread and waits; BeginInvoke followed by
            // EndInvoke on that same thread never returns under Mono.
            chart.Invoke(new Action(() =>
            {
                if (chart.Series.IsUniqueName(series.Name))
                {
                    chart.Series.Add(series);
                    // Recomputes the axis bounds at once so the new points fall inside the X
                    // range. The new series counts only while Enabled, which OnChartPaint sets
                    // from its legend state.
                    ChartUpdate();

                    // The legend is searched by series name, not by instance, so a legend item
                    // already holding this name is reused instead of duplicated.
                    bool exist = false;
                    foreach(object ctrl in this.panelLegend.Controls)
                    {
                        LegendItem item = ctrl as LegendItem;
                        if (item != null && item.SeriesName == series.Name)
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (!exist)
                    {
                        LegendItem legendItem = new LegendItem(series.Name, series.Color, series.ChartType) { Dock = System.Windows.Forms.DockStyle.Top };
                        legendItem.CheckBoxStateChanged += new System.EventHandler(this.LegendItemStateChanged);
                        // A name seen before gets its remembered checkbox state, and a new name is
                        // registered as checked.
                        legendItem.CheckBoxState = CheckLegendItemState(legendItem.SeriesName);
                        this.panelLegend.Controls.Add(legendItem);
                    }
                }
            }));

            // One handler is enough; removing it first keeps repeated calls from piling handlers up.
            chart.PrePaint -= new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs>(OnChartPaint);
            chart.PrePaint += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs>(OnChartPaint);
            
        }

        /// <summary>
        /// Reads the visibility stored for a series name. For an unknown name it also stores true,
        /// so every name ever asked about keeps an entry.
        /// </summary>
        private bool CheckLegendItemState(string name)
        {
            if(this.legendItemStates.ContainsKey(name))
            {
                return this.legendItemStates[name];
            }
            else
            {
                this.legendItemStates.Add(name, true);
                return true;
            }
        }

        public void RemoveFunc(Series series, bool clear = false)
        {

            chart.Invoke(new Action(() =>
            {
                // IsUniqueName is false when some series already has this name, and Remove then
                // takes out the given instance.
                if (!chart.Series.IsUniqueName(series.Name))
                {
                    chart.Series.Remove(series);
                    // Moves the view back to the start of the axis.
                    chart.ChartAreas[0].AxisX.ScaleView.Position = 0;

                    LegendItem legendItem = null;

                    foreach (object ctrl in this.panelLegend.Controls)
                    {
                        LegendItem item = ctrl as LegendItem;
                        if (item != null && item.SeriesName == series.Name)
                        {
                            legendItem = item;
                            break;
                        }
                    }

                    if (legendItem != null)
                       this.panelLegend.Controls.Remove(legendItem);
                }

            }));
        }

        public bool Contains(Series series)
        {
            return chart.Series.Contains(series);
        }
       

        /// <summary>
        /// Example: enabled series with X values 5..40 and 10..120 give Minimum 5 and Maximum 120.
        /// With the default width of 100 and scrolling on, the view scrolls to 20 and shows
        /// 20..120. If no enabled series has points, both bounds stay 0.
        /// </summary>
        public void ChartUpdate()
        {

            double maxValue = 0;
            foreach (var series in chart.Series)
            {
                if (series.Enabled && series.Points.Count > 0 && series.Enabled) {

                    double tempValue = series.Points.Max(d => d.XValue);

                    if (tempValue > maxValue)
                        maxValue = tempValue;
                }
            }

            // Starting the minimum at the maximum, not at 0, lets the search find a smallest X
            // above zero.
            double minValue = maxValue;
            foreach (var series in chart.Series)
            {
                if (series.Enabled && series.Points.Count > 0 && series.Enabled)
                {

                    double tempValue = series.Points.Min(d => d.XValue);

                    if (tempValue < minValue)
                        minValue = tempValue;
                }
            }

            chart.ChartAreas[0].AxisX.Minimum = minValue;
            chart.ChartAreas[0].AxisX.Maximum = maxValue;
            // With scrolling off, the axis bounds still follow the data, but the view position is
            // left where it is.
            if (checkBoxScorll.Checked)
            {
                chart.ChartAreas[0].AxisX.ScaleView.Scroll(maxValue - _secondsToDisplay);
            }
        }

        #endregion

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Applies a new window width from the text box and returns the view to the axis start.
        /// Text that TryParse rejects, such as an empty box, is replaced by the last accepted
        /// width.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            int temp;
            if (Int32.TryParse( textBoxZoom.Text,out temp))
            {
                _secondsToDisplay = temp;
                chart.ChartAreas[0].AxisX.ScaleView.Size = _secondsToDisplay;
                chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
            }
            else
            {
                textBoxZoom.Text = _secondsToDisplay.ToString();
            }
        }
        
        /// <summary>
        /// Records a legend checkbox change under the item's series name. The chart applies it on
        /// its next paint through OnChartPaint.
        /// </summary>
        public void LegendItemStateChanged(object sender, EventArgs e)
        {
            LegendItem item = sender as LegendItem;
            if(item != null)
            {
                this.legendItemStates[item.SeriesName] = item.CheckBoxState;
            }
        }

        /// <summary>
        /// Enter in the zoom box works the same as pressing Apply.
        /// </summary>
        private void textBoxZoom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == '\r')
            {
                this.button1_Click_1(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// Unlike AddFunc and RemoveFunc, this runs directly on the calling thread, and it leaves
        /// legendItemStates in place.
        /// </summary>
        public void RemoveAll()
        {
            chart.Series.Clear();
            this.panelLegend.Controls.Clear();
        }

        /// <summary>
        /// Runs before each paint and sets every series' Enabled from its legend state. A hidden
        /// series stops drawing and, from the next ChartUpdate on, stops counting toward the axis
        /// bounds.
        /// </summary>
        protected void OnChartPaint(object sender, EventArgs args)
        {
            Chart chart = sender as Chart;

            foreach (var series in chart.Series)
            {
                series.Enabled = this.CheckLegendItemState(series.Name);
            }
        }
    }

}
