/*
 * Turns the selected model's ratings and the form's numeric controls into two closed
 * current–voltage outlines and two marker points, plots them on a chart, and hands model ratings
 * and capability checks to other classes. Nearly every method first calls updateMd, which
 * refreshes the shared md field from the drv_xh selection, so what it returns follows the current
 * combo box choice. draw runs r2xy_cv before line_cv because line_cv only reads the arrays,
 * lengths and marker coordinates that r2xy_cv leaves in fields. setOutCV writes into outCurrent
 * and outVolts, which r2xy_cv and getPo later read back as the working point.
 */
namespace Config
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    //MyCV, io - vo curve

    public class MyCV
    {
        private int max_xh_num;
        private MyLevel ilevel = new MyLevel();
        private ComboBox drv_xh;
        /// <summary>
        /// Outline 1 current (X) and voltage (Y) points; np slots are more than enough, since
        /// r2xy_cv writes at most 15.
        /// </summary>
        private double[] iv_ih = new double[np];
        private double[] iv_vh = new double[np];
        /// <summary>
        /// Outline 2 points, a five-point closed rectangle written by r2xy_cv.
        /// </summary>
        private double[] iv_ic = new double[np];
        private double[] iv_vc = new double[np];

        private NumericUpDown rmin;
        private NumericUpDown maxRio1;
        private TextBox outVolts;
        private TextBox outCurrent;
        private ComboBox dimCurve;
        /// <summary>
        /// Working point plotted as sCurXY, parsed from outCurrent (X) and outVolts (Y).
        /// </summary>
        private int curx;
        private int cury;
        private ArrayList lmodel = new ArrayList();
        /// <summary>
        /// Model selected in drv_xh, refreshed by updateMd and shared by all getters; it stays null
        /// until the first lookup succeeds.
        /// </summary>
        private Models md;
        private TextBox drv_gtin;
        private CheckBox cb_adp;
        private TextBox tb_life;
        private TextBox tb_npot;
        private TextBox tb_ipwm;
        private TextBox tb_adcdiv;
        private NumericUpDown maxPo1;

        /// <summary>
        /// Marker at the sMax limit: X is the current from maxRio1, and Y is the voltage that gives
        /// maxPo1 at that current.
        /// </summary>
        private int sMaxx;
        private int sMaxy;

        private static int np = 32; //keys' num.

        public MyCV(ArrayList lmodel, ComboBox drv_xh, NumericUpDown maxRio1
                , NumericUpDown rmin, TextBox outVolts, TextBox outCurrent
                , ComboBox dimCurve, TextBox drv_gtin
                , TextBox tb_life, TextBox tb_npot
                , TextBox tb_ipwm, NumericUpDown maxPo1
                , CheckBox cb_adp, TextBox tb_adcdiv
            )
        {
            this.lmodel = lmodel;
            this.drv_xh = drv_xh;
            this.maxRio1 = maxRio1;
            this.rmin = rmin;
            this.outVolts = outVolts;
            this.outCurrent = outCurrent;
            this.dimCurve = dimCurve;
            this.drv_gtin = drv_gtin;
            this.tb_life = tb_life;
            this.tb_ipwm = tb_ipwm;
            this.tb_npot = tb_npot;
            this.maxPo1 = maxPo1;
            this.cb_adp = cb_adp;
            this.tb_adcdiv = tb_adcdiv;
        }
        /// <summary>
        /// Fills both outline arrays and the marker fields, and returns the used lengths of outline
        /// 1 (lh) and outline 2 (lc).
        /// </summary>
        private void r2xy_cv(out int lh, out int lc)
        {
            int i = 0;
            // io, vo
            int j;
            int xh_p = this.updateMd();
            int size;
            double por = md.por;
            double inmax = md.iomax;
            double uomax = md.uomax;
            double uomin = md.uomin;
            double iomin;
            double rx, rxx;
            double io, vo;

            // rmin is a percentage of the rated current, so with iomax 1000 and rmin 10 the lower
            // current bound iomin is 100.
            i = 0;
            //curve 1
            iomin = (inmax * (double)(rmin.Value)) / 100;

            // rx is the current at which the rated power meets uomax, and rxx is the voltage at
            // which it meets iomax; with por 100, uomax 200 and iomax 1000 they are 500 and 100.
            rx = por * 1000 / uomax; //ilo
            rxx = por * 1000 / inmax; //hio0

            // The outline starts at (iomin, uomin), climbs to uomax, then runs flat to rx; the
            // integer casts drop fractions on these corner points.
            iv_ih[i] = (int)(iomin);
            iv_vh[i++] = (int)(uomin);

            iv_ih[i] = (int)(iomin);
            iv_vh[i++] = (int)(uomax);

            iv_ih[i] = (int)(rx);
            iv_vh[i++] = (int)(uomax);

            //hi io
            size = 10;
            // Nine points, j = 1 to 9, follow the constant-power curve between rx and iomax,
            // rounded to one decimal; with the numbers above, io runs 550, 600 … 950 and vo runs
            // 181.8 … 105.3.
            for (j = 1; j < size; j++)
            {
                io = rx + (inmax - rx) * j / size;
                iv_ih[i] = Math.Round(io, 1, MidpointRounding.AwayFromZero);
                vo = por * 1000 / io;
                iv_vh[i] = Math.Round(vo, 1, MidpointRounding.AwayFromZero);
                //skip repeated volts
                if (iv_vh[i] != iv_vh[i - 1])
                {
                    // Only a point with a new voltage advances i; otherwise the next step
                    // overwrites the same slot, so lh can be below 15.
                    i++;
                }
            }

            // Closing corners go down to (iomax, uomin) and back to the start, so the first and
            // last points coincide and the line is closed.
            iv_ih[i] = (int)(inmax);
            iv_vh[i++] = (int)(rxx);

            iv_ih[i] = (int)(inmax);
            iv_vh[i++] = (int)(uomin);

            iv_ih[i] = (int)(iomin);
            iv_vh[i++] = (int)(uomin);

            lh = i;

            // DIM Curve
            double sMax = (inmax * (double)maxRio1.Value) / 1000;
            // sMax is iomax × maxRio1 / 1000: with maxRio1 500 and iomax 1000 it is 500, and dimV
            // is 100000 / 500 = 200. For positive por, a zero sMax makes this double division
            // infinite, and the cap below turns it into uomax.
            double dimV = por * 1000 / sMax;
            if (dimV > uomax)
            {
                dimV = uomax;
            }
            // Outline 2 is the rectangle from (iomin, uomin) to (sMax, dimV), closed on its first
            // corner.
            i = 0;
            iv_ic[i] = (int)(iomin);
            iv_vc[i++] = (int)(uomin);

            iv_ic[i] = (int)(iomin);
            iv_vc[i++] = (int)(dimV);

            iv_ic[i] = (int)(sMax);
            iv_vc[i++] = (int)(dimV);

            iv_ic[i] = (int)(sMax);
            iv_vc[i++] = (int)(uomin);

            iv_ic[i] = (int)(iomin);
            iv_vc[i++] = (int)(uomin);

            lc = i;

            try
            {
                // A parse failure or a zero sMaxx (decimal division by zero) jumps to the catch,
                // so the remaining marker fields keep their previous values.
                cury = (int)Convert.ToDecimal(outVolts.Text);
                curx = (int)Convert.ToDecimal(outCurrent.Text);
                sMaxx = (int)(inmax * (double)maxRio1.Value / 1000);
                sMaxy = (int)(maxPo1.Value * 1000 / sMaxx);
            }
            catch (Exception e)
            {
                Debug.Write(e.Message);
            }
        }

        //update PWM and MAX
        public void md2ui()
        {
            // Copies the selected model's fields into the text boxes, with npot shown times ten;
            // nothing changes while no model has been found.
            this.updateMd();
            if (this.md == null) return;
            this.drv_gtin.Text = Convert.ToString(md.gtin);
            this.tb_life.Text = Convert.ToString(md.life);
            this.tb_ipwm.Text = Convert.ToString(md.ipwm);
            this.tb_npot.Text = Convert.ToString(md.npot * 10);
            this.tb_adcdiv.Text = Convert.ToString(md.adcdiv);
        }
        /// <summary>
        /// Resolves drv_xh's selection to a model and returns the index it used: a negative
        /// selection becomes 0, and one above the list count becomes 1. When the lookup throws, for
        /// instance on an empty list, the exception is swallowed and md keeps its previous value.
        /// </summary>
        private int updateMd()
        {
            int index = 0;
            try
            {
                this.max_xh_num = lmodel.Count;
                index = drv_xh.SelectedIndex;
                index = ((index < 0) ? 0 : index);
                index = ((index > max_xh_num) ? 1 : index);
                this.md = (Models)this.lmodel[index];
            }
            catch (Exception)
            {
            }
            return index;
        }
        //draw curve     
        private void line_cv(Chart chart, double[] iv_ih, double[] iv_vh, double[] iv_ic, double[] iv_vc, int lh, int lc)
        {
            int i;
            double x;
            double y;
            double xMax = 0;
            double xMin = 0;
            double yMax = 0;
            double yMin = 0;
            // Each series is looked up by name, so the chart must already contain sph, spc,
            // sCurXY, sMax and a ChartArea1; the tooltip labels X in mA and Y in V.
            Series series1 = chart.Series.FindByName("sph");

            // Set chart type

            series1.ChartType = SeriesChartType.Line;

            // Set point width

            series1.BorderWidth = 2;

            //Add shadow 
            series1.ShadowOffset = 1;
            //Add Marker size

            series1.MarkerSize = 2;

            //show tooltip
            series1.ToolTip = "#VALXmA #VALYV";

            series1.Points.Clear();
            // Axis extents come from outline 1 only; xMax and yMax start at 0, while the minimums
            // start at the first point.
            xMin = iv_ih[0];
            yMin = iv_vh[0];
            for (i = 0; i < lh; i++)
            {
                if (xMin > iv_ih[i]) xMin = iv_ih[i];
                if (xMax < iv_ih[i]) xMax = iv_ih[i];
                if (yMax < iv_vh[i]) yMax = iv_vh[i];
                if (yMin > iv_vh[i]) yMin = iv_vh[i];
                x = (double)(iv_ih[i]);
                y = (double)(iv_vh[i]);
                var p = new DataPoint(x, y);
                series1.Points.Insert(i, p);
            }

            Series series = chart.Series.FindByName("spc");

            // Set chart type

            series.ChartType = SeriesChartType.Line;

            // Set point width

            series.BorderWidth = 2;

            series.ShadowOffset = 1;
            //Add Marker size
            series.MarkerSize = 2;
            //show tooltip
            series.ToolTip = "#VALXmA #VALYV";
            series.Points.Clear();
            for (i = 0; i < lc; i++)
            {
                x = iv_ic[i];
                y = iv_vc[i];
                var p = new DataPoint(x, y);
                series.Points.Insert(i, p);
            }


            // Axes get a margin: X runs from 0 to xMax + 100, and Y runs from 10 below the lowest
            // voltage (never under 0) to yMax + 10. With xMax 1000 and voltages from 50 to 200,
            // that gives 0–1100 and 40–210.
            yMin = yMin > 10 ? yMin - 10 : 0;
            xMin = xMin > 100 ? xMin - 100 : 0;
            chart.ChartAreas.FindByName("ChartArea1").AxisX.Maximum = xMax + 100;
            chart.ChartAreas.FindByName("ChartArea1").AxisX.Minimum = 0;
            chart.ChartAreas.FindByName("ChartArea1").AxisY.Maximum = yMax + 10;
            chart.ChartAreas.FindByName("ChartArea1").AxisY.Minimum = yMin;
            Series series2 = chart.Series.FindByName("sCurXY");

            // Set chart type

            series2.ChartType = SeriesChartType.Point;


            // Set point width

            series2.BorderWidth = 2;


            series2.ShadowOffset = 1;

            series2.Points.Clear();
            // The working point read by r2xy_cv is drawn as a single marker that replaces any
            // earlier one.
            var p2 = new DataPoint((double)curx, (double)cury);
            series2.Points.Add(p2);

            //Add Marker size

            series2.MarkerSize = 4;

            //show tooltip

            series2.ToolTip = "#VALXmA #VALYV";

            Series series3 = chart.Series.FindByName("sMax");

            series3.ChartType = SeriesChartType.Point;

            series3.BorderWidth = 2;

            series3.ShadowOffset = 1;
            series3.Points.Clear();
            // The sMax marker is redrawn the same way from sMaxx and sMaxy.
            p2 = new DataPoint((double)sMaxx, (double)sMaxy);
            series3.Points.Add(p2);

            series3.MarkerSize = 4;

            series3.ToolTip = "#VALXmA #VALYV";
        }
        /// <summary>
        /// Recomputes the geometry and redraws the chart; it returns true whenever no exception
        /// escapes.
        /// </summary>
        public bool draw(Chart chart_power)
        {
            bool ok = true;
            int lh;
            int lc;
            r2xy_cv(out lh, out lc);
            line_cv(chart_power, iv_ih, iv_vh, iv_ic, iv_vc, lh, lc);
            return ok;
        }

        /// <summary>
        /// Expresses outCurrent as a percentage of iomax, so 350 of 700 gives 50; this inverts the
        /// current step in setOutCV.
        /// </summary>
        internal decimal getLastLevel()
        {
            this.updateMd();
            decimal level = Convert.ToDecimal(this.outCurrent.Text) * 100 / this.md.iomax;
            return level;
        }

        /// <summary>
        /// Turns a percentage level into a working point: the current is level % of iomax, and the
        /// voltage is the rated-power voltage at that current, kept between uomin and a cap taken
        /// from the maxRio1 current. check_jobs(2) on the model blocks the current write, and
        /// check_jobs(1) blocks the voltage write.
        /// </summary>
        internal void setOutCV(double level)
        {
            this.updateMd();
            int io = (int)(this.md.iomax * level / 100);
            if (!md.check_jobs(2))
            {
                this.outCurrent.Text = Convert.ToString(io);
            }
            // With por 100, iomax 1000, uomin 50, uomax 200, maxRio1 500 and level 50: io is 500,
            // iomin 500, rmin_ref 200 and uo 200, so outVolts becomes 200. At level 80, io is 800
            // and rmin_ref is 125.
            int iomin = (int)(this.md.iomax * maxRio1.Value / 1000);
            int rmin_ref = (io == 0) ? this.md.uomax : this.md.por * 1000 / io;
            // iomin of 0, for example when maxRio1 is 0, takes uomax as well.
            int uo = (iomin == 0) ? this.md.uomax : this.md.por * 1000 / iomin;
            if (uo > this.md.uomax) { uo = this.md.uomax; }
            if (rmin_ref > uo) { rmin_ref = uo; }
            if (rmin_ref < this.md.uomin && rmin_ref > 0) { rmin_ref = this.md.uomin; }
            if (!md.check_jobs(1))
            {
                this.outVolts.Text = Convert.ToString(rmin_ref);
            }
        }

        /// <summary>
        /// Reads the mid of the model at a list position without touching md; an index outside the
        /// list throws. mid2index does the reverse lookup.
        /// </summary>
        internal uint index2mid(int index)
        {
            uint res = 0;
            Models m = (Models)this.lmodel[index];
            res = (uint)(m.mid);

            return res;
        }

        internal string getMaxIo()
        {
            this.updateMd();
            if (this.md != null)
                return Convert.ToString(this.md.iomax);
            else return "";
        }
        internal string getMaxVo()
        {
            this.updateMd();
            if (this.md != null)
                return Convert.ToString(this.md.uomax);
            else return "";
        }

        internal string getMinVo()
        {
            this.updateMd();
            if (this.md != null)
                return Convert.ToString(this.md.uomin);
            else return "";
        }

        internal uint index2dtc()
        {
            this.updateMd();
            if (this.md != null)
            {
                return (uint)this.md.tdc;
            }
            else return 20;
        }

        internal uint getPrated()
        {
            this.updateMd();
            if (this.md != null)
            {
                return (uint)this.md.por;
            }
            return 0;
        }

        /// <summary>
        /// The life, ipwm, npot and rmin getters return only the low byte of the model value, and
        /// fall back to fixed defaults when no model is selected.
        /// </summary>
        internal uint getLife()
        {
            this.updateMd();
            if (this.md != null)
            {
                return (uint)(this.md.life & 0xff);
            }
            return 60;
        }

        internal uint getIpwm()
        {
            this.updateMd();
            if (this.md != null)
            {
                return (uint)(this.md.ipwm & 0xff);
            }
            return 8;
        }


        internal uint getNpot()
        {
            this.updateMd();
            if (this.md != null)
            {
                return (uint)(this.md.npot & 0xff);
            }
            return 31;
        }


        internal decimal getRmin()
        {
            this.updateMd();
            if (this.md != null)
            {
                return (decimal)(this.md.rmin & 0xff); //5-50, %
            }
            return 5;    //0.5%
        }

        /// <summary>
        /// Gives the highest current as a percentage of iomax. It returns 100 when cb_adp is
        /// unchecked, no model is found or a divisor is 0; otherwise it returns the rated power
        /// over the voltage that gives maxPo1 at the maxRio1 current, capped at 100. With iomax
        /// 1000, maxRio1 500, maxPo1 100 and por 100: iomin is 500, vomin 200, and maxi =
        /// 100·100000/200/1000 = 50. The division is integer, so fractions are dropped before the
        /// cast to double.
        /// </summary>
        internal double getMaxI()
        {
            this.updateMd();
            if (!this.cb_adp.Checked) return 100;
            if (this.md != null)
            {
                int maxio = this.md.iomax;
                int iomin = (int)(maxio * maxRio1.Value / 1000);
                int vomin = (iomin == 0) ? 0 : (int)(this.maxPo1.Value * 1000 / iomin);
                double maxi = ((vomin == 0) || (maxio == 0)) ? 100 : this.md.por * 100000 / vomin / maxio;
                if (maxi > 100) maxi = 100;
                return maxi;
            }
            return 100;    //100%
        }

        internal uint getAdcdiv()
        {
            this.updateMd();
            if (this.md != null)
            {
                return (uint)(this.md.adcdiv);
            }
            return 30;
        }

        /// <summary>
        /// Returns the selected model's check_jobs(3) answer.
        /// </summary>
        internal bool check_mvc()
        {
            this.updateMd();
            bool res = md.check_jobs(3);
            return res;
        }

        /// <summary>
        /// Formats ver as its tens and units digits, so 23 becomes "2.3"; it uses the md left by
        /// the last updateMd call instead of refreshing it.
        /// </summary>
        internal string getFWver()
        {
            if (this.md == null) return "";
            var res = Convert.ToString(this.md.ver / 10) + "." + Convert.ToString(this.md.ver % 10);
            return res;
        }

        /// <summary>
        /// Loads the key table named by dstr from the model into the text boxes of lout, in order:
        /// eleven for "ir2k" and ten for anything else. It returns false and leaves the boxes
        /// untouched when no model is found or getdkey fails; lout must hold at least that many
        /// TextBox entries.
        /// </summary>
        internal bool init_dkey(ref ArrayList lout, string dstr)
        {
            bool up = false;
            this.updateMd();
            if (null == this.md) return up;

            var num = "ir2k".Equals(dstr) ? 11 : 10;

            ushort[] uBuf = new ushort[20];
            up = this.md.getdkey(ref uBuf, dstr);
            if (up == false) return up;

            for (int i = 0; i < num; i++)
            {
                TextBox t = (TextBox)lout[i];
                t.Text = Convert.ToString(uBuf[i]);
            }

            return up;
        }

        /// <summary>
        /// Multiplies temp by uomax in 64-bit integers, divides by 1000 and caps the result at por,
        /// so temp 500 with uomax 200 gives 100.
        /// </summary>
        internal decimal getMaxPower(uint temp)
        {
            this.updateMd();
            if (null == this.md) return 0;

            var power = (decimal)((long)temp * (long)md.uomax / (long)1000);
            if (power > md.por) power = (decimal)(md.por);
            return power;
        }

        /// <summary>
        /// Linear search that returns the first model with a matching mid, or -1 when none matches.
        /// </summary>
        internal int mid2index(uint mid)
        {
            Models m;
            for (var i = 0; i < lmodel.Count; i++)
            {
                m = (Models)this.lmodel[i];
                if ((long)mid == m.mid)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Each has… method tests one check_jobs value on the selected model (2 here, then 1, 64,
        /// 4, 8 and 256) and returns false when no model is found.
        /// </summary>
        internal bool hasIoM()
        {
            bool res = false;
            this.updateMd();
            if (this.md != null)
            {
                res = md.check_jobs(2);
            }
            return res;
        }

        internal bool hasVoM()
        {
            bool res = false;
            this.updateMd();
            if (this.md != null)
            {
                res = md.check_jobs(1);
            }
            return res;
        }

        internal bool hasSigDim()
        {
            bool res = false;
            this.updateMd();
            if (this.md != null)
            {
                res = md.check_jobs(64);
            }
            return res;
        }

        internal bool hasDrvT()
        {
            bool res = false;
            this.updateMd();
            if (this.md != null)
            {
                res = md.check_jobs(4);
            }
            return res;
        }

        internal bool hasLampT()
        {
            bool res = false;
            this.updateMd();
            if (this.md != null)
            {
                res = md.check_jobs(8);
            }
            return res;
        }

        internal bool hasPiM()
        {
            bool res = false;
            this.updateMd();
            if (this.md != null)
            {
                res = md.check_jobs(256);
            }
            return res;
        }

        /// <summary>
        /// getMaxPo and getMaxPi return the model's por and pir, or 100 when no model is found.
        /// </summary>
        internal int getMaxPo()
        {
            this.updateMd();
            if (this.md != null)
            {
                return this.md.por;
            }
            else return 100;
        }

        internal int getMaxPi()
        {
            this.updateMd();
            if (this.md != null)
            {
                return this.md.pir;
            }
            else return 100;
        }

        /// <summary>
        /// Multiplies outVolts by outCurrent, divides by 1000 and rounds halves away from zero to
        /// one decimal, so 200 and 500 give 100.0; a parse failure returns 0.
        /// </summary>
        internal double getPo()
        {
            double res = 0;
            try
            {
                double io = Convert.ToDouble(this.outCurrent.Text);
                double vo = Convert.ToDouble(this.outVolts.Text);
                res = vo * io / 1000;
                res = Math.Round(res, 1, MidpointRounding.AwayFromZero);
            }
            catch(Exception e)
            {
                Debug.Write(e.Message);
            }
            return res;
        }

        /// <summary>
        /// Rebuilds a 32-bit hex word in tb: the low byte is kept from the typed text, and the
        /// upper three bytes come from dbhw, dblw and kocv. "1234" with 1, 2 and 3 becomes
        /// "01020334", and text that is not hex leaves tb unchanged.
        /// </summary>
        internal void updateDBXW(ref TextBox tb)
        {
            try
            {
                this.updateMd();
                if (this.md != null)
                {
                    uint t = uint.Parse(tb.Text, System.Globalization.NumberStyles.HexNumber);
                    t = t & 0xff;
                    t = t | (uint)(this.md.dbhw << 24) | (uint)(this.md.dblw << 16) | (uint)(this.md.kocv << 8);
                    tb.Text = String.Format("{0:X8}", t);
                }
            }
            catch (Exception e)
            {
                Debug.Write(e.Message);
            }

        }

        /// <summary>
        /// Returns the refreshed model, which may be null.
        /// </summary>
        internal Models getMd()
        {
            try
            {
                this.updateMd();
            }
            catch (Exception e)
            {
                Debug.Write(e.Message);
            }
            return md;
        }
    }
}
