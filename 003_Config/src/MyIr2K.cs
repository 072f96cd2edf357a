/*
 * Calibrates a table that maps output current to PWM value across eleven steps, from 5 % to 100 %
 * of rated current. check_iout reads measured currents from the lpr2i boxes and validates them.
 * ir2p then builds the reference tables, interpolates a PWM value for each reference current and
 * shows the results in the lir2p boxes. setIr2K reads those boxes back into pout, and setir2p
 * packs the eleven values into a command appended to a caller's buffer, while setTestiCmd sends a
 * single command at once.
 */
namespace Config
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    public class MyIr2K
    {
        private MyCmd Cmd;
        private MyCV iCV;
        private Parts ipart;
        private MyVersion iver;
        private CheckBox cb_adp;
        /// <summary>
        /// iout holds the measured currents from lpr2i and pout the PWM values sent to the device;
        /// only the first eleven slots are filled.
        /// </summary>
        private ushort[] iout = new ushort[20]; //10pwm
        private ushort[] pout = new ushort[20]; //10
        /// <summary>
        /// Reference currents and their nominal PWM values, filled by ir2p.
        /// </summary>
        private ushort[] iref = new ushort[20]; //0.05,0.15,0.25,...,1.0
        private ushort[] pref = new ushort[20];
        private ArrayList lpr2i = new ArrayList();
        private ArrayList lir2p = new ArrayList();
        private int pmax = 32768; //length of pwm -1,2**15

        public MyIr2K(ArrayList lpr2i, ArrayList lir2p, Parts ipart, MyCmd Cmd, MyCV iCV, CheckBox cb_adp, MyVersion iver)
        {
            this.lpr2i = lpr2i;
            this.lir2p = lir2p;
            this.Cmd = Cmd;
            this.iCV = iCV;
            this.cb_adp = cb_adp;
            this.ipart = ipart;
            this.iver = iver;
        }

        /// <summary>
        /// Packs pout[0..10] as eleven two-byte values (22 bytes) into command 0xa0/20, appends it
        /// to buf at offset and moves offset past it.
        /// </summary>
        public void setir2p(int port, byte[] buf, ref int offset)
        {
            byte[] wBuf = new byte[32];
            byte[] cmd = new byte[64];

            byte msize = 0;
            byte ms;

            uint val;

            int i = 0;
            for (; i < 11; i++)
            {
                val = pout[i];
                msize = Cmd.val2buf(wBuf, msize, 2, val);
            }
            Cmd.set_cmd((byte)0xa0, (byte)20, msize, wBuf, cmd, out msize, out ms, port);
            offset = Cmd.writeCmd(buf, offset, cmd, ms);
        }

        /// <summary>
        /// Builds a two-byte value plus a one-byte cb_adp flag into command 0xa0/cmd2 and writes it
        /// straight to the port instead of into a shared buffer.
        /// </summary>
        public void setTestiCmd(byte cmd2, uint val, int port)
        {
            byte[] wBuf = new byte[16];
            byte[] cmd = new byte[30];

            byte bufSize = 0;
            byte ms;
            //if disable, also send dim-closed. else, send open
            bufSize = Cmd.val2buf(wBuf, bufSize, 2, val);
            uint tmp = (uint)((this.cb_adp.Checked) ? 1 : 0);
            bufSize = Cmd.val2buf(wBuf, bufSize, 1, tmp);

            Cmd.set_cmd((byte)0xa0, cmd2, bufSize, wBuf, cmd, out bufSize, out ms, port);
            Cmd.sWrite(cmd, 0, ms);
        }

        public void ir2p()
        {
            int irMax = MyUtil.ToUInt16(this.iCV.getMaxIo()); // The maxoutput current

            int i = 0;
            int th;
            for (; i < 11; i++)
            {
                // With irMax 700, iref runs 35, 70, 140 … 700 and pref runs 1638, 3276, 6553 …
                // 32768, the same 5 %, 10 % … 100 % steps applied to pmax.
                th = (i == 0) ? 5 : i * 10; //5%-100%
                iref[i] = (ushort)(th * irMax / 100);
                th = pmax; // power on PWM
                th = i == 0 ? th / 20 : th * i / 10;
                pref[i] = (ushort)(th);
            }

            int io0 = this.getIout0();
            for (i = 0; i < 11; i++)
            {
                th = iout[i] - io0;
            }

            //show in ui
            for (i = 0; i < 11; i++)
            {
                // Each result is clamped to 0..pmax before it is stored and shown.
                th = this.getir2p(i);
                if (th > pmax) th = pmax;
                if (th < 0) th = 0;
                pout[i] = (ushort)(th);
                TextBox t = (TextBox)lir2p[i];
                t.Text = Convert.ToString(th);
            }
        }

        /// <summary>
        /// Finds the measured segment that contains the reference current iref[ii] and interpolates
        /// linearly between the nominal PWM values at its ends. Below the first measurement it
        /// extends the first segment, and above the last it extends the last one. With iout 60 and
        /// 120 at pref 1638 and 3276, a reference of 90 gives 1638 + 1638·30/60 = 2457.
        /// </summary>
        public int getir2p(int ii)
        {
            for (int i = 0; i < 11; i++)
            {
                int ttx = iref[ii];
                int xdrt;
                // This branch needs iout[i] < iout[i+1], so its divisor is never zero.
                if (ttx >= iout[i] && ttx < iout[i + 1])
                {
                    xdrt = pref[i] + (pref[i + 1] - pref[i]) * (ttx - iout[i]) / (iout[i + 1] - iout[i]);
                    return xdrt;
                }
                else if (ttx <= iout[i] && i == 0)
                {
                    // Equal neighbouring currents (check_iout allows them) give the reference itself.
                    if (iout[i + 1] == iout[i]) return pref[i];
                    xdrt = pref[i] + (pref[i + 1] - pref[i]) * (ttx - iout[i]) / (iout[i + 1] - iout[i]);
                    return xdrt;
                }
                else if (ttx >= iout[i] && i == 10)
                {
                    if (iout[i] == iout[i - 1]) return pref[i];
                    xdrt = pref[i] + (pref[i] - pref[i - 1]) * (ttx - iout[i]) / (iout[i] - iout[i - 1]);
                    return xdrt;
                }
            }
            return 0;
        }

        /// <summary>
        /// Loads the eleven measured currents and accepts them only if each lies in its window and
        /// none decreases. Step 0 may be 0 %–15 % of rated current, and step i from (10i−10) % to
        /// (10i+20) %; with rated current 1000, step 3 must be 200–500.
        /// </summary>
        public bool check_iout()
        {
            int iRated = MyUtil.ToUInt16(this.iCV.getMaxIo());
            for (int i = 0; i < 11; i++)
            {
                TextBox t = (TextBox)lpr2i[i];
                iout[i] = MyUtil.ToUInt16(t.Text);
            }

            for (int i = 0; i < 11; i++)
            {
                int xh, dradelin;
                if(i > 0)
                {
                    xh = (iRated * (i * 10 + 20) / 100);
                    dradelin = (iRated * (i * 10 - 10) / 100);
                }else {
                    xh = (iRated * (15) / 100);
                    dradelin = 0;
                }
                int j = iout[i];
                if (dradelin > j || xh < j)
                {
                    return false;
                }
            }

            for (int i = 0; i < 10; i++)
            {
                if (iout[i] > iout[i + 1])
                {
                    return false;
                }
            }

            return true;
        }

        private int getIout0()
        {
            double xpidx = (iout[1] - iout[0]);
            xpidx /= (pref[1] - pref[0]);
            int io0 = (int) (iout[0] - pref[0] * xpidx);
            return io0; //ref and out, are reverse with dimming
        }

        /// <summary>
        /// Sends the table only when check_jobs(0x10000000) holds for the part and the driver
        /// passes highVerDrv(0x11); otherwise buf and offset are left untouched.
        /// </summary>
        public void adjust(int port, byte[] buf, ref int offset)
        {
            if (ipart.check_jobs(0x10000000))
            {
                if (iver.highVerDrv(0x11))
                {
                    this.setIr2K(port, buf, ref offset);
                }
            }
        }

        private void setIr2K(int port, byte[] buf, ref int offset)
        {
            for (int i = 0; i < 11; i++)
            {
                ushort k;
                TextBox t = (TextBox)lir2p[i];
                k = MyUtil.ToUInt16(t.Text);
                pout[i] = k;
            }
            //set throttling
            this.setir2p(port, buf, ref offset);
        }

        /// <summary>
        /// Without that part flag it returns false and loads nothing; otherwise it fills the lir2p
        /// boxes from the model's "ir2k" key and returns true even if that load fails.
        /// </summary>
        public bool init()
        {
            if (!this.ipart.check_jobs(0x10000000)) return false;

            this.iCV.init_dkey(ref this.lir2p, "ir2k");
            return true;
        }
    }

}
