/*
 * Manages a ten-entry table for signal dimming, each entry paired with a button labelled 1000 to
 * 10000. init fills the text boxes from the model's "v10k" key and labels the buttons. adjust
 * appends a command built from a chosen index and, for index 10, the whole table.
 */
namespace Config
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    //MyK10v, v10(k)v10k
    class MyK10v
    {
        private MyCmd iCmd;
        private MyCV iCV;
        private Parts ipart;
        private MyVersion iver;
        private ArrayList lk10v = new ArrayList();
        private ArrayList lbt10v = new ArrayList();

        /// <summary>
        /// Last index passed to adjust, stored even when no command is sent.
        /// </summary>
        private int index_adj = -1;

        public MyK10v(ArrayList lk10v, ArrayList lbt10v, Parts ipart, MyCmd iCmd, MyCV iCV, MyVersion iver)
        {
            this.lbt10v = lbt10v;
            this.lk10v = lk10v;
            this.iCmd = iCmd;
            this.iCV = iCV;
            this.iver = iver;
            this.ipart = ipart;
        }

        /// <summary>
        /// Only parts with check_jobs(0x8000000000000) whose model has signal dimming get command
        /// 0xa0/0x07: a one-byte val, plus ten two-byte entries when val is 10, for 21 bytes in
        /// all.
        /// </summary>
        public void adjust(uint val, int port, byte[] buf, ref int offset)
        {
            byte[] wBuf = new byte[64];
            byte[] cmd = new byte[128];

            index_adj = (int)val;
            if (ipart.check_jobs(0x8000000000000) && iCV.hasSigDim())
            {
                byte bufSize = 0;
                bufSize = iCmd.val2buf(wBuf, bufSize, 1, val);

                if (val == 10)
                {
                    uint k;
                    for (int i = 0; i < 10; i++)
                    {
                        TextBox t = (TextBox)lk10v[i];
                        k = MyUtil.ToUInt16(t.Text);
                        bufSize = iCmd.val2buf(wBuf, bufSize, 2, k);
                    }
                }

                byte ms;
                iCmd.set_cmd((byte)0xa0, (byte)0x07, bufSize, wBuf, cmd, out bufSize, out ms, port);
                offset = iCmd.writeCmd(buf, offset, cmd, ms);
            }
        }

        public bool init()
        {
            uint u = 10000;
            uint iLowV = 0;
            if (!this.ipart.check_jobs(0x8000000000000)) return false;

            this.iCV.init_dkey(ref this.lk10v, "v10k");

            //show in ui
            for (int i = 0; i < 10; i++)
            {
                Button b = (Button)lbt10v[i];
                // Button i shows (i+1)·1000 and is enabled when that value is above iLowV, which
                // is 0 here.
                int io0 = (int)(u * (i + 1) / 10);
                b.Text = Convert.ToString(io0);
                b.Enabled = iLowV < io0 ? true : false;
            }
            return iLowV > u / 10;
        }

        public void bq()
        {
            int refvo = 0;
            int u = 10000;
            // refvo starts at 0, so the difference is negative, i is too and no entry changes.
            refvo -= (u * 25 / 100);
            int i = (int)((refvo * 10 / u));
            if ((i * u / 10) == refvo)
            {
                i -= 1;
            }
            if (i > 0)
            {
                TextBox t = (TextBox)lk10v[i];
                int ref0 = MyUtil.ToUInt16(t.Text);
                t = (TextBox)lk10v[i + 1];
                int ref1 = MyUtil.ToUInt16(t.Text);
                int xref = ref1 - ref0;
                for (int j = 0; j < i; j++)
                {
                    int xbq = ref0 - (i - j) * xref;
                    t = (TextBox)lk10v[j];
                    t.Text = Convert.ToString(xbq);
                }
            }
        }
    }

}
