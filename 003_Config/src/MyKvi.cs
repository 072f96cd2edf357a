/*
 * Drives a ten-point VI table shown on a form. init labels ten buttons with tenths of a fixed
 * maximum and loads the text boxes. adjust packs a chosen level into a CMD_CUSTOM VIM command and
 * appends it to the caller's buffer; for level 10 it also packs the full table. bq can extend the
 * low entries of the table linearly.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Config
{
    class MyKvi
    {
        private MyCmd iCmd;
        private MyCV iCV;
        private Parts ipart;
        private MyVersion iver;
        private ArrayList lkvi = new ArrayList();
        private ArrayList lbtvi = new ArrayList();
        private int index_adj = -1;

        public MyKvi(ArrayList lkvi, ArrayList lbtvi, Parts ipart, MyCmd iCmd, MyCV iCV, MyVersion iver)
        {
            this.lbtvi = lbtvi;
            this.lkvi = lkvi;
            this.iCmd = iCmd;
            this.iCV = iCV;
            this.iver = iver;
            this.ipart = ipart;
        }


        /// <summary>
        /// 设置VI
        /// </summary> 
        public void adjust(uint val, int port,
            Byte[] buf,
            ref int offset)
        {
            Byte[] v = new Byte[64];
            Byte[] c = new Byte[128];

            // Set before the capability and VO module checks, so it changes even when nothing is
            // sent.
            index_adj = (int)val;

            if (!ipart.check_jobs(HWCapacity.vi)) return;

            if (!iCV.hasVoM()) return;

            Byte lenv = 0;
            // The level goes first as one byte. Only level 10 appends the ten table values as
            // two-byte numbers.
            lenv = this.iCmd.val2buf(v, lenv, 1, val);
            Byte lenc;
            if (val == 10)
            {
                uint a;
                for (int i = 0; i < 10; i++)
                {
                    TextBox t = (TextBox)lkvi[i];
                    a = MyUtil.ToUInt16(t.Text);
                    lenv = iCmd.val2buf(v, lenv, 2, a);
                }
            }
            iCmd.set_cmd(CMD.CMD_CUSTOM, (Byte)CMD_CUSTOM.VIM, lenv, v, c, out lenv, out lenc, port);
            // The returned end position flows back through offset for the next appended command.
            offset = this.iCmd.writeCmd(buf, offset, c, lenc);
        }

        /// <summary>
        /// 补偿
        /// </summary>
        public bool init()
        {
            Button b;
            // The maximum is fixed here, so integer division labels the buttons 36666, 73333, ...
            // 366666.
            uint max = 366666;
            uint initio = 0;
            if (!ipart.check_jobs(HWCapacity.vi))
                return false;
            iCV.init_dkey(ref lkvi, "vik");
            for (int i = 0; i < 10; i++)
            {
                b = (Button)lbtvi[i];
                int val = (int)((uint)max * (i + 1) / 10);
                b.Text = Convert.ToString(val);
                b.Enabled = initio < val;
            }
            return initio > max / 10;
        }
        #region 补偿模式
        public void bq()
        {
            int initio = 0;
            int max = 366666;
            // With initio at 0 the difference is negative, so pos is too and no entry changes.
            initio -= max * 25 / 100;
            // For this maximum, initio is -91666, and pos truncates toward zero to -2.
            int pos = (int)(initio * 10 / max);
            if (pos * max / 10 == initio) pos--;
            // Entries below pos would continue the slope of entries pos and pos+1 downward.
            if (pos > 0)
            {
                TextBox t = (TextBox)lkvi[pos];
                int v1 = MyUtil.ToUInt16(t.Text);
                t = (TextBox)lkvi[pos + 1];
                int v2 = MyUtil.ToUInt16(t.Text);
                int dk = v2 - v1;
                for (int i = 0; i < pos; i++)
                {
                    int v = v1 - (pos - i) * dk;
                    t = (TextBox)lkvi[i];
                    t.Text = Convert.ToString(v);
                }

            }
        }
        #endregion
    }
}
