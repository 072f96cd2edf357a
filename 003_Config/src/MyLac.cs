/*
 * Keeps a fifteen-point curve of percentage against thousands of hours. Its points are edited
 * through fourteen pairs of NumericUpDown controls, with point 0 fixed, and the curve is plotted
 * on a chart tab. draw reads the controls, forces the times to rise strictly and the percentages
 * to stay under the device maximum, and writes corrected values back when anything changed. It
 * then plots the curve together with the current operating point and a maximum line. setdefault
 * rebuilds the default time axis from the device life and loads the defaults; draw calls it once,
 * on first use.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

namespace Config
{
    class MyLac
    {
        private NumericUpDown maxRio1;
        private TextBox use_hour_lac;
        private MyCV iCV;

        private double curx, cury;
        private int maxI;
        /// <summary>
        /// These are the defaults. deft is rescaled in place by mlf2tlac, so its later values
        /// depend on the last life that was read.
        /// </summary>
        private int[] defr = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 16, 18 };
        private int[] deft = new int[] { 0, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36 };

        const int max_len = 15;
        /// <summary>
        /// These are the current tables. tlac is rewritten by checktl_lac and read by the
        /// current-point lookup. rlac holds percentages before the offset added for plotting.
        /// </summary>
        int[] rlac = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 16, 18 };
        int[] tlac = new int[] { 0, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36 };
        ArrayList Lact = new ArrayList();
        ArrayList Lacr = new ArrayList();
        bool binit = true;
        public MyLac(ArrayList Lact, ArrayList Lacr, NumericUpDown maxRio1, TextBox use_hour_lac, MyCV iCV)
        {
            this.Lact = Lact;
            this.Lacr = Lacr;
            this.maxRio1 = maxRio1;
            this.use_hour_lac = use_hour_lac;
            this.iCV = iCV;
        }
        #region 传统光衰区

        #region 初始化函数

        void mlf2tlac(int mlf)
        {
            int len = tlac.Length;
            // Spreads 13 equal steps from deft[1] to mlf: mlf 36 gives k = 2 and times 12, 14, ...
            // 36, while mlf 62 gives 14, 18, ... 62. deft[0] and deft[1] stay unchanged.
            double k = (double)(mlf - 10) / (len - 2);
            try
            {
                for (int ii = 2; ii < len; ii++)
                {
                    deft[ii] = (int)Math.Round((double)deft[1] + (ii - 1) * k);
                }
            }
            catch (Exception mye)
            {
                Debug.Write(mye.Message);
            }
        }

        void bc2rt_lac(int[] t, int[] r)
        {
            NumericUpDown nudt, nudr;
            // Control pair ii-1 fills slot ii, so slot 0 keeps whatever the caller's array holds.
            // A failed conversion is logged and leaves that slot unchanged.
            for (int ii = 1; ii < max_len; ii++)
            {
                nudt = (NumericUpDown)Lact[ii - 1];
                nudr = (NumericUpDown)Lacr[ii - 1];
                try
                {
                    t[ii] = Convert.ToInt32(nudt.Value);
                    r[ii] = Convert.ToInt32(nudr.Value);
                }
                catch (Exception myE)
                {
                    Debug.Write(myE.Message);
                }
            }
        }
        public void rt2bc_lac(int[] t, int[] r)
        {
            NumericUpDown nudt, nudr;
            for (int ii = 1; ii < max_len; ii++)
            {
                nudt = (NumericUpDown)Lact[ii - 1];
                nudr = (NumericUpDown)Lacr[ii - 1];
                // Setting NumericUpDown.Value throws when the number lies outside the control's
                // Minimum and Maximum, and nothing here catches it.
                nudt.Value = t[ii];
                nudr.Value = r[ii];
            }
        }

        bool checktl_lac(int[] ts, int[] td)
        {
            int ii;
            bool bret = false;

            for (ii = 1; ii < max_len; ii++)
            {
                // A time not above its predecessor becomes the predecessor plus the gap stored in
                // td: ts 10, 12, 12 with td 10, 12, 14 becomes 10, 12, 14. Repairs cascade, since
                // ts[ii-1] has already been fixed.
                if (ts[ii] <= ts[ii - 1])
                {
                    ts[ii] = td[ii] - td[ii - 1] + ts[ii - 1];
                    bret = true;

                }
            }
            // td takes the whole repaired series, slot 0 included.
            for (ii = 0; ii < max_len; ii++)
            {
                td[ii] = ts[ii];

            }
            return bret;
        }

        bool checkrl_lac(int[] rs, int[] rd)
        {
            int ii;
            bool bret = false;
            // cha is a tenth of maxRio1, using integer division (55 gives 5). Each percentage is
            // raised by cha and capped at maxI.
            int cha = (int)maxRio1.Value / 10;
            maxI = (int)iCV.getMaxI();
            int chamax = maxI - cha;
            ii = 0;
            while (ii < max_len)
            {
                // When the offset equals the maximum, every point is pinned to maxI and rd gets 0.
                if (cha == maxI)
                {
                    rs[ii] = maxI;
                    rd[ii] = chamax;
                    bret = true;
                }
                else
                {
                    // With cha 5 and maxI 100, chamax is 95: 18 stays 18 in rd and becomes 23 in
                    // rs, while 97 becomes 100 in rs and 95 in rd.
                    if (rs[ii] > chamax)
                    {
                        bret = true;
                        rs[ii] = maxI;
                        rd[ii] = chamax;
                    }
                    else
                    {
                        rd[ii] = rs[ii];
                        rs[ii] = rs[ii] + cha;
                    }
                }
                ii++;
            }
            try
            {
                cha = Convert.ToInt32(use_hour_lac.Text);
                curx = (double)cha;
                // Hours from use_hour_lac become thousands of hours, the x unit. cury takes the
                // shifted percentage just before the first time above curx. Past the last time,
                // cury keeps its earlier value; a bad entry is logged and leaves curx unchanged.
                curx = curx / 1000;
                for (ii = 1; ii < max_len; ii++)
                {
                    if (curx < tlac[ii])
                    {
                        cury = rs[ii - 1];
                        break;
                    }
                }
            }
            catch (Exception mye)
            {
                Debug.Write(mye.Message);
            }
            return bret;

        }

        #endregion
        #region 画图
        private void line_lac(Chart chart, int[] x, int[] y, int len)
        {
            int ii;
            int maxx = 0;
            int xi, yi;
            // The chart must already hold series named slac, sCurXY and sMax, and an area named
            // ChartArea1.
            Series sld = chart.Series.FindByName("slac");
            sld.ChartType = SeriesChartType.Line;
            sld.BorderWidth = 2;
            sld.ShadowOffset = 1;
            sld.MarkerSize = 4;
            sld.ToolTip = "#VALXkh #VALY%";
            sld.Points.Clear();
            for (ii = 0; ii < len; ii++)
            {
                xi = x[ii];
                yi = y[ii];
                DataPoint mydp = new DataPoint((double)xi, (double)yi);
                sld.Points.Insert(ii, mydp);
                if (maxx < xi) maxx = xi;
            }
            // The x axis runs from x[0] to the largest time.
            chart.ChartAreas.FindByName("ChartArea1").AxisX.Maximum = maxx;
            chart.ChartAreas.FindByName("ChartArea1").AxisX.Minimum = x[0];

            Series scurxy = chart.Series.FindByName("sCurXY");
            scurxy.ChartType = SeriesChartType.Point;
            scurxy.BorderWidth = 2;
            scurxy.ShadowOffset = 1;
            scurxy.Points.Clear();
            {
                DataPoint mydp = new DataPoint((double)curx, (double)cury);
                scurxy.Points.Add(mydp);
                scurxy.MarkerSize = 4;
                scurxy.ToolTip = "#VALXkh #VALY%";
            }
            Series sMax = chart.Series.FindByName("sMax");
            sMax.ChartType = SeriesChartType.Line;
            sMax.BorderWidth = 2;
            sMax.ShadowOffset = 1;
            sMax.Points.Clear();
            {
                // A flat line at maxI spans the whole time range.
                DataPoint mydp = new DataPoint((double)x[0], (double)maxI);
                sMax.Points.Add(mydp);
                mydp = new DataPoint((double)x[len - 1], (double)maxI);
                sMax.Points.Add(mydp);
                sMax.MarkerSize = 4;
                sMax.ToolTip = "#VALY%";
            }

        }

        public bool draw(TabControl tabControl1, Chart chart, string tpname)
        {
            bool ret = false;
            // Acts only when the selected tab is the named page, and returns whether it drew.
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tpname)
            {
                int[] rs = new int[max_len];
                int[] ts = new int[max_len];
                if (binit)
                {
                    binit = false;
                    setdefault();
                }
                bc2rt_lac(ts, rs);
                // checktl_lac runs first because checkrl_lac looks up the current point in the
                // tlac it has just rewritten.
                bool bt = checktl_lac(ts, tlac);
                bool br = checkrl_lac(rs, rlac);
                if (bt || br)
                {
                    // Writes rlac, the unshifted percentages, back to the controls, while the plot
                    // below uses rs with the offset added.
                    rt2bc_lac(tlac, rlac);
                }
                line_lac(chart, tlac, rs, max_len);
                ret = true;
            }
            return ret;
        }

        internal void disable()
        {
            try
            {
                NumericUpDown nudt, nudr;
                for (int ii = 1; ii < max_len; ii++)
                {
                    // Any exception, such as lists shorter than fourteen controls, is logged and
                    // stops the loop.
                    nudt = (NumericUpDown)Lact[ii - 1];
                    nudt.Enabled = false;
                    nudr = (NumericUpDown)Lacr[ii - 1];
                    nudr.Enabled = false;
                }
            }
            catch (Exception mye)
            {
                Debug.Write(mye.Message);
            }
        }
        #endregion
        internal void setdefault()
        {

            // The device life sets the last default time before the defaults are pushed to the
            // controls.
            mlf2tlac((int)iCV.getLife());
            rt2bc_lac(deft, defr);
        }
        #endregion
    }
}
