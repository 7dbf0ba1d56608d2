using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BELBERIA
{
    public partial class ARCUtilPictureBox : PictureBox            
    {
        private const ulong MAX_STAT_VAL = 100;
        private const ulong MAX_POINTS = 51;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// maxUtil is the highest value displayed on the gauge
        /// </summary>
        public ushort MaxUtil { get; private set; }
        /// <summary>
        /// minUtil is the lowest value displayed on the gauge
        /// </summary>
        public ushort MinUtil { get; private set; }

        public ushort MaxPFUtil { get; private set; }
        public ushort MinPFUtil { get; private set; }

        ushort[][] utilTab;
        ulong utilTabNb;
        ulong utilTabIdx;
        int curvesCount; 

        public ARCUtilPictureBox()
        {
            InitializeComponent();
            this.utilTab = new ushort[MAX_POINTS][];
            ClearData();
        }

        

        #region Class Methods
        public void ClearData()
        {
            this.utilTabNb = 0;
            this.utilTabIdx = 0;
            this.curvesCount = 0;
            this.MaxUtil = 0;
            // Minimums start at the top of the scale, so the first sample always replaces them.
            // Rows already in utilTab are not cleared here.
            this.MinUtil = (ushort)MAX_STAT_VAL;
            this.MaxPFUtil = 0;
            this.MinPFUtil = (ushort)MAX_STAT_VAL; 
        } // end ClearData

        ushort CalcAvgUtil(int idx)
        {
            // Until 51 samples have arrived, only the rows written so far are averaged. For
            // example, 10, 20 and 25 give 55/3 = 18.33, which becomes 18.
            int repL = (this.utilTabNb < MAX_POINTS) ? (int)this.utilTabNb : (int)MAX_POINTS;
            double sum = 0.0;
            for (int i = 0; i < repL; i++)
            {
                sum += this.utilTab[i][idx];
            }
            // Math.Round rounds halves to even, so 12.5 gives 12. With no samples the average is
            // 0.
            return (ushort)(repL != 0 ? Math.Round(sum / repL) : 0);
        } // end CalcAvgUtil

        /// <summary>
        /// Updates the Max and Min util values with new value received as argument
        /// </summary>
        /// <param name="data"></param>
        public void UpdateStat(UInt16[] data)
        {
            // The buffer keeps the caller's array, so rows are only as stable as the arrays passed
            // in. Callers must pass at least two values, because series 0 and 1 are read below.
            utilTab[utilTabIdx] = data;
            // The curve count is taken from the first sample after ClearData only. Later samples
            // with more entries do not add curves.
            if (this.curvesCount == 0)
                this.curvesCount = data.Length;

            ushort rVal = this.utilTab[utilTabIdx][0];
            // Because MAX_STAT_VAL is 100, this scaling leaves the value unchanged: 73 gives
            // (100*73)/100 = 73.
            UInt16 val = (UInt16)((100 * rVal) / (int)MAX_STAT_VAL);
            if (this.MaxUtil < val)
                this.MaxUtil = val;
            if (this.MinUtil > val)
                this.MinUtil = val;

            ushort rPFVal = this.utilTab[utilTabIdx][1];
            UInt16 pfVal = (UInt16)((100 * rPFVal) / (int)MAX_STAT_VAL);
            if (this.MaxPFUtil < pfVal)
                this.MaxPFUtil = pfVal;
            if (this.MinPFUtil > pfVal)
                this.MinPFUtil = pfVal;
            
            
            // utilTabIdx always points at the next slot to write, wrapping after slot 50. Once the
            // buffer is full, the oldest row is overwritten.
            if (this.utilTabIdx < (MAX_POINTS - 1))
                this.utilTabIdx++;
            else
                this.utilTabIdx = 0;
            
            // The count stops at 51, so averages use at most the last 51 samples.
            if (this.utilTabNb < MAX_POINTS)
                this.utilTabNb++;

            
        } // end UpdateStat

        public ushort AvgUtil
        {
            get
            {
                return CalcAvgUtil(0);
            }
        }

        public ushort AvgPFUtil
        {
            get
            {
                return CalcAvgUtil(1);
            }
        }

        public ushort CurrentUtil
        {
            get
            {
                // The newest sample sits just before the next write slot. When the index has
                // wrapped to 0, it is the last slot. With no samples the value is 0.
                if (0 == this.utilTabNb)
                    return 0;
                if (1 <= this.utilTabIdx)
                    return this.utilTab[this.utilTabIdx - 1][0];

                return this.utilTab[MAX_POINTS - 1][0];
            }
        }
        public ushort CurrentPFUtil
        {
            get
            {
                if (0 == this.utilTabNb)
                    return 0;
                if (1 <= this.utilTabIdx)
                    return this.utilTab[this.utilTabIdx - 1][1];

                return this.utilTab[MAX_POINTS - 1][1];
            }
        }
        #endregion

        #region Private Methods
        void DrawCurvePointSegmentTension(PaintEventArgs e)
        {

            DrawGrid(e, 20, 50);
            System.Drawing.Pen axisPen;
            Point[] Points;

            /*
             * iterate through the loop once per curve to display each separate curve
             */
            for (int i = 0; i < this.curvesCount; i++)
            {
                axisPen = null;

                // Pen color selector
                switch (i)
                {
                    case 0:
                        {
                            axisPen = new Pen(Color.Red, 3);
                            break;
                        } //end case 0
                    case 1:
                        {
                            axisPen = new Pen(Color.Yellow, 3);
                            break;
                        } //end case 1
                    default:
                        {
                            axisPen = new Pen(Color.Magenta, 3);
                            break;
                        }
                } // end switch

                // TakeWhile stops at the first unfilled row, so only written rows are plotted.
                // They are taken in slot order, not arrival order, once the buffer has wrapped.
                Points = CalcPoint(this.utilTab.TakeWhile(elem => !(null == elem)).Select(elem => elem[i]).ToArray(), this.utilTabIdx);
                e.Graphics.DrawLines(axisPen, Points);
                if (null != axisPen)
                {
                    // A new pen is made for each curve, so it is released here.
                    axisPen.Dispose();
                }
            } // end for i
        } // end DrawCurvePointSegmentTension

        /// <summary>
        /// Places samples on the grid: one column per sample across the width, 0 at the bottom
        /// and 100 at the top. Once the buffer is full, next (the slot written next) holds the
        /// oldest sample, so the samples are drawn from there on. A single sample is drawn as a
        /// short flat line.
        /// </summary>
        private Point[] CalcPoint(ushort[] values, ulong next)
        {
            if (values.Length == (int)MAX_POINTS)
            {
                values = values.Skip((int)next).Concat(values.Take((int)next)).ToArray();
            }

            var points = new Point[Math.Max(values.Length, 2)];
            for (int i = 0; i < points.Length; i++)
            {
                int value = values[Math.Min(i, values.Length - 1)];
                points[i].X = (int)((ulong)i * (ulong)(this.Size.Width - 3) / (MAX_POINTS - 1));
                points[i].Y = (this.Size.Height - 3) - (int)(value * (this.Size.Height - 3) / (int)MAX_STAT_VAL);
            }
            return points;
        }

        /// <summary>
        /// Draws grid on the monitor
        /// </summary>
        /// <param name="e"></param>
        /// <param name="horiz">number of horizontal divisions</param>
        /// <param name="vert">number of vertical divisions</param>
        private void DrawGrid(PaintEventArgs e, int horiz, int vert)
        {
            
            // The number of divisions is limited to the pixel count so lines are not drawn on top
            // of each other.
            if (this.Size.Height < horiz)
                horiz = this.Size.Height - 1;
            if (this.Size.Width < vert)
                vert = this.Size.Width - 1;
            Point[] Points = { new Point(50, 50), new Point(100, 50) };
            using (Pen greenPen = new Pen(Color.Green, 1))
            {
            using (Pen greenPenLarge = new Pen(Color.Green, 3))
            {
                // Drawing Horizontal Lines
                for (int i = 0; i <= horiz; i++)
                {
                    Points[0].X = 0;
                    // Height-3 keeps the last line inside the control even when it uses the
                    // 3-pixel pen.
                    Points[0].Y =  (i * (this.Size.Height - 3)) / horiz;
                    Points[1].X = this.Size.Width - 1;
                    Points[1].Y = Points[0].Y;

                    // Drawing 3 pix wide horizontal lines
                    if (0 == (i % 5))
                    {
                        e.Graphics.DrawLines(greenPenLarge, Points);
                    }
                    else
                    {
                        e.Graphics.DrawLines(greenPen, Points);
                    }
                } // end for i
                // Drawing Veticle Lines
                for (int i = 0; i <= vert; i++)
                {
                    Points[0].X =  (i * (this.Size.Width - 3)) / vert;
                    Points[0].Y = 0;
                    Points[1].X = Points[0].X;
                    Points[1].Y = this.Size.Height - 1;
                    e.Graphics.DrawLines(greenPen, Points);
                } // end for 
            } // end using greenPenLarge
            } // end using greenPen

            // Drawing scale numbers
            float ratio = (float)this.Size.Height / 100;
            using (Font myFont = new Font(this.Font, FontStyle.Bold))
            {
                foreach (int rat in new int[] { 25, 50, 75, 100 })
                {
                    // A label for a value of rat is placed at (100-rat)% of the height. With a
                    // height of 200, "25" is drawn at y=150.
                    e.Graphics.DrawString(rat.ToString(), myFont, Brushes.Black, new PointF(0, (100 - rat) * ratio));
                }
            }
        } // end DrawGrid
        #endregion

        #region Overriden Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first so the curves and grid are drawn over the background and
            // image.
            base.OnPaint(e);
            DrawCurvePointSegmentTension(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
