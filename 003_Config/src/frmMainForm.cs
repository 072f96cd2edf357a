/*
 * Four chart helpers for a WinForms form, each drawing into a Chart whose series are looked up by
 * name. MyDali and MyNB turn the minimum and maximum percents and the curve selection into a
 * 13-point level-to-percent line via MyLevel. They also mark the typed dim value as a single point
 * and push it to iCV. Each keeps a byte dim value in step with an inverted scrollbar and a text
 * box, and sends it through MyCmd only when it differs from the last value sent. MyNTC and MyOTP
 * read hour and temperature text boxes plus a per-hour array into a time series with two flat
 * limit lines. Their display_* methods compute and cache the points that draw later replots, while
 * the draw methods of MyDali and MyNB recompute on every call.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Config
{
	/// <summary>
	/// Dim value on a 0..254 scale; the scrollbar runs the other way, so scrollbar Value 0 means
	/// level 254.
	/// </summary>
	internal class MyDali
	{
		private NumericUpDown maxRio1;

		private NumericUpDown rmin;

		private TextBox dimVal;

		private ComboBox dimCurve;

		private MyCV iCV;

		private MyCmd iCmd;

		private VScrollBar ivsb;

		private double curx;

		private double cury;

		/// <summary>
		/// Current dim level, kept in step with the scrollbar and text box.
		/// </summary>
		private byte gdimval;

		/// <summary>
		/// Last level passed to set_dali_dim; both fields start at 0, so dim_out stays silent while
		/// gdimval is still 0.
		/// </summary>
		private byte lastgdimval;

		private MyLevel ilevel = new MyLevel();

		/// <summary>
		/// Percent (nbr) and level (nbl) per curve point; l2r_dali fills indices 0..12 of the 20
		/// slots.
		/// </summary>
		private double[] nbr = new double[20];

		private int[] nbl = new int[20];

		public MyDali(NumericUpDown maxRio1, NumericUpDown rmin, TextBox dimVal, ComboBox dimCurve, MyCV iCV, VScrollBar ivsb, MyCmd iCmd)
		{
			this.maxRio1 = maxRio1;
			this.rmin = rmin;
			this.dimVal = dimVal;
			this.dimCurve = dimCurve;
			this.iCV = iCV;
			this.ivsb = ivsb;
			this.iCmd = iCmd;
		}

		/// <summary>
		/// Builds the curve and returns its point count, always 13: points 0..2 are fixed, the loop
		/// fills 3..11, and the last point (254, maxPercent) is added with a post-increment.
		/// </summary>
		private int l2r_dali()
		{
			int i;
			int startLevel;
			double minPercent;
			double maxPercent;
			int selectedIndex = this.dimCurve.SelectedIndex;
			minPercent = Convert.ToDouble(this.rmin.Value);
			maxPercent = Program.iUI.getRmax(this.maxRio1.Value);
			// The returned level becomes point 2, so points 1 and 2 form a flat segment at
			// minPercent before the curve starts rising.
			startLevel = this.ilevel.updatePHM((byte)this.rmin.Value, (byte)selectedIndex);
			int maxLevel = 254;
			this.nbl[0] = 0;
			this.nbr[0] = 0.0;
			this.nbl[1] = 1;
			this.nbr[1] = minPercent;
			this.nbl[2] = startLevel;
			this.nbr[2] = minPercent;
			i = 3;
			while (i < 12)
			{
				// Integer maths splits the span from startLevel to 254 into tenths; with
				// startLevel 85 the span is 169, so point 3 is 85 + 169/10 = 101 and point 11 is
				// 85 + 1521/10 = 237.
				this.nbl[i] = startLevel + (maxLevel - startLevel) * (i - 2) / 10;
				// Both percents are rounded to bytes by getval before the lookup.
				this.nbr[i] = this.ilevel.getl254((byte)this.nbl[i], this.getval(maxPercent), this.getval(minPercent), selectedIndex);
				i++;
			}
			this.nbl[i] = 254;
			this.nbr[i++] = maxPercent;
			try
			{
				// Non-numeric text throws here and is caught below, so curx, cury and the iCV
				// output keep their previous values while the curve arrays still hold the new
				// points.
				this.curx = Convert.ToDouble(this.dimVal.Text);
				if (this.curx == 0.0)
				{
					this.cury = 0.0;
				}
				else
				{
					// A nonzero result below the minimum is raised to minPercent; a zero level is
					// handled separately above and stays at 0.
					this.cury = this.ilevel.getl254((byte)this.curx, this.getval(maxPercent), this.getval(minPercent), selectedIndex);
					if (this.cury < minPercent)
					{
						this.cury = minPercent;
					}
				}
				this.iCV.setOutCV(this.cury);
			}
			catch (Exception message)
			{
				Debug.Write(message.Message);
			}
			return i;
		}

		/// <summary>
		/// Math.Round with no mode rounds halves to the even neighbour, so 2.5 becomes 2 and 3.5
		/// becomes 4.
		/// </summary>
		private byte getval(double y)
		{
			return (byte)Math.Round(y);
		}

		/// <summary>
		/// Replaces the points of series "sdali" with the first len entries of x and y, then resets
		/// "sCurXY" to the single point (curx, cury).
		/// </summary>
		private void line_dali(Chart chart, int[] x, double[] y, int len)
		{
			int i;
			double xMax;
			double xMin;
			double yMax;
			double yMin;
			double px;
			double py;
			Series series = chart.Series.FindByName("sdali");
			series.ChartType = SeriesChartType.Line;
			series.BorderWidth = 2;
			series.ShadowOffset = 1;
			series.MarkerSize = 2;
			// #VALX and #VALY are Chart keywords that the control replaces with the point's X and
			// Y values.
			series.ToolTip = "#VALX #VALY%";
			series.Points.Clear();
			xMax = (double)x[0];
			xMin = xMax;
			yMax = y[0];
			yMin = yMax;
			i = 0;
			while (i < len)
			{
				px = (double)x[i];
				py = y[i];
				DataPoint dataPoint = new DataPoint(px, py);
				// Inserting at index i right after Clear appends the points in array order.
				series.Points.Insert(i, dataPoint);
				if (xMax < px)
				{
					xMax = px;
				}
				if (xMin > px)
				{
					xMin = px;
				}
				if (yMax < py)
				{
					yMax = py;
				}
				if (yMin > py)
				{
					yMin = py;
				}
				i++;
			}
			Series curSeries = chart.Series.FindByName("sCurXY");
			curSeries.ChartType = SeriesChartType.Point;
			curSeries.BorderWidth = 2;
			curSeries.ShadowOffset = 1;
			curSeries.Points.Clear();
			DataPoint curPoint = new DataPoint(this.curx, this.cury);
			curSeries.Points.Add(curPoint);
			curSeries.MarkerSize = 8;
			curSeries.ToolTip = "#VALX #VALY%";
		}

		/// <summary>
		/// Recomputes and redraws only when the selected tab's Name equals tpname, and reports
		/// whether it did.
		/// </summary>
		public bool draw(TabControl tabControl1, Chart chart, string tpname)
		{
			bool result = false;
			if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tpname)
			{
				int len = this.l2r_dali();
				this.line_dali(chart, this.nbl, this.nbr, len);
				result = true;
			}
			return result;
		}

		public void vsbChanged()
		{
			// Inverts the scrollbar: Value 0 gives 254, and Value 54 gives 200.
			this.gdimval = (byte)(254 - this.ivsb.Value);
			this.dimVal.Text = Convert.ToString(this.gdimval);
		}

		/// <summary>
		/// Parse errors are not caught here. An out-of-range entry puts the old gdimval back in the
		/// text, but the clamped value is still compared and stored. For example, with gdimval 100,
		/// typing 300 stores 254 and moves the scrollbar to 0.
		/// </summary>
		public void dimValChanged()
		{
			int value = Convert.ToInt32(this.dimVal.Text);
			if (value > 254)
			{
				value = 254;
				this.dimVal.Text = Convert.ToString(this.gdimval);
			}
			else if (value < 0)
			{
				value = 0;
				this.dimVal.Text = Convert.ToString(this.gdimval);
			}
			if (value != (int)this.gdimval)
			{
				this.gdimval = (byte)value;
				this.ivsb.Value = 254 - (int)this.gdimval;
			}
		}

		/// <summary>
		/// Sends only on a change, so repeated calls with the same level send nothing; port is
		/// passed through to MyCmd.
		/// </summary>
		public void dim_out(int port)
		{
			if (this.lastgdimval != this.gdimval)
			{
				this.lastgdimval = this.gdimval;
				this.iCmd.set_dali_dim(this.gdimval, port);
			}
		}

		/// <summary>
		/// Sets the level directly, without the 0..254 check that dimValChanged applies.
		/// </summary>
		public void set_vals(byte val)
		{
			this.gdimval = val;
			this.ivsb.Value = 254 - (int)this.gdimval;
			this.dimVal.Text = Convert.ToString(this.gdimval);
		}
	}
	/// <summary>
	/// Same flow as MyDali, but on a 0..200 level scale with double levels, and dim_out builds a
	/// command frame.
	/// </summary>
	internal class MyNB
	{
		private NumericUpDown maxRio1;

		private NumericUpDown rmin;

		private TextBox dimVal;

		private ComboBox dimCurve;

		private MyCV iCV;

		private MyCmd iCmd;

		private VScrollBar ivsb;

		private double curx;

		private double cury;

		private byte gdimval;

		private byte lastgdimval;

		private MyLevel ilevel = new MyLevel();

		private double[] nbr = new double[20];

		private double[] nbl = new double[20];

		public MyNB(NumericUpDown maxRio1, NumericUpDown rmin, TextBox dimVal, MyCV iCV, ComboBox dimCurve, MyCmd iCmd, VScrollBar ivsb)
		{
			this.maxRio1 = maxRio1;
			this.rmin = rmin;
			this.dimVal = dimVal;
			this.iCV = iCV;
			this.dimCurve = dimCurve;
			this.iCmd = iCmd;
			this.ivsb = ivsb;
			// Both fields are still 0 here, so this keeps them equal and dim_out sends nothing
			// until the level changes.
			this.gdimval = this.lastgdimval;
		}

		/// <summary>
		/// Returns 13, just like l2r_dali, and its points are passed with 1 to MyFloat.getdouble.
		/// </summary>
		private int l2r_nb()
		{
			int i;
			double startLevel;
			double minPercent;
			int selectedIndex = this.dimCurve.SelectedIndex;
			minPercent = Convert.ToDouble(this.rmin.Value);
			double maxPercent = Program.iUI.getRmax(this.maxRio1.Value);
			startLevel = this.ilevel.updatePHM((byte)this.rmin.Value, (byte)selectedIndex);
			// Rescales the 254-based start level to 200; for example, 127 becomes 127 * 200 / 254
			// = 100.0.
			startLevel = startLevel * 200.0 / 254.0;
			startLevel = MyFloat.getdouble(startLevel, 1);
			double maxLevel = 200.0;
			this.nbl[0] = 0.0;
			// Unlike MyDali, point 0 sits at minPercent rather than at 0.
			this.nbr[0] = minPercent;
			this.nbl[1] = 1.0;
			this.nbr[1] = minPercent;
			this.nbl[2] = startLevel;
			this.nbr[2] = minPercent;
			i = 3;
			while (i < 12)
			{
				// Double division spaces points evenly; with startLevel 100, point 3 is 110 and
				// point 11 is 190, followed by 200 as the final point.
				this.nbl[i] = startLevel + (maxLevel - startLevel) * (double)(i - 2) / 10.0;
				// The level is cut to a byte before lookup, and the percents are truncated by the
				// (byte) casts rather than rounded as getval does, so 99.7 becomes 99.
				this.nbr[i] = this.ilevel.getl200((byte)this.nbl[i], (byte)maxPercent, (byte)minPercent, selectedIndex);
				this.nbl[i] = MyFloat.getdouble(this.nbl[i], 1);
				this.nbr[i] = MyFloat.getdouble(this.nbr[i], 1);
				i++;
			}
			this.nbl[i] = 200.0;
			this.nbr[i++] = maxPercent;
			try
			{
				this.curx = Convert.ToDouble(this.dimVal.Text);
				if (this.curx == 0.0)
				{
					this.cury = 0.0;
				}
				else
				{
					this.cury = this.ilevel.getl200((byte)this.curx, (byte)maxPercent, (byte)minPercent, selectedIndex);
					// Only a positive result below the minimum is raised; a lookup that returns 0
					// keeps the point at 0.
					if (this.cury < minPercent && this.cury > 0.0)
					{
						this.cury = minPercent;
					}
				}
				this.iCV.setOutCV(this.cury);
			}
			catch (Exception message)
			{
				Debug.Write(message.Message);
			}
			return i;
		}

		private void line_NB(Chart chart, double[] x, double[] y, int len)
		{
			int i;
			double xMax;
			double xMin;
			double yMax;
			double yMin;
			double px;
			double py;
			Series series = chart.Series.FindByName("snb");
			series.ChartType = SeriesChartType.Line;
			series.BorderWidth = 2;
			series.ShadowOffset = 1;
			series.MarkerSize = 4;
			series.ToolTip = "#VALY% #VALX";
			series.Points.Clear();
			xMax = x[0];
			xMin = xMax;
			yMax = y[0];
			yMin = yMax;
			i = 0;
			while (i < len)
			{
				px = x[i];
				py = y[i];
				DataPoint dataPoint = new DataPoint(px, py);
				series.Points.Insert(i, dataPoint);
				if (xMax < px)
				{
					xMax = px;
				}
				if (xMin > px)
				{
					xMin = px;
				}
				if (yMax < py)
				{
					yMax = py;
				}
				if (yMin > py)
				{
					yMin = py;
				}
				i++;
			}
			Series curSeries = chart.Series.FindByName("sCurXY");
			curSeries.ChartType = SeriesChartType.Point;
			curSeries.BorderWidth = 2;
			curSeries.ShadowOffset = 1;
			curSeries.Points.Clear();
			DataPoint curPoint = new DataPoint(this.curx, this.cury);
			curSeries.Points.Add(curPoint);
			curSeries.MarkerSize = 8;
			curSeries.ToolTip = "#VALY% #VALX";
		}

		public bool draw(TabControl tabControl1, Chart chart, string tpname)
		{
			bool result = false;
			if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tpname)
			{
				int len = this.l2r_nb();
				this.line_NB(chart, this.nbl, this.nbr, len);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Sends at most one frame per change. The first byte of array holds the level and b counts
		/// it as length 1. set_cmd with code 60 fills array2 and reports the frame length in lenw,
		/// and sWrite sends that many bytes.
		/// </summary>
		public void dim_out(int port)
		{
			byte[] array = new byte[16];
			byte[] array2 = new byte[30];
			byte b = 0;
			if (this.lastgdimval != this.gdimval)
			{
				this.lastgdimval = this.gdimval;
				byte[] array3 = array;
				byte b2 = b;
				b = (byte)(b2 + 1);
				array3[(int)b2] = this.gdimval;
				byte lenw;
				this.iCmd.set_cmd(60, 0, b, array, array2, out b, out lenw, port);
				this.iCmd.sWrite(array2, 0, (int)lenw);
			}
		}

		public void vsbChanged()
		{
			// Inverts the scrollbar on the 200 scale: Value 0 gives 200.
			this.gdimval = (byte)(200 - this.ivsb.Value);
			this.dimVal.Text = Convert.ToString(this.gdimval);
		}

		public void dimValChanged()
		{
			int value = Convert.ToInt32(this.dimVal.Text);
			if (value > 200)
			{
				value = 200;
				this.dimVal.Text = Convert.ToString(this.gdimval);
			}
			else if (value < 0)
			{
				value = 0;
				this.dimVal.Text = Convert.ToString(this.gdimval);
			}
			if (value != (int)this.gdimval)
			{
				this.gdimval = (byte)value;
				this.ivsb.Value = 200 - (int)this.gdimval;
			}
		}
	}
	/// <summary>
	/// Hour-versus-temperature chart with two constant limit lines; display_otpl computes and
	/// caches the points, and draw replays the cache.
	/// </summary>
	internal class MyNTC
	{
		private int ll_otp;

		private int tml_otp;

		private int hminl_otp;

		/// <summary>
		/// Per-hour samples indexed backwards in time: tll[0] is plotted at useHours - 1, and
		/// tll[23] at useHours - 24.
		/// </summary>
		public int[] tll;

		public TextBox use_hour;

		public TextBox h_lthmax;

		public TextBox ntc_R1;

		public TextBox ntc_R2;

		public TextBox lamps_tc;

		public TextBox lamps_tcmax;

		public TextBox lamps_thmax;

		private int[] tlml_otp = new int[30];

		private int[] tl_otp1 = new int[30];

		private int[] tl_otp2 = new int[30];

		private int[] hul_otp = new int[30];

		private int curxl;

		private int curyl;

		/// <summary>
		/// Fills the point arrays and returns how many are used; tmax becomes the Y maximum and
		/// hmin the X minimum. Example: useHours 30, hourAtMax 3 and historyMax 80 give (3,80),
		/// then 24 hourly points at x 6..29, then (30,tcMax) and (30,tcNow), 27 in all.
		/// </summary>
		private int otl2th_otp(out int tmax, out int hmin)
		{
			int count = 0;
			int hourIndex;
			int result = 0;
			tmax = 0;
			hmin = 0;
			try
			{
				int useHours = Convert.ToInt32(this.use_hour.Text);
				int hourAtMax = Convert.ToInt32(this.h_lthmax.Text);
				int historyMax = Convert.ToInt32(this.lamps_thmax.Text);
				int tcMax = Convert.ToInt32(this.lamps_tcmax.Text);
				int tcNow = Convert.ToInt32(this.lamps_tc.Text);

				// With no stored history maximum, hourAtMax is set exactly 24 hours back, so the
				// test below fails and no separate history point is added.
				if (historyMax == 0)
				{
					historyMax = ((tcMax != 0) ? tcMax : 0);
					hourAtMax = useHours - 24;
				}
				if (useHours - hourAtMax > 24)
				{
					this.hul_otp[count] = hourAtMax;
					this.tlml_otp[count++] = historyMax;
					if (tmax < historyMax)
					{
						tmax = historyMax;
					}
					hmin = hourAtMax;
				}
				else
				{
					// Makes the axis start at the first hourly sample; useHours 30 gives 6, and
					// anything up to 24 gives 0.
					hmin = ((useHours > 24) ? (useHours - 24) : 0);
				}
				// With useHours under 24 one sample per elapsed hour is read. Example: useHours 5
				// gives x = 0..4 from tll[4]..tll[0].
				int startIndex = (useHours < 24) ? useHours - 1 : 23;
				for (hourIndex = startIndex; hourIndex >= 0; hourIndex--)
				{
					this.hul_otp[count] = useHours - hourIndex - 1;
					this.tlml_otp[count] = this.tll[hourIndex];
					if (tmax < this.tlml_otp[count])
					{
						tmax = this.tlml_otp[count];
					}
					count++;
				}
				// Both of the last two points sit at x = useHours, so the line ends in a vertical
				// step from tcMax to tcNow.
				this.hul_otp[count] = useHours;
				this.tlml_otp[count++] = tcMax;
				if (tmax < tcMax)
				{
					tmax = tcMax;
				}
				this.hul_otp[count] = useHours;
				this.tlml_otp[count++] = tcNow;
				result = count;
				// result is already set here, so if either limit fails to parse, the count is
				// still returned while the limit arrays and the current point keep earlier
				// contents.
				int limit1 = Convert.ToInt32(this.ntc_R1.Text);
				int limit2 = Convert.ToInt32(this.ntc_R2.Text);
				// Raises tmax to both limits so the limit lines fit under the Y axis maximum.
				if (tmax < limit1)
				{
					tmax = limit1;
				}
				if (tmax < limit2)
				{
					tmax = limit2;
				}
				for (count = 0; count < result; count++)
				{
					this.tl_otp1[count] = limit1;
					this.tl_otp2[count] = limit2;
				}
				// With zero hours there are no hourly samples, so an extra point at x = 1 gives
				// the chart some width.
				if (useHours == 0)
				{
					this.hul_otp[count] = 1;
					this.tlml_otp[count] = tcNow;
					this.tl_otp1[count] = limit1;
					this.tl_otp2[count] = limit2;
					result = count + 1;
				}
				this.curxl = useHours;
				this.curyl = tcNow;
			}
			catch (Exception message)
			{
				Debug.Write(message.Message);
			}
			return result;
		}

		/// <summary>
		/// Redraws three line series over the same x values (the temperatures and the two limits),
		/// sets the axis range of ChartArea1 from xmin, the largest x (at least 1) and ymax, and
		/// marks (curxl, curyl).
		/// </summary>
		private void lineotl_otp(Chart chart, int[] x, int[] y, int[] ir1, int[] ir2, int len, int xmin, int ymax)
		{
			int i;
			int xMax;
			int yMin;
			int px;
			int py;
			int p1;
			Series series = chart.Series.FindByName("sltl");
			Series series2 = chart.Series.FindByName("sotpl1");
			Series series3 = chart.Series.FindByName("sotpl2");
			series.ChartType = SeriesChartType.Line;
			series.BorderWidth = 2;
			series.ShadowOffset = 1;
			series.MarkerSize = 4;
			series.ToolTip = "#VALXh #VALY℃";
			series2.ChartType = SeriesChartType.Line;
			series2.BorderWidth = 2;
			series2.ShadowOffset = 1;
			series2.MarkerSize = 4;
			series2.ToolTip = "#VALXh #VALY℃";
			series3.ChartType = SeriesChartType.Line;
			series3.BorderWidth = 2;
			series3.ShadowOffset = 1;
			series3.MarkerSize = 4;
			series3.ToolTip = "#VALXh #VALY℃";
			series.Points.Clear();
			series2.Points.Clear();
			series3.Points.Clear();
			xMax = x[0];
			yMin = y[0];
			i = 0;
			while (i < len)
			{
				px = x[i];
				py = y[i];
				p1 = ir1[i];
				int p2 = ir2[i];
				DataPoint dataPoint = new DataPoint(px, py);
				series.Points.Insert(i, dataPoint);
				dataPoint = new DataPoint(px, p2);
				series3.Points.Insert(i, dataPoint);
				dataPoint = new DataPoint(px, p1);
				series2.Points.Insert(i, dataPoint);
				if (xMax < px)
				{
					xMax = px;
				}
				if (yMin > py)
				{
					yMin = py;
				}
				i++;
			}
			if (xMax < 1)
			{
				xMax = 1;
			}
			chart.ChartAreas.FindByName("ChartArea1").AxisX.Minimum = xmin;
			chart.ChartAreas.FindByName("ChartArea1").AxisX.Maximum = xMax;
			chart.ChartAreas.FindByName("ChartArea1").AxisY.Maximum = ymax;
			Series curSeries = chart.Series.FindByName("sCurXY");
			curSeries.ChartType = SeriesChartType.Point;
			curSeries.BorderWidth = 2;
			curSeries.ShadowOffset = 1;
			curSeries.Points.Clear();
			DataPoint curPoint = new DataPoint(this.curxl, this.curyl);
			curSeries.Points.Add(curPoint);
			curSeries.MarkerSize = 4;
			curSeries.ToolTip = "#VALXh #VALY℃";
		}

		/// <summary>
		/// Replays the cached arrays without re-reading the text boxes; it returns true on the
		/// matching tab even when there is nothing yet to plot.
		/// </summary>
		public bool draw(TabControl tabControl1, Chart chart_otpl, string tpname)
		{
			bool result = false;
			if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tpname)
			{
				if (this.ll_otp > 0)
				{
					this.lineotl_otp(chart_otpl, this.hul_otp, this.tlml_otp, this.tl_otp1, this.tl_otp2, this.ll_otp, this.hminl_otp, this.tml_otp);
				}
				result = true;
			}
			return result;
		}

		public void display_otpl(Chart chart_otpl)
		{
			// Stores the count, the Y maximum and the X minimum in the fields draw uses, then
			// plots them if any points exist.
			this.ll_otp = this.otl2th_otp(out this.tml_otp, out this.hminl_otp);
			if (this.ll_otp > 0)
			{
				this.lineotl_otp(chart_otpl, this.hul_otp, this.tlml_otp, this.tl_otp1, this.tl_otp2, this.ll_otp, this.hminl_otp, this.tml_otp);
			}
		}
	}
	/// <summary>
	/// Same computation and chart as MyNTC, reading the tld array, the otp_T1/otp_T2 limits and the
	/// drv_* and h_dthmax text boxes, and writing to the "sltd", "sotpd1" and "sotpd2" series.
	/// </summary>
	internal class MyOTP
	{
		private int ld_otp;

		private int tmd_otp;

		private int hmind_otp;

		public int[] tld;

		public TextBox use_hour;

		public TextBox drv_tc;

		public TextBox drv_tcmax;

		public TextBox drv_thmax;

		public TextBox otp_T1;

		public TextBox otp_T2;

		public TextBox h_dthmax;

		private int[] tlmd_otp = new int[30];

		private int[] td_otp1 = new int[30];

		private int[] td_otp2 = new int[30];

		private int[] hud_otp = new int[30];

		private int curxd;

		private int curyd;

		/// <summary>
		/// Example: useHours 10 with history within 24 hours gives hmin 0, points x 0..9 from
		/// tld[9]..tld[0], and then two points at x 10, 12 in all.
		/// </summary>
		private int otd2th_otp(out int tmax, out int hmin)
		{
			int count = 0;
			int hourIndex;
			int result = 0;
			tmax = 0;
			hmin = 0;
			try
			{
				int useHours = Convert.ToInt32(this.use_hour.Text);
				int hourAtMax = Convert.ToInt32(this.h_dthmax.Text);
				int historyMax = Convert.ToInt32(this.drv_thmax.Text);
				int tcMax = Convert.ToInt32(this.drv_tcmax.Text);
				int tcNow = Convert.ToInt32(this.drv_tc.Text);

				if (historyMax == 0)
				{
					historyMax = ((tcMax != 0) ? tcMax : 0);
					hourAtMax = useHours - 24;
				}
				// A history maximum more than 24 hours old gets its own leading point, and the X
				// axis starts at its hour.
				if (useHours - hourAtMax > 24)
				{
					this.hud_otp[count] = hourAtMax;
					this.tlmd_otp[count++] = historyMax;
					if (tmax < historyMax)
					{
						tmax = historyMax;
					}
					hmin = hourAtMax;
				}
				else
				{
					hmin = ((useHours > 24) ? (useHours - 24) : 0);
				}
				// Reads tld[useHours - 1] down to tld[0] when useHours is under 24.
				int startIndex = (useHours < 24) ? useHours - 1 : 23;
				for (hourIndex = startIndex; hourIndex >= 0; hourIndex--)
				{
					this.hud_otp[count] = useHours - hourIndex - 1;
					this.tlmd_otp[count] = this.tld[hourIndex];
					if (tmax < this.tlmd_otp[count])
					{
						tmax = this.tlmd_otp[count];
					}
					count++;
				}
				this.hud_otp[count] = useHours;
				this.tlmd_otp[count++] = tcMax;
				if (tmax < tcMax)
				{
					tmax = tcMax;
				}
				this.hud_otp[count] = useHours;
				this.tlmd_otp[count++] = tcNow;
				result = count;
				int limit1 = Convert.ToInt32(this.otp_T1.Text);
				int limit2 = Convert.ToInt32(this.otp_T2.Text);
				if (tmax < limit1)
				{
					tmax = limit1;
				}
				if (tmax < limit2)
				{
					tmax = limit2;
				}
				for (count = 0; count < result; count++)
				{
					this.td_otp1[count] = limit1;
					this.td_otp2[count] = limit2;
				}
				// Adds a point at x = 1 when no hours have elapsed, as in MyNTC.
				if (useHours == 0)
				{
					this.hud_otp[count] = 1;
					this.tlmd_otp[count] = tcNow;
					this.td_otp1[count] = limit1;
					this.td_otp2[count] = limit2;
					result = count + 1;
				}
				this.curxd = useHours;
				this.curyd = tcNow;
			}
			catch (Exception message)
			{
				Debug.Write(message.Message);
			}
			return result;
		}

		/// <summary>
		/// Plots the cached OTP arrays into three named series and sets the axes of ChartArea1 from
		/// xmin, the largest x (at least 1) and ymax.
		/// </summary>
		private void lineotd_otp(Chart chart, int[] x, int[] y, int[] it1, int[] it2, int len, int xmin, int ymax)
		{
			int i;
			int xMax;
			int yMin;
			int px;
			int py;
			int p1;
			Series series = chart.Series.FindByName("sltd");
			Series series2 = chart.Series.FindByName("sotpd1");
			Series series3 = chart.Series.FindByName("sotpd2");
			series.ChartType = SeriesChartType.Line;
			series.BorderWidth = 2;
			series.ShadowOffset = 1;
			series.MarkerSize = 4;
			series.ToolTip = "#VALXh #VALY℃";
			series2.ChartType = SeriesChartType.Line;
			series2.BorderWidth = 2;
			series2.ShadowOffset = 1;
			series2.MarkerSize = 4;
			series2.ToolTip = "#VALXh #VALY℃";
			series3.ChartType = SeriesChartType.Line;
			series3.BorderWidth = 2;
			series3.ShadowOffset = 1;
			series3.MarkerSize = 4;
			series3.ToolTip = "#VALXh #VALY℃";
			series.Points.Clear();
			series2.Points.Clear();
			series3.Points.Clear();
			xMax = x[0];
			yMin = y[0];
			i = 0;
			while (i < len)
			{
				px = x[i];
				py = y[i];
				p1 = it1[i];
				int p2 = it2[i];
				DataPoint dataPoint = new DataPoint(px, py);
				series.Points.Insert(i, dataPoint);
				dataPoint = new DataPoint(px, p2);
				series3.Points.Insert(i, dataPoint);
				dataPoint = new DataPoint(px, p1);
				series2.Points.Insert(i, dataPoint);
				if (xMax < px)
				{
					xMax = px;
				}
				if (yMin > py)
				{
					yMin = py;
				}
				i++;
			}
			if (xMax < 1)
			{
				xMax = 1;
			}
			chart.ChartAreas.FindByName("ChartArea1").AxisX.Minimum = xmin;
			chart.ChartAreas.FindByName("ChartArea1").AxisX.Maximum = xMax;
			chart.ChartAreas.FindByName("ChartArea1").AxisY.Maximum = ymax;
			Series curSeries = chart.Series.FindByName("sCurXY");
			curSeries.ChartType = SeriesChartType.Point;
			curSeries.BorderWidth = 2;
			curSeries.ShadowOffset = 1;
			curSeries.Points.Clear();
			DataPoint curPoint = new DataPoint(this.curxd, this.curyd);
			curSeries.Points.Add(curPoint);
			curSeries.MarkerSize = 4;
			curSeries.ToolTip = "#VALXh #VALY℃";
		}

		/// <summary>
		/// Replots the cached arrays only; display_otpd must produce a positive count first.
		/// </summary>
		public bool draw(TabControl tabControl1, Chart chart_otpd, string tpname)
		{
			bool result = false;
			if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tpname)
			{
				if (this.ld_otp > 0)
				{
					this.lineotd_otp(chart_otpd, this.hud_otp, this.tlmd_otp, this.td_otp1, this.td_otp2, this.ld_otp, this.hmind_otp, this.tmd_otp);
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Recomputes from the text boxes, stores the count and axis bounds used by draw, and plots
		/// when there are points.
		/// </summary>
		public void display_otpd(Chart chart_otpd)
		{
			this.ld_otp = this.otd2th_otp(out this.tmd_otp, out this.hmind_otp);
			if (this.ld_otp > 0)
			{
				this.lineotd_otp(chart_otpd, this.hud_otp, this.tlmd_otp, this.td_otp1, this.td_otp2, this.ld_otp, this.hmind_otp, this.tmd_otp);
			}
		}
	}
}
