// Stand-in for the chart control of System.Windows.Forms.DataVisualization (Mono's build of that
// library is an empty shell whose methods throw NotImplementedException). It is a plain stand-in
// with only the types and members this project uses: the Chart keeps its chart areas, series,
// points, legends and annotations so the code can read them back, and paints each area as an axes
// box with its axis titles and each series as a polyline (point series as dots) scaled to the
// area's axis minimum/maximum, or to the data range when they are unset. Labels, tooltips, legends,
// grids, shadows and annotations are kept but not drawn.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point,
        Line,
        Spline,
        StepLine
    }

    public enum ChartValueType
    {
        Auto,
        Time
    }

    public enum DateTimeIntervalType
    {
        Minutes,
        Hours
    }

    public enum IntervalAutoMode
    {
        VariableCount
    }

    public enum ChartDashStyle
    {
        Dot
    }

    public enum LabelAlignmentStyles
    {
        TopLeft
    }

    /// <summary>
    /// Base of the elements the chart finds by name (areas, series, legends, annotations).
    /// </summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// A list that calls back on every change, so the chart repaints when its data changes.
    /// </summary>
    public class ChartCollection<T> : Collection<T>
    {
        internal Action Changed;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class ChartNamedElementCollection<T> : ChartCollection<T> where T : ChartNamedElement
    {
        /// <summary>
        /// The first element with this name, or null when there is none.
        /// </summary>
        public T FindByName(string name)
        {
            foreach (T item in this)
            {
                if (item != null && item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    /// <summary>
    /// An axis. Minimum and Maximum are NaN until set, which means "from the data".
    /// </summary>
    public class Axis
    {
        public string Title { get; set; } = "";
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public bool IsStartedFromZero { get; set; } = true;
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Color BackColor { get; set; } = Color.Empty;
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
    }

    public abstract class Annotation : ChartNamedElement
    {
        public string ClipToChartArea { get; set; } = "NotSet";
    }

    public class LineAnnotation : Annotation
    {
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : ChartCollection<DataPoint>
    {
    }

    public class SmartLabelStyle
    {
        public LabelAlignmentStyles MovingDirection { get; set; }
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection();
        }

        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public ChartValueType XValueType { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public DataPointCollection Points { get; }
        public Color Color { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public int ShadowOffset { get; set; }
        public int MarkerSize { get; set; } = 5;
        public string ToolTip { get; set; } = "";
        public string Label { get; set; } = "";
        public bool IsValueShownAsLabel { get; set; }
        public Color LabelForeColor { get; set; } = Color.Black;
        public Font Font { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
    }

    /// <summary>
    /// The chart control: it holds its areas, series, legends and annotations and paints the
    /// areas and series plainly (see the file header).
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] palette = { Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkOrchid };

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            ChartAreas.Changed = Invalidate;
            Legends.Changed = Invalidate;
            Annotations.Changed = Invalidate;
            Series.Changed = delegate
            {
                foreach (Series s in Series)
                {
                    s.Points.Changed = Invalidate;
                }
                Invalidate();
            };
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; } = new ChartNamedElementCollection<ChartArea>();
        public ChartNamedElementCollection<Series> Series { get; } = new ChartNamedElementCollection<Series>();
        public ChartNamedElementCollection<Legend> Legends { get; } = new ChartNamedElementCollection<Legend>();
        public ChartNamedElementCollection<Annotation> Annotations { get; } = new ChartNamedElementCollection<Annotation>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int n = ChartAreas.Count;
            for (int i = 0; i < n; i++)
            {
                int top = ClientSize.Height * i / n;
                Rectangle box = Rectangle.FromLTRB(50, top + 12, ClientSize.Width - 12, ClientSize.Height * (i + 1) / n - 30);
                if (box.Width > 0 && box.Height > 0)
                {
                    PaintArea(e.Graphics, ChartAreas[i], box, i == 0);
                }
            }
        }

        /// <summary>
        /// Paints one area: background, box, axis titles and end values, then its series clipped
        /// to the box. Series with no area name go to the first area.
        /// </summary>
        private void PaintArea(Graphics g, ChartArea area, Rectangle box, bool first)
        {
            List<Series> list = new List<Series>();
            foreach (Series s in Series)
            {
                if (s.ChartArea == area.Name || (first && string.IsNullOrEmpty(s.ChartArea)))
                {
                    list.Add(s);
                }
            }
            double x0, x1, y0, y1;
            Range(area.AxisX, list, true, out x0, out x1);
            Range(area.AxisY, list, false, out y0, out y1);
            if (!area.BackColor.IsEmpty)
            {
                using (Brush b = new SolidBrush(area.BackColor))
                {
                    g.FillRectangle(b, box);
                }
            }
            g.DrawRectangle(Pens.Black, box);
            bool time = list.Exists(s => s.XValueType == ChartValueType.Time);
            using (Brush b = new SolidBrush(ForeColor))
            {
                g.DrawString(Format(x0, time), Font, b, box.Left, box.Bottom + 2);
                string right = Format(x1, time);
                g.DrawString(right, Font, b, box.Right - g.MeasureString(right, Font).Width, box.Bottom + 2);
                g.DrawString(area.AxisX.Title, Font, b, box.Left + box.Width / 3, box.Bottom + 2);
                g.DrawString(Format(y1, false), Font, b, 2, box.Top);
                g.DrawString(Format(y0, false), Font, b, 2, box.Bottom - Font.Height);
                g.DrawString(area.AxisY.Title, Font, b, box.Left + 2, box.Top - 12);
            }
            g.SetClip(box);
            for (int i = 0; i < list.Count; i++)
            {
                Series s = list[i];
                List<PointF> pts = new List<PointF>();
                foreach (DataPoint p in s.Points)
                {
                    double y = p.YValues.Length > 0 ? p.YValues[0] : double.NaN;
                    if (double.IsNaN(p.XValue + y) || double.IsInfinity(p.XValue + y))
                    {
                        continue;
                    }
                    PointF pt = new PointF((float)(box.Left + (p.XValue - x0) / (x1 - x0) * box.Width), (float)(box.Bottom - (y - y0) / (y1 - y0) * box.Height));
                    if (s.ChartType == SeriesChartType.StepLine && pts.Count > 0)
                    {
                        pts.Add(new PointF(pt.X, pts[pts.Count - 1].Y));
                    }
                    pts.Add(pt);
                }
                Color c = s.Color.IsEmpty ? palette[i % palette.Length] : s.Color;
                using (Pen pen = new Pen(c, Math.Max(1, s.BorderWidth)))
                using (Brush brush = new SolidBrush(c))
                {
                    if (s.ChartType != SeriesChartType.Point && pts.Count > 1)
                    {
                        g.DrawLines(pen, pts.ToArray());
                    }
                    else
                    {
                        float r = Math.Max(2, s.MarkerSize) / 2f;
                        foreach (PointF pt in pts)
                        {
                            g.FillEllipse(brush, pt.X - r, pt.Y - r, 2 * r, 2 * r);
                        }
                    }
                }
            }
            g.ResetClip();
        }

        /// <summary>
        /// The axis range: the axis's Minimum/Maximum where set, the data range otherwise (for Y
        /// from zero when IsStartedFromZero); never empty.
        /// </summary>
        private static void Range(Axis axis, List<Series> list, bool x, out double min, out double max)
        {
            double lo = double.PositiveInfinity, hi = double.NegativeInfinity;
            foreach (Series s in list)
            {
                foreach (DataPoint p in s.Points)
                {
                    double v = x ? p.XValue : (p.YValues.Length > 0 ? p.YValues[0] : double.NaN);
                    if (!double.IsNaN(v) && !double.IsInfinity(v))
                    {
                        lo = Math.Min(lo, v);
                        hi = Math.Max(hi, v);
                    }
                }
            }
            if (lo > hi)
            {
                lo = 0;
                hi = 1;
            }
            if (!x && axis.IsStartedFromZero)
            {
                lo = Math.Min(lo, 0);
                hi = Math.Max(hi, 0);
            }
            min = double.IsNaN(axis.Minimum) ? lo : axis.Minimum;
            max = double.IsNaN(axis.Maximum) ? hi : axis.Maximum;
            if (!(max > min))
            {
                max = min + 1;
            }
        }

        private static string Format(double v, bool time)
        {
            return time && Math.Abs(v) < 2958465 ? DateTime.FromOADate(v).ToString("HH:mm") : v.ToString("0.##");
        }
    }
}
