/*
 * Drives a ten-point VO table shown on a form. init labels ten buttons with tenths of the device's
 * maximum VO times 1000 and loads the text boxes. adjust packs a chosen level into a CMD_CUSTOM
 * VOM command and appends it to the caller's buffer; level 10 also packs the whole table. bq
 * extrapolates the low table entries from the device's minimum and maximum VO.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Config
{
    class MyKvo
    {
        private MyCmd iCmd;
        private MyCV iCV;
        private Parts ipart;
        private MyVersion iver;
        private ArrayList lkvo = new ArrayList();
        private ArrayList lbtvo = new ArrayList();
        private int index_adj = -1;

        public MyKvo(ArrayList lkvo, ArrayList lbtvo, Parts ipart, MyCmd iCmd, MyCV iCV, MyVersion iver)
        {
            this.lbtvo = lbtvo;
            this.lkvo = lkvo;
            this.iCmd = iCmd;
            this.iCV = iCV;
            this.iver = iver;
            this.ipart = ipart;
        }


        /// <summary>
        /// 设置VO
        /// </summary> 
        public void adjust(uint val, int port,
            Byte[] buf,
            ref int offset)
        {
            Byte[] v = new Byte[64];
            Byte[] c = new Byte[128];

            // Set before the capability and VO module checks, so it changes even when no command
            // is built.
            index_adj = (int)val;

            if (!ipart.check_jobs(HWCapacity.vo)) return;

            if (!iCV.hasVoM()) return;

            Byte lenv = 0;
            // A one-byte level leads the payload. Only level 10 adds the ten table values, two
            // bytes each.
            lenv = this.iCmd.val2buf(v, lenv, 1, val);
            Byte lenc;
            if (val == 10)
            {
                uint a;
                for (int i = 0; i < 10; i++)
                {
                    TextBox t = (TextBox)lkvo[i];
                    a = MyUtil.ToUInt16(t.Text);
                    lenv = iCmd.val2buf(v, lenv, 2, a);
                }
            }
            iCmd.set_cmd(CMD.CMD_CUSTOM, (Byte)CMD_CUSTOM.VOM, lenv, v, c, out lenv, out lenc, port);
            offset = this.iCmd.writeCmd(buf, offset, c, lenc);
        }

        /// <summary>
        /// 补偿
        /// </summary>
        public bool init()
        {
            Button b;
            // The maximum is scaled by 1000, so a maximum of 50 labels the buttons 5000 to 50000.
            uint max = MyUtil.ToUInt16(iCV.getMaxVo())*1000u;
            uint initio = 0;
            if (!ipart.check_jobs(HWCapacity.vo))
                return false;
            iCV.init_dkey(ref lkvo, "vok");
            for (int i = 0; i < 10; i++)
            {
                b = (Button)lbtvo[i];
                int val = (int)((uint)max * (i + 1) / 10);
                b.Text = Convert.ToString(val);
                b.Enabled = initio < val;
            }
            return initio > max / 10;
        }
        #region 补偿模式
        /// <summary>
        /// 设为25%
        /// </summary>
        public void bq()
        {
            // Minimum ×1000; if min·1000 is below 25 % of max, the difference is negative and no
            // entry changes.
            int initio = MyUtil.ToUInt16(iCV.getMinVo()) * 1000 ;
            int max = MyUtil.ToUInt16(iCV.getMaxVo())*1000;
            initio -= max * 25 / 100;
            // With min 60 and max 100, initio is 35000 against a max of 100000, giving pos 3. With
            // min 55, initio is 30000, an exact boundary, so pos drops to 2.
            int pos = (int)(initio * 10 / max);
            if (pos * max / 10 == initio) pos--;
            // Entries 0 to pos-1 continue the slope of entries pos and pos+1 downward, so pos+1
            // must be a valid index.
            if (pos > 0)
            {
                TextBox t = (TextBox)lkvo[pos];
                int v1 = MyUtil.ToUInt16(t.Text);
                t = (TextBox)lkvo[pos+1];
                int v2 = MyUtil.ToUInt16(t.Text);
                int dk = v2 - v1;
                for (int i = 0; i < pos; i++)
                {
                    int v= v1 - (pos - i) * dk;
                    t = (TextBox)lkvo[i];
                    t.Text = Convert.ToString(v);
                }

            }
        }
        #endregion
    }
}
