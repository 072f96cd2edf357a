/*
 * Builds an eight-point dimming schedule from WinForms controls, turns it into minute positions
 * and output levels, picks the level in force at a computed time, and plots the schedule on a
 * chart. The pickers in Lth and the numeric boxes in Ltr are the shared input. ttd holds minute
 * positions and rtd holds levels; tx2rtd_timing fills both, and compute and line_td read them.
 * draw runs these three in that order. init must run after the control lists are filled; it moves
 * the schedule onto today's date and resets last_index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Text;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms.DataVisualization.Charting;

namespace Config
{
    class MyTiming
    {
        public System.Windows.Forms.NumericUpDown maxRio1, rmin;
        public System.Windows.Forms.TextBox poth, ptma;
        public System.Windows.Forms.ComboBox TimType, dimCurve;
        public System.Windows.Forms.DateTimePicker midnight;
        public MyCV iCV;
        public ResourceManager MfRs;
        public MyCmd iCmd;
        /// <summary>
        /// Time positions (OLE Automation dates) and levels of the current-output point and the
        /// virtual-midnight point, set by compute and read by line_td.
        /// </summary>
        private double curx, cury, mnx, mny;
        /// <summary>
        /// Index into rtd of the segment last taken by getYval with checking on. After init or
        /// reset it is 0xFF, which matches no segment, so the next check reloads from rtd.
        /// </summary>
        private int last_index;
        /// <summary>
        /// Cached times of points 0 to 8. dt0l and dt8l are bounds derived by getdtp0, the rest
        /// mirror pickers 1 to 7, and dtmn mirrors the midnight picker.
        /// </summary>
        private DateTime dt0l = new DateTime(), dt1l = new DateTime(), dt2l = new DateTime(), dt3l = new DateTime();
        private DateTime dt4l = new DateTime(), dt5l = new DateTime(), dt6l = new DateTime(), dt7l = new DateTime(), dt8l = new DateTime(), dtmn = new DateTime();
        private DateTimePicker dateTimePicker0 = new DateTimePicker();
        private MyLevel ilevel= new MyLevel();
        /// <summary>
        /// Eight DateTimePicker controls, one per schedule point. Index 0 anchors the minute scale
        /// and 1 to 7 are the steps.
        /// </summary>
        public ArrayList Ltr = new ArrayList();
        /// <summary>
        /// Eight NumericUpDown controls giving the level of each point, in the same order as Lth.
        /// </summary>
        public ArrayList Lth = new ArrayList();
        /// <summary>
        /// Only indexes 0 to 7 are used here: ttd holds minute positions and rtd the matching
        /// output levels.
        /// </summary>
        private decimal[] rtd = new decimal[20], ttd = new decimal[20];
        /// <summary>
        /// First active point; point 0 only anchors the minute scale.
        /// </summary>
        private int idsta= 1 ; //start_th;
        public MyTiming() { }
        /// <summary>
        /// Minutes from the first active point to point 7. For example, positions 1330 and 1930
        /// give 600.
        /// </summary>
        private decimal getptm(decimal[] tm)
        {
            UInt16 b = (UInt16) idsta, e = 7;
            decimal dt = tm[e] - tm[b];
            return dt;
        } 
        /// <summary>
        /// Fills ttd1 with minutes counted from midnight of point 0's day, so points past midnight
        /// exceed 1440. For example, point 0 at 22:00 gives 1320, and a point at 01:30 the next day
        /// gives 1320 + 210 = 1530. Fills rtd1 with levels from getl200. Returns before writing
        /// anything when Program.iUI is null.
        /// </summary>
        private void tx2rtd_timing(decimal[] ttd1, decimal[] rtd1)
        {
            DateTime dt1 = new DateTime();
            DateTime dt0 = new DateTime();
            decimal rt;
            int i;
            int dimI = dimCurve.SelectedIndex;

            if (Program.iUI == null) return;

            byte max, min;
            // Both bounds are rounded half away from zero and cast to byte before being used as
            // getl200 limits.
            max = (byte)Math.Round(Program.iUI.getRmax((Decimal)maxRio1.Value), 0, MidpointRounding.AwayFromZero);
            min = (byte)Math.Round((Decimal)rmin.Value, 0, MidpointRounding.AwayFromZero);
            
            NumericUpDown numericUpDown2;
            DateTimePicker dt;
            for (i = 0; i < 8; i++)
            {
                dt = (DateTimePicker)Lth[i];
                numericUpDown2 = (NumericUpDown)Ltr[i];
                dt1 = dt.Value;
                if (i == 0)
                {
                    dt0 = dt1;
                    ttd1[0] = dt0.Hour * 60 + dt0.Minute;
                }
                else
                {
                    ttd1[i] = getMinute(dt1, dt0) + ttd1[0];
                }
                // The box value is doubled before the byte cast, so 37.5 becomes 75.
                byte r = (byte)(numericUpDown2.Value * 2);
                if (r == 0)
                {
                    rt = 0;
                }
                else
                {
                    rt = (Decimal)ilevel.getl200(r, max, min, dimI);
                    // A positive level below the minimum is raised to it; a zero level is left at
                    // zero.
                    if (rt < min && rt > 0)
                    {
                        rt = min;
                    }
                }
                rtd1[i] = rt;
            }
        }

        /// <summary>
        /// Whole minutes from date1 to date2, rounded half away from zero, so 90.5 becomes 91. The
        /// result is negative when date2 is earlier.
        /// </summary>
        private int getMinute(DateTime date2, DateTime date1)
        {
            TimeSpan ts1 = new TimeSpan(date2.Ticks);
            TimeSpan ts2 = new TimeSpan(date1.Ticks);
            TimeSpan ts = ts1.Subtract(ts2);
            double tx = ts.TotalMinutes;
            int t = (int)Math.Round(tx, 0, MidpointRounding.AwayFromZero);
            return t;
        }


        /// <summary>
        /// Computes the current time point and its level for the mode chosen in TimType, matched
        /// against resource strings, then sends cury to iCV. Any exception, such as one from a null
        /// SelectedItem, is written to Debug output, and nothing is sent.
        /// </summary>
        private void compute(decimal[] ttd1)
        {
            DateTime dt = new DateTime();
            DateTime dt0 = new DateTime();
            int tm = 0;
            getdtx(out dt0, 0);
            try
            {
                // The start point is picker idsta; the read of picker 0 above is overwritten.
                getdtx(out dt0, idsta);
                int tp, tx, tp1, tp2, ptm;
                decimal x;
                String sitem = (String)TimType.SelectedItem;
                // Timming mode: the point lies poth minutes after the start point.
                if (sitem.Equals(MfRs.GetString("Timming")))
                {
                    ptm = MyUtil.ToUInt16(poth.Text);
                    dt = dt0.AddMinutes(ptm);
                    curx = dt.ToOADate();
                    x = getXval(ttd1, dt, dt0, curx);
                    cury = getYval(ttd1, x,true);
                }
                else if (sitem.Equals(MfRs.GetString("Virtual_Midnight")))
                {
                    // Virtual midnight: a ptma below 80% of the active span is replaced by the
                    // span, and half of that value is placed before midnight, plus the poth
                    // offset. For example, span 600 and ptma 500 (not below 480) give -250, so
                    // midnight 00:00 with poth 30 lands at 20:20 the evening before.
                    tp = (Int32)getptm(ttd1);
                    tp1 = tp * 4 / 5;
                    ptm = MyUtil.ToInt(ptma.Text);
                    if (ptm < tp1)
                    {
                        ptm = tp;
                    }
                    ptm = ptm / 2 * -1;
                    dt = midnight.Value;
                    // A midnight earlier than the start point is moved to the next day and written
                    // back to the picker.
                    if (dt.ToOADate() < dt0.ToOADate())
                    {
                        dt = dt.AddDays(1.0);
                        midnight.Value = dt;
                    }
                    dt = dt.AddMinutes(ptm);
                    ptm = MyUtil.ToUInt16(poth.Text);
                    dt = dt.AddMinutes(ptm);
                    curx = dt.ToOADate();
                    x = getXval(ttd1, dt, dt0, curx);
                    cury = getYval(ttd1,x,true);
                    dt = midnight.Value;
                    mnx = dt.ToOADate();
                    x = getXval(ttd1, dt, dt0, mnx);
                    // Checking is off here, so the midnight marker does not change last_index.
                    mny = getYval(ttd1,x,false);

                }                 
                else if (sitem.Equals(MfRs.GetString("Self_Adaption")))
                {
                    // Self adaption: when ptma is at least 80% of the span, poth is scaled by
                    // span/ptma. For example, poth 60, span 600 and ptma 500 give 72. Otherwise
                    // poth is used as it is.
                    tp = (Int32)getptm(ttd1);
                    tp1 = tp * 4 / 5;
                    tp2 = MyUtil.ToInt(ptma.Text);
                    ptm = MyUtil.ToUInt16(poth.Text);
                    if (tp2 >= tp1)
                    {
                        x = (decimal)(ptm * tp) / tp2;
                        ptm = (Int32)(Math.Round(x, 0, MidpointRounding.AwayFromZero));
                    }
                    dt = dt0.AddMinutes(ptm);
                    curx = dt.ToOADate();
                    x = getXval(ttd1, dt, dt0, curx);
                    cury = getYval(ttd1,x,true);
                }
                else
                {
                    // When no mode matches, cury keeps its last value and is sent again.
                    tm = 0;
                }
                iCV.setOutCV(cury);
            }
            catch (Exception e) { Debug.Write(e.Message); }
           
            
        }

        /// <summary>
        /// Minute of day of date on the ttd1 scale. A time before point 0's minute that is later
        /// than date0 is moved onto the next day, so 01:30 (90) with ttd1[0] at 1320 becomes 1530.
        /// </summary>
        private decimal getXval(decimal[] ttd1, DateTime date, DateTime date0, double curx)
        {
            decimal ipv = (Decimal)(date.Hour * 60 + date.Minute);
            if (ipv < ttd1[0] && curx > date0.ToOADate())
            {
                ipv = ipv + 1440;
            }
            return ipv;
        }

        /// <summary>
        /// Returns the level of the segment holding x, rounded to one decimal, read from the rtd
        /// field. Before the first active point it returns rtd[idsta]; for ttd1[n-1] &lt;= x &lt;
        /// ttd1[n] it returns rtd[n-1]; at or after point 7 it returns rtd[7]. For example, ttd1[1]
        /// 1330, ttd1[2] 1400 and x 1350 give rtd[1]. With bcheck set, rtd is read only when the
        /// segment differs from last_index; otherwise the value from iCV.getLastLevel is kept.
        /// </summary>
        private double getYval(decimal[] ttd1,decimal x, Boolean bcheck)
        {
            decimal rtx = iCV.getLastLevel();
            UInt16 n;
            for (n = (UInt16)idsta; n < 8; n++)
            {
                if (x < ttd1[idsta])
                {
                    if (bcheck)
                    {
                        if (last_index != idsta)
                        {
                            last_index = idsta;
                            rtx = rtd[last_index];
                        }
                    }
                    else
                    {
                        rtx = rtd[idsta];
                    }
                    break;
                }
                else if (x < ttd1[n] & x >= ttd1[n - (UInt16)1])
                {
                    if (bcheck)
                    {
                        if (last_index != n - (UInt16)1)
                        {
                            last_index = n - (UInt16)1;
                            rtx = rtd[last_index];
                        }
                    }
                    else
                    {
                        rtx = rtd[n - (UInt16)1];
                    }
                    break;
                }
            }
            // The loop ends without a break only when x is at or past ttd1[7].
            if (n == 8)
            {
                if (bcheck)
                {
                    if (last_index != n - (UInt16)1)
                    {
                        last_index = n - (UInt16)1;
                        rtx = rtd[last_index];
                    }
                }
                else
                {
                    rtx = rtd[n - (UInt16)1];
                }
            }
            rtx = Math.Round(rtx, 1, MidpointRounding.AwayFromZero);
            return (double)rtx;
        }

        /// <summary>
        /// Plots points 1 to len-1 as a step line with OLE Automation date X values, then the
        /// current-output marker and, in virtual-midnight mode, the midnight marker.
        /// </summary>
        private void line_td(Chart chart, System.Collections.ArrayList Lth, decimal[] y,int len)
        {
            DateTime dt = new DateTime();
            DateTime dt0 = new DateTime();
            int i;
            double X = 0, minx, maxx=0, ptmx=0;
            double Y = 0;
            Series series2 = chart.Series.FindByName("sTiming");
            series2.ChartType = SeriesChartType.StepLine;
            series2.BorderWidth = 2;
            series2.ShadowOffset = 1;
            series2.MarkerSize = 4;
            series2.ToolTip = "#VALX #VALY%";
            series2.XValueType = ChartValueType.Time;
            minx = 0;
            series2.Points.Clear();//先清空数据点集合
            // Inserting at i - 1 appends the points in picker order, while minx and maxx track the
            // range.
            for (i = 1; i < len ; i++)
            {
                DateTimePicker dt1 = (DateTimePicker)Lth[i];
                dt = dt1.Value;
                if (i == 1)
                {
                    dt0 = dt;
                }
                Y = (double)y[i];
                ptmx = dt.ToOADate();
                DataPoint point2 = new DataPoint(ptmx, Y);
                series2.Points.Insert(i - 1, point2);
                if (i == 1)
                {
                    minx = ptmx;
                    maxx = ptmx;
                }
                else
                {
                    if (minx > ptmx) minx = ptmx;
                    if (maxx < ptmx) maxx = ptmx;
                }
            }
            // An extra point one minute after the last, carrying the last level, gives the final
            // step a width and becomes the axis maximum.
            dt = dt.AddMinutes(1.0);
            maxx = dt.ToOADate();
            ptmx = dt.ToOADate();
            DataPoint point3 = new DataPoint(ptmx, Y);
            series2.Points.Insert(i - 1, point3);
            if (curx < minx) minx = curx;
            ChartArea chartArea1 = chart.ChartAreas.FindByName("ChartArea1");
            chartArea1.AxisX.Maximum = maxx;
            chartArea1.AxisX.Minimum = minx;
            // Hour ticks are used when the hours component of the span from point 1 to the end
            // point is positive; otherwise minute ticks are used.
            if (dt.Subtract(dt0).Hours>0)
            {
                chartArea1.AxisX.IntervalType = DateTimeIntervalType.Hours;                
            }
            else
            {
                chartArea1.AxisX.IntervalType = DateTimeIntervalType.Minutes;               
            }
            chartArea1.AxisX.Interval = 1;
            Series series3 = chart.Series.FindByName("sCurXY");
            series3.ChartType = SeriesChartType.Point;
            series3.XValueType = ChartValueType.Time;
            series3.BorderWidth = 2;
            series3.ShadowOffset = 1;
            series3.Points.Clear();
            // The current point is clamped to the axis maximum, which also changes the curx field.
            if (maxx<curx) curx = maxx;
            DataPoint point = new DataPoint(curx, cury);
            series3.Points.Add(point);
            series3.MarkerSize = 4;
            series3.ToolTip = "#VALX #VALY%";
            Series series4 = chart.Series.FindByName("smn");
            series4.ChartType = SeriesChartType.Point;
            series4.XValueType = ChartValueType.Time;
            series4.BorderWidth = 2;
            series4.ShadowOffset = 1;
            series4.Points.Clear();
            String ssitem = (String)TimType.SelectedItem;
            if (ssitem != null)
            {
                if (ssitem.Equals(MfRs.GetString("Virtual_Midnight")))
                {
                    point = new DataPoint(mnx, mny);
                    series4.Points.Add(point);
                    series4.MarkerSize = 4;
                    series4.ToolTip = "#VALX #VALY%";
                }
            }
        }

        /// <summary>
        /// Redraws only when the selected tab's name equals tpname, and returns true if it drew. An
        /// empty mode selection is first set to the first item, because compute matches on
        /// SelectedItem.
        /// </summary>
        public bool draw(System.Windows.Forms.TabControl tabControl1, Chart chart, String tpname)
        {
            bool ret1 = false;
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tpname)
            {
                decimal[] rtdx = new decimal[9];
                if (TimType.SelectedIndex == -1) TimType.SelectedIndex = 0;
                tx2rtd_timing(ttd, rtd);
                compute(ttd);
                line_td(chart, Lth, rtd,8);
                ret1 = true;
            }
            return ret1;
        }

        /// <summary>
        /// Disables the picker and level box of points idsta to 7 and leaves point 0 unchanged. An
        /// exception from a shorter list is written to Debug output.
        /// </summary>
        internal void disable()
        {
            try
            {
                NumericUpDown n2;
                DateTimePicker dt1;
                for (int i = idsta; i < 8; i++)
                {
                    dt1 = (DateTimePicker)Lth[i];
                    dt1.Enabled = false;
                    n2 = (NumericUpDown)Ltr[i];
                    n2.Enabled = false;
                }
            }
            catch (Exception e) { Debug.Write(e.Message); }
        }

        /// <summary>
        /// Reads points 1 to 7 and moves them and the midnight picker by whole days so that point 1
        /// falls on today with the same times. It then derives the outer bounds and writes
        /// everything back. For example, point 1 two days ago gives dday 2. The midnight value
        /// first takes point 1's seconds.
        /// </summary>
        internal void init()
        {
            DateTime dt = System.DateTime.Now.Date;
            getdtx(out dt1l, 1);
            getdtx(out dt2l, 2);
            getdtx(out dt3l, 3);
            getdtx(out dt4l, 4);
            getdtx(out dt5l, 5);
            getdtx(out dt6l, 6);
            getdtx(out dt7l, 7);
            dtmn = midnight.Value.AddSeconds(dt1l.Second - midnight.Value.Second);
            double dday = getday(dt, dt1l);
            dt2l = dt2l.AddDays(dday);
            dt3l = dt3l.AddDays(dday);
            dt4l = dt4l.AddDays(dday);
            dt5l = dt5l.AddDays(dday);
            dt6l = dt6l.AddDays(dday);
            dt7l = dt7l.AddDays(dday);
            dtmn = dtmn.AddDays(dday);
            dt1l = dt1l.AddDays(dday);
            getdtp0();
            setdtx(dt1l, 1);
            setdtx(dt2l, 2);
            setdtx(dt3l, 3);
            setdtx(dt4l, 4);
            setdtx(dt5l, 5);
            setdtx(dt6l, 6);
            setdtx(dt7l, 7);
            midnight.Value = dtmn;
            // No segment is current yet, so the next checked getYval reads from rtd.
            last_index = (int)0xFF;
            tx2rtd_timing(ttd, rtd);
        }

        internal void reset()
        {
            last_index = (int)0xFF;
        }
        /// <summary>
        /// Bounds for the first and last points: dt0l is point 7's whole hour minus 23 hours, and
        /// dt8l is point 1's whole hour plus 23 hours. For example, 06:40 gives 07:00 the day
        /// before, and 18:15 gives 17:00 the day after.
        /// </summary>
        private void getdtp0()
        {
            DateTime day7 = new DateTime(dt7l.Year, dt7l.Month, dt7l.Day, dt7l.Hour, 0, 0);
            dt0l = day7.AddHours(-1 * 23);
            dateTimePicker0.Value = dt0l;

            DateTime day1 = new DateTime(dt1l.Year, dt1l.Month, dt1l.Day, dt1l.Hour, 0, 0);
            dt8l = day1.AddHours(23);
        }

        /// <summary>
        /// Whole days from dt2's midnight to dt, negative when dt2 is later.
        /// </summary>
        private double getday(DateTime dt, DateTime dt2)
        {
            DateTime dt1 = new DateTime(dt2.Year, dt2.Month, dt2.Day, 0, 0, 0);
            TimeSpan ts = dt.Subtract(dt1);
            return ts.Days;
        }

        /// <summary>
        /// An hour change of +23 or -23 against dtmn on the same day is taken as a day wrap, and
        /// the date is corrected. After that, a midnight one hour before point 1 or one hour after
        /// point 7 snaps to that point, with point 1 checked first. For example, point 1 at 20:00
        /// and midnight at 19:30 snap to 20:00.
        /// </summary>
        internal void update_dtmn()
        {
            DateTime dt1; getdtx(out dt1, 1);
            DateTime dt7; getdtx(out dt7, 7);
            DateTime dt = midnight.Value;
            double y1, y2;
            double dd = (dt.Hour - dtmn.Hour);
            if (dd == 23 && dt.Day == dtmn.Day)
            {
                dt = dt.AddDays(-1);
                midnight.Value = dt;
            }
            else if (dd == -23 && dt.Day == dtmn.Day)
            {
                dt = dt.AddDays(1);
                midnight.Value = dt;
            }
            y2 = dt.Hour - dt7.Hour;
            y1 = dt1.Hour - dt.Hour;
            if (y1 == 1)
            {
                dt = dt1;
                midnight.Value = dt;
            }
            else if (y2 == 1)
            {
                dt = dt7;
                midnight.Value = dt;
            }
            // The result becomes the reference for the next call's wrap test.
            dtmn = dt;
        }

        /// <summary>
        /// Reads picker x of Lth; an index outside the list throws.
        /// </summary>
        private void getdtx(out DateTime dtx, int x)
        {
            DateTimePicker dty = (DateTimePicker)Lth[x];
            dtx = dty.Value;
        }

        private void setdtx(DateTime dtx, int x)
        {
            DateTimePicker dty = (DateTimePicker)Lth[x];
            dty.Value = dtx;
        }

        /// <summary>
        /// Passes point p's picker, its neighbours' cached values and its own cached value to
        /// iCmd.cmpDatetime, and caches the result. Values of p outside 1 to 7 do nothing.
        /// </summary>
        internal void update_dtx(int p)
        {
            switch (p)
            {
                case 1:
                    dt1l = iCmd.cmpDatetime((DateTimePicker) Lth[1], dt0l, dt2l, dt1l);
                    break;
                case 2:
                    dt2l = iCmd.cmpDatetime((DateTimePicker)Lth[2], dt1l, dt3l, dt2l);
                    break;
                case 3:
                    dt3l = iCmd.cmpDatetime((DateTimePicker)Lth[3], dt2l, dt4l, dt3l);
                    break;
                case 4:
                    dt4l = iCmd.cmpDatetime((DateTimePicker)Lth[4], dt3l, dt5l, dt4l);
                    break;
                case 5:
                    dt5l = iCmd.cmpDatetime((DateTimePicker)Lth[5], dt4l, dt6l, dt5l);
                    break;
                case 6:
                    dt6l = iCmd.cmpDatetime((DateTimePicker)Lth[6], dt5l, dt7l, dt6l);
                    break;
                case 7:
                    dt7l = iCmd.cmpDatetime((DateTimePicker)Lth[7], dt6l, dt8l, dt7l);
                    // dt0l derives from point 7, so the bounds are refreshed after point 7
                    // changes.
                    getdtp0();
                    break;
            }
        }
    }
}
