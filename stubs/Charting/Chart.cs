// Stands in for the Microsoft chart control (System.Windows.Forms.DataVisualization.Charting): keeps series and draws them simply.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point = 0,
        Line = 3,
        Spline = 4,
        StepLine = 5,
        Column = 10,
    }

    [Flags]
    public enum AntiAliasingStyles
    {
        None = 0,
        Text = 1,
        Graphics = 2,
        All = Text | Graphics,
    }

    public class ChartPaintEventArgs : EventArgs
    {
        public ChartPaintEventArgs(Chart chart, Graphics graphics)
        {
            Chart = chart;
            Graphics = graphics;
        }

        public Chart Chart { get; private set; }
        public Graphics Graphics { get; private set; }
    }

    public class DataPoint
    {
        public DataPoint()
            : this(0, 0)
        {
        }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public DataPoint AddXY(double xValue, double yValue)
        {
            var point = new DataPoint(xValue, yValue);
            Add(point);
            return point;
        }
    }

    public class Series
    {
        public Series()
        {
            Points = new DataPointCollection();
            ChartType = SeriesChartType.Line;
            BorderWidth = 1;
            Enabled = true;
            IsVisibleInLegend = true;
        }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; }
        public bool IsVisibleInLegend { get; set; }
        public bool Enabled { get; set; }
        public DataPointCollection Points { get; private set; }

        public override string ToString()
        {
            return "Series-" + Name;
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        public bool IsUniqueName(string name)
        {
            return !this.Any(s => s.Name == name);
        }
    }

    /// <summary>The visible part of an axis: Size units starting at Position (NaN = whole axis).</summary>
    public class AxisScaleView
    {
        public AxisScaleView()
        {
            Size = double.NaN;
            Position = double.NaN;
        }

        public double Size { get; set; }
        public double Position { get; set; }

        public void Scroll(double newPosition)
        {
            Position = newPosition;
        }
    }

    public class Axis
    {
        public Axis()
        {
            Minimum = double.NaN;
            Maximum = double.NaN;
            IsStartedFromZero = true;
            ScaleView = new AxisScaleView();
        }

        /// <summary>Axis range; NaN means taken from the data.</summary>
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public bool IsStartedFromZero { get; set; }
        public AxisScaleView ScaleView { get; private set; }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
        }

        public string Name { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
    }

    /// <summary>
    /// A control that keeps its chart areas and series and draws the first area: axes with a few
    /// labelled ticks, and each enabled series as a polyline, steps, dots or columns.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Magenta, Color.Brown, Color.DarkCyan, Color.Black };
        private readonly Timer _refresh;
        // The axis scroll bar, shown while the scale view holds less than the data (tenths of an axis unit).
        private readonly HScrollBar _scroll;
        private double _scrollOrigin;

        public Chart()
        {
            ChartAreas = new ChartAreaCollection();
            Series = new SeriesCollection();
            AntiAliasing = AntiAliasingStyles.All;
            BackColor = Color.White;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Series and axes are plain data that callers change at any time; the chart redraws
            // itself a few times a second to show them.
            _refresh = new Timer { Interval = 250 };
            _refresh.Tick += (s, e) => { if (Visible) Invalidate(); };
            _refresh.Start();
            _scroll = new HScrollBar { Dock = DockStyle.Bottom, Visible = false };
            _scroll.Scroll += (s, e) =>
            {
                if (ChartAreas.Count > 0)
                    ChartAreas[0].AxisX.ScaleView.Position = _scrollOrigin + _scroll.Value / 10.0;
                Invalidate();
            };
            Controls.Add(_scroll);
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        public AntiAliasingStyles AntiAliasing { get; set; }

        /// <summary>Raised before each paint.</summary>
        public event EventHandler<ChartPaintEventArgs> PrePaint;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _refresh.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var handler = PrePaint;
            if (handler != null)
                handler(this, new ChartPaintEventArgs(this, g));

            g.Clear(BackColor);
            g.SmoothingMode = AntiAliasing.HasFlag(AntiAliasingStyles.Graphics) ? SmoothingMode.AntiAlias : SmoothingMode.None;
            if (ChartAreas.Count == 0)
                return;
            var area = ChartAreas[0];
            var plot = new Rectangle(60, 10, Width - 75, Height - 40 - (_scroll.Visible ? _scroll.Height : 0));
            if (plot.Width < 10 || plot.Height < 10)
                return;

            var shown = new List<KeyValuePair<Series, DataPoint[]>>();
            foreach (var s in Series.ToArray())
                if (s.Enabled)
                    shown.Add(new KeyValuePair<Series, DataPoint[]>(s, s.Points.ToArray()));
            var all = shown.SelectMany(p => p.Value).ToArray();

            // X range: axis limits, else the data; then the scale view inside it.
            double xMin = !double.IsNaN(area.AxisX.Minimum) ? area.AxisX.Minimum : (all.Length > 0 ? all.Min(p => p.XValue) : 0);
            double xMax = !double.IsNaN(area.AxisX.Maximum) ? area.AxisX.Maximum : (all.Length > 0 ? all.Max(p => p.XValue) : 1);
            var view = area.AxisX.ScaleView;
            bool scrollable = false;
            if (!double.IsNaN(view.Size) && view.Size > 0)
            {
                double position = double.IsNaN(view.Position) ? xMin : view.Position;
                position = Math.Max(xMin, Math.Min(position, Math.Max(xMin, xMax - view.Size)));
                scrollable = xMax - xMin > view.Size;
                if (scrollable)
                {
                    _scrollOrigin = xMin;
                    _scroll.Maximum = (int)((xMax - xMin) * 10);
                    _scroll.LargeChange = Math.Max(1, (int)(view.Size * 10));
                    _scroll.Value = Math.Max(0, Math.Min(_scroll.Maximum, (int)((position - xMin) * 10)));
                }
                xMin = position;
                xMax = position + view.Size;
            }
            if (_scroll.Visible != scrollable)
                _scroll.Visible = scrollable;
            if (xMax <= xMin)
                xMax = xMin + 1;

            // Y range: the points inside the X view.
            var visible = all.Where(p => p.XValue >= xMin && p.XValue <= xMax && p.YValues.Length > 0).Select(p => p.YValues[0]).ToArray();
            double yMin = !double.IsNaN(area.AxisY.Minimum) ? area.AxisY.Minimum : (visible.Length > 0 ? visible.Min() : 0);
            double yMax = !double.IsNaN(area.AxisY.Maximum) ? area.AxisY.Maximum : (visible.Length > 0 ? visible.Max() : 1);
            if (area.AxisY.IsStartedFromZero)
            {
                yMin = Math.Min(yMin, 0);
                yMax = Math.Max(yMax, 0);
            }
            if (yMax <= yMin)
            {
                yMax += 1;
                yMin -= 1;
            }
            else if (double.IsNaN(area.AxisY.Minimum) && double.IsNaN(area.AxisY.Maximum))
            {
                double margin = (yMax - yMin) * 0.05;
                yMax += margin;
                if (!(area.AxisY.IsStartedFromZero && yMin == 0))
                    yMin -= margin;
            }

            Func<double, float> px = x => (float)(plot.Left + (x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => (float)(plot.Bottom - (y - yMin) / (yMax - yMin) * plot.Height);

            DrawAxes(g, plot, xMin, xMax, yMin, yMax, px, py);

            var clip = g.Clip;
            g.SetClip(plot);
            int index = 0;
            foreach (var pair in shown)
            {
                var color = pair.Key.Color.IsEmpty ? Palette[index % Palette.Length] : pair.Key.Color;
                index++;
                var points = pair.Value.Where(p => p.YValues.Length > 0)
                    .Select(p => new PointF(Limit(px(p.XValue)), Limit(py(p.YValues[0])))).ToArray();
                if (points.Length == 0)
                    continue;
                using (var pen = new Pen(color, Math.Max(1, pair.Key.BorderWidth)))
                using (var brush = new SolidBrush(color))
                {
                    switch (pair.Key.ChartType)
                    {
                        case SeriesChartType.Point:
                            foreach (var p in points)
                                g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                            break;
                        case SeriesChartType.Column:
                            float width = Math.Max(1, Math.Min(20, plot.Width / (2f * points.Length)));
                            float baseY = Limit(py(Math.Max(yMin, Math.Min(yMax, 0))));
                            foreach (var p in points)
                                g.FillRectangle(brush, p.X - width / 2, Math.Min(p.Y, baseY), width, Math.Abs(baseY - p.Y));
                            break;
                        case SeriesChartType.Spline:
                            if (points.Length > 2)
                                g.DrawCurve(pen, points);
                            else
                                DrawPolyline(g, pen, brush, points);
                            break;
                        case SeriesChartType.StepLine:
                            var steps = new List<PointF> { points[0] };
                            for (int i = 1; i < points.Length; i++)
                            {
                                steps.Add(new PointF(points[i].X, points[i - 1].Y));
                                steps.Add(points[i]);
                            }
                            DrawPolyline(g, pen, brush, steps.ToArray());
                            break;
                        default:
                            DrawPolyline(g, pen, brush, points);
                            break;
                    }
                }
            }
            g.Clip = clip;
        }

        private static void DrawPolyline(Graphics g, Pen pen, Brush brush, PointF[] points)
        {
            if (points.Length == 1)
                g.FillEllipse(brush, points[0].X - 2, points[0].Y - 2, 4, 4);
            else
                g.DrawLines(pen, points);
        }

        private void DrawAxes(Graphics g, Rectangle plot, double xMin, double xMax, double yMin, double yMax, Func<double, float> px, Func<double, float> py)
        {
            const int ticks = 5;
            using (var gridPen = new Pen(Color.Gainsboro))
            using (var textBrush = new SolidBrush(ForeColor))
            {
                for (int i = 0; i <= ticks; i++)
                {
                    double x = xMin + (xMax - xMin) * i / ticks;
                    float sx = px(x);
                    g.DrawLine(gridPen, sx, plot.Top, sx, plot.Bottom);
                    var label = x.ToString("G4");
                    var size = g.MeasureString(label, Font);
                    g.DrawString(label, Font, textBrush, sx - size.Width / 2, plot.Bottom + 4);

                    double y = yMin + (yMax - yMin) * i / ticks;
                    float sy = py(y);
                    g.DrawLine(gridPen, plot.Left, sy, plot.Right, sy);
                    label = y.ToString("G4");
                    size = g.MeasureString(label, Font);
                    g.DrawString(label, Font, textBrush, plot.Left - size.Width - 4, sy - size.Height / 2);
                }
            }
            g.DrawRectangle(Pens.Black, plot);
        }

        /// <summary>Keeps far-off coordinates within what GDI+ can draw.</summary>
        private static float Limit(float v)
        {
            if (float.IsNaN(v))
                return 0;
            return Math.Max(-100000f, Math.Min(100000f, v));
        }
    }
}
