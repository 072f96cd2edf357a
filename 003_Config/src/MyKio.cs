/*
 * Drives a ten-point IO table shown on a form. init labels ten buttons with evenly spaced levels
 * up to the device's IO maximum and loads the ten text boxes. adjust packs a chosen level into a
 * CMD_CUSTOM IOM command and appends it to a caller's buffer; for level 10 it also packs the whole
 * table. bq rewrites the low entries of the table by linear extrapolation.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Config
{
    class MyKio
    {
        private MyCmd iCmd;
        private MyCV iCV;
        private Parts ipart;
        private MyVersion iver;
        private ArrayList lkio = new ArrayList();
        private ArrayList lbtio = new ArrayList();
        private int index_adj = -1;

        public MyKio(ArrayList lkio, ArrayList lbtio, Parts ipart, MyCmd iCmd, MyCV iCV, MyVersion iver)
        {
            this.lbtio = lbtio;
            this.lkio = lkio;
            this.iCmd = iCmd;
            this.iCV = iCV;
            this.iver = iver;
            this.ipart = ipart;
        }


        /// <summary>
        /// 设置IO
        /// </summary> 
        public void adjust(uint val, int port,
            Byte[] buf,
            ref int offset)
        {
            Byte[] v = new Byte[64];
            Byte[] c = new Byte[128];

            // Recorded before the capability checks, so it changes even when no command is
            // written.
            index_adj = (int)val;

            if (!ipart.check_jobs(HWCapacity.io)) return;

            if (!iCV.hasIoM()) return;

            Byte lenv = 0;
            // The payload starts with the level as one byte. Only level 10 appends the ten table
            // values, two bytes each, read from the text boxes in order.
            lenv = this.iCmd.val2buf(v, lenv, 1, val);
            Byte lenc;
            if (val == 10)
            {
                uint a;
                for (int i = 0; i < 10; i++)
                {
                    TextBox t = (TextBox)lkio[i];
                    a = MyUtil.ToUInt16(t.Text);
                    lenv = iCmd.val2buf(v, lenv, 2, a);
                }
            }
            iCmd.set_cmd(CMD.CMD_CUSTOM, (Byte)CMD_CUSTOM.IOM, lenv, v, c, out lenv, out lenc, port);
            // writeCmd returns the new end position, which goes back through offset so successive
            // calls append one after another.
            offset = this.iCmd.writeCmd(buf, offset, c, lenc);
        }

        /// <summary>
        /// 补偿
        /// </summary>
        public bool init()
        {
            Button b;
            uint max = MyUtil.ToUInt16(iCV.getMaxIo());
            uint initio = 0;
            if (!ipart.check_jobs(HWCapacity.io))
                return false;
            iCV.init_dkey(ref lkio, "iok");
            for (int i = 0; i < 10; i++)
            {
                b = (Button)lbtio[i];
                // Labels run in tenths of max: a max of 500 gives 50, 100, ... 500. A label of 0
                // leaves its button disabled.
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
            int max = MyUtil.ToUInt16(iCV.getMaxIo());
            // With initio at 0 the difference is negative, so pos is too and no entry changes.
            initio -= max * 25 / 100;
            int pos = (int)(initio * 10 / max);
            // A result that lands exactly on a tenth boundary moves pos down one, so the
            // extrapolation starts from the segment below.
            if (pos * max / 10 == initio) pos--;
            // Entries below pos continue the slope of entries pos and pos+1 downward. With pos 3,
            // entry 3 = 400 and entry 4 = 500, entries 0 to 2 become 100, 200 and 300.
            if (pos > 0)
            {
                TextBox t = (TextBox)lkio[pos];
                int v1 = MyUtil.ToUInt16(t.Text);
                t = (TextBox)lkio[pos + 1];
                int v2 = MyUtil.ToUInt16(t.Text);
                int dk = v2 - v1;
                for (int i = 0; i < pos; i++)
                {
                    int v = v1 - (pos - i) * dk;
                    t = (TextBox)lkio[i];
                    t.Text = Convert.ToString(v);
                }

            }
        }
        #endregion
    }
}
