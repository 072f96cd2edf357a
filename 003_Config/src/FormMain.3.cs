#define CHECK_SCAN
using Config;
using System;

using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Timers;
using System.Management;
using System.Security.Principal;
using System.Windows.Forms.DataVisualization.Charting;
namespace Config
{
    public partial class FormMain : Form
    {
        private void display_msg()
        {
            if ((bdisplay > 0))
            {
                richTextBox1.AppendText(rstr);
                rstr = "";
                bdisplay = 0;
            }
            if (iCmd.bmsg > 0)
            {
                richTextBox1.AppendText(iCmd.msg);
                iCmd.msg = "";
                iCmd.bmsg = 0;
            }
            doATEAck(iCmd.botp, iCmd.portNo);
            if (iCmd.botp == 1)
            {
                iCmd.botp = 0;
                iOTP.display_otpd(chart_otpd);
            }
            else if (iCmd.botp == 2)
            {
                iCmd.botp = 0;
                iNTC.display_otpl(chart_otpl);
            }
            else if (iCmd.botp == 5)
            {
                iCmd.botp = 0;
                iDim.draw(tabControl1, chart_dim, "tp_dimming");
                iCV.draw(chart_power);
            }
            else if (iCmd.botp == 3)
            {
                updatePortName();
                iCmd.botp = 0;
                iCV.draw(chart_power);
                if (!isSpaceFWVersion())
                {
                    setMaxCurrent();
                    setMinCurrent();
                }
                ikpi.updatePow();
                ikpf.updatePow();
            }
            else if (iCmd.botp == 6)
            {
                iCmd.botp = 0;
                iTiming.init();
                iTiming.draw(tabControl1, chart_timing, "tp_timing");
                iCV.draw(chart_power);
            }
            else if (iCmd.botp == 7)
            {
                iCmd.botp = 0;
                iLac.draw(tabControl1, chart_lac, "tp_lac");
            }
            else if (iCmd.botp == 4)
            {
                iCmd.botp = 0;
                iNB.draw(tabControl1, chart_NB, "tp_NB");
                iCV.draw(chart_power);
            }
            else if (iCmd.botp == 8)
            {
                iCmd.botp = 0;
                idali.draw(tabControl1, chart_dali, "tp_dali");
                iCV.draw(chart_power);
            }
            else
            {
                iCmd.botp = 0;
            }
        }
        private void updatePortName()
        {
            if (getPortNo() == iCmd.portNo)
            {
                return;
            }
            string portid = Convert.ToString(iCmd.portNo);
            string vname;
            foreach (MyPort my in lport)
            {
                vname = my.name;
                if (vname.TrimEnd("0123456789".ToCharArray()) + portid == vname)
                {
                    comboBox1.Text = vname;
                }
            }
        }

        private void timer5_Tick(object sender, EventArgs e)
        {
#if CHECK_SCAN
            if (bscanCom)//若是运行在读模式下
            {
                foreach (PortCom lc in lcom)
                {
                    if (lc.bfindcom)
                    {
                        lc.bFormfind = updatePC(lc.bFormfind, lc.portName);
                    }
                }
            }
            string msgval;
            if (bscanDali)
            {
                foreach (PortDali dali in ldali)
                {
                    if (dali.bfinddev)
                    {
                        dali.bFormfind = updatePC(dali.bFormfind, dali.portName);
                    }
                    msgval = dali.getMsg();
                    if (msgval != null)
                    {
                        richTextBox1.AppendText(msgval);
                    }
                }
            }
            if (bscanNfc)
            {
                foreach (PortNfc lc in lnfc)
                {
                    if (lc.bFindDev)
                    {
                        lc.bFormfind = updatePC(lc.bFormfind, lc.portName);
                        if (autoSet.Checked && lc.bFindDrv && !lc.bReqFindDrv)
                        {
                            if (lc.sta_setAll == enum_state.WRITE_APP_READY)
                            {
                                lc.sta_setAll = enum_state.WRITE_APP_READY_ACK;
                                setAll(lc.portNo);
                            }
                            else if (lc.sta_setAll == enum_state.WRITE_APP_END)
                            {
                                lc.sta_setAll = enum_state.WRITE_APP_READY;
                                lc.bReqFindDrv = true;
                                lc.bFindDrv = false;
                                timer1.Enabled = true;
                                timer2.Enabled = true;
                            }
                        }
                        else
                        {
                        }
                    }
                    if (lc.bmsg > 0)
                    {
                        richTextBox1.AppendText(lc.msg);
                        lc.msg = "";
                        lc.bmsg = 0;
                    }
                }
            }
#endif
            display_msg();
            idali.dim_out(getPortNo());
            iNB.dim_out(getPortNo());
        }
        private bool isSpaceFWVersion()
        {
            return ("".Equals(fwversion.Text));
        }
        private bool updatePC(bool bfind, string name)
        {
            bool binfind = bfind;
            if (binfind)
            {
                return binfind;
            }
            if (name == null)
            {
                return binfind;
            }

            if (!comboBox1.Items.Contains(name))
            {
                comboBox1.Items.Add(name);
                MyPort my = new MyPort(name, true, true);
                lport.Add(my);
            }
            else
            {
                if (!MyPort.setbfind(lport, name, true))
                {
                    MyPort my = new MyPort(name, true, true);
                    lport.Add(my);
                }
            }
            binfind = true;
            comboBox1.SelectedIndex = comboBox1.Items.IndexOf(name);
            button_connect.Text = MfRs.GetString("Close");
            timer1.Enabled = true;
            timer2.Enabled = true;
            button_set_p.Visible = !(MyStr.nfcPortKey.Equals(name));
            state = 32;
            return binfind;
        }
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cb1_indexChanged(comboBox1.Text);
        }
        private void cb1_indexChanged(string key)
        {
            bool bopen = MyPort.getbopen(lport, key);
            if (bopen)
            {
                button_connect.Text = MfRs.GetString("Close");
            }
            else
            {
                button_connect.Text = MfRs.GetString("Connect");
            }
            if (comboBox1.Text.Contains(MyStr.daliPortKey))
            {
                setDaliDim(true);
                setNBDim(false);
            }
            else if (comboBox1.Text.Contains(MyStr.serialPortKey))
            {
                setDaliDim(false);
                setNBDim(true);
            }
            else
            {
                setDaliDim(false);
                setNBDim(false);
            }
        }
        private void setNBDim(bool b)
        {
            vsb_nb.Enabled = b;
            button_read_all.Enabled = b;
        }
        private void setDaliDim(bool b)
        {
            vsb_dali.Enabled = b;
            bt_max.Enabled = b;
            bt_centre.Enabled = b;
            bt_min.Enabled = b;
            bt_off.Enabled = b;
            dimDaliVal.Enabled = b;
        }
        public void setText(string str)
        {
            rstr += str;
            bdisplay++;
        }
        public void showMsg(string msg)
        {
            string txt = getMsg(msg);
            if (richTextBox1.InvokeRequired)
            {
                SetTextCallback d = setText;
                this.Invoke(d, new object[] { txt });
            }
            else
            {
                richTextBox1.AppendText(txt);
            }
            MyUtil.wrLog(txt);
        }
        public string getMsg(string msg)
        {
            string txt = ipart.pname+" "+DateTime.Now.ToLocalTime().ToString()+" "+msg+"\n";

            return txt;
        }
        public void set_showbuf(string msg, byte[] buf, int offset, int len)
        {
            show_string_buf = msg;
            for (int i = 0; i < len; i++)
            {
                show_string_buf += string.Format("{0:X2}", buf[i + offset]);
                show_string_buf += " ";
            }
            if (gbdebug)
                showMsg(show_string_buf);
        }
        private void set_jiao_td(int port)
        {
            byte[] data_l = new byte[16];
            byte[] buffer_l = new byte[30];
            uint val;
            byte buflen = 0;
            byte send_max;
            val = (uint)(Convert.ToDouble(jiao_tr.Text));
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = (uint)((Convert.ToDouble(jiao_rtr.Text)) / 8);
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            iCmd.set_cmd(0xa0, 0x04, buflen, data_l, buffer_l, out buflen, out send_max, port);
            write_cmd(buffer_l, 0, send_max);
        }
        private void write_cmd(byte[] send_buf, int offset,byte send_max)

        {
            if (state == 32)
                iCmd.sWrite(send_buf,offset, send_max);
        }

        private void set_jiao_tl(int port)
        {
            byte[] data_l = new byte[16];
            byte[] buffer_l = new byte[30];
            uint val;
            byte buflen = 0;
            byte send_max;
            val = (uint)(Convert.ToDouble(jiao_tr2.Text));
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = (uint)((Convert.ToDouble(jiao_rtr2.Text)) / 8);
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            iCmd.set_cmd(0xa0, 0x06, buflen, data_l, buffer_l, out buflen, out send_max, port);
            write_cmd(buffer_l, 0, send_max);

        }
        private void set_jiao_ck(int port)
        {

        }
        private void set_ratio(int port, byte[] buf, ref int offset)
        {
            
            byte[] data_l = new byte[32];
            byte[] buffer_l = new byte[64];
            uint val;
            byte buflen = 0;
            byte send_max;
            val = getRatio();
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = getDimtype(fwversion.Text);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = getBITMASK();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val =  MyUtil.ToUInt16(maxPo1.Value*10);
            val = MyFloat.power2float(val, iver.highVerDrv(22));
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            iCmd.set_cmd(0xa0, 0x01, buflen, data_l, buffer_l, out buflen, out send_max, port);
            offset=iCmd.writeCmd(buf, offset, buffer_l, send_max);
        }
        private uint getDimtype(string ver)
        {
            if ("".Equals(ver))
            {
                return getoldDimtype();
            }
            return getDimtype();
        }
        private uint getoldDimtype()
        {
            uint val = 0;
            int index = dimtype.SelectedIndex;
            if (index == dimtype.Items.IndexOf(MfRs.GetString("Dimming")))
                val = (byte)0;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("NB_Dim")))
                val = (byte)2;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("AstroDim")))
                val = (byte)1;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("DALI")))
                val = (byte)3;
            else
                val = (byte)3;
            return val;
        }
        private uint getDimCurve()
        {

            uint val = 0;
            int index = dimCurve.SelectedIndex;
            if (index == dimCurve.Items.IndexOf(MfRs.GetString("Linear")))
                val = (byte)1;
            else if (index == dimCurve.Items.IndexOf(MfRs.GetString("Logistic")))
                val = (byte)0;

            return val;
        }
        private uint getDimtype()
        {
            uint val = 0;
            int index = dimtype.SelectedIndex;
            if (index == dimtype.Items.IndexOf(MfRs.GetString("Dimming")))
                val = (byte)1;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("NB_Dim")))
                val = (byte)2;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("AstroDim")))
                val = 0x10;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("DALI")))
                val = 0x04;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("Timing_DALI")))
                val = 0x14;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("Timing_Signal")))
                val = 0x11;
            else if (index == dimtype.Items.IndexOf(MfRs.GetString("Timing_NB")))
                val = 0x12;
            else
                val = 00;
            if ((val & 0x10) != 0)
            {
                iTiming.reset();
            }
            
            return val;
        }
        private void set_para(int port, byte[] buf, ref int offset)
        {
            if (iCmd == null)
                return;
            byte[] data_l = new byte[128];//id;mode;ratio;dtc;Vo;Io;,power curve
            byte[] buffer_l = new byte[128];
            byte buflen = 0;
            byte send_max;
            uint val;
            val = getRatio();
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = getDimtype(fwversion.Text);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = getBITMASK();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = iCV.index2mid(drv_xh.SelectedIndex);
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            ulong gtin;
            gtin = Convert.ToUInt64(drv_gtin.Text);
            buflen = iCmd.val2buf(data_l, buflen, 6, gtin);
            val = Convert.ToUInt32(iCV.getMaxIo());
            val = MyFloat.current2float(val, iver.highVerDrv(22));
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = MyUtil.ToUInt16(iCV.getMaxVo());
            val = MyFloat.volt2float(val, iver.highVerDrv(22));
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = iCV.index2dtc();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = MyUtil.ToUInt16(maxPo1.Value*10);
            val = MyFloat.power2float(val, iver.highVerDrv(22));
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = iCV.getLife();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = iCV.getIpwm();

            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = iCV.getNpot();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = iCV.getAdcdiv();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            if (ipart.check_jobs(0x2000000))
            {
                val = uint.Parse(tb_dsn.Text, System.Globalization.NumberStyles.HexNumber);
                buflen = iCmd.val2buf(data_l, buflen, 4, val);
            }
            iCmd.set_cmd(0xa0, 0x00, buflen, data_l, buffer_l, out buflen, out send_max, port);
            offset=iCmd.writeCmd(buf, offset, buffer_l, send_max);
        }
        private void setNfcRdRatioAck(int port, byte[] buf, ref int offset)
        {
            byte[] data_l = new byte[64];//id;mode;ratio;dtc;Vo;Io;,power curve
            byte[] buffer_l = new byte[128];
            byte buflen = 0;
            byte send_max;
            uint val;
            val = getRatio();
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = getDimtype(fwversion.Text);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = getDimCurve();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            
            val = iCV.index2mid(drv_xh.SelectedIndex);
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            ulong gtin;
            gtin = Convert.ToUInt64(drv_gtin.Text);
            buflen = iCmd.val2buf(data_l, buflen, 6, gtin);
            val = 0;
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = 0;
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = iver.getnVerDrv();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = 64;
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = iCV.getLife();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = iCV.getIpwm();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = iCV.getNpot();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = MyUtil.ToUInt16(maxPo1.Value*10);
            val = MyFloat.power2float(val, iver.highVerDrv(22));
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = iCV.getAdcdiv();
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = cb_adp.Checked ? (uint)1 : 0;
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            if (ipart.check_jobs(0x2000000))
            {
                val = uint.Parse(tb_dsn.Text, System.Globalization.NumberStyles.HexNumber);
                buflen = iCmd.val2buf(data_l, buflen, 4, val);
            }
            iCmd.set_cmd(0xa3, 0x01, buflen, data_l, buffer_l, out buflen, out send_max, port);
            offset=iCmd.writeCmd(buf, offset, buffer_l, send_max);
        }
        private uint getBITMASK()
        {
            uint value=getDimCurve();
            if (iver.highVerDrv(34))
            {
                if (blac.Checked)
                {
                    value |= 0x2;
                }
                if (botpd.Checked)
                {
                    value |= 0x4;
                }
                if (botpl.Checked)
                {
                    value |= 0x8;
                }
                if(cb_adp.Checked)
                {
                    value |= 0x80;
                }
            }
            return value;
        }
        private uint getRatio()
        {
            uint val;
            uint min = Convert.ToByte(rmin.Text);
            val = MyUtil.ToUInt16(maxRio1.Text);
            if (iver.highVerDrv(22))
            {
                val=(val & (0x3FF)) | (((min & 0x3f)) << 10);
            }
            else
            {
                val = (uint)Math.Round((double)(val / 10.0), 0, MidpointRounding.AwayFromZero);

                val = ((val & 0xff) << 8) | (((min & 0xff)));
            }
            return val;
        }
        private void set_signaldim(int port)
        {
            byte[] data_l = new byte[16];
            byte[] buffer_l = new byte[30];
            uint val;
            byte buflen = 0;
            byte send_max;
            val = (uint)this.signal_volts.SelectedIndex;
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = (uint)this.dimming_dir.SelectedIndex;
            buflen = iCmd.val2buf(data_l, buflen, 1, val);

            iCmd.set_cmd(0xa0, 0x08, buflen, data_l, buffer_l, out buflen, out send_max, port);
            write_cmd(buffer_l, 0, send_max);

        }
        private void set_timingdim(int port, byte[] buf, ref int offset)
        {
            DateTime date2, date1;
            byte[] data_l = new byte[32];
            byte[] buffer_l = new byte[40];
            byte buflen = 0;
            byte send_max;
            uint val;
            int i;

            DateTimePicker dt0 = (DateTimePicker)Lth[0];
            date1 = dt0.Value;
            date2 = midnight.Value;
            val = (uint)(getMinute(date2, date1));
             buflen = iCmd.val2buf(data_l, buflen, 2, val);
             val = Convert.ToByte(TimType.SelectedIndex & 3);
             buflen = iCmd.val2buf(data_l, buflen, 1, val);
            for (i = 1; i < 8; i++)
            {
                dt0 = (DateTimePicker)Lth[i];
                NumericUpDown ra0 = (NumericUpDown)Ltr[i];
                date2 = dt0.Value;
                val = (uint)getMinute(date2, date1);
                buflen = iCmd.val2buf(data_l, buflen, 2, val);
                val =Convert.ToByte(ra0.Value);
                buflen = iCmd.val2buf(data_l, buflen, 1, val*2);
            }
            val = Convert.ToByte(refDays.Value);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);

            iCmd.set_cmd(0xa0, 0x09, buflen, data_l, buffer_l, out buflen, out send_max, port);
            offset=iCmd.writeCmd(buf, offset, buffer_l, send_max);
        }
        private void setAll(int port)
        {
            int offset_buf = 0;
            if (MyPort.CheckFind(lport, MyStr.daliPortKey + port))
            {
                if (!hasDriver(port))
                    return;
                if(!gbfinddrv&&!iver.highVerDrv(35)||ipart.check_jobs(0x100000))
                    iCmd.startCmdAck(port);
                if (ipart.check_jobs(0x400000))
                    iCmd.dali_reset(port);
            }
            if (ipart.check_jobs(0x800000000000))
            {
                if(ipart.check_jobs(0x100000))
                    iCmd.adjustDali(port);
                set_para(port, null, ref offset_buf);//从FW 3.59开始，参数发送在前面
            }
            else if (ipart.check_jobs(0x40000000000))
            {
                set_ratio(port, null, ref offset_buf);
            }
            iir2k.adjust(port, null, ref offset_buf);
            ikpi.adjust(port, null, ref offset_buf);
            ikpf.adjust(port, null, ref offset_buf);
            ik10v.adjust(10, port, null, ref offset_buf);
            ikio.adjust(10, port, null, ref offset_buf);
            ikvo.adjust(10, port, null, ref offset_buf);
            ikvi.adjust(10, port, null, ref offset_buf);
            if (ipart.check_jobs(0x40000000000000) && hasTimingDim())//从FW 3.59开始，timing写在这里
            {
                set_timingdim(port, null, ref offset_buf);
            }
            if (ipart.check_jobs(0x80000000000000) && (blac.Checked | !iver.highVerDrv(34)))
            {
                set_lac(port, null, ref offset_buf);
            }
            if (ipart.check_jobs(0x100000000000000) && (botpd.Checked | !iver.highVerDrv(34)))
            {
                set_otp(port, null, ref offset_buf);
            }
            if (ipart.check_jobs(0x200000000000000) && (botpl.Checked | !iver.highVerDrv(34)))
            {
                set_ntc(port,null, ref offset_buf);
            }
            if (hasDaliType()&&!checkNFC(port))
            {
                if (!gbfinddrv)
                {
                    iCmd.set_dali_max(0xfe, port);//254
                    iCmd.set_dali_min(0x1, port);
                }
                outOff();
                idali.dim_out(port);
                Thread.Sleep(100);
                outMax();
                idali.dim_out(port);
            }

            if (iver.highVerDrv(20) && iver.lowVerDrv(36))
            {
                outRmax(port);
            }
            writeNFC(port, null, ref offset_buf);
            ateSetEnd(port);
        }
        private bool checkNFC(int port)
        {
            bool find = false;
            foreach (PortNfc pn in lnfc)
            {
                if (pn.portNo == port)
                {
                    find = true;
                }
            }
            return find;
        }
        private bool hasDaliType()
        {
            int index = dimtype.SelectedIndex;

            bool bl = (index == dimtype.Items.IndexOf(MfRs.GetString("DALI")) || index == dimtype.Items.IndexOf(MfRs.GetString("Timing_DALI")));
            return bl;
        }
        private void ateSetEnd(int port)
        {
            if (ipart.check_jobs(0x800000))
            {
                iCmd.read_cmd(0xa0, 0xa5, port);
            	
            }
        }
        private bool hasTimingDim()
        {
            bool bl = false;
            if (!(iver.highVerDrv(34)))
            {
                return true;
            }
            uint vtype;
            if ("".Equals(fwversion.Text))//2.98之前
            {
                vtype = getoldDimtype();
                bl = (vtype == 1);
                return bl;
            }
            else
            {
                vtype = getDimtype();
                bl = ((vtype & 0x10) == 0x10);
                return bl;
            }
        }
        private void writeNFC(int port, byte[] buf, ref int offset)
        {
            if ((ipart.check_jobs(0x20000000) && checkNFC(port)))
            {
                readNFC(port,buf, ref offset);
                setNfcRdRatioAck(port,buf, ref offset);
            }
        }
        private void readNFC(int port,byte[] buf, ref int offset)//读NFC，并且还要设置保护
        {
            byte[] data_l = new byte[32];//id;mode;ratio;L_current;dtc;Voltage;Current;,power
            byte[] buffer_l = new byte[64];
            byte buflen = 0;
            byte send_max;
            uint val;            //写保护
            if (ipart.check_jobs(0x4000000000000))
            {
                val = 3;
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
            }
            if (ipart.check_jobs(0x1000000000000))
            {
                val = 2;
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
            }
            if (ipart.check_jobs(0x100000000))
            {
                val = 8;
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
            }
            if (ipart.check_jobs(0x10000000))
            {
                val = 20;
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
            }
            if (ipart.check_jobs(0x40000000))//拷贝Vendor_id
            {
                val = 13;//拷贝Vendor_id[16]
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
                val = 22;//拷贝Ver_driver
                buflen = iCmd.val2buf(data_l, buflen, 1, val);

            }
            if (ipart.check_jobs(0x1000000000))//拷贝模块地址
            {
                val = 12;// module_s[12]
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
                val = 11;// 拷贝module_sn[11]
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
            }
            if (ipart.check_jobs(0x800000000))//拷贝number
            {
                val = 10;// FORM_NUM[10] 
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
            }
            if (ipart.check_jobs(0x200000000))//拷贝LED_DSN
            {
                val = 9;// LED_DSN 
                buflen = iCmd.val2buf(data_l, buflen, 1, val);
            }
            val = 1;// clr write_pwc; write alllow flag
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            iCmd.set_cmd(0xa4, 0x17, buflen, data_l, buffer_l, out buflen, out send_max, port);
            offset = iCmd.writeCmd(buf, offset, buffer_l, send_max);
        }
        private void outRmax(int port)
        {
            ushort value = (ushort)maxRio1.Value;
            iir2k.setTestiCmd(0x0e, value, port);
            iCV.setOutCV((double)maxRio1.Value / 10);
        }
        private static int getMinute(DateTime date2, DateTime date1)
        {
            TimeSpan span = date2 - date1;
            double minute = span.TotalMinutes;
            int val = (int)Math.Round(minute, 0, MidpointRounding.AwayFromZero);
            return val;
        }
        private void set_lac(int port, byte[] buffer, ref int offset)
        {
            byte[] data_l = new byte[40];
            byte[] buffer_l = new byte[50];
            byte buflen = 0;
            byte send_max;
            uint val;
            if (!blac.Checked)
            {
                buflen = iCmd.val2buf(data_l, buflen, 1, 0);
            }
            else
            {
                buflen = iCmd.val2buf(data_l, buflen, 1, 1);
                NumericUpDown current, ratio;
                for (int i = 0; i < 14; i++)
                {
                    current = (NumericUpDown)Lact[i];
                    ratio = (NumericUpDown)Lacr[i];
                    val = Convert.ToByte(current.Text);
                    buflen = iCmd.val2buf(data_l, buflen, 1, val);
                    val = Convert.ToByte(ratio.Text);
                    buflen = iCmd.val2buf(data_l, buflen, 1, val);
                }
            }
            iCmd.set_cmd(0xa0, 0x0a, buflen, data_l, buffer_l, out buflen, out send_max, port);
            offset=iCmd.writeCmd(buffer, offset, buffer_l, send_max);
        }
        private void set_otp(int port, byte[] buf, ref int offset)
        {
            byte[] data_l = new byte[16];
            byte[] buffer_l = new byte[30];
            if (!iCV.hasDrvT()) return;
            byte buflen = 0;
            byte send_max;
            uint val;
            val = (uint)(botpd.Checked ? 1 : 0);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = Convert.ToByte(otp_T1.Text);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = Convert.ToByte(otp_T2.Text);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = Convert.ToByte(otp_outRatio.Text);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            iCmd.set_cmd(0xa0, 0x0b, buflen, data_l, buffer_l, out buflen, out send_max, port);
            offset=iCmd.writeCmd(buf, offset, buffer_l, send_max);
        }
        private void set_ntc(int port, byte[] buf, ref int offset)
        {
            byte[] data_l = new byte[16];
            byte[] buffer_l = new byte[30];
            if (!iCV.hasLampT()) return;
            byte buflen = 0; byte send_max; uint val;
            val = (uint)(botpl.Checked ? 1 : 0);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = MyUtil.ToUInt16(ntc_R1.Text);
            val = temp2Resi(val);
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = MyUtil.ToUInt16(ntc_R2.Text);
            val = temp2Resi(val);
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = Convert.ToByte(ntc_outRatio.Text);
            buflen = iCmd.val2buf(data_l, buflen, 1, val);
            val = MyUtil.ToUInt16(ntc_B.Text);
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            val = MyUtil.ToUInt16(ntc_Rt.Text);
            buflen = iCmd.val2buf(data_l, buflen, 2, val);
            iCmd.set_cmd(0xa0, 0x16, buflen, data_l, buffer_l, out buflen, out send_max, port);
            offset=iCmd.writeCmd(buf, offset, buffer_l, send_max);
        }
        uint temp2Resi(uint temp)
        {
            int m = (int)temp;
            int R2 = MyUtil.ToInt(ntc_Rt.Text) * 1000;
            int R1 = MyUtil.ToInt(ntc_B.Text);
            int RM = MyRT.t2r(m, R1, R2);
            int val = RM / 8;
            return (uint)val;
        }
        private void updateRatio(object sender, System.EventArgs e)
        {
            iLac.draw(tabControl1, chart_lac, "tp_lac");
            iNB.draw(tabControl1, chart_NB, "tp_NB");
            iTiming.draw(tabControl1, chart_timing, "tp_timing");
            iDim.draw(tabControl1, chart_dim, "tp_dimming");
            idali.draw(tabControl1, chart_dali, "tp_dali");
            iCV.draw(chart_power);
        }
        private void changeDimtype(object sender, EventArgs e)
        {
            int indexTab = tabControl1.SelectedIndex;
            if (dimtype.Items.IndexOf(MfRs.GetString("Dimming")) == dimtype.SelectedIndex)
            {
                indexTab = tabControl1.TabPages.IndexOf(tp_dimming);
            }
            else if (dimtype.Items.IndexOf(MfRs.GetString("AstroDim")) == dimtype.SelectedIndex)
            {
                indexTab = tabControl1.TabPages.IndexOf(tp_timing);
            }
            else if (dimtype.Items.IndexOf(MfRs.GetString("NB_Dim")) == dimtype.SelectedIndex)
            {
                indexTab = tabControl1.TabPages.IndexOf(tp_NB);
            }
            else if (dimtype.Items.IndexOf(MfRs.GetString("DALI")) == dimtype.SelectedIndex)
            {
                indexTab = tabControl1.TabPages.IndexOf(tp_dali);
            }
            else
            {
                indexTab = tabControl1.TabPages.IndexOf(tp_timing);
            }
            if (indexTab != -1)
            {
                if (indexTab != tabControl1.SelectedIndex)
                {
                    tabControl1.SelectedIndex = indexTab;
                }
            }
            uint type = getDimtype();
            toolTip1.SetToolTip(dimtype, MfRs.GetString("tip_dimtype") + type);
        }

        private void tabc_Selected(object sender, EventArgs e)
        {
            iLac.draw(tabControl1, chart_lac, "tp_lac");
            iTiming.draw(tabControl1, chart_timing, "tp_timing");
            iNB.draw(tabControl1, chart_NB, "tp_NB");
            iDim.draw(tabControl1, chart_dim, "tp_dimming");
            iOTP.draw(tabControl1, chart_otpd, "tp_otp");
            iNTC.draw(tabControl1, chart_otpl, "tp_ntc");
            if (isDimtype(getDimtype(), 0x4))
            {
                idali.draw(tabControl1, chart_dali, "tp_dali");
            }
        }
        private void tabc_update(object sender, EventArgs e)
        {
            if (ipart.check_jobs(0x8000000))
            {
                read_tabc(0x20, getPortNo());
            }
            iLac.draw(tabControl1, chart_lac, "tp_lac");
            iTiming.draw(tabControl1, chart_timing, "tp_timing");
            iNB.draw(tabControl1, chart_NB, "tp_NB");
            iDim.draw(tabControl1, chart_dim, "tp_dimming");
            iOTP.draw(tabControl1, chart_otpd, "tp_otp");
            iNTC.draw(tabControl1, chart_otpl, "tp_ntc");
            if (isDimtype(getDimtype(), 0x4))
            {
                idali.draw(tabControl1, chart_dali, "tp_dali");
            }
            
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == "tp_system")
            {
                update_bt_dswup();
            }
        }
        void update_bt_dswup()
        {
            if (iDlfw.getNewFW(fwversion, guser, iCV.getMd()))
            {
                string tipMsg = MfRs.GetString("bt_dswup") + iCV.getFWver();
                bt_newDriverFW.Enabled = true;
                toolTip1.SetToolTip(bt_newDriverFW, tipMsg);
            }
            else
            {
                bt_newDriverFW.Enabled = false;
            }
            if (bNewFW)
            {
                bt_newDriverFW.Text = MfRs.GetString("str:stop_dlfw");
            }
            else
            {
                bt_newDriverFW.Text = MfRs.GetString("str:start_dlfw");
            }
        }
        public void Read_param(int port)
        {
            iCmd.read_cmd(0x3a, 0x06, port);
            iCmd.read_cmd(0x3a, 0x05, port);
            iCmd.read_cmd(0x3a, 0x00, port);
            iCmd.read_cmd(0x3a, 0x01, port);
            iCmd.read_cmd(0x3a, 0x12, port);
            iCmd.read_cmd(0x3a, 0x13, port);
            iCmd.read_cmd(0x3a, 0x14, port);
            iCmd.read_cmd(0x3a, 0x11, port);
            iCmd.read_cmd(0x35, 0x0b, port);
        }
    }

}
