/*
 * Builds a dimming curve that maps a control-signal voltage to an output level in percent and
 * plots it with the current signal point. It then passes that point's level to MyCV.setOutCV, so
 * the output current and voltage boxes follow it. v2r_dimming fills the shared dimv/dimr arrays
 * and curx/cury, which linevr_dimming then reads, so draw calls them in that order and only while
 * the named tab is selected.
 */
namespace Config
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    class MyDimming
    {
        private MyLevel ilevel = new MyLevel();
        private ComboBox signal_volts;
        /// <summary>
        /// Full-scale signal values chosen by signal_volts; masking the index with 0x3 keeps it
        /// inside these four entries.
        /// </summary>
        private decimal[] mv = new decimal[] { 10000, 9000, 5000, 3300 };
        private int[] dimv = new int[20];
        private int[] dimr = new int[20];
        private NumericUpDown maxRio1;
        private NumericUpDown rmin;
        private ComboBox dimming_dir;
        private TextBox dimVolts;
        private ComboBox dimCurve;
        private MyCV CV;
        private decimal curx;
        private decimal cury;

        public MyDimming(ComboBox signal_volts, ComboBox dimming_dir, NumericUpDown maxRio1, NumericUpDown rmin, TextBox dimVolts, MyCV CV, ComboBox dimCurve)
        {
            this.signal_volts = signal_volts;
            this.dimming_dir = dimming_dir;
            this.maxRio1 = maxRio1;
            this.rmin = rmin;
            this.dimVolts = dimVolts;
            this.CV = CV;
            this.dimCurve = dimCurve;
        }
        /// <summary>
        /// Returns the number of points written, always 13: the origin, the rmin floor, the knee
        /// vx, nine interpolated points and full scale.
        /// </summary>
        private int v2r_dimming()
        {
            int i;
            int j;
            decimal rm;
            decimal vmax;
            decimal vx;
            decimal rx;
            decimal ry;
            decimal rydec;
            int dir = dimCurve.SelectedIndex;
            rm = rmin.Value;
            rx = (decimal)(Program.iUI.getRmax(maxRio1.Value)); //ilo
            i = signal_volts.SelectedIndex & 0x3;

            vmax = mv[i];
            // vx is the knee voltage, updatePHM's result on a 0–254 scale times vmax; dimv[1] is
            // one step of that scale, 10000 / 254 = 39 for a 10000 full scale.
            vx = (decimal)(ilevel.updatePHM((byte)rmin.Value, (byte)dir));
            vx = vx * vmax / 254;
            dimv[0] = 0;
            dimr[0] = 0;
            dimv[1] = (int)(vmax / 254);
            dimr[1] = (int)rm;//10k

            dimv[2] = (int)vx;
            dimr[2] = (int)rm;//10k
            i = 3;
            // Points 3 to 11 move 10 % to 90 % of the way from vx to vmax; each signal is scaled
            // to 0–200 for getl200, so 5000 of 10000 becomes 100.
            for (; i < 12; i++)
            {
                ry = vx + (vmax - vx) * (i - 2) / 10;
                rydec = (int)ilevel.getl200((byte)(ry * 200 / vmax), (byte)rx, (byte)rm, dir);
                dimv[i] = (int)(ry);
                dimr[i] = (int)(rydec);
            }
            dimv[i] = (int)vmax;
            dimr[i++] = (int)rx;
            // An inverted direction mirrors only the signal axis: 0 becomes vmax and vmax becomes
            // 0.
            if (dimming_dir.SelectedIndex == 1)
            {
                for (j = 0; j < i; j++)
                {
                    dimv[j] = (int)(vmax - dimv[j]);
                }
            }
            try
            {
                // A parse failure keeps the previous curx, and a value above vmax is clamped to
                // vmax.
                curx = Convert.ToInt32(this.dimVolts.Text);
            }
            catch (Exception e) { Debug.Write(e.Message); }
            if (curx > vmax) curx = (int)vmax;
            if (dimming_dir.SelectedIndex == 1)
            {
                ry = vmax - curx;
            }
            else
            {
                ry = curx; //10v
            }
            byte val = (byte)(ry * 200 / vmax);
            // A zero signal gives level 0 directly; any other positive level below rmin is raised
            // to rmin.
            if (ry == 0)
            {
                cury = 0;
            }
            else
            {
                cury = (decimal)(ilevel.getl200(val, (byte)rx, (byte)rm, dir));
                if (cury < rm && cury > 0) { cury = (int)rm; ; }
            }
            CV.setOutCV((double)cury); //outCurrent, outVolts
            return i;
        }

        /// <summary>
        /// Plots the points in order on sdimming and the current point on sCurXY; of the extents
        /// tracked, only the largest signal value is used, as the X axis maximum.
        /// </summary>
        private void linevr_dimming(Chart chart, int[] x, int[] y, int len)
        {
            int i;
            int xmax;
            int xmin;
            int ymax;
            int ymin;
            int t;

            Series series1 = chart.Series.FindByName("sdimming");
            // Set chart type
            series1.ChartType = SeriesChartType.Line;
            // Set point width
            series1.BorderWidth = 2;
            //Add shadow 
            series1.ShadowOffset = 1;
            //Add Marker size
            series1.MarkerSize = 4;
            //show tooltip
            series1.ToolTip = "#VALX-#VALY";

            series1.Points.Clear();
            xmax = x[0];
            xmin = xmax;
            ymax = y[0];
            ymin = ymax;
            for (i = 0; i < len; i++)
            {
                t = x[i];
                int v = (int)y[i];
                var p = new DataPoint(t, v);
                series1.Points.Insert(i, p);
                if (xmax < t) xmax = t;
                if (xmin > t) xmin = t;
                if (ymax < v) ymax = v;
                if (ymin > v) ymin = v;
            }
            chart.ChartAreas.FindByName("ChartArea1").AxisX.Maximum = (int)xmax;

            Series series2 = chart.Series.FindByName("sCurXY");
            // Set chart type
            series2.ChartType = SeriesChartType.Point;
            // Set point width
            series2.BorderWidth = 2;
            series2.Points.Clear();
            var p2 = new DataPoint((double)(curx), (double)(cury));
            series2.Points.Add(p2);
            //Add shadow 
            series2.ShadowOffset = 1;
            //Add Marker size
            series2.MarkerSize = 4;
            //show tooltip
            series2.ToolTip = "#VALX-#VALY";
        }

        /// <summary>
        /// Recomputes and redraws only when the selected tab page's Name equals tpname, and returns
        /// whether it did.
        /// </summary>
        public bool draw(TabControl tabControl1, Chart chart, string tpname)
        {
            bool res = false;
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tpname)
            {
                int len = this.v2r_dimming();
                this.linevr_dimming(chart, dimv, dimr, len);
                res = true;
            }
            return res;
        }
    }
}
