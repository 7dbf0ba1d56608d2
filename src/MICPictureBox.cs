using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BELBERIA
{
    /// <summary>
    /// A MIC monitoring graph: keeps the last 50 polling rounds and draws either the power values
    /// (the control's first picture) or the jitter values (the second), each curve only while its
    /// check box in the owning control is on. Painting also refreshes the owner's value labels.
    /// </summary>
    public class MICPictureBox : PictureBox
    {
        private const int MAX_ENTRIES = 50;

        private readonly List<MICUserControl.MICData> _entries = new List<MICUserControl.MICData>();

        public MICUserControl UserControl { get; set; }

        /// <summary>
        /// Highest and lowest current power seen since the last ClearData.
        /// </summary>
        public float maxPwr { get; private set; }
        public float minPwr { get; private set; }

        public int numberOfEntries
        {
            get { return _entries.Count; }
        }

        public void ClearData()
        {
            _entries.Clear();
            maxPwr = 0;
            minPwr = 0;
        }

        public void AddPlotData(MICUserControl.MICData data)
        {
            if (_entries.Count == 0)
            {
                maxPwr = data.CurPwr;
                minPwr = data.CurPwr;
            }
            maxPwr = Math.Max(maxPwr, data.CurPwr);
            minPwr = Math.Min(minPwr, data.CurPwr);

            _entries.Add(data);
            if (_entries.Count > MAX_ENTRIES)
                _entries.RemoveAt(0);
        }

        /// <summary>
        /// The entry at a position, oldest first; null outside the stored entries.
        /// </summary>
        public MICUserControl.MICData getPlotData(int position)
        {
            if (position < 0 || position >= _entries.Count)
                return null;
            return _entries[position];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawGrid(e.Graphics);
            if (UserControl == null)
                return;

            var curves = new List<Tuple<Func<MICUserControl.MICData, float>, Color>>();
            if (UserControl.FirstPicture == this)
            {
                if (UserControl.CurPwrEnabled) curves.Add(Tuple.Create<Func<MICUserControl.MICData, float>, Color>(d => d.CurPwr, Color.Red));
                if (UserControl.MinPwrEnabled) curves.Add(Tuple.Create<Func<MICUserControl.MICData, float>, Color>(d => d.MinPwr, Color.Blue));
                if (UserControl.MaxPwrEnabled) curves.Add(Tuple.Create<Func<MICUserControl.MICData, float>, Color>(d => d.MaxPwr, Color.Green));
            }
            else
            {
                if (UserControl.AvgJitterEnabled) curves.Add(Tuple.Create<Func<MICUserControl.MICData, float>, Color>(d => d.AvgJitter, Color.Red));
                if (UserControl.MinJitterEnabled) curves.Add(Tuple.Create<Func<MICUserControl.MICData, float>, Color>(d => d.MinJitter, Color.Blue));
                if (UserControl.MaxJitterEnabled) curves.Add(Tuple.Create<Func<MICUserControl.MICData, float>, Color>(d => d.MaxJitter, Color.Green));
            }

            // All curves share one scale, from 0 to the largest value drawn.
            float top = 1;
            foreach (var curve in curves)
                foreach (var entry in _entries)
                    top = Math.Max(top, curve.Item1(entry));

            if (_entries.Count >= 2)
            {
                float step = (Size.Width - 3) / (float)MAX_ENTRIES;
                foreach (var curve in curves)
                {
                    var points = _entries.Select((entry, i) => new PointF(i * step, (Size.Height - 3) * (1 - curve.Item1(entry) / top))).ToArray();
                    using (var pen = new Pen(curve.Item2, 2))
                    {
                        e.Graphics.DrawLines(pen, points);
                    }
                }
            }

            using (var font = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(top.ToString("0.##"), font, Brushes.Black, 0, 0);
            }

            UserControl.UpdateGUIFields(this);
        }

        private void DrawGrid(Graphics graphics)
        {
            using (var pen = new Pen(Color.LightGray, 1))
            {
                for (int i = 0; i <= 10; i++)
                {
                    var y = i * (Size.Height - 3) / 10;
                    graphics.DrawLine(pen, 0, y, Size.Width - 1, y);
                }
                for (int i = 0; i <= MAX_ENTRIES; i += 5)
                {
                    var x = i * (Size.Width - 3) / MAX_ENTRIES;
                    graphics.DrawLine(pen, x, 0, x, Size.Height - 1);
                }
            }
        }
    }
}
