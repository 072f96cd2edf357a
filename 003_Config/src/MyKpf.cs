/*
 * Builds a ten-point compensation table from a user-entered curve of PF values against measured
 * power, then sends it to the device. check_pf loads the two curve columns from text boxes and
 * rejects zeros or decreasing values. pf2po then samples that curve at 10 % steps by
 * piecewise-linear interpolation and fills the kpf array and text boxes. adjust or setPo2K reads
 * those boxes back and writes a CMD_CUSTOM KPF command into the caller's buffer. adjPf and
 * updatePow form a measuring pair: adjPf sets a DALI dim level and remembers the row, and
 * updatePow stores the power read afterwards into that row.
 */
using System;
using System.Text;using System.Collections;
using System.Windows.Forms;

namespace Config
{
    class MyKpf
    {
         private MyCmd iCmd;
         private MyCV iCV;
        private Parts ipart;
        private MyVersion iver;
        private double[] por = new double[20];
        /// <summary>
        /// pfw and por hold the curve loaded by check_pf, and pfr holds the sample points from
        /// pf2po. Only the first ten slots of each are ever assigned.
        /// </summary>
        private double[] pfw = new double[20];
        private double[] pfr = new double[20];
        private ushort[] kpf = new ushort[20];
        private ArrayList lpo = new ArrayList();
        private ArrayList lpf = new ArrayList();
        private ArrayList lkpf = new ArrayList();
        
        private int index_adj = -1;



        public MyKpf(ArrayList lpo, ArrayList lpf, ArrayList lkpf, Parts ipart, MyCmd iCmd, MyCV iCV, MyVersion iver)
        {
            this.lpo = lpo;
            this.lpf = lpf;
            this.lkpf = lkpf;
            this.iCmd = iCmd;
            this.iCV = iCV;
            this.iver = iver;
            this.ipart = ipart;
        }

        public void setkpf(int port,
            Byte[] buf,
            ref int offset)
        {
            Byte[] v = new Byte[32];
            Byte[] c = new Byte[64];
            Byte lenv = 0;
            // Payload: a count byte of 10, then ten two-byte kpf values, then a fixed two-byte
            // 100.
            lenv = this.iCmd.val2buf(v, lenv, 1, 10);
            Byte lenc;

            uint a;
            for (int i = 0; i < 10; i++)
            {
                a = kpf[i];
                lenv = iCmd.val2buf(v, lenv, 2, a);
            }
            a = 100;
            lenv = iCmd.val2buf(v, lenv, 2, a);
            iCmd.set_cmd(CMD.CMD_CUSTOM, (Byte)CMD_CUSTOM.KPF, lenv, v, c, out lenv, out lenc, port);
            offset = this.iCmd.writeCmd(buf, offset, c, lenc);
        }

        public void pf2po()
        {
            int ii;
            double temp;
            double maxpf = 100;

            for (ii = 0; ii < 10; ii++)
            {
                temp = (ii + 1) * 10;
                // Sample points are 10, 20, ... 100, since maxpf is fixed at 100.
                pfr[ii] = (ushort)(temp * maxpf / 100);
            }
            for (ii = 0; ii < 10; ii++)
            {
                temp = getpf2po(ii);
                kpf[ii] = (ushort)(temp);
                TextBox Kpi = (TextBox)lkpf[ii];
                Kpi.Text = Convert.ToString(((double)temp));
            }
        }
        private int getpf2po(int ii)
        {
            int i;
            double temp;
            double temp1 = 0;
            for (i = 0; i < 10; i++)
            {
                temp = pfr[ii];
                // Finds the segment holding the sample. At i == 9 this test reads pfw[10], which
                // is still 0, so a sample past the last point falls through to the third test.
                if (temp >= pfw[i] && temp < pfw[i + 1])
                {
                    temp1 = por[i] + (por[i + 1] - por[i]) * (temp - pfw[i]) / (pfw[i + 1] - pfw[i]);
                    break;
                }
                // A sample at or below the first point extrapolates along the first segment, or
                // takes por[0] when that segment is flat.
                if (temp <= pfw[i] && i == 0)
                {
                    temp1 = (pfw[i + 1] == pfw[i]) ? por[i] : por[i] + (por[i + 1] - por[i]) * (temp - pfw[i]) / (pfw[i + 1] - pfw[i]);
                    break;
                }
                // A sample at or past the last point extrapolates along the final segment.
                if (temp >= pfw[i] && i == 9)
                {
                    temp1 = (pfw[i] == pfw[i - 1]) ? por[i] : por[i] + (por[i] - por[i - 1]) * (temp - pfw[i]) / (pfw[i] - pfw[i - 1]);
                    break;
                }
            }
            // If no test matched, temp1 stays 0. Example: pfw 10 and 20 with por 5 and 9 give 7
            // for a sample of 15; rounded to one decimal and scaled by 10, that is 70 before
            // power2float.
            uint tpo = (uint)(Math.Round(temp1, 1, MidpointRounding.AwayFromZero) * 10);
            int tmpi = (int)MyFloat.power2float(tpo, iver.highVerDrv(PVER.verv22));
            return tmpi;
        }
        #region check_pf
        public bool check_pf()
        {
            int i;
            for (i = 0; i < 10; i++)
            {
                TextBox Kpi = (TextBox)lpf[i];
                pfw[i] = MyUtil.ToDouble(Kpi.Text);
                Kpi = (TextBox)lpo[i];
                por[i] = MyUtil.ToDouble(Kpi.Text);
            }
            for (i = 0; i < 9; i++)
            {
                // Both columns must be nonzero and nondecreasing across the first nine pairs. The
                // tenth entry is only compared with the ninth, never tested for zero.
                if (pfw[i] > pfw[i + 1] || pfw[i] == 0) return false;
                if (por[i] > por[i + 1] || por[i] == 0) return false;
            }
            return true;
        }
        #endregion

        #region 调PF区

        public void adjust(int port,
            Byte[] buf,
            ref int offset)
        {
            if (!ipart.check_jobs(HWCapacity.kpf)) return;

            // Nothing is sent unless the capability, driver version and IO module checks all pass.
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
                TextBox Kpi = (TextBox)lkpf[i];
                io = MyUtil.ToUInt16(Kpi.Text);
                kpf[i] = io;
            }
            setkpf(port, buf, ref offset);
        }
        #region 测试PF区
        /// <summary>
        /// 调整PF
        /// </summary>
        internal void adjPf(int val, int port)
        {
            if (val < 1 || val > 10) return;
            // Rows 1 to 10 map to dim level val*254/10, so 5 gives 127 and 10 gives 254.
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
            TextBox Kpi = (TextBox)lpo[index_adj];
            Kpi.Text = Convert.ToString(po);
            // Reset so that a later call without a new adjPf writes nothing.
            index_adj = -1;
        }
        #endregion
        public bool init()
        {
            if (!ipart.check_jobs(HWCapacity.kpf))
                return false;
            iCV.init_dkey(ref lkpf, "kpf");
            return true;
        }
    }
}
