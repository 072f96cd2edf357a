/*
 * Runs the main configuration window: it builds the shared command and conversion helpers, binds
 * groups of on-screen controls to calibration helpers, gates start-up behind a login dialog, and
 * tracks the serial, DALI and NFC port objects it opens. The constructor creates iCmd and iCV
 * first because nearly every later helper is given them, then runs the init_* methods.
 * FormMain_Load logs in, checks the part state and loads model data. WndProc watches device-change
 * messages so that a plugged or unplugged reader closes every port and restarts scanning through
 * timer3. The FormClosed handler stops the timers and closes every port.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Config.Properties;
using System.IO.Ports;

namespace Config
{
    public partial class FormMain : Form
    {
        #region  全局变量

        /// <summary>
        /// ver_cmd and ver_ui must be static or const here, because a field initializer cannot read
        /// instance members.
        /// </summary>
        public int gver = ver_cmd + ver_ui;
        /// <summary>
        /// Used only by init_au to load the window icon by resource key.
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));

        public String gapp = "win_zh_CN";
        public String guser = "BRIVOVIK_";
        public String gurl = "www.vendor.example";
        public bool gbdebug = false;
        public bool gbfinddrv = false;
        private bool bscanDali = false;
        private bool bscanCom = false;
        private bool bscanNfc = false;
        /// <summary>
        /// Decremented once for each port object that closePorts closes.
        /// </summary>
        public int nport = 0;
        private int offset = 0;
        /// <summary>
        /// Reset to 0 together with scanSta in hasNewDev, just before timer3 is re-enabled.
        /// </summary>
        public int maxnp = 0;
        public int scanSta = 0;

        /// <summary>
        /// closePorts and FormMain_FormClosed walk these three lists; DALI and NFC entries get
        /// CloseObj before Close, COM entries do not.
        /// </summary>
        List<PortNfc> lnfc = new List<PortNfc>();
        List<PortDali> ldali = new List<PortDali>();
        List<PortCom> lcom = new List<PortCom>();

        Parts ipart = new Parts();
        FormDlfw iDlfw = new FormDlfw();
        /// <summary>
        /// Localized strings are looked up by key against the thread's current UI culture, so
        /// lookups made after init_au changes the culture return the new language.
        /// </summary>
        ResourceManager MfRs = new ResourceManager(typeof(FormMain));


        ArrayList lmod = new ArrayList();
        /// <summary>
        /// Filled from GetModelDataSet at the end of FormMain_Load.
        /// </summary>
        int max_xh_num = 0;//组合总数量

        public byte last_nbdim = 0;
        public byte last_vsb_dali_val = 0;

        /// <summary>
        /// resetPort removes the first entry whose name matches a closed port's portName.
        /// </summary>
        List<MyPort> lport = new List<MyPort>();
        /// <summary>
        /// Set back to true by hasNewDev whenever a device change triggers a rescan.
        /// </summary>
        public bool binitUpdatePort = true;
        int dlfwp = 0;
        int dlfwpl = -1;
        bool dlfwlock = false;
        SerialPort serialPort1 = new SerialPort();
        /// <summary>
        /// While true, OnDeviceChange ignores every device notification.
        /// </summary>
        bool bNewFW = false;
        private System.ComponentModel.IContainer components = null;
        
        #endregion


        #region 画图相关

        public String show_string_buf="";
        private int[] tld = new int[24];
        private int[] tll = new int[24];
        private string rstr = "";
        private int bdisplay = 0;
        ArrayList Ltr = new ArrayList();
        ArrayList Lth = new ArrayList();
        DateTimePicker dateTimePicker0 = new DateTimePicker();
        #endregion


        #region 初始化代码

        ArrayList Lact = new ArrayList();
        ArrayList Lacr = new ArrayList();
        bool binit_jobs = false;
        /// <summary>
        /// Starts at 16 and is set to 0x40 in FormMain_FormClosed.
        /// </summary>
        int state = 16;
        /// <summary>
        /// InitializeComponent must run first because every helper built below receives control
        /// references. iCV is created before iLac, iNB, iDim and idali, which all take it, and iCmd
        /// before iNB and idali.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            // iver must exist before the init_* calls below, which pass it to the calibration
            // helpers.
            iver = new MyVersion(ver_ui, 35);
            // Replaces the Parts instance made by the field initializer with the one from
            // MyUtil.getPart.
            ipart = MyUtil.getPart();
            ipart.gver = "UI_Ver: " + ver_ui + " , Cmd_Ver: " + ver_cmd;
            ipart.slog = MyUtil.log2str(true);//生成日志内容
            // Overwrites the default gapp, guser and gurl values with those held by the part.
            gapp = ipart.gapp;
            guser = ipart.guser;
            gurl = ipart.gurl;
            
            // gbdebug is still its initializer value, false, at this point.
            iCmd = new MyCmd(gbdebug);
            iCV = new MyCV(lmod, drv_xh, maxRio1, rmin, outVolts, outCurrent, dimCurve, drv_gtin, tb_life, tb_npot, tb_ipwm, maxPo1, cb_adp, tb_adcdiv);
            iLac = new MyLac(Lact, Lacr, maxRio1, use_hour_lac, iCV);
            iNB = new MyNB(maxRio1, rmin, dimNBVal, iCV, dimCurve, iCmd, vsb_nb);
            iDim = new MyDimming(signal_volts, dimming_dir, maxRio1, rmin, dimVolts, iCV, dimCurve);
            idali = new MyDali(maxRio1, rmin, dimDaliVal, dimCurve, iCV, vsb_dali, iCmd);
            init_otp();
            init_ntc();
            init_lts();
            init_lac();
            init_Timing();
            init_ir2k();//自动情景联动测试
            init_po2pi();
            init_po2pf();
            init_vi();
            init_vo();
            init_io();
            init_10v();
        }
        
        /// <summary>
        /// With binit_jobs false the login dialog runs first. Cancel closes the form and ends the
        /// process at once through Environment.Exit.
        /// </summary>
        void FormMain_Load(object sender, EventArgs e)
        {
            if (!binit_jobs)
            {
                ilogin = new Login(gapp, ipart);
                DialogResult dr = ilogin.ShowDialog();
                if (dr == DialogResult.Cancel) { Close(); Environment.Exit(0);}
            }

            //判断当前的状态
            if (!ipart.check_state(2u))
            {                
                // Reached only when check_state(2u) returns false. A true result shows the
                // login_tip message and exits instead.
                try
                {
                    // Any exception from init_jobs is written to the debug output and terminates
                    // the process, so the form never runs half-initialized.
                    init_jobs(ipart.gapp);
                }
                catch (System.Exception ex)
                {
                    System.Diagnostics.Debug.Write(ex.Message + "\n");
                    Close();
                    Environment.Exit(0);
                }

            }
            else
            {
                //******************************************登录失败，退出
                MessageBox.Show(MfRs.GetString("login_tip"));
                Close();
                Environment.Exit(0);
            }
            //******************************************下载模型数据
            max_xh_num = GetModelDataSet();
            // Needs drv_xh to hold at least one item after GetModelDataSet; an empty list makes
            // this assignment throw ArgumentOutOfRangeException.
            drv_xh.SelectedIndex = 0;
        }

        /// <summary>
        /// Stops timer6 before closing iATEs, and only when iATEs exists, so no timer6 tick runs
        /// against the closed object.
        /// </summary>
        void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (null != iATEs)
            {
                timer6.Enabled = false;
                iATEs.Close();
            }
            
            timer1.Enabled = false;
            timer2.Enabled = false;
            timer5.Enabled = false;
            foreach (PortCom p in lcom)
            {
                p.Close();
            }
            foreach (PortDali p in ldali)
            {
                p.CloseObj();
                p.Close();
            }
            foreach (PortNfc p in lnfc)
            {
                p.CloseObj();
                p.Close();
            }            
            state = 0x40;
        }
        #endregion

        #region 关闭各种端口
        /// <summary>
        /// A key found in dstr selects that port group, and an empty string selects all three. Each
        /// port has its name removed from comboBox1 and lport, is closed, and decrements nport. The
        /// list is cleared only after its loop, so the indexes captured in nc stay valid. An
        /// exception jumps straight to the catch, leaving the rest of that group and every later
        /// group unclosed and uncleared.
        /// </summary>
        void closePorts(String dstr)
        {
            try
            {
                int nc; int i;
                if (dstr.Contains(MyStr.serialPortKey) || dstr.Equals(""))
                {
                    nc = lcom.Count;
                    for(i=0;i<nc;i++)
                    {   
                        PortCom p=lcom[i];
                        resetPort(p.portName);
                        // Only serial COM ports are also removed from MyNames.
                        MyNames.del(p.name);
                        p.ClosePort();
                        p.Close();
                        nport--;
                    }
                    lcom.Clear();
                }
                if (dstr.Contains(MyStr.daliPortKey) || dstr.Equals(""))
                {
                    nc = ldali.Count;
                    for (i = 0; i < nc; i++)
                    {
                        PortDali p = ldali[i];
                        resetPort(p.portName);
                        p.ClosePort();
                        p.Close();
                        nport--;
                    }
                    ldali.Clear();
                }
                if (dstr.Contains(MyStr.nfcPortKey) || dstr.Equals(""))
                {
                    nc = lnfc.Count;
                    for (i = 0; i < nc; i++)
                    {
                        PortNfc p = lnfc[i];
                        resetPort(p.portName);
                        p.CloseObj();
                        p.Close();
                        nport--;
                    }
                    lnfc.Clear();
                }
                
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.Write(e.Message);
            }
        }

        /// <summary>
        /// Removes the first matching name from comboBox1 and from lport. The break right after
        /// each Remove is required, because changing a collection while a foreach is still
        /// enumerating it throws on the next step.
        /// </summary>
        void resetPort(String dstr)
        {
            try
            {
                foreach(String s in comboBox1.Items)
                {
                    if (s.Equals(dstr))
                    {
                        comboBox1.Items.Remove(s);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.Write(e.Message);
            }

            // Kept in a separate try so that a failure while scanning the combo box items, such as
            // a non-string item failing the cast, still lets the lport entry be removed.
            try
            {
                foreach (MyPort p in lport)
                {
                    if (p.name.Equals(dstr))
                    {
                        lport.Remove(p);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.Write(e.Message);
            }
        }
        #endregion

        #region 监测USB是否接入与拔出
        /// <summary>
        /// 0x0219 is the Windows WM_DEVICECHANGE message. base.WndProc still runs for every
        /// message, device changes included. Any exception is written to debug output and rethrown.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            try
            {
                if (msg.Msg == 0x0219)
                {
                    OnDeviceChange(msg);
                }

                base.WndProc(ref msg);
            }
            catch (System.Exception e)
            {
                 System.Diagnostics.Debug.Write(e.Message+"\n");
                 throw;
            }
            
        }

        //USB设备
        private void OnDeviceChange(Message msg)
        {
            //正在更新固件
            if (bNewFW)
            {
                return;
            }
            //设备有变化
            try
            {

                //设备节点有变化
                if (msg.WParam.ToInt32() == 0x0007)
                {
                    // A wParam of 0x0007 is DBT_DEVNODES_CHANGED, sent when a device node is added
                    // to or removed from the system.
                    hasNewDev();
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Write(e.Message + "\n");
                throw;
            }

        }

        //************连接或拔出了设备或端口
        private void hasNewDev()
        {
            // Both checks are stored before the test, so each reader's hasNewDev call runs even
            // when the first one already reports a change.
            bool ghfr=MyHfr.hasNewDev();
            bool gfeig=MyFeig.hasNeDev();
            if (ghfr || gfeig)//RFID
            {
                // The empty string closes every port group. Setting scanSta to 0 and enabling
                // timer3 then starts reopening ports from scratch.
                closePorts("");
                maxnp = 0;
                binitUpdatePort = true;
                scanSta = 0;//开始打开端口
                timer3.Enabled = true;
            }
        }

        #endregion

        #region 切换语言

        /// <summary>
        /// Sets the thread's UI culture for gapp, then ApplyResource reloads the texts in that
        /// language. bt_lang is labelled with the next language in the cycle English, Spanish,
        /// Chinese, English. An unrecognised gapp leaves the culture unchanged but still reapplies
        /// resources. guser selects the logo size, image and icon, and any other value falls to the
        /// last branch.
        /// </summary>
        void init_au(String gapp)
        {
            this.gapp = gapp;//刷新当前语言
            guser = ipart.guser;
            gurl = ipart.gurl;
            
            if ("win_en_US".Equals(gapp)){
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    bt_lang.Text = "Spanish";//"西班牙语";
            }
            else if ("win_es_ES".Equals(gapp))
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("es-ES");
                bt_lang.Text = "中文";
            }
            else if ("win_zh_CN".Equals(gapp))
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-Hans");
                bt_lang.Text = "English";
            }
            
            ApplyResource();
            LOGO_WEBSITE_LINK=gurl;
            if ("SYROVIO_".Equals(guser))
            {
                pictureBox_logo.Width = 142;
                pictureBox_logo.Height = 34;
                pictureBox_logo.Visible = true;
                pictureBox_logo.Image = global::Config.Properties.Resources.SYROVIO_142x34;
                Icon = ((System.Drawing.Icon)(resources.GetObject("$SYROVIO")));
            }
            else if ("VS_".Equals(guser))
            {
                pictureBox_logo.Width = 207;
                pictureBox_logo.Height = 36;
                pictureBox_logo.Visible = true;
                pictureBox_logo.Image = global::Config.Properties.Resources.VSNAME_207x36;
                Icon = ((System.Drawing.Icon)(resources.GetObject("$VSNAME")));
            }
            else if ("Dranonix_".Equals(guser))
            {
                pictureBox_logo.Width = 200;
                pictureBox_logo.Height = 36;
                pictureBox_logo.Visible = true;
                pictureBox_logo.Image = global::Config.Properties.Resources.Dranonix_200x36;
                Icon = ((System.Drawing.Icon)(resources.GetObject("$DRANONIX")));
            }
            else
            {
                pictureBox_logo.Width = 227;
                pictureBox_logo.Height = 30;
                pictureBox_logo.Visible = true;
                pictureBox_logo.Image = global::Config.Properties.Resources.BRIVOVIK_LOGO_227x30;
                Icon=((System.Drawing.Icon)(resources.GetObject("$BRIVOVIK")));
            }
            // Runs last so the tooltips pick up both the new culture's strings and the
            // LOGO_WEBSITE_LINK just assigned.
            init_tooltip1();

        }

        void init_tooltip1()
        {
            // One failing lookup or call stops every tooltip after it from being set.
            try
            {
                toolTip1.SetToolTip(pictureBox_logo, LOGO_WEBSITE_LINK);
                toolTip1.SetToolTip(button_set_p, MfRs.GetString("tip_button_set_p"));
                toolTip1.SetToolTip(button_read_p, MfRs.GetString("tip_button_read_p"));
                toolTip1.SetToolTip(checkBox_Repeat_Read, MfRs.GetString("tip_checkBox_Repeat_Read"));
                toolTip1.SetToolTip(button_connect, MfRs.GetString("tip_button_connect"));
                // All eleven test buttons share the tip_bt_testa text, and all eleven tb_oc boxes
                // share tip_iout_testa.
                toolTip1.SetToolTip(bt_test10, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test9, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test8, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test7, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test6, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test5, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test4, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test3, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test2, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test1, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_test0, MfRs.GetString("tip_bt_testa"));
                toolTip1.SetToolTip(bt_set_testa, MfRs.GetString("tip_bt_set_testa"));
                toolTip1.SetToolTip(bt_read_testa, MfRs.GetString("tip_bt_read_testa"));
                toolTip1.SetToolTip(tb_oc10, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc9, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc8, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc7, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc6, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc5, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc4, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc3, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc2, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc1, MfRs.GetString("tip_iout_testa"));
                toolTip1.SetToolTip(tb_oc0, MfRs.GetString("tip_iout_testa"));
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }
        }
        #endregion

        #region 电流全档位验证

        ArrayList lpr2i = new ArrayList();
        ArrayList lir2p = new ArrayList();

        /// <summary>
        /// Both lists hold eleven controls in index order 0 to 10, so position k in lpr2i and in
        /// lir2p refers to the controls numbered k. Clearing first keeps a repeat call from adding
        /// duplicates.
        /// </summary>
        void init_ir2k()
        {
            //电流
            lpr2i.Clear();
            lpr2i.Add(tb_oc0);
            lpr2i.Add(tb_oc1);
            lpr2i.Add(tb_oc2);
            lpr2i.Add(tb_oc3);
            lpr2i.Add(tb_oc4);
            lpr2i.Add(tb_oc5);
            lpr2i.Add(tb_oc6);
            lpr2i.Add(tb_oc7);
            lpr2i.Add(tb_oc8);
            lpr2i.Add(tb_oc9);
            lpr2i.Add(tb_oc10);
            //功率
            lir2p.Clear();
            lir2p.Add(tb_op0);
            lir2p.Add(tb_op1);
            lir2p.Add(tb_op2);
            lir2p.Add(tb_op3);
            lir2p.Add(tb_op4);
            lir2p.Add(tb_op5);
            lir2p.Add(tb_op6);
            lir2p.Add(tb_op7);
            lir2p.Add(tb_op8);
            lir2p.Add(tb_op9);
            lir2p.Add(tb_op10);
            iir2k = new MyIr2K(lpr2i, lir2p, ipart, iCmd, iCV, cb_adp, iver);
        }

        #endregion
        #region 输入功率校验

        ArrayList lpio = new ArrayList();
        ArrayList lpi = new ArrayList();
        ArrayList lkpi = new ArrayList();

        /// <summary>
        /// The three lists are filled in the same 1 to 10 order, so index 0 of each holds the
        /// controls numbered 1, and MyKpi receives them already aligned.
        /// </summary>
        void init_po2pi()
        {
            lpio.Clear();
            lpio.Add(Po1);
            lpio.Add(Po2);
            lpio.Add(Po3);
            lpio.Add(Po4);
            lpio.Add(Po5);
            lpio.Add(Po6);
            lpio.Add(Po7);
            lpio.Add(Po8);
            lpio.Add(Po9);
            lpio.Add(Po10);

            lpi.Clear();
            lpi.Add(Pi1);
            lpi.Add(Pi2);
            lpi.Add(Pi3);
            lpi.Add(Pi4);
            lpi.Add(Pi5);
            lpi.Add(Pi6);
            lpi.Add(Pi7);
            lpi.Add(Pi8);
            lpi.Add(Pi9);
            lpi.Add(Pi10);

            lkpi.Clear();
            lkpi.Add(kpi1);
            lkpi.Add(kpi2);
            lkpi.Add(kpi3);
            lkpi.Add(kpi4);
            lkpi.Add(kpi5);
            lkpi.Add(kpi6);
            lkpi.Add(kpi7);
            lkpi.Add(kpi8);
            lkpi.Add(kpi9);
            lkpi.Add(kpi10);

            ikpi = new MyKpi(lpio, lpi, lkpi, ipart, iCmd, iCV, maxPi, iver);
        }
        #endregion

        #region 输入功率功能监测

        ArrayList lpfo = new ArrayList();
        ArrayList lpf = new ArrayList();
        ArrayList lkpf = new ArrayList();

        /// <summary>
        /// The same aligned ten-entry layout as init_po2pi, in Pfo, Pf and kpf order, handed to
        /// MyKpf.
        /// </summary>
        void init_po2pf()
        {
            lpfo.Clear();
            lpfo.Add(Pfo1);
            lpfo.Add(Pfo2);
            lpfo.Add(Pfo3);
            lpfo.Add(Pfo4);
            lpfo.Add(Pfo5);
            lpfo.Add(Pfo6);
            lpfo.Add(Pfo7);
            lpfo.Add(Pfo8);
            lpfo.Add(Pfo9);
            lpfo.Add(Pfo10);

            lpf.Clear();
            lpf.Add(Pf1);
            lpf.Add(Pf2);
            lpf.Add(Pf3);
            lpf.Add(Pf4);
            lpf.Add(Pf5);
            lpf.Add(Pf6);
            lpf.Add(Pf7);
            lpf.Add(Pf8);
            lpf.Add(Pf9);
            lpf.Add(Pf10);

            lkpf.Clear();
            lkpf.Add(kpf1);
            lkpf.Add(kpf2);
            lkpf.Add(kpf3);
            lkpf.Add(kpf4);
            lkpf.Add(kpf5);
            lkpf.Add(kpf6);
            lkpf.Add(kpf7);
            lkpf.Add(kpf8);
            lkpf.Add(kpf9);
            lkpf.Add(kpf10);
            ikpf = new MyKpf(lpfo, lpf, lkpf, ipart, iCmd, iCV, iver);
        }
        #endregion

        #region 输入电压校正

        ArrayList lkvi = new ArrayList();
        ArrayList lbtvi = new ArrayList();

        /// <summary>
        /// Coefficient boxes and adjust buttons are listed in matching 1 to 10 order, so index k of
        /// lkvi pairs with index k of lbtvi.
        /// </summary>
        void init_vi()
        {
            lkvi.Clear();
            lkvi.Add(kvin1);
            lkvi.Add(kvin2);
            lkvi.Add(kvin3);
            lkvi.Add(kvin4);
            lkvi.Add(kvin5);
            lkvi.Add(kvin6);
            lkvi.Add(kvin7);
            lkvi.Add(kvin8);
            lkvi.Add(kvin9);
            lkvi.Add(kvin10);

            lbtvi.Clear();
            lbtvi.Add(bt_adjVin1);
            lbtvi.Add(bt_adjVin2);
            lbtvi.Add(bt_adjVin3);
            lbtvi.Add(bt_adjVin4);
            lbtvi.Add(bt_adjVin5);
            lbtvi.Add(bt_adjVin6);
            lbtvi.Add(bt_adjVin7);
            lbtvi.Add(bt_adjVin8);
            lbtvi.Add(bt_adjVin9);
            lbtvi.Add(bt_adjVin10);
            ikvi = new MyKvi(lkvi, lbtvi, ipart, iCmd, iCV, iver);
        }
        #endregion

        #region 输出电流校准

        ArrayList lkio = new ArrayList();
        ArrayList lbtio = new ArrayList();

        /// <summary>
        /// Same pairing rule, with tb_jiaoIk boxes and bt_jiaoIr buttons sharing indexes 0 to 9.
        /// </summary>
        void init_io()
        {
            lkio.Clear();
            lkio.Add(tb_jiaoIk1);
            lkio.Add(tb_jiaoIk2);
            lkio.Add(tb_jiaoIk3);
            lkio.Add(tb_jiaoIk4);
            lkio.Add(tb_jiaoIk5);
            lkio.Add(tb_jiaoIk6);
            lkio.Add(tb_jiaoIk7);
            lkio.Add(tb_jiaoIk8);
            lkio.Add(tb_jiaoIk9);
            lkio.Add(tb_jiaoIk10);

            lbtio.Clear();
            lbtio.Add(bt_jiaoIr1);
            lbtio.Add(bt_jiaoIr2);
            lbtio.Add(bt_jiaoIr3);
            lbtio.Add(bt_jiaoIr4);
            lbtio.Add(bt_jiaoIr5);
            lbtio.Add(bt_jiaoIr6);
            lbtio.Add(bt_jiaoIr7);
            lbtio.Add(bt_jiaoIr8);
            lbtio.Add(bt_jiaoIr9);
            lbtio.Add(bt_jiaoIr10);
            ikio = new MyKio(lkio, lbtio, ipart, iCmd, iCV, iver);
        }
        #endregion

        #region 输出电压校准

        ArrayList lkvo = new ArrayList();
        ArrayList lbtvo = new ArrayList();

        /// <summary>
        /// Same pairing rule for the tb_jiaoUk boxes and bt_jiaoU buttons handed to MyKvo.
        /// </summary>
        void init_vo()
        {
            lkvo.Clear();
            lkvo.Add(tb_jiaoUk1);
            lkvo.Add(tb_jiaoUk2);
            lkvo.Add(tb_jiaoUk3);
            lkvo.Add(tb_jiaoUk4);
            lkvo.Add(tb_jiaoUk5);
            lkvo.Add(tb_jiaoUk6);
            lkvo.Add(tb_jiaoUk7);
            lkvo.Add(tb_jiaoUk8);
            lkvo.Add(tb_jiaoUk9);
            lkvo.Add(tb_jiaoUk10);
            lbtvo.Clear();
            lbtvo.Add(bt_jiaoU1);
            lbtvo.Add(bt_jiaoU2);
            lbtvo.Add(bt_jiaoU3);
            lbtvo.Add(bt_jiaoU4);
            lbtvo.Add(bt_jiaoU5);
            lbtvo.Add(bt_jiaoU6);
            lbtvo.Add(bt_jiaoU7);
            lbtvo.Add(bt_jiaoU8);
            lbtvo.Add(bt_jiaoU9);
            lbtvo.Add(bt_jiaoU10);
            ikvo = new MyKvo(lkvo, lbtvo, ipart, iCmd, iCV, iver);
        }
        #endregion

        #region 10V输出电压校准

        ArrayList lk10v = new ArrayList();
        ArrayList lbt10v = new ArrayList();

        /// <summary>
        /// Same pairing rule for the tb_jiao10Vk boxes and bt_jiao10V buttons handed to MyK10v.
        /// </summary>
        void init_10v()
        {
            lk10v.Clear();
            lk10v.Add(tb_jiao10Vk1);
            lk10v.Add(tb_jiao10Vk2);
            lk10v.Add(tb_jiao10Vk3);
            lk10v.Add(tb_jiao10Vk4);
            lk10v.Add(tb_jiao10Vk5);
            lk10v.Add(tb_jiao10Vk6);
            lk10v.Add(tb_jiao10Vk7);
            lk10v.Add(tb_jiao10Vk8);
            lk10v.Add(tb_jiao10Vk9);
            lk10v.Add(tb_jiao10Vk10);
            lbt10v.Clear();
            lbt10v.Add(bt_jiao10V1);
            lbt10v.Add(bt_jiao10V2);
            lbt10v.Add(bt_jiao10V3);
            lbt10v.Add(bt_jiao10V4);
            lbt10v.Add(bt_jiao10V5);
            lbt10v.Add(bt_jiao10V6);
            lbt10v.Add(bt_jiao10V7);
            lbt10v.Add(bt_jiao10V8);
            lbt10v.Add(bt_jiao10V9);
            lbt10v.Add(bt_jiao10V10);
            ik10v = new MyK10v(lk10v, lbt10v, ipart, iCmd, iCV, iver);
        }
        #endregion

        #region 调光协议
        /// <summary>
        /// Every property is assigned before iTiming.init runs, and TimType is given index 0 first,
        /// so init sees a selected type. Ltr and Lth are handed over as the form's own list
        /// objects, not copies.
        /// </summary>
        void init_Timing()
        {
            iTiming = new MyTiming();

            TimType.SelectedIndex = 0;
            iTiming.Ltr = Ltr;
            iTiming.Lth = Lth;
            iTiming.maxRio1 = maxRio1;
            iTiming.rmin = rmin;
            iTiming.poth = poth;
            iTiming.ptma = ptma;
            iTiming.TimType = TimType;
            iTiming.midnight = midnight;
            iTiming.iCV = iCV;
            iTiming.dimCurve = dimCurve;
            iTiming.MfRs = MfRs;
            iTiming.iCmd = iCmd;
            iTiming.init();
        }
        #endregion

    }
}
