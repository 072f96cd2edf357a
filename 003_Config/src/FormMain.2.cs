/*
 * Adapts the main configuration form to the feature bits of the current part, and sets up the
 * device ports and shared state. init_jobs tests one bit mask at a time with ipart.check_jobs and
 * hides, disables or removes controls and tab pages to match. It also fills the selection lists.
 * On its first call only, it wires iCmd to the form, starts the timers and triggers a port scan.
 * findPort creates DALI, NFC and COM port objects that each start scanning under a running port
 * number held in nport. init_cmd, init_otp and init_ntc hand control references to the helper
 * objects so they can read and write the form directly. The timers then poll iCmd's buffers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Resources;

namespace Config
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Runs in two stages. The visibility, enable and list-filling steps run on every call. The
        /// block guarded by binit_jobs (driver wiring, timers, port scan, ATE server) runs once.
        /// init_au is called first so the app-specific settings are applied before the feature bits
        /// are tested.
        /// </summary>
        public void init_jobs(string gapp)
        {
            //按app设定配置
            init_au(gapp);

            //屏蔽不支持的功能
            maxRio1.Visible = false;

            //memory
            if (!ipart.check_jobs(1UL << 52))
            {
                //rw memory
                groupBox2.Visible = false;
            }

            // Each feature is tied to one bit of a 64-bit mask. When check_jobs rejects that bit,
            // the matching group box is hidden rather than removed, so code that reads its
            // controls still finds them.
            if (!ipart.check_jobs(1UL << 51))
            {
                //info code
                groupBox5.Visible = false;
            }

            if (!ipart.check_jobs(1UL << 50))
            {
                //current settings
                groupBox1.Visible = false;
            }

            if (!ipart.check_jobs(1UL << 53))
            {
                //current jiaozheng settings
                groupBox_jiaozheng_settings.Visible = false;
            }

            if (!ipart.check_jobs(1UL << 54))
            {
                //life check
                //read temperature
                groupBox3.Visible = false;
            }

            if (!ipart.check_jobs(1UL << 55))
            {
                //adjust values
                groupBox9.Visible = false;
                // Bit 55 gates two group boxes at once, so both sets of adjust controls appear or
                // vanish together.
                groupBox4.Visible = false;
            }

            if (!ipart.check_jobs(1UL << 59))
            {
                //adjust out voltage
                groupBox10.Visible = false;
            }

            if (!ipart.check_jobs(1UL << 60))
            {
                // Removing a tab page takes it out of the tab control, but the page object and its
                // controls stay alive; ApplyResource still iterates tp_adjPower.Controls.
                tabControl1.TabPages.Remove(tp_adjPower);
            }

            //设置程序title 和dimtype dimcurve等参数
            this.Text = MfRs.GetString("this.Text");
            // The title is rebuilt from the resource string each call, and the version, mode
            // suffix and part name are appended. Repeated calls therefore do not pile up suffixes.
            this.Text += iver.getVerUI();

            // Clearing first keeps the list free of duplicates when init_jobs is called again.
            // Item positions depend on which bits are set. With only bits 32 and 33, for example,
            // the list is Dimming, AstroDim, Timing_Signal. Code that maps a selected index to a
            // mode must account for this.
            dimtype.Items.Clear();
            if (ipart.check_jobs(1UL << 34))
            {
                dimtype.Items.Add(MfRs.GetString("DALI"));
            }
            if (ipart.check_jobs(1UL << 32))
            {
                dimtype.Items.Add(MfRs.GetString("Dimming"));
            }
            if (ipart.check_jobs(1UL << 33))
            {
                dimtype.Items.Add(MfRs.GetString("AstroDim"));
            }
            if (ipart.check_jobs(1UL << 31))
            {
                dimtype.Items.Add(MfRs.GetString("NB_Dim"));
            }
            // The timing-combined entries pass the OR of two bits as a single mask to check_jobs,
            // for example bit 34 together with bit 33 for Timing_DALI.
            if (ipart.check_jobs((1UL << 34) | (1UL << 33)))
            {
                dimtype.Items.Add(MfRs.GetString("Timing_DALI"));
            }
            if (ipart.check_jobs((1UL << 33) | (1UL << 32)))
            {
                dimtype.Items.Add(MfRs.GetString("Timing_Signal"));
            }
            if (ipart.check_jobs((1UL << 33) | (1UL << 31)))
            {
                dimtype.Items.Add(MfRs.GetString("Timing_NB"));
            }

            // These three lists have a fixed order, unlike dimtype, so a selected index always
            // maps to the same entry. For dimCurve, index 0 is Logistic and 1 is Linear.
            dimCurve.Items.Clear();
            dimCurve.Items.Add(MfRs.GetString("Logistic"));
            dimCurve.Items.Add(MfRs.GetString("Linear"));

            TimType.Items.Clear();
            TimType.Items.Add(MfRs.GetString("Timming")); // 教科书
            TimType.Items.Add(MfRs.GetString("Virtual_Midnight")); // 假想
            TimType.Items.Add(MfRs.GetString("Self_Adaption")); // 自适应

            dimming_dir.Items.Clear();
            dimming_dir.Items.Add(MfRs.GetString("Positive"));
            dimming_dir.Items.Add(MfRs.GetString("Reverse"));

            // The debug bit takes precedence over the service bit. When neither is set, the
            // repeat-read checkbox is hidden, so a normal user cannot switch on the periodic
            // re-read that timer1_Tick performs.
            if (ipart.check_jobs(1UL << 57))
            {
                //debug
                this.Text += " DEBUG";
                gbdebug = true;
                // Passes the debug flag to iCmd. findPort also hands gbdebug to every port and HID
                // object it creates.
                iCmd.setDebug(gbdebug);
            }
            else if (ipart.check_jobs(1UL << 58))
            {
                //service
                this.Text += " SERVICE";
            }
            else
            {
                //隐藏重新读取参数按钮
                checkBox_Repeat_Read.Visible = false;
            }
            this.Text += "  " + ipart.pname;


            // Bits 37 to 40 and 61 each remove one tab page when absent. The pages are taken out
            // of tabControl1, not hidden.
            if (!ipart.check_jobs(1UL << 37))
            {
                //Vout                        
                tabControl1.TabPages.Remove(tp_adjVolt);
            }

            if (!ipart.check_jobs(1UL << 38))
            {
                //Iout
                tabControl1.TabPages.Remove(tp_adjCurrent);
            }

            if (!ipart.check_jobs(1UL << 39))
            {
                //system setting
                tabControl1.TabPages.Remove(tp_system);
            }

            if (!ipart.check_jobs(1UL << 40))
            {
                //adj others
                tabControl1.TabPages.Remove(tp_adjxxx);
            }

            if (!ipart.check_jobs(1UL << 61))
            {
                // update firmware
                tabControl1.TabPages.Remove(tp_update);
            }

            // Each communication bit either removes its tab or arms a scan flag that findPort
            // checks later. DALI (bit 34) arms bscanDali. Bit 31 and bit 32 both arm bscanCom, so
            // COM ports are scanned if either is present.
            if (!ipart.check_jobs(1UL << 34))
            {
                tabControl1.TabPages.Remove(tp_dali);
            }
            else
            {
                bscanDali = true;
            }
            if (!ipart.check_jobs(1UL << 31))
            {
                tabControl1.TabPages.Remove(tp_NB);
            }
            else
            {
                bscanCom = true;
            }
            if (!ipart.check_jobs(1UL << 32))
            {
                tabControl1.TabPages.Remove(tp_dimming);
            }
            else
            {
                bscanCom = true;
            }

            if (!ipart.check_jobs(1UL << 33))
            {
                tabControl1.TabPages.Remove(tp_timing);
            }

            if (!ipart.check_jobs(1UL << 35))
            {
                tabControl1.TabPages.Remove(tp_lac);
            }

            // Without bit 36, the temperature tab is removed and the driver temperature readout
            // and its two labels are hidden as well. Bit 30 does the same for the lamp temperature
            // readout.
            if (!ipart.check_jobs(1UL << 36))
            {
                tabControl1.TabPages.Remove(tp_otp);
                drvTempature.Visible = false;
                label14.Visible = false;
                label7.Visible = false;
            }

            if (!ipart.check_jobs(1UL << 30))
            {
                tabControl1.TabPages.Remove(tp_ntc);
                lampsTempature.Visible = false;
                label41.Visible = false;
                label42.Visible = false;
            }

            // Bit 29 arms the NFC scan in findPort. Without it, the autoSet control is hidden.
            if (ipart.check_jobs(1UL << 29))
            {
                bscanNfc = true;
            }
            else
            {
                autoSet.Visible = false;
            }

            // Without bit 42, the feature-parameter inputs are disabled, the fade-time and
            // current-limit group boxes are hidden, and the save button is disabled. maxPo1 is
            // also made read-only in addition to being disabled.
            if (!ipart.check_jobs(1UL << 42))
            {
                //Feature parameters
                maxRio1.Enabled = false;
                rmin.Enabled = false;
                dimtype.Enabled = false;
                dimCurve.Enabled = false;
                maxIo1.Enabled = false;
                maxPo1.Enabled = false;
                cb_adp.Enabled = false;
                autoSet.Enabled = false;
                maxRioh1.Enabled = false;

                maxPo1.ReadOnly = true;
                fadetime.Enabled = false;
                groupBox15.Visible = false; //hide fade time

                //hide Current Limits
                groupBox11.Visible = false;

                bt_savecfg.Enabled = false;
            }

            // Bit 43 controls only the model and GTIN selectors.
            if (!ipart.check_jobs(1UL << 43))
            {
                drv_xh.Enabled = false;
                drv_gtin.Enabled = false;
            }

            //设置单板机序号只读
            if (ipart.check_jobs(1UL << 25))
            {
                tb_dsn.ReadOnly = false;
            }
            else
            {
                tb_dsn.ReadOnly = true;
            }

            if (ipart.check_jobs(1UL << 26))
            {
                bt_newDriverFW.Visible = true;
            }
            else
            {
                bt_newDriverFW.Visible = false;
            }

            //在没有权限设置Feature parameters时禁止手动设置功率
            if (!ipart.check_jobs(1UL << 43) &&
              !ipart.check_jobs(1UL << 42))
            {
                button_set_p.Enabled = false;
            }

            if (!ipart.check_jobs(1UL << 47))
            {
                //signal 0-10v
                signal_volts.Enabled = false;
                dimming_dir.Enabled = false;
                wrSignalDim.Enabled = false;
            }

            if (!ipart.check_jobs(1UL << 46))
            {
                //Timing-Dim
                wrTimingDim.Enabled = false;
                TimType.Enabled = false;
                refDays.Enabled = false;
                midnight.Enabled = false;
                // Besides disabling the form controls, iTiming.disable() and iLac.disable() are
                // called so the helper objects block their own inputs as well.
                iTiming.disable();
            }

            if (!ipart.check_jobs(1UL << 49))
            {
                //lac
                wrLac.Enabled = false;
                iLac.disable();
            }
            if (!ipart.check_jobs(1UL << 44))
            {
                otp_T1.Enabled = false;
                otp_T2.Enabled = false;
                otp_outRatio.Enabled = false;
                botpd.Enabled = false;
                bt_otpSet.Enabled = false;
            }
            if (!ipart.check_jobs(1UL << 45))
            {
                ntc_R1.Enabled = false;
                ntc_R2.Enabled = false;
                ntc_outRatio.Enabled = false;
                botpl.Enabled = false;
                bt_ntcSet.Enabled = false;
            }
            if (!ipart.check_jobs(1UL << 62))
            {
                lb_testdata.Visible = false;
                tb_testdata.Visible = false;
                bt_eraseData.Visible = false;
            }
            // The one-time setup runs only on the first call. init_cmd runs before the port scan
            // so that iCmd already holds the form controls and port lists when scanning starts.
            if (!binit_jobs)
            {
                if (ipart.check_jobs(1UL << 56))
                {
                    // The HFR library is initialised only under bit 56. findPort opens HFR and
                    // FEIG readers only under the same bit.
                    MyHfr.initDll();
                }
                init_cmd();
                // Bit 19 sets gbfinddrv, which findPort passes to every port object it constructs.
                gbfinddrv = ipart.check_jobs(1UL << 19);
                timer3.Enabled = true;
                // Calls the scan-port button handler directly, with null sender and arguments, to
                // perform the initial scan.
                bt_scanport_Click(null, null);
                if (ipart.check_jobs(1UL << 23))
                {
                    // The ATE object is created with the two port numbers shown. bexit is checked
                    // after a 100 ms pause, and timer6 and the success message follow only when it
                    // is false.
                    iATEs = new MyATES(6000, 6001);
                    System.Threading.Thread.Sleep(100);
                    if (!iATEs.bexit)
                    {
                        timer6.Enabled = true;
                        showMsg(MfRs.GetString("str:ATES_init_OK"));
                    }
                }
                // Resets the serial number display to eight hex digits of zero, "00000000".
                tb_dsn.Text = string.Format("{0:X8}", 0);
                label_mode.Text = MfRs.GetString("bt_user.Text");
                binit_jobs = true;
            }
        }

        //初始化端口
        private int findPort(bool bdali, bool bnfc, bool bcom)
        {
            // Scans only when the feature flag set by init_jobs and the caller's argument are both
            // true. nport is a field that keeps counting across calls, so each new port gets the
            // next free number. For example, starting at nport 0 with two DALI HID devices and
            // three NFC serial devices, the DALI ports get 0 and 1, the NFC ports get 2, 3 and 4,
            // and the method returns 5.
            if (bscanDali && bdali)
            {
                //在hid设备上 寻找DALI
                MyHid hid = new MyHid(0x0802, 0x04CC, MyStr.daliIn, MyStr.daliOut, gbdebug);
                // getlhid fills hid.lhid with matching devices. One PortDali is created per entry
                // and starts scanning at once under its own port number.
                hid.getlhid();
                for (int i = 0; i < hid.lhid.Count; i++)
                {
                    PortDali dali = new PortDali(iCmd, MfRs, ipart, gbdebug, gbfinddrv);
                    dali.StartScan(i + nport, hid.lhid[i]);
                    ldali.Add(dali);
                }
                nport += hid.lhid.Count;
            }

            if (bscanNfc && bnfc)
            {
                //hid serial
                MyComR com = new MyComR(iCmd, MyStr.nfcIn, MyStr.nfcOut, gbdebug);
                // getLdev is given maxnp and returns device names. Each one gets its own PortNfc,
                // built with the serial-port key so it knows which reader type it talks to.
                List<string> ldev = com.getLdev(maxnp);
                for (int i = 0; i < ldev.Count; i++)
                {
                    PortNfc nfc = new PortNfc(iCmd, MfRs, ipart, gbdebug, MyStr.serialPortKey, gbfinddrv);
                    nfc.StartScan(i + nport, ldev[i]);
                    lnfc.Add(nfc);
                }
                nport += ldev.Count;
            }

            if (ipart.check_jobs(1UL << 56)) //hid基础的hfr nfc
            {
                if (bscanNfc && bnfc)
                {
                    //hid base hfr
                    MyHfr hfr = new MyHfr(iCmd, MyStr.nfcIn, MyStr.nfcOut, gbdebug);
                    // The HFR and FEIG readers are scanned only under bit 56 and also require NFC
                    // scanning to be armed. Each uses its own port key and continues the same
                    // nport numbering.
                    List<string> ldev = hfr.getLdev(maxnp);
                    for (int i = 0; i < ldev.Count; i++)
                    {
                        PortNfc nfc = new PortNfc(iCmd, MfRs, ipart, gbdebug, MyStr.hfrPortKey, gbfinddrv);
                        nfc.StartScan(i + nport, ldev[i]);
                        lnfc.Add(nfc);
                    }
                    nport += ldev.Count;
                }
                if (bscanNfc && bnfc)
                {
                    //hid base feig
                    MyFeig feig = new MyFeig(iCmd, MyStr.nfcIn, MyStr.nfcOut, gbdebug);
                    List<string> ldev = feig.getLdev(maxnp);
                    for (int i = 0; i < ldev.Count; i++)
                    {
                        PortNfc nfc = new PortNfc(iCmd, MfRs, ipart, gbdebug, MyStr.feigPortKey, gbfinddrv);
                        nfc.StartScan(i + nport, ldev[i]);
                        lnfc.Add(nfc);
                    }
                    nport += ldev.Count;
                }
            }

            if (bscanCom && bcom)
            {
                PortCom com = new PortCom(iCmd, MfRs, ipart, gbdebug, gbfinddrv);
                // The first PortCom only lists the available COM ports. A fresh PortCom is created
                // for every listed port, and only those are started and added to lcom.
                com.getlcom();
                for (int i = 0; i < com.lcom.Count; i++)
                {
                    PortCom com2 = new PortCom(iCmd, MfRs, ipart, gbdebug, gbfinddrv);
                    com2.StartScan(i + nport, com.lcom[i]);
                    lcom.Add(com2);
                }
                nport += com.lcom.Count;
            }
            return nport;
        }

        private void init_otp()
        {
            //初始化环境温度计算使用变量
            iOTP = new MyOTP();
            // Hands MyOTP references to the form's driver temperature controls and use_hour, so
            // its calculations read from and write to those same controls.
            iOTP.tld = tld;
            iOTP.otp_T1 = otp_T1;
            iOTP.otp_T2 = otp_T2;
            iOTP.drv_tc = drv_tc;
            iOTP.drv_tcmax = drv_tcmax;
            iOTP.drv_thmax = drv_thmax;
            iOTP.h_dthmax = h_dthmax;
            iOTP.use_hour = use_hour;
        }

        private void init_ntc()
        {
            //初始化负载温度计算使用变量
            iNTC = new MyNTC();
            // Builds MyNTC the same way for the lamp (load) side, using the NTC resistor inputs
            // and the lamp temperature controls.
            iNTC.tll = tll;
            iNTC.ntc_R1 = ntc_R1;
            iNTC.ntc_R2 = ntc_R2;
            iNTC.lamps_tc = lamps_tc;
            iNTC.lamps_tcmax = lamps_tcmax;
            iNTC.lamps_thmax = lamps_thmax;
            iNTC.h_lthmax = h_lthmax;
            iNTC.use_hour = use_hour;
        }

        private void init_cmd()
        {
            // Gives iCmd references to the form's controls, lists and helpers so it can fill in or
            // read values directly. This must happen before any port traffic that reaches iCmd.
            // init_jobs therefore calls it before triggering the port scan.
            iCmd.iver = iver;
            //自动配置按键
            iCmd.max_xh_num = max_xh_num;
            //来自月份统计
            iCmd.Ltr = Ltr;
            iCmd.Lth = Lth;
            //来自lac统计
            iCmd.Lact = Lact;
            iCmd.Lacr = Lacr;
            //温度
            iCmd.tld = tld;
            iCmd.tll = tll;
            //函数指针
            iCmd.Pout = Pout;
            iCmd.dimVal = dimNBVal;
            iCmd.drvTempature = drvTempature;
            iCmd.lampsTempature = lampsTempature;
            iCmd.use_th = use_th;
            iCmd.use_cph = use_cph;
            iCmd.jzinfoB = jzinfoB;
            //安规条件设置
            iCmd.maxRio1 = maxRio1;
            // maxRio2 and maxRio3 receive the same control as maxRio1, so all three refer to a
            // single control.
            iCmd.maxRio2 = maxRio1;
            iCmd.maxRio3 = maxRio1;
            //调整
            iCmd.rmin = rmin;
            iCmd.drv_xh = drv_xh; //型号
            iCmd.dimtype = dimtype; //调光方式
            iCmd.drv_gtin = drv_gtin;
            iCmd.jiao_tr = jiao_tr;
            iCmd.jiao_rtr = jiao_rtr;
            iCmd.jiao_tr2 = jiao_tr2;
            iCmd.jiao_rtr2 = jiao_rtr2;
            iCmd.jiao_rsd = jiao_rsd;
            iCmd.jiao_rsl = jiao_rsl;
            iCmd.lkio = lkio;//对电流进行校准
            iCmd.lkvo = lkvo;
            iCmd.lk10v = lk10v;
            iCmd.lkvi = lkvi;
            iCmd.signal_volts = signal_volts;
            iCmd.dimming_dir = dimming_dir;
            iCmd.fwversion = fwversion;
            iCmd.use_hour = use_hour;
            //温度保护
            iCmd.drv_tc = drv_tc;
            iCmd.drv_tcmax = drv_tcmax;
            iCmd.drv_thmax = drv_thmax;
            iCmd.h_dthmax = h_dthmax;
            iCmd.num_dotp = num_dotp; //温度保护次数
            iCmd.cb_tlmaxl = cb_tlmaxl;
            iCmd.cb_tlmaxd = cb_tlmaxd;
            iCmd.lamps_tc = lamps_tc;
            iCmd.lamps_tcmax = lamps_tcmax;
            iCmd.lamps_thmax = lamps_thmax;
            iCmd.h_lthmax = h_lthmax;
            iCmd.num_lotp = num_lotp; //温度保护次数
            iCmd.refDays = refDays; //参照时间统计天数
            iCmd.blac = blac;	//当前表格为lac
            iCmd.botpd = botpd;//使用数字温度保护电源
            iCmd.otp_T1 = otp_T1;
            iCmd.otp_T2 = otp_T2;
            iCmd.otp_outratio = otp_outRatio;
            iCmd.botpl = botpl; //使用数字温度保护负载
            iCmd.ntc_R1 = ntc_R1;
            iCmd.ntc_R2 = ntc_R2;
            iCmd.ntc_outratio = ntc_outRatio;
            iCmd.ntc_B = ntc_B;
            iCmd.ntc_Rt = ntc_Rt;
            iCmd.dimVolts = dimVolts;
            iCmd.outVolts = outVolts;
            iCmd.outCurrent = outCurrent;
            iCmd.poth = poth;
            iCmd.use_hour_lac = use_hour_lac;
            iCmd.ptma = ptma;//公众号链接标签
            iCmd.TimType = TimType;//Timing调光方式
            iCmd.midnight = midnight;//新型Timing调光 对时
            iCmd.dimCurve = dimCurve;
            iCmd.MfRs = MfRs;
            iCmd.dimDaliVal = dimDaliVal;
            iCmd.ipart = ipart;
            iCmd.lmodel = lmod;
            iCmd.label_mode = label_mode;
            iCmd.lir2p = lir2p;
            //基本设置
            iCmd.tb_life = tb_life;
            iCmd.tb_ipwm = tb_ipwm;
            iCmd.tb_npot = tb_npot;
            iCmd.maxPo1 = maxPo1;
            // As with maxRio, all three maxPo slots point at the one maxPo1 control.
            iCmd.maxPo2 = maxPo1;
            iCmd.maxPo3 = maxPo1;
            iCmd.tb_adcdiv = tb_adcdiv;
            iCmd.cb_adp = cb_adp;
            iCmd.tb_dsn = tb_dsn;
            //port
            iCmd.ldali = ldali;
            iCmd.lnfc = lnfc;
            iCmd.lcom = lcom;
            iCmd.lport = lport;
            iCmd.comboBox1 = comboBox1;
            //function power measurement
            iCmd.lkpi = lkpi;
            iCmd.maxPi = maxPi;
            iCmd.inPower = inPower;
            iCmd.lkpf = lkpf;
        }

        private void init_lts()
        {
            // Clears Ltr and refills it with eight ratio controls in a fixed order. Entry 0 is
            // t7_ratio, entries 1 to 6 are t1_ratio to t6_ratio, and entry 7 is t7_ratio again.
            // Code that indexes Ltr relies on this order.
            Ltr.Clear();
            Ltr.Add(t7_ratio);
            Ltr.Add(t1_ratio);
            Ltr.Add(t2_ratio);
            Ltr.Add(t3_ratio);
            Ltr.Add(t4_ratio);
            Ltr.Add(t5_ratio);
            Ltr.Add(t6_ratio);
            Ltr.Add(t7_ratio);

            Lth.Clear();
            // The first date picker is set to today's date, at midnight, before the list is built.
            // Lth likewise holds eight pickers, indexed 0 to 7.
            dateTimePicker0.Value = DateTime.Now.Date;
            Lth.Add(dateTimePicker0);
            Lth.Add(dateTimePicker1);
            Lth.Add(dateTimePicker2);
            Lth.Add(dateTimePicker3);
            Lth.Add(dateTimePicker4);
            Lth.Add(dateTimePicker5);
            Lth.Add(dateTimePicker6);
            Lth.Add(dateTimePicker7);
        }

        private void init_lac()
        {
            // Rebuilds the two 14-entry lists in order, bct1 to bct14 in Lact and bcr1 to bcr14 in
            // Lacr. init_cmd shares these lists with iCmd.
            Lact.Clear();
            Lact.Add(bct1);
            Lact.Add(bct2);
            Lact.Add(bct3);
            Lact.Add(bct4);
            Lact.Add(bct5);
            Lact.Add(bct6);
            Lact.Add(bct7);
            Lact.Add(bct8);
            Lact.Add(bct9);
            Lact.Add(bct10);
            Lact.Add(bct11);
            Lact.Add(bct12);
            Lact.Add(bct13);
            Lact.Add(bct14);

            Lacr.Clear();
            Lacr.Add(bcr1);
            Lacr.Add(bcr2);
            Lacr.Add(bcr3);
            Lacr.Add(bcr4);
            Lacr.Add(bcr5);
            Lacr.Add(bcr6);
            Lacr.Add(bcr7);
            Lacr.Add(bcr8);
            Lacr.Add(bcr9);
            Lacr.Add(bcr10);
            Lacr.Add(bcr11);
            Lacr.Add(bcr12);
            Lacr.Add(bcr13);
            Lacr.Add(bcr14);
        }

        private void ApplyResource()
        {
            // ComponentResourceManager.ApplyResources sets the localized properties of one object,
            // keyed by its name, and does not descend into its children. Each container whose
            // children must be translated therefore needs its own loop here; a control nested in a
            // container not listed keeps its old text.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            // Form-level controls come first, then the controls of each group box and tab page.
            // This includes tab pages that init_jobs removed from tabControl1.
            foreach (Control c in this.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox1.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox2.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox3.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox5.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in tabControl1.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox6.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in groupBox7.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in groupBox8.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in gbotpInfo.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in gbntcInfo.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in groupBox12.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox13.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox_read_param.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox_jiaozheng_settings.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox_current_settings.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in tp_adjVolt.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_system.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_adjCurrent.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_adjxxx.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_otp.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_ntc.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_lac.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_NB.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_dali.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_dimming.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (Control c in tp_timing.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }


            foreach (Control c in groupBox14.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }


            foreach (Control c in groupBox15.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox16.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in gbotpSet.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in gbntcSet.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in tp_adjPower.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox9.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox10.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox4.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }

            foreach (Control c in groupBox11.Controls)
            {
                resources.ApplyResources(c, c.Name);
            }
        }

        //获取驱动芯片型号 adj 调整后的配置
        private int GetModelDataSet()
        {
            // Starts from ipart.uid. Under bit 24 the two lines fold the value. The order matters:
            // uid 1 becomes 0 on the first line, while uid 3 survives the first line and becomes 1
            // on the second. If the lines were swapped, 3 would become 1 and then 0. Without bit
            // 24, uid passes through unchanged.
            int adj = 0;
            //boot mod
            int mod = ipart.uid;
            mod = ipart.check_jobs(1UL << 24) && mod == 1 ? 0 : mod;
            mod = ipart.check_jobs(1UL << 24) && mod > 1 ? 1 : mod;

            try
            {
                // Tries getslmod with the folded mode first. A result of 0 falls back to getclmod;
                // a non-zero result is followed by setclmod on the model list.
                adj = MyUtil.getslmod(lmod, mod);
                if (adj == 0)
                {
                    adj = MyUtil.getclmod(lmod);
                }
                else
                {
                    MyUtil.setclmod(lmod);
                }
                //填充下拉列表
                drv_xh.Items.Clear();
                // Rebuilds the model dropdown so that item i is the name of lmod[i]. A selected
                // index therefore maps straight back into lmod.
                for (int i = 0; i < lmod.Count; i++)
                {
                    Models m = (Models)lmod[i];
                    drv_xh.Items.Insert(i, m.mname);
                }
            }
            catch (Exception error)
            {
                // Any exception is shown as a message instead of propagating. adj keeps whatever
                // value it had when the exception occurred, 0 if nothing was assigned yet.
                showMsg(error.ToString());
            }
            return adj;
        }

        /// <summary>
        /// Counts timer1 ticks between automatic re-reads; reset to zero after every thirtieth
        /// tick.
        /// </summary>
        private int count_tick = 0;

        private void timer1_Tick(object sender, EventArgs e)
        {
            count_tick++;
            // Every thirtieth tick re-reads from the currently selected port, but only while the
            // repeat-read box is checked. init_jobs hides that box outside debug and service
            // modes.
            if (count_tick >= 30)
            {
                count_tick = 0;
                if (checkBox_Repeat_Read.Checked)
                {
                    read_tabc(31, getPortNo());
                }
            }

            // The write buffer is checked on every tick, regardless of the re-read countdown.
            iCmd.checkWbuf();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Processes incoming data before checking command timeouts, so a reply already in the
            // read buffer is handled before its command can be counted as timed out.
            iCmd.checkRbuf();
            iCmd.checkCmdTimeout();
        }
    }
}
