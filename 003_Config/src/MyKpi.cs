/*
 * Builds a ten-point compensation table from a user-entered curve of PI values against measured
 * power, then sends it to the device. check_pi loads both curve columns from text boxes and
 * rejects zeros or decreasing values. pi2po samples that curve at tenths of the maximum PI typed
 * into maxPi, interpolating piecewise-linearly, and fills the kpi array and text boxes. adjust or
 * setPo2K reads those boxes back and writes a CMD_CUSTOM KPI command into the caller's buffer.
 * adjPi sets a DALI dim level and remembers a row, and updatePow then stores the measured power
 * into that row.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Config
{
    class MyKpi
    {
        private MyCmd iCmd;
        private MyCV iCV;
        private Parts ipart;
        private TextBox maxPi;
        private MyVersion iver;
        private double[] por = new double[20];
        /// <summary>
        /// piw and por hold the curve from check_pi, and pir holds the sample points from pi2po.
        /// Only the first ten slots of each are assigned.
        /// </summary>
        private double[] piw = new double[20];
        private double[] pir = new double[20];
        private ushort[] kpi = new ushort[20];
        private ArrayList lpo = new ArrayList();
        private ArrayList lpi = new ArrayList();
        private ArrayList lkpi = new ArrayList();
        private int index_adj = -1;

        public MyKpi(ArrayList lpo, ArrayList lpi, ArrayList lkpi, Parts ipart, MyCmd iCmd, MyCV iCV, TextBox maxPi,MyVersion iver)
        {
            this.lpo = lpo;
            this.lpi = lpi;
            this.lkpi = lkpi;
            this.iCmd = iCmd;
            this.iCV = iCV;
            this.maxPi = maxPi;
            this.iver = iver;
            this.ipart = ipart;
        }

        public void setkpi(int port,
            Byte[] buf,
            ref int offset)
        {
            Byte[] v = new Byte[32];
            Byte[] c = new Byte[64];
            Byte lenv = 0;
            // Payload: a count byte of 10, then ten two-byte kpi values, then the device's maximum
            // PI times 10, converted by power2float according to driver version.
            lenv = this.iCmd.val2buf(v, lenv, 1, 10);
            Byte lenc;

            uint a;
            for (int i = 0; i < 10; i++)
            {
                a = kpi[i];
                lenv = iCmd.val2buf(v, lenv, 2, a);
            }
            a = (uint)(iCV.getMaxPi() * 10);
            a = MyFloat.power2float(a, iver.highVerDrv(PVER.verv22));
            lenv = iCmd.val2buf(v, lenv, 2, a);
            iCmd.set_cmd(CMD.CMD_CUSTOM, (Byte)CMD_CUSTOM.KPI, lenv, v, c, out lenv, out lenc, port);
            offset = this.iCmd.writeCmd(buf, offset, c, lenc);
        }

        public void pi2po()
        {
            int ii;
            double temp;
            double maxpi = MyUtil.ToDouble(maxPi.Text);

            for (ii = 0; ii < 10; ii++)
            {
                temp = (ii + 1) * 10;
                // Samples are tenths of the typed maximum, cut to whole numbers: 350 gives 35, 70,
                // ... 350.
                pir[ii] = (ushort)(temp * maxpi / 100);
            }
            for (ii = 0; ii < 10; ii++)
            {
                temp = getpi2po(ii);
                kpi[ii] = (ushort)(temp);
                TextBox Kpi = (TextBox)lkpi[ii];
                Kpi.Text = Convert.ToString(((double)temp));
            }
            // Writes the parsed maximum back, so the box shows the number as it was read.
            maxPi.Text = Convert.ToString(maxpi);

        }
        private int getpi2po(int ii)
        {
            int i;
            double temp;
            double temp1 = 0;
            for (i = 0; i < 10; i++)
            {
                temp = pir[ii];
                // Finds the segment holding the sample. At i == 9 this reads piw[10], still 0, so
                // a sample past the last point reaches the third test.
                if (temp >= piw[i] && temp < piw[i + 1])
                {
                    temp1 = por[i] + (por[i + 1] - por[i]) * (temp - piw[i]) / (piw[i + 1] - piw[i]);
                    break;
                }
                // Below the first point the first segment is extended, or por[0] is used when that
                // segment is flat.
                if (temp <= piw[i] && i == 0)
                {
                    temp1 = (piw[i + 1] == piw[i]) ? por[i] : por[i] + (por[i + 1] - por[i]) * (temp - piw[i]) / (piw[i + 1] - piw[i]);
                    break;
                }
                // Past the last point the final segment is extended, or por[9] is used when it is
                // flat.
                if (temp >= piw[i] && i == 9)
                {
                    temp1 = (piw[i] == piw[i - 1]) ? por[i] : por[i] + (por[i] - por[i - 1]) * (temp - piw[i]) / (piw[i] - piw[i - 1]);
                    break;
                }
            }
            // With no match temp1 stays 0. Example: piw 100 and 200 with por 10 and 30 give 20 for
            // a sample of 150; that becomes 200 after rounding and scaling by 10, before
            // power2float.
            uint tpo = (uint)(Math.Round(temp1, 1, MidpointRounding.AwayFromZero) * 10);
            int tmpi = (int)MyFloat.power2float(tpo, iver.highVerDrv(PVER.verv22));
            return tmpi;
        }
        #region check_pi
        public bool check_pi()
        {
            int i,len;
            len = MyUtil.ToUInt16(maxPi.Text);
            for (i = 0; i < 10; i++)
            {
                TextBox Kpi = (TextBox)lpi[i];
                piw[i] = MyUtil.ToDouble(Kpi.Text);
                Kpi = (TextBox)lpo[i];
                por[i] = MyUtil.ToDouble(Kpi.Text);
            }
            for (i = 0; i < 9; i++)
            {
                // Both columns must be nonzero and nondecreasing across the first nine pairs. The
                // tenth entry is only compared with the ninth.
                if (piw[i] > piw[i + 1] || piw[i] == 0) return false;
                if (por[i] > por[i + 1] || por[i] == 0) return false;
            }
            return true;
        }
        #endregion

        #region 调PI区

        public void adjust(int port,
            Byte[] buf,
            ref int offset)
        {
            // Gated on the kpf capability, driver version and an IO module; any failed check
            // leaves buf and offset untouched.
            if (!ipart.check_jobs(HWCapacity.kpf)) return;

            if (!iver.highVerDrv(PVER.verv37)) return;

            if (!iCV.hasIoM()) return;

            setPo2K(port, buf, ref offset);
        }

        #endregion

        public void setPo2K(int port,
            Byte[] buf,
            ref int offset)
        {

            for (int i = 0; i < 10; i++)
            {
                ushort io;
                TextBox Kpi = (TextBox)lkpi[i];
                io = MyUtil.ToUInt16(Kpi.Text);
                kpi[i] = io;
            }
            setkpi(port, buf, ref offset);
        }
        #region 测试PI区
        /// <summary>
        /// 调整PI
        /// </summary>
        internal void adjPi(int val, int port)
        {
            if (val < 1 || val > 10) return;
            // Rows 1 to 10 map to dim level val*254/10, so 5 gives 127.
            byte p = (byte)((val) * 254 / 10);
            iCmd.dali_dim = p;
            index_adj = val - 1;
        }

        /// <summary>
        /// 更新功率
        /// </summary>
        internal void updatePow()
        {
            if (index_adj < 0 || index_adj >= 10) return;
            Double po = iCV.getPo();
            TextBox Kpf = (TextBox)lpo[index_adj];
            Kpf.Text = Convert.ToString(po);
            // Reset so that one reading is stored per adjPi.
            index_adj = -1;
        }
        #endregion
        public bool init()
        {
            if (!ipart.check_jobs(HWCapacity.kpf))
                return false;
            iCV.init_dkey(ref lkpi, "kpi");
            return true;
        }
    }
}
